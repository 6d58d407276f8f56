/*
 * Declares two Win32 process-path imports from psapi, the field for each control on the
 * configuration form, and the form's Dispose override. Dispose releases the form's component
 * container only on an explicit dispose, then hands off to the base Form.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace POSConfig
{
    public partial class POSConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes into lpszFileName the full path of module hModule inside the process behind
        /// handle, where a zero hModule gives the process's main executable. nSize is in characters
        /// and the StringBuilder needs at least that capacity. It returns the number of characters
        /// copied, or zero on failure. Without SetLastError, Marshal.GetLastWin32Error is not
        /// guaranteed to hold this call's error code.
        /// </summary>
        [DllImport("Psapi.dll", EntryPoint = "GetModuleFileNameEx")]
        public static extern uint GetModuleFileNameEx(nint handle, nint hModule, StringBuilder lpszFileName, uint nSize);

        /// <summary>
        /// Returns the executable's path in NT device form, such as \Device\HarddiskVolume2\...,
        /// rather than with a drive letter, so it cannot be compared directly with
        /// GetModuleFileNameEx output. SetLastError lets callers read the failure code after a zero
        /// return.
        /// </summary>
        [DllImport("psapi.dll", SetLastError = true)]
        public static extern int GetProcessImageFileName(nint hProcess, StringBuilder lpImageFileName, int nSize);

        protected Button btSave;

        internal RadioButton rdOrderSet;

        internal RadioButton rdPrintSet;

        internal RadioButton rdSystemSet;

        internal RadioButton rdTipSet;

        internal RadioButton rdPaySet;

        internal RadioButton rdTaxSet;

        protected Button bnClose;

        internal RadioButton rdBaseSet;

        private Button button6;

        private TextBox textBox2;

        private Label label1;

        protected Button btLangSet;

        private DataGridView dgview;

        protected Button RegFD;

        protected Button btExecSql;

        protected Button btMAC;

        protected Button btInit;

        protected Button btBossPw;

        protected Button btUnLockAll;

        protected Button btBackup;

        private CheckBox cb64;

        protected Button btRestoredb;

        private Panel panlDB;

        protected Button btDBAdmin;

        protected Button btReturn;

        protected Button btStartMysql;

        protected Button btStopMysql;

        private GroupBox groupBox2;

        private ListBox listBox1;

        private Button button1;

        internal GroupBox gbDatePeriod;

        private TextBox textBox1;

        internal GroupBox groupBox1;

        private DataGridView dataGridView1;

        private Button btTbSave;

        private Button btDisChange;

        protected Button btuser;

        protected Button btDelUser;

        private Button btDelDate;

        protected Button btTurn;

        private Label label2;

        protected Button btTurnMenu;

        private Label label3;

        private TextBox textBox3;

        private Button button2;

        protected Button btConfigUp;

        protected Button btReadPhoneNum;

        private CheckBox chMultSele;

        protected Button btOutTables;

        protected Button btOutMenu;

        protected Button btOutPhone;

        protected Button btTelTurn;

        protected Button btPhoneAdd;

        protected Button btUNturnMenu;

        protected Button btDelAllSN;

        protected Button btFixLog;

        protected Button btfixtools;

        protected Button btSearch;

        private TextBox textBox4;

        protected Button btPrinter;

        protected Button button3;

        private MenuStrip menuStrip1;

        private ToolStripMenuItem menuTurnConfig;

        private ToolStripMenuItem menuGetHostData;

        private Label label4;

        private ToolStripMenuItem MenuCredit;

        protected Button button4;

        private ToolStripMenuItem resSetTodaysID;

        private ToolStripMenuItem AutoPostHistory;

        private ToolStripMenuItem todayPostHistory;

        private ToolStripMenuItem Year3PostHistory;

        private Button button5;

        private CheckBox cbInctable;

        private Button button7;

        private ToolStripMenuItem TmpFixTool;

        private ToolStripMenuItem netOrderMenuUpdate;

        private ToolStripMenuItem ConfigdbItem;

        private CheckBox cbMenuJson;

        /// <summary>
        /// disposing is true only for an explicit Dispose call, so managed components are released
        /// only then and never from the finalizer. The null check covers a form whose container was
        /// never created. The base call runs on both paths so the Form's window handle and child
        /// controls are always freed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
