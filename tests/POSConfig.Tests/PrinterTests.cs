/*
 * Drives the printer setup window opened from the main configuration form and checks what it saves
 * to Config.db, what messages it records and what it prints. Each test logs in through
 * WithPrinterSetup, works inside the dialog, then reads the printers or printerprev table, the
 * recorded messages or the PDF output folder. The constructor resets the harness so each test
 * starts from the seeded state the assertions expect: one printer row named PDF and no DBname
 * setting unless a test saves one.
 */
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

        /// <summary>
        /// Logs in, clicks btPrinter and hands the opened setup dialog to work. If work leaves the
        /// dialog visible, it is closed with bnclose so the modal call can return, and the main
        /// form is closed afterwards, all inside Harness.Run.
        /// </summary>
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
                // The seeded list starts with the PDF printer. Deleting it and saving must leave
                // the printers table empty, which is checked after the dialog has closed.
                Assert.Equal("PDF", grid.Rows[0].Cells["Pname"].Value);
                // Without a saved DBname the preview button stays hidden, so the preview tests
                // save DBname first to make btPrv clickable.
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
                // The number of preview lines is captured before anything changes, so the
                // assertion after the dialog proves that the preview was built.
                previewLines = Harness.Find<GroupBox>(p, "gbPreview").Controls.Count;
                Control firstLine = Harness.Find<GroupBox>(p, "gbPreview").Controls[0];
                CheckBox voidTag = Harness.Find<CheckBox>(p, "chVoidtag");
                Assert.True(voidTag.Checked);
                voidTag.Checked = false;
                // Unchecking the void tag rebuilds the preview, so the line captured before the
                // change is expected to be disposed.
                Assert.True(firstLine.IsDisposed);
                Harness.Find<RadioButton>(p, "rdCn").Checked = true;
                Harness.Click(p, "btSave");
                Harness.Click(p, "btClose");
            }));
            Assert.True(previewLines > 0);
            // The unchecked void tag is stored as '0', and picking rdCn stores '1' as the package
            // print language.
            Assert.Equal("0", Harness.Lite("Config.db", "select content from printerprev where linename='PrintVoidInformationToPackage'"));
            Assert.Equal("1", Harness.Lite("Config.db", "select content from printerprev where linename='PackagePrintLanguage'"));
        }
    
        [Fact]
        public void OrderTypeChoiceOfThePreview()
        {
            CNN.SaveConfig("DBname", "jalnoto");
            int shownType = -1;
            WithPrinterSetup(f => Harness.Answer(() => Harness.Click(f, "btPrv"), p =>
            {
                CheckBox deliveryCharge = Harness.Find<CheckBox>(p, "chDcharge"), dineInNo = Harness.Find<CheckBox>(p, "chDineInOrderNo");
                // The order type chooser is opened only to read its preselected index, then
                // cancelled so nothing changes; shownType must be 0.
                Harness.Answer(() => Harness.Click(p, "btOrderType"), o => { shownType = Harness.Find<ListBox>(o, "lbOrderType").SelectedIndex; Harness.Click(o, "btCancel"); });
                // With order type 0 the delivery charge option is enabled and the dine-in order
                // number is not. Choosing index 1 swaps them, and setting the kitchen chooser back
                // to 0 restores the first state.
                Assert.True(deliveryCharge.Enabled && !dineInNo.Enabled);
                Harness.Answer(() => Harness.Click(p, "btOrderType"), o => { Harness.Find<ListBox>(o, "lbOrderType").SelectedIndex = 1; Harness.Click(o, "btOK"); });
                Assert.True(!deliveryCharge.Enabled && dineInNo.Enabled);
                Harness.Find<RadioButton>(p, "rdKitchen").Checked = true;
                Harness.Answer(() => Harness.Click(p, "btKitOrderType"), o => { Harness.Find<ListBox>(o, "lbOrderType").SelectedIndex = 0; Harness.Click(o, "btOK"); });
                Assert.True(deliveryCharge.Enabled && !dineInNo.Enabled);
                Harness.Click(p, "btClose");
            }));
            Assert.Equal(0, shownType);
        }

        private static void ChoosePrinter(Form dialog, string printer)
        {
            // Finds the group box titled Printer and its only combo box. Single throws if that box
            // holds none or several, and First throws if the group or the OK button is absent.
            ComboBox printers = dialog.Controls.OfType<GroupBox>().First(g => g.Text == "Printer").Controls.OfType<ComboBox>().Single();
            printers.SelectedItem = printer;
            dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
        }

        [Fact]
        public void NewPrinterEditAndPagePrint()
        {
            // PDF output is looked for under HOME/PDF. The count taken before the run lets the
            // test detect exactly one new file.
            string pdfs = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(pdfs);
            int before = Directory.GetFiles(pdfs, "*.pdf").Length;
            WithPrinterSetup(f =>
            {
                DataGridView grid = Harness.Find<DataGridView>(f, "dgPrintSetup");
                Harness.Answer(() => Harness.Click(f, "bnNew"), d => ChoosePrinter(d, "PDF"));
                // A new printer is appended as row 1, after the seeded row 0, which is then edited
                // to Kitchen.
                Assert.Equal("PDF", grid.Rows[1].Cells["Pname"].Value);
                grid.CurrentCell = grid.Rows[0].Cells["Pname"];
                Harness.Answer(() => Harness.Click(f, "bnedit"), d => ChoosePrinter(d, "Kitchen"));
                Assert.Equal("Kitchen", grid.Rows[0].Cells["Pname"].Value);
                // The print dialog is answered with no handler; its outcome shows up as the single
                // recorded message.
                Harness.Answer(() => Harness.Click(f, "bnPrint"));
                Harness.Click(f, "bnsave");
            });
            Assert.Equal("Kitchen|127.0.0.1\nPDF|", Harness.Lite("Config.db", "select Pname, PrinterPort from printers order by id"));
            Assert.Equal("发送打印数据完成。", Harness.Messages.Single());
            // The PDF may appear only after the dialog returns, so the folder is polled every 100
            // ms, up to 300 times (30 seconds), until a new file shows up.
            for (int i = 0; i < 300 && Directory.GetFiles(pdfs, "*.pdf").Length == before; i++) System.Threading.Thread.Sleep(100);
            Assert.Equal(before + 1, Directory.GetFiles(pdfs, "*.pdf").Length);
        }
    }
}
