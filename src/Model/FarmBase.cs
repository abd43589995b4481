using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace QQ.Model
{
    /// <summary>
    /// 牧场基本信息
    /// </summary>
    public class FarmBase
    {
        private List<FarmlandStatus> listFarmlandStatus;

        [JsonProperty("farmlandStatus")]
        public List<FarmlandStatus> ListFarmlandStatus
        {
            get { return listFarmlandStatus; }
            set { listFarmlandStatus = value; }
        }

        /// <summary>
        /// 经验
        /// </summary>
        private int experice;

        [JsonProperty("exp")]
        public int Experice
        {
            get { return experice; }
            set { experice = value; }
        }

        /// <summary>
        /// 当前等级
        /// </summary>
        [JsonIgnore]
        public int Level
        {
            get
            {
                // Exp is divided by 25 as an integer first. Level n starts at 100*n*(n+1) exp, so
                // 600 exp gives sqrt(25)=5, (5-1)/2 = level 2.
                return Convert.ToInt32(Math.Floor((Math.Sqrt((experice / 25 + 1)) - 1) / 2));
            }
        }

        /// <summary>
        /// 到下一级还差的经验
        /// </summary>
        [JsonIgnore]
        public int needExperice
        {
            get
            {

                int allExp = 0;
                // Adds up the exp of every finished level; at level 2 that is 200+400=600.
                int currentLevel = this.Level;
                for (int i = 0; i <= currentLevel - 1; i++)
                {
                    allExp += 200 + i * 200;
                }

                // Example: 700 exp, level 2 gives 600-(700-600)=500.
                return this.LevelExperince - (experice - allExp);
            }
        }

        /// <summary>
        /// 每一级的经验
        /// </summary>
        [JsonIgnore]
        public int LevelExperince
        {
            get
            {
                // Level n needs 200*(n+1) exp.
                return 200 + this.Level * 200;
            }
        }
    }
}
