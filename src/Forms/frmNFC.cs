/*
 * Edits the card terminal settings file commsetting.ini and runs test calls through creditNFC. The
 * keys array fixes both the order of the boxes in txtSetting and the lines written to the file, so
 * index i refers to the same setting in each. Each test button copies combo indices and text
 * fields into a new creditNFC object, calls one operation, and shows its result code and text in
 * lbResult and a message box. Controls are built in code by small helpers that name, place and add
 * them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace POSConfig
{
    /// <summary>
    /// 刷卡设置: commsetting.ini 与刷卡机测试 (creditNFC)
    /// </summary>
    public class frmNFC : Form
    {
        /// <summary>
        /// The order here is the order of the boxes and of the lines in the saved file.
        /// </summary>
        private static readonly string[] keys = new string[] { "CommType", "IP", "PORT", "SERIALPORT", "TIMEOUT" };
        private TextBox[] txtSetting = new TextBox[keys.Length];
        private ComboBox cbTender;
        private ComboBox cbTransType;
        private TextBox txtAmount;
        private TextBox txtInvNum;
        private Label lbResult;

        public frmNFC()
        {
            for (int i = 0; i < keys.Length; i++)
            {
                // Each row sits 30 pixels below the previous one, with the label 4 pixels lower
                // than its box: row 2 puts the label at y=72 and the box at y=68.
                AddLabel(keys[i], 8, 12 + i * 30);
                txtSetting[i] = AddTextBox("txt" + keys[i], 110, 8 + i * 30);
            }
            AddButton("btSaveSet", "保存", 110, 160, new EventHandler(this.btSaveSet_Click));
            AddButton("btReadSN", "读取SN", 230, 160, new EventHandler(this.btReadSN_Click));
            AddLabel("Tender", 8, 212);
            cbTender = AddCombo("cbTender", 110, 208, CNN.EDCTypeDef);
            AddLabel("TransType", 8, 242);
            cbTransType = AddCombo("cbTransType", 110, 238, CNN.TransType);
            AddLabel("Amount", 8, 272);
            txtAmount = AddTextBox("txtAmount", 110, 268);
            AddLabel("InvNum", 8, 302);
            txtInvNum = AddTextBox("txtInvNum", 110, 298);
            AddButton("btTrans", "交易测试", 110, 330, new EventHandler(this.btTrans_Click));
            AddButton("btBatch", "批次结算", 230, 330, new EventHandler(this.btBatch_Click));
            lbResult = AddControl(new Label(), "lbResult", 8, 372);
            lbResult.Size = new Size(360, 40);
            AddButton("btClose", "关闭", 230, 420, new EventHandler(this.btClose_Click));
            this.ClientSize = new Size(380, 460);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "刷卡设置";
            this.Load += new EventHandler(this.frmNFC_Load);
        }

        private void AddLabel(string text, int x, int y)
        {
            Label label = AddControl(new Label(), "", x, y);
            label.Text = text;
            label.AutoSize = true;
        }

        private TextBox AddTextBox(string name, int x, int y)
        {
            TextBox textBox = AddControl(new TextBox(), name, x, y);
            textBox.Size = new Size(220, 22);
            return textBox;
        }

        private ComboBox AddCombo(string name, int x, int y, string[] items)
        {
            ComboBox comboBox = AddControl(new ComboBox(), name, x, y);
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Size = new Size(220, 22);
            comboBox.Items.AddRange(items);
            // Preselects the second item, so items needs at least two entries, or setting
            // SelectedIndex throws ArgumentOutOfRangeException.
            comboBox.SelectedIndex = 1;
            return comboBox;
        }

        private void AddButton(string name, string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            // The current control count becomes the tab index, so tab order follows the order in
            // which controls are added.
            CNN.SetMyButton(button, name, text, x, y, 100, 30, this.Controls.Count, FlatStyle.Standard);
            button.Click += click;
            this.Controls.Add(button);
        }

        /// <summary>
        /// Generic, so callers get the typed control back without a cast.
        /// </summary>
        private T AddControl<T>(T control, string name, int x, int y) where T : Control
        {
            control.Name = name;
            control.Location = new Point(x, y);
            this.Controls.Add(control);
            return control;
        }

        private void frmNFC_Load(object sender, EventArgs e)
        {
            // With no file, the setting boxes stay empty.
            if (!File.Exists("commsetting.ini")) return;
            foreach (string line in File.ReadAllLines("commsetting.ini"))
            {
                // Lines are split at their first '='; the text before it must match a key exactly,
                // so "TIMEOUT=30" fills the TIMEOUT box with "30", while " TIMEOUT=30" and lines
                // without '=' are ignored.
                int x = line.IndexOf("=");
                int i = x == -1 ? -1 : Array.IndexOf(keys, line.Substring(0, x));
                // If a key appears twice, the later line wins.
                if (i != -1) txtSetting[i].Text = line.Substring(x + 1).Trim();
            }
        }

        private void btSaveSet_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < keys.Length; i++)
            {
                // The whole file is rewritten with the five keys in array order; any other lines
                // it had are not kept.
                sb.Append(keys[i] + "=" + txtSetting[i].Text.Trim() + "\r\n");
            }
            File.WriteAllText("commsetting.ini", sb.ToString());
            MessageBox.Show("保存完成.");
        }

        private void ShowResult(creditNFC nfc, string info)
        {
            lbResult.Text = nfc.result_code + " " + nfc.result_txt + " " + info;
            MessageBox.Show(lbResult.Text);
        }

        private void btReadSN_Click(object sender, EventArgs e)
        {
            creditNFC nfc = new creditNFC();
            nfc.getECRSN();
            // CNN.ECRSN keeps its previous value when the read returns an empty serial.
            if (nfc.ECRSN.Length > 0) CNN.ECRSN = nfc.ECRSN;
            ShowResult(nfc, "SN:" + nfc.ECRSN);
        }

        private void btTrans_Click(object sender, EventArgs e)
        {
            creditNFC nfc = new creditNFC();
            // The combo positions are passed as the numeric tender and transaction types, so item
            // order decides the value sent.
            nfc.TenderType = cbTender.SelectedIndex;
            nfc.TransType = cbTransType.SelectedIndex;
            nfc.Amount = txtAmount.Text.Trim();
            nfc.InvNum = txtInvNum.Text.Trim();
            nfc.ProcessCreditCard();
            ShowResult(nfc, nfc.ApprovedAmt);
        }

        private void btBatch_Click(object sender, EventArgs e)
        {
            creditNFC nfc = new creditNFC();
            // For batches, the same tender combo index is passed as EDCType instead of TenderType.
            nfc.EDCType = cbTender.SelectedIndex;
            // The timestamp is 14 digits, from the year down to the seconds.
            nfc.BatchTimestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            nfc.ProcessBatch();
            this.Enabled = true;   // the wait window's modal loop ran on its own thread and may leave this window disabled
            ShowResult(nfc, "Credit:" + nfc.CreditCount + "/" + nfc.CreditAmount + " Debit:" + nfc.DebitCount + "/" + nfc.DebitAmount);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
