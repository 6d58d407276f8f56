using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace POSConfig.Tests
{
    public class PrinterTests
    {
        public PrinterTests() { Harness.Reset(); }

        private static void WithPrinterSetup(Action<Form> work)
        {
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start(CNN.UserPass);
                Harness.Answer(() => Harness.Click(form, "btPrinter"), f => { work(f); if (f.Visible) Harness.Click(f, "bnclose"); });
                form.Close();
            });
        }

        [Fact]
        public void PrinterListDeleteSave()
        {
            WithPrinterSetup(f =>
            {
                DataGridView grid = Harness.Find<DataGridView>(f, "dgPrintSetup");
                Assert.Equal("Receipt", grid.Rows[0].Cells["Pname"].Value);
                Assert.False(Harness.Find<Button>(f, "btPrv").Visible);
                Harness.Click(f, "bndelete");
                Harness.Click(f, "bnsave");
            });
            Assert.Equal("0", Harness.Lite("Config.db", "select count(*) from printers"));
        }

        [Fact]
        public void PrintPreviewSettingsSave()
        {
            CNN.SaveConfig("DBname", "jalnoto");
            int previewLines = 0;
            WithPrinterSetup(f => Harness.Answer(() => Harness.Click(f, "btPrv"), p =>
            {
                previewLines = Harness.Find<GroupBox>(p, "gbPreview").Controls.Count;
                CheckBox voidTag = Harness.Find<CheckBox>(p, "chVoidtag");
                Assert.True(voidTag.Checked);
                voidTag.Checked = false;
                Harness.Find<RadioButton>(p, "rdCn").Checked = true;
                Harness.Click(p, "btSave");
                Harness.Click(p, "btClose");
            }));
            Assert.True(previewLines > 0);
            Assert.Equal("0", Harness.Lite("Config.db", "select content from printerprev where linename='PrintVoidInformationToPackage'"));
            Assert.Equal("1", Harness.Lite("Config.db", "select content from printerprev where linename='PackagePrintLanguage'"));
        }
    }
}
