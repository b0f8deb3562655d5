using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlLegendFNT : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstFonts;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstChars;
		private System.Windows.Forms.TextBox edtNumber;
		private System.Windows.Forms.GroupBox grpStyles;
		private System.Windows.Forms.CheckBox chkStrikeout;
		private System.Windows.Forms.CheckBox chkUnderline;
		private System.Windows.Forms.CheckBox chkItalic;
		private System.Windows.Forms.CheckBox chkBold;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label edtExample;
		
		private DRAROVEL_HelpEvent fonOnHelp;
		private DRAROVEL_SymbolFont symbol;

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lstFonts = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstChars = new System.Windows.Forms.ListBox();
			this.edtNumber = new System.Windows.Forms.TextBox();
			this.grpStyles = new System.Windows.Forms.GroupBox();
			this.chkStrikeout = new System.Windows.Forms.CheckBox();
			this.chkUnderline = new System.Windows.Forms.CheckBox();
			this.chkItalic = new System.Windows.Forms.CheckBox();
			this.chkBold = new System.Windows.Forms.CheckBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.edtExample = new System.Windows.Forms.Label();
			this.btnHelp = new System.Windows.Forms.Button();
			this.grpStyles.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Fonts";
			// 
			// lstFonts
			// 
			this.lstFonts.IntegralHeight = false;
			this.lstFonts.Location = new System.Drawing.Point(8, 24);
			this.lstFonts.Name = "lstFonts";
			this.lstFonts.Size = new System.Drawing.Size(121, 105);
			this.lstFonts.Sorted = true;
			this.lstFonts.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(136, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Characters";
			// 
			// lstChars
			// 
			this.lstChars.IntegralHeight = false;
			this.lstChars.Location = new System.Drawing.Point(136, 24);
			this.lstChars.Name = "lstChars";
			this.lstChars.Size = new System.Drawing.Size(57, 81);
			this.lstChars.TabIndex = 3;
			// 
			// edtNumber
			// 
			this.edtNumber.Location = new System.Drawing.Point(136, 108);
			this.edtNumber.Name = "edtNumber";
			this.edtNumber.Size = new System.Drawing.Size(57, 20);
			this.edtNumber.TabIndex = 4;
			this.edtNumber.Text = "";
			// 
			// grpStyles
			// 
			this.grpStyles.Controls.Add(this.chkStrikeout);
			this.grpStyles.Controls.Add(this.chkUnderline);
			this.grpStyles.Controls.Add(this.chkItalic);
			this.grpStyles.Controls.Add(this.chkBold);
			this.grpStyles.Location = new System.Drawing.Point(8, 136);
			this.grpStyles.Name = "grpStyles";
			this.grpStyles.Size = new System.Drawing.Size(185, 113);
			this.grpStyles.TabIndex = 5;
			this.grpStyles.TabStop = false;
			this.grpStyles.Text = "Styles";
			// 
			// chkStrikeout
			// 
			this.chkStrikeout.Location = new System.Drawing.Point(8, 64);
			this.chkStrikeout.Name = "chkStrikeout";
			this.chkStrikeout.Size = new System.Drawing.Size(97, 17);
			this.chkStrikeout.TabIndex = 3;
			this.chkStrikeout.Text = "Strikeout";
			// 
			// chkUnderline
			// 
			this.chkUnderline.Location = new System.Drawing.Point(8, 40);
			this.chkUnderline.Name = "chkUnderline";
			this.chkUnderline.Size = new System.Drawing.Size(97, 17);
			this.chkUnderline.TabIndex = 2;
			this.chkUnderline.Text = "Underline";
			// 
			// chkItalic
			// 
			this.chkItalic.Location = new System.Drawing.Point(8, 16);
			this.chkItalic.Name = "chkItalic";
			this.chkItalic.Size = new System.Drawing.Size(97, 17);
			this.chkItalic.TabIndex = 1;
			this.chkItalic.Text = "Italic";
			// 
			// chkBold
			// 
			this.chkBold.Location = new System.Drawing.Point(8, 88);
			this.chkBold.Name = "chkBold";
			this.chkBold.Size = new System.Drawing.Size(97, 17);
			this.chkBold.TabIndex = 0;
			this.chkBold.Text = "Bold";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(216, 24);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 25);
			this.btnOk.TabIndex = 6;
			this.btnOk.Text = "Button1";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(216, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Button2";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.edtExample);
			this.panel1.Location = new System.Drawing.Point(200, 144);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(89, 105);
			this.panel1.TabIndex = 9;
			// 
			// edtExample
			// 
			this.edtExample.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edtExample.Location = new System.Drawing.Point(0, 0);
			this.edtExample.Name = "edtExample";
			this.edtExample.Size = new System.Drawing.Size(89, 105);
			this.edtExample.TabIndex = 0;
			this.edtExample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(216, 88);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 25);
			this.btnHelp.TabIndex = 8;
			this.btnHelp.Text = "Button1";
			// 
			// DRAROVEL_ControlLegendFNT
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(298, 261);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.grpStyles);
			this.Controls.Add(this.edtNumber);
			this.Controls.Add(this.lstChars);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstFonts);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(583, 187);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DRAROVEL_ControlLegendFNT";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DRAROVEL_ControlLegendFNT";
			this.grpStyles.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void handleFormKey(object sender, KeyEventArgs e)
		{
			if ( (int)e.KeyCode == (int)Keys.Escape) 
				DialogResult = DialogResult.Cancel;

			if ( (int)e.KeyCode == (int)Keys.Enter) 
				DialogResult = DialogResult.OK;

			if ( (int)e.KeyCode == (int)Keys.F1) 
				handleHelp(sender, e);
		}

		private void handleKeyPress(object sender, KeyPressEventArgs e)
		{
			char c = e.KeyChar;

			if (!((c == 8) || ((c >= '0') && (c <= '9')))) {
				e.Handled = true;
			}
		}
		
		private void handleCharEdit(object sender, EventArgs e)
		{
			int i = 0;
			try {
				i = LorlaRel.RTL.__Global.StrToInt(edtNumber.Text);
			}
			catch (Exception) {
				i = -1;
			}
			if ((i < 0) || (i > 255)) {
				edtNumber.ForeColor = Color.Red;
				return;
			}
			if ( LorlaRel.RTL.__Global.StrToInt(edtNumber.Text) - 32 >= 0)
				lstChars.SelectedIndex = LorlaRel.RTL.__Global.StrToInt(edtNumber.Text) - 32;

			showExample(lstChars.SelectedItem as string);

			edtNumber.ForeColor = SystemColors.WindowText;
		}

		private void handleHelp(System.Object sender, System.EventArgs e) 
		{
			if (fonOnHelp != null)
				fonOnHelp(sender, new DRAROVEL_HelpEventArgs(Name));
		}

		protected void actStyleExecute(object sender, System.EventArgs e)
		{
			if (lstFonts.SelectedIndex < 0) {
				return;
			}
			T_FontDescription fnt = lstFonts.Items[lstFonts.SelectedIndex] as T_FontDescription;
			System.Drawing.FontStyle nStyle = fnt.GetMinStyle();
			if (nStyle == System.Drawing.FontStyle.Bold) 
				chkBold.Checked = true;

			if (nStyle == System.Drawing.FontStyle.Italic) 
				chkItalic.Checked = true;

			if (chkBold.Checked && !fnt.Bold)
				chkBold.Checked = false;

			if (chkItalic.Checked && !fnt.Italic)
				chkItalic.Checked = false;

			if (chkUnderline.Checked && !fnt.Underline)
				chkUnderline.Checked = false;

			if (chkStrikeout.Checked && !fnt.Strikeout)
				chkStrikeout.Checked = false;

			nStyle = ConstructFontStyle();
			if (panel1.Font.Style != nStyle)
				panel1.Font = new System.Drawing.Font(panel1.Font.Name, panel1.Font.Size, nStyle);

		}

		protected void actListUpdate(object sender, System.EventArgs e)
		{
			btnOk.Enabled = lstChars.SelectedIndex >= 0;
		}

		protected void lstFonts_Click(object sender, System.EventArgs e)
		{
			if (lstFonts.SelectedIndex<0) {
				return;
			}

			T_FontDescription fnt = lstFonts.Items[lstFonts.SelectedIndex] as T_FontDescription;
			lstChars.Font = new System.Drawing.Font(fnt.FontFamily, 14, fnt.GetMinStyle());

			System.Drawing.FontStyle nStyle = fnt.GetMinStyle();

			chkBold.CheckedChanged -= actStyleExecute;
			chkItalic.CheckedChanged -= actStyleExecute;
			chkUnderline.CheckedChanged -= actStyleExecute;
			chkStrikeout.CheckedChanged -= actStyleExecute;
			try {
				chkBold.Checked = (chkBold.Checked && fnt.Bold);

				if ( nStyle == FontStyle.Bold )
					chkBold.Checked = true;

				chkItalic.Checked = (chkItalic.Checked && fnt.Italic);

				if (nStyle == FontStyle.Italic)
					chkItalic.Checked = true;

				chkUnderline.Checked = (chkUnderline.Checked && fnt.Underline);
				chkStrikeout.Checked = (chkStrikeout.Checked && fnt.Strikeout);

				panel1.Font = new System.Drawing.Font(fnt.FontFamily, 48, ConstructFNTFontStyle());
				actStyleExecute(this, new System.EventArgs());
		    }
		    finally {
				chkBold.CheckedChanged += actStyleExecute;
				chkItalic.CheckedChanged += actStyleExecute;
				chkUnderline.CheckedChanged += actStyleExecute;
				chkStrikeout.CheckedChanged += actStyleExecute;
			}
		}

		protected void lstChars_Click(object sender, System.EventArgs e)
		{
			actListUpdate(this, new System.EventArgs());
			edtNumber.Text = LorlaRel.RTL.__Global.IntToStr(lstChars.SelectedIndex + 32);
			showExample(lstChars.SelectedItem as string);
		}

		protected override void Dispose(bool Disposing)
		{
			if (Disposing) {
				if(components != null) {
					// clean up our components
					components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}		

		private void SetupComponent()
		{
   			// INTERNATIONALIZATION
            Font = new Font(
                                Font.Name,
                                Font.Size,
                                Font.Style,
                                Font.Unit,
                                __Global.GisLocalizedCharset(),
                                Font.GdiVerticalFont
                            );
			
			Text = __Global._rsrc( ref __Global.GIS_RS_LEGEND_DLGFONT);

			btnOk.Text = __Global._rsrc(ref __Global.GIS_RS_BTN_OK);
			btnCancel.Text = __Global._rsrc(ref __Global.GIS_RS_BTN_CANCEL);
			btnHelp.Text = __Global._rsrc( ref __Global.GIS_RS_BTN_HELP );
			
			label1.Text = __Global._rsrc( ref __Global.GIS_RS_LEGEND_DLGFONT_LBLFONTS ); 
			label2.Text = __Global._rsrc( ref __Global.GIS_RS_LEGEND_DLGFONT_LBLCHARS ); 
			grpStyles.Text = __Global._rsrc( ref __Global.GIS_RS_LEGEND_DLGFONT_GRPSTYLES );
			
			chkBold.Text = __Global._rsrc( ref __Global.GIS_RS_LEGEND_DLGFONT_CHKBOLD ); 	
			chkItalic.Text = __Global._rsrc( ref __Global.GIS_RS_LEGEND_DLGFONT_CHKITALIC ); 
			chkUnderline.Text = __Global._rsrc( ref __Global.GIS_RS_LEGEND_DLGFONT_CHKUNDELINE ); 	
			chkStrikeout.Text = __Global._rsrc( ref __Global.GIS_RS_LEGEND_DLGFONT_STRIKEOUT ); 	
	
			lstFonts.Items.Clear();
			System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
			for (int i=0; i<( fonts.Families.Length); i++)
				lstFonts.Items.Add(new T_FontDescription(fonts.Families[i])); // fonts
			
			for (int i=32; i<=255; i++)
				lstChars.Items.Add(new string(GetCharFromByte((byte)i),1));							// chars
			
			lstFonts.SelectedIndexChanged += new EventHandler(lstFonts_Click);
			lstChars.SelectedIndexChanged += new EventHandler(lstChars_Click);
		}
		
		private void showExample(string _a) 
		{
			edtExample.Text = _a;
			if (_a == "&")
				edtExample.Text = edtExample.Text + _a;
		}

		private char GetCharFromByte(byte _chr)
		{
			System.Text.Encoding srcencoding = System.Text.Encoding.Default;
			System.Text.Encoding dstencoding = System.Text.Encoding.UTF8;
			byte[] onebyte = new byte[1] { _chr };
			byte[] resultbytes = System.Text.Encoding.Convert(srcencoding, dstencoding, onebyte);
			char[] decoded = new char[dstencoding.GetCharCount(resultbytes, 0, resultbytes.Length)];
			dstencoding.GetChars(resultbytes, 0, resultbytes.Length, decoded, 0);
			return decoded[0];
		}

		private byte GetByteFromChar(char _chr)
		{
			System.Text.Encoding srcencoding = System.Text.Encoding.Default;
			System.Text.Encoding dstencoding = System.Text.Encoding.UTF8;
			char[] onebyte = new char[1] { _chr };
			byte[] decoded = new byte[dstencoding.GetByteCount(onebyte, 0, onebyte.Length)];
			dstencoding.GetBytes(onebyte, 0, onebyte.Length, decoded, 0);
			byte[] resultbytes = System.Text.Encoding.Convert(dstencoding, srcencoding, decoded);
			return resultbytes[0];
		}

		public DialogResult Execute(DRAROVEL_SymbolFont _symbol, DRAROVEL_HelpEvent _onhelp)
		{
			fonOnHelp = _onhelp;
			btnHelp.Visible = (fonOnHelp != null);
			symbol = _symbol;
			if (Symbol!=null) {
				lstFonts.SelectedIndex = -1;
				for (int i=0; i<lstFonts.Items.Count; i++) {
					if (LorlaRel.RTL.__Global.CompareText(lstFonts.Items[i].ToString(), Symbol.Font.Name) == 0) {
						lstFonts.SelectedIndex = i;
						break;
					}
				}
				lstChars.SelectedIndex = (int)GetByteFromChar(Symbol.Char) - 32;
				chkBold.Checked = Symbol.Font.Bold;
				chkItalic.Checked = Symbol.Font.Italic;
				chkUnderline.Checked = Symbol.Font.Underline;
				chkStrikeout.Checked = Symbol.Font.Strikeout;
			}
			if (lstFonts.SelectedIndex<0) {
				lstFonts.SelectedIndex = 0;
			}
			lstFonts_Click(this, new System.EventArgs());
			actStyleExecute(this, new System.EventArgs());
			actListUpdate(this, new System.EventArgs());

			DialogResult res = ShowDialog();
			if (res == DialogResult.OK) {
				string fname = __Global.ConstructParamFontStyle(panel1.Font.Style);
				if (fname != "")
					fname = panel1.Font.Name + "-" + LorlaRel.RTL.__Global.IntToStr(lstChars.SelectedIndex + 32) + ":" + fname;
				else
					fname = panel1.Font.Name + "-" + LorlaRel.RTL.__Global.IntToStr(lstChars.SelectedIndex + 32);
				
				symbol = __Global.SymbolList().Prepare(fname) as DRAROVEL_SymbolFont;
			}
			return res;
		}

		public DRAROVEL_SymbolFont Symbol
		{
			get {
				 return symbol;
			}
		}

		private FontStyle ConstructFontStyle()
		{
			FontStyle res = FontStyle.Regular;
			if (chkBold.Checked)
				res = res | FontStyle.Bold;
			if (chkItalic.Checked)
				res = res | FontStyle.Italic;
			if (chkUnderline.Checked)
				res = res | FontStyle.Underline;
			if (chkStrikeout.Checked)
				res = res | FontStyle.Strikeout;
			return res;
		}

		private FontStyle ConstructMinFontStyle(T_FontDescription _fnt)
		{
			FontStyle res = _fnt.GetMinStyle();
			if (_fnt.Bold)    res = res | FontStyle.Bold;
			if (_fnt.Italic)    res = res | FontStyle.Italic;
			if (_fnt.Underline)    res = res | FontStyle.Underline;
			if (_fnt.Strikeout)    res = res | FontStyle.Strikeout;
			return res;
		}

		private FontStyle  ConstructFNTFontStyle()
		{
			FontStyle res = FontStyle.Regular;
			if (chkBold.Checked)        res = res | FontStyle.Bold;
			if (chkItalic.Checked)      res =  res | FontStyle.Italic;
			if (chkUnderline.Checked)   res =  res | FontStyle.Underline;
			if (chkStrikeout.Checked)   res =  res | FontStyle.Strikeout;
			return res;
		}
	}
}
