/*
 * Runs a modal dialog that lets the user choose a symbol and shows a preview of it. Execute
 * prepares the named symbol through the global symbol list, stores it in vSymbol and shows the
 * form. The font button, the file button and the transparency checkbox replace vSymbol and then
 * call LegendRepaint, which rebuilds a one-shape layer in an embedded viewer that draws the symbol
 * as a line or as a marker. Reset only clears the symbol, so the "none" label shows instead.
 * setSymbol keeps the viewer, the label and the checkbox in step with vSymbol, and the caller
 * reads the result from Symbol after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using LorlaRel.NDK;
using LorlaRel.RTL;

#pragma warning disable 0067

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   <para>
	///     Control that allows to select LorlaRel Symbol.
	///   </para>
	/// </summary>
	/// <example>
	/// <code>
	///			DRAROVEL_ControlLegend legend;
	///			legend = DRAROVEL_ControlLegend.FromCustom( viewer, new DRAROVEL_ControlLegend());
	///
	///			legend.OnDialogSymbol += delegate( object sender, DRAROVEL_DialogSYMEventArgs e )
	///				{
	///					var dialog = new DRAROVEL_ControlLegendSYM();
	///					e.ResultCode = (int)dialog.Execute(e.Path, helpEvent);
	///					e.ResultPath = dialog.Symbol.Name;
	///				};
	/// </code>
	/// </example>
    internal class DRAROVEL_ControlLegendSYM : Form
    {
		/// <summary>
		/// Stays null; Dispose disposes it only when it is set.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// btnFont, btnFile and btnReset get no text in InitializeComponent; doFormLoad fills it
		/// from localized resources.
		/// </summary>
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.Button btnFile;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Panel pnlPreview;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.OpenFileDialog dlgFile;
		private System.Windows.Forms.CheckBox chkTransparent;
		private System.Windows.Forms.Label lblLegendNone;
		/// <summary>
		/// Preview viewer, created in initComponents rather than InitializeComponent, and docked
		/// into pnlPreview together with lblLegendNone.
		/// </summary>
		private LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd viewer;
		/// <summary>
		///   OnHelp callback.
		/// </summary>
		protected DRAROVEL_HelpEvent pOnHelp;
		/// <summary>
		/// Holds the single point shape that createWave builds at the origin during construction.
		/// </summary>
		private DRAROVEL_Shape vWave;
		/// <summary>
		/// Current selection, which may be null. It is replaced by setSymbol, SymbolLoad and the
		/// font dialog, and returned by Symbol.
		/// </summary>
		private DRAROVEL_SymbolAbstract vSymbol;
#region controls
		/// <summary>
		/// Builds the fixed layout. btnOK and btnCancel carry DialogResult values, so clicking
		/// either one closes the modal form with that result and needs no click handler.
		/// </summary>
		private void InitializeComponent()
		{
			    btnFont = new System.Windows.Forms.Button();
			    btnFile = new System.Windows.Forms.Button();
			    btnOK = new System.Windows.Forms.Button();
			    btnCancel = new System.Windows.Forms.Button();
			    btnReset = new System.Windows.Forms.Button();
			    pnlPreview = new System.Windows.Forms.Panel();
			    btnHelp = new System.Windows.Forms.Button();
			    dlgFile = new System.Windows.Forms.OpenFileDialog();
			    chkTransparent = new System.Windows.Forms.CheckBox();
			    SuspendLayout();
			    // 
			    // btnFont
			    // 
			    btnFont.Location = new System.Drawing.Point(8, 192);
			    btnFont.Name = "btnFont";
			    btnFont.Size = new System.Drawing.Size(73, 21);
			    btnFont.TabIndex = 1;
			    // 
			    // btnFile
			    // 
			    btnFile.Location = new System.Drawing.Point(88, 192);
			    btnFile.Name = "btnFile";
			    btnFile.Size = new System.Drawing.Size(73, 21);
			    btnFile.TabIndex = 2;
			    // 
			    // btnOK
			    // 
			    btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			    btnOK.Location = new System.Drawing.Point(168, 8);
			    btnOK.Name = "btnOK";
			    btnOK.Size = new System.Drawing.Size(75, 25);
			    btnOK.TabIndex = 3;
			    btnOK.Text = "&OK";
			    // 
			    // btnCancel
			    // 
			    btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			    btnCancel.Location = new System.Drawing.Point(168, 40);
			    btnCancel.Name = "btnCancel";
			    btnCancel.Size = new System.Drawing.Size(75, 25);
			    btnCancel.TabIndex = 4;
			    btnCancel.Text = "&Cancel";
			    // 
			    // btnReset
			    // 
			    btnReset.Location = new System.Drawing.Point(168, 192);
			    btnReset.Name = "btnReset";
			    btnReset.Size = new System.Drawing.Size(73, 21);
			    btnReset.TabIndex = 6;
			    // 
			    // pnlPreview
			    // 
			    pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			    pnlPreview.DockPadding.All = 1;
			    pnlPreview.Location = new System.Drawing.Point(8, 8);
			    pnlPreview.Name = "pnlPreview";
			    pnlPreview.Size = new System.Drawing.Size(153, 153);
			    pnlPreview.TabIndex = 7;
			    // 
			    // btnHelp
			    // 
			    btnHelp.Location = new System.Drawing.Point(168, 72);
			    btnHelp.Name = "btnEdit";
			    btnHelp.Size = new System.Drawing.Size(75, 25);
			    btnHelp.TabIndex = 5;
			    // 
			    // chkTransparent
			    // 
			    chkTransparent.Location = new System.Drawing.Point(8, 168);
			    chkTransparent.Name = "chkTransparent";
			    chkTransparent.Size = new System.Drawing.Size(153, 17);
			    chkTransparent.TabIndex = 8;
			    chkTransparent.Text = "Include transparency";
			    // 
			    // DRAROVEL_ControlLegendSYM
			    // 
			    AcceptButton = btnOK;
			    AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			    ClientSize = new System.Drawing.Size(249, 224);
			    Controls.Add(chkTransparent);
			    Controls.Add(btnHelp);
			    Controls.Add(pnlPreview);
			    Controls.Add(btnReset);
			    Controls.Add(btnCancel);
			    Controls.Add(btnOK);
			    Controls.Add(btnFile);
			    Controls.Add(btnFont);
			    FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			    KeyPreview = true;
			    Location = new System.Drawing.Point(318, 374);
			    MaximizeBox = false;
			    MinimizeBox = false;
			    Name = "DRAROVEL_ControlLegendSYM";
			    ShowInTaskbar = false;
			    StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			    Text = "Legend - Symbol";
			    ResumeLayout(false);
		}
#endregion
#region events
		private void doFormLoad(	object                          sender,
									EventArgs                       e
								  )
		{
			// Rebuilds the form font with the same face, size and style but with the localized
			// character set, so the resource strings set below display correctly.
			Font   = new System.Drawing.Font(Font.Name, Font.Size, Font.Style, Font.Unit,
					 __Global.GisLocalizedCharset(), Font.GdiVerticalFont);
			this.Text                = __Global._rsrc(ref __Global.GIS_RS_LEGEND_DLGSYMBOL );

			btnOK.Text               = __Global._rsrc(ref __Global.GIS_RS_BTN_OK);
			btnCancel.Text           = __Global._rsrc(ref __Global.GIS_RS_BTN_CANCEL);
			btnHelp.Text             = __Global._rsrc(ref __Global.GIS_RS_BTN_HELP);
			btnReset.Text            = __Global._rsrc(ref __Global.GIS_RS_BTN_RESET);
			chkTransparent.Text      = __Global._rsrc(ref __Global.GIS_RS_LEGEND_DLGSYMBOL_TRANSPARENT   );
			btnFont.Text             = __Global._rsrc(ref __Global.GIS_RS_LEGEND_DLGSYMBOL_FONT          );
			btnFile.Text             = __Global._rsrc(ref __Global.GIS_RS_LEGEND_DLGSYMBOL_FILE          );
			// lblLegendNone already exists here, because the constructor ran initComponents before
			// Load can fire.
			lblLegendNone.Text       = __Global._rsrc(ref __Global.GIS_RS_LEGEND_NONE                    );

			dlgFile.Filter           = __Global._rsrc(ref __Global.GIS_RS_LEGEND_DLGSYMBOL_FILTER        );

			// Load fires inside ShowDialog, so the preview is rebuilt a second time after the
			// repaint in Execute.
			LegendRepaint();
		}

		private void doKeyDown(		object                          sender,
									KeyEventArgs                    e
									)
		{
			// KeyPreview is on, so the form sees these keys before the focused control does.
			// Setting DialogResult on a modal form closes it, and F1 reuses the help button
			// handler.
			if      ( e.KeyCode == Keys.Escape ) DialogResult = DialogResult.Cancel;
			else if ( e.KeyCode == Keys.Enter  ) DialogResult = DialogResult.OK;
			else if ( e.KeyCode == Keys.F1     ) btnHelpClick(sender, e);
		}

		/// <summary>
		/// Attached to chkTransparent.Click, not to btnReset. Toggling the checkbox reloads the
		/// current symbol by name, so SymbolLoad adds or drops the transparency suffix.
		/// </summary>
		private void btnResetClick(	object                          sender,
									EventArgs                       e
									)
		{
		  if ( vSymbol != null )
		    SymbolLoad(vSymbol.Name);
		}


		private void btnHelpClick(	object                          sender,
									EventArgs                       e
								)
		{
			// Passes the form Name as the help context.
			if ( pOnHelp != null )
				pOnHelp( this, new DRAROVEL_HelpEventArgs( this.Name ) );
		}
#endregion

		/// <summary>
		///   Cleanup any resources being used.
		/// </summary>
		/// <param name="Disposing">
		///  True if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose( bool Disposing )
		{
			if ( Disposing  )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( Disposing );
		}

#region private
		private void initComponents()
		{
			// btnOK and btnCancel are not wired here, because their DialogResult already closes
			// the dialog.
			btnHelp.Click      += new System.EventHandler(btnHelpClick);

			// action
			btnFont.Click      += new System.EventHandler(doBtnFontClick);
			btnFile.Click      += new System.EventHandler(doBtnFileClick);
			// The reset button goes through doBtnResetClick, which clears the symbol.
			btnReset.Click     += new System.EventHandler(doBtnResetClick);

			chkTransparent.Click += new System.EventHandler(btnResetClick);

			this.KeyDown      += new	KeyEventHandler( doKeyDown );
			this.Load         += new System.EventHandler (this.doFormLoad);

			// The label fills the panel and stands in for the viewer when no symbol is set;
			// setSymbol toggles which of the two is visible.
			lblLegendNone = new Label();
			lblLegendNone.Location = new System.Drawing.Point(1, 1);
			lblLegendNone.Name = "lblNone";
			lblLegendNone.Size = new System.Drawing.Size(10, 10);
			lblLegendNone.TabIndex = 0;
			lblLegendNone.Text = "None";
			lblLegendNone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			lblLegendNone.Visible = true;
			lblLegendNone.Dock = DockStyle.Fill;

			viewer = new DRAROVEL_ViewerWnd();
			viewer.AutoCenter = false;
			viewer.BackColor = System.Drawing.SystemColors.Control;
			viewer.BigExtentMargin = -10;
			viewer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			viewer.CachedPaint = false;
			viewer.CodePage = 0;
			viewer.Copyright = "";
			viewer.Cursor = System.Windows.Forms.Cursors.Default;
			viewer.CursorForDrag = System.Windows.Forms.Cursors.Default;
			viewer.CursorForEdit = System.Windows.Forms.Cursors.Default;
			viewer.CursorForSelect = System.Windows.Forms.Cursors.Default;
			viewer.CursorForZoom = System.Windows.Forms.Cursors.Default;
			viewer.Device = DRAROVEL_Device.gisDeviceWindow;
			viewer.Dock = System.Windows.Forms.DockStyle.Fill;
			// Disabled so the preview ignores mouse and keyboard input and is display-only.
			viewer.Enabled = false;
			viewer.FullPaint = true;
			viewer.IncrementalPaint = false;
			viewer.InterruptByEsc = true;
			viewer.Location = new System.Drawing.Point(2, 2);
			viewer.Mode = DRAROVEL_ViewerMode.gisSelect;
			viewer.ModeMouseButton = System.Windows.Forms.MouseButtons.Left;
			viewer.Name = "viewer";
			viewer.OldCachedPaint = false;
			viewer.OutCodePage = 0;
			viewer.PrinterTileSize = 512;
			viewer.PrintFooter = null;
			viewer.PrintFooterFont = new System.Drawing.Font("Microsoft Sans Serif", 10.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			viewer.PrintFooterFontColor = System.Drawing.SystemColors.WindowText;
			viewer.PrintSubtitle = null;
			viewer.PrintSubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 14.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			viewer.PrintSubtitleFontColor = System.Drawing.SystemColors.WindowText;
			viewer.PrintTitle = null;
			viewer.PrintTitleFont = new System.Drawing.Font("Microsoft Sans Serif", 18.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			viewer.PrintTitleFontColor = System.Drawing.SystemColors.WindowText;
			viewer.RestrictedDrag = true;
			viewer.RotationAngle = 0;
			viewer.ScaleAsFloat = 1;
			viewer.ScaleAsText = "1:1";
			viewer.ScrollBars = System.Windows.Forms.ScrollBars.None;
			viewer.SelectionColor = Color.White;
			viewer.SelectionOutlineOnly = false;
			viewer.SelectionTransparency = 100;
			viewer.SelectionWidth = 100;
			viewer.Size = new System.Drawing.Size(149, 149);
			viewer.TabIndex = 1;
			viewer.UseRTree = false;
			viewer.Zoom = 1;
			viewer.ZoomEx = 15;

			pnlPreview.Controls.Add(viewer);
			// The viewer and the label both dock to fill the panel, so only their Visible flags
			// decide which one shows.
			pnlPreview.Controls.Add(lblLegendNone);
		}

		/// <summary>
		/// Adds a vector layer with extent -1..1 holding one point at the origin. It relies on
		/// viewer already existing, so the constructor calls it after initComponents.
		/// </summary>
		private void createWave(
							 )
		{
            var layer = new DRAROVEL_LayerVector();
			viewer.Add(layer);
			layer.Extent = __Global.GisExtent(-1, -1, 1, 1);

			vWave = layer.CreateShape(DRAROVEL_ShapeType.gisShapeTypePoint);
			vWave.Lock(DRAROVEL_Lock.gisLockExtent);
			vWave.AddPart();
			vWave.AddPoint(__Global.GisPoint(0, 0));
			vWave.Unlock();
		}

		private void setSymbol(						  DRAROVEL_SymbolAbstract _symbol
						      )
		{
			vSymbol                    = _symbol;

			// The viewer shows only for a non-null symbol, and the label takes the opposite state.
			viewer.Visible             = vSymbol != null;
			lblLegendNone.Visible      = !viewer.Visible;

			// Transparency applies only to picture symbols; for any other symbol, or for none, the
			// checkbox is disabled.
			chkTransparent.Enabled     = vSymbol!=null &&
										 (vSymbol is DRAROVEL_SymbolPicture);
		}

		private void doBtnResetClick(   object                          sender,
                                        EventArgs                       e
								    )
		{
			// Clears the selection without repainting, so the label appears and Symbol then
			// returns null.
			setSymbol(null);
		}

		private void doBtnFontClick(	object                          sender,
										EventArgs                       e
									)
		{
		    // Freed in the finally block whether the font dialog succeeds or throws.
		    var fnt = new DRAROVEL_ControlLegendFNT();
			try
			{
			    DRAROVEL_SymbolFont symbol;
			    // Hands the current symbol to the font dialog only when it is a font symbol;
			    // otherwise the dialog starts from null.
			    if (vSymbol is DRAROVEL_SymbolFont)
			        symbol = vSymbol as DRAROVEL_SymbolFont;
			    else symbol = null;

			    if ( fnt.Execute( symbol , pOnHelp ) == DialogResult.OK ){
					vSymbol = fnt.Symbol;

		            // Only viewer.Visible is updated here, through a direct assignment rather than
		            // setSymbol.
		            viewer.Visible             = vSymbol!=null;

					LegendRepaint();
				}
			}
			finally{
				// FreeObject takes an object by ref, so the value is boxed into obj and cast back
				// after the call.
				object obj = fnt;
				__Global.FreeObject(ref obj);
				fnt = (DRAROVEL_ControlLegendFNT)obj;
			}
		}

		private void doBtnFileClick(	object                          sender,
										EventArgs                       e
									)
		{
			// Pre-fills the file dialog with the base name of a non-font symbol; font symbols and
			// a null symbol start it empty.
			if ( vSymbol != null && !(vSymbol is DRAROVEL_SymbolFont) )
				dlgFile.FileName = NameOnlyGet(vSymbol.Name);
			else
				dlgFile.FileName = "";

			if ( dlgFile.ShowDialog() == DialogResult.OK )
			{
                // setSymbol must run before the checkbox is read, so that Enabled reflects the new
                // file before SymbolLoad checks Checked.
                setSymbol(__Global.SymbolList().Prepare(dlgFile.FileName));
                if ( !chkTransparent.Enabled )
                    chkTransparent.Checked = false;
				SymbolLoad(dlgFile.FileName);
			}
		}

		/// <summary>
		/// Returns the part of name before the first s_INSTANCE_START marker. For "sym.bmp"
		/// followed by the marker and more text, the copy length is i - StringFirst(), which gives
		/// "sym.bmp". When Pos reports a value below StringFirst(), the name is returned unchanged.
		/// </summary>
		private string NameOnlyGet(
									string name
								  )
		{
            int i;
            i = LorlaRel.RTL.__Global.Pos(LorlaRel.NDK.__Global.s_INSTANCE_START, name);
            if (i >= __Global.StringFirst())
                return LorlaRel.RTL.__Global.Copy(name, __Global.StringFirst(), i - __Global.StringFirst());
            else
                return name;
		}

		private void LegendRepaint(
								  )
		{
		  // The viewer is closed first and then given a new vector layer on each call, so the
		  // preview is always built from the current vSymbol.
		  viewer.Close();

			var vect = new DRAROVEL_LayerVector();
			viewer.Add(vect);
		    vect.Extent = __Global.GisExtent(-1, -1, 1, 1);

		    DRAROVEL_Shape v_shape;
		    // Line symbols are drawn on a horizontal arc from (-1,0) to (1,0). Every other symbol,
		    // including null, is drawn as a marker on a point at the origin.
		    if ((vSymbol is DRAROVEL_SymbolLine) ||
		        (vSymbol is DRAROVEL_SymbolLineEx))
		    {
                v_shape = vect.CreateShape(DRAROVEL_ShapeType.gisShapeTypeArc);
                v_shape.Lock(DRAROVEL_Lock.gisLockExtent);
                v_shape.AddPart();
                v_shape.AddPoint(__Global.GisPoint(-1, 0));
                v_shape.AddPoint(__Global.GisPoint(1, 0));
                v_shape.Unlock();

			    v_shape.Params.Line.Symbol         	= vSymbol;
                v_shape.Params.Line.Width           = -3;
			    v_shape.Params.Line.Color			= System.Drawing.Color.Black;
                v_shape.Params.Line.OutlineColor    = System.Drawing.Color.Black;
            }
		    else
		    {
                v_shape = vect.CreateShape(DRAROVEL_ShapeType.gisShapeTypePoint);
                v_shape.Lock(DRAROVEL_Lock.gisLockExtent);
                v_shape.AddPart();
                v_shape.AddPoint(__Global.GisPoint(0, 0));
                v_shape.Unlock();

                v_shape.Params.Marker.Symbol    = vSymbol;
                // The marker size is derived from the viewer width. For the 149-pixel viewer, -149
                // / 2 truncates to -74.
                v_shape.Params.Marker.Size      = -viewer.Width / 2;

                // Font symbols are drawn in black; other markers use a fixed color converted by
                // ConvertColor.
                if (vSymbol is DRAROVEL_SymbolFont) {
                  v_shape.Params.Marker.Color = System.Drawing.Color.Black;
			      v_shape.Params.Marker.OutlineColor = System.Drawing.Color.Black;
			    }
                else
                {
			      v_shape.Params.Marker.Color = __Global.ConvertColor(0xFF9933);
			      v_shape.Params.Marker.OutlineColor = __Global.ConvertColor(0xFF9933);
                }
		    }

			// Fits the view to the layer extent of -1..1, so the shape is centered in the panel.
			viewer.FullExtent();
		}

		/// <summary>
		/// Re-prepares the symbol from the base name of path, with s_TRANSPARENT appended when the
		/// checkbox is checked. It then updates viewer visibility and repaints.
		/// </summary>
		private void SymbolLoad(
									string path
							   )
		{
			string s;
			s = NameOnlyGet(path);
		    if ( chkTransparent.Checked )
		        vSymbol = __Global.SymbolList().Prepare(s + __Global.s_TRANSPARENT);
			else
		        vSymbol = __Global.SymbolList().Prepare(s);

			viewer.Visible             = vSymbol!=null;

			LegendRepaint();
		}
#endregion
#region public
		/// <summary>
		///   Create a symbol dialog component.
		/// </summary>
		public DRAROVEL_ControlLegendSYM():base()
		{
			components = null;
			// The order matters: InitializeComponent creates the controls, initComponents wires
			// them and adds the viewer, and only then can createWave add a layer to the viewer.
			InitializeComponent();
			initComponents();

			createWave();
		}

		/// <summary>
		///   Execute dialog.
		/// </summary>
		/// <param name="_name">
		///   name
		/// </param>
		/// <param name="_onhelp">
		///   onHelp event helper
		/// </param>
		/// <returns>
		///   Result dialog code
		/// </returns>
		public DialogResult Execute(
									string _name,
									DRAROVEL_HelpEvent _onhelp
								   )
		{
			pOnHelp = _onhelp;

			// The help button is shown only when a help callback was supplied.
			btnHelp.Visible     = pOnHelp != null;

			setSymbol(__Global.SymbolList().Prepare(_name));
			LegendRepaint();

			// The checkbox starts checked only for a picture symbol whose name contains
			// s_TRANSPARENT at a position Pos reports above zero.
			if (vSymbol is DRAROVEL_SymbolPicture)
				chkTransparent.Checked = LorlaRel.RTL.__Global.Pos(__Global.s_TRANSPARENT, _name) > 0;
			else
			    chkTransparent.Checked = false;

			// Blocks until OK, Cancel, Escape or Enter closes the form; the caller then reads
			// Symbol.
			var rc = ShowDialog();

			return rc;
		}

		/// <summary>
		///   defined symbol.
		/// </summary>
		public DRAROVEL_SymbolAbstract Symbol
		{
			// May be null after Reset, or when the name passed to Execute was not prepared into a
			// symbol.
			get	{ return vSymbol; }
		}
#endregion
	}
}
