/*
 * End-to-end tests of the main window's harvest watch lists against a stub FarmServer seeded with
 * one friend. The window scans friends when it is shown. ShowScanned pumps messages until both
 * grids are bound, and the tests then read cell values one column at a time. A radio button
 * switches the shared group box between the plant grid and the animal grid. Double-clicking a row
 * makes the window scan that friend again and rebind the list.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QQ.UI;
using Stubs;
using Xunit;

namespace QQ.Tests
{
    public class WatchListTests
    {
        // One friend: a ripe radish, a radish with 6000 s left, corn with 46800 s left, and two animals.
        const string Seed = "{ userId: 10001, friends: [ { userId: 20001, userName: '小明',"
            + " plots: [ {a:2,q:40000,m:20,l:10}, {a:4,q:3600}, {a:2,q:30000} ],"
            + " animals: [ {cId:1501,serial:1,growTime:1000}, {cId:1001,serial:2,growTime:3600} ] } ] }";

        /// <summary>
        /// Returns the values of one column in row order, as an array so that Assert.Equal compares
        /// it element by element.
        /// </summary>
        static object[] Column(DataGridView grid, int column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value).ToArray();
        }

        /// <summary>
        /// Shows the main window and waits until its scan has bound both lists.
        /// </summary>
        static Main ShowScanned()
        {
            Main main = new Main();
            main.Show();
            // The title shows a count of 2, not 3, because the ripe radish is left out of the
            // watch list.
            Helpers.PumpUntil(() => Helpers.Find<GroupBox>(main, "gbHarvest").Text == "植物监控列表(共2个)"
                && Helpers.Find<DataGridView>(main, "dgHarvestAnimalList").DataSource != null);
            return main;
        }

        [Fact]
        public void ScanListsGrowingPlotsAndAnimalsSoonestFirst()
        {
            FarmServer server = Helpers.StartServer(Seed);
            Main main = ShowScanned();
            try
            {
                GroupBox gbHarvest = Helpers.Find<GroupBox>(main, "gbHarvest");
                DataGridView plants = Helpers.Find<DataGridView>(main, "dgHarvestList");
                DataGridView animals = Helpers.Find<DataGridView>(main, "dgHarvestAnimalList");
                // Both growing plots belong to the one friend. The radish with 6000 s left comes
                // before the corn with 46800 s left.
                Assert.Equal(new object[] { "小明", "小明" }, Column(plants, 0));
                Assert.Equal(new object[] { "白萝卜", "玉米" }, Column(plants, 1));
                // 6000 s is 01:40:00, and 01:39:xx is also accepted because the countdown may have
                // moved on by the time the cell is read.
                Assert.Matches(@"^01:(39:\d\d|40:00)$", (string)plants.Rows[0].Cells[2].Value);

                // Setting Checked triggers the switch, and the changed title shows that it is
                // done.
                Helpers.Find<RadioButton>(main, "rbAnimalList").Checked = true;
                Helpers.PumpUntil(() => gbHarvest.Text == "动物监控列表(共2个)");
                Assert.True(animals.Visible);
                Assert.False(plants.Visible);
                Assert.Equal(new object[] { "鸡", "羊" }, Column(animals, 1));
                // The first animal has about 10800 s, or 03:00:00, left, with the same allowance
                // for the clock having moved on.
                Assert.Matches(@"^0(2:59:\d\d|3:00:00)$", (string)animals.Rows[0].Cells[2].Value);
            }
            finally
            {
                main.Close();
                server.Stop();
            }
        }

        [Fact]
        public void DoubleClickOnARowRescansThatFriend()
        {
            FarmServer server = Helpers.StartServer(Seed);
            Main main = ShowScanned();
            try
            {
                GroupBox gbHarvest = Helpers.Find<GroupBox>(main, "gbHarvest");
                DataGridView plants = Helpers.Find<DataGridView>(main, "dgHarvestList");

                // The stub server keeps running, so the edit is made under the lock of the same
                // state object.
                lock (server.State)
                    server.State.friends[0].plots.Add(new Plot { a = 7, q = 100 });
                // OnCellDoubleClick is protected, so reflection is used to raise the event as a
                // real double-click on row 0 would.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(plants, new object[] { new DataGridViewCellEventArgs(0, 0) });
                // The count reaching 3 shows that the friend was fetched again and the list was
                // rebound.
                Helpers.PumpUntil(() => gbHarvest.Text == "植物监控列表(共3个)");
                // The new tomato comes last, ripening after the corn.
                Assert.Equal(new object[] { "白萝卜", "玉米", "番茄" }, Column(plants, 1));
            }
            finally
            {
                main.Close();
                server.Stop();
            }
        }
    }
}
