/*
 * A modal print preview window whose toolbar drives printing, page setup and page navigation,
 * while a status bar panel shows the text returned by the preview control for the current page.
 * Preview stores the print document, resets to page 1, renders it and opens the dialog. Each
 * action re-renders through paintPR.Preview with currPage, then calls actUpdate to refresh the
 * page label and button states. currPage and currPrintDoc are the state shared by all these
 * actions.
 */
namespace LorlaRel.NDK.WinForms
{
	#pragma warning disable 1591

	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing.Imaging;
	using System.Drawing.Printing;
	using System.Runtime.InteropServices;

	using LorlaRel.RTL;
	using LorlaRel.NDK;

	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal partial class DRAROVEL_ControlPrintPreviewFrm : Form
	{
		private System.ComponentModel.IContainer components;
		private ImageList ilButtons;
		private ToolStrip tbToolbar;
		private ToolStripButton btnPrint;
		private ToolStripButton btnPageSetup;
		private ToolStripButton btnPrevPage;
		private ToolStripLabel lblPage;
		private ToolStripButton btnNextPage;
		private ToolStripButton btnHelp;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.StatusBar pnBottomBar;
		private StatusBarPanel pnBottomBarPreview;
		private PrintDialog dkPrintDialog;
		private PageSetupDialog dkPageSetupDialog;

		/// <summary>
		/// Delegate list behind the Help event; whether it is null decides if the Help button is
		/// shown.
		/// </summary>
		protected DRAROVEL_HelpEvent FOnHelp;


		/// <summary>
		/// One-based page number, kept between 1 and 9999 by the navigation actions.
		/// </summary>
		private int		currPage ;
		private DRAROVEL_ControlPrintPreview paintPR ;
		private PrintDocument currPrintDoc ;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ilButtons = new ImageList( components );
			tbToolbar = new ToolStrip( );
			btnPrint = new ToolStripButton();
			btnPageSetup = new ToolStripButton();
			btnPrevPage = new ToolStripButton();
			lblPage = new ToolStripLabel();
			btnNextPage = new ToolStripButton();
			btnHelp = new ToolStripButton();
			BottomPanel = new System.Windows.Forms.Panel();
			pnBottomBar = new StatusBar();
			pnBottomBarPreview = new StatusBarPanel();
			dkPrintDialog = new PrintDialog();
			dkPageSetupDialog = new PageSetupDialog();

			tbToolbar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnBottomBarPreview)).BeginInit();
			SuspendLayout();
			// 
			// ilButtons
			// 
			ilButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			ilButtons.ImageSize = new Size(16, 16);
			ilButtons.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// tbToolbar
			// 
			tbToolbar.BackColor = System.Drawing.SystemColors.Control;
			tbToolbar.CanOverflow = false;
			tbToolbar.GripStyle = ToolStripGripStyle.Hidden;
			tbToolbar.Items.AddRange(new ToolStripItem[] {
																			 btnPrint,
																			 btnPageSetup,
																			 btnPrevPage,
																			 lblPage,
																			 btnNextPage});

			tbToolbar.Location = new System.Drawing.Point(0, 0);
			tbToolbar.Name = "tbToolbar";
			tbToolbar.Size = new System.Drawing.Size(613, 25);
			tbToolbar.TabIndex = 0;
			tbToolbar.Text = "Toolbar";
			// 
			// btnPrint
			// 
			btnPrint.BackColor = System.Drawing.SystemColors.Control;
			btnPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnPrint.Margin = new Padding( 8, 1, 0, 1 );
			btnPrint.Name = "btnPrint";
			btnPrint.Size = new System.Drawing.Size(23, 23);
			btnPrint.Text = "Print";
			// 
			// btnPageSetup
			// 
			btnPageSetup.BackColor = System.Drawing.SystemColors.Control;
			btnPageSetup.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnPageSetup.Margin = new Padding( 7, 1, 7, 1 );
			btnPageSetup.Name = "btnPageSetup";
			btnPageSetup.Size = new System.Drawing.Size(23, 23);
			btnPageSetup.Text = "PageSetup";
			// 
			// btnPrevPage
			// 
			btnPrevPage.BackColor = System.Drawing.SystemColors.Control;
			btnPrevPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnPrevPage.Name = "btnPrevPage";
			btnPrevPage.Size = new System.Drawing.Size(23, 22);
			btnPrevPage.Text = "PrevPage";
			// 
			// lblPage
			// 
			lblPage.Name = "lblPage";
			lblPage.Size = new System.Drawing.Size(13, 22);
			lblPage.Text = "1";
			// 
			// btnNextPage
			// 
			btnNextPage.BackColor = System.Drawing.SystemColors.Control;
			btnNextPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnNextPage.Name = "btnNextPage";
			btnNextPage.Size = new System.Drawing.Size(23, 22);
			btnNextPage.Text = "NextPage";
			// 
			// btnHelp
			// 
			btnHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnHelp.Margin = new Padding( 7, 1, 0, 1 );
			btnHelp.Name = "btnHelp";
			btnHelp.Size = new System.Drawing.Size(24, 23);
			btnHelp.Text = "Help";
			// 
			// BottomPanel
			// 
			BottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			BottomPanel.Location = new System.Drawing.Point(0, 25);
			BottomPanel.Name = "BottomPanel";
			BottomPanel.Size = new System.Drawing.Size(613, 402);
			BottomPanel.TabIndex = 2;
			// 
			// pnBottomBar
			// 
			pnBottomBar.Location = new System.Drawing.Point(0, 427);
			pnBottomBar.Name = "pnBottomBar";
			pnBottomBar.Panels.AddRange(new StatusBarPanel[] { pnBottomBarPreview });
			pnBottomBar.ShowPanels = true;
			pnBottomBar.Size = new System.Drawing.Size(613, 19);
			pnBottomBar.TabIndex = 1;
			pnBottomBar.Text = "";
			// 
			// pnBottomBarPreview
			// 
			pnBottomBarPreview.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			pnBottomBarPreview.Name = "pnBottomBarPreview";
			pnBottomBarPreview.Width = 596;
			// 
			// DRAROVEL_ControlPrintPreviewFrm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(613, 446);
			Controls.Add(BottomPanel);
			Controls.Add(pnBottomBar);
			Controls.Add(tbToolbar);
			KeyPreview = true;
			Location = new System.Drawing.Point(230, 200);
			Name = "DRAROVEL_ControlPrintPreviewFrm";
			ShowInTaskbar = false;
			Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_PREVIEW_DLG );
			tbToolbar.ResumeLayout(false);
			tbToolbar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnBottomBarPreview)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#region Windows Delegates
		private void DRAROVEL_ControlPrintPreviewFrm_evt_KeyDown( object sender, KeyEventArgs e )
		{
			// Escape closes the modal dialog by setting DialogResult; actUpdate then runs after
			// any key.
			if ( e.KeyCode == Keys.Escape  )
				DialogResult = DialogResult.Cancel;
			else if ( e.KeyCode == Keys.F1 )
				actHelpExecute( sender ) ;
			// doing update
			actUpdate();
		}

		private void DRAROVEL_ControlPrintPreviewFrm_evt_HandleCreated(object sender, System.EventArgs e)
		{
			paintPR.ResizeEx(e);

			// doing update
			actUpdate();
		}

		private void btnPrintClick(object sender, System.EventArgs e)
		{
			actPrintExecute() ;
		}

		private void btnPageSetupClick(object sender, System.EventArgs e)
		{
			actPrinterSetupExecute() ;
		}

		private void btnPrevPageClick(object sender, System.EventArgs e)
		{
			actPrevPageExecute() ;
		}

		private void btnNextPageClick(object sender, System.EventArgs e)
		{
			actNextPageExecute() ;
		}

		private void btnHelpClick(object sender, System.EventArgs e)
		{
			actHelpExecute( sender ) ;
		}
		#endregion
		
		protected override void Dispose( bool Disposing )
		{
			if( Disposing )
				if( components != null )
					components.Dispose() ;

			base.Dispose( Disposing ) ;
		}


		protected void actPrintExecute()
		{
			dkPrintDialog.Document = currPrintDoc ;
			dkPrintDialog.AllowPrintToFile = false ;

			if(dkPrintDialog.ShowDialog() == DialogResult.OK)
			{
				// Prints the document chosen in the dialog through the viewer, then re-renders the
				// preview so the status text matches any changed printer settings.
				paintPR.GIS_Viewer.Print(dkPrintDialog.Document);
				pnBottomBar.Panels[0].Text = paintPR.Preview(currPrintDoc, currPage) ;
			}

			// doing update
			actUpdate();
		}



		protected void actPrinterSetupExecute()
		{
			if (currPrintDoc == null)
				return;

			dkPageSetupDialog.Document = currPrintDoc ;
			dkPageSetupDialog.AllowMargins = currPrintDoc.OriginAtMargins ;
			// Minimum margins take the rounded hard margins for left and top only; right and
			// bottom minimums are zero.
			dkPageSetupDialog.MinMargins =
				new Margins((int)LorlaRel.RTL.__Global.Round(currPrintDoc.DefaultPageSettings.HardMarginX), 0,
							(int)LorlaRel.RTL.__Global.Round(currPrintDoc.DefaultPageSettings.HardMarginY), 0) ;

			if(dkPageSetupDialog.ShowDialog() == DialogResult.OK)
			{
				pnBottomBar.Panels[0].Text = paintPR.Preview(currPrintDoc, currPage) ;
			}

			// doing update
			actUpdate();
		}


		protected void actPrevPageExecute()
		{
			// Example: page 1 stays at 1, page 5 becomes 4.
			currPage = Math.Max( 1, (currPage - 1)) ;
			pnBottomBar.Panels[0].Text = paintPR.Preview(currPrintDoc, currPage) ;

			// doing update
			actUpdate();
		}

		protected void actNextPageExecute()
		{
			// The cap is only 9999; the real end of the document is enforced by disabling Next
			// through IsLastPage in actUpdate.
			currPage = Math.Min( 9999, (currPage + 1)) ;
			pnBottomBar.Panels[0].Text = 
				paintPR.Preview(currPrintDoc, currPage) ;

			// doing update
			actUpdate();
		}

		protected void actHelpExecute( object _sender )
		{
			if (FOnHelp !=null)
				FOnHelp(_sender, new DRAROVEL_HelpEventArgs(Name));

			// doing update
			actUpdate();
		}

		protected void actUpdate()
		{
			// Handlers may still call this after the form is disposed; returning early avoids
			// touching disposed controls.
			if ( IsDisposed )
				return;

		
			lblPage.Text = currPage.ToString();

			// Reads currPrintDoc, so Preview must have set it before any update runs.
			btnPrint.Enabled = (PrinterSettings.InstalledPrinters.Count > 0) &&
				      currPrintDoc.PrinterSettings.IsValid;

			btnPageSetup.Enabled = PrinterSettings.InstalledPrinters.Count > 0;

			
			btnPrevPage.Enabled = currPage > 1 ;
			btnNextPage.Enabled = !paintPR.IsLastPage;

			// With only one reachable page (for example page 1 that is also the last) the
			// navigation controls are hidden altogether.
			lblPage.Enabled = btnPrevPage.Enabled || btnNextPage.Enabled;
			btnPrevPage.Visible = lblPage.Enabled  ;
			btnNextPage.Visible = lblPage.Enabled ;
			lblPage.Visible = lblPage.Enabled ;

			btnHelp.Visible = FOnHelp !=null;
		}

		private void SetOnHelp( DRAROVEL_HelpEvent _value )
		{
			FOnHelp = _value ;
			btnHelp.Visible = FOnHelp != null ;
		}
		
		public DRAROVEL_Viewer GIS_Viewer
		{
			get{
					return paintPR.GIS_Viewer;
				}
			set{
					// Assigning the same viewer is a no-op; otherwise the form repaints.
					if (paintPR.GIS_Viewer == value)
						return ;
						
					paintPR.GIS_Viewer = value ;
					this.Update();
				}
		}

		public event DRAROVEL_HelpEvent Help
		{
			// Several handlers can be combined here; unlike SetOnHelp this does not change button
			// visibility, which actUpdate catches up on.
			add { FOnHelp = (DRAROVEL_HelpEvent)Delegate.Combine(FOnHelp,value) ; }
			remove{	FOnHelp = (DRAROVEL_HelpEvent)Delegate.Remove(FOnHelp,value) ;
				   }
		}


		public void Preview(PrintDocument _printer)
		{
			// Without a viewer or document the window is never shown.
			if ( GIS_Viewer == null ) return ;
			if ( _printer   == null ) return ;

			currPrintDoc = _printer ;
			currPage = 1 ;

			pnBottomBar.Panels[0].Text = paintPR.Preview(currPrintDoc, currPage) ;

			// Blocks until the user closes the preview.
			ShowDialog();
		}
	}
}
