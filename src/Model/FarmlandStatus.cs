/*
 * Models one farm slot as the server reports it, mapping most values to single-letter JSON keys.
 * Name and maturity time are not sent: FeedName and Time look them up through Product.GetProduct
 * on first read and keep the result in fields. HaverstTimeLeaest combines Time, GrownTime and the
 * server clock offset in HttpHelper to produce a countdown text. CompareTo orders slots by Time
 * plus GrownTime, so a sorted list puts the earliest-ready slot first. Clone makes a shallow copy
 * that carries those cached values along.
 */
using System;
using QQ.Common;
using Newtonsoft.Json;

namespace QQ.Model
{
    /// <summary>
    /// 谷仓的一个格子(服务器返回的产品类)
    /// </summary>
    [Serializable]
    public class FarmlandStatus:IComparable
    {
        public FarmlandStatus()
        {
        }

        /// <summary>
        /// Cache behind FeedName; an empty string means the name has not been looked up yet.
        /// </summary>
        public string feedName = string.Empty;//产品名称
        /// <summary>
        /// 生产的产品，0为空
        /// </summary>
        private int feedId;

        [JsonProperty("a")]
        public int FeedId
        {
            get { return feedId; }
            set { feedId = value; }
        }

        /// <summary>
        /// JsonIgnore wins over JsonProperty, so FeedName is never read from or written to JSON.
        /// </summary>
        [JsonIgnore]
        [JsonProperty("feedName")]
        public string FeedName
        {
            get
            {
                try
                {
                    // The name is looked up only while the cache is empty, so a later FeedId
                    // change does not refresh it. A lookup that throws is swallowed, the cache
                    // stays empty, and the next read tries again.
                    if (feedName == string.Empty)
                    {
                        feedName = Product.GetProduct(feedId).ProductName;                        
                    }
                }
                catch
                {
                }
                return feedName;
            }
            set { feedName = value; }
        }

        private int userId;

        /// <summary>
        /// UserId, UserName and SteelUsr are JsonIgnore: they never come from the reply and must be
        /// set by the caller.
        /// </summary>
        [JsonIgnore]
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        private string userName;

        [JsonIgnore]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// 1为未耕种, 2为耕种未播种 3为放牧中 
        /// </summary>
        private int statusId;

        [JsonProperty("b")]
        public int StatusId
        {
            get { return statusId; }
            set { statusId = value; }
        }

        /// <summary>
        /// 产品生命值，为0时按目前产量收获
        /// </summary>
        private int heathy;

        [JsonProperty("i")]
        public int Heathy
        {
            get { return heathy; }
            set { heathy = value; }
        }

        /// <summary>
        /// 产生草料数量
        /// </summary>
        private int wormCount;

        [JsonProperty("g")]
        public int WormCount
        {
            get { return wormCount; }
            set { wormCount = value; }
        }

        /// <summary>
        /// 已经生产数量
        /// </summary>
        private int productCount;

        [JsonProperty("k")]
        public int ProductCount
        {
            get { return productCount; }
            set { productCount = value; }
        }

        /// <summary>
        /// 当前生产袋数
        /// </summary>
        private int remain;

        [JsonProperty("m")]
        public int Remain
        {
            get { return remain; }
            set { remain = value; }
        }

        private int remainLeast;

        [JsonProperty("l")]
        public int RemainLeast
        {
            get { return remainLeast; }
            set { remainLeast = value; }
        }

        private int placeId;
        /// <summary>
        /// Also ignored despite its JsonProperty, so PlaceId stays 0 unless it is set in code.
        /// </summary>
        [JsonIgnore]
        [JsonProperty("placeId")]
        public int PlaceId
        {
            get { return placeId; }
            set { placeId = value; }
        }

        /// <summary>
        /// 操作者
        /// </summary>
        private string steelUsr;
        [JsonIgnore]
        public string SteelUsr
        {
            get { return steelUsr; }
            set { steelUsr = value; }
        }

        /// <summary>
        /// 成格时间
        /// </summary>
        private int grownTime;
        [JsonProperty("q")]
        public int GrownTime
        {
            get { return grownTime; }
            set { grownTime = value; }
        }

        private int time;
        /// <summary>
        /// 多少秒成熟
        /// </summary>
        [JsonIgnore]
        public int Time
        {
            get
            {
                // A value of 0 means the time is not loaded yet. The value from Product.GetProduct
                // is cached, so a product time of 0 causes a fresh lookup on every read. There is
                // no setter, so JSON cannot supply it.
                if (time == 0)
                {
                    time = Product.GetProduct(feedId).Time;
                }
                return time;
            }
        }
        /// <summary>
        /// 收获剩余时间
        /// </summary>
        [JsonIgnore]
        public string HaverstTimeLeaest
        {
            get
            {
                string haverstTimeLeaest = string.Empty;
                // Counts seconds from HttpHelper.dt1970 to the local clock. Adding
                // HttpHelper.TimeSpanServer moves that count onto server time before GrownTime is
                // subtracted.
                TimeSpan ts1 = new TimeSpan(HttpHelper.dt1970.Ticks);
                TimeSpan ts2 = new TimeSpan(DateTime.Now.Ticks);
                int nowtime = (int)(ts2.Subtract(ts1).TotalSeconds);
                // Remaining time is maturity time minus elapsed time. For example, Time 14400 with
                // 10000 s elapsed gives 4400, shown as 01:13:20.
                int remainTimeSecond = this.Time - (nowtime + HttpHelper.TimeSpanServer - grownTime);

                if (remainTimeSecond > 0)
                {
                    int remainHour = remainTimeSecond / 3600;
                    int remainMin = (remainTimeSecond - remainHour * 3600) / 60;
                    int remainSecond = remainTimeSecond - remainHour * 3600 - remainMin * 60;
                    // PadLeft only sets a minimum width, so 100 or more hours prints three hour
                    // digits.
                    haverstTimeLeaest = remainHour.ToString().PadLeft(2, '0') + ":" + remainMin.ToString().PadLeft(2, '0') + ":" + remainSecond.ToString().PadLeft(2, '0');
                }
                else
                {
                    // At or past maturity, the text depends on whether RemainLeast is below
                    // Remain.
                    if (remainLeast < remain)
                    {
                        haverstTimeLeaest = "已经成熟";
                    }
                    else
                    {
                        haverstTimeLeaest = "所剩无几";
                    }
                }
                return haverstTimeLeaest;
            }
        }

        /// <summary>
        /// c, d, e, j, o and r always serialize as 0. They have no setter, so incoming values for
        /// those keys are not stored.
        /// </summary>
        [JsonProperty("c")]
        public int c
        {
            get { return 0; }
        }

        [JsonProperty("d")]
        public int d
        {
            get { return 0; }
        }

        [JsonProperty("e")]
        public int e
        {
            get { return 0; }
        }


        /// <summary>
        /// 草
        /// </summary>
        private int weedCount;

        [JsonProperty("f")]
        public int WeedCount
        {
            get { return weedCount; }
            set { weedCount = value; }
        }

        /// <summary>
        /// 水
        /// </summary>
        private int waterCount;

        [JsonProperty("h")]
        public int WaterCount
        {
            get { return waterCount; }
            set { waterCount = value; }
        }

        [JsonProperty("j")]
        public int j
        {
            get { return 0; }
        }

        [JsonProperty("o")]
        public int o
        {
            get { return 0; }
        }

        [JsonProperty("r")]
        public int r
        {
            get { return 0; }
        }

        public int CompareTo(object obj)
        {
            try
            {
                FarmlandStatus f = (FarmlandStatus)obj;
                // Sorts by Time + GrownTime. For example, 14400+1000 = 15400 against 7200+9000 =
                // 16200 returns -1.
                if (this.Time + this.GrownTime > f.Time + f.GrownTime)
                {
                    return 1;
                }
                else if (this.Time + this.GrownTime < f.Time + f.GrownTime)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                // Three cases land here and each returns 1: an argument that is not a
                // FarmlandStatus fails the cast, null fails at f.Time, and a Time lookup may
                // throw.
                return 1;
            }
        }

        public object Clone()
        {
            // Shallow copy: the cached feedName and time are copied along with the other fields.
            return this.MemberwiseClone();
        }
        
    }
}
