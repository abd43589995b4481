/*
 * Wraps four GET calls to the game server. Each passes a relative path to HttpHelper.GetJson and
 * returns the JSON reply deserialized into a model object or list.
 */
using System.Collections.Generic;
using QQ.Common;
using QQ.Model;

namespace QQ.BLL
{
    /// <summary>
    /// 好友和服务器时间的服务器调用
    /// </summary>
    public class Friend
    {
        /// <summary>
        /// 好友列表
        /// </summary>
        public static List<QQ.Model.Friend> GetFriendList()
        {
            return HttpHelper.GetJson<List<QQ.Model.Friend>>("friend/list");
        }

        /// <summary>
        /// 好友的农场
        /// </summary>
        public static FriendFarm GetFriendFarm(int userId)
        {
            // The user id goes into the query as is, and GetJson puts WebConfig.ServerUrl in
            // front, so user 123 gives ServerUrl plus friend/farm?uId=123.
            return HttpHelper.GetJson<FriendFarm>("friend/farm?uId=" + userId);
        }

        /// <summary>
        /// 好友牧场的动物
        /// </summary>
        public static List<AnimalBaseInfo> GetFriendAnimal(int userId)
        {
            // UserId and UserName on AnimalBaseInfo are JsonIgnore, so they stay at their defaults
            // until the caller fills them.
            return HttpHelper.GetJson<List<AnimalBaseInfo>>("friend/ranch?uId=" + userId);
        }

        /// <summary>
        /// 服务器时间
        /// </summary>
        public static ServerTime GetServerTime()
        {
            return HttpHelper.GetJson<ServerTime>("time");
        }
    }
}
