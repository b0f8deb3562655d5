/*
 * Builds and localizes the coordinate-system setup dialog. The constructor runs the designer code
 * and then localize. It then wraps six combo boxes in list helpers: three on the geographic tab,
 * three on the projected tab, with the unit lists filtered by kind. Every parameter box is
 * validated and reported as a change. Switching to the tab held in tabPrjCS rebuilds the result
 * through ButtonOKClick while OK is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlCSSystemSetup
	{
		/// <summary>
		/// Builds the dialog: the localized captions, the searchable lists of the geographic tab
		/// (datum, prime meridian, angular unit) and of the projected tab (base geographic
		/// system, linear unit, projection), and the handlers. A change in a list makes the name
		/// of the edited system undefined; a new projection shows its parameters.
		/// </summary>
		public DRAROVEL_ControlCSSystemSetup()
		{
			// localize writes into the controls created here, so the two calls must keep this
			// order.
			InitializeComponent();
			localize();

			// All three geographic helpers report to the same handler, so a change in the datum,
			// prime meridian or unit list is handled in one place.
			geoDatumList = new DRAROVEL_CSAbstractListHelper(
				LorlaRel.NDK.__Global.CSDatumList(), cbGeoEPSGDatum, cbGeoNameTextChanged );
			geoPrimeMeridianList = new DRAROVEL_CSAbstractListHelper(
				LorlaRel.NDK.__Global.CSPrimeMeridianList(), cbGeoEPSGPrimeMeridian, cbGeoNameTextChanged );
			geoUnitList = new DRAROVEL_CSAbstractListHelper(
				LorlaRel.NDK.__Global.CSUnitsList(), cbGeoEPSGUnit, cbGeoNameTextChanged );
			// A geographic system is measured in angular units only.
			geoUnitList.ShowUnitsLinear = false;
			geoUnitList.ShowUnitsAreal = false;
			geoUnitList.ShowUnitsAuto = false;

			// The base geographic system and the linear unit of the projected tab both report to
			// cbPrjNameTextChanged.
			prjGeogCSList = new DRAROVEL_CSAbstractListHelper(
				LorlaRel.NDK.__Global.CSGeographicCoordinateSystemList(), cbPrjEPSG, cbPrjNameTextChanged );
			prjUnitList = new DRAROVEL_CSAbstractListHelper(
				LorlaRel.NDK.__Global.CSUnitsList(), cbPrjEPSGUnit, cbPrjNameTextChanged );
			// A projected system is measured in linear units only.
			prjUnitList.ShowUnitsAngular = false;
			prjUnitList.ShowUnitsAreal = false;
			prjUnitList.ShowUnitsAuto = false;
			// Unlike the other two projected-tab lists, the projection helper calls
			// edGeoTypeChange, not cbPrjNameTextChanged.
			prjProjectionList = new DRAROVEL_CSAbstractListHelper(
				LorlaRel.NDK.__Global.CSProjList(), cbPrjEPSGProjection, edGeoTypeChange );

			this.KeyDown += new KeyEventHandler( form_onkeydown );
			btnOK.Click += new EventHandler( ButtonSaveOnClick );
			btnCancel.Click += new EventHandler( ButtonCancelOnClick );
			btnHelp.Click += new EventHandler( ButtonHelpOnClick );
			btCheck.Click += new EventHandler( btCheckOnClick );
			btSave.Click += new EventHandler( btSaveOnClick );
			// Toggling the pretty-WKT box reuses ButtonOptimizeClick rather than a handler of its
			// own.
			chPrettyWKT.CheckedChanged += new EventHandler( ButtonOptimizeClick );
			// The details button is wired to btnGeoDatumOnClick.
			btnDetails.Click += new EventHandler( btnGeoDatumOnClick );
			// The WKT tab shows the system built from the current choices.
			tcTabs.SelectedIndexChanged += new EventHandler( tabsSelectedIndexChanged );

			// A parameter typed by hand is checked at once, and the system it makes has no name.
			TextBox[] parameters = new TextBox[] {
				edPrjCenteralMeridian, edPrjLatitudeOfOrigin, edPrjFalseEasting, edPrjFalseNorthing,
				edPrjStandardParallel1, edPrjStandardParallel2, edPrjPseudoSdandardParallel1, edPrjZone,
				edPrjScaleFactor, edPrjAzimuth, edPrjLongitudeOfCenter, edPrjLatitudeOfCenter,
				edPrjLongitudeOfPoint_1, edPrjLatitudeOfPoint_1, edPrjLongitudeOfPoint_2,
				edPrjLatitudeOfPoint_2, edPrjXScale, edPrjYScale, edPrjXYPlaneRotation };
			// A multicast event calls its handlers in the order they were added. Each keystroke is
			// therefore validated by edGeoTypeValidate before cbPrjNameTextChanged runs.
			foreach ( TextBox box in parameters )
			{
				box.TextChanged += new EventHandler( edGeoTypeValidate );
				box.TextChanged += new EventHandler( cbPrjNameTextChanged );
			}
		}

		/// <summary>
		/// Runs ButtonOKClick only when the tab held in tabPrjCS is entered and OK is enabled. Any
		/// other tab, or a disabled OK, triggers no rebuild.
		/// </summary>
		private void tabsSelectedIndexChanged( object sender, EventArgs e )
		{
			if ( ( tcTabs.SelectedTab == tabPrjCS ) && btnOK.Enabled )
				ButtonOKClick();
		}

		/// <summary>
		/// Captions from the localized resources (the designer texts are only keys).
		/// </summary>
		private void localize()
		{
			// Same charset copy as the other dialogs: the font is kept except for the localized
			// GDI charset.
			Font = new Font( Font.Name, Font.Size, Font.Style, Font.Unit,
							 LorlaRel.NDK.__Global.GisLocalizedCharset(), Font.GdiVerticalFont );
			Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_DLG );
			// Captions follow the resource key, not the control name. tabCS gets the geographic
			// caption, tabGeogCS the projected one, and tabPrjCS the WKT one.
			// tabsSelectedIndexChanged compares against tabPrjCS, which is the WKT tab.
			tabCS.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_GEOGCS );
			tabGeogCS.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_PROJCS );
			tabPrjCS.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_PROJCS_WKT );

			lbGeoEPSGDatum.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_DATUM );
			lbGeoEPSGPrimeMeridian.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_PRIME_MERIDIAN );
			lbGeoEPSGUnit.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_UNIT );
			// The label of the base system list on the projected tab reuses the geographic-system
			// key.
			lbPrjEPSG.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_GEOGCS );
			lbPrjUnit.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_UNIT );
			lbPrjEPSGProjection.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_PROJECTION );

			// One label for each text box in the parameters array of the constructor, in the same
			// order.
			lbPrjCenteralMeridian.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_CENTRAL_MERIDIAN );
			lbPrjLatitudeOfOrigin.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_LATITUDE_OF_ORIGIN );
			lbPrjFalseEasting.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_FALSE_EASTING );
			lbPrjFalseNorthing.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_FALSE_NORTHING );
			lbPrjStandardParallel1.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_STANDARD_PARELLEL_1 );
			lbPrjStandardParallel2.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_STANDARD_PARALLEL_2 );
			lbPrjPseudoStandardParallel1.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_PSEUDO_STANDARD_PARALLEL_1 );
			lbPrjZone.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_ZONE );
			lbPrjScaleFactor.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_SCALE_FACTOR );
			lbPrjAzimuth.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_AZIMUTH );
			lbPrjLongitudeOfCenter.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_LONGITUDE_OF_CENTER );
			lbPrjLatitudeOfCenter.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_LATITUDE_OF_CENTER );
			lbPrjLongitudeOfPoint_1.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_LONGITUDE_OF_POINT_1 );
			lbPrjLatitudeOfPoint_1.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_LATITUDE_OF_POINT_1 );
			lbPrjLongitudeOfPoint_2.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_LONGITUDE_OF_POINT_2 );
			lbPrjLatitudeOfPoint_2.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_LATITUDE_OF_POINT_2 );
			lbPrjXScale.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_X_SCALE );
			lbPrjYScale.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_Y_SCALE );
			lbPrjXYPlaneRotation.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_XY_PLANE_ROTATION );

			chPrettyWKT.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_PRETTY_WKT );
			// btSave shows the export caption.
			btSave.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CSSETUP_EXPORT );
			// OK, Cancel and Help use the shared button keys, as the other dialogs do.
			btnOK.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BTN_OK );
			btnCancel.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BTN_CANCEL );
			btnHelp.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BTN_HELP );
		}
	}
}
