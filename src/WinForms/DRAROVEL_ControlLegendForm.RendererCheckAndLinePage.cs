/*
 * Builds the renderer, line, outline and smart-size pages of the legend form and moves values
 * between their controls and the shared fSectionVector. doRenderControlsChange checks the renderer
 * expression, copies the renderer controls into fSectionVector.Render unless IsPaused is true,
 * then enables controls and redraws colour swatches and the preview. initLineLabels sets captions
 * and fills the style and pattern combo boxes. readLineParams later selects entries in those
 * combos by enum value, so the combos must be filled first. readLineParams wraps its loading in
 * LockPause/UnlockPause so that change handlers fired by its control writes can see the pause.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;
using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlLegendForm : global::System.Windows.Forms.Form
	{
		#region Private
		/// <summary>
		/// Change handler for the renderer controls: validates, saves, re-enables dependent
		/// controls, then refreshes swatches and preview, in that order.
		/// </summary>
		private void doRenderControlsChange(
			object     sender,
			 System.EventArgs  e
		)
		{

			// The whole handler, validation included, runs only when the guard reports this id as
			// active; otherwise nothing happens.
			if ( ProtectionRuntime.Guard.IsActive( 6184) ) {
				DRAROVEL_SqlQuery q = new DRAROVEL_SqlQuery();
				try
				{
					// A non-negative Prepare result turns the expression text red, and a negative
					// one restores the form colour. For example, a return of 0 shows red.
					if (q.Prepare(edtRendererExpression.Text) >= 0)
					  edtRendererExpression.ForeColor = Color.Red;
					else
					  edtRendererExpression.ForeColor = this.ForeColor;
				}
				finally
				{
					// FreeObject takes a ref object, so the query is copied into a local of type
					// object first; the finally block releases it even if Prepare throws.
					object obj = q;
					LorlaRel.NDK.__Global.FreeObject(ref obj);
				}

				doGeneralChange(sender, e);

				// When IsPaused returns true nothing is written to Render, but the enabling and
				// swatch steps below still run either way.
				if (
					!IsPaused( )
				   ) {
					fSectionVector.  Render.MinVal  = (
						edtRendererMinVal.Value);
				fSectionVector.  Render.MaxVal  = (
						edtRendererMaxVal.Value);
				// The colour buttons keep their chosen colour in Tag, so Tag must hold a Color or
				// this cast throws.
				fSectionVector.  Render.StartColor  = (System.Drawing.Color)( 
						btnRendererStartColor.Tag);
				fSectionVector.  Render.EndColor  = (System.Drawing.Color)( 
						btnRendererEndColor.Tag);
				// Sizes, zone counts and rounding are stored as int, so the decimal box value is
				// rounded first, e.g. 7.4 becomes 7.
				fSectionVector.  Render.StartSize  = (int)LorlaRel.RTL.SystemUnit.Round(
						edtRendererStartSize.Value);
				fSectionVector.  Render.EndSize  = (int)LorlaRel.RTL.SystemUnit.Round(
						edtRendererEndSize.Value);
				fSectionVector.  Render.Zones  = (int)LorlaRel.RTL.SystemUnit.Round(
						edtRendererZones.Value);
				fSectionVector.  Render.MinValEx  = (
						edtRendererMinValEx.Value);
				fSectionVector.  Render.MaxValEx  = (
						edtRendererMaxValEx.Value);
				fSectionVector.  Render.StartColorEx  = (System.Drawing.Color)( 
						btnRendererStartColorEx.Tag);
				fSectionVector.  Render.EndColorEx  = (System.Drawing.Color)( 
						btnRendererEndColorEx.Tag);
				fSectionVector.  Render.StartSizeEx  = (int)LorlaRel.RTL.SystemUnit.Round(
						edtRendererStartSizeEx.Value);
				fSectionVector.  Render.EndSizeEx  = (int)LorlaRel.RTL.SystemUnit.Round(
						edtRendererEndSizeEx.Value);
				fSectionVector.  Render.ZonesEx  = (int)LorlaRel.RTL.SystemUnit.Round(
						edtRendererZonesEx.Value);
				fSectionVector.  Render.ColorDefault  = (System.Drawing.Color)(
						btnRendererDefaultColor.Tag);
				fSectionVector.  Render.SizeDefault  = (int)LorlaRel.RTL.SystemUnit.Round(
						edtRendererDefaultSize.Value);
				fSectionVector.  Render.Round  = (int)LorlaRel.RTL.SystemUnit.Round(
						edtRendererRound.Value);
				// An exception from the Expression setter is swallowed, so Render keeps its
				// previous expression while the fields above are already updated.
				try
				{
				fSectionVector.  Render.Expression  = (
						edtRendererExpression.Text);
				}
				catch( System.Exception ) {
					/* do nothing */
				}
				}

				#region Graduated

				// Whitespace-only text counts as empty, so an expression such as "  " disables all
				// graduated controls.
				bool b = LorlaRel.RTL.__Global.Trim(edtRendererExpression.Text) != "";

				lblRendererZones.Enabled
				= b;
				edtRendererZones.Enabled
				= b;
				lblRendererRound.Enabled
				= b;
				edtRendererRound.Enabled
				= b;

				// Value ranges, sizes and colours also need a non-zero zone count. For example, a
				// non-empty expression with zones 0 enables only the zones and round controls.
				b = b && (edtRendererZones.Value != 0);

				lblRendererMinVal.Enabled
				= b;
				edtRendererMinVal.Enabled
				= b;
				lblRendererMaxVal.Enabled
				= b;
				edtRendererMaxVal.Enabled
				= b;
				lblRendererStartSize.Enabled
				= b;
				edtRendererStartSize.Enabled
				= b;
				lblRendererEndSize.Enabled
				= b;
				edtRendererEndSize.Enabled
				= b;
				lblRendererDefaultSize.Enabled
				= b;
				edtRendererDefaultSize.Enabled
				= b;
				lblRendererStartColor.Enabled
				= b;
				btnRendererStartColor.Enabled
				= b;
				lblRendererEndColor.Enabled
				= b;
				btnRendererEndColor.Enabled
				= b;
				lblRendererDefaultColor.Enabled
				= b;
				btnRendererDefaultColor.Enabled
				= b;

				#endregion

				#region Graduated2

				// Recomputed from the text because b was narrowed by the first zone count above.
				b = LorlaRel.RTL.__Global.Trim(edtRendererExpression.Text) != "";

				lblRendererZonesEx.Enabled
				= b;
				edtRendererZonesEx.Enabled
				= b;

				// Depends on the second zone count alone, so the Ex controls can be enabled while
				// the first set is disabled.
				b = b && (edtRendererZonesEx.Value != 0);

				lblRendererMinValEx.Enabled
				= b;
				edtRendererMinValEx.Enabled
				= b;
				lblRendererMaxValEx.Enabled
				= b;
				edtRendererMaxValEx.Enabled
				= b;
				lblRendererStartSizeEx.Enabled
				= b;
				edtRendererStartSizeEx.Enabled
				= b;
				lblRendererEndSizeEx.Enabled
				= b;
				edtRendererEndSizeEx.Enabled
				= b;
				lblRendererDefaultSizeEx.Enabled
				= b;
				edtRendererDefaultSizeEx.Enabled
				= b;
				lblRendererStartColorEx.Enabled
				= b;
				btnRendererStartColorEx.Enabled
				= b;
				lblRendererEndColorEx.Enabled
				= b;
				btnRendererEndColorEx.Enabled
				= b;
				lblRendererDefaultColorEx.Enabled
				= b;
				btnRendererDefaultColorEx.Enabled
				= b;

				#endregion

				// Swatches are drawn from the values in Render rather than from button Tags, so
				// while paused they show what Render held before; disabled buttons lose their
				// image.
				if (
					btnRendererStartColor.Enabled
				   ) {
					SetButtonColor(
						btnRendererStartColor,
						fSectionVector.  Render.StartColor
					);
				}
				else {
					btnRendererStartColor.Image
					= (System.Drawing.Image)(null);
				}

				if (
					btnRendererEndColor.Enabled
				   ) {
					SetButtonColor(
						btnRendererEndColor,
						fSectionVector.  Render.EndColor
					);
				}
				else {
					btnRendererEndColor.Image
					= (System.Drawing.Image)(null);
				}

				if (
					btnRendererDefaultColor.Enabled
				   ) {
					SetButtonColor(
						btnRendererDefaultColor,
						fSectionVector.  Render.ColorDefault
					);
				}
				else {
					btnRendererDefaultColor.Image
					= (System.Drawing.Image)(null);
				}

				if (
					btnRendererStartColorEx.Enabled
				   ) {
					SetButtonColor(
						btnRendererStartColorEx,
						fSectionVector.  Render.StartColorEx
					);
				}
				else {
					btnRendererStartColorEx.Image
					= (System.Drawing.Image)(null);
				}

				if (
					btnRendererEndColorEx.Enabled
				   ) {
					SetButtonColor(
						btnRendererEndColorEx,
						fSectionVector.  Render.EndColorEx
					);
				}
				else {
					btnRendererEndColorEx.Image
					= (System.Drawing.Image)(null);
				}

				if (
					btnRendererDefaultColorEx.Enabled
				   ) {
					SetButtonColor(
						btnRendererDefaultColorEx,
						fSectionVector.  Render.ColorDefault
					);
				}
				else {
					btnRendererDefaultColorEx.Image
					= (System.Drawing.Image)(null);
				}

				// Runs the checkbox handler so that controls governed by the renderer checkboxes
				// are re-evaluated after this change.
				checkBox_CheckedChanged(sender, e);

				// The preview is redrawn last, after Render and the enabled states are final.
				updatePreview(sender);
			}
		}
		
		/// <summary>
		/// Sets captions for the line, outline and smart tabs and fills their combo lists; unlike
		/// the other methods here, the body runs only when the guard reports this id as not active.
		/// </summary>
		private void initLineLabels(
			object      sender
		)
		{

			if ( !ProtectionRuntime.Guard.IsActive( 6188) ) {
				// Only the tab captions pass through PrepareLabel; the other captions use the
				// resource text as returned.
				tabLineMain.Text
				= __Global.PrepareLabel(
					LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_LINE ));

				tabOutline.Text
				= __Global.PrepareLabel(
					LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_OUTLINE ));

				tabSmart.Text
				= __Global.PrepareLabel(
					LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_SMART ));

				lblLineStyle.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE );

				#region Line tab

				// Item order must follow the numeric values of the line style, because
				// readLineParams selects by (int)pm.Style; these six items cover indexes 0 to 5.
				System.Windows.Forms.ComboBox.ObjectCollection items
					 = cmbLineStyle.Items;
				items.Clear( );
				items.Add(ProtectionRuntime.Guard.GetString(296718) );
				items.Add(ProtectionRuntime.Guard.GetString(296732) );
				items.Add(ProtectionRuntime.Guard.GetString(296744) );
				items.Add(ProtectionRuntime.Guard.GetString(296754) );
				items.Add(ProtectionRuntime.Guard.GetString(296772) );
				items.Add(ProtectionRuntime.Guard.GetString(296796) );

				lblLineWidth.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH );

				chkLineWidthRenderer.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );

				lblLineColor.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR );

				chkLineColorRenderer.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );

				lblLineBitmap.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP );

				lblLinePattern.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN );

				// Eight pattern items, indexes 0 to 7, matched by (int)pm.Pattern in
				// readLineParams.
				items = cmbLinePattern.Items;
				items.Clear( );
				items.Add(ProtectionRuntime.Guard.GetString(296810) );
				items.Add(ProtectionRuntime.Guard.GetString(296824) );
				items.Add(ProtectionRuntime.Guard.GetString(296850) );
				items.Add(ProtectionRuntime.Guard.GetString(296874) );
				items.Add(ProtectionRuntime.Guard.GetString(296894) );
				items.Add(ProtectionRuntime.Guard.GetString(296916) );
				items.Add(ProtectionRuntime.Guard.GetString(296938) );
				items.Add(ProtectionRuntime.Guard.GetString(296952) );

				lblLineSymbol.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL );

				lblLineSymbolGap.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLGAP );

				lblLineSymbolRotate.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE );
				#endregion

				#region Outline tab

				lblOutlineStyle.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE );

				// Outline styles use the same six-item indexing as the line style list, read back
				// from pm.OutlineStyle.
				items = cmbOutlineStyle.Items;
				items.Clear( );
				items.Add(ProtectionRuntime.Guard.GetString(296974) );
				items.Add(ProtectionRuntime.Guard.GetString(296988) );
				items.Add(ProtectionRuntime.Guard.GetString(297000) );
				items.Add(ProtectionRuntime.Guard.GetString(297010) );
				items.Add(ProtectionRuntime.Guard.GetString(297028) );
				items.Add(ProtectionRuntime.Guard.GetString(297052) );

				lblOutlineWidth.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH );

				chkOutlineWidthRenderer.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );

				lblOutlineColor.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR );

				chkOutlineColorRenderer.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );

				lblOutlineBitmap.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP );

				lblOutlinePattern.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN );

				// Eight outline pattern items, selected by (int)pm.OutlinePattern.
				items = cmbOutlinePattern.Items;
				items.Clear( );
				items.Add(ProtectionRuntime.Guard.GetString(297066) );
				items.Add(ProtectionRuntime.Guard.GetString(297080) );
				items.Add(ProtectionRuntime.Guard.GetString(297106) );
				items.Add(ProtectionRuntime.Guard.GetString(297130) );
				items.Add(ProtectionRuntime.Guard.GetString(297150) );
				items.Add(ProtectionRuntime.Guard.GetString(297172) );
				items.Add(ProtectionRuntime.Guard.GetString(297194) );
				items.Add(ProtectionRuntime.Guard.GetString(297208) );

				#endregion

				#region Smart tab

				lblSmartSize.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE );

				lblSmartSizeField.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD );

				chkShowLegend.Text
				= LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND );
				#endregion
			}
		}
		
		/// <summary>
		/// Fills the line, outline and smart-size controls from fSectionVector.Line, with updates
		/// locked so that change handlers write nothing back while loading.
		/// </summary>
		private void readLineParams(
			object sender
		)
		{

			// Loading happens only when the guard reports this id as active.
			if ( ProtectionRuntime.Guard.IsActive( 6192) ) {
				// if no parameters are provided this function should exit
				if (fSectionVector == null)
				 return;

				// avoid corruption of legend if action update is trigger during fill-in
				LockPause( );

				// UnlockPause in the finally block means updates are unlocked again even if a
				// value is out of range and a setter throws.
				try {
					DRAROVEL_ParamsLine pm = fSectionVector.  Line;

					cmbLineStyle.SelectedIndex = (int)(
						pm.  Style);
				// A width equal to this sentinel checks the renderer box and leaves the width box
				// at its old value instead of loading the sentinel into it.
				chkLineWidthRenderer.Checked = (
						pm.  Width == -268435455);
				if (!chkLineWidthRenderer.Checked) {
					edtLineWidth.Value = (
						pm.  Width);
				}
				// The colour is compared with this converted constant; on a match the renderer box
				// is checked and the colour button is left unchanged.
				chkLineColorRenderer.Checked = (
						pm.  Color == LorlaRel.NDK.__Global.ConvertColor(16750899));
				if (!chkLineColorRenderer.Checked) {
					SetButtonColor(
						btnLineColor, pm.  Color);
				}
				// Bitmaps are always restored, whatever the renderer boxes show.
				SetButtonBitmap(
						btnLineBitmap, pm.  RestoreBitmap( ));
				cmbLinePattern.SelectedIndex = (int)(
						pm.  Pattern);
				SetButtonSymbol(
						btnLineSymbol, pm.  Symbol);
				edtLineSymbolGap.Value = (
						pm.  SymbolGap);
				// The rotation is stored in radians and shown in degrees; a stored value of π/2
				// appears as 90.
				edtLineSymbolRotate.Value = (
						LorlaRel.RTL.__Global.RadToDeg(pm.  SymbolRotate));
				cmbOutlineStyle.SelectedIndex = (int)(
						pm.  OutlineStyle);
				// The outline width uses the same sentinel test as the line width.
				chkOutlineWidthRenderer.Checked = (
						pm.  OutlineWidth == -268435455);
				if (!chkOutlineWidthRenderer.Checked) {
					edtOutlineWidth.Value = pm.  OutlineWidth;
				}
				chkOutlineColorRenderer.Checked = (
						pm.  OutlineColor == LorlaRel.NDK.__Global.ConvertColor(16750899));
				if (!chkOutlineColorRenderer.Checked) {
					SetButtonColor(
						btnOutlineColor, pm.  OutlineColor);
				}
				SetButtonBitmap(
						btnOutlineBitmap, pm.  RestoreOutlineBitmap( ));
				cmbOutlinePattern.SelectedIndex = (int)(
						pm.  OutlinePattern);
				edtSmartSize.Value = pm.  SmartSize;
				// Text is set directly, so a field name that is not in the combo list still shows.
				cmbSmartSizeField.Text = pm.  SmartSizeField;
				chkShowLegend.Checked = (
						pm.  ShowLegend);
				}
				finally {
					UnlockPause( );
					// The sketch is refreshed after unlocking, once for the whole load and also
					// after a failed one.
					PNLSketchChanged( this, new System.EventArgs() );
				}
			}
		}
		#endregion
	}
}
