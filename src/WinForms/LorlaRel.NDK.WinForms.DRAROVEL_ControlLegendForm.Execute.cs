/*
 * Fills and shows a modal dialog for configuring a layer's legend. Execute stores the layer, the
 * legend and the help handler, then builds two field-name lists from a vector layer's own fields
 * and its join columns. It loads these lists into the combo boxes and the tab field lists, then
 * frees them. Next it picks which tab pages appear from the layer type and its supported shape
 * bits, copies the layer settings into the prm fields, and selects a starting tab. It runs the
 * selection handlers before ShowDialog so that the dependent controls match. The small helpers
 * split colon-separated text, append the ignore-all text, format scales and read ADO join fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.NDK.__Global;
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   Form for legend configuration.
	/// </summary>
	internal partial class DRAROVEL_ControlLegendForm : Form
	{
		/// <summary>
		/// Configuration of the legend for the layer.
		/// </summary>
		/// <param name="_layer">
		/// layer to be modified
		/// </param>
		/// <param name="_legend">
		/// parent legend control
		/// </param>
		/// <param name="_onhelp">
		/// onHelp event
		/// </param>
		/// <returns>
		/// DialogResult.
		/// </returns>
		public DialogResult Execute( DRAROVEL_LayerAbstract _layer,
									 DRAROVEL_ControlLegend _legend,
                                     DRAROVEL_HelpEvent _onhelp
								   )
		{
			// set params

			layer = _layer;
            legend = _legend;
            this.pOnHelp = _onhelp;

            // The help button is shown only when a help handler was passed in, and every sub-tab
            // below gets that same handler, null included.
            btnHelp.Visible = (this.pOnHelp != null);

            tabColor.OnHelp = this.pOnHelp;
            tabMarker.OnHelp = this.pOnHelp;
            tabLine.OnHelp = this.pOnHelp;
            tabFill.OnHelp = this.pOnHelp;
            tabLabel.OnHelp = this.pOnHelp;
            tabScaleRange.OnHelp = this.pOnHelp;
            tabClassSet.OnHelp = this.pOnHelp;
            tabClassProperties.OnHelp = this.pOnHelp;
            tabClassBuilder.OnHelp = this.pOnHelp;
            tabViewerLayer.OnHelp = this.pOnHelp;
            tabGridImage.OnHelp = this.pOnHelp;
            tabSelector.OnHelp = this.pOnHelp;
            tabIgnore.OnHelp = this.pOnHelp;
            tabShowLegend.OnHelp = this.pOnHelp;
            tabHatch.OnHelp = this.pOnHelp;
            tabPattern.OnHelp = this.pOnHelp;
            tabFont.OnHelp = this.pOnHelp;
            tabFeatures.OnHelp = this.pOnHelp;
            tabRClasses.OnHelp = this.pOnHelp;
            tabPosition.OnHelp = this.pOnHelp;

			// Rebuilds the label font with the layer's GdiCharSet and keeps its name, size, style,
			// unit and vertical flag, so the font sample uses the layer's character set.
			lblFont.Font =
				 new Font( lblFont.Font.Name,
						   lblFont.Font.Size,
						   lblFont.Font.Style,
						   lblFont.Font.Unit,
						   layer.GdiCharSet,
						   lblFont.Font.GdiVerticalFont
						 );

			DRAROVEL_StringList   sl = new DRAROVEL_StringList() ;
			DRAROVEL_StringList   sl_norm = new DRAROVEL_StringList() ;

			// The finally block frees both lists even if reading fields or joins throws, after the
			// lists have been passed to the tabs through Assign.
			try
			{
				// Only sl starts from the hidden-legend resource text, so the combo boxes get that
				// text as well as the field names, while the tabs' FieldsList gets field names
				// only.
				sl.Text = _rsrc( ref GIS_RS_LEGEND_HIDDEN );

				if ( layer is DRAROVEL_LayerVector )
				{
					DRAROVEL_LayerVector vl = layer as DRAROVEL_LayerVector ;

					// Fields that are deleted, hidden or marked as file format are skipped, and
					// each remaining field's NewName is added in normalized form to both lists.
					for (int i =0; i < vl.Fields.Count; i++)
					{
						if (vl.FieldInfo(i).Deleted)
							continue;
						if (vl.FieldInfo(i).Hidden)
							continue ;
						if (vl.FieldInfo(i).FileFormat)
							continue ;
						sl.Add( NormalizedSQLName(vl.FieldInfo(i).NewName) );
						sl_norm.Add( NormalizedSQLName(vl.FieldInfo(i).NewName) );
					}
					// The .NET DataTable join wins: the ADO recordset join is read only when
					// JoinNET is null.
					bool bJoinProcessed = false;
					if (!bJoinProcessed)
					{
						if (vl.JoinNET != null)
						{
							bJoinProcessed = true;
							DataTable dt = (DataTable)vl.JoinNET;
							for (int i = 0; i < dt.Columns.Count; i++)
							{
								// Only columns whose DataType JoinFieldInfo accepts are listed,
								// and their names go through ToJoinFieldName.
								if (JoinFieldInfo(dt.Columns[i].DataType))
								{
									sl.Add(ToJoinFieldName(dt.Columns[i].ColumnName));
									sl_norm.Add(ToJoinFieldName(dt.Columns[i].ColumnName));
								}
							}
						}
					}
					if (!bJoinProcessed)
					{
						if (vl.JoinADO != null)
						{
							DoADOJoin(sl, sl_norm);
						}
					}
				}

				// The combo boxes are emptied first, so calling Execute again does not stack a
				// second copy of the fields.
				cmbRColor.Items.Clear();
				cmbRMarker.Items.Clear();
				cmbRLine.Items.Clear();
				cmbRFill.Items.Clear();
				cmbRLabel.Items.Clear();
				cmbRScaleRange.Items.Clear();
				cmbRClassSet.Items.Clear();
				cmbRClassProperties.Items.Clear();
				cmbRClassBuilder.Items.Clear();
				cmbRGridImage.Items.Clear();
				cmbViewerLayer.Items.Clear();
				cmbRSelector.Items.Clear();
				cmbRIngore.Items.Clear();
				cmbRShowLegend.Items.Clear();
				cmbRHatch.Items.Clear();

				// Every combo box gets the same entries in the same order, so one index means the
				// same field in each of them.
				for( int i = 0 ; i < sl.Count ; i++ ) {
				  cmbRColor.Items.Add(sl[i]);
				  cmbRMarker.Items.Add(sl[i]);
				  cmbRLine.Items.Add(sl[i]);
				  cmbRFill.Items.Add(sl[i]);
				  cmbRLabel.Items.Add(sl[i]);
				  cmbRScaleRange.Items.Add(sl[i]);
				  cmbRClassSet.Items.Add(sl[i]);
				  cmbRClassProperties.Items.Add(sl[i]);
				  cmbRClassBuilder.Items.Add(sl[i]);
				  cmbRGridImage.Items.Add(sl[i]);
				  cmbViewerLayer.Items.Add(sl[i]);
				  cmbRSelector.Items.Add(sl[i]);
				  cmbRIngore.Items.Add(sl[i]);
				  cmbRShowLegend.Items.Add(sl[i]);
				  cmbRHatch.Items.Add(sl[i]);
				}

				tabViewerLayer.FieldsList.Assign( sl_norm ) ;
				tabGridImage.FieldsList.Assign( sl_norm ) ;
				tabSelector.FieldsList.Assign( sl_norm ) ;
				tabIgnore.FieldsList.Assign( sl_norm ) ;
				tabShowLegend.FieldsList.Assign( sl_norm ) ;
				tabColor.FieldsList.Assign( sl_norm ) ;
				tabMarker.FieldsList.Assign( sl_norm ) ;
				tabLine.FieldsList.Assign( sl_norm ) ;
				tabFill.FieldsList.Assign( sl_norm ) ;
				tabLabel.FieldsList.Assign( sl_norm ) ;
				tabScaleRange.FieldsList.Assign( sl_norm ) ;
				tabClassSet.FieldsList.Assign( sl_norm ) ;
				tabClassProperties.FieldsList.Assign( sl_norm ) ;
				tabClassBuilder.FieldsList.Assign( sl_norm ) ;
				tabHatch.FieldsList.Assign( sl_norm ) ;
				tabPattern.FieldsList.Assign( sl_norm ) ;
				tabFont.FieldsList.Assign( sl_norm ) ;
				tabFeatures.FieldsList.Assign( sl_norm ) ;
				tabRClasses.FieldsList.Assign( sl_norm ) ;
				tabPosition.FieldsList.Assign( sl_norm ) ;
				tabRotation.FieldsList.Assign( sl_norm ) ;
				tabOutline.FieldsList.Assign( sl_norm ) ;
			}
			finally
			{
				object obj = sl;
				FreeObject( ref obj );
				obj = sl_norm;
				FreeObject( ref obj );
			}

			// The window title is the layer caption formatted into a resource string chosen by
			// layer type.
			if (layer is DRAROVEL_LayerVector)
				this.Text = Format(_rsrc(ref GIS_RS_LEGEND_DLGVECTOR), new object[] { layer.Caption });
			else if (layer is DRAROVEL_LayerPixel)
				this.Text = Format(_rsrc(ref GIS_RS_LEGEND_DLGPIXEL), new object[] { layer.Caption });
			else
				this.Text = Format(_rsrc(ref GIS_RS_GENERAL_ALLPROJECT) + _rsrc(ref GIS_RS_GENERAL_ALLPROPERTIES ), new object[] { layer.Caption });

			// The tab pages are rebuilt on every call. General and class parameters always come
			// first and the repository always comes last.
			tabParent.Controls.Clear();
			tabParent.Controls.Add( tabGeneral );
			tabParent.Controls.Add( tabClassParam );

			if      ( layer is DRAROVEL_LayerVector ) {
			  tabParent.Controls.Add( tabLabelEx );
			  DRAROVEL_LayerVector vl = (DRAROVEL_LayerVector)layer;
			  // Each tab depends on SupportedShapes bits: 16 adds line, 32 or 128 adds fill, and 4
			  // or 8 adds marker. For example, a value of 20 (16 plus 4) gives the line and marker
			  // tabs but no fill tab.
			  if ( ( (int)vl.SupportedShapes & 16 ) != 0 )
				tabParent.Controls.Add( tabLineParam )  ;
			  if ( ( (int)vl.SupportedShapes & 32 ) != 0 || ( (int)vl.SupportedShapes & 128 ) != 0 )
				tabParent.Controls.Add( tabFillParam )  ;
			  if ( ( (int)vl.SupportedShapes & 4 ) != 0 || ( (int)vl.SupportedShapes & 8 ) != 0 )
				tabParent.Controls.Add( tabMarkerParam );
			  tabParent.Controls.Add( tabClassReader );
			  tabParent.Controls.Add( tabClassEditor );
			}
			else if( layer is DRAROVEL_LayerPixel ) {
			  if ((layer as DRAROVEL_LayerPixel).IsGridImage)
				  tabParent.Controls.Add( tabGridProps );
			  else
				  tabParent.Controls.Add( tabPixelParam );
			}

			tabParent.Controls.Add( tabRepository ) ;

			// Clears any class field definitions left over from an earlier run.
			ClassFieldDef = null ;
			ClassFieldLMD = null ;

			// Takes a copy of the layer settings into the prm fields and records the serial of the
			// copied parameter list right after Assign.
			prmList.Assign( layer.ParamsList ) ;
			snParms = prmList.Serial ;
			prmCaption          = layer.Caption  ;
			prmCachedPaint      = layer.CachedPaint  ;
			prmIncrementalPaint = layer.IncrementalPaint ;
			prmLabelsOnTop      = layer.LabelsOnTop  ;
			prmTransparency     = layer.Transparency ;
			prmAddition         = layer.Addition ;
			prmComments         = layer.Comments ;
			prmCodePage         = layer.CodePage ;
			if ( layer is DRAROVEL_LayerVector )
				prmIgnoreShapeParams = (layer as DRAROVEL_LayerVector).IgnoreShapeParams ;

			if (layer is DRAROVEL_LayerVector) {
				tabType.Visible = true ;
			  // The starting tab follows the default shape type, and any type not listed falls
			  // back to the general tab.
			  switch( (layer as DRAROVEL_LayerVector).DefaultShapeType ) {
				case DRAROVEL_ShapeType.gisShapeTypePoint:
				case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
				  tabParent.SelectedTab = tabMarkerParam ;
				  break ;
				case DRAROVEL_ShapeType.gisShapeTypeArc:
				  tabParent.SelectedTab = tabLineParam ;
				  break ;
				case DRAROVEL_ShapeType.gisShapeTypePolygon:
				case DRAROVEL_ShapeType.gisShapeTypeMultiPatch:
				  tabParent.SelectedTab = tabFillParam ;
				  break ;
				default:
				  tabParent.SelectedTab = tabGeneral ;	// use general tab
				  break ;
			  }
			} else if ( layer is DRAROVEL_LayerPixel ) {
			  if ((layer as DRAROVEL_LayerPixel).IsGridImage) {
			  	tabType.Visible = true ;
				tabParent.SelectedTab = tabGridProps  ;
			  } else
				tabParent.SelectedTab = tabPixelParam ;
			} else {
				tabParent.SelectedTab = tabGeneral;
			}

			// The change handlers are called directly so the controls that depend on them show the
			// state just loaded.
			cmbLegendShape_SelectedIndexChanged( this, new EventArgs() );
			cmbRepository_SelectedIndexChanged( this );
			cmbRColor_SelectedIndexChanged( this );
		  return ShowDialog() ;
		}

		/// <summary>
		/// Returns the zero-based _index-th segment of a colon-separated string, or empty if there
		/// are too few segments. For "a:b:c", index 1 stops at the second colon and gives "b",
		/// index 2 ends the loop with "c", and index 3 leaves cnt at 2 and gives "".
		/// </summary>
		private string substr(string _str, int _index)
		{
			int cnt;
			string s;

			cnt = 0;
			s = "";
			int scnt = StringFirst(); int sfin = StringLast(_str);
			for ( ; scnt <= sfin; scnt++ )
			{
				if (_str[scnt]==':')
				{
					if (cnt==_index)
						break;
					s="";
					cnt++;
				}
				else
					s=s+_str[scnt];
			}
			if (cnt!=_index) s="";
			return s;
		}

		/// <summary>
		/// Appends the localized ignore-all text to the given input.
		/// </summary>
		private string get_ignore_params(string _input)
		{
			string result = _input + _rsrc( ref GIS_RS_LEGEND_PRM_IGNOREALL );

			return result;
		}

		/// <summary>
		/// Zero or values above 1e+300 give an empty string, values below 1 give their reciprocal
		/// (0.0001 gives 10000), and values of 1 or more are kept as they are. NaN fails every
		/// comparison and returns null.
		/// </summary>
		private string convertscale(double _scale)
		{
			string result = null;

			if (_scale==0)
				result = "";
			else if (_scale>1e+300)
				result = "";
			else if (_scale<1)
				result = Format("{0}", new object[] { 1/_scale });
			else if (_scale>=1)
				result = Format("{0}", new object[] { _scale/1 });
			return result;
		}

		/// <summary>
		/// Treats the vector layer's JoinADO as an ADO recordset and adds each field that
		/// JoinFieldInfo accepts to both lists under its join name.
		/// </summary>
		private void DoADOJoin( DRAROVEL_StringList sl, DRAROVEL_StringList sl_norm )
		{
			ADODB._Recordset rs = (layer as DRAROVEL_LayerVector).JoinADO as ADODB._Recordset;
			for (int i = 0; i < rs.Fields.Count; i++)
			{
				if (JoinFieldInfo(rs.Fields[i]))
				{
				   sl.Add(ToJoinFieldName(rs.Fields[i].Name));
				   sl_norm.Add(ToJoinFieldName(rs.Fields[i].Name));
				}
			}
		}
	}
}
