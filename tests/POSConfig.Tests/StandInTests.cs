/*
 * Exercises the configuration form's jobs that hand work to other programs: database backup,
 * restore, export and conversion, phone list import, the net-order update and raw printing. Each
 * test drives the form through Harness, sometimes after starting a stub process in place of a
 * server or printer. It then checks the result through SQL, through files written to disk and
 * through the messages the harness records in order. Output files go under Harness.Dir/out via
 * Out.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace POSConfig.Tests
{
    /// <summary>The jobs that hand work to another program: cmd.exe (mysqldump, mysql), the net-order server, printers.</summary>
    public class StandInTests
    {
        public StandInTests() { Harness.Reset(); }

        private static string Out(string name)
        {
            string path = Path.Combine(Harness.Dir, "out", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Removing any earlier copy means an assertion can only see what the current run
            // wrote. File.Delete does nothing when the file is absent, so this also works on a
            // first run.
            File.Delete(path);
            return path;
        }

        /// <summary>Logs in, opens 数据库管理 and presses a button whose file dialog gets the given path.</summary>
        private static void PanelButton(string button, string path, Action<POSConfig> before = null, params string[] answers)
        {
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start(CNN.UserPass);
                Harness.Answer(() => Harness.Click(form, "btDBAdmin"));
                // before runs with the database panel already open, so it can set checkboxes or
                // list selections that the button reads. answers go to Answer for the message
                // boxes the button raises, in order.
                if (before != null) before(form);
                Harness.Answer(() => Harness.Click(form, button), f => Harness.ChooseFile(f, path), answers);
                form.Close();
            });
        }

        [Fact]
        public void BackupThenRestoreBringsBackAChangedRow()
        {
            string file = Out("backup.sql");
            PanelButton("btBackup", file);
            Assert.Contains("CREATE TABLE `employee`", File.ReadAllText(file));
            // Changes the staffid 0 password away from the seeded 8888 so the restore has
            // something to undo.
            Harness.Sql("update employee set password='0000' where staffid=0");
            PanelButton("btRestoredb", file, null, "Yes");
            Assert.Equal("8888", Harness.Sql("select password from employee where staffid=0"));
            // The messages hold, in order, the backup success, the overwrite prompt answered Yes,
            // and the restore success.
            Assert.Equal(new[] { "数据库已成功备份到 " + file + " 文件中", "您是否真的想覆盖以前的数据库吗？那么以前的数据库数据将丢失！！！", "数据库还原完成！" }, Harness.Messages);

            Harness.Messages.Clear();
            // Backing up into a folder that does not exist must fail.
            PanelButton("btBackup", Path.Combine(Harness.Dir, "out", "missing", "backup.sql"));
            // This file names the right database, so it passes the check and gets executed, but
            // the update of a missing table makes the restore report failure.
            File.WriteAllText(file, "USE `jalnotodb`;\nUPDATE employee SET password='1111' WHERE staffid=0;\nUPDATE nosuchtable SET x=1;\n");
            PanelButton("btRestoredb", file, null, "Yes");
            Assert.StartsWith("数据库备份失败！(", Harness.Messages[0]);
            // Index 2 is used because index 1 holds the overwrite prompt again, answered Yes.
            Assert.StartsWith("数据库还原失败！(", Harness.Messages[2]);
        }

        [Fact]
        public void RestoreRefusesAFileOfAnotherDatabase()
        {
            string file = Out("other.sql");
            // This dump is for another database. The restore refuses it from its USE line without
            // asking for confirmation, so only one message is recorded and the employee count
            // stays 1.
            File.WriteAllText(file, "USE `shop`;\nDROP TABLE employee;\n");
            PanelButton("btRestoredb", file);
            Assert.Equal("所选择的文件不是属于数据库 JalnotoDB 的备份资料！", Harness.Messages.Single());
            Assert.Equal("1", Harness.Sql("select count(*) from employee"));
        }

        [Fact]
        public void ExportSelectedTablesMenuAndPhones()
        {
            string tables = Out("tables.sql"), menu = Out("menu.sql"), menuTables = Out("menutables.sql"), phones = Out("phones.sql");
            Harness.Sql("insert into customer (Name, phone1) values ('Lee', '2175550100')");
            PanelButton("btOutTables", tables, form =>
            {
                // With multi-select on, only the two tables picked in listBox1 are dumped, so
                // orders must be absent.
                Harness.Find<CheckBox>(form, "chMultSele").Checked = true;
                ListBox list = Harness.Find<ListBox>(form, "listBox1");
                list.SelectedItems.Add("employee");
                list.SelectedItems.Add("zipmap");
            });
            // With cbInctable unchecked, the menu dump leaves out tablesetting; the default run
            // writes menutables.sql with that table included.
            PanelButton("btOutMenu", menu, form => Harness.Find<CheckBox>(form, "cbInctable").Checked = false);
            PanelButton("btOutMenu", menuTables);
            PanelButton("btOutPhone", phones);
            string text = File.ReadAllText(tables);
            Assert.Contains("CREATE TABLE `employee`", text);
            Assert.Contains("CREATE TABLE `zipmap`", text);
            Assert.DoesNotContain("CREATE TABLE `orders`", text);
            text = File.ReadAllText(menu);
            Assert.Contains("INSERT INTO `submenu`", text);
            Assert.DoesNotContain("CREATE TABLE `tablesetting`", text);
            Assert.Contains("CREATE TABLE `tablesetting`", File.ReadAllText(menuTables));
            text = File.ReadAllText(phones);
            // The phone export carries the customer row inserted above along with the
            // customernotes table.
            Assert.Contains("'Lee'", text);
            Assert.Contains("CREATE TABLE `customernotes`", text);
        }
    
        [Fact]
        public void PhoneImportReplacesTheCustomers()
        {
            string dir = Path.Combine(Harness.Dir, "out", "phones");
            Directory.CreateDirectory(dir);
            // Fields may be quoted or plain, and phone numbers lose their dashes in phone1, so
            // 217-555-0100 becomes 2175550100. c.csv ends with a short row, so that whole file is
            // reported unreadable and its first row is not imported either.
            File.WriteAllText(Path.Combine(dir, "a.csv"), "Name,Street,City,State,Zip,Phone\n\"Lee\",\"1 Oak St\",Springfield,IL,62701,217-555-0100\nWong,2 Elm St,Springfield,IL,62702,217-555-0101\n");
            File.WriteAllText(Path.Combine(dir, "b.csv"), "Name,Street,City,State,Zip,Phone\nDiaz,3 Ash St,Chatham,IL,62629,217-555-0102\n");
            File.WriteAllText(Path.Combine(dir, "c.csv"), "Name,Street,City,State,Zip,Phone\nKim,4 Oak St,Chatham,IL,62629,217-555-0103\nKim\n");
            // These rows must disappear: the import replaces the customer list and empties
            // customernotes.
            Harness.Sql("insert into customer (Name) values ('Old'); insert into customernotes (notes) values ('x')");
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start(CNN.UserPass);
                Harness.Answer(() => Harness.Click(form, "btDBAdmin"));
                Harness.Find<TextBox>(form, "textBox3").Text = "/usr/bin";
                int open = Harness.Connections();
                // The first attempt answers OK and then Cancel. Cancelling must leave the open
                // connection count where it was; the second attempt answers OK twice and performs
                // the import.
                Harness.Answer(() => Harness.Click(form, "btReadPhoneNum"), f => Harness.ChooseFolder(f, dir), "OK", "Cancel");
                Assert.Equal(open, Harness.Connections());
                Harness.Answer(() => Harness.Click(form, "btReadPhoneNum"), f => Harness.ChooseFolder(f, dir), "OK", "OK");
                form.Close();
            });
            Assert.Equal("Lee|2175550100,Wong|2175550101,Diaz|2175550102", Harness.Sql("select group_concat(concat(Name, '|', phone1) order by CustomerID) from customer"));
            Assert.Equal("0", Harness.Sql("select count(*) from customernotes"));
            // The last message reports the totals, while the unreadable file gets its own message
            // naming its path.
            Assert.Equal("完成.共导入 3 个文件,共 3个记录。", Harness.Messages.Last());
            Assert.Contains("不能读取指定文件:" + Path.Combine(dir, "c.csv"), Harness.Messages);
        }
    
        [Fact]
        public void OldDatabaseTurnsIntoJalnotodb()
        {
            string file = Out("old.sql");
            // An old-style dump of database jalnoto with a few tables in their old shape, which
            // the conversion must upgrade into jalnotodb.
            File.WriteAllText(file, "CREATE DATABASE IF NOT EXISTS jalnoto;\nUSE jalnoto;\n"
                + "CREATE TABLE customer (CustomerID int NOT NULL auto_increment, Name varchar(50), phone1 varchar(50), type varchar(45) NOT NULL default 'Z', dcharge double(15,5) default 0, Distance varchar(50), PRIMARY KEY (CustomerID));\n"
                + "INSERT INTO customer VALUES (1,'Lee','2175550100','',0,NULL);\n"
                + "CREATE TABLE description (id int NOT NULL, name varchar(100), PRIMARY KEY (id));\n"
                + "CREATE TABLE orders (OrderID int NOT NULL auto_increment, Orderdate datetime, TodaysID int, PRIMARY KEY (OrderID));\n"
                + "INSERT INTO orders VALUES (1,'2019-01-01',1);\n"
                + "CREATE TABLE creditinfo (id int NOT NULL, infodate datetime, PRIMARY KEY (id));\n");
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start(CNN.UserPass);
                // The first click's file dialog gets no handler. The employee count still being 1
                // shows that the current database was left as it was.
                Harness.Answer(() => Harness.Click(form, "btTurn"), null, "Yes");
                Assert.Equal("1", Harness.Sql("select count(*) from employee"));
                Harness.Answer(() => Harness.Click(form, "btTurn"), f => Harness.ChooseFile(f, file), "Yes", "Yes");
                form.Close();
            });
            Assert.Equal("数据库还原完成！", Harness.Messages.Last());
            // Sql returns tab-separated columns. The empty type becomes Home, and phone1
            // 2175550100 is split into parea 217 and phone 5550100.
            Assert.Equal("Lee\tHome\t217\t5550100", Harness.Sql("select Name, type, parea, phone from customer"));
            // dcharge, which is nullable in the old dump, must come out NOT NULL. Tables missing
            // from the dump are created and old ones gain new columns, while the old orders row is
            // kept.
            Assert.Equal("NO", Harness.Sql("select is_nullable from information_schema.columns where table_schema='jalnotodb' and table_name='customer' and column_name='dcharge'"));
            Assert.Contains("saveTime", Harness.Sql("select group_concat(column_name) from information_schema.columns where table_schema='jalnotodb' and table_name='creditinfo'"));
            Assert.Equal("1", Harness.Sql("select count(*) from orders"));
            string columns = Harness.Sql("select group_concat(column_name) from information_schema.columns where table_schema='jalnotodb' and table_name in ('description', 'orders')");
            Assert.Contains("StartAmount", columns);
            Assert.Contains("OperaterID", columns);
            string tables = Harness.Sql("show tables");
            Assert.Contains("credittransinfonfc", tables);
            Assert.Contains("printerstatus", tables);
        }

        private static string BesideProgram(string pattern)
        {
            // Takes the newest file matching the pattern beside the running program, returns its
            // text and deletes it so a later run cannot pick up a stale copy. Last throws if no
            // file matches.
            string dir = Path.GetDirectoryName(Application.ExecutablePath);
            string file = Directory.GetFiles(dir, pattern).OrderBy(f => File.GetLastWriteTime(f)).Last();
            string text = File.ReadAllText(file);
            File.Delete(file);
            return text;
        }

        [Fact]
        public void MacFileAndOldMenuAndPhoneFilesTurn()
        {
            string menu = Out("oldmenu.sql"), phones = Out("oldphones.sql");
            // Both forms of the old name, `Jalnoto` and the jalnoto. prefix, are expected to be
            // rewritten to jalnotodb.
            File.WriteAllText(menu, "USE `Jalnoto`;\nINSERT INTO jalnoto.submenu VALUES ('1');\n");
            File.WriteAllText(phones, "USE jalnoto;\nINSERT INTO customer VALUES (1);\n");
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start(CNN.UserPass);
                Harness.Answer(() => Harness.Click(form, "btMAC"));
                Harness.Answer(() => Harness.Click(form, "btTurnMenu"), f => Harness.ChooseFile(f, menu));
                Harness.Answer(() => Harness.Click(form, "btTelTurn"), f => Harness.ChooseFile(f, phones));
                form.Close();
            });
            string mac = CNN.getmac();
            // btMAC writes a file named after the MAC with a .tmp suffix, holding client name,
            // client IP and MAC joined by ^; the first recorded message names that file.
            Assert.Equal(CNN.GetClientName() + "^" + CNN.GetClientIp() + "^" + mac, BesideProgram(mac + ".tmp").TrimEnd());
            Assert.Equal("USE `jalnotodb`;\nINSERT INTO jalnotodb.submenu VALUES ('1');", BesideProgram("NewMenu*.sql").TrimEnd());
            Assert.Equal("USE jalnotodb;\nINSERT INTO customer VALUES (1);", BesideProgram("NewCustomer*.sql").TrimEnd());
            Assert.StartsWith("SN File :" + mac + ".tmp", Harness.Messages[0]);
        }

        private static void NetOrderUpdate(string restaurants, string store, bool fails = false)
        {
            // Points the net-order settings at a stub server on port 18088. The stub is given the
            // registered restaurant list and a folder to store what it receives, and it is killed
            // in finally even when an assertion fails.
            CNN.SaveConfig("NetOrderDb", "demo");
            CNN.SaveConfig("NetOrderLink", "http://127.0.0.1:18088");
            string registered = Out("restaurants.json");
            File.WriteAllText(registered, restaurants);
            Process server = Harness.Stub("netorder.py", "\"" + registered + "\" \"" + store + "\"", 18088);
            try
            {
                Harness.Run(() =>
                {
                    POSConfig form = Harness.Start(CNN.UserPass);
                    int open = Harness.Connections();
                    Action update = () => Harness.Answer(() => Harness.Field<ToolStripMenuItem>(form, "netOrderMenuUpdate").PerformClick());
                    // When fails is set, the WebException from the update is expected to escape
                    // the click. Either way, the open connection count must return to where it
                    // was.
                    if (fails) Assert.Throws<System.Net.WebException>(update); else update();
                    Assert.Equal(open, Harness.Connections());
                    // label4 reads "Update finish." when nothing was reported and "Check NetOrder
                    // Information." otherwise.
                    if (!fails) Assert.Equal(Harness.Messages.Count == 0 ? "Update finish." : "Check NetOrder Information.", Harness.Find<Label>(form, "label4").Text);
                    form.Close();
                });
            }
            finally { server.Kill(); }
        }

        [Fact]
        public void NetOrderMenuUpdateSendsTheMenu()
        {
            string store = Path.Combine(Harness.Dir, "out", "netorder");
            if (Directory.Exists(store)) Directory.Delete(store, true);
            // The dish name contains double quotes, which submenu.json must carry escaped.
            Harness.Sql("insert into submenu (submenuID, menucatagoryID, EnDishName, CnDishName) values ('9', 1, 'Lo Meinein \"Big\"', '大')");
            string restaurants = File.ReadAllText(Path.Combine(Harness.Root, "stubs", "netorder.json"));
            // A directory named employee.json keeps the stub from writing that file, so the first
            // update fails. The directory is then removed and the update run again.
            Directory.CreateDirectory(Path.Combine(store, "demo", "employee.json"));
            NetOrderUpdate(restaurants, store, true);
            Directory.Delete(Path.Combine(store, "demo", "employee.json"));
            NetOrderUpdate(restaurants, store);
            Assert.Empty(Harness.Messages);
            string submenu = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Path.Combine(store, "demo", "submenu.json"))).ToString();
            Assert.Contains("Wonton Soup", submenu);
            Assert.Contains("Lo Mein \\\"Big\\\"", submenu);
            // employee.json must carry the seeded password 8888.
            Assert.Contains("\"8888\"", File.ReadAllText(Path.Combine(store, "demo", "employee.json")));
            Newtonsoft.Json.Linq.JObject config = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Path.Combine(store, "demo", "config.json")));
            // config.json holds a config_f map whose entry "1" is configkey, and a config array of
            // 21 entries.
            Assert.Equal("configkey", (string)config["config_f"]["1"]);
            Assert.Equal(21, ((Newtonsoft.Json.Linq.JArray)config["config"]).Count);
            Assert.True(File.Exists(Path.Combine(store, "demo", "languages.json")));
        }

        [Fact]
        public void NetOrderRefusesARestaurantThatDiffers()
        {
            string store = Path.Combine(Harness.Dir, "out", "netorder2");
            // The registered record's tel differs from the restaurant's own, so the update stops
            // with a message quoting it, and the store folder is never created.
            NetOrderUpdate("{\"demo\": {\"name\": \"Golden Dragon\", \"tel\": \"Tel: 000\", \"address\": \"12 Main Street,Springfield, IL 62701\", \"status\": \"1\"}}", store);
            Assert.Equal("Net Order Restaurant Tel Invalid:Tel: 000", Harness.Messages.Single());
            Assert.False(Directory.Exists(store));
        }

        [Fact]
        public void RawPrintTestReachesThePrinterPort()
        {
            string received = Out("printer.bin");
            // printTest logs in, presses btPrint in the printer setup and closes it. Run once with
            // nothing listening on port 9100, it must record the failure message.
            Action printTest = () => Harness.Run(() =>
            {
                POSConfig form = Harness.Start(CNN.UserPass);
                Harness.Answer(() => Harness.Click(form, "btPrinter"), f =>
                {
                    Harness.Answer(() => Harness.Click(f, "btPrint"));
                    Harness.Click(f, "bnclose");
                });
                form.Close();
            });
            printTest();
            Assert.Equal("发送打印数据失败。", Harness.Messages.Single());
            Harness.Messages.Clear();
            // This stub listens on port 9100 and saves what it receives into printer.bin.
            Process printer = Harness.Stub("printer.py", "\"" + received + "\"", 9100);
            try
            {
                printTest();
                // Gives the stub time to write the bytes before it is killed.
                System.Threading.Thread.Sleep(500);
            }
            finally { printer.Kill(); }
            byte[] bytes = File.ReadAllBytes(received);
            // The job is read back as GB2312 text. It must contain the test title, the port line,
            // the row of multiples of 9 and the escape byte followed by E.
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            string text = gb2312.GetString(bytes);
            Assert.Contains("免驱打印测试", text);
            Assert.Contains("打印端口:127.0.0.1", text);
            Assert.Contains("9 18 27 36 45 54 63 72 81", text);
            Assert.Contains("\x1b" + "E", text);
            Assert.Equal("发送打印数据完成。", Harness.Messages.Single());
        }
    }
}
