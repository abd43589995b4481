/*
 * Tests the farm and ranch storehouses against a stub FarmServer seeded from JSON, both through
 * the UI and through the business layer. Each test starts the server before anything else and
 * stops it in finally, so the whole test works on one seeded state. The window test opens both
 * storehouse forms from the main window and pumps messages until their totals appear. The sales
 * test calls QQ.Bussiness.Store directly and checks amounts, money and messages against the seed.
 */
using System.Linq;
using System.Windows.Forms;
using QQ.Common;
using QQ.Model;
using QQ.UI;
using Stubs;
using Xunit;

namespace QQ.Tests
{
    public class StoreTests
    {
        /// <summary>
        /// User 10001 starts with 100 money. The farm items are worth 12*20 + 8*25 + 3*100 = 740,
        /// and the ranch items 6*17 + 4*39 = 258.
        /// </summary>
        const string Seed = "{ userId: 10001, money: 100,"
            + " farmStore: [ {cId:2,cName:'白萝卜',amount:12,price:20}, {cId:3,cName:'胡萝卜',amount:8,price:25}, {cId:40,cName:'草莓',amount:3,price:100} ],"
            + " ranchStore: [ {cId:1001,cName:'鸡蛋',amount:6,price:17}, {cId:1002,cName:'兔毛',amount:4,price:39} ] }";

        [Fact]
        public void MainWindowOpensBothStorehousesWithItemsTicksAndTotal()
        {
            FarmServer server = Helpers.StartServer(Seed);
            Main main = new Main();
            try
            {
                main.Show();
                Helpers.Find<Button>(main, "btnFarmStore").PerformClick();
                Helpers.Find<Button>(main, "btnAnimalStore").PerformClick();
                // Owned forms follow the order of the clicks, so the farm form comes first and the
                // ranch form second.
                Form farm = main.OwnedForms[0], ranch = main.OwnedForms[1];
                // Pumps messages until both totals are filled in, since loading has not finished
                // when the click returns.
                Helpers.PumpUntil(() => Helpers.Find<Label>(farm, "lblTotolPrice").Text != "" && Helpers.Find<Label>(ranch, "lblTotolPrice").Text != "");

                DataGridView farmGrid = Helpers.Find<DataGridView>(farm, "dgStore");
                Assert.Equal(new object[] { "白萝卜", "胡萝卜", "草莓" }, farmGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                // Only the first farm row starts checked in the selection column.
                Assert.Equal(new object[] { true, false, false }, farmGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal("总价值:740", Helpers.Find<Label>(farm, "lblTotolPrice").Text);
                // The farm form sells the checked rows, while the ranch form's button sells
                // everything.
                Assert.Equal("卖出选择项", Helpers.Find<Button>(farm, "btnSale").Text);

                DataGridView ranchGrid = Helpers.Find<DataGridView>(ranch, "dgStore");
                Assert.Equal(new object[] { "鸡蛋", "兔毛" }, ranchGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                Assert.Equal("总价值:258", Helpers.Find<Label>(ranch, "lblTotolPrice").Text);
                Assert.Equal("卖出所有", Helpers.Find<Button>(ranch, "btnSale").Text);
            }
            finally
            {
                main.Close();
                server.Stop();
            }
        }

        [Fact]
        public void SalesRemoveTheItemsAndPay()
        {
            FarmServer server = Helpers.StartServer(Seed);
            try
            {
                // Selling 5 of the 12 radishes at 20 each pays 100 and leaves 7.
                ResultBase result = QQ.Bussiness.Store.SaleFarm(2, 5);
                Assert.Equal(1, result.Code);
                Assert.Equal(100, result.Money);
                Assert.Equal(7, QQ.Bussiness.Store.GetFarmStore(10001).Single(s => s.CId == 2).Amount);

                // Selling all 6 eggs pays 6*17 = 102 and removes the item, rather than keeping it
                // with an amount of zero.
                result = QQ.Bussiness.Store.SaleAnimal(1001, 6, 10001);
                Assert.Equal("成功卖出6个鸡蛋 获得102金钱!", StringHelper.DropHtmlTags(result.Direction));
                Assert.DoesNotContain(QQ.Bussiness.Store.GetAnimalStore(), s => s.CId == 1001);

                // %2C is a URL-encoded comma, so ids 2 and 40 are sold: 7*20 + 3*100 = 440,
                // leaving only item 3.
                Assert.Equal(440, QQ.Bussiness.Store.SaleAllFarm("2%2C40", 0).Money);
                Assert.Equal(new[] { 3 }, QQ.Bussiness.Store.GetFarmStore(10001).Select(s => s.CId));
                // Only the rabbit fur is left in the ranch: 4*39 = 156.
                Assert.Equal(156, QQ.Bussiness.Store.SaleAllAnimal(0).Money);
                Assert.Empty(QQ.Bussiness.Store.GetAnimalStore());
                // The server balance is the seeded 100 plus every payout so far, 898 in all.
                Assert.Equal(100 + 100 + 102 + 440 + 156, server.State.money);

                // An id that is not in the store returns Code 0 and a message instead of throwing.
                result = QQ.Bussiness.Store.SaleFarm(99, 1);
                Assert.Equal(0, result.Code);
                Assert.Equal("仓库里没有这种物品", result.Direction);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
