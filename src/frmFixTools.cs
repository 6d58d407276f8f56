/*
 * Provides a maintenance form whose repair routines rewrite stored MySQL data through DbClass and
 * the shared CNN settings. The invoice button checks a typed operation password and disables the
 * form's buttons. It then starts FixVolcano on a worker thread while a modal frmShowProcess window
 * is open. FixVolcano moves the shared counters CNN.itotal and CNN.ctotal as it works and closes
 * the form when it ends. ReSetTimStampTodaysID renumbers orders.TodaysID per order date over a
 * time window, either row by row with split-order handling or in bulk through two scratch tables.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace POSConfig
{
    /// <summary>
    /// Each repair routine opens its own DbClass connection and closes it at the end of the
    /// routine.
    /// </summary>
    public class frmFixTools : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        protected System.Windows.Forms.Button bnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;

        public frmFixTools()
        {
            InitializeComponent();
        }

        private void bnClose_Click(object sender, System.EventArgs e)
        {
            
            this.Close();
        }

        /// <summary>
        /// Stops with a message unless the trimmed text in TxtOpmm equals the fixed code; the
        /// buttons are disabled before the worker starts, so the repair can't be launched twice or
        /// the form closed from its button mid-run.
        /// </summary>
        private void btFixVolcano_Click(object sender, EventArgs e)
        {
            string strPwd = TxtOpmm.Text.Trim();

            if (strPwd != "00181")
            {
                MessageBox.Show("请检查 操作密码，确认正在做修复操作的餐馆 是否正确。");
                return;
            }

            btFixVolcano.Text = "修复中，请等候到提示完成，估计花时间10-20分钟.";
            btFixVolcano.Enabled = false;
            bnClose.Enabled = false;
            // Repaints now so the new caption and disabled buttons show before ShowDialog blocks
            // this handler.
            this.Refresh();

            System.Threading.Thread pThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.FixVolcano));
            pThread.Start();

            // ShowDialog blocks here until the progress window closes, which keeps the user out of
            // this form while the worker thread runs.
            frmShowProcess pfrm = new frmShowProcess();
            pfrm.ShowDialog();

        }

        /// <summary>
        /// Runs on the worker thread; every query is limited to invoice ids up to Maxid and copies
        /// paytime from the jalnoto schema into jalnotodb.invoice in three passes.
        /// </summary>
        private void FixVolcano()
        {
            DbClass pclass = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);
            int i;
            int Maxid = 31050;

            DataTable ptable = new DataTable();
            string pstr = "";
            // This count seeds the progress total, and ctotal then rises by one per update issued.
            pstr = "select count(*) from jalnotodb.invoice where invoiceid <= " + Maxid;
            pclass.readfill(pclass.Mysqlconn, ref CNN.itotal, pstr);

            // First pass: the invoice paytime from the jalnoto schema overwrites the same invoice
            // in jalnotodb; ptable is reused by each later fill.
            pstr = "select * from jalnoto.invoice where invoiceid <= " + Maxid;
            pclass.TableFill(pclass.Mysqlconn, pstr, ref ptable);
            for (i = 0; i < ptable.Rows.Count; i++)
            {
                pstr = "update jalnotodb.invoice set paytime = " + CNN.GetDateStr(Convert.ToDateTime(ptable.Rows[i]["paytime"])) + "  where invoiceid = " + ptable.Rows[i]["invoiceID"].ToString();
                pclass.UpdateDB(pclass.Mysqlconn, pstr, null);
                CNN.ctotal += 1;
            }

            // Second pass from invoicehistory writes to the same target, so for an id found in
            // both source tables the history value is the one left.
            pstr = "select * from jalnoto.invoicehistory where invoiceid <= " + Maxid;
            pclass.TableFill(pclass.Mysqlconn, pstr, ref ptable);
            for (i = 0; i < ptable.Rows.Count; i++)
            {
                pstr = "update jalnotodb.invoice set paytime = " + CNN.GetDateStr(Convert.ToDateTime(ptable.Rows[i]["paytime"])) + "  where invoiceid = " + ptable.Rows[i]["invoiceID"].ToString();
                pclass.UpdateDB(pclass.Mysqlconn, pstr, null);
                CNN.ctotal += 1;
            }

            // Third pass covers rows whose paytime is still after the fixed cutoff; their count is
            // added to itotal so the progress total also covers this pass.
            pstr = "select count(*) from jalnotodb.invoice where paytime >'2014-09-06 00:00:00' AND  invoiceid <= " + Maxid;
            int j = 0;
            pclass.readfill(pclass.Mysqlconn, ref j, pstr);
            if (j > 0)
            {
                CNN.itotal += j;
                pstr = "select *  from jalnotodb.invoice WHERE  paytime >'2014-09-06 00:00:00' AND invoiceid <= " + Maxid;
                pclass.TableFill(pclass.Mysqlconn, pstr, ref ptable);
                for (i = 0; i < ptable.Rows.Count; i++)
                {

                    string strt = "";
                    pstr = "select Timstamp from jalnotodb.orders where orderid =" + ptable.Rows[i]["orderid"].ToString();
                    pclass.readfill(pclass.Mysqlconn, ref strt, pstr);
                    // An order with an empty Timstamp is skipped without counting, so ctotal can
                    // end below itotal.
                    if (strt.Trim().Length > 0)
                    {
                        // The cutoff and Maxid filter are repeated in the update so that only rows
                        // still past the cutoff change.
                        pstr = "update jalnotodb.invoice set paytime = " + CNN.GetDateStr(Convert.ToDateTime(strt)) + "  where invoiceid = " + ptable.Rows[i]["invoiceid"].ToString() + " and   paytime >'2014-09-06 00:00:00' AND invoiceid <= " + Maxid;
                        pclass.UpdateDB(pclass.Mysqlconn, pstr, null);
                        CNN.ctotal += 1;
                    }

                }
            }
            // Forcing ctotal to itotal marks progress complete even when rows were skipped above.
            CNN.ctotal = CNN.itotal;


            pclass.Mysqlconn.Close();
            pclass.Mysqlconn.Dispose();
            pclass = null;
            this.Close();
        }

        /// <summary>
        /// strOdtype may be ALL, one of three exclusion phrases, or a number that selects just that
        /// ordertype; any other value leaves the filter empty, the same as ALL.
        /// </summary>
        public void ReSetTimStampTodaysID(string strOdtype, string StartDayTime, string EndDayTime)
        {
            DbClass pdbclass = new DbClass(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode);

            string pstr = "";

            // TempOrdersID is rebuilt on every call, even on the old-style path; its
            // auto_increment id gives each copied order a running number in TimStamp order.
            pstr = "DROP TABLE IF EXISTS TempOrdersID";
            pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);
            pstr = "CREATE TABLE  `TempOrdersID` (`OrderID` int(10) NOT NULL default '0',`TimStamp` timestamp NOT NULL default CURRENT_TIMESTAMP,`Orderdate` datetime NOT NULL default '0000-00-00 00:00:00',`id` int(10) NOT NULL auto_increment,`todaysID` int(10) NOT NULL default '0',PRIMARY KEY  (`id`),UNIQUE KEY `OrderID` (`OrderID`),KEY `Orderdate` (`Orderdate`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
            pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);
            string strodtype = "";
            if (strOdtype == "ALL")
            {
                strodtype = "";
            }
            else if (strOdtype == "NOT DELIVERY")
            {
                // Each fragment ends in "and" so that it can sit directly before the TimStamp
                // conditions in the where clause.
                strodtype = " ordertype<>0 and ";
            }
            else if (strOdtype == "NOT DINE_IN")
            {
                strodtype = " ordertype<>1 and ";
            }
            else if (strOdtype == "NOT DINE_IN and NOT DELIVERY")
            {
                strodtype = " ordertype<>1 and  ordertype<>0 and ";
            }
            else if (CNN.IsNumeric(strOdtype))
            {
                strodtype = " ordertype=" + strOdtype + " and ";
            }
            // Convert.ToDateTime throws on text it can't parse, which happens after the scratch
            // table is rebuilt but before any order changes.
            DateTime dtStart = Convert.ToDateTime(StartDayTime);
            DateTime dtEnd = Convert.ToDateTime(EndDayTime);

            if (CNN.boolConfig("SubOrderOldStyle"))
            {
                DataTable pvtaTable1 = new DataTable();
                pstr = " select OrderID , TimStamp, orderdate from orders  where " + strodtype + "  TimStamp<=" + CNN.GetDateStrNoTime(dtEnd) + " and TimStamp>=" + CNN.GetDateStrNoTime(dtStart) + "   order by TimStamp";
                pdbclass.TableFill(pdbclass.Mysqlconn, pstr, ref pvtaTable1);
                // tmp is one counter for the whole window and is never reset when the date
                // changes, so unsplit orders over several days get 1, 2, 3 and so on without a
                // break.
                int tmp = 0;
                string strFrom = "";
                int intOrderId = 0;
                for (int i = 0; i < pvtaTable1.Rows.Count; i++)
                {
                    intOrderId = Convert.ToInt32(pvtaTable1.Rows[i]["OrderID"]);
                    // A non-blank result from SplitFrom is treated as the id of the order this one
                    // was split from.
                    strFrom = CNN.SplitFrom(intOrderId);
                    if (strFrom.Trim() != "")
                    {
                        int intTodaysID = CNN.getTodaysID(Convert.ToInt32(strFrom));
                        // If getTodaysID for that source is positive, the order shares it;
                        // otherwise it takes the next tmp number, its own splitinfor row is
                        // deleted, and the remaining rows for the source are re-pointed at this
                        // order.
                        if (intTodaysID > 0)
                        {
                            pstr = "update orders set orders.TodaysID=" + CNN.getTodaysID(Convert.ToInt32(strFrom)) + "  where orderid = " + intOrderId;
                            pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);
                        }
                        else
                        {
                            tmp += 1;
                            pstr = "update orders set orders.TodaysID=" + tmp + " where orderid = " + intOrderId;
                            pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);

                            pstr = "delete from splitinfor  where newID =" + intOrderId + " and orderID =" + strFrom;
                            pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);

                            pstr = "update  splitinfor set orderID =" + intOrderId + " where orderID =" + strFrom;
                            pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);

                        }

                    }
                    else
                    {
                        tmp += 1;
                        pstr = "update orders set orders.TodaysID=" + tmp + " where orderid = " + intOrderId;
                        pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);
                    }

                }
            }
            else
            {
                //0 deleivery 1 dinein 3 take out 2 robot

                //先复制简要 数据
                pstr = "insert into TempOrdersID(OrderID ,TimStamp,  orderdate) select OrderID , TimStamp, orderdate from orders  where " + strodtype + "   TimStamp<=" + CNN.GetDateStrNoTime(dtEnd) + " and TimStamp>=" + CNN.GetDateStrNoTime(dtStart) + " order by  TimStamp";
                pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);

                //临时todidID表重建
                pstr = "DROP TABLE IF EXISTS TempTodaysID";
                pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);
                pstr = "CREATE TABLE  `TempTodaysID` (`OrderID` int(10) NOT NULL default '0',`TmpID` int(10) NOT NULL default '0',`Orderdate` datetime NOT NULL default '0000-00-00 00:00:00',`id` int(10) NOT NULL auto_increment,PRIMARY KEY  (`id`),UNIQUE KEY `OrderID` (`OrderID`),KEY `Orderdate` (`Orderdate`) ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
                pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);
                // Picks min(OrderID) for each distinct Orderdate value, and IGNORE skips rows that
                // would break the unique OrderID key.
                pstr = "insert IGNORE into TempTodaysID( OrderID,Orderdate)  select min(OrderID) ,Orderdate from TempOrdersID group by Orderdate";
                pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);

                //添加用于更新的逐日排序ID
                pstr = "update TempTodaysID,TempOrdersID  set TempTodaysID.TmpID = TempOrdersID.id where TempTodaysID.OrderID = TempOrdersID.OrderID";
                // TmpID takes the running id of that order, which is the base for the date's
                // numbering.
                pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);

                // TodaysID is the order's running id minus the date's base plus one; if the base
                // is 5 and the date's orders have ids 5, 6 and 7, they get 1, 2 and 3. TimStamp is
                // written back from the copy in the same statement.
                pstr = "update orders,TempTodaysID,TempOrdersID  set orders.TodaysID= TempOrdersID.id - TempTodaysID.TmpID +1 ,orders.TimStamp = TempOrdersID.TimStamp where orders.orderdate=TempTodaysID.orderdate and  orders.OrderID = TempOrdersID.OrderID";
                pdbclass.UpdateDB(pdbclass.Mysqlconn, pstr, null);
            }

            pdbclass.Mysqlconn.Close();
            pdbclass.Mysqlconn.Dispose();
            pdbclass = null;
        }

        /// <summary>
        /// Scans only the first length entries; it returns false when length is 0 and throws if
        /// length exceeds the array size.
        /// </summary>
        private bool Search(string[] a, string key, int length)
        {
            for (int i = 0; i < length; i++)
            {
                if (a[i] == key)
                {
                    return true;
                }
            }
            return false;
        }
        private TextBox TxtOpmm;
        /// <summary>
        /// Moves focus to the password box each time the form becomes active.
        /// </summary>
        private void frmFixTools_Activated(object sender, EventArgs e)
        {
            TxtOpmm.Focus();

        }
        protected Button btFixVolcano;
        protected Button fixTodaysID;

        /// <summary>
        /// Only the close button starts visible; both repair buttons and the password panel are
        /// created with Visible set to false.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnClose = new System.Windows.Forms.Button();
            this.btFixVolcano = new System.Windows.Forms.Button();
            this.TxtOpmm = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fixTodaysID = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // bnClose
            //
            this.bnClose.BackColor = System.Drawing.Color.BurlyWood;
            this.bnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold);
            this.bnClose.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.bnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnClose.Location = new System.Drawing.Point(332, 21);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(172, 80);
            this.bnClose.TabIndex = 174;
            this.bnClose.Tag = "-1";
            this.bnClose.Text = "关闭";
            this.bnClose.UseVisualStyleBackColor = false;
            this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
            //
            // btFixVolcano
            //
            this.btFixVolcano.BackColor = System.Drawing.Color.BurlyWood;
            this.btFixVolcano.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btFixVolcano.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFixVolcano.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.btFixVolcano.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btFixVolcano.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btFixVolcano.Location = new System.Drawing.Point(2, 21);
            this.btFixVolcano.Name = "btFixVolcano";
            this.btFixVolcano.Size = new System.Drawing.Size(312, 80);
            this.btFixVolcano.TabIndex = 175;
            this.btFixVolcano.Tag = "-1";
            this.btFixVolcano.Text = "修复Harbor Grill 由旧转新POS时Invoice表Paytime不正确的BUG (20140906之前)条件：用旧jalnoto库的paytime";
            this.btFixVolcano.UseVisualStyleBackColor = false;
            this.btFixVolcano.Visible = false;
            this.btFixVolcano.Click += new System.EventHandler(this.btFixVolcano_Click);
            //
            // TxtOpmm
            //
            this.TxtOpmm.Location = new System.Drawing.Point(128, 9);
            this.TxtOpmm.Name = "TxtOpmm";
            this.TxtOpmm.Size = new System.Drawing.Size(100, 21);
            this.TxtOpmm.TabIndex = 176;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 177;
            this.label1.Text = "防误操作密码：";
            //
            // fixTodaysID
            //
            this.fixTodaysID.BackColor = System.Drawing.Color.BurlyWood;
            this.fixTodaysID.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.fixTodaysID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fixTodaysID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.fixTodaysID.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.fixTodaysID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fixTodaysID.Location = new System.Drawing.Point(545, 21);
            this.fixTodaysID.Name = "fixTodaysID";
            this.fixTodaysID.Size = new System.Drawing.Size(140, 32);
            this.fixTodaysID.TabIndex = 179;
            this.fixTodaysID.Tag = "-1";
            this.fixTodaysID.Text = "Fix TodaysID";
            this.fixTodaysID.UseVisualStyleBackColor = false;
            this.fixTodaysID.Visible = false;
            this.fixTodaysID.Click += new System.EventHandler(this.fixTodaysID_Click);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.TxtOpmm);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(510, 98);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 298);
            this.panel1.TabIndex = 184;
            this.panel1.Visible = false;
            //
            // frmFixTools
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 408);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.fixTodaysID);
            this.Controls.Add(this.btFixVolcano);
            this.Controls.Add(this.bnClose);
            this.Name = "frmFixTools";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmFixTools";
            this.Activated += new System.EventHandler(this.frmFixTools_Activated);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs the bulk or old-style renumbering for all order types over a fixed one-year window,
        /// synchronously on the UI thread.
        /// </summary>
        private void fixTodaysID_Click(object sender, EventArgs e)
        {
            ReSetTimStampTodaysID("ALL",  "2016-01-01 6:00:00", "2016-12-31 23:59:59");
        }
    }
    
}
