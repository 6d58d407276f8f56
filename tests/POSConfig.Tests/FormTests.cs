/*
 * Drives the POSConfig main window and its dialogs on a UI thread through Harness: logging in,
 * editing the language, order type and special method grids, converting old JalnotoPOS.exe.config
 * settings, and using the card terminal dialog with the POSLink library built alongside. Message
 * box texts that Harness.Answer collects are checked in the order they appeared, and results are
 * read back from Config.db, MariaDB, CNN's static fields or files on disk.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace POSConfig.Tests
{
    public class FormTests
    {
        public FormTests() { Harness.Reset(); }

        [Fact]
        public void LoginByEnterShowsTheConfigGridAndAWrongPasswordFails()
        {
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start();
                // A wrong password shows one failure box and keeps the save button hidden.
                Harness.Find<TextBox>(form, "textBox2").Text = "wrong";
                Harness.Answer(() => Harness.Click(form, "button6"));
                Assert.Equal("Connect to SQLite: Failure.", Harness.Messages.Single());
                Assert.False(Harness.Find<Button>(form, "btSave").Visible);

                TextBox password = Harness.Find<TextBox>(form, "textBox2");
                password.Text = CNN.UserPass;
                // OnKeyDown is protected, so reflection is used to press Enter in the password
                // box, which must log in just as button6 does.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(password, new object[] { new KeyEventArgs(Keys.Enter) });
                DataGridView grid = Harness.Find<DataGridView>(form, "dgview");
                // After login the grid shows the four rows of the first category, with DBname
                // first.
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal("DBname", grid.Rows[0].Cells[3].Value);
                Assert.True(Harness.Find<Button>(form, "btSave").Visible);
                form.Close();
            });
        }

        [Fact]
        public void LanguageSetSaves()
        {
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start(CNN.UserPass);
                // btLangSet opens a dialog that Answer hands to this lambda; the nested Answer
                // takes the box that the save shows, and closing the dialog lets the outer click
                // return.
                Harness.Answer(() => Harness.Click(form, "btLangSet"), f =>
                {
                    DataGridView grid = Harness.Find<DataGridView>(f, "dgLang");
                    // Row 2 holds the Close entry, and the table must still have its five rows
                    // after the save.
                    grid.Rows[2].Cells["EnTxt"].Value = "Shut";
                    Harness.Answer(() => Harness.Click(f, "btSave"));
                    Harness.Click(f, "btClose");
                });
                form.Close();
            });
            Assert.Equal("Shut", Harness.Lite("Config.db", "select EnTxt from languages where BaseTxt='Close'"));
            Assert.Equal("5", Harness.Lite("Config.db", "select count(*) from languages"));
        }
    
        [Fact]
        public void OrderTypeAndSpecialMethodNamesSave()
        {
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start(CNN.UserPass);
                Harness.Answer(() => Harness.Click(form, "RegFD"), f =>
                {
                    Harness.Find<DataGridView>(f, "dgOrderType").Rows[3].Cells["enname"].Value = "Pick Up";
                    // Row 1 of the special method grid is the row with seq 2; the save must update
                    // both the database and CNN's OrdertypesEn and specialMethodCN arrays.
                    Harness.Find<DataGridView>(f, "dgSpMethod").Rows[1].Cells["cnname"].Value = "加多";
                    Harness.Answer(() => Harness.Click(f, "btSave"));
                    Harness.Click(f, "btClose");
                });
                form.Close();
            });
            Assert.Equal("Pick Up", CNN.OrdertypesEn[3]);
            Assert.Equal("加多", CNN.specialMethodCN[1]);
            Assert.Equal("Pick Up", Harness.Lite("Config.db", "select enname from ordertype where id=3"));
            Assert.Equal("7", Harness.Lite("Config.db", "select count(*) from ordertype"));
            Assert.Equal("加多", Harness.Lite("Config.db", "select cnname from SpecialMethod where seq=2"));
        }

        /// <summary>
        /// The menu item is not in the Controls tree, so it is fetched from its field; no password
        /// is given, so this runs before login.
        /// </summary>
        private static void TurnConfigRun()
        {
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start();
                Harness.Answer(() => Harness.Field<ToolStripMenuItem>(form, "menuTurnConfig").PerformClick(), f =>
                {
                    Harness.Answer(() => Harness.Click(f, "btTurn"));
                    Harness.Click(f, "btClose");
                });
                form.Close();
            });
        }

        [Fact]
        public void TurnConfigBringsTheOldSettingsIn()
        {
            // Of the three old keys, only TextForTip and CanadaTax exist in the config table, so
            // the conversion counts 2 and does not add OldOnly; the finally block deletes the file
            // so a failure cannot leave it for later tests.
            File.WriteAllText("JalnotoPOS.exe.config", "<?xml version=\"1.0\"?><configuration><appSettings>"
                + "<add key=\"TextForTip\" value=\"Service\" /><add key=\"CanadaTax\" value=\"1\" /><add key=\"OldOnly\" value=\"x\" />"
                + "</appSettings></configuration>");
            try
            {
                Assert.Equal("Service", new ReadWriteConfig().GetValue("TextForTip"));
                TurnConfigRun();
            }
            finally { File.Delete("JalnotoPOS.exe.config"); }
            Assert.Equal("转换完成: 2", Harness.Messages.Last());
            Assert.Equal("Service", Harness.Lite("Config.db", "select configvalue from config where configkey='TextForTip'"));
            Assert.Equal("1", Harness.Lite("Config.db", "select configvalue from config where configkey='CanadaTax'"));
            Assert.Equal("0", Harness.Lite("Config.db", "select count(*) from config where configkey='OldOnly'"));

            Harness.Messages.Clear();
            // Run again with the file gone, the first box names the file and nothing is converted.
            TurnConfigRun();
            Assert.StartsWith("JalnotoPOS.exe.config: ", Harness.Messages[0]);
            Assert.Equal("转换完成: 0", Harness.Messages.Last());
        }

        private static void NfcRun(System.Action<Form> work)
        {
            Harness.Run(() =>
            {
                POSConfig form = Harness.Start(CNN.UserPass);
                Harness.Answer(() => Harness.Field<ToolStripMenuItem>(form, "MenuCredit").PerformClick(), f =>
                {
                    work(f);
                    Harness.Click(f, "btClose");
                });
                form.Close();
            });
        }

        [Fact]
        public void CardTerminalSettingsSnSaleAndBatch()
        {
            // Without commsetting.ini, the dialog works only with what the test types in.
            File.Delete("commsetting.ini");
            NfcRun(f =>
            {
                Harness.Find<TextBox>(f, "txtCommType").Text = "TCP";
                Harness.Find<TextBox>(f, "txtIP").Text = "127.0.0.1";
                Harness.Find<TextBox>(f, "txtPORT").Text = "10009";
                Harness.Find<TextBox>(f, "txtTIMEOUT").Text = "60000";
                // Messages is checked by index below: 1 is the serial number read, 2 the first
                // sale and 4 the batch.
                Harness.Answer(() => Harness.Click(f, "btSaveSet"));
                Harness.Answer(() => Harness.Click(f, "btReadSN"));
                Harness.Find<ComboBox>(f, "cbTransType").SelectedIndex = 2;
                // Amounts are typed in dollars and sent in cents: 12.50 goes out as 1250 and 7.25
                // as 725, so the batch reports two credit payments totalling 1250 + 725 = 1975.
                Harness.Find<TextBox>(f, "txtAmount").Text = "12.50";
                Harness.Find<TextBox>(f, "txtInvNum").Text = "501";
                Harness.Answer(() => Harness.Click(f, "btTrans"));
                Harness.Find<TextBox>(f, "txtAmount").Text = "7.25";
                Harness.Find<TextBox>(f, "txtInvNum").Text = "502";
                Harness.Answer(() => Harness.Click(f, "btTrans"));
                Harness.Answer(() => Harness.Click(f, "btBatch"));
                // Index 4 with invoice 503 reuses the 7.25 still in the amount box, and the stored
                // row for 503 has isVoid 1.
                Harness.Find<ComboBox>(f, "cbTransType").SelectedIndex = 4;
                Harness.Find<TextBox>(f, "txtInvNum").Text = "503";
                Harness.Answer(() => Harness.Click(f, "btTrans"));
                // creditNFC is used without the dialog; a 12.00 amount with a 2.00 tip is stored
                // as gratuity 2 and purchase 10, so the amount includes the tip.
                new creditNFC { TransType = 1, Amount = "12.00", TipAmt = "2.00", InvNum = "504" }.ProcessCreditCard();
            });
            Assert.Contains("IP=127.0.0.1", File.ReadAllText("commsetting.ini"));
            Assert.Equal("OK OK SN:" + POSLink.PosLink.SerialNumber, Harness.Messages[1]);
            Assert.Equal(POSLink.PosLink.SerialNumber, CNN.ECRSN);
            Assert.Equal("000000 OK 1250", Harness.Messages[2]);
            Assert.Equal("OK OK Credit:2/1975 Debit:0/0", Harness.Messages[4]);
            Assert.Equal("501\t1250\n502\t725\n503\t725\n504\t1200", Harness.Sql("select InvNum, ApprovedAmt from credittransinfonfc order by InvNum"));
            // Invoice 501, sold before the batch, is then marked with IsCloseBatch 1.
            Assert.Equal("501\t12.50000\t1", Harness.Sql("select InvoiceID, AmountAuthorize, IsCloseBatch from credittransinfomps where InvoiceID='501'"));
            Assert.Equal("7.25000\t1", Harness.Sql("select AmountAuthorize, isVoid from credittransinfomps where InvoiceID='503'"));
            Assert.Equal("2.00000\t10.00000", Harness.Sql("select AmountGratuity, AmountPurchase from credittransinfomps where InvoiceID='504'"));
        }

        [Fact]
        public void CardTerminalWithoutSettingsFails()
        {
            File.Delete("commsetting.ini");
            NfcRun(f => Harness.Answer(() => Harness.Click(f, "btReadSN")));
            // Without settings the dialog asks for commsetting.ini to be checked, the serial read
            // reports ERROR because the terminal call has no comm setting, and ECRSN stays empty.
            Assert.Equal("Error:\r\nPLease Check commsetting.ini", Harness.Messages[0]);
            Assert.StartsWith("ERROR ", Harness.Messages[1]);
            Assert.Equal("", CNN.ECRSN);
        }
    }
}
