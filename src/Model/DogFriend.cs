/*
 * Json.NET model of a friend's dog. Unlike Dog, it holds the same "isHungry" key as an int, not a
 * bool.
 */
using Newtonsoft.Json;

namespace QQ.Model
{
    /// <summary>
    /// 好友牧场的狗
    /// </summary>
    public class DogFriend
    {
        private int dogId;

        [JsonProperty("dogId")]
        public int DogId
        {
            get { return dogId; }
            set { dogId = value; }
        }

        private int isHungry;

        [JsonProperty("isHungry")]
        public int IsHungry
        {
            get { return isHungry; }
            set { isHungry = value; }
        }
    }
}
