namespace POSConfig
{
    public partial class POSConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// 设计器所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btSave = new System.Windows.Forms.Button();
            this.rdOrderSet = new System.Windows.Forms.RadioButton();
            this.rdPrintSet = new System.Windows.Forms.RadioButton();
            this.rdSystemSet = new System.Windows.Forms.RadioButton();
            this.rdTipSet = new System.Windows.Forms.RadioButton();
            this.rdPaySet = new System.Windows.Forms.RadioButton();
            this.rdTaxSet = new System.Windows.Forms.RadioButton();
            this.bnClose = new System.Windows.Forms.Button();
            this.rdBaseSet = new System.Windows.Forms.RadioButton();
            this.button6 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btLangSet = new System.Windows.Forms.Button();
            this.dgview = new System.Windows.Forms.DataGridView();
            this.RegFD = new System.Windows.Forms.Button();
            this.btExecSql = new System.Windows.Forms.Button();
            this.btMAC = new System.Windows.Forms.Button();
            this.btInit = new System.Windows.Forms.Button();
            this.btBossPw = new System.Windows.Forms.Button();
            this.btUnLockAll = new System.Windows.Forms.Button();
            this.btBackup = new System.Windows.Forms.Button();
            this.cb64 = new System.Windows.Forms.CheckBox();
            this.btRestoredb = new System.Windows.Forms.Button();
            this.panlDB = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btDelAllSN = new System.Windows.Forms.Button();
            this.btPhoneAdd = new System.Windows.Forms.Button();
            this.btOutMenu = new System.Windows.Forms.Button();
            this.btOutPhone = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btStopMysql = new System.Windows.Forms.Button();
            this.btStartMysql = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.btDelUser = new System.Windows.Forms.Button();
            this.btuser = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbInctable = new System.Windows.Forms.CheckBox();
            this.chMultSele = new System.Windows.Forms.CheckBox();
            this.btOutTables = new System.Windows.Forms.Button();
            this.btDelDate = new System.Windows.Forms.Button();
            this.btDisChange = new System.Windows.Forms.Button();
            this.btTbSave = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gbDatePeriod = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btReturn = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btReadPhoneNum = new System.Windows.Forms.Button();
            this.btDBAdmin = new System.Windows.Forms.Button();
            this.btTurn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btTurnMenu = new System.Windows.Forms.Button();
            this.btConfigUp = new System.Windows.Forms.Button();
            this.btTelTurn = new System.Windows.Forms.Button();
            this.btUNturnMenu = new System.Windows.Forms.Button();
            this.btFixLog = new System.Windows.Forms.Button();
            this.btfixtools = new System.Windows.Forms.Button();
            this.btSearch = new System.Windows.Forms.Button();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.btPrinter = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuTurnConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGetHostData = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCredit = new System.Windows.Forms.ToolStripMenuItem();
            this.resSetTodaysID = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoPostHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.todayPostHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.Year3PostHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.TmpFixTool = new System.Windows.Forms.ToolStripMenuItem();
            this.netOrderMenuUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.ConfigdbItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.cbMenuJson = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgview)).BeginInit();
            this.panlDB.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbDatePeriod.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSave
            // 
            this.btSave.BackColor = System.Drawing.Color.BurlyWood;
            this.btSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold);
            this.btSave.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btSave.Location = new System.Drawing.Point(667, 537);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(127, 50);
            this.btSave.TabIndex = 181;
            this.btSave.Tag = "-1";
            this.btSave.Text = "保存";
            this.btSave.UseVisualStyleBackColor = false;
            this.btSave.Visible = false;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // rdOrderSet
            // 
            this.rdOrderSet.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdOrderSet.BackColor = System.Drawing.Color.BurlyWood;
            this.rdOrderSet.Enabled = false;
            this.rdOrderSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdOrderSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdOrderSet.Location = new System.Drawing.Point(664, 2);
            this.rdOrderSet.Name = "rdOrderSet";
            this.rdOrderSet.Size = new System.Drawing.Size(127, 45);
            this.rdOrderSet.TabIndex = 179;
            this.rdOrderSet.Text = "下单设置";
            this.rdOrderSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdOrderSet.UseVisualStyleBackColor = false;
            this.rdOrderSet.CheckedChanged += new System.EventHandler(this.rdOrderSet_CheckedChanged);
            // 
            // rdPrintSet
            // 
            this.rdPrintSet.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdPrintSet.BackColor = System.Drawing.Color.BurlyWood;
            this.rdPrintSet.Enabled = false;
            this.rdPrintSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdPrintSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdPrintSet.Location = new System.Drawing.Point(812, 47);
            this.rdPrintSet.Name = "rdPrintSet";
            this.rdPrintSet.Size = new System.Drawing.Size(130, 45);
            this.rdPrintSet.TabIndex = 178;
            this.rdPrintSet.Text = "打印设置";
            this.rdPrintSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdPrintSet.UseVisualStyleBackColor = false;
            this.rdPrintSet.CheckedChanged += new System.EventHandler(this.rdPrintSet_CheckedChanged);
            // 
            // rdSystemSet
            // 
            this.rdSystemSet.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdSystemSet.BackColor = System.Drawing.Color.BurlyWood;
            this.rdSystemSet.Enabled = false;
            this.rdSystemSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdSystemSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdSystemSet.Location = new System.Drawing.Point(812, 92);
            this.rdSystemSet.Name = "rdSystemSet";
            this.rdSystemSet.Size = new System.Drawing.Size(130, 45);
            this.rdSystemSet.TabIndex = 177;
            this.rdSystemSet.Text = "系统设置";
            this.rdSystemSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdSystemSet.UseVisualStyleBackColor = false;
            this.rdSystemSet.CheckedChanged += new System.EventHandler(this.rdSystemSet_CheckedChanged);
            // 
            // rdTipSet
            // 
            this.rdTipSet.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdTipSet.BackColor = System.Drawing.Color.BurlyWood;
            this.rdTipSet.Enabled = false;
            this.rdTipSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdTipSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdTipSet.Location = new System.Drawing.Point(664, 92);
            this.rdTipSet.Name = "rdTipSet";
            this.rdTipSet.Size = new System.Drawing.Size(130, 45);
            this.rdTipSet.TabIndex = 176;
            this.rdTipSet.Text = "小费设置";
            this.rdTipSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdTipSet.UseVisualStyleBackColor = false;
            this.rdTipSet.CheckedChanged += new System.EventHandler(this.rdTipSet_CheckedChanged);
            // 
            // rdPaySet
            // 
            this.rdPaySet.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdPaySet.BackColor = System.Drawing.Color.BurlyWood;
            this.rdPaySet.Enabled = false;
            this.rdPaySet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdPaySet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdPaySet.Location = new System.Drawing.Point(664, 47);
            this.rdPaySet.Name = "rdPaySet";
            this.rdPaySet.Size = new System.Drawing.Size(129, 45);
            this.rdPaySet.TabIndex = 175;
            this.rdPaySet.Text = "付款设置";
            this.rdPaySet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdPaySet.UseVisualStyleBackColor = false;
            this.rdPaySet.CheckedChanged += new System.EventHandler(this.rdPaySet_CheckedChanged);
            // 
            // rdTaxSet
            // 
            this.rdTaxSet.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdTaxSet.BackColor = System.Drawing.Color.BurlyWood;
            this.rdTaxSet.Enabled = false;
            this.rdTaxSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdTaxSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdTaxSet.Location = new System.Drawing.Point(812, 2);
            this.rdTaxSet.Name = "rdTaxSet";
            this.rdTaxSet.Size = new System.Drawing.Size(130, 45);
            this.rdTaxSet.TabIndex = 174;
            this.rdTaxSet.Text = "税项设置";
            this.rdTaxSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdTaxSet.UseVisualStyleBackColor = false;
            this.rdTaxSet.CheckedChanged += new System.EventHandler(this.rdTaxSet_CheckedChanged);
            // 
            // bnClose
            // 
            this.bnClose.BackColor = System.Drawing.Color.BurlyWood;
            this.bnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold);
            this.bnClose.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.bnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnClose.Location = new System.Drawing.Point(812, 537);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(127, 50);
            this.bnClose.TabIndex = 173;
            this.bnClose.Tag = "-1";
            this.bnClose.Text = "退出";
            this.bnClose.UseVisualStyleBackColor = false;
            this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
            // 
            // rdBaseSet
            // 
            this.rdBaseSet.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdBaseSet.BackColor = System.Drawing.Color.White;
            this.rdBaseSet.Enabled = false;
            this.rdBaseSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdBaseSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdBaseSet.Location = new System.Drawing.Point(812, 137);
            this.rdBaseSet.Name = "rdBaseSet";
            this.rdBaseSet.Size = new System.Drawing.Size(130, 45);
            this.rdBaseSet.TabIndex = 182;
            this.rdBaseSet.Text = "基本设置";
            this.rdBaseSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdBaseSet.UseVisualStyleBackColor = false;
            this.rdBaseSet.Visible = false;
            this.rdBaseSet.CheckedChanged += new System.EventHandler(this.rdBaseSet_CheckedChanged);
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.Color.BurlyWood;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold);
            this.button6.Location = new System.Drawing.Point(667, 538);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(127, 50);
            this.button6.TabIndex = 184;
            this.button6.Text = "连接";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // textBox2
            // 
            this.textBox2.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox2.Location = new System.Drawing.Point(668, 501);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '#';
            this.textBox2.Size = new System.Drawing.Size(184, 26);
            this.textBox2.TabIndex = 0;
            this.textBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox2_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(667, 482);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 185;
            this.label1.Text = "Enter Password:";
            // 
            // btLangSet
            // 
            this.btLangSet.BackColor = System.Drawing.Color.BurlyWood;
            this.btLangSet.Enabled = false;
            this.btLangSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btLangSet.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btLangSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btLangSet.Location = new System.Drawing.Point(664, 137);
            this.btLangSet.Name = "btLangSet";
            this.btLangSet.Size = new System.Drawing.Size(127, 45);
            this.btLangSet.TabIndex = 186;
            this.btLangSet.Tag = "";
            this.btLangSet.Text = "语言设置";
            this.btLangSet.UseVisualStyleBackColor = false;
            this.btLangSet.Visible = false;
            this.btLangSet.Click += new System.EventHandler(this.btLangSet_Click);
            // 
            // dgview
            // 
            this.dgview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgview.Location = new System.Drawing.Point(12, 22);
            this.dgview.Name = "dgview";
            this.dgview.RowTemplate.Height = 23;
            this.dgview.Size = new System.Drawing.Size(630, 562);
            this.dgview.TabIndex = 187;
            // 
            // RegFD
            // 
            this.RegFD.BackColor = System.Drawing.Color.BurlyWood;
            this.RegFD.Enabled = false;
            this.RegFD.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.RegFD.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.RegFD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RegFD.Location = new System.Drawing.Point(666, 182);
            this.RegFD.Name = "RegFD";
            this.RegFD.Size = new System.Drawing.Size(127, 45);
            this.RegFD.TabIndex = 188;
            this.RegFD.Tag = "";
            this.RegFD.Text = "餐类名/加料名";
            this.RegFD.UseVisualStyleBackColor = false;
            this.RegFD.Click += new System.EventHandler(this.RegFD_Click);
            // 
            // btExecSql
            // 
            this.btExecSql.BackColor = System.Drawing.Color.BurlyWood;
            this.btExecSql.Enabled = false;
            this.btExecSql.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btExecSql.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btExecSql.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btExecSql.Location = new System.Drawing.Point(814, 274);
            this.btExecSql.Name = "btExecSql";
            this.btExecSql.Size = new System.Drawing.Size(127, 45);
            this.btExecSql.TabIndex = 189;
            this.btExecSql.Tag = "";
            this.btExecSql.Text = "导入SQL命令";
            this.btExecSql.UseVisualStyleBackColor = false;
            this.btExecSql.Visible = false;
            this.btExecSql.Click += new System.EventHandler(this.btExecSql_Click);
            // 
            // btMAC
            // 
            this.btMAC.BackColor = System.Drawing.Color.BurlyWood;
            this.btMAC.Enabled = false;
            this.btMAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btMAC.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btMAC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btMAC.Location = new System.Drawing.Point(812, 229);
            this.btMAC.Name = "btMAC";
            this.btMAC.Size = new System.Drawing.Size(130, 45);
            this.btMAC.TabIndex = 190;
            this.btMAC.Tag = "";
            this.btMAC.Text = "读取MAC";
            this.btMAC.UseVisualStyleBackColor = false;
            this.btMAC.Visible = false;
            this.btMAC.Click += new System.EventHandler(this.btMAC_Click);
            // 
            // btInit
            // 
            this.btInit.BackColor = System.Drawing.Color.BurlyWood;
            this.btInit.Enabled = false;
            this.btInit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btInit.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btInit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btInit.Location = new System.Drawing.Point(30, 405);
            this.btInit.Name = "btInit";
            this.btInit.Size = new System.Drawing.Size(136, 50);
            this.btInit.TabIndex = 191;
            this.btInit.Tag = "";
            this.btInit.Text = "下单数据清除";
            this.btInit.UseVisualStyleBackColor = false;
            this.btInit.Visible = false;
            this.btInit.Click += new System.EventHandler(this.btInit_Click);
            // 
            // btBossPw
            // 
            this.btBossPw.BackColor = System.Drawing.Color.BurlyWood;
            this.btBossPw.Enabled = false;
            this.btBossPw.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btBossPw.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btBossPw.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btBossPw.Location = new System.Drawing.Point(667, 227);
            this.btBossPw.Name = "btBossPw";
            this.btBossPw.Size = new System.Drawing.Size(127, 45);
            this.btBossPw.TabIndex = 192;
            this.btBossPw.Tag = "";
            this.btBossPw.Text = "BOSS密码";
            this.btBossPw.UseVisualStyleBackColor = false;
            this.btBossPw.Visible = false;
            this.btBossPw.Click += new System.EventHandler(this.btBossPw_Click);
            // 
            // btUnLockAll
            // 
            this.btUnLockAll.BackColor = System.Drawing.Color.BurlyWood;
            this.btUnLockAll.Enabled = false;
            this.btUnLockAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btUnLockAll.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btUnLockAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btUnLockAll.Location = new System.Drawing.Point(331, 406);
            this.btUnLockAll.Name = "btUnLockAll";
            this.btUnLockAll.Size = new System.Drawing.Size(136, 50);
            this.btUnLockAll.TabIndex = 193;
            this.btUnLockAll.Tag = "";
            this.btUnLockAll.Text = "全部单解锁";
            this.btUnLockAll.UseVisualStyleBackColor = false;
            this.btUnLockAll.Visible = false;
            this.btUnLockAll.Click += new System.EventHandler(this.btUnLockAll_Click);
            // 
            // btBackup
            // 
            this.btBackup.BackColor = System.Drawing.Color.BurlyWood;
            this.btBackup.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btBackup.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btBackup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btBackup.Location = new System.Drawing.Point(30, 459);
            this.btBackup.Name = "btBackup";
            this.btBackup.Size = new System.Drawing.Size(136, 50);
            this.btBackup.TabIndex = 194;
            this.btBackup.Tag = "";
            this.btBackup.Text = "备份数据库";
            this.btBackup.UseVisualStyleBackColor = false;
            this.btBackup.Click += new System.EventHandler(this.btBackup_Click);
            // 
            // cb64
            // 
            this.cb64.AutoSize = true;
            this.cb64.Location = new System.Drawing.Point(183, 547);
            this.cb64.Name = "cb64";
            this.cb64.Size = new System.Drawing.Size(84, 16);
            this.cb64.TabIndex = 195;
            this.cb64.Text = "64 位 Win7";
            this.cb64.UseVisualStyleBackColor = true;
            this.cb64.Visible = false;
            this.cb64.CheckedChanged += new System.EventHandler(this.cb64_CheckedChanged);
            // 
            // btRestoredb
            // 
            this.btRestoredb.BackColor = System.Drawing.Color.BurlyWood;
            this.btRestoredb.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btRestoredb.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btRestoredb.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btRestoredb.Location = new System.Drawing.Point(179, 458);
            this.btRestoredb.Name = "btRestoredb";
            this.btRestoredb.Size = new System.Drawing.Size(138, 50);
            this.btRestoredb.TabIndex = 196;
            this.btRestoredb.Tag = "";
            this.btRestoredb.Text = "恢复数据库";
            this.btRestoredb.UseVisualStyleBackColor = false;
            this.btRestoredb.Click += new System.EventHandler(this.btRestoredb_Click);
            // 
            // panlDB
            // 
            this.panlDB.Controls.Add(this.cbMenuJson);
            this.panlDB.Controls.Add(this.button1);
            this.panlDB.Controls.Add(this.btDelAllSN);
            this.panlDB.Controls.Add(this.btPhoneAdd);
            this.panlDB.Controls.Add(this.btOutMenu);
            this.panlDB.Controls.Add(this.btOutPhone);
            this.panlDB.Controls.Add(this.button2);
            this.panlDB.Controls.Add(this.label3);
            this.panlDB.Controls.Add(this.btStopMysql);
            this.panlDB.Controls.Add(this.btStartMysql);
            this.panlDB.Controls.Add(this.textBox3);
            this.panlDB.Controls.Add(this.btDelUser);
            this.panlDB.Controls.Add(this.btuser);
            this.panlDB.Controls.Add(this.groupBox1);
            this.panlDB.Controls.Add(this.gbDatePeriod);
            this.panlDB.Controls.Add(this.btReturn);
            this.panlDB.Controls.Add(this.groupBox2);
            this.panlDB.Controls.Add(this.cb64);
            this.panlDB.Controls.Add(this.btRestoredb);
            this.panlDB.Controls.Add(this.btBackup);
            this.panlDB.Controls.Add(this.btUnLockAll);
            this.panlDB.Controls.Add(this.btReadPhoneNum);
            this.panlDB.Controls.Add(this.btInit);
            this.panlDB.Location = new System.Drawing.Point(4, 28);
            this.panlDB.Name = "panlDB";
            this.panlDB.Size = new System.Drawing.Size(687, 600);
            this.panlDB.TabIndex = 197;
            this.panlDB.Visible = false;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Chocolate;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(667, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(96, 50);
            this.button1.TabIndex = 202;
            this.button1.Text = "执行";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btDelAllSN
            // 
            this.btDelAllSN.BackColor = System.Drawing.Color.BurlyWood;
            this.btDelAllSN.Enabled = false;
            this.btDelAllSN.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDelAllSN.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btDelAllSN.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDelAllSN.Location = new System.Drawing.Point(30, 514);
            this.btDelAllSN.Name = "btDelAllSN";
            this.btDelAllSN.Size = new System.Drawing.Size(136, 50);
            this.btDelAllSN.TabIndex = 212;
            this.btDelAllSN.Tag = "";
            this.btDelAllSN.Text = "清除全部SN";
            this.btDelAllSN.UseVisualStyleBackColor = false;
            this.btDelAllSN.Visible = false;
            this.btDelAllSN.Click += new System.EventHandler(this.btDelAllSN_Click);
            // 
            // btPhoneAdd
            // 
            this.btPhoneAdd.BackColor = System.Drawing.Color.BurlyWood;
            this.btPhoneAdd.Enabled = false;
            this.btPhoneAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btPhoneAdd.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btPhoneAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btPhoneAdd.Location = new System.Drawing.Point(331, 547);
            this.btPhoneAdd.Name = "btPhoneAdd";
            this.btPhoneAdd.Size = new System.Drawing.Size(137, 32);
            this.btPhoneAdd.TabIndex = 211;
            this.btPhoneAdd.Tag = "";
            this.btPhoneAdd.Text = "导入电话地址-增量(慢)";
            this.btPhoneAdd.UseVisualStyleBackColor = false;
            this.btPhoneAdd.Visible = false;
            this.btPhoneAdd.Click += new System.EventHandler(this.btPhoneAdd_Click);
            // 
            // btOutMenu
            // 
            this.btOutMenu.BackColor = System.Drawing.Color.BurlyWood;
            this.btOutMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btOutMenu.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btOutMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btOutMenu.Location = new System.Drawing.Point(628, 403);
            this.btOutMenu.Name = "btOutMenu";
            this.btOutMenu.Size = new System.Drawing.Size(136, 50);
            this.btOutMenu.TabIndex = 210;
            this.btOutMenu.Tag = "";
            this.btOutMenu.Text = "导出菜单";
            this.btOutMenu.UseVisualStyleBackColor = false;
            this.btOutMenu.Click += new System.EventHandler(this.btOutMenu_Click);
            // 
            // btOutPhone
            // 
            this.btOutPhone.BackColor = System.Drawing.Color.BurlyWood;
            this.btOutPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btOutPhone.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btOutPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btOutPhone.Location = new System.Drawing.Point(479, 405);
            this.btOutPhone.Name = "btOutPhone";
            this.btOutPhone.Size = new System.Drawing.Size(136, 50);
            this.btOutPhone.TabIndex = 209;
            this.btOutPhone.Tag = "";
            this.btOutPhone.Text = "导出电话地址";
            this.btOutPhone.UseVisualStyleBackColor = false;
            this.btOutPhone.Click += new System.EventHandler(this.btOutPhone_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(271, 545);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(50, 22);
            this.button2.TabIndex = 208;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(322, 528);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 12);
            this.label3.TabIndex = 207;
            this.label3.Text = "MySQL安装位置";
            // 
            // btStopMysql
            // 
            this.btStopMysql.BackColor = System.Drawing.Color.BurlyWood;
            this.btStopMysql.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btStopMysql.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btStopMysql.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btStopMysql.Location = new System.Drawing.Point(368, 547);
            this.btStopMysql.Name = "btStopMysql";
            this.btStopMysql.Size = new System.Drawing.Size(138, 32);
            this.btStopMysql.TabIndex = 199;
            this.btStopMysql.Tag = "";
            this.btStopMysql.Text = "停止Mysql";
            this.btStopMysql.UseVisualStyleBackColor = false;
            this.btStopMysql.Visible = false;
            this.btStopMysql.Click += new System.EventHandler(this.btStopMysql_Click);
            // 
            // btStartMysql
            // 
            this.btStartMysql.BackColor = System.Drawing.Color.BurlyWood;
            this.btStartMysql.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btStartMysql.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btStartMysql.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btStartMysql.Location = new System.Drawing.Point(30, 514);
            this.btStartMysql.Name = "btStartMysql";
            this.btStartMysql.Size = new System.Drawing.Size(136, 32);
            this.btStartMysql.TabIndex = 198;
            this.btStartMysql.Tag = "";
            this.btStartMysql.Text = "启动Mysql";
            this.btStartMysql.UseVisualStyleBackColor = false;
            this.btStartMysql.Visible = false;
            this.btStartMysql.Click += new System.EventHandler(this.btStartMysql_Click);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(408, 525);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(361, 21);
            this.textBox3.TabIndex = 206;
            // 
            // btDelUser
            // 
            this.btDelUser.BackColor = System.Drawing.Color.BurlyWood;
            this.btDelUser.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btDelUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDelUser.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btDelUser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDelUser.Location = new System.Drawing.Point(479, 461);
            this.btDelUser.Name = "btDelUser";
            this.btDelUser.Size = new System.Drawing.Size(136, 51);
            this.btDelUser.TabIndex = 205;
            this.btDelUser.Tag = "-1";
            this.btDelUser.Text = "删除用户jalnoto";
            this.btDelUser.UseVisualStyleBackColor = false;
            this.btDelUser.Click += new System.EventHandler(this.btDelUser_Click);
            // 
            // btuser
            // 
            this.btuser.BackColor = System.Drawing.Color.BurlyWood;
            this.btuser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btuser.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btuser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btuser.Location = new System.Drawing.Point(331, 460);
            this.btuser.Name = "btuser";
            this.btuser.Size = new System.Drawing.Size(136, 50);
            this.btuser.TabIndex = 204;
            this.btuser.Tag = "";
            this.btuser.Text = "用户jalnoto权限";
            this.btuser.UseVisualStyleBackColor = false;
            this.btuser.Click += new System.EventHandler(this.btuser_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbInctable);
            this.groupBox1.Controls.Add(this.chMultSele);
            this.groupBox1.Controls.Add(this.btOutTables);
            this.groupBox1.Controls.Add(this.btDelDate);
            this.groupBox1.Controls.Add(this.btDisChange);
            this.groupBox1.Controls.Add(this.btTbSave);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new System.Drawing.Point(16, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(753, 350);
            this.groupBox1.TabIndex = 203;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "数据集显示";
            // 
            // cbInctable
            // 
            this.cbInctable.AutoSize = true;
            this.cbInctable.Checked = true;
            this.cbInctable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbInctable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbInctable.Location = new System.Drawing.Point(612, 320);
            this.cbInctable.Name = "cbInctable";
            this.cbInctable.Size = new System.Drawing.Size(130, 24);
            this.cbInctable.TabIndex = 211;
            this.cbInctable.Text = "菜单包括台号";
            this.cbInctable.UseVisualStyleBackColor = true;
            // 
            // chMultSele
            // 
            this.chMultSele.AutoSize = true;
            this.chMultSele.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chMultSele.Location = new System.Drawing.Point(612, 294);
            this.chMultSele.Name = "chMultSele";
            this.chMultSele.Size = new System.Drawing.Size(130, 24);
            this.chMultSele.TabIndex = 209;
            this.chMultSele.Text = "列表多选方式";
            this.chMultSele.UseVisualStyleBackColor = true;
            this.chMultSele.CheckedChanged += new System.EventHandler(this.chMultSele_CheckedChanged);
            // 
            // btOutTables
            // 
            this.btOutTables.BackColor = System.Drawing.Color.BurlyWood;
            this.btOutTables.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btOutTables.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btOutTables.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btOutTables.Location = new System.Drawing.Point(463, 292);
            this.btOutTables.Name = "btOutTables";
            this.btOutTables.Size = new System.Drawing.Size(136, 50);
            this.btOutTables.TabIndex = 210;
            this.btOutTables.Tag = "";
            this.btOutTables.Text = "导出选择的表";
            this.btOutTables.UseVisualStyleBackColor = false;
            this.btOutTables.Click += new System.EventHandler(this.btOutTables_Click);
            // 
            // btDelDate
            // 
            this.btDelDate.BackColor = System.Drawing.Color.Violet;
            this.btDelDate.Enabled = false;
            this.btDelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDelDate.Location = new System.Drawing.Point(163, 295);
            this.btDelDate.Name = "btDelDate";
            this.btDelDate.Size = new System.Drawing.Size(132, 47);
            this.btDelDate.TabIndex = 206;
            this.btDelDate.Text = "删除选定的行";
            this.btDelDate.UseVisualStyleBackColor = false;
            this.btDelDate.Click += new System.EventHandler(this.btDelDate_Click);
            // 
            // btDisChange
            // 
            this.btDisChange.BackColor = System.Drawing.Color.Violet;
            this.btDisChange.Enabled = false;
            this.btDisChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDisChange.Location = new System.Drawing.Point(301, 295);
            this.btDisChange.Name = "btDisChange";
            this.btDisChange.Size = new System.Drawing.Size(132, 47);
            this.btDisChange.TabIndex = 205;
            this.btDisChange.Text = "放弃修改数据";
            this.btDisChange.UseVisualStyleBackColor = false;
            this.btDisChange.Click += new System.EventHandler(this.btDisChange_Click);
            // 
            // btTbSave
            // 
            this.btTbSave.BackColor = System.Drawing.Color.Violet;
            this.btTbSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btTbSave.Location = new System.Drawing.Point(23, 293);
            this.btTbSave.Name = "btTbSave";
            this.btTbSave.Size = new System.Drawing.Size(134, 47);
            this.btTbSave.TabIndex = 204;
            this.btTbSave.Text = "保存修改数据";
            this.btTbSave.UseVisualStyleBackColor = false;
            this.btTbSave.Click += new System.EventHandler(this.btTbSave_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(22, 20);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(712, 268);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_RowHeaderMouseClick);
            // 
            // gbDatePeriod
            // 
            this.gbDatePeriod.Controls.Add(this.textBox1);
            this.gbDatePeriod.Location = new System.Drawing.Point(15, 6);
            this.gbDatePeriod.Name = "gbDatePeriod";
            this.gbDatePeriod.Size = new System.Drawing.Size(646, 45);
            this.gbDatePeriod.TabIndex = 201;
            this.gbDatePeriod.TabStop = false;
            this.gbDatePeriod.Text = "输入 SqL 命令";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(16, 16);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(624, 21);
            this.textBox1.TabIndex = 0;
            // 
            // btReturn
            // 
            this.btReturn.BackColor = System.Drawing.Color.BurlyWood;
            this.btReturn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btReturn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btReturn.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btReturn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btReturn.Location = new System.Drawing.Point(628, 461);
            this.btReturn.Name = "btReturn";
            this.btReturn.Size = new System.Drawing.Size(136, 51);
            this.btReturn.TabIndex = 197;
            this.btReturn.Tag = "-1";
            this.btReturn.Text = "关闭";
            this.btReturn.UseVisualStyleBackColor = false;
            this.btReturn.Click += new System.EventHandler(this.btReturn_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listBox1);
            this.groupBox2.Location = new System.Drawing.Point(775, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(195, 629);
            this.groupBox2.TabIndex = 200;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据表-列表";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(6, 20);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(183, 544);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // btReadPhoneNum
            // 
            this.btReadPhoneNum.BackColor = System.Drawing.Color.BurlyWood;
            this.btReadPhoneNum.Enabled = false;
            this.btReadPhoneNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btReadPhoneNum.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btReadPhoneNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btReadPhoneNum.Location = new System.Drawing.Point(180, 405);
            this.btReadPhoneNum.Name = "btReadPhoneNum";
            this.btReadPhoneNum.Size = new System.Drawing.Size(138, 50);
            this.btReadPhoneNum.TabIndex = 203;
            this.btReadPhoneNum.Tag = "";
            this.btReadPhoneNum.Text = "导入电话地址-替换";
            this.btReadPhoneNum.UseVisualStyleBackColor = false;
            this.btReadPhoneNum.Visible = false;
            this.btReadPhoneNum.Click += new System.EventHandler(this.btReadPhoneNum_Click);
            // 
            // btDBAdmin
            // 
            this.btDBAdmin.BackColor = System.Drawing.Color.BurlyWood;
            this.btDBAdmin.Enabled = false;
            this.btDBAdmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDBAdmin.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btDBAdmin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDBAdmin.Location = new System.Drawing.Point(667, 272);
            this.btDBAdmin.Name = "btDBAdmin";
            this.btDBAdmin.Size = new System.Drawing.Size(127, 45);
            this.btDBAdmin.TabIndex = 198;
            this.btDBAdmin.Tag = "";
            this.btDBAdmin.Text = "数据库管理";
            this.btDBAdmin.UseVisualStyleBackColor = false;
            this.btDBAdmin.Visible = false;
            this.btDBAdmin.Click += new System.EventHandler(this.btDBAdmin_Click);
            // 
            // btTurn
            // 
            this.btTurn.BackColor = System.Drawing.Color.BurlyWood;
            this.btTurn.Enabled = false;
            this.btTurn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btTurn.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btTurn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btTurn.Location = new System.Drawing.Point(814, 364);
            this.btTurn.Name = "btTurn";
            this.btTurn.Size = new System.Drawing.Size(127, 45);
            this.btTurn.TabIndex = 199;
            this.btTurn.Tag = "";
            this.btTurn.Text = "旧库转新库";
            this.btTurn.UseVisualStyleBackColor = false;
            this.btTurn.Visible = false;
            this.btTurn.Click += new System.EventHandler(this.btTurn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(805, 482);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 200;
            this.label2.Text = "label2";
            this.label2.Visible = false;
            // 
            // btTurnMenu
            // 
            this.btTurnMenu.BackColor = System.Drawing.Color.BurlyWood;
            this.btTurnMenu.Enabled = false;
            this.btTurnMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btTurnMenu.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btTurnMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btTurnMenu.Location = new System.Drawing.Point(667, 317);
            this.btTurnMenu.Name = "btTurnMenu";
            this.btTurnMenu.Size = new System.Drawing.Size(127, 45);
            this.btTurnMenu.TabIndex = 201;
            this.btTurnMenu.Tag = "";
            this.btTurnMenu.Text = "旧菜单转新";
            this.btTurnMenu.UseVisualStyleBackColor = false;
            this.btTurnMenu.Visible = false;
            this.btTurnMenu.Click += new System.EventHandler(this.btTurnMenu_Click);
            // 
            // btConfigUp
            // 
            this.btConfigUp.BackColor = System.Drawing.Color.BurlyWood;
            this.btConfigUp.Enabled = false;
            this.btConfigUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btConfigUp.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btConfigUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btConfigUp.Location = new System.Drawing.Point(814, 319);
            this.btConfigUp.Name = "btConfigUp";
            this.btConfigUp.Size = new System.Drawing.Size(127, 45);
            this.btConfigUp.TabIndex = 202;
            this.btConfigUp.Tag = "";
            this.btConfigUp.Text = "Config对比";
            this.btConfigUp.UseVisualStyleBackColor = false;
            this.btConfigUp.Visible = false;
            this.btConfigUp.Click += new System.EventHandler(this.btConfigUp_Click);
            // 
            // btTelTurn
            // 
            this.btTelTurn.BackColor = System.Drawing.Color.BurlyWood;
            this.btTelTurn.Enabled = false;
            this.btTelTurn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btTelTurn.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btTelTurn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btTelTurn.Location = new System.Drawing.Point(667, 362);
            this.btTelTurn.Name = "btTelTurn";
            this.btTelTurn.Size = new System.Drawing.Size(127, 45);
            this.btTelTurn.TabIndex = 203;
            this.btTelTurn.Tag = "";
            this.btTelTurn.Text = "旧电话表转新";
            this.btTelTurn.UseVisualStyleBackColor = false;
            this.btTelTurn.Visible = false;
            this.btTelTurn.Click += new System.EventHandler(this.btTelTurn_Click);
            // 
            // btUNturnMenu
            // 
            this.btUNturnMenu.BackColor = System.Drawing.Color.BurlyWood;
            this.btUNturnMenu.Enabled = false;
            this.btUNturnMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.btUNturnMenu.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btUNturnMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btUNturnMenu.Location = new System.Drawing.Point(815, 409);
            this.btUNturnMenu.Name = "btUNturnMenu";
            this.btUNturnMenu.Size = new System.Drawing.Size(127, 45);
            this.btUNturnMenu.TabIndex = 204;
            this.btUNturnMenu.Tag = "";
            this.btUNturnMenu.Text = "SQLite菜单反转入库";
            this.btUNturnMenu.UseVisualStyleBackColor = false;
            this.btUNturnMenu.Visible = false;
            this.btUNturnMenu.Click += new System.EventHandler(this.btUNturnMenu_Click);
            // 
            // btFixLog
            // 
            this.btFixLog.BackColor = System.Drawing.Color.BurlyWood;
            this.btFixLog.Enabled = false;
            this.btFixLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btFixLog.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btFixLog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btFixLog.Location = new System.Drawing.Point(667, 410);
            this.btFixLog.Name = "btFixLog";
            this.btFixLog.Size = new System.Drawing.Size(127, 45);
            this.btFixLog.TabIndex = 205;
            this.btFixLog.Tag = "";
            this.btFixLog.Text = "修复 Jalnotolog";
            this.btFixLog.UseVisualStyleBackColor = false;
            this.btFixLog.Visible = false;
            this.btFixLog.Click += new System.EventHandler(this.btFixLog_Click);
            // 
            // btfixtools
            // 
            this.btfixtools.BackColor = System.Drawing.Color.BurlyWood;
            this.btfixtools.Enabled = false;
            this.btfixtools.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btfixtools.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btfixtools.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btfixtools.Location = new System.Drawing.Point(948, 402);
            this.btfixtools.Name = "btfixtools";
            this.btfixtools.Size = new System.Drawing.Size(127, 45);
            this.btfixtools.TabIndex = 206;
            this.btfixtools.Tag = "";
            this.btfixtools.Text = "临时修复工具";
            this.btfixtools.UseVisualStyleBackColor = false;
            this.btfixtools.Visible = false;
            this.btfixtools.Click += new System.EventHandler(this.btfixtools_Click);
            // 
            // btSearch
            // 
            this.btSearch.BackColor = System.Drawing.Color.BurlyWood;
            this.btSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSearch.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btSearch.Location = new System.Drawing.Point(855, 472);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(87, 31);
            this.btSearch.TabIndex = 208;
            this.btSearch.Tag = "";
            this.btSearch.Text = "查找文本";
            this.btSearch.UseVisualStyleBackColor = false;
            this.btSearch.Visible = false;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // textBox4
            // 
            this.textBox4.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox4.Location = new System.Drawing.Point(668, 497);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(184, 26);
            this.textBox4.TabIndex = 209;
            this.textBox4.Visible = false;
            // 
            // btPrinter
            // 
            this.btPrinter.BackColor = System.Drawing.Color.BurlyWood;
            this.btPrinter.Enabled = false;
            this.btPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btPrinter.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btPrinter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btPrinter.Location = new System.Drawing.Point(813, 182);
            this.btPrinter.Name = "btPrinter";
            this.btPrinter.Size = new System.Drawing.Size(130, 45);
            this.btPrinter.TabIndex = 210;
            this.btPrinter.Tag = "";
            this.btPrinter.Text = "打印机/预览";
            this.btPrinter.UseVisualStyleBackColor = false;
            this.btPrinter.Visible = false;
            this.btPrinter.Click += new System.EventHandler(this.btPrinter_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.BurlyWood;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.button3.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button3.Location = new System.Drawing.Point(855, 503);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(87, 31);
            this.button3.TabIndex = 211;
            this.button3.Tag = "";
            this.button3.Text = "查找ID";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTurnConfig,
            this.menuGetHostData,
            this.MenuCredit,
            this.resSetTodaysID,
            this.AutoPostHistory,
            this.TmpFixTool,
            this.netOrderMenuUpdate,
            this.ConfigdbItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1008, 24);
            this.menuStrip1.TabIndex = 212;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuTurnConfig
            // 
            this.menuTurnConfig.Name = "menuTurnConfig";
            this.menuTurnConfig.Size = new System.Drawing.Size(65, 20);
            this.menuTurnConfig.Text = "转换工具";
            this.menuTurnConfig.Click += new System.EventHandler(this.menuTurnConfig_Click);
            // 
            // menuGetHostData
            // 
            this.menuGetHostData.Name = "menuGetHostData";
            this.menuGetHostData.Size = new System.Drawing.Size(65, 20);
            this.menuGetHostData.Text = "数据同步";
            this.menuGetHostData.Visible = false;
            this.menuGetHostData.Click += new System.EventHandler(this.menuGetHostData_Click);
            // 
            // MenuCredit
            // 
            this.MenuCredit.Name = "MenuCredit";
            this.MenuCredit.Size = new System.Drawing.Size(65, 20);
            this.MenuCredit.Text = "刷卡设置";
            this.MenuCredit.Visible = false;
            this.MenuCredit.Click += new System.EventHandler(this.MenuCredit_Click);
            // 
            // resSetTodaysID
            // 
            this.resSetTodaysID.Name = "resSetTodaysID";
            this.resSetTodaysID.Size = new System.Drawing.Size(89, 20);
            this.resSetTodaysID.Text = "重排TodaysID";
            this.resSetTodaysID.Visible = false;
            this.resSetTodaysID.Click += new System.EventHandler(this.resSetTodaysID_Click);
            // 
            // AutoPostHistory
            // 
            this.AutoPostHistory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.todayPostHistory,
            this.Year3PostHistory});
            this.AutoPostHistory.Name = "AutoPostHistory";
            this.AutoPostHistory.Size = new System.Drawing.Size(89, 20);
            this.AutoPostHistory.Text = "历史数据转移";
            this.AutoPostHistory.Visible = false;
            // 
            // todayPostHistory
            // 
            this.todayPostHistory.Name = "todayPostHistory";
            this.todayPostHistory.Size = new System.Drawing.Size(196, 22);
            this.todayPostHistory.Text = "Today模式历史数据转移";
            this.todayPostHistory.Click += new System.EventHandler(this.todayPostHistory_Click);
            // 
            // Year3PostHistory
            // 
            this.Year3PostHistory.Name = "Year3PostHistory";
            this.Year3PostHistory.Size = new System.Drawing.Size(196, 22);
            this.Year3PostHistory.Text = "3年前历史数据转移";
            this.Year3PostHistory.Click += new System.EventHandler(this.AutoPostHistory_Click);
            // 
            // TmpFixTool
            // 
            this.TmpFixTool.Name = "TmpFixTool";
            this.TmpFixTool.Size = new System.Drawing.Size(89, 20);
            this.TmpFixTool.Text = "临时修复工具";
            this.TmpFixTool.Visible = false;
            this.TmpFixTool.Click += new System.EventHandler(this.TmpFixTool_Click);
            // 
            // netOrderMenuUpdate
            // 
            this.netOrderMenuUpdate.Name = "netOrderMenuUpdate";
            this.netOrderMenuUpdate.Size = new System.Drawing.Size(89, 20);
            this.netOrderMenuUpdate.Text = "网单菜单更新";
            this.netOrderMenuUpdate.Visible = false;
            this.netOrderMenuUpdate.Click += new System.EventHandler(this.netOrderMenuUpdate_Click);
            // 
            // ConfigdbItem
            // 
            this.ConfigdbItem.Name = "ConfigdbItem";
            this.ConfigdbItem.Size = new System.Drawing.Size(107, 20);
            this.ConfigdbItem.Text = "两Config.db对比";
            this.ConfigdbItem.Click += new System.EventHandler(this.ConfigdbItem_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(694, 464);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 213;
            this.label4.Text = "数据同步";
            this.label4.Visible = false;
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.BurlyWood;
            this.button4.Enabled = false;
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.button4.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button4.Location = new System.Drawing.Point(947, 317);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(61, 63);
            this.button4.TabIndex = 214;
            this.button4.Tag = "";
            this.button4.Text = "合并Zen";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(960, 182);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 23);
            this.button5.TabIndex = 215;
            this.button5.Text = "button5";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(960, 229);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(75, 23);
            this.button7.TabIndex = 216;
            this.button7.Text = "button7";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Visible = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // cbMenuJson
            // 
            this.cbMenuJson.AutoSize = true;
            this.cbMenuJson.Location = new System.Drawing.Point(203, 523);
            this.cbMenuJson.Name = "cbMenuJson";
            this.cbMenuJson.Size = new System.Drawing.Size(96, 16);
            this.cbMenuJson.TabIndex = 213;
            this.cbMenuJson.Text = "导出Json菜单";
            this.cbMenuJson.UseVisualStyleBackColor = true;
            // 
            // POSConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 591);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panlDB);
            this.Controls.Add(this.dgview);
            this.Controls.Add(this.btLangSet);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.rdBaseSet);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.rdOrderSet);
            this.Controls.Add(this.rdPrintSet);
            this.Controls.Add(this.rdSystemSet);
            this.Controls.Add(this.rdTipSet);
            this.Controls.Add(this.rdPaySet);
            this.Controls.Add(this.rdTaxSet);
            this.Controls.Add(this.bnClose);
            this.Controls.Add(this.RegFD);
            this.Controls.Add(this.btMAC);
            this.Controls.Add(this.btExecSql);
            this.Controls.Add(this.btBossPw);
            this.Controls.Add(this.btDBAdmin);
            this.Controls.Add(this.btTurn);
            this.Controls.Add(this.btTurnMenu);
            this.Controls.Add(this.btConfigUp);
            this.Controls.Add(this.btTelTurn);
            this.Controls.Add(this.btUNturnMenu);
            this.Controls.Add(this.btFixLog);
            this.Controls.Add(this.btfixtools);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.btPrinter);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "POSConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "POS Config";
            this.Load += new System.EventHandler(this.POSConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgview)).EndInit();
            this.panlDB.ResumeLayout(false);
            this.panlDB.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbDatePeriod.ResumeLayout(false);
            this.gbDatePeriod.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
