/*
 * A password-gated administration form for a POS system. Once the typed password matches
 * CNN.UserPass, button6_Click loads the configuration and reveals the tools. The radio buttons
 * pick a configuration category, and showConfig binds the matching rows of CNN.DTconfig to an
 * editable grid that btSave writes back through CNN.SaveConfig. The remaining handlers work
 * directly on the MySQL database: they truncate order tables, unlock orders, create or drop a
 * database account, back up and restore through the mysqldump and mysql command lines, and start
 * or stop the service. A SQL panel runs a typed statement through ExecSqlComm, which leaves
 * tableName, txtSqlComm and CurrDT set so the save, discard and delete handlers can reload or
 * write back the same table.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using POSConfig;
using POSLink;


namespace POSConfig
{
    public partial class POSConfig : Form
    {
        #region 变量

        private IContainer components = null;
        /// <summary>
        /// The last statement typed in the SQL panel. btTbSave and btDisChange rerun it when it
        /// contains "select"; otherwise they fall back to "select * from " plus tableName. It is
        /// cleared after a save.
        /// </summary>
        private string txtSqlComm = "";
        /// <summary>
        /// The configuration category last shown, using the 0 to 6 numbering documented on
        /// showConfig.
        /// </summary>
        public int configtype = 0;
        /// <summary>
        /// The table name that ExecSqlComm parsed from the last statement. While it is empty,
        /// btTbSave and btDisChange do nothing.
        /// </summary>
        public string tableName = "";
        /// <summary>
        /// The table bound to dataGridView1 in the SQL panel. ExecSqlComm replaces it on every run,
        /// and btTbSave and btDelDate act on whatever instance is current.
        /// </summary>
        DataTable CurrDT = new DataTable();
        DataTable DtCustInfo = new DataTable();


        #endregion
        #region POSConfigBase

        public POSConfig()
        {
            InitializeComponent();
        }

        private void POSConfig_Load(object sender, EventArgs e)
        {
            // Puts the cursor in the password box so the user can type and press Enter (see
            // textBox2_KeyDown) straight away.
            textBox2.Focus();
        }


        /// <summary>
        /// Writes the folder of the running MySQL server executable into textBox3, which the backup
        /// and restore handlers use as the working directory for their command lines. proces is
        /// expected to hold mysqld processes; when it is empty, the method looks for mysqld-nt
        /// instead.
        /// </summary>
        private void setpath(Process[] proces)
        {
            if (proces.Length > 0)
            {
                try
                {
                    // Strips the executable name from the full path, so "C:\mysql\bin\mysqld.exe"
                    // becomes "C:\mysql\bin".
                    this.textBox3.Text = proces[0].MainModule.FileName.Replace(@"\mysqld.exe", "");
                }
                catch
                { 
                    // Used when reading MainModule throws. GetProcessImageFileName returns a
                    // kernel device path, so the first four hard-disk volume names are mapped to
                    // C: through F:. For example, "\Device\HarddiskVolume2\mysql\bin\mysqld.exe"
                    // becomes "D:\mysql\bin".
                    StringBuilder sb = new StringBuilder(255);
                    IntPtr t = proces[0].Handle;
                    GetProcessImageFileName(t, sb, 255);
                    this.textBox3.Text = sb.ToString().Replace(@"\mysqld.exe", "").Replace(@"\Device\HarddiskVolume1", "C:").Replace(@"\Device\HarddiskVolume2", "D:").Replace(@"\Device\HarddiskVolume3", "E:").Replace(@"\Device\HarddiskVolume4", "F:"); ;
                }
            }
            else
            {
                // In this branch the start and stop buttons are hidden and disabled whether or not
                // a mysqld-nt process exists. If neither process name is found, textBox3 keeps its
                // previous text.
                Process[] proces_clt = Process.GetProcessesByName("mysqld-nt");
                this.btStartMysql.Enabled = false;
                this.btStopMysql.Enabled = false;
                this.btStartMysql.Visible = false;
                this.btStopMysql.Visible = false;

                if (proces_clt.Length > 0)
                {
                    try
                    {
                        this.textBox3.Text = proces_clt[0].MainModule.FileName.Replace(@"\mysqld-nt.exe", "");
                    }
                    catch
                    {
                        StringBuilder sb = new StringBuilder(255);
                        IntPtr t = proces_clt[0].Handle;
                        GetProcessImageFileName(t, sb, 255);
                        this.textBox3.Text = sb.ToString().Replace(@"\mysqld-nt.exe", "").Replace(@"\Device\HarddiskVolume1", "C:").Replace(@"\Device\HarddiskVolume2", "D:").Replace(@"\Device\HarddiskVolume3", "E:").Replace(@"\Device\HarddiskVolume4", "F:"); ;
                    }
                }
            }
        }

        #endregion

        #region 数据系统设置程序

        /// <summary>
        /// 关闭程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bnClose_Click(object sender, EventArgs e)
        {
            // Ends the whole application rather than only closing this form.
            Application.Exit();
        }

        /// <summary>
        /// 保存本次
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSave_Click(object sender, EventArgs e)
        {
            // Both buttons are disabled and the label is changed before the save. Refresh repaints
            // immediately because CNN.SaveConfig runs on the UI thread and the form would not
            // redraw until it returns.
            btSave.Enabled = false;
            bnClose.Enabled = false;
            btSave.Text = "正在保存";
            this.Refresh();
            CNN.SaveConfig();
            btSave.Enabled = true;
            bnClose.Enabled = true;
            btSave.Text = "保存";
        }

        /// <summary>
        /// 下单菜单设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdOrderSet_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button losing the check and for the one gaining
            // it. Every button repaints its colour, but only the newly checked one reloads the
            // grid. The same pattern repeats in the handlers below.
            rdOrderSet.BackColor = rdOrderSet.Checked ? Color.White : Color.BurlyWood;
            if (rdOrderSet.Checked)
            {
                // Category numbers follow the list on showConfig: order menu is 2, tax and
                // discount 3, payment 4, printing 5, tips 6, system 1 and base settings 0.
                configtype = 2;
                showConfig(configtype);
            }
        }
        /// <summary>
        /// 税及折扣设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdTaxSet_CheckedChanged(object sender, EventArgs e)
        {
            rdTaxSet.BackColor = rdTaxSet.Checked ? Color.White : Color.BurlyWood;
            if (rdTaxSet.Checked)
            {
                configtype = 3;
                showConfig(configtype);
            }
        }
        /// <summary>
        /// 付款要求设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdPaySet_CheckedChanged(object sender, EventArgs e)
        {
            rdPaySet.BackColor = rdPaySet.Checked ? Color.White : Color.BurlyWood;
            if (rdPaySet.Checked)
            {
                configtype =  4;
                showConfig(configtype);
            }
        }
        /// <summary>
        /// 打印设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdPrintSet_CheckedChanged(object sender, EventArgs e)
        {
            rdPrintSet.BackColor = rdPrintSet.Checked ? Color.White : Color.BurlyWood;
            if (rdPrintSet.Checked)
            {
                configtype = 5;
                showConfig(configtype);
            }
        }
        /// <summary>
        /// 小费管理设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdTipSet_CheckedChanged(object sender, EventArgs e)
        {
            rdTipSet.BackColor = rdTipSet.Checked ? Color.White : Color.BurlyWood;
            if (rdTipSet.Checked)
            {
                configtype = 6;
                showConfig(configtype);
            }
        }
        /// <summary>
        /// 系统设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdSystemSet_CheckedChanged(object sender, EventArgs e)
        {
            rdSystemSet.BackColor = rdSystemSet.Checked ? Color.White : Color.BurlyWood;
            if (rdSystemSet.Checked)
            {
                configtype = 1;
                showConfig(configtype);
            }
        }
        /// <summary>
        /// 数据库基本设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdBaseSet_CheckedChanged(object sender, EventArgs e)
        {
            rdBaseSet.BackColor = rdBaseSet.Checked ? Color.White : Color.BurlyWood;
            if (rdBaseSet.Checked)
            {
                configtype = 0;
                showConfig(configtype);
            }
        }




        /// <summary>
        /// 读取Config的数据表显示到GridView中
        /// </summary>
        /// <param name="configtype">0 = 基础信息   1 = 系统设置  2 = 下单菜单  3 = 税及折扣  4 = 付款要求  
        /// 5 = 打印设置 6 = 小费管理</param>
        private void showConfig(int configtype)
        {
            // The filter is set on the shared DefaultView of CNN.DTconfig, so it persists on that
            // view for anything else using it. Category 0 shows every row of that type. Other
            // categories show only rows with manage = 1; for example, category 4 yields "manage =
            // 1  and configtype=4".
            DataView MDV = CNN.DTconfig.DefaultView;
            MDV.RowFilter = configtype == 0 ?  "configtype=0  " : "manage = 1  and configtype=" + configtype;

            // With no blank new row in the grid, grid row i stays view row i, which the checkbox
            // loop below depends on.
            MDV.AllowNew = false;
            dgview.DataSource = MDV;
            // Columns are built by hand, so only these four appear. They bind by DataPropertyName
            // to the DTconfig columns id, description, configvalue and configkey.
            dgview.AutoGenerateColumns = false;
            dgview.Columns.Clear();
            DataGridViewTextBoxColumn id = new DataGridViewTextBoxColumn();
            id.DataPropertyName = "id";
            id.HeaderText = "ID";
            id.Width = 30;
            id.ReadOnly = true;
            dgview.Columns.Add(id);

            DataGridViewTextBoxColumn description = new DataGridViewTextBoxColumn();
            description.DataPropertyName = "description";
            description.HeaderText = "Description";
            description.Width = 350;
            dgview.Columns.Add(description);

            DataGridViewTextBoxColumn configvalue = new DataGridViewTextBoxColumn();
            // The checkbox loop below finds the value cell through the Name "value", not through
            // the data property.
            configvalue.Name = "value";
            configvalue.DataPropertyName = "configvalue";
            configvalue.HeaderText = "Value";
            configvalue.Width = 150;
            dgview.Columns.Add(configvalue);

            DataGridViewTextBoxColumn configkey = new DataGridViewTextBoxColumn();
            configkey.DataPropertyName = "configkey";
            configkey.HeaderText = "key";
            configkey.Width = 150;
            dgview.Columns.Add(configkey);

            // For each row flagged isbool, the value cell is replaced with a checkbox that stores
            // the strings "1" and "0". This is skipped under Mono, where the Mono.Runtime type is
            // present. The loop relies on grid row i being view row i.
            for (int i = 0; i < MDV.Count; i++)
            {
                if (CNN.GetBoolean(MDV[i]["isbool"]) && Type.GetType("Mono.Runtime") == null)
                {
                    DataGridViewCheckBoxCell cbc = new DataGridViewCheckBoxCell();
                    dgview.Rows[i].Cells["value"] = cbc;
                    cbc.FalseValue = "0"; 
                    cbc.TrueValue =  "1";
                }
            }
            // Repaints the form so the rebuilt grid appears before the handler returns.
            this.Update();
        }
        /// <summary>
        /// Applies the same filter and the same checkbox conversion as showConfig but leaves the
        /// columns alone. The grid must already be bound to this view with a column named "value",
        /// as showConfig leaves it, or the cell lookup fails.
        /// </summary>
        private void setBoolDate(int configtype)
        {
            DataView MDV = CNN.DTconfig.DefaultView;
            MDV.RowFilter = configtype == 0 ? "configtype=0  " : "manage = 1  and configtype=" + configtype;


            for (int i = 0; i < MDV.Count; i++)
            {
                if (CNN.GetBoolean(MDV[i]["isbool"]) && Type.GetType("Mono.Runtime") == null)
                {
                    DataGridViewCheckBoxCell cbc = new DataGridViewCheckBoxCell();
                    dgview.Rows[i].Cells["value"] = cbc;
                    cbc.FalseValue = "0";
                    cbc.TrueValue = "1";
                }
            }
        }
        #endregion



        /// <summary>
        /// The login step. Only when textBox2 equals CNN.UserPass are the config loaded and the
        /// tool buttons and menus shown. On a mismatch the message box appears and everything stays
        /// hidden.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (textBox2.Text == CNN.UserPass)
            {
                button6.Visible = false;
                textBox2.Visible = false;

                textBox4.Visible = true;
                btSearch.Visible = true;
                label1.Visible = false;

                // loadConfig runs before any CNN.config read and before showConfig, which reads
                // CNN.DTconfig.
                CNN.loadConfig();
                    CNN.DBname = CNN.config("DBname");
                    CNN.ServerName = CNN.config("DBdir");
                    // An empty or blank DBdir setting falls back to "Localhost" as the server name
                    // used by every DbClass connection below.
                    if (CNN.ServerName.Trim().Length == 0) CNN.ServerName =  "Localhost";

                    btSave.Visible = true;

                    rdBaseSet.Visible = true;
                    rdBaseSet.Checked = true;
                    rdBaseSet.Enabled = true;

                    rdOrderSet.Enabled = true;
                    rdTaxSet.Enabled = true;
                    rdPaySet.Enabled = true;
                    rdPrintSet.Enabled = true;
                    rdTipSet.Enabled = true;
                    rdSystemSet.Enabled = true;
                    btLangSet.Enabled = true;
                    btLangSet.Visible = true;

                    RegFD.Visible = true;
                    RegFD.Enabled = true;
                    btExecSql.Visible = true;
                    btExecSql.Enabled = true;
                    btMAC.Visible = true;
                    btMAC.Enabled = true;

                    btInit.Visible = true;
                    btInit.Enabled = true;
                    btBossPw.Visible = true;
                    btBossPw.Enabled = true;
                    btUnLockAll.Visible = true;
                    btUnLockAll.Enabled = true;
                    btDBAdmin.Visible = true;
                    btDBAdmin.Enabled = true;
                    btDelAllSN.Visible = true;
                    btDelAllSN.Enabled = true;
                    btTurn.Visible = true;
                    btTurn.Enabled = true;
                    btTurnMenu.Visible = true;
                    btTurnMenu.Enabled = true;
                    btConfigUp.Visible = true;
                    btConfigUp.Enabled = true;
                    btReadPhoneNum.Visible = true;
                    btReadPhoneNum.Enabled = true;
                    btTelTurn.Visible = true;
                    btTelTurn.Enabled = true;
                    btUNturnMenu.Visible = true;
                    btUNturnMenu.Enabled = true;
                    btFixLog.Visible = true;
                    btFixLog.Enabled = true;
                    btPrinter.Visible = true;
                    btPrinter.Enabled = true;
                    button3.Visible = true;
                    button3.Enabled = true;


                    configtype = 0;
                    // The host-data menu appears only when the boolean setting
                    // DirectAccessMysqlNotNeedSqliteMenu is false. The net-order menu appears only
                    // when NetOrderDb holds a non-empty value.
                    if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) menuGetHostData.Visible = true;
                    MenuCredit.Visible = true;
                    resSetTodaysID.Visible = true;
                    TmpFixTool.Visible = true;
                    AutoPostHistory.Visible = true;
                    if (CNN.config("NetOrderDb").Length > 0) netOrderMenuUpdate.Visible = true; 
            
                    showConfig(configtype);


            }
            else
            {
                MessageBox.Show("Connect to SQLite: Failure.");
            }

        }

        private void btLangSet_Click(object sender, EventArgs e)
        {
            // Forms opened with ShowDialog are not disposed when closed, so the dialog is disposed
            // explicitly once it returns.
            frmLangSet F = new frmLangSet();
            F.ShowDialog();
            F.Dispose();
        }

        private void RegFD_Click(object sender, EventArgs e)
        {
            frmOrderTypeSet F = new frmOrderTypeSet();
            F.ShowDialog();
            F.Dispose();
        }

        private void btExecSql_Click(object sender, EventArgs e)
        {
            // FixLog is run first, and any exception it throws is swallowed so the SQL file step
            // still proceeds.
            try { FixLog(); }
            catch { }

            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.DefaultExt = "TXT";
            fileDlg.Filter = "*文本文件(*.sql)|*.sql";
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                // The chosen .sql file is handed to CNN.ExeclsqlFile; a false result is reported
                // as an invalid file. Cancelling the dialog shows the read-failure message
                // instead.
                if (!CNN.ExeclsqlFile(fileDlg.FileName))
                {
                    MessageBox.Show("SQL文件无效.");
                }
            }
            else
            {
                MessageBox.Show("读 SQL 文件失败");
            }

        }

        private void btMAC_Click(object sender, EventArgs e)
        {
            btMAC.Enabled = false;
            this.Refresh();
            // The file is named after the value of CNN.getmac(). Its content is client name,
            // client IP and that same value, joined with "^".
            string MACFileName = CNN.getmac();
            CNN.WriteFile(MACFileName, CNN.GetClientName() + "^" + CNN.GetClientIp() + "^" + CNN.getmac());
            MessageBox.Show("SN File :" + MACFileName + ".tmp Create finish.");
            btMAC.Enabled = true;
        }

        private void btInit_Click(object sender, EventArgs e)
        {

            // Asks for confirmation first; choosing Cancel leaves every table untouched.
            if (MessageBox.Show("本操作将清除全部下单数据，不可恢复，是否继续？", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;

            }
            // The 22 tables emptied by this reset, separated by "|" and split into an array below.
            string strTables = "orders|ordershistory|orderdetails|orderdetailshistory|orderntable|specialdetails|specialdetailshistory|"
                                + "invoice|invoicehistory|suborders|subordershistory|cashierloginfo|cashieropeninfo|"
                                + "credittransinfomps|credittransinfompshistory|tempinvoice|temporders|tempspecialdetails|"
                                + "temporderntable|temporderdetails|phoneinfo|splitinfor";
            string[] tables = strTables.Split('|');
            btInit.Enabled = false;
            this.Refresh();
            string sqlcomm = string.Empty;

            DbClass MDdb = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
            foreach (string table in tables)
            {
                // One TRUNCATE statement is sent per table on the same connection. The success
                // message afterwards is shown without checking the results.
                sqlcomm = "truncate table " + table + " ;";
                MDdb.UpdateDB(MDdb.Mysqlconn, sqlcomm, null);

            }

            MDdb.Mysqlconn.Close();
            MDdb = null;

            MessageBox.Show("Init Table: OK .");
            btInit.Enabled = true;
        }

        /// <summary>
        /// Shows the password stored for the employee with staffid 0. sPW starts as "0" before the
        /// query.
        /// </summary>
        private void btBossPw_Click(object sender, EventArgs e)
        {
            string sPW = "0";
            string sDBDir = CNN.config("DBdir");

            // When DBdir names another machine (it is not empty, not "localhost" and not this
            // computer's host name), CNN.UserName is switched to a fixed remote account for the
            // rest of the session, and the local-only tools are disabled.
            if (sDBDir != "" && sDBDir.Trim().ToLower() != "localhost" && sDBDir.Trim().ToLower() != Dns.GetHostName().ToLower())
            {
                CNN.UserName = "jalnoto";

                this.btBackup.Enabled = false;
                this.btRestoredb.Enabled = false;
                this.btuser.Enabled = false;
                this.btDelUser.Enabled = false;
                this.btOutMenu.Enabled = false;
                this.btOutPhone.Enabled = false;
                this.btReadPhoneNum.Enabled = false;
                this.btPhoneAdd.Enabled = false;
                this.btOutTables.Enabled = false;
            }
            // status reports whether the connection opened. On failure, ErrMess is shown and no
            // query runs.
            DbClass MDdb = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);

            if (!MDdb.status)
            {
                MessageBox.Show(MDdb.ErrMess);

            }
            else
            {




                string sqlcomm = "select password from employee where staffid = 0";

                MDdb.readfill(MDdb.Mysqlconn, ref sPW, sqlcomm);

                MDdb.Mysqlconn.Close();
                MDdb = null;
                MessageBox.Show(sPW);
            }
        }

        private void btUnLockAll_Click(object sender, EventArgs e)
        {

            DbClass MDdb = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
            if (!MDdb.status)
            {


                MessageBox.Show(MDdb.ErrMess);

            }
            else
            {






                // Clears the locked flag on every order with a positive id, in one statement.
                string sqlcomm = "update orders set locked = 0 where orderid > 0 ";
                MDdb.UpdateDB(MDdb.Mysqlconn, sqlcomm, null);

                MDdb.Mysqlconn.Close();
                MDdb = null;

                MessageBox.Show("UnLock ALL. OK. ");
            }
        }

        private void btBackup_Click(object sender, EventArgs e)
        {
            string sDir = "";
            try
            {
                StringBuilder sbCmd = new StringBuilder();
                StringBuilder sbinfo = new StringBuilder();

                // The default file name is the database name followed by a 14-digit timestamp,
                // "yyyyMMddHHmmss".
                sbinfo.AppendFormat(CNN.DBname + "{0}", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
                string sInfo = sbinfo.ToString();

                SaveFileDialog sFile = new SaveFileDialog();
                sFile.AddExtension = false;
                sFile.CheckFileExists = false;
                sFile.CheckPathExists = false;

                sFile.FileName = sInfo;
                if (sFile.ShowDialog() == DialogResult.OK)
                {
                    string sbackupFile = sFile.FileName;

                    // Builds a mysqldump command line that writes the whole database to the chosen
                    // file with -r, on port 3306, using the current connection settings and
                    // ServerCode as the character set.
                    sbCmd.AppendFormat(@"mysqldump --quick --host=" + CNN.ServerName
                                    + " --default-character-set=" + CNN.ServerCode
                                    + " --lock-tables --verbose --opt --complete-insert   --force --port=3306 --user=" + CNN.UserName + " --password="
                                     + CNN.UserPass + " --databases " + CNN.DBname + " -r \"{0}\"", sbackupFile);
                    string sComm = sbCmd.ToString();
                    // The command runs in the folder shown in textBox3, which setpath fills when
                    // the database panel opens. If textBox3 is empty, sDir is just "\".
                    sDir = this.textBox3.Text.Trim() + @"\";
                    string sResult = CNN.StartCmd(sDir, sComm);
                    // CmdFailed decides from the command output whether the dump failed. The
                    // output is then rethrown so the catch below shows it together with the folder
                    // and the OS version.
                    if (CNN.CmdFailed(sResult)) throw new Exception(sResult.Trim());

                    MessageBox.Show("数据库已成功备份到 " + sbackupFile + " 文件中", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据库备份失败！(" + ex.Message + ")" + sDir + "|" + CNN.getOSVersion());
            }

        }

        private void btRestoredb_Click(object sender, EventArgs e)
        {
            string sDir = "";
            try
            {
                StringBuilder sbCmd = new StringBuilder();
                OpenFileDialog openFiledialog1 = new OpenFileDialog();
                if (openFiledialog1.ShowDialog() == DialogResult.OK)
                {
                    string sbackupFile = openFiledialog1.FileName;
                    // CNN.TestFile must accept the chosen file before any restore command is
                    // built.
                    if (!CNN.TestFile(sbackupFile))
                    {
                        MessageBox.Show("所选择的文件不是属于数据库 JalnotoDB 的备份资料！");
                        return;
                    }


                    // Builds a mysql command that reads the file through input redirection "<"
                    // into the configured database, with the utf8 character set fixed rather than
                    // ServerCode.
                    sbCmd.AppendFormat(@"mysql --host=" + CNN.ServerName
                                + " --default-character-set=utf8 --port=3306 --user=" + CNN.UserName + " --password="
                                 + CNN.UserPass + " " + CNN.DBname + "<\"{0}\"", sbackupFile);
                    string sComm = sbCmd.ToString();
                    sDir = this.textBox3.Text.Trim() + @"\";

                    // The restore runs only after a second Yes confirmation, because it overwrites
                    // the existing database.
                    DialogResult res = MessageBox.Show("您是否真的想覆盖以前的数据库吗？那么以前的数据库数据将丢失！！！", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (res == DialogResult.Yes)
                    {
                        string sResult = CNN.StartCmd(sDir, sComm);
                        if (CNN.CmdFailed(sResult)) throw new Exception(sResult.Trim());
                        MessageBox.Show("数据库还原完成！");

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据库还原失败！(" + ex.Message + ")");
            }

        }

        /// <summary>
        /// Opens the database panel. It applies the same remote-host account switch as btBossPw,
        /// lists the tables, resets the editing state and checks whether the mysqld process is
        /// running.
        /// </summary>
        private void btDBAdmin_Click(object sender, EventArgs e)
        {
            string sDBDir = CNN.config("DBdir");

            if (sDBDir != "" && sDBDir.Trim().ToLower() != "localhost" && sDBDir.Trim().ToLower() != Dns.GetHostName().ToLower())
            {
                CNN.UserName = "jalnoto";

                this.btBackup.Enabled = false;
                this.btRestoredb.Enabled = false;
                this.btuser.Enabled = false;
                this.btDelUser.Enabled = false;
                this.btOutMenu.Enabled = false;
                this.btOutPhone.Enabled = false;
                this.btReadPhoneNum.Enabled = false;
                this.btPhoneAdd.Enabled = false;
                this.btOutTables.Enabled = false;
            }


            string sqlcomm = "Show Tables";




            DbClass MDdb = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
            if (!MDdb.status)
            {


                MessageBox.Show(MDdb.ErrMess);

            }
            else
            {





                ArrayList AL = new ArrayList();

                // GetStructionInfo fills AL from "Show Tables"; each entry becomes one list-box
                // line.
                MDdb.GetStructionInfo(MDdb.Mysqlconn, sqlcomm, AL);

                MDdb.Mysqlconn.Close();

                MDdb = null;

                listBox1.Items.Clear();

                for (int i = 0; i < AL.Count; i++)
                {
                    listBox1.Items.Add(AL[i].ToString());
                }

                panlDB.Left = 0;
                panlDB.Top = 0;
                panlDB.Visible = true;
                btTbSave.Enabled = false;
                btDisChange.Enabled = false;
                btDelDate.Enabled = false;
                // A fresh empty CurrDT and an empty tableName mean the save, discard and delete
                // buttons have nothing to act on until a statement is run.
                CurrDT = new DataTable();
                dataGridView1.DataSource = CurrDT;
                tableName = "";
                textBox1.Text = "";

                panlDB.Width = 984;

                // The start button is enabled only when no mysqld process is found, and the stop
                // button only when one is. setpath then locates the server folder.
                Process[] proces = Process.GetProcessesByName("mysqld");
                btStartMysql.Enabled = proces.Length == 0;
                btStopMysql.Enabled = proces.Length > 0;
                setpath(proces);
            }
        }


        private void btReturn_Click(object sender, EventArgs e)
        {
            panlDB.Visible = false;
        }

        private void btStartMysql_Click(object sender, EventArgs e)
        {
            // Runs "net start mysql" to start the Windows service, then checks the process list
            // again so the button states and the path reflect the result.
            CNN.Execute("net start mysql", 1);
            Process[] proces = Process.GetProcessesByName("mysqld");
            this.btStartMysql.Enabled = proces.Length == 0;
            this.btStopMysql.Enabled = proces.Length > 0;
            this.setpath(proces);
        }

        private void btStopMysql_Click(object sender, EventArgs e)
        {
            // Stops the service, then recomputes the buttons and the path in the same way as the
            // start handler.
            CNN.Execute("net stop mysql", 1);
            Process[] proces = Process.GetProcessesByName("mysqld");
            this.btStartMysql.Enabled = proces.Length == 0;
            this.btStopMysql.Enabled = proces.Length > 0;
            this.setpath(proces);
        }


        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a table only pre-fills the statement box; nothing runs until button1 is
            // clicked.
            if (listBox1.SelectedItems.Count == 0)
            {


            }
            else
                textBox1.Text = "select * from " + listBox1.SelectedItem.ToString();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            btTbSave.Enabled = false;
            btDelDate.Enabled = false;
            btDisChange.Enabled = false;

            // The trimmed statement is kept in txtSqlComm so that save and discard can rerun the
            // same query later. An empty statement does nothing.
            string sqlcomm = textBox1.Text.Trim();
            txtSqlComm = sqlcomm;


            if (sqlcomm.Length > 0) ExecSqlComm(sqlcomm);



        }
        /// <summary>
        /// Runs any statement, then guesses which table it touched and reloads that table into
        /// CurrDT. UpdateDB runs the statement, and any exception it throws is shown without
        /// stopping the reload. The keywords are checked in this order: " from ", "update ", " into
        /// ", "alter table ", "drop ". The first word after the first match becomes tableName.
        /// </summary>
        private void ExecSqlComm(string sqlcomm)
        {
            dataGridView1.DataSource = null;
            CurrDT = new DataTable();

            DbClass MDdb = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);

            try
            {
                if (sqlcomm.Length > 0) MDdb.UpdateDB(MDdb.Mysqlconn, sqlcomm, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            tableName = "";
            // The offset skips the keyword, and Trim removes the space left behind. For "delete
            // from orders where orderid=5", the text after the offset is " orders where
            // orderid=5", which trims and cuts to "orders".
            int tableNameIndex = sqlcomm.ToLower().IndexOf(" from ");
            if (tableNameIndex != -1)
            {

                tableName = sqlcomm.Substring(tableNameIndex + 5);
                tableName = tableName.Trim();
                int num1 = tableName.IndexOf(' ');
                if (num1 != -1)
                {
                    tableName = tableName.Substring(0, num1);
                }

                // A statement with a FROM but no "select" (such as DELETE) is replaced by "select
                // * from " plus the table name. A SELECT is rerun as typed, so the grid shows its
                // own result.
                if (sqlcomm.ToLower().IndexOf("select") == -1)
                {
                    sqlcomm = "select * from " + tableName;
                }



                MDdb.TableFill(MDdb.Mysqlconn, sqlcomm, ref CurrDT);
                dataGridView1.DataSource = CurrDT;
            }
            else
            {
                // Reached only when " from " is absent, so "insert into a select * from b"
                // resolves to b. For "update orders set locked=0", the table found is "orders".
                tableNameIndex = sqlcomm.ToLower().IndexOf("update ");
                if (tableNameIndex != -1)
                {

                    tableName = sqlcomm.Substring(tableNameIndex + 6);
                    tableName = tableName.Trim();
                    int num1 = tableName.IndexOf(' ');
                    if (num1 != -1)
                    {
                        tableName = tableName.Substring(0, num1);
                    }

                    sqlcomm = "select * from " + tableName;



                    MDdb.TableFill(MDdb.Mysqlconn, sqlcomm, ref CurrDT);
                    dataGridView1.DataSource = CurrDT;
                }
                else
                {
                    // The offset 5 leaves the leading space of " into " in place; Trim removes it.
                    tableNameIndex = sqlcomm.ToLower().IndexOf(" into ");
                    if (tableNameIndex != -1)
                    {

                        tableName = sqlcomm.Substring(tableNameIndex + 5);
                        tableName = tableName.Trim();
                        int num1 = tableName.IndexOf(' ');
                        if (num1 != -1)
                        {
                            tableName = tableName.Substring(0, num1);
                        }

                        sqlcomm = "select * from " + tableName;



                        MDdb.TableFill(MDdb.Mysqlconn, sqlcomm, ref CurrDT);
                        dataGridView1.DataSource = CurrDT;
                    }
                    else
                    {
                        // The offset 11 stops before the final space of "alter table "; Trim
                        // removes it before the name is cut at the next space.
                        tableNameIndex = sqlcomm.ToLower().IndexOf("alter table ");
                        if (tableNameIndex != -1)
                        {

                            tableName = sqlcomm.Substring(tableNameIndex + 11);
                            tableName = tableName.Trim();
                            int num1 = tableName.IndexOf(' ');
                            if (num1 != -1)
                            {
                                tableName = tableName.Substring(0, num1);
                            }

                            sqlcomm = "select * from " + tableName;



                            MDdb.TableFill(MDdb.Mysqlconn, sqlcomm, ref CurrDT);
                            dataGridView1.DataSource = CurrDT;
                        }
                        else
                        {
                            // After a DROP the grid is emptied, but tableName stays as parsed from
                            // the text after "drop ". If nothing matched at all, tableName stays
                            // empty and the grid stays unbound.
                            tableNameIndex = sqlcomm.ToLower().IndexOf("drop ");
                            if (tableNameIndex != -1)
                            {

                                CurrDT = new DataTable();
                                dataGridView1.DataSource = CurrDT;
                            }
                            
                        }
                    }
                }
            }
            MDdb.Mysqlconn.Close();

            MDdb = null;

        }
        private void dataGridView1_CellBeginEdit(object sender,
                   DataGridViewCellCancelEventArgs e)
        {
            // Any cell edit counts as a pending change and enables save, discard and delete.
            btTbSave.Enabled = true;
            btDisChange.Enabled = true;
            btDelDate.Enabled = true;
        }
        private void btTbSave_Click(object sender, EventArgs e)
        {
            // The query passed with CurrDT is rebuilt the same way CurrDT was loaded: the typed
            // SELECT when there was one, otherwise "select * from " plus tableName.
            if (tableName != "")
            {
                DbClass MDdb = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
                string sqlcomm = "select * from " + tableName;
                if (txtSqlComm.ToLower().IndexOf("select") != -1)
                {
                    sqlcomm = txtSqlComm;
                }



                MDdb.dbfill(MDdb.Mysqlconn, sqlcomm, CurrDT);
                MDdb.Mysqlconn.Close();
                MDdb = null;
                btTbSave.Enabled = false;
                btDisChange.Enabled = false;
                btDelDate.Enabled = false;
                // Clearing txtSqlComm makes later saves and discards use "select * from " plus
                // tableName.
                txtSqlComm = "";
            }

        }

        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the password box runs the same login check as the button.
            if (e.KeyCode == Keys.Enter) button6_Click(sender, e);
        }

        private void btDisChange_Click(object sender, EventArgs e)
        {
            if (tableName != "")
            {
                DialogResult res = MessageBox.Show("您是否真的要放弃已修改的数据！", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (res == DialogResult.Yes)
                {
                    // Reloads through ExecSqlComm, which replaces CurrDT and so drops every
                    // pending edit and row deletion. A non-SELECT statement is not rerun; only its
                    // table is reselected.
                    string sqlcomm = "select * from " + tableName;
                    if (txtSqlComm.ToLower().IndexOf("select") != -1)
                    {
                        sqlcomm = txtSqlComm;
                    }

                    ExecSqlComm(sqlcomm);
                    btTbSave.Enabled = false;
                    btDisChange.Enabled = false;
                    btDelDate.Enabled = false;
                }
            }

        }

        private void btuser_Click(object sender, EventArgs e)
        {
            // Connects as root to information_schema and checks, by lower-cased name, that both
            // the configured database and the log schema exist. Each missing-schema case gets its
            // own message and no account is created.
            string sqlcomm = "SELECT SCHEMA_NAME FROM SCHEMATA";
            DbClass MDdb = new DbClass(CNN.ServerName, "root", CNN.UserPass, "information_schema", CNN.ServerCode);
            DataTable DT = new DataTable();
            MDdb.TableFill(MDdb.Mysqlconn, sqlcomm, ref DT);
            DataRow[] DRs = DT.Select("SCHEMA_NAME  ='" + CNN.DBname.ToLower() + "'");
            DataRow[] DRsJalnoto = DT.Select("SCHEMA_NAME  ='jalnotolog'");
            if (DRs.Length == 0 && DRsJalnoto.Length == 0)
            {
                MessageBox.Show("数据库:" + CNN.DBname + " 和 jalnotolog 不存在，请先导入数据库。");

            }
            else if (DRs.Length == 0)
            {
                MessageBox.Show("数据库:" + CNN.DBname + " 不存在，请先导入数据库。");
            }
            else if (DRsJalnoto.Length == 0)
            {
                MessageBox.Show("数据库:  jalnotolog 不存在，请先导入数据库。");
            }
            else
            {

                string UserID = "jalnoto";


                // Looks for the fixed account with host '%' among the grants. If none is found, a
                // new connection is opened as CNN.UserName on the mysql schema, the account is
                // created with CNN.UserPass, and full rights are granted on the configured
                // database, on the schema named like the account unless that is the configured
                // database, and on the log schema.
                sqlcomm = "SELECT GRANTEE FROM USER_PRIVILEGES where GRANTEE   = \"'" + UserID + "'@'%'\";";
                MDdb.TableFill(MDdb.Mysqlconn, sqlcomm, ref DT);
                if (DT.Rows.Count == 0)
                {
                    MDdb.Mysqlconn.Close();
                    MDdb = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, "mysql", CNN.ServerCode);
                    sqlcomm = "CREATE USER '" + UserID + "' IDENTIFIED BY  '" + CNN.UserPass + "';";
                    MDdb.UpdateDB(MDdb.Mysqlconn, sqlcomm, null);


                    sqlcomm = "GRANT ALL   ON  " + CNN.DBname + ".* to " + UserID + "@'%' IDENTIFIED BY '" + CNN.UserPass + "';";
                    MDdb.UpdateDB(MDdb.Mysqlconn, sqlcomm, null);


                    if (CNN.DBname.ToLower() != "jalnoto")
                    {
                        sqlcomm = "GRANT ALL   ON  jalnoto.* to " + UserID + "@'%' IDENTIFIED BY '" + CNN.UserPass + "';";
                        MDdb.UpdateDB(MDdb.Mysqlconn, sqlcomm, null);
                    }

                    sqlcomm = "GRANT ALL   ON  jalnotolog.* to " + UserID + "@'%' IDENTIFIED BY '" + CNN.UserPass + "';";
                    MDdb.UpdateDB(MDdb.Mysqlconn, sqlcomm, null);
                    MessageBox.Show("用户名:  " + UserID + " 创建完成，并已设置权限 。");
                }
                else
                {
                    MessageBox.Show("用户名:  " + UserID + " 已存在并已设置权限。");
                }
            }
            MDdb.Mysqlconn.Close();
            MDdb = null;
        }

        private void btDelUser_Click(object sender, EventArgs e)
        {
            string UserID = "jalnoto";
            DbClass MDdb = new DbClass(CNN.ServerName, "root", CNN.UserPass, "mysql", CNN.ServerCode);
            // Drops the fixed account as root. The confirmation message is shown without checking
            // whether the drop succeeded.
            string sqlcomm = "DROP USER  " + UserID;
            MDdb.UpdateDB(MDdb.Mysqlconn, sqlcomm, null);
            MessageBox.Show("用户名:  " + UserID + " 已删除。");
            MDdb.Mysqlconn.Close();
            MDdb = null;
        }

        private void btDelDate_Click(object sender, EventArgs e)
        {
            // Does nothing when no rows are loaded.
            if (CurrDT.Rows.Count == 0) return;

            // Uses the first fully selected row if there is one, otherwise the row holding the
            // current cell.
            int RowIndex = dataGridView1.SelectedRows.Count;
            if (RowIndex > 0)
            {
                RowIndex = dataGridView1.SelectedRows[0].Index;
            }
            else
            {
                RowIndex = dataGridView1.CurrentRow.Index;
            }
            if (RowIndex >= 0)
            {
                try
                {
                    ((DataRowView)dataGridView1.Rows[RowIndex].DataBoundItem).Delete();
                    // Delete only marks the row in CurrDT as deleted. It leaves the database once
                    // btTbSave runs, or is undone by btDisChange.
                    btTbSave.Enabled = true;
                    btDisChange.Enabled = true;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }

        private void dataGridView1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking a row header or any cell enables delete without any edit having been made.
            btDelDate.Enabled = true;
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            btDelDate.Enabled = true;
        }





    }
}
