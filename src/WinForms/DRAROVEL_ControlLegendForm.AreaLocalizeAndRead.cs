using System;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlLegendForm : Form
	{
		/// <summary>
		/// Sets localized captions for the area, outline and size-by-value tabs and their controls,
		/// and refills the pattern and style lists.
		/// </summary>
		private void localizeArea( Object sender )
		{
			DDNJPPEKLDFJFJJPMLGIKFCELBHFMDKMNNOP.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_AREA ) ) ;
			DNNGBDCDEFNJNLJGHNJDLEPPOFFIGFKKNGFC.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_OUTLINE ) ) ;
			KGBOIOFELBJLNJJHCIOCIJOIHDJLFIHNOLOP.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_SMART ) ) ;
			
			FCMNJEFFINPBLGMAFMJOHHCKNHOMFIPJBIDG.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN ) ;
			System.Windows.Forms.ComboBox.ObjectCollection items = CGCIAEGCEEEJGAIKIHJOPLEHKJABEFMBKPKB.Items ;
			// Cleared first so repeated calls do not append the entries twice.
			items.Clear();
			items.Add("Solid") ;
			items.Add("Clear") ;
			items.Add("Dense 4") ;
			items.Add("Dense 7") ;
			items.Add("Dense 5") ;
			items.Add("Dense 6") ;
			items.Add("Dense 1") ;
			items.Add("Dense 2") ;
			
			CPMDCIBKEHBDFACJGIHBGGMEGGPENDAMEPPP.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP ) ;
			MJBLHPJHCFLBGAOMGEIPCMAPKLINHHKHAOGM.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR ) ;

			LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER ) ;

			DPOFKFDJADMHIIGAAFOKOCEOGHMIBAEJAGBK.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL ) ;
			BCGFOIKNEEJFDGHLMMCOAPDFOOGFJDGBGNNE.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLGAP ) ;
			IPIGCOJBHOBGANIHCHNMLIADBEJLFNKEDIPD.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE ) ;
			EEIFGOEHJJBBLPNKDFPLOGBJFMIAHGPNAHMH.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLSIZE ) ;
			
			MJOMKCIFAJGAAKKPKFGJAIDBEALFFBPMOLII.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE ) ;
			items = LNBPBBFMHCILGJLKJNOOBOCAMCJELICPKIBO.Items ;
			items.Clear();
			items.Add("Dash") ;
			items.Add("Dash-dot") ;
			items.Add("Dot") ;
			items.Add("Solid") ;
			items.Add("Use patterns") ;
			items.Add("Use symbols") ;

			JDLMCFBODILBFHCDHJIPMHJFGJEEDBJLPBPC.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH ) ;
			HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER ) ;
			HFCCIIMOPHOFHDLCDNOOPEIAHHCKGFCNNLKP.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR ) ;
			PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER ) ;
			ICFNLEJAFOJOPDCBJJCBGMKPLJPNEIOIJACH.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP ) ;
			FFABFAMDGJPCBLBKMANHNJOIPPNLMJIHAEJA.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN ) ;
			items = HKOJLOOIDHPCPGBLAGJAHGNPAJFBCACOPPDF.Items ;
			items.Clear();
			items.Add("Solid") ;
			items.Add("Clear") ;
			items.Add("Dense 4") ;
			items.Add("Dense 7") ;
			items.Add("Dense 5") ;
			items.Add("Dense 6") ;
			items.Add("Dense 1") ;
			items.Add("Dense 2") ;

			KEPCNPBCCKIHJEEPPHELNPGOAMKKNAFJNJMC.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL ) ;
			NCHJEHPCFMMJBKNHHBHMKDDKINKCDMFBIACP.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLGAP ) ;
			JGBOPFKHCBLJOHGBKNNOHBAIKFKEKOEFFALL.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE ) ;

			AHFFKANAABFBJMJLGBFEPIOMEFOILAFNLCOK.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE ) ;
			EBGIKNBLKDOPIPNCBFAICPFFJLKJLKNFBIMF.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD ) ;
			
			OGPHDEBNLJCBCDNDGBLGMAICEMDIEAGHICGB.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND ) ;

			// The tab host is cleared and refilled so that only these three tabs show, in this
			// order.
			EKHCALMDEFGBDCONJIFBCMBILPOBBLANMGJM.Controls.Clear();
			EKHCALMDEFGBDCONJIFBCMBILPOBBLANMGJM.Controls.Add( DDNJPPEKLDFJFJJPMLGIKFCELBHFMDKMNNOP );
			EKHCALMDEFGBDCONJIFBCMBILPOBBLANMGJM.Controls.Add( DNNGBDCDEFNJNLJGHNJDLEPPOFFIGFKKNGFC );
			EKHCALMDEFGBDCONJIFBCMBILPOBBLANMGJM.Controls.Add( KGBOIOFELBJLNJJHCIOCIJOIHDJLFIHNOLOP );
		}

		/// <summary>
		/// Loads the layer's area parameters into the controls; does nothing while the layer is
		/// null.
		/// </summary>
		private void readArea( Object sender )
		{
			if ( fSectionVector == null )
				return ;
			
			// Command handlers are unregistered while values are assigned so the control changes
			// are not fed back as edits; the finally block always re-registers them, even if a
			// restore throws.
			LockPause() ;
			
			try
			{
				DRAROVEL_ParamsArea params1 = fSectionVector.Area ;
				// Each combo index is the enum value cast to int, so the item lists added in
				// localizeArea must stay in enum order; reordering them shows the wrong pattern or
				// style.
				CGCIAEGCEEEJGAIKIHJOPLEHKJABEFMBKPKB.SelectedIndex = (int)params1.Pattern ;
				SetButtonBitmap( ADMJMFGFDKOCAKLFGHLKAPFDOMJACPPACODM, params1.RestoreBitmap() ) ;
				// A color equal to ConvertColor( 16750899 ) is read as "use renderer": the box is
				// checked and the color picker keeps its previous value.
				LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Checked = params1.Color == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ;
				if ( !LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Checked )
					SetButtonColor( OCGAJELMNKJMMLPADOGJBHPAEGOMMPOPOMNM, params1.Color ) ;
				SetButtonSymbol( GLHKIIGPANCDNHONMOJKLBBFABFMEMJDGHNJ, params1.Symbol ) ;
				KMJCJIEAMHLPCGPAIPJDFNOIFFLGDKCCMPKO.Value = params1.SymbolGap ;
				// Rotations are stored in radians and shown in degrees.
				HHONMNKOJACKGAEOOHLINBIKFFJNJDPIEBFO.Value = LorlaRel.RTL.__Global.RadToDeg( params1.SymbolRotate ) ;
				// The symbol size is rounded for the control, so a stored 2.6 shows as 3.
				KABOEPBHIBBIEFOBCLKFLPCBAENCLJHHDNLF.Value = LorlaRel.RTL.__Global.Round( params1.SymbolSize ) ;
				LNBPBBFMHCILGJLKJNOOBOCAMCJELICPKIBO.SelectedIndex = (int)params1.OutlineStyle ;
				// An outline width of -268435455 is read as "use renderer" in the same way, so the
				// width control is left untouched then.
				HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked = params1.OutlineWidth == -268435455 ;
				if ( !HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked )
					DGNHBELECCAHKDOBAHHLOGLAFMKALEMBIIFP.Value = params1.OutlineWidth;
				PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Checked = params1.OutlineColor == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ;
				if ( !PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Checked )
					SetButtonColor( CCPIEBPMFEAELMKFIDHPAMPMOIDGLCGPEDOL, params1.OutlineColor ) ;
				SetButtonBitmap( EDIMKDCGCMNMGOGJLILNHMNKKDJFPEPJCJOE, params1.RestoreOutlineBitmap() ) ;
				HKOJLOOIDHPCPGBLAGJAHGNPAJFBCACOPPDF.SelectedIndex = (int)params1.OutlinePattern ;
				SetButtonSymbol( FCBLKPPGMHBMHJGINKKFJKMEAFGHDBIPGAAB, params1.OutlineSymbol ) ;
				BPKFECFAACMEDKDCLCFJHJOALGCLIJKHKAFA.Value = params1.OutlineSymbolGap ;
				ELKIKDMBFNFJKIBBKOCKJJBLIINIMNHBHLDD.Value = LorlaRel.RTL.__Global.RadToDeg( params1.OutlineSymbolRotate ) ;
				BJMEMDKEIHGJAPDKMDCCJADDKGJMLJKFBAJA.Value = params1.SmartSize ;
				NJCINFDDFGEMAFBBGDLONKJMBIOMEEODBHIK.Text = params1.SmartSizeField ;
				OGPHDEBNLJCBCDNDGBLGMAICEMDIEAGHICGB.Checked = params1.ShowLegend ;
			}
			finally
			{
				UnlockPause() ;
				// Runs after handlers are back so controls bound to the renderer check boxes get
				// their enabled state updated once all values are in.
				doAreaChange( sender, new EventArgs() ) ;
			}
		}
	}
}
