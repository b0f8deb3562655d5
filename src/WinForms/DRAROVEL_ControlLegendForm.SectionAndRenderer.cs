namespace LorlaRel.NDK.WinForms
{
	using System;

	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows;

	using LorlaRel.NDK;
	internal partial class DRAROVEL_ControlLegendForm : System.Windows.Forms.Form
	{
		#region Private methods

		/// <summary>
        /// Set scale, query and legend labels.
        /// </summary>
        private void localizeSection(object a)
        {
            // Label captions come from localized resources, and both current-scale labels use the
            // same string.
            ODDFODMHGAPJJLALIEEHOMBGHPOMCHDPLFCE.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VISIBLE);
            HAIAKJKMACLPELGEPNFCNCNIDBLMDFLHHPGB.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MINSCALE);
            GJEIFNHFFPAPPACJGMGHLKPALCBGPHFJGCPC.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCALE_CURRENT);
            LILOGMJKIHNAFALCJIGDKJFEMHPDHGIMHKLG.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAXSCALE);
            EBIPNECJIECDJMEDANFCKMDKEIEAIKPIJMHI.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCALE_CURRENT);
            CNJIMCGAMDLMFCJAKPHGOKAKPIJHKDEFAKBF.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_QUERY);
            GBAOOJIMOKLEFNMEMEAKAJIAFEPBJNOFAEDL.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEGEND);
        }

        /// <summary>
        /// form update.
        /// </summary>
        private void updateControl(object a)
        {
            // The lock keeps change handlers fired by setting control values from writing
            // half-loaded values back to the layer.
            LockPause();
            try
            {
                if (fSectionVector != null)
                {
                    // The font is rebuilt only to apply the layer's GdiCharSet, so the query text
                    // shows in the layer's character set. Name, size, style, unit and vertical
                    // flag are kept.
                    KJHJEJBIEAMFDBAICLBNOHFGIBOGDECDEKED.Font = new System.Drawing.Font(KJHJEJBIEAMFDBAICLBNOHFGIBOGDECDEKED.Font.Name,
                                        KJHJEJBIEAMFDBAICLBNOHFGIBOGDECDEKED.Font.Size, KJHJEJBIEAMFDBAICLBNOHFGIBOGDECDEKED.Font.Style,
                                        KJHJEJBIEAMFDBAICLBNOHFGIBOGDECDEKED.Font.Unit, fLayer.GdiCharSet,
                                        KJHJEJBIEAMFDBAICLBNOHFGIBOGDECDEKED.Font.GdiVerticalFont);
                    KJHJEJBIEAMFDBAICLBNOHFGIBOGDECDEKED.Text = fSectionVector.Query;
                }
                ODDFODMHGAPJJLALIEEHOMBGHPOMCHDPLFCE.Checked = fSection.Visible;
                // Scale fields are derived from the zoom limits only when no scale limits are set,
                // that is MinScale is 0 and MaxScale is above 8.5e+307, and at least one zoom
                // limit is set. Otherwise the stored scale limits are shown as they are.
                if ((fSection.MinScale == 0) && (fSection.MaxScale > 8.5e+307)
                    && ((fSection.MinZoom != 0) || (fSection.MaxZoom < 8.5e+307)))
                {
                    // Zoom limits are turned into scale values against the current view: scale
                    // divided by zoom gives the scale at zoom 1, which is then multiplied by the
                    // stored zoom. For example, scale 0.001 at zoom 4 gives 0.00025, and a MinZoom
                    // of 2 then shows as 0.0005.
                    double baseScale = fLayer.Viewer.ScaleAsFloat / fLayer.Viewer.Zoom;
                    double baseScaleEx = fLayer.Viewer.ScaleAsFloat / fLayer.Viewer.ZoomEx;
                    // A non-negative zoom is scaled with ZoomEx. A negative one is negated and
                    // scaled with Zoom, so the field never receives a negative value from this
                    // branch.
                    if (fSection.MinZoom >= 0)
                        DNEFAFCAEBDEGIEPDLBHHCEEDIMNCNPPFNJI.Value = baseScaleEx * fSection.MinZoom;
                    else
                        DNEFAFCAEBDEGIEPDLBHHCEEDIMNCNPPFNJI.Value = -baseScale * fSection.MinZoom;
                    // Same rule as for MinZoom: the sign of the stored value picks Zoom or ZoomEx.
                    if (fSection.MaxZoom >= 0)
                        KNKNDKEAMFNBOJODIJMGBLMJKNHMHFFMFIEP.Value = baseScaleEx * fSection.MaxZoom;
                    else
                        KNKNDKEAMFNBOJODIJMGBLMJKNHMHFFMFIEP.Value = -baseScale * fSection.MaxZoom;
                }
                else
                {
                    DNEFAFCAEBDEGIEPDLBHHCEEDIMNCNPPFNJI.Value = fSection.MinScale;
                    KNKNDKEAMFNBOJODIJMGBLMJKNHMHFFMFIEP.Value = fSection.MaxScale;
                }
                HMFDBFMNHCLJGFBCPHKIPBEILIFELAJGPBOD.Font = new System.Drawing.Font(HMFDBFMNHCLJGFBCPHKIPBEILIFELAJGPBOD.Font.Name,
                                         HMFDBFMNHCLJGFBCPHKIPBEILIFELAJGPBOD.Font.Size, HMFDBFMNHCLJGFBCPHKIPBEILIFELAJGPBOD.Font.Style,
                                         HMFDBFMNHCLJGFBCPHKIPBEILIFELAJGPBOD.Font.Unit, fLayer.GdiCharSet,
                                         HMFDBFMNHCLJGFBCPHKIPBEILIFELAJGPBOD.Font.GdiVerticalFont);
                HMFDBFMNHCLJGFBCPHKIPBEILIFELAJGPBOD.Text = fSection.Legend;
            }
            finally
            {
                UnlockPause();
                // This runs after the lock is released, so the handler passes its IsPaused test.
                // It refreshes the legend list item and the enabled state of the buttons, and
                // writes the just-loaded values back to the layer.
                checkBox_CheckedChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// form update.
        /// </summary>
        private void checkBox_CheckedChanged(object a, System.EventArgs b)
        {
            // Settings are written back only when no fill is in progress. The button and
            // visibility updates at the end run in both cases.
            if (!IsPaused())
            {
                // The lock is taken again so that changing the list item does not re-enter this
                // handler through selection events.
                LockPause();
                try
                {
                    // The list item at SelectedIndex is replaced below, so a valid index must
                    // exist first. This assumes the list holds at least one item.
                    if (IMFNLOHIDGAPHKEGIPCPOLEJDNEPIDGLHEBA.SelectedIndex < 0) IMFNLOHIDGAPHKEGIPCPOLEJDNEPIDGLHEBA.SelectedIndex = 0;
                    string wQuery, wLegend;
                    // Query and legend text are shown only for vector layers. Other layers get
                    // empty strings in the list item.
                    if (fLayer is LorlaRel.NDK.DRAROVEL_LayerVector)
                    { wQuery = KJHJEJBIEAMFDBAICLBNOHFGIBOGDECDEKED.Text; wLegend = JDECEDMOKGBBBABCAEPHPDMMGGMJGLBFDEID.Text; }
                    else { wQuery = ""; wLegend = ""; }
                    IMFNLOHIDGAPHKEGIPCPOLEJDNEPIDGLHEBA.Items[IMFNLOHIDGAPHKEGIPCPOLEJDNEPIDGLHEBA.SelectedIndex] = SectionDescription(
                                ODDFODMHGAPJJLALIEEHOMBGHPOMCHDPLFCE.Checked, DNEFAFCAEBDEGIEPDLBHHCEEDIMNCNPPFNJI.Text,
                                KNKNDKEAMFNBOJODIJMGBLMJKNHMHFFMFIEP.Text, wQuery, wLegend);
                }
                finally { UnlockPause(); }

                fSection.Visible = ODDFODMHGAPJJLALIEEHOMBGHPOMCHDPLFCE.Checked;
                // Editing either scale field drops the zoom limits: MinZoom goes to 0 and MaxZoom
                // to 1.7e+308, the values that make the updateControl test choose the stored
                // scales. This test must run before MinScale and MaxScale are assigned, or it
                // would always compare equal.
                if ((fSection.MinScale != DNEFAFCAEBDEGIEPDLBHHCEEDIMNCNPPFNJI.Value) || (fSection.MaxScale != KNKNDKEAMFNBOJODIJMGBLMJKNHMHFFMFIEP.Value))
                {
                    fSection.MinZoom = 0;
                    fSection.MaxZoom = 1.7e+308;
                }
                fSection.MinScale = DNEFAFCAEBDEGIEPDLBHHCEEDIMNCNPPFNJI.Value;
                fSection.MaxScale = KNKNDKEAMFNBOJODIJMGBLMJKNHMHFFMFIEP.Value;
                fSection.Legend = HMFDBFMNHCLJGFBCPHKIPBEILIFELAJGPBOD.Text;
                if (fSectionVector != null)
                {
                    // A query the layer rejects leaves the previous query in place, and the
                    // exception is dropped so the other settings already written are kept.
                    try
                    {
                        fSectionVector.Query = KJHJEJBIEAMFDBAICLBNOHFGIBOGDECDEKED.Text;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            // The button next to each scale field is enabled only when that field has text. Image
            // 2 is shown when it is enabled, and no image (-1) when it is disabled.
            KFEFBMBBPMMDDHCGHHPLCCLGPBJDKOLALKIO.Enabled = (DNEFAFCAEBDEGIEPDLBHHCEEDIMNCNPPFNJI.Text != "");
            if (KFEFBMBBPMMDDHCGHHPLCCLGPBJDKOLALKIO.Enabled) KFEFBMBBPMMDDHCGHHPLCCLGPBJDKOLALKIO.ImageIndex = 2;
            else KFEFBMBBPMMDDHCGHHPLCCLGPBJDKOLALKIO.ImageIndex = -1;
            CGCFCGFBOIKALBJMEHKIJFFDBMGEPEINEEAE.Enabled = (KNKNDKEAMFNBOJODIJMGBLMJKNHMHFFMFIEP.Text != "");
            if (CGCFCGFBOIKALBJMEHKIJFFDBMGEPEINEEAE.Enabled) CGCFCGFBOIKALBJMEHKIJFFDBMGEPEINEEAE.ImageIndex = 2;
            else CGCFCGFBOIKALBJMEHKIJFFDBMGEPEINEEAE.ImageIndex = -1;
            // Query and legend controls make sense only for vector layers. They are hidden for
            // every other layer type.
            CNJIMCGAMDLMFCJAKPHGOKAKPIJHKDEFAKBF.Visible = (fLayer is LorlaRel.NDK.DRAROVEL_LayerVector);
            KJHJEJBIEAMFDBAICLBNOHFGIBOGDECDEKED.Visible = (fLayer is LorlaRel.NDK.DRAROVEL_LayerVector);
            GBAOOJIMOKLEFNMEMEAKAJIAFEPBJNOFAEDL.Visible = (fLayer is LorlaRel.NDK.DRAROVEL_LayerVector);
            HMFDBFMNHCLJGFBCPHKIPBEILIFELAJGPBOD.Visible = (fLayer is LorlaRel.NDK.DRAROVEL_LayerVector);
        }

        /// <summary>
        /// form update.
        /// </summary>
        private void localizeRenderer(object a)
        {
            // Tab captions go through PrepareLabel, while plain labels use the resource text
            // directly.
            NOMFDAOKKBPMGNCHLNINDFOAMBMPNNMGDIGD.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(
                                        ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_FIRST));
            MALEABHJHCGMGHILLCPMJGCOCIAOOKDPEPOI.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(
                                        ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_SECOND));
            BPAFLKEDOBHLDIDFAIFLBPDMPDKIHDDGLKPO.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ZONES);
            JMIEJJCLMKIGBNIOKEMCOLDMBCCKAFKEBPCD.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MINVAL);
            LCLJPPDBMJKIDELKONPOECFFCALJOBCJCLNE.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAXVAL);
            FDMDNOFFMHACOOFFJMMBBNBFHIAAHHBNHCMK.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTCOLOR);
            HOICAEDKJAJCPPHNHPGHHGPIMLJNAFIHPBJE.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDCOLOR);
            MKGOMNCFOMIEGJDPBNGADEIEMIDMFMJKEKJD.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULTCOLOR);
            BHCGHIIPMGDFIMEGDICEJDJIMCFBGBDDFMHL.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTSIZE);
            ICFJKDNOAOGIBNJCDKOCMHBONBKEBHMBJHEK.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDSIZE);
            HKOCHPMEBMHLNFNCEBECGCAIAKIGLJGHIEGE.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULTSIZE);

            // The second group repeats the labels of the first one for the controls that hold the
            // Ex values.
            BIJCCNDMACEGKOBBLPMNGDNMOBAMHDDJCABL.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ZONES);
            FNCOGKBHALOGNNIKHNIHAFJIHGAAPKMHKLOO.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MINVAL);
            BKBFJEFEDJOIJCCFAGPPGDKBLGFKDECIJPBJ.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAXVAL);
            DBHANCDDKONHPAPGJHJEBBELNJOHMDAFPFKE.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTCOLOR);
            JIPEDOCHMGHLIMLDADLCDDPJIGCAMONAOMDM.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDCOLOR);
            EFCBENHNKHCLGFHPOBAONOKOCLELKBOGAING.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULTCOLOR);
            EKCHLKLOAKPOCGNJHJCFOBCILGCIKMEJBHCM.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTSIZE);
            NDMLJNHJJEBIBAIGKHDALJOHLJKHBIKJMAMN.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDSIZE);
            BANJFIOEFOPEKLCHCDDEHJOIADCMDMEGMOKN.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULTSIZE);

            BDBKOFHLAJHDBOCMIGCMIKFBHLLAJDFLMPCG.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_EXPRESSION);
            AOAALIPIDLAOBLEGMFAFFBCOFCMKCCFPCMOJ.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ROUND);

            // Clearing and re-adding fixes the tab order to the first tab, then the second. Any
            // other tab pages are removed.
            DFBJNKGNJDMBBIOHCECJMFPABDGHPEMFDFCH.Controls.Clear();
            DFBJNKGNJDMBBIOHCECJMFPABDGHPEMFDFCH.Controls.Add(NOMFDAOKKBPMGNCHLNINDFOAMBMPNNMGDIGD);
            DFBJNKGNJDMBBIOHCECJMFPABDGHPEMFDFCH.Controls.Add(MALEABHJHCGMGHILLCPMJGCOCIAOOKDPEPOI);
        }

        /// <summary>
        /// form update.
        /// </summary>
        private void readRenderer(object a)
        {
            // Without the object that owns the Render parameters there is nothing to fill, so all
            // the controls keep their current values.
            if (fSectionVector == null) return;
            LockPause();
            try
            {
                LorlaRel.NDK.DRAROVEL_ParamsRender prm = fSectionVector.Render;
                FIECMMANLCNAMOCMBNCPHNNHCJKFFJJOCFFB.Value = prm.MinVal;
                JALFAPDPCIMGONJLLGKOFIADIJJPHBLHBBKG.Value = prm.MaxVal;
                SetButtonColor(NIDFOBIOMIFKIPJFJMAIBIENDCBHHNMIIHLP, prm.StartColor);
                SetButtonColor(OHNFDGCCFNGOMODALLALEONPHJPEIJILGJNA, prm.EndColor);
                SetButtonColor(CILDIOCPBHCOBFOFPFNCGOEEFKNOOCIONIGF, prm.ColorDefault);
                DBHFIMNDGFHIGBDAFHMOPKNPELELJEIAMAPP.Value = prm.StartSize;
                LLJKNMELNFMGAIHAIKJNIJHMEOJOEOIFLFLD.Value = prm.EndSize;
                PDMBKIFBOKICIOGGLBPDHLDGNJEKOIOIBFHO.Value = prm.SizeDefault;
                HABJFBJCDONCBMNLIDPCGNECFICADAJJBIIE.Value = prm.Zones;
                LCBGNOMNEJLFHEEJHNCEEPLEPLAAGOKCIOJD.Value = prm.Round;

                // This applies the layer's GdiCharSet to the expression box in the same way as to
                // the query box.
                JDECEDMOKGBBBABCAEPHPDMMGGMJGLBFDEID.Font = new System.Drawing.Font(JDECEDMOKGBBBABCAEPHPDMMGGMJGLBFDEID.Font.Name,
                                            JDECEDMOKGBBBABCAEPHPDMMGGMJGLBFDEID.Font.Size, JDECEDMOKGBBBABCAEPHPDMMGGMJGLBFDEID.Font.Style,
                                            JDECEDMOKGBBBABCAEPHPDMMGGMJGLBFDEID.Font.Unit, fLayer.GdiCharSet,
                                            JDECEDMOKGBBBABCAEPHPDMMGGMJGLBFDEID.Font.GdiVerticalFont);
                JDECEDMOKGBBBABCAEPHPDMMGGMJGLBFDEID.Text = prm.Expression;
                KFCBAKGFMJFPBKACNDPGPCPICEKFIEDNNCED.Value = prm.MinValEx;
                PBKGNMCIJANBOMKOLOBPAJFCMBEMEMLJOGLE.Value = prm.MaxValEx;
                SetButtonColor(FOKBFHMEMPOGJOCOIHFMNCBFIPAHGJNOGHFC, prm.StartColorEx);
                SetButtonColor(PKOPAIMEFPNGGACBAPDCOEBJNGMFJIEDBJEJ, prm.EndColorEx);
                // Both default colour buttons show the same ColorDefault, and both default size
                // fields show the same SizeDefault, since the Ex group has no defaults of its own.
                SetButtonColor(KIAADNLMLGMGDJDPNKIKIEFFKOGPLJPHIFHI, prm.ColorDefault);
                DKOMACMPCBJIBEDFFJOPOCPCABMOMBPIIGDG.Value = prm.StartSizeEx;
                ALCKIGOAFDAJDLLKEFNLLOBEEHEHOBPNFMEJ.Value = prm.EndSizeEx;
                GOCKIIIMHNGLJNAAEGOGHPAILHAOMJALMLJB.Value = prm.SizeDefault;
                CFEHINFLJPLMNJBBIGJHFHAKEAFKLCKKACOC.Value = prm.ZonesEx;
            }
            finally
            {
                UnlockPause();
                // This runs outside the lock so that the mode handler can react to the values just
                // loaded.
                doRenderControlsChange(null, new System.EventArgs());
            }
        }
		#endregion
	}
}
