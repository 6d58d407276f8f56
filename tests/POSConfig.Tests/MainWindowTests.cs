/*
 * Exercises the main window's tools. Each test logs in through WithMain, clicks buttons or menu
 * items through Press or Menu, answers the boxes that follow, and then checks MariaDB, the SQLite
 * files, CNN or the collected message texts. Tests seed their own rows with Harness.Sql or
 * Harness.Lite on top of the data Reset restores, so the asserted counts depend on that seed.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace POSConfig.Tests
{
    /// <summary>The jobs of the main window that stay inside MariaDB and the SQLite files.</summary>
    public class MainWindowTests
    {
        public MainWindowTests() { Harness.Reset(); }

        /// <summary>
        /// Each call opens a fresh logged-in window and closes it afterwards, so a test can call it
        /// twice to run a tool again against changed data.
        /// </summary>
        private static void WithMain(Action<POSConfig> work)
        {
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start(CNN.UserPass);
                work(form);
                form.Close();
            });
        }

        private static void Menu(POSConfig form, string name, Action<Form> onForm = null, params string[] answers)
        {
            // Menu items are reached through their fields because they are not in the Controls
            // tree.
            Harness.Answer(() => Harness.Field<ToolStripMenuItem>(form, name).PerformClick(), onForm, answers);
        }

        private static void Press(Control parent, string name, params string[] answers)
        {
            Harness.Answer(() => Harness.Click(parent, name), null, answers);
        }

        [Fact]
        public void ConfigGridShowsEachCategoryAndSavesAnEdit()
        {
            // The whole table is captured first, so the final comparison proves that only the two
            // edited values changed.
            string before = Harness.Lite("Config.db", "select configkey || '=' || configvalue from config order by id");
            WithMain(form =>
            {
                DataGridView grid = Harness.Find<DataGridView>(form, "dgview");
                string[] radios = { "rdBaseSet", "rdSystemSet", "rdOrderSet", "rdTaxSet", "rdPaySet", "rdPrintSet", "rdTipSet" };
                // Each category radio filters the grid, and these are the row counts the seeded
                // config gives per category.
                int[] counts = { 4, 7, 6, 1, 1, 1, 1 };
                for (int i = 0; i < radios.Length; i++)
                {
                    Harness.Find<RadioButton>(form, radios[i]).Checked = true;
                    Assert.Equal(counts[i], grid.Rows.Count);
                }
                Assert.Equal("TextForTip", grid.Rows[0].Cells[3].Value);
                // After rdTipSet the grid holds only TextForTip; EndEdit commits the edit, which
                // must survive switching back to another category before the save.
                grid.Rows[0].Cells["value"].Value = "Gratuity";
                grid.EndEdit();
                Harness.Find<RadioButton>(form, "rdBaseSet").Checked = true;
                DataGridViewCell flag = grid.Rows[3].Cells["value"];
                Assert.Equal("IfNeedHostFunction", grid.Rows[3].Cells[3].Value);
                Assert.Equal("1", flag.FormattedValue);
                // Edit changes the flag the way typing would, and the single btSave click must
                // store both edits from the two categories.
                Edit(flag, "0");
                Harness.Click(form, "btSave");
                Assert.Equal("0", grid.Rows[3].Cells["value"].FormattedValue);
            });
            Assert.Equal(before.Replace("TextForTip=Tip", "TextForTip=Gratuity").Replace("IfNeedHostFunction=1", "IfNeedHostFunction=0"),
                Harness.Lite("Config.db", "select configkey || '=' || configvalue from config order by id"));
        }

        [Fact]
        public void SearchByTextAndById()
        {
            WithMain(form =>
            {
                DataGridView grid = Harness.Find<DataGridView>(form, "dgview");
                TextBox box = Harness.Find<TextBox>(form, "textBox4");
                // btSearch matches text, here the Chinese descriptions; button3 matches an id, and
                // 6 gives ComPort.
                box.Text = "默认";
                Press(form, "btSearch");
                Assert.Equal("Language", grid.Rows.Cast<DataGridViewRow>().Single().Cells[3].Value);
                box.Text = "编号";
                Press(form, "btSearch");
                Assert.Equal(3, grid.Rows.Count);
                // The flag cell of a search result can be edited in place.
                DataGridViewCell flag = grid.Rows[0].Cells["value"];
                Assert.Equal("0", flag.FormattedValue);
                Edit(flag, "1");
                Assert.Equal("1", flag.FormattedValue);
                box.Text = "6";
                Press(form, "button3");
                Assert.Equal("ComPort", grid.Rows.Cast<DataGridViewRow>().Single().Cells[3].Value);
                // A search with no hit shows 没找到！, and an empty box shows 输入查找的内容！ for both
                // buttons, giving the four messages in order.
                box.Text = "zzz";
                Press(form, "btSearch");
                box.Text = "999";
                Press(form, "button3");
                box.Text = "";
                Press(form, "btSearch");
                Press(form, "button3");
            });
            Assert.Equal(new[] { "没找到！", "没找到！", "输入查找的内容！", "输入查找的内容！" }, Harness.Messages);
        }

        [Fact]
        public void OrderDataToolsWorkOnMariaDb()
        {
            // Two locked orders and an invoice go into jalnotodb, and one buffetconfig row into
            // the jalnotolog database.
            Harness.Sql("insert into orders (OrderID, Orderdate, locked) values (1, now(), 1), (2, now(), 1); insert into invoice (OrderID) values (1)");
            Harness.Sql("insert into buffetconfig (name) values ('sn')", "jalnotolog");
            WithMain(form =>
            {
                // btBossPw's box text is the first message; btDBAdmin adds none, since the next
                // message comes from the unlock.
                Press(form, "btBossPw");
                Press(form, "btDBAdmin");
                Press(form, "btUnLockAll");
                Assert.Equal("0", Harness.Sql("select sum(locked) from orders"));
                Press(form, "btDelAllSN");
                // btInit asks before wiping: Cancel leaves both orders, OK clears orders and
                // invoice, and the question is shown once for each click.
                Press(form, "btInit", "Cancel");
                Assert.Equal("2", Harness.Sql("select count(*) from orders"));
                Press(form, "btInit", "OK");
            });
            Assert.Equal(new[] { "8888", "UnLock ALL. OK. ", "Init SN Table: OK .", "本操作将清除全部下单数据，不可恢复，是否继续？",
                "本操作将清除全部下单数据，不可恢复，是否继续？", "Init Table: OK ." }, Harness.Messages);
            Assert.Equal("0\t0", Harness.Sql("select (select count(*) from orders), (select count(*) from invoice)"));
            Assert.Equal("0", Harness.Sql("select count(*) from buffetconfig", "jalnotolog"));
        }

        [Fact]
        public void FixLogCreatesTheLogTables()
        {
            // Both log tables are dropped, so btFixLog must create them again.
            Harness.Sql("drop table buffetconfig; drop table jalnotolog", "jalnotolog");
            WithMain(form =>
            {
                // Equal counts before and after show that the fix leaves no extra MariaDB
                // connection open.
                int open = Harness.Connections();
                Press(form, "btFixLog");
                Assert.Equal(open, Harness.Connections());
            });
            Assert.Equal("buffetconfig\njalnotolog", Harness.Sql("show tables", "jalnotolog"));
            Assert.Equal("Fix JalnotoLog.: OK .", Harness.Messages.Single());
            // The fix also sets up a jalnoto user for any host with CNN.UserPass, checked through
            // MariaDB's password() function.
            Assert.Equal("1", Harness.Sql("select count(*) from user where user='jalnoto' and host='%' and authentication_string=password('" + CNN.UserPass + "')", "mysql"));
        }

        private static void Edit(DataGridViewCell cell, string text)
        {
            // Typing through the editing control goes through the grid's own parsing and
            // formatting, unlike setting Value directly.
            DataGridView grid = cell.DataGridView;
            grid.CurrentCell = cell;
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void DatabasePanelEditsTables()
        {
            WithMain(form =>
            {
                Press(form, "btDBAdmin");
                Assert.True(Harness.Find<Panel>(form, "panlDB").Visible);
                ListBox tables = Harness.Find<ListBox>(form, "listBox1");
                Assert.Contains("employee", tables.Items.Cast<string>());
                // Selecting a table writes its select query into textBox1, and button1 runs
                // whatever statement the box holds.
                tables.SelectedItem = "employee";
                Assert.Equal("select * from employee", Harness.Find<TextBox>(form, "textBox1").Text);
                Press(form, "button1");
                DataGridView grid = Harness.Find<DataGridView>(form, "dataGridView1");
                Assert.Equal("Boss", grid.Rows[0].Cells["name"].Value);

                Harness.Find<TextBox>(form, "textBox1").Text = "insert into employee (staffid, name) values (5, 'Cook')";
                // After an insert or an ALTER, the grid shows the changed table: two employees,
                // then a new note column.
                Press(form, "button1");
                Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                Harness.Find<TextBox>(form, "textBox1").Text = "ALTER TABLE employee ADD COLUMN note varchar(10)";
                Press(form, "button1");
                Assert.True(grid.Columns.Contains("note"));
                Edit(grid.Rows[0].Cells["name"], "Owner");
                Press(form, "btTbSave");
                Assert.Equal("Owner", Harness.Sql("select name from employee where staffid=0"));

                Edit(grid.Rows[1].Cells["name"], "Chef");
                // Moving the current cell commits the Chef edit to its row; answering Yes to
                // btDisChange discards it, so row 1 shows Cook again.
                grid.CurrentCell = grid.Rows[0].Cells["name"];
                Press(form, "btDisChange", "Yes");
                Assert.Equal("Cook", grid.Rows[1].Cells["name"].Value);

                grid.CurrentCell = grid.Rows[1].Cells["name"];
                // The test enables btDelDate itself; the row removal reaches MariaDB only through
                // btTbSave.
                Harness.Find<Button>(form, "btDelDate").Enabled = true;
                Press(form, "btDelDate");
                Press(form, "btTbSave");
                Assert.Equal("0", Harness.Sql("select count(*) from employee where staffid=5"));

                int open = Harness.Connections();
                // The first btuser creates jalnoto@% without leaving a connection open, the second
                // finds the user already there, and btDelUser removes it.
                Press(form, "btuser");
                Assert.Equal(open, Harness.Connections());
                Assert.Equal("1", Harness.Sql("select count(*) from mysql.user where user='jalnoto' and host='%'"));
                Press(form, "btuser");
                Press(form, "btDelUser");
                Assert.Equal("0", Harness.Sql("select count(*) from mysql.user where user='jalnoto' and host='%'"));
                Press(form, "btReturn");
                Assert.False(Harness.Find<Panel>(form, "panlDB").Visible);
            });
            Assert.Equal(new[] { "您是否真的要放弃已修改的数据！", "用户名:  jalnoto 创建完成，并已设置权限 。", "用户名:  jalnoto 已存在并已设置权限。", "用户名:  jalnoto 已删除。" }, Harness.Messages);
        }

        [Fact]
        public void MenuExportsAsJson()
        {
            // Exports are written next to the running executable; older ones are deleted first so
            // that exactly one file is found.
            string dir = Path.GetDirectoryName(Application.ExecutablePath);
            foreach (string old in Directory.GetFiles(dir, "menu_json_*.txt")) File.Delete(old);
            // The seeded dish names hold a double quote, an apostrophe and a colon: the quote
            // survives in the JSON, while the second name comes out as General Tsos Chicken.
            Harness.Sql("insert into submenu (submenuID, menucatagoryID, EnDishName, CnDishName, Price1) values ('9', 1, 'Egg \"Roll\"', '蛋卷', 1.5), ('99', 1, 'General Tso''s Chicken: hot', '左宗棠雞: 辣', 9)");
            WithMain(form =>
            {
                Press(form, "btDBAdmin");
                Harness.Find<CheckBox>(form, "cbMenuJson").Checked = true;
                Press(form, "btOutMenu");
            });
            string file = Directory.GetFiles(dir, "menu_json_*.txt").Single();
            string json = File.ReadAllText(file);
            File.Delete(file);
            Newtonsoft.Json.Linq.JArray menu = Newtonsoft.Json.Linq.JArray.Parse(json);
            // Sections hold categories, which hold dishes; the seeded dish comes first in Soup,
            // and the two new ones follow it.
            Assert.Equal("Dine In", (string)menu[0]["section"]);
            Assert.Equal("Soup", (string)menu[0]["catagory"][0]["catname"]);
            Assert.Equal("雲吞湯", (string)menu[0]["catagory"][0]["submenu"][0]["cname"]);
            Assert.Equal(9.95, (double)menu[1]["catagory"][0]["submenu"][0]["price"]);
            Assert.Equal("Egg \"Roll\"", (string)menu[0]["catagory"][0]["submenu"][1]["ename"]);
            Assert.Equal("General Tsos Chicken", (string)menu[0]["catagory"][0]["submenu"][2]["ename"]);
        }

        [Fact]
        public void ImportSqlRunsEachLineAndRefusesADump()
        {
            File.WriteAllText("orders.sql", "insert into employee (staffid, name) values (7, '安');\nupdate employee set password='1234' where staffid=7;\n");
            File.WriteAllText("dump.sql", "/*!40101 SET NAMES utf8 */;\ninsert into employee (staffid, name) values (8, 'Bob');\n");
            WithMain(form =>
            {
                Harness.Answer(() => Harness.Click(form, "btExecSql"), f => Harness.ChooseFile(f, Path.GetFullPath("orders.sql")));
                Harness.Answer(() => Harness.Click(form, "btExecSql"), f => Harness.ChooseFile(f, Path.GetFullPath("dump.sql")));
            });
            Assert.Equal("1234\t安", Harness.Sql("select password, name from employee where staffid=7"));
            Assert.Equal("0", Harness.Sql("select count(*) from employee where staffid=8"));
            Assert.Equal(new[] { "完成.", "SQL文件无效." }, Harness.Messages);
        }

        private static void MakeConfig2()
        {
            File.Copy("Config.db", "Config2.db", true);
            // Config2.db gains a Refund language row missing from Config.db, a second Close row, a
            // new key 22 and a changed printer name, giving one difference of each kind.
            Harness.Lite("Config2.db", "insert into languages values (6,'Refund','Refund','退款'), (7,'Close','Close','关闭');"
                + "insert into config values (22,'NewKey','5',1,1,'新','New','新设置',0); update printers set Pname='Kitchen' where id=1");
        }

        [Fact]
        public void ConfigUpgradeTakesNewerRowsFromConfig2()
        {
            MakeConfig2();
            WithMain(form => Press(form, "btConfigUp"));
            File.Delete("Config2.db");
            Assert.Equal("退款", Harness.Lite("Config.db", "select CnTxt from languages where BaseTxt='Refund'"));
            // The upgrade takes the missing Refund row and NewKey, but adds no second Close row
            // because Close already has one.
            Assert.Equal("1", Harness.Lite("Config.db", "select count(*) from languages where BaseTxt='Close'"));
            Assert.Equal("5", CNN.config("NewKey"));
            Assert.Equal("对比语言包与更新Key完成", Harness.Messages.Single());
        }

        [Fact]
        public void TwoConfigCompareShowsTheChangedRow()
        {
            MakeConfig2();
            string shown = null;
            WithMain(form => Menu(form, "ConfigdbItem", f =>
            {
                // The menu first opens a file dialog for the second database and then the result
                // form; the handler tells the two apart by type.
                if (f is frmShowMess) { shown = Harness.Find<TextBox>(f, "txtMess").Text; f.Close(); }
                else Harness.ChooseFile(f, Path.GetFullPath("Config2.db"));
            }));
            File.Delete("Config2.db");
            // Printer row 1 is listed with both of its names, and key 22 is marked as missing
            // (缺少).
            Assert.Contains("## : 1,【PDF】,", shown);
            Assert.Contains("【Kitchen】", shown);
            Assert.Contains("### 【缺少】: 22,NewKey,", shown);
        }

        [Fact]
        public void MenuSyncBothWays()
        {
            // menuGetHostData copies MariaDB data into the local files: the new price and both
            // sections into Jalnotote.db, and printerprev into Config.db.
            Harness.Sql("update submenu set Price1=4.25 where submenuID='1'; update printerprev set content='9' where id=4");
            WithMain(form => Menu(form, "menuGetHostData"));
            Assert.Equal("4.25", Harness.Lite("Jalnotote.db", "select Price1 from submenu where submenuID='1'"));
            Assert.Equal("2", Harness.Lite("Jalnotote.db", "select count(*) from sections"));
            Assert.Equal("9", Harness.Lite("Config.db", "select content from printerprev where id=4"));

            Harness.Lite("Jalnotote.db", "insert into submenu (submenuID, menucatagoryID, EnDishName, CnDishName, Price1) values ('3', 2, 'Egg Roll', '蛋卷', 1.5)");
            Harness.Lite("Config.db", "update printerprev set content='3' where id=4");
            Harness.Lite("Jalnotote.db", "insert into zipmap (zipcode, city, charge) values ('62701', 'Springfield', 2)");
            // btUNturnMenu, answered OK, pushes the local dish, the printerprev row and the zip
            // code back to MariaDB.
            WithMain(form => Press(form, "btUNturnMenu", "OK"));
            Assert.Equal("3", Harness.Sql("select count(*) from submenu"));
            Assert.Equal("蛋卷", Harness.Sql("select CnDishName from submenu where submenuID='3'"));
            Assert.Equal("3", Harness.Sql("select content from printerprev where id=4"));
            Assert.Equal("Springfield", Harness.Sql("select city from zipmap where zipcode='62701'"));
        }

        private static void AddOrders()
        {
            // Orders 11 to 13 fall two days ago with types 0, 1 and 0, order 14 falls yesterday
            // with type 1, and order 15 falls today; all start with TodaysID 7.
            string day1 = DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd"), day2 = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            Harness.Sql("insert into orders (OrderID, TimStamp, Orderdate, OrderType, TodaysID) values "
                + "(11, '" + day1 + " 10:00', '" + day1 + "', 0, 7), (12, '" + day1 + " 11:00', '" + day1 + "', 1, 7), (13, '" + day1 + " 12:00', '" + day1 + "', 0, 7),"
                + "(14, '" + day2 + " 10:00', '" + day2 + "', 1, 7), (15, now(), curdate(), 1, 7)");
        }

        [Fact]
        public void TodaysIdIsRenumberedPerDayAndPerType()
        {
            AddOrders();
            WithMain(form => Menu(form, "resSetTodaysID"));
            // Past days are numbered by time, so 11, 12 and 13 become 1, 2 and 3 and 14 becomes 1,
            // while today's order 15 keeps 7.
            Assert.Equal("1 2 3 1 7", Harness.Sql("select group_concat(TodaysID order by OrderID separator ' ') from orders"));
            Assert.Equal(new[] { "Operate finished!", "重排完成." }, Harness.Messages);

            CNN.SaveConfig("SeparateNoForEachType", "1");
            WithMain(form => Menu(form, "resSetTodaysID"));
            // With SeparateNoForEachType each type counts on its own: type 0 orders 11 and 13 get
            // 1 and 2, and type 1 order 12 gets 1.
            Assert.Equal("1 1 2 1 7", Harness.Sql("select group_concat(TodaysID order by OrderID separator ' ') from orders"));
        }

        [Fact]
        public void HistoryMovesOldOrders()
        {
            AddOrders();
            // Detail, invoice, special and credit rows belong to different orders, so the move of
            // each related table can be checked.
            Harness.Sql("insert into orderdetails (orderid) values (11), (15); insert into invoice (InvoiceID, OrderID) values (3, 12), (4, 15); insert into specialdetails (oid) values (13);"
                + "insert into credittransinfomps (InvoiceID, AmountAuthorize) values ('3', 9.5), ('4', 2)");
            Harness.Sql("insert into orders (OrderID, Orderdate) values (5, '" + (DateTime.Now.Year - 4) + "-05-01')");
            // Only the order dated four years back moves to history.
            WithMain(form => Menu(form, "Year3PostHistory"));
            Assert.Equal("5", Harness.Sql("select group_concat(OrderID) from ordershistory"));
            Harness.Sql("insert into ordershistory (OrderID) values (12)");
            WithMain(form => Menu(form, "todayPostHistory"));
            // An OrderID already in history makes the move fail with MariaDB's duplicate entry
            // error, and nothing moves: five orders stay, invoicehistory is empty and both detail
            // rows remain.
            Assert.StartsWith("Duplicate entry '12'", Harness.Messages.Last());
            Assert.Equal("5\t0\t2", Harness.Sql("select (select count(*) from orders), (select count(*) from invoicehistory), (select count(*) from orderdetails)"));
            Harness.Sql("delete from ordershistory where OrderID=12");
            WithMain(form => Menu(form, "todayPostHistory"));
            // Every order before today then moves with its rows; order 15 keeps its detail,
            // invoice 4 and that invoice's credit row, while invoice 3's credit row goes to
            // history.
            Assert.Equal("15", Harness.Sql("select group_concat(OrderID) from orders"));
            Assert.Equal("5,11,12,13,14", Harness.Sql("select group_concat(OrderID order by OrderID) from ordershistory"));
            Assert.Equal("11\t12\t13", Harness.Sql("select (select orderid from orderdetailshistory), (select OrderID from invoicehistory), (select oid from specialdetailshistory)"));
            Assert.Equal("15", Harness.Sql("select group_concat(orderid) from orderdetails"));
            Assert.Equal("3\t4", Harness.Sql("select (select group_concat(InvoiceID) from credittransinfompshistory), (select group_concat(InvoiceID) from credittransinfomps)"));
        }

        [Fact]
        public void FixToolsOpensAndCloses()
        {
            bool opened = false;
            // The handler records that the menu opened frmFixTools, then closes it.
            WithMain(form => Menu(form, "TmpFixTool", f => { opened = f is frmFixTools; f.Close(); }));
            Assert.True(opened);
        }
    }
}
