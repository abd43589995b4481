/*
 * Shows the user's farm or animal storehouse in a grid and sells items from it. Bind fetches the
 * item list from QQ.Bussiness.Store on a worker thread, sums the item totals and hands the result
 * to BindUI on the UI thread. A double-click sells one row through Sale on its own thread, and the
 * button calls SaleAll. Both sale paths put their outcome in the shared result field, report it
 * through SetUI, then call Bind again to reload the grid. The caller must set isFarm and myUserId
 * before the window loads.
 */
using QQ.Common;
using QQ.Bussiness;
using QQ.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

namespace QQ.UI
{
    /// <summary>
    /// 仓库窗口
    /// </summary>
    public class Store : Form
    {
        private Button btnSale;
        private IContainer components;
        private DataGridViewCheckBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridView dgStore;
        /// <summary>
        /// Ticked farm CIds joined by encoded commas. btnSale_Click_1 builds this value and SaleAll
        /// sends it.
        /// </summary>
        private string feedIds = string.Empty;
        private GroupBox groupBox2;
        /// <summary>
        /// 是否是农场仓库
        /// </summary>
        public bool isFarm = false;
        private Label lblTotolPrice;
        /// <summary>
        /// Row i of the grid is bound to listStore[i]; the click handlers rely on that index match.
        /// </summary>
        private List<QQ.Model.Store> listStore = new List<QQ.Model.Store>();
        /// <summary>
        /// 我的qq号(一定要设置!)
        /// </summary>
        public int myUserId = 0;
        /// <summary>
        /// Written by a worker thread and then read by SetUI, which runs through Invoke.
        /// </summary>
        private ResultBase result = new ResultBase();
        private Thread thread;
        private Thread threadSale;
        private Thread threadSaleAll;
        private DataGridViewTextBoxColumn Total;
        private int totalPrice = 0;
        /// <summary>
        /// The item picked by a double-click. Sale sells it and SetUI reports its name, amount and
        /// total.
        /// </summary>
        private QQ.Model.Store store = new QQ.Model.Store();

        /// <summary>
        /// 初始化一个窗口的实体
        /// </summary>
        public Store()
        {
            this.InitializeComponent();
            // Columns are bound through their DataPropertyName; without this the grid would also
            // add one column per property of the model.
            this.dgStore.AutoGenerateColumns = false;
            // Loading runs on a worker thread so the window can show "加载中..." while the storehouse
            // is fetched. It starts on Load, once the window has its handle for Invoke and the caller
            // has set isFarm and myUserId; the button text is chosen then too.
            this.thread = new Thread(new ThreadStart(this.Bind));
            this.Load += delegate
            {
                if (!this.isFarm)
                {
                    this.btnSale.Text = "卖出所有";
                }
                this.thread.Start();
            };
        }

        /// <summary>
        /// If the fetch throws, listStore keeps its previous contents, so the grid is rebound to
        /// the old list after the error is logged.
        /// </summary>
        private void Bind()
        {
            try
            {
                if (this.isFarm)
                {
                    this.listStore = QQ.Bussiness.Store.GetFarmStore(this.myUserId);
                }
                else
                {
                    this.listStore = QQ.Bussiness.Store.GetAnimalStore();
                }
            }
            catch (Exception exception)
            {
                Log.LogError("初使化仓库时失败:" + exception.Message);
            }
            // Reset before summing so a reload does not add to the old figure; totals 30 and 45
            // give 75.
            this.totalPrice = 0;
            foreach (QQ.Model.Store store in this.listStore)
            {
                this.totalPrice += store.Total;
            }
            // Grid controls belong to the UI thread, and Invoke waits until BindUI has finished.
            this.Invoke(new Action<bool>(this.BindUI), false);
        }

        /// <summary>
        /// The flag is not read. Any exception is swallowed, which leaves the grid and button as
        /// they were.
        /// </summary>
        private void BindUI(bool bit)
        {
            try
            {
                this.dgStore.DataSource = this.listStore;
                for (int i = 0; i < this.listStore.Count; i++)
                {
                    DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)this.dgStore.Rows[i].Cells[0];
                    // Rows with CId 40 or 3 start unticked; every other row starts ticked.
                    if ((this.listStore[i].CId == 40) || (this.listStore[i].CId == 3))
                    {
                        cell.Value = false;
                    }
                    else
                    {
                        cell.Value = true;
                    }
                }
                this.lblTotolPrice.Text = "总价值:" + this.totalPrice.ToString();
                this.groupBox2.Text = "我的仓库(双击卖出)";
                this.btnSale.Enabled = true;
            }
            catch
            {
            }
        }

        private void btnSale_Click(object sender, EventArgs e)
        {
            this.threadSaleAll = new Thread(new ThreadStart(this.SaleAll));
            this.threadSaleAll.Start();
        }

        /// <summary>
        /// Only farm mode reads the ticks. In the other mode feedIds is left unset and everything
        /// is sold.
        /// </summary>
        private void btnSale_Click_1(object sender, EventArgs e)
        {
            if (this.isFarm)
            {
                string str = string.Empty;
                int num = 0;
                foreach (DataGridViewRow row in this.dgStore.Rows)
                {
                    try
                    {
                        DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];
                        // FormattedValue gives a bool even when the cell value was never set.
                        if ((bool)cell.FormattedValue)
                        {
                            // Each ticked CId gets an encoded comma in front. For example, ticked
                            // 5 and 7 give "%2C5%2C7", and the leading comma is dropped below: "5%2C7".
                            str = str + "%2C" + this.listStore[num].CId;
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                    }
                    num++;
                }
                // The "|" anchors the replacement to the start, so only the leading comma goes:
                // "|%2C5%2C7" becomes "5%2C7". With nothing ticked, str stays "|".
                str = ("|" + str).Replace("|%2C", "");
                this.feedIds = str;
            }
            // Called directly, so the sale request runs on the UI thread and the window waits for
            // it.
            this.SaleAll();
        }

        private void dgStore_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives RowIndex -1. While a sale still runs, a
            // second one would overwrite the item and result that the first reports.
            if (e.RowIndex < 0 || (this.threadSale != null && this.threadSale.IsAlive))
            {
                return;
            }
            // BindUI enables the button again after the reload that ends Sale.
            this.btnSale.Enabled = false;
            this.store = this.listStore[e.RowIndex];
            this.threadSale = new Thread(new ThreadStart(this.Sale));
            this.threadSale.Start();
        }

        /// <summary>
        /// The grid is read-only, so the check box column cannot be edited directly; this click
        /// flips it instead. Convert.ToBoolean(null) is false, so an unset cell becomes ticked.
        /// </summary>
        private void dgStore_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)this.dgStore.Rows[e.RowIndex].Cells[0];
                if (!Convert.ToBoolean(cell.Value))
                {
                    cell.Value = true;
                }
                else
                {
                    cell.Value = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Store));
            this.groupBox2 = new GroupBox();
            this.dgStore = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.Total = new DataGridViewTextBoxColumn();
            this.lblTotolPrice = new Label();
            this.btnSale = new Button();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.dgStore).BeginInit();
            this.SuspendLayout();
            this.groupBox2.Controls.Add(this.dgStore);
            this.groupBox2.ForeColor = Color.Green;
            this.groupBox2.Location = new Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(361, 382);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "我的仓库(加载中...)";
            this.dgStore.AllowUserToAddRows = false;
            this.dgStore.AllowUserToDeleteRows = false;
            this.dgStore.AllowUserToResizeRows = false;
            this.dgStore.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgStore.BackgroundColor = SystemColors.ControlLightLight;
            this.dgStore.BorderStyle = BorderStyle.Fixed3D;
            this.dgStore.CausesValidation = false;
            this.dgStore.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
            this.dgStore.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.dgStore.ColumnHeadersDefaultCellStyle = style;
            this.dgStore.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgStore.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn2, this.dataGridViewTextBoxColumn3, this.dataGridViewTextBoxColumn4, this.Total });
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            style2.ForeColor = Color.Green;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.False;
            this.dgStore.DefaultCellStyle = style2;
            this.dgStore.GridColor = Color.FromArgb(236, 233, 216);
            this.dgStore.Location = new Point(18, 20);
            this.dgStore.Name = "dgStore";
            this.dgStore.ReadOnly = true;
            this.dgStore.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dgStore.RowHeadersVisible = false;
            this.dgStore.RowTemplate.Height = 23;
            this.dgStore.ShowCellErrors = false;
            this.dgStore.ShowCellToolTips = false;
            this.dgStore.ShowEditingIcon = false;
            this.dgStore.ShowRowErrors = false;
            this.dgStore.Size = new Size(326, 347);
            this.dgStore.TabIndex = 11;
            this.dgStore.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgStore_CellMouseClick);
            this.dgStore.CellDoubleClick += new DataGridViewCellEventHandler(this.dgStore_CellDoubleClick);
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.HeaderText = "选择";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn1.Width = 54;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "CName";
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = style3;
            this.dataGridViewTextBoxColumn2.HeaderText = "名称";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Price";
            style4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = style4;
            this.dataGridViewTextBoxColumn3.HeaderText = "单价";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Amount";
            style5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = style5;
            this.dataGridViewTextBoxColumn4.HeaderText = "数量";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.Total.DataPropertyName = "Total";
            this.Total.HeaderText = "总价";
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            this.lblTotolPrice.AutoSize = true;
            this.lblTotolPrice.Location = new Point(28, 405);
            this.lblTotolPrice.Name = "lblTotolPrice";
            this.lblTotolPrice.Size = new Size(0, 12);
            this.lblTotolPrice.TabIndex = 8;
            this.btnSale.Location = new Point(292, 400);
            this.btnSale.Name = "btnSale";
            this.btnSale.Size = new Size(81, 23);
            this.btnSale.TabIndex = 9;
            this.btnSale.Text = "卖出选择项";
            this.btnSale.UseVisualStyleBackColor = true;
            this.btnSale.Click += new EventHandler(this.btnSale_Click_1);
            this.BackColor = Color.FromArgb(236, 233, 216);
            this.ClientSize = new Size(385, 431);
            this.Controls.Add(this.btnSale);
            this.Controls.Add(this.lblTotolPrice);
            this.Controls.Add(this.groupBox2);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "Store";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "我的仓库";
            this.FormClosing += new FormClosingEventHandler(this.Store_FormClosing);
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)this.dgStore).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sells the whole amount of the chosen item. On failure, the exception message goes into
        /// Direction so that SetUI can show it.
        /// </summary>
        private void Sale()
        {
            int amount = this.store.Amount;
            int cId = this.store.CId;
            try
            {
                if (this.isFarm)
                {
                    this.result = QQ.Bussiness.Store.SaleFarm(cId, amount);
                }
                else
                {
                    this.result = QQ.Bussiness.Store.SaleAnimal(cId, amount, this.myUserId);
                }
            }
            catch (Exception exception)
            {
                Log.LogError("卖出时出错:" + exception.Message);
                this.result = new ResultBase { Direction = exception.Message };
            }
            // false selects the single-item messages. Bind then reloads the grid on this same
            // worker thread.
            this.Invoke(new Action<bool>(this.SetUI), false);
            this.Bind();
        }

        /// <summary>
        /// Sells every item, or in farm mode the ids in feedIds, and reports through SetUI with
        /// true before reloading.
        /// </summary>
        private void SaleAll()
        {
            try
            {
                if (this.isFarm)
                {
                    this.result = QQ.Bussiness.Store.SaleAllFarm(this.feedIds, 0);
                }
                else
                {
                    this.result = QQ.Bussiness.Store.SaleAllAnimal(0);
                }
            }
            catch (Exception exception)
            {
                Log.LogError("全部卖出时出错:" + exception.Message);
                this.result = new ResultBase { Direction = exception.Message };
            }
            this.Invoke(new Action<bool>(this.SetUI), true);
            this.Bind();
        }

        /// <summary>
        /// A Code of 1 counts as success. The farm success message takes its amount and money from
        /// the sold list row rather than from result.Money; the animal success message shows
        /// Direction with its HTML tags stripped.
        /// </summary>
        private void SetUI(bool saleAll)
        {
            if (saleAll)
            {
                if (this.result.Code == 1)
                {
                    MessageBox.Show("成功卖出所有物品 获得" + this.result.Money + "金钱!");
                }
                else
                {
                    MessageBox.Show("操作失败!原因可能是:" + this.result.Direction);
                }
            }
            else if (this.result.Code == 1)
            {
                if (this.isFarm)
                {
                    MessageBox.Show("成功卖出" + this.store.Amount + "个" + this.store.CName + " 获得" + this.store.Total.ToString() + "金钱!");
                }
                else
                {
                    MessageBox.Show(StringHelper.DropHtmlTags(this.result.Direction));
                }
            }
            else
            {
                MessageBox.Show("购买失败!原因可能是:" + this.result.Direction);
            }
        }

        /// <summary>
        /// Aborts any worker still running when the window closes, so none of them goes on to
        /// Invoke on the closing form.
        /// </summary>
        private void Store_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.thread != null)
            {
                this.thread.Abort();
            }
            if (this.threadSale != null)
            {
                this.threadSale.Abort();
            }
            if (this.threadSaleAll != null)
            {
                this.threadSaleAll.Abort();
            }
        }
    }
}
