/*
 * Json.NET model of one bag entry in a server reply. Two pairs of properties share one backing
 * field each, so the entry reads the same whether the reply uses the c-prefixed or the t-prefixed
 * keys.
 */
using System;
using Newtonsoft.Json;

namespace QQ.Model
{
    /// <summary>
    /// 背包数据结构
    /// </summary>
    public class Bag
    {
        private int type;

        [JsonProperty("type")]
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        private int cId;
        [JsonProperty("cId")]
        public int CId
        {
            get { return cId; }
            set { cId = value; }
        }
        /// <summary>
        /// Reads and writes cId, so JSON "tId" and "cId" fill the same value and the one assigned
        /// last wins. Serializing emits both keys with the same value.
        /// </summary>
        [JsonProperty("tId")]
        public int TId
        {
            get { return cId; }
            set { cId = value; }
        }

        private int amount;
        [JsonProperty("amount")]
        public int Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        private int lifecycle;

        [JsonProperty("lifecycle")]
        public int Lifecycle
        {
            get { return lifecycle; }
            set { lifecycle = value; }
        }

        private int level;
        [JsonProperty("level")]
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        private string cName;
        [JsonProperty("cName")]
        public string CName
        {
            get { return cName; }
            set { cName = value; }
        }
        /// <summary>
        /// Shares cName in the same way as TId, so "tName" and "cName" fill one value.
        /// </summary>
        [JsonProperty("tName")]
        public string TName
        {
            get { return cName; }
            set { cName = value; }
        }

        private string depict;
        /// <summary>
        /// In Json.NET JsonIgnore takes precedence over JsonProperty, so Depict is neither read
        /// from nor written to JSON.
        /// </summary>
        [JsonIgnore]
        [JsonProperty("depict")]
        public string Depict
        {
            get { return depict; }
            set { depict = value; }
        }
    }
}
