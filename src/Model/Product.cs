/*
 * Keeps a crop catalogue built in code on first access and answers lookups by id and by player
 * level. GetProduct never returns null: id 0 maps to one shared empty-plot entry, and an unknown
 * id gets a fresh placeholder. GetProductByLevelId picks the crop with the highest required level
 * not above the given level. Instances cannot change after construction.
 */
using System.Collections.Generic;

namespace QQ.Model
{
    /// <summary>
    /// 作物目录, 像Animal一样在代码中建立
    /// </summary>
    public class Product
    {
        #region 静态方法
        private static List<Product> listProduct = new List<Product>();

        /// <summary>
        /// 所有作物, 按需求等级排列
        /// </summary>
        public static List<Product> ListProduct
        {
            get
            {
                // The list is filled only while it is empty, so the entries are added once, and
                // every caller gets this same list object.
                if (listProduct.Count == 0)
                {
                    // Times are in seconds: 36000 is 10 hours and 50400 is 14 hours.
                    listProduct.Add(new Product("白萝卜", 2, 36000, 0));//名称，编号，成熟时长，需求等级
                    listProduct.Add(new Product("胡萝卜", 3, 36000, 0));
                    listProduct.Add(new Product("玉米", 4, 50400, 1));
                    listProduct.Add(new Product("土豆", 5, 50400, 2));
                    listProduct.Add(new Product("茄子", 6, 54000, 3));
                    listProduct.Add(new Product("番茄", 7, 57600, 4));
                    listProduct.Add(new Product("豌豆", 8, 61200, 5));
                    listProduct.Add(new Product("辣椒", 9, 64800, 6));
                    listProduct.Add(new Product("南瓜", 10, 68400, 7));
                    listProduct.Add(new Product("草莓", 40, 72000, 8));
                }
                return listProduct;
            }
        }

        /// <summary>
        /// 空地(编号0)
        /// </summary>
        private static Product ProductNothing = new Product("什么都没有", 0, 0, 0);

        /// <summary>
        /// 获取一个作物, 不会为null
        /// </summary>
        public static Product GetProduct(int productId)
        {
            // Id 0 is checked before the search and returns the shared empty entry.
            if (productId == 0)
            {
                return ProductNothing;
            }
            foreach (Product product in ListProduct)
            {
                if (product.ProductId == productId)
                {
                    return product;
                }
            }
            // An unknown id gets a new placeholder on each call, keeping the id, with 36000
            // seconds and required level 100.
            return new Product("未知作物", productId, 36000, 100);
        }

        /// <summary>
        /// 通过等级获取作物: 需求等级不超过该等级中最高的一个
        /// </summary>
        public static Product GetProductByLevelId(int levelId)
        {
            // The search starts from the first entry, so a level below every requirement still
            // gets the first crop.
            Product result = ListProduct[0];
            foreach (Product product in ListProduct)
            {
                // Because of >=, the later of two crops with equal level wins. Level 0 yields id 3
                // rather than id 2, and level 20 yields id 40.
                if (product.needLevel <= levelId && product.needLevel >= result.needLevel)
                {
                    result = product;
                }
            }
            return result;
        }
        #endregion

        public Product(string productName, int productId, int time, int needLevel)
        {
            this.productName = productName;
            this.productId = productId;
            this.time = time;
            this.needLevel = needLevel;
        }

        private int productId;
        public int ProductId
        {
            get { return productId; }
        }

        private string productName;
        public string ProductName
        {
            get { return productName; }
        }

        private int time;
        /// <summary>
        /// 多少秒成熟
        /// </summary>
        public int Time
        {
            get { return time; }
        }

        /// <summary>
        /// Read only by GetProductByLevelId inside this class; it has no public getter.
        /// </summary>
        private int needLevel;
    }
}
