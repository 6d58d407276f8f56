/*
 * Archives old orders into history tables on a MySQL database, keeps the live and history schemas
 * up to date, copies zip code data between a local SQLite file and MySQL, and turns DataTables
 * into JSON. PostHistory first adds any missing columns, then recreates scratch tables, then
 * inside one transaction copies rows from the credit, invoice, order, special and detail tables
 * into their history twins and deletes the copied rows. A row is deleted only when its copy step
 * reports a nonzero result. DtField2Json and DataTableToJson share one key scheme, column position
 * as a string, so the first tells a reader which column name each key in the second stands for.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Net;


using MySql.Data.MySqlClient;

namespace POSConfig
{
	public partial class POSConfig : System.Windows.Forms.Form
	{
        #region DB Tool
        /// <summary>
        /// Runs in three phases on one DbClass connection: schema upgrade, scratch table setup,
        /// then the archive transaction. Mode "TodayMode" archives everything ordered before
        /// midnight today; any other value keeps orders from the last three calendar years plus the
        /// current one. It always ends by closing the connection and showing a message box.
        /// </summary>
        private void PostHistory(string Mode)
        {
            label4.Visible = true;

            // Connection details all come from the shared CNN settings, so a change to
            // CNN.UserName made elsewhere affects this connection too.
            DbClass Db = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
            string sql = "";


             label4.Text = "Check History Table , Start.";
            this.Refresh();

            ArrayList fields = new ArrayList();

            bool check = false;

             // GetStructionInfo fills fields with the column names returned by SHOW COLUMNS; the
             // same list is reused for every check on this table, so columns added below are not
             // in it.
             fields = new ArrayList();
             check = false;
             sql = "show columns from  " + "orders";
            Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
            for (int i = 0; i < fields.Count; i++)
            {
                // The test is a substring match, so the OperaterID column satisfies the check for
                // "Operater".
                if (fields[i].ToString().Trim().IndexOf("Operater") > -1) check = true;
            }
            if (!check)
            {
                // Column is added only when no name in the list contains the text; running the
                // tool again therefore adds nothing twice.
                sql = "ALTER TABLE " + "orders" + "  ADD COLUMN OperaterID int(10) default NULL ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("CookStatus") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orders" + "  ADD COLUMN CookStatus int(1)  default '0'";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("OtherCharge") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orders" + "  ADD COLUMN OtherCharge double(15,5)  default '0.00000' ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("FristTime") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orders" + "  ADD COLUMN FristTime varchar(20) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("LastEditTime") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orders" + "  ADD COLUMN LastEditTime varchar(20) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("host") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orders" + "  ADD COLUMN host varchar(50) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("DiscountPerncent") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orders" + "  ADD COLUMN DiscountPerncent double(15,5) default  '0.00000' ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("PreUnionpay") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orders" + "  ADD COLUMN PreUnionpay varchar(200) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }

             // A fresh list is loaded for invoice before its checks, since the list from orders
             // describes a different table.
             fields = new ArrayList();
             check = false;
             sql = "show columns from  " + "invoice " + "";
            Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("unionpay") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "invoice" + "  ADD COLUMN unionpay varchar(200) default NULL ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("host") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "invoice" + "  ADD COLUMN host varchar(50) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("isDeliAcct") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "invoice" + "  ADD COLUMN isDeliAcct tinyint(1) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("PayChange") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "invoice" + "  ADD COLUMN PayChange double(15,5)  " + "  default '0' ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("PayAmount") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "invoice" + "  ADD COLUMN PayAmount double(15,5)  " + "  default '0' ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }

             // Same pattern for orderdetails: load its columns once, then add each missing one.
             fields = new ArrayList();
             check = false;
             sql = "show columns from  " + "orderdetails " + "";
            Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("CookStatus") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orderdetails" + "  ADD COLUMN CookStatus int(1)  " + "  default '0'";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("SplitID") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orderdetails" + "  ADD COLUMN SplitID int(2)  " + "  default '0'";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("SplitTag") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orderdetails" + "  ADD COLUMN SplitTag int(1)  " + "  default '0'";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                // Any orderdetails column whose name contains "Discount" satisfies this check.
                if (fields[i].ToString().Trim().IndexOf("Discount") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orderdetails" + "  ADD COLUMN Discount double(15,5) " + "  default '0'";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }


             // credittransinfomps gets host and SigCapture, matching what its history table
             // receives further down.
             fields = new ArrayList();
             check = false;
            sql = "show columns from  " + "credittransinfomps " + "";
            Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("host") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "credittransinfomps" + "  ADD COLUMN host varchar(50) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("SigCapture") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "credittransinfomps" + "  ADD COLUMN SigCapture TEXT default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            // Refresh repaints the form right away so the status text shows while the long
            // blocking work continues on the UI thread.
            label4.Text = "Check   Table Finish.";
            this.Refresh();

            // The history tables get the same added columns as their live twins, so the column
            // lists read from them later name columns both sides have.
            fields = new ArrayList();
            check = false;
            sql = "show columns from  " + "ordershistory";
            Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("Operater") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "ordershistory" + " ADD COLUMN OperaterID int(10) default NULL ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("CookStatus") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "ordershistory" + " ADD COLUMN CookStatus int(1)  " + "  default '0'";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("OtherCharge") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "ordershistory" + " ADD COLUMN OtherCharge double(15,5) " + " default '0.00000' ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("FristTime") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "ordershistory" + " ADD COLUMN FristTime varchar(20) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("LastEditTime") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "ordershistory" + " ADD COLUMN LastEditTime varchar(20) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("host") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "ordershistory" + " ADD COLUMN host varchar(50) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("DiscountPerncent") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "ordershistory" + " ADD COLUMN DiscountPerncent double(15,5) default  '0.00000' ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("PreUnionpay") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "ordershistory" + " ADD COLUMN PreUnionpay varchar(200) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }

            fields = new ArrayList();
            check = false;
            sql = "show columns from  " + "invoicehistory";
            Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("unionpay") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "invoicehistory" + " ADD COLUMN unionpay varchar(200) default NULL ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("host") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "invoicehistory" + " ADD COLUMN host varchar(50) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("isDeliAcct") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "invoicehistory" + " ADD COLUMN isDeliAcct tinyint(1) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("PayChange") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "invoicehistory" + " ADD COLUMN PayChange double(15,5) " + "  default '0' ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("PayAmount") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "invoicehistory" + " ADD COLUMN PayAmount double(15,5) " + "  default '0' ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }

            fields = new ArrayList();
            check = false;
            sql = "show columns from  " + "orderdetailshistory" + "";
            Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("CookStatus") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orderdetailshistory" + " ADD COLUMN CookStatus int(1)  " + "  default '0'";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("SplitID") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orderdetailshistory" + " ADD COLUMN SplitID int(2)  " + "  default '0'";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("SplitTag") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orderdetailshistory" + " ADD COLUMN SplitTag int(1) " + " default '0'";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("Discount") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "orderdetailshistory" + " ADD COLUMN Discount double(15,5) " + "  default '0'";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }

            // Last schema step: the credit history table, checked whatever the creditcardpayment
            // setting is.
            fields = new ArrayList();
            check = false;
            sql = "show columns from  " + "credittransinfompshistory" + "";
            Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("host") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "credittransinfompshistory" + " ADD COLUMN host varchar(50) default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }
            check = false;

            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ToString().Trim().IndexOf("SigCapture") > -1) check = true;
            }
            if (!check)
            {
                sql = "ALTER TABLE " + "credittransinfompshistory" + " ADD COLUMN SigCapture TEXT default NULL  ";
                Db.UpdateDB(Db.Mysqlconn, sql, null);
            }

            label4.Text = "Check History Table Finish.";
            this.Refresh();
            // bolok chains the three scratch-table steps; once one fails, the later ones are
            // skipped and DropTablErr collects a note for the failed table.
            bool bolok = false;
            string DropTablErr = "";

            try
            {
                // tempcti is needed only when credit card rows will be archived, which the same
                // setting decides below; when the setting is off bolok still becomes true.
                if (CNN.boolConfig("creditcardpayment"))
                {
                    sql = "DROP TABLE IF EXISTS " + "tempcti";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);
                    sql = "CREATE TABLE  `tempcti` (`InvoiceID` int(10) unsigned NOT NULL default '0',"
                         + " PRIMARY KEY  (`InvoiceID`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);
                }
                bolok = true;
            }
            catch
            {
                bolok = false;
                DropTablErr += " Error:" + "tempcti" + "!";
            }
            if (bolok)
            {
                try
                {
                    sql = "DROP TABLE IF EXISTS " + "tempinv";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);
                    sql = "CREATE TABLE  `tempinv` "
                          + "(`InvoiceID` int(10) unsigned NOT NULL default '0',"
                         + "`OrderID` int(10)  NOT NULL default '0',"
                         + " PRIMARY KEY  (`InvoiceID`),"
                         + "KEY `orderID` (`OrderID`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);
                    bolok = true;
                }
                catch
                {
                    bolok = false;
                    DropTablErr += " Error:" + "tempinv" + "!";
                }
            }
            if (bolok)
            {
                try
                {
                    sql = "DROP TABLE IF EXISTS " + "tempodr";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);
                    sql =
                          "CREATE TABLE  `tempodr` "
                         + "(`OrderID` int(10)  NOT NULL default '0',"
                         + " PRIMARY KEY  (`OrderID`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);
                    bolok = true;
                }
                catch
                {
                    bolok = false;
                    DropTablErr += " Error:" + "tempodr" + "!";
                }
            }
            // A failure here aborts before any row is moved, so the message truthfully says no
            // data changed.
            if (!bolok)
            {
                Db.Mysqlconn.Close();
                Db.Mysqlconn.Dispose();
                Db = null;
                label4.Text = DropTablErr + " Not Change Any Data.";
                this.Refresh();
                MessageBox.Show(DropTablErr + " Not Change Any Data.");
                return;
            }
            // ErrMess is cleared so the COMMIT or ROLLBACK choice below depends only on what
            // happens during the archive steps.
            Db.ErrMess = "";
  

            // Default cutoff is January 1 of the year three before the current one, quoted for
            // direct use in SQL.
            int year = DateTime.Now.Year - 3;
            string date = "'" + year + "-01-01 00:00:00'";


            // Month and day are zero-padded to keep the literal in YYYY-MM-DD form; month 3 and
            // day 7 become 03 and 07.
            if (Mode == "TodayMode")
            {
                DateTime dtime = DateTime.Now;
                string months = dtime.Month.ToString();
                string days = dtime.Day.ToString();
                if (months.Length < 2) months = "0" + months;
                if (days.Length < 2) days = "0" + days;
                date = "'" + dtime.Year + "-" + months + "-" + days + " 00:00:00'";
            }

            // orderid becomes the highest OrderID ordered before the cutoff; every later step
            // moves rows with an OrderID up to and including it.
            Int32 orderid = 0;
            sql =
               "SELECT max(OrderID)  "
            +  "FROM  orders  where    Orderdate <  " + date;


            Db.readfill(Db.Mysqlconn, ref orderid, sql);

            Int32 tran = 0;
            // When readfill leaves orderid at 0, nothing is archived and the method goes straight
            // to the final message.
            if (orderid > 0)
            {
                try
                {
                    // The copy and delete statements below share this transaction and are ended by
                    // the COMMIT or ROLLBACK near the end.
                    Db.UpdateDB(Db.Mysqlconn, "START TRANSACTION", null);
                    if (CNN.boolConfig("creditcardpayment"))
                    {

                        // The Replace turns the text into "insert into credittransinfompshistory "
                        // followed by the SELECT. Credit rows go first because they are found by
                        // joining through invoice and orders, and that join finds nothing once
                        // those rows are deleted. SELECT * with no column list needs both tables
                        // to have the same columns in the same order.
                        sql = " insert into credittransinfomps history".Replace("credittransinfomps history", "credittransinfompshistory ")
                            + "  SELECT credittransinfomps.*  FROM credittransinfomps,invoice, orders "
                            + "   where  credittransinfomps.invoiceid = invoice.invoiceid and "
                            + " invoice.orderid = orders.orderid " + " and   orders.OrderID <=  " + orderid;

                        // A failed copy leaves tran at 0, which blocks the matching delete below
                        // so rows are never removed without a copy.
                        try
                        {
                            tran = Db.UpdateDB(Db.Mysqlconn, sql, null);
                        }
                        catch
                        {
                            tran = 0;

                        }
                        label4.Text = "Tran: [" + tran.ToString() + "] Credit Data(s) to History Table.";
                        this.Refresh();

                        // The archived invoice IDs are saved in tempcti so the delete can name
                        // them without repeating the join.
                        sql = " insert into tempcti  "
                            + " SELECT credittransinfomps.invoiceid  FROM credittransinfomps,invoice, orders "
                            + "   where  credittransinfomps.invoiceid = invoice.invoiceid and "
                            + " invoice.orderid = orders.orderid and    orders.OrderID <=  " + orderid;

                        Db.UpdateDB(Db.Mysqlconn, sql, null);
                        sql = "delete from credittransinfomps where invoiceid in (select invoiceid from tempcti)" ;

                        if (tran > 0) Db.UpdateDB(Db.Mysqlconn, sql, null);
                    }

                    // The column list comes from the history table, so only columns it has are
                    // copied; the live invoice table must have every listed name or the insert
                    // fails.
                    fields = new ArrayList();
                    sql = "show columns from  " + "invoicehistory";
                    Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
                    string fieldsStr = "";
                    // Builds a comma-separated list with no trailing comma: names InvoiceID,
                    // OrderID and host give "InvoiceID,OrderID,host".
                    for (int i = 0; i < fields.Count; i++)
                    {
                        fieldsStr += fields[i];
                        if (i < fields.Count - 1) fieldsStr += ",";

                    }
                    


                    // Invoices are picked by their own OrderID, with no join, so this step does
                    // not depend on the order rows still existing.
                    sql = " insert into invoicehistory  ("
                         + fieldsStr + ")  SELECT "
                         + fieldsStr + "   FROM invoice where "
                         + "   OrderID <=  " + orderid;

                    try
                    {
                        tran = Db.UpdateDB(Db.Mysqlconn, sql, null);
                    }
                    catch
                    {
                        tran = 0;

                    }
                    label4.Text = "Tran: [" + tran.ToString() + "] Invoice Data(s) to History Table.";
                    this.Refresh();

                    sql = "delete from invoice where "
                              + "     OrderID <=  " + orderid;

                    // Invoices are deleted only if the copy returned a nonzero count.
                    if (tran > 0) Db.UpdateDB(Db.Mysqlconn, sql, null);

                    // Orders are handled the same way: columns read from ordershistory, copy, then
                    // delete only after a nonzero result.
                    fields = new ArrayList();
                    sql = "show columns from  " + "ordershistory";
                    Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
                    fieldsStr = "";
                    for (int i = 0; i < fields.Count; i++)
                    {
                        fieldsStr += fields[i];
                        if (i < fields.Count - 1) fieldsStr += ",";

                    }


                    sql = " insert into ordershistory (" + fieldsStr + ")  SELECT "
                         + fieldsStr + "   FROM orders    where    OrderID <=  " + orderid;

                    try
                    {
                        tran = Db.UpdateDB(Db.Mysqlconn, sql, null);
                    }
                    catch
                    {
                        tran = 0;

                    }
                    label4.Text = "Tran: [" + tran.ToString() + "] Order Data(s) to History Table.";
                    this.Refresh();
                    sql = " delete  FROM orders    where    OrderID <=  " + orderid;

                    if (tran > 0) Db.UpdateDB(Db.Mysqlconn, sql, null);

                    // specialdetails links to orders through its oid column and is copied with
                    // SELECT *, so its history table must match it column for column.
                    sql = " insert into specialdetailshistory "
                         + "    SELECT * FROM specialdetails   where   oid <=  " + orderid;

                    try
                    {
                        tran = Db.UpdateDB(Db.Mysqlconn, sql, null);
                    }
                    catch
                    {
                        tran = 0;

                    }
                    label4.Text = "Tran: [" + tran.ToString() + "] Special Data(s) to History Table.";
                    this.Refresh();
                    sql = " delete  FROM specialdetails    where   oid <=  " + orderid;

                    if (tran > 0) Db.UpdateDB(Db.Mysqlconn, sql, null);



                    // printseq values above 127 in the live detail table are capped at 127 before
                    // the detail rows are copied.
                    sql = "update   orderdetails  set printseq =127 where printseq >127";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);

               
                    fields = new ArrayList();
                    sql = "show columns from  " + "orderdetailshistory";
                    Db.GetStructionInfo(Db.Mysqlconn, sql, fields);
                    fieldsStr = "";
                    for (int i = 0; i < fields.Count; i++)
                    {
                        fieldsStr += fields[i];
                        if (i < fields.Count - 1) fieldsStr += ",";
                    }

                    // Detail rows follow the same copy-then-delete rule, keyed by their orderid
                    // column.
                    sql = " insert into orderdetailshistory  ("
                         + fieldsStr
                         + ")  SELECT  " + fieldsStr
                         + "  FROM orderdetails   where   orderid  <=  " + orderid;

                    try
                    {
                        tran = Db.UpdateDB(Db.Mysqlconn, sql, null);
                    }
                    catch
                    {
                        tran = 0;

                    }
                    label4.Text = "Tran: [" + tran.ToString() + "] orderdetails Data(s) to History Table.";
                    this.Refresh();
                    sql = " delete  FROM orderdetails    where   orderid <=  " + orderid;

                    if (tran > 0) Db.UpdateDB(Db.Mysqlconn, sql, null);

                    // Commits only if Db.ErrMess is still empty after all steps above; otherwise
                    // the whole archive is rolled back.
                    sql = Db.ErrMess == "" ? "COMMIT" : "ROLLBACK";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);

                    // The scratch tables are dropped after the transaction ends; tempcti's
                    // contents are no longer needed once the credit delete has run.
                    sql = "DROP TABLE IF EXISTS " + "tempinv";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);

                    sql = "DROP TABLE IF EXISTS " + "tempodr";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);

                    sql = "DROP TABLE IF EXISTS " + "tempcti";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);
                }
                catch (Exception ex)
                {
                    // Any exception escaping the steps above rolls the transaction back and its
                    // message becomes the result shown to the user.
                    tran = 0;
                    Db.UpdateDB(Db.Mysqlconn, "ROLLBACK", null);
                    Db.ErrMess = ex.Message;
                }

            }
            // An empty ErrMess, including the case where no order fell before the cutoff, gives
            // the success message.
            string result = Db.ErrMess == "" ? "Trans Operate Finish!" : Db.ErrMess + " Not Change Any Data.";
             Db.Mysqlconn.Close();
             Db.Mysqlconn.Dispose();
            Db = null;
            MessageBox.Show(result);

        }
        /// <summary>
        /// Archives everything ordered before today rather than using the three-year default.
        /// </summary>
        private void todayPostHistory_Click(object sender, System.EventArgs e)
        {
            PostHistory("TodayMode");
        }
        #endregion

        #region 匯入郵遞區號資料庫資料
        /// <summary>
        /// Needs zipmap.s3db in the working directory and returns at once with a message if it is
        /// missing.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            if (!File.Exists("zipmap.s3db"))
            {
                MessageBox.Show("需要的文件 zipmap.s3db 不存在");
                return;
            }
            DbClass DbMap = new DbClass("zipmap.s3db");
            string datadir = CNN.config("DBdir");

            // This assignment changes the shared CNN.UserName, so it also applies to every later
            // connection built from CNN after this handler returns.
            CNN.UserName = "jalnoto";
            DbClass Db = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
            if (!Db.status)
            {
                MessageBox.Show(Db.ErrMess);
            }
            else
            {
                string sql = "select zipcode from zipmap";
                DataTable dtMysql = new DataTable();
                // Reads every zipcode from the MySQL zipmap table into dtMysql and closes that
                // connection before the SQLite step.
                Db.TableFill(Db.Mysqlconn, sql, ref dtMysql);
                Db.Mysqlconn.Close();
                Db = null;

                // The filled table and the same query text are passed to DbMap.dbfill on the
                // SQLite connection.
                DbMap.dbfill(DbMap.Sqliteconn, sql, dtMysql);
                DbMap.Sqliteconn.Close();
                DbMap = null;
            }


            // The finish message appears in both branches, after the error message when the MySQL
            // connection failed.
            MessageBox.Show("Trans Operate Finish!");

        }

        /// <summary>
        /// Copies coordinates the other way: from the SQLite file into the MySQL database named
        /// "zipmap" instead of CNN.DBname.
        /// </summary>
        private void button7_Click(object sender, System.EventArgs e)
        {
            if (!File.Exists("zipmap.s3db"))
            {
                MessageBox.Show("需要的文件 zipmap.s3db 不存在");
                return;
            }
            DbClass DbMap = new DbClass("zipmap.s3db");
            string datadir = CNN.config("DBdir");

            CNN.UserName = "jalnoto";

            DbClass Db = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, "zipmap", CNN.ServerCode);
            if (!Db.status)
            {
                MessageBox.Show(Db.ErrMess);
            }
            else
            {
                // Only rows whose lat is neither "0" nor empty are read, so zip codes without
                // coordinates leave the MySQL values as they are.
                string sql = "select * from zipmap where lat <>'0' and lat <>''";
                DataTable dtMap = new DataTable();
                DbMap.TableFill(DbMap.Sqliteconn, sql, ref dtMap);
                DbMap.Sqliteconn.Close();
                DbMap = null;

                for (int i = 0; i < dtMap.Rows.Count; i++)
                {
                    // One UPDATE per row matched by zipcode; each value is trimmed and passed
                    // through MySqlHelper.EscapeString before it is put inside the quotes.
                    sql = "update zipmap  set lat ='" + MySqlHelper.EscapeString(dtMap.Rows[i]["lat"].ToString().Trim())
                        + "',lng ='" + MySqlHelper.EscapeString(dtMap.Rows[i]["lng"].ToString().Trim())
                        + "' where zipcode ='" + MySqlHelper.EscapeString(dtMap.Rows[i]["zipcode"].ToString().Trim()) + "'";
                    Db.UpdateDB(Db.Mysqlconn, sql, null);
                }
                Db.Mysqlconn.Close();
                Db = null;
            }

            MessageBox.Show("Trans Operate Finish!");

        }

        #endregion


        /// <summary>
        /// Opens the fix tools form modally and disposes it once the user closes it.
        /// </summary>
        private void TmpFixTool_Click(object sender, System.EventArgs e)
        {
            frmFixTools tmpFrm = new frmFixTools();
            tmpFrm.ShowDialog();
            tmpFrm.Dispose();
        }

        /// <summary>
        /// Sends postData as a UTF-8 JSON body and returns the whole response body decoded as
        /// UTF-8. Errors are not caught here; HttpWebRequest throws a WebException from GetResponse
        /// on a failed request or an error status, so callers must handle it.
        /// </summary>
        public static string PostUrl(string url, string postData)
        {
            string result = "";

            HttpWebRequest hwrq = (HttpWebRequest)WebRequest.Create(url);
            hwrq.Method = "POST";
            hwrq.ContentType = "application/json";
            byte[] postByte = Encoding.UTF8.GetBytes(postData);
            // ContentLength is the byte count, not the character count, because a non-ASCII
            // character takes more than one byte in UTF-8.
            hwrq.ContentLength = postByte.Length;
            using (Stream requestStream = hwrq.GetRequestStream())
            {
                requestStream.Write(postByte, 0, postByte.Length);
                requestStream.Close();
            }
            HttpWebResponse hwrp = (HttpWebResponse)hwrq.GetResponse();
            Stream respStream = hwrp.GetResponseStream();
            using (StreamReader respStreamReader = new StreamReader(respStream, Encoding.UTF8))
            {
                result = respStreamReader.ReadToEnd();
            }

            return result;
        }
        /// <summary>
        /// Maps each column position to its name, column names inserted as they are: columns Id and
        /// Name give {"0":"Id","1":"Name"}. This is the key legend for the objects DataTableToJson
        /// produces.
        /// </summary>
        public string DtField2Json(DataTable table)
        {
            string jsonString = "{";

            for (int i = 0; i < table.Columns.Count; i++)
            {
                jsonString += "\"" + i.ToString() +"\":\"" + table.Columns[i].ColumnName + "\"";
                if (i < table.Columns.Count - 1) jsonString += ",";
            }
            jsonString += "}";
            return jsonString;
        }
        /// <summary>
        /// Produces an array with one object per row, keyed by column position as in DtField2Json:
        /// two rows of two columns give [{"0":"a","1":"b"},{"0":"c","1":"d"}].
        /// </summary>
        public string DataTableToJson(DataTable table)
        {
            string jsonString = "";
            // A table with no rows yields an empty string, not "[]", so callers must handle that
            // case.
            if (table.Rows.Count > 0)
            {
                jsonString += "[";
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    jsonString += "{";
                    for (int j = 0; j < table.Columns.Count; j++)
                    {                       
                        // Backslashes become forward slashes and CR and LF are removed from every
                        // value before any other handling.
                        string dval = table.Rows[i][j].ToString().Replace("\\", "/").Replace("\r", "").Replace("\n","");

                        string fieldName = table.Columns[j].ColumnName;
                        if (fieldName == "EnDishName" || fieldName == "enContent" || fieldName == "CnDishName")
                        {
                            // For the three dish text columns, when the first colon is not at
                            // position 0 and not second to last, every occurrence of the character
                            // before it plus the colon is removed: "A:Beef" becomes "Beef", while
                            // "Soup:1" is left as it is.
                            int mindex = dval.IndexOf(":");
                            if (mindex > 0 && mindex != dval.Length - 2)
                            {
                                string ch = dval.Substring(mindex - 1, 2);
                                dval = dval.Replace(ch, "");
                            }
                            // RemoveStringComma runs on all three dish columns, but fullrepl is
                            // skipped for CnDishName.
                            dval = CNN.RemoveStringComma(dval, true);
                            if (fieldName != "CnDishName") dval = CNN.fullrepl(dval);
                        }

                        // Every value, cleaned or not, goes through EscapeJsonValue before being
                        // written inside quotes.
                        jsonString += "\"" + j.ToString() + "\":\"" + EscapeJsonValue(dval) + "\"";
                        if (j < table.Columns.Count - 1)
                        {
                            jsonString += ",";
                        }

                    }
                    jsonString += "}";
                    if (i < table.Rows.Count - 1)
                    {
                        jsonString += ",";
                    }
                }
                jsonString += "]";
            }
            return jsonString;
        }
	}

}
