/*
 * Runs a background scan of every QQ friend's farmland and animals and shows what it finds in two
 * monitor grids, one for plants and one for animals. On load, a thread sets a server clock offset,
 * fetches the friend list and scans each friend in turn. For each friend, plots are upserted by
 * user and place into a buffer that FarmListClone then moves into the shown list, while animals
 * are upserted by user and serial. Grid binding runs on the UI thread through Invoke, and
 * double-clicking a row rescans that row's friend on another thread. The lists and
 * selectFriendIndex are read and written by both the scan threads and the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using QQ.Bussiness;
using QQ.Common;
using QQ.Model;
using System.Threading;
using QQ.BLL;
using System.IO;
using QQ.Common.Function;
using System.Text;
namespace QQ.UI
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// 植物监控列表及扫描缓冲
        /// </summary>
        private List<FarmlandStatus> ListFarmLandHarvest = new List<FarmlandStatus>();
        /// <summary>
        /// Filled per friend by GetFarmLandHarvestList and emptied again by FarmListClone after
        /// each friend.
        /// </summary>
        private List<FarmlandStatus> ListFarmLandHarvest_Temp = new List<FarmlandStatus>();
        /// <summary>
        /// 动物监控列表及扫描缓冲
        /// </summary>
        private List<AnimalBaseInfo> ListAnimalLandHarvest = new List<AnimalBaseInfo>();
        /// <summary>
        /// Nothing in this form resets it, so it accumulates animals from every friend scanned so
        /// far, and each copy into ListAnimalLandHarvest holds all of them.
        /// </summary>
        private List<AnimalBaseInfo> ListAnimalLandHarvest_Temp = new List<AnimalBaseInfo>();
        /// <summary>
        /// 动物监控列表是否已绑定
        /// </summary>
        private bool IsAnimalHarvestList = false;
        private bool isNeedScanAll = false;
        private bool isNeedScanAllAnimal = false;
        /// <summary>
        /// 我的农场
        /// </summary>
        private FarmBase farm = new FarmBase();
        private List<QQ.Model.Friend> listFriend;
        /// <summary>
        /// 正在扫描的好友
        /// </summary>
        private int selectFriendIndex = 0;
        private Thread threadScanAll;
        private Thread threadScanFriend;

        public Main()
        {
            InitializeComponent();
            // Turning off generated columns limits the grids to the columns defined in the
            // designer.
            this.dgHarvestList.AutoGenerateColumns = false;
            this.dgHarvestAnimalList.AutoGenerateColumns = false;
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Network calls run on this thread so the window stays responsive while friends are
            // scanned.
            this.threadScanAll = new Thread(new ThreadStart(this.ScanAllFriend));
            this.threadScanAll.Start();
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 扫描线程随窗口结束, 不再对关闭中的窗口调用Invoke
            if (this.threadScanAll != null)
                this.threadScanAll.Abort();
            if (this.threadScanFriend != null)
                this.threadScanFriend.Abort();
        }

        /// <summary>
        /// 按服务器时间校准, 读取好友列表, 依次扫描每个好友
        /// </summary>
        private void ScanAllFriend()
        {
            try
            {
                // The offset is server Unix seconds minus local Unix seconds; with server 1000 and
                // local 990 it is 10, and FarmListClone adds it to local time to estimate server
                // time.
                HttpHelper.TimeSpanServer = QQ.BLL.Friend.GetServerTime().Time - (int)(DateTime.Now - HttpHelper.dt1970).TotalSeconds;
                listFriend = QQ.BLL.Friend.GetFriendList();
                // A failure inside ScanFriendFarm is caught and logged there, so the loop goes on
                // to the next friend; a failure here in GetServerTime or GetFriendList ends the
                // whole scan.
                for (int i = 0; i < listFriend.Count; i++)
                {
                    selectFriendIndex = i;
                    ScanFriendFarm();
                }
            }
            catch (Exception ex)
            {
                Log.LogError("扫描好友时失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 在新线程中扫描listFriend[selectFriendIndex]
        /// </summary>
        private void ThreadScanFriendFarm()
        {
            this.threadScanFriend = new Thread(new ThreadStart(this.ScanFriendFarm));
            this.threadScanFriend.Start();
        }

        /// <summary>
        /// 扫描一个好友的农场和牧场, 并刷新两个监控列表
        /// </summary>
        private void ScanFriendFarm()
        {
            try
            {
                QQ.Model.Friend friend = listFriend[selectFriendIndex];
                List<FarmlandStatus> listFarmland = QQ.BLL.Friend.GetFriendFarm(friend.userId).ListFarmlandStatus;
                for (int i = 0; i < listFarmland.Count; i++)
                {
                    listFarmland[i].UserId = friend.userId;
                    listFarmland[i].UserName = friend.userName;
                    // PlaceId is the plot's position in the returned list, and together with
                    // UserId it is the key that both farmland lists match on.
                    listFarmland[i].PlaceId = i;
                    GetFarmLandHarvestList(listFarmland[i]);
                }
                // The buffer must be filled before FarmListClone reads it, and the shown list must
                // be merged before HarvestListBind sorts and shows it.
                FarmListClone();
                HarvestListBind();
                foreach (AnimalBaseInfo animal in QQ.BLL.Friend.GetFriendAnimal(friend.userId))
                {
                    animal.UserId = friend.userId;
                    animal.UserName = friend.userName;
                    GetAnimalHarvestList(animal);
                }
                ListAnimalLandHarvest = new List<AnimalBaseInfo>(ListAnimalLandHarvest_Temp);
                HarvestAnimalListBind();
            }
            catch (Exception ex)
            {
                Log.LogError("扫描好友农场时失败:" + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Merges the buffer into the shown list, keeping only plots whose Time exceeds estimated
        /// server now minus GrownTime; with Time 100, GrownTime 50 and server now 120 the test
        /// gives 100-70=30 and the plot is kept, while at server now 200 it gives -50 and is
        /// skipped. A kept plot replaces the shown entry with the same UserId and PlaceId, or is
        /// appended as a clone; all errors are swallowed.
        /// </summary>
        private void FarmListClone()
        {
            try
            {
                // i advances with g on every pass, so ListFarmLandHarvest_Temp[i] is the same item
                // as tmpFarmlandStatus.
                int i = 0;
                for (int g = 0; g < ListFarmLandHarvest_Temp.Count; g++)
                {

                    if (g > ListFarmLandHarvest_Temp.Count - 1)
                        break;
                    FarmlandStatus tmpFarmlandStatus = ListFarmLandHarvest_Temp[g];
                    if (tmpFarmlandStatus.Time - ((int)(DateTime.Now - HttpHelper.dt1970).TotalSeconds + HttpHelper.TimeSpanServer - tmpFarmlandStatus.GrownTime) > 0)
                    {
                        try
                        {
                            bool isOnList = false;
                            int position = 0;
                            foreach (FarmlandStatus f in ListFarmLandHarvest)
                            {
                                if (f.UserId == tmpFarmlandStatus.UserId && f.PlaceId == tmpFarmlandStatus.PlaceId)
                                {
                                    if (ListFarmLandHarvest.Count - 1 >= position && ListFarmLandHarvest_Temp.Count - 1 >= i)
                                        ListFarmLandHarvest[position] = ListFarmLandHarvest_Temp[i];
                                    isOnList = true;
                                    break;
                                }
                                position++;
                            }
                            if (!isOnList)
                                ListFarmLandHarvest.Add(CloneFarmLand(tmpFarmlandStatus));
                        }
                        catch (Exception) { }
                    }
                    i++;
                }
                // A fresh buffer lets the next friend start empty; plots that failed the time test
                // are dropped, and nothing here removes entries from the shown list.
                ListFarmLandHarvest_Temp = new List<FarmlandStatus>();
            }
            catch
            { }

        }
        private FarmlandStatus CloneFarmLand(FarmlandStatus farmlandStatus)
        {
            return (FarmlandStatus)farmlandStatus.Clone();
        }
        /// <summary>
        /// Upserts by UserId and Serial with a linear search, so a rescanned animal replaces its
        /// old entry rather than appearing twice.
        /// </summary>
        private void GetAnimalHarvestList(AnimalBaseInfo animal)
        {

            for (int i = 0; i < ListAnimalLandHarvest_Temp.Count; i++)
            {
                if (animal.UserId == ListAnimalLandHarvest_Temp[i].UserId && animal.Serial == ListAnimalLandHarvest_Temp[i].Serial)
                {
                    ListAnimalLandHarvest_Temp[i] = animal;
                    return;
                }
            }
            ListAnimalLandHarvest_Temp.Add(animal);
        }
        /// <summary>
        /// 将收获列表绑定到收获列表视图
        /// </summary>  

        private void HarvestAnimalListBind()
        {
            // While the animal validation flag is set, nothing is sorted or shown and the grid
            // keeps its previous data.
            if (!HttpHelper.isNeedInputAnimalValiteCode)
            {
                // Sort uses the default comparer of AnimalBaseInfo and throws if the type has
                // none.
                ListAnimalLandHarvest.Sort();
                // The scan thread may not touch controls, so binding is marshalled to the UI
                // thread, and Invoke waits until it finishes.
                this.Invoke(new Action<bool>(HarvestListAnimalGridBind), true);
            }
        }
        /// <summary>
        /// 将农场或动物扫描列表绑定到UnBindGrid
        /// </summary>
        private void HarvestListAnimalGridBind(bool fa)
        {
            // The flag becomes true only when a bind completes; it gates the timer redraw and the
            // rebind on switching to the animal view, so nothing happens there before the first
            // scan result.
            IsAnimalHarvestList = false;
            if (!HttpHelper.isNeedInputAnimalValiteCode)
            {
                // Clearing DataSource first makes the grid rebind even when the same list instance
                // is assigned again.
                this.dgHarvestAnimalList.DataSource = null;
                List<AnimalBaseInfo> TempAnimalHarvest = new List<AnimalBaseInfo>();
                // Under 95 entries the live list itself is bound; at 95 or more, up to the first
                // 100 are copied, so 97 entries gives 97 rows and 150 gives 100.
                if (ListAnimalLandHarvest.Count < 95)
                {
                    TempAnimalHarvest = ListAnimalLandHarvest;
                    isNeedScanAllAnimal = true;
                }
                else
                {
                    try
                    {
                        for (int i = 0; i < 100; i++)
                            if (ListAnimalLandHarvest.Count - 1 >= i)
                                TempAnimalHarvest.Add(ListAnimalLandHarvest[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.LogError("ListAnimalLandHarvestBind:" + ex.Message + ListAnimalLandHarvest.Count + ListAnimalLandHarvest_Temp);
                    }
                }
                this.dgHarvestAnimalList.DataSource = TempAnimalHarvest;
                if (this.dgHarvestAnimalList.Visible == true)
                {
                    // This replaces the placeholder title set when the view was switched, and a
                    // count-based title below overwrites it whenever the list is not empty.
                    if (this.gbHarvest.Text == "动物监控列表(将在好友扫描后显示)")
                        this.gbHarvest.Text = "动物监控列表(更多信息将在完全扫描后显示)";
                    if (this.ListAnimalLandHarvest.Count > 100)
                        this.gbHarvest.Text = "动物监控列表(共" + this.ListAnimalLandHarvest.Count.ToString() + "个 显示前100个)";
                    else if (this.ListAnimalLandHarvest.Count > 0)
                        this.gbHarvest.Text = "动物监控列表(共" + this.ListAnimalLandHarvest.Count.ToString() + "个)";
                }
                this.timerHarvestAnimalList.Start();
                IsAnimalHarvestList = true;
            }

        }
        /// <summary>
        /// 将农场或动物扫描列表绑定到UnBindGrid
        /// </summary>
        private void HarvestListGridBind(bool fa)
        {
            if (!HttpHelper.IsNeedInputValidateCode)
            {
                // The redraw timer is paused while the data source is swapped and started again
                // after the bind.
                this.timerHarvestList.Stop();
                this.dgHarvestList.DataSource = null;
                List<FarmlandStatus> tempHarvest = new List<FarmlandStatus>();
                if (ListFarmLandHarvest.Count < 95)
                {
                    tempHarvest = ListFarmLandHarvest;
                    isNeedScanAll = true;
                }
                else
                {
                    try
                    {
                        for (int i = 0; i < 100; i++)
                            if (ListFarmLandHarvest.Count - 1 >= i)
                                tempHarvest.Add(ListFarmLandHarvest[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.LogError("ListFarmLandHarvestBind:" + ex.Message + ListFarmLandHarvest.Count + ListFarmLandHarvest_Temp);
                    }

                }
                this.dgHarvestList.DataSource = tempHarvest;
                if (this.dgHarvestList.Visible == true)
                {
                    if (this.ListFarmLandHarvest.Count > 100)
                        this.gbHarvest.Text = "植物监控列表(共" + this.ListFarmLandHarvest.Count.ToString() + "个 显示前100个)";
                    else if (this.ListFarmLandHarvest.Count > 0)
                        this.gbHarvest.Text = "植物监控列表(共" + this.ListFarmLandHarvest.Count.ToString() + "个)";
                }
                this.timerHarvestList.Start();
            }

        }
        /// <summary>
        ///  获取饲料Id
        /// </summary>
        /// <returns>饲料Id</returns>
        private int GetFeedId()
        {
            // -1 means the feed is chosen by the farm's level; any other value is used as a fixed
            // feed id.
            if (WebConfig.AutoSelectMaxLevelFeedId == -1)
                //自动购买相应等级
                return Product.GetProductByLevelId(farm.Level).ProductId;
            else
                //如果固定饲料，就用所设定的
                return WebConfig.AutoSelectMaxLevelFeedId;
        }
        /// <summary>
        /// 获取网页源内容
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string GetHTML(string url)
        {
            // Fetches a page, decodes the body as GB2312 and removes newlines, carriage returns
            // and tabs; errors from GetResponse reach the caller.
            System.Net.HttpWebRequest myReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            myReq.ContentType = "application/x-www-form-urlencoded";
            myReq.Method = "GET";
            // The response, its stream and the reader are closed even when reading fails.
            using (System.Net.HttpWebResponse HttpWResp = (System.Net.HttpWebResponse)myReq.GetResponse())
            using (System.IO.Stream myStream = HttpWResp.GetResponseStream())
            using (System.IO.StreamReader sr = new System.IO.StreamReader(myStream, System.Text.Encoding.GetEncoding("GB2312")))
            {
                string retString = sr.ReadToEnd();
                return retString.Replace("\n", "").Replace("\r", "").Replace("\t", "");
            }

        }
        private void GetURL()
        {
            try
            {
                // 600000 ms is ten minutes; any exception raised while waiting is swallowed.
                Thread.Sleep(600000);
            }
            catch
            {
            }


        }
        private void IEAD()
        {
        }

        /// <summary>
        /// Does nothing if the friend list is not loaded yet or userId is 0; if no friend matches,
        /// selectFriendIndex keeps its previous value and that friend is rescanned instead.
        /// </summary>
        private void Harvest(int userId)
        {
            if (listFriend != null)
            {
                if (userId != 0)
                {
                    for (int i = 0; i < listFriend.Count; i++)
                    {
                        if (listFriend[i].userId == userId)
                        {
                            selectFriendIndex = i;
                            break;
                        }
                    }
                    // Each call overwrites threadScanFriend, so Main_FormClosing aborts only the
                    // most recently started rescan.
                    ThreadScanFriendFarm();
                }
            }
        }
        private void dgHarvestList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, which has no bound item.
            if (e.RowIndex >= 0)
                Harvest(((FarmlandStatus)this.dgHarvestList.Rows[e.RowIndex].DataBoundItem).UserId);
        }
        private void dgHarvestAnimalList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                Harvest(((AnimalBaseInfo)this.dgHarvestAnimalList.Rows[e.RowIndex].DataBoundItem).UserId);
        }
        /// <summary>
        /// Linear search that returns null when no friend has the id; it throws if the friend list
        /// has not been loaded.
        /// </summary>
        private QQ.Model.Friend GetFriendById(int friendId)
        {

            foreach (QQ.Model.Friend f in listFriend)
            {
                if (f.userId == friendId)
                    return f;
            }
            return null;
        }
        /// <summary>
        /// Upserts by UserId and PlaceId, so rescanning a friend overwrites that friend's plots
        /// instead of duplicating them.
        /// </summary>
        private void GetFarmLandHarvestList(FarmlandStatus farmlandStatus)
        {
            for (int i = 0; i < ListFarmLandHarvest_Temp.Count; i++)
            {
                if (farmlandStatus.UserId == ListFarmLandHarvest_Temp[i].UserId && farmlandStatus.PlaceId == ListFarmLandHarvest_Temp[i].PlaceId)
                {
                    ListFarmLandHarvest_Temp[i] = farmlandStatus;
                    return;
                }
            }
            ListFarmLandHarvest_Temp.Add(farmlandStatus);

        }
        /// <summary>
        /// 将收获列表绑定到收获列表视图
        /// </summary>
        private void HarvestListBind()
        {
            if (!HttpHelper.IsNeedInputValidateCode)
            {
                // The list is sorted on the scan thread before Invoke; when it holds fewer than 95
                // entries the grid is bound to this same instance.
                ListFarmLandHarvest.Sort();
                this.Invoke(new Action<bool>(HarvestListGridBind), true);            
            }
        }
        /// <summary>
        /// 切换植物和动物监控列表, 组框标题随显示的列表
        /// </summary>
        private void rbFarmList_CheckedChanged(object sender, EventArgs e)
        {
            this.dgHarvestList.Visible = this.rbFarmList.Checked;
            this.dgHarvestAnimalList.Visible = !this.rbFarmList.Checked;
            // The plant grid is rebound at once, even before any scan, while the animal grid is
            // rebound only after it has been bound once.
            if (this.rbFarmList.Checked)
            {
                this.gbHarvest.Text = "植物监控列表(将在好友扫描后显示)";
                HarvestListGridBind(true);
            }
            else
            {
                this.gbHarvest.Text = "动物监控列表(将在好友扫描后显示)";
                if (IsAnimalHarvestList)
                    HarvestListAnimalGridBind(true);
            }
        }
        /// <summary>
        /// 每秒重画, 剩余时间随之倒数
        /// </summary>
        private void timerHarvestList_Tick(object sender, EventArgs e)
        {
            // Timers are started only by the grid bind methods, so redraws begin after the first
            // bind.
            this.dgHarvestList.Invalidate();
        }
        private void timerHarvestAnimalList_Tick(object sender, EventArgs e)
        {
            if (IsAnimalHarvestList)
                this.dgHarvestAnimalList.Invalidate();
        }
        /// <summary>
        /// 打开农场或牧场仓库
        /// </summary>
        private void btnStore_Click(object sender, EventArgs e)
        {
            Store store = new Store();
            // Both store buttons share this handler; the farm store button opens a farm store, and
            // any other sender opens it with isFarm false.
            store.isFarm = sender == this.btnFarmStore;
            store.myUserId = WebConfig.UserId;
            // Show with this form as owner opens the store without blocking the main window.
            store.Show(this);
        }
        
    }
}
