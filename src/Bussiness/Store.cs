/*
 * Reads the farm and ranch storehouses and asks the game server to sell from them, all as GET
 * calls through HttpHelper.GetJson. Every argument is joined into the query string unencoded.
 * Reading calls return lists of Store models, and selling calls return the server's ResultBase
 * reply.
 */
using System.Collections.Generic;
using QQ.Common;
using QQ.Model;

namespace QQ.Bussiness
{
    /// <summary>
    /// 农场和牧场仓库的服务器调用
    /// </summary>
    public class Store
    {
        /// <summary>
        /// 农场仓库
        /// </summary>
        public static List<QQ.Model.Store> GetFarmStore(int userId)
        {
            // The farm storehouse request names its owner in uId, while GetAnimalStore sends no
            // user id at all.
            return HttpHelper.GetJson<List<QQ.Model.Store>>("farm/store?uId=" + userId);
        }

        /// <summary>
        /// 牧场仓库
        /// </summary>
        public static List<QQ.Model.Store> GetAnimalStore()
        {
            return HttpHelper.GetJson<List<QQ.Model.Store>>("ranch/store");
        }

        /// <summary>
        /// 卖出农场仓库的一种物品
        /// </summary>
        public static ResultBase SaleFarm(int cId, int amount)
        {
            return HttpHelper.GetJson<ResultBase>("farm/sale?cId=" + cId + "&amount=" + amount);
        }

        /// <summary>
        /// 卖出牧场仓库的一种物品
        /// </summary>
        public static ResultBase SaleAnimal(int cId, int amount, int userId)
        {
            // Unlike SaleFarm, the ranch sale also sends uId. For example, cId 5, amount 3 and
            // user 100 give ranch/sale?cId=5&amount=3&uId=100.
            return HttpHelper.GetJson<ResultBase>("ranch/sale?cId=" + cId + "&amount=" + amount + "&uId=" + userId);
        }

        /// <summary>
        /// 卖出农场仓库中的多种物品, cIds以%2C分隔
        /// </summary>
        public static ResultBase SaleAllFarm(string cIds, int type)
        {
            // cIds is inserted without encoding, so the caller must already join the ids with %2C,
            // the URL-encoded comma, as in 2%2C7.
            return HttpHelper.GetJson<ResultBase>("farm/saleall?cIds=" + cIds + "&type=" + type);
        }

        /// <summary>
        /// 卖出牧场仓库的所有物品
        /// </summary>
        public static ResultBase SaleAllAnimal(int type)
        {
            // No ids go with this request; only type is sent.
            return HttpHelper.GetJson<ResultBase>("ranch/saleall?type=" + type);
        }
    }
}
