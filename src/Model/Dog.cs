/*
 * Json.NET model of the player's own farm dog: its id and a true/false hunger flag read from the
 * "isHungry" key.
 */
using Newtonsoft.Json;

namespace QQ.Model
{
    /// <summary>
    /// 农场端的狗
    /// </summary>
    public class Dog
    {
        private int dogId;

        [JsonProperty("dogId")]
        public int DogId
        {
            get { return dogId; }
            set { dogId = value; }
        }

        private bool isHungry;

        [JsonProperty("isHungry")]
        public bool IsHungry
        {
            get { return isHungry; }
            set { isHungry = value; }
        }
    }
}
