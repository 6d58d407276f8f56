/*
 * Shows progress of a long job: a one-second timer reads the counters CNN.ctotal and CNN.itotal
 * and writes the count and percent to lbProcess. It stamps label2 with the current time whenever
 * the count changes, while label1 keeps the time the form loaded.
 */
using System;
using System.ComponentModel;
using MySql.Data;
using Newtonsoft.Json;
using System.Drawing;
using System.Windows.Forms;


namespace POSConfig
{
    public class frmShowProcess : Form
    {
        private Label lbProcess;
        private System.Windows.Forms.Timer timer1;
        private Label label1;
        private Label label2;

        /// <summary>
        /// Last CNN.ctotal seen by the timer; comparing against it limits label2 updates to ticks
        /// where progress moved.
        /// </summary>
        public int ctotal = 0;

        private IContainer components = null;

        public frmShowProcess()
        {
            InitializeComponent();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Integer percent, guarded against a zero total: 3 of 8 gives 300/8 = 37%.
            lbProcess.Text = "进度：(" + CNN.ctotal + "/" + CNN.itotal + ")  " + (CNN.itotal == 0 ? 0 : CNN.ctotal*100/CNN.itotal) + "%";
            this.Refresh();

            if (ctotal != CNN.ctotal)
            {
                label2.Text = "进度时间：" + string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now);
                ctotal = CNN.ctotal;
            }

        }

        private void frmShowProcess_Load(object sender, EventArgs e)
        {
            lbProcess.Text = "";
            label1.Text = "开始时间：" + string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now);
            label2.Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lbProcess = new Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // lbProcess
            // 
            this.lbProcess.AutoSize = true;
            this.lbProcess.Location = new Point(12, 18);
            this.lbProcess.Name = "lbProcess";
            this.lbProcess.Size = new Size(41, 12);
            this.lbProcess.TabIndex = 177;
            this.lbProcess.Text = "label1";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 51);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 178;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(14, 78);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 179;
            this.label2.Text = "label2";
            // 
            // frmShowProcess
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(289, 99);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbProcess);
            this.Name = "frmShowProcess";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmShowProcess";
            this.Load += new EventHandler(this.frmShowProcess_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
