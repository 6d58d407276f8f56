/*
 * Shows a long message in a read-only, scrollable, multi-line text box with a close button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace POSConfig
{
    /// <summary>
    /// 显示长信息
    /// </summary>
    public class frmShowMess : Form
    {
        private TextBox txtMess;
        private Button btClose;

        public frmShowMess(string message)
        {
            txtMess = new TextBox();
            txtMess.Name = "txtMess";
            txtMess.Multiline = true;
            txtMess.ReadOnly = true;
            txtMess.ScrollBars = ScrollBars.Both;
            // With wrapping off, long lines scroll sideways instead of breaking.
            txtMess.WordWrap = false;
            txtMess.Location = new Point(8, 8);
            txtMess.Size = new Size(764, 500);
            // Line breaks are normalized so that each becomes CRLF, the only break the text box
            // shows: "a\nb\r\nc" becomes "a\r\nb\r\nc", and no existing CRLF is doubled.
            txtMess.Text = message.Replace("\r\n", "\n").Replace("\n", "\r\n");
            btClose = new Button();
            CNN.SetMyButton(btClose, "btClose", "关闭", 672, 516, 100, 32, 1, FlatStyle.Standard);
            btClose.Click += new EventHandler(this.btClose_Click);
            this.Controls.Add(txtMess);
            this.Controls.Add(btClose);
            this.ClientSize = new Size(780, 556);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmShowMess";
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
