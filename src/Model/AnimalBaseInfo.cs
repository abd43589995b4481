/*
 * Models one animal on a friend's ranch. The server fills cId, serial and growTime from JSON,
 * while the owner fields and display strings are JsonIgnore and set or computed locally.
 * AnimalName and the ready time look the animal up through Animal.GetAnimal by cId. The remaining
 * time compares that ready time with the local clock shifted by HttpHelper.TimeSpanServer, and
 * CompareTo orders animals by ready time so a sorted list shows the earliest first.
 */
using System;
using Newtonsoft.Json;
using QQ.Common;

namespace QQ.Model
{
    /// <summary>
    /// 好友牧场的一只动物(服务器返回)
    /// </summary>
    public class AnimalBaseInfo : IComparable
    {
        private int cId;
        [JsonProperty("cId")]
        public int CId
        {
            get { return cId; }
            set { cId = value; }
        }

        /// <summary>
        /// 在牧场中的序号
        /// </summary>
        private int serial;
        [JsonProperty("serial")]
        public int Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        /// <summary>
        /// 开始生产的时间(服务器秒)
        /// </summary>
        private int growTime;
        [JsonProperty("growTime")]
        public int GrowTime
        {
            get { return growTime; }
            set { growTime = value; }
        }

        private int userId;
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

        [JsonIgnore]
        public string AnimalName
        {
            get { return Animal.GetAnimal(cId).AnimalName; }
        }

        /// <summary>
        /// 产出时间: 开始时间加上目录中的培育期
        /// </summary>
        private int ReadyTime
        {
            // Both terms are server seconds, so the sum is too. For example, growTime 1000000 plus
            // a first product time of 7200 gives 1007200.
            get { return growTime + Animal.GetAnimal(cId).TimeFirstProduct; }
        }

        /// <summary>
        /// 产出剩余时间
        /// </summary>
        [JsonIgnore]
        public string HaverstTimeLeaest
        {
            get
            {
                // Current server seconds are local seconds since 1970 plus the offset. For
                // example, a ready time of 1007200 with a server now of 1003600 leaves 3600.
                int remain = ReadyTime - ((int)(DateTime.Now - HttpHelper.dt1970).TotalSeconds + HttpHelper.TimeSpanServer);
                if (remain > 0)
                    return string.Format("{0:00}:{1:00}:{2:00}", remain / 3600, remain / 60 % 60, remain % 60);
                // Zero or negative remaining time means the product is ready.
                return "已经成熟";
            }
        }

        /// <summary>
        /// 先产出的排在前面; 出错时排在后面
        /// </summary>
        public int CompareTo(object obj)
        {
            try
            {
                return this.ReadyTime.CompareTo(((AnimalBaseInfo)obj).ReadyTime);
            }
            catch
            {
                // Any exception, for instance from a null obj or a failed cast, makes this
                // instance compare greater, so it sorts after the other.
                return 1;
            }
        }
    }
}
