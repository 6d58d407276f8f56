/*
 * Lists the appSettings keys of an older application config next to their current values in the
 * config table, and copies the old values over on request. keyTable holds each key, its old value
 * and its current configvalue, and it is rebuilt on each Load. The convert button saves the old
 * values for keys that already exist, then reloads so the grid shows the result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace POSConfig
{
    /// <summary>
    /// 转换工具: 旧POS 的 JalnotoPOS.exe.config (appSettings) 转入 Config.db
    /// </summary>
    public class TurnConfig : Form
    {
        private DataGridView dgKeys;
        private Button btTurn;
        private Button btClose;
        private DataTable keyTable = new DataTable();

        public TurnConfig()
        {
            dgKeys = new DataGridView();
            dgKeys.Name = "dgKeys";
            dgKeys.Location = new Point(8, 8);
            dgKeys.Size = new Size(764, 500);
            dgKeys.AllowUserToAddRows = false;
            dgKeys.ReadOnly = true;
            btTurn = new Button();
            CNN.SetMyButton(btTurn, "btTurn", "转换", 552, 516, 100, 32, 1, FlatStyle.Standard);
            btTurn.Click += new EventHandler(this.btTurn_Click);
            btClose = new Button();
            CNN.SetMyButton(btClose, "btClose", "关闭", 672, 516, 100, 32, 2, FlatStyle.Standard);
            btClose.Click += new EventHandler(this.btClose_Click);
            this.Controls.Add(dgKeys);
            this.Controls.Add(btTurn);
            this.Controls.Add(btClose);
            this.ClientSize = new Size(780, 556);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "转换工具";
            keyTable.Columns.Add("key");
            keyTable.Columns.Add("value");
            keyTable.Columns.Add("configvalue");
            this.Load += new EventHandler(this.TurnConfig_Load);
        }

        private void TurnConfig_Load(object sender, EventArgs e)
        {
            // The table is cleared before it is refilled, so reloading after a conversion does not
            // duplicate rows.
            keyTable.Rows.Clear();
            // The config table is loaded once if it is empty, because the lookups below select
            // against it.
            if (CNN.DTconfig.Rows.Count == 0) CNN.loadConfig();
            try
            {
                XmlNodeList keys = new ReadWriteConfig().KeyList();
                if (keys != null)
                {
                    foreach (XmlNode node in keys)
                    {
                        // Nodes without a key attribute, or with an empty key, are skipped; a
                        // missing value attribute becomes an empty string.
                        string key = node.Attributes["key"] == null ? "" : node.Attributes["key"].Value;
                        if (key.Length == 0) continue;
                        // configvalue is filled only for keys already present in CNN.DTconfig;
                        // quotes are doubled for the Select filter, so key a'b is matched as
                        // 'a''b'.
                        keyTable.Rows.Add(key, node.Attributes["value"] == null ? "" : node.Attributes["value"].Value,
                            CNN.DTconfig.Select("configkey = '" + key.Replace("'", "''") + "'").Length > 0 ? CNN.config(key) : "");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("JalnotoPOS.exe.config: " + ex.Message);
            }
            // The grid is bound even after an error, showing any rows read before it.
            dgKeys.DataSource = keyTable;
        }

        private void btTurn_Click(object sender, EventArgs e)
        {
            int count = 0;
            foreach (DataRow row in keyTable.Rows)
            {
                string key = row["key"].ToString();
                // Keys that have no row in the config table are skipped and not counted.
                if (CNN.DTconfig.Select("configkey = '" + key.Replace("'", "''") + "'").Length == 0) continue;
                CNN.SaveConfig(key, row["value"].ToString());
                count++;
            }
            TurnConfig_Load(sender, e);
            MessageBox.Show("转换完成: " + count);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
