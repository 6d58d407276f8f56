/*
 * Edits the shared language table CNN.DtLang in a grid showing BaseTxt, EnTxt and CnTxt, and saves
 * it through CNN.SaveLang. The grid binds directly to that table, so edits change it in memory
 * before Save is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace POSConfig
{
    /// <summary>
    /// 语言设置: languages 表 (BaseTxt, EnTxt, CnTxt)
    /// </summary>
    public class frmLangSet : Form
    {
        private DataGridView dgLang;
        private Button btSave;
        private Button btClose;

        public frmLangSet()
        {
            dgLang = new DataGridView();
            dgLang.Name = "dgLang";
            dgLang.Location = new Point(8, 8);
            dgLang.Size = new Size(764, 500);
            // Users cannot add rows; they can only edit the rows the table already has.
            dgLang.AllowUserToAddRows = false;
            btSave = new Button();
            CNN.SetMyButton(btSave, "btSave", "保存", 552, 516, 100, 32, 1, FlatStyle.Standard);
            btSave.Click += new EventHandler(this.btSave_Click);
            btClose = new Button();
            CNN.SetMyButton(btClose, "btClose", "关闭", 672, 516, 100, 32, 2, FlatStyle.Standard);
            btClose.Click += new EventHandler(this.btClose_Click);
            this.Controls.Add(dgLang);
            this.Controls.Add(btSave);
            this.Controls.Add(btClose);
            this.ClientSize = new Size(780, 556);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "语言设置";
            this.Load += new EventHandler(this.frmLangSet_Load);
        }

        private void frmLangSet_Load(object sender, EventArgs e)
        {
            // The language table is loaded only when it is still empty.
            if (CNN.DtLang.Rows.Count == 0) CNN.loadLang();
            // With automatic columns off, only the three columns added below appear, whatever
            // other columns the table has.
            dgLang.AutoGenerateColumns = false;
            dgLang.DataSource = CNN.DtLang;
            // Columns are cleared first, so a repeated load does not add them twice.
            dgLang.Columns.Clear();
            string[] names = new string[] { "BaseTxt", "EnTxt", "CnTxt" };
            foreach (string name in names)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = name;
                column.DataPropertyName = name;
                column.HeaderText = name;
                column.Width = 230;
                dgLang.Columns.Add(column);
            }
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being edited into the table; without it, the last typed
            // value would be missing from the save.
            dgLang.EndEdit();
            CNN.SaveLang();
            MessageBox.Show("保存完成.");
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
