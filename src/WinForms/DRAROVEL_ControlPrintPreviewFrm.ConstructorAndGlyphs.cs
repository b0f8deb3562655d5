using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlPrintPreviewFrm
	{
		/// <summary>
		/// Builds the window: the tool bar (print, page setup, previous page, page number, next
		/// page, help) with its glyphs drawn in code and localized hints, the preview panel
		/// filling the window and the status bar with the page title; then attaches the handlers.
		/// </summary>
		public DRAROVEL_ControlPrintPreviewFrm()
		{
			InitializeComponent();

			paintPR = new DRAROVEL_ControlPrintPreview();
			paintPR.Dock = DockStyle.Fill;
			BottomPanel.Controls.Add( paintPR );

			tbToolbar.Items.Add( btnHelp );
			tbToolbar.ImageList = ilButtons;
			for ( int i = 0; i < 5; i++ )
				ilButtons.Images.Add( glyph( i ) );
			btnPrint.ImageIndex = 0;
			btnPageSetup.ImageIndex = 1;
			btnPrevPage.ImageIndex = 2;
			btnNextPage.ImageIndex = 3;
			btnHelp.ImageIndex = 4;

			Font = new Font( Font.Name, Font.Size, Font.Style, Font.Unit,
							 LorlaRel.NDK.__Global.GisLocalizedCharset(), Font.GdiVerticalFont );
			btnPrint.ToolTipText = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_PREVIEW_PRINT );
			btnPageSetup.ToolTipText = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_PREVIEW_PRINTERSETUP );
			btnPrevPage.ToolTipText = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_PREVIEW_PREVPAGE );
			btnNextPage.ToolTipText = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_PREVIEW_NEXTPAGE );
			btnHelp.ToolTipText = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_PREVIEW_HELP );

			this.KeyDown += new KeyEventHandler( DRAROVEL_ControlPrintPreviewFrm_evt_KeyDown );
			this.HandleCreated += new EventHandler( DRAROVEL_ControlPrintPreviewFrm_evt_HandleCreated );
			btnPrint.Click += new EventHandler( btnPrintClick );
			btnPageSetup.Click += new EventHandler( btnPageSetupClick );
			btnPrevPage.Click += new EventHandler( btnPrevPageClick );
			btnNextPage.Click += new EventHandler( btnNextPageClick );
			btnHelp.Click += new EventHandler( btnHelpClick );
		}

		/// <summary>
		/// Tool bar glyph _kind (0 printer, 1 page setup, 2 previous, 3 next, 4 help), 16 x 16 on
		/// the Fuchsia background the image list makes transparent.
		/// </summary>
		private static Bitmap glyph( int _kind )
		{
			Bitmap bmp = new Bitmap( 16, 16 );
			using ( Graphics g = Graphics.FromImage( bmp ) )
			{
				g.Clear( Color.Fuchsia );
				switch ( _kind )
				{
					case 0:
						g.FillRectangle( Brushes.White, 4, 1, 8, 6 );
						g.DrawRectangle( Pens.Black, 4, 1, 8, 6 );
						g.FillRectangle( Brushes.Silver, 1, 6, 14, 6 );
						g.DrawRectangle( Pens.Black, 1, 6, 14, 6 );
						g.FillRectangle( Brushes.White, 4, 10, 8, 5 );
						g.DrawRectangle( Pens.Black, 4, 10, 8, 5 );
						break;
					case 1:
						g.FillRectangle( Brushes.White, 3, 1, 10, 14 );
						g.DrawRectangle( Pens.Black, 3, 1, 10, 14 );
						g.DrawRectangle( Pens.Gray, 5, 3, 6, 10 );
						break;
					case 2:
						g.FillPolygon( Brushes.Navy, new Point[] { new Point( 11, 3 ), new Point( 11, 13 ), new Point( 4, 8 ) } );
						break;
					case 3:
						g.FillPolygon( Brushes.Navy, new Point[] { new Point( 5, 3 ), new Point( 5, 13 ), new Point( 12, 8 ) } );
						break;
					default:
						g.FillEllipse( Brushes.SteelBlue, 1, 1, 14, 14 );
						using ( Font f = new Font( FontFamily.GenericSansSerif, 9, FontStyle.Bold ) )
							g.DrawString( "?", f, Brushes.White, 3, 1 );
						break;
				}
			}
			return bmp;
		}
	}
}
