namespace QQ.UI
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbHarvest = new System.Windows.Forms.GroupBox();
            this.dgHarvestList = new System.Windows.Forms.DataGridView();
            this.colFarmUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFeedName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFarmTimeLeft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgHarvestAnimalList = new System.Windows.Forms.DataGridView();
            this.colAnimalUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAnimalName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAnimalTimeLeft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rbFarmList = new System.Windows.Forms.RadioButton();
            this.rbAnimalList = new System.Windows.Forms.RadioButton();
            this.btnFarmStore = new System.Windows.Forms.Button();
            this.btnAnimalStore = new System.Windows.Forms.Button();
            this.timerHarvestList = new System.Windows.Forms.Timer(this.components);
            this.timerHarvestAnimalList = new System.Windows.Forms.Timer(this.components);
            this.gbHarvest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgHarvestList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgHarvestAnimalList)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHarvest
            // 
            this.gbHarvest.Controls.Add(this.dgHarvestList);
            this.gbHarvest.Controls.Add(this.dgHarvestAnimalList);
            this.gbHarvest.ForeColor = System.Drawing.Color.Green;
            this.gbHarvest.Location = new System.Drawing.Point(12, 40);
            this.gbHarvest.Name = "gbHarvest";
            this.gbHarvest.Size = new System.Drawing.Size(436, 388);
            this.gbHarvest.TabIndex = 4;
            this.gbHarvest.TabStop = false;
            this.gbHarvest.Text = "植物监控列表(将在好友扫描后显示)";
            // 
            // dgHarvestList
            // 
            this.dgHarvestList.AllowUserToAddRows = false;
            this.dgHarvestList.AllowUserToDeleteRows = false;
            this.dgHarvestList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgHarvestList.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgHarvestList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFarmUserName,
            this.colFeedName,
            this.colFarmTimeLeft});
            this.dgHarvestList.Location = new System.Drawing.Point(6, 20);
            this.dgHarvestList.Name = "dgHarvestList";
            this.dgHarvestList.ReadOnly = true;
            this.dgHarvestList.Size = new System.Drawing.Size(424, 360);
            this.dgHarvestList.RowHeadersVisible = false;
            this.dgHarvestList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgHarvestList.TabIndex = 0;
            this.dgHarvestList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgHarvestList_CellDoubleClick);
            // 
            // colFarmUserName
            // 
            this.colFarmUserName.DataPropertyName = "UserName";
            this.colFarmUserName.HeaderText = "好友";
            this.colFarmUserName.Name = "colFarmUserName";
            this.colFarmUserName.ReadOnly = true;
            // 
            // colFeedName
            // 
            this.colFeedName.DataPropertyName = "FeedName";
            this.colFeedName.HeaderText = "作物";
            this.colFeedName.Name = "colFeedName";
            this.colFeedName.ReadOnly = true;
            // 
            // colFarmTimeLeft
            // 
            this.colFarmTimeLeft.DataPropertyName = "HaverstTimeLeaest";
            this.colFarmTimeLeft.HeaderText = "剩余时间";
            this.colFarmTimeLeft.Name = "colFarmTimeLeft";
            this.colFarmTimeLeft.ReadOnly = true;
            // 
            // dgHarvestAnimalList
            // 
            this.dgHarvestAnimalList.AllowUserToAddRows = false;
            this.dgHarvestAnimalList.AllowUserToDeleteRows = false;
            this.dgHarvestAnimalList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgHarvestAnimalList.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgHarvestAnimalList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAnimalUserName,
            this.colAnimalName,
            this.colAnimalTimeLeft});
            this.dgHarvestAnimalList.Location = new System.Drawing.Point(6, 20);
            this.dgHarvestAnimalList.Name = "dgHarvestAnimalList";
            this.dgHarvestAnimalList.ReadOnly = true;
            this.dgHarvestAnimalList.Size = new System.Drawing.Size(424, 360);
            this.dgHarvestAnimalList.RowHeadersVisible = false;
            this.dgHarvestAnimalList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgHarvestAnimalList.TabIndex = 1;
            this.dgHarvestAnimalList.Visible = false;
            this.dgHarvestAnimalList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgHarvestAnimalList_CellDoubleClick);
            // 
            // colAnimalUserName
            // 
            this.colAnimalUserName.DataPropertyName = "UserName";
            this.colAnimalUserName.HeaderText = "好友";
            this.colAnimalUserName.Name = "colAnimalUserName";
            this.colAnimalUserName.ReadOnly = true;
            // 
            // colAnimalName
            // 
            this.colAnimalName.DataPropertyName = "AnimalName";
            this.colAnimalName.HeaderText = "动物";
            this.colAnimalName.Name = "colAnimalName";
            this.colAnimalName.ReadOnly = true;
            // 
            // colAnimalTimeLeft
            // 
            this.colAnimalTimeLeft.DataPropertyName = "HaverstTimeLeaest";
            this.colAnimalTimeLeft.HeaderText = "剩余时间";
            this.colAnimalTimeLeft.Name = "colAnimalTimeLeft";
            this.colAnimalTimeLeft.ReadOnly = true;
            // 
            // rbFarmList
            // 
            this.rbFarmList.Checked = true;
            this.rbFarmList.Location = new System.Drawing.Point(12, 12);
            this.rbFarmList.Name = "rbFarmList";
            this.rbFarmList.Size = new System.Drawing.Size(50, 16);
            this.rbFarmList.TabIndex = 0;
            this.rbFarmList.TabStop = true;
            this.rbFarmList.Text = "植物";
            this.rbFarmList.CheckedChanged += new System.EventHandler(this.rbFarmList_CheckedChanged);
            // 
            // rbAnimalList
            // 
            this.rbAnimalList.Location = new System.Drawing.Point(70, 12);
            this.rbAnimalList.Name = "rbAnimalList";
            this.rbAnimalList.Size = new System.Drawing.Size(50, 16);
            this.rbAnimalList.TabIndex = 1;
            this.rbAnimalList.Text = "动物";
            // 
            // btnFarmStore
            // 
            this.btnFarmStore.Location = new System.Drawing.Point(286, 9);
            this.btnFarmStore.Name = "btnFarmStore";
            this.btnFarmStore.Size = new System.Drawing.Size(75, 23);
            this.btnFarmStore.TabIndex = 2;
            this.btnFarmStore.Text = "农场仓库";
            this.btnFarmStore.UseVisualStyleBackColor = true;
            this.btnFarmStore.Click += new System.EventHandler(this.btnStore_Click);
            // 
            // btnAnimalStore
            // 
            this.btnAnimalStore.Location = new System.Drawing.Point(373, 9);
            this.btnAnimalStore.Name = "btnAnimalStore";
            this.btnAnimalStore.Size = new System.Drawing.Size(75, 23);
            this.btnAnimalStore.TabIndex = 3;
            this.btnAnimalStore.Text = "牧场仓库";
            this.btnAnimalStore.UseVisualStyleBackColor = true;
            this.btnAnimalStore.Click += new System.EventHandler(this.btnStore_Click);
            // 
            // timerHarvestList
            // 
            this.timerHarvestList.Interval = 1000;
            this.timerHarvestList.Tick += new System.EventHandler(this.timerHarvestList_Tick);
            // 
            // timerHarvestAnimalList
            // 
            this.timerHarvestAnimalList.Interval = 1000;
            this.timerHarvestAnimalList.Tick += new System.EventHandler(this.timerHarvestAnimalList_Tick);
            // 
            // Main
            // 
            this.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.ClientSize = new System.Drawing.Size(460, 440);
            this.Controls.Add(this.rbFarmList);
            this.Controls.Add(this.rbAnimalList);
            this.Controls.Add(this.btnFarmStore);
            this.Controls.Add(this.btnAnimalStore);
            this.Controls.Add(this.gbHarvest);
            this.Icon = global::QQ.UI.Properties.Resources.GreenIE;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "农场牧场监控";
            this.Load += new System.EventHandler(this.Main_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.gbHarvest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgHarvestList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgHarvestAnimalList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbHarvest;
        private System.Windows.Forms.DataGridView dgHarvestList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFarmUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFeedName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFarmTimeLeft;
        private System.Windows.Forms.DataGridView dgHarvestAnimalList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAnimalUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAnimalName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAnimalTimeLeft;
        private System.Windows.Forms.RadioButton rbFarmList;
        private System.Windows.Forms.RadioButton rbAnimalList;
        private System.Windows.Forms.Button btnFarmStore;
        private System.Windows.Forms.Button btnAnimalStore;
        private System.Windows.Forms.Timer timerHarvestList;
        private System.Windows.Forms.Timer timerHarvestAnimalList;
    }
}
