/*
 * Tool-page handlers of the POSConfig form that move menu and setup tables between this machine
 * and the host through CNN, prepare the log database and its account, search the configuration
 * table, and renumber daily order numbers. Before each blocking call the code updates a status
 * label and calls this.Refresh(), so the form repaints between steps. Each DbClass opened here
 * takes its credentials from CNN and is closed before its handler completes normally.
 * resSetTodaysID_Click sets CNN.dtEndDate, then DoOptimizenew calls reSetTodaysID once per
 * order-type group. Both search handlers build a filter expression and pass it to
 * showSearchConfig, which rebinds the grid to a filtered view of CNN.DTconfig.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;
using System.Resources;
using MySql.Data.MySqlClient;

namespace POSConfig
{
    public partial class POSConfig : System.Windows.Forms.Form {
        /// <summary>
        /// Sends the local menu, print, table-section and related tables to the host named by
        /// CNN.ServerName, one table per CNN call. An OK/Cancel prompt comes first, and Cancel
        /// returns before anything is sent.
        /// </summary>
        private void btUNturnMenu_Click(object sender, System.EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("转换将清新库中现有菜单，打印设置，餐台设置，继续吗?", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            label2.Visible = true;
            label2.Text = "Table:MenuCatagory,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            // Refresh repaints the form at once, so the new label text is visible before the next
            // blocking transfer starts. Without it the label would only change after the whole
            // handler returned.
            this.Refresh();
            CNN.getClientTable("MenuCatagory");
            label2.Text = "Table:printset,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            CNN.getClientTable("printset");
            label2.Text = "Table:SubMenu,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            CNN.getClientTable("SubMenu");
            label2.Text = "Table:Special,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            CNN.getClientTable("special");
            label2.Text = "Table:Spcat,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            CNN.getClientTable("spcat");
            label2.Text = "Table:Quickspecial,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            CNN.getClientTable("quickspecial");
            label2.Text = "Table:Sections,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            CNN.getClientTable("sections");
            label2.Text = "Table:Tablesections,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            CNN.getClientTable("tablesections");
            label2.Text = "Table:Description,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            CNN.getClientTable("description");
            label2.Text = "Table:Comboinfo,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            CNN.getClientTable("comboinfo");
            label2.Text = "Table:printerprev,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            // printerprev is the one table in this sequence that goes through getClientTableConfig
            // instead of getClientTable.
            CNN.getClientTableConfig("printerprev");
            label2.Text = "Table:ZipMap,\r\nGet Data To Host:\r\n" + CNN.ServerName;
            this.Refresh();
            CNN.getClientTable("ZipMap");
            // Clears the progress label before the final message, so no table name is left showing
            // after the run.
            label2.Text="";
           this.Refresh();
            System.Windows.Forms.MessageBox.Show("Operate Finish.");
        }
        private void btDelAllSN_Click(object sender, System.EventArgs e)
        {
            //删除所有sn
            DbClass mydb = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBLog, CNN.ServerCode);
            // TRUNCATE empties buffetconfig in the database named by CNN.DBLog and restarts its
            // auto-increment counter. The table itself stays in place.
            string strSql = "truncate table buffetconfig";
            mydb.UpdateDB(mydb.Mysqlconn,strSql,null);
            mydb.Mysqlconn.Close();
            mydb = null;
         MessageBox.Show("Init SN Table: OK .");
        }

        private void btFixLog_Click(object sender, System.EventArgs e)
        {
            FixLog();
            MessageBox.Show("Fix JalnotoLog.: OK .");
        }
        /// <summary>
        /// Makes sure the log database holds the buffetconfig and jalnotolog tables. On the host it
        /// also creates the jalnoto account and grants it rights on that database; a client creates
        /// missing tables only.
        /// </summary>
        private void FixLog()
        {
            ArrayList TmpAR = new ArrayList();
            bool bexisttable = false;
            bool bexistlogtable = false;
            string strSql="";
            DbClass conn;
            if (CNN.isHost)
            {
                // On the host, connects as root to the built-in mysql schema, which exists on
                // every MySQL server, so jalnotolog can be created even before it exists.
                DbClass mydb = new DbClass(CNN.ServerName, "root", CNN.UserPass, "mysql", CNN.ServerCode);
                strSql = " CREATE DATABASE IF NOT EXISTS  `jalnotolog` ;";
                mydb.UpdateDB(mydb.Mysqlconn, strSql, null);
                mydb.Mysqlconn.Close();
                mydb = null;

                TmpAR = new ArrayList();
                bexisttable = false;
                DataTable dtTmp = new DataTable();
                conn = new DbClass(CNN.ServerName, "root", CNN.UserPass, CNN.DBLog, CNN.ServerCode);
                strSql = "show Tables";
                // GetStructionInfo fills TmpAR with the SHOW TABLES result. The two loops below
                // match by substring, so any table whose name contains buffetconfig or jalnotolog
                // counts as present.
                conn.GetStructionInfo(conn.Mysqlconn, strSql, TmpAR);

                for (int i = 0; i < TmpAR.Count; i++)
                {
                    if (TmpAR[i].ToString().Trim().IndexOf("buffetconfig") != -1)
                        bexisttable = true;
                }
                for (int i = 0; i < TmpAR.Count; i++)
                {
                    if (TmpAR[i].ToString().Trim().IndexOf("jalnotolog") != -1)
                        bexistlogtable = true;
                }

                if (!bexisttable && bexistlogtable)
                {
                    strSql = " CREATE DATABASE IF NOT EXISTS  `jalnotolog` ;";
                    conn.UpdateDB(conn.Mysqlconn, strSql, null);
                }
                if (!bexisttable)
                {

                    // Both CREATE TABLE statements qualify the name with the jalnotolog schema, so
                    // the table is created there whichever database conn was opened on.
                    strSql = @"CREATE TABLE `jalnotolog`.`buffetconfig` 
(  `id` int(10) unsigned NOT NULL auto_increment,  `name` varchar(100) NOT NULL default '',  `configkey` varchar(100) NOT NULL default '',  `configvalue` varchar(100) NOT NULL default '',  `configfunction` varchar(100) NOT NULL default '',  `configgroup` varchar(100) NOT NULL default '',  `description` varchar(255) NOT NULL default '',  `custom1` varchar(100) NOT NULL default '',  `custom2` varchar(100) NOT NULL default '',  `custom3` varchar(100) NOT NULL default '',  `changedate` datetime default NULL,  `beforetype` varchar(50) default NULL,  `tag1` tinyint(1) NOT NULL default '0',
  PRIMARY KEY  (`id`)) ENGINE=InnoDB AUTO_INCREMENT=1 DEFAULT CHARSET=utf8;";

                    conn.UpdateDB(conn.Mysqlconn, strSql, null);
                }
                if (!bexistlogtable)
                {
                    // The Message and Exception text columns are declared latin1, although the
                    // table default charset is utf8.
                    strSql = " CREATE TABLE  `jalnotolog`.`jalnotolog` (" +
"`Id` int(20) NOT NULL auto_increment," +
"  `Date` timestamp NOT NULL default CURRENT_TIMESTAMP," +
"`Thread` varchar(255) character set latin1 default NULL," +
"`Level` varchar(50) character set latin1 default NULL," +
"`Logger` varchar(255) character set latin1 default NULL," +
"`Message` varchar(4000) character set latin1 default NULL," +
"`Exception` varchar(2000) character set latin1 default NULL," +
"PRIMARY KEY  (`Id`)" +
") ENGINE=InnoDB DEFAULT CHARSET=utf8;";

                    conn.UpdateDB(conn.Mysqlconn, strSql, null);

                }

                // From here bexisttable stands for "the jalnoto account already has privileges
                // recorded", not for a table.
                bexisttable = false;
                bexistlogtable = false;
                string logUid = "jalnoto";
                // Builds the literal "'jalnoto'@'%'" in double quotes, the form in which
                // information_schema.USER_PRIVILEGES stores GRANTEE. Any returned row means the
                // account exists with privileges.
                strSql = @"SELECT GRANTEE FROM information_schema.USER_PRIVILEGES where GRANTEE   = """ + @"'" + logUid + @"'@'%'"";";
                conn.TableFill(conn.Mysqlconn, strSql, ref dtTmp);
                if (dtTmp.Rows.Count != 0)
                {
                    bexisttable = true;
                }
                if (!bexisttable || !bexistlogtable)
                {
                    // Closes the CNN.DBLog connection and reopens as root on the mysql schema. The
                    // CREATE USER and the GRANT below then run on that connection.
                    conn.Mysqlconn.Close();
                    conn = new DbClass(CNN.ServerName, "root", CNN.UserPass, "mysql", CNN.ServerCode);
                    if (!bexisttable)
                    {
                        strSql = @"CREATE USER '" + logUid + @"' IDENTIFIED BY  '" + CNN.UserPass + @"';"; conn.UpdateDB(conn.Mysqlconn, strSql, null);
                    }

                }

                // Runs on every host pass, so an existing jalnoto account also gets its jalnotolog
                // rights and its password from CNN.UserPass applied again.
                strSql = @"GRANT ALL   ON  jalnotolog.* to " + logUid + @"@'%' IDENTIFIED BY '" + CNN.UserPass + @"';";
                conn.UpdateDB(conn.Mysqlconn, strSql, null);


            }
            else
            {
                // On a client, connects as jalnoto instead of root and creates only the missing
                // tables. Account setup is left to the host pass, so the account must already
                // exist for this login to work.
                TmpAR = new ArrayList();
                bexisttable = false;
                DataTable dtTmp = new DataTable();
                conn = new DbClass(CNN.ServerName, "jalnoto", CNN.UserPass, CNN.DBLog, CNN.ServerCode);
                strSql = "show Tables";
                conn.GetStructionInfo(conn.Mysqlconn, strSql, TmpAR);
                for (int i = 0; i < TmpAR.Count; i++)
                {
                    if (TmpAR[i].ToString().Trim().IndexOf("buffetconfig") != -1)
                        bexisttable = true;
                }
                for (int i = 0; i < TmpAR.Count; i++)
                {
                    if (TmpAR[i].ToString().Trim().IndexOf("jalnotolog") != -1)
                        bexistlogtable = true;
                }
                if (!bexisttable && bexistlogtable)
                {
                    strSql = " CREATE DATABASE IF NOT EXISTS  `jalnotolog` ;";
                    conn.UpdateDB(conn.Mysqlconn, strSql, null);
                }
                if (!bexisttable)
                {

                    strSql = @"CREATE TABLE `jalnotolog`.`buffetconfig` 
(  `id` int(10) unsigned NOT NULL auto_increment,  `name` varchar(100) NOT NULL default '',  `configkey` varchar(100) NOT NULL default '',  `configvalue` varchar(100) NOT NULL default '',  `configfunction` varchar(100) NOT NULL default '',  `configgroup` varchar(100) NOT NULL default '',  `description` varchar(255) NOT NULL default '',  `custom1` varchar(100) NOT NULL default '',  `custom2` varchar(100) NOT NULL default '',  `custom3` varchar(100) NOT NULL default '',  `changedate` datetime default NULL,  `beforetype` varchar(50) default NULL,  `tag1` tinyint(1) NOT NULL default '0',
  PRIMARY KEY  (`id`)) ENGINE=InnoDB AUTO_INCREMENT=1 DEFAULT CHARSET=utf8;";

                    conn.UpdateDB(conn.Mysqlconn, strSql, null);
                }
                if (!bexistlogtable)
                {
                    strSql = " CREATE TABLE  `jalnotolog`.`jalnotolog` (" +
"`Id` int(20) NOT NULL auto_increment," +
"  `Date` timestamp NOT NULL default CURRENT_TIMESTAMP," +
"`Thread` varchar(255) character set latin1 default NULL," +
"`Level` varchar(50) character set latin1 default NULL," +
"`Logger` varchar(255) character set latin1 default NULL," +
"`Message` varchar(4000) character set latin1 default NULL," +
"`Exception` varchar(2000) character set latin1 default NULL," +
"PRIMARY KEY  (`Id`)" +
") ENGINE=InnoDB DEFAULT CHARSET=utf8;";

                    conn.UpdateDB(conn.Mysqlconn, strSql, null);

                }
            }
            // Closes whichever connection conn holds at this point: the DBLog one on the client
            // path, or the root one opened during the host path.
            conn.Mysqlconn.Close();
            conn = null;
        }

        /// <summary>
        /// Opens the tool form modally and disposes it once the dialog closes.
        /// </summary>
        private void btfixtools_Click(object sender, System.EventArgs e)
        {
            frmFixTools tmpFrm = new frmFixTools();
            tmpFrm.ShowDialog();
            tmpFrm.Dispose();
        }




        /// <summary>
        /// Free-text search over the configuration table. Nothing on the grid changes unless at
        /// least one row matches.
        /// </summary>
        private void btSearch_Click(object sender, System.EventArgs e)
        {
            string strSearch = textBox4.Text.Trim();

            if (strSearch.Length > 0)
            {

                // Quotes are doubled because the text goes inside a DataTable.Select filter
                // string, where a single quote would end the literal. For example, O'Neil becomes
                // O''Neil.
                string strSafe = strSearch.Replace("'", "''");
                // The text converted by CNN.TurnTradCH is searched as well, so a row matches
                // either the typed form or the converted form.
                string strTrad = CNN.TurnTradCH(strSearch).Replace("'", "''");
                // With % on both sides of each LIKE, the text can appear anywhere in configkey,
                // chinese, english or description.
                string txtSearch = " (configkey like '%" + strSafe + "%') or (chinese like '%" + strSafe + "%') or (english like '%" + strSafe + "%') or (description like '%" + strSafe + "%') or (configkey like '%" + strTrad + "%') or (chinese like '%" + strTrad + "%') or (english like '%" + strTrad + "%') or (description like '%" + strTrad + "%')  ";
                // Select runs first only to detect an empty result, so the "not found" message
                // appears and the grid keeps its current content.
                System.Data.DataRow[] dr = CNN.DTconfig.Select(txtSearch);
                if (dr.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("没找到！");
                    return;
                }
              

                    // Clears every category radio button, so no category stays selected while the
                    // grid shows search results.
                    rdOrderSet.Checked = false;
                    rdTaxSet.Checked = false;
                    rdPaySet.Checked = false;
                    rdPrintSet.Checked = false;
                    rdTipSet.Checked = false;
                    rdSystemSet.Checked = false;
                    rdBaseSet.Checked = false;

                    showSearchConfig(txtSearch);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("输入查找的内容！");
            }
        }
        /// <summary>
        /// Binds dgview to the rows of CNN.DTconfig that match txtSearch and rebuilds the columns
        /// by hand. Rows flagged isbool get a checkbox in the value column.
        /// </summary>
        private void showSearchConfig(string txtSearch)
        {
            // DefaultView is the one shared view of CNN.DTconfig. The RowFilter set here stays on
            // it for any other code that uses DefaultView until something replaces the filter.
            DataView myDataView = CNN.DTconfig.DefaultView;

            myDataView.RowFilter = txtSearch;
            myDataView.AllowNew = false;

            dgview.DataSource = myDataView;
            dgview.AutoGenerateColumns = false;

            // AutoGenerateColumns is off and the old columns are cleared, so each search shows
            // exactly the five columns added below, in this order.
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
            // Only this column is given a Name, because the checkbox loop below finds it as
            // Cells["value"].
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

            DataGridViewTextBoxColumn category = new DataGridViewTextBoxColumn();
            // The Catagory column shows the configtype field of each row.
            category.DataPropertyName = "configtype";
            category.HeaderText = "Catagory";
            category.Width = 100;
            dgview.Columns.Add(category);


            // Grid row j and view entry j match because the grid is bound straight to myDataView,
            // and AllowNew is false, so there is no extra new-row line.
            for (int j = 0; j < myDataView.Count; j++)
            {
                // For rows whose isbool is true, swaps the text cell for a checkbox that maps the
                // stored strings "1" and "0" to checked and unchecked. The swap is skipped when
                // Type.GetType("Mono.Runtime") finds a type, which happens only on the Mono
                // runtime.
                if (CNN.GetBoolean(myDataView[j]["isbool"]) && Type.GetType("Mono.Runtime") == null)
                {
                    DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();

                    dgview.Rows[j].Cells["value"] = chk;
                    chk.FalseValue = "0";
                    chk.TrueValue = "1";
                }

            }

            this.Update();
        }

        private void btPrinter_Click(object sender, System.EventArgs e)
        {
            frmPSetup tmpFrm = new frmPSetup();
            tmpFrm.ShowDialog();
            tmpFrm.Dispose();

        }

        /// <summary>
        /// Search by row id using the same text box. The id must parse as an int, so "42" gives the
        /// filter " id =42 ", while "4a" is reported as not found.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            string strSearch = textBox4.Text.Trim();

            if (strSearch.Length > 0)
            {

                int searchId;
                if (!int.TryParse(strSearch, out searchId))
                {
                    System.Windows.Forms.MessageBox.Show("没找到！");
                    return;
                }
                string txtSearch = " id =" + searchId + " ";
                System.Data.DataRow[] dr = CNN.DTconfig.Select(txtSearch);
                if (dr.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("没找到！");
                    return;
                }
              

                    rdOrderSet.Checked = false;
                    rdTaxSet.Checked = false;
                    rdPaySet.Checked = false;
                    rdPrintSet.Checked = false;
                    rdTipSet.Checked = false;
                    rdSystemSet.Checked = false;

                    showSearchConfig(txtSearch);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("输入查找的内容！");
            }
        }

        private void menuTurnConfig_Click(object sender, EventArgs e)
        {
            TurnConfig tmpFrm = new TurnConfig();
            tmpFrm.ShowDialog();
            tmpFrm.Dispose();
        }


        /// <summary>
        /// label4 is shown only while getHostData runs and is hidden again when it returns.
        /// </summary>
        private void menuGetHostData_Click(object sender, EventArgs e)
        {
            label4.Visible = true;
            getHostData();
            label4.Visible = false;
        }
        /// <summary>
        /// Pulls the same set of tables from the host that btUNturnMenu_Click sends to it, one
        /// CNN.getHostTable call each. printerprev is handled separately at the end.
        /// </summary>
        private void getHostData()
        {

            label4.Text = "Table:MenuCatagory,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            CNN.getHostTable("MenuCatagory");
            label4.Text = "Table:printset,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            CNN.getHostTable("printset");
            label4.Text = "Table:SubMenu,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            CNN.getHostTable("SubMenu");
            label4.Text = "Table:Special,Get Date from Host:" + CNN.ServerName ; 
            this.Refresh();
            CNN.getHostTable("special");
            label4.Text = "Table:Spcat,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            CNN.getHostTable("spcat");
            label4.Text = "Table:Quickspecial,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            CNN.getHostTable("quickspecial");
            label4.Text = "Table:Sections,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            CNN.getHostTable("sections");
            label4.Text = "Table:Tablesections,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            CNN.getHostTable("tablesections");
            label4.Text = "Table:Description,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            CNN.getHostTable("description");
            label4.Text = "Table:Comboinfo,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            CNN.getHostTable("comboinfo");
            label4.Text = "Table:printerprev,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            label4.Text = "Table:ZipMap,Get Date from Host:" + CNN.ServerName ;
            this.Refresh();
            CNN.getHostTable("ZipMap");
            label4.Text = "";
            this.Refresh();
            // printerprev is read directly from CNN.DBname on the host as the jalnoto user and
            // stored locally through CNN.SqliteSaveConfig, not through getHostTable.
            DbClass mydb = new DbClass(CNN.ServerName, "jalnoto", CNN.UserPass, CNN.DBname, CNN.ServerCode);
            System.Data.DataTable dttemp = new DataTable();
            string strSql = " select * from printerprev";
            mydb.TableFill(mydb.Mysqlconn, strSql, ref dttemp);
            // dttemp keeps its filled rows after the connection is closed and disposed, so the row
            // count and the save below still work.
            mydb.Mysqlconn.Close();
            mydb.Mysqlconn.Dispose();
            mydb = null;

            label4.Text = "Table:printerprev,Get Date from Host:" + CNN.ServerName + " " + dttemp.Rows.Count.ToString() + "Rows";
            this.Refresh();
            CNN.SqliteSaveConfig("printerprev", dttemp);

            label4.Text = "Operate Finish.";

            System.Windows.Forms.MessageBox.Show("Get from" + CNN.ServerName + " " + dttemp.Rows.Count.ToString()  + "Rows");
        }

        private void MenuCredit_Click(object sender, EventArgs e)
        {
            frmNFC tmpFrm = new frmNFC();
            tmpFrm.ShowDialog();
            tmpFrm.Dispose();
        }

        private void button4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the cutoff time and renumbers orders by calling DoOptimizenew. Before that, when
        /// the database is remote or the user is already jalnoto, it switches to the jalnoto user
        /// and disables the maintenance buttons.
        /// </summary>
        private void resSetTodaysID_Click(object sender, EventArgs e)
        {

            string tmpDbHost = CNN.config("DBdir");

            // && binds tighter than ||, so this reads as (DBdir is set and names neither localhost
            // nor this machine) or (the user is already jalnoto). For example, DBdir "localhost"
            // with any other user skips the block.
            if (tmpDbHost!="" && tmpDbHost.Trim().ToLower() != "localhost" && tmpDbHost.Trim().ToLower() != System.Net.Dns.GetHostName().ToLower() || CNN.UserName == "jalnoto")
            {
                // Changing CNN.UserName also affects the renumbering, because reSetTodaysID opens
                // its DbClass with CNN.UserName.
                CNN.UserName = "jalnoto";
                btBackup.Enabled = false;
                btRestoredb.Enabled = false;
                btuser.Enabled = false;
                btDelUser.Enabled = false;

                btOutMenu.Enabled = false;

                btOutPhone.Enabled = false;
                btReadPhoneNum.Enabled = false;
                btPhoneAdd.Enabled = false;
                btOutTables.Enabled = false;

            }



            // The cutoff is today at 06:00 minus one second. Run at 14:30, dtEndDate becomes
            // 05:59:59 of that same day, and reSetTodaysID uses it as the upper limit on TimStamp.
            System.DateTime dtToday = DateTime.Now;
            dtToday = dtToday.Date;
            dtToday = dtToday.AddHours(6);
            CNN.dtEndDate = dtToday.AddSeconds(-1);
            DoOptimizenew();

        }
        /// <summary>
        /// Decides from the Separate* settings which order-type groups get their own number
        /// sequence, then calls reSetTodaysID once per group.
        /// </summary>
        public void DoOptimizenew()
        {
            try
            {
                label4.Visible = true;
                if (CNN.boolConfig("SeparateNoForEachType") || CNN.boolConfig("SeparateNoForDelivery") || CNN.boolConfig("SeparateNoForDineIn"))
                {
                    if (CNN.boolConfig("SeparateNoForEachType"))
                    {
                        // Loads the order-type table only when it is still empty, so later runs
                        // reuse the rows already loaded.
                        if (CNN.OrderTypeTB.Rows.Count == 0)
                            CNN.loadOrderTypeTB();
                        // Runs one renumbering pass per enabled order type, passing its id as a
                        // numeric ordertype filter.
                        DataRow[] dr = CNN.OrderTypeTB.Select("isenable = 1");

                        for (int j = 0; j < dr.Length; j++)
                        {
                            reSetTodaysID(dr[j]["id"].ToString().Trim());
                        }
                    }
                    else if (CNN.boolConfig("SeparateNoForDelivery") && !CNN.boolConfig("SeparateNoForDineIn"))
                    {
                        // Delivery (ordertype 0) gets its own sequence, and every other type
                        // shares a second one.
                        reSetTodaysID("0");
                        reSetTodaysID("NOT DELIVERY");
                    }
                    else if (!CNN.boolConfig("SeparateNoForDelivery") && CNN.boolConfig("SeparateNoForDineIn"))
                    {
                        // Dine-in (ordertype 1) gets its own sequence, and every other type shares
                        // a second one.
                        reSetTodaysID("1");
                        reSetTodaysID("NOT DINE_IN");
                    }
                    else if (CNN.boolConfig("SeparateNoForDelivery") && CNN.boolConfig("SeparateNoForDineIn"))
                    {
                        // Three sequences: delivery, dine-in, and one shared by all remaining
                        // types.
                        reSetTodaysID("0");
                        reSetTodaysID("1");
                        reSetTodaysID("NOT DINE_IN and NOT DELIVERY");
                    }
                }
                else
                {
                    // With none of the settings on, all orders share one sequence.
                    reSetTodaysID("ALL");
                }

                label4.Text = "Operate Finish.";
                this.Refresh() ;
                System.Windows.Forms.MessageBox.Show("重排完成.");
                // label4 is hidden only on success. If a pass throws, the catch skips the
                // remaining passes and leaves the label showing; passes that already finished are
                // not undone here.
                label4.Visible = false;
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Optimize ...Failed.Please Try again.");
            }
        }

        /// <summary>
        /// Renumbers TodaysID for orders stamped on or before CNN.dtEndDate, limited to the group
        /// named by strOdtype. It works either split-aware row by row, or set-based through two
        /// scratch tables.
        /// </summary>
        public void reSetTodaysID(string strOdtype)
        {
            label4.Text = "Do Optimize for Order type:" + strOdtype;
            this.Refresh() ;
            string strSql;
            DbClass Conn = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
            // The scratch table is dropped and created again on every call, so its auto-increment
            // id starts again at 1 for each group.
            strSql = "DROP TABLE IF EXISTS TempOrdersID";
            Conn.UpdateDB(Conn.Mysqlconn, strSql, null);
            strSql = "CREATE TABLE  `TempOrdersID` (`OrderID` int(10) NOT NULL default '0',`TimStamp` timestamp NOT NULL default CURRENT_TIMESTAMP,`Orderdate` datetime NOT NULL default '0000-00-00 00:00:00',`id` int(10) NOT NULL auto_increment,`todaysID` int(10) NOT NULL default '0',PRIMARY KEY  (`id`),UNIQUE KEY `OrderID` (`OrderID`),KEY `Orderdate` (`Orderdate`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
            Conn.UpdateDB(Conn.Mysqlconn, strSql, null);

            string strod = "";
            // Turns the group name into a WHERE prefix that ends in "and". For example, "3" gives
            // " ordertype=3 and ", and a name that matches nothing and is not numeric gives "",
            // which selects all orders.
            if (strOdtype == "ALL")
            {
                strod = "";
            }
            else if (strOdtype == "NOT DELIVERY")
            {
                strod = " ordertype<>0 and ";
            }
            else if (strOdtype == "NOT DINE_IN")
            {
                strod = " ordertype<>1 and ";
            }
            else if (strOdtype == "NOT DINE_IN and NOT DELIVERY")
            {
                strod = " ordertype<>1 and  ordertype<>0 and ";
            }
            else if (CNN.IsNumeric(strOdtype))
            {
                strod = " ordertype=" + strOdtype + " and ";
            }


            // Split-aware style: walks the orders in OrderID order and handles orders split from
            // another order separately from plain orders.
            if (CNN.boolConfig("SubOrderOldStyle"))
            {
                DataTable TempOrders = new DataTable();
                strSql = " select OrderID , TimStamp, orderdate from orders  where " + strod + "  TimStamp<=" + CNN.GetDateStrNoTime(CNN.dtEndDate) + "  order by OrderID";
                Conn.TableFill(Conn.Mysqlconn, strSql, ref TempOrders);

                // LastMaxID is a single counter for the whole result and is not reset per
                // orderdate. In this style, plain orders are numbered 1, 2, 3 and so on across
                // every order up to the cutoff.
                int LastMaxID = 0;
                string strsp = "";
                for (int i = 0; i < TempOrders.Rows.Count; i++)
                {
                    int j = Convert.ToInt32(TempOrders.Rows[i]["OrderID"]);
                    strsp = CNN.SplitFrom(j);
                    // When SplitFrom returns a non-blank value, it is parsed as the id of the
                    // order this one was split from.
                    if (strsp.Trim() != "")
                    {
                        // A split order reuses its source order's TodaysID when that value is
                        // positive. Otherwise it takes the next counter value, its own splitinfor
                        // link to the source is deleted, and the source's other splitinfor rows
                        // are pointed at this order instead.
                        int idtmp = CNN.getTodaysID(Convert.ToInt32(strsp));
                        if (idtmp > 0)
                        {
                            strSql = "update orders set orders.TodaysID=" + CNN.getTodaysID(Convert.ToInt32(strsp)) + "  where orderid = " + j;
                            Conn.UpdateDB(Conn.Mysqlconn, strSql, null);
                        }
                        else
                        {
                            LastMaxID++;
                            strSql = "update orders set orders.TodaysID=" + LastMaxID + " where orderid = " + j;
                            Conn.UpdateDB(Conn.Mysqlconn, strSql, null);
                            strSql = "delete from splitinfor  where newID =" + j + " and orderID =" + strsp;
                            Conn.UpdateDB(Conn.Mysqlconn, strSql, null);

                            strSql = "update  splitinfor set orderID =" + j + " where orderID =" + strsp;
                            Conn.UpdateDB(Conn.Mysqlconn, strSql, null);
                        }

                    }
                    else
                    {
                        LastMaxID++;
                        strSql = "update orders set orders.TodaysID=" + LastMaxID + " where orderid = " + j;

                        Conn.UpdateDB(Conn.Mysqlconn, strSql, null);
                    }
                }

            }
            else
            {

                // Copies the selected orders into TempOrdersID in OrderID order, so the
                // auto-increment id there numbers them 1 to n in that order.
                strSql = "insert into TempOrdersID(OrderID ,TimStamp,  orderdate) select OrderID , TimStamp, orderdate from orders  where " + strod + "   TimStamp<=" + CNN.GetDateStrNoTime(CNN.dtEndDate) + " order by OrderID";
                Conn.UpdateDB(Conn.Mysqlconn, strSql, null);

                strSql = "DROP TABLE IF EXISTS TempTodaysID";
                Conn.UpdateDB(Conn.Mysqlconn, strSql, null);

                strSql = "CREATE TABLE  `TempTodaysID` (`OrderID` int(10) NOT NULL default '0',`TmpID` int(10) NOT NULL default '0',`Orderdate` datetime NOT NULL default '0000-00-00 00:00:00',`id` int(10) NOT NULL auto_increment,PRIMARY KEY  (`id`),UNIQUE KEY `OrderID` (`OrderID`),KEY `Orderdate` (`Orderdate`) ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
                Conn.UpdateDB(Conn.Mysqlconn, strSql, null);

                // Keeps the lowest OrderID for each distinct orderdate. The UNIQUE key on OrderID
                // together with IGNORE stops duplicate rows from being inserted.
                strSql = "insert IGNORE into TempTodaysID( OrderID,Orderdate)  select min(OrderID) ,Orderdate from TempOrdersID group by Orderdate";
                Conn.UpdateDB(Conn.Mysqlconn, strSql, null);

                // TmpID becomes the TempOrdersID position of the first order of each orderdate.
                strSql = "update TempTodaysID,TempOrdersID  set TempTodaysID.TmpID = TempOrdersID.id where TempTodaysID.OrderID = TempOrdersID.OrderID";
                Conn.UpdateDB(Conn.Mysqlconn, strSql, null);

                // TodaysID = position − first position of that date + 1. For example, orders 101
                // and 102 on one date and 103 to 105 on the next get positions 1 to 5; the second
                // date's TmpID is 3, so order 104 gets 4 − 3 + 1 = 2. Numbers run without gaps
                // within a date only when that date's orders are contiguous in OrderID order.
                strSql = "update orders,TempTodaysID,TempOrdersID  set orders.TodaysID= TempOrdersID.id - TempTodaysID.TmpID +1 ,orders.TimStamp = TempOrdersID.TimStamp where orders.orderdate=TempTodaysID.orderdate and  orders.OrderID = TempOrdersID.OrderID";
                Conn.UpdateDB(Conn.Mysqlconn, strSql, null);

            }
            Conn.Mysqlconn.Close();
            Conn.Mysqlconn.Dispose();
            Conn = null;

            // Shown once per call, so a DoOptimizenew run with several groups shows this message
            // several times before its own final message.
            System.Windows.Forms.MessageBox.Show("Operate finished!");
        }

        private void AutoPostHistory_Click(object sender, System.EventArgs e)
        {
            PostHistory("3years");
          
        }
    }
}
