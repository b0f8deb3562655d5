/*
 * A modal dialog for adding, modifying or confirming deletion of one attribute field of a vector
 * layer. Each Show method records its mode in kind and stores the layer and help callback. It then
 * sets which inputs are enabled, fills fld (with defaults, or with a copy of the layer's field),
 * pushes fld into the controls through UpdateDlgFields, and calls ShowDialog. Whenever a spin
 * edit's text changes, UpdateWidth resets the width and decimal limits for the selected type and
 * DoAccept re-enables OK. On OK, btnOkClick writes the inputs back into fld, which the caller
 * reads through XField. The constructor must run InitializeComponent before Bind, because Bind
 * uses those controls and creates fld.
 */
namespace LorlaRel.NDK.WinForms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using LorlaRel.RTL;
	using LorlaRel.NDK;

	/// <summary>
	///   Advanced Vector layer attributes form class.
	/// </summary>
	internal class DRAROVEL_ControlAttributesFrm : System.Windows.Forms.Form 
	{
			 private System.ComponentModel.Container components;
	private System.Windows.Forms.Label lblName;
	private System.Windows.Forms.Label lblType;
	private System.Windows.Forms.Label lblWidth;
	private System.Windows.Forms.Label lblDecimal;
	private System.Windows.Forms.TextBox txtName;
	private System.Windows.Forms.ComboBox cmbType;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.Button btnHelp;		



		/// <summary>
		/// Working field definition that the dialog fills and edits; created in Bind and handed out
		/// through XField.
		/// </summary>
		private DRAROVEL_FieldInfo fld;
		/// <summary>
		/// Dialog mode set by the Show methods: 0 for add, 1 for modify, 2 for delete. btnOkClick
		/// reads it to decide whether a new name must be made unique.
		/// </summary>
		private int                kind;

		/// <summary>
		/// Layer searched by btnOkClick for name clashes.
		/// </summary>
		private DRAROVEL_LayerVector                   layer;
		/// <summary>
		/// Help event routine.
		/// </summary>
		protected DRAROVEL_HelpEvent      fnHelp ;

        /// <summary>
        /// Builds the fixed controls; the two spin edits are created later in Bind, and that is
        /// also where localized captions replace these texts.
        /// </summary>
        private void InitializeComponent() {
			lblName = new System.Windows.Forms.Label();
			lblType = new System.Windows.Forms.Label();
			lblWidth = new System.Windows.Forms.Label();
			lblDecimal = new System.Windows.Forms.Label();
			txtName = new System.Windows.Forms.TextBox();
			cmbType = new System.Windows.Forms.ComboBox();
			btnCancel = new System.Windows.Forms.Button();
			btnOk = new System.Windows.Forms.Button();
			btnHelp = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// lblName
			// 
			lblName.Location = new System.Drawing.Point(8, 8);
			lblName.Name = "lblName";
			lblName.Size = new System.Drawing.Size(38, 13);
			lblName.TabIndex = 0;
			lblName.Text = "Name";
			// 
			// lblType
			// 
			lblType.Location = new System.Drawing.Point(128, 8);
			lblType.Name = "lblType";
			lblType.Size = new System.Drawing.Size(34, 13);
			lblType.TabIndex = 2;
			lblType.Text = "Type";
			// 
			// lblWidth
			// 
			lblWidth.Location = new System.Drawing.Point(200, 8);
			lblWidth.Name = "lblWidth";
			lblWidth.Size = new System.Drawing.Size(38, 13);
			lblWidth.TabIndex = 4;
			lblWidth.Text = "Width";
			// 
			// lblDecimal
			// 
			lblDecimal.Location = new System.Drawing.Point(248, 8);
			lblDecimal.Name = "lblDecimal";
			lblDecimal.Size = new System.Drawing.Size(48, 13);
			lblDecimal.TabIndex = 6;
			lblDecimal.Text = "Decimal";
			// 
			// txtName
			// 
			txtName.AutoSize = false;
			txtName.Location = new System.Drawing.Point(8, 24);
			txtName.Name = "txtName";
			txtName.Size = new System.Drawing.Size(121, 21);
			txtName.TabIndex = 1;
			txtName.Text = "";
			// 
			// cmbType
			// 
			cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbType.Location = new System.Drawing.Point(128, 24);
			cmbType.Name = "cmbType";
			cmbType.Size = new System.Drawing.Size(73, 21);
			cmbType.TabIndex = 3;

			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(144, 56);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(73, 25);
			btnCancel.TabIndex = 10;
			btnCancel.Text = "&Cancel";
			// 
			// btnOk
			// 
			btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOk.Location = new System.Drawing.Point(224, 56);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(73, 25);
			btnOk.TabIndex = 9;
			btnOk.Text = "&OK";
			btnOk.Click += new System.EventHandler(this.btnOkClick);
			// 
			// btnHelp
			// 
			btnHelp.Location = new System.Drawing.Point(8, 56);
			btnHelp.Name = "btnHelp";
			btnHelp.Size = new System.Drawing.Size(73, 25);
			btnHelp.TabIndex = 8;
			btnHelp.Text = "&Help";
			btnHelp.Click += new System.EventHandler(this.btnHelpClick);
			// 
			// DRAROVEL_ControlAttributesFrm
			// 
			AcceptButton = btnOk;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(307, 88);
			Controls.Add(btnHelp);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			Controls.Add(cmbType);
			Controls.Add(txtName);
			Controls.Add(lblDecimal);
			Controls.Add(lblWidth);
			Controls.Add(lblType);
			Controls.Add(lblName);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Location = new System.Drawing.Point(359, 254);
			Name = "DRAROVEL_ControlAttributesFrm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "GIS Vector Layer Attributes";
			ResumeLayout(false);
		}

		/// <summary>
		/// Handle the key down.
		/// </summary>
		/// <param name="a">sender</param>
		/// <param name="b">key event arguments</param>
		private void DoKeyDown (object a, System.Windows.Forms.KeyEventArgs b)
		{
			// Escape, Enter and F1 are routed to the same handlers as the Cancel, OK and Help
			// buttons, and each is marked handled.
			if (b.KeyCode == Keys.Escape)
			{
				btnCancelClick (a, b) ;
				b.Handled = true ;
			}
			else
			if (b.KeyCode == Keys.Enter)
			{
				btnOkClick (a, b) ;
				b.Handled = true ;
			}
			else
			if (b.KeyCode == Keys.F1)
			{
				btnHelpClick (a, b) ;
				b.Handled = true ;
			}
		}

		/// <summary>
		/// Recomputes the type-dependent spin limits first, so that the Valid checks below test the
		/// values against the limits for the current type.
		/// </summary>
		private void DoAccept (object a, System.EventArgs b){
			this.UpdateWidth();

			// OK stays disabled while the trimmed name is empty or either spin edit reports an
			// invalid value.
			btnOk.Enabled
				    = LorlaRel.RTL.__Global.Trim(txtName.Text) != ""
				   && this.spnWidth.Valid()
                   && this.spnDecimal.Valid()
				   ;
		}
		private void btnCancelClick (object a, System.EventArgs b)
		{
			// A disabled Cancel button blocks the request; otherwise setting DialogResult ends the
			// modal loop.
			if (!btnCancel.Enabled)
				return ;
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel ;
		}

	/// <summary>
		/// Store the edited values into the field definition.
		/// </summary>
		/// <param name="a">sender</param>
		/// <param name="b">event arguments</param>
		private void btnOkClick (object a, System.EventArgs b)
		{
				// Stores the inputs into fld; the button's DialogResult of OK is what closes the
				// dialog.
				string      val = LorlaRel.RTL.__Global.Trim(txtName.Text) ;
				int         trys = 0 ;
				// True when the trimmed text matches the name fld already holds, meaning the user
				// did not rename the field.
				bool        updated = LorlaRel.RTL.__Global.CompareText(val , fld.NewName ) == 0 ;
				fld.NewName = val ;
				// The uniqueness check runs when adding, or whenever the name changed. An
				// unchanged name in modify or delete mode skips it, because FindField would find
				// the field itself.
				if (updated ? kind == 0 : true){
					while (layer.FindField(fld.NewName) >= 0){
						// Example: adding "Area" when "Area" exists gives a candidate formatted
						// from ("Area", 0), then ("Area", 1), and so on until FindField returns a
						// negative index.
						fld.NewName = LorlaRel.RTL.__Global.Format(LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_FROM_TRY, new object[] { val, trys }) ;
						trys ++ ;
					}
				}
			 	// The list index is cast straight to the enum, relying on the item order added in
			 	// Bind.
			 	fld.FieldType   = (DRAROVEL_FieldType)(cmbType.SelectedIndex) ;
				// Spin values are rounded to whole numbers before they are stored.
				fld.NewWidth    = (int)LorlaRel.RTL.__Global.Round(spnWidth.Value);
				fld.NewDecimal  = (int)LorlaRel.RTL.__Global.Round(spnDecimal.Value);
		}

		private void btnHelpClick (object a, System.EventArgs b)
	{
		// The form's Name is passed as the help key; the button is hidden anyway when no callback
		// was supplied.
		if (fnHelp != null)
			fnHelp( this, new DRAROVEL_HelpEventArgs( this.Name )	) ;
	}

	#region Disposer

		 /// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool Disposing) {
		object o;

		// A ref parameter of type object cannot take the typed field directly, so it goes through
		// o and the result is cast back.
		o = fld ;
		LorlaRel.NDK.__Global.FreeObject( ref o ) ;
		fld = (DRAROVEL_FieldInfo)o;
		if (Disposing && (components != null))
				components.Dispose() ;
		base.Dispose(Disposing) ;
	}
	#endregion

	private void Bind()
	{
        // The spin edits are created in code, after InitializeComponent. Their TextChanged events
        // drive DoAccept.
        spnWidth = new DRAROVEL_SpinEdit();
        spnDecimal = new DRAROVEL_SpinEdit();

        spnWidth.ForeColor = Color.Red;
        spnWidth.Increment = 1;
        spnWidth.Location = new Point(200,24);
        // These starting limits are later replaced by UpdateWidth for the selected type.
        spnWidth.MaxVal = 19;
        spnWidth.MinVal = 1;
        spnWidth.Mode = DRAROVEL_SpinEditMode.spinVALUE;
        spnWidth.Precision = 0;
        spnWidth.Size = new Size(49,21);
        spnWidth.TabIndex = 5;
        spnWidth.TextChanged += new EventHandler(this.DoAccept);
        Controls.Add(spnWidth);
        spnDecimal.Increment = 1;
        spnDecimal.Location = new Point(248,24);
        spnDecimal.MaxVal = 18;
        spnDecimal.Mode = DRAROVEL_SpinEditMode.spinVALUE;
        spnDecimal.Precision = 0;
        spnDecimal.Size = new Size(49,21);
        spnDecimal.TabIndex = 7;
        spnDecimal.TextChanged += new EventHandler(this.DoAccept);
        Controls.Add(spnDecimal);

        // The form font keeps txtName's face and size but uses the localized character set.
        Font = new Font( txtName.Font.Name, txtName.Font.Size, txtName.Font.Style, txtName.Font.Unit, 
                         LorlaRel.NDK.__Global.GisLocalizedCharset(), txtName.Font.GdiVerticalFont
                       ) ;
        lblName.Text    = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_LBLNAME);
        lblType.Text    = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_LBLTYPE);
        // The items are added in DRAROVEL_FieldType order (string, number, float, boolean, date),
        // so the list index equals the enum value.
        cmbType.Items.Add(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_CMBTYPE_STRING));
        cmbType.Items.Add(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_CMBTYPE_NUMBER));
        cmbType.Items.Add(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_CMBTYPE_FLOAT));
        cmbType.Items.Add(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_CMBTYPE_BOOLEAN));
        cmbType.Items.Add(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_CMBTYPE_DATE));
        lblWidth.Text   = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_LBLWIDTH);
        lblDecimal.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_LBLDECIMAL);
        btnOk.Text      = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_OK);
        btnCancel.Text  = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_CANCEL);
        btnHelp.Text    = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_HELP);
		// fld must exist before any Show method runs, since ShowAdd writes into it directly.
		fld = new DRAROVEL_FieldInfo( );
	}

	private void CopyField (DRAROVEL_LayerVector _fields, string _name)
	{
		DRAROVEL_FieldInfo   value ;
		int         index ;
		// Loaded up front as the message for the exception thrown below.
		string      trys = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ERR_FIELDREADONLY) ;

		index = _fields.FindField(_name) ;
		// An unknown name returns quietly and leaves fld holding whatever it held before.
		if (index < 0) return ;

		value = _fields.FieldInfo(index) ;

		// Fields flagged FileFormat cannot be edited; the exception escapes before the dialog is
		// shown.
		if (value.FileFormat) {
			throw new EGIS_Exception(trys, _name, 0) ;
		}

		// Each property is assigned into the form's own fld rather than keeping value, so later
		// edits go to fld.
		this   .fld.Deleted      = value.Deleted   ;
		this   .fld.Saved        = value.Saved     ;
		this   .fld.FieldType    = value.FieldType ;
		this   .fld.Name         = value.Name      ;
		this   .fld.Width        = value.Width     ;
		this   .fld.Decimal      = value.Decimal   ;
		this   .fld.NewName      = value.NewName   ;
		this   .fld.NewWidth     = value.NewWidth  ;
		this   .fld.NewDecimal   = value.NewDecimal;
		this   .fld.Binary       = value.Binary    ;
		this   .fld.ExportName   = value.ExportName ;
		this   .fld.Hidden       = value.Hidden    ;
		this   .fld.ReadOnly     = value.ReadOnly  ;
		this   .fld.FileFormat   = value.FileFormat;
	}

	private void UpdateDlgFields ()
	{
		// push data from XField to inputs fields
		txtName.Text = fld.NewName ;
		// The combo items are added in Bind in the same order as DRAROVEL_FieldType, so the enum value
		// doubles as the list index; reordering either side breaks this cast and the one in
		// btnOkClick.
		cmbType.SelectedIndex = (int)(fld.FieldType) ;
		// Runs UpdateWidth for the newly selected type before the stored width and decimal are
		// assigned.
		this   .DoAccept(this, new System.EventArgs()) ;

		// The final UpdateWidth call clamps these values. For example, a number field with
		// NewWidth 25 ends at width 19.
		this  .spnWidth.Value = fld.NewWidth ;
		this  .spnDecimal.Value = fld.NewDecimal ;

		// trigger controls enable checks
		this   .UpdateWidth() ;
	}

	private void UpdateWidth ()
	{
        // Sets the width and decimal ranges and enabled state for the selected type. When nothing
        // is selected, -1 falls to default and nothing changes.
        switch ((DRAROVEL_FieldType)cmbType.SelectedIndex)
        {
          case DRAROVEL_FieldType.gisFieldTypeString:
            // The enabled state follows txtName, so in delete mode, where txtName is disabled,
            // width and decimal stay locked.
            lblWidth.Enabled = txtName.Enabled;
            spnWidth.Enabled = txtName.Enabled;

            lblDecimal.Enabled = false;
            spnDecimal.Enabled = false;

            spnWidth.MinVal = 1;
            spnWidth.MaxVal = 254;
            spnDecimal.MinVal = 0;
            spnDecimal.MaxVal = 0;
            spnDecimal.Value = 0;

            break;

          case DRAROVEL_FieldType.gisFieldTypeNumber:
            lblWidth.Enabled = txtName.Enabled;
            spnWidth.Enabled = txtName.Enabled;
            lblDecimal.Enabled = txtName.Enabled;
            spnDecimal.Enabled = txtName.Enabled;

            spnWidth.MinVal = 1d;
            spnWidth.MaxVal = 19d;
            // Width is clamped to 19 before it is used to limit the decimals.
            if (spnWidth.Value > 19)
                spnWidth.Value = 19;
            spnDecimal.MinVal = 0d;
            // Decimals may reach at most the width minus 2, never below 0. Width 10 gives 8, width
            // 19 gives 17, and width 1 gives max(0, -1) = 0.
            spnDecimal.MaxVal = Math.Max(0, Math.Min(19, LorlaRel.RTL.__Global.Round(spnWidth.Value)) - 2);
            if (spnDecimal.Value > spnDecimal.MaxVal)
                spnDecimal.Value = spnDecimal.MaxVal;
            
            break;

          case DRAROVEL_FieldType.gisFieldTypeFloat:
            lblWidth.Enabled = false;
            spnWidth.Enabled = false;
            lblDecimal.Enabled = false;
            spnDecimal.Enabled = false;
            // Float, boolean and date use fixed sizes (8, 1 and 8) with no decimals; their inputs
            // are disabled.
            spnWidth.MinVal = 8;
            spnWidth.MaxVal = 8;
            spnDecimal.MinVal = 0;
            spnDecimal.MaxVal = 0;
            spnWidth.Value = 8;
            spnDecimal.Value = 0;

            break;

          case DRAROVEL_FieldType.gisFieldTypeBoolean:
            lblWidth.Enabled = false;
            spnWidth.Enabled = false;
            lblDecimal.Enabled = false;
            spnDecimal.Enabled = false;
            spnWidth.MinVal = 1;
            spnWidth.MaxVal = 1;
            spnDecimal.MinVal = 0;
            spnDecimal.MaxVal = 0;
            spnWidth.Value = 1;
            spnDecimal.Value = 0;
  
            break;
            
          case DRAROVEL_FieldType.gisFieldTypeDate:
            lblWidth.Enabled = false;
            spnWidth.Enabled = false;
            lblDecimal.Enabled = false;
            spnDecimal.Enabled = false;
            spnWidth.MinVal = 8;
            spnWidth.MaxVal = 8;
            spnDecimal.MinVal = 0;
            spnDecimal.MaxVal = 0;
            spnWidth.Value = 8;
            spnDecimal.Value = 0;
 
            break;

          default:
            break;
        }

	}

	/// <summary>
	/// Create the form.
	/// </summary>
	public DRAROVEL_ControlAttributesFrm()
	{
		components = null;
		// Layout must exist before Bind reads txtName's font and sets the captions.
		InitializeComponent();
		Bind();
	}

	////////////////////////////////////////////////////////////////////////////
	// Public methods and properties
	////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// Show a form dialog box to add new field.
	/// </summary>
	/// <param name="_layer">vector layer for which new field will be added</param>
	/// <param name="_help">Help event routine</param>
	/// <returns>
	///   DialogResult.OK if user finished by Ok button or DialogResult.Cancel
	///   - if user canceled with Esc or Cancel button
	/// </returns>
	public System.Windows.Forms.DialogResult ShowAdd( DRAROVEL_LayerVector _layer, DRAROVEL_HelpEvent _help )
	{
		System.Windows.Forms.DialogResult res = System.Windows.Forms.DialogResult.None ;
		// kind is set even when the layer is null, in which case None is returned without showing
		// the dialog.
		kind = 0 ;
		if (_layer == null) return res ;
		layer = _layer;
		fnHelp = _help;

		btnHelp.Visible = (fnHelp != null);

		lblName.Enabled    = true  ;
		// The name box uses the layer's character set so that field names display in that
		// encoding.
		txtName.Font        = new Font( txtName.Font.Name, txtName.Font.Size, txtName.Font.Style, txtName.Font.Unit, 
			_layer.GdiCharSet, txtName.Font.GdiVerticalFont
			) ;
		txtName.Enabled    = true  ;
		lblType.Enabled    = true  ;
		
		cmbType.Enabled    = true  ;
        
		// The defaults for a new field are a localized placeholder name of string type. NewDecimal
		// is not set here, so it keeps the value fld already holds.
		fld.NewName     = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_NEWFIELD);
		fld.FieldType   = DRAROVEL_FieldType.gisFieldTypeString;
        // 64 lies within the string range of 1 to 254 applied by UpdateWidth.
        fld.NewWidth    = 64;
		UpdateDlgFields() ;

		Text        = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_ADD);

		res         = ShowDialog() ;

		return res ;
	}

	/// <summary>
	/// Show a form dialog box to modify a given field.
	/// </summary>
	/// <param name="_layer">vector layer with a field</param>
	/// <param name="_name">field name</param>
	/// <param name="_help">Help event routine</param>
	/// <returns>
	///   DialogResult.OK if user finished by Ok button or DialogResult.Cancel
	///   - if user canceled with Esc or Cancel button
	/// </returns>
	public System.Windows.Forms.DialogResult ShowModify( DRAROVEL_LayerVector _layer, string _name, DRAROVEL_HelpEvent _help )
	{
		System.Windows.Forms.DialogResult res = System.Windows.Forms.DialogResult.None ;
		// In modify mode only the name, width and decimals can be edited; the type list is
		// disabled.
		kind = 1 ;
		if (_layer == null) return res ;
		layer = _layer;
		fnHelp = _help;

		btnHelp.Visible = (fnHelp != null);

		lblName.Enabled    = true  ;
		txtName.Font        = new Font( txtName.Font.Name, txtName.Font.Size, txtName.Font.Style, txtName.Font.Unit, 
			_layer.GdiCharSet, txtName.Font.GdiVerticalFont
			) ;
		txtName.Enabled    = true  ;
		lblType.Enabled    = false ;
		
		cmbType.Enabled    = false ;

		// May throw for a FileFormat field. If the name is not found, the dialog shows fld's
		// previous contents.
		this   .CopyField(_layer, _name);
		this   .UpdateDlgFields() ;


		this.Text = LorlaRel.RTL.__Global.Format( LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_MODIFY), new object[] { _name }) ;
		
		res = this.ShowDialog() ;

		return res ;
	}
		
	/// <summary>
	/// Show a form dialog box to delete a given field.
	/// </summary>
	/// <param name="_layer">vector layer with a field</param>
	/// <param name="_name">field name</param>
	/// <param name="_help">Help event routine</param>
	/// <returns>
	///   DialogResult.OK if user finished by Ok button or DialogResult.Cancel
	///   - if user canceled with Esc or Cancel button
	/// </returns>
	public System.Windows.Forms.DialogResult ShowDelete( DRAROVEL_LayerVector _layer, string _name, DRAROVEL_HelpEvent _help )
	{
		System.Windows.Forms.DialogResult res = System.Windows.Forms.DialogResult.None ;
		kind = 2 ;
		if (_layer == null) return res ;
		layer = _layer;
		fnHelp = _help;

		btnHelp.Visible = (fnHelp != null);

		// Every input is disabled, so the dialog only confirms the deletion; an unchanged name
		// means OK skips the uniqueness loop.
		lblName.Enabled    = false ;
		txtName.Font        = new Font( txtName.Font.Name, txtName.Font.Size, txtName.Font.Style, txtName.Font.Unit, 
			_layer.GdiCharSet, txtName.Font.GdiVerticalFont
			) ;
		txtName.Enabled    = false ;
		lblType.Enabled    = false ;
		
		cmbType.Enabled    = false ;

		this   .CopyField(_layer, _name);
		this   .UpdateDlgFields() ;


		this.Text = LorlaRel.RTL.__Global.Format( LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_DELETE), new object[] { _name }) ;
		
		res = this.ShowDialog() ;

		return res ;
	}

	/// <summary>
	/// XField used in this edit form. Its read only.
	/// </summary>
	public DRAROVEL_FieldInfo XField { get {
		// Returns the form's own fld object, so after OK the caller sees the edited NewName,
		// FieldType, NewWidth and NewDecimal.
		return fld ;
	} }
      	 /// <summary>
      	 /// Declared here but created in Bind; they are null until the constructor has run Bind.
      	 /// </summary>
      	 private DRAROVEL_SpinEdit spnWidth;
	private DRAROVEL_SpinEdit spnDecimal;
	} // DRAROVEL_ControlAttributesFrm
} // namespace
