/*
 * Unit tests for the model rules. They cover the remaining-time text of a plot counted against the
 * server clock, how plots are ordered by ripening moment, how level and experience are derived
 * from exp, animal catalogue lookups, and how escaped names and messages are decoded.
 * HttpHelper.TimeSpanServer is a shared static, and the one test that changes it sets it back at
 * the end.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using QQ.Common;
using QQ.Model;
using Xunit;

namespace QQ.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Current local time in whole seconds since HttpHelper.dt1970, the scale the tests use for
        /// GrownTime.
        /// </summary>
        static int Now()
        {
            return (int)(DateTime.Now - HttpHelper.dt1970).TotalSeconds;
        }

        [Fact]
        public void TimeLeftCountsFromServerTimeThenTellsRipeFromAlmostGone()
        {
            // Radish ripens in 36000 s; 3000 s local plus 1000 s server offset have passed.
            HttpHelper.TimeSpanServer = 1000;
            // 3000 s of local time plus the 1000 s offset makes 4000 s gone, so 36000 - 4000 =
            // 32000 s remain, shown as 08:53:20. 08:53:19 is also accepted in case a second ticks
            // between Now() and the property read.
            Assert.Contains(new FarmlandStatus { FeedId = 2, GrownTime = Now() - 3000 }.HaverstTimeLeaest, new[] { "08:53:20", "08:53:19" });
            // 40000 s is past the 36000 s growth, and with Remain 20 above RemainLeast 10 the plot
            // reads as ripe.
            Assert.Equal("已经成熟", new FarmlandStatus { FeedId = 2, GrownTime = Now() - 40000, Remain = 20, RemainLeast = 10 }.HaverstTimeLeaest);
            // Remain equal to RemainLeast switches the ripe text to the almost-gone text.
            Assert.Equal("所剩无几", new FarmlandStatus { FeedId = 2, GrownTime = Now() - 40000, Remain = 10, RemainLeast = 10 }.HaverstTimeLeaest);
            // Restores the shared offset so later tests read time without it.
            HttpHelper.TimeSpanServer = 0;
        }

        [Fact]
        public void PlotsSortByRipeningTime()
        {
            FarmlandStatus corn = new FarmlandStatus { FeedId = 4, GrownTime = 1000 };
            FarmlandStatus radish = new FarmlandStatus { FeedId = 2, GrownTime = 2000 };
            List<FarmlandStatus> plots = new List<FarmlandStatus> { corn, radish };
            // Corn was planted 1000 s earlier, but its longer growth makes it ripen later, so the
            // radish sorts first.
            plots.Sort();
            Assert.Same(radish, plots[0]);
            Assert.Equal(0, radish.CompareTo(new FarmlandStatus { FeedId = 2, GrownTime = 2000 }));
            // A non-plot argument returns 1 instead of throwing, so the plot counts as the greater
            // one.
            Assert.Equal(1, radish.CompareTo("not a plot"));
        }

        [Fact]
        public void LevelAndExperienceFollowExp()
        {
            // exp 700 lands on level 2, which starts at 600 exp, and 500 more are needed to reach
            // the next level.
            FriendFarm farm = JsonConvert.DeserializeObject<FriendFarm>("{exp:700}");
            Assert.Equal(2, farm.Level);
            Assert.Equal(600, farm.LevelExperince);
            Assert.Equal(500, farm.needExperice);
            // A fresh instance gives the same value without Level or LevelExperince being read
            // first, so needExperice does not depend on that read order.
            Assert.Equal(500, JsonConvert.DeserializeObject<FriendFarm>("{exp:700}").needExperice);
            // 599 is one short of the level-2 start of 600.
            Assert.Equal(1, JsonConvert.DeserializeObject<FriendFarm>("{exp:599}").Level);
        }

        [Fact]
        public void AnimalCatalogueLookups()
        {
            Assert.Equal("什么都没有", Animal.GetAnimal(0).AnimalName);
            Assert.Equal("羊", Animal.GetAnimal(1501).AnimalName);
            // An id missing from the catalogue still returns an entry, with NeedLevel 100.
            Assert.Equal(100, Animal.GetAnimal(9999).NeedLevel);
            // This lookup takes a different key from GetAnimal: 0 here gives the chicken entry,
            // not the empty one.
            Assert.Equal("鸡", Animal.GetAnimalByLevelId(0).AnimalName);
            Assert.Equal("鸭子", Animal.GetAnimalByLevelId(14).AnimalName);
            Assert.Equal("乌骨鸡", Animal.GetAnimalByLevelId(18).AnimalName);
        }

        [Fact]
        public void EscapedNamesAndDirectionsAreDecoded()
        {
            // Bare uXXXX sequences without a backslash are decoded too, while plain text passes
            // through unchanged.
            Assert.Equal("鸡蛋", new QQ.Model.Store { CName = "u9e21u86cb" }.CName);
            Assert.Equal("白萝卜", new QQ.Model.Store { CName = "白萝卜" }.CName);
            Assert.Equal("成功<b>1</b>", new ResultBase { Direction = "\\u6210\\u529f<b>1</b>" }.Direction);
            Assert.Equal("", new ResultBase().Direction);
        }
    }
}
