/*
 * Holds one friend from the friend list JSON, mapping userId and userName onto private fields.
 */
using Newtonsoft.Json;

namespace QQ.Model
{
    /// <summary>
    /// 好友
    /// </summary>
    public class Friend
    {
        /// <summary>
        /// The backing fields are named id and name, but JsonProperty fixes the JSON keys to the
        /// property names.
        /// </summary>
        private int id;
        /// <summary>
        /// 好友QQ
        /// </summary>
        [JsonProperty("userId")]
        public int userId
        {
            get { return id; }
            set { id = value; }
        }

        private string name;
        /// <summary>
        /// 好友昵称
        /// </summary>
        [JsonProperty("userName")]
        public string userName
        {
            get { return name; }
            set { name = value; }
        }
    }
}
