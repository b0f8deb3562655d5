using System;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.NDK;
namespace LorlaRel.NDK.WinForms
{
    internal partial class DRAROVEL_ControlLegendForm 
		:System.Windows.Forms.Form
	{
		/// <summary>
		/// Sets captions and rebuilds the option lists and the tab set. Each list is cleared before
		/// it is filled and the tabs are removed before they are re-added, so a second call leaves
		/// no duplicate items or pages.
		/// </summary>
		private void initLabels( object _sender )
		{
			tabMarkerMain.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_MARKER ) );
			tabMarkerOutline.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_OUTLINE ) );
			tabMarkerSmart.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_SMART ) );
			lblMarkerStyle.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE ) ;
	
			// readParams selects by (int)prm.Style, so each entry's position is the value it
			// stands for: Square must stay at 0 and User defined at 7.
			System.Windows.Forms.ComboBox.ObjectCollection markerStyles = cmbMarkerShape.Items ;
			markerStyles.Clear() ;
			markerStyles.Add( "Square" );
			markerStyles.Add( "Diamond" );
			markerStyles.Add( "Cross" ) ;
			markerStyles.Add( "Star" ) ;
			markerStyles.Add( "Bitmap" );
			markerStyles.Add( "Symbol" );
			markerStyles.Add( "Circle" );
			markerStyles.Add( "User defined" );

			lblMarkerSize.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE );
			chkMarkerSizeRenderer.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );
			lblMarkerColor.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR );
			chkMarkerColorRenderer.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );
			lblMarkerBitmap.Text =	LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP );
			lblMarkerPattern.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN );

			// Positions must match (int)prm.Pattern in readParams; reordering would select the
			// wrong pattern.
			System.Windows.Forms.ComboBox.ObjectCollection markerPatterns = cmbMarkerPattern.Items;
			markerPatterns.Clear() ;
			markerPatterns.Add( "Solid" );
			markerPatterns.Add( "Clear Pattern" );
			markerPatterns.Add( "Horizontal Line" ); 	
			markerPatterns.Add( "Vertical Line" );
			markerPatterns.Add( "Down Diagonal" );
			markerPatterns.Add( "Up Diagonal" );
			markerPatterns.Add( "Cross" );
			markerPatterns.Add( "Diagonal Cross" );

			lblMarkerSymbol.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL );
			lblMarkerSymbolRotate.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE );

			lblMarkerOutlineStyle.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE ) ;
			
			// Positions must match (int)prm.OutlineStyle; only 0 to 5 can be selected, and a
			// larger value makes the SelectedIndex assignment throw.
			System.Windows.Forms.ComboBox.ObjectCollection outlineStyles = cmbMarkerOutlinePenStyle.Items;
			outlineStyles.Clear() ; 	
			outlineStyles.Add( "Solid" ); 	 
			outlineStyles.Add( "Dash" );
			outlineStyles.Add( "Dot" ); 	
			outlineStyles.Add( "Dash Dot" );
			outlineStyles.Add( "Dash Dot Dot" ); 	
			outlineStyles.Add( "Blank" );

			lblMarkerOutlineWidth.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH );
			chkMarkerOutlineWidthRenderer.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );
			lblMarkerOutlineColor.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR );
			chkMarkerOutlineColorRenderer.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );
			lblMarkerOutlineBitmap.Text =	LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP );
			lblMarkerOutlinePattern.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN );

			// Positions must match (int)prm.OutlinePattern. These are the same eight entries, in
			// the same order, as the marker pattern list.
			System.Windows.Forms.ComboBox.ObjectCollection outlinePatterns = cmbMarkerOutlineBrushPattern.Items;
			outlinePatterns.Clear() ; 	
			outlinePatterns.Add( "Solid" ); 	 
			outlinePatterns.Add( "Clear Pattern" );
			outlinePatterns.Add( "Horizontal Line" );
			outlinePatterns.Add( "Vertical Line" ); 	
			outlinePatterns.Add( "Down Diagonal" );
			outlinePatterns.Add( "Up Diagonal" ); 	
			outlinePatterns.Add( "Cross" ); 	
			outlinePatterns.Add( "Diagonal Cross" );

			lblMarkerSmartSize.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE );
			lblMarkerSmartSizeField.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD );
			chkMarkerShowLegend.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND );

			// The order of adding sets the tab order: Main, Outline, Smart.
			pgcMarker.Controls.Clear() ;
			pgcMarker.Controls.Add( tabMarkerMain ) ;
			pgcMarker.Controls.Add( tabMarkerOutline ) ;
			pgcMarker.Controls.Add( tabMarkerSmart ) ;
		}
		/// <summary>
		/// Copies fSectionVector.Marker into the controls. With no section, nothing is touched and
		/// doMarkerChange is not raised.
		/// </summary>
		private void readParams( object _sender )
		{
			if( this.fSectionVector == null ) return ;
	
			// UnlockPause and doMarkerChange sit in finally, so both run even if a control rejects
			// a value partway through.
			LockPause();
			try
			{
				DRAROVEL_ParamsMarker prm = fSectionVector.Marker ;
				
				// SelectedIndex throws ArgumentOutOfRangeException for any value outside -1 to
				// Items.Count - 1.
				this.cmbMarkerShape.SelectedIndex = (int)prm.Style ;
	
				// The box is checked only when Size is exactly -268435455, and edtMarkerSize then
				// keeps its previous value. Any other Size must lie within the control's Minimum
				// and Maximum, or the Value assignment throws.
				this.chkMarkerSizeRenderer.Checked = ( prm.Size == -268435455 ) ;
				if( ! chkMarkerSizeRenderer.Checked ) this.edtMarkerSize.Value = prm.Size ;
				
				// On a match the box is checked and the button colour is left unchanged.
				this.chkMarkerColorRenderer.Checked = (prm.Color == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ) ;
				if( ! chkMarkerColorRenderer.Checked ) SetButtonColor( btnPickMarkerColor, prm.Color ) ;

				SetButtonBitmap( this.btnPickMarkerBitmap, prm.RestoreBitmap() ) ;
				
				this.cmbMarkerPattern.SelectedIndex = (int)prm.Pattern ;

				SetButtonSymbol( this.btnPickMarkerSymbol, prm.Symbol );
				
				// SymbolRotate is held in radians and shown in degrees, so 1.5708 appears as about
				// 90.
				this.edtMarkerSymbolRotate.Value = LorlaRel.RTL.__Global.RadToDeg( prm.SymbolRotate ) ;

	
				this.cmbMarkerOutlinePenStyle.SelectedIndex = (int)prm.OutlineStyle ;
				this.chkMarkerOutlineWidthRenderer.Checked = ( prm.OutlineWidth == -268435455 ) ;
				if( ! chkMarkerOutlineWidthRenderer.Checked ) this.edtMarkerOutlineWidth.Value = prm.OutlineWidth ;
				
				this.chkMarkerOutlineColorRenderer.Checked = (prm.OutlineColor == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ) ;
				if( ! chkMarkerOutlineColorRenderer.Checked ) SetButtonColor( btnPickMarkerOutlineColor, prm.OutlineColor ) ;

				SetButtonBitmap( this.btnPickMarkerOutlineBitmap, prm.RestoreOutlineBitmap() ) ;
				
				this.cmbMarkerOutlineBrushPattern.SelectedIndex = (int)prm.OutlinePattern ;

				
				this.edtMarkerSmartSize.Value = prm.SmartSize ;
				this.lblMarkerSmartSizeFieldName.Text = prm.SmartSizeField ;

				this.chkMarkerShowLegend.Checked = prm.ShowLegend ;
	
			}
			finally
			{
				UnlockPause();
				// Raised once, after UnlockPause, with this form as sender.
				doMarkerChange( this, new System.EventArgs( ) );
			}
		}
	}
}
