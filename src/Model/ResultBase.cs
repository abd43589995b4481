/*
 * JSON model of the reply to a farm action: status code, popup type, message text, and the money,
 * exp, level-up and harvest values it reports.
 */
using Newtonsoft.Json;
using QQ.Common;

namespace QQ.Model
{
    public class ResultBase
    {
        private int farmlandIndex;

        [JsonProperty("farmlandIndex")]
        public int FarmlandIndex
        {
            get { return farmlandIndex; }
            set { farmlandIndex = value; }
        }

        private int code;

        [JsonProperty("code")]
        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        private int poptype;

        [JsonProperty("poptype")]
        public int Poptype
        {
            get { return poptype; }
            set { poptype = value; }
        }


        private string direction;

        [JsonProperty("direction")]
        public string Direction
        {
            // The setter stores the raw text, but every read appends a literal backslash-u and
            // passes the text through StringHelper.UnicodeToString. Serializing also goes through
            // this getter, so the converted text is what gets written out.
            get { return StringHelper.UnicodeToString(direction + "\\u"); }
            set { direction = value; }
        }

        private int money;
        [JsonProperty("money")]
        public int Money
        {
            get { return money; }
            set { money = value; }
        }

        private int exp;
        [JsonProperty("exp")]
        public int Exp
        {
            get { return exp; }
            set { exp = value; }
        }

        private bool levelUp;
        [JsonProperty("levelUp")]
        public bool LevelUp
        {
            get { return levelUp; }
            set { levelUp = value; }
        }

        private int harvest;
        [JsonProperty("harvest")]
        public int Harvest
        {
            get { return harvest; }
            set { harvest = value; }
        }
    }
}
