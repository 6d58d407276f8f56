/*
 * Brings an existing MySQL database up to the table and column layout the rest of the
 * point-of-sale program reads and writes, working through the connection held by the DbClass
 * argument on the form's own thread. It first tidies a few rows, then works table by table. For
 * each table it loads the column list, or the database's table list, into an ArrayList through
 * GetStructionInfo, and searches that text for each wanted name. It issues ALTER TABLE ADD COLUMN
 * or CREATE TABLE only when the name is not found. A handful of ALTER ... MODIFY statements and
 * the row clean-ups run on every call regardless. Between groups it writes a progress caption to
 * label2, repaints the form and calls GC.Collect.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Collections;
using System.Net.Sockets;
using MySql.Data.MySqlClient;
using System.Xml.Serialization;
using POSLink;
using Newtonsoft.Json.Linq;

namespace POSConfig
{
    public partial class POSConfig : Form
    {
        /// <summary>
        /// Every statement goes through Mydbc.UpdateDB or Mydbc.GetStructionInfo on the same
        /// Mydbc.Mysqlconn, and the results of UpdateDB are never read here. A second call skips
        /// every guarded add or create, because its existence test now succeeds. The unguarded
        /// deletes, updates and MODIFY statements execute again on each call.
        /// </summary>
        private void AutoFixDB(DbClass Mydbc)
        {
            int i;
            string sql;
            // b is the shared "name found" flag. It is set to false before each existence test and
            // only ever switched to true inside a scan loop, so every new test must reset it first
            // or it inherits the previous answer.
            bool b;
            System.Data.DataTable dt = new System.Data.DataTable();

            // Removes detail rows attached to order id -1 before any layout work starts. No other
            // order id is touched.
            sql = "delete from  orderdetails  where orderid = -1";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);

            // Only rows whose type is exactly the empty string become 'Home'; rows where type is
            // NULL do not satisfy = '' and are left as they are.
            sql = "update customer  set type='Home' where type='' ";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);


            // The description column list is read once and serves the three tests below. Each
            // entry is searched through its ToString text, so the tests depend only on that text
            // containing the column name.
            sql = "show columns from  description";
            ArrayList list = new ArrayList();
            b = false;
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);


            // Turns on printerprev rows 2, 142 and 242 when they are disabled; rows already
            // enabled and all other ids are unchanged. It sits between reading the description
            // columns and testing them, which is harmless because it does not touch the
            // description table.
            sql = "update  printerprev  set isenable = 1 where (id=2 or id=142 or id=242 ) and isenable =0";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);

            // The loop visits every entry with no early exit. b ends true if any entry's trimmed
            // text contains "StartAmount" anywhere, as a case-sensitive substring, so an entry
            // such as "StartAmountOld" would also count as present.
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("StartAmount") != -1) { b = true; }
            }
            // NOT NULL with default 0 means rows that already exist receive 0 in the new column at
            // the moment it is added.
            if (!b)
            {
                sql = "ALTER TABLE description ADD COLUMN StartAmount double(15,5) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            // The list is not reloaded after an ALTER. That does not matter here, because each
            // test on the same table looks for a different name and the scan only needs the
            // columns that existed at the start.
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("GeoLocation") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE description ADD COLUMN GeoLocation varchar(50) NOT NULL default ''";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("DistanceDcharge") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE description ADD COLUMN DistanceDcharge varchar(100) NOT NULL default ''";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            // Control.Refresh repaints the form immediately. Without it the caption would not
            // show, because this method keeps the UI thread busy until every statement has
            // finished.
            label2.Text = "Turn:phoneinfo...";
            this.Refresh();
            // A fresh ArrayList per table keeps the previous table's columns out of the search.
            // Reusing the old list would let a phoneinfo test match a column that belongs to
            // description.
            list = new ArrayList();
            b = false;
            sql = "show columns from  phoneinfo";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("Status") != -1) { b = true; }
            }
            if (!b)
            {
                // Status is nullable with a NULL default, so existing phoneinfo rows get NULL
                // rather than any status letter.
                sql = "ALTER TABLE phoneinfo  ADD COLUMN Status varchar(1) default NULL";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            // creditinfo gets a single optional datetime column; existing rows hold NULL in it.
            sql = "show columns from  creditinfo";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("saveTime") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE creditinfo ADD COLUMN saveTime datetime default NULL";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            list = new ArrayList();
            b = false;
            // sections and menucatagory below each get one flag column, both tinyint(1) NOT NULL
            // defaulting to 0, so all existing rows start with the flag off.
            sql = "show columns from  sections";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("AnyCombo") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE sections  ADD COLUMN AnyCombo tinyint(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            sql = "show columns from  menucatagory";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                // This test runs only against menucatagory's columns, so the shorter "AnyCombo"
                // search on sections above cannot be satisfied by this longer name.
                if (list[i].ToString().Trim().IndexOf("NoShowInAnyCombo") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE menucatagory  ADD COLUMN NoShowInAnyCombo tinyint(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            // splitinfor gets SplitMode, also defaulting to 0 for existing rows.
            sql = "show columns from  splitinfor";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("SplitMode") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE splitinfor  ADD COLUMN SplitMode tinyint(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            // The submenu column list is loaded once and reused for the PrintLabel, AutoDish and
            // Price3 tests that follow.
            sql = "show columns from  submenu";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("PrintLabel") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE submenu  ADD COLUMN PrintLabel tinyint(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("AutoDish") != -1) { b = true; }
            }
            if (!b)
            {
                // AutoDish is NOT NULL with an empty-string default, so existing rows hold ''
                // rather than NULL.
                sql = "ALTER TABLE submenu  ADD COLUMN AutoDish varchar(200) NOT NULL default ''";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            // Price3 is considered only when the OrderTypeForPrice3 configuration value is
            // non-empty. With an empty value the column is never added by this method, whatever
            // the table holds.
            if (CNN.config("OrderTypeForPrice3").Length > 0)
            {
                b = false;
                for (i = 0; i < list.Count; i++)
                {
                    if (list[i].ToString().Trim().IndexOf("Price3") != -1) { b = true; }
                }
                if (!b)
                {
                    // New rows that do not supply Price3 get -1 from the default. The copy that
                    // follows overwrites -1 for the rows that already exist.
                    sql = "ALTER TABLE submenu  ADD COLUMN Price3 double(15,5) default '-1'";
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);

                    // This copy sits inside the branch that just created Price3, so it runs only
                    // on the call that added the column. Later edits to Price3 survive further
                    // calls. Example: a row with Price1 = 9.5 gets Price3 = 9.5 here; a row
                    // inserted afterwards without Price3 keeps -1.
                    sql = "update submenu  set Price3 = Price1 where 1=1";
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
                }
            }

            label2.Text = "Turn:customer...";
            this.Refresh();
            list = new ArrayList();
            b = false;
            // The customer column list feeds the Distance, dcharge and directio tests. The two
            // MODIFY statements in between do not refresh it.
            sql = "show columns from  customer";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("Distance") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE customer  ADD COLUMN Distance varchar(50) default NULL ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                // The search is case-sensitive, so "dcharge" matches a column named dcharge or any
                // name containing that lowercase text, but not DCharge.
                if (list[i].ToString().Trim().IndexOf("dcharge") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE customer  ADD COLUMN dcharge double(15,5) default '0.00000' ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            // This statement runs on every call and names its schema explicitly, where the rest of
            // the method uses the connection's current database. It needs Distance to exist, which
            // the guarded add just above ensures, so it has to stay after that add.
            sql = "ALTER TABLE `lanriro`.`customer` MODIFY COLUMN `Distance` VARCHAR(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci DEFAULT NULL;";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            // Unlike the nullable add above, this redefines dcharge as NOT NULL with default 0. It
            // also runs on every call and depends on the dcharge add having happened first.
            sql = "ALTER TABLE `lanriro`.`customer` MODIFY COLUMN `dcharge` DOUBLE(15,5) NOT NULL DEFAULT 0.00;";

            Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("directio") != -1) { b = true; }
            }
            if (!b)
            {
                // directio is nullable with no value for existing rows. Its test looks for the
                // substring "directio", so any longer name containing it also counts.
                sql = "ALTER TABLE  customer   ADD COLUMN `directio` varchar(50) default NULL";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            // Runs on every call and makes OrderID auto-incrementing. It comes before the orders
            // column read, but that does not affect the tests, which look for other names.
            sql = "ALTER TABLE  orders MODIFY COLUMN `OrderID` INT(10) NOT NULL AUTO_INCREMENT;";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            // Forced garbage collection between table groups. It does not change any database
            // state.
            GC.Collect();
            label2.Text = "Turn:orders...";
            this.Refresh();
            list = new ArrayList();
            b = false;
            sql = "show columns from  orders";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                // The test looks for "Operater" while the column added is OperaterID; once
                // OperaterID exists its name contains the search text, so later calls skip the
                // add.
                if (list[i].ToString().Trim().IndexOf("Operater") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  orders ADD COLUMN OperaterID int(10) default NULL ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            // orders and ordershistory below receive the same set of guarded additions with the
            // same types and defaults. The one exception is OrderStatus, which is added to orders
            // only.
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("CookStatus") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  orders ADD COLUMN CookStatus int(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("OtherCharge") != -1) { b = true; }
            }
            if (!b)
            {
                // OtherCharge, like DiscountPerncent below, is a nullable double(15,5) with a zero
                // default, so only rows that already exist receive 0.00000 when it is added.
                sql = "ALTER TABLE  orders ADD COLUMN OtherCharge double(15,5)  default '0.00000' ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("FristTime") != -1) { b = true; }
            }
            if (!b)
            {
                // FristTime and LastEditTime are stored as varchar(20) text, not datetime, and
                // existing rows hold NULL.
                sql = "ALTER TABLE  orders ADD COLUMN FristTime varchar(20) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("LastEditTime") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  orders ADD COLUMN LastEditTime varchar(20) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                // The lowercase "host" search is case-sensitive; a column whose name contains
                // "host" in lowercase anywhere satisfies it.
                if (list[i].ToString().Trim().IndexOf("host") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  orders ADD COLUMN host varchar(50) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("DiscountPerncent") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  orders ADD COLUMN DiscountPerncent double(15,5) default  '0.00000' ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("PreUnionpay") != -1) { b = true; }
            }
            if (!b)
            {
                // PreUnionpay holds up to 200 characters and is nullable.
                sql = "ALTER TABLE  orders ADD COLUMN PreUnionpay varchar(200) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("OrderStatus") != -1) { b = true; }
            }
            if (!b)
            {
                // OrderStatus is added only to orders; the ordershistory group below has no
                // matching test.
                sql = "ALTER TABLE  orders ADD COLUMN OrderStatus int(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            GC.Collect();
            label2.Text = "Turn:ordershistory...";
            this.Refresh();
            list = new ArrayList();
            b = false;
            // ordershistory has its own column list, so the result from orders says nothing about
            // it. Each of the eight tests repeats the orders logic against this table.
            sql = "show columns from   ordershistory";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                // As for orders, finding "Operater" inside OperaterID is what stops a second add.
                if (list[i].ToString().Trim().IndexOf("Operater") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  ordershistory ADD COLUMN OperaterID int(10) default NULL ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("CookStatus") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  ordershistory ADD COLUMN CookStatus int(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("OtherCharge") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  ordershistory ADD COLUMN OtherCharge double(15,5)  default '0.00000' ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("FristTime") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  ordershistory ADD COLUMN FristTime varchar(20) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("LastEditTime") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  ordershistory ADD COLUMN LastEditTime varchar(20) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("host") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  ordershistory ADD COLUMN host varchar(50) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("DiscountPerncent") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  ordershistory ADD COLUMN DiscountPerncent double(15,5) default  '0.00000' ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("PreUnionpay") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  ordershistory ADD COLUMN PreUnionpay varchar(200) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            // invoice gets the same pattern: one unconditional MODIFY followed by six guarded
            // additions, mirrored later on invoicehistory.
            GC.Collect();
            label2.Text = "Turn:invoice...";
            this.Refresh();
            // Runs on every call, making InvoiceID auto-incrementing in the same way as OrderID on
            // orders.
            sql = "ALTER TABLE invoice MODIFY COLUMN `InvoiceID` INT(10) NOT NULL AUTO_INCREMENT;";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);

            list = new ArrayList();
            b = false;
            sql = "show columns from  invoice";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                // Case-sensitive lowercase "unionpay". The differently cased PreUnionpay lives on
                // orders tables, not on invoice, so it plays no part in this test.
                if (list[i].ToString().Trim().IndexOf("unionpay") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE invoice  ADD COLUMN unionpay varchar(200) default NULL ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("OpTag") != -1) { b = true; }
            }
            if (!b)
            {
                // OpTag and isDeliAcct are nullable tinyint(1) flags, so existing invoices hold
                // NULL rather than 0.
                sql = "ALTER TABLE invoice  ADD COLUMN OpTag TINYINT(1) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("host") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE invoice  ADD COLUMN host varchar(50) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("isDeliAcct") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE invoice  ADD COLUMN isDeliAcct tinyint(1) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("PayAmount") != -1) { b = true; }
            }
            if (!b)
            {
                // PayAmount and PayChange are NOT NULL with default 0, so every existing invoice
                // row reads 0 once they are added.
                sql = "ALTER TABLE invoice  ADD COLUMN PayAmount double(15,5) NOT NULL default '0' ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("PayChange") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE invoice  ADD COLUMN PayChange double(15,5) NOT NULL default '0' ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            GC.Collect();
            label2.Text = "Turn:invoicehistory...";
            this.Refresh();

            // invoicehistory is tested against its own column list. The six additions match
            // invoice's in name, type and default.
            list = new ArrayList();
            b = false;
            sql = "show columns from  invoicehistory";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("unionpay") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE invoicehistory ADD COLUMN unionpay varchar(200) default NULL ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("OpTag") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE invoicehistory  ADD COLUMN OpTag TINYINT(1) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("host") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE invoicehistory ADD COLUMN host varchar(50) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("isDeliAcct") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE invoicehistory ADD COLUMN isDeliAcct tinyint(1) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("PayAmount") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE invoicehistory ADD COLUMN PayAmount double(15,5) NOT NULL default '0' ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("PayChange") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE invoicehistory ADD COLUMN PayChange double(15,5) NOT NULL default '0' ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            // special gets p7 and p8 as nullable decimal(19,4) columns. The searches are plain
            // substrings, so any column name containing "p7" or "p8" counts as present.
            sql = "show columns from  special";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("p7") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE special  ADD COLUMN p7 decimal(19,4) default NULL ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("p8") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE special  ADD COLUMN p8 decimal(19,4) default NULL ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            // employeelog gets paystatus as a NOT NULL int defaulting to 0.
            sql = "show columns from  employeelog";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("paystatus") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE employeelog ADD COLUMN paystatus int(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            GC.Collect();
            label2.Text = "Turn:orderdetails...";
            this.Refresh();

            list = new ArrayList();
            b = false;
            // orderdetails gets four columns, each NOT NULL with default 0.
            sql = "show columns from   orderdetails";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("CookStatus") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  orderdetails  ADD COLUMN CookStatus int(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("SplitID") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  orderdetails  ADD COLUMN SplitID int(2) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("SplitTag") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  orderdetails  ADD COLUMN SplitTag int(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                // Any column whose name contains "Discount" satisfies this test, so a column with
                // a longer name built on it would also stop the add.
                if (list[i].ToString().Trim().IndexOf("Discount") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  orderdetails  ADD COLUMN Discount double(15,5) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            GC.Collect();
            label2.Text = "Turn:orderdetailshistory";
            this.Refresh();

            list = new ArrayList();
            b = false;
            // orderdetailshistory repeats the orderdetails tests against its own column list.
            sql = "show columns from    orderdetailshistory";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("CookStatus") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE   orderdetailshistory ADD COLUMN CookStatus int(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("SplitID") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE   orderdetailshistory ADD COLUMN SplitID int(2) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("SplitTag") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE   orderdetailshistory ADD COLUMN SplitTag int(1) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("Discount") != -1) { b = true; }
            }
            // In the history table, Discount is added only when the PackageCkeckPrintDishDiscount
            // flag is true. orderdetails above gets the column unconditionally. With the flag off,
            // the history table can lack a column the live table has.
            if (!b && CNN.boolConfig("PackageCkeckPrintDishDiscount"))
            {
                sql = "ALTER TABLE   orderdetailshistory ADD COLUMN Discount double(15,5) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            // With "show Tables" the list holds table names, and a substring test on them stands
            // in for an existence check. Any table whose name contains the search text counts as
            // present.
            sql = "show Tables";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);


            GC.Collect();
            label2.Text = "Turn:credittransinfonfc ...";
            this.Refresh();
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("credittransinfonfc") != -1) { b = true; }
            }

            if (!b)
            {
                // Every column of this table is nullable text; amounts and counts are kept as
                // varchar. It has no primary key or index.
                sql = "CREATE TABLE `credittransinfonfc` (";
                sql = sql + "`InvNum` varchar(16)   default NULL,";
                sql = sql + "`PONum` varchar(32) default NULL,";
                sql = sql + "`TenderType` varchar(2) default NULL,";
                sql = sql + "`TransType` varchar(2) default NULL,";
                sql = sql + "`OrigRefNum` varchar(4) default NULL,";
                sql = sql + "`ECRRefNum` varchar(16) default NULL,";
                sql = sql + "`RequestedAmt` varchar(8) default NULL,";
                sql = sql + "`ApprovedAmt` varchar(8) default NULL,";
                sql = sql + "`TipAmt` varchar(8) default NULL,";
                sql = sql + "`TaxAmt` varchar(8) default NULL,";
                sql = sql + "`RemainingBalance` varchar(8) default NULL,";
                sql = sql + "`ExtraBalance` varchar(8) default NULL,";
                sql = sql + "`AuthCode` varchar(10) default NULL,";
                sql = sql + "`ResponseAuthCode` varchar(10) default NULL,";
                sql = sql + "`BogusAccountNum` varchar(50) default NULL,";
                sql = sql + "`CardType` varchar(10) default NULL,";
                sql = sql + "`CvResponse` varchar(8) default NULL,";
                sql = sql + "`HostCode` varchar(32) default NULL,";
                sql = sql + "`HostResponse` varchar(8) default NULL,";
                sql = sql + "`Message` varchar(32) default NULL,";
                sql = sql + "`RefNum` varchar(16) default NULL,";
                sql = sql + "`ResultCode` varchar(6) default NULL,";
                sql = sql + "`ResultTxt` varchar(32) default NULL,";
                sql = sql + "`Timstamp` varchar(14) default NULL,";
                sql = sql + "`ExtData` text default NULL,";
                sql = sql + "`ResponseExtData` text default NULL,";
                sql = sql + "`EDCType` varchar(1) default NULL,";
                sql = sql + "`CreditCount` varchar(8) default NULL,";
                sql = sql + "`CreditAmount` varchar(10) default NULL,";
                sql = sql + "`DebitCount` varchar(8) default NULL,";
                sql = sql + "`DebitAmount` varchar(10) default NULL,";
                sql = sql + "`TID` varchar(20) default NULL,";
                sql = sql + "`MID` varchar(20) default NULL,";
                sql = sql + "`host` varchar(50) default NULL,";
                sql = sql + "`HostTraceNum` varchar(10) default NULL,";
                sql = sql + "`BatchNum` varchar(6) default NULL ";

                sql = sql + ") ENGINE=InnoDB DEFAULT CHARSET=utf8   ;";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            // The column list is read after the possible CREATE. For a table created just now, the
            // host test therefore finds the host column from the CREATE, while SigFileName, which
            // the CREATE lacks, is added to both new and older tables.
            list = new ArrayList();
            b = false;
            sql = "show columns from   credittransinfonfc";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("host") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  credittransinfonfc ADD COLUMN host varchar(50) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("SigFileName") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  credittransinfonfc ADD COLUMN SigFileName varchar(20) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            // Runs on every call and sets TransType's character set and collation. It relies on
            // the table existing, which the create above ensures, and it names its schema
            // explicitly.
            sql = " ALTER TABLE `lanriro`.`credittransinfonfc` MODIFY COLUMN `TransType` VARCHAR(2) CHARACTER SET utf8 COLLATE utf8_general_ci DEFAULT NULL;";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);

            GC.Collect();
            label2.Text = "Turn:credittransinfomps ...";
            this.Refresh();
            list = new ArrayList();
            b = false;
            // credittransinfomps is only altered here, never created, so this block expects the
            // table to exist already. It gets host and a TEXT SigCapture column.
            sql = "show columns from   credittransinfomps";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("host") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  credittransinfomps ADD COLUMN host varchar(50) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("SigCapture") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  credittransinfomps ADD COLUMN SigCapture TEXT default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            GC.Collect();
            label2.Text = "Turn:credittransinfompshistory.";
            this.Refresh();
            list = new ArrayList();
            b = false;
            // The history variant receives the same two guarded columns as credittransinfomps.
            sql = "show columns from   credittransinfompshistory";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("host") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  credittransinfompshistory ADD COLUMN host varchar(50) default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            b = false;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("SigCapture") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE  credittransinfompshistory ADD COLUMN SigCapture TEXT default NULL  ";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            // Each table-existence check reloads "show Tables" into a fresh list, so a table
            // created by an earlier block is visible to later checks.
            sql = "show Tables";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);

            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("closereport") != -1) { b = true; }
            }
            if (!b)
            {
                // closereport rows are keyed by an auto-increment ID. The cash amounts are NOT
                // NULL and default to 0.
                sql = "CREATE TABLE `closereport` (";
                sql = sql + "`ID` int(10) NOT NULL auto_increment,";
                sql = sql + "`ReportDate` datetime default NULL,";
                sql = sql + "`CashStartAmount` double(15,5) NOT NULL default '0',";
                sql = sql + "`CashStartNextDay` double(15,5) NOT NULL default '0',";
                sql = sql + "`Discrepancy` double(15,5) NOT NULL default '0',";
                sql = sql + "`staffID` int(10) NOT NULL default '0',";
                sql = sql + "PRIMARY KEY  (`ID`)";
                sql = sql + ") ENGINE=InnoDB DEFAULT CHARSET=utf8 AUTO_INCREMENT=1 ;";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            list = new ArrayList();
            b = false;
            // CashDrawAmount is not part of the CREATE above, so a table created on this call gets
            // it from this ALTER straight away, just as older tables do.
            sql = "show columns from  closereport";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("CashDrawAmount") != -1) { b = true; }
            }
            if (!b)
            {
                sql = "ALTER TABLE closereport  ADD COLUMN CashDrawAmount double(15,5) NOT NULL default '0'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            sql = "show Tables";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                // A table named clientorderdetails or clientspecialdetails does not contain
                // "clientinfo", so this test is not confused by the two tables created below it.
                if (list[i].ToString().Trim().IndexOf("clientinfo") != -1) { b = true; }
            }
            if (!b)
            {
                // The primary key on ipaddress allows at most one clientinfo row per client
                // address. An extra index on the same column is declared alongside it.
                sql = "CREATE TABLE `clientinfo` (";
                sql = sql + "`TimStamp` timestamp NOT NULL DEFAULT '1979-12-31 16:00:00',";
                sql = sql + "`ipaddress` varchar(50) NOT NULL DEFAULT '127.0.0.1',";
                sql = sql + "`WaiterID` int(10) NOT NULL DEFAULT '-1',";
                sql = sql + "`WaiterRole` int(10) NOT NULL DEFAULT '-1',";
                sql = sql + "`cid` int(10) NOT NULL DEFAULT '-1',";
                sql = sql + "`OrderType` int(10) NOT NULL DEFAULT '0',";
                sql = sql + "`CurrDiscount` double NOT NULL DEFAULT '0',";
                sql = sql + "`CurrTipAmt` double NOT NULL DEFAULT '0',";
                sql = sql + "`CurrDeliFee` double NOT NULL DEFAULT '0',";
                sql = sql + "`CurrNumPerson` int(10) NOT NULL DEFAULT '1',";
                sql = sql + "`boolIndchar` tinyint(1) NOT NULL DEFAULT '0',";
                sql = sql + "`NoTax` tinyint(1) NOT NULL DEFAULT '0',";
                sql = sql + "`CurrTablesID` varchar(20) DEFAULT '',";
                sql = sql + "PRIMARY KEY  (`ipaddress`),";
                sql = sql + "KEY `ipaddress` (`ipaddress`)";
                sql = sql + ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            sql = "show Tables";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("clientorderdetails") != -1) { b = true; }
            }
            if (!b)
            {
                // The composite primary key allows one row per address, line index and OrderID.
                // Separate indexes cover ipaddress, finished, OrderID and printtime.
                sql = "CREATE TABLE `clientorderdetails` (";
                sql = sql + "`TimStamp` timestamp NOT NULL DEFAULT '1979-12-31 16:00:00',";
                sql = sql + "`ipaddress` varchar(50) NOT NULL DEFAULT '127.0.0.1',";
                sql = sql + "`indexs` int(10) NOT NULL DEFAULT '0',";
                sql = sql + "  `dishID` varchar(50) NOT NULL DEFAULT '0',";
                sql = sql + "  `OrderID` int(10) NOT NULL DEFAULT '0',";
                // quantity and printtime are the nullable columns; the remaining fields are NOT
                // NULL with defaults, so an insert that sets only ipaddress, indexs and OrderID
                // still succeeds.
                sql = sql + "  `quantity` double DEFAULT NULL,";
                sql = sql + "  `Fee` double NOT NULL DEFAULT '0',";
                sql = sql + "  `dishprice` double NOT NULL DEFAULT '0',";
                sql = sql + "  `finished` tinyint(1) NOT NULL DEFAULT '0',";
                sql = sql + "  `deleted` tinyint(1) NOT NULL DEFAULT '0',";
                sql = sql + "  `printtime` datetime DEFAULT NULL,";
                sql = sql + "  `taxable` tinyint(1) NOT NULL DEFAULT '1',";
                sql = sql + "  `freedish` tinyint(1) NOT NULL DEFAULT '0',";
                sql = sql + "  `PrintSeq` int(10) DEFAULT NULL,";
                sql = sql + "  `IsAccounted` tinyint(1) NOT NULL DEFAULT '0',";
                sql = sql + "  `IsColor` tinyint(1) NOT NULL DEFAULT '0',";
                sql = sql + "  `IsSendAll` tinyint(1) NOT NULL DEFAULT '0',";
                sql = sql + "  `IsPaid` tinyint(1) NOT NULL DEFAULT '0',";
                sql = sql + "  `TaxType` int(10) NOT NULL DEFAULT '0',";
                sql = sql + "  `CookStatus` int(1) NOT NULL DEFAULT '0',";
                sql = sql + "  `SplitID` int(2) NOT NULL DEFAULT '0',";
                sql = sql + "  `SplitTag` int(1) NOT NULL DEFAULT '0',";
                sql = sql + "  `discount` double NOT NULL DEFAULT '0',";
                sql = sql + "  `clicked` tinyint(1) NOT NULL DEFAULT '0',";
                sql = sql + "  PRIMARY KEY (`ipaddress`,`indexs`,`OrderID`),";
                sql = sql + "   KEY `ipaddress` (`ipaddress`),";
                sql = sql + "  KEY `finished` (`finished`),";
                sql = sql + "  KEY `OrderID` (`OrderID`),";
                sql = sql + "  KEY `printtime` (`printtime`)";

                sql = sql + ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }

            list = new ArrayList();
            b = false;
            sql = "show Tables";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("clientspecialdetails") != -1) { b = true; }
            }
            if (!b)
            {
                // The primary key allows one row per address, order id, dish index and special id,
                // so the same special cannot appear twice on one dish line for one client.
                sql = "CREATE TABLE `clientspecialdetails` (";
                sql = sql + "`TimStamp` timestamp NOT NULL DEFAULT '1979-12-31 16:00:00',";
                sql = sql + "`ipaddress` varchar(50) NOT NULL DEFAULT '127.0.0.1',";
                sql = sql + "  `oid` int(10) NOT NULL DEFAULT '0',";
                sql = sql + "  `dishidindex` int(10) NOT NULL DEFAULT '0',";
                sql = sql + "  `specialid` int(10) NOT NULL DEFAULT '0',";
                sql = sql + "  `methodid` int(10) DEFAULT NULL,";
                sql = sql + "  `subfee` decimal(19,4) NOT NULL DEFAULT '0.0000',";
                sql = sql + "  `item` int(10) NOT NULL DEFAULT '1',";
                sql = sql + "  `addid` int(3) unsigned NOT NULL DEFAULT '1',";
                sql = sql + "  PRIMARY KEY (`ipaddress`,`oid`,`dishidindex`,`specialid`),";
                // The index names do not follow the columns they cover: the index called finished
                // covers ipaddress, and the one called dishid covers dishidindex.
                sql = sql + "  KEY `finished` (`ipaddress`),";
                sql = sql + "  KEY `dishid` (`dishidindex`),";
                sql = sql + "  KEY `oid` (`oid`),";
                sql = sql + "  KEY `specialid` (`specialid`)";
                sql = sql + ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
            list = new ArrayList();
            b = false;
            sql = "show Tables";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].ToString().Trim().IndexOf("preprintdata") != -1) { b = true; }
            }

            if (!b)
            {
                // Each preprintdata row holds one line to print, with its font, size, style and x
                // position. Rows get an auto-increment id and are indexed by PrintPageID, so all
                // lines of one page can be found by that id.
                sql = "CREATE TABLE `preprintdata` (";
                sql = sql + "  `id` int(10) unsigned NOT NULL AUTO_INCREMENT,";
                sql = sql + "  `PrintPageID` varchar(100) NOT NULL DEFAULT '127.0.0.1',";
                sql = sql + "  `PrintTime` datetime NOT NULL DEFAULT '1979-12-31 16:00:00',";
                sql = sql + "  `PrintLine` varchar(255) NOT NULL DEFAULT '',";
                sql = sql + "  `FontName` varchar(20) NOT NULL DEFAULT 'GulimChe',";
                sql = sql + "  `FontStyle` int(2) NOT NULL DEFAULT '0',";
                sql = sql + "  `FontSize` int(3) NOT NULL DEFAULT '12',";
                sql = sql + "  `PrintStyle` varchar(10) NOT NULL DEFAULT '0',";
                sql = sql + "  `xPos` int(3) NOT NULL DEFAULT '0',";
                sql = sql + "  `PrintControl` int(2) NOT NULL DEFAULT '0',";
                sql = sql + "  `IFColor` tinyint(1) unsigned NOT NULL DEFAULT '0',";
                sql = sql + "  `PageTag` int(1) unsigned NOT NULL DEFAULT '0',";

                sql = sql + "  PRIMARY KEY (`id`),";
                sql = sql + "  KEY `id` (`id`),";
                sql = sql + "  KEY `PrintPageID` (`PrintPageID`)";

                sql = sql + ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }


            list = new ArrayList();
            b = false;
            sql = "show Tables";
            Mydbc.GetStructionInfo(Mydbc.Mysqlconn, sql, list);
            for (i = 0; i < list.Count; i++)
            {
                // The substring test also counts any table whose name merely contains
                // "precredittrans".
                if (list[i].ToString().Trim().IndexOf("precredittrans") != -1) { b = true; }
            }

            if (!b)
            {
                // precredittrans allows one row per InvoiceID through its primary key. Its money
                // columns are float(9,2) with 0.00 defaults.
                sql = "CREATE TABLE `precredittrans` (";
                sql = sql + "  `InvoiceID` int(10) unsigned NOT NULL default '0',";
                sql = sql + "  `OrderID` int(10) unsigned NOT NULL default '0',";
                sql = sql + "  `UnionPay` varchar(200) default NULL,";
                sql = sql + "  `AcctNo` varchar(50) default NULL,";
                sql = sql + "  `ExpDate` varchar(5) default NULL,";
                sql = sql + "  `CardType` varchar(10) default NULL,";
                sql = sql + "  `AmountPurchase` float(9,2) NOT NULL default '0.00',";
                sql = sql + "  `AmountAuthorize` float(9,2) NOT NULL default '0.00',";
                sql = sql + "  `AmountGratuity` float(9,2) NOT NULL default '0.00',";
                sql = sql + "  `AmountTax` float(9,2) NOT NULL default '0.00',";
                // Because of ON UPDATE CURRENT_TIMESTAMP, MySQL rewrites TimStamp whenever the row
                // changes. PostTimeStamp has no such clause and changes only when written
                // explicitly.
                sql = sql + "  `TimStamp` timestamp NOT NULL default CURRENT_TIMESTAMP on update CURRENT_TIMESTAMP,";
                sql = sql + "  `CVVData` varchar(50) default NULL,";
                sql = sql + "  `AvsAddress` varchar(45) default NULL,";
                sql = sql + "  `AvsZip` varchar(8) default NULL,";
                sql = sql + "  `TranCode` varchar(15) NOT NULL default '',";
                sql = sql + "  `AuthCode` varchar(15) default NULL,";
                sql = sql + "  `AcqRefData` varchar(40) default NULL,";
                sql = sql + "  `RecordNo` varchar(10) default NULL,";
                sql = sql + "  `OperatorID` int(10) unsigned default NULL,";
                sql = sql + "  `CredMethod` int(2) NOT NULL default '1',";
                sql = sql + "  `IsVoid` tinyint(1) default NULL,";
                sql = sql + "  `PostTimeStamp` timestamp NOT NULL default '1980-01-01 00:00:00',";
                sql = sql + "  `AvsResult` varchar(5) default NULL,";
                sql = sql + "  `CVVResult` varchar(5) default NULL,";
                sql = sql + "  `RefNo` varchar(15) default NULL,";
                sql = sql + "  `Track2` varchar(100) NOT NULL default '',";
                sql = sql + "  `IsAdjusting` tinyint(1) NOT NULL default '0',";
                sql = sql + "  `TransactionIDVCode` varchar(20) default NULL,";
                sql = sql + "  `VarLenFIDValue` varchar(99) default NULL,";
                // These four columns are NOT NULL with a single-space default, not an empty
                // string, so unset values read back as " ".
                sql = sql + "  `Cvv2Presence` varchar(1) NOT NULL default ' ',";
                sql = sql + "  `CClastfor` varchar(4) NOT NULL default ' ',";
                sql = sql + "  `FirstName` varchar(20) NOT NULL default ' ',";
                sql = sql + "  `LastName` varchar(20) NOT NULL default ' ',";


                sql = sql + "  PRIMARY KEY  (`InvoiceID`)";
                sql = sql + ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
            }
        }
    }
}
