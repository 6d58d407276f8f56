/*
 * A printer setup form that lists the rows of the shared printer table CNN.printertb in a grid and
 * lets the user add, edit, delete, save or discard them. It also sends test prints. Editing and
 * adding both go through one PrintDialog, so the printer it selects becomes the row's pname value.
 * The static helpers send raw command or text bytes to a printer port, chosen by the port string:
 * an IP address goes over TCP, a "com"/"lpt" prefix goes through ComHandler, and anything else is
 * treated as a Windows printer name and queued through the winspool spooler API. The btPrint test
 * chains many of these helpers, and each call opens and closes its own connection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Net.Sockets;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace POSConfig
{
	/// <summary>
	/// Summary description for frmpsetup.
	/// </summary>
	public class frmPSetup:System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bndelete;
		private System.Windows.Forms.Button bnclose;
		private System.Windows.Forms.Button bnsave;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button bnedit;
		private System.Windows.Forms.Button bnNew;

		/// <summary>
		/// View over CNN.printertb that the grid is bound to. Row indices taken from the grid are
		/// used directly as indices into this view.
		/// </summary>
		private System.Data.DataView dv = new System.Data.DataView ();	
		/// <summary>
		/// One dialog serves both Edit and New. editrow writes the chosen name into it, so its
		/// PrinterName changes after each edit.
		/// </summary>
		private System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
		/// <summary>
		/// Print document attached to the dialog in the Load handler; nothing prints through it in
		/// this form.
		/// </summary>
		private System.Drawing.Printing.PrintDocument PrDoc;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button bnPrint;
        private System.Windows.Forms.Button btPrv;
        private System.Windows.Forms.DataGridView dgPrintSetup;
        /// <summary>
        /// Printer name read from the dialog during Load, before any edit has changed it, and used
        /// as the starting name for new rows.
        /// </summary>
        private string defaultprinter;
        /// <summary>
        /// Printer name set by bnPrint_Click and read by PrintDocument2_PrintPage, which prints it
        /// on the test page.
        /// </summary>
        private string PrintName = "";
        /// <summary>
        /// The four winspool imports below are used only by WinApiPrintByte, in the order
        /// OpenPrinter, AddJob, ScheduleJob, ClosePrinter.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinter", CharSet = CharSet.Auto)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPTStr)] string strPrinterName, out IntPtr ptrPrinter, IntPtr ptrDefalut);
        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", CharSet = CharSet.Auto)]
        public static extern bool ClosePrinter(IntPtr ptrPrinter);
        [DllImport("winspool.drv", EntryPoint = "AddJob", CharSet = CharSet.Auto)]
        public static extern bool AddJob(IntPtr ptrPrinter, Int32 iLevel, IntPtr ptrJob, Int32 iSize, out Int32 iCpSize);
        [DllImport("winspool.drv", EntryPoint = "ScheduleJob", CharSet = CharSet.Auto)]
        public static extern bool ScheduleJob(IntPtr ptrPrinter, Int32 JobID);
        /// <summary>
        /// Managed layout that AddJob fills at level 1: a path string pointer followed by a job id,
        /// read back with Marshal.PtrToStructure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct ADDJOB_INFO_1
        {
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpPath;
            public Int32 JobID;
        }

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool MessageBeep(MessageBeepType type);
        /// <summary>
        /// Values are passed unchanged as the type argument of MessageBeep.
        /// </summary>
        public enum MessageBeepType
        {
            Default = -1,
            Ok = 0x00000000,
            Error = 0x00000010,
            Question = 0x00000020,
            Warning = 0x00000030,
            Information = 0x00000040,
        }
        

		public frmPSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bndelete = new System.Windows.Forms.Button();
            this.bnclose = new System.Windows.Forms.Button();
            this.bnsave = new System.Windows.Forms.Button();
            this.bnedit = new System.Windows.Forms.Button();
            this.bnNew = new System.Windows.Forms.Button();
            this.PrDoc = new System.Drawing.Printing.PrintDocument();
            this.dgPrintSetup = new System.Windows.Forms.DataGridView();
            this.btPrint = new System.Windows.Forms.Button();
            this.bnPrint = new System.Windows.Forms.Button();
            this.btPrv = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgPrintSetup)).BeginInit();
            this.SuspendLayout();
            // 
            // bndelete
            // 
            this.bndelete.BackColor = System.Drawing.Color.BurlyWood;
            this.bndelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.bndelete.ForeColor = System.Drawing.Color.Black;
            this.bndelete.Location = new System.Drawing.Point(190, 372);
            this.bndelete.Name = "bndelete";
            this.bndelete.Size = new System.Drawing.Size(137, 60);
            this.bndelete.TabIndex = 4;
            this.bndelete.Text = "删除";
            this.bndelete.UseVisualStyleBackColor = false;
            this.bndelete.Click += new System.EventHandler(this.bndelete_Click);
            // 
            // bnclose
            // 
            this.bnclose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.bnclose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.bnclose.ForeColor = System.Drawing.Color.Black;
            this.bnclose.Location = new System.Drawing.Point(545, 459);
            this.bnclose.Name = "bnclose";
            this.bnclose.Size = new System.Drawing.Size(137, 60);
            this.bnclose.TabIndex = 5;
            this.bnclose.Text = "关闭";
            this.bnclose.UseVisualStyleBackColor = false;
            this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
            // 
            // bnsave
            // 
            this.bnsave.BackColor = System.Drawing.Color.BurlyWood;
            this.bnsave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.bnsave.ForeColor = System.Drawing.Color.Black;
            this.bnsave.Location = new System.Drawing.Point(545, 372);
            this.bnsave.Name = "bnsave";
            this.bnsave.Size = new System.Drawing.Size(137, 60);
            this.bnsave.TabIndex = 6;
            this.bnsave.Text = "保存";
            this.bnsave.UseVisualStyleBackColor = false;
            this.bnsave.Click += new System.EventHandler(this.bnsave_Click);
            // 
            // bnedit
            // 
            this.bnedit.BackColor = System.Drawing.Color.BurlyWood;
            this.bnedit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.bnedit.ForeColor = System.Drawing.Color.Black;
            this.bnedit.Location = new System.Drawing.Point(41, 370);
            this.bnedit.Name = "bnedit";
            this.bnedit.Size = new System.Drawing.Size(137, 61);
            this.bnedit.TabIndex = 7;
            this.bnedit.Text = "修改";
            this.bnedit.UseVisualStyleBackColor = false;
            this.bnedit.Click += new System.EventHandler(this.Button1_Click);
            // 
            // bnNew
            // 
            this.bnNew.BackColor = System.Drawing.Color.BurlyWood;
            this.bnNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.bnNew.ForeColor = System.Drawing.Color.Black;
            this.bnNew.Location = new System.Drawing.Point(341, 372);
            this.bnNew.Name = "bnNew";
            this.bnNew.Size = new System.Drawing.Size(137, 60);
            this.bnNew.TabIndex = 8;
            this.bnNew.Text = "新打印机";
            this.bnNew.UseVisualStyleBackColor = false;
            this.bnNew.Click += new System.EventHandler(this.bnNew_Click);
            // 
            // dgPrintSetup
            // 
            this.dgPrintSetup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPrintSetup.Location = new System.Drawing.Point(18, 43);
            this.dgPrintSetup.Name = "dgPrintSetup";
            this.dgPrintSetup.RowTemplate.Height = 23;
            this.dgPrintSetup.Size = new System.Drawing.Size(685, 287);
            this.dgPrintSetup.TabIndex = 182;
            // 
            // btPrint
            // 
            this.btPrint.BackColor = System.Drawing.Color.BurlyWood;
            this.btPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.btPrint.ForeColor = System.Drawing.Color.Black;
            this.btPrint.Location = new System.Drawing.Point(41, 459);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(137, 60);
            this.btPrint.TabIndex = 183;
            this.btPrint.Text = "免驱打印测试";
            this.btPrint.UseVisualStyleBackColor = false;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // bnPrint
            // 
            this.bnPrint.BackColor = System.Drawing.Color.BurlyWood;
            this.bnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.bnPrint.ForeColor = System.Drawing.Color.Black;
            this.bnPrint.Location = new System.Drawing.Point(190, 459);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new System.Drawing.Size(137, 60);
            this.bnPrint.TabIndex = 184;
            this.bnPrint.Text = "普通打印测试";
            this.bnPrint.UseVisualStyleBackColor = false;
            this.bnPrint.Click += new System.EventHandler(this.bnPrint_Click);
            // 
            // btPrv
            // 
            this.btPrv.BackColor = System.Drawing.Color.Pink;
            this.btPrv.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.btPrv.ForeColor = System.Drawing.Color.Black;
            this.btPrv.Location = new System.Drawing.Point(341, 459);
            this.btPrv.Name = "btPrv";
            this.btPrv.Size = new System.Drawing.Size(137, 60);
            this.btPrv.TabIndex = 185;
            this.btPrv.Text = "打印预览设置";
            this.btPrv.UseVisualStyleBackColor = false;
            this.btPrv.Visible = false;
            this.btPrv.Click += new System.EventHandler(this.btPrv_Click);
            // 
            // frmPSetup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(721, 556);
            this.ControlBox = false;
            this.Controls.Add(this.btPrv);
            this.Controls.Add(this.bnPrint);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.dgPrintSetup);
            this.Controls.Add(this.bnNew);
            this.Controls.Add(this.bnedit);
            this.Controls.Add(this.bnsave);
            this.Controls.Add(this.bnclose);
            this.Controls.Add(this.bndelete);
            this.Name = "frmPSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmpsetup_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmpsetup_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.dgPrintSetup)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Loads the table, configures the shared dialog, captures the default printer and then
        /// binds the grid; showPrint must run after Check so the table has rows and its columns.
        /// </summary>
        private void frmpsetup_Load(object sender, System.EventArgs e)
		{
            Check();
			dialog.Document = PrDoc;
			dialog.AllowSomePages = false;
			dialog.AllowPrintToFile = false;
			dialog.AllowSelection = false;
			dialog.ShowHelp = false;
			dialog.ShowNetwork = false;
			// Captured here because editrow later overwrites dialog.PrinterSettings.PrinterName
			// with whatever was last chosen.
			defaultprinter = dialog.PrinterSettings.PrinterName;
			showPrint();
            // The extra button is shown only when the database name, lower-cased, equals this
            // fixed name.
            if (CNN.DBname.ToLower() == "jalnoto") btPrv.Visible = true;
        }


		/// <summary>
		/// Rebinds the grid to the table's default view and rebuilds the fixed column set; safe to
		/// call repeatedly because it clears the columns first.
		/// </summary>
		private void showPrint()
		{
			dv = CNN.printertb.DefaultView;
			// With AllowNew off the grid shows no blank new-row line, so the grid rows correspond
			// one to one with dv rows.
			dv.AllowNew = false;
			dgPrintSetup.DataSource = dv ;

			//Add columns
			dgPrintSetup .AutoGenerateColumns = false;
			// AutoGenerateColumns is turned off first, so clearing leaves only the columns added
			// below, each bound by DataPropertyName to a table column.
			dgPrintSetup .Columns .Clear () ;                 
                                                       
			DataGridViewTextBoxColumn dgPrintName = new DataGridViewTextBoxColumn();
			dgPrintName.Name = "Pname";
			dgPrintName.DataPropertyName = "Pname";
			dgPrintName.HeaderText = "打印机";
			dgPrintName.Width = 140;
			dgPrintSetup.Columns.Add(dgPrintName);

			DataGridViewTextBoxColumn dLname = new DataGridViewTextBoxColumn();
			dLname.Name = "Lname";
			dLname.DataPropertyName = "Lname";
			dLname.HeaderText = "位置";
			dLname.Width = 70;
			dgPrintSetup.Columns.Add(dLname);

			DataGridViewTextBoxColumn dLanguage = new DataGridViewTextBoxColumn();
			dLanguage.Name = "Language";
			dLanguage.DataPropertyName = "Language";
			dLanguage.HeaderText = "语言";
			dLanguage.Width = 60;
			dgPrintSetup.Columns.Add(dLanguage);


			DataGridViewTextBoxColumn deatincopies = new DataGridViewTextBoxColumn();
			deatincopies.Name = "eatincopies";
			deatincopies.DataPropertyName = "eatincopies";
			deatincopies.HeaderText = "堂吃打包单张数";
			deatincopies.Width = 80;
			dgPrintSetup.Columns.Add(deatincopies);

			DataGridViewTextBoxColumn dcarryoutcopies = new DataGridViewTextBoxColumn();
			dcarryoutcopies.Name = "carryoutcopies";
			dcarryoutcopies.DataPropertyName = "carryoutcopies";
			dcarryoutcopies.HeaderText = "外卖打包单张数";
			dcarryoutcopies.Width = 80;
			dgPrintSetup.Columns.Add(dcarryoutcopies);


			DataGridViewTextBoxColumn dkitchencopies = new DataGridViewTextBoxColumn();
			dkitchencopies.Name = "kitchencopies";
			dkitchencopies.DataPropertyName = "kitchencopies";
			dkitchencopies.HeaderText = "厨房打印张数";
			dkitchencopies.Width = 70;
			dgPrintSetup.Columns.Add(dkitchencopies);


            DataGridViewTextBoxColumn dPrinterPort = new DataGridViewTextBoxColumn();
            dPrinterPort.Name = "PrinterPort";
            dPrinterPort.DataPropertyName = "PrinterPort";
            dPrinterPort.HeaderText = "Printer Port";
            dPrinterPort.Width = 140;
            dgPrintSetup.Columns.Add(dPrinterPort);

            // Numbers the row headers from 0, matching the index used against dv elsewhere; for
            // example, three rows get headers 0, 1 and 2.
            for (int k = 0; k < dv.Count ; k ++)
			{
				dgPrintSetup.Rows[k].HeaderCell.Value = k.ToString();
			}
		}

		private void bnclose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void bndelete_Click(object sender, System.EventArgs e)
		{
			
            // Row choice used by every row action in this form: the first selected row if any,
            // else the current row, else -1, which aborts.
            int i = dgPrintSetup.SelectedRows.Count;
			if (i > 0)
			{
				i = dgPrintSetup.SelectedRows[0].Index ;
			}
			else
			{
				i = dgPrintSetup.CurrentRow == null ? -1 : dgPrintSetup.CurrentRow .Index ;
			}
			if (i < 0) return;
			
			((DataRowView)dgPrintSetup.Rows[i].DataBoundItem).Delete();
		}

		/// <summary>
		/// Opens the shared print dialog preset to the row's current pname; on OK it writes the
		/// chosen printer name back into the row and returns true, and on any other result it
		/// leaves the row unchanged and returns false.
		/// </summary>
		private bool editrow(DataRow myDataRow)
		{
			string OldSetPrinter = myDataRow["pname"].ToString();
			dialog.PrinterSettings.PrinterName = OldSetPrinter;
			// Cancelling here leaves the dialog's PrinterName set to the old value, which is
			// harmless because every caller presets it again.
			if (dialog.ShowDialog() != DialogResult.OK) {return false;}
			myDataRow["pname"] = dialog.PrinterSettings.PrinterName;
			return true;
		}

		/// <summary>
		/// Edit handler: picks the row the same way as delete and edits that row of dv in place.
		/// The change lands directly in CNN.printertb, so the bound grid shows it without a rebind.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			int i = dgPrintSetup.SelectedRows.Count;
			if (i > 0)
			{
				i = dgPrintSetup.SelectedRows[0].Index ;
			}
			else
			{
				i = dgPrintSetup.CurrentRow == null ? -1 : dgPrintSetup.CurrentRow .Index ;
			}
			if (i < 0) return;
			// The result of editrow is not needed here, because a cancelled dialog already leaves
			// the row untouched.
			editrow(dv[i].Row);
		}

		/// <summary>
		/// Builds a detached row preset to the default printer and adds it to the table only if the
		/// dialog returns OK, so cancelling adds nothing.
		/// </summary>
		private void bnNew_Click(object sender, System.EventArgs e)
		{
            // The same empty-table reload as Check, so NewRow works against a loaded schema.
            if (CNN.printertb.Rows.Count == 0) CNN.loadPrinterTable();
			DataRow myDataRow  = CNN.printertb.NewRow();
			myDataRow["pname"] = defaultprinter;
			if (this.editrow(myDataRow))
			{
				CNN.printertb.Rows.Add(myDataRow);
			} 
			// Rebinds and renumbers the row headers so the added row gets its index.
			showPrint();
		}

		/// <summary>
		/// Saves through CNN and closes. Closing still runs frmpsetup_Closing, which prompts only
		/// if GetChanges still reports pending changes after the save.
		/// </summary>
		private void bnsave_Click(object sender, System.EventArgs e)
		{
			CNN.savePrinterSetting() ;
			Close();
		}

		/// <summary>
		/// Runs on every close. A non-null GetChanges means there are unsaved adds, edits or
		/// deletes: Yes saves them, No rolls them back with RejectChanges, and Cancel sets e.Cancel
		/// so the form stays open.
		/// </summary>
		private void frmpsetup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (CNN.printertb.GetChanges() != null)
			{
				switch(MessageBox.Show("The changes are not saved, save it? (yes/no)", "", MessageBoxButtons.YesNoCancel))
				{
					case DialogResult.Yes:
						CNN.savePrinterSetting();
						break;
					case DialogResult.No:
						CNN.printertb.RejectChanges();
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
		}

        /// <summary>
        /// Loads the printer table when it is empty, and adds one more string column when the table
        /// has exactly two columns.
        /// </summary>
        private void Check()
        {
            if (CNN.printertb.Rows.Count == 0) CNN.loadPrinterTable();
            if (CNN.printertb.Columns.Count == 2)
            {
                DataColumn dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "语言";
                dataColumn.ReadOnly = false;
                dataColumn.Unique = false;
                // The default is the integer 2 on a string-typed column; new rows store the text
                // form of that value.
                dataColumn.DefaultValue = 2;
                CNN.printertb.Columns.Add(dataColumn);
            }
        }

        /// <summary>
        /// 打印换行符
        /// </summary>
        public static void PrinterLF(string PrinterPort)
        {
            // Each single-command helper below follows the same pattern: return on a blank port,
            // turn the code string into ints with CNN.GetIntFromString, cast each int to one char,
            // and send the chars through PrintComm.
            if (PrinterPort.Trim() == string.Empty) return;
            string StringPrinterCode = "10";
            string Delimiter = ",";
            // If the result is null or empty the loop is skipped and PrintComm is still called,
            // with an empty string.
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }

        /// <summary>
        /// 打印居中设置
        /// </summary>
        public static void PrinterCenter(string PrinterPort)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            // Traced through the loop, this three-number list becomes a three-character string
            // with char codes 27, 97 and 49.
            string StringPrinterCode = "27,97,49";
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }

        /// <summary>
        /// 打印靠左设置
        /// </summary>
        public static void PrinterLeft(string PrinterPort)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            string StringPrinterCode = "27,97,48";
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }

        /// <summary>
        /// 打印靠右的设置
        /// </summary>
        public static void PrinterRight(string PrinterPort)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            string StringPrinterCode = "27,97,50";
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }
        /// <summary>
        /// 加黑设置
        /// </summary>
        public static void PrinterBold(string PrinterPort)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            string StringPrinterCode = "27,69,1";
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }
        /// <summary>
        /// 取消加黑设置
        /// </summary>
        public static void PrinterNoBold(string PrinterPort)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            string StringPrinterCode = "27,69,0";
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }
        /// <summary>
        /// 打印恢复正常的大小
        /// </summary>
        public static void PrinterRegular(string PrinterPort)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            string StringPrinterCode = "29,33,0";
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }

        /// <summary>
        /// The same pattern with a different fixed code list; btPrint_Click uses it after
        /// Printer2Lg for the smaller heading line.
        /// </summary>
        public static void Printer1Lg(string PrinterPort)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            string StringPrinterCode = "29,33,16";
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }
        /// <summary>
        /// The same pattern with its own fixed code list; btPrint_Click sends it before the first
        /// test heading.
        /// </summary>
        public static void Printer2Lg(string PrinterPort)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            string StringPrinterCode = "29,33,17";
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }

        /// <summary>
        /// The same pattern with a four-number code list; btPrint_Click sends it last, after the
        /// line feeds and a pause.
        /// </summary>
        public static void PrinterCut(string PrinterPort)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            string StringPrinterCode = "29,86,48,1";
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }

        /// <summary>
        /// The same pattern with its own four-number list; btPrint_Click sends it right after the
        /// Beep test text.
        /// </summary>
        public static void PrinterBeep(string PrinterPort)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            string StringPrinterCode = "27,66,3,5";
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(StringPrinterCode, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(PrinterPort, cmdStr);
        }
        /// <summary>
        /// 发送打印命令
        /// </summary>
        /// <param name="CommPort">打印端口</param>
        /// <param name="CodeString">内容字符串</param>
        public static void SendPortComm(string CommPort,string CodeString)
        {
            // A general form of the helpers above: the caller supplies the comma-separated code
            // list instead of a fixed one.
            if (CommPort.Trim() == string.Empty) return;
            string Delimiter = ",";
            int[] Codedata = CNN.GetIntFromString(CodeString, Delimiter);
            string cmdStr = "";
            if (Codedata != null && Codedata.Length > 0)
            {
                for (int i = 0; i <= Codedata.Length - 1; i++)
                {
                    cmdStr += (char)Codedata[i];
                }
            }
            PrintComm(CommPort, cmdStr);
        }

        /// <summary>
        /// 指令发送
        /// </summary>
        /// <param name="CommString">打印命令</param>
        public static void PrintComm(string PrinterPort, string CommString)
        {
            //发送打印命令
            if (PrinterPort.Trim() == string.Empty) return;
            // IPAddress.Parse is used only as a test. An exception from it, meaning any text that
            // isn't an IP address, sends control to the catch, which picks a local path.
            try
            {
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(PrinterPort.Trim());
                // tcpPrint's result is dropped, so a failed network send is silent here.
                tcpPrint(PrinterPort, CommString);
            }
            catch
            {
                // PadRight(3) keeps Substring(0, 3) from throwing on short names. For example
                // "COM3" gives "com", while "ab" gives "ab " and falls through to the spooler
                // branch.
                string Port = PrinterPort.PadRight(3).Substring(0, 3).ToLower();
                if (Port == "com" || Port == "lpt")
                {
                    NormalPrint(PrinterPort, CommString);
                }
                else
                {
                    // On the spooler path the command chars are encoded with GB2312, while the TCP
                    // path uses ASCII through Str2Byte.
                    byte[] buffer = Txt2Byte(CommString);
                    WinApiPrintByte(PrinterPort, buffer);
                }
            }

        }
        /// <summary>
        /// 指令发送
        /// </summary>
        /// <param name="cmdBytes">打印命令</param>
        public static void PrintCode(string PrinterPort, byte[] cmdBytes)
        {
            //发送打印命令
            if (PrinterPort.Trim() == string.Empty) return;
            // Byte-array version of PrintComm, with the same IP, com/lpt and spooler routing.
            try
            {
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(PrinterPort.Trim());
                tcpPrintCode(PrinterPort, cmdBytes);
            }
            catch
            {
                string Port = PrinterPort.PadRight(3).Substring(0, 3).ToLower();
                if (Port == "com" || Port == "lpt")
                {
                    // ComHandler is given a string here, so each byte is widened to one char with
                    // the same code.
                    string StringPrint = "";
                    for (int i = 0; i < cmdBytes.Length; i++)
                    {
                        StringPrint += (char)cmdBytes[i];
                    }
                    NormalPrint(PrinterPort, StringPrint);
                }
                else
                {
                    WinApiPrintByte(PrinterPort, cmdBytes);
                }
            }

        }

        /// <summary>
        /// Opens the port through ComHandler, writes the string and closes it. Any exception is
        /// swallowed after trying to close, so the caller never learns of a failure.
        /// </summary>
        public static void NormalPrint(string PrinterPort, string CommString)
        {
            if (PrinterPort.Trim() == string.Empty) return;
            ComHandler comPro = new ComHandler();
            try
            {

                comPro.Port = PrinterPort.Trim();
                comPro.Open(false);
                comPro.Flush();
                comPro.Write(CommString);
                comPro.Flush();
                comPro.Close();
            }
            catch
            {
                comPro.Close();
            }
        }

        /// <summary>
        /// Like NormalPrint, but writes GB2312 bytes of the text and reports success as a bool;
        /// false means a blank port or an exception.
        /// </summary>
        public static bool NormalPrintTxt(string PrinterPort, string CommString)
        {
            if (PrinterPort.Trim() == string.Empty) return false;
            ComHandler comPro = new ComHandler();
            try
            {

                comPro.Port = PrinterPort.Trim();
                comPro.Open(false);
                comPro.Flush();
                comPro.Write(Txt2Byte(CommString));
                comPro.Flush();
                comPro.Close();
                return true;
            }
            catch
            {
                comPro.Close();
                return false;
            }
        }
        /// <summary>
        /// 网络打印机的打印
        /// </summary>
        /// <param name="PrinterPort">网络打印机地址</param>
        /// <param name="CommString">打印字符串</param>
        public static bool tcpPrint(string PrinterPort, string CommString)
        {
            // A blank port returns false before any socket is created.
            if (PrinterPort.Trim() == string.Empty) return false;
            //命令转字节
            byte[] buffer = Str2Byte(CommString);

            // Stays false unless Send returns on a connected client, so any exception in Connect
            // or Send makes the method return false.
            bool retBoo = false;
            System.Net.Sockets.TcpClient tcpc = new TcpClient();
            string strIpAddress = PrinterPort.Trim();
            // Fixed TCP port used by all three TCP senders in this form.
            int nPort = 9100;
            try
            {
                tcpc.Connect(System.Net.IPAddress.Parse(strIpAddress), nPort);
                // These timeouts are set after Connect, so they apply only to Send and Receive and
                // not to the connection attempt.
                tcpc.SendTimeout = 1000;
                tcpc.ReceiveTimeout = 1000;
                if (tcpc.Connected)
                {
                    tcpc.Client.Send(buffer);
                    retBoo = true;
                }
            }
            catch
            {
            }
            finally
            {
                // Closes both the socket and the client whether or not the send worked, so each
                // call uses its own connection.
                if (tcpc != null)
                {
                    if (tcpc.Client != null)
                    {
                        tcpc.Client.Close();
                        tcpc.Client = null;
                    }
                    tcpc.Close();
                    tcpc = null;
                }
            }
            return retBoo;
        }
        /// <summary>
        /// 网络打印机的打印
        /// </summary>
        /// <param name="PrinterPort">网络打印机地址</param>
        /// <param name="cmdBytes">打印命令</param>
        public static bool tcpPrintCode(string PrinterPort, byte[] cmdBytes)
        {
            // Same as tcpPrint except that the caller's bytes are sent unchanged, with no encoding
            // step.
            if (PrinterPort.Trim() == string.Empty) return false;
            bool retBoo = false;
            System.Net.Sockets.TcpClient tcpc = new TcpClient();
            string strIpAddress = PrinterPort.Trim();
            int nPort = 9100;
            try
            {
                tcpc.Connect(System.Net.IPAddress.Parse(strIpAddress), nPort);
                tcpc.SendTimeout = 1000;
                tcpc.ReceiveTimeout = 1000;
                if (tcpc.Connected)
                {
                    tcpc.Client.Send(cmdBytes);
                    retBoo = true;
                }
            }
            catch
            {
            }
            finally
            {
                if (tcpc != null)
                {
                    if (tcpc.Client != null)
                    {
                        tcpc.Client.Close();
                        tcpc.Client = null;
                    }
                    tcpc.Close();
                    tcpc = null;
                }
            }
            return retBoo;
        }

        /// <summary>
        /// 指令发送
        /// </summary>
        /// <param name="CommString">打印内容</param>
        public static bool PrintTxt(string PrinterPort, string CommString)
        {
            //发送打印命令
            if (PrinterPort.Trim() == string.Empty) return false;
            // Text counterpart of PrintComm that returns whether the text was sent. The TCP and
            // com/lpt branches pass their senders' results through.
            try
            {
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(PrinterPort.Trim());
                return tcpPrintTxt(PrinterPort, CommString);
            }
            catch
            {
                string Port = PrinterPort.PadRight(3).Substring(0, 3).ToLower();
                if (Port == "com" || Port == "lpt")
                {
                    return NormalPrintTxt(PrinterPort, CommString);
                }
                else
                {
                    byte[] buffer = Txt2Byte(CommString);
                    WinApiPrintByte(PrinterPort, buffer);
                }
            }
            // Reached only on the spooler branch, which returns true whether or not
            // WinApiPrintByte managed to queue the job.
            return true;
        }

        /// <summary>
        /// 网络打印机的打印
        /// </summary>
        /// <param name="PrinterPort">网络打印机地址</param>
        /// <param name="CommString">打印字符串</param>
        public static bool tcpPrintTxt(string PrinterPort, string CommString)
        {
            // Same as tcpPrint except that the text is encoded as GB2312 instead of ASCII.
            if (PrinterPort.Trim() == string.Empty) return false;
            //txt字符转字节
            byte[] buffer = Txt2Byte(CommString);

            bool retBoo = false;
            System.Net.Sockets.TcpClient tcpc = new TcpClient();
            string strIpAddress = PrinterPort.Trim();
            int nPort = 9100;
            try
            {
                tcpc.Connect(System.Net.IPAddress.Parse(strIpAddress), nPort);
                tcpc.SendTimeout = 1000;
                tcpc.ReceiveTimeout = 1000;
                if (tcpc.Connected)
                {
                    tcpc.Client.Send(buffer);
                    retBoo = true;
                }
            }
            catch
            {
            }
            finally
            {
                if (tcpc != null)
                {
                    if (tcpc.Client != null)
                    {
                        tcpc.Client.Close();
                        tcpc.Client = null;
                    }
                    tcpc.Close();
                    tcpc = null;
                }
            }
            return retBoo;
        }

        #region 字符串和字节数组之间的转换
        /// <summary>
        /// GB2312 is the encoding used for printable text, so Chinese characters become their
        /// double-byte codes.
        /// </summary>
        public static byte[] Txt2Byte(string str)
        {
            return System.Text.Encoding.GetEncoding("GB2312").GetBytes(str);
        }
        /// <summary>
        /// ASCII encoding used for command strings on the TCP path. In .NET, chars above 127 are
        /// replaced with '?' by this encoding.
        /// </summary>
        public static byte[] Str2Byte(string str)
        {
            return System.Text.Encoding.GetEncoding("ascii").GetBytes(str);
        }

        /// <summary>
        /// 字节组打印
        /// </summary>
        /// <param name="p_PrintName">打印机名</param>
        /// <param name="p_Byte">字节数组</param>
        public static void WinApiPrintByte(string p_PrintName, byte[] p_Byte)
        {
            // Does nothing for a null or empty printer name.
            if (p_PrintName != null && p_PrintName.Length > 0)
            {
                IntPtr hPrinter;
                // A 100-byte buffer for AddJob's ADDJOB_INFO_1 output, freed in the outer finally
                // on every path.
                IntPtr ptrAddJob = Marshal.AllocHGlobal(100);
                try
                {
                    // If the printer cannot be opened, nothing is sent and no error is raised.
                    if (OpenPrinter(p_PrintName, out hPrinter, IntPtr.Zero))
                    {
                        try
                        {
                            ADDJOB_INFO_1 job = new ADDJOB_INFO_1();
                            Int32 cbNeeded;
                            // AddJob returns a spool file path and a job id. If it fails, for
                            // example when 100 bytes is too small and cbNeeded gets the needed
                            // size, the data is dropped silently.
                            if (AddJob(hPrinter, 1, ptrAddJob, 100, out cbNeeded))
                            {
                                job = (ADDJOB_INFO_1)Marshal.PtrToStructure(ptrAddJob, typeof(ADDJOB_INFO_1));
                                // The raw bytes are written straight into the spool file the
                                // spooler named, so they reach the printer without a driver
                                // rendering them.
                                System.IO.File.WriteAllBytes(job.lpPath, p_Byte);
                                // ScheduleJob must come after the file is written, because it
                                // hands the finished spool file to the queue.
                                ScheduleJob(hPrinter, job.JobID);
                                System.Threading.Thread.Sleep(20);
                            }
                        }
                        finally
                        {
                            // The printer handle is closed even when writing the file throws.
                            ClosePrinter(hPrinter);
                        }
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(ptrAddJob);
                }
            }
        }

        /// <summary>  
        /// 串口打印文本并切纸
        /// </summary>  
        public static string PrintString(string PrinterPort, string val)
        {
            // Opens a serial port with default settings apart from its name. A failed Open returns
            // a fixed message string, and success returns null.
            System.IO.Ports.SerialPort serialPort1;
            serialPort1 = new System.IO.Ports.SerialPort();
            serialPort1.PortName = PrinterPort;

            try
            {
                serialPort1.Open();
            }
            catch
            {
                return "端口被占用";
            }

            string str = val;

            List<byte> onebyte = new List<byte>();

            // Splits the text on '\n' and removes '\r', then encodes each line with
            // Encoding.Default and adds 0x0A. For example "ab\r\ncd" becomes a b 0A c d 0A. A
            // trailing '\n' leaves an empty last piece, so one more 0x0A is added.
            for (int i = 0; i < str.Split('\n').Length; i++)
            {
                byte[] s = System.Text.Encoding.Default.GetBytes(str.Split('\n')[i].Replace("\r", ""));

                byte[] enter = new byte[] { 0X0A };

                onebyte.AddRange(s);

                onebyte.AddRange(enter);
            }

            // This fixed four-byte sequence is appended after all the text.
            byte[] cutting = new byte[] { 29, 0X56, 66, 17 };

            onebyte.AddRange(cutting);

            byte[] Send = onebyte.ToArray();

            try
            {
                // The finally closes the port even if Write throws, but that exception still
                // reaches the caller.
                serialPort1.Write(Send, 0, Send.Length);
            }
            finally
            {
                serialPort1.Close();
            }

            return null;
        }
        /// <summary>
        /// Static flag shared by every PrintTest call. The serial DataReceived event sets it on
        /// another thread.
        /// </summary>
        private static bool Recived = false;

        /// <summary>
        /// Checks whether a device on the serial port answers: it clears the flag, writes three
        /// bytes, waits 50 ms and closes the port. It returns true only if some data arrived in
        /// that time, and false if Open fails.
        /// </summary>
        public static bool PrintTest(string PrinterPort)
        {
            System.IO.Ports.SerialPort serialPort1;
            serialPort1 = new System.IO.Ports.SerialPort();
            serialPort1.PortName = PrinterPort;

            // Hooked up before Open so that a reply arriving soon after the write is not missed.
            serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(sp_DataReceived);
            try
            {
                serialPort1.Open();
            }
            catch
            {
                return false;
            }
            Recived = false;
            byte[] cutting = new byte[] { 0x1D, 0x49, 0x01 };
            serialPort1.Write(cutting, 0, cutting.Length);
            System.Threading.Thread.Sleep(50);
            serialPort1.Close();
            // A reply arriving after the 50 ms wait and the Close is not counted.
            return Recived;
        }

        /// <summary>
        /// Sets the flag on any data at all; what was received is not read.
        /// </summary>
        private static void sp_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            Recived = true;
        }
        #endregion

        /// <summary>
        /// Sends a full test print to the row's PrinterPort value through the static helpers, which
        /// route it by port type. A blank port does nothing.
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            int i = dgPrintSetup.SelectedRows.Count;
            if (i > 0)
            {
                i = dgPrintSetup.SelectedRows[0].Index;
            }
            else
            {
                i = dgPrintSetup.CurrentRow == null ? -1 : dgPrintSetup.CurrentRow.Index;
            }
            if (i < 0) return;
            string strCmdPort = dv[i].Row["PrinterPort"].ToString().Trim();
            if (strCmdPort.Length > 0)
            {
                PrinterLeft(strCmdPort);
                PrinterBold(strCmdPort);
                Printer2Lg(strCmdPort);
                // Only this first text send decides the final message. Later sends and the command
                // helpers may fail without affecting it.
                bool sent = PrintTxt(strCmdPort, "免驱打印测试");
                PrinterLF(strCmdPort);

                Printer1Lg(strCmdPort);
                PrintTxt(strCmdPort, "打印端口:" + strCmdPort);
                PrinterLF(strCmdPort);
                PrinterRegular(strCmdPort);
                PrinterLF(strCmdPort);

                PrinterLeft(strCmdPort);
                PrinterNoBold(strCmdPort);
                PrintTxt(strCmdPort, "   1  2  3  4  5  6  7  8  9 ");
                PrinterLF(strCmdPort);
                // Builds the 9×9 multiplication table under the header row. Products of 9 or less
                // get two spaces and larger ones get one, so every column is three characters
                // wide. For example, y = 3 gives "3  3  6  9 12 15 18 21 24 27".
                string OutStr = "";
                for (int y = 1; y < 10; y++)
                {
                    OutStr = y.ToString();
                    for (int z = 1; z < 10; z++)
                    {
                        OutStr += (y * z > 9 ? " " : "  ") + (y * z).ToString();
                    }
                    PrintTxt(strCmdPort, OutStr);
                    PrinterLF(strCmdPort);
                }
                PrinterLF(strCmdPort);
                PrinterCenter(strCmdPort);
                PrintTxt(strCmdPort, "测试Beep");
                PrinterBeep(strCmdPort);
                PrinterLF(strCmdPort);
                PrintTxt(strCmdPort, "切纸");
                PrinterLF(strCmdPort);
                PrinterLF(strCmdPort);
                PrinterLF(strCmdPort);
                PrinterLF(strCmdPort);
                PrinterLF(strCmdPort);
                System.Threading.Thread.Sleep(500);
                // The cut is sent after five line feeds and a 500 ms pause.
                PrinterCut(strCmdPort);
                // The message reports the result of the first PrintTxt call only.
                MessageBox.Show(sent ? "发送打印数据完成。" : "发送打印数据失败。");
            }
        }

        /// <summary>
        /// Test print through the normal Windows driver, to the row's Pname printer. PrintName is
        /// stored in a field so the PrintPage handler can print it.
        /// </summary>
        private void bnPrint_Click(object sender, System.EventArgs e)
        {
            int i = dgPrintSetup.SelectedRows.Count;
            if (i > 0)
            {
                i = dgPrintSetup.SelectedRows[0].Index;
            }
            else
            {
                i = dgPrintSetup.CurrentRow == null ? -1 : dgPrintSetup.CurrentRow.Index;
            }
            if (i < 0) return;
            PrintName = dv[i].Row["Pname"].ToString().Trim();
            if (PrintName.Length > 0)
            {
                // Create a printer and set the printer name.
                System.Drawing.Printing.PrintDocument ptr 
                    = new System.Drawing.Printing.PrintDocument();
                //Set the PrinterName.
                ptr.PrinterSettings.PrinterName = PrintName;
                // A new PrintDocument is built for each click, and its PrintPage handler draws the
                // page.
                ptr.PrinterSettings.Collate = false;
                ptr.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument2_PrintPage);
                // The page is drawn by PrintDocument2_PrintPage during this call. The message that
                // follows is shown whether or not the job reaches the printer.
                ptr.Print();
                MessageBox.Show("发送打印数据完成。");
            }
        }
        /// <summary>
        /// Draws one page: a heading, the printer name, a blank line, the multiplication table and
        /// three blank lines. HasMorePages is never set, so the job ends after this page.
        /// </summary>
        public void PrintDocument2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.StringFormatFlags strFormatFlags = System.Drawing.StringFormatFlags.LineLimit;

            System.Drawing.StringFormat strFormat = new StringFormat(strFormatFlags);


            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Bold;
            int fnSize = 18;
            // Passed as the x coordinate of every line, so all text starts at the left edge of the
            // page.
            float yPos = 0;
            // Despite its name, this is passed as the y coordinate. It starts at 50 and grows by
            // the current font's line height after each line.
            float LeftMargin = 50;


            strFormat.Alignment = StringAlignment.Center;
            System.Drawing.Font drawFont = new System.Drawing.Font("Consolas", fnSize, fs);


            // The heading is drawn with the 18-point font, the printer name with the 12-point
            // font, and the table with the 10-point font.
            e.Graphics.DrawString("普通打印测试", drawFont, Brushes.Black, yPos, LeftMargin);
            LeftMargin = LeftMargin + drawFont.GetHeight(e.Graphics);
            strFormat.Alignment = StringAlignment.Far;
            fnSize = 12;
            // Each font is disposed before it is replaced, and the last one is disposed at the
            // end.
            drawFont.Dispose();
            drawFont = new System.Drawing.Font("Consolas", fnSize, fs);
            e.Graphics.DrawString("打印机名:" + PrintName, drawFont, Brushes.Black, yPos, LeftMargin);
            LeftMargin = LeftMargin + drawFont.GetHeight(e.Graphics);
            e.Graphics.DrawString(" ", drawFont, Brushes.Black, yPos, LeftMargin);
            LeftMargin = LeftMargin + drawFont.GetHeight(e.Graphics);


            fnSize =10;
            drawFont.Dispose();
            drawFont = new System.Drawing.Font("Consolas", fnSize, fs);
            string OutStr = "";
            for (int y = 1; y < 10; y++)
            {
                OutStr = y.ToString();
                for (int z = 1; z < 10; z++)
                {
                    // The same three-character column layout as the table in btPrint_Click.
                    OutStr += (y * z > 9 ? " " : "  ") + (y * z).ToString();
                }
                e.Graphics.DrawString(OutStr + "\r\n", drawFont, Brushes.Black, yPos, LeftMargin);
                LeftMargin = LeftMargin + drawFont.GetHeight(e.Graphics);
            }
            strFormat.Alignment = StringAlignment.Center;
            // Three blank lines are drawn after the table, each moving the y position down by one
            // line height.
            e.Graphics.DrawString(" " + "\r\n", drawFont, Brushes.Black, yPos, LeftMargin, strFormat);
            LeftMargin = LeftMargin + drawFont.GetHeight(e.Graphics);
            e.Graphics.DrawString(" " + "\r\n", drawFont, Brushes.Black, yPos, LeftMargin, strFormat);
            LeftMargin = LeftMargin + drawFont.GetHeight(e.Graphics);
            e.Graphics.DrawString(" " + "\r\n", drawFont, Brushes.Black, yPos, LeftMargin, strFormat);
            LeftMargin = LeftMargin + drawFont.GetHeight(e.Graphics);
            drawFont.Dispose();
            strFormat.Dispose();

            System.Threading.Thread.Sleep(500);

        }

        /// <summary>
        /// Opens frmPackagePrintSet as a modal dialog and disposes it when it closes.
        /// </summary>
        private void btPrv_Click(object sender, EventArgs e)
        {
            frmPackagePrintSet frm = new frmPackagePrintSet();
            frm.ShowDialog();
            frm.Dispose();
        }
	}
}
