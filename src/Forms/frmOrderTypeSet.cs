/*
 * Edits two tables side by side: CNN.OrderTypeTB (order type names and an enable flag) and
 * CNN.spMethodTB (method names). Load reloads both tables through CNN and rebinds the grids. Save
 * commits pending cell edits, saves both tables, then reloads so the grids show what was stored.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace POSConfig
{
    /// <summary>
    /// 餐类名 (ordertype) / 加料名 (SpecialMethod)
    /// </summary>
    public class frmOrderTypeSet : Form
    {
        private DataGridView dgOrderType;
        private DataGridView dgSpMethod;
        private Button btSave;
        private Button btClose;

        public frmOrderTypeSet()
        {
            dgOrderType = NewGrid("dgOrderType", 8);
            dgSpMethod = NewGrid("dgSpMethod", 396);
            btSave = new Button();
            CNN.SetMyButton(btSave, "btSave", "保存", 552, 416, 100, 32, 1, FlatStyle.Standard);
            btSave.Click += new EventHandler(this.btSave_Click);
            btClose = new Button();
            CNN.SetMyButton(btClose, "btClose", "关闭", 672, 416, 100, 32, 2, FlatStyle.Standard);
            btClose.Click += new EventHandler(this.btClose_Click);
            this.Controls.Add(btSave);
            this.Controls.Add(btClose);
            this.ClientSize = new Size(780, 456);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "餐类名/加料名";
            this.Load += new EventHandler(this.frmOrderTypeSet_Load);
        }

        /// <summary>
        /// Grids only edit existing rows: adding and deleting are off, and their columns come only
        /// from ShowGrid.
        /// </summary>
        private DataGridView NewGrid(string name, int left)
        {
            DataGridView grid = new DataGridView();
            grid.Name = name;
            // Left edges 8 and 396 place the two 376-pixel grids side by side with a 12-pixel gap,
            // since 8+376=384.
            grid.Location = new Point(left, 8);
            grid.Size = new Size(376, 400);
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AutoGenerateColumns = false;
            this.Controls.Add(grid);
            return grid;
        }

        /// <summary>
        /// Columns are cleared before they are added, so reloading after a save does not duplicate
        /// them.
        /// </summary>
        private void ShowGrid(DataGridView grid, DataTable table, string[] names)
        {
            grid.DataSource = table;
            grid.Columns.Clear();
            foreach (string name in names)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = name;
                column.DataPropertyName = name;
                column.HeaderText = name;
                column.Width = 110;
                grid.Columns.Add(column);
            }
        }

        private void frmOrderTypeSet_Load(object sender, EventArgs e)
        {
            CNN.loadOrderTypeTB();
            CNN.loadspMethodTB();
            // isenable is shown as a plain text column, not a check box.
            ShowGrid(dgOrderType, CNN.OrderTypeTB, new string[] { "cnname", "enname", "isenable" });
            ShowGrid(dgSpMethod, CNN.spMethodTB, new string[] { "cnname", "enname" });
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Both grids commit any cell still being edited before the tables are saved.
            dgOrderType.EndEdit();
            dgSpMethod.EndEdit();
            CNN.saveOrderTypeMethod();
            CNN.saveSpecialMethod();
            // Reloading refreshes both tables and rebinds the grids after the save.
            frmOrderTypeSet_Load(sender, e);
            MessageBox.Show("保存完成.");
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
