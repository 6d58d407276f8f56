/*
 * Holds the data-moving actions of the configuration form. They convert an older MySQL schema
 * named jalnoto into the current database, rewrite an exported menu SQL file so it points at
 * jalnotodb, merge newer language and config rows from Config2.db into the base SQLite config, and
 * build a customer dump from a folder of files that the mysql command-line client then loads. Each
 * action opens its own DbClass connections, runs SQL built from strings through them, and closes
 * them at the end. While the UI thread is busy, label2 and Refresh give progress feedback. The
 * customer import writes WriteStart's header, the table definition and rows, then WriteEnd's
 * footer, and runs the file only after the user confirms.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices; 


using System.Data.SQLite;
using MySql.Data.MySqlClient;

namespace POSConfig
{
    /// <summary>
    /// Summary description for POSConfig.
    /// </summary>
    public partial class POSConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates the printerstatus table on the connection's database when no name from SHOW
        /// TABLES contains that text. If the table is already there, nothing is done, so repeated
        /// calls are harmless. The test is a substring match, so a table such as
        /// printerstatushistory also counts as present.
        /// </summary>
        public static void AutoFixPrintStatus(DbClass Mydbc)
        {
            System.Collections.ArrayList tablelist = new System.Collections.ArrayList();
            bool tableCreated = false;
            string cmd = "show Tables";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, cmd, tablelist);
            // The loop does not stop at the first match; tableCreated can only turn true, so any
            // one hit is enough.
            for (int i = 0; i < tablelist.Count; i++)
            {
                if (!tablelist[i].ToString().Trim().IndexOf("printerstatus").Equals(-1))
                    tableCreated = true;
            }
            if (!tableCreated)
            {
                // The table gets an auto-increment ID key, the printer port as text and a
                // one-digit unsigned status, stored as InnoDB with utf8.
                cmd = "CREATE TABLE `printerstatus` (";
                cmd += "  `ID` int(10) unsigned NOT NULL auto_increment,";
                cmd += "  `PrinterPort` varchar(100) default NULL,";
                cmd += "  `Status` int(1) unsigned default NULL,";
                cmd += "  PRIMARY KEY  (`ID`)";
                cmd += ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, cmd, null);
            }
        }
        /// <summary>
        /// Copies the data of an older jalnoto database into the current database (CNN.DBname) on
        /// the same server. The order-related tables come first: each is truncated in the target
        /// together with its history twin, then refilled from jalnoto. After that, every other
        /// eligible table found in both databases is truncated and copied. Column lists come from
        /// SHOW COLUMNS on the source, so the target needs every listed column under the same name.
        /// </summary>
        private void btTurn_Click_old(object sender, System.EventArgs e)
        {

            // The reminder says the topping ID order in the old POS Setting.xml must match the new
            // one. It is shown both before and after the copy.
            MessageBox.Show("提醒注意!\r\n\r\n请检查 旧POS 中的 设置文件 Setting.xml 中 加料 ID 顺序，新POS中必须设置相同的顺序。");

            DialogResult dr;
            // Cancel returns here, before any work starts; OK goes on to clear the target's order
            // records.
            dr = MessageBox.Show("转换将清空新库中下单记录，继续吗?", "", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel)
                return;
            String strsql;
            strsql = "SELECT SCHEMA_NAME FROM SCHEMATA";
            // Looks in information_schema for a schema named exactly jalnoto. This connection is
            // closed straight after the lookup, whether the schema is found or not.
            DbClass schemaname_dbc = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, "information_schema", CNN.ServerCode);
            DataTable dtschema = new DataTable();
            schemaname_dbc.TableFill(schemaname_dbc.Mysqlconn, strsql, ref dtschema);
            DataRow[] DrSchema = dtschema.Select("SCHEMA_NAME  ='jalnoto'");
            schemaname_dbc.Mysqlconn.Close();
            schemaname_dbc = null;
            if (DrSchema.Length == 0)
            {
                MessageBox.Show("数据库: jalnoto  不存在。");
                return;
            }

            strsql = "Show Tables";
            // Two connections are used. One points at jalnoto and is used only to read structure;
            // the other points at the target, where every truncate and insert runs. The inserts
            // reach the source through the jalnoto. prefix.
            DbClass MydbcJalnoto = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, "jalnoto", CNN.ServerCode);
            DbClass MydbcCommon = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
            DataTable TabledtJalnoto = new DataTable();
            DataTable TabledtCommon = new DataTable();
            DataTable ColumndtCommon = new DataTable();

            string tablename = "";
            System.Collections.ArrayList tablelistJalnoto = new System.Collections.ArrayList();
            System.Collections.ArrayList tablelistCommon = new System.Collections.ArrayList();
            // The table lists of both databases are read once here. The generic loop at the end
            // uses them to pick the tables that exist on both sides.
            MydbcJalnoto.GetStructionInfo(MydbcJalnoto.Mysqlconn, strsql, tablelistJalnoto);

            MydbcCommon.GetStructionInfo(MydbcCommon.Mysqlconn, strsql, tablelistCommon);
            label2.Visible = true;
            // allColumn starts as a space and collects each column name followed by a comma;
            // Trim(',') later removes the trailing comma. For example, columns ID and Amount give
            // " ID,Amount," and then " ID,Amount ".
            string allColumn = " ";
            System.Collections.ArrayList Columnlist = new System.Collections.ArrayList();
            allColumn = " ";
            tablename = "credittransinfomps";
            strsql = "show columns from jalnoto." + tablename;
            MydbcJalnoto.GetStructionInfo(MydbcJalnoto.Mysqlconn, strsql, Columnlist);
            if (Columnlist.Count > 0)
            {
                for (int Columcount = 0; Columcount < Columnlist.Count; Columcount++)
                {
                    allColumn = allColumn + Columnlist[Columcount].ToString() + ",";
                }
            }
            allColumn = allColumn.Trim(',') + " ";
            // label2 names the table being copied. Refresh repaints now because this handler holds
            // the UI thread, and the form would otherwise not redraw until it returns.
            label2.Text = tablename;
            this.Refresh();
            // Both the table and its history counterpart are emptied, but only the main table is
            // refilled, so the history table stays empty after the copy.
            strsql = "truncate table " + tablename + " ;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            strsql = "truncate table " + tablename + "history ;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            // INSERT ... SELECT uses the same column list on both sides, so values are matched by
            // column name, not by table position.
            strsql = "insert into  " + tablename + "(" + allColumn + ") ( select " + allColumn + " from jalnoto." + tablename + " )";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);

            allColumn = " ";
            Columnlist.Clear();
            tablename = "invoice";
            strsql = "show columns from jalnoto." + tablename;
            MydbcJalnoto.GetStructionInfo(MydbcJalnoto.Mysqlconn, strsql, Columnlist);
            if (Columnlist.Count > 0)
            {
                for (int Columcount = 0; Columcount < Columnlist.Count; Columcount++)
                {
                    allColumn = allColumn + Columnlist[Columcount].ToString() + ",";
                }
            }
            allColumn = allColumn.Trim(',') + " ";
            label2.Text = tablename;
            this.Refresh();
            strsql = "truncate table " + tablename + " ;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            strsql = "truncate table " + tablename + "history ;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            strsql = "insert into  " + tablename + "(" + allColumn + ") ( select " + allColumn + " from jalnoto." + tablename + " )";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            // Sets optag to 1 on every copied invoice whose invoiceid is above -1. Writing paytime
            // to itself names it in the SET list, so MySQL keeps the copied value even if the
            // column is defined to change on update.
            strsql = "update invoice set optag =1,paytime=paytime where invoiceid > -1;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);


            allColumn = " ";
            Columnlist.Clear();
            tablename = "specialdetails";

            strsql = "show columns from jalnoto." + tablename;
            MydbcJalnoto.GetStructionInfo(MydbcJalnoto.Mysqlconn, strsql, Columnlist);
            if (Columnlist.Count > 0)
            {
                for (int Columcount = 0; Columcount < Columnlist.Count; Columcount++)
                {
                    allColumn = allColumn + Columnlist[Columcount].ToString() + ",";
                }
            }
            allColumn = allColumn.Trim(',') + " ";
            label2.Text = tablename;
            this.Refresh();
            strsql = "truncate table " + tablename + " ;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            strsql = "truncate table " + tablename + "history ;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            strsql = "insert into  " + tablename + "(" + allColumn + ") ( select " + allColumn + " from jalnoto." + tablename + " )";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);


            allColumn = " ";
            Columnlist.Clear();
            tablename = "orders";

            strsql = "show columns from jalnoto." + tablename;
            MydbcJalnoto.GetStructionInfo(MydbcJalnoto.Mysqlconn, strsql, Columnlist);
            if (Columnlist.Count > 0)
            {
                for (int Columcount = 0; Columcount < Columnlist.Count; Columcount++)
                {
                    allColumn = allColumn + Columnlist[Columcount].ToString() + ",";
                }
            }
            // These names are cut out of the orders column list. The order of the calls matters
            // because Replace works on substrings: unioned4ticketid, is removed before ticketid,
            // so the ticketid, replacement cannot leave a fragment unioned4 behind.
            allColumn = allColumn.Replace("isunionedticket,", "");
            allColumn = allColumn.Replace("unioned4ticketid,", "");
            allColumn = allColumn.Replace("ticketid,", "");
            allColumn = allColumn.Replace("FristTime,", "");

            allColumn = allColumn.Trim(',') + " ";
            label2.Text = tablename;
            this.Refresh();
            strsql = "truncate table " + tablename + " ;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            strsql = "truncate table " + tablename + "history ;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            // The orders copy writes into jalnotodb.orders with a fixed column list that must
            // exist in both tables. Rows are inserted in orderid order.
            strsql = "Insert into jalnotodb.orders (OrderID,TimStamp,WaiterID,Orderdate,OrderType,CustomerID,PayStatus,Tables,";
            strsql += "Subtotal,Tax,dcharge,taxable,numPerson,todaysID,finished,paidamount,discount,tipRateBeforePay,CustName,Printed,OrderIsVoid,IsPrintChecked, gratuity,couponTotal, couponCodes)";
            strsql += "(select OrderID,TimStamp,WaiterID,Orderdate,OrderType,CustomerID,PayStatus,Tables,Subtotal,Tax,dcharge,taxable,numPerson,todaysID,finished,paidamount,";
            strsql += "discount,tipRateBeforePay,  CustName,Printed,OrderIsVoid,IsPrintChecked,gratuity,couponTotal, couponCodes  from jalnoto.orders order by  orderid)";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);


            allColumn = " ";
            Columnlist.Clear();
            tablename = "orderdetails";
            strsql = "show columns from jalnoto." + tablename;
            MydbcJalnoto.GetStructionInfo(MydbcJalnoto.Mysqlconn, strsql, Columnlist);
            if (Columnlist.Count > 0)
            {
                for (int Columcount = 0; Columcount < Columnlist.Count; Columcount++)
                {
                    allColumn = allColumn + Columnlist[Columcount].ToString() + ",";
                }
            }
            // These two names are dropped from both the insert list and the select list, so
            // neither column is copied for orderdetails.
            allColumn = allColumn.Replace("viewbuffetorderid,", "");
            allColumn = allColumn.Replace("freeTag,", "");


            allColumn = allColumn.Trim(',') + " ";
            label2.Text = tablename;
            this.Refresh();
            strsql = "truncate table " + tablename + " ;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            strsql = "truncate table " + tablename + "history ;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            strsql = "insert into  " + tablename + "(" + allColumn + ") ( select " + allColumn + " from jalnoto." + tablename + " )";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);

            // Column type changes on the target's tablesections and submenu. They run before the
            // generic loop, which may refill those tables.
            strsql = "ALTER TABLE `jalnotodb`.`tablesections` MODIFY COLUMN `autolock` TINYINT(1) DEFAULT NULL;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            strsql = "ALTER TABLE `jalnotodb`.`submenu` MODIFY COLUMN `AutoDish` TINYINT(1) DEFAULT NULL;";
            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
            allColumn = "";

            // Generic copy. A source table qualifies if its name has none of temp, test, view, an
            // underscore, a space or a hyphen; is not tablesettinglog, t, or one of the order
            // tables handled above or their history tables; and also appears in the target's table
            // list.
            for (int tblcount = 0; tblcount < tablelistJalnoto.Count; tblcount++)
            {
                tablename = tablelistJalnoto[tblcount].ToString();
                if (tablename.IndexOf("temp") == -1 && tablename.IndexOf("test") == -1 && tablename.IndexOf("view") == -1 && tablename.IndexOf("_") == -1 && tablename.IndexOf(" ") == -1 && tablename.IndexOf("-") == -1)
                {


                    if (tablename != "tablesettinglog" && tablename != "t" && tablename != "orders" && tablename != "ordershistory" && tablename != "invoice"
                        && tablename != "invoicehistory" && tablename != "credittransinfomps" && tablename != "credittransinfompshistory" && tablename != "orderdetails"
                        && tablename != "orderdetailshistory" && tablename != "specialdetails" && tablename != "specialdetailshistory" && tablename != "suborders"
                        && tablename != "subordershistory")
                    {

                        // IndexOf needs an entry in the target list equal to this name; tables
                        // that exist only in jalnoto are skipped without a message.
                        if (tablelistCommon.IndexOf(tablename) != -1)
                        {
                            allColumn = " ";
                            Columnlist.Clear();
                            strsql = "show columns from jalnoto." + tablename;
                            MydbcJalnoto.GetStructionInfo(MydbcJalnoto.Mysqlconn, strsql, Columnlist);
                            if (Columnlist.Count > 0)
                            {
                                for (int Columcount = 0; Columcount < Columnlist.Count; Columcount++)
                                {
                                    allColumn = allColumn + Columnlist[Columcount].ToString() + ",";
                                }
                            }

                            allColumn = allColumn.Trim(',') + " ";
                            label2.Text = tablename;
                            this.Refresh();
                            // Unlike the order tables above, no history table is truncated here.
                            strsql = "truncate table " + tablename + " ;";
                            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
                            strsql = "insert into  " + tablename + "(" + allColumn + ") ( select  " + allColumn + "  from jalnoto." + tablename + " )";

                            // For customer, rows with customerid 0 or below are left out of the
                            // copy.
                            if (tablename == "customer")
                                strsql = "insert into  " + tablename + "(" + allColumn + ") ( select  " + allColumn + "  from jalnoto." + tablename + " where customerid >0 )";

                            MydbcCommon.UpdateDB(MydbcCommon.Mysqlconn, strsql, null);
                        }
                    }

                }
            }

            label2.Visible = false;
            // Both connections are closed only after every table has been handled.
            MydbcJalnoto.Mysqlconn.Close();
            MydbcJalnoto = null;
            MydbcCommon.Mysqlconn.Close();
            MydbcCommon = null;
            MessageBox.Show("转抽完成!\r\n\r\n再次提醒! \r\n\r\n请检查 旧POS 中的 设置文件 Setting.xml 中 加料 ID 顺序，新POS中必须设置相同的顺序。");
        }

        /// <summary>
        /// Lets the user pick a .sql file and passes it to TurnMenu. Cancelling the dialog shows
        /// the read-failure message instead of returning quietly.
        /// </summary>
        private void btTurnMenu_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.DefaultExt = "TXT";
            OpenFileDialog1.Filter = "*文本文件(*.sql)|*.sql";

            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)///选择成功
            {

                if (!TurnMenu(OpenFileDialog1.FileName))
                    MessageBox.Show("文件无效.");
            }
            else
            {
                MessageBox.Show("读 菜单 文件失败");
            }
        }

        /// <summary>
        /// Reads the whole file as UTF-8 and replaces every jalnoto and Jalnoto with jalnotodb. The
        /// result is written through CNN.WriteFile2 under the name NewMenu followed by the current
        /// time as yyyyMMddHHmmss, with sql passed as the extension. On any exception it shows its
        /// own message and returns false, and the caller then shows a second message.
        /// </summary>
        private Boolean TurnMenu(string strPath)
        {
            StringBuilder sbNewFileName = new StringBuilder();
            sbNewFileName.AppendFormat("NewMenu{0}", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
            string newFileName = sbNewFileName.ToString();
            FileStream fs;
            StreamReader objReader;
            string sLine;

            try
            {
                fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                objReader = new StreamReader(fs, System.Text.Encoding.UTF8);

                //处理转换数据
                sLine = objReader.ReadToEnd();
                objReader.Close();
                fs.Close();
                // Replace is case-sensitive, which is why the lower-case and capitalised spellings
                // are handled separately; other casings are left unchanged.
                CNN.WriteFile2(newFileName, sLine.Replace("jalnoto", "jalnotodb").Replace("Jalnoto", "jalnotodb"), "sql");
                MessageBox.Show("菜单文件转换完成，新菜单文件:" + newFileName);
                return true;
            }
            catch
            {
                MessageBox.Show("不能读取指定文件");
                return false;

            }
        }

        /// <summary>
        /// Switches the MySQL bin folder shown in textBox3 between two install paths. textBox3 is
        /// later used as the folder the mysql client runs from during the customer import.
        /// </summary>
        private void cb64_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cb64.Checked)
            {
                textBox3.Text = "C:\\Program Files\\MySQL\\MySQL Server 5.5\\bin";
            }
            else
            {
                textBox3.Text = "C:\\Program Files\\MySQL\\MySQL Server 5.1\\bin";
            }
        }

        /// <summary>
        /// Takes the first running mysqld process, reads its image file name into a 255-character
        /// buffer through GetProcessImageFileName, and shows the result in textBox3 and in a
        /// message box. Nothing happens when no mysqld process is running.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        { 

            Process[] processes = Process.GetProcessesByName("mysqld");
            if (processes.Length > 0)
            { 
                StringBuilder path = new StringBuilder(255);
                IntPtr handle = processes[0].Handle;                
                GetProcessImageFileName(handle, path, 255);
                textBox3.Text = path.ToString();
                MessageBox.Show(path.ToString());
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example,
        /// it's becomes it''s. A DBNull field gives an empty string, so a NULL column is written as
        /// ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Merges newer rows from Config2.db in the working folder into the base SQLite config
        /// (CNN.DBConfig). Language rows and config rows whose id is above the base's current
        /// maximum are inserted with their own ids, and duplicate language texts are then deleted.
        /// The button is disabled while this runs; at the end the config is reloaded and shown
        /// again.
        /// </summary>
        private void btConfigUp_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists("Config2.db"))
            {
                MessageBox.Show("需要对比的文件 Config2.db 不存在");
                return;
            }
            btConfigUp.Enabled = false;
            this.Refresh();

            DbClass  MydbSqliteBase = new DbClass(CNN.DBConfig);
            DbClass MydbSqliteNew = new DbClass("Config2.db");
            //语音包
            int maxid = 0;
            string strsql = "select max(id) as maxid from languages ";
            // maxid receives the highest id in the base languages table, and rows in Config2.db
            // above it count as new. For example, a base maximum of 120 means ids 121 and up are
            // copied.
            MydbSqliteBase.readfill(MydbSqliteBase.Sqliteconn, ref maxid, strsql);
            DataTable tbToUp = new DataTable();
            strsql = "select * from languages where id >" + maxid;
            MydbSqliteNew.TableFill(MydbSqliteNew.Sqliteconn, strsql, ref tbToUp);
            for (int i = 0; i < tbToUp.Rows.Count; i++)
            {
                // id goes in unquoted and must be numeric; the three text columns pass through
                // SqlText.
                strsql = "insert into languages (id,BaseTxt,EnTxT,CnTxt) VALUES(" + tbToUp.Rows[i]["id"] + ",'"
                    + SqlText(tbToUp.Rows[i]["BaseTxt"]) + "','" + SqlText(tbToUp.Rows[i]["EnTxT"]) + "','" + SqlText(tbToUp.Rows[i]["CnTxT"]) + "')";
                MydbSqliteBase.InsertDB(MydbSqliteBase.Sqliteconn, strsql, null);
            }
            // Removes duplicates. Sorting by BaseTxt puts equal texts next to each other, and each
            // row that equals the last kept text is deleted. For example, three rows with the same
            // BaseTxt keep whichever SQLite returns first among them and delete the other two.
            // Rows with id 0 or below are not checked.
            strsql = "select * from   languages  where id >0 order by BaseTxt";
            MydbSqliteBase.TableFill(MydbSqliteBase.Sqliteconn, strsql, ref tbToUp);
            if (tbToUp.Rows.Count > 0)
            {
                string temp = tbToUp.Rows[0]["BaseTxt"].ToString();
                for (int i = 1; i < tbToUp.Rows.Count; i++)
                {
                    if (temp == tbToUp.Rows[i]["BaseTxt"].ToString())
                    {
                        strsql = "delete from languages where id =" + tbToUp.Rows[i]["id"].ToString();
                        MydbSqliteBase.UpdateDB(MydbSqliteBase.Sqliteconn, strsql, null);
                    }
                    else
                    {
                        temp = tbToUp.Rows[i]["BaseTxt"].ToString();
                    }
                }
            }
            //key
            strsql = "select max(id) as maxid from config ";
            // The same rule as for languages: only config rows with ids above the base maximum are
            // added. Existing keys are neither compared nor updated.
            MydbSqliteBase.readfill(MydbSqliteBase.Sqliteconn, ref maxid, strsql);
            tbToUp = new DataTable();
            strsql = "select * from config where id >" + maxid;
            MydbSqliteNew.TableFill(MydbSqliteNew.Sqliteconn, strsql, ref tbToUp);
            for (int i = 0; i < tbToUp.Rows.Count; i++)
            {
                // id, configtype, manage and isbool are written unquoted, so they must hold
                // numbers; the text fields pass through SqlText.
                strsql = "insert into config (id,configkey,configvalue,configtype,manage,chinese,english,description,isbool) VALUES("
                    + tbToUp.Rows[i]["id"] + ",'"
                    + SqlText(tbToUp.Rows[i]["configkey"]) + "','" + SqlText(tbToUp.Rows[i]["configvalue"]) + "'," 
                    + tbToUp.Rows[i]["configtype"] + "," +  tbToUp.Rows[i]["manage"] + ",'"
                    + SqlText(tbToUp.Rows[i]["chinese"]) + "','" + SqlText(tbToUp.Rows[i]["english"]) + "','"
                    + SqlText(tbToUp.Rows[i]["description"]) + "'," + tbToUp.Rows[i]["isbool"] + ")";
                MydbSqliteBase.InsertDB(MydbSqliteBase.Sqliteconn, strsql, null);
            }
            MydbSqliteBase.Sqliteconn.Close();
            MydbSqliteBase = null;
            MydbSqliteNew.Sqliteconn.Close();
            MydbSqliteNew = null;
            btConfigUp.Enabled = true;
            // The reload comes after the merge and after both connections are closed, so the
            // refreshed display includes the new keys.
            CNN.loadConfig();
            showConfig(configtype);
            MessageBox.Show("对比语言包与更新Key完成");

        }
 
        /// <summary>
        /// Builds a MySQL dump of the customer table from every file in a chosen folder. After
        /// confirmation, it empties customernotes and loads the dump with the mysql command-line
        /// client. ImportFile writes the rows; it takes the running record count and returns the
        /// new total. The dump is a temporary file in the root of the drive that holds the
        /// executable.
        /// </summary>
        private void btReadPhoneNum_Click(object sender, EventArgs e)
        {
            DbClass MyDb = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
            string strsql = "select * from customer";
            // DtCustInfo is filled from customer and then cleared at once, which leaves it with
            // the customer table's columns and no rows.
            MyDb.TableFill(MyDb.Mysqlconn, strsql,  ref DtCustInfo);
            DtCustInfo.Clear();
            string SelectPath = "";
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.ShowNewFolderButton = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                SelectPath = dialog.SelectedPath;

                String[] fileList = null;
                if (SelectPath != "")
                {
                    fileList = Directory.GetFiles(SelectPath);
                }
                int readChgCount = 0;

                if (fileList.Length > 0)
                {
                    label2.Visible = true;
                    label2.Text = "正在生成数据...";
                    this.Refresh();

                    String exeDrive = "";
                    string filename = "";
                    // The first two characters of the executable path, such as C:, give the drive.
                    // The dump goes to that drive's root, named yyyyMMddHHmmss.tmp.
                    exeDrive = System.Windows.Forms.Application.ExecutablePath.Substring(0, 2);

                    filename = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    FileInfo sFileInfo = new FileInfo(exeDrive + "\\" + filename + ".tmp");
                    FileStream sFileStream;
                    // Create makes a new file; Truncate empties an existing file that has the same
                    // timestamped name.
                    if (!sFileInfo.Exists)
                        sFileStream = new FileStream(sFileInfo.ToString(), FileMode.Create);
                    else
                        sFileStream = new FileStream(sFileInfo.ToString(), FileMode.Truncate);

                    // The file is written as ASCII, so any character outside ASCII is stored as
                    // '?'.
                    StreamWriter myWriter = new StreamWriter(sFileStream,System.Text.Encoding.ASCII);
                    WriteStart(myWriter);                    
                    myWriter.WriteLine("--");
                    myWriter.WriteLine("-- Table structure for table `customer`");
                    myWriter.WriteLine("--");
                    // The dump drops and recreates customer, so loading it replaces the whole
                    // customer table rather than adding rows to it.
                    myWriter.WriteLine("DROP TABLE IF EXISTS `customer`;");
                    myWriter.WriteLine("/*!40101 SET @saved_cs_client     = @@character_set_client */;");
                    myWriter.WriteLine("/*!40101 SET character_set_client = utf8 */;");
                    myWriter.WriteLine("CREATE TABLE `customer` (");
                    myWriter.WriteLine("`CustomerID` int(10) NOT NULL AUTO_INCREMENT,");
                    myWriter.WriteLine("`Name` varchar(50) CHARACTER SET utf8 DEFAULT NULL,");
                    myWriter.WriteLine("`Street` varchar(50) CHARACTER SET utf8 DEFAULT NULL,");
                    myWriter.WriteLine("`City` varchar(50) CHARACTER SET utf8 DEFAULT NULL,");
                    myWriter.WriteLine("`State` varchar(50) DEFAULT NULL,");
                    myWriter.WriteLine("`phone1` varchar(50) DEFAULT NULL,");
                    myWriter.WriteLine("`zip` varchar(50) DEFAULT NULL,");
                    myWriter.WriteLine("`comments` varchar(50) CHARACTER SET utf8 DEFAULT NULL,");
                    myWriter.WriteLine("`currnumber` varchar(100) DEFAULT NULL,");
                    myWriter.WriteLine("`comments2` varchar(50) CHARACTER SET utf8 DEFAULT NULL,");
                    myWriter.WriteLine("`type` varchar(45) NOT NULL DEFAULT 'Z',");
                    myWriter.WriteLine("`notesID` varchar(10) DEFAULT NULL,");
                    myWriter.WriteLine("PRIMARY KEY (`CustomerID`),");
                    myWriter.WriteLine("KEY `CustomerID` (`CustomerID`),");
                    myWriter.WriteLine("KEY `currnumber` (`currnumber`),");
                    myWriter.WriteLine("KEY `type` (`type`),");
                    myWriter.WriteLine("KEY `phone1` (`phone1`)");
                    myWriter.WriteLine(") ENGINE=InnoDB DEFAULT CHARSET=latin1;"); 

                    myWriter.WriteLine("/*!40101 SET character_set_client = @saved_cs_client */;");
                    myWriter.WriteLine("");
                    myWriter.WriteLine("--");
                    myWriter.WriteLine("-- Dumping data for table `customer`");
                    myWriter.WriteLine("--");
                    myWriter.WriteLine("");
                    // Rows from ImportFile go between this lock and DISABLE KEYS and the ENABLE
                    // KEYS and UNLOCK written after the loop.
                    myWriter.WriteLine("LOCK TABLES `customer` WRITE;");
                    myWriter.WriteLine("/*!40000 ALTER TABLE `customer` DISABLE KEYS */;");
                    myWriter.Flush();


                    // Files are read in the order Directory.GetFiles returns them, and every file
                    // in the folder is passed to ImportFile whatever its extension.
                    for (int i = 0; i < fileList.Length; i++)
                    {
                        readChgCount = ImportFile(fileList[i], readChgCount, myWriter);
                    }
                    myWriter.WriteLine("/*!40000 ALTER TABLE `customer` ENABLE KEYS */;");
                    myWriter.WriteLine("UNLOCK TABLES;");
                    myWriter.Flush();

                    WriteEnd(myWriter);
                    myWriter.Close();

                    label2.Text = "共有 " + readChgCount.ToString() + " 个记录。";
                    this.Refresh();

                    // Confirmation comes only after the dump is built. Cancelling deletes the
                    // temporary file and closes the connection without changing the database.
                    if (MessageBox.Show("导入电话地址数据，将会清除现数据库中的电话地址表的数据，是否继续？", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        if (File.Exists(exeDrive + "\\" + filename + ".tmp"))
                            File.Delete(exeDrive + "\\" + filename + ".tmp");
                        MyDb.Mysqlconn.Close();
                        return;
                    }

                    // customernotes is emptied through the open connection before the dump is
                    // loaded.
                    strsql = "truncate table customernotes ;";
                    MyDb.UpdateDB(MyDb.Mysqlconn, strsql, null);

                    label2.Text = "共 " + readChgCount.ToString() + " 个记录,\r\n正在导入数据库...";
                    this.Refresh();

                    Process[] processes = Process.GetProcessesByName("mysqld");
                    setpath(processes);
                    // If textBox3 is empty at this point, the dump is not loaded, but the
                    // temporary file is still deleted and the completion message still appears.
                    if (textBox3.Text.Trim() != "")
                    {
                        StringBuilder sbCmd = new StringBuilder();

                        // Runs mysql with the dump redirected to its standard input, against port
                        // 3306 on CNN.ServerName with utf8 as the client character set. sPath, the
                        // bin folder taken from textBox3, is the folder passed to CNN.StartCmd.
                        sbCmd.AppendFormat("mysql --host=" + CNN.ServerName + " --default-character-set=utf8 --port=3306 --user=" + CNN.UserName + " --password=" + CNN.UserPass + " " + CNN.DBname + "<\"{0}\"",
                           exeDrive + "\\" + filename + ".tmp");
                        string strCmd = sbCmd.ToString();
                        string sPath = textBox3.Text.Trim() + "\\";
                        CNN.StartCmd(sPath, strCmd);
                    }
                    // The temporary file is removed once StartCmd returns.
                    if (File.Exists(exeDrive + "\\" + filename + ".tmp"))
                        File.Delete(exeDrive + "\\" + filename + ".tmp");

                }
                label2.Visible = false;
                
                // Reports the number of files read and the total record count returned by the last
                // ImportFile call.
                MessageBox.Show("完成.共导入 " + fileList.Length.ToString() + " 个文件,共 " + readChgCount.ToString() + "个记录。");

            }
            MyDb.Mysqlconn.Close();
            MyDb = null;
        }

         
        private void WriteStart(StreamWriter mywriter)
        {
            mywriter.WriteLine("-- MySQL dump 10.13  Distrib 5.5.17, for Win32 (x86)");
            mywriter.WriteLine("--");
            mywriter.WriteLine("-- Host: Localhost    Database: JalnotoDB");
            mywriter.WriteLine("-- ------------------------------------------------------");
            mywriter.WriteLine("-- Server version\t5.5.17");
            mywriter.WriteLine("");
            mywriter.WriteLine("/*!40101 SET @OLD_CHARACTER_SET_CLIENT=@@CHARACTER_SET_CLIENT */;");
            mywriter.WriteLine("/*!40101 SET @OLD_CHARACTER_SET_RESULTS=@@CHARACTER_SET_RESULTS */;");
            mywriter.WriteLine("/*!40101 SET @OLD_COLLATION_CONNECTION=@@COLLATION_CONNECTION */;");
            mywriter.WriteLine("/*!40101 SET NAMES utf8 */;");
            mywriter.WriteLine("/*!40103 SET @OLD_TIME_ZONE=@@TIME_ZONE */;");
            mywriter.WriteLine("/*!40103 SET TIME_ZONE='+00:00' */;");
            mywriter.WriteLine("/*!40014 SET @OLD_UNIQUE_CHECKS=@@UNIQUE_CHECKS, UNIQUE_CHECKS=0 */;");
            mywriter.WriteLine("/*!40014 SET @OLD_FOREIGN_KEY_CHECKS=@@FOREIGN_KEY_CHECKS, FOREIGN_KEY_CHECKS=0 */;");
            mywriter.WriteLine("/*!40101 SET @OLD_SQL_MODE=@@SQL_MODE, SQL_MODE='NO_AUTO_VALUE_ON_ZERO' */;");
            mywriter.WriteLine("/*!40111 SET @OLD_SQL_NOTES=@@SQL_NOTES, SQL_NOTES=0 */;");
            mywriter.WriteLine("");
            mywriter.WriteLine("--;");
            mywriter.WriteLine("-- Current Database: `JalnotoDB`");
            mywriter.WriteLine("--");
            mywriter.WriteLine("");
            mywriter.WriteLine("CREATE DATABASE /*!32312 IF NOT EXISTS*/ `jalnotodb` /*!40100 DEFAULT CHARACTER SET utf8 */;");
            mywriter.WriteLine("");
            mywriter.WriteLine("USE `JalnotoDB`;");
            mywriter.WriteLine("");
            mywriter.Flush();
        }
        private void WriteEnd(StreamWriter mywriter)
        {

            mywriter.WriteLine("/*!40103 SET TIME_ZONE=@OLD_TIME_ZONE */;");
            mywriter.WriteLine("/*!40101 SET SQL_MODE=@OLD_SQL_MODE */;");
            mywriter.WriteLine("/*!40014 SET FOREIGN_KEY_CHECKS=@OLD_FOREIGN_KEY_CHECKS */;");
            mywriter.WriteLine("/*!40014 SET UNIQUE_CHECKS=@OLD_UNIQUE_CHECKS */;");
            mywriter.WriteLine("/*!40101 SET CHARACTER_SET_CLIENT=@OLD_CHARACTER_SET_CLIENT */;");
            mywriter.WriteLine("/*!40101 SET CHARACTER_SET_RESULTS=@OLD_CHARACTER_SET_RESULTS */;");
            mywriter.WriteLine("/*!40101 SET COLLATION_CONNECTION=@OLD_COLLATION_CONNECTION */;");
            mywriter.WriteLine("/*!40111 SET SQL_NOTES=@OLD_SQL_NOTES */;");
            mywriter.WriteLine("");
            mywriter.WriteLine("-- Dump completed on " + System.DateTime.Now.ToString());
            mywriter.Flush();
        }



    }
}
