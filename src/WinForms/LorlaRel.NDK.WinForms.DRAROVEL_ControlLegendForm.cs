using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.RTL;
using tk = LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// Form used to edit legend of every supported layer. Provide unified way for
    /// defining paint options.
    /// </summary>
    internal partial class DRAROVEL_ControlLegendForm : global::System.Windows.Forms.Form
    {
        #region private routings

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onCodepageBtnPlusClick( object _sender, global::System.EventArgs _e )
        {
            if( IsDesignTime ) return;

            // The selected entry is duplicated in place, so the copy lands at the selected index
            // and the original moves down by one.
            if ( CB_CODEPAGE.SelectedIndex >= 0 )
                CB_CODEPAGE.Items.Insert( CB_CODEPAGE.SelectedIndex, CB_CODEPAGE.Items[CB_CODEPAGE.SelectedIndex] )
                ;
            else
                if ( CB_CODEPAGE.Items.Count > 0 )
                    CB_CODEPAGE.Items.Insert( 0, CB_CODEPAGE.Items[0] )
                ;
                else
                {
                    // An empty list gets one blank entry, which is selected so the user can type
                    // into it.
                    CB_CODEPAGE.Items.Add( "" )
                    ;
                    CB_CODEPAGE.SelectedIndex = 0
                    ;
                }

            // Each of the three codepage buttons ends by calling onTryCodepage, so every list
            // change is passed on immediately.
            onTryCodepage( _sender, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onCodepageBtnMinusClick( object _sender, global::System.EventArgs _e )
        {
            int _i = CB_CODEPAGE.SelectedIndex;

            // A negative index means nothing is selected, so nothing is removed. The selection and
            // the update still run below.
            if ( _i >= 0 )
                CB_CODEPAGE.Items.RemoveAt( _i )
            ;

            // Keeps the selection on the same position after a removal, clamped to the new last
            // item. Example: with 3 items and index 2 selected, removing leaves 2 items and
            // selects index 1. With nothing selected, _i is -1 and the result stays -1. If the
            // last item is removed, Count - 1 is -1, which clears the selection.
            CB_CODEPAGE.SelectedIndex = tk.__Global.Min( _i, CB_CODEPAGE.Items.Count - 1 )
            ;

            onTryCodepage( _sender, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onCodepageBtnClearClick( object _sender, global::System.EventArgs _e )
        {
            // After clearing there is no selection and no items. onTryCodepage below must cope
            // with an empty list.
            CB_CODEPAGE.Items.Clear()
            ;

            onTryCodepage( _sender, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onMarkerSizeUD2LClick( object _sender, global::System.EventArgs _e )
        {
            // When the displayed value already matches the up-down control, the method returns
            // early, so no update runs and no change event is raised again.
            if ( UD_MARKER_SIZE.Value == lbl_marker_size.Value )
                return
            ;

            // The label takes the control's text rather than its numeric value, so the label shows
            // exactly what the user sees.
            lbl_marker_size.Text = UD_MARKER_SIZE.Text
            ;

            onTryMarkerSize( _sender, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onTryMarkerField( object _sender, global::System.EventArgs _e )
        {
            // All the *TryField handlers share this shape. The sender must be a DRAROVEL_FieldButton,
            // and any other sender is ignored. The button's Field is assigned to the matching Ex
            // property of FPrm, and then the section's try handler runs with this as sender.
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            // Binds the marker size to the chosen attribute field, so the size can vary per shape.
            FPrm.Marker.SizeEx.Assign( _fb.Field )
            ;

            onTryMarker( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onMarkerColorTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Marker.ColorEx.Assign( _fb.Field )
            ;

            onTryMarker( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onMarkerSymbolRotateTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Marker.SymbolRotateEx.Assign( _fb.Field )
            ;

            onTryMarker( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onMarkerOutlineWidthTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Marker.OutlineWidthEx.Assign( _fb.Field )
            ;

            onTryMarker( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onMarkerOutlineColorTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Marker.OutlineColorEx.Assign( _fb.Field )
            ;

            onTryMarker( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLineOutlineWidthTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Line.OutlineWidthEx.Assign( _fb.Field )
            ;

            onTryLine( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLineOutlineColorTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Line.OutlineColorEx.Assign( _fb.Field )
            ;

            onTryLine( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLineColorTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Line.ColorEx.Assign( _fb.Field )
            ;

            onTryLine( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLineSymbolRotateTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Line.SymbolRotateEx.Assign( _fb.Field )
            ;

            onTryLine( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLineWidthTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Line.WidthEx.Assign( _fb.Field )
            ;

            onTryLine( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onAreaColorTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Area.ColorEx.Assign( _fb.Field )
            ;

            onTryArea( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onAreaOutlineWidthTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Area.OutlineWidthEx.Assign( _fb.Field )
            ;

            onTryArea( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onAreaOutlineColorTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Area.OutlineColorEx.Assign( _fb.Field )
            ;

            onTryArea( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onAreaSymbolRotateTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Area.SymbolRotateEx.Assign( _fb.Field )
            ;

            onTryArea( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLabelColorTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Labels.ColorEx.Assign( _fb.Field )
            ;

            onTryLabel( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLabelOutlineWidthTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Labels.OutlineWidthEx.Assign( _fb.Field )
            ;

            onTryLabel( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLabelOutlineColorTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Labels.OutlineColorEx.Assign( _fb.Field )
            ;

            onTryLabel( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLabelFontColorTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Labels.FontColorEx.Assign( _fb.Field )
            ;

            onTryLabel( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLabelPositionTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Labels.PositionEx.Assign( _fb.Field )
            ;

            onTryLabel( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onLabelRotateTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.Labels.RotateEx.Assign( _fb.Field )
            ;

            onTryLabel( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onFalseZTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            // False Z and false M share onTryFalseXY as their refresh handler.
            FPrm.FalseZEx.Assign( _fb.Field )
            ;

            onTryFalseXY( this, _e )
            ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onFalseMTryField( object _sender, global::System.EventArgs _e )
        {
            LorlaRel.NDK.WinForms.DRAROVEL_FieldButton _fb = _sender as LorlaRel.NDK.WinForms.DRAROVEL_FieldButton
            ;
            if ( _fb == null )
                return
            ;

            FPrm.FalseMEx.Assign( _fb.Field )
            ;

            onTryFalseXY( this, _e )
            ;
        }

        /// <summary>
        /// Releases resources used by the form.
        /// </summary>
        /// <param name="_disposing">
        /// true if managed resources should be disposed
        /// </param>
        protected override void Dispose( bool _disposing )
        {
          if ( _disposing && ( components != null ) )
            {
              components.Dispose();
            }

            // FreeObject takes its argument by ref, so the field is copied into a local object
            // first. The result, normally null, is then written back, so later code sees the list
            // as released. This runs whether or not _disposing is true.
            object _params = FParams ;
            LorlaRel.NDK.__Global.FreeObject( ref _params ) ;
            FParams = (DRAROVEL_ParamsList)_params ;
          // The base class is disposed last, after the form's own components and the parameter
          // list.
          base.Dispose( _disposing );
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        private void initializeGrid( object _sender )
        {
            if ( IsDesignTime ) return ;

            // Captions come from the resource table, so the dialog follows the current language.
            // The two tab captions go through PrepareLabel, while the rest are used as they come.
            TAB_PARAMS.Text           = __Global.PrepareLabel( __Global._rsrc( ref __Global.GIS_RS_LEGEND_TAB_PARAMS ) ) ;
            TAB_INFO.Text             = __Global.PrepareLabel( __Global._rsrc( ref __Global.GIS_RS_LEGEND_TAB_INFO  ) ) ;
            LBL_PATH.Text             = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_PATH           ) ;
            LBL_NAME.Text             = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_NAME           ) ;
            LBL_CAPTION.Text          = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_CAPTION        ) ;
            LBL_CS.Text               = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_CS             ) ;
            LBL_SELECT.Text           = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_SELECT         ) ;
            CHB_CACHEDPAINT.Text      = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_CACHEDPAINT    ) ;
            CHB_INCR_PAINT.Text       = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_INCREMENTALPAINT    ) ;
            // CHK_BUFFERED carries the labels-on-top caption, and it is tied to FLabelsOnTop in
            // the code below.
            CHK_BUFFERED.Text         = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_LABELSONTOP    ) ;
            LBL_TRANSPARENCY.Text     = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_TRANSPARENCY   ) ;
            LBL_ADDITION_PARAMS.Text  = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_ADDITION       ) ;
            LBL_MINI_PARAMS.Text      = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_INFO           ) ;
            LBL_MINI_COMMENTS.Text    = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_COMMENTS       ) ;
            LBL_CODEPAGE.Text         = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_CODEPAGE       ) ;
            CHK_IGNORESHAPE.Text      = __Global._rsrc( ref __Global.GIS_RS_LEGEND_PRM_IGNORESHAPEPARAMS ) ;

            // The bottom panel is emptied and refilled, so only the two tabs stay in it. Calling
            // this again does not add duplicates.
            PNL_BOTTOM_PARAMS.Controls.Clear()                          ;
            PNL_BOTTOM_PARAMS.Controls.Add( TAB_PARAMS                ) ;
            PNL_BOTTOM_PARAMS.Controls.Add( TAB_INFO                  ) ;
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        private void initializeControl( object _sender )
        {
            if ( IsDesignTime ) return ;

            // Updates are locked while the controls are filled, so loading values does not start
            // the edit handlers. unlockUpdate sits in finally so that a failing assignment cannot
            // leave the form locked.
            lockUpdate() ;
            try
            {
                // The path is passed through GetSafeSQLPath before display, not shown raw.
                MTB_PATH.Text                   = LorlaRel.NDK.__Global.GetSafeSQLPath( FViewer.Path )  ;
                // Each text control is recreated with the viewer's GDI character set, so names,
                // captions, file info and comments in that charset show correctly. Size, style,
                // unit and vertical flag stay as they were.
                LBL_PRM_NAME.Font               = new global::System.Drawing.Font( LBL_PRM_NAME.Font.Name, LBL_PRM_NAME.Font.Size, LBL_PRM_NAME.Font.Style, LBL_PRM_NAME.Font.Unit, FViewer.GdiCharSet, LBL_PRM_NAME.Font.GdiVerticalFont ) ;
                LBL_PRM_NAME.Text               = FViewer.Name  ;
                TXT_CAPTION.Font                = new global::System.Drawing.Font( TXT_CAPTION.Font.Name, TXT_CAPTION.Font.Size, TXT_CAPTION.Font.Style, TXT_CAPTION.Font.Unit, FViewer.GdiCharSet, TXT_CAPTION.Font.GdiVerticalFont ) ;
                TXT_CAPTION.Text                = FCaption  ;
                LBL_CORD_SYST.Text              = FViewer.CS.FriendlyName   ;
                CHB_CACHEDPAINT.Checked         = FCachedPaint  ;
                CHB_INCR_PAINT.Checked          = FIncrementalPaint  ;
                CHK_BUFFERED.Checked            = FLabelsOnTop  ;
                // A NumericUpDown throws ArgumentOutOfRangeException when the value is outside its
                // Minimum and Maximum. FTransparency, FMarkerSize and FCodepage must therefore fit
                // the ranges of their controls.
                NUD_TRANSPARENCY.Value          = FTransparency  ;
                NUD_MARKER_SIZE.Value           = FMarkerSize  ;
                MTB_FILE_INFO.Font              = new global::System.Drawing.Font( MTB_FILE_INFO.Font.Name, MTB_FILE_INFO.Font.Size, MTB_FILE_INFO.Font.Style, MTB_FILE_INFO.Font.Unit, FViewer.GdiCharSet, MTB_FILE_INFO.Font.GdiVerticalFont ) ;
                MTB_FILE_INFO.Text              = FViewer.FileInfo  ;
                MTB_COMMENTS.Font               = new global::System.Drawing.Font( MTB_COMMENTS.Font.Name, MTB_COMMENTS.Font.Size, MTB_COMMENTS.Font.Style, MTB_COMMENTS.Font.Unit, FViewer.GdiCharSet, MTB_COMMENTS.Font.GdiVerticalFont ) ;
                MTB_COMMENTS.Text               = FComments  ;
                NUD_CODEPAGE.Value              = FCodepage  ;
                CHK_IGNORESHAPE.Checked         = FIgnoreShapeParams ;
            }
            finally
            {
                unlockUpdate() ;
                // This runs after unlocking, even on failure, so the state that depends on the
                // radio buttons always matches the loaded values.
                radioButtons_CheckedChanged( this, new global::System.EventArgs() ) ;
            }
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void onTryControl( object _sender, global::System.EventArgs _e )
        {
            if( IsDesignTime ) return;

            // When the control checksum shows nothing has changed, the method returns without
            // writing back to the fields.
            if ( controlCheckSumTestForUnchanged() )
            return
            ;

            lockUpdate() ;

            try
            {
                FCaption             = TXT_CAPTION.Text                     ;
                FCachedPaint         = CHB_CACHEDPAINT.Checked              ;
                FIncrementalPaint    = CHB_INCR_PAINT.Checked               ;
                FLabelsOnTop         = CHK_BUFFERED.Checked                 ;
                // The NumericUpDown values are decimals, so they are rounded and then cast to int.
                // For example, 12.5 becomes 12 or 13 depending on the rounding rule in
                // tk.__Global.Round.
                FTransparency        = (int)tk.__Global.Round( NUD_TRANSPARENCY.Value ) ;
                FMarkerSize          = (int)tk.__Global.Round( NUD_MARKER_SIZE.Value  ) ;
                FComments            = MTB_COMMENTS.Text                    ;
                FCodepage            = (int)tk.__Global.Round( NUD_CODEPAGE.Value ) ;
                FIgnoreShapeParams   = CHK_IGNORESHAPE.Checked              ;
            }
            finally
            {
                // Unlocking happens in finally, so an exception while reading a control cannot
                // leave updates locked.
                unlockUpdate() ;
            }
        }

        /// <summary>
        /// Edit event.
        /// </summary>
        /// <param name="_sender">
        /// event sender
        /// </param>
        private void onTryControlCheckSum( object _sender )
        {
            // When the parameter list's serial differs from the one last recorded, the parameters
            // were changed somewhere else since this form last looked. In that case the
            // shape-parameter override is forced on.
            if ( FParamsSerial != FParams.Serial )
                FIgnoreShapeParams = true ;

            // Record the current serial so the same change is not detected again on the next call.
            // A serial that stays equal leaves FIgnoreShapeParams as it was.
            FParamsSerial = FParams.Serial ;
            // Mirror the flag into the check box so the dialog shows the value that will be
            // stored.
            CHK_IGNORESHAPE.Checked = FIgnoreShapeParams  ;
        }

        #endregion
    }
}
