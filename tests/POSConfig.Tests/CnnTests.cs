/*
 * Checks the static CNN helpers and DbClass against the databases that Harness.Reset rebuilds:
 * reading and saving keys of the SQLite config table, translating interface text, converting
 * between Chinese scripts, and querying MariaDB and SQLite through DbClass. These tests change
 * CNN's static state and the files on disk, so every assertion relies only on the seeded data,
 * such as DBname holding jalnotodb.
 */
using System.Data;
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace POSConfig.Tests
{
    public class CnnTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the databases, the working folder and
        /// CNN's static tables are reset before every one.
        /// </summary>
        public CnnTests() { Harness.Reset(); }

        [Fact]
        public void ConfigValuesAreReadAsTextBoolAndInt()
        {
            CNN.loadConfig();
            Assert.Equal("jalnotodb", CNN.config("DBname"));
            // A key that is not in the table gives an empty string, not an error.
            Assert.Equal("", CNN.config("NoSuchKey"));
            Assert.True(CNN.boolConfig("creditcardpayment"));
            Assert.False(CNN.boolConfig("SeparateNoForEachType"));
            Assert.Equal(-1, CNN.intConfig("OrderTypeForPrice3"));
            Assert.True(CNN.isHost);
            string ip = CNN.GetClientAllIp().Split('|')[0];
            // The flag is cleared by hand, then DBdir is saved as the first listed local address
            // with its last character dropped; SaveConfig must leave isHost as it is.
            CNN.isHost = false;
            CNN.SaveConfig("DBdir", ip.Substring(0, ip.Length - 1));
            Assert.False(CNN.isHost);
        }

        [Fact]
        public void SaveConfigKeepsEveryRowAndTheEdit()
        {
            CNN.loadConfig();
            int rows = CNN.DTconfig.Rows.Count;
            CNN.DTconfig.Select("configkey = 'TextForTip'")[0]["configvalue"] = "Gratuity";
            CNN.SaveConfig();
            // SaveConfig with no arguments writes the whole edited DTconfig back; equal row counts
            // show nothing was lost or duplicated, and the id=1 row keeps its value.
            Assert.Equal(rows.ToString(), Harness.Lite("Config.db", "select count(*) from config"));
            Assert.Equal("Gratuity", Harness.Lite("Config.db", "select configvalue from config where configkey='TextForTip'"));
            Assert.Equal("jalnotodb", Harness.Lite("Config.db", "select configvalue from config where id=1"));

            CNN.SaveConfig("ThirdLanguageName", "Espa'nol");
            Assert.Equal("Espa'nol", CNN.config("ThirdLanguageName"));

            // Config.db locked by another program: the update fails, and loadConfig waits for the lock
            Process locker = Process.Start(new ProcessStartInfo("sqlite3", "Config.db") { UseShellExecute = false, RedirectStandardInput = true });
            // sqlite3 holds an exclusive transaction open; the sleep lets it take the lock before
            // the save, and the second thread kills it after three seconds so the lock is
            // released.
            locker.StandardInput.WriteLine("BEGIN EXCLUSIVE; update config set id=id where id=1;");
            locker.StandardInput.Flush();
            System.Threading.Thread.Sleep(500);
            new System.Threading.Thread(() => { System.Threading.Thread.Sleep(3000); locker.Kill(); }).Start();
            Harness.Run(() => Harness.Answer(() => CNN.SaveConfig("ThirdLanguageName", "Deutsch")));
            // Exactly one message box appears, carrying SQLite's locked-database error.
            Assert.StartsWith("database is locked", Harness.Messages.Single());
        }

        [Fact]
        public void FuncLangFollowsTheLanguageAndSimplifiedSetting()
        {
            CNN.enLang = true;
            Assert.Equal("Close", CNN.funcLang("Close"));
            // Without enLang the traditional Chinese entry is used, text with no entry comes back
            // unchanged, and SampleChimeseTexT=1 switches to the simplified form.
            CNN.enLang = false;
            Assert.Equal("關閉", CNN.funcLang("Close"));
            Assert.Equal("Not in table", CNN.funcLang("Not in table"));
            CNN.SaveConfig("SampleChimeseTexT", "1");
            Assert.Equal("关闭", CNN.funcLang("Close"));
            CNN.SaveConfig("SampleChimeseTexT", "0");
        }

        [Fact]
        public void ChineseTurnsBothWays()
        {
            Assert.Equal("關閉總計", CNN.TurnTradCH("关闭总计"));
            Assert.Equal("关闭总计", CNN.TurnSampleCH("關閉總計"));
        }

        [Fact]
        public void SplitFromAndTodaysIdReadMariaDb()
        {
            CNN.loadConfig();
            Harness.Sql("insert into orders (OrderID, Orderdate, TodaysID) values (7, now(), 12); insert into splitinfor (orderID, newID) values (7, 8)");
            // Order 7 is split into order 8, so SplitFrom(8) gives "7"; an ID with no split row
            // gives an empty string, and an unknown order gives a TodaysID of -1.
            Assert.Equal("7", CNN.SplitFrom(8));
            Assert.Equal("", CNN.SplitFrom(9));
            Assert.Equal(12, CNN.getTodaysID(7));
            Assert.Equal(-1, CNN.getTodaysID(99));
        }
    
        [Fact]
        public void DbClassReportsFailuresAndKeepsValues()
        {
            DbClass wrong = new DbClass("localhost", "jalnoto", "wrong", "jalnotodb", "utf8");
            // A failed connection sets status to false and puts the server's message in ErrMess.
            Assert.False(wrong.status);
            Assert.Contains("Access denied", wrong.ErrMess);

            DbClass db = new DbClass("localhost", "jalnoto", CNN.UserPass, "jalnotodb", "utf8");
            Assert.True(db.status);
            // UpdateDB returns -1 on failure, with the message in ErrMess, and otherwise the
            // affected row count; staffid 0 is the only employee, so the count is 1.
            Assert.Equal(-1, db.UpdateDB(db.Mysqlconn, "delete from nosuchtable"));
            Assert.Contains("nosuchtable", db.ErrMess);
            Assert.Equal(1, db.UpdateDB(db.Mysqlconn, "update employee set password='1' where staffid=0", null));
            string name = "kept";
            int id = 5;
            // readfill leaves the ref value alone when the query gives no row (staffid 9) or a
            // value it does not store (EndDate), so "kept" and 5 survive.
            db.readfill(db.Mysqlconn, ref name, "select name from employee where staffid=9");
            db.readfill(db.Mysqlconn, ref id, "select EndDate from employee where staffid=0");
            Assert.Equal("kept", name);
            Assert.Equal(5, id);
            db.readfill(db.Mysqlconn, ref id, "select count(*) from employee");
            Assert.Equal(1, id);
            db.Mysqlconn.Close();
        }

        [Fact]
        public void DbFillInsertsFreshRowsOrAppliesEdits()
        {
            DbClass db = new DbClass("Config.db");
            DataTable table = new DataTable();
            db.TableFill(db.Sqliteconn, "select * from ordertype", ref table);
            db.UpdateDB(db.Sqliteconn, "delete from ordertype");
            // With the rows held in memory and deleted from the file, dbfill inserts all seven;
            // filling the same rows again returns -1.
            Assert.Equal(7, db.dbfill(db.Sqliteconn, "select * from ordertype", table));
            Assert.Equal(-1, db.dbfill(db.Sqliteconn, "select * from ordertype", table));

            db.TableFill(db.Sqliteconn, "select * from ordertype", ref table);
            // The primary key lets Rows.Find look rows up by id; one edit, one delete and one
            // insert are the three changes dbfill2 reports, leaving ids 0 to 5 and 7.
            table.PrimaryKey = new[] { table.Columns["id"] };
            table.Rows.Find(2)["enname"] = "Waiting";
            table.Rows.Find(6).Delete();
            DataRow row = table.NewRow();
            row["id"] = 7;
            row["cnname"] = "網單";
            table.Rows.Add(row);
            Assert.Equal(3, db.dbfill2(db.Sqliteconn, "select * from ordertype", table, "ordertype"));
            db.Sqliteconn.Close();
            Assert.Equal("0|1|2|3|4|5|7", Harness.Lite("Config.db", "select group_concat(id, '|') from ordertype"));
            Assert.Equal("Waiting", Harness.Lite("Config.db", "select enname from ordertype where id=2"));
        }
    }
}
