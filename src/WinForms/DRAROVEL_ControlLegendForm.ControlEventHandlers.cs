/*
 * Event handlers for the legend form's controls, forwarding each edit to the matching change
 * routine. Colour, bitmap, symbol and font buttons call a PickButton* helper and refresh their
 * group only when it returns true. Query and chart-value combos pair a TextChanged handler calling
 * MarkTextTag with a SelectedIndexChanged handler calling SyncTextWithCombo. A reset routine
 * clears the pixel adjustments under LockPause/UnlockPause. An owner-draw routine paints each
 * grid-zone entry as columns aligned with the zone edit boxes.
 */
namespace LorlaRel.NDK.WinForms
{
  #pragma warning disable 1591
  using System.Security;

    internal partial class DRAROVEL_ControlLegendForm : System.Windows.Forms.Form
    {
      /// <summary>
      /// Checks the section query text and recolours the combo: a non-negative result from Prepare
      /// paints the text red, a negative one restores the form's own ForeColor. The legend tag and
      /// checkbox-driven refresh then run whatever the result was.
      /// </summary>
      private void sectionQuery_TextChanged(object sender, System.EventArgs e)
      {
        // The query object is only used for this one Prepare call and is released in the finally
        // block even if Prepare throws.
        LorlaRel.NDK.DRAROVEL_SqlQuery query = new LorlaRel.NDK.DRAROVEL_SqlQuery();
        try
        {

          if (query.Prepare(cmbSectionQuery.Text) >= 0)
            cmbSectionQuery.ForeColor = System.Drawing.Color.Red;
          else
            cmbSectionQuery.ForeColor = this.ForeColor;
        }
        finally
        {
          // FreeObject takes its argument as ref object, so the query goes through an object-typed
          // local and is cast back to write the result into the typed variable.
          object obj = query;
          LorlaRel.NDK.__Global.FreeObject(ref obj);
          query = (LorlaRel.NDK.DRAROVEL_SqlQuery)obj;
        }

        MarkTextTag(
          cmbSectionQuery, edtSectionLegendText);
        checkBox_CheckedChanged(sender, e);
      }
      /// <summary>
      /// Picking a section query copies it into the legend text only when the current layer is a
      /// DRAROVEL_LayerVector. For every layer type, checkBox_CheckedChanged runs afterwards.
      /// </summary>
      private void sectionQuery_SelectedIndexChanged(object sender, System.EventArgs e)
      {
        bool isVector;

        isVector = fLayer is LorlaRel.NDK.DRAROVEL_LayerVector;
        if (isVector)
        {
          SyncTextWithCombo(
            cmbSectionQuery, edtSectionLegendText);
          checkBox_CheckedChanged(sender, e);
        }
        else
          checkBox_CheckedChanged(sender, e);
      }
      private void clearMinScaleClick(object sender, System.EventArgs e) { edtSectionMinScale.Value = 0; }
      /// <summary>
      /// Resets the maximum scale to 1.7e+308, a value just below double.MaxValue.
      /// </summary>
      private void clearMaxScaleClick(object sender, System.EventArgs e) { edtSectionMaxScale.Value = 1.7e+308; }

      private void pickRenderStartColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doRenderControlsChange(sender, e);
      }
      /// <summary>
      /// After the picked colour is applied, the two default-colour buttons are brought into line
      /// by copying btnRendererDefaultColor's Tag colour onto btnRendererDefaultColorEx, followed
      /// by a second refresh.
      /// </summary>
      private void pickRenderEndColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doRenderControlsChange(sender, e);
        // The Tags are compared as objects, so the copy is skipped only when both buttons hold the
        // same Tag reference.
        if (btnRendererDefaultColor.Tag == btnRendererDefaultColorEx.Tag)
          return;
        SetButtonColor(
          btnRendererDefaultColorEx, (System.Drawing.Color)btnRendererDefaultColor.Tag);
        doRenderControlsChange(sender, e);
      }
      private void pickRenderDefaultColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doRenderControlsChange(sender, e);
      }
      /// <summary>
      /// Copies the Ex size field's text into the base size field, but only when their Values
      /// differ. When they already match, nothing is written and no refresh runs.
      /// </summary>
      private void renderDefaultSize_TextChanged(object sender, System.EventArgs e)
      {
        if (edtRendererDefaultSize.Value == edtRendererDefaultSizeEx.Value)
          return;

        edtRendererDefaultSize.Text = edtRendererDefaultSizeEx.Text;
        doRenderControlsChange(sender, e);
      }

      private void pickRenderStartColorExClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doRenderControlsChange(sender, e);
      }
      private void pickRenderEndColorExClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doRenderControlsChange(sender, e);
      }
      /// <summary>
      /// Mirror of the copy in pickRenderEndColorClick in the other direction: the Ex button's Tag
      /// colour is written onto btnRendererDefaultColor.
      /// </summary>
      private void pickRenderDefaultColorExClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doRenderControlsChange(sender, e);
        if (btnRendererDefaultColor.Tag == btnRendererDefaultColorEx.Tag)
          return;
        SetButtonColor(
          btnRendererDefaultColor, (System.Drawing.Color)btnRendererDefaultColorEx.Tag);
        doRenderControlsChange(sender, e);
      }
      /// <summary>
      /// Line-style buttons (colour, bitmap, symbol, outline colour, outline bitmap) all refresh
      /// through PNLSketchChanged, and only after a successful pick.
      /// </summary>
      private void pickLineColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          PNLSketchChanged(sender, e);
      }
      private void pickLineBitmapClick(object sender, System.EventArgs e)
      {
        if (PickButtonBitmap(sender))
          PNLSketchChanged(sender, e);
      }
      private void pickLineSymbolClick(object sender, System.EventArgs e)
      {
        if (PickButtonSymbol(sender))
          PNLSketchChanged(sender, e);
      }
      private void pickLineOutlineColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          PNLSketchChanged(sender, e);
      }
      private void pickLineOutlineBitmapClick(object sender, System.EventArgs e)
      {
        if (PickButtonBitmap(sender))
          PNLSketchChanged(sender, e);
      }
      /// <summary>
      /// Area-style buttons refresh through doAreaChange. As with the other groups, a picker
      /// returning false leaves the preview untouched.
      /// </summary>
      private void pickAreaColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doAreaChange(sender, e);
      }
      private void pickAreaBitmapClick(object sender, System.EventArgs e)
      {
        if (PickButtonBitmap(sender))
          doAreaChange(sender, e);
      }
      private void pickAreaSymbolClick(object sender, System.EventArgs e)
      {
        if (PickButtonSymbol(sender))
          doAreaChange(sender, e);
      }
      private void pickAreaOutlineColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doAreaChange(sender, e);
      }
      private void pickAreaOutlineBitmapClick(object sender, System.EventArgs e)
      {
        if (PickButtonBitmap(sender))
          doAreaChange(sender, e);
      }
      private void pickAreaOutlineSymbolClick(object sender, System.EventArgs e)
      {
        if (PickButtonSymbol(sender))
          doAreaChange(sender, e);
      }
      /// <summary>
      /// Marker buttons use doMarkerChange as their single refresh routine.
      /// </summary>
      private void pickMarkerColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doMarkerChange(sender, e);
      }
      private void pickMarkerSymbolClick(object sender, System.EventArgs e)
      {
        if (PickButtonSymbol(sender))
          doMarkerChange(sender, e);
      }
      private void pickMarkerBitmapClick(object sender, System.EventArgs e)
      {
        if (PickButtonBitmap(sender))
          doMarkerChange(sender, e);
      }
      private void pickMarkerOutlineColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doMarkerChange(sender, e);
      }
      private void pickMarkerOutlineBitmapClick(object sender, System.EventArgs e)
      {
        if (PickButtonBitmap(sender))
          doMarkerChange(sender, e);
      }

      /// <summary>
      /// Label buttons, including the font picker, refresh through doLabelParamsChange.
      /// </summary>
      private void pickLabelFillColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doLabelParamsChange(sender, e);
      }
      private void pickLabelFillBitmapClick(object sender, System.EventArgs e)
      {
        if (PickButtonBitmap(sender))
          doLabelParamsChange(sender, e);
      }
      private void pickLabelTextFontClick(object sender, System.EventArgs e)
      {
        if (PickButtonFont(sender))
          doLabelParamsChange(sender, e);
      }
      private void pickLabelOutlineColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doLabelParamsChange(sender, e);
      }
      private void pickLabelOutlineBitmapClick(object sender, System.EventArgs e)
      {
        if (PickButtonBitmap(sender))
          doLabelParamsChange(sender, e);
      }

      /// <summary>
      /// Chart value slots 1 to 8 each follow the same pattern. Typing calls MarkTextTag, and
      /// choosing a list entry calls SyncTextWithCombo, on that slot's combo and legend edit. Every
      /// change then goes to doChartParamsChange.
      /// </summary>
      private void chartValue1_TextChanged(object sender, System.EventArgs e)
      {
        MarkTextTag(cmbChartValueItem1, edtChartLegend1);
        doChartParamsChange(sender, e);
      }
      private void chartValue1_SelectedIndexChanged(object sender, System.EventArgs e)
      {
        SyncTextWithCombo(cmbChartValueItem1, edtChartLegend1);
        doChartParamsChange(sender, e);
      }
      private void chartValue2_TextChanged(object sender, System.EventArgs e)
      {
        MarkTextTag(cmbChartValueItem2, edtChartLegend2);
        doChartParamsChange(sender, e);
      }
      private void chartValue3_TextChanged(object sender, System.EventArgs e)
      {
        MarkTextTag(cmbChartValueItem3, edtChartLegend3);
        doChartParamsChange(sender, e);
      }
      private void chartValue3_SelectedIndexChanged(object sender, System.EventArgs e)
      {
        SyncTextWithCombo(cmbChartValueItem3, edtChartLegend3);
        doChartParamsChange(sender, e);
      }
      private void chartValue4_TextChanged(object sender, System.EventArgs e)
      {
        MarkTextTag(cmbChartValueItem4, edtChartLegend4);
        doChartParamsChange(sender, e);
      }
      private void chartValue4_SelectedIndexChanged(object sender, System.EventArgs e)
      {
        SyncTextWithCombo(cmbChartValueItem4, edtChartLegend4);
        doChartParamsChange(sender, e);
    }
      private void chartValue5_TextChanged(object sender, System.EventArgs e)
      {
        MarkTextTag(cmbChartValueItem5, edtChartLegend5);
        doChartParamsChange(sender, e);
      }
      private void chartValue5_SelectedIndexChanged(object sender, System.EventArgs e)
      {
        SyncTextWithCombo(cmbChartValueItem5, edtChartLegend5);
        doChartParamsChange(sender, e);
      }
      private void chartValue6_TextChanged(object sender, System.EventArgs e)
      {
        MarkTextTag(cmbChartValueItem6, edtChartLegend6);
        doChartParamsChange(sender, e);
      }
      private void chartValue6_SelectedIndexChanged(object sender, System.EventArgs e)
      {
        SyncTextWithCombo(cmbChartValueItem6, edtChartLegend6);
        doChartParamsChange(sender, e);
      }
      /// <summary>
      /// Slot 2's selection handler sits here rather than beside chartValue2_TextChanged. Its
      /// behaviour matches the other slots.
      /// </summary>
      private void chartValue2_SelectedIndexChanged(object sender, System.EventArgs e)
      {
        SyncTextWithCombo(cmbChartValueItem2, edtChartLegend2);
        doChartParamsChange(sender, e);
      }
      private void chartValue7_TextChanged(object sender, System.EventArgs e)
      {
        MarkTextTag(cmbChartValueItem7, edtChartLegend7);
        doChartParamsChange(sender, e);
      }
      private void chartValue7_SelectedIndexChanged(object sender, System.EventArgs e)
      {
        SyncTextWithCombo(cmbChartValueItem7, edtChartLegend7);
        doChartParamsChange(sender, e);
      }
      private void chartValue8_TextChanged(object sender, System.EventArgs e)
      {
        MarkTextTag(cmbChartValueItem8, edtChartLegend8);
        doChartParamsChange(sender, e);
      }
      private void chartValue8_SelectedIndexChanged(object sender, System.EventArgs e)
      {
        SyncTextWithCombo(cmbChartValueItem8, edtChartLegend8);
        doChartParamsChange(sender, e);
      }
      /// <summary>
      /// Sets the three colour channels, brightness and contrast to 0 and clears the three pixel
      /// checkboxes.
      /// </summary>
      private void resetPixelAdjustmentsClick(object sender, System.EventArgs e)
      {
        // The eight assignments run between LockPause and UnlockPause so they are handled as one
        // batch.
        LockPause();
        try
        {
          edtPixelRed.Value = 0;
          edtPixelGreen.Value = 0;
          edtPixelBlue.Value = 0;
          edtPixelBrightness.Value = 0;
          edtPixelContrast.Value = 0;
          chkPixelInversion.Checked = false;
          chkPixelGrayScale.Checked = false;
          chkPixelHistogram.Checked = false;
        }
        finally
        {
          // UnlockPause and the single do3DParamsChange call sit in the finally block, so the view
          // is refreshed once even if a setter throws. The form itself, not the button, is passed
          // as the sender.
          UnlockPause();
          do3DParamsChange(this, e);
        }
      }
      private void pickGridZoneColorClick(object sender, System.EventArgs e)
      {
        if (PickButtonColor(sender))
          doGridParamsChange(sender, e);
      }

        /// <summary>
        /// Owner-draw routine for one grid-zone list entry. It parses the entry, then draws min,
        /// max and legend text in columns positioned under the matching edit boxes. It also fills a
        /// colour swatch at the left and draws the focus rectangle.
        /// </summary>
        private void gridZoneList_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // All drawing, including the focus rectangle, happens only when this call returns
            // true.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6148))
        {

          // An index of -1 means there is no item to paint, so nothing is drawn.
          if (e.Index == -1)
            return;

          System.Drawing.Rectangle rcr;
          LorlaRel.NDK.DRAROVEL_Tokenizer tokenizer;
          // These defaults stand for tokens absent from the entry. For example, an entry yielding
          // just two tokens draws its min and max, an empty legend and a white swatch.
          System.Drawing.Color color = System.Drawing.Color.White;
          double minValue = 0;
          double maxValue = 0;
          string legend = "";

          tokenizer = new LorlaRel.NDK.DRAROVEL_Tokenizer();
          try
          {
            // Token order is fixed: 0 is the minimum, 1 the maximum, 2 the colour, 3 the legend
            // text. Numbers are parsed with DotStrToFloat, and the colour falls back to White
            // through ParamColor.
            tokenizer.ExecuteEx(
              cmbGridZones.Items[e.Index].ToString());
            if (tokenizer.Result.Count > 0)
              minValue =
                LorlaRel.NDK.__Global.DotStrToFloat(tokenizer.Result[0]);
            if (tokenizer.Result.Count > 1)
              maxValue =
                LorlaRel.NDK.__Global.DotStrToFloat(tokenizer.Result[1]);
            if (tokenizer.Result.Count > 2)
              color = LorlaRel.NDK.__Global.ParamColor(
                tokenizer.Result[2], System.Drawing.Color.White);
            if (tokenizer.Result.Count > 3)
              legend = tokenizer.Result[3];
          }
          finally
          {
            object obj = tokenizer;
            LorlaRel.NDK.__Global.FreeObject(ref obj);
            tokenizer = (LorlaRel.NDK.DRAROVEL_Tokenizer)obj;
          }

          // DrawBackground and a brush built from e.ForeColor let a selected row use the selection
          // colours supplied by the list.
          e.DrawBackground();
          using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(e.ForeColor))
          {
            // Column offsets are the edit boxes' Left minus the combo's Left. For example,
            // edtGridZoneMin.Left = 100 and cmbGridZones.Left = 10 put the minimum text at x = 89,
            // one pixel left of the box.
            rcr = new System.Drawing.Rectangle(
            edtGridZoneMin.Left - cmbGridZones.Left - 1,
            e.Bounds.Top,
            edtGridZoneMax.Left - cmbGridZones.Left,
            e.Bounds.Bottom);

            e.Graphics.DrawString(
              LorlaRel.NDK.__Global.DotFloatToStr(minValue),
              e.Font,
              brush,
              rcr
            );

            rcr = new System.Drawing.Rectangle(
              edtGridZoneMax.Left - cmbGridZones.Left - 1,
              e.Bounds.Top,
              edtGridZoneLegend.Left - cmbGridZones.Left,
              e.Bounds.Bottom);

            e.Graphics.DrawString(
              LorlaRel.NDK.__Global.DotFloatToStr(maxValue),
              e.Font,
              brush,
              rcr
            );

            rcr = new System.Drawing.Rectangle(
              edtGridZoneLegend.Left - cmbGridZones.Left - 1,
              e.Bounds.Top,
              e.Bounds.Right,
              e.Bounds.Bottom);

            // The legend column uses the combo's own Font, while the numeric columns use e.Font.
            e.Graphics.DrawString(
              legend,
              cmbGridZones.Font,
              brush,
              rcr
            );

            rcr = new System.Drawing.Rectangle(
              e.Bounds.Left,
              e.Bounds.Top,
              edtGridZoneMin.Left - cmbGridZones.Left,
              e.Bounds.Bottom);

            // The leftmost column, from the row's left edge up to the minimum column, gets the
            // string returned by eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(296712).
            e.Graphics.DrawString(
              eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(296712),
              e.Font,
              brush,
              rcr
            );

          }

        // The swatch is inset 2 pixels on the left and 1 at top and bottom, and stops 4 pixels
        // short of the minimum column. For example, with Bounds.Left = 0 and the 100/10 offsets
        // above, the width is 90 - 4 - 2 = 84 and the height is the row height minus 2.
        rcr = new System.Drawing.Rectangle(
            e.Bounds.Left + 2,
            e.Bounds.Top + 1,
            edtGridZoneMin.Left - cmbGridZones.Left - 4 - (e.Bounds.Left + 2),
            e.Bounds.Bottom - 1 - (e.Bounds.Top + 1));
            // Each swatch gets its own brush, disposed right after filling, because the colour
            // differs per entry.
            using (System.Drawing.Brush brsh = new System.Drawing.SolidBrush(color))
            {
              e.Graphics.FillRectangle(brsh, rcr);
            }

          // The focus rectangle is drawn last so it sits on top of the swatch and text.
          e.DrawFocusRectangle();
        }
      }
    }
  #pragma warning restore 1591
}
