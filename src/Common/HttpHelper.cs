/*
 * Provides the single HTTP path to the game server, plus static state shared across the program.
 * That state is the 1970 epoch and the server clock offset, used to work out remaining times, and
 * two validation-code flags.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using QQ.Common.Function;

namespace QQ.Common
{
    /// <summary>
    /// 与游戏服务器的通讯
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// 1970年1月1日, 服务器时间的起点
        /// </summary>
        public static DateTime dt1970 = new DateTime(1970, 1, 1);

        /// <summary>
        /// 服务器时间减去本机时间(秒), 启动时由服务器时间设置一次
        /// </summary>
        public static int TimeSpanServer = 0;

        /// <summary>
        /// 农场是否需要输入验证码
        /// </summary>
        public static bool IsNeedInputValidateCode = false;

        /// <summary>
        /// 牧场是否需要输入验证码
        /// </summary>
        public static bool isNeedInputAnimalValiteCode = false;

        /// <summary>
        /// GET游戏服务器(WebConfig.ServerUrl)上的一个地址, 以UTF-8读出回应的JSON
        /// </summary>
        public static T GetJson<T>(string path)
        {
            // Each call makes a new WebClient and disposes it at the end. DownloadString blocks
            // until the reply arrives and throws a WebException on network or HTTP errors.
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                // The path is appended to ServerUrl with no separator, which is why ServerUrl must
                // end with a slash. A JSON null reply yields default(T).
                return JsonConvert.DeserializeObject<T>(client.DownloadString(WebConfig.ServerUrl + path));
            }
        }
    }
}
