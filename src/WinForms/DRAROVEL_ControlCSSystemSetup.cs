/*
 * Implements a modal dialog for editing one coordinate system held in from_cs, which is either
 * geographic (datum, prime meridian, unit) or projected (base geographic system, unit, projection
 * and its numeric parameters), and shows the result as WKT text. Execute stores the system and
 * help callback, PrepareControlAccordingToCS keeps only the tab for that kind plus the WKT tab,
 * and SelectTabAccordingToCS selects the matching list entries by EPSG code and fills the
 * parameter boxes. ButtonOKClick then rebuilds from_cs from the controls and renders its WKT
 * before ShowDialog. The selected projection's ParametersSet flags decide which parameter boxes
 * are shown, laid out, validated, filled and read back. Longitudes appear relative to the base
 * system's prime meridian and are shifted back when read.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;

namespace LorlaRel.NDK.WinForms {
	/// <summary>
	/// Control Coordinate System Setup Unit.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal partial class DRAROVEL_ControlCSSystemSetup :
						 System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null ;
		/// <summary>
		/// Holds at most two pages at a time; PrepareControlAccordingToCS clears it and re-adds the
		/// page for the current system's kind followed by the WKT page.
		/// </summary>
		private System.Windows.Forms.TabControl tcTabs ;
		/// <summary>
		/// Carries the geographic controls: name box, datum, prime meridian and unit lists, titled
		/// with the "csGeographic" message.
		/// </summary>
		private System.Windows.Forms.TabPage tabCS ;
		/// <summary>
		/// Carries the projected controls: name, projection list, the scrollable parameter panel,
		/// unit list and EPSG list with its details button, titled with the "csProjected" message.
		/// </summary>
		private System.Windows.Forms.TabPage tabGeogCS ;
		/// <summary>
		/// Carries the WKT text box, the pretty-print check box and the check and save buttons,
		/// titled "WKT".
		/// </summary>
		private System.Windows.Forms.TabPage tabPrjCS ;
		private System.Windows.Forms.Label lbPrjEPSG ;
		private System.Windows.Forms.Label lbPrjUnit ;
		private System.Windows.Forms.ComboBox cbGeoEPSGDatum ;
		private System.Windows.Forms.ComboBox cbGeoEPSGPrimeMeridian ;
		private System.Windows.Forms.ComboBox cbGeoEPSGUnit ;
		/// <summary>
		/// Filled with the loaded system's WKT and disabled by SelectTabAccordingToCS;
		/// cbGeoNameTextChanged resets it to NAME_UND and enables it again.
		/// </summary>
		private System.Windows.Forms.TextBox edGeoName ;
		private System.Windows.Forms.Label lbGeoEPSGDatum ;
		private System.Windows.Forms.ComboBox cbPrjEPSGProjection ;
		private System.Windows.Forms.Label lbPrjEPSGProjection ;
		private System.Windows.Forms.Button btnDetails ;
		/// <summary>
		/// Auto-scrolling panel whose label and text box pairs are repositioned vertically by
		/// edGeoTypeChange; the designer sets Left to 10 for the left column and 170 for the right,
		/// and only Top is changed later.
		/// </summary>
		private System.Windows.Forms.Panel pnBoxParams ;
		private System.Windows.Forms.Label lbPrjCenteralMeridian ;
		private System.Windows.Forms.TextBox edPrjCenteralMeridian ;
		private System.Windows.Forms.Label lbPrjLatitudeOfOrigin ;
		private System.Windows.Forms.TextBox edPrjLatitudeOfOrigin ;
		private System.Windows.Forms.Label lbPrjFalseEasting ;
		private System.Windows.Forms.TextBox edPrjFalseEasting ;
		private System.Windows.Forms.Label lbPrjFalseNorthing ;
		private System.Windows.Forms.TextBox edPrjFalseNorthing ;
		private System.Windows.Forms.Label lbPrjStandardParallel1 ;
		private System.Windows.Forms.TextBox edPrjStandardParallel1 ;
		private System.Windows.Forms.Label lbPrjStandardParallel2 ;
		private System.Windows.Forms.TextBox edPrjStandardParallel2 ;
		private System.Windows.Forms.Label lbPrjPseudoStandardParallel1 ;
		private System.Windows.Forms.TextBox edPrjPseudoSdandardParallel1 ;
		private System.Windows.Forms.Label lbPrjZone ;
		private System.Windows.Forms.TextBox edPrjZone ;
		private System.Windows.Forms.Label lbPrjScaleFactor ;
		private System.Windows.Forms.TextBox edPrjScaleFactor ;
		private System.Windows.Forms.Label lbPrjAzimuth ;
		private System.Windows.Forms.TextBox edPrjAzimuth ;
		private System.Windows.Forms.Label lbPrjLongitudeOfCenter ;
		private System.Windows.Forms.TextBox edPrjLongitudeOfCenter ;
		private System.Windows.Forms.Label lbPrjLatitudeOfCenter ;
		private System.Windows.Forms.TextBox edPrjLatitudeOfCenter ;
		private System.Windows.Forms.Label lbPrjLongitudeOfPoint_1 ;
		private System.Windows.Forms.TextBox edPrjLongitudeOfPoint_1 ;
		private System.Windows.Forms.Label lbPrjLatitudeOfPoint_1 ;
		private System.Windows.Forms.TextBox edPrjLatitudeOfPoint_1 ;
		private System.Windows.Forms.Label lbPrjLongitudeOfPoint_2 ;
		private System.Windows.Forms.TextBox edPrjLongitudeOfPoint_2 ;
		private System.Windows.Forms.Label lbPrjLatitudeOfPoint_2 ;
		private System.Windows.Forms.TextBox edPrjLatitudeOfPoint_2 ;
		private System.Windows.Forms.Label lbPrjXScale ;
		private System.Windows.Forms.TextBox edPrjXScale ;
		private System.Windows.Forms.Label lbPrjYScale ;
		private System.Windows.Forms.TextBox edPrjYScale ;
		private System.Windows.Forms.Label lbPrjXYPlaneRotation ;
		private System.Windows.Forms.TextBox edPrjXYPlaneRotation ;
		private System.Windows.Forms.Label lbPrjVerticalLongitudeFromPole ;
		private System.Windows.Forms.TextBox edPrjVerticalLongitudeFromPole ;
		/// <summary>
		/// EPSG code list placed beside btnDetails on the projected page.
		/// </summary>
		private System.Windows.Forms.ComboBox cbPrjEPSG ;
		private System.Windows.Forms.ComboBox cbPrjEPSGUnit ;
		private System.Windows.Forms.Label lbGeoEPSGPrimeMeridian ;
		private System.Windows.Forms.Label lbGeoEPSGUnit ;
		/// <summary>
		/// Same role as edGeoName for the projected page: set to the system's WKT and disabled on
		/// load, reset to NAME_UND when a component changes.
		/// </summary>
		private System.Windows.Forms.TextBox edPrjName;
		/// <summary>
		/// Read-only, so WKT text reaches it only from ButtonOKClick, ButtonOptimizeClick or
		/// btOpenOnClick; btCheckOnClick parses its content back into a system.
		/// </summary>
		private System.Windows.Forms.TextBox edPrjWKT;
		/// <summary>
		/// Parses the WKT box and accepts the result only when it is the same kind as the current
		/// system.
		/// </summary>
		private System.Windows.Forms.Button btCheck ;
		/// <summary>
		/// Writes the WKT box's text unchanged to a file chosen in saveDialog.
		/// </summary>
		private System.Windows.Forms.Button btSave ;
		/// <summary>
		/// Chooses between CS.PrettyWKT with both scroll bars and no wrapping, and CS.FullWKT with
		/// word wrap and a vertical scroll bar.
		/// </summary>
		private System.Windows.Forms.CheckBox chPrettyWKT ;
		/// <summary>
		/// DialogResult.OK closes the modal dialog; edGeoTypeValidate and btCheckOnClick enable or
		/// disable it according to whether the input parses.
		/// </summary>
		private System.Windows.Forms.Button btnOK ;
		private System.Windows.Forms.Button btnCancel ;
		private System.Windows.Forms.Button btnHelp ;
		/// <summary>
		/// Filters for .prj files; btOpenOnClick loads the chosen file's text as WKT.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openDialog ;
		private System.Windows.Forms.SaveFileDialog saveDialog ;
		/// <summary>
		/// The coordinate system being edited; Execute stores the caller's system here and it is
		/// then replaced by ButtonOKClick, ButtonSaveOnClick, btCheckOnClick and btOpenOnClick. CS
		/// exposes it.
		/// </summary>
		private DRAROVEL_CSCoordinateSystem from_cs ;
		/// <summary>
		/// Help callback given to Execute; when it is null the help button is hidden and F1 does
		/// nothing.
		/// </summary>
		private LorlaRel.NDK.DRAROVEL_HelpEvent onhelp ;

		/// <summary>
		/// Base geographic systems for the projected page; its selected object supplies the EPSG
		/// code when building a projected system and the prime meridian used to shift longitudes.
		/// </summary>
		private DRAROVEL_CSAbstractListHelper prjGeogCSList ;
		/// <summary>
		/// Each of these list helpers is positioned with ByEPSG when a system is loaded and read
		/// through SelectedObject.EPSG when one is rebuilt; Dispose frees all six.
		/// </summary>
		private DRAROVEL_CSAbstractListHelper geoDatumList ;
		private DRAROVEL_CSAbstractListHelper geoPrimeMeridianList ;
		private DRAROVEL_CSAbstractListHelper geoUnitList ;
		private DRAROVEL_CSAbstractListHelper prjUnitList ;
		private DRAROVEL_CSAbstractListHelper prjProjectionList ;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tcTabs = new System.Windows.Forms.TabControl();
			this.tabCS = new System.Windows.Forms.TabPage();
			this.tabGeogCS = new System.Windows.Forms.TabPage();
			this.tabPrjCS = new System.Windows.Forms.TabPage();
			this.lbPrjEPSG = new System.Windows.Forms.Label();
			this.lbPrjUnit = new System.Windows.Forms.Label();
			this.lbGeoEPSGDatum = new System.Windows.Forms.Label();
			this.cbGeoEPSGDatum = new System.Windows.Forms.ComboBox();
			this.cbGeoEPSGPrimeMeridian = new System.Windows.Forms.ComboBox();
			this.cbGeoEPSGUnit = new System.Windows.Forms.ComboBox();
			this.edGeoName = new System.Windows.Forms.TextBox();
			this.lbGeoEPSGPrimeMeridian = new System.Windows.Forms.Label();
			this.lbGeoEPSGUnit = new System.Windows.Forms.Label();
			this.cbPrjEPSGProjection = new System.Windows.Forms.ComboBox();
			this.lbPrjEPSGProjection = new System.Windows.Forms.Label();
			this.btnDetails = new System.Windows.Forms.Button();
			this.pnBoxParams = new System.Windows.Forms.Panel();
			this.cbPrjEPSGUnit = new System.Windows.Forms.ComboBox();
			this.lbPrjCenteralMeridian = new System.Windows.Forms.Label();
			this.edPrjCenteralMeridian = new System.Windows.Forms.TextBox();
			this.lbPrjLatitudeOfOrigin = new System.Windows.Forms.Label();
			this.edPrjLatitudeOfOrigin = new System.Windows.Forms.TextBox();
			this.lbPrjFalseEasting = new System.Windows.Forms.Label();
			this.edPrjFalseEasting = new System.Windows.Forms.TextBox();
			this.lbPrjFalseNorthing = new System.Windows.Forms.Label();
			this.edPrjFalseNorthing = new System.Windows.Forms.TextBox();
			this.lbPrjStandardParallel1 = new System.Windows.Forms.Label();
			this.edPrjStandardParallel1 = new System.Windows.Forms.TextBox();
			this.lbPrjStandardParallel2 = new System.Windows.Forms.Label();
			this.edPrjStandardParallel2 = new System.Windows.Forms.TextBox();
			this.lbPrjPseudoStandardParallel1 = new System.Windows.Forms.Label();
			this.edPrjPseudoSdandardParallel1 = new System.Windows.Forms.TextBox();
			this.lbPrjZone = new System.Windows.Forms.Label();
			this.edPrjZone = new System.Windows.Forms.TextBox();
			this.lbPrjScaleFactor = new System.Windows.Forms.Label();
			this.edPrjScaleFactor = new System.Windows.Forms.TextBox();
			this.lbPrjAzimuth = new System.Windows.Forms.Label();
			this.edPrjAzimuth = new System.Windows.Forms.TextBox();
			this.lbPrjLongitudeOfCenter = new System.Windows.Forms.Label();
			this.edPrjLongitudeOfCenter = new System.Windows.Forms.TextBox();
			this.lbPrjLatitudeOfCenter = new System.Windows.Forms.Label();
			this.edPrjLatitudeOfCenter = new System.Windows.Forms.TextBox();
			this.lbPrjLongitudeOfPoint_1 = new System.Windows.Forms.Label();
			this.edPrjLongitudeOfPoint_1 = new System.Windows.Forms.TextBox();
			this.lbPrjLatitudeOfPoint_1 = new System.Windows.Forms.Label();
			this.edPrjLatitudeOfPoint_1 = new System.Windows.Forms.TextBox();
			this.lbPrjLongitudeOfPoint_2 = new System.Windows.Forms.Label();
			this.edPrjLongitudeOfPoint_2 = new System.Windows.Forms.TextBox();
			this.lbPrjLatitudeOfPoint_2 = new System.Windows.Forms.Label();
			this.edPrjLatitudeOfPoint_2 = new System.Windows.Forms.TextBox();
			this.lbPrjXScale = new System.Windows.Forms.Label();
			this.edPrjXScale = new System.Windows.Forms.TextBox();
			this.lbPrjYScale = new System.Windows.Forms.Label();
			this.edPrjYScale = new System.Windows.Forms.TextBox();
			this.lbPrjXYPlaneRotation = new System.Windows.Forms.Label();
			this.edPrjXYPlaneRotation = new System.Windows.Forms.TextBox();
			this.lbPrjVerticalLongitudeFromPole = new System.Windows.Forms.Label();
			this.edPrjVerticalLongitudeFromPole = new System.Windows.Forms.TextBox();
			this.cbPrjEPSG = new System.Windows.Forms.ComboBox();
			this.edPrjName = new System.Windows.Forms.TextBox();
			this.edPrjWKT = new System.Windows.Forms.TextBox();
			this.btCheck = new System.Windows.Forms.Button();
			this.btSave = new System.Windows.Forms.Button();
			this.chPrettyWKT = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.openDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveDialog = new System.Windows.Forms.SaveFileDialog();
			this.tcTabs.SuspendLayout();
			this.tabCS.SuspendLayout();
			this.tabPrjCS.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcTabs
			// 
			this.tcTabs.Controls.Add(this.tabCS);
			this.tcTabs.Controls.Add(this.tabGeogCS);
			this.tcTabs.Controls.Add(this.tabPrjCS);
			this.tcTabs.Location = new System.Drawing.Point( 8, 8 );
			this.tcTabs.Name = "tcTabs";
			this.tcTabs.SelectedIndex = 0;
			this.tcTabs.Size = new System.Drawing.Size( 369, 353 );
			this.tcTabs.TabIndex = 0;
			// 
			// tabCS
			// 
			this.tabCS.Controls.Add(this.cbGeoEPSGUnit);
			this.tabCS.Controls.Add(this.lbGeoEPSGUnit);
			this.tabCS.Controls.Add(this.cbGeoEPSGPrimeMeridian);
			this.tabCS.Controls.Add(this.lbGeoEPSGPrimeMeridian);
			this.tabCS.Controls.Add(this.cbGeoEPSGDatum);
			this.tabCS.Controls.Add(this.lbGeoEPSGDatum);
			this.tabCS.Controls.Add(this.edGeoName);
			this.tabCS.Location = new System.Drawing.Point( 4, 22 );
			this.tabCS.Name = "tabCS";
			this.tabCS.Size = new System.Drawing.Size( 337, 247 );
			this.tabCS.TabIndex = 0;
			this.tabCS.Text = _rtl.Messages.GetString( "csGeographic" );
			// 
			// edGeoName
			// 
			this.edGeoName.Location = new System.Drawing.Point( 3, 3 );
			this.edGeoName.Name = "edGeoName";
			this.edGeoName.Size = new System.Drawing.Size( 355, 21 );
			this.edGeoName.TabIndex = 0;
			this.edGeoName.Text = "";
			// 
			// lbGeoEPSGDatum
			// 
			this.lbGeoEPSGDatum.Location = new System.Drawing.Point( 3, 35 );
			this.lbGeoEPSGDatum.Name = "lbGeoEPSGDatum";
			this.lbGeoEPSGDatum.Size = new System.Drawing.Size( 70, 13 );
			this.lbGeoEPSGDatum.TabIndex = 1;
			this.lbGeoEPSGDatum.Text = _rtl.Messages.GetString( "csDatum" );
			// 
			// cbGeoEPSGDatum
			// 
			this.cbGeoEPSGDatum.Location = new System.Drawing.Point( 3, 52 );
			this.cbGeoEPSGDatum.Name = "cbGeoEPSGDatum";
			this.cbGeoEPSGDatum.Size = new System.Drawing.Size( 355, 21 );
			this.cbGeoEPSGDatum.TabIndex = 2;
			// 
			// lbGeoEPSGPrimeMeridian
			// 
			this.lbGeoEPSGPrimeMeridian.Location = new System.Drawing.Point( 3, 89 );
			this.lbGeoEPSGPrimeMeridian.Name = "lbGeoEPSGPrimeMeridian";
			this.lbGeoEPSGPrimeMeridian.Size = new System.Drawing.Size( 73, 13 );
			this.lbGeoEPSGPrimeMeridian.TabIndex = 3;
			this.lbGeoEPSGPrimeMeridian.Text = _rtl.Messages.GetString( "csPrimeMeridian" );
			// 
			// cbGeoEPSGPrimeMeridian
			// 
			this.cbGeoEPSGPrimeMeridian.Location = new System.Drawing.Point( 3, 106 );
			this.cbGeoEPSGPrimeMeridian.Name = "cbGeoEPSGPrimeMeridian";
			this.cbGeoEPSGPrimeMeridian.Size = new System.Drawing.Size( 164, 21 );
			this.cbGeoEPSGPrimeMeridian.TabIndex = 4;
			// 
			// lbGeoEPSGUnit
			// 
			this.lbGeoEPSGUnit.Location = new System.Drawing.Point( 3, 143 );
			this.lbGeoEPSGUnit.Name = "lbGeoEPSGUnit";
			this.lbGeoEPSGUnit.Size = new System.Drawing.Size( 58, 13 );
			this.lbGeoEPSGUnit.TabIndex = 5;
			this.lbGeoEPSGUnit.Text = _rtl.Messages.GetString( "csUnit" );
			// 
			// cbGeoEPSGUnit
			// 
			this.cbGeoEPSGUnit.Location = new System.Drawing.Point( 3, 160 );
			this.cbGeoEPSGUnit.Name = "cbGeoEPSGUnit";
			this.cbGeoEPSGUnit.Size = new System.Drawing.Size( 164, 21 );
			this.cbGeoEPSGUnit.TabIndex = 6;
			// 
			// tabGeogCS
			// 
			this.tabGeogCS.Controls.Add(this.btnDetails);
			this.tabGeogCS.Controls.Add(this.cbPrjEPSG);
			this.tabGeogCS.Controls.Add(this.lbPrjEPSG);
			this.tabGeogCS.Controls.Add(this.pnBoxParams);
			this.tabGeogCS.Controls.Add(this.cbPrjEPSGProjection);
			this.tabGeogCS.Controls.Add(this.lbPrjEPSGProjection);
			this.tabGeogCS.Controls.Add( this.cbPrjEPSGUnit );
			this.tabGeogCS.Controls.Add(this.lbPrjUnit);
			this.tabGeogCS.Controls.Add(this.edPrjName);
			this.tabGeogCS.Location = new System.Drawing.Point( 4, 22 );
			this.tabGeogCS.Name = "tabGeogCS";
			this.tabGeogCS.Size = new System.Drawing.Size( 337, 247 );
			this.tabGeogCS.TabIndex = 0;
			this.tabGeogCS.Text = _rtl.Messages.GetString( "csProjected" );
			// 
			// edPrjName
			// 
			this.edPrjName.Location = new System.Drawing.Point( 3, 3 );
			this.edPrjName.Name = "edPrjName";
			this.edPrjName.Size = new System.Drawing.Size( 355, 21 );
			this.edPrjName.TabIndex = 0;
			this.edPrjName.Text = "";
			// 
			// lbPrjUnit
			// 
			this.lbPrjUnit.Location = new System.Drawing.Point( 4, 233 );
			this.lbPrjUnit.Name = "lbPrjUnit";
			this.lbPrjUnit.Size = new System.Drawing.Size( 58, 13 );
			this.lbPrjUnit.TabIndex = 1;
			this.lbPrjUnit.Text = _rtl.Messages.GetString( "csUnit" );
			// 
			// cbPrjEPSGUnit
			// 
			this.cbPrjEPSGUnit.Location = new System.Drawing.Point( 4, 250 );
			this.cbPrjEPSGUnit.Name = "cbPrjEPSGUnit";
			this.cbPrjEPSGUnit.Size = new System.Drawing.Size( 164, 21 );
			this.cbPrjEPSGUnit.TabIndex = 2;
			// 
			// lbPrjEPSGProjection
			// 
			this.lbPrjEPSGProjection.Location = new System.Drawing.Point( 3, 35 );
			this.lbPrjEPSGProjection.Name = "lbPrjEPSGProjection";
			this.lbPrjEPSGProjection.Size = new System.Drawing.Size( 58, 13 );
			this.lbPrjEPSGProjection.TabIndex = 3;
			this.lbPrjEPSGProjection.Text = _rtl.Messages.GetString( "csProjection" );
			// 
			// cbPrjEPSGProjection
			// 
			this.cbPrjEPSGProjection.Location = new System.Drawing.Point( 3, 52 );
			this.cbPrjEPSGProjection.Name = "cbPrjEPSGProjection";
			this.cbPrjEPSGProjection.Size = new System.Drawing.Size( 355, 21 );
			this.cbPrjEPSGProjection.TabIndex = 4;
			// 
			// pnBoxParams
			// 
			this.pnBoxParams.Controls.Add(this.edPrjVerticalLongitudeFromPole);
			this.pnBoxParams.Controls.Add(this.lbPrjVerticalLongitudeFromPole);
			this.pnBoxParams.Controls.Add(this.edPrjXYPlaneRotation);
			this.pnBoxParams.Controls.Add(this.lbPrjXYPlaneRotation);
			this.pnBoxParams.Controls.Add(this.edPrjYScale);
			this.pnBoxParams.Controls.Add(this.lbPrjYScale);
			this.pnBoxParams.Controls.Add(this.edPrjXScale);
			this.pnBoxParams.Controls.Add(this.lbPrjXScale);
			this.pnBoxParams.Controls.Add(this.edPrjLatitudeOfPoint_2);
			this.pnBoxParams.Controls.Add(this.lbPrjLatitudeOfPoint_2);
			this.pnBoxParams.Controls.Add(this.edPrjLongitudeOfPoint_2);
			this.pnBoxParams.Controls.Add(this.lbPrjLongitudeOfPoint_2);
			this.pnBoxParams.Controls.Add(this.edPrjLatitudeOfPoint_1);
			this.pnBoxParams.Controls.Add(this.lbPrjLatitudeOfPoint_1);
			this.pnBoxParams.Controls.Add(this.edPrjLongitudeOfPoint_1);
			this.pnBoxParams.Controls.Add(this.lbPrjLongitudeOfPoint_1);
			this.pnBoxParams.Controls.Add(this.edPrjLatitudeOfCenter);
			this.pnBoxParams.Controls.Add(this.lbPrjLatitudeOfCenter);
			this.pnBoxParams.Controls.Add(this.edPrjLongitudeOfCenter);
			this.pnBoxParams.Controls.Add(this.lbPrjLongitudeOfCenter);
			this.pnBoxParams.Controls.Add(this.edPrjAzimuth);
			this.pnBoxParams.Controls.Add(this.lbPrjAzimuth);
			this.pnBoxParams.Controls.Add(this.edPrjScaleFactor);
			this.pnBoxParams.Controls.Add(this.lbPrjScaleFactor);
			this.pnBoxParams.Controls.Add(this.edPrjZone);
			this.pnBoxParams.Controls.Add(this.lbPrjZone);
			this.pnBoxParams.Controls.Add(this.edPrjPseudoSdandardParallel1);
			this.pnBoxParams.Controls.Add(this.lbPrjPseudoStandardParallel1);
			this.pnBoxParams.Controls.Add(this.edPrjStandardParallel2);
			this.pnBoxParams.Controls.Add(this.lbPrjStandardParallel2);
			this.pnBoxParams.Controls.Add(this.edPrjStandardParallel1);
			this.pnBoxParams.Controls.Add(this.lbPrjStandardParallel1);
			this.pnBoxParams.Controls.Add(this.edPrjFalseNorthing);
			this.pnBoxParams.Controls.Add(this.lbPrjFalseNorthing);
			this.pnBoxParams.Controls.Add(this.edPrjFalseEasting);
			this.pnBoxParams.Controls.Add(this.lbPrjFalseEasting);
			this.pnBoxParams.Controls.Add(this.edPrjLatitudeOfOrigin);
			this.pnBoxParams.Controls.Add(this.lbPrjLatitudeOfOrigin);
			this.pnBoxParams.Controls.Add(this.edPrjCenteralMeridian);
			this.pnBoxParams.Controls.Add(this.lbPrjCenteralMeridian);
			this.pnBoxParams.AutoScroll = true;
			this.pnBoxParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnBoxParams.Location = new System.Drawing.Point(3, 79);
			this.pnBoxParams.Name = "pnBoxParams";
			this.pnBoxParams.Size = new System.Drawing.Size(355, 143);
			this.pnBoxParams.TabIndex = 5;
			// 
			// lbPrjCenteralMeridian
			// 
			this.lbPrjCenteralMeridian.Location = new System.Drawing.Point(10, 5);
			this.lbPrjCenteralMeridian.Name = "lbPrjCenteralMeridian";
			this.lbPrjCenteralMeridian.Size = new System.Drawing.Size(114, 13);
			this.lbPrjCenteralMeridian.TabIndex = 0;
			this.lbPrjCenteralMeridian.Text = _rtl.Messages.GetString( "csCentralMeridian" );
			// 
			// edPrjCenteralMeridian
			// 
			this.edPrjCenteralMeridian.Location = new System.Drawing.Point(10, 20);
			this.edPrjCenteralMeridian.Name = "edPrjCenteralMeridian";
			this.edPrjCenteralMeridian.Size = new System.Drawing.Size(150, 20);
			this.edPrjCenteralMeridian.TabIndex = 1;
			this.edPrjCenteralMeridian.Text = "";
			// 
			// lbPrjLatitudeOfOrigin
			// 
			this.lbPrjLatitudeOfOrigin.Location = new System.Drawing.Point(170, 5);
			this.lbPrjLatitudeOfOrigin.Name = "lbPrjLatitudeOfOrigin";
			this.lbPrjLatitudeOfOrigin.Size = new System.Drawing.Size(118, 13);
			this.lbPrjLatitudeOfOrigin.TabIndex = 2;
			this.lbPrjLatitudeOfOrigin.Text = _rtl.Messages.GetString( "csLatitudeOfOrigin" );
			// 
			// edPrjLatitudeOfOrigin
			// 
			this.edPrjLatitudeOfOrigin.Location = new System.Drawing.Point(170, 20);
			this.edPrjLatitudeOfOrigin.Name = "edPrjLatitudeOfOrigin";
			this.edPrjLatitudeOfOrigin.Size = new System.Drawing.Size(150, 20);
			this.edPrjLatitudeOfOrigin.TabIndex = 3;
			this.edPrjLatitudeOfOrigin.Text = "";
			// 
			// lbPrjFalseEasting
			// 
			this.lbPrjFalseEasting.Location = new System.Drawing.Point(10, 45);
			this.lbPrjFalseEasting.Name = "lbPrjFalseEasting";
			this.lbPrjFalseEasting.Size = new System.Drawing.Size(99, 13);
			this.lbPrjFalseEasting.TabIndex = 4;
			this.lbPrjFalseEasting.Text = _rtl.Messages.GetString( "csFalseEasting" );
			// 
			// edPrjFalseEasting
			// 
			this.edPrjFalseEasting.Location = new System.Drawing.Point(10, 60);
			this.edPrjFalseEasting.Name = "edPrjFalseEasting";
			this.edPrjFalseEasting.Size = new System.Drawing.Size(150, 20);
			this.edPrjFalseEasting.TabIndex = 5;
			this.edPrjFalseEasting.Text = "";
			// 
			// lbPrjFalseNorthing
			// 
			this.lbPrjFalseNorthing.Location = new System.Drawing.Point(170, 45);
			this.lbPrjFalseNorthing.Name = "lbPrjFalseNorthing";
			this.lbPrjFalseNorthing.Size = new System.Drawing.Size(105, 13);
			this.lbPrjFalseNorthing.TabIndex = 6;
			this.lbPrjFalseNorthing.Text = _rtl.Messages.GetString( "csFalseNorthing" );
			// 
			// edPrjFalseNorthing
			// 
			this.edPrjFalseNorthing.Location = new System.Drawing.Point(170, 60);
			this.edPrjFalseNorthing.Name = "edPrjFalseNorthing";
			this.edPrjFalseNorthing.Size = new System.Drawing.Size(150, 20);
			this.edPrjFalseNorthing.TabIndex = 7;
			this.edPrjFalseNorthing.Text = "";
			// 
			// lbPrjStandardParallel1
			// 
			this.lbPrjStandardParallel1.Location = new System.Drawing.Point(10, 85);
			this.lbPrjStandardParallel1.Name = "lbPrjStandardParallel1";
			this.lbPrjStandardParallel1.Size = new System.Drawing.Size(129, 13);
			this.lbPrjStandardParallel1.TabIndex = 8;
			this.lbPrjStandardParallel1.Text = _rtl.Messages.GetString( "csStandardParallel" ) + "#1";
			// 
			// edPrjStandardParallel1
			// 
			this.edPrjStandardParallel1.Location = new System.Drawing.Point(10, 100);
			this.edPrjStandardParallel1.Name = "edPrjStandardParallel1";
			this.edPrjStandardParallel1.Size = new System.Drawing.Size(150, 20);
			this.edPrjStandardParallel1.TabIndex = 9;
			this.edPrjStandardParallel1.Text = "";
			// 
			// lbPrjStandardParallel2
			// 
			this.lbPrjStandardParallel2.Location = new System.Drawing.Point(170, 85);
			this.lbPrjStandardParallel2.Name = "lbPrjStandardParallel2";
			this.lbPrjStandardParallel2.Size = new System.Drawing.Size(129, 13);
			this.lbPrjStandardParallel2.TabIndex = 10;
			this.lbPrjStandardParallel2.Text = _rtl.Messages.GetString( "csStandardParallel" ) + "#2";
			// 
			// edPrjStandardParallel2
			// 
			this.edPrjStandardParallel2.Location = new System.Drawing.Point(170, 100);
			this.edPrjStandardParallel2.Name = "edPrjStandardParallel2";
			this.edPrjStandardParallel2.Size = new System.Drawing.Size(150, 20);
			this.edPrjStandardParallel2.TabIndex = 11;
			this.edPrjStandardParallel2.Text = "";
			// 
			// lbPrjPseudoStandardParallel1
			// 
			this.lbPrjPseudoStandardParallel1.Location = new System.Drawing.Point(10, 125);
			this.lbPrjPseudoStandardParallel1.Name = "lbPrjPseudoStandardParallel1";
			this.lbPrjPseudoStandardParallel1.Size = new System.Drawing.Size(164, 13);
			this.lbPrjPseudoStandardParallel1.TabIndex = 12;
			this.lbPrjPseudoStandardParallel1.Text = _rtl.Messages.GetString( "csPseudoStandardParallel" ) + "#1";
			// 
			// edPrjPseudoSdandardParallel1
			// 
			this.edPrjPseudoSdandardParallel1.Location = new System.Drawing.Point(10, 138);
			this.edPrjPseudoSdandardParallel1.Name = "edPrjPseudoSdandardParallel1";
			this.edPrjPseudoSdandardParallel1.Size = new System.Drawing.Size(150, 20);
			this.edPrjPseudoSdandardParallel1.TabIndex = 13;
			this.edPrjPseudoSdandardParallel1.Text = "";
			// 
			// lbPrjZone
			// 
			this.lbPrjZone.Location = new System.Drawing.Point(166, 123);
			this.lbPrjZone.Name = "lbPrjZone";
			this.lbPrjZone.Size = new System.Drawing.Size(63, 13);
			this.lbPrjZone.TabIndex = 14;
			this.lbPrjZone.Text = _rtl.Messages.GetString( "csZone" );
			// 
			// edPrjZone
			// 
			this.edPrjZone.Location = new System.Drawing.Point(170, 138);
			this.edPrjZone.Name = "edPrjZone";
			this.edPrjZone.Size = new System.Drawing.Size(150, 20);
			this.edPrjZone.TabIndex = 15;
			this.edPrjZone.Text = "";
			// 
			// lbPrjScaleFactor
			// 
			this.lbPrjScaleFactor.Location = new System.Drawing.Point(10, 165);
			this.lbPrjScaleFactor.Name = "lbPrjScaleFactor";
			this.lbPrjScaleFactor.Size = new System.Drawing.Size(95, 13);
			this.lbPrjScaleFactor.TabIndex = 16;
			this.lbPrjScaleFactor.Text = _rtl.Messages.GetString( "csScaleFactor" );
			// 
			// edPrjScaleFactor
			// 
			this.edPrjScaleFactor.Location = new System.Drawing.Point(10, 180);
			this.edPrjScaleFactor.Name = "edPrjScaleFactor";
			this.edPrjScaleFactor.Size = new System.Drawing.Size(150, 20);
			this.edPrjScaleFactor.TabIndex = 17;
			this.edPrjScaleFactor.Text = "";
			// 
			// lbPrjAzimuth
			// 
			this.lbPrjAzimuth.Location = new System.Drawing.Point(170, 165);
			this.lbPrjAzimuth.Name = "lbPrjAzimuth";
			this.lbPrjAzimuth.Size = new System.Drawing.Size(77, 13);
			this.lbPrjAzimuth.TabIndex = 18;
			this.lbPrjAzimuth.Text = _rtl.Messages.GetString( "csAzimuth" );
			// 
			// edPrjAzimuth
			// 
			this.edPrjAzimuth.Location = new System.Drawing.Point(170, 180);
			this.edPrjAzimuth.Name = "edPrjAzimuth";
			this.edPrjAzimuth.Size = new System.Drawing.Size(150, 20);
			this.edPrjAzimuth.TabIndex = 19;
			this.edPrjAzimuth.Text = "";
			// 
			// lbPrjLongitudeOfCenter
			// 
			this.lbPrjLongitudeOfCenter.Location = new System.Drawing.Point(10, 205);
			this.lbPrjLongitudeOfCenter.Name = "lbPrjLongitudeOfCenter";
			this.lbPrjLongitudeOfCenter.Size = new System.Drawing.Size(131, 13);
			this.lbPrjLongitudeOfCenter.TabIndex = 20;
			this.lbPrjLongitudeOfCenter.Text = _rtl.Messages.GetString( "csLongitudeOfCenter" );
			// 
			// edPrjLongitudeOfCenter
			// 
			this.edPrjLongitudeOfCenter.Location = new System.Drawing.Point(10, 220);
			this.edPrjLongitudeOfCenter.Name = "edPrjLongitudeOfCenter";
			this.edPrjLongitudeOfCenter.Size = new System.Drawing.Size(150, 20);
			this.edPrjLongitudeOfCenter.TabIndex = 21;
			this.edPrjLongitudeOfCenter.Text = "";
			// 
			// lbPrjLatitudeOfCenter
			// 
			this.lbPrjLatitudeOfCenter.Location = new System.Drawing.Point(170, 205);
			this.lbPrjLatitudeOfCenter.Name = "lbPrjLatitudeOfCenter";
			this.lbPrjLatitudeOfCenter.Size = new System.Drawing.Size(123, 13);
			this.lbPrjLatitudeOfCenter.TabIndex = 22;
			this.lbPrjLatitudeOfCenter.Text = _rtl.Messages.GetString( "csLatitudeOfCenter" );
			// 
			// edPrjLatitudeOfCenter
			// 
			this.edPrjLatitudeOfCenter.Location = new System.Drawing.Point(170, 220);
			this.edPrjLatitudeOfCenter.Name = "edPrjLatitudeOfCenter";
			this.edPrjLatitudeOfCenter.Size = new System.Drawing.Size(150, 20);
			this.edPrjLatitudeOfCenter.TabIndex = 23;
			this.edPrjLatitudeOfCenter.Text = "";
			// 
			// lbPrjLongitudeOfPoint_1
			// 
			this.lbPrjLongitudeOfPoint_1.Location = new System.Drawing.Point(10, 245);
			this.lbPrjLongitudeOfPoint_1.Name = "lbPrjLongitudeOfPoint_1";
			this.lbPrjLongitudeOfPoint_1.Size = new System.Drawing.Size(134, 13);
			this.lbPrjLongitudeOfPoint_1.TabIndex = 24;
			this.lbPrjLongitudeOfPoint_1.Text = _rtl.Messages.GetString( "csLongitudeOfLocalPoint" ) + "#1";
			// 
			// edPrjLongitudeOfPoint_1
			// 
			this.edPrjLongitudeOfPoint_1.Location = new System.Drawing.Point(10, 260);
			this.edPrjLongitudeOfPoint_1.Name = "edPrjLongitudeOfPoint_1";
			this.edPrjLongitudeOfPoint_1.Size = new System.Drawing.Size(150, 20);
			this.edPrjLongitudeOfPoint_1.TabIndex = 25;
			this.edPrjLongitudeOfPoint_1.Text = "";
			// 
			// lbPrjLatitudeOfPoint_1
			// 
			this.lbPrjLatitudeOfPoint_1.Location = new System.Drawing.Point(170, 245);
			this.lbPrjLatitudeOfPoint_1.Name = "lbPrjLatitudeOfPoint_1";
			this.lbPrjLatitudeOfPoint_1.Size = new System.Drawing.Size(126, 13);
			this.lbPrjLatitudeOfPoint_1.TabIndex = 26;
			this.lbPrjLatitudeOfPoint_1.Text = _rtl.Messages.GetString( "csLatitudeOfLocalPoint" ) + "#1";
			// 
			// edPrjLatitudeOfPoint_1
			// 
			this.edPrjLatitudeOfPoint_1.Location = new System.Drawing.Point(170, 260);
			this.edPrjLatitudeOfPoint_1.Name = "edPrjLatitudeOfPoint_1";
			this.edPrjLatitudeOfPoint_1.Size = new System.Drawing.Size(150, 20);
			this.edPrjLatitudeOfPoint_1.TabIndex = 27;
			this.edPrjLatitudeOfPoint_1.Text = "";
			// 
			// lbPrjLongitudeOfPoint_2
			// 
			this.lbPrjLongitudeOfPoint_2.Location = new System.Drawing.Point(10, 286);
			this.lbPrjLongitudeOfPoint_2.Name = "lbPrjLongitudeOfPoint_2";
			this.lbPrjLongitudeOfPoint_2.Size = new System.Drawing.Size(134, 13);
			this.lbPrjLongitudeOfPoint_2.TabIndex = 28;
			this.lbPrjLongitudeOfPoint_2.Text = _rtl.Messages.GetString( "csLongitudeOfLocalPoint" ) + "#2";
			// 
			// edPrjLongitudeOfPoint_2
			// 
			this.edPrjLongitudeOfPoint_2.Location = new System.Drawing.Point(10, 300);
			this.edPrjLongitudeOfPoint_2.Name = "edPrjLongitudeOfPoint_2";
			this.edPrjLongitudeOfPoint_2.Size = new System.Drawing.Size(150, 20);
			this.edPrjLongitudeOfPoint_2.TabIndex = 29;
			this.edPrjLongitudeOfPoint_2.Text = "";
			// 
			// lbPrjLatitudeOfPoint_2
			// 
			this.lbPrjLatitudeOfPoint_2.Location = new System.Drawing.Point(170, 285);
			this.lbPrjLatitudeOfPoint_2.Name = "lbPrjLatitudeOfPoint_2";
			this.lbPrjLatitudeOfPoint_2.Size = new System.Drawing.Size(126, 13);
			this.lbPrjLatitudeOfPoint_2.TabIndex = 30;
			this.lbPrjLatitudeOfPoint_2.Text = _rtl.Messages.GetString( "csLatitudeOfLocalPoint" ) + "#2";
			// 
			// edPrjLatitudeOfPoint_2
			// 
			this.edPrjLatitudeOfPoint_2.Location = new System.Drawing.Point(170, 300);
			this.edPrjLatitudeOfPoint_2.Name = "edPrjLatitudeOfPoint_2";
			this.edPrjLatitudeOfPoint_2.Size = new System.Drawing.Size(150, 20);
			this.edPrjLatitudeOfPoint_2.TabIndex = 31;
			this.edPrjLatitudeOfPoint_2.Text = "";
			// 
			// lbPrjXScale
			// 
			this.lbPrjXScale.Location = new System.Drawing.Point(10, 325);
			this.lbPrjXScale.Name = "lbPrjXScale";
			this.lbPrjXScale.Size = new System.Drawing.Size(70, 13);
			this.lbPrjXScale.TabIndex = 32;
			this.lbPrjXScale.Text = _rtl.Messages.GetString( "csXScale" );
			// 
			// edPrjXScale
			// 
			this.edPrjXScale.Location = new System.Drawing.Point(10, 340);
			this.edPrjXScale.Name = "edPrjXScale";
			this.edPrjXScale.Size = new System.Drawing.Size(150, 20);
			this.edPrjXScale.TabIndex = 33;
			this.edPrjXScale.Text = "";
			// 
			// lbPrjYScale
			// 
			this.lbPrjYScale.Location = new System.Drawing.Point(170, 325);
			this.lbPrjYScale.Name = "lbPrjYScale";
			this.lbPrjYScale.Size = new System.Drawing.Size(70, 13);
			this.lbPrjYScale.TabIndex = 34;
			this.lbPrjYScale.Text = _rtl.Messages.GetString( "csYScale" );
			// 
			// edPrjYScale
			// 
			this.edPrjYScale.Location = new System.Drawing.Point(170, 340);
			this.edPrjYScale.Name = "edPrjYScale";
			this.edPrjYScale.Size = new System.Drawing.Size(150, 20);
			this.edPrjYScale.TabIndex = 35;
			this.edPrjYScale.Text = "";
			// 
			// lbPrjXYPlaneRotation
			// 
			this.lbPrjXYPlaneRotation.Location = new System.Drawing.Point(10, 365);
			this.lbPrjXYPlaneRotation.Name = "lbPrjXYPlaneRotation";
			this.lbPrjXYPlaneRotation.Size = new System.Drawing.Size(118, 13);
			this.lbPrjXYPlaneRotation.TabIndex = 36;
			this.lbPrjXYPlaneRotation.Text = _rtl.Messages.GetString( "csXYPlaneRotation" );
			// 
			// edPrjXYPlaneRotation
			// 
			this.edPrjXYPlaneRotation.Location = new System.Drawing.Point(10, 380);
			this.edPrjXYPlaneRotation.Name = "edPrjXYPlaneRotation";
			this.edPrjXYPlaneRotation.Size = new System.Drawing.Size(150, 20);
			this.edPrjXYPlaneRotation.TabIndex = 37;
			this.edPrjXYPlaneRotation.Text = "";
			// 
			// lbPrjVerticalLongitudeFromPole
			// 
			this.lbPrjVerticalLongitudeFromPole.Location = new System.Drawing.Point(10, 405);
			this.lbPrjVerticalLongitudeFromPole.Name = "lbPrjVerticalLongitudeFromPole";
			this.lbPrjVerticalLongitudeFromPole.Size = new System.Drawing.Size(108, 13);
			this.lbPrjVerticalLongitudeFromPole.TabIndex = 38;
			this.lbPrjVerticalLongitudeFromPole.Text = _rtl.Messages.GetString( "csVerticalLongitudeFromPole" );
			// 
			// edPrjVerticalLongitudeFromPole
			// 
			this.edPrjVerticalLongitudeFromPole.Location = new System.Drawing.Point(10, 419);
			this.edPrjVerticalLongitudeFromPole.Name = "edPrjVerticalLongitudeFromPole";
			this.edPrjVerticalLongitudeFromPole.Size = new System.Drawing.Size(150, 20);
			this.edPrjVerticalLongitudeFromPole.TabIndex = 39;
			this.edPrjVerticalLongitudeFromPole.Text = "";
			// 
			// lbPrjEPSG
			// 
			this.lbPrjEPSG.Location = new System.Drawing.Point( 3, 283 );
			this.lbPrjEPSG.Name = "lbPrjEPSG";
			this.lbPrjEPSG.Size = new System.Drawing.Size( 39, 13 );
			this.lbPrjEPSG.TabIndex = 6;
			this.lbPrjEPSG.Text = _rtl.Messages.GetString( "csEPSG" );
			// 
			// cbPrjEPSG
			// 
			this.cbPrjEPSG.Location = new System.Drawing.Point(3, 300);
			this.cbPrjEPSG.Name = "cbPrjEPSG";
			this.cbPrjEPSG.Size = new System.Drawing.Size(325, 21);
			this.cbPrjEPSG.TabIndex = 7;
			// 
			// btnDetails
			// 
			this.btnDetails.Location = new System.Drawing.Point(334, 300);
			this.btnDetails.Name = "btnDetails";
			this.btnDetails.Size = new System.Drawing.Size(24, 21);
			this.btnDetails.TabIndex = 8;
			this.btnDetails.Text = ">>";
			// 
			// tabPrjCS
			// 
			this.tabPrjCS.Controls.Add(this.chPrettyWKT);
			this.tabPrjCS.Controls.Add(this.btSave);
			this.tabPrjCS.Controls.Add(this.btCheck);
			this.tabPrjCS.Controls.Add(this.edPrjWKT);
			this.tabPrjCS.Location = new System.Drawing.Point( 4, 22 );
			this.tabPrjCS.Name = "tabPrjCS";
			this.tabPrjCS.Size = new System.Drawing.Size( 337, 247 );
			this.tabPrjCS.TabIndex = 0;
			this.tabPrjCS.Text = "WKT";
			// 
			// edPrjWKT
			// 
			this.edPrjWKT.Location = new System.Drawing.Point( 3, 5 );
			this.edPrjWKT.Multiline = true;
			this.edPrjWKT.Name = "edPrjWKT";
			this.edPrjWKT.ReadOnly = true;
			this.edPrjWKT.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.edPrjWKT.Size = new System.Drawing.Size( 355, 286 );
			this.edPrjWKT.TabIndex = 0;
			this.edPrjWKT.Text = "";
			// 
			// btCheck
			// 
			this.btCheck.Location = new System.Drawing.Point(202, 297);
			this.btCheck.Name = "btCheck";
			this.btCheck.Size = new System.Drawing.Size(75, 25);
			this.btCheck.TabIndex = 1;
			this.btCheck.Text = _rtl.Messages.GetString( "btn_Check" );
			// 
			// openDialog
			// 
			this.openDialog.DefaultExt = "prj";
			this.openDialog.Filter = "Projection File (*.prj)|*.prj|All Files (*.*)|*.*";
			// 
			// btSave
			// 
			this.btSave.Location = new System.Drawing.Point(283, 297);
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(75, 25);
			this.btSave.TabIndex = 2;
			this.btSave.Text = _rtl.Messages.GetString( "btn_SaveWKT" );
			// 
			// saveDialog
			// 
			this.saveDialog.DefaultExt = "prj";
			this.saveDialog.Filter = "Projection File (*.prj)|*.prj|All Files (*.*)|*.*";
			this.saveDialog.OverwritePrompt = true;
			// 
			// chPrettyWKT
			// 
			this.chPrettyWKT.Location = new System.Drawing.Point(3, 299);
			this.chPrettyWKT.Name = "chPrettyWKT";
			this.chPrettyWKT.Size = new System.Drawing.Size(182, 17);
			this.chPrettyWKT.TabIndex = 3;
			this.chPrettyWKT.Text = "COMMON_PRETTY_WKT";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(392, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "Ok";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(392, 39);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(392, 70);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 25);
			this.btnHelp.TabIndex = 3;
			this.btnHelp.Text = _rtl.Messages.GetString( "btnHelp" );
			// 
			// DRAROVEL_ControlCSSystemSetup
			// 
			this.ClientSize = new System.Drawing.Size( 475, 372 );
			this.Controls.Add( this.btnHelp );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.btnOK );
			this.Controls.Add( this.tcTabs );
			this.ActiveControl = this.btnOK;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point( 0, 0 );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DRAROVEL_ControlCSSystemSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = _rtl.Messages.GetString( "csForm" );
			this.tcTabs.ResumeLayout(false);
			this.tabCS.ResumeLayout(false);
			this.tabGeogCS.ResumeLayout(false);
			this.tabPrjCS.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Form Management

		/// <summary>
		/// Handles keys at form level; KeyPreview is set in InitializeComponent, so the form sees
		/// them before the focused control does.
		/// </summary>
		private void form_onkeydown(Object _sender, KeyEventArgs _args)
		{
			// Escape cancels and closes; F1 raises help only when a callback was given.
			if (_args.KeyCode == System.Windows.Forms.Keys.Escape)
				ButtonCancelOnClick(_sender, _args);
			else if (_args.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				// Enter takes effect only while btnOK is enabled, meaning the last validation or
				// WKT check found no error; it rebuilds from_cs but leaves DialogResult unchanged,
				// so the dialog stays open.
				if ( btnOK.Enabled )
					ButtonSaveOnClick( _sender, _args ) ;
			}
			else if (_args.KeyCode == System.Windows.Forms.Keys.F1)
				ButtonHelpOnClick(_sender, _args);
		}
		#endregion

		#region Events

		private void buttonCancel_onclick( object _sender, EventArgs _args ) {

		}

		/// <summary>
		/// Rebuilds from_cs from the visible controls, keeping its current kind; when from_cs is
		/// null or neither kind, nothing changes.
		/// </summary>
		private void ButtonSaveOnClick( object _sender, EventArgs _args ) 
		{
			// A fresh parameter set is created on each call and filled only for a projected
			// system.
			DRAROVEL_CSProjParameters parameters ;
			parameters = new DRAROVEL_CSProjParameters();
			// The type test checks the current from_cs, so the dialog never switches a system
			// between geographic and projected here.
			if ( from_cs is DRAROVEL_CSGeographicCoordinateSystem )
			{
				from_cs = LorlaRel.NDK.__Global.CSGeographicCoordinateSystemList().
					  Prepare(-1, edGeoName.Text,
					  geoDatumList.SelectedObject.EPSG,
					  geoPrimeMeridianList.SelectedObject.EPSG,
					  geoUnitList.SelectedObject.EPSG );
			}
			else if ( from_cs is DRAROVEL_CSProjectedCoordinateSystem )
			{
				// Reads every parameter flagged by the selected projection; text that does not
				// parse makes the conversion throw before Prepare is reached.
				CSProjParametersAssign(ref parameters);
				from_cs = LorlaRel.NDK.__Global.CSProjectedCoordinateSystemList().
					  Prepare(-1, edPrjName.Text,
					  prjGeogCSList.SelectedObject.EPSG,
					  prjUnitList.SelectedObject.EPSG,
					  prjProjectionList.SelectedObject.EPSG, parameters);
			}
		}

		/// <summary>
		/// Passes the form's Name, which InitializeComponent sets to the class name, so the help
		/// handler can tell which dialog asked.
		/// </summary>
		private void ButtonHelpOnClick(object _sender, EventArgs _args)
		{
			if (onhelp != null)
				onhelp(_sender, new DRAROVEL_HelpEventArgs(Name));
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it and makes ShowDialog return Cancel.
		/// </summary>
		private void ButtonCancelOnClick( object _sender, EventArgs _args )
		{
			DialogResult =  DialogResult.Cancel ;
		}

		/// <summary>
		/// Re-lays out the parameter panel for the selected projection: each flagged label and box
		/// pair is shown and moved, the others are hidden, and then the boxes are filled from the
		/// projection's values.
		/// </summary>
		private void edGeoTypeChange( object sender, EventArgs e )
		{
			// Any change of projection gives the projected system a new name, so the name box is
			// reset first.
			cbPrjNameTextChanged( sender, e );

			// When prjProjectionList is not assigned yet, the projection is taken from the sender
			// if it is a list helper; otherwise the field's selection wins.
			DRAROVEL_CSProjAbstract prj_params = null ;
			if ( prjProjectionList == null )
			{
				if ( sender is DRAROVEL_CSAbstractListHelper )
					prj_params = ((DRAROVEL_CSAbstractListHelper)sender).SelectedObject as DRAROVEL_CSProjAbstract ;
			}
			else
				prj_params = prjProjectionList.SelectedObject as DRAROVEL_CSProjAbstract ;

			// With no projection selected, or when the selection is not a projection, the panel
			// keeps its previous layout.
			if ( prj_params == null ) return ;

			// Offset from a label's Top to its box's Top and the height of one row; with the
			// designer sizes of 13 and 20 this gives pw_left = 15 and pw_height = 20 + 15 + 6 =
			// 41.
			int pw_left   = lbPrjCenteralMeridian.Height + 2      ;
			int pw_height = edPrjCenteralMeridian.Height + pw_left + 6 ;
			// Scrolling back to the top first keeps the Top values below from being measured
			// against a scrolled client area.
			pnBoxParams.VerticalScroll.Value = 0 ;

			// Starts at 5, the Top the designer gives the first labels.
			int h = 5 ;
			// Each row holds a left and a right field; done records whether either was shown, so h
			// advances only for rows that are not empty.
			bool done = false ;

			// First row: central meridian on the left, latitude of origin on the right. Shown
			// pairs take the current h; hidden pairs keep their old Top, which does not matter
			// since they are invisible.
			if ( ( (int)DRAROVEL_CSParameters.ParameterCentralMeridian & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjCenteralMeridian.Visible  = true ;
				edPrjCenteralMeridian.Visible  = true ;
				lbPrjCenteralMeridian.Top = h      ;
				edPrjCenteralMeridian.Top = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjCenteralMeridian.Visible  = false ;
				edPrjCenteralMeridian.Visible  = false ;
			}
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfOrigin & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjLatitudeOfOrigin.Visible  = true  ;
				edPrjLatitudeOfOrigin.Visible  = true  ;
				lbPrjLatitudeOfOrigin.Top = h       ;
				edPrjLatitudeOfOrigin.Top = h + pw_left  ;
				done = true ;
			}
			else
			{
				lbPrjLatitudeOfOrigin.Visible = false ;
				edPrjLatitudeOfOrigin.Visible = false ;
			}
			// Example: if only central meridian and false easting are flagged, row one is at 5
			// (boxes at 20), h becomes 46, row two puts false easting at 46 (box at 61), and h
			// becomes 87.
			if ( done )
				h += pw_height ;

			// Second row: false easting left, false northing right.
			done = false;
			if ( ( (int)DRAROVEL_CSParameters.ParameterFalseEasting & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjFalseEasting.Visible  = true  ;
				edPrjFalseEasting.Visible  = true  ;
				lbPrjFalseEasting.Top = h       ;
				edPrjFalseEasting.Top = h + pw_left  ;
				done = true ;
			}
			else
			{
				lbPrjFalseEasting.Visible = false ;
				edPrjFalseEasting.Visible = false ;
			}
			if ( ( (int)DRAROVEL_CSParameters.ParameterFalseNorthing & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjFalseNorthing.Visible  = true    ;
				edPrjFalseNorthing.Visible  = true    ;
				lbPrjFalseNorthing.Top      = h       ;
				edPrjFalseNorthing.Top      = h + pw_left  ;
				done = true ;
			}
			else
			{
				lbPrjFalseNorthing.Visible  = false    ;
				edPrjFalseNorthing.Visible  = false    ;
			}
			if ( done )
				h += pw_height ;

			// Third row: standard parallels one and two.
			done = false;
			if ( ( (int)DRAROVEL_CSParameters.ParameterStandardParallel_1 & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjStandardParallel1.Visible  = true    ;
				edPrjStandardParallel1.Visible  = true    ;
				lbPrjStandardParallel1.Top      = h       ;
				edPrjStandardParallel1.Top      = h + pw_left  ;
				done = true ;
			}
			else
			{
				lbPrjStandardParallel1.Visible  = false    ;
				edPrjStandardParallel1.Visible  = false    ;
			}
			if ( ( (int)DRAROVEL_CSParameters.ParameterStandardParallel_2 & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjStandardParallel2.Visible = true    ;
				edPrjStandardParallel2.Visible = true    ;
				lbPrjStandardParallel2.Top     = h       ;
				edPrjStandardParallel2.Top     = h + pw_left  ;
				done = true ;
			}
			else
			{
				lbPrjStandardParallel2.Visible = false    ;
				edPrjStandardParallel2.Visible = false    ;
			}
			if ( done )
				h += pw_height ;

			// Fourth row: pseudo standard parallel left, zone right.
			done = false;
			if ( ( (int)DRAROVEL_CSParameters.ParameterPseudoStandardParallel_1 & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjPseudoStandardParallel1.Visible = true ;
				edPrjPseudoSdandardParallel1.Visible = true ;
				lbPrjPseudoStandardParallel1.Top     = h    ;
				edPrjPseudoSdandardParallel1.Top     = h + pw_left  ;
				done = true ;
			}
			else
			{
				lbPrjPseudoStandardParallel1.Visible = false ;
				edPrjPseudoSdandardParallel1.Visible = false ;
			}
			if ( ( (int)DRAROVEL_CSParameters.ParameterZone & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjZone.Visible = true ;
				edPrjZone.Visible = true ;
				lbPrjZone.Top     = h    ;
				edPrjZone.Top     = h + pw_left  ;
				done = true ;
			}
			else
			{
				lbPrjZone.Visible = false ;
				edPrjZone.Visible = false ;
			}
			if ( done )
				h += pw_height ;

			// Fifth row: scale factor left, azimuth right.
			done = false;
			if ( ( (int)DRAROVEL_CSParameters.ParameterScaleFactor & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjScaleFactor.Visible  = true   ;
				edPrjScaleFactor.Visible  = true   ;
				lbPrjScaleFactor.Top      = h      ;
				edPrjScaleFactor.Top      = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjScaleFactor.Visible  = false   ;
				edPrjScaleFactor.Visible  = false   ;
			}
			if ( ( (int)DRAROVEL_CSParameters.ParameterAzimuth & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjAzimuth.Visible  = true  ;
				edPrjAzimuth.Visible  = true  ;
				lbPrjAzimuth.Top      = h     ;
				edPrjAzimuth.Top      = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjAzimuth.Visible  = false  ;
				edPrjAzimuth.Visible  = false  ;
			}
			if ( done )
				h += pw_height ;

			// Sixth row: longitude and latitude of center.
			done = false;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfCenter & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjLongitudeOfCenter.Visible = true    ;
				edPrjLongitudeOfCenter.Visible = true    ;
				lbPrjLongitudeOfCenter.Top     = h       ;
				edPrjLongitudeOfCenter.Top     = h + pw_left  ;
				done = true ;
			}
			else
			{
				lbPrjLongitudeOfCenter.Visible = false    ;
				edPrjLongitudeOfCenter.Visible = false    ;
			}
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfCenter & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjLatitudeOfCenter.Visible = true  ;
				edPrjLatitudeOfCenter.Visible = true  ;
				lbPrjLatitudeOfCenter.Top     = h     ;
				edPrjLatitudeOfCenter.Top     = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjLatitudeOfCenter.Visible = false  ;
				edPrjLatitudeOfCenter.Visible = false  ;
			}
			if ( done )
				h += pw_height ;

			// Seventh row: longitude and latitude of the first local point.
			done = false;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfPoint_1 & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjLongitudeOfPoint_1.Visible = true ;
				edPrjLongitudeOfPoint_1.Visible = true ;
				lbPrjLongitudeOfPoint_1.Top     = h    ;
				edPrjLongitudeOfPoint_1.Top     = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjLongitudeOfPoint_1.Visible = false ;
				edPrjLongitudeOfPoint_1.Visible = false ;
			}
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfPoint_1 & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjLatitudeOfPoint_1.Visible = true  ;
				edPrjLatitudeOfPoint_1.Visible = true  ;
				lbPrjLatitudeOfPoint_1.Top     = h     ;
				edPrjLatitudeOfPoint_1.Top     = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjLatitudeOfPoint_1.Visible = false  ;
				edPrjLatitudeOfPoint_1.Visible = false  ;
			}
			if ( done )
				h += pw_height ;

			// Eighth row: longitude and latitude of the second local point.
			done = false;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfPoint_2 & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjLongitudeOfPoint_2.Visible = true ;
				edPrjLongitudeOfPoint_2.Visible = true ;
				lbPrjLongitudeOfPoint_2.Top     = h    ;
				edPrjLongitudeOfPoint_2.Top     = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjLongitudeOfPoint_2.Visible = false ;
				edPrjLongitudeOfPoint_2.Visible = false ;
			}
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfPoint_2 & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjLatitudeOfPoint_2.Visible = true  ;
				edPrjLatitudeOfPoint_2.Visible = true  ;
				lbPrjLatitudeOfPoint_2.Top     = h     ;
				edPrjLatitudeOfPoint_2.Top     = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjLatitudeOfPoint_2.Visible = false  ;
				edPrjLatitudeOfPoint_2.Visible = false  ;
			}
			if ( done )
				h += pw_height ;

			// Ninth row: X and Y scale.
			done = false;
			if ( ( (int)DRAROVEL_CSParameters.ParameterXScale & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjXScale.Visible  = true  ;
				edPrjXScale.Visible  = true  ;
				lbPrjXScale.Top      = h     ;
				edPrjXScale.Top      = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjXScale.Visible  = false  ;
				edPrjXScale.Visible  = false  ;
			}
			if ( ( (int)DRAROVEL_CSParameters.ParameterYScale & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjYScale.Visible = true  ;
				edPrjYScale.Visible = true  ;
				lbPrjYScale.Top     = h     ;
				edPrjYScale.Top     = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjYScale.Visible = false ;
				edPrjYScale.Visible = false ;
			}
			if ( done )
				h += pw_height ;

			// Last row: XY plane rotation alone in the left column.
			done = false;
			if ( ( (int)DRAROVEL_CSParameters.ParameterXYPlaneRotation & (int)prj_params.ParametersSet ) != 0 )
			{
				lbPrjXYPlaneRotation.Visible = true  ;
				edPrjXYPlaneRotation.Visible = true  ;
				lbPrjXYPlaneRotation.Top     = h     ;
				edPrjXYPlaneRotation.Top     = h + pw_left ;
				done = true ;
			}
			else
			{
				lbPrjXYPlaneRotation.Visible = false  ;
				edPrjXYPlaneRotation.Visible = false  ;
			}
			if ( done )
				h += pw_height ;

			// The vertical longitude from pole pair is hidden whatever the flags say; no method
			// here reads or fills it.
			lbPrjVerticalLongitudeFromPole.Visible = false ;
			edPrjVerticalLongitudeFromPole.Visible = false ;

			// The scroll range covers the laid-out height, plus a 5 pixel margin when the content
			// is taller than the panel.
			if ( ( h + 5 ) > pnBoxParams.Height )
			{
				pnBoxParams.VerticalScroll.Minimum = 0 ;
				pnBoxParams.VerticalScroll.Maximum = h +5;
			}
			else
			{
				pnBoxParams.VerticalScroll.Minimum = 0 ;
				pnBoxParams.VerticalScroll.Maximum = h ;
			}

			// The boxes are filled with the selected projection's own values, shifted by the prime
			// meridian of the selected base system; that system must be selected because
			// FillParameters reads its prime meridian.
			DRAROVEL_CSGeographicCoordinateSystem geog_cs =
				prjGeogCSList.SelectedObject as DRAROVEL_CSGeographicCoordinateSystem ;
			 
			FillParameters( prj_params, geog_cs ) ;
		}

		/// <summary>
		/// Validates every flagged parameter box against its expected format and enables btnOK only
		/// when all of them parse.
		/// </summary>
		private void edGeoTypeValidate( object sender, EventArgs e )
		{
			// The Is* helpers return true on a parse failure, so something ends up true if any box
			// is invalid; the non-short-circuit |= makes every flagged box get checked and
			// recolored, not just those up to the first error.
			bool something = false;
			DRAROVEL_CSProjAbstract prj_params = prjProjectionList.SelectedObject as DRAROVEL_CSProjAbstract;

			if ( ( (int)DRAROVEL_CSParameters.ParameterCentralMeridian & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLogitude( edPrjCenteralMeridian ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfOrigin & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLatitude( edPrjLatitudeOfOrigin ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterFalseEasting & (int)prj_params.ParametersSet ) != 0 )
				something |= IsFloat( edPrjFalseEasting ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterFalseNorthing & (int)prj_params.ParametersSet ) != 0 )
				something |= IsFloat( edPrjFalseNorthing ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterStandardParallel_1 & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLatitude( edPrjStandardParallel1 ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterStandardParallel_2 & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLatitude( edPrjStandardParallel2 ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterPseudoStandardParallel_1 & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLatitude( edPrjPseudoSdandardParallel1 ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterZone & (int)prj_params.ParametersSet ) != 0 )
				something |= IsInt( edPrjZone ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterScaleFactor & (int)prj_params.ParametersSet ) != 0 )
				something |= IsFloat( edPrjScaleFactor ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfCenter & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLogitude( edPrjLongitudeOfCenter ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfCenter & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLatitude( edPrjLatitudeOfCenter ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterAzimuth & (int)prj_params.ParametersSet ) != 0 )
				something |= IsAngle( edPrjAzimuth ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfPoint_1 & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLogitude( edPrjLongitudeOfPoint_1 ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfPoint_1 & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLatitude( edPrjLatitudeOfPoint_1 ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfPoint_2 & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLogitude( edPrjLongitudeOfPoint_2 ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfPoint_2 & (int)prj_params.ParametersSet ) != 0 )
				something |= IsLatitude( edPrjLatitudeOfPoint_2 ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterXScale & (int)prj_params.ParametersSet ) != 0 )
				something |= IsFloat( edPrjXScale ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterYScale & (int)prj_params.ParametersSet ) != 0 )
				something |= IsFloat( edPrjYScale ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterXYPlaneRotation & (int)prj_params.ParametersSet ) != 0 )
				something |= IsAngle( edPrjXYPlaneRotation ) ;

			// Example: a valid central meridian and an unparsable false easting give false | true
			// = true, so btnOK is disabled and the false easting box turns red.
			btnOK.Enabled = !something ;

			// Editing a parameter also resets the projected name to NAME_UND.
			cbPrjNameTextChanged( sender, e );
		}

		/// <summary>
		/// Rebuilds from_cs exactly as ButtonSaveOnClick does, then renders its WKT into the WKT
		/// tab; Execute calls it before showing the dialog, so the WKT tab reflects the rebuilt
		/// system from the start.
		/// </summary>
		private void ButtonOKClick()
		{
			DRAROVEL_CSProjParameters parameters;
			parameters = new DRAROVEL_CSProjParameters();
			if ( from_cs is DRAROVEL_CSGeographicCoordinateSystem )
			{
				from_cs = LorlaRel.NDK.__Global.CSGeographicCoordinateSystemList().
					  Prepare( -1, edGeoName.Text,
					    geoDatumList.SelectedObject.EPSG,
					    geoPrimeMeridianList.SelectedObject.EPSG,
					    geoUnitList.SelectedObject.EPSG
					  );
			}
			else if ( from_cs is DRAROVEL_CSProjectedCoordinateSystem )
			{
				// Reads the flagged parameter boxes; a box that does not parse makes this throw,
				// and from_cs is then left as it was.
				CSProjParametersCheckAssignment(ref parameters);
				from_cs = LorlaRel.NDK.__Global.CSProjectedCoordinateSystemList().
					Prepare( -1, edPrjName.Text,
						prjGeogCSList.SelectedObject.EPSG,
						prjUnitList.SelectedObject.EPSG,
						prjProjectionList.SelectedObject.EPSG, parameters
					);
			}

			// CS is from_cs, so the text shown is the WKT of the system just built. The pretty
			// form turns wrapping off and adds a horizontal bar so that indented lines stay
			// intact.
			if ( chPrettyWKT.Checked )
			{
				edPrjWKT.ScrollBars = ScrollBars.Both ;
				edPrjWKT.WordWrap   = false ;
				edPrjWKT.Text       = CS.PrettyWKT ;
			}
			else
			{
				edPrjWKT.ScrollBars = ScrollBars.Vertical ;
				edPrjWKT.WordWrap   = true ;
				edPrjWKT.Text       = CS.FullWKT ;
			}
		}

		/// <summary>
		/// Parses the WKT box and adopts the result only when it has the same kind as the current
		/// system; a geographic text cannot replace a projected system, nor the reverse.
		/// </summary>
		private void btCheckOnClick( object sender, EventArgs e )
		{
			DRAROVEL_CSCoordinateSystem cs ;
			// When the text cannot be parsed and cs is null, both is tests below are false and the
			// text is rejected.
			cs = DRAROVEL_CSFactory.ByWKT( edPrjWKT.Text );
			if ( ( ( (CS is DRAROVEL_CSGeographicCoordinateSystem) ) &&  ( (cs is DRAROVEL_CSGeographicCoordinateSystem) ) )
				|| ( ( (CS is DRAROVEL_CSProjectedCoordinateSystem) ) &&  ( (cs is DRAROVEL_CSProjectedCoordinateSystem) ) ) )
			{
				// On acceptance the new system drives the list selections and parameter boxes, and
				// the text colour, pretty check box and OK button return to their normal state.
				from_cs = cs;
				SelectTabAccordingToCS();
				edPrjWKT.ForeColor = System.Drawing.Color.Black ;
				chPrettyWKT.Enabled = true ;
				btnOK.Enabled = true ;
			}
			else
			{
				// Red text and a disabled OK button and pretty check box mark a rejected text
				// until a later check succeeds.
				edPrjWKT.ForeColor = System.Drawing.Color.Red ;
				chPrettyWKT.Enabled = false ;
				btnOK.Enabled = false ;
			}
		}

		/// <summary>
		/// Loads a WKT file chosen by the user into the text box and parses it straight into
		/// from_cs; unlike btCheckOnClick, this does not compare kinds.
		/// </summary>
		private void btOpenOnClick( object sender, EventArgs e )
		{
			if ( openDialog.ShowDialog() == DialogResult.OK )
			{
				DRAROVEL_StringList sl ;
				sl = new DRAROVEL_StringList();
				// The string list is freed in finally, so it is released even when LoadFromFile
				// throws; the exception then propagates, and from_cs and the text box are left
				// unchanged.
				try
				{
					sl.LoadFromFile( openDialog.FileName );
					edPrjWKT.Text = sl.Text ;
				}
				finally
				{
					// FreeObject takes an object by ref, so the list goes through a local of that
					// type and is cast back to keep sl in step with what FreeObject left.
					object o = sl;
					__Global.FreeObject( ref o );
					sl = (DRAROVEL_StringList)o;
				}
				from_cs = DRAROVEL_CSFactory.ByWKT( edPrjWKT.Text );
				// This reselects the list entries and boxes only; the set of visible tabs is still
				// the one chosen by PrepareControlAccordingToCS.
				SelectTabAccordingToCS();
			}
		}

		/// <summary>
		/// Writes the WKT box's current text, valid or not, to the chosen file; saveDialog asks
		/// before overwriting an existing file.
		/// </summary>
		private void btSaveOnClick( object sender, EventArgs e )
		{
			if ( saveDialog.ShowDialog() == DialogResult.OK )
			{
				DRAROVEL_StringList sl ;
				sl = new DRAROVEL_StringList();
				try
				{
					sl.Text = edPrjWKT.Text ;
					sl.SaveToFile( saveDialog.FileName );
				}
				finally
				{
					object o = sl;
					__Global.FreeObject( ref o );
					sl = (DRAROVEL_StringList)o;
				}
			}
		}

		/// <summary>
		/// Re-checks the WKT text and then re-renders CS in the chosen format. If the check rejects
		/// the text, CS is unchanged and the box is refilled with the previous system's WKT.
		/// </summary>
		private void ButtonOptimizeClick( object sender, EventArgs e )
		{
			if ( CS != null )
			{
				this.btCheckOnClick( sender, e ) ;
				if ( chPrettyWKT.Checked )
				{
					edPrjWKT.ScrollBars = ScrollBars.Both ;
					edPrjWKT.WordWrap   = false ;
					edPrjWKT.Text       = CS.PrettyWKT ;
				}
				else
				{
					edPrjWKT.ScrollBars = ScrollBars.Vertical ;
					edPrjWKT.WordWrap   = true ;
					edPrjWKT.Text       = CS.FullWKT ;
				}
			}
		}

		/// <summary>
		/// Opens a nested copy of this dialog on the selected base geographic system and, after OK,
		/// selects the returned system in prjGeogCSList.
		/// </summary>
		private void btnGeoDatumOnClick(object sender, EventArgs e)
		{
			DRAROVEL_ControlCSSystemSetup CSEditor;
			DRAROVEL_CSCoordinateSystem GeoCS = prjGeogCSList.SelectedObject as DRAROVEL_CSCoordinateSystem;
			CSEditor = new DRAROVEL_ControlCSSystemSetup();
			try
			{
				// The nested dialog shares this dialog's help callback.
				if (CSEditor.Execute(GeoCS, onhelp) == DialogResult.OK)
				{
					GeoCS = CSEditor.CS;          // retrieve the CS
					// Only a positive EPSG code can be looked up in the list; otherwise the
					// previous selection is kept.
					if (GeoCS.EPSG > 0)
					{
						prjGeogCSList.ByEPSG(GeoCS.EPSG);
					}
				}
			}
			finally
			{
				// The nested editor is freed in finally whether it was confirmed, cancelled or
				// threw.
				object o = CSEditor;
				__Global.FreeObject(ref o);
				CSEditor = (DRAROVEL_ControlCSSystemSetup)o;
			}
		}
		#endregion

		#region Protected

		/// <summary>
		/// SelectTabAccordingToCS puts the loaded system's WKT into the name box and disables it;
		/// after a component changes, these handlers reset the box to NAME_UND and enable it so the
		/// new definition can get its own name.
		/// </summary>
		private void cbGeoNameTextChanged( object sender, EventArgs e )
		{
			edGeoName.Text    = LorlaRel.NDK.__Global.NAME_UND ;
			edGeoName.Enabled = true ;
		}

		private void cbPrjNameTextChanged( object sender, EventArgs e )
		{
			edPrjName.Text    = LorlaRel.NDK.__Global.NAME_UND ;
			edPrjName.Enabled = true ;
		}

		/// <summary>
		/// Pushes CS into the controls: selects datum, prime meridian and unit, or base system,
		/// unit and projection, by EPSG code, then shows the WKT in the disabled name box. When CS
		/// is null or neither kind, the controls are left untouched.
		/// </summary>
		private void SelectTabAccordingToCS() {
			if ( CS is DRAROVEL_CSGeographicCoordinateSystem )
			{
				DRAROVEL_CSGeographicCoordinateSystem geog_cs =
					(DRAROVEL_CSGeographicCoordinateSystem)CS ;

				geoDatumList         .ByEPSG( geog_cs.Datum.EPSG );
				geoPrimeMeridianList .ByEPSG( geog_cs.PrimeMeridian.EPSG );
				geoUnitList          .ByEPSG( geog_cs.Units.EPSG );
				edGeoName.Text             = geog_cs.WKT ;
				edGeoName.Enabled          = false ;
			}
			else if ( CS is DRAROVEL_CSProjectedCoordinateSystem )
			{
				DRAROVEL_CSProjectedCoordinateSystem prj_cs =
					(DRAROVEL_CSProjectedCoordinateSystem)CS ;

				DRAROVEL_CSGeographicCoordinateSystem geog_cs =
					prj_cs.Geocs ;

				prjGeogCSList     .ByEPSG( geog_cs.EPSG );
				prjUnitList       .ByEPSG( prj_cs.Units.EPSG );
				prjProjectionList .ByEPSG( prj_cs.Projection.EPSG );

				// The shift uses the base system now selected in the list rather than
				// prj_cs.Geocs, matching what CSProjParametersAssign adds back when the boxes are
				// read.
				FillParameters( prj_cs.Projection,
					prjGeogCSList.SelectedObject as DRAROVEL_CSGeographicCoordinateSystem ) ;
				edPrjName.Text   = prj_cs.WKT ;
				edPrjName.Enabled = false ;
			}
		}

		/// <summary>
		/// Rebuilds the tab set for the current kind: the geographic page or the projected page,
		/// always followed by the WKT page. When CS is neither kind, only the WKT page remains.
		/// </summary>
		private void PrepareControlAccordingToCS()
		{
			tcTabs.Controls.Clear();
			if (CS is DRAROVEL_CSGeographicCoordinateSystem)
			{
				tcTabs.Controls.Add(tabCS);
			}
			else if (CS is DRAROVEL_CSProjectedCoordinateSystem)
			{
				tcTabs.Controls.Add(tabGeogCS);
			}
			tcTabs.Controls.Add(tabPrjCS);
			SelectTabAccordingToCS();
		}

		/// <summary>
		/// Writes the flagged parameters of val into their boxes and leaves the unflagged boxes as
		/// they are; gcs must not be null because its prime meridian is read first.
		/// </summary>
		private void FillParameters( DRAROVEL_CSProjAbstract val,
									 DRAROVEL_CSGeographicCoordinateSystem gcs
								   )
		{
			// Longitudes are shown relative to this prime meridian: a stored central meridian of 5
			// with pm 2 appears as 3, and reading 3 back adds pm to give 5 again. Latitudes,
			// distances, scales and angles are not shifted.
			double pm = gcs.PrimeMeridian.Longitude ;

			if ( ( (int)DRAROVEL_CSParameters.ParameterCentralMeridian & (int)val.ParametersSet ) != 0 )
				edPrjCenteralMeridian.Text       = __Global.GisLongitudeToStr( val.CentralMeridian - pm );
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfOrigin & (int)val.ParametersSet ) != 0 )
				edPrjLatitudeOfOrigin.Text       = __Global.GisLatitudeToStr( val.LatitudeOfOrigin );
			if ( ( (int)DRAROVEL_CSParameters.ParameterFalseEasting & (int)val.ParametersSet ) != 0 )
				edPrjFalseEasting.Text           = __Global.DotFloatToStr( val.FalseEasting );
			if ( ( (int)DRAROVEL_CSParameters.ParameterFalseNorthing & (int)val.ParametersSet ) != 0 )
				edPrjFalseNorthing.Text          = __Global.DotFloatToStr( val.FalseNorthing );
			if ( ( (int)DRAROVEL_CSParameters.ParameterStandardParallel_1 & (int)val.ParametersSet ) != 0 )
				edPrjStandardParallel1.Text      = __Global.GisLatitudeToStr( val.StandardParallel_1 );
			if ( ( (int)DRAROVEL_CSParameters.ParameterStandardParallel_2 & (int)val.ParametersSet ) != 0 )
				edPrjStandardParallel2.Text      = __Global.GisLatitudeToStr( val.StandardParallel_2 );
			if ( ( (int)DRAROVEL_CSParameters.ParameterPseudoStandardParallel_1 & (int)val.ParametersSet ) != 0 )
				edPrjPseudoSdandardParallel1.Text = __Global.GisLatitudeToStr( val.PseudoStandardParallel_1 );
			if ( ( (int)DRAROVEL_CSParameters.ParameterZone & (int)val.ParametersSet ) != 0 )
				edPrjZone.Text                   = LorlaRel.RTL.__Global.IntToStr( val.Zone );
			if ( ( (int)DRAROVEL_CSParameters.ParameterScaleFactor & (int)val.ParametersSet ) != 0 )
				edPrjScaleFactor.Text            = __Global.DotFloatToStr( val.ScaleFactor );
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfCenter & (int)val.ParametersSet ) != 0 )
				edPrjLongitudeOfCenter.Text      = __Global.GisLongitudeToStr( val.LongitudeOfCenter - pm );
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfCenter & (int)val.ParametersSet ) != 0 )
				edPrjLatitudeOfCenter.Text       = __Global.GisLatitudeToStr( val.LatitudeOfCenter );
			if ( ( (int)DRAROVEL_CSParameters.ParameterAzimuth & (int)val.ParametersSet ) != 0 )
				edPrjAzimuth.Text                = __Global.GisAngleToStr( val.Azimuth );
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfPoint_1 & (int)val.ParametersSet ) != 0 )
				edPrjLongitudeOfPoint_1.Text     = __Global.GisLongitudeToStr( val.LongitudeOfPoint_1 - pm );
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfPoint_1 & (int)val.ParametersSet ) != 0 )
				edPrjLatitudeOfPoint_1.Text      = __Global.GisLatitudeToStr( val.LatitudeOfPoint_1 );
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfPoint_2 & (int)val.ParametersSet ) != 0 )
				edPrjLongitudeOfPoint_2.Text     = __Global.GisLongitudeToStr( val.LongitudeOfPoint_2 - pm );
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfPoint_2 & (int)val.ParametersSet ) != 0 )
				edPrjLatitudeOfPoint_2.Text      = __Global.GisLatitudeToStr( val.LatitudeOfPoint_2 );
			if ( ( (int)DRAROVEL_CSParameters.ParameterXScale & (int)val.ParametersSet ) != 0 )
				edPrjXScale.Text                 = __Global.DotFloatToStr( val.XScale );
			if ( ( (int)DRAROVEL_CSParameters.ParameterYScale & (int)val.ParametersSet ) != 0 )
				edPrjYScale.Text                 = __Global.DotFloatToStr( val.YScale );
			if ( ( (int)DRAROVEL_CSParameters.ParameterXYPlaneRotation & (int)val.ParametersSet ) != 0 )
				edPrjXYPlaneRotation.Text        = __Global.GisAngleToStr( val.XYPlaneRotation );
		}

		/// <summary>
		/// Frees the six list helpers on every call, whatever disposing says, and disposes the
		/// designer components only when disposing is true, before handing over to the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Each helper goes through an object local because FreeObject takes its argument by
			// ref as object.
			object o = prjGeogCSList ;
			__Global.FreeObject( ref o ) ;
			prjGeogCSList = (DRAROVEL_CSAbstractListHelper)o ;
			o = geoDatumList ;
			__Global.FreeObject( ref o ) ;
			geoDatumList = (DRAROVEL_CSAbstractListHelper)o ;
			o = geoPrimeMeridianList ;
			__Global.FreeObject( ref o ) ;
			geoPrimeMeridianList = (DRAROVEL_CSAbstractListHelper)o ;
			o = geoUnitList ;
			__Global.FreeObject( ref o ) ;
			geoUnitList = (DRAROVEL_CSAbstractListHelper)o ;
			o = prjUnitList ;
			__Global.FreeObject( ref o ) ;
			prjUnitList = (DRAROVEL_CSAbstractListHelper)o ;
			o = prjProjectionList ;
			__Global.FreeObject( ref o ) ;
			prjProjectionList = (DRAROVEL_CSAbstractListHelper)o ;

			if ( disposing && components != null )
				components.Dispose() ;
			base.Dispose( disposing ) ;
		}

		/// <summary>
		/// Converts the parameter boxes back into a parameter set for Prepare, using the flags of
		/// the selected projection.
		/// </summary>
		private void CSProjParametersAssign( ref DRAROVEL_CSProjParameters parameters )
		{
			DRAROVEL_CSProjAbstract val = prjProjectionList.SelectedObject as DRAROVEL_CSProjAbstract ;
			// Both the projection and the base system must be selected, since their members are
			// read without a null check.
			double pm = ( prjGeogCSList.SelectedObject as DRAROVEL_CSGeographicCoordinateSystem ).PrimeMeridian.Longitude ;

			// Every field starts as NaN, and Zone as 0, so that parameters the projection does not
			// flag stay marked as absent instead of keeping stale box text.
			parameters.CentralMeridian          = Double.NaN ;
			parameters.LatitudeOfOrigin         = Double.NaN ;
			parameters.FalseEasting             = Double.NaN ;
			parameters.FalseNorthing            = Double.NaN ;
			parameters.StandardParallel_1       = Double.NaN ;
			parameters.StandardParallel_2       = Double.NaN ;
			parameters.PseudoStandardParallel_1 = Double.NaN ;
			parameters.Zone                     = 0 ;
			parameters.ScaleFactor              = Double.NaN ;
			parameters.LongitudeOfCenter        = Double.NaN ;
			parameters.LatitudeOfCenter         = Double.NaN ;
			parameters.Azimuth                  = Double.NaN ;
			parameters.LongitudeOfPoint_1       = Double.NaN ;
			parameters.LatitudeOfPoint_1        = Double.NaN ;
			parameters.LongitudeOfPoint_2       = Double.NaN ;
			parameters.LatitudeOfPoint_2        = Double.NaN ;
			parameters.XScale                   = Double.NaN ;
			parameters.YScale                   = Double.NaN ;
			parameters.XYPlaneRotation          = Double.NaN ;

			// Longitudes get pm added back, undoing the shift FillParameters applied; parse
			// failures throw out of this method and stop the caller.
			if ( ( (int)DRAROVEL_CSParameters.ParameterCentralMeridian & (int)val.ParametersSet ) != 0 )
				parameters.CentralMeridian       = __Global.GisStrToLongitude( edPrjCenteralMeridian.Text ) + pm ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfOrigin & (int)val.ParametersSet ) != 0 )
				parameters.LatitudeOfOrigin      = __Global.GisStrToLatitude( edPrjLatitudeOfOrigin.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterFalseEasting & (int)val.ParametersSet ) != 0 )
				parameters.FalseEasting          = __Global.DotStrToFloat( edPrjFalseEasting.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterFalseNorthing & (int)val.ParametersSet ) != 0 )
				parameters.FalseNorthing         = __Global.DotStrToFloat( edPrjFalseNorthing.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterStandardParallel_1 & (int)val.ParametersSet ) != 0 )
				parameters.StandardParallel_1    = __Global.GisStrToLatitude( edPrjStandardParallel1.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterStandardParallel_2 & (int)val.ParametersSet ) != 0 )
				parameters.StandardParallel_2    = __Global.GisStrToLatitude( edPrjStandardParallel2.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterPseudoStandardParallel_1 & (int)val.ParametersSet ) != 0 )
				parameters.PseudoStandardParallel_1 = __Global.GisStrToLatitude( edPrjPseudoSdandardParallel1.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterZone & (int)val.ParametersSet ) != 0 )
				parameters.Zone                  = LorlaRel.RTL.__Global.StrToInt( edPrjZone.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterScaleFactor & (int)val.ParametersSet ) != 0 )
				parameters.ScaleFactor           = __Global.DotStrToFloat( edPrjScaleFactor.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfCenter & (int)val.ParametersSet ) != 0 )
				parameters.LongitudeOfCenter     = __Global.GisStrToLongitude( edPrjLongitudeOfCenter.Text ) + pm ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfCenter & (int)val.ParametersSet ) != 0 )
				parameters.LatitudeOfCenter      = __Global.GisStrToLatitude( edPrjLatitudeOfCenter.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterAzimuth & (int)val.ParametersSet ) != 0 )
				parameters.Azimuth               = __Global.GisStrToAngle( edPrjAzimuth.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfPoint_1 & (int)val.ParametersSet ) != 0 )
				parameters.LongitudeOfPoint_1    = __Global.GisStrToLongitude( edPrjLongitudeOfPoint_1.Text ) + pm ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfPoint_1 & (int)val.ParametersSet ) != 0 )
				parameters.LatitudeOfPoint_1     = __Global.GisStrToLatitude( edPrjLatitudeOfPoint_1.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfPoint_2 & (int)val.ParametersSet ) != 0 )
				parameters.LongitudeOfPoint_2    = __Global.GisStrToLongitude( edPrjLongitudeOfPoint_2.Text ) + pm ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfPoint_2 & (int)val.ParametersSet ) != 0 )
				parameters.LatitudeOfPoint_2     = __Global.GisStrToLatitude( edPrjLatitudeOfPoint_2.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterXScale & (int)val.ParametersSet ) != 0 )
				parameters.XScale                = __Global.DotStrToFloat( edPrjXScale.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterYScale & (int)val.ParametersSet ) != 0 )
				parameters.YScale                = __Global.DotStrToFloat( edPrjYScale.Text ) ;
			if ( ( (int)DRAROVEL_CSParameters.ParameterXYPlaneRotation & (int)val.ParametersSet ) != 0 )
				parameters.XYPlaneRotation       = __Global.GisStrToAngle( edPrjXYPlaneRotation.Text ) ;
		}

		/// <summary>
		/// Has the same body as CSProjParametersAssign; ButtonOKClick uses this one.
		/// </summary>
		private void CSProjParametersCheckAssignment(ref DRAROVEL_CSProjParameters parameters)
		{
			DRAROVEL_CSProjAbstract val = prjProjectionList.SelectedObject as DRAROVEL_CSProjAbstract;
			double pm = (prjGeogCSList.SelectedObject as DRAROVEL_CSGeographicCoordinateSystem).PrimeMeridian.Longitude;

			// All fields start as NaN, or 0 for Zone, so that only flagged parameters carry
			// values.
			parameters.CentralMeridian = Double.NaN;
			parameters.LatitudeOfOrigin = Double.NaN;
			parameters.FalseEasting = Double.NaN;
			parameters.FalseNorthing = Double.NaN;
			parameters.StandardParallel_1 = Double.NaN;
			parameters.StandardParallel_2 = Double.NaN;
			parameters.PseudoStandardParallel_1 = Double.NaN;
			parameters.Zone = 0;
			parameters.ScaleFactor = Double.NaN;
			parameters.LongitudeOfCenter = Double.NaN;
			parameters.LatitudeOfCenter = Double.NaN;
			parameters.Azimuth = Double.NaN;
			parameters.LongitudeOfPoint_1 = Double.NaN;
			parameters.LatitudeOfPoint_1 = Double.NaN;
			parameters.LongitudeOfPoint_2 = Double.NaN;
			parameters.LatitudeOfPoint_2 = Double.NaN;
			parameters.XScale = Double.NaN;
			parameters.YScale = Double.NaN;
			parameters.XYPlaneRotation = Double.NaN;

			// Longitudes are shifted back by the base system's prime meridian, as in
			// CSProjParametersAssign.
			if ( ( (int)DRAROVEL_CSParameters.ParameterCentralMeridian & (int)val.ParametersSet ) != 0 )
				parameters.CentralMeridian = __Global.GisStrToLongitude(edPrjCenteralMeridian.Text) + pm;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfOrigin & (int)val.ParametersSet ) != 0 )
				parameters.LatitudeOfOrigin = __Global.GisStrToLatitude(edPrjLatitudeOfOrigin.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterFalseEasting & (int)val.ParametersSet ) != 0 )
				parameters.FalseEasting = __Global.DotStrToFloat(edPrjFalseEasting.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterFalseNorthing & (int)val.ParametersSet ) != 0 )
				parameters.FalseNorthing = __Global.DotStrToFloat(edPrjFalseNorthing.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterStandardParallel_1 & (int)val.ParametersSet ) != 0 )
				parameters.StandardParallel_1 = __Global.GisStrToLatitude(edPrjStandardParallel1.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterStandardParallel_2 & (int)val.ParametersSet ) != 0 )
				parameters.StandardParallel_2 = __Global.GisStrToLatitude(edPrjStandardParallel2.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterPseudoStandardParallel_1 & (int)val.ParametersSet ) != 0 )
				parameters.PseudoStandardParallel_1 = __Global.GisStrToLatitude(edPrjPseudoSdandardParallel1.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterZone & (int)val.ParametersSet ) != 0 )
				parameters.Zone = LorlaRel.RTL.__Global.StrToInt(edPrjZone.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterScaleFactor & (int)val.ParametersSet ) != 0 )
				parameters.ScaleFactor = __Global.DotStrToFloat(edPrjScaleFactor.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfCenter & (int)val.ParametersSet ) != 0 )
				parameters.LongitudeOfCenter = __Global.GisStrToLongitude(edPrjLongitudeOfCenter.Text) + pm;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfCenter & (int)val.ParametersSet ) != 0 )
				parameters.LatitudeOfCenter = __Global.GisStrToLatitude(edPrjLatitudeOfCenter.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterAzimuth & (int)val.ParametersSet ) != 0 )
				parameters.Azimuth = __Global.GisStrToAngle(edPrjAzimuth.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfPoint_1 & (int)val.ParametersSet ) != 0 )
				parameters.LongitudeOfPoint_1 = __Global.GisStrToLongitude(edPrjLongitudeOfPoint_1.Text) + pm;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfPoint_1 & (int)val.ParametersSet ) != 0 )
				parameters.LatitudeOfPoint_1 = __Global.GisStrToLatitude(edPrjLatitudeOfPoint_1.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterLongitudeOfPoint_2 & (int)val.ParametersSet ) != 0 )
				parameters.LongitudeOfPoint_2 = __Global.GisStrToLongitude(edPrjLongitudeOfPoint_2.Text) + pm;
			if ( ( (int)DRAROVEL_CSParameters.ParameterLatitudeOfPoint_2 & (int)val.ParametersSet ) != 0 )
				parameters.LatitudeOfPoint_2 = __Global.GisStrToLatitude(edPrjLatitudeOfPoint_2.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterXScale & (int)val.ParametersSet ) != 0 )
				parameters.XScale = __Global.DotStrToFloat(edPrjXScale.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterYScale & (int)val.ParametersSet ) != 0 )
				parameters.YScale = __Global.DotStrToFloat(edPrjYScale.Text);
			if ( ( (int)DRAROVEL_CSParameters.ParameterXYPlaneRotation & (int)val.ParametersSet ) != 0 )
				parameters.XYPlaneRotation = __Global.GisStrToAngle(edPrjXYPlaneRotation.Text);
		}
		#endregion

		#region Public

		/// <summary>
		/// Opens the dialog modally on _cs and returns how it was closed. The order matters: the
		/// help callback and button visibility are set, the system is stored, the tabs and controls
		/// are prepared from it, and from_cs is then rebuilt from those controls and its WKT
		/// rendered before ShowDialog.
		/// </summary>
		public DialogResult Execute( DRAROVEL_CSCoordinateSystem _cs, DRAROVEL_HelpEvent _onhelp )
		{
			onhelp = _onhelp ;
			btnHelp.Visible = onhelp != null ;
			from_cs = _cs ;
			PrepareControlAccordingToCS() ;
			// After this call CS holds the system Prepare returned for a geographic or projected
			// _cs, not _cs itself.
			ButtonOKClick() ;
			return ShowDialog() ;
		}

		/// <summary>
		/// Same as the two-argument form with no help callback, so the help button is hidden.
		/// </summary>
		public DialogResult Execute( DRAROVEL_CSCoordinateSystem _cs )
		{
			return Execute( _cs, null ) ;
		}

		/// <summary>
		/// Holds whatever the last rebuild, check or file open left in from_cs. This also applies
		/// after Cancel, because Execute has already rebuilt it before the dialog opens.
		/// </summary>
		public DRAROVEL_CSCoordinateSystem CS
		{
			get { return from_cs ; }
		}
		#endregion

		#region Static Internal

		/// <summary>
		/// Returns true when the text is not a valid longitude, which is the reverse of what the
		/// name suggests, and paints the box red. A valid box gets the default window colour back;
		/// any exception from the parser counts as invalid.
		/// </summary>
		private bool IsLogitude( System.Windows.Forms.TextBox box )
		{
			try 
			{
				__Global.GisStrToLongitude( box.Text ) ;
				box.BackColor = SystemColors.Window;
				return false;
			}
			catch (Exception)
			{
				box.BackColor = Color.Red ;
				return true;
			}
		}

		/// <summary>
		/// Same pattern for latitudes: true means invalid, and the box turns red.
		/// </summary>
		private bool IsLatitude( System.Windows.Forms.TextBox box )
		{
			try 
			{
				__Global.GisStrToLatitude( box.Text ) ;
				box.BackColor = SystemColors.Window;
				return false;
			}
			catch(Exception)
			{ 
				box.BackColor = Color.Red ;
				return true ;
			}
		}

		/// <summary>
		/// Same pattern for angles, used for azimuth and XY plane rotation.
		/// </summary>
		private bool IsAngle( System.Windows.Forms.TextBox box )
		{
			try
			{
				__Global.GisStrToAngle( box.Text ) ;
				box.BackColor = SystemColors.Window;
				return false;
			}
			catch(Exception)
			{
				box.BackColor = Color.Red ;
				return true ;
			}
		}

		/// <summary>
		/// Same pattern for dot-decimal numbers such as false easting, false northing, scale factor
		/// and the X and Y scales.
		/// </summary>
		private bool IsFloat( System.Windows.Forms.TextBox box )
		{
			try 
			{
				__Global.DotStrToFloat( box.Text )  ;
				box.BackColor = SystemColors.Window;
				return false;
			}
			catch(Exception)
			{
				box.BackColor = Color.Red;
				return true;
			}
		}

		/// <summary>
		/// Same pattern for integers, used only for the zone box.
		/// </summary>
		private bool IsInt( System.Windows.Forms.TextBox box )
		{
			try 
			{
				LorlaRel.RTL.__Global.StrToInt( box.Text )  ;
				box.BackColor = SystemColors.Window;
				return false;
			}
			catch(Exception)
			{
				box.BackColor = Color.Red;
				return true;
			}
		}
		#endregion
	}
}
