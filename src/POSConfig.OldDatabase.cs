/*
 * Converts an old Jalnoto database into the current schema by chaining several steps. btTurn_Click
 * recreates the jalnoto database as root and restores a chosen dump into it with the mysql client.
 * It then upgrades the tables in place through FixCustomer and the other fix routines. Next,
 * Backup2_1 dumps the upgraded jalnoto database with mysqldump. If that dump succeeds, jalnotodb
 * is recreated and Restore3_1 loads the dump into it. All three command-line steps run from the
 * directory held in textBox3 and report errors by message box rather than by throwing to the
 * caller.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using MySql.Data.MySqlClient;
using Newtonsoft.Json; 
namespace POSConfig
{
    public partial class POSConfig : System.Windows.Forms.Form
    {
 /// <summary>
 /// Runs the whole conversion on the UI thread, with each stage depending on the previous one:
 /// empty jalnoto, restore the old dump, fix the schema, dump it, then recreate jalnotodb and
 /// restore into it. Any early return stops every later stage.
 /// </summary>
 private void btTurn_Click(object sender, System.EventArgs e)
        {
            DialogResult dlgAnswer;
            dlgAnswer = MessageBox.Show("本操作需要先 Dorp Jalnoto,Create Database Jalnoto，并自动设置好权限，然后自动导入旧库.是否继续转换? ", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (dlgAnswer == DialogResult.No)
            {
                return;
            }

            string sqlstr = "";
            // Administrative statements connect as root to information_schema, because jalnoto may
            // not exist yet and is about to be dropped.
            sqlstr = "DROP DATABASE  IF EXISTS jalnoto; ";
            DbClass dbc = new DbClass(CNN.ServerName, "root", CNN.UserPass, "information_schema", CNN.ServerCode);
            dbc.UpdateDB(dbc.Mysqlconn, sqlstr);

            sqlstr = "Create Database jalnoto;";
            dbc.UpdateDB(dbc.Mysqlconn, sqlstr);
            sqlstr = "GRANT ALL   ON  jalnoto.* to jalnoto@'%' IDENTIFIED BY '" + CNN.UserPass + "';";
            dbc.UpdateDB(dbc.Mysqlconn, sqlstr);

            dbc.Mysqlconn.Close();
            dbc = null;
            // Overwrites whatever path was in textBox3. Backup2_1 and Restore3_1 read this same
            // box to locate the mysql and mysqldump executables.
            textBox3.Text = @"C:\Program Files\MySQL\MySQL Server 5.1\bin";
            //还原数据库
            //获取还原目录
            string executingdir = "";
            try
            {
                StringBuilder cmdstr = new StringBuilder();
                OpenFileDialog dlg = new OpenFileDialog();
                // The drop and create above have already run, so cancelling the dialog here leaves
                // jalnoto existing but empty.
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    //执行还原
                    string backupFile;
                    backupFile = dlg.FileName;
                    // A true result from CNN.TestFile rejects the chosen file and ends the
                    // conversion before anything is restored.
                    if (CNN.TestFile(backupFile))
                    {
                        MessageBox.Show("所选择的文件不是属于数据库 Jalnoto 的备份资料！");
                        return;
                    }
                    // Builds a shell command that feeds the dump into the mysql client through
                    // input redirection, with the file path quoted so paths with spaces survive.
                    cmdstr.AppendFormat(@"mysql --host=" + CNN.ServerName + " --default-character-set=utf8 --port=3306 --user=" + CNN.UserName + " --password=" + CNN.UserPass + " jalnoto<\"{0}\"", backupFile);
                    //执行Mysql.exe的还原语句

                    string mysqlcmd = cmdstr.ToString();

                    //MySQL 5.0版 的 路径：“C:\Program Files\MySQL\MySQL Server 5.0\bin”
                    //MySQL 5.1版 的 路径：“C:\Program Files\MySQL\MySQL Server 5.1\bin”
                    executingdir = textBox3.Text.Trim() + @"\";
                    dlgAnswer = MessageBox.Show("您是否真的想覆盖以前的 Jalnoto 数据库吗？那么以前的数据库数据将丢失！！！", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                    if (dlgAnswer == DialogResult.Yes)
                    {
                        label2.Text = "Restore to Jalnoto ...";
                        string sResult = CNN.StartCmd(executingdir, mysqlcmd);
                        // The tool's output text is the only failure signal; if CmdFailed flags
                        // it, the exception is caught below and the conversion stops.
                        if (CNN.CmdFailed(sResult)) throw new Exception(sResult.Trim());
                        MessageBox.Show("数据库Jalnoto还原完成！继续转换.");
                    }
                    else return;


                }
                else return;
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据库还原失败！(" + ex.Message + ")");
                return;
            }

            MessageBox.Show("提醒注意!\r\n\r\n转换后，请检查 旧POS 中的 设置文件 Setting.xml 中 加料 ID 顺序，新POS中必须设置相同的顺序，POSconfig中检查 各TAX项等。");

            // This connection uses CNN.UserName rather than root, relying on the grant issued just
            // before the restore.
            DbClass Mydbc = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, "jalnoto", CNN.ServerCode);
            label2.Visible = true;

            GC.Collect();


            label2.Text = "Turn:Customer...";
            // Each Refresh repaints the label before the next long synchronous fix step blocks the
            // UI thread.
            this.Refresh();
            FixCustomer(Mydbc);

            label2.Text = "Turn:FixDB...";
            this.Refresh();
            AutoFixDB(Mydbc);

            label2.Text = "Turn:FixPrintStatus...";
            this.Refresh();
            AutoFixPrintStatus(Mydbc);

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;

            label2.Text = "Turn:Finished.";



            //备份新库v2.1

            string backupFile2_1 = Backup2_1();
            //还原新库
            if (backupFile2_1.Length > 0)
            {
                sqlstr = "DROP DATABASE  IF EXISTS jalnotodb; ";
                dbc = new DbClass(CNN.ServerName, "root", CNN.UserPass, "information_schema", CNN.ServerCode);
                dbc.UpdateDB(dbc.Mysqlconn, sqlstr);

                sqlstr = "Create Database jalnotodb;";
                dbc.UpdateDB(dbc.Mysqlconn, sqlstr);

                sqlstr = "GRANT ALL   ON  jalnotodb.* to jalnoto@'%' IDENTIFIED BY '" + CNN.UserPass + "';";
                dbc.UpdateDB(dbc.Mysqlconn, sqlstr);

                dbc.Mysqlconn.Close();
                dbc.Mysqlconn.Dispose();
                dbc = null;


                // Restore3_1 targets CNN.DBname, not a literal name, so this only lands in the
                // freshly recreated jalnotodb if CNN.DBname holds that name.
                Restore3_1(backupFile2_1);
            }

            label2.Visible = false;




        }

        /// <summary>
        /// Rewrites a dump file for the new database name. It reads the whole file as UTF-8 and
        /// replaces every "jalnoto" and then every "Jalnoto" with "jalnotodb". It saves the result
        /// through CNN.WriteFile2 as JalnotoDB31 followed by a yyyyMMddHHmmss stamp, and deletes
        /// the source file. Any exception, including one from the write or delete, shows a message
        /// and returns false.
        /// </summary>
        private bool TurnDBname (string strPath)
        {

            StringBuilder strFilename = new StringBuilder();
            strFilename.AppendFormat("JalnotoDB31{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));
            string fname = strFilename.ToString();

            FileStream Fs;
            StreamReader Sr;
            string chs;
            try
            {
                Fs = new FileStream(strPath, FileMode.Open, System.IO.FileAccess.Read);


                Sr = new StreamReader(Fs, System.Text.Encoding.UTF8);

                chs = Sr.ReadToEnd();
                Sr.Close();
                Fs.Close();
                CNN.WriteFile2(fname, chs.Replace("jalnoto", "jalnotodb").Replace("Jalnoto", "jalnotodb"), "sql");
                if (File.Exists(strPath))
                {
                    File.Delete(strPath);
                }
                MessageBox.Show("数据库备份文件转换完成，新文件:" + fname);
                return true;

            }
            catch
            {
                MessageBox.Show("不能读取指定文件");
                return false;
            }
        }
        //备份v2.1数据库
        string Backup2_1()
        {
            string rValue = "";
            string executingdir = "";
            // 为数据库备份作警告提示区分
            try
            {
                StringBuilder cmdstr = new StringBuilder();
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("jalnoto21{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));//jalnotoyyyyMMddHHmmss ,jalnotodate
                int cmdstrpos = Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
                string strExecPath = Application.ExecutablePath.Substring(0, cmdstrpos);
                // The dump is written beside the executable as jalnoto21 plus a yyyyMMddHHmmss
                // stamp plus .sql, so repeated runs in different seconds never overwrite each
                // other.
                string backupFile2_1 = strExecPath + Path.DirectorySeparatorChar + sb + ".sql";
                // --force keeps dumping past errors, and -r writes the output file directly
                // instead of relying on shell redirection.
                cmdstr.AppendFormat(@"mysqldump --quick --host=" + CNN.ServerName + " --default-character-set=utf8 --lock-tables --verbose --opt --complete-insert --force --port=3306 --user=" + CNN.UserName + " --password=" + CNN.UserPass + "  jalnoto -r \"{0}\"", backupFile2_1);
                //执行Mysql.exe的语句
                string mysqlcmd = cmdstr.ToString();

                //MySQL 5.0版 的 路径：“C:\Program Files\MySQL\MySQL Server 5.0\bin”
                //MySQL 5.1版 的 路径：“C:\Program Files\MySQL\MySQL Server 5.1\bin”
                executingdir = textBox3.Text.Trim() + @"\";
                string result = CNN.StartCmd(executingdir, mysqlcmd);
                if (CNN.CmdFailed(result)) throw new Exception(result.Trim());
                rValue = backupFile2_1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据库备份失败！(" + ex.Message + ")" + executingdir + "|" + CNN.getOSVersion());
            }

            return rValue;


        }

        //恢复v2.1数据库
        void Restore3_1(string backupFile)
        {
            string executingdir = "";
            try
            {
                //目前只支持完全恢复

                StringBuilder cmdstr = new StringBuilder();
                cmdstr.AppendFormat(@"mysql --host=" + CNN.ServerName + " --default-character-set=utf8 --port=3306 --user="
                    + CNN.UserName + " --password=" + CNN.UserPass + " " + CNN.DBname + "<\"{0}\"", backupFile);
                //执行Mysql.exe的还原语句
                string mysqlcmd = cmdstr.ToString();


                //MySQL 5.0版 的 路径：“C:\Program Files\MySQL\MySQL Server 5.0\bin”
                //MySQL 5.1版 的 路径：“C:\Program Files\MySQL\MySQL Server 5.1\bin”
                executingdir = textBox3.Text.Trim() + @"\";
                label2.Text = "Restore to JalnotoDB ...";
                this.Refresh();
                string result = CNN.StartCmd(executingdir, mysqlcmd);
                if (CNN.CmdFailed(result)) throw new Exception(result.Trim());
                MessageBox.Show("数据库还原完成！");

            }
            catch (Exception ex)
            {
                MessageBox.Show("数据库还原失败！(" + ex.Message + ")");
            }
        }



        /// <summary>
        /// Upgrades the customer table. It splits phone1 into an area code and a local number on
        /// the first run only, then retypes Distance and dcharge on every run.
        /// </summary>
        private void FixCustomer(DbClass Mydbc)
        {
            string sqlstr = "";
            ArrayList columnlist = new ArrayList();
            bool fd = false;

            sqlstr = "show columns from  customer";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sqlstr, columnlist);
            for (int i = 0; i < columnlist.Count; i++)
            {
                // Matching is by substring on each column entry, so any column whose text contains
                // "parea" counts as already upgraded.
                if (columnlist[i].ToString().Trim().IndexOf("parea") != -1)
                    fd = true;
            }

            if (!fd)
            {
                // The two columns and their indexes are added in one ALTER TABLE, so either both
                // appear or neither does.
                sqlstr = "ALTER TABLE  customer   ADD COLUMN `parea` INT(3) UNSIGNED NOT NULL DEFAULT 0 AFTER `dcharge`,";
                sqlstr += "ADD COLUMN `phone` INT(7) UNSIGNED NOT NULL DEFAULT 0 AFTER `parea`,";
                sqlstr += "ADD INDEX `parea`(`parea`),";
                sqlstr += "ADD INDEX `phone`(`phone`);";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                // Only all-digit phone1 values are converted. For example, "4165551234" gives
                // parea 416.
                sqlstr = "update   customer   set parea=convert(left(phone1,3) ,UNSIGNED) where length(phone1)>0  and phone1 REGEXP '^[0-9]+$'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                // For the same value, substring from position 4 is "5551234" and the rightmost 7
                // characters give phone 5551234. An 11-digit "41655512345" gives "55512345" and
                // then 5512345.
                sqlstr = "update  customer   set phone=convert(right(substring(phone1,4),7) ,UNSIGNED) where length(phone1)>3 and   phone1 REGEXP '^[0-9]+$'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
            }

            // Both MODIFY statements run unconditionally, so they are re-applied even when the
            // phone columns already existed.
            sqlstr = "ALTER TABLE `customer` MODIFY COLUMN `Distance` VARCHAR(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci DEFAULT NULL;";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);

            sqlstr = "ALTER TABLE `customer` MODIFY COLUMN `dcharge` DOUBLE(15,5) NOT NULL DEFAULT 0.00;";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);




        }


    }

}
