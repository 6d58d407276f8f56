/*
 * Exports selected tables of the connected MySQL database to SQL dump files or a menu JSON file,
 * and imports customer contact CSV files. Three button handlers build a mysqldump command line,
 * run it through CNN.StartCmd in the folder typed in textBox3, read the dump back and rewrite it
 * with a text substitution. A second table export writes its own dump by querying column metadata
 * and rows through DbClass. On the import side, btPhoneAdd_Click loads the customer table into the
 * shared DtCustInfo field, fillCustDt appends parsed rows to it file by file, and dbfill writes
 * them back. ImportFile also fills DtCustInfo, clearing it first, and writes INSERT statements to
 * a caller's writer.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace POSConfig
{
    public partial class POSConfig : Form
    {
        

        /// <summary>
        /// Reads one customer CSV, skips its first line as a header, and drops rows equal to the
        /// row just kept. Each kept row gets the next id after recNum and goes into DtCustInfo,
        /// which is cleared first. The rows are then written to mywriter as INSERT statements in
        /// groups of 50. Returns the last id given out. On any exception it returns the incoming
        /// recNum, but lines already flushed to mywriter stay written.
        /// </summary>
        private int ImportFile(string strPath, int recNum, StreamWriter mywriter)
        {
            // These hold the values of the last kept row, so only consecutive duplicates are
            // detected. They start empty, so a first data line whose six fields are all empty
            // matches them and is skipped.
            String name = "";
            String street = "";
            String city = "";
            String state = "";
            String phone1 = "";
            String zip = "";
            // Kept so the catch block can roll the returned id back to where this call started.
            int firstNum = recNum;
            try
            {
                FileStream files = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                StreamReader F = new StreamReader(files, System.Text.Encoding.ASCII);

                string TempStrB;

                string[] TempStrAry;

                // The first line is consumed as a header before the loop. On an empty file
                // ReadLine returns null and Split throws, which ends up in the catch block.
                TempStrB = F.ReadLine();
                TempStrAry = TempStrB.Split(",".ToCharArray());
                // AcceptChanges after Clear leaves the table holding only this file's rows, with
                // no pending deletions.
                DtCustInfo.Clear();
                DtCustInfo.AcceptChanges();
                TempStrB = F.ReadLine();

                while (TempStrB != null)
                {
                    // The split is on plain commas with no quote handling. A line with fewer than
                    // six pieces throws, which abandons the rest of the file through the catch
                    // block.
                    TempStrAry = TempStrB.Split(",".ToCharArray());

                    // The comparison strips quotes and trims, and also drops hyphens from the
                    // phone, but it does not turn apostrophes into spaces as the stored values do.
                    // Example: a name "O'Neil" is stored as "O Neil", so an identical next line
                    // compares "O'Neil" against "O Neil" and is kept again.
                    if (name != TempStrAry[0].Replace("\"", "").Trim() || street != TempStrAry[1].Replace("\"", "").Trim() || city != TempStrAry[2].Replace("\"", "").Trim() || state != TempStrAry[3].Replace("\"", "").Trim() || zip != TempStrAry[4].Replace("\"", "").Trim() || phone1 != TempStrAry[5].Replace("\"", "").Replace("-", "").Trim())
                    {
                        // Ids grow only for kept rows. Example: recNum 100 and three distinct
                        // lines give ids 101, 102 and 103, and the method returns 103.
                        recNum++;
                        // Double quotes are removed, apostrophes become spaces, and the value is
                        // trimmed. For the phone, hyphens are also removed, so "555-123-4567"
                        // becomes "5551234567".
                        name = TempStrAry[0].Replace("\"", "").Replace("'", " ").Replace("\"", "").Trim();
                        street = TempStrAry[1].Replace("\"", "").Replace("'", " ").Replace("\"", "").Trim();
                        city = TempStrAry[2].Replace("\"", "").Replace("'", " ").Replace("\"", "").Trim();
                        state = TempStrAry[3].Replace("\"", "").Replace("'", " ").Replace("\"", "").Trim();
                        zip = TempStrAry[4].Replace("\"", "").Replace("'", " ").Replace("\"", "").Trim();
                        phone1 = TempStrAry[5].Replace("\"", "").Replace("-", "").Replace("'", " ").Replace("\"", "").Trim();

                        DataRow Cust = DtCustInfo.NewRow();
                        Cust["CustomerID"] = recNum;
                        Cust["name"] = name;
                        Cust["Street"] = street;
                        Cust["City"] = city;
                        Cust["State"] = state;
                        Cust["Phone1"] = phone1;
                        Cust["zip"] = zip;

                        // Accepting each row at once leaves DtCustInfo with no pending changes;
                        // the table is only read back below and is never saved from here.
                        DtCustInfo.Rows.Add(Cust);
                        DtCustInfo.AcceptChanges();
                    }
                    TempStrB = F.ReadLine();
                }
                F.Close();
                files.Close();



                /* 创建数据表 - 插入语句 */
                for (int i = 0; i < DtCustInfo.Rows.Count; i++)
                {
                    string dot = ",";
                    // Every 50th row starts a new multi-row INSERT, and a semicolon closes each
                    // batch at row 49 mod 50 or at the last row. Example: 120 rows give headers
                    // before rows 0, 50 and 100, and semicolons after rows 49, 99 and 119.
                    if (i % 50 == 0)
                    {
                        mywriter.WriteLine("INSERT INTO `customer` VALUES ");
                        mywriter.Flush();
                    }
                    if (i % 50 == 49)
                    {
                        dot = ";";
                    }
                    if (i == DtCustInfo.Rows.Count - 1)
                    {
                        dot = ";";
                    }

                    // The id is written unquoted and the six text fields are escaped and quoted,
                    // followed by five fixed values ending the row. With no column list, this
                    // order has to match the column order of the customer table.
                    mywriter.WriteLine("(" + DtCustInfo.Rows[i]["CustomerID"].ToString() + ",'" + EscapeSqlValue(DtCustInfo.Rows[i]["name"].ToString()) + "','" + EscapeSqlValue(DtCustInfo.Rows[i]["Street"].ToString()) + "','" +
                    EscapeSqlValue(DtCustInfo.Rows[i]["City"].ToString()) + "','" + EscapeSqlValue(DtCustInfo.Rows[i]["State"].ToString()) + "','" + EscapeSqlValue(DtCustInfo.Rows[i]["Phone1"].ToString()) + "','" +
                    EscapeSqlValue(DtCustInfo.Rows[i]["zip"].ToString()) + "','','','','Z','')" + dot);
                    mywriter.Flush();
                }
            }
            catch
            {
                // This message appears for any exception in the try block, including failures
                // while writing, not only failures to read.
                MessageBox.Show("不能读取指定文件:" + strPath);
                recNum = firstNum;
            }
            return recNum;

        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted MySQL string literal. Backslash is
        /// doubled first, so the backslashes added by the later replacements are not doubled again.
        /// Example: a'b\c becomes a\'b\\c, and a Ctrl-Z character becomes \Z.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\0", "\\0").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\x1a", "\\Z");
        }

        /// <summary>
        /// JsonConvert.ToString returns the value as a quoted JSON string. Cutting off the first
        /// and last character leaves only the escaped content, because callers write their own
        /// surrounding quotes. Example: He said "hi" becomes He said \"hi\".
        /// </summary>
        private static string EscapeJsonValue(string value)
        {
            string quoted = JsonConvert.ToString(value);
            return quoted.Substring(1, quoted.Length - 2);
        }

      

        /// <summary>
        /// Switches the table list box between selecting many tables by click and selecting a
        /// single table.
        /// </summary>
        private void chMultSele_CheckedChanged(object sender, EventArgs e)
        {
            listBox1.SelectionMode = chMultSele.Checked == true ? SelectionMode.MultiSimple : SelectionMode.One;
        }

        /// <summary>
        /// Dumps the selected tables with mysqldump. Table names are joined with spaces. Example:
        /// selecting customer and submenu gives " customer submenu ", which is appended after the
        /// database name so that only those tables are dumped.
        /// </summary>
        private void btOutTables_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count == 0) { MessageBox.Show("请先选择要导出的表。"); return; }
            string sTemp = " ";
            for (int i = 0; i < listBox1.SelectedItems.Count; i++)
            {
                sTemp += listBox1.SelectedItems[i].ToString() + " ";
            }

            string CDir = "";
            try
            {
                System.Text.StringBuilder myCmd = new System.Text.StringBuilder();
                System.Text.StringBuilder strName = new System.Text.StringBuilder();
                // The default file name is the database name followed by a 14-digit timestamp.
                // DBname is part of the format string, so any brace in it would be read as a
                // format item.
                strName.AppendFormat("" + CNN.DBname + "{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));
                string strDefName = strName.ToString();
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                // With AddExtension off, the chosen name is used exactly as typed, and both
                // existence checks are off so any new path is accepted.
                saveFileDialog1.AddExtension = false;
                saveFileDialog1.CheckFileExists = false;
                saveFileDialog1.CheckPathExists = false;
                saveFileDialog1.FileName = strDefName;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string strPath = saveFileDialog1.FileName;

                    // The output file is passed with -r and quoted so paths with spaces work. The
                    // port is always 3306, and the table list follows the database name.
                    myCmd.AppendFormat("mysqldump --quick --host=" + CNN.ServerName + " --default-character-set=" + CNN.ServerCode + " --lock-tables --verbose --complete-insert --force --port=3306 --opt   --user=" + CNN.UserName + " --password=" + CNN.UserPass + " " + CNN.DBname + " " + sTemp + " -r \"{0}\"", strPath);

                    string myCommand = myCmd.ToString();
                    // The typed folder, with a trailing backslash, goes to CNN.StartCmd along with
                    // the command. It is also shown in the error message if the backup fails.
                    CDir = textBox3.Text.Trim()+"\\";
                    string result = CNN.StartCmd(CDir, myCommand);
                    // Turning a failed command's output into an exception sends that output to the
                    // catch block as the message.
                    if (CNN.CmdFailed(result)) throw new Exception(result.Trim());

                    // The whole dump is read back as UTF-8 so it can be rewritten in one pass.
                    FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                    StreamReader F = new StreamReader(fs, System.Text.Encoding.UTF8);
                    string strs = F.ReadToEnd();
                    F.Close();
                    fs.Close();

                    // Every case-sensitive occurrence of the literal database name, including any
                    // inside data, is replaced by blank lines and a USE statement for that name.
                    // The result is then written back over the same file through CNN.WriteFile3.
                    CNN.WriteFile3(strPath, strs.Replace("JalnotoDB", "\r\n\r\nUSE `JalnotoDB`;\r\n"));



                    MessageBox.Show("数据库已成功备份到 " + strPath + " 文件中", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // The working folder and OS version are appended to help explain a failed command.
                MessageBox.Show("数据库备份失败！(" + ex.Message + ")" +CDir + "|" + CNN.getOSVersion());
            }
        }

        /// <summary>
        /// Builds a dump without mysqldump. For each selected table it writes DROP and CREATE
        /// statements from SHOW COLUMNS, then writes LOCK TABLES, batched INSERTs from SELECT *,
        /// and UNLOCK TABLES. Output goes to the chosen name plus ".sql".
        /// </summary>
        private void btOutTables_Click2(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count > 0)
            {
                System.Text.StringBuilder myCmd = new System.Text.StringBuilder();
                System.Text.StringBuilder strName = new System.Text.StringBuilder();
                strName.AppendFormat("" + CNN.DBname + "{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));
                string strDefName = strName.ToString();
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.AddExtension = false;
                saveFileDialog1.CheckFileExists = false;
                saveFileDialog1.CheckPathExists = false;
                saveFileDialog1.FileName = strDefName;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string strPath = saveFileDialog1.FileName;
                    // ".sql" is always appended, even if the typed name already ends with it.
                    FileInfo f = new FileInfo(strPath + ".sql");
                    StreamWriter myWriter = null;
                    DbClass Myobj = null;
                    try
                    {
                        FileStream myFStream;
                        // An existing file is opened with Truncate, so old content past the new
                        // length cannot remain.
                        if (!f.Exists)
                        {
                            myFStream = new FileStream(f.ToString(), FileMode.Create);
                        }
                        else
                        {
                            myFStream = new FileStream(f.ToString(), FileMode.Truncate); //如果路径存在，先清空下文件
                        }

                        // UTF8Encoding(false) writes no byte order mark at the start of the file.
                        myWriter = new StreamWriter(myFStream, new System.Text.UTF8Encoding(false));


                        // This DbClass connection serves every query below. It is closed after
                        // WriteEnd, or in the catch block.
                        Myobj = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
                        DataTable dt = new DataTable();
                        DataTable DtData = new DataTable();

                        // WriteStart runs once before the first table and WriteEnd once after the
                        // last, around all per-table sections.
                        WriteStart(myWriter);

                        string TableName = "";
                        string sql = "";
                        string Fld = "";
                        string Type = "";
                        string Null = "";
                        string Key = "";
                        string Default = "";
                        string Extra = "";

                        /*获表名*/
                        for (int i = 0; i < listBox1.SelectedItems.Count; i++)
                        {
                            TableName = listBox1.SelectedItems[i].ToString();
                            // Empty list entries are skipped, so they produce no section in the
                            // file.
                            if (TableName != "")
                            {
                                /*写创建链表 sql*/
                                myWriter.WriteLine("--");
                                myWriter.WriteLine("-- Table structure for table `" + TableName + "`");
                                myWriter.WriteLine("--");
                                myWriter.WriteLine("DROP TABLE IF EXISTS `" + TableName + "`;");
                                myWriter.WriteLine("/*!40101 SET @saved_cs_client     = @@character_set_client */;");
                                myWriter.WriteLine("/*!40101 SET character_set_client = utf8 */;");
                                myWriter.WriteLine("CREATE TABLE `" + TableName + "` (");

                                /*获得所有字段*/
                                sql = "show columns from `" + TableName.Replace("`", "``") + "`";
                                // dt receives one row per column, with Field, Type, Null, Key,
                                // Default and Extra. It is also used later to order and type the
                                // data values.
                                Myobj.TableFill(Myobj.Mysqlconn, sql, ref dt);
                                // Columns that are primary or indexed keys. A non-empty result
                                // means key lines follow the column list, so the last column line
                                // still needs a comma.
                                DataRow[] rows = dt.Select(" Key = 'PRI' or Key ='MUL' ");
                                for (int j = 0; j < dt.Rows.Count; j++)
                                {
                                    /*创建表 sql*/
                                    Fld = dt.Rows[j]["Field"].ToString();
                                    Type = dt.Rows[j]["type"].ToString();
                                    Null = dt.Rows[j]["Null"].ToString();
                                    // SHOW COLUMNS reports "NO" for columns that cannot be null;
                                    // any other value adds nothing.
                                    Null = Null == "NO" ? " NOT NULL" : "";

                                    Default = dt.Rows[j]["Default"].ToString().Trim();
                                    // CURRENT_TIMESTAMP defaults are kept unquoted, and any other
                                    // default is escaped and quoted. Example: a default of 0
                                    // becomes " DEFAULT '0'". An empty or NULL default gives no
                                    // clause, because DBNull converts to an empty string.
                                    if (Default != "") Default = " DEFAULT " + (Default.ToUpper().StartsWith("CURRENT_TIMESTAMP") ? Default : "\'" + EscapeSqlValue(Default) + "\'");
                                    Extra = dt.Rows[j]["Extra"].ToString().ToUpper();
                                    // Extra is upper-cased, for example auto_increment becomes
                                    // AUTO_INCREMENT. A comma follows unless this is the last
                                    // column and no key lines follow.
                                    myWriter.WriteLine(" `" + Fld + "` " + Type + Null + Default + " " + Extra + (j < dt.Rows.Count - 1 || rows.Length > 0 ? "," : ""));
                                }

                                /*    
                                    索引检测
                                    KEY (`TypeID`)
                                    , `PRIMARY` (`OrderID`)
                                    */
                                string myKey = ",";
                                // Used to wrap values whose column type is text-like.
                                string quote = "\'";
                                for (int k = 0; k < rows.Length; k++)
                                {
                                    Key = rows[k]["Key"].ToString();
                                    Fld = rows[k]["Field"].ToString();
                                    // A PRI column gets a PRIMARY KEY line with a fixed comma and
                                    // then a KEY line on the same column. Only the KEY line needs
                                    // the last-row check.
                                    if (Key == "PRI")
                                    {
                                        myWriter.WriteLine("PRIMARY KEY (`" + Fld + "`),");
                                        if (k == rows.Length - 1) myKey = "";
                                        myWriter.WriteLine("KEY (`" + Fld + "`)" + myKey);
                                        myWriter.Flush();
                                    }
                                    if (Key == "MUL")
                                    {
                                        if (k == rows.Length - 1) myKey = "";
                                        myWriter.WriteLine("KEY (`" + Fld + "`)" + myKey);
                                        myWriter.Flush();
                                    }
                                }
                                myWriter.WriteLine(") ENGINE=InnoDB DEFAULT CHARSET=utf8;");
                                myWriter.WriteLine("/*!40101 SET character_set_client = @saved_cs_client */;");

                                myWriter.WriteLine("");
                                myWriter.WriteLine("--");
                                myWriter.WriteLine("-- Dumping data for table `" + TableName + "`");
                                myWriter.WriteLine("--");
                                myWriter.WriteLine("");
                                myWriter.WriteLine("LOCK TABLES `" + TableName + "` WRITE;");
                                myWriter.WriteLine("/*!40000 ALTER TABLE `" + TableName + "` DISABLE KEYS */;");
                                myWriter.Flush();
                                // Backticks are doubled in the name here for the same reason as in
                                // the SHOW COLUMNS query.
                                sql = "select * from `" + TableName.Replace("`", "``") + "`";

                                Myobj.TableFill(Myobj.Mysqlconn, sql, ref DtData);

                                string Strbuf = "";
                                // Batching follows the same rule as ImportFile. myKey is reset for
                                // each row because the key loop may have left it empty. Example: 3
                                // rows give one INSERT header, commas after rows 0 and 1, and a
                                // semicolon after row 2.
                                for (int j = 0; j < DtData.Rows.Count; j++)
                                {
                                    myKey = ",";
                                    if (j % 50 == 0)
                                    {
                                        myWriter.WriteLine("INSERT INTO `" + TableName + "` VALUES ");
                                        myWriter.Flush();
                                    }
                                    if (j % 50 == 49)
                                    {
                                        myKey = ";";
                                    }
                                    if (j == DtData.Rows.Count - 1)
                                    {
                                        myKey = ";";
                                    }

                                    Strbuf = "(";

                                    /*转换成SQL 写入语句*/
                                    for (int l = 0; l < dt.Rows.Count; l++)
                                    {

                                        // Values follow the SHOW COLUMNS order and are looked up
                                        // in the data row by field name, so the VALUES order
                                        // matches the CREATE TABLE written above.
                                        Fld = dt.Rows[l]["Field"].ToString();
                                        Type = dt.Rows[l]["type"].ToString().Trim().ToLower();
                                        object value = DtData.Rows[j][Fld];
                                        // Nulls are written as bare NULL whatever the column type.
                                        if (value == DBNull.Value) { Strbuf += "NULL,"; continue; }
                                        // Quoting is chosen by substring match on the lower-cased
                                        // type. Examples: varchar(50), datetime, timestamp and
                                        // mediumtext are quoted, while int(11) and decimal(10,2)
                                        // are not.
                                        if (Type.IndexOf("date") != -1 || Type.IndexOf("char") != -1 || Type.IndexOf("blob") != -1 || Type.IndexOf("text") != -1 || Type.IndexOf("time") != -1 || Type.IndexOf("enum") != -1 || Type.IndexOf("set") != -1)
                                        {
                                            Strbuf += quote;
                                        }
                                        // DateTime values use a fixed yyyy-MM-dd HH:mm:ss form.
                                        // Other values use invariant culture, so a decimal prints
                                        // as 12.5 whatever the system locale.
                                        Strbuf += EscapeSqlValue(value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)); ;


                                        if (Type.IndexOf("date") != -1 || Type.IndexOf("char") != -1 || Type.IndexOf("blob") != -1 || Type.IndexOf("text") != -1 || Type.IndexOf("time") != -1 || Type.IndexOf("enum") != -1 || Type.IndexOf("set") != -1)
                                        {
                                            Strbuf += quote;
                                        }

                                        Strbuf += ",";
                                    }

                                    // Removes the comma left after the last value, then closes the
                                    // row with the batch separator.
                                    Strbuf = Strbuf.TrimEnd(",".ToCharArray());
                                    Strbuf = Strbuf + ")" + myKey;
                                    myWriter.WriteLine(Strbuf);
                                    myWriter.Flush();
                                }
                                myWriter.WriteLine("/*!40000 ALTER TABLE `" + TableName + "` ENABLE KEYS */;");
                                myWriter.WriteLine("UNLOCK TABLES;");
                                myWriter.Flush();
                            }
                        }
                        WriteEnd(myWriter);

                        myWriter.Close();
                        Myobj.Mysqlconn.Close();
                        Myobj = null;
                        MessageBox.Show("已成功备份到 " + strPath + " 文件中", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch
                    {
                        // Closes whatever was opened before the failure; the partly written file
                        // is left on disk.
                        if (myWriter != null) myWriter.Close();
                        if (Myobj != null) Myobj.Mysqlconn.Close();
                        MessageBox.Show("备份失败");
                    }
                }
            }
            else { MessageBox.Show("请先选择要导出的表。"); }
        }

        /// <summary>
        /// Same mysqldump flow as btOutTables_Click, but always for the customer and customernotes
        /// tables, with "customer" plus a timestamp as the default name.
        /// </summary>
        private void btOutPhone_Click(object sender, EventArgs e)
        {
            string sTemp = "customer customernotes";
            string CDir = "";
            try
            {
                System.Text.StringBuilder myCmd = new System.Text.StringBuilder();
                System.Text.StringBuilder strName = new System.Text.StringBuilder();
                strName.AppendFormat("customer{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));
                string strDefName = strName.ToString();
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.AddExtension = false;
                saveFileDialog1.CheckFileExists = false;
                saveFileDialog1.CheckPathExists = false;
                saveFileDialog1.FileName = strDefName;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string strPath = saveFileDialog1.FileName;

                    myCmd.AppendFormat("mysqldump --quick --host=" + CNN.ServerName + " --default-character-set=" + CNN.ServerCode + " --lock-tables --verbose --complete-insert  --force --port=3306 --opt   --user=" + CNN.UserName + " --password=" + CNN.UserPass + " " + CNN.DBname + " " + sTemp + " -r \"{0}\"", strPath);
                    string myCommand = myCmd.ToString();
                    CDir = textBox3.Text.Trim() + "\\";
                    string result = CNN.StartCmd(CDir, myCommand);
                    if (CNN.CmdFailed(result)) throw new Exception(result.Trim());



                    FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                    StreamReader F = new StreamReader(fs, System.Text.Encoding.UTF8);
                    string strs = F.ReadToEnd();
                    F.Close();
                    fs.Close();


                    // Same database-name substitution as the table export.
                    CNN.WriteFile3(strPath, strs.Replace("JalnotoDB", "\r\n\r\nUSE `JalnotoDB`;\r\n"));
                    MessageBox.Show("数据库已成功备份到 " + strPath + " 文件中", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据库备份失败！(" + ex.Message + ")" + CDir + "|" + CNN.getOSVersion() );
            }
        }

        /// <summary>
        /// The menu tables are dumped with mysqldump, or, when cbMenuJson is checked, turned into
        /// nested JSON. cbInctable adds tablesections and tablesetting to the dump list.
        /// </summary>
        private void btOutMenu_Click(object sender, EventArgs e)
        {
            string sTemp = "comboinfo description menucatagory printset quickspecial sections spcat special submenu tablesections tablesetting";
            if (!cbInctable.Checked)
            {
                sTemp ="comboinfo description menucatagory printset quickspecial sections spcat special submenu";
            }
            string CDir = "";

            if(!cbMenuJson.Checked)
            {
                try
                {
                    System.Text.StringBuilder myCmd = new System.Text.StringBuilder();
                    System.Text.StringBuilder strName = new System.Text.StringBuilder();
                    strName.AppendFormat("menu{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    string strDefName = strName.ToString();
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.AddExtension = false;
                    saveFileDialog1.CheckFileExists = false;
                    saveFileDialog1.CheckPathExists = false;
                    saveFileDialog1.FileName = strDefName;
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string strPath = saveFileDialog1.FileName;

                        myCmd.AppendFormat("mysqldump --quick --host=" + CNN.ServerName + " --default-character-set=" + CNN.ServerCode + " --lock-tables --verbose --complete-insert --force --port=3306 --opt   --user=" + CNN.UserName + " --password=" + CNN.UserPass + " " + CNN.DBname + " " + sTemp + " -r \"{0}\"", strPath);
                        string myCommand = myCmd.ToString();
                        CDir = textBox3.Text.Trim() + "\\";
                        string result = CNN.StartCmd(CDir, myCommand);
                        if (CNN.CmdFailed(result)) throw new Exception(result.Trim());


                        FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                        StreamReader F = new StreamReader(fs, System.Text.Encoding.UTF8);
                        string strs = F.ReadToEnd();
                        F.Close();
                        fs.Close();

                        // Only where the dump contains exactly this header text, with the same
                        // spacing and case, is that comment turned into a use statement for the
                        // database name that followed it.
                        CNN.WriteFile3(strPath, strs.Replace("-- Host: Localhost    Database:", "use"));

                        MessageBox.Show("数据库已成功备份到 " + strPath + " 文件中", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("数据库备份失败！(" + ex.Message + ")" + CDir + "|" + CNN.getOSVersion());
                }
            }
            else
            {

                // JSON path. It loads sections, categories, visible dishes and combo children into
                // four tables, then nests them with DataTable.Select: a section array, each
                // section holding a catagory array, each category holding a submenu array.
                DbClass Myobj = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
                string Strbuf = "[";
                DataTable sectiondt = new DataTable();
                DataTable catdt = new DataTable();
                DataTable submenu = new DataTable();
                DataTable combosubmenu = new DataTable();

                // Only enabled sections, in display order with roomid breaking ties.
                string sql = "select  enname,cnname,roomid  from   sections    where enable = 1 order by ShowSeq asc , roomid asc";
                
                Myobj.TableFill(Myobj.Mysqlconn, sql, ref sectiondt);//餐区

                // Categories with id 0 or below are left out; section links each category to a
                // roomid.
                sql = "select ca.MenuCatagoryID as caid, ca.enname as caname,ca.CNCatagoryName as cacname , ca.section from menucatagory ca   where   ca.MenuCatagoryID >0 order by   ca.MenuCatagoryID asc ,ca.ShowSeq asc ";
                Myobj.TableFill(Myobj.Mysqlconn, sql, ref catdt);

                // Visible dishes only, leaving out ids that begin with XXXSP.
                sql = "select menucatagoryID,submenuID,EnDishName,CnDishName,Price1  from   submenu    where   hide=false and (not(SubmenuID like 'XXXSP%'))";

                Myobj.TableFill(Myobj.Mysqlconn, sql, ref submenu);//菜单


                // Combo children are dishes whose parentid names another dish's submenuID.
                sql = "select  submenuID,EnDishName,CnDishName,Price1,parentid  from   submenu    where parentid <> ''";

                Myobj.TableFill(Myobj.Mysqlconn, sql, ref combosubmenu);//菜单


                for (int i = 0; i < sectiondt.Rows.Count; i++)
                {
                    // Apostrophes and ampersands are removed before JSON escaping, so they never
                    // appear in the output.
                    Strbuf = Strbuf + "{\r\n  \"section\":\"" + EscapeJsonValue(sectiondt.Rows[i]["enname"].ToString().Replace("\'", "").Replace("&", "")) + "\",\r\n";
                    Strbuf = Strbuf + "  \"cnname\":\"" + EscapeJsonValue(sectiondt.Rows[i]["cnname"].ToString().Replace("\'", "").Replace("&", "")) + "\",\r\n";
                    Strbuf += "  \"catagory\":[\r\n";

                    // roomid is placed unquoted in the Select expression, so it has to read as a
                    // number for the filter to parse.
                    DataRow[] cats = catdt.Select(" section =" + sectiondt.Rows[i]["roomid"].ToString() );

                    for (int j = 0; j < cats.Length; j++)
                    {
                        Strbuf += "        {\r\n";
                        Strbuf = Strbuf + "        \"catname\":\"" + EscapeJsonValue(cats[j]["caname"].ToString().Replace("\'", "").Replace("&", "")) + "\",\r\n";
                        Strbuf = Strbuf + "        \"catcname\":\"" + EscapeJsonValue(cats[j]["cacname"].ToString().Replace("\'", "").Replace("&", "")) + "\",\r\n";

                        Strbuf += "        \"submenu\":[\r\n";
                        // Category ids are likewise placed unquoted in the filter.
                        DataRow[] menus = submenu.Select("menucatagoryID =" + cats[j]["caid"].ToString());

                        for (int k = 0; k < menus.Length; k++)
                        {
                            string desc = "";

                            string ename = CNN.TurnTradCH(menus[k]["EnDishName"].ToString()).Replace("\'", "").Replace("&", "");
                            // Dishes whose English name contains ---- or ==== are left out. If
                            // such a dish is last, the comma written after the previous dish is
                            // left trailing and removed by the Trim after the loop.
                            if (ename.IndexOf("----") != -1 || ename.IndexOf("====") != -1)
                            {
                                continue;
                            }
                            string cname = CNN.TurnTradCH(menus[k]["CnDishName"].ToString()).Replace("\'", "").Replace("&", "");

                            // A colon in the English name marks the dish as "hot" and cuts the
                            // name before the colon. Example: "Kung Pao:spicy" gives "Kung Pao"
                            // with desc "hot". The Chinese name is cut only if it also has a
                            // colon.
                            int m = ename.IndexOf(":");
                            if (m != -1)
                            {
                                desc = "hot";
                                ename = ename.Substring(0, m);
                                m = cname.IndexOf(":");
                                if (m != -1) cname = cname.Substring(0, m);
                            }

                            Strbuf +="\r\n";

                            // Apostrophes are doubled because the submenuID is quoted inside the
                            // Select expression.
                            DataRow[] combosubs = combosubmenu.Select("parentid='" + menus[k]["submenuID"].ToString().Replace("'", "''") + "'");
                            // A dish with combo children is not written itself; each child is
                            // written in its place, with the parent's desc.
                            if (combosubs.Length >0)
                            {
                                // enname is the first child's English name cut at its colon, and
                                // it becomes the xsell value for the other children. m from this
                                // check decides whether the first entry takes the child's own
                                // names.
                                string enname = CNN.TurnTradCH(combosubs[0]["EnDishName"].ToString()).Replace("\'", "").Replace("&", "");
                                m = enname.IndexOf(":");
                                if (m != -1)
                                {
                                    enname=enname.Substring(0, m);
                                }
                                // Because m is reused, each later entry takes the child's own
                                // names only if the previous child's Chinese name held a colon.
                                // Otherwise the entry keeps the names already in ename and cname.
                                for (int ic = 0; ic < combosubs.Length; ic++)
                                {
                                    Strbuf += "        \r\n";
                                    if (m != -1)
                                    {
                                        ename = CNN.TurnTradCH(combosubs[ic]["EnDishName"].ToString()).Replace("\'", "").Replace("&", "");
                                        cname = CNN.TurnTradCH(combosubs[ic]["CnDishName"].ToString()).Replace("\'", "").Replace("&", "");

                                        m = ename.IndexOf(":");
                                        if (m != -1)
                                        {
                                            ename = ename.Substring(0, m);
                                        }

                                        m = cname.IndexOf(":");
                                        if (m != -1)
                                        {
                                            cname = cname.Substring(0, m);
                                        }
                                    }
                                    // The price is written unquoted, straight from Price1, and
                                    // xsell is left open for the branch below to close.
                                    Strbuf  = Strbuf + "                {\"ename\":\"" + EscapeJsonValue(ename) + "\",\"cname\":\"" + EscapeJsonValue(cname) + "\",\"price\":" + combosubs[ic]["Price1"].ToString() + ",\"desc\":\"" + desc + "\",\"xsell\":\"" ;
                                    // The first child's xsell is empty and every later child's is
                                    // the first child's name. Example: children A, B and C give
                                    // xsell "", "A" and "A".
                                    if (ic==0)
                                    {
                                        Strbuf += "\"}";
                                    }
                                    else
                                    {
                                        Strbuf = Strbuf + EscapeJsonValue(enname) + "\"}";
                                    }

                                    

                                    // Commas go only between children; the comma after the whole
                                    // group comes from the dish-level check below.
                                    if (ic < combosubs.Length - 1) Strbuf += ",";
                                }

                            }
                            else {
                                // A plain dish, with names cut at the colon when desc is "hot".
                                Strbuf = Strbuf + "                {\"ename\":\"" + EscapeJsonValue(ename) + "\",\"cname\":\"" + EscapeJsonValue(cname) + "\",\"price\":" + menus[k]["Price1"].ToString() + ",\"desc\":\"" + desc + "\",\"xsell\":\"\"}";
                            }

                            if (k < menus.Length - 1) Strbuf += ",";
                        }
                        // Removes a trailing comma left by a skipped separator dish before the
                        // submenu array is closed.
                        Strbuf = Strbuf.Trim(",".ToCharArray());
                        Strbuf += "        ]}";
                        // Categories are separated by commas and each category is followed by a
                        // line break.
                        if (j < cats.Length - 1) Strbuf += ",";
                        Strbuf += "        \r\n";
                    }
                    Strbuf = Strbuf.Trim(",".ToCharArray());
                    Strbuf += "    ]}";
                    // Sections are separated by commas; the outer Trim then only has to deal with
                    // a trailing comma.
                    if (i < sectiondt.Rows.Count - 1) Strbuf += ",";
                }
                Strbuf = Strbuf.Trim(",".ToCharArray());
                Strbuf += "]\r\n";

                // The connection is closed before the file is written. The name is menu_json_ plus
                // a timestamp, and WriteFile2 is given the txt extension that the message shows.
                Myobj.Mysqlconn.Close();
                Myobj = null;
                string filenameout = "menu_json_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                CNN.WriteFile2(filenameout, Strbuf, "txt");
                MessageBox.Show("Json 导出完成:" + filenameout + ".txt");
            }
        }


        /// <summary>
        /// Asks for a .sql customer backup and converts it through TurnTel. Cancelling the dialog
        /// shows the read-failure message.
        /// </summary>
        private void btTelTurn_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = "TXT";
            openFileDialog.Filter = "*文本文件(*.sql)|*.sql";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if(!TurnTel(openFileDialog.FileName))
                {
                    MessageBox.Show("文件无效.");
                }
            }
            else
            {
                MessageBox.Show("读 电话地址备份 文件失败");
            }
        }

        /// <summary>
        /// Reads the backup as UTF-8, replaces the lowercase and capitalized forms of the old
        /// database name with the new lowercase name, and writes the result with CNN.WriteFile2 as
        /// NewCustomer plus a timestamp with the sql extension. Returns false, after showing a
        /// message, if any step throws.
        /// </summary>
        private bool TurnTel(string strPath)
        {
            System.Text.StringBuilder strName = new System.Text.StringBuilder();
            strName.AppendFormat("NewCustomer{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));
            string strDefName = strName.ToString();
            try {

                FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                StreamReader F = new StreamReader(fs, System.Text.Encoding.UTF8);
                string strs = F.ReadToEnd();
                F.Close();
                fs.Close();

                CNN.WriteFile2(strDefName, strs.Replace("jalnoto", "jalnotodb").Replace("Jalnoto", "jalnotodb"),"sql");

                MessageBox.Show("电话地址备份文件转换完成，新电话地址备份文件:" + strDefName);
                return true;
            }
            catch
            {
                MessageBox.Show("不能读取指定文件");
                return false;
            }
        }
        /// <summary>
        /// Loads the whole customer table into DtCustInfo and the current maximum id into recNum.
        /// Then every file in a chosen folder is parsed through fillCustDt, and the added rows are
        /// saved with dbfill.
        /// </summary>
        private void btPhoneAdd_Click(object sender, EventArgs e)
        {
            DbClass Myobj = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
            string sql = "select * from customer";

            Myobj.TableFill(Myobj.Mysqlconn, sql, ref DtCustInfo);
            sql = "select max(CustomerId) as maxid  from customer";
            int recNum = 0;
            // recNum becomes the starting id, so new customers are numbered after the existing
            // ones.
            Myobj.readfill(Myobj.Mysqlconn, ref recNum, sql);

            string strPath = "";
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = false;
            
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                strPath = fbd.SelectedPath;

                string[] files =null;
                if (strPath != "")
                {
                    files = Directory.GetFiles(strPath);
                }
                
                if (files.Length >0)
                {
                    // Every file in the folder is parsed, whatever its extension. recNum is passed
                    // from file to file so ids never repeat. Example: with a maximum of 500, a
                    // first file with 3 rows gets 501 to 503, and the next file starts at 504.
                    foreach (string file in files) recNum = fillCustDt(recNum, file);
                    sql = "select * from customer";
                    // GetChanges is null when no rows were added, so the database is not touched
                    // and the count is 0. Otherwise dbfill saves the added rows, and -1 signals an
                    // error reported through ErrMess.
                    int count = DtCustInfo.GetChanges() == null ? 0 : Myobj.dbfill(Myobj.Mysqlconn, sql, DtCustInfo);
                    MessageBox.Show(count == -1 ? Myobj.ErrMess : "完成.共导入 " + files.Length.ToString() + " 个文件,共 " + count.ToString() + "个记录。");
                }
            }



            Myobj.Mysqlconn.Close();
            Myobj = null;
        }

        /// <summary>
        /// Parses one CSV the same way as ImportFile into an empty copy of DtCustInfo, setting type
        /// to "Z". Rows are appended to DtCustInfo only after the whole file parses, so a failing
        /// file adds no rows. Ids taken before the failure are still returned and so are skipped,
        /// not reused.
        /// </summary>
        private int fillCustDt(int recNum, string strPath)
        {
            String name = "";
            String street = "";
            String city = "";
            String state = "";
            String phone1 = "";
            String zip = "";

            // Copy then Clear keeps DtCustInfo's columns and drops its rows, giving a scratch
            // table with the same schema.
            DataTable DtTmp = DtCustInfo.Copy();
            DtTmp.Clear();
            try
            {
                FileStream files = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                StreamReader F = new StreamReader(files, System.Text.Encoding.ASCII);

                string TempStrB;

                string[] TempStrAry;

                TempStrB = F.ReadLine();
                TempStrAry = TempStrB.Split(",".ToCharArray());
                DtTmp.Clear();
                DtTmp.AcceptChanges();
                TempStrB = F.ReadLine();

                while (TempStrB != null)
                {
                    TempStrAry = TempStrB.Split(",".ToCharArray());

                    if (name != TempStrAry[0].Replace("\"", "").Trim() || street != TempStrAry[1].Replace("\"", "").Trim() || city != TempStrAry[2].Replace("\"", "").Trim() || state != TempStrAry[3].Replace("\"", "").Trim() || zip != TempStrAry[4].Replace("\"", "").Trim() || phone1 != TempStrAry[5].Replace("\"", "").Replace("-", "").Trim())
                    {
                        recNum++;
                        name = TempStrAry[0].Replace("\"", "").Replace("'", " ").Replace("\"", "").Trim();
                        street = TempStrAry[1].Replace("\"", "").Replace("'", " ").Replace("\"", "").Trim();
                        city = TempStrAry[2].Replace("\"", "").Replace("'", " ").Replace("\"", "").Trim();
                        state = TempStrAry[3].Replace("\"", "").Replace("'", " ").Replace("\"", "").Trim();
                        zip = TempStrAry[4].Replace("\"", "").Replace("'", " ").Replace("\"", "").Trim();
                        phone1 = TempStrAry[5].Replace("\"", "").Replace("-", "").Replace("'", " ").Replace("\"", "").Trim();

                        DataRow Cust = DtTmp.NewRow();
                        Cust["CustomerID"] = recNum;
                        Cust["name"] = name;
                        Cust["Street"] = street;
                        Cust["City"] = city;
                        Cust["State"] = state;
                        Cust["Phone1"] = phone1;
                        Cust["zip"] = zip;
                        // The same "Z" value that ImportFile writes into this column.
                        Cust["type"] = "Z";

                        DtTmp.Rows.Add(Cust);
                        // Accepting here only affects the scratch table. The rows copied below
                        // through ItemArray enter DtCustInfo as Added, which is what GetChanges
                        // and dbfill pick up.
                        DtTmp.AcceptChanges();
                    }
                    TempStrB = F.ReadLine();
                }
                F.Close();
                files.Close();
                foreach (DataRow row in DtTmp.Rows) DtCustInfo.Rows.Add(row.ItemArray);
            }
            catch
            {
                // The message names the file, and the caller moves on to the next one with the
                // returned id.
                MessageBox.Show("不能读取指定文件:" + strPath);
            }
            return recNum;
        }
    }
}
