/*
 * JSON model of a friend's farm. FarmBase supplies the slot list, the exp and the derived level
 * values. This class adds the friend's dog, the "pf" count and fields that the caller fills in.
 */
using Newtonsoft.Json;

namespace QQ.Model
{
    /// <summary>
    /// 好友农场的基本信息
    /// </summary>
    public class FriendFarm:FarmBase
    {
        private DogFriend dog;
        /// <summary>
        /// 好友狗信息
        /// </summary>
        [JsonProperty("dog")]
        public DogFriend Dog
        {
            get { return dog; }
            set { dog = value; }
        }

        /// <summary>
        /// c, a and e always serialize as 0, and without setters they ignore incoming values.
        /// </summary>
        [JsonProperty("c")]
        public int c
        {
            get { return 0; }
        }

        [JsonProperty("a")]
        public int a
        {
            get { return 0; }
        }

        [JsonProperty("e")]
        public int e
        {
            get { return 0; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        private int money;
        /// <summary>
        /// Money and UserId are JsonIgnore, so they are set in code, not from the reply.
        /// </summary>
        [JsonIgnore]
        public int Money
        {
            get { return money; }
            set { money = value; }
        }
        /// <summary>
        /// 好友QQ
        /// </summary>
        private int userId;
        [JsonIgnore]
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        /// <summary>
        /// 牧草数量
        /// </summary>
        private int pf;
        [JsonProperty("pf")]
        public int Pf
        {
            get { return pf; }
            set { pf = value; }
        }
        /// <summary>
        /// 是否安全模式
        /// </summary>
        private bool isSafeMode;

        /// <summary>
        /// Has no JSON attribute, so Json.NET maps it by its member name IsSafeMode.
        /// </summary>
        public bool IsSafeMode
        {
            get { return isSafeMode; }
            set { isSafeMode = value; }
        }
    }
}
