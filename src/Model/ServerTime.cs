/*
 * JSON model holding the single int "time" value that the server sends.
 */
using Newtonsoft.Json;

namespace QQ.Model
{
    /// <summary>
    /// 服务器时间类
    /// </summary>
    public class ServerTime
    {
        private int time;

        [JsonProperty("time")]
        public int Time
        {
            get { return time; }
            set { time = value; }
        }
    }
}
