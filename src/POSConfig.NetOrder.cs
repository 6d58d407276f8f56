/*
 * Pushes the local menu and settings to an online ordering server. netOrderMenuUpdate_Click first
 * fetches the restaurant info registered under the NetOrderDb key. It stops with message boxes
 * unless name, phone and address match CNN's local values and the status is 1. It then uploads
 * tables one request at a time through PostUrl: ten read from MySQL by toJson, filtered zipmap and
 * employee rows, three read from the SQLite config database by toJsonLite, and finally the config
 * table, each as an object with a "<table>_f" field list and a "<table>" row list.
 * ConfigdbItem_Click compares five tables of the local SQLite config against a chosen .db file
 * through compConfig and compDataTable and shows the differences.
 */
using System;
using System.Data;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace POSConfig
{
    public partial class POSConfig : Form
    {
        /// <summary>
        /// Runs entirely on the UI thread, so each step sets label4 and calls Refresh to repaint
        /// before the blocking network or database work that follows.
        /// </summary>
        private void netOrderMenuUpdate_Click(object sender, EventArgs e)
        {
            // With no NetOrderDb setting the handler does nothing; a NetOrderLink setting, when
            // present, overrides CNN.NetOrderLink for this and later calls.
            if (CNN.config("NetOrderDb").Length == 0) return;
            if( CNN.config("NetOrderLink").Length != 0 ) CNN.NetOrderLink = CNN.config("NetOrderLink");

            label4.Text = "Check NetOrder Information.";
            label4.Visible = true;
            this.Refresh();

            string url = CNN.NetOrderLink + "/netorder/manage/get_info.php?db=" + CNN.config("NetOrderDb").Trim();
            Uri u = new Uri(url);

            NewWebClient wc = new NewWebClient(60000);
            // Blocks for up to 60 seconds; a network failure or timeout makes DownloadString throw
            // a WebException, which propagates out of the handler.
            string strinfo = wc.DownloadString(u).Trim();
            // Replies of four characters or fewer are reported as an invalid setting; longer ones
            // must look like a JSON object.
            if (strinfo.Length > 4)
            {
                // A shape check only: the text must start with {" and end with "}, as when the
                // object's last value is a string; anything else is shown as an error.
                if (strinfo.Substring(0, 2) == "{\"" && strinfo.Substring(strinfo.Length - 2, 2) == "\"}")
                {
                    JObject jsoninfo;
                    string onlinename;
                    string onlinetel;
                    string onlineaddress;
                    string onlinestatus;

                    jsoninfo = (JObject)JsonConvert.DeserializeObject(strinfo);
                    // Each of the four fields is passed through CNN.UnBase64String before
                    // comparison; a missing key makes the indexer return null and ToString throw.
                    onlinename = CNN.UnBase64String(jsoninfo["name"].ToString().Trim());
                    onlinetel = CNN.UnBase64String(jsoninfo["tel"].ToString().Trim());
                    onlineaddress = CNN.UnBase64String(jsoninfo["address"].ToString().Trim());
                    onlinestatus = CNN.UnBase64String(jsoninfo["status"].ToString().Trim());

                    // Runs before CNN.resname, CNN.telinfo and CNN.address are read in the
                    // comparison below.
                    CNN.getresinfo();
                    // All four must match, with the online values trimmed, for the upload to go
                    // on; the status must be exactly "1".
                    if (onlinename.Trim() == CNN.resname && onlinetel.Trim() == CNN.telinfo  && onlineaddress.Trim() == CNN.address && onlinestatus.Trim() == "1")
                    {
                        label4.Text = "Update Menu and Config to NetOrder .";
                        label4.Visible = true;
                        this.Refresh();
                    }
                    else
                    {
                        // Each mismatching field gets its own message box, so up to four appear
                        // before the handler returns without uploading.
                        if (onlinename.Trim() != CNN.resname) MessageBox.Show("Net Order Restaurant Name Invalid:" + onlinename);
                        if (onlinetel.Trim() != CNN.telinfo ) MessageBox.Show("Net Order Restaurant Tel Invalid:" + onlinetel);
                        if (onlineaddress.Trim() != CNN.address ) MessageBox.Show("Net Order Restaurant Address Invalid:" + onlineaddress);
                        if (onlinestatus.Trim() != "1") MessageBox.Show("Net Order Restaurant Status Invalid:" + onlinestatus);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Check Net Info Error : " + strinfo);
                    return;
                }
            }
            else
            {
                MessageBox.Show("Net Order Setting Invalid:" + strinfo);
                return;
            }

            string strurl = "";
            string[] tbinfo;
            
            // Send MenuItem
            tbinfo = new string[]{ "menucatagory","submenu","special","spcat","sections","tablesections","tablesetting"
                                          ,"description","comboinfo","quickspecial" };
            string strjson = "";
            string rstring = "";
            // Tables in this list are read from MySQL by toJson and sent in array order, one
            // request each; the tb query parameter names the target table.
            for (int n = 0; n < tbinfo.Length; n++)
            {
                label4.Text = "Update " + tbinfo[n] + " to NetOrder Now.";
                label4.Visible = true;
                this.Refresh();

                strurl = CNN.NetOrderLink + "/netorder/manage/set_menu.php?db=" + CNN.config("NetOrderDb").Trim() + "&tb=" + tbinfo[n];
                strjson = toJson(tbinfo[n]);

                this.Refresh();
                // PostUrl's reply is only displayed in label4; the loop moves on to the next table
                // whatever it says.
                rstring = PostUrl(strurl, strjson);
                label4.Text = "Update " + rstring + " to NetOrder OK.";
                label4.Visible = true;
            }
            
            // Send zipmap
            DataTable rtable = new DataTable();
            // One connection serves both filtered queries; the finally block closes and disposes
            // it even if a query or upload throws.
            DbClass my = new DbClass(CNN.ServerName, "jalnoto", CNN.UserPass, CNN.DBname, CNN.ServerCode);

            string cmd = "";
            string jsondata = "";

            try
            {
                // Only zipmap rows with a charge above zero are sent, and the zipmap upload is
                // skipped when there are none.
                cmd = "select * from zipmap where charge>0";
                my.TableFill(my.Mysqlconn, cmd, ref rtable);
                if (rtable.Rows.Count > 0)
                {
                    label4.Text = "Update zipmap to NetOrder Now.";
                    label4.Visible = true;
                    this.Refresh();

                    jsondata = "{";
                    // Same two-key payload that toJson builds, written out here because the query
                    // carries a filter.
                    jsondata += "\"zipmap_f\":" + DtField2Json(rtable);  jsondata += ",";
                    jsondata += "\"zipmap\":" + DataTableToJson(rtable);  
                    jsondata += "}";

                    strurl = CNN.NetOrderLink + "/netorder/manage/set_menu.php?db=" + CNN.config("NetOrderDb").Trim() + "&tb=zipmap";            
                    rstring = PostUrl(strurl, jsondata);
                    label4.Text = "Update " + rstring + " to NetOrder OK.";
                    label4.Visible = true;
                }

                // Send employee
                cmd = "select * from employee   where isnull(EndDate)";
                // The query above selects employees whose EndDate is NULL, reusing rtable and the
                // same connection.
                my.TableFill(my.Mysqlconn, cmd, ref rtable);
                if (rtable.Rows.Count > 0)
                {
                    label4.Text = "Update employee to NetOrder Now.";
                    label4.Visible = true;
                    this.Refresh();

                    jsondata = "{";
                    jsondata += "\"employee_f\":" + DtField2Json(rtable);  jsondata += ",";
                    jsondata += "\"employee\":" + DataTableToJson(rtable);  
                    jsondata += "}";

                    strurl = CNN.NetOrderLink + "/netorder/manage/set_menu.php?db=" + CNN.config("NetOrderDb").Trim()+"&tb=employee";            
                    rstring = PostUrl(strurl, jsondata);
                    label4.Text = "Update " + rstring + " to NetOrder OK.";
                    label4.Visible = true;
                }

                my.TableFill(my.Mysqlconn, cmd, ref rtable);
            }
            finally
            {
                my.Mysqlconn.Close();
                my.Mysqlconn.Dispose();
            }
            my = null;

            // These three tables come from the SQLite database at CNN.DBConfig rather than MySQL,
            // so they go through toJsonLite.
            tbinfo = new string[]{ "ordertype","specialmethod" ,"languages" };
            strjson = "";
            rstring = "";
            for (int n = 0; n < tbinfo.Length; n++)
            {
                label4.Text = "Update " + tbinfo[n] + " to NetOrder Now.";
                label4.Visible = true;
                this.Refresh();

                strurl = CNN.NetOrderLink + "/netorder/manage/set_menu.php?db=" + CNN.config("NetOrderDb").Trim() + "&tb=" + tbinfo[n];
                strjson = toJsonLite(tbinfo[n]);
                
                this.Refresh();
                rstring = PostUrl(strurl, strjson);
                label4.Text = "Update " + rstring + " to NetOrder OK.";
                label4.Visible = true;
            }

            label4.Text = "Update config to NetOrder Now.";
            label4.Visible = true;
            this.Refresh();

            // The config table is sent last and separately because two of its description texts
            // are rewritten before it is read.
            DbClass my2 = new DbClass(CNN.DBConfig);

            try
            {
                jsondata = "{";

                // Both updates change the local SQLite rows permanently, setting the Language and
                // ComPort descriptions to fixed Chinese text before the upload.
                cmd = "update config set description ='默認畫面語言 0English 1中文' where configkey='Language'";
                my2.UpdateDB(my2.Sqliteconn, cmd, null);
                cmd = "update config set description ='CallID端口' where configkey='ComPort'";
                my2.UpdateDB(my2.Sqliteconn, cmd, null);
                // Lists the columns explicitly and renames description to chinese, so the server
                // receives that column under the name chinese.
                cmd = "select id,configkey,configvalue,configtype,manage,english,description as chinese,isbool from config";
                my2.TableFill(my2.Sqliteconn, cmd, ref rtable);

                jsondata += "\"config_f\":" + DtField2Json(rtable); jsondata += ",";
                jsondata += "\"config\":" + DataTableToJson(rtable);
                jsondata += "}";

                strurl = CNN.NetOrderLink + "/netorder/manage/set_menu.php?db=" + CNN.config("NetOrderDb").Trim() + "&tb=config";
                rstring = PostUrl(strurl, jsondata);
                label4.Text = "Update config to NetOrder OK.";
                label4.Visible = true;
            }
            finally
            {
                // Closes the SQLite connection even if the read or upload throws.
                my2.Sqliteconn.Close();
            }
            my2 = null;

            // Set without Refresh, so it shows once the handler returns and the form next
            // repaints.
            label4.Text = "Update finish.";
        }

        /// <summary>
        /// Reads every row of tbName from MySQL and returns an object with a tbName_f field list
        /// and a tbName row list; tbName is concatenated into the SQL, so it must be a plain table
        /// name like those in the upload lists.
        /// </summary>
        private string toJson(string tbName)
        {
            DataTable rtable = new DataTable();
            // A new connection is opened for each table and closed and disposed before returning.
            DbClass my = new DbClass(CNN.ServerName, "jalnoto", CNN.UserPass, CNN.DBname, CNN.ServerCode);

            string cmd = "";
            string jsondata = "{";

            cmd = "select * from " + tbName;
            my.TableFill(my.Mysqlconn, cmd, ref rtable);
            jsondata += "\"" + tbName + "_f\":" + DtField2Json(rtable); jsondata += ",";
            jsondata += "\"" + tbName + "\":" + DataTableToJson(rtable);
            jsondata += "}";

            my.Mysqlconn.Close();
            my.Mysqlconn.Dispose();
            my = null;

            return jsondata;
        }

        /// <summary>
        /// Same payload as toJson, but read through Sqliteconn from the SQLite database at
        /// CNN.DBConfig.
        /// </summary>
        private string toJsonLite(string tbName)
        {
            DataTable rtable = new DataTable();
            DbClass my = new DbClass(CNN.DBConfig);

            string cmd = "";
            string jsondata = "{";

            cmd = "select * from " + tbName;
            my.TableFill(my.Sqliteconn, cmd, ref rtable);
            jsondata += "\"" + tbName + "_f\":" + DtField2Json(rtable); jsondata += ",";
            jsondata += "\"" + tbName + "\":" + DataTableToJson(rtable);
            jsondata += "}";

            my.Sqliteconn.Close();
            my = null;

            return jsondata;
        }

        /// <summary>
        /// Lets the user pick a .db file and compares Printers, SpecialMethod, config, ordertype
        /// and setting between the local config database (my) and that file (my1), showing the
        /// differences in frmShowMess.
        /// </summary>
        private void ConfigdbItem_Click(object sender, EventArgs e)
        {
            DbClass my = new DbClass(CNN.DBConfig);

            string showMessage = "";

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.DefaultExt = "db";
            fileDialog.Filter = "*文本文件(*.db)|*.db";
            // Cancelling the dialog falls to the else branch and shows a read-failed message.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                DbClass my1 = new DbClass(fileDialog.FileName);

                try
                {
                    // compConfig receives the local database first, so in its output 本地 is the
                    // local side and 目标 the chosen file.
                    showMessage += compConfig("Printers", my, my1);
                    showMessage += compConfig("SpecialMethod", my, my1);
                    showMessage += compConfig("config", my, my1);
                    showMessage += compConfig("ordertype", my, my1);
                    showMessage += compConfig("setting", my, my1);
                }
                finally
                {
                    my1.Sqliteconn.Close();
                    my.Sqliteconn.Close();
                }
                my1 = null;

                // Every compConfig result starts with a table-name header, so once the five calls
                // return this is true and the dialog opens.
                if (showMessage.Length > 0)
                {
                    frmShowMess frm = new frmShowMess(showMessage);
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
            else
            {
                MessageBox.Show("读 db文件失败");
            }

            my.Sqliteconn.Close();
            my = null;
        }

        /// <summary>
        /// Reads the whole table from both databases and compares rows by position; the table with
        /// more rows goes first to compDataTable, because only that table's rows are walked, so
        /// rows present only in the larger table are reported as missing.
        /// </summary>
        private string compConfig(string tbName, DbClass my1, DbClass my2)
        {
            string cmd = "";
            string message = "";

            DataTable rtable1 = new DataTable();
            DataTable rtable2 = new DataTable();

            message += "\r\n表名:" + tbName + "\r\n";
            cmd = "select * from " + tbName;
            my1.TableFill(my1.Sqliteconn, cmd, ref rtable1);
            my2.TableFill(my2.Sqliteconn, cmd, ref rtable2);
            // Example: local 5 rows, file 7 rows: the header reports 5 and 7, the direction line
            // puts the target first, and rows 5 and 6 of the file are listed as missing.
            if (rtable2.Rows.Count != rtable1.Rows.Count)
            {
                message += "数据表 【行数】 有不同:本地:" + rtable1.Rows.Count + ",对比目标:" + rtable2.Rows.Count + "\r\n";
                if (rtable2.Rows.Count > rtable1.Rows.Count)
                {
                    message += "目标    < === >    本地\r\n";
                    message += compDataTable(rtable2, rtable1);
                }
                else
                {
                    message += "本地    < === >    目标\r\n";
                    message += compDataTable(rtable1, rtable2);
                }
            }
            else
            {
                message += "本地    < === >    目标\r\n";
                message += compDataTable(rtable1, rtable2);
            }

            return message;
        }

        /// <summary>
        /// Walks t1 row by row and column by column, comparing cells by ToString and assuming t2
        /// has at least t1's columns; a differing row is printed in full from t1 with differing
        /// cells in 【】, followed by only t2's differing cells.
        /// </summary>
        private string compDataTable(DataTable t1, DataTable t2)
        {
            string showmessage = "";
            if (t1.Rows.Count > 0)
            {
                for (int j = 0; j < t1.Rows.Count; j++)
                {
                    bool showflag = false;
                    for (int i = 0; i < t1.Columns.Count; i++)
                    {
                        // Rows past the end of t2 are never flagged as different here; the missing
                        // check below reports them instead.
                        if (t2.Rows.Count > j)
                            if (t1.Rows[j][i].ToString() != t2.Rows[j][i].ToString()) showflag = true;
                    }
                    if (showflag)
                    {
                        showmessage += "## : ";
                        for (int i = 0; i < t1.Columns.Count; i++)
                        {
                            // Reached only when showflag is set, which requires t2 to have row j.
                            if (t1.Rows[j][i].ToString() != t2.Rows[j][i].ToString())
                            {
                                showmessage += "【" + t1.Rows[j][i].ToString() + "】,";
                            }
                            else
                            {
                                showmessage += t1.Rows[j][i].ToString() + ",";
                            }
                        }
                        showmessage += "    < === >    ";
                        for (int i = 0; i < t2.Columns.Count; i++)
                        {
                            if (t1.Rows[j][i].ToString() != t2.Rows[j][i].ToString())
                            {
                                showmessage += "【" + t2.Rows[j][i].ToString() + "】,";
                            }
                        }
                        showmessage += "\r\n";
                    }
                    // Example: t1 with 3 rows and t2 with 2 rows gives one 缺少 line listing every
                    // cell of t1's row 2.
                    if (t2.Rows.Count <= j)
                    { 
                        showmessage += "### 【缺少】: ";
                        for (int i = 0; i < t1.Columns.Count; i++)
                        {
                            showmessage += t1.Rows[j][i].ToString() + ",";
                        }
                        showmessage += "\r\n";
                    }
                }
            }

            return showmessage;
        }

    }

}
