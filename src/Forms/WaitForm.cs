/*
 * Shows a small fixed dialog with a centred "please wait" message. It has no control box and no
 * logic of its own, so only code can close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace POSConfig
{
    /// <summary>
    /// 请稍候
    /// </summary>
    public class WaitForm : Form
    {
        public WaitForm()
        {
            Label label1 = new Label();
            label1.Text = "Please wait ... 请稍候";
            label1.Dock = DockStyle.Fill;
            label1.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(label1);
            this.ClientSize = new Size(260, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WaitForm";
        }
    }
}
