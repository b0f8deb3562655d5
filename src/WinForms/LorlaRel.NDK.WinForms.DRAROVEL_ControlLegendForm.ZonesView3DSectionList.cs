using System;
using System.Drawing;
using System.Windows.Forms;
using eRcOvOehnaOwWvffFI;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using LorlaRel.RTL;
namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlLegendForm : Form
	{
		/// <summary>
		/// Applies the zone page to the pixel parameters and enables the zone editors by the
		/// current selection. It redraws the preview only when the band changed; otherwise it takes
		/// the lighter path.
		/// </summary>
		private void JFDHGKEONNPBJNEKFPFCDFPEMGHLMOPEEFII(object a, EventArgs b)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6264) )
			{
				bool refresh = false;
				// Parameters are written only when the guard call returns false; control enabling
				// and the redraw still run when they are not written.
				if ( !IsPaused() )
				{
					DRAROVEL_ParamsPixel pars = fSectionPixel.Pixel;
					pars.GridShadow = FFPNDALPPDCOPHHAFIDBJPGIDCGMGEHBMMJJ.Checked;
					string sPar;
					if ( CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.SelectedIndex >= 0 )
					{
						if ( JPNANDPDCMJBKJEKDKDCOAPBAAJDOJPGGHME.Tag != null )
						{
							sPar = __Global.DotFloatToStr(EEKJIGDPOBEMAGBPENPPFLOKAGNLAJABPDHK.Value) + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(298682) + __Global.DotFloatToStr(FIPJHPADGIELOCJMMPLJOILLJGFNDAJAOFFG.Value) + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(298688) + __Global.ConstructParamColor(
								__Global.ConvertColor((System.Drawing.Color)JPNANDPDCMJBKJEKDKDCOAPBAAJDOJPGGHME.Tag));
						}
						else
						{
							sPar = __Global.DotFloatToStr(EEKJIGDPOBEMAGBPENPPFLOKAGNLAJABPDHK.Value) + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(298694) + __Global.DotFloatToStr(FIPJHPADGIELOCJMMPLJOILLJGFNDAJAOFFG.Value) + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(298700) + __Global.ConstructParamColor(
								__Global.ConvertColor(System.Drawing.Color.Black));
						}
						// The trimmed text is appended only when it is not empty, so an empty
						// field leaves a three-part zone string.
						if ( System.String.Compare(LorlaRel.RTL.__Global.Trim(JCKLADOCBGKBNCFIPLEIOHCCPMKKDOJDGHIP.Text), "") != 0 )
							sPar = sPar + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(298706) + LorlaRel.RTL.__Global.Trim(JCKLADOCBGKBNCFIPLEIOHCCPMKKDOJDGHIP.Text);
						// The edited zone string replaces the selected list entry before the list
						// is copied, so the copy below picks up this edit.
						CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.Items[CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.SelectedIndex] = sPar;
					}
					// The zone parameters are rebuilt from the whole list on each change, so the
					// list's order is the stored zone order and duplicate entries are kept as they
					// stand.
					pars.AltitudeMapZones.Clear();
					for ( int i = 0, stop_ = CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.Items.Count - 1; i <= stop_; i++ )
					{
						pars.AltitudeMapZones.Add(CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.Items[i].ToString());
					}
					// The band combo's first entry sits before band zero, so combo index N maps to
					// band N-1; for example, index 0 gives -1 and index 3 gives 2.
					if ( pars.GridBand != GOLIGOEALBGKMNMHHAJPIGFKJLKFKMLEGACN.SelectedIndex - 1 )
					{
						refresh = true;
						pars.GridBand = GOLIGOEALBGKMNMHHAJPIGFKJLKFKMLEGACN.SelectedIndex - 1;
					}
				}
				// The zone editors need a selected zone; the control on line 59 needs only a
				// non-empty list.
				JPNANDPDCMJBKJEKDKDCOAPBAAJDOJPGGHME.Enabled = (CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.SelectedIndex >= 0);
				EEKJIGDPOBEMAGBPENPPFLOKAGNLAJABPDHK.Enabled = (CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.SelectedIndex >= 0);
				FIPJHPADGIELOCJMMPLJOILLJGFNDAJAOFFG.Enabled = (CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.SelectedIndex >= 0);
				JCKLADOCBGKBNCFIPLEIOHCCPMKKDOJDGHIP.Enabled = (CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.SelectedIndex >= 0);
				BDEJDAPAOLHOPDEOHDPCEKBMPAMLBPAPBPAP.Enabled = (CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.SelectedIndex >= 0);
				JDNJHPDKCGLJAAFCLNCJAKLFHOGEOEFGKKOG.Enabled = (CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.Items.Count > 0);
				if ( refresh )
				{
					// The band set on the layer here is only for the redraw below; the layer's own
					// value is restored straight after it.
					DRAROVEL_LayerPixel layer = (fLayer as DRAROVEL_LayerPixel);
					int pGridBand = layer.GridBand;
					// A parameter band below 1 is shown with band 1; the stored parameter keeps
					// its own value.
					if ( fSectionPixel.Pixel.GridBand < 1 )
					{
						layer.GridBand = 1;
					}
					else
					{
						layer.GridBand = fSectionPixel.Pixel.GridBand;
					}
					redrawPreview(null, new System.EventArgs());
					// Restores the band saved above so the layer keeps its own band once the
					// redraw is done.
					layer.GridBand = pGridBand;
				}
				else
				{
					updatePreview(a);
				}
			}
		}
		/// <summary>
		/// Loads the selected zone string into the editors, with the fields in the order the
		/// builder above writes them. The calls on either side of the try bracket the load, and the
		/// matching call runs even on the early returns.
		/// </summary>
		private void PKGKGFIIHNGGBHEDNKICIGFBCILNLKPIAPAM(object a, EventArgs b)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6268) )
			{
				if ( CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.SelectedIndex < 0 )
					return;
				LockPause();
				try
				{
					DRAROVEL_Tokenizer tok = new DRAROVEL_Tokenizer();
					try
					{
						tok.ExecuteEx(CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.Items[CAAMEHBPHHIALHNLAMEGDNGPNHBHMJFBBAGI.SelectedIndex].ToString());
						// With no tokens the editors keep their previous values.
						if ( tok.Result.Count == 0 )
							return;
						if ( tok.Result.Count > 0 )
						{
							EEKJIGDPOBEMAGBPENPPFLOKAGNLAJABPDHK.Value = __Global.DotStrToFloat(tok.Result[0]);
						}
						else
						{
							EEKJIGDPOBEMAGBPENPPFLOKAGNLAJABPDHK.Value = 0;
						}
						if ( tok.Result.Count > 1 )
						{
							FIPJHPADGIELOCJMMPLJOILLJGFNDAJAOFFG.Value = __Global.DotStrToFloat(tok.Result[1]);
						}
						else
						{
							FIPJHPADGIELOCJMMPLJOILLJGFNDAJAOFFG.Value = 0;
						}
						if ( tok.Result.Count > 2 )
						{
							// A missing or unreadable colour becomes white here, while the builder
							// above writes black when the colour control has no tag.
							SetButtonColor(JPNANDPDCMJBKJEKDKDCOAPBAAJDOJPGGHME, __Global.ParamColor(tok.Result[2], System.Drawing.Color.White));
						}
						else
						{
							SetButtonColor(JPNANDPDCMJBKJEKDKDCOAPBAAJDOJPGGHME, System.Drawing.Color.White);
						}
						if ( tok.Result.Count > 3 )
						{
							JCKLADOCBGKBNCFIPLEIOHCCPMKKDOJDGHIP.Text = tok.Result[3];
						}
						else
						{
							JCKLADOCBGKBNCFIPLEIOHCCPMKKDOJDGHIP.Text = "";
						}
					}
					finally
					{
						// The tokenizer goes through a temporary object so the release call can
						// take it by reference.
						object __temp_object = tok;
						__Global.FreeObject(ref __temp_object);
						tok = (DRAROVEL_Tokenizer)__temp_object;
					}
				}
				finally
				{
					UnlockPause();
				}
			}
		}
		/// <summary>
		/// Sets the 3D page captions, links each field control to its value editor and refills the
		/// ground and basement combos. The combo item order must match the index switches in the
		/// load and save methods.
		/// </summary>
		private void KKLGFPCHMMMEMEEJJDMFBJNNPJKOFAHKFHIO(object a)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6272) )
			{
				PGLHFPBHJEBKPDBANNOJFMKKFGNJADALIDPL.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_3D;
				MCIBLAPIPEKOMCBIKAAKGAJCOOGNJEBJLNPK.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_TREAT_AS_2D;
				MDHPJKJIHGCDAEOGFLIMJJJJKKFNGHOBCFEP.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_TREAT_AS_DEM;
				PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_TREAT_AS_3DSHAPES;
				GNACBKKPDAHJBKOHGBOHCHEABDIFOECBOJAC.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCALE_Z;
				MBNDKNEJBNEDJKMAEJOLPDLKDNEKLDPDANJI.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCALE_M;
				LPCGCDLHIMGDHOECHKLBANMCJNJEPMIMHBGM.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FALSE_Z;
				JKLGENPGBEJMIJNCFEBAPDKINJIHLBFIJFPG.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FALSE_M;
				BMDPICEJNOFCGGAMFGFKKHPHOLOJJLPPCPGE.FieldControl = NIJFDKGGIEKMIBGCNDBEDCNEMDAOBKFGMLGO;
				BMDPICEJNOFCGGAMFGFKKHPHOLOJJLPPCPGE.CommitClick += new System.EventHandler(IJAGIDJFOKEDGEKGKKJBGOFALGDDCFNHEJKM);
				KICOCJEEMJFNHDIIEJGBAMAPPEPIKINIMLPO.FieldControl = FNMBFINHPBHKHIFOHMKKMCEGNMLFJGLECPPE;
				KICOCJEEMJFNHDIIEJGBAMAPPEPIKINIMLPO.CommitClick += new System.EventHandler(AHFNHMKOAAFBDGPFKBBHDCNGDIBLMKKBLIBK);
				AACMMMGMCDFNKPALOCHOBEJJKACBDELKCHEO.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ADJUST_Z;
				OBDDNMHMLNABAEGCELKOLLBDEBKNOGOKIOCM.Items.Clear();
				OBDDNMHMLNABAEGCELKOLLBDEBKNOGOKIOCM.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_RELATIVE_0);
				OBDDNMHMLNABAEGCELKOLLBDEBKNOGOKIOCM.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_RELATIVE_DEM);
				OBDDNMHMLNABAEGCELKOLLBDEBKNOGOKIOCM.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_EQUAL_DEM);
				INMFNNPLNPFDJEECDAJGAPKPECPALODJNFCD.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ADJUST_BASEMENT;
				GHMDEMLPLKLHLFDPGPJHMFLEEOBGHOJIJGLF.Items.Clear();
				GHMDEMLPLKLHLFDPGPJHMFLEEOBGHOJIJGLF.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_OFF);
				GHMDEMLPLKLHLFDPGPJHMFLEEOBGHOJIJGLF.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LOWEST);
			}
		}
		/// <summary>
		/// Fills the 3D page from the layer. The call pair around the try brackets the load, and
		/// the matching call runs even if reading throws.
		/// </summary>
		private void BEIJLAOKDJGGBJAPHAJJAJOAKDJEHFOGEOEL(object a)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6276) )
			{
				LockPause();
				try
				{
					switch (fLayer.View3D.Mode)
					{
						case DRAROVEL_3DLayerType.gis3DLayerTypeOff:
							MCIBLAPIPEKOMCBIKAAKGAJCOOGNJEBJLNPK.Checked = true;
							break;
						case DRAROVEL_3DLayerType.gis3DLayerTypeDem:
							MDHPJKJIHGCDAEOGFLIMJJJJKKFNGHOBCFEP.Checked = true;
							break;
						case DRAROVEL_3DLayerType.gis3DLayerTypeShapes:
							PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked = true;
							break;
						default:
							MCIBLAPIPEKOMCBIKAAKGAJCOOGNJEBJLNPK.Checked = true;
							break;
					}
					// Scales are shown as percentages, so a stored 1.5 is shown as 150; saving
					// divides by 100 again.
					DKDACILILCALALPHOENIMNBPOPGEIIOMFDAA.Value = LorlaRel.RTL.__Global.Round(fSection.ScaleZ * 100);
					NIJFDKGGIEKMIBGCNDBEDCNEMDAOBKFGMLGO.Value = fSection.FalseZ;
					// The M scale, ground and basement controls are loaded only when this object
					// is not null; otherwise they keep their previous values.
					if ( fSectionVector != null )
					{
						LGHBACAGEECMPHILJHLDNPGMEAIFDEBKLHJK.Value = LorlaRel.RTL.__Global.Round(fSectionVector.ScaleM * 100);
						FNMBFINHPBHKHIFOHMKKMCEGNMLFJGLECPPE.Value = fSectionVector.FalseM;
						switch (fSectionVector.Ground)
						{
							case DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero:
								OBDDNMHMLNABAEGCELKOLLBDEBKNOGOKIOCM.SelectedIndex = 0;
								break;
							case DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem:
								OBDDNMHMLNABAEGCELKOLLBDEBKNOGOKIOCM.SelectedIndex = 1;
								break;
							case DRAROVEL_3DGroundType.gis3DGroundTypeOnDem:
								OBDDNMHMLNABAEGCELKOLLBDEBKNOGOKIOCM.SelectedIndex = 2;
								break;
							default:
								OBDDNMHMLNABAEGCELKOLLBDEBKNOGOKIOCM.SelectedIndex = 0;
								break;
						}
						switch (fSectionVector.Basement)
						{
							case DRAROVEL_3DBasementType.gis3DBasementTypeOff:
								GHMDEMLPLKLHLFDPGPJHMFLEEOBGHOJIJGLF.SelectedIndex = 0;
								break;
							case DRAROVEL_3DBasementType.gis3DBasementTypeLowest:
								GHMDEMLPLKLHLFDPGPJHMFLEEOBGHOJIJGLF.SelectedIndex = 1;
								break;
							default:
								GHMDEMLPLKLHLFDPGPJHMFLEEOBGHOJIJGLF.SelectedIndex = 0;
								break;
						}
					}
					// Runs the apply handler once after loading, which also sets which 3D controls
					// are visible.
					GLLPLLLBPNHGLEKGANAODIKDOOLAGEMBPENA(a, new System.EventArgs());
				}
				finally
				{
					UnlockPause();
				}
			}
		}
		private void GLLPLLLBPNHGLEKGANAODIKDOOLAGEMBPENA(object a, EventArgs b)
		{
			// Here a true result ends the method at once, so neither writing nor the visibility
			// update runs.
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6280) )
				return;
			if ( !IsPaused() )
			{
				// If no option is checked, the mode is left as it was.
				if ( MCIBLAPIPEKOMCBIKAAKGAJCOOGNJEBJLNPK.Checked )
				{
					fLayer.View3D.Mode = DRAROVEL_3DLayerType.gis3DLayerTypeOff;
				}
				else if ( MDHPJKJIHGCDAEOGFLIMJJJJKKFNGHOBCFEP.Checked )
				{
					fLayer.View3D.Mode = DRAROVEL_3DLayerType.gis3DLayerTypeDem;
				}
				else if ( PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked )
				{
					fLayer.View3D.Mode = DRAROVEL_3DLayerType.gis3DLayerTypeShapes;
				}
				// Percent back to a factor: 150 becomes 1.5.
				fSection.ScaleZ = DKDACILILCALALPHOENIMNBPOPGEIIOMFDAA.Value / 100;
				fSection.FalseZ = NIJFDKGGIEKMIBGCNDBEDCNEMDAOBKFGMLGO.Value;
				if ( fSectionVector != null )
				{
					fSectionVector.ScaleM = LGHBACAGEECMPHILJHLDNPGMEAIFDEBKLHJK.Value / 100;
					fSectionVector.FalseM = FNMBFINHPBHKHIFOHMKKMCEGNMLFJGLECPPE.Value;
					// The combo indices 0..2 follow the item order set up in the caption method;
					// any other index falls back to the first ground type.
					switch (OBDDNMHMLNABAEGCELKOLLBDEBKNOGOKIOCM.SelectedIndex)
					{
						case 0:
							fSectionVector.Ground = DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero;
							break;
						case 1:
							fSectionVector.Ground = DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem;
							break;
						case 2:
							fSectionVector.Ground = DRAROVEL_3DGroundType.gis3DGroundTypeOnDem;
							break;
						default:
							fSectionVector.Ground = DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero;
							break;
					}
					switch (GHMDEMLPLKLHLFDPGPJHMFLEEOBGHOJIJGLF.SelectedIndex)
					{
						case 0:
							fSectionVector.Basement = DRAROVEL_3DBasementType.gis3DBasementTypeOff;
							break;
						case 1:
							fSectionVector.Basement = DRAROVEL_3DBasementType.gis3DBasementTypeLowest;
							break;
						default:
							fSectionVector.Basement = DRAROVEL_3DBasementType.gis3DBasementTypeOff;
							break;
					}
				}
			}
			// The solid-shapes option is shown only for vector and compound vector layers.
			PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Visible = ((fLayer is DRAROVEL_LayerVector) || (fLayer is DRAROVEL_CompoundLayerVector));
			BMDPICEJNOFCGGAMFGFKKHPHOLOJJLPPCPGE.Visible = PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			if ( fSectionVector != null )
			{
				BMDPICEJNOFCGGAMFGFKKHPHOLOJJLPPCPGE.CheckField(fSectionVector.FalseZEx);
			}
			KICOCJEEMJFNHDIIEJGBAMAPPEPIKINIMLPO.Visible = PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			if ( fSectionVector != null )
			{
				KICOCJEEMJFNHDIIEJGBAMAPPEPIKINIMLPO.CheckField(fSectionVector.FalseMEx);
			}
			// The Z scale and Z offset controls apply to both the terrain and solid-shapes modes;
			// the M controls and the ground and basement choices apply to solid shapes only.
			GNACBKKPDAHJBKOHGBOHCHEABDIFOECBOJAC.Visible = MDHPJKJIHGCDAEOGFLIMJJJJKKFNGHOBCFEP.Checked ? true : PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			DKDACILILCALALPHOENIMNBPOPGEIIOMFDAA.Visible = MDHPJKJIHGCDAEOGFLIMJJJJKKFNGHOBCFEP.Checked ? true : PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			MBNDKNEJBNEDJKMAEJOLPDLKDNEKLDPDANJI.Visible = PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			LGHBACAGEECMPHILJHLDNPGMEAIFDEBKLHJK.Visible = PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			LPCGCDLHIMGDHOECHKLBANMCJNJEPMIMHBGM.Visible = MDHPJKJIHGCDAEOGFLIMJJJJKKFNGHOBCFEP.Checked ? true : PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			NIJFDKGGIEKMIBGCNDBEDCNEMDAOBKFGMLGO.Visible = MDHPJKJIHGCDAEOGFLIMJJJJKKFNGHOBCFEP.Checked ? true : PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			JKLGENPGBEJMIJNCFEBAPDKINJIHLBFIJFPG.Visible = PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			FNMBFINHPBHKHIFOHMKKMCEGNMLFJGLECPPE.Visible = PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			AACMMMGMCDFNKPALOCHOBEJJKACBDELKCHEO.Visible = PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			OBDDNMHMLNABAEGCELKOLLBDEBKNOGOKIOCM.Visible = PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			INMFNNPLNPFDJEECDAJGAPKPECPALODJNFCD.Visible = PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			GHMDEMLPLKLHLFDPGPJHMFLEEOBGHOJIJGLF.Visible = PFAOFLECPLOFBAMNJFHOLEFBPKMJHLHHKDBP.Checked;
			updatePreview(a);
		}
		/// <summary>
		/// Rebuilds the section list with each section's visibility, scale range, query and
		/// expression, then selects the current section. Item updates are held off for the whole
		/// rebuild, and the end call runs even if a section throws.
		/// </summary>
		private void LKJEBODHMGENDGJHOGGLABLJOBFCKCBONEFF(object a)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6284) )
				return;
			IMFNLOHIDGAPHKEGIPCPOLEJDNEPIDGLHEBA.BeginUpdate();
			try
			{
				IMFNLOHIDGAPHKEGIPCPOLEJDNEPIDGLHEBA.Items.Clear();
				for ( int i = 0, stop_ = fParamsList.Count - 1; i <= stop_; i++ )
				{
					bool vis = fParamsList[i].Visible;
					string fQuery;
					string fExpr;
					// Query and expression are read only for vector layers; other layer kinds show
					// them as empty text.
					if ( fLayer is DRAROVEL_LayerVector )
					{
						fQuery = (fParamsList[i] as DRAROVEL_ParamsSectionVector).Query;
						fExpr = (fParamsList[i] as DRAROVEL_ParamsSectionVector).Render.Expression;
					}
					else
					{
						fQuery = "";
						fExpr = "";
					}
					double mzMin; 
					double mzMax;
					DRAROVEL_ParamsSection prm = fParamsList[i];
					// A section with the default full scale range and a zoom limit is shown by its
					// zoom limits turned into scales. Values above 8.5E+307 count as unbounded.
					if ( ( prm.MinScale == 0 ) && ( prm.MaxScale > 8.5E+307 ) && ( ( prm.MinZoom != 0 ) ||
						( prm.MaxZoom < 8.5E+307 ) ) )
					{
						double cZf = fLayer.Viewer.ScaleAsFloat / fLayer.Viewer.Zoom;
						double cZmf = fLayer.Viewer.ScaleAsFloat / fLayer.Viewer.ZoomEx;
						// A non-negative zoom limit uses the first factor; a negative one is
						// negated and uses the second. For example, a scale of 0.001 at zoom 2
						// gives a factor of 0.0005, so a limit of -4 becomes 0.002.
						if ( prm.MinZoom >= 0 )
							mzMin = cZmf * prm.MinZoom;
						else
							mzMin = -cZf * prm.MinZoom;
						if ( prm.MaxZoom >= 0 )
							mzMax = cZmf * prm.MaxZoom;
						else
							mzMax = -cZf * prm.MaxZoom;
					}
					else
					{
						mzMin = prm.MinScale;
						mzMax = prm.MaxScale;
					}
					IMFNLOHIDGAPHKEGIPCPOLEJDNEPIDGLHEBA.Items.Add(SectionDescription(vis, scaleLimitText(mzMin), scaleLimitText(mzMax), fQuery, fExpr));
				}
				// The selection is set after the list is refilled, because clearing the items
				// drops the previous selection.
				IMFNLOHIDGAPHKEGIPCPOLEJDNEPIDGLHEBA.SetSelected(fParamsList.Selected, true);
				ECKEFAMBLNHOGGKNOKHJKBDPJFGOPCEAIIHJ(a, new System.EventArgs());
			}
			finally
			{
				IMFNLOHIDGAPHKEGIPCPOLEJDNEPIDGLHEBA.EndUpdate();
			}
			updateState(a);
		}
	}

}
