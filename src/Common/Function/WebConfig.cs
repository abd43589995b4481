/*
 * Reads settings from the AppSettings section of the application's config file into static fields.
 * ServerUrl and UserId stay settable at run time, so other code can redirect them after startup.
 */
using System;
using System.Configuration;

namespace QQ.Common.Function
{
    /// <summary>
    /// App.config中的设置
    /// </summary>
    public class WebConfig
    {
        private static string serverUrl = ConfigurationManager.AppSettings["ServerUrl"];

        /// <summary>
        /// 游戏服务器地址, 以/结尾
        /// </summary>
        public static string ServerUrl
        {
            get { return serverUrl; }
            set { serverUrl = value; }
        }

        /// <summary>
        /// Convert.ToInt32 of a missing key (null) gives 0, while a non-numeric value throws when
        /// the class is first used.
        /// </summary>
        private static int userId = Convert.ToInt32(ConfigurationManager.AppSettings["UserId"]);

        /// <summary>
        /// 我的QQ号(代替游戏的登录)
        /// </summary>
        public static int UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// 饲料Id, -1为按等级自动选择
        /// </summary>
        public static int AutoSelectMaxLevelFeedId
        {
            // Unlike the two settings above, this one is read from the config again on every
            // access and has no setter.
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["AutoSelectMaxLevelFeedId"]); }
        }
    }
}
