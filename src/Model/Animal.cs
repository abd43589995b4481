/*
 * Holds a fixed, in-memory catalog of animals with their production timings, required level and
 * buy and sale prices, and looks entries up by id or by level. The catalog lives in one static
 * list that GetAllAnimal fills on the first call that finds it empty. ListAnimal and both lookup
 * methods go through that call, so no setup step is needed before use. Lookups return the shared
 * cached instances, and every property has a public setter, so changing a returned Animal changes
 * what later lookups see. Id 0 and unknown ids get placeholder objects instead of null.
 */
using System.Collections.Generic;

namespace QQ.Model
{
    public class Animal
    {
        #region 静态方法
        /// <summary>
        /// Static cache of the catalog. It starts empty, GetAllAnimal fills it once, and after that
        /// it is returned as is and never cleared.
        /// </summary>
        private static List<Animal> listAnimal = new List<Animal>();

        public static List<Animal> ListAnimal
        {
            get
            {
                // Calls GetAllAnimal on each read, so the first read fills the cache and later
                // reads return the same list object.
                return GetAllAnimal();
            }
        }

        /// <summary>
        /// 获取一个动物
        /// </summary>
        /// <param name="animalId"></param>
        /// <returns></returns>
        public static Animal GetAnimal(int animalId)
        {
            // Id 0 returns the shared all-zero placeholder in AnimalNothing without searching.
            if (animalId == 0)
            {
                return AnimalNothing;
            }
            // Linear search in catalog order; the first entry whose id matches is returned.
            foreach (Animal animal in ListAnimal)
            {
                if (animal.AnimalId == animalId)
                {
                    return animal;
                }
            }
            // An id not in the catalog gets a new object on each call, with that id and fixed
            // fallback values: 36000 and 288000 for the first and later product times, 180 for
            // TimeGetProduct, level 100, buy 6060 and sale 50.
            return new Animal("未知动物", animalId, 36000, 288000, 180, 100, 6060, 50);
        }

        /// <summary>
        /// 通过等级获取动物
        /// </summary>
        /// <param name="levelId"></param>
        /// <returns></returns>
        public static Animal GetAnimalByLevelId(int levelId)
        {
            // Any level below 1, including 0 and negative values, returns the first catalog entry,
            // 1001, whose required level is 0.
            if (levelId < 1)
            {
                return ListAnimal[0];
            }
            foreach (Animal animal in ListAnimal)
            {
                // Matches the required level exactly and returns the first hit in list order.
                // Level 14 fits both 1012 and 1015, and 1012 is returned because it comes first.
                if (animal.needLevel == levelId)
                {
                    return animal;
                }
            }
            // A level with no exact entry falls back to the last entry, 1015; for example 18, 20
            // or anything above 25.
            return ListAnimal[ListAnimal.Count-1];
        }

        /// <summary>
        /// 获取所有动物
        /// </summary>
        /// <returns></returns>
        public static List<Animal> GetAllAnimal()
        {

            // The catalog is built only while the list is empty. Each Add passes name, id,
            // first-product time, later-product time, TimeGetProduct, required level, buy price
            // and sale price, in that order.
            if (listAnimal.Count == 0)
            {
                listAnimal.Add(new Animal("鸡", 1001, 14400, 129600, 180, 0, 860, 17));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("兔子", 1002, 18000, 129600, 180, 1, 1460, 39));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("羊", 1501, 27000, 172800, 180, 2, 2860, 29));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("鹅", 1003, 16200, 151200, 180, 3, 1060, 19));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("牛", 1502, 32400, 216000, 180, 4, 4260, 55));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("猫", 1004, 34200, 216000, 180, 5, 4060, 56));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("猴子", 1503, 36000, 216000, 180, 6, 5260, 58));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("孔雀", 1005, 37800, 237600, 180, 7, 6060, 35));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("袋鼠", 1504, 39600, 237600, 180, 8, 9860, 64));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("企鹅", 1006, 41400, 259200, 180, 9, 11860, 68));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("乌龟", 1007, 27000, 216000, 180, 10, 12000, 69));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("梅花鹿", 1505, 32400, 216000, 180, 11, 13330, 70));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("松鼠", 1008, 36000, 288000, 180, 12, 14570, 71));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("波斯猫", 1009, 37800, 302400, 180, 13, 13000, 72));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("羚羊", 1507, 39600, 331200, 180, 15, 13470, 77));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("仓鼠", 1010, 82800, 403200, 180, 17, 16940, 78));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("驼鸟", 1508, 86400, 432000, 180, 19, 17610, 79));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("刺猬", 1011, 36000, 345600, 180, 21, 18000, 72));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("浣熊", 1509, 36000, 345600, 180, 23, 18120, 73));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("长颈鹿", 1510, 39600, 345600, 180, 16, 15110, 77));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("鸭子", 1012, 37800, 37800, 180, 14, 18120, 73));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("美国短毛猫", 1016, 34200, 345600, 180, 24, 15110, 74));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("丹顶鹤", 1511, 37800, 37800, 180, 25, 16430, 75));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("挪威森林猫", 1014, 37800, 37800, 180, 22, 16430, 73));//培育期，成长期，成熟时长，需求等级，买入，卖出
                listAnimal.Add(new Animal("乌骨鸡", 1015, 37800, 37800, 180, 14, 16430, 72));//培育期，成长期，成熟时长，需求等级，买入，卖出
            }

            return listAnimal;
        }

        /// <summary>
        /// Shared placeholder for id 0. Its properties have setters, so changing it affects every
        /// later GetAnimal(0).
        /// </summary>
        private static Animal AnimalNothing = new Animal("什么都没有", 0, 0, 0, 0, 0, 0, 0);

        #endregion

        /// <summary>
        /// The fifth argument, timeGetProduct, is stored in time and exposed as TimeGetProduct. The
        /// third and fourth go to TimeFirstProduct and TimeMoreProduct.
        /// </summary>
        public Animal(string AnimalName, int AnimalId, int timeFirstProduct, int timeMoreProduct, int timeGetProduct, int needLevel, int buyPrice, int salePrice)
        {
            this.AnimalName = AnimalName;
            this.AnimalId = AnimalId;
            time = timeGetProduct;
            this.timeFirstProduct = timeFirstProduct;
            this.timeMoreProduct = timeMoreProduct;
            this.needLevel = needLevel;
            this.buyPrice = buyPrice;
            this.salePrice = salePrice;
        }

        public int AnimalId { get; set; }

        public string AnimalName { get; set; }

        public int TimeGetProduct
        {
            get { return time; }
            set { time = value; }
        }

        public int NeedLevel
        {
            get { return needLevel; }
            set { needLevel = value; }
        }

        public int BuyPrice
        {
            get { return buyPrice; }
            set { buyPrice = value; }
        }

        public int SalePrice
        {
            get { return salePrice; }
            set { salePrice = value; }
        }

        private int time;


        private int timeFirstProduct;
        public int TimeFirstProduct
        {
            get { return timeFirstProduct; }
            set { timeFirstProduct = value; }
        }

        private int timeMoreProduct;

        public int TimeMoreProduct
        {
            get { return timeMoreProduct; }
            set { timeMoreProduct = value; }
        }
        private int needLevel;

        private int buyPrice;

        private int salePrice;
    }
}
