/*
 * JSON model of one shop item with id, amount, required level, price and name, plus a computed
 * total.
 */
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using QQ.Common;

namespace QQ.Model
{
    /// <summary>
    /// 殖场的一个商品
    /// </summary>
    public class Store
    {
        /// <summary>
        /// 产品编号
        /// </summary>
        private int cId;
        [JsonProperty("cId")]
        public int CId
        {
            get { return cId; }
            set { cId = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        private int amount;
        [JsonProperty("amount")]
        public int Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        /// <summary>
        /// 需要等级
        /// </summary>
        private int level;

        [JsonProperty("level")]
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// 价格
        /// </summary>
        private int price;

        [JsonProperty("price")]
        public int Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// 产品名
        /// </summary>
        private string cName;

        [JsonProperty("cName")]
        public string CName
        {
            get
            {
                // A name made only of ASCII letters and digits is treated as encoded: a literal
                // backslash-u is appended and the text goes through StringHelper.UnicodeToString.
                // Any other name, including an empty one, is returned unchanged. A null name makes
                // IsMatch throw ArgumentNullException.
                Regex r = new Regex("^[a-zA-Z0-9]+$");
                if (r.IsMatch(cName))
                {
                    return StringHelper.UnicodeToString(cName + "\\u");
                }
                return cName;
            }
            set { cName = value; }
        }

        /// <summary>
        /// 总额
        /// </summary>
        [JsonIgnore]
        public int Total
        {
            // Computed here and never read from JSON; for example, amount 3 at price 120 gives
            // 360. Int multiplication is unchecked by default, so a very large product wraps.
            get { return amount * price; }
        }
    }
}
