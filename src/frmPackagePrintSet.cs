/*
 * Edits the print layout and print switches for three receipt kinds (package, kitchen, and check
 * or credit) and shows a live sample of each. Load reads the printerprev rows into Printpre
 * through init, sets each switch from a "common" row through getValue, then calls FreshPreview.
 * FreshPreview shows one panel and rebuilds the sample as labels in gbPreview. Clicking a sample
 * label makes its row the current selection, which the font and center controls then edit inside
 * Printpre. Save writes the switches back with setValue, updates every row in the database and
 * reloads. Many methods reassign the shared Printpre.DefaultView.RowFilter, so each one sets its
 * own filter before it reads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;


namespace POSConfig
{
	public class frmPackagePrintSet : Form
	{
		/// <summary>
		/// In-memory copy of the printerprev table. Previews, font edits, center flags and Save all
		/// work on it. Its DefaultView is shared, and every reader sets RowFilter first because the
		/// last writer may have left another filter in place.
		/// </summary>
		public DataTable Printpre = new DataTable();

		/// <summary>
		/// Font of the selected row. The font dialogs use it as their starting font.
		/// </summary>
		private Font CurrFont;

		private Label currLabel;

		/// <summary>
		/// Set while the dishcn1 row is processed and applied to dishcn2. Because rows are sorted
		/// by id, dishcn1 needs the lower id for the pairing to take effect; otherwise dishcn2 gets
		/// the value from an earlier pass.
		/// </summary>
		private Font CnDishFont;

		/// <summary>
		/// Same pairing as CnDishFont, from dishen1 to dishen2.
		/// </summary>
		private Font EnDishFont;

		/// <summary>
		/// Taken from specialcn1 and applied to specialcn2.
		/// </summary>
		private Font CnSpFont;

		/// <summary>
		/// Taken from specialen1 and applied to specialen2.
		/// </summary>
		private Font EnSpFont;

		protected Button btClose;

		private Label label1;

		private GroupBox groupBox1;

		protected Button btFont;

		private Panel panel1;

		/// <summary>
		/// Container for the generated sample labels. Every refresh disposes all of its children
		/// and rebuilds them.
		/// </summary>
		private GroupBox gbPreview;

		protected Button btOrderType;

		private GroupBox groupBox3;

		internal RadioButton rdEn;

		internal RadioButton rdEnCn;

		internal RadioButton rdCn;

		protected CheckBox chVoidtag;

		protected CheckBox chRepringTag;

		protected CheckBox chTotalNo;

		protected CheckBox chTodaysID;

		protected CheckBox chXAfterNumber;

		protected CheckBox chPaidedTag;

		protected CheckBox chDcharge;

		protected CheckBox chDeliNoDetailFee;

		protected CheckBox chCustToGoWait;

		private Label label2;

		private Label label3;

		private Label label4;

		private Label label5;

		private Label label6;

		private Label label7;

		/// <summary>
		/// Hidden; holds currID as text.
		/// </summary>
		private Label lbID;

		private Label lbCentent;

		private Label lbFontName;

		private Label lbFontSize;

		private Label lbFontStyle;

		protected CheckBox chCenter;

		protected CheckBox chTelAddr;

		protected CheckBox chCustNote;

		protected Button btSave;

		/// <summary>
		/// The package settings panel. Its position is the anchor that FreshPreview moves the
		/// kitchen and check panels onto.
		/// </summary>
		private Panel palPackage;

		private GroupBox groupBox2;

		internal RadioButton rdPackage;

		internal RadioButton rdCashCheck;

		internal RadioButton rdKitchen;

		private Label label19;

		private Label label18;

		private Label label17;

		private Label label16;

		private Label label15;

		private Label label14;

		private Label lbKitCentent;

		private Label label12;

		private Label lbKitFontName;

		private Label lbKitFontsize;

		protected CheckBox chKitCenter;

		private Label lbKitfontstyle;

		protected Button btKitOrderType;

		protected Button btKitFont;

		private Label label8;

		private GroupBox groupBox4;

		internal RadioButton rdKitEn;

		internal RadioButton rdKitEnCn;

		internal RadioButton rdkitCn;

		private GroupBox groupBox5;

		private Panel palKitchen;

		protected CheckBox chKitDishPrice;

		protected CheckBox chKitCustInfo;

		protected CheckBox chKitTodaysID;

		private Panel palCheck;

		private GroupBox groupBox6;

		protected CheckBox chPrinttip;

		protected CheckBox chRestOnfoCheck;

		protected CheckBox chDodaysIDCheck;

		private GroupBox groupBox7;

		internal RadioButton rdCheckEn;

		internal RadioButton rdCheckEnCn;

		internal RadioButton rdCheckCn;

		private Label label9;

		protected Button btCheckFont;

		protected Button btCheckOrderType;

		private Label lbCheckFontStyle;

		protected CheckBox btCheckCenter;

		private Label lbCheckFontsize;

		private Label lbCheckFontName;

		private Label label20;

		private Label lbCheckCentent;

		private Label label22;

		private Label label23;

		private Label label24;

		private Label label25;

		private Label label26;

		private Label label27;

		private GroupBox groupBox8;

		internal RadioButton rdCreditReceipt;

		internal RadioButton rdCashCh;

		/// <summary>
		/// Order type being previewed. It indexes CNN.OrdertypesEn and CNN.OrdertypesCn and is
		/// compared against GlobalConstants values. It starts at 0, changes only through the three
		/// order-type dialogs, and is never saved.
		/// </summary>
		private int OrderType = 0;

		/// <summary>
		/// Id of the selected Printpre row. A value of -1 means nothing is selected, and the font
		/// buttons then show a message instead of opening the dialog.
		/// </summary>
		private int currID = -1;

		private string currCentent = "";

		private string currFontname = "";

		private int currFontSize = 0;

		/// <summary>
		/// Style code from 0 to 3, as produced by getFontStyle and read by getFont.
		/// </summary>
		private int currFontStyle = 0;

		protected CheckBox chKitVoidtag;

		protected CheckBox chDineInOrderNo;

		/// <summary>
		/// Red "&gt;" marker that myLabel_click moves beside the clicked row. It is hidden when the
		/// preview page changes.
		/// </summary>
		private Label lbpt;

		private IContainer components = null;

		public frmPackagePrintSet()
		{
			InitializeComponent();
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Replaces the designer captions with strings translated by CNN.funcLang. Load calls it
		/// before any values are applied.
		/// </summary>
		private void setLang()
		{
			btClose.Text = CNN.funcLang("Close");
			btSave.Text = CNN.funcLang("Save");
			rdPackage.Text = CNN.funcLang("Package");
			rdKitchen.Text = CNN.funcLang("Kitchen");
			rdCashCheck.Text = CNN.funcLang("Check");
			btOrderType.Text = CNN.funcLang("Order Type");
			btFont.Text = CNN.funcLang("Change Font");
			chCenter.Text = CNN.funcLang("Set Center");
			chTodaysID.Text = CNN.funcLang("Print Todays ID");
			chVoidtag.Text = CNN.funcLang("Print Void Tag");
			chPaidedTag.Text = CNN.funcLang("Print Paided Tag");
			chDcharge.Text = CNN.funcLang("Print Delivery Charge");
			chDeliNoDetailFee.Text = CNN.funcLang("Delivery No Detail Fee");
			chCustToGoWait.Text = CNN.funcLang("Customer For Togo Wait");
			chRepringTag.Text = CNN.funcLang("Print Reprint Tag");
			chXAfterNumber.Text = CNN.funcLang("X After Number");
			chTelAddr.Text = CNN.funcLang("Print Tel Addr");
			chTotalNo.Text = CNN.funcLang("Print Total No");
			chCustNote.Text = CNN.funcLang("Print customer  Note");
			chDineInOrderNo.Text = CNN.funcLang("DineIn Print Order No");
			btKitOrderType.Text = CNN.funcLang("Order Type");
			btKitFont.Text = CNN.funcLang("Change Font");
			chKitCenter.Text = CNN.funcLang("Set Center");
			chKitTodaysID.Text = CNN.funcLang("Print Todays ID");
			chKitCustInfo.Text = CNN.funcLang("Print customer  Info");
			chKitDishPrice.Text = CNN.funcLang("Print Dish Price");
			chKitVoidtag.Text = CNN.funcLang("Print Void Tag");
			btCheckOrderType.Text = CNN.funcLang("Order Type");
			btCheckFont.Text = CNN.funcLang("Change Font");
			btCheckCenter.Text = CNN.funcLang("Set Center");
			chDodaysIDCheck.Text = CNN.funcLang("Print Todays ID");
			chRestOnfoCheck.Text = CNN.funcLang("Print Rest Info");
			chPrinttip.Text = CNN.funcLang("Print Tips");
			rdCashCh.Text = CNN.funcLang("Cash Check");
			rdCreditReceipt.Text = CNN.funcLang("Credit Receipt");
			rdEn.Text = CNN.funcLang("English");
			rdCn.Text = CNN.funcLang("Chinese");
			rdEnCn.Text = CNN.funcLang("Bilingual");
			rdKitEn.Text = CNN.funcLang("English");
			rdkitCn.Text = CNN.funcLang("Chinese");
			rdKitEnCn.Text = CNN.funcLang("Bilingual");
			rdCheckEn.Text = CNN.funcLang("English");
			rdCheckCn.Text = CNN.funcLang("Chinese");
			rdCheckEnCn.Text = CNN.funcLang("Bilingual");
		}

		/// <summary>
		/// Lets the user pick a new font for the selected package row. The change goes only into
		/// Printpre and reaches the database when Save runs.
		/// </summary>
		private void btFont_Click(object sender, EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			// Requires an earlier click on a sample label; clicking sets currID.
			if (currID > -1)
			{
				fontDialog.Font = CurrFont;
				if (fontDialog.ShowDialog() != DialogResult.Cancel)
				{
					CurrFont = fontDialog.Font;
					currFontname = CurrFont.FontFamily.Name;
					// Convert.ToInt32 rounds the point size to the nearest whole number, so 9.75
					// is stored as 10.
					currFontSize = Convert.ToInt32(CurrFont.Size);
					currFontStyle = getFontStyle(CurrFont);
					lbID.Text = currID.ToString();
					lbCentent.Text = currCentent;
					lbFontName.Text = currFontname;
					lbFontSize.Text = currFontSize.ToString();
					lbFontStyle.Text = CurrFont.Style.ToString();
					lbCentent.Font = CurrFont;
					// This leaves DefaultView filtered to a single id. The preview routine called
					// below sets its own filter again.
					DataView defaultView = Printpre.DefaultView;
					defaultView.RowFilter = "id=" + currID;
					if (defaultView.Count > 0)
					{
						// DataRowView falls back to a case-insensitive column match, so "FontName"
						// here and "fontname" in the previews refer to the same column.
						defaultView[0]["FontName"] = currFontname;
						defaultView[0]["Fontsize"] = currFontSize;
						defaultView[0]["FontStyle"] = currFontStyle;
						// The preview is rebuilt only when the row was found; otherwise the side
						// labels change but the sample does not.
						FreshPreview();
					}
				}
			}
			else
			{
				frmShowMess message = new frmShowMess("Select Operate Object First!ex.Click the Print Preview page.");
				message.ShowDialog();
				message.Dispose();
			}
		}

		/// <summary>
		/// The order of steps matters. init must fill Printpre before getValue can use its fallback
		/// lookup.
		/// </summary>
		private void frmPackagePrintSet_Load(object sender, EventArgs e)
		{
			Width = 1024;
			setLang();
			init();
			// Setting Checked raises the CheckedChanged handlers, and each handler redraws the
			// preview, so loading redraws many times. If the stored value is not "0", "1" or "2",
			// all three buttons end up unchecked, and the previews treat that as bilingual because
			// neither the English nor the Chinese test passes.
			rdEn.Checked = (getValue("PackagePrintLanguage") == "0");
			rdCn.Checked = (getValue("PackagePrintLanguage") == "1");
			rdEnCn.Checked = (getValue("PackagePrintLanguage") == "2");
			chVoidtag.Checked = CNN.GetBoolean(getValue("PrintVoidInformationToPackage"));
			chRepringTag.Checked = CNN.GetBoolean(getValue("PrintTagForReprint"));
			chTotalNo.Checked = CNN.GetBoolean(getValue("PrintTotalNo"));
			chXAfterNumber.Checked = CNN.GetBoolean(getValue("XAfterNumber"));
			chPaidedTag.Checked = CNN.GetBoolean(getValue("ShowPaidInPackager"));
			chTodaysID.Checked = CNN.GetBoolean(getValue("TodaysIDinPackage"));
			chDcharge.Checked = CNN.GetBoolean(getValue("DeliveryCostPrint"));
			// OrderType is still 0 at this point, so these enable states follow whether 0 equals
			// the delivery or dine-in constant. The order-type dialogs refresh them later.
			chDcharge.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY);
			chDeliNoDetailFee.Checked = CNN.GetBoolean(getValue("PackageNoDetailFee"));
			chDeliNoDetailFee.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY);
			chCustToGoWait.Checked = CNN.GetBoolean(getValue("PrintCustomerForTogoWait"));
			chTelAddr.Checked = CNN.GetBoolean(getValue("PrintTelAddrInPack"));
			chCustNote.Checked = CNN.GetBoolean(getValue("printnote"));
			chDineInOrderNo.Checked = CNN.GetBoolean(getValue("DineInTypeOrderNo"));
			chDineInOrderNo.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DINE_IN);
			rdKitEn.Checked = (getValue("kitchenPrintLang") == "0");
			rdkitCn.Checked = (getValue("kitchenPrintLang") == "1");
			rdKitEnCn.Checked = (getValue("kitchenPrintLang") == "2");
			chKitTodaysID.Checked = CNN.GetBoolean(getValue("TodaysIDinKitchen"));
			chKitCustInfo.Checked = CNN.GetBoolean(getValue("PrintCustomerInformationToKitchen"));
			chKitDishPrice.Checked = CNN.GetBoolean(getValue("KitchenPrice"));
			chKitVoidtag.Checked = CNN.GetBoolean(getValue("PrintVoidInformationToKitchen"));
			rdCheckEn.Checked = (getValue("PrintCheckLanguage") == "0");
			rdCheckCn.Checked = (getValue("PrintCheckLanguage") == "1");
			rdCheckEnCn.Checked = (getValue("PrintCheckLanguage") == "2");
			// The stored key records "do not print", while the checkbox means "print". A stored
			// "1" therefore clears the box, and Save writes the inverse.
			chRestOnfoCheck.Checked = !CNN.GetBoolean(getValue("CheckNotPrtRestNameAddr"));
			chPrinttip.Checked = CNN.GetBoolean(getValue("PrintTipsInCheck"));
			chDodaysIDCheck.Checked = CNN.GetBoolean(getValue("TodaysIDincheck"));
			FreshPreview();
		}

		/// <summary>
		/// Shows exactly one settings panel and redraws the sample for the checked page. The
		/// designer places the kitchen and check panels elsewhere, so they are moved onto the
		/// package panel's spot before being shown. If no page button is checked, nothing happens.
		/// </summary>
		private void FreshPreview()
		{
			if (rdPackage.Checked)
			{
				palKitchen.Visible = false;
				palCheck.Visible = false;
				palPackage.Visible = true;
				PreviewPackage();
			}
			else if (rdKitchen.Checked)
			{
				palKitchen.Left = palPackage.Left;
				palKitchen.Top = palPackage.Top;
				palKitchen.Visible = true;
				palPackage.Visible = false;
				palCheck.Visible = false;
				PreviewKitchen();
			}
			else if (rdCashCheck.Checked)
			{
				palCheck.Left = palPackage.Left;
				palCheck.Top = palPackage.Top;
				palKitchen.Visible = false;
				palPackage.Visible = false;
				palCheck.Visible = true;
				PreviewCheck();
			}
		}

		/// <summary>
		/// Draws the package sample from enabled "package" rows in id order. For each row it works
		/// out the text, a right-hand figure and whether the row shows. The rules combine the
		/// package switches with OrderType, AppEdition, IfNeedHostFunction and CanadaTax from
		/// config.
		/// </summary>
		private void PreviewPackage()
		{
			DataView defaultView = Printpre.DefaultView;
			defaultView.RowFilter = "pagename='package' and isenable =1";
			defaultView.Sort = "id";
			// Disposing a child also removes it from Controls, so the loop keeps taking index 0
			// until the box is empty.
			while (gbPreview.Controls.Count > 0)
			{
				gbPreview.Controls[0].Dispose();
			}
			// Running height of the lines drawn so far. Hidden rows add nothing, so the lines
			// below close up.
			int offset = 0;
			int lineHeight = 0;
			// Right-hand figure for the current row. It is cleared only after a line is drawn.
			string amount = "";
			for (int i = 0; i < defaultView.Count; i++)
			{
				bool show = true;
				string content = defaultView[i]["content"].ToString();
				string lineName = defaultView[i]["linename"].ToString();
				if (lineName == "resname")
				{
					content = CNN.resname;
				}
				if (lineName == "resname2")
				{
					content = CNN.resname2;
				}
				if (lineName == "AddressAndTelInfo")
				{
					content = CNN.AddressAndTelInfo;
					// The address and phone line appears only when chTelAddr is on.
					if (!chTelAddr.Checked)
					{
						show = false;
					}
				}
				if (lineName == "faxinfo")
				{
					content = CNN.faxinfo;
				}
				if (lineName == "email")
				{
					content = CNN.email;
				}
				if (lineName == "printtime")
				{
					content = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
				}
				// The header shows the order type in the chosen language, or Chinese then English
				// for bilingual. The "   #8" suffix stands in for today's number when chTodaysID
				// is on. For example, English with the ID switch on gives OrdertypesEn[OrderType]
				// + "   #8".
				if (lineName == "ordertype")
				{
					if (chTodaysID.Checked)
					{
						content = (rdEn.Checked ? CNN.OrdertypesEn[OrderType] : (rdCn.Checked ? CNN.OrdertypesCn[OrderType] : (CNN.OrdertypesCn[OrderType] + " " + CNN.OrdertypesEn[OrderType]))) + "   #8";
					}
					else
					{
						content = (rdEn.Checked ? CNN.OrdertypesEn[OrderType] : (rdCn.Checked ? CNN.OrdertypesCn[OrderType] : (CNN.OrdertypesCn[OrderType] + " " + CNN.OrdertypesEn[OrderType])));
					}
					// For dine-in without chDineInOrderNo, the text is rebuilt without the suffix,
					// which overrides the branch above.
					if (!chDineInOrderNo.Checked && OrderType == GlobalConstants.ORDER_TYPE_DINE_IN)
					{
						content = (rdEn.Checked ? CNN.OrdertypesEn[OrderType] : (rdCn.Checked ? CNN.OrdertypesCn[OrderType] : (CNN.OrdertypesCn[OrderType] + " " + CNN.OrdertypesEn[OrderType])));
					}
				}
				// Customer detail lines show only for delivery. chCustToGoWait brings them back
				// for wait, pickup and type 5. The customer note is tested last, so chCustNote can
				// still hide it.
				if (lineName == "line1" || lineName == "DeliverAddress" || lineName == "CityZip" || lineName == "CustName" || lineName == "phone" || lineName == "printnote")
				{
					if (OrderType != GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						show = false;
					}
					if (chCustToGoWait.Checked && (OrderType == GlobalConstants.ORDER_TYPE_WAIT || OrderType == GlobalConstants.ORDER_TYPE_PICKUP || OrderType == 5))
					{
						show = true;
					}
					if (lineName == "printnote" && !chCustNote.Checked)
					{
						show = false;
					}
				}
				if (lineName == "paid" && !chPaidedTag.Checked)
				{
					show = false;
				}
				// Table-service lines need AppEdition 2 or higher and a dine-in or buffet order.
				// The person line also needs IfNeedHostFunction.
				if (lineName == "line2" || lineName == "waiter" || lineName == "table" || lineName == "person")
				{
					if (CNN.intConfig("AppEdition") < 2)
					{
						show = false;
					}
					if (OrderType != GlobalConstants.ORDER_TYPE_DINE_IN && OrderType != GlobalConstants.ORDER_TYPE_BUFFET)
					{
						show = false;
					}
					if (lineName == "person" && !CNN.boolConfig("IfNeedHostFunction"))
					{
						show = false;
					}
				}
				if (lineName == "buffet")
				{
					if (CNN.intConfig("AppEdition") < 2)
					{
						show = false;
					}
					if (OrderType != GlobalConstants.ORDER_TYPE_BUFFET)
					{
						show = false;
					}
				}
				// The Chinese void tag shows only when the tag is on and the language is not
				// English, that is Chinese or bilingual. The English tag below needs English.
				// Bilingual with the tag on therefore shows voidedcn only.
				if (!chVoidtag.Checked || rdEn.Checked)
				{
					if (lineName == "voidedcn")
					{
						show = false;
					}
				}
				if (!chVoidtag.Checked || !rdEn.Checked)
				{
					if (lineName == "voideden")
					{
						show = false;
					}
				}
				if (!chRepringTag.Checked || rdEn.Checked)
				{
					if (lineName == "reprintcn")
					{
						show = false;
					}
				}
				if (!chRepringTag.Checked || !rdEn.Checked)
				{
					if (lineName == "reprinten")
					{
						show = false;
					}
				}
				// With CanadaTax set, the GST and PST lines show and TAX is hidden. Without it,
				// only TAX shows.
				if ((lineName == "GSTTAX" || lineName == "PSTTAX") && !CNN.boolConfig("CanadaTax"))
				{
					show = false;
				}
				if (lineName == "TAX" && CNN.boolConfig("CanadaTax"))
				{
					show = false;
				}
				// Sample first dish at 5.95. The price is blanked for delivery when the
				// no-detail-fee switch is on. The text is indented three spaces, and the row's
				// font is kept for dishcn2.
				if (lineName == "dishcn1")
				{
					amount = "5.95";
					if (chDeliNoDetailFee.Checked && OrderType == GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						amount = "";
					}
					content = "   " + content;
					if (rdEn.Checked)
					{
						show = false;
					}
					CnDishFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "dishen1")
				{
					amount = "5.95";
					if (chDeliNoDetailFee.Checked && OrderType == GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						amount = "";
					}
					content = "   " + content;
					if (rdCn.Checked)
					{
						show = false;
					}
					EnDishFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				// The quantity prefix is "3X " or "3  ". Both are three characters wide, so the
				// dish names stay aligned.
				if (lineName == "dishcn2")
				{
					amount = "8.95";
					if (chDeliNoDetailFee.Checked && OrderType == GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						amount = "";
					}
					if (chXAfterNumber.Checked)
					{
						content = "3X " + content;
					}
					else
					{
						content = "3  " + content;
					}
					if (rdEn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "dishen2")
				{
					amount = "8.95";
					if (chDeliNoDetailFee.Checked && OrderType == GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						amount = "";
					}
					if (chXAfterNumber.Checked)
					{
						content = "3X " + content;
					}
					else
					{
						content = "3  " + content;
					}
					if (rdCn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "specialcn1")
				{
					content = "   " + content;
					if (rdEn.Checked)
					{
						show = false;
					}
					CnSpFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "specialcn2")
				{
					content = "   " + content;
					if (rdEn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "specialen1")
				{
					content = "   " + content;
					if (rdCn.Checked)
					{
						show = false;
					}
					EnSpFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "specialen2")
				{
					content = "   " + content;
					if (rdCn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "PrintTotalNo")
				{
					amount = "2";
					if (!chTotalNo.Checked)
					{
						show = false;
					}
				}
				// Sample figures add up: 5.95 + 3 × 8.95 = 32.80.
				if (lineName == "SubTotal")
				{
					amount = "32.80";
				}
				if (lineName == "dCharge")
				{
					amount = "1.00";
					if (OrderType != GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						show = false;
					}
					if (!chDcharge.Checked)
					{
						show = false;
					}
				}
				if (lineName == "GSTTAX" || lineName == "PSTTAX")
				{
					amount = "0.00";
				}
				if (lineName == "TAX")
				{
					amount = "2.83";
				}
				if (lineName == "Discount")
				{
					amount = "1.50";
				}
				if (lineName == "Tip")
				{
					amount = "1.00";
					content = CNN.config("TextForTip");
				}
				// 32.80 + 2.83 tax − 1.50 discount + 1.00 tip = 35.13. The 1.00 delivery charge
				// makes 36.13 for delivery.
				if (lineName == "Total")
				{
					amount = "36.13";
					if (OrderType != GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						amount = "35.13";
					}
				}
				if (lineName == "message1" || lineName == "message2")
				{
					if (OrderType != GlobalConstants.ORDER_TYPE_DINE_IN)
					{
						show = false;
					}
				}
				// Footer text comes from specialtext2 for delivery and specialtext otherwise,
				// trimmed.
				if (lineName == "message3")
				{
					if (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						content = CNN.specialtext2.Trim();
					}
					else
					{
						content = CNN.specialtext.Trim();
					}
				}
				if (show)
				{
					Label label = new Label();
					// The row id is stored as the label name so myLabel_click can parse the
					// selection back.
					label.Name = defaultView[i]["id"].ToString();
					label.BackColor = Color.White;
					label.AutoSize = true;
					label.Top = ((i == 0) ? 8 : (8 + offset));
					label.Text = content;
					// Second lines of a dish or special use the font saved from their first line;
					// all other rows build their own font.
					if (lineName == "dishcn2")
					{
						label.Font = CnDishFont;
					}
					else if (lineName == "dishen2")
					{
						label.Font = EnDishFont;
					}
					else if (lineName == "specialcn2")
					{
						label.Font = CnSpFont;
					}
					else if (lineName == "specialen2")
					{
						label.Font = EnSpFont;
					}
					else
					{
						label.Font = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
					}
					if (CNN.GetBoolean(defaultView[i]["iscenter"]))
					{
						label.TextAlign = ContentAlignment.MiddleCenter;
					}
					label.Left = 3;
					label.Click += myLabel_click;
					// The label is added with AutoSize on so its height is measured. Centered rows
					// then get a fixed width of 255 for MiddleCenter to take effect, and the
					// measured height is restored afterwards.
					gbPreview.Controls.Add(label);
					lineHeight = label.Height;
					label.AutoSize = false;
					if (CNN.GetBoolean(defaultView[i]["iscenter"]))
					{
						label.Width = 255;
					}
					else
					{
						label.AutoSize = true;
					}
					label.Height = lineHeight;
					offset += lineHeight;
					if (amount != "" && show)
					{
						Label amountLabel = new Label();
						amountLabel.Text = amount.Trim();
						amountLabel.BackColor = Color.White;
						amountLabel.AutoSize = true;
						if (lineName == "dishcn2")
						{
							amountLabel.Font = CnDishFont;
						}
						else if (lineName == "dishen2")
						{
							amountLabel.Font = EnDishFont;
						}
						else if (lineName == "specialcn2")
						{
							amountLabel.Font = CnSpFont;
						}
						else if (lineName == "specialen2")
						{
							amountLabel.Font = EnSpFont;
						}
						else
						{
							amountLabel.Font = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
						}
						// Rough right alignment: 255 minus the character count times the row's
						// point size. For "32.80" at size 10 that is 255 − 5 × 10 = 205. The item
						// count is pinned at 220 instead.
						amountLabel.Left = 255 - amountLabel.Text.Trim().Length * Convert.ToInt32(defaultView[i]["fontsize"]);
						if (lineName == "PrintTotalNo")
						{
							amountLabel.Left = 220;
						}
						amountLabel.Top = label.Top;
						gbPreview.Controls.Add(amountLabel);
					}
					// Reset so the next drawn line starts without a figure. A figure set by a
					// hidden row is not cleared here.
					amount = "";
				}
			}
		}

		/// <summary>
		/// Draws the kitchen sample from enabled "kitchen" rows using the same layout steps as the
		/// package preview. It skips the restaurant details, ties customer lines to chKitCustInfo
		/// and shows dish prices only with chKitDishPrice. The reprint tag and quantity prefix
		/// still follow the package panel's chRepringTag and chXAfterNumber.
		/// </summary>
		private void PreviewKitchen()
		{
			DataView defaultView = Printpre.DefaultView;
			defaultView.RowFilter = "pagename='kitchen' and isenable =1";
			defaultView.Sort = "id";
			while (gbPreview.Controls.Count > 0)
			{
				gbPreview.Controls[0].Dispose();
			}
			int offset = 0;
			int lineHeight = 0;
			string amount = "";
			for (int i = 0; i < defaultView.Count; i++)
			{
				bool show = true;
				string content = defaultView[i]["content"].ToString();
				string lineName = defaultView[i]["linename"].ToString();
				if (lineName == "printtime")
				{
					content = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
				}
				if (lineName == "ordertype")
				{
					if (chKitTodaysID.Checked)
					{
						content = (rdKitEn.Checked ? CNN.OrdertypesEn[OrderType] : (rdkitCn.Checked ? CNN.OrdertypesCn[OrderType] : (CNN.OrdertypesCn[OrderType] + " " + CNN.OrdertypesEn[OrderType]))) + "   #8";
					}
					else
					{
						content = (rdKitEn.Checked ? CNN.OrdertypesEn[OrderType] : (rdkitCn.Checked ? CNN.OrdertypesCn[OrderType] : (CNN.OrdertypesCn[OrderType] + " " + CNN.OrdertypesEn[OrderType])));
					}
				}
				// The kitchen page uses line3 where the package page uses line1. All of these
				// lines depend only on the customer-info switch, not on the order type.
				if (lineName == "line3" || lineName == "DeliverAddress" || lineName == "CityZip" || lineName == "CustName" || lineName == "phone")
				{
					if (!chKitCustInfo.Checked)
					{
						show = false;
					}
				}
				if (lineName == "line2" || lineName == "waiter" || lineName == "table" || lineName == "person")
				{
					if (CNN.intConfig("AppEdition") < 2)
					{
						show = false;
					}
					if (OrderType != GlobalConstants.ORDER_TYPE_DINE_IN && OrderType != GlobalConstants.ORDER_TYPE_BUFFET)
					{
						show = false;
					}
				}
				if (lineName == "buffet")
				{
					if (CNN.intConfig("AppEdition") < 2)
					{
						show = false;
					}
					if (OrderType != GlobalConstants.ORDER_TYPE_BUFFET)
					{
						show = false;
					}
				}
				if (!chKitVoidtag.Checked || rdKitEn.Checked)
				{
					if (lineName == "voidedcn")
					{
						show = false;
					}
				}
				if (!chKitVoidtag.Checked || !rdKitEn.Checked)
				{
					if (lineName == "voideden")
					{
						show = false;
					}
				}
				if (!chRepringTag.Checked || rdKitEn.Checked)
				{
					if (lineName == "reprintcn")
					{
						show = false;
					}
				}
				if (!chRepringTag.Checked || !rdKitEn.Checked)
				{
					if (lineName == "reprinten")
					{
						show = false;
					}
				}
				if (lineName == "dishcn1")
				{
					// Prices are blank unless chKitDishPrice is on, and then no amount label is
					// drawn.
					amount = (chKitDishPrice.Checked ? "5.95" : "");
					content = "   " + content;
					if (rdKitEn.Checked)
					{
						show = false;
					}
					CnDishFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "dishen1")
				{
					amount = (chKitDishPrice.Checked ? "5.95" : "");
					content = "   " + content;
					if (rdkitCn.Checked)
					{
						show = false;
					}
					EnDishFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "dishcn2")
				{
					amount = (chKitDishPrice.Checked ? "8.95" : "");
					if (chXAfterNumber.Checked)
					{
						content = "3X " + content;
					}
					else
					{
						content = "3  " + content;
					}
					if (rdKitEn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "dishen2")
				{
					amount = (chKitDishPrice.Checked ? "8.95" : "");
					if (chXAfterNumber.Checked)
					{
						content = "3X " + content;
					}
					else
					{
						content = "3  " + content;
					}
					if (rdkitCn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "specialcn1")
				{
					content = "   " + content;
					if (rdKitEn.Checked)
					{
						show = false;
					}
					CnSpFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "specialcn2")
				{
					content = "   " + content;
					if (rdKitEn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "specialen1")
				{
					content = "   " + content;
					if (rdkitCn.Checked)
					{
						show = false;
					}
					EnSpFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "specialen2")
				{
					content = "   " + content;
					if (rdkitCn.Checked)
					{
						show = false;
					}
				}
				if (show)
				{
					Label label = new Label();
					label.Name = defaultView[i]["id"].ToString();
					label.BackColor = Color.White;
					label.AutoSize = true;
					label.Top = ((i == 0) ? 8 : (8 + offset));
					label.Text = content;
					if (lineName == "dishcn2")
					{
						label.Font = CnDishFont;
					}
					else if (lineName == "dishen2")
					{
						label.Font = EnDishFont;
					}
					else if (lineName == "specialcn2")
					{
						label.Font = CnSpFont;
					}
					else if (lineName == "specialen2")
					{
						label.Font = EnSpFont;
					}
					else
					{
						label.Font = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
					}
					if (CNN.GetBoolean(defaultView[i]["iscenter"]))
					{
						label.TextAlign = ContentAlignment.MiddleCenter;
					}
					label.Left = 3;
					label.Click += myLabel_click;
					gbPreview.Controls.Add(label);
					lineHeight = label.Height;
					label.AutoSize = false;
					if (CNN.GetBoolean(defaultView[i]["iscenter"]))
					{
						label.Width = 255;
					}
					else
					{
						label.AutoSize = true;
					}
					label.Height = lineHeight;
					offset += lineHeight;
					if (amount != "" && show)
					{
						Label amountLabel = new Label();
						amountLabel.Text = amount.Trim();
						amountLabel.AutoSize = true;
						if (lineName == "dishcn2")
						{
							amountLabel.Font = CnDishFont;
						}
						else if (lineName == "dishen2")
						{
							amountLabel.Font = EnDishFont;
						}
						else if (lineName == "specialcn2")
						{
							amountLabel.Font = CnSpFont;
						}
						else if (lineName == "specialen2")
						{
							amountLabel.Font = EnSpFont;
						}
						else
						{
							amountLabel.Font = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
						}
						amountLabel.Left = 255 - amountLabel.Text.Trim().Length * Convert.ToInt32(defaultView[i]["fontsize"]);
						if (lineName == "PrintTotalNo")
						{
							amountLabel.Left = 220;
						}
						amountLabel.Top = label.Top;
						gbPreview.Controls.Add(amountLabel);
					}
					amount = "";
				}
			}
		}

		/// <summary>
		/// Draws either the cash check ("check" rows) or the credit receipt ("credit" rows),
		/// depending on rdCashCh. It reuses the tax, dish and total rules of the package preview
		/// and adds payment lines.
		/// </summary>
		private void PreviewCheck()
		{
			string filter = rdCashCh.Checked ? "pagename='check' and isenable =1" : "pagename='credit' and isenable =1";
			DataView defaultView = Printpre.DefaultView;
			defaultView.RowFilter = filter;
			defaultView.Sort = "id";
			while (gbPreview.Controls.Count > 0)
			{
				gbPreview.Controls[0].Dispose();
			}
			int offset = 0;
			int lineHeight = 0;
			string amount = "";
			for (int i = 0; i < defaultView.Count; i++)
			{
				bool show = true;
				string content = defaultView[i]["content"].ToString();
				string lineName = defaultView[i]["linename"].ToString();
				if (lineName == "resname")
				{
					content = CNN.resname;
				}
				if (lineName == "resname2")
				{
					content = CNN.resname2;
				}
				if (lineName == "AddressAndTelInfo")
				{
					content = CNN.AddressAndTelInfo;
				}
				if (lineName == "faxinfo")
				{
					content = CNN.faxinfo;
				}
				if (lineName == "email")
				{
					content = CNN.email;
				}
				if (lineName == "printtime")
				{
					content = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
				}
				// This test runs after the substitutions above, so the restaurant address, fax and
				// e-mail lines hide when chRestOnfoCheck is off.
				if (lineName == "AddressAndTelInfo" || lineName == "faxinfo" || lineName == "email")
				{
					if (!chRestOnfoCheck.Checked)
					{
						show = false;
					}
				}
				if (lineName == "ordertype")
				{
					if (chDodaysIDCheck.Checked)
					{
						// Bilingual is not combined here: English is used for the English button
						// or any credit receipt, and Chinese otherwise. Credit receipts add "
						// Swiped".
						content = ((rdCheckEn.Checked || rdCreditReceipt.Checked) ? CNN.OrdertypesEn[OrderType] : CNN.OrdertypesCn[OrderType]) + "   #8" + (rdCreditReceipt.Checked ? " Swiped" : "");
					}
					else
					{
						content = ((rdCheckEn.Checked || rdCreditReceipt.Checked) ? CNN.OrdertypesEn[OrderType] : CNN.OrdertypesCn[OrderType]) + (rdCreditReceipt.Checked ? " Swiped" : "");
					}
				}
				if (lineName == "line1" || lineName == "DeliverAddress" || lineName == "CityZip" || lineName == "CustName" || lineName == "phone" || lineName == "printnote")
				{
					if (OrderType != GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						show = false;
					}
					if (lineName == "printnote" && !chCustNote.Checked)
					{
						show = false;
					}
					// CustName comes back for delivery, or for any OrderType above 0 when
					// chCustToGoWait is on, and overrides the hiding above.
					if (lineName == "CustName" && (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY || (OrderType > 0 && chCustToGoWait.Checked)))
					{
						show = true;
					}
				}
				if (lineName == "line2" || lineName == "waiter" || lineName == "table" || lineName == "person")
				{
					if (CNN.intConfig("AppEdition") < 2)
					{
						show = false;
					}
					if (OrderType != GlobalConstants.ORDER_TYPE_DINE_IN && OrderType != GlobalConstants.ORDER_TYPE_BUFFET)
					{
						show = false;
					}
					if (lineName == "person" && !CNN.boolConfig("IfNeedHostFunction"))
					{
						show = false;
					}
				}
				if (lineName == "buffet")
				{
					if (CNN.intConfig("AppEdition") < 2)
					{
						show = false;
					}
					if (OrderType != GlobalConstants.ORDER_TYPE_BUFFET)
					{
						show = false;
					}
				}
				if ((lineName == "GSTTAX" || lineName == "PSTTAX") && !CNN.boolConfig("CanadaTax"))
				{
					show = false;
				}
				if (lineName == "TAX" && CNN.boolConfig("CanadaTax"))
				{
					show = false;
				}
				if (lineName == "dishcn1")
				{
					amount = "5.95";
					// Dish price blanking follows the package panel's chDeliNoDetailFee switch.
					if (chDeliNoDetailFee.Checked && OrderType == GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						amount = "";
					}
					content = "   " + content;
					if (rdCheckEn.Checked)
					{
						show = false;
					}
					CnDishFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "dishen1")
				{
					amount = "5.95";
					if (chDeliNoDetailFee.Checked && OrderType == GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						amount = "";
					}
					content = "   " + content;
					if (rdCheckCn.Checked)
					{
						show = false;
					}
					EnDishFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "dishcn2")
				{
					amount = "8.95";
					if (chDeliNoDetailFee.Checked && OrderType == GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						amount = "";
					}
					if (chXAfterNumber.Checked)
					{
						content = "3X " + content;
					}
					else
					{
						content = "3  " + content;
					}
					if (rdCheckEn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "dishen2")
				{
					amount = "8.95";
					if (chDeliNoDetailFee.Checked && OrderType == GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						amount = "";
					}
					if (chXAfterNumber.Checked)
					{
						content = "3X " + content;
					}
					else
					{
						content = "3  " + content;
					}
					if (rdCheckCn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "specialcn1")
				{
					content = "   " + content;
					if (rdCheckEn.Checked)
					{
						show = false;
					}
					CnSpFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "specialcn2")
				{
					content = "   " + content;
					if (rdCheckEn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "specialen1")
				{
					content = "   " + content;
					if (rdCheckCn.Checked)
					{
						show = false;
					}
					EnSpFont = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
				}
				if (lineName == "specialen2")
				{
					content = "   " + content;
					if (rdCheckCn.Checked)
					{
						show = false;
					}
				}
				if (lineName == "PrintTotalNo")
				{
					amount = "2";
					if (!chTotalNo.Checked)
					{
						show = false;
					}
				}
				if (lineName == "SubTotal")
				{
					amount = "32.80";
				}
				if (lineName == "dCharge")
				{
					amount = "1.00";
					if (OrderType != GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						show = false;
					}
					if (!chDcharge.Checked)
					{
						show = false;
					}
				}
				if (lineName == "GSTTAX" || lineName == "PSTTAX")
				{
					amount = "0.00";
				}
				if (lineName == "TAX")
				{
					amount = "2.83";
				}
				if (lineName == "Discount")
				{
					amount = "1.50";
				}
				if (lineName == "Tip")
				{
					amount = "1.00";
					content = CNN.config("TextForTip");
				}
				if (lineName == "Total")
				{
					amount = "36.13";
					if (OrderType != GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						amount = "35.13";
					}
				}
				if (lineName == "message1" || lineName == "message2")
				{
					if (OrderType != GlobalConstants.ORDER_TYPE_DINE_IN)
					{
						show = false;
					}
				}
				// Tip message lines need chPrinttip. message6 appears only on the credit receipt.
				if (lineName == "message4" || lineName == "message5")
				{
					if (!chPrinttip.Checked)
					{
						show = false;
					}
				}
				if (lineName == "message6" && rdCashCh.Checked)
				{
					show = false;
				}
				if (lineName == "message3")
				{
					if (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY)
					{
						content = CNN.specialtext2.Trim();
					}
					else
					{
						content = CNN.specialtext.Trim();
					}
				}
				if (lineName == "Payment")
				{
					amount = "40.00";
				}
				// Change is 40.00 paid minus the total: 40.00 − 36.13 = 3.87 for delivery and
				// 40.00 − 35.13 = 4.87 otherwise.
				if (lineName == "Change")
				{
					amount = ((OrderType == GlobalConstants.ORDER_TYPE_DELIVERY) ? "3.87" : "4.87");
				}
				if (lineName == "Paidby")
				{
					amount = "Cash";
				}
				if (lineName == "Unpaid")
				{
					amount = "0.00";
				}
				if (lineName == "amount")
				{
					amount = "36.13";
				}
				// Blank rule for the signer to fill in a tip and total on the credit slip.
				if (lineName == "creditTip" || lineName == "creditTotal")
				{
					amount = "________";
				}
				if (show)
				{
					Label label = new Label();
					label.Name = defaultView[i]["id"].ToString();
					label.BackColor = Color.White;
					label.AutoSize = true;
					label.Top = ((i == 0) ? 8 : (8 + offset));
					label.Text = content;
					if (lineName == "dishcn2")
					{
						label.Font = CnDishFont;
					}
					else if (lineName == "dishen2")
					{
						label.Font = EnDishFont;
					}
					else if (lineName == "specialcn2")
					{
						label.Font = CnSpFont;
					}
					else if (lineName == "specialen2")
					{
						label.Font = EnSpFont;
					}
					else
					{
						label.Font = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
					}
					if (CNN.GetBoolean(defaultView[i]["iscenter"]))
					{
						label.TextAlign = ContentAlignment.MiddleCenter;
					}
					label.Left = 3;
					label.Click += myLabel_click;
					gbPreview.Controls.Add(label);
					lineHeight = label.Height;
					label.AutoSize = false;
					if (CNN.GetBoolean(defaultView[i]["iscenter"]))
					{
						label.Width = 255;
					}
					else
					{
						label.AutoSize = true;
					}
					label.Height = lineHeight;
					offset += lineHeight;
					if (amount != "" && show)
					{
						Label amountLabel = new Label();
						amountLabel.Text = amount.Trim();
						amountLabel.AutoSize = true;
						if (lineName == "dishcn2")
						{
							amountLabel.Font = CnDishFont;
						}
						else if (lineName == "dishen2")
						{
							amountLabel.Font = EnDishFont;
						}
						else if (lineName == "specialcn2")
						{
							amountLabel.Font = CnSpFont;
						}
						else if (lineName == "specialen2")
						{
							amountLabel.Font = EnSpFont;
						}
						else
						{
							amountLabel.Font = getFont(defaultView[i]["fontname"].ToString(), Convert.ToInt32(defaultView[i]["fontsize"]), Convert.ToInt32(defaultView[i]["fontstyle"]));
						}
						amountLabel.Left = 255 - amountLabel.Text.Trim().Length * Convert.ToInt32(defaultView[i]["fontsize"]);
						if (lineName == "PrintTotalNo")
						{
							amountLabel.Left = 220;
						}
						amountLabel.Top = label.Top;
						gbPreview.Controls.Add(amountLabel);
					}
					amount = "";
				}
			}
		}

		/// <summary>
		/// Records the clicked row as the selection for the visible page and copies its text and
		/// font into that page's info labels. Only the row label receives this handler, never the
		/// amount label, so Name always holds a row id.
		/// </summary>
		public void myLabel_click(object sender, EventArgs e)
		{
			if (rdPackage.Checked)
			{
				currLabel = (Label)sender;
				currID = int.Parse(currLabel.Name);
				currCentent = currLabel.Text;
				CurrFont = currLabel.Font;
				currFontname = CurrFont.FontFamily.Name;
				currFontSize = Convert.ToInt32(CurrFont.Size);
				currFontStyle = getFontStyle(CurrFont);
				lbID.Text = currID.ToString();
				lbCentent.Text = currCentent;
				lbFontName.Text = currFontname;
				lbFontSize.Text = currFontSize.ToString();
				lbFontStyle.Text = CurrFont.Style.ToString();
				lbCentent.Font = CurrFont;
				chCenter.Enabled = (currID > -1);
				if (currID > -1)
				{
					DataRow[] rows = Printpre.Select("id=" + currID);
					if (rows.Length > 0)
					{
						// When this changes Checked, the center handler runs, writes the same flag
						// back and rebuilds the preview, which disposes the clicked label.
						// Everything later uses values already copied out of it.
						chCenter.Checked = CNN.GetBoolean(rows[0]["iscenter"]);
					}
				}
			}
			if (rdKitchen.Checked)
			{
				currLabel = (Label)sender;
				currID = int.Parse(currLabel.Name);
				currCentent = currLabel.Text;
				CurrFont = currLabel.Font;
				currFontname = CurrFont.FontFamily.Name;
				currFontSize = Convert.ToInt32(CurrFont.Size);
				currFontStyle = getFontStyle(CurrFont);
				lbID.Text = currID.ToString();
				lbKitCentent.Text = currCentent;
				lbKitFontName.Text = currFontname;
				lbKitFontsize.Text = currFontSize.ToString();
				lbKitfontstyle.Text = CurrFont.Style.ToString();
				lbKitCentent.Font = CurrFont;
				chKitCenter.Enabled = (currID > -1);
				if (currID > -1)
				{
					DataRow[] rows = Printpre.Select("id=" + currID);
					if (rows.Length > 0)
					{
						chKitCenter.Checked = CNN.GetBoolean(rows[0]["iscenter"]);
					}
				}
			}
			if (rdCashCheck.Checked)
			{
				currLabel = (Label)sender;
				currID = int.Parse(currLabel.Name);
				currCentent = currLabel.Text;
				CurrFont = currLabel.Font;
				currFontname = CurrFont.FontFamily.Name;
				currFontSize = Convert.ToInt32(CurrFont.Size);
				currFontStyle = getFontStyle(CurrFont);
				lbID.Text = currID.ToString();
				lbCheckCentent.Text = currCentent;
				lbCheckFontName.Text = currFontname;
				lbCheckFontsize.Text = currFontSize.ToString();
				lbCheckFontStyle.Text = CurrFont.Style.ToString();
				lbCheckCentent.Font = CurrFont;
				btCheckCenter.Enabled = (currID > -1);
				if (currID > -1)
				{
					DataRow[] rows = Printpre.Select("id=" + currID);
					if (rows.Length > 0)
					{
						btCheckCenter.Checked = CNN.GetBoolean(rows[0]["iscenter"]);
					}
				}
			}
			// Moves the red marker to the cursor height, lifted by its own height plus 5 pixels.
			Point point = PointToClient(Cursor.Position);
			lbpt.Top = point.Y - lbpt.Height - 5;
			lbpt.Visible = true;
		}

		/// <summary>
		/// Loads printerprev into Printpre through DbClass and closes the connection. It runs at
		/// load and again after Save so the table matches the database.
		/// </summary>
		private void init()
		{
			DbClass dbClass = new DbClass(CNN.DBConfig);
			string sqlText = "select * from  printerprev";
			dbClass.TableFill(dbClass.Sqliteconn, sqlText, ref Printpre);
			dbClass.Sqliteconn.Close();
			dbClass = null;
		}

		/// <summary>
		/// Looks up a "common" row's content. It tries an exact linename match in CNN.Printpre
		/// first, loading that table when it is empty. It then tries a substring match in this
		/// form's Printpre. It returns trimmed text, or "" when neither matches. With the substring
		/// match, rows[0] is whichever matching row Select returns first.
		/// </summary>
		private string getValue(string key)
		{
			if (CNN.Printpre.Rows.Count == 0)
			{
				CNN.loadPrintpre();
			}
			DataRow[] rows = CNN.Printpre.Select("pagename='common' and linename = '" + key + "'");
			string result = "";
			if (rows.Length > 0)
			{
				result = rows[0]["content"].ToString().Trim();
			}
			else
			{
				rows = Printpre.Select("pagename='common' and linename like '%" + key + "%'");
				if (rows.Length > 0)
				{
					result = rows[0]["content"].ToString().Trim();
				}
			}
			return result;
		}

		/// <summary>
		/// Writes content into the matching "common" row of Printpre, by exact name first and
		/// substring second. An unknown key changes nothing. The DefaultView is left filtered to
		/// common rows.
		/// </summary>
		private void setValue(string key, string Value)
		{
			DataView defaultView = Printpre.DefaultView;
			defaultView.RowFilter = "pagename='common' and linename='" + key + "'";
			if (defaultView.Count > 0)
			{
				defaultView[0]["content"] = Value;
				// AcceptChanges clears row states. Save writes every row anyway, so row states do
				// not decide what gets stored.
				Printpre.AcceptChanges();
			}
			else
			{
				defaultView.RowFilter = "pagename='common' and linename like '%" + key + "%'";
				if (defaultView.Count > 0)
				{
					defaultView[0]["content"] = Value;
					Printpre.AcceptChanges();
				}
			}
		}

		/// <summary>
		/// Opens the order-type picker seeded with the current type. Only a confirmed choice
		/// (status true) changes OrderType, redraws the preview and refreshes the switches that
		/// depend on delivery or dine-in.
		/// </summary>
		private void btOrderType_Click(object sender, EventArgs e)
		{
			frmOrderFilter orderFilter = new frmOrderFilter();
			orderFilter.OrderType = OrderType;
			orderFilter.ShowDialog();
			if (orderFilter.status)
			{
				OrderType = orderFilter.OrderType;
				FreshPreview();
				chDcharge.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY);
				chDeliNoDetailFee.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY);
				chDineInOrderNo.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DINE_IN);
			}
			orderFilter.Dispose();
		}

		private void rdEn_CheckedChanged(object sender, EventArgs e)
		{
			// Radio handlers run for both the button losing its check and the one gaining it, so
			// one click redraws twice. Checked buttons turn white, and the others turn BurlyWood.
			rdEn.BackColor = (rdEn.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		private void rdCn_CheckedChanged(object sender, EventArgs e)
		{
			rdCn.BackColor = (rdCn.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		private void rdEnCn_CheckedChanged(object sender, EventArgs e)
		{
			rdEnCn.BackColor = (rdEnCn.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		private void chVoidtag_CheckedChanged(object sender, EventArgs e)
		{
			// Checked switches turn white and unchecked ones turn LightGray. Every switch redraws
			// the preview because the show rules read it directly.
			chVoidtag.BackColor = (chVoidtag.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chRepringTag_CheckedChanged(object sender, EventArgs e)
		{
			chRepringTag.BackColor = (chRepringTag.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chTotalNo_CheckedChanged(object sender, EventArgs e)
		{
			chTotalNo.BackColor = (chTotalNo.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chTodaysID_CheckedChanged(object sender, EventArgs e)
		{
			chTodaysID.BackColor = (chTodaysID.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chXAfterNumber_CheckedChanged(object sender, EventArgs e)
		{
			chXAfterNumber.BackColor = (chXAfterNumber.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chPaidedTag_CheckedChanged(object sender, EventArgs e)
		{
			chPaidedTag.BackColor = (chPaidedTag.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chDcharge_CheckedChanged(object sender, EventArgs e)
		{
			chDcharge.BackColor = (chDcharge.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chDeliNoDetailFee_CheckedChanged(object sender, EventArgs e)
		{
			chDeliNoDetailFee.BackColor = (chDeliNoDetailFee.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chCustToGoWait_CheckedChanged(object sender, EventArgs e)
		{
			chCustToGoWait.BackColor = (chCustToGoWait.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chTelAddr_CheckedChanged(object sender, EventArgs e)
		{
			chTelAddr.BackColor = (chTelAddr.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chCustNote_CheckedChanged(object sender, EventArgs e)
		{
			chCustNote.BackColor = (chCustNote.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		/// <summary>
		/// Stores the center flag for the selected row as 1 or 0, which the previews read back
		/// through CNN.GetBoolean. With currID at -1 no row matches and only the redraw happens.
		/// </summary>
		private void chCenter_CheckedChanged(object sender, EventArgs e)
		{
			chCenter.BackColor = (chCenter.Checked ? Color.White : Color.LightGray);
			DataRow[] rows = Printpre.Select("id=" + currID);
			if (rows.Length > 0)
			{
				rows[0]["iscenter"] = (chCenter.Checked ? 1 : 0);
			}
			FreshPreview();
		}

		/// <summary>
		/// Builds a font from stored row values. A size of 0 becomes 12. Codes 1, 2 and 3 give
		/// bold, italic and bold italic, and any other code gives regular. For example, ("Arial",
		/// 0, 3) gives 12-point bold italic.
		/// </summary>
		public Font getFont(string FontName, int FontSize, int Fstyle)
		{
			if (FontSize == 0)
			{
				FontSize = 12;
			}
			switch (Fstyle)
			{
				case 0:
					{
						return new Font(FontName, FontSize, FontStyle.Regular);
					}
				case 1:
					{
						return new Font(FontName, FontSize, FontStyle.Bold);
					}
				case 2:
					{
						return new Font(FontName, FontSize, FontStyle.Italic);
					}
				case 3:
					{
						return new Font(FontName, FontSize, FontStyle.Bold | FontStyle.Italic);
					}
				default:
					{
						return new Font(FontName, FontSize, FontStyle.Regular);
					}
			}
		}

		/// <summary>
		/// The inverse of getFont. Matches are exact, so a style that also includes underline or
		/// strikeout, such as Bold|Underline, falls through to 0.
		/// </summary>
		public int getFontStyle(Font tempfont)
		{
			if (tempfont.Style == FontStyle.Regular)
			{
				return 0;
			}
			if (tempfont.Style == FontStyle.Bold)
			{
				return 1;
			}
			if (tempfont.Style == FontStyle.Italic)
			{
				return 2;
			}
			if (tempfont.Style == (FontStyle.Bold | FontStyle.Italic))
			{
				return 3;
			}
			return 0;
		}

		/// <summary>
		/// Saving disables Save and Close and calls Refresh so the "Saving" caption paints before
		/// the work starts. It copies every switch into the common rows and updates each Printpre
		/// row by id. It then reloads and restores the buttons.
		/// </summary>
		private void btSave_Click(object sender, EventArgs e)
		{
			btSave.Enabled = false;
			btClose.Enabled = false;
			btSave.Text = CNN.funcLang("Saving");
			Refresh();
			// Languages are saved as 0 for English, 1 for Chinese and 2 for anything else.
			setValue("PackagePrintLanguage", rdEn.Checked ? "0" : (rdCn.Checked ? "1" : "2"));
			setValue("PrintVoidInformationToPackage", chVoidtag.Checked ? "1" : "0");
			setValue("PrintTagForReprint", chRepringTag.Checked ? "1" : "0");
			setValue("PrintTotalNo", chTotalNo.Checked ? "1" : "0");
			setValue("XAfterNumber", chXAfterNumber.Checked ? "1" : "0");
			setValue("ShowPaidInPackager", chPaidedTag.Checked ? "1" : "0");
			setValue("TodaysIDinPackage", chTodaysID.Checked ? "1" : "0");
			// Disabled switches are saved with whatever checked state they hold.
			setValue("DeliveryCostPrint", chDcharge.Checked ? "1" : "0");
			setValue("PackageNoDetailFee", chDeliNoDetailFee.Checked ? "1" : "0");
			setValue("PrintCustomerForTogoWait", chCustToGoWait.Checked ? "1" : "0");
			setValue("PrintTelAddrInPack", chTelAddr.Checked ? "1" : "0");
			setValue("printnote", chCustNote.Checked ? "1" : "0");
			setValue("DineInTypeOrderNo", chDineInOrderNo.Checked ? "1" : "0");
			setValue("kitchenPrintLang", rdKitEn.Checked ? "0" : (rdkitCn.Checked ? "1" : "2"));
			setValue("TodaysIDinKitchen", chKitTodaysID.Checked ? "1" : "0");
			setValue("PrintCustomerInformationToKitchen", chKitCustInfo.Checked ? "1" : "0");
			setValue("KitchenPrice", chKitDishPrice.Checked ? "1" : "0");
			setValue("PrintVoidInformationToKitchen", chKitVoidtag.Checked ? "1" : "0");
			setValue("PrintCheckLanguage", rdCheckEn.Checked ? "0" : (rdCheckCn.Checked ? "1" : "2"));
			// Inverted, matching the load: a checked box stores "0".
			setValue("CheckNotPrtRestNameAddr", chRestOnfoCheck.Checked ? "0" : "1");
			setValue("PrintTipsInCheck", chPrinttip.Checked ? "1" : "0");
			setValue("TodaysIDincheck", chDodaysIDCheck.Checked ? "1" : "0");
			Printpre.AcceptChanges();
			DbClass dbClass = new DbClass(CNN.DBConfig);
			for (int i = 0; i < Printpre.Rows.Count; i++)
			{
				// Every row is written, not only changed ones. Text fields are quoted with single
				// quotes doubled, so "Chef's" is sent as 'Chef''s'. iscenter and id are inserted
				// as they stand.
				string sqlText = "update  printerprev  set content='" + Printpre.Rows[i]["content"].ToString().Replace("'", "''") + "', FontName='" + Printpre.Rows[i]["FontName"].ToString().Replace("'", "''") + "',Fontsize='" + Printpre.Rows[i]["Fontsize"].ToString().Replace("'", "''") + "',FontStyle='" + Printpre.Rows[i]["FontStyle"].ToString().Replace("'", "''") + "',iscenter=" + Printpre.Rows[i]["iscenter"] + " where id=" + Printpre.Rows[i]["id"];
				dbClass.UpdateDB(dbClass.Sqliteconn, sqlText, null);
			}
			dbClass.Sqliteconn.Close();
			dbClass = null;
			// Reload after the update so Printpre reflects the stored rows.
			init();
			btSave.Enabled = true;
			btClose.Enabled = true;
			btSave.Text = CNN.funcLang("Save");
		}

		/// <summary>
		/// Switching pages hides the marker because the highlighted row belonged to the previous
		/// sample.
		/// </summary>
		private void rdPackage_CheckedChanged(object sender, EventArgs e)
		{
			rdPackage.BackColor = (rdPackage.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
			lbpt.Visible = false;
		}

		private void rdKitchen_CheckedChanged(object sender, EventArgs e)
		{
			rdKitchen.BackColor = (rdKitchen.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
			lbpt.Visible = false;
		}

		private void rdCashCheck_CheckedChanged(object sender, EventArgs e)
		{
			rdCashCheck.BackColor = (rdCashCheck.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
			lbpt.Visible = false;
		}

		private void rdKitEnCn_CheckedChanged(object sender, EventArgs e)
		{
			rdKitEnCn.BackColor = (rdKitEnCn.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		private void rdkitCn_CheckedChanged(object sender, EventArgs e)
		{
			rdkitCn.BackColor = (rdkitCn.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		private void rdKitEn_CheckedChanged(object sender, EventArgs e)
		{
			rdKitEn.BackColor = (rdKitEn.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		/// <summary>
		/// Same picker as the package panel. OrderType is shared, so all three pages follow the
		/// choice.
		/// </summary>
		private void btKitOrderType_Click(object sender, EventArgs e)
		{
			frmOrderFilter orderFilter = new frmOrderFilter();
			orderFilter.OrderType = OrderType;
			orderFilter.ShowDialog();
			if (orderFilter.status)
			{
				OrderType = orderFilter.OrderType;
				FreshPreview();
				chDcharge.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY);
				chDeliNoDetailFee.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY);
				chDineInOrderNo.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DINE_IN);
			}
			orderFilter.Dispose();
		}

		/// <summary>
		/// Kitchen version of the font picker. The row edit is the same, and only the info labels
		/// differ.
		/// </summary>
		private void btKitFont_Click(object sender, EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			if (currID > -1)
			{
				fontDialog.Font = CurrFont;
				if (fontDialog.ShowDialog() != DialogResult.Cancel)
				{
					CurrFont = fontDialog.Font;
					currFontname = CurrFont.FontFamily.Name;
					currFontSize = Convert.ToInt32(CurrFont.Size);
					currFontStyle = getFontStyle(CurrFont);
					lbID.Text = currID.ToString();
					lbKitCentent.Text = currCentent;
					lbKitFontName.Text = currFontname;
					lbKitFontsize.Text = currFontSize.ToString();
					lbKitfontstyle.Text = CurrFont.Style.ToString();
					lbKitCentent.Font = CurrFont;
					DataView defaultView = Printpre.DefaultView;
					defaultView.RowFilter = "id=" + currID;
					if (defaultView.Count > 0)
					{
						defaultView[0]["FontName"] = currFontname;
						defaultView[0]["Fontsize"] = currFontSize;
						defaultView[0]["FontStyle"] = currFontStyle;
						FreshPreview();
					}
				}
			}
			else
			{
				frmShowMess message = new frmShowMess("Select Operate Object First!ex.Click the Print Preview page.");
				message.ShowDialog();
				message.Dispose();
			}
		}

		/// <summary>
		/// Kitchen-panel copy of the center toggle, writing iscenter on the selected row.
		/// </summary>
		private void chKitCenter_CheckedChanged(object sender, EventArgs e)
		{
			chKitCenter.BackColor = (chKitCenter.Checked ? Color.White : Color.LightGray);
			DataRow[] rows = Printpre.Select("id=" + currID);
			if (rows.Length > 0)
			{
				rows[0]["iscenter"] = (chKitCenter.Checked ? 1 : 0);
			}
			FreshPreview();
		}

		/// <summary>
		/// Handler for chKitTodaysID, which toggles the "#8" sample suffix on the kitchen header.
		/// </summary>
		private void rdKitTodaysID_CheckedChanged(object sender, EventArgs e)
		{
			chKitTodaysID.BackColor = (chKitTodaysID.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chKitCustInfo_CheckedChanged(object sender, EventArgs e)
		{
			chKitCustInfo.BackColor = (chKitCustInfo.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chKitDishPrice_CheckedChanged(object sender, EventArgs e)
		{
			chKitDishPrice.BackColor = (chKitDishPrice.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void rdCheckEn_CheckedChanged(object sender, EventArgs e)
		{
			rdCheckEn.BackColor = (rdCheckEn.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		private void rdCheckCn_CheckedChanged(object sender, EventArgs e)
		{
			rdCheckCn.BackColor = (rdCheckCn.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		private void rdCheckEnCn_CheckedChanged(object sender, EventArgs e)
		{
			rdCheckEnCn.BackColor = (rdCheckEnCn.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		private void chDodaysIDCheck_CheckedChanged(object sender, EventArgs e)
		{
			chDodaysIDCheck.BackColor = (chDodaysIDCheck.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chRestOnfoCheck_CheckedChanged(object sender, EventArgs e)
		{
			chRestOnfoCheck.BackColor = (chRestOnfoCheck.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		/// <summary>
		/// Check-panel copy of the order-type picker, updating the same shared OrderType.
		/// </summary>
		private void btCheckOrderType_Click(object sender, EventArgs e)
		{
			frmOrderFilter orderFilter = new frmOrderFilter();
			orderFilter.OrderType = OrderType;
			orderFilter.ShowDialog();
			if (orderFilter.status)
			{
				OrderType = orderFilter.OrderType;
				FreshPreview();
				chDcharge.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY);
				chDeliNoDetailFee.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DELIVERY);
				chDineInOrderNo.Enabled = (OrderType == GlobalConstants.ORDER_TYPE_DINE_IN);
			}
			orderFilter.Dispose();
		}

		/// <summary>
		/// Check-panel font picker, showing the result in the check info labels.
		/// </summary>
		private void btCheckFont_Click(object sender, EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			if (currID > -1)
			{
				fontDialog.Font = CurrFont;
				if (fontDialog.ShowDialog() != DialogResult.Cancel)
				{
					CurrFont = fontDialog.Font;
					currFontname = CurrFont.FontFamily.Name;
					currFontSize = Convert.ToInt32(CurrFont.Size);
					currFontStyle = getFontStyle(CurrFont);
					lbID.Text = currID.ToString();
					lbCheckCentent.Text = currCentent;
					lbCheckFontName.Text = currFontname;
					lbCheckFontsize.Text = currFontSize.ToString();
					lbCheckFontStyle.Text = CurrFont.Style.ToString();
					lbCheckCentent.Font = CurrFont;
					DataView defaultView = Printpre.DefaultView;
					defaultView.RowFilter = "id=" + currID;
					if (defaultView.Count > 0)
					{
						defaultView[0]["FontName"] = currFontname;
						defaultView[0]["Fontsize"] = currFontSize;
						defaultView[0]["FontStyle"] = currFontStyle;
						FreshPreview();
					}
				}
			}
			else
			{
				frmShowMess message = new frmShowMess("Select Operate Object First!ex.Click the Print Preview page.");
				message.ShowDialog();
				message.Dispose();
			}
		}

		/// <summary>
		/// Check-panel center toggle. Despite the bt prefix, it is a CheckBox drawn as a button.
		/// </summary>
		private void btCheckCenter_CheckedChanged(object sender, EventArgs e)
		{
			btCheckCenter.BackColor = (btCheckCenter.Checked ? Color.White : Color.LightGray);
			DataRow[] rows = Printpre.Select("id=" + currID);
			if (rows.Length > 0)
			{
				rows[0]["iscenter"] = (btCheckCenter.Checked ? 1 : 0);
			}
			FreshPreview();
		}

		private void chPrinttip_CheckedChanged(object sender, EventArgs e)
		{
			chPrinttip.BackColor = (chPrinttip.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		/// <summary>
		/// Switches the check sample between "check" and "credit" rows, which PreviewCheck picks
		/// from this button.
		/// </summary>
		private void rdCashCh_CheckedChanged(object sender, EventArgs e)
		{
			rdCashCh.BackColor = (rdCashCh.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		private void rdCreditReceipt_CheckedChanged(object sender, EventArgs e)
		{
			rdCreditReceipt.BackColor = (rdCreditReceipt.Checked ? Color.White : Color.BurlyWood);
			FreshPreview();
		}

		private void chKitVoidtag_CheckedChanged(object sender, EventArgs e)
		{
			chKitVoidtag.BackColor = (chKitVoidtag.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		private void chDineInOrderNo_CheckedChanged(object sender, EventArgs e)
		{
			chDineInOrderNo.BackColor = (chDineInOrderNo.Checked ? Color.White : Color.LightGray);
			FreshPreview();
		}

		/// <summary>
		/// components stays null unless the designer assigns it, so only base disposal runs in that
		/// case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the borderless form and three 652 by 579 settings panels at different spots,
		/// which FreshPreview realigns. English, Package and Cash Check start checked. The center
		/// toggles and chDineInOrderNo start disabled. Each handler is attached after its control's
		/// initial Checked value is set, so the designer defaults raise no events.
		/// </summary>
		private void InitializeComponent()
		{
			this.btClose = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chDineInOrderNo = new System.Windows.Forms.CheckBox();
			this.chCustNote = new System.Windows.Forms.CheckBox();
			this.chTelAddr = new System.Windows.Forms.CheckBox();
			this.chCustToGoWait = new System.Windows.Forms.CheckBox();
			this.chDeliNoDetailFee = new System.Windows.Forms.CheckBox();
			this.chDcharge = new System.Windows.Forms.CheckBox();
			this.chPaidedTag = new System.Windows.Forms.CheckBox();
			this.chXAfterNumber = new System.Windows.Forms.CheckBox();
			this.chTotalNo = new System.Windows.Forms.CheckBox();
			this.chTodaysID = new System.Windows.Forms.CheckBox();
			this.chRepringTag = new System.Windows.Forms.CheckBox();
			this.chVoidtag = new System.Windows.Forms.CheckBox();
			this.btFont = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbpt = new System.Windows.Forms.Label();
			this.gbPreview = new System.Windows.Forms.GroupBox();
			this.btOrderType = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rdEn = new System.Windows.Forms.RadioButton();
			this.rdEnCn = new System.Windows.Forms.RadioButton();
			this.rdCn = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lbID = new System.Windows.Forms.Label();
			this.lbCentent = new System.Windows.Forms.Label();
			this.lbFontName = new System.Windows.Forms.Label();
			this.lbFontSize = new System.Windows.Forms.Label();
			this.lbFontStyle = new System.Windows.Forms.Label();
			this.chCenter = new System.Windows.Forms.CheckBox();
			this.btSave = new System.Windows.Forms.Button();
			this.palPackage = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rdPackage = new System.Windows.Forms.RadioButton();
			this.rdCashCheck = new System.Windows.Forms.RadioButton();
			this.rdKitchen = new System.Windows.Forms.RadioButton();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.lbKitCentent = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lbKitFontName = new System.Windows.Forms.Label();
			this.lbKitFontsize = new System.Windows.Forms.Label();
			this.chKitCenter = new System.Windows.Forms.CheckBox();
			this.lbKitfontstyle = new System.Windows.Forms.Label();
			this.btKitOrderType = new System.Windows.Forms.Button();
			this.btKitFont = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.rdKitEn = new System.Windows.Forms.RadioButton();
			this.rdKitEnCn = new System.Windows.Forms.RadioButton();
			this.rdkitCn = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.chKitVoidtag = new System.Windows.Forms.CheckBox();
			this.chKitDishPrice = new System.Windows.Forms.CheckBox();
			this.chKitCustInfo = new System.Windows.Forms.CheckBox();
			this.chKitTodaysID = new System.Windows.Forms.CheckBox();
			this.palKitchen = new System.Windows.Forms.Panel();
			this.palCheck = new System.Windows.Forms.Panel();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.rdCreditReceipt = new System.Windows.Forms.RadioButton();
			this.rdCashCh = new System.Windows.Forms.RadioButton();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.chPrinttip = new System.Windows.Forms.CheckBox();
			this.chRestOnfoCheck = new System.Windows.Forms.CheckBox();
			this.chDodaysIDCheck = new System.Windows.Forms.CheckBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.rdCheckEn = new System.Windows.Forms.RadioButton();
			this.rdCheckEnCn = new System.Windows.Forms.RadioButton();
			this.rdCheckCn = new System.Windows.Forms.RadioButton();
			this.label9 = new System.Windows.Forms.Label();
			this.btCheckFont = new System.Windows.Forms.Button();
			this.btCheckOrderType = new System.Windows.Forms.Button();
			this.lbCheckFontStyle = new System.Windows.Forms.Label();
			this.btCheckCenter = new System.Windows.Forms.CheckBox();
			this.lbCheckFontsize = new System.Windows.Forms.Label();
			this.lbCheckFontName = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.lbCheckCentent = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.palPackage.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.palKitchen.SuspendLayout();
			this.palCheck.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			base.SuspendLayout();
			this.btClose.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.btClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.btClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btClose.Location = new System.Drawing.Point(865, 588);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(114, 80);
			this.btClose.TabIndex = 87;
			this.btClose.Text = "Close";
			this.btClose.UseVisualStyleBackColor = false;
			this.btClose.Click += new System.EventHandler(btClose_Click);
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(470, 204);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(170, 24);
			this.label1.TabIndex = 88;
			this.label1.Text = "Package Preview";
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Controls.Add(this.chDineInOrderNo);
			this.groupBox1.Controls.Add(this.chCustNote);
			this.groupBox1.Controls.Add(this.chTelAddr);
			this.groupBox1.Controls.Add(this.chCustToGoWait);
			this.groupBox1.Controls.Add(this.chDeliNoDetailFee);
			this.groupBox1.Controls.Add(this.chDcharge);
			this.groupBox1.Controls.Add(this.chPaidedTag);
			this.groupBox1.Controls.Add(this.chXAfterNumber);
			this.groupBox1.Controls.Add(this.chTotalNo);
			this.groupBox1.Controls.Add(this.chTodaysID);
			this.groupBox1.Controls.Add(this.chRepringTag);
			this.groupBox1.Controls.Add(this.chVoidtag);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.groupBox1.Location = new System.Drawing.Point(11, 245);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(633, 326);
			this.groupBox1.TabIndex = 89;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Print Control";
			this.chDineInOrderNo.Appearance = System.Windows.Forms.Appearance.Button;
			this.chDineInOrderNo.BackColor = System.Drawing.Color.Transparent;
			this.chDineInOrderNo.Enabled = false;
			this.chDineInOrderNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chDineInOrderNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chDineInOrderNo.Location = new System.Drawing.Point(446, 249);
			this.chDineInOrderNo.Name = "chDineInOrderNo";
			this.chDineInOrderNo.Size = new System.Drawing.Size(157, 63);
			this.chDineInOrderNo.TabIndex = 182;
			this.chDineInOrderNo.Text = "DineIn Print Order No";
			this.chDineInOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chDineInOrderNo.UseVisualStyleBackColor = false;
			this.chDineInOrderNo.CheckedChanged += new System.EventHandler(chDineInOrderNo_CheckedChanged);
			this.chCustNote.Appearance = System.Windows.Forms.Appearance.Button;
			this.chCustNote.BackColor = System.Drawing.Color.Transparent;
			this.chCustNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chCustNote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chCustNote.Location = new System.Drawing.Point(240, 249);
			this.chCustNote.Name = "chCustNote";
			this.chCustNote.Size = new System.Drawing.Size(157, 63);
			this.chCustNote.TabIndex = 181;
			this.chCustNote.Text = "Print customer  Note";
			this.chCustNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chCustNote.UseVisualStyleBackColor = false;
			this.chCustNote.CheckedChanged += new System.EventHandler(chCustNote_CheckedChanged);
			this.chTelAddr.Appearance = System.Windows.Forms.Appearance.Button;
			this.chTelAddr.BackColor = System.Drawing.Color.Transparent;
			this.chTelAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chTelAddr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chTelAddr.Location = new System.Drawing.Point(446, 171);
			this.chTelAddr.Name = "chTelAddr";
			this.chTelAddr.Size = new System.Drawing.Size(157, 63);
			this.chTelAddr.TabIndex = 180;
			this.chTelAddr.Text = "Print Tel Addr";
			this.chTelAddr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chTelAddr.UseVisualStyleBackColor = false;
			this.chTelAddr.CheckedChanged += new System.EventHandler(chTelAddr_CheckedChanged);
			this.chCustToGoWait.Appearance = System.Windows.Forms.Appearance.Button;
			this.chCustToGoWait.BackColor = System.Drawing.Color.Transparent;
			this.chCustToGoWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chCustToGoWait.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chCustToGoWait.Location = new System.Drawing.Point(446, 97);
			this.chCustToGoWait.Name = "chCustToGoWait";
			this.chCustToGoWait.Size = new System.Drawing.Size(157, 63);
			this.chCustToGoWait.TabIndex = 179;
			this.chCustToGoWait.Text = "Customer For Togo Wait";
			this.chCustToGoWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chCustToGoWait.UseVisualStyleBackColor = false;
			this.chCustToGoWait.CheckedChanged += new System.EventHandler(chCustToGoWait_CheckedChanged);
			this.chDeliNoDetailFee.Appearance = System.Windows.Forms.Appearance.Button;
			this.chDeliNoDetailFee.BackColor = System.Drawing.Color.Transparent;
			this.chDeliNoDetailFee.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chDeliNoDetailFee.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chDeliNoDetailFee.Location = new System.Drawing.Point(240, 97);
			this.chDeliNoDetailFee.Name = "chDeliNoDetailFee";
			this.chDeliNoDetailFee.Size = new System.Drawing.Size(157, 63);
			this.chDeliNoDetailFee.TabIndex = 178;
			this.chDeliNoDetailFee.Text = "Delivery No Detail Fee";
			this.chDeliNoDetailFee.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chDeliNoDetailFee.UseVisualStyleBackColor = false;
			this.chDeliNoDetailFee.CheckedChanged += new System.EventHandler(chDeliNoDetailFee_CheckedChanged);
			this.chDcharge.Appearance = System.Windows.Forms.Appearance.Button;
			this.chDcharge.BackColor = System.Drawing.Color.Transparent;
			this.chDcharge.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chDcharge.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chDcharge.Location = new System.Drawing.Point(15, 97);
			this.chDcharge.Name = "chDcharge";
			this.chDcharge.Size = new System.Drawing.Size(157, 63);
			this.chDcharge.TabIndex = 177;
			this.chDcharge.Text = "Print Delivery Charge";
			this.chDcharge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chDcharge.UseVisualStyleBackColor = false;
			this.chDcharge.CheckedChanged += new System.EventHandler(chDcharge_CheckedChanged);
			this.chPaidedTag.Appearance = System.Windows.Forms.Appearance.Button;
			this.chPaidedTag.BackColor = System.Drawing.Color.Transparent;
			this.chPaidedTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chPaidedTag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chPaidedTag.Location = new System.Drawing.Point(446, 23);
			this.chPaidedTag.Name = "chPaidedTag";
			this.chPaidedTag.Size = new System.Drawing.Size(157, 63);
			this.chPaidedTag.TabIndex = 176;
			this.chPaidedTag.Text = "Print Paided Tag";
			this.chPaidedTag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chPaidedTag.UseVisualStyleBackColor = false;
			this.chPaidedTag.CheckedChanged += new System.EventHandler(chPaidedTag_CheckedChanged);
			this.chXAfterNumber.Appearance = System.Windows.Forms.Appearance.Button;
			this.chXAfterNumber.BackColor = System.Drawing.Color.Transparent;
			this.chXAfterNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chXAfterNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chXAfterNumber.Location = new System.Drawing.Point(240, 171);
			this.chXAfterNumber.Name = "chXAfterNumber";
			this.chXAfterNumber.Size = new System.Drawing.Size(157, 63);
			this.chXAfterNumber.TabIndex = 175;
			this.chXAfterNumber.Text = "X After Number";
			this.chXAfterNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chXAfterNumber.UseVisualStyleBackColor = false;
			this.chXAfterNumber.CheckedChanged += new System.EventHandler(chXAfterNumber_CheckedChanged);
			this.chTotalNo.Appearance = System.Windows.Forms.Appearance.Button;
			this.chTotalNo.BackColor = System.Drawing.Color.Transparent;
			this.chTotalNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chTotalNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chTotalNo.Location = new System.Drawing.Point(17, 249);
			this.chTotalNo.Name = "chTotalNo";
			this.chTotalNo.Size = new System.Drawing.Size(157, 63);
			this.chTotalNo.TabIndex = 173;
			this.chTotalNo.Text = "Print Total No";
			this.chTotalNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chTotalNo.UseVisualStyleBackColor = false;
			this.chTotalNo.CheckedChanged += new System.EventHandler(chTotalNo_CheckedChanged);
			this.chTodaysID.Appearance = System.Windows.Forms.Appearance.Button;
			this.chTodaysID.BackColor = System.Drawing.Color.Transparent;
			this.chTodaysID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chTodaysID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chTodaysID.Location = new System.Drawing.Point(14, 23);
			this.chTodaysID.Name = "chTodaysID";
			this.chTodaysID.Size = new System.Drawing.Size(157, 63);
			this.chTodaysID.TabIndex = 174;
			this.chTodaysID.Text = "Print TodaysID";
			this.chTodaysID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chTodaysID.UseVisualStyleBackColor = false;
			this.chTodaysID.CheckedChanged += new System.EventHandler(chTodaysID_CheckedChanged);
			this.chRepringTag.Appearance = System.Windows.Forms.Appearance.Button;
			this.chRepringTag.BackColor = System.Drawing.Color.Transparent;
			this.chRepringTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chRepringTag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chRepringTag.Location = new System.Drawing.Point(15, 171);
			this.chRepringTag.Name = "chRepringTag";
			this.chRepringTag.Size = new System.Drawing.Size(157, 63);
			this.chRepringTag.TabIndex = 172;
			this.chRepringTag.Text = "Print Reprint Tag";
			this.chRepringTag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chRepringTag.UseVisualStyleBackColor = false;
			this.chRepringTag.CheckedChanged += new System.EventHandler(chRepringTag_CheckedChanged);
			this.chVoidtag.Appearance = System.Windows.Forms.Appearance.Button;
			this.chVoidtag.BackColor = System.Drawing.Color.Transparent;
			this.chVoidtag.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chVoidtag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chVoidtag.Location = new System.Drawing.Point(240, 23);
			this.chVoidtag.Name = "chVoidtag";
			this.chVoidtag.Size = new System.Drawing.Size(157, 63);
			this.chVoidtag.TabIndex = 171;
			this.chVoidtag.Text = "Print Void Tag";
			this.chVoidtag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chVoidtag.UseVisualStyleBackColor = false;
			this.chVoidtag.CheckedChanged += new System.EventHandler(chVoidtag_CheckedChanged);
			this.btFont.BackColor = System.Drawing.Color.BurlyWood;
			this.btFont.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.btFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btFont.Location = new System.Drawing.Point(163, 140);
			this.btFont.Name = "btFont";
			this.btFont.Size = new System.Drawing.Size(129, 100);
			this.btFont.TabIndex = 90;
			this.btFont.Text = "Change Font";
			this.btFont.UseVisualStyleBackColor = false;
			this.btFont.Click += new System.EventHandler(btFont_Click);
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.lbpt);
			this.panel1.Controls.Add(this.gbPreview);
			this.panel1.Location = new System.Drawing.Point(21, 13);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(300, 676);
			this.panel1.TabIndex = 91;
			this.lbpt.AutoSize = true;
			this.lbpt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Bold);
			this.lbpt.ForeColor = System.Drawing.Color.Red;
			this.lbpt.Location = new System.Drawing.Point(3, 649);
			this.lbpt.Name = "lbpt";
			this.lbpt.Size = new System.Drawing.Size(17, 17);
			this.lbpt.TabIndex = 189;
			this.lbpt.Text = ">";
			this.lbpt.Visible = false;
			this.gbPreview.BackColor = System.Drawing.Color.White;
			this.gbPreview.Location = new System.Drawing.Point(20, 18);
			this.gbPreview.Name = "gbPreview";
			this.gbPreview.Size = new System.Drawing.Size(260, 637);
			this.gbPreview.TabIndex = 0;
			this.gbPreview.TabStop = false;
			this.btOrderType.BackColor = System.Drawing.Color.BurlyWood;
			this.btOrderType.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.btOrderType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btOrderType.Location = new System.Drawing.Point(11, 140);
			this.btOrderType.Name = "btOrderType";
			this.btOrderType.Size = new System.Drawing.Size(129, 100);
			this.btOrderType.TabIndex = 92;
			this.btOrderType.Text = "Order Type";
			this.btOrderType.UseVisualStyleBackColor = false;
			this.btOrderType.Click += new System.EventHandler(btOrderType_Click);
			this.groupBox3.Controls.Add(this.rdEn);
			this.groupBox3.Controls.Add(this.rdEnCn);
			this.groupBox3.Controls.Add(this.rdCn);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.groupBox3.Location = new System.Drawing.Point(13, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(356, 121);
			this.groupBox3.TabIndex = 170;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Print Language";
			this.rdEn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdEn.BackColor = System.Drawing.Color.White;
			this.rdEn.Checked = true;
			this.rdEn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdEn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdEn.Location = new System.Drawing.Point(6, 25);
			this.rdEn.Name = "rdEn";
			this.rdEn.Size = new System.Drawing.Size(110, 80);
			this.rdEn.TabIndex = 168;
			this.rdEn.TabStop = true;
			this.rdEn.Text = "English";
			this.rdEn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdEn.UseVisualStyleBackColor = false;
			this.rdEn.CheckedChanged += new System.EventHandler(rdEn_CheckedChanged);
			this.rdEnCn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdEnCn.BackColor = System.Drawing.Color.BurlyWood;
			this.rdEnCn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdEnCn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdEnCn.Location = new System.Drawing.Point(240, 25);
			this.rdEnCn.Name = "rdEnCn";
			this.rdEnCn.Size = new System.Drawing.Size(110, 80);
			this.rdEnCn.TabIndex = 166;
			this.rdEnCn.Text = "双语";
			this.rdEnCn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdEnCn.UseVisualStyleBackColor = false;
			this.rdEnCn.CheckedChanged += new System.EventHandler(rdEnCn_CheckedChanged);
			this.rdCn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdCn.BackColor = System.Drawing.Color.BurlyWood;
			this.rdCn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdCn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdCn.Location = new System.Drawing.Point(122, 25);
			this.rdCn.Name = "rdCn";
			this.rdCn.Size = new System.Drawing.Size(110, 80);
			this.rdCn.TabIndex = 165;
			this.rdCn.Text = "中文";
			this.rdCn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdCn.UseVisualStyleBackColor = false;
			this.rdCn.CheckedChanged += new System.EventHandler(rdCn_CheckedChanged);
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label2.Location = new System.Drawing.Point(374, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(258, 17);
			this.label2.TabIndex = 171;
			this.label2.Text = "Default Font:[GulimChe] or [Tw Cen MT]";
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label3.Location = new System.Drawing.Point(373, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 17);
			this.label3.TabIndex = 172;
			this.label3.Text = "Content:";
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label4.Location = new System.Drawing.Point(373, 27);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(25, 17);
			this.label4.TabIndex = 173;
			this.label4.Text = "ID:";
			this.label4.Visible = false;
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label5.Location = new System.Drawing.Point(373, 111);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(81, 17);
			this.label5.TabIndex = 174;
			this.label5.Text = "Font Name:";
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label6.Location = new System.Drawing.Point(372, 151);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(71, 17);
			this.label6.TabIndex = 175;
			this.label6.Text = "Font Size:";
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label7.Location = new System.Drawing.Point(483, 151);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(75, 17);
			this.label7.TabIndex = 176;
			this.label7.Text = "Font Style:";
			this.lbID.AutoSize = true;
			this.lbID.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbID.Location = new System.Drawing.Point(400, 27);
			this.lbID.Name = "lbID";
			this.lbID.Size = new System.Drawing.Size(31, 17);
			this.lbID.TabIndex = 177;
			this.lbID.Text = "N/A";
			this.lbID.Visible = false;
			this.lbCentent.AutoSize = true;
			this.lbCentent.BackColor = System.Drawing.Color.White;
			this.lbCentent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbCentent.Location = new System.Drawing.Point(436, 52);
			this.lbCentent.Name = "lbCentent";
			this.lbCentent.Size = new System.Drawing.Size(31, 17);
			this.lbCentent.TabIndex = 178;
			this.lbCentent.Text = "N/A";
			this.lbFontName.AutoSize = true;
			this.lbFontName.BackColor = System.Drawing.Color.White;
			this.lbFontName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbFontName.Location = new System.Drawing.Point(456, 111);
			this.lbFontName.Name = "lbFontName";
			this.lbFontName.Size = new System.Drawing.Size(31, 17);
			this.lbFontName.TabIndex = 179;
			this.lbFontName.Text = "N/A";
			this.lbFontSize.AutoSize = true;
			this.lbFontSize.BackColor = System.Drawing.Color.White;
			this.lbFontSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbFontSize.Location = new System.Drawing.Point(445, 151);
			this.lbFontSize.Name = "lbFontSize";
			this.lbFontSize.Size = new System.Drawing.Size(31, 17);
			this.lbFontSize.TabIndex = 180;
			this.lbFontSize.Text = "N/A";
			this.lbFontStyle.AutoSize = true;
			this.lbFontStyle.BackColor = System.Drawing.Color.White;
			this.lbFontStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbFontStyle.Location = new System.Drawing.Point(561, 151);
			this.lbFontStyle.Name = "lbFontStyle";
			this.lbFontStyle.Size = new System.Drawing.Size(31, 17);
			this.lbFontStyle.TabIndex = 181;
			this.lbFontStyle.Text = "N/A";
			this.chCenter.Appearance = System.Windows.Forms.Appearance.Button;
			this.chCenter.BackColor = System.Drawing.Color.Transparent;
			this.chCenter.Enabled = false;
			this.chCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chCenter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chCenter.Location = new System.Drawing.Point(319, 177);
			this.chCenter.Name = "chCenter";
			this.chCenter.Size = new System.Drawing.Size(129, 63);
			this.chCenter.TabIndex = 183;
			this.chCenter.Text = "Center";
			this.chCenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chCenter.UseVisualStyleBackColor = false;
			this.chCenter.CheckedChanged += new System.EventHandler(chCenter_CheckedChanged);
			this.btSave.BackColor = System.Drawing.Color.BurlyWood;
			this.btSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.btSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btSave.Location = new System.Drawing.Point(730, 588);
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(114, 82);
			this.btSave.TabIndex = 184;
			this.btSave.Text = "Save";
			this.btSave.UseVisualStyleBackColor = false;
			this.btSave.Click += new System.EventHandler(btSave_Click);
			this.palPackage.Controls.Add(this.groupBox3);
			this.palPackage.Controls.Add(this.label2);
			this.palPackage.Controls.Add(this.btFont);
			this.palPackage.Controls.Add(this.btOrderType);
			this.palPackage.Controls.Add(this.lbFontStyle);
			this.palPackage.Controls.Add(this.chCenter);
			this.palPackage.Controls.Add(this.lbFontSize);
			this.palPackage.Controls.Add(this.groupBox1);
			this.palPackage.Controls.Add(this.lbFontName);
			this.palPackage.Controls.Add(this.label1);
			this.palPackage.Controls.Add(this.lbCentent);
			this.palPackage.Controls.Add(this.label5);
			this.palPackage.Controls.Add(this.lbID);
			this.palPackage.Controls.Add(this.label3);
			this.palPackage.Controls.Add(this.label7);
			this.palPackage.Controls.Add(this.label4);
			this.palPackage.Controls.Add(this.label6);
			this.palPackage.Location = new System.Drawing.Point(327, 3);
			this.palPackage.Name = "palPackage";
			this.palPackage.Size = new System.Drawing.Size(652, 579);
			this.palPackage.TabIndex = 185;
			this.groupBox2.Controls.Add(this.rdPackage);
			this.groupBox2.Controls.Add(this.rdCashCheck);
			this.groupBox2.Controls.Add(this.rdKitchen);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.groupBox2.Location = new System.Drawing.Point(330, 584);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(364, 95);
			this.groupBox2.TabIndex = 186;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Preview page";
			this.rdPackage.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdPackage.BackColor = System.Drawing.Color.White;
			this.rdPackage.Checked = true;
			this.rdPackage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdPackage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdPackage.Location = new System.Drawing.Point(6, 17);
			this.rdPackage.Name = "rdPackage";
			this.rdPackage.Size = new System.Drawing.Size(110, 69);
			this.rdPackage.TabIndex = 168;
			this.rdPackage.TabStop = true;
			this.rdPackage.Text = "Package";
			this.rdPackage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdPackage.UseVisualStyleBackColor = false;
			this.rdPackage.CheckedChanged += new System.EventHandler(rdPackage_CheckedChanged);
			this.rdCashCheck.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdCashCheck.BackColor = System.Drawing.Color.BurlyWood;
			this.rdCashCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdCashCheck.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdCashCheck.Location = new System.Drawing.Point(240, 17);
			this.rdCashCheck.Name = "rdCashCheck";
			this.rdCashCheck.Size = new System.Drawing.Size(110, 69);
			this.rdCashCheck.TabIndex = 166;
			this.rdCashCheck.Text = "Check";
			this.rdCashCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdCashCheck.UseVisualStyleBackColor = false;
			this.rdCashCheck.CheckedChanged += new System.EventHandler(rdCashCheck_CheckedChanged);
			this.rdKitchen.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdKitchen.BackColor = System.Drawing.Color.BurlyWood;
			this.rdKitchen.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdKitchen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdKitchen.Location = new System.Drawing.Point(122, 17);
			this.rdKitchen.Name = "rdKitchen";
			this.rdKitchen.Size = new System.Drawing.Size(110, 69);
			this.rdKitchen.TabIndex = 165;
			this.rdKitchen.Text = "Kitchen";
			this.rdKitchen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdKitchen.UseVisualStyleBackColor = false;
			this.rdKitchen.CheckedChanged += new System.EventHandler(rdKitchen_CheckedChanged);
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label19.Location = new System.Drawing.Point(372, 147);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(71, 17);
			this.label19.TabIndex = 192;
			this.label19.Text = "Font Size:";
			this.label18.AutoSize = true;
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label18.Location = new System.Drawing.Point(373, 23);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(25, 17);
			this.label18.TabIndex = 190;
			this.label18.Text = "ID:";
			this.label18.Visible = false;
			this.label17.AutoSize = true;
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label17.Location = new System.Drawing.Point(483, 152);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(75, 17);
			this.label17.TabIndex = 193;
			this.label17.Text = "Font Style:";
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label16.Location = new System.Drawing.Point(373, 48);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(61, 17);
			this.label16.TabIndex = 189;
			this.label16.Text = "Content:";
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label15.Location = new System.Drawing.Point(400, 23);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(31, 17);
			this.label15.TabIndex = 194;
			this.label15.Text = "N/A";
			this.label15.Visible = false;
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label14.Location = new System.Drawing.Point(373, 107);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(81, 17);
			this.label14.TabIndex = 191;
			this.label14.Text = "Font Name:";
			this.lbKitCentent.AutoSize = true;
			this.lbKitCentent.BackColor = System.Drawing.Color.White;
			this.lbKitCentent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbKitCentent.Location = new System.Drawing.Point(436, 48);
			this.lbKitCentent.Name = "lbKitCentent";
			this.lbKitCentent.Size = new System.Drawing.Size(31, 17);
			this.lbKitCentent.TabIndex = 195;
			this.lbKitCentent.Text = "N/A";
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.label12.Location = new System.Drawing.Point(470, 200);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(160, 24);
			this.label12.TabIndex = 184;
			this.label12.Text = "Kitchen Preview";
			this.lbKitFontName.AutoSize = true;
			this.lbKitFontName.BackColor = System.Drawing.Color.White;
			this.lbKitFontName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbKitFontName.Location = new System.Drawing.Point(456, 107);
			this.lbKitFontName.Name = "lbKitFontName";
			this.lbKitFontName.Size = new System.Drawing.Size(31, 17);
			this.lbKitFontName.TabIndex = 196;
			this.lbKitFontName.Text = "N/A";
			this.lbKitFontsize.AutoSize = true;
			this.lbKitFontsize.BackColor = System.Drawing.Color.White;
			this.lbKitFontsize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbKitFontsize.Location = new System.Drawing.Point(445, 147);
			this.lbKitFontsize.Name = "lbKitFontsize";
			this.lbKitFontsize.Size = new System.Drawing.Size(31, 17);
			this.lbKitFontsize.TabIndex = 197;
			this.lbKitFontsize.Text = "N/A";
			this.chKitCenter.Appearance = System.Windows.Forms.Appearance.Button;
			this.chKitCenter.BackColor = System.Drawing.Color.Transparent;
			this.chKitCenter.Enabled = false;
			this.chKitCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chKitCenter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chKitCenter.Location = new System.Drawing.Point(319, 173);
			this.chKitCenter.Name = "chKitCenter";
			this.chKitCenter.Size = new System.Drawing.Size(129, 63);
			this.chKitCenter.TabIndex = 199;
			this.chKitCenter.Text = "Center";
			this.chKitCenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chKitCenter.UseVisualStyleBackColor = false;
			this.chKitCenter.CheckedChanged += new System.EventHandler(chKitCenter_CheckedChanged);
			this.lbKitfontstyle.AutoSize = true;
			this.lbKitfontstyle.BackColor = System.Drawing.Color.White;
			this.lbKitfontstyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbKitfontstyle.Location = new System.Drawing.Point(561, 152);
			this.lbKitfontstyle.Name = "lbKitfontstyle";
			this.lbKitfontstyle.Size = new System.Drawing.Size(31, 17);
			this.lbKitfontstyle.TabIndex = 198;
			this.lbKitfontstyle.Text = "N/A";
			this.btKitOrderType.BackColor = System.Drawing.Color.BurlyWood;
			this.btKitOrderType.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btKitOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.btKitOrderType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btKitOrderType.Location = new System.Drawing.Point(11, 141);
			this.btKitOrderType.Name = "btKitOrderType";
			this.btKitOrderType.Size = new System.Drawing.Size(129, 100);
			this.btKitOrderType.TabIndex = 186;
			this.btKitOrderType.Text = "Order Type";
			this.btKitOrderType.UseVisualStyleBackColor = false;
			this.btKitOrderType.Click += new System.EventHandler(btKitOrderType_Click);
			this.btKitFont.BackColor = System.Drawing.Color.BurlyWood;
			this.btKitFont.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btKitFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.btKitFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btKitFont.Location = new System.Drawing.Point(163, 141);
			this.btKitFont.Name = "btKitFont";
			this.btKitFont.Size = new System.Drawing.Size(129, 100);
			this.btKitFont.TabIndex = 185;
			this.btKitFont.Text = "Change Font";
			this.btKitFont.UseVisualStyleBackColor = false;
			this.btKitFont.Click += new System.EventHandler(btKitFont_Click);
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label8.Location = new System.Drawing.Point(374, 19);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(258, 17);
			this.label8.TabIndex = 188;
			this.label8.Text = "Default Font:[GulimChe] or [Tw Cen MT]";
			this.groupBox4.Controls.Add(this.rdKitEn);
			this.groupBox4.Controls.Add(this.rdKitEnCn);
			this.groupBox4.Controls.Add(this.rdkitCn);
			this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.groupBox4.Location = new System.Drawing.Point(13, 12);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(356, 121);
			this.groupBox4.TabIndex = 187;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Print Language";
			this.rdKitEn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdKitEn.BackColor = System.Drawing.Color.White;
			this.rdKitEn.Checked = true;
			this.rdKitEn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdKitEn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdKitEn.Location = new System.Drawing.Point(6, 25);
			this.rdKitEn.Name = "rdKitEn";
			this.rdKitEn.Size = new System.Drawing.Size(110, 80);
			this.rdKitEn.TabIndex = 168;
			this.rdKitEn.TabStop = true;
			this.rdKitEn.Text = "English";
			this.rdKitEn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdKitEn.UseVisualStyleBackColor = false;
			this.rdKitEn.CheckedChanged += new System.EventHandler(rdKitEn_CheckedChanged);
			this.rdKitEnCn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdKitEnCn.BackColor = System.Drawing.Color.BurlyWood;
			this.rdKitEnCn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdKitEnCn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdKitEnCn.Location = new System.Drawing.Point(240, 25);
			this.rdKitEnCn.Name = "rdKitEnCn";
			this.rdKitEnCn.Size = new System.Drawing.Size(110, 80);
			this.rdKitEnCn.TabIndex = 166;
			this.rdKitEnCn.Text = "双语";
			this.rdKitEnCn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdKitEnCn.UseVisualStyleBackColor = false;
			this.rdKitEnCn.CheckedChanged += new System.EventHandler(rdKitEnCn_CheckedChanged);
			this.rdkitCn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdkitCn.BackColor = System.Drawing.Color.BurlyWood;
			this.rdkitCn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdkitCn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdkitCn.Location = new System.Drawing.Point(122, 24);
			this.rdkitCn.Name = "rdkitCn";
			this.rdkitCn.Size = new System.Drawing.Size(110, 80);
			this.rdkitCn.TabIndex = 165;
			this.rdkitCn.Text = "中文";
			this.rdkitCn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdkitCn.UseVisualStyleBackColor = false;
			this.rdkitCn.CheckedChanged += new System.EventHandler(rdkitCn_CheckedChanged);
			this.groupBox5.Controls.Add(this.chKitVoidtag);
			this.groupBox5.Controls.Add(this.chKitDishPrice);
			this.groupBox5.Controls.Add(this.chKitCustInfo);
			this.groupBox5.Controls.Add(this.chKitTodaysID);
			this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.groupBox5.Location = new System.Drawing.Point(7, 245);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(629, 324);
			this.groupBox5.TabIndex = 200;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Print Control";
			this.chKitVoidtag.Appearance = System.Windows.Forms.Appearance.Button;
			this.chKitVoidtag.BackColor = System.Drawing.Color.Transparent;
			this.chKitVoidtag.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chKitVoidtag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chKitVoidtag.Location = new System.Drawing.Point(355, 53);
			this.chKitVoidtag.Name = "chKitVoidtag";
			this.chKitVoidtag.Size = new System.Drawing.Size(157, 63);
			this.chKitVoidtag.TabIndex = 184;
			this.chKitVoidtag.Text = "Print Void Tag";
			this.chKitVoidtag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chKitVoidtag.UseVisualStyleBackColor = false;
			this.chKitVoidtag.CheckedChanged += new System.EventHandler(chKitVoidtag_CheckedChanged);
			this.chKitDishPrice.Appearance = System.Windows.Forms.Appearance.Button;
			this.chKitDishPrice.BackColor = System.Drawing.Color.Transparent;
			this.chKitDishPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chKitDishPrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chKitDishPrice.Location = new System.Drawing.Point(355, 180);
			this.chKitDishPrice.Name = "chKitDishPrice";
			this.chKitDishPrice.Size = new System.Drawing.Size(157, 63);
			this.chKitDishPrice.TabIndex = 183;
			this.chKitDishPrice.Text = "Print Dish Price";
			this.chKitDishPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chKitDishPrice.UseVisualStyleBackColor = false;
			this.chKitDishPrice.CheckedChanged += new System.EventHandler(chKitDishPrice_CheckedChanged);
			this.chKitCustInfo.Appearance = System.Windows.Forms.Appearance.Button;
			this.chKitCustInfo.BackColor = System.Drawing.Color.Transparent;
			this.chKitCustInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chKitCustInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chKitCustInfo.Location = new System.Drawing.Point(99, 171);
			this.chKitCustInfo.Name = "chKitCustInfo";
			this.chKitCustInfo.Size = new System.Drawing.Size(157, 63);
			this.chKitCustInfo.TabIndex = 182;
			this.chKitCustInfo.Text = "Print customer  Info";
			this.chKitCustInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chKitCustInfo.UseVisualStyleBackColor = false;
			this.chKitCustInfo.CheckedChanged += new System.EventHandler(chKitCustInfo_CheckedChanged);
			this.chKitTodaysID.Appearance = System.Windows.Forms.Appearance.Button;
			this.chKitTodaysID.BackColor = System.Drawing.Color.Transparent;
			this.chKitTodaysID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chKitTodaysID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chKitTodaysID.Location = new System.Drawing.Point(99, 53);
			this.chKitTodaysID.Name = "chKitTodaysID";
			this.chKitTodaysID.Size = new System.Drawing.Size(157, 63);
			this.chKitTodaysID.TabIndex = 175;
			this.chKitTodaysID.Text = "Print TodaysID";
			this.chKitTodaysID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chKitTodaysID.UseVisualStyleBackColor = false;
			this.chKitTodaysID.CheckedChanged += new System.EventHandler(rdKitTodaysID_CheckedChanged);
			this.palKitchen.Controls.Add(this.groupBox4);
			this.palKitchen.Controls.Add(this.groupBox5);
			this.palKitchen.Controls.Add(this.label8);
			this.palKitchen.Controls.Add(this.btKitFont);
			this.palKitchen.Controls.Add(this.btKitOrderType);
			this.palKitchen.Controls.Add(this.lbKitfontstyle);
			this.palKitchen.Controls.Add(this.chKitCenter);
			this.palKitchen.Controls.Add(this.lbKitFontsize);
			this.palKitchen.Controls.Add(this.lbKitFontName);
			this.palKitchen.Controls.Add(this.label12);
			this.palKitchen.Controls.Add(this.lbKitCentent);
			this.palKitchen.Controls.Add(this.label14);
			this.palKitchen.Controls.Add(this.label15);
			this.palKitchen.Controls.Add(this.label16);
			this.palKitchen.Controls.Add(this.label17);
			this.palKitchen.Controls.Add(this.label18);
			this.palKitchen.Controls.Add(this.label19);
			this.palKitchen.Location = new System.Drawing.Point(43, 3);
			this.palKitchen.Name = "palKitchen";
			this.palKitchen.Size = new System.Drawing.Size(652, 579);
			this.palKitchen.TabIndex = 187;
			this.palCheck.Controls.Add(this.groupBox8);
			this.palCheck.Controls.Add(this.groupBox6);
			this.palCheck.Controls.Add(this.groupBox7);
			this.palCheck.Controls.Add(this.label9);
			this.palCheck.Controls.Add(this.btCheckFont);
			this.palCheck.Controls.Add(this.btCheckOrderType);
			this.palCheck.Controls.Add(this.lbCheckFontStyle);
			this.palCheck.Controls.Add(this.btCheckCenter);
			this.palCheck.Controls.Add(this.lbCheckFontsize);
			this.palCheck.Controls.Add(this.lbCheckFontName);
			this.palCheck.Controls.Add(this.label20);
			this.palCheck.Controls.Add(this.lbCheckCentent);
			this.palCheck.Controls.Add(this.label22);
			this.palCheck.Controls.Add(this.label23);
			this.palCheck.Controls.Add(this.label24);
			this.palCheck.Controls.Add(this.label25);
			this.palCheck.Controls.Add(this.label26);
			this.palCheck.Controls.Add(this.label27);
			this.palCheck.Location = new System.Drawing.Point(12, 55);
			this.palCheck.Name = "palCheck";
			this.palCheck.Size = new System.Drawing.Size(652, 579);
			this.palCheck.TabIndex = 188;
			this.groupBox8.Controls.Add(this.rdCreditReceipt);
			this.groupBox8.Controls.Add(this.rdCashCh);
			this.groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.groupBox8.Location = new System.Drawing.Point(19, 431);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(617, 126);
			this.groupBox8.TabIndex = 218;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Check Type";
			this.rdCreditReceipt.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdCreditReceipt.BackColor = System.Drawing.Color.BurlyWood;
			this.rdCreditReceipt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdCreditReceipt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdCreditReceipt.Location = new System.Drawing.Point(340, 25);
			this.rdCreditReceipt.Name = "rdCreditReceipt";
			this.rdCreditReceipt.Size = new System.Drawing.Size(159, 80);
			this.rdCreditReceipt.TabIndex = 171;
			this.rdCreditReceipt.Text = "Credit Receipt";
			this.rdCreditReceipt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdCreditReceipt.UseVisualStyleBackColor = false;
			this.rdCreditReceipt.CheckedChanged += new System.EventHandler(rdCreditReceipt_CheckedChanged);
			this.rdCashCh.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdCashCh.BackColor = System.Drawing.Color.White;
			this.rdCashCh.Checked = true;
			this.rdCashCh.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdCashCh.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdCashCh.Location = new System.Drawing.Point(129, 25);
			this.rdCashCh.Name = "rdCashCh";
			this.rdCashCh.Size = new System.Drawing.Size(158, 80);
			this.rdCashCh.TabIndex = 170;
			this.rdCashCh.TabStop = true;
			this.rdCashCh.Text = "Cash Check";
			this.rdCashCh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdCashCh.UseVisualStyleBackColor = false;
			this.rdCashCh.CheckedChanged += new System.EventHandler(rdCashCh_CheckedChanged);
			this.groupBox6.Controls.Add(this.chPrinttip);
			this.groupBox6.Controls.Add(this.chRestOnfoCheck);
			this.groupBox6.Controls.Add(this.chDodaysIDCheck);
			this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.groupBox6.Location = new System.Drawing.Point(9, 249);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(629, 176);
			this.groupBox6.TabIndex = 217;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Print Control";
			this.chPrinttip.Appearance = System.Windows.Forms.Appearance.Button;
			this.chPrinttip.BackColor = System.Drawing.Color.Transparent;
			this.chPrinttip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chPrinttip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chPrinttip.Location = new System.Drawing.Point(439, 68);
			this.chPrinttip.Name = "chPrinttip";
			this.chPrinttip.Size = new System.Drawing.Size(157, 63);
			this.chPrinttip.TabIndex = 183;
			this.chPrinttip.Text = "Print Tips";
			this.chPrinttip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chPrinttip.UseVisualStyleBackColor = false;
			this.chPrinttip.CheckedChanged += new System.EventHandler(chPrinttip_CheckedChanged);
			this.chRestOnfoCheck.Appearance = System.Windows.Forms.Appearance.Button;
			this.chRestOnfoCheck.BackColor = System.Drawing.Color.Transparent;
			this.chRestOnfoCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chRestOnfoCheck.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chRestOnfoCheck.Location = new System.Drawing.Point(232, 68);
			this.chRestOnfoCheck.Name = "chRestOnfoCheck";
			this.chRestOnfoCheck.Size = new System.Drawing.Size(157, 63);
			this.chRestOnfoCheck.TabIndex = 182;
			this.chRestOnfoCheck.Text = "Print Rest Info";
			this.chRestOnfoCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chRestOnfoCheck.UseVisualStyleBackColor = false;
			this.chRestOnfoCheck.CheckedChanged += new System.EventHandler(chRestOnfoCheck_CheckedChanged);
			this.chDodaysIDCheck.Appearance = System.Windows.Forms.Appearance.Button;
			this.chDodaysIDCheck.BackColor = System.Drawing.Color.Transparent;
			this.chDodaysIDCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.chDodaysIDCheck.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chDodaysIDCheck.Location = new System.Drawing.Point(29, 68);
			this.chDodaysIDCheck.Name = "chDodaysIDCheck";
			this.chDodaysIDCheck.Size = new System.Drawing.Size(157, 63);
			this.chDodaysIDCheck.TabIndex = 175;
			this.chDodaysIDCheck.Text = "Print TodaysID";
			this.chDodaysIDCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chDodaysIDCheck.UseVisualStyleBackColor = false;
			this.chDodaysIDCheck.CheckedChanged += new System.EventHandler(chDodaysIDCheck_CheckedChanged);
			this.groupBox7.Controls.Add(this.rdCheckEn);
			this.groupBox7.Controls.Add(this.rdCheckEnCn);
			this.groupBox7.Controls.Add(this.rdCheckCn);
			this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.groupBox7.Location = new System.Drawing.Point(13, 12);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(356, 121);
			this.groupBox7.TabIndex = 204;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Print Language";
			this.rdCheckEn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdCheckEn.BackColor = System.Drawing.Color.White;
			this.rdCheckEn.Checked = true;
			this.rdCheckEn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdCheckEn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdCheckEn.Location = new System.Drawing.Point(6, 25);
			this.rdCheckEn.Name = "rdCheckEn";
			this.rdCheckEn.Size = new System.Drawing.Size(110, 80);
			this.rdCheckEn.TabIndex = 168;
			this.rdCheckEn.TabStop = true;
			this.rdCheckEn.Text = "English";
			this.rdCheckEn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdCheckEn.UseVisualStyleBackColor = false;
			this.rdCheckEn.CheckedChanged += new System.EventHandler(rdCheckEn_CheckedChanged);
			this.rdCheckEnCn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdCheckEnCn.BackColor = System.Drawing.Color.BurlyWood;
			this.rdCheckEnCn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdCheckEnCn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdCheckEnCn.Location = new System.Drawing.Point(240, 25);
			this.rdCheckEnCn.Name = "rdCheckEnCn";
			this.rdCheckEnCn.Size = new System.Drawing.Size(110, 80);
			this.rdCheckEnCn.TabIndex = 166;
			this.rdCheckEnCn.Text = "双语";
			this.rdCheckEnCn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdCheckEnCn.UseVisualStyleBackColor = false;
			this.rdCheckEnCn.CheckedChanged += new System.EventHandler(rdCheckEnCn_CheckedChanged);
			this.rdCheckCn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdCheckCn.BackColor = System.Drawing.Color.BurlyWood;
			this.rdCheckCn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.rdCheckCn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdCheckCn.Location = new System.Drawing.Point(122, 24);
			this.rdCheckCn.Name = "rdCheckCn";
			this.rdCheckCn.Size = new System.Drawing.Size(110, 80);
			this.rdCheckCn.TabIndex = 165;
			this.rdCheckCn.Text = "中文";
			this.rdCheckCn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdCheckCn.UseVisualStyleBackColor = false;
			this.rdCheckCn.CheckedChanged += new System.EventHandler(rdCheckCn_CheckedChanged);
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label9.Location = new System.Drawing.Point(376, 23);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(258, 17);
			this.label9.TabIndex = 205;
			this.label9.Text = "Default Font:[GulimChe] or [Tw Cen MT]";
			this.btCheckFont.BackColor = System.Drawing.Color.BurlyWood;
			this.btCheckFont.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btCheckFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.btCheckFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btCheckFont.Location = new System.Drawing.Point(165, 145);
			this.btCheckFont.Name = "btCheckFont";
			this.btCheckFont.Size = new System.Drawing.Size(129, 100);
			this.btCheckFont.TabIndex = 202;
			this.btCheckFont.Text = "Change Font";
			this.btCheckFont.UseVisualStyleBackColor = false;
			this.btCheckFont.Click += new System.EventHandler(btCheckFont_Click);
			this.btCheckOrderType.BackColor = System.Drawing.Color.BurlyWood;
			this.btCheckOrderType.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btCheckOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.btCheckOrderType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btCheckOrderType.Location = new System.Drawing.Point(13, 145);
			this.btCheckOrderType.Name = "btCheckOrderType";
			this.btCheckOrderType.Size = new System.Drawing.Size(129, 100);
			this.btCheckOrderType.TabIndex = 203;
			this.btCheckOrderType.Text = "Order Type";
			this.btCheckOrderType.UseVisualStyleBackColor = false;
			this.btCheckOrderType.Click += new System.EventHandler(btCheckOrderType_Click);
			this.lbCheckFontStyle.AutoSize = true;
			this.lbCheckFontStyle.BackColor = System.Drawing.Color.White;
			this.lbCheckFontStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbCheckFontStyle.Location = new System.Drawing.Point(563, 156);
			this.lbCheckFontStyle.Name = "lbCheckFontStyle";
			this.lbCheckFontStyle.Size = new System.Drawing.Size(31, 17);
			this.lbCheckFontStyle.TabIndex = 215;
			this.lbCheckFontStyle.Text = "N/A";
			this.btCheckCenter.Appearance = System.Windows.Forms.Appearance.Button;
			this.btCheckCenter.BackColor = System.Drawing.Color.Transparent;
			this.btCheckCenter.Enabled = false;
			this.btCheckCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
			this.btCheckCenter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btCheckCenter.Location = new System.Drawing.Point(321, 177);
			this.btCheckCenter.Name = "btCheckCenter";
			this.btCheckCenter.Size = new System.Drawing.Size(129, 63);
			this.btCheckCenter.TabIndex = 216;
			this.btCheckCenter.Text = "Center";
			this.btCheckCenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btCheckCenter.UseVisualStyleBackColor = false;
			this.btCheckCenter.CheckedChanged += new System.EventHandler(btCheckCenter_CheckedChanged);
			this.lbCheckFontsize.AutoSize = true;
			this.lbCheckFontsize.BackColor = System.Drawing.Color.White;
			this.lbCheckFontsize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbCheckFontsize.Location = new System.Drawing.Point(447, 151);
			this.lbCheckFontsize.Name = "lbCheckFontsize";
			this.lbCheckFontsize.Size = new System.Drawing.Size(31, 17);
			this.lbCheckFontsize.TabIndex = 214;
			this.lbCheckFontsize.Text = "N/A";
			this.lbCheckFontName.AutoSize = true;
			this.lbCheckFontName.BackColor = System.Drawing.Color.White;
			this.lbCheckFontName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbCheckFontName.Location = new System.Drawing.Point(458, 111);
			this.lbCheckFontName.Name = "lbCheckFontName";
			this.lbCheckFontName.Size = new System.Drawing.Size(31, 17);
			this.lbCheckFontName.TabIndex = 213;
			this.lbCheckFontName.Text = "N/A";
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
			this.label20.Location = new System.Drawing.Point(472, 204);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(149, 24);
			this.label20.TabIndex = 201;
			this.label20.Text = "Check Preview";
			this.lbCheckCentent.AutoSize = true;
			this.lbCheckCentent.BackColor = System.Drawing.Color.White;
			this.lbCheckCentent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.lbCheckCentent.Location = new System.Drawing.Point(438, 52);
			this.lbCheckCentent.Name = "lbCheckCentent";
			this.lbCheckCentent.Size = new System.Drawing.Size(31, 17);
			this.lbCheckCentent.TabIndex = 212;
			this.lbCheckCentent.Text = "N/A";
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label22.Location = new System.Drawing.Point(375, 111);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(81, 17);
			this.label22.TabIndex = 208;
			this.label22.Text = "Font Name:";
			this.label23.AutoSize = true;
			this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label23.Location = new System.Drawing.Point(402, 27);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(31, 17);
			this.label23.TabIndex = 211;
			this.label23.Text = "N/A";
			this.label23.Visible = false;
			this.label24.AutoSize = true;
			this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label24.Location = new System.Drawing.Point(375, 52);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(61, 17);
			this.label24.TabIndex = 206;
			this.label24.Text = "Content:";
			this.label25.AutoSize = true;
			this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label25.Location = new System.Drawing.Point(485, 156);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(75, 17);
			this.label25.TabIndex = 210;
			this.label25.Text = "Font Style:";
			this.label26.AutoSize = true;
			this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label26.Location = new System.Drawing.Point(375, 27);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(25, 17);
			this.label26.TabIndex = 207;
			this.label26.Text = "ID:";
			this.label26.Visible = false;
			this.label27.AutoSize = true;
			this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.label27.Location = new System.Drawing.Point(374, 151);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(71, 17);
			this.label27.TabIndex = 209;
			this.label27.Text = "Font Size:";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(1016, 741);
			base.ControlBox = false;
			base.Controls.Add(this.palKitchen);
			base.Controls.Add(this.palPackage);
			base.Controls.Add(this.palCheck);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.btSave);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.btClose);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Name = "frmPackagePrintSet";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			base.Load += new System.EventHandler(frmPackagePrintSet_Load);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.palPackage.ResumeLayout(false);
			this.palPackage.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.palKitchen.ResumeLayout(false);
			this.palKitchen.PerformLayout();
			this.palCheck.ResumeLayout(false);
			this.palCheck.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
