/*
 * A three-step modal wizard that rewrites a vector layer's parameter sections so that features are
 * styled by the values of a chosen field or expression. Execute fills the formula combo with the
 * layer's listed field names and any joined columns, stacks the three step panels at one spot and
 * shows the dialog. Next and Previous move currentStep between 0 and 2, and showBuilder then
 * refreshes which controls are visible or enabled for that step. Leaving step 0 runs
 * calcUniqueList, which scans the shapes in the viewer's visible extent, collects distinct values
 * and a numeric minimum and maximum, and preselects unique or continuous rendering. Apply then
 * builds either one section per distinct value plus a catch-all, or a single ranged render
 * section, and copies the result back into the caller's parameter list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	using LorlaRel.NDK;
	using LorlaRel.RTL;
    using System.Data;

	/**
	 * Form for DRAROVEL_ControlLegend.
	 */
    internal class DRAROVEL_ControlLegendVectorWiz : System.Windows.Forms.Form
    {

		#region private

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// These controls are created and laid out in InitializeComponent; the three spin edits at
        /// the end are created in initializeControls instead and added to pnlStep2 by code.
        /// </summary>
        private System.Windows.Forms.Button      btnCancel;
        private System.Windows.Forms.Button      btnHelp;
        private System.Windows.Forms.Panel       pnlStep1;
        private System.Windows.Forms.Label       lblFormula1;
        private System.Windows.Forms.ComboBox    cbbFormula;
        private System.Windows.Forms.Panel       pnlStep2;
        private System.Windows.Forms.RadioButton rdbUnique;
        private System.Windows.Forms.Label       lblUnique;
        private System.Windows.Forms.TextBox     memFound;
        private System.Windows.Forms.RadioButton rdbContinous;
        private System.Windows.Forms.Label       lblMin;
        private System.Windows.Forms.Label       lblMax;
        private System.Windows.Forms.CheckBox    chkAvg;
        private System.Windows.Forms.CheckBox    chkLog;
        private System.Windows.Forms.Panel       pnlStep3;
        private System.Windows.Forms.GroupBox    gbxShapeType;
        private System.Windows.Forms.RadioButton rdbMarker;
        private System.Windows.Forms.RadioButton rdbLine;
        private System.Windows.Forms.RadioButton rdbArea;
        private System.Windows.Forms.GroupBox    gbxValue;
        private System.Windows.Forms.RadioButton rbdSize;
        private System.Windows.Forms.RadioButton rbdColor;
        private System.Windows.Forms.RadioButton rbdOutlineWidth;
        private System.Windows.Forms.RadioButton rbdOutlineColor;
        private System.Windows.Forms.Button      btnPrevious;
        private System.Windows.Forms.Button      btnNext;
        private System.Windows.Forms.Button      btnApply;
        private DRAROVEL_SpinEdit                    edtMin;
        private DRAROVEL_SpinEdit                    edtMax;
        private DRAROVEL_SpinEdit                    edtMid;

        /// <summary>
        /// Layer mask: point shapes.
        /// </summary>
        private const int SHAPE_MASK_POINT      = 4;

        /// <summary>
        /// Layer mask: multipoint shapes.
        /// </summary>
        private const int SHAPE_MASK_MULTIPOINT = 8;

        /// <summary>
        /// Layer mask: arc shapes.
        /// </summary>
        private const int SHAPE_MASK_ARC        = 16;

        /// <summary>
        /// Layer mask: polygon shapes.
        /// </summary>
        private const int SHAPE_MASK_POLYGON    = 32;

        /// <summary>
        /// Variant type of textual values.
        /// </summary>
        private const int VARTYPE_TEXT          = 16;

        /// <summary>
        /// Variant type of date/time values.
        /// </summary>
        private const int VARTYPE_DATETIME      = 17;

        /// <summary>
        /// Layer to be colored
        /// </summary>
        private DRAROVEL_LayerVector    layer ;

        /// <summary>
        /// Parameters list
        /// </summary>
        private DRAROVEL_ParamsList     prmList;

        /// <summary>
        /// Selected wizard page.
        /// </summary>
        private int                 currentStep;

        /// <summary>
        /// Minimal value found.
        /// </summary>
        private object             minVal ;

        /// <summary>
        /// Maximum Value Found.
        /// </summary>
        private object             maxVal;

        /// <summary>
        /// Number of record found.
        /// </summary>
        private int                recNo;

        /// <summary>
        /// Numer of records found exceeded requested value?
        /// </summary>
        private bool               recLimitFound;

        /// <summary>
        /// List of all 'unique' values found.
        /// </summary>
        private DRAROVEL_VariantList    uniqueList;

        /// <summary>
        /// Are values non numeric?
        /// </summary>
        private bool         valueInfo;

        /// <summary>
        /// Unique values count exceeded requested value?
        /// </summary>
        private bool         recordInfo;

        /// <summary>
        /// Shape type
        /// </summary>
        private DRAROVEL_ShapeType      shptype;

        /// <summary>
        /// Limit of unique values find.
        /// </summary>
        private int                uniqueMax = 256;

        /// <summary>
        /// Limit of search operations.
        /// </summary>
        private int                uniqueSearchMax = 16*1024;

        /// <summary>
        /// Event to call fro HELP button.
        /// </summary>
        protected DRAROVEL_HelpEvent    pOnHelp;

        #endregion // private

        #region Properties

        /// <summary>
        /// Get or set Unique Value Limit.<br/>
        /// Default value is 256.
        /// </summary>
        public int UniqueLimit
        {
            // Read by calcUniqueListAdd for every new value. The constructor resets it to 256
            // through TranslateStrings, so a value set after construction and before Execute is
            // the one used.
            get
            {
                return uniqueMax;
            }
            set
            {
                uniqueMax = value;
            }
        }

        /// <summary>
        /// Get or set search limit.<br/>
        /// Default value is 16K.
        /// </summary>
        public int UniqueSearchLimit
        {
            // calcUniqueList decrements its counter once per scanned shape. With the default
            // 16*1024, the scan stops after the 16384th shape and a notice is shown in the
            // found-values box.
            get
            {
                return uniqueSearchMax;
            }
            set
            {
                uniqueSearchMax = value;
            }
        }
        #endregion

        #region //BuildInfo

        /// <summary>
        /// Create the wizard.
        /// </summary>
        public DRAROVEL_ControlLegendVectorWiz()
        {
            // Order matters: InitializeComponent creates the controls that initializeControls
            // wires up and extends with spin edits, and TranslateStrings then sets captions,
            // creates uniqueList and resets the limits.
            InitializeComponent();
            initializeControls();
            TranslateStrings();
        }

        /// <summary>
        /// Releases uniqueList through the library's FreeObject, which hands the reference back by
        /// ref, before the usual designer disposal of components.
        /// </summary>
        protected override void Dispose( bool Disposing )
        {
            object tmp = uniqueList ;
            LorlaRel.NDK.__Global.FreeObject( ref tmp );
            uniqueList  = (DRAROVEL_VariantList) tmp;
            if( Disposing && components != null )
                components.Dispose();
            base.Dispose( Disposing );
        }

        #endregion // Build

        #region Execute

        /// <summary>
        /// Show the wizard for a layer.
        /// </summary>
        /// <param name="_layer">layer to be colored</param>
        /// <param name="_type">shape type; for unknown type the layer default is used</param>
        /// <param name="_params">parameters list to be modified</param>
        /// <param name="_onhelp">help event; if null the Help button is hidden</param>
        /// <returns>dialog result</returns>
        public System.Windows.Forms.DialogResult Execute( DRAROVEL_LayerVector _layer,
                                                          DRAROVEL_ShapeType   _type,
                                                          DRAROVEL_ParamsList  _params,
                                                          DRAROVEL_HelpEvent   _onhelp
                                                        )
        {
          // Prepares the layer-dependent state, fills the formula list and lays out the wizard at
          // step one before showing it modally; the result is whatever Apply, Cancel or closing
          // the window sets.
          DRAROVEL_StringList lst ;
          DataTable       tbl ;
          bool            joined ;
          int             i ;
          object          tmp ;

          layer = _layer ;
          // Fonts are rebuilt with the layer's GDI character set so that field names and found
          // values display in the layer's code page; all other font attributes are kept.
          cbbFormula.Font = new System.Drawing.Font( cbbFormula.Font.Name, cbbFormula.Font.Size, cbbFormula.Font.Style, cbbFormula.Font.Unit, _layer.GdiCharSet, cbbFormula.Font.GdiVerticalFont ) ;
          memFound.Font = new System.Drawing.Font( memFound.Font.Name, memFound.Font.Size, memFound.Font.Style, memFound.Font.Unit, _layer.GdiCharSet, memFound.Font.GdiVerticalFont ) ;

          // shptype is used only later, to decide which shape radio is preselected when moving
          // from the value page to the style page.
          if ( _type == DRAROVEL_ShapeType.gisShapeTypeUnknown )
            shptype = layer.DefaultShapeType ;
          else
            shptype = _type ;

          prmList = _params ;
          pOnHelp = _onhelp ;
          btnHelp.Visible = pOnHelp != null ;

          // lst gathers candidate field names and is freed in finally even if reading the fields
          // throws.
          lst = new DRAROVEL_StringList() ;
          try
          {
            lst.Text = "" ;

            // Only fields that are not deleted, not hidden and not file-format fields are listed,
            // each under its NormalizedSQLName form, since the chosen text is later handed to the
            // query parser.
            for ( i = 0 ; i <= layer.Fields.Count - 1 ; ++i )
            {
              if ( layer.FieldInfo( i ).Deleted    ||
                   layer.FieldInfo( i ).Hidden     ||
                   layer.FieldInfo( i ).FileFormat
                 )
                continue ;
              lst.Add( LorlaRel.NDK.__Global.NormalizedSQLName( layer.FieldInfo( i ).NewName ) ) ;
            }

            // A DataTable join takes precedence: its columns accepted by JoinFieldInfo are added
            // under their join-field names, and the ADO recordset is consulted only when there is
            // no DataTable join.
            joined = false ;
            if ( layer.JoinNET != null )
            {
              joined = true ;
              tbl = (DataTable) layer.JoinNET ;
              for ( i = 0 ; i <= tbl.Columns.Count - 1 ; ++i )
                if ( LorlaRel.NDK.__Global.JoinFieldInfo( tbl.Columns[i].DataType ) )
                  lst.Add( LorlaRel.NDK.__Global.ToJoinFieldName( tbl.Columns[i].ColumnName ) ) ;
            }
            if ( !joined && layer.JoinADO != null )
              calcUniqueListJoin( lst ) ;

            cbbFormula.Font = new System.Drawing.Font( cbbFormula.Font.Name, cbbFormula.Font.Size, cbbFormula.Font.Style, cbbFormula.Font.Unit, layer.GdiCharSet, cbbFormula.Font.GdiVerticalFont ) ;
            // The combo is refilled on every Execute. With at least one item, Math.Min(0, Count-1)
            // is 0, so the first field becomes the initial formula.
            cbbFormula.Items.Clear() ;
            for ( i = 0 ; i <= lst.Count - 1 ; ++i )
              cbbFormula.Items.Add( lst[i] ) ;
            if ( cbbFormula.Items.Count > 0 )
              cbbFormula.SelectedIndex = Math.Min( 0, cbbFormula.Items.Count - 1 ) ;
          }
          finally
          {
            tmp = lst ;
            LorlaRel.NDK.__Global.FreeObject( ref tmp ) ;
            lst = (DRAROVEL_StringList) tmp ;
          }

          // Steps 2 and 3 are designed elsewhere on the form; here they are hidden and moved onto
          // step one's position, and Apply is placed over Next, so only one panel and one of the
          // two buttons show at a time.
          pnlStep2.Visible = false ;
          pnlStep2.Left    = pnlStep1.Left ;
          pnlStep2.Top     = pnlStep1.Top ;
          pnlStep3.Visible = false ;
          pnlStep3.Left    = pnlStep1.Left ;
          pnlStep3.Top     = pnlStep1.Top ;
          btnApply.Visible = false ;
          btnApply.Left    = btnNext.Left ;
          btnApply.Top     = btnNext.Top ;

          // The client area is shrunk to fit step one plus the right-hand button column, reusing
          // the panel's left and top offsets as right and bottom margins; with the designer layout
          // that is 368+73+8 = 449 wide by 8+217+8 = 233 high.
          ClientSize = new System.Drawing.Size( btnCancel.Left + btnCancel.Width + pnlStep1.Left,
                                                pnlStep1.Top + pnlStep1.Height + pnlStep1.Top
                                              ) ;
          // Run before showing so that Next starts enabled only if the preselected formula is not
          // blank.
          showBuilder() ;

          return ShowDialog() ;
        }

        #endregion // Execute

        #region //Helpers

        /// <summary>
        /// Scans the layer for values of the formula in cbbFormula, fills uniqueList and memFound,
        /// sets the min, max and mid edits, and chooses unique or continuous rendering. The ref
        /// parameters are outputs: maxInf ends as the number of scans left, and isAllInt ends false
        /// once any non-null value was seen; the only caller ignores both.
        /// </summary>
        private void calcUniqueList( ref DRAROVEL_StringList tmpList,
                                      ref int             maxInf,
                                      ref bool      isAllInt
                                    )
        {
          DRAROVEL_Shape  shp;
          DRAROVEL_SqlQuery query;
          object valu;
          int vt;
          object tmp;

          // Min and max start at opposite ends near the double range so that the first numeric
          // value replaces both; if only text values are found, they stay at these sentinels.
          minVal = 1.7e+308  ;
          maxVal = -1.7e+308  ;
          recNo = 0  ;
          recLimitFound = false;
          recordInfo = false;
          // tmpList is a sorted string index used only for duplicate detection in
          // calcUniqueListAdd, while uniqueList holds the values themselves.
          tmpList = new DRAROVEL_StringList();
          tmpList.Sorted = true;

          uniqueList.Clear();

          try
          {
            query = new DRAROVEL_SqlQuery();
            try 
            {
              // The formula text is parsed once here and then evaluated for each shape in the
              // loop.
              query.Prepare(cbbFormula.Text);
              maxInf = uniqueSearchMax;
              isAllInt = true;
              // Only shapes inside the viewer's current visible extent that pass the first
              // parameter section's query are scanned, so the statistics depend on the current
              // view.
              shp = layer.FindFirst(
                                    layer.Viewer.VisibleExtent,
                                    (prmList[0] as DRAROVEL_ParamsSectionVector).Query
                                   );
              // maxInf counts down once per shape. The shape that brings it to zero is still
              // evaluated and the loop then stops, so at most uniqueSearchMax shapes are read;
              // with a limit of 3, the third shape sets recLimitFound and is the last one
              // processed.
              while ((shp != null) && !recLimitFound)
              {
                maxInf = maxInf -1;
                if (maxInf <= 0) recLimitFound = true;
                // Each shape's field values reach the parser through its layer's GetFieldEx.
                valu = query.Parse(
                                    new DRAROVEL_SqlQueryFieldFun(shp.Layer.GetFieldEx),null,null,shp,0
                                  );
                // Null and empty results are skipped entirely: they are neither counted in recNo
                // nor listed.
                if ( !LorlaRel.RTL.__Global.VarIsNull(valu) && !LorlaRel.RTL.__Global.VarIsEmpty(valu))
                {
                  recNo++;
                  vt = LorlaRel.RTL.__Global.VarType(valu);
                  // isAllInt is true only for the first non-null value, so valueInfo records the
                  // type of that first value alone: true for text, false for dates and all other
                  // types. Later values of another type don't change it.
                  switch (vt)
                  {
                    case VARTYPE_TEXT:
                      calcUniqueListAdd (valu, tmpList);
                      if (isAllInt) valueInfo = true;
                      break;
                    // On a first date value, the numeric sentinels are swapped for DateTime bounds
                    // before comparing. All comparisons go through VarToDouble, while minVal and
                    // maxVal keep the original date values.
                    case VARTYPE_DATETIME:
                      if (isAllInt) 
                      {
                        valueInfo = false;
                        minVal = DateTime.MaxValue;
                        maxVal = DateTime.MinValue;
                      }
                      calcUniqueListAdd          (valu, tmpList);
                      if( LorlaRel.NDK.__Global.VarToDouble(valu) < LorlaRel.NDK.__Global.VarToDouble(minVal) )  minVal = valu;
                      if( LorlaRel.NDK.__Global.VarToDouble(valu) > LorlaRel.NDK.__Global.VarToDouble(maxVal)) maxVal = valu;
                      break;
                    // Other variant types are stored in uniqueList in their original form but
                    // converted to double before the min and max comparison, so minVal and maxVal
                    // hold doubles.
                    default:
                      if (isAllInt) valueInfo = false;
                      calcUniqueListAdd          (valu, tmpList);
                      valu = LorlaRel.NDK.__Global.VarToDouble(valu);
                      if( LorlaRel.NDK.__Global.VarToDouble(valu) < LorlaRel.NDK.__Global.VarToDouble(minVal) )  minVal = valu;
                      if (LorlaRel.NDK.__Global.VarToDouble(valu) > LorlaRel.NDK.__Global.VarToDouble(maxVal)) maxVal = valu;
                      break;
                  }
                  isAllInt = false;
                }
                shp = layer.FindNext();
              }
            }
            finally
            {
              tmp = query;
              LorlaRel.NDK.__Global.FreeObject(ref tmp);
              query = (DRAROVEL_SqlQuery) tmp;
            }
          }
          finally
          {
            tmp = tmpList;
            LorlaRel.NDK.__Global.FreeObject( ref tmp ) ;
            tmpList = (DRAROVEL_StringList) tmp;
          }
          // The values are sorted here, which sets both the display order and the order of the
          // sections Apply creates.
          uniqueList.Sort();
          // The edits show the numeric form of min and max, and the mid edit shows their mean; for
          // example, min 10 and max 30 give 20.
          edtMin.Text = LorlaRel.NDK.__Global.VarToDouble(minVal).ToString();
          edtMax.Text = LorlaRel.NDK.__Global.VarToDouble(maxVal).ToString();
          edtMid.Text = LorlaRel.NDK.__Global.VarToDouble((LorlaRel.NDK.__Global.VarToDouble(maxVal) + LorlaRel.NDK.__Global.VarToDouble(minVal)) / 2).ToString();
          memFound.Clear();
          // Notices for the unique-value limit and the scan limit come first in memFound, each
          // formatted with its limit, followed by one line per distinct value.
          if (recordInfo ) memFound.AppendText(LorlaRel.RTL.__Global.Format(LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_VALLIMIT), new object[] { uniqueMax}) + "\r\n");
          if (recLimitFound ) memFound.AppendText(LorlaRel.RTL.__Global.Format(LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RECLIMIT), new object[] {uniqueSearchMax}) + "\r\n");
          int i;
          for ( i =  0 ; i <= uniqueList.Count-1; ++i)
             memFound.AppendText(uniqueList[i] + "\r\n");

          // Continuous rendering is disabled when valueInfo marks text values. Unique is chosen
          // for text or when neither limit was hit; otherwise, for example numeric data with more
          // than uniqueMax distinct values, continuous is preselected.
          rdbUnique.Checked = false;
          rdbContinous.Checked = false ;
          rdbContinous.Enabled = !valueInfo;
          if (valueInfo || !( recordInfo || recLimitFound ) )
            rdbUnique.Checked = true ;
          else
            rdbContinous.Checked = true ;

        }

        /// <summary>
        /// Adds a value only if its string form is not yet in the sorted index, so values with
        /// equal text count as one. Once the index holds uniqueMax entries, further new values are
        /// dropped and recordInfo is set. Returns the current count of uniqueList.
        /// </summary>
        private int calcUniqueListAdd(Object val, DRAROVEL_StringList list)
        {
          int p = 0;
          string str ;
          str = LorlaRel.NDK.__Global.VarToString(val);
          if (!list.Find(str, ref p))
            if (list.Count < uniqueMax)
            {
              list.Add(str);
              uniqueList.Add(val);
            }
            else
            {
              recordInfo = true;
            }

          return uniqueList.Count ;
        }

        /// <summary>
        /// Adds the ADO recordset's fields accepted by JoinFieldInfo to the formula list under
        /// their join-field names; Execute calls it only when the layer has no DataTable join.
        /// </summary>
        private void calcUniqueListJoin(DRAROVEL_StringList list)
        {
          for ( int i =  0 ; i <= ((ADODB.Recordset)layer.JoinADO).Fields.Count - 1; ++i)
            if (LorlaRel.NDK.__Global.JoinFieldInfo(((ADODB.Recordset)layer.JoinADO).Fields[i]))
              list.Add(LorlaRel.NDK.__Global.ToJoinFieldName(((ADODB.Recordset)layer.JoinADO).Fields[i].Name));
        }

        #endregion //Helpers

        /// <summary>
        /// OnLoad procedure.
        /// </summary>
		private void FormLoad(Object sender, System.EventArgs e)
		{
		}

		/// <summary>
        /// Load Localization for component
		/// </summary>
		private void TranslateStrings()
		{
          // uniqueList and currentStep are first set here, so this must run in the constructor
          // before Execute or calcUniqueList use them. The form font gets the localized charset.
          uniqueList = new DRAROVEL_VariantList();
          currentStep = 0;
		  this.Font = new System.Drawing.Font(this.Font.Name, this.Font.Size, this.Font.Style, this.Font.Unit, LorlaRel.NDK.__Global.GisLocalizedCharset(), this.Font.GdiVerticalFont);

                  // Captions come from localized resources; Next and Previous also pass through
                  // PrepareLabel, while other captions are used as returned.
                  this.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RENDER);
        btnHelp.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_BTN_HELP);
        btnCancel.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_BTN_CANCEL);
        btnApply.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_BTN_APPLY);
        btnNext.Text = LorlaRel.NDK.__Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_BTN_NEXT));
        btnPrevious.Text = LorlaRel.NDK.__Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_BTN_PREVIOUS));
        lblFormula1.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_FORMULA);
        rdbUnique.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBUNIQUE);
        rdbContinous.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBCONTINOUS);
        lblUnique.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLUNIQUE);
        lblMin.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLMIN);
        lblMax.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLMAX);
        chkAvg.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CHKAVG);
        chkLog.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CHKLOG);
        gbxShapeType.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_GRPSHAPE);
        gbxValue.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_GRPVALUE);
        rdbMarker.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBMARKER);
        rdbLine.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBLINE);
        rdbArea.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBAREA);
        rbdSize.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RBDSIZE);
        rbdColor.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RBDCOLOR);
        rbdOutlineWidth.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_OUTLINEWIDTH);
        rbdOutlineColor.Text = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_OUTLINECOLOR);
        // Limits are reset to their defaults on each construction, with the same numbers as the
        // field initializers.
        uniqueMax = 256 ;
        uniqueSearchMax = 16*1024 ;
		}

		#region private

        /// <summary>
        /// Designer layout. Steps 2 and 3 and the Apply button sit at their own positions here and
        /// are moved over step one and Next by Execute, which also replaces the initial ClientSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlStep1 = new System.Windows.Forms.Panel();
            this.cbbFormula = new System.Windows.Forms.ComboBox();
            this.lblFormula1 = new System.Windows.Forms.Label();
            this.pnlStep2 = new System.Windows.Forms.Panel();
            this.chkLog = new System.Windows.Forms.CheckBox();
            this.chkAvg = new System.Windows.Forms.CheckBox();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.rdbContinous = new System.Windows.Forms.RadioButton();
            this.memFound = new System.Windows.Forms.TextBox();
            this.lblUnique = new System.Windows.Forms.Label();
            this.rdbUnique = new System.Windows.Forms.RadioButton();
            this.pnlStep3 = new System.Windows.Forms.Panel();
            this.gbxValue = new System.Windows.Forms.GroupBox();
            this.rbdOutlineColor = new System.Windows.Forms.RadioButton();
            this.rbdOutlineWidth = new System.Windows.Forms.RadioButton();
            this.rbdColor = new System.Windows.Forms.RadioButton();
            this.rbdSize = new System.Windows.Forms.RadioButton();
            this.gbxShapeType = new System.Windows.Forms.GroupBox();
            this.rdbArea = new System.Windows.Forms.RadioButton();
            this.rdbLine = new System.Windows.Forms.RadioButton();
            this.rdbMarker = new System.Windows.Forms.RadioButton();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pnlStep1.SuspendLayout();
            this.pnlStep2.SuspendLayout();
            this.pnlStep3.SuspendLayout();
            this.gbxValue.SuspendLayout();
            this.gbxShapeType.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(368, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(368, 40);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(73, 25);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "Help";
            // 
            // pnlStep1
            // 
            this.pnlStep1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep1.Controls.Add(this.cbbFormula);
            this.pnlStep1.Controls.Add(this.lblFormula1);
            this.pnlStep1.Location = new System.Drawing.Point(8, 8);
            this.pnlStep1.Name = "pnlStep1";
            this.pnlStep1.Size = new System.Drawing.Size(353, 217);
            this.pnlStep1.TabIndex = 2;
            // 
            // cbbFormula
            // 
            this.cbbFormula.Location = new System.Drawing.Point(8, 32);
            this.cbbFormula.Name = "cbbFormula";
            this.cbbFormula.Size = new System.Drawing.Size(337, 21);
            this.cbbFormula.TabIndex = 1;
            // 
            // lblFormula1
            // 
            this.lblFormula1.Location = new System.Drawing.Point(8, 16);
            this.lblFormula1.Name = "lblFormula1";
            this.lblFormula1.Size = new System.Drawing.Size(336, 13);
            this.lblFormula1.TabIndex = 0;
            this.lblFormula1.Text = "Coloring formula";
            // 
            // pnlStep2
            // 
            this.pnlStep2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep2.Controls.Add(this.chkLog);
            this.pnlStep2.Controls.Add(this.chkAvg);
            this.pnlStep2.Controls.Add(this.lblMax);
            this.pnlStep2.Controls.Add(this.lblMin);
            this.pnlStep2.Controls.Add(this.rdbContinous);
            this.pnlStep2.Controls.Add(this.memFound);
            this.pnlStep2.Controls.Add(this.lblUnique);
            this.pnlStep2.Controls.Add(this.rdbUnique);
            this.pnlStep2.Location = new System.Drawing.Point(488, 8);
            this.pnlStep2.Name = "pnlStep2";
            this.pnlStep2.Size = new System.Drawing.Size(353, 217);
            this.pnlStep2.TabIndex = 3;
            // 
            // chkLog
            // 
            this.chkLog.Location = new System.Drawing.Point(208, 152);
            this.chkLog.Name = "chkLog";
            this.chkLog.Size = new System.Drawing.Size(137, 17);
            this.chkLog.TabIndex = 10;
            this.chkLog.Text = "logarithmic";
            // 
            // chkAvg
            // 
            this.chkAvg.Location = new System.Drawing.Point(208, 112);
            this.chkAvg.Name = "chkAvg";
            this.chkAvg.Size = new System.Drawing.Size(137, 17);
            this.chkAvg.TabIndex = 8;
            this.chkAvg.Text = "add average";
            // 
            // lblMax
            // 
            this.lblMax.Location = new System.Drawing.Point(208, 72);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(67, 13);
            this.lblMax.TabIndex = 6;
            this.lblMax.Text = "Maximum:";
            // 
            // lblMin
            // 
            this.lblMin.Location = new System.Drawing.Point(208, 32);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(64, 13);
            this.lblMin.TabIndex = 4;
            this.lblMin.Text = "Minimum:";
            // 
            // rdbContinous
            // 
            this.rdbContinous.Location = new System.Drawing.Point(184, 8);
            this.rdbContinous.Name = "rdbContinous";
            this.rdbContinous.Size = new System.Drawing.Size(161, 17);
            this.rdbContinous.TabIndex = 3;
            this.rdbContinous.Text = "Continous";
            // 
            // memFound
            // 
            this.memFound.Location = new System.Drawing.Point(40, 48);
            this.memFound.Multiline = true;
            this.memFound.Name = "memFound";
            this.memFound.ReadOnly = true;
            this.memFound.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.memFound.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.memFound.Size = new System.Drawing.Size(137, 113);
            this.memFound.TabIndex = 2;
            this.memFound.Text = "";
            // 
            // lblUnique
            // 
            this.lblUnique.Location = new System.Drawing.Point(40, 32);
            this.lblUnique.Name = "lblUnique";
            this.lblUnique.Size = new System.Drawing.Size(81, 13);
            this.lblUnique.TabIndex = 1;
            this.lblUnique.Text = "Unique values:";
            // 
            // rdbUnique
            // 
            this.rdbUnique.Location = new System.Drawing.Point(16, 8);
            this.rdbUnique.Name = "rdbUnique";
            this.rdbUnique.Size = new System.Drawing.Size(161, 17);
            this.rdbUnique.TabIndex = 0;
            this.rdbUnique.Text = "Unique";
            // 
            // pnlStep3
            // 
            this.pnlStep3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep3.Controls.Add(this.gbxValue);
            this.pnlStep3.Controls.Add(this.gbxShapeType);
            this.pnlStep3.Location = new System.Drawing.Point(488, 232);
            this.pnlStep3.Name = "pnlStep3";
            this.pnlStep3.Size = new System.Drawing.Size(353, 217);
            this.pnlStep3.TabIndex = 4;
            // 
            // gbxValue
            // 
            this.gbxValue.Controls.Add(this.rbdOutlineColor);
            this.gbxValue.Controls.Add(this.rbdOutlineWidth);
            this.gbxValue.Controls.Add(this.rbdColor);
            this.gbxValue.Controls.Add(this.rbdSize);
            this.gbxValue.Location = new System.Drawing.Point(184, 8);
            this.gbxValue.Name = "gbxValue";
            this.gbxValue.Size = new System.Drawing.Size(153, 121);
            this.gbxValue.TabIndex = 1;
            this.gbxValue.TabStop = false;
            this.gbxValue.Text = "Changed value";
            // 
            // rbdOutlineColor
            // 
            this.rbdOutlineColor.Location = new System.Drawing.Point(8, 96);
            this.rbdOutlineColor.Name = "rbdOutlineColor";
            this.rbdOutlineColor.Size = new System.Drawing.Size(137, 17);
            this.rbdOutlineColor.TabIndex = 3;
            this.rbdOutlineColor.Text = "Outline color";
            // 
            // rbdOutlineWidth
            // 
            this.rbdOutlineWidth.Location = new System.Drawing.Point(8, 72);
            this.rbdOutlineWidth.Name = "rbdOutlineWidth";
            this.rbdOutlineWidth.Size = new System.Drawing.Size(137, 17);
            this.rbdOutlineWidth.TabIndex = 2;
            this.rbdOutlineWidth.Text = "Outline width";
            // 
            // rbdColor
            // 
            this.rbdColor.Checked = true;
            this.rbdColor.Location = new System.Drawing.Point(8, 48);
            this.rbdColor.Name = "rbdColor";
            this.rbdColor.Size = new System.Drawing.Size(137, 17);
            this.rbdColor.TabIndex = 1;
            this.rbdColor.TabStop = true;
            this.rbdColor.Text = "Color";
            // 
            // rbdSize
            // 
            this.rbdSize.Location = new System.Drawing.Point(8, 24);
            this.rbdSize.Name = "rbdSize";
            this.rbdSize.Size = new System.Drawing.Size(137, 17);
            this.rbdSize.TabIndex = 0;
            this.rbdSize.Text = "Size";
            // 
            // gbxShapeType
            // 
            this.gbxShapeType.Controls.Add(this.rdbArea);
            this.gbxShapeType.Controls.Add(this.rdbLine);
            this.gbxShapeType.Controls.Add(this.rdbMarker);
            this.gbxShapeType.Location = new System.Drawing.Point(16, 8);
            this.gbxShapeType.Name = "gbxShapeType";
            this.gbxShapeType.Size = new System.Drawing.Size(153, 121);
            this.gbxShapeType.TabIndex = 0;
            this.gbxShapeType.TabStop = false;
            this.gbxShapeType.Text = "Shape type";
            // 
            // rdbArea
            // 
            this.rdbArea.Location = new System.Drawing.Point(8, 72);
            this.rdbArea.Name = "rdbArea";
            this.rdbArea.Size = new System.Drawing.Size(137, 17);
            this.rdbArea.TabIndex = 2;
            this.rdbArea.Text = ".Area";
            // 
            // rdbLine
            // 
            this.rdbLine.Location = new System.Drawing.Point(8, 48);
            this.rdbLine.Name = "rdbLine";
            this.rdbLine.Size = new System.Drawing.Size(137, 17);
            this.rdbLine.TabIndex = 1;
            this.rdbLine.Text = ".Line";
            // 
            // rdbMarker
            // 
            this.rdbMarker.Location = new System.Drawing.Point(8, 24);
            this.rdbMarker.Name = "rdbMarker";
            this.rdbMarker.Size = new System.Drawing.Size(137, 17);
            this.rdbMarker.TabIndex = 0;
            this.rdbMarker.Text = "Marker";
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(200, 192);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(73, 25);
            this.btnPrevious.TabIndex = 5;
            this.btnPrevious.Text = "<< &Previous";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(280, 192);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(73, 25);
            this.btnNext.TabIndex = 6;
            this.btnNext.Text = "&Next >>";
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(280, 232);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(73, 25);
            this.btnApply.TabIndex = 7;
            this.btnApply.Text = "&Apply";
            // 
            // DRAROVEL_ControlLegendVectorWiz
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(896, 462);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.pnlStep3);
            this.Controls.Add(this.pnlStep2);
            this.Controls.Add(this.pnlStep1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(115, 127);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRAROVEL_ControlLegendVectorWiz";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wizard - color coding";
            this.pnlStep1.ResumeLayout(false);
            this.pnlStep2.ResumeLayout(false);
            this.pnlStep3.ResumeLayout(false);
            this.gbxValue.ResumeLayout(false);
            this.gbxShapeType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Attach event handlers and create value editors.
        /// </summary>
        private void initializeControls()
        {
            // Handlers are attached here rather than in InitializeComponent. KeyDown relies on
            // KeyPreview, set in the designer code, so the form sees keys before the focused
            // control does.
            btnCancel.Click += new System.EventHandler( btnCancel_Click );
            btnHelp.Click += new System.EventHandler( btnHelp_Click );
            rdbContinous.Click += new System.EventHandler( rdbContinous_Click );
            rdbUnique.Click += new System.EventHandler( rdbUnique_Click );
            btnPrevious.Click += new System.EventHandler( btnPrevious_Click );
            btnNext.Click += new System.EventHandler( btnNext_Click );
            btnApply.Click += new System.EventHandler( btnApply_Click );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( DRAROVEL_ControlLegendVectorWiz_KeyDown );
            this.Load += new System.EventHandler( FormLoad );

            // 
            // edtMin
            // 
            edtMin = new DRAROVEL_SpinEdit();
            // Each spin edit has increment 0, a range of ±1e308 and precision 20, and shows the
            // values written by calcUniqueList; Apply reads them back with DotStrToFloat.
            edtMin.Increment = 0;
            edtMin.Location = new System.Drawing.Point(208, 48);
            edtMin.MinVal = -1e+308;
            edtMin.MaxVal = 1e+308;
            edtMin.Mode = DRAROVEL_SpinEditMode.spinVALUE;
            edtMin.Precision = 20;
            edtMin.Size = new System.Drawing.Size(121, 21);
            edtMin.TabIndex = 5;
            // Added to pnlStep2 so that showBuilder shows, hides and enables it together with the
            // continuous-rendering options.
            pnlStep2.Controls.Add(edtMin);
            // 
            // edtMax
            // 
            edtMax = new DRAROVEL_SpinEdit();
            edtMax.Increment = 0;
            edtMax.Location = new System.Drawing.Point(208, 88);
            edtMax.MinVal = -1e+308;
            edtMax.MaxVal = 1e+308;
            edtMax.Mode = DRAROVEL_SpinEditMode.spinVALUE;
            edtMax.Precision = 20;
            edtMax.Size = new System.Drawing.Size(121, 21);
            edtMax.TabIndex = 7;
            pnlStep2.Controls.Add(edtMax);
            // 
            // edtMid
            // 
            edtMid = new DRAROVEL_SpinEdit();
            edtMid.Increment = 0;
            edtMid.Location = new System.Drawing.Point(208, 128);
            edtMid.MinVal = -1e+308;
            edtMid.MaxVal = 1e+308;
            edtMid.Mode = DRAROVEL_SpinEditMode.spinVALUE;
            edtMid.Precision = 20;
            edtMid.Size = new System.Drawing.Size(121, 21);
            edtMid.TabIndex = 9;
            pnlStep2.Controls.Add(edtMid);
        }

        /// <summary>
        /// Setting the result closes the modal dialog and leaves prmList untouched.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Works on a copy of prmList, so the caller's list changes only through the final Assign;
        /// the copy is freed in finally either way.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            DRAROVEL_ParamsList lp = new DRAROVEL_ParamsList() ;
            object tmp ;
            try
            {
            	lp.Assign( prmList ) ;

            // Deletes all sections but the first, working from the end so that indices stay valid;
            // the first section keeps its settings, including its query.
            for (int i = lp.Count-1; i >= 1; --i) {

            	lp.Selected = i ;
                lp.Delete();
              } ;

              // Unique mode: section 0 becomes the catch-all, and one new section is added per
              // distinct value, in uniqueList's sorted order.
              if (rdbUnique.Checked)
              {
            	  DRAROVEL_ParamsSectionVector sctn = lp[0] as DRAROVEL_ParamsSectionVector;
                sctn.Visible = true                 ;
                sctn.Render.Expression = "";
                // One Random is shared by all sections and released with FreeObject after the
                // loop.
                var rint = new Random() ;
                for (int i =  0 ; i <= uniqueList.Count-1; ++i) {

                 string txt = "";
                  lp.Add();
                  sctn = lp[lp.Count-1] as DRAROVEL_ParamsSectionVector;
                  sctn.Visible = true                 ;
                  sctn.Render.Expression = "";
                  // The section query compares the formula with the value. Text values are
                  // single-quoted and other values are written as a dot-decimal number, giving for
                  // example ASCAREA(POP)=1500.
                  if (valueInfo)
                      txt =  LorlaRel.RTL.__Global.Format ("ASCAREA(%s)=%s", new object[] {
                              cbbFormula.Text, LorlaRel.RTL.__Global.QuotedStr(LorlaRel.NDK.__Global.VarToString(uniqueList[i]), '\'' )
                  		 } ) ;
                  else
                      txt =  LorlaRel.RTL.__Global.Format ("ASCAREA(%s)=%s", new object[] {
                        cbbFormula.Text, LorlaRel.NDK.__Global.DotFloatToStr(LorlaRel.NDK.__Global.VarToDouble(uniqueList[i]))
                        		 } ) ;

                  // d grows with the value index from 1 up to just under 250; with 10 values,
                  // index 0 gives 1, index 4 gives 100 and index 9 gives 225.
                  int d = Math.Max( 1, i*250/uniqueList.Count ) ;
                  // Each channel is 127 to 254 from Next(128)+127, packed as a Win32 color value
                  // with red in the low byte and blue in the high byte.
                  Color col = System.Drawing.ColorTranslator.FromWin32
                        ( (rint.Next(128)+127 )*256*256 +
                          (rint.Next(128)+127 )*256 +
                          (rint.Next(128)+127 ) );
                  // Only the property matching the chosen value radio is set: markers get size
                  // d+15, lines get width d, and the other properties take d or the random color.
                  // Area has no size branch, matching showBuilder disabling Size for areas.
                  if (rdbMarker.Checked)
                  {
                    if (rbdSize.Checked)
                      sctn.Marker.Size = d + 15;
                    else
                    if (rbdColor.Checked)
                      sctn.Marker.Color = col;
                    else
                    if (rbdOutlineWidth.Checked)
                      sctn.Marker.OutlineWidth = d;
                    else if (rbdOutlineColor.Checked)
                      sctn.Marker.OutlineColor = col;
                    sctn.Marker.ShowLegend=true;
                  }
                  else
                  if (rdbLine.Checked)
                  {
                    if (rbdSize.Checked)
                      sctn.Line.Width = d;
                    else
                    if (rbdColor.Checked)
                      sctn.Line.Color = col;
                    else
                    if (rbdOutlineWidth.Checked)
                      sctn.Line.OutlineWidth = d;
                    else
                    if (rbdOutlineColor.Checked)
                      sctn.Line.OutlineColor = col;
                    sctn.Line.ShowLegend=true;
                  }
                  else if (rdbArea.Checked)
                  {
                    if (rbdColor.Checked)
                      sctn.Area.Color = col;
                    else
                    if (rbdOutlineWidth.Checked)
                      sctn.Area.OutlineWidth = d;
                    else
                    if (rbdOutlineColor.Checked)
                      sctn.Area.OutlineColor = col;
                    sctn.Area.ShowLegend=true;
                  }
                  // The legend text is the value itself, and the value condition is ANDed onto any
                  // query the new section already carries.
                  sctn.Legend = LorlaRel.NDK.__Global.VarToString(uniqueList[i]);
                  if ( !LorlaRel.NDK.__Global.IsStringEmpty( sctn.Query ) && !LorlaRel.NDK.__Global.IsStringEmpty( txt ) )
                      sctn.Query = LorlaRel.RTL.__Global.Format ("%s AND %s", new object[] { sctn.Query, txt }
                             ) ;
                  else
                      sctn.Query = txt ;
                } ;
                tmp = rint ;
                LorlaRel.NDK.__Global.FreeObject( ref tmp ) ;
                rint = (Random) tmp ;
                // Section 0's chosen property is reset to a fixed default. Its legend entry,
                // labelled with the localized "other" text, is shown only when some values were
                // left out by either limit.
                sctn = lp[0] as DRAROVEL_ParamsSectionVector ;
                if (rdbMarker.Checked)
                {
                  if ( rbdSize.Checked )
                    sctn.Marker.Size = 150;
                  else if ( rbdColor.Checked )
                    sctn.Marker.Color = Color.Red ;
                  else if ( rbdOutlineWidth.Checked )
                    sctn.Marker.OutlineWidth = 0;
                  else if ( rbdOutlineColor.Checked )
                    sctn.Marker.OutlineColor = Color.Black ;
                  sctn.Marker.ShowLegend = recordInfo || recLimitFound;
                }
                else
                if (rdbLine.Checked)
                {
                  if ( rbdSize.Checked )
                    sctn.Line.Width = 1 ;
                  else if( rbdColor.Checked )
                    sctn.Line.Color = Color.Black ;
                  else if( rbdOutlineWidth.Checked )
                    sctn.Line.OutlineWidth = 0 ;
                  else if( rbdOutlineColor.Checked )
                    sctn.Line.OutlineColor = Color.Black  ;
                  sctn.Line.ShowLegend = recordInfo || recLimitFound;
                }
                else
                if (rdbArea.Checked)
                {
                  if ( rbdColor.Checked )
                    sctn.Area.Color = Color.Gray   ;
                  else if( rbdOutlineWidth.Checked )
                    sctn.Area.OutlineWidth = 1  ;
                  else if( rbdOutlineColor.Checked )
                    sctn.Area.OutlineColor = Color.Black ;
                  sctn.Area.ShowLegend = recordInfo || recLimitFound;
                }
                sctn.Legend = LorlaRel.NDK.__Global._rsrc (ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TEXT_OTHER);
              }
              else
              {
              	// Continuous mode: the trimming loop leaves at most one section, so the last
              	// section is the first one, and its render expression becomes the formula.
              	DRAROVEL_ParamsSectionVector sctn = lp[lp.Count-1] as DRAROVEL_ParamsSectionVector;
                sctn.Visible = true                               ;
                sctn.Render.Expression = "";
                sctn.Render.Expression = cbbFormula.Text;
                // With the average option, the main range runs from mid to max and the extra range
                // from min to mid, five zones each; min 0, mid 50 and max 100 give 50..100 and
                // 0..50. Otherwise there is a single min-to-max range and the extra range is
                // zeroed. A logarithmic choice is passed as a negative zone count.
                if (chkAvg.Checked)
                {
                  sctn.Render.MinVal = LorlaRel.NDK.__Global.DotStrToFloat(edtMid.Text);
                  sctn.Render.MaxVal = LorlaRel.NDK.__Global.DotStrToFloat(edtMax.Text);
                  if (chkLog.Checked)
                    sctn.Render.Zones = -(5);
                  else
                    sctn.Render.Zones = 5 ;
                  sctn.Render.MinValEx = LorlaRel.NDK.__Global.DotStrToFloat(edtMin.Text);
                  sctn.Render.MaxValEx = LorlaRel.NDK.__Global.DotStrToFloat(edtMid.Text);
                  if (chkLog.Checked)
                    sctn.Render.ZonesEx = -5;
                  else
                    sctn.Render.ZonesEx = 5 ;
                }
                else
                {
                  sctn.Render.MinVal = LorlaRel.NDK.__Global.DotStrToFloat(edtMin.Text);
                  sctn.Render.MaxVal = LorlaRel.NDK.__Global.DotStrToFloat(edtMax.Text);
                  if (chkLog.Checked)
                    sctn.Render.Zones = -(5);
                  else
                    sctn.Render.Zones = 5 ;
                  sctn.Render.MinValEx = 0;
                  sctn.Render.MaxValEx = 0;
                  sctn.Render.ZonesEx = 0 ;
                }

                // d and col are fixed values applied to whichever property is selected, as in
                // unique mode, but the same for every feature.
                int d = -268435455 ;
                Color col = System.Drawing.ColorTranslator.FromWin32( 0xFF9933 );
                if (rdbMarker.Checked)
                {
                  if (rbdSize.Checked)
                      sctn.Marker.Size = d+15;
                  else
                    if (rbdColor.Checked)
                      sctn.Marker.Color = col;
                    else
                    if (rbdOutlineWidth.Checked)
                      sctn.Marker.OutlineWidth = d;
                    else if (rbdOutlineColor.Checked)
                      sctn.Marker.OutlineColor = col;
                  sctn.Marker.ShowLegend=true;
                }
                else
                if (rdbLine.Checked)
                {
                    if (rbdSize.Checked)
                      sctn.Line.Width = d;
                    else
                    if (rbdColor.Checked)
                      sctn.Line.Color = col;
                    else
                    if (rbdOutlineWidth.Checked)
                      sctn.Line.OutlineWidth = d;
                    else
                    if (rbdOutlineColor.Checked)
                      sctn.Line.OutlineColor = col;
                  sctn.Line.ShowLegend=true;
                }
                else if (rdbArea.Checked)
                {
                    if (rbdColor.Checked)
                      sctn.Area.Color = col;
                    else
                    if (rbdOutlineWidth.Checked)
                      sctn.Area.OutlineWidth = d;
                    else
                    if (rbdOutlineColor.Checked)
                      sctn.Area.OutlineColor = col;
                  sctn.Area.ShowLegend=true;
                }
              }
              // Copies the built list back into the caller's prmList before the OK result closes
              // the dialog.
              prmList.Assign(lp);
            }
            finally
            {
              tmp = lp ;
              LorlaRel.NDK.__Global.FreeObject( ref tmp );
              lp = (DRAROVEL_ParamsList) tmp ;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles form-level keys, which arrive first because of KeyPreview. Enter calls
        /// btnNextClick directly, so unlike the Next button it does not run showBuilder afterward.
        /// </summary>
        private void DRAROVEL_ControlLegendVectorWiz_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
        {
            if (e.KeyCode == Keys.Escape)                    // ESC gasi okno
                btnCancel_Click(sender, e);
            else
            if (e.KeyCode == Keys.Enter)                     // ENTER - obsluga enter
                btnNextClick(sender, e);
            else
            if (e.KeyCode == Keys.F1)                      // F1 - obsluga HELP
                btnHelp_Click(sender, e);
        }

        /// <summary>
        /// Raises the help event with the form's Name as its argument; nothing happens when no
        /// handler was given.
        /// </summary>
        private void btnHelp_Click(object sender,
                                  System.EventArgs e)
        {
            if ( pOnHelp != null )
            pOnHelp( this, new DRAROVEL_HelpEventArgs( Name ) );
        }

        /// <summary>
        /// Each navigation click changes the step first and then refreshes the control states for
        /// the new step.
        /// </summary>
        private void btnPrevious_Click(object sender, System.EventArgs e)
        {
          btnBackClick(sender, e);
          showBuilder();
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
          btnNextClick(sender, e);
          showBuilder();
        }

        /// <summary>
        /// Switching between unique and continuous reruns showBuilder so that only the chosen
        /// group's controls stay enabled.
        /// </summary>
        private void rdbUnique_Click(object sender, System.EventArgs e)
        {
          showBuilder();
        }

        private void rdbContinous_Click(object sender, System.EventArgs e)
        {
          showBuilder();
        }

        private void showBuilder()
        {
            switch (currentStep){
                // Next is enabled only when the formula text is not blank after trimming.
                case 0: btnNext.Enabled = !LorlaRel.NDK.__Global.IsStringEmpty( cbbFormula.Text.Trim() ) ;
                   break;

                case 1:
                 {
                   bool en ;

                   // In step 1, each group's visibility follows its radio button's Enabled state
                   // and its enabled state follows Checked; the mid edit is visible only while the
                   // average box is checked.
                   en = rdbUnique.Enabled ;
                   lblUnique.Visible = en;
                   memFound.Visible = en;

                   en = rdbUnique.Checked ;
                   lblUnique.Enabled = en;
                   memFound.Enabled = en;

                   en = rdbContinous.Enabled ;
                   lblMin.Visible = en;
                   edtMin.Visible = en;
                   lblMax.Visible = en;
                   edtMax.Visible = en;
                   chkAvg.Visible = en;
                   edtMid.Visible = chkAvg.Checked;
                   chkLog.Visible = en;

                   en = rdbContinous.Checked ;
                   lblMin.Enabled = en;
                   edtMin.Enabled = en;
                   lblMax.Enabled = en;
                   edtMax.Enabled = en;
                   chkAvg.Enabled = en;
                   edtMid.Enabled = en;
                   chkLog.Enabled = en;

                 }
                 break;

                case 2 :
                 {

                   // In step 2, the shape radios are enabled from the layer's supported-shape
                   // bits: point or multipoint for markers, arc for lines and polygon for areas.
                   // Size is enabled only for markers or lines.
                   rdbMarker.Enabled = ( (int)layer.SupportedShapes & SHAPE_MASK_POINT)!=0
                       || ( (int)layer.SupportedShapes & SHAPE_MASK_MULTIPOINT)!=0 ;
                   rdbLine.Enabled = ( (int)layer.SupportedShapes & SHAPE_MASK_ARC)!=0;
                   rdbArea.Enabled = ( (int)layer.SupportedShapes & SHAPE_MASK_POLYGON)!=0;

                   rbdSize.Enabled = !( rdbMarker.Checked ) ? rdbLine.Checked : true;

                 }
                 break;
           }
           // Previous is available from step 1 onward.
           btnPrevious.Enabled = currentStep >0;
        }

        /// <summary>
        /// From step 0 it runs the value scan. From step 1 it preselects the shape radio matching
        /// shptype, shows step 3 and swaps Next for Apply. At step 2 it does nothing.
        /// </summary>
        private void btnNextClick(object sender, System.EventArgs e)
        {
          switch (currentStep)
          {
            case 0:
              btnNextClickAdd (sender, e);
              break;
            case 1:
              switch (shptype)
              {
                case DRAROVEL_ShapeType.gisShapeTypePoint:
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                  rdbMarker.Checked = true;
                  break;
                case DRAROVEL_ShapeType.gisShapeTypeArc:
                  rdbLine.Checked = true;
                  break;
                case DRAROVEL_ShapeType.gisShapeTypePolygon:
                  rdbArea.Checked = true;
                  break;
                // For any other shape type, no shape radio is preselected here.
                default:
                  break; // unknown
              }

              currentStep = currentStep + 1;
              pnlStep2.Visible = false;
              pnlStep3.Visible = true;
              btnNext.Visible = false;
              btnApply.Visible = true;
              break;
          }
        }

        /// <summary>
        /// Runs the scan before showing step 2 so that memFound, the range edits and the radio
        /// preselection are ready; the output parameters are discarded.
        /// </summary>
        private void btnNextClickAdd(object sender, System.EventArgs e)
        {
          DRAROVEL_StringList tmpList = null;
          int maxInf = 0;
          bool isAllInt = false;

          calcUniqueList (ref tmpList, ref maxInf, ref isAllInt);
          currentStep = currentStep + 1;
          pnlStep1.Visible = false;
          pnlStep2.Visible = true;
        }

        /// <summary>
        /// Reverses btnNextClick: step 1 returns to the formula page, and step 2 returns to the
        /// value page with Next restored in place of Apply. Going back does not rescan, and at step
        /// 0 nothing happens.
        /// </summary>
        private void btnBackClick(object sender, System.EventArgs e)
        {
          switch (currentStep)
          {
            case 0:
              return;
            case 1:
              currentStep = currentStep - 1;
              pnlStep2.Visible = false;
              pnlStep1.Visible = true;
              break;
            case 2:
              currentStep = currentStep - 1;
              pnlStep3.Visible = false;
              pnlStep2.Visible = true;
              btnApply.Visible = false;
              btnNext.Visible = true;
              break;
          }
        }

        #endregion // private

    }//class
}//namespace
