/*
 * Lets the user pick an order type from a list built from CNN.OrdertypesCn and CNN.OrdertypesEn,
 * preselecting the index held in OrderType. The caller sets OrderType before showing the form,
 * then reads status and OrderType after it closes; status becomes true only when OK is pressed
 * with a row selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace POSConfig
{
    /// <summary>
    /// 选择餐类 (OrderType = CNN.OrdertypesCn / OrdertypesEn 的序号)
    /// </summary>
    public class frmOrderFilter : Form
    {
        public int OrderType = 0;
        public bool status = false;
        private ListBox lbOrderType;
        private Button btOK;
        private Button btCancel;

        public frmOrderFilter()
        {
            lbOrderType = new ListBox();
            lbOrderType.Name = "lbOrderType";
            lbOrderType.Location = new Point(8, 8);
            lbOrderType.Size = new Size(264, 180);
            // Stops at the first empty English name, so list index equals array index: English
            // names "Dine","Take","" give two items.
            for (int i = 0; i < CNN.OrdertypesEn.Length && CNN.OrdertypesEn[i].Length > 0; i++)
            {
                lbOrderType.Items.Add(CNN.OrdertypesCn[i] + " " + CNN.OrdertypesEn[i]);
            }
            btOK = new Button();
            CNN.SetMyButton(btOK, "btOK", "OK", 8, 196, 120, 32, 1, FlatStyle.Standard);
            btOK.Click += new EventHandler(this.btOK_Click);
            btCancel = new Button();
            CNN.SetMyButton(btCancel, "btCancel", "关闭", 152, 196, 120, 32, 2, FlatStyle.Standard);
            btCancel.Click += new EventHandler(this.btCancel_Click);
            this.Controls.Add(lbOrderType);
            this.Controls.Add(btOK);
            this.Controls.Add(btCancel);
            this.ClientSize = new Size(280, 236);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmOrderFilter";
            this.Load += new EventHandler(this.frmOrderFilter_Load);
        }

        private void frmOrderFilter_Load(object sender, EventArgs e)
        {
            // An out-of-range OrderType leaves nothing selected.
            if (OrderType >= 0 && OrderType < lbOrderType.Items.Count) lbOrderType.SelectedIndex = OrderType;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // OK with no selection does nothing and the form stays open.
            if (lbOrderType.SelectedIndex < 0) return;
            OrderType = lbOrderType.SelectedIndex;
            status = true;
            Close();
        }

        /// <summary>
        /// Closing this way leaves status false and OrderType unchanged.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
