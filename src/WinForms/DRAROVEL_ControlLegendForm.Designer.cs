using System;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.NDK;
namespace LorlaRel.NDK.WinForms
{
    internal partial class DRAROVEL_ControlLegendForm 
		:System.Windows.Forms.Form
	{
		private void initLabels( object _sender )
		{
			CEMGMLBLGIGOAKHAAEELNJACMOPLGEHBGPNB.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_MARKER ) );
			DNPMIIKLBCOKFHIDACJDFAHEJFFBMJLOEEJH.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_OUTLINE ) );
			GBADAJDDKFDILFJICALGBMFKCIIGPFEPOIEO.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_SMART ) );
			ILELEADDEAAFGFIJNBENHCINGCFBBLJOBOBH.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE ) ;
	
			System.Windows.Forms.ComboBox.ObjectCollection markerStyles = IHMFAEEGJEMPCICNNBNMPDMICBDJANBIKJIA.Items ;
			markerStyles.Clear() ;
			markerStyles.Add( "Square" );
			markerStyles.Add( "Diamond" );
			markerStyles.Add( "Cross" ) ;
			markerStyles.Add( "Star" ) ;
			markerStyles.Add( "Bitmap" );
			markerStyles.Add( "Symbol" );
			markerStyles.Add( "Circle" );
			markerStyles.Add( "User defined" );

			LBFOHOFMDNFHHADDGNKOCKOGGDJBJFFJJNHK.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE );
			KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );
			DNBKIGJJOMBILBOFMAHLJJCKKBOFIOGECODA.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR );
			BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );
			OBILFCHLDDKDGGPPAKBMDJEPKABHBHCNPPJA.Text =	LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP );
			HABDLBFDJNOBGPCGLMDHNGKPINCIFLPENHIK.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN );

			System.Windows.Forms.ComboBox.ObjectCollection markerPatterns = LFHMCCCAJJMIKIPDKMFOLOOCAFHGELAOAKGG.Items;
			markerPatterns.Clear() ;
			markerPatterns.Add( "Solid" );
			markerPatterns.Add( "Clear Pattern" );
			markerPatterns.Add( "Horizontal Line" ); 	
			markerPatterns.Add( "Vertical Line" );
			markerPatterns.Add( "Down Diagonal" );
			markerPatterns.Add( "Up Diagonal" );
			markerPatterns.Add( "Cross" );
			markerPatterns.Add( "Diagonal Cross" );

			DANPJGNPPOPBPPGBGNBAIALCCNLCMLOELGHF.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL );
			NOJIOJJEDLLAKFGEGJHOLLKJICNCFGAANGCF.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE );

			JLMPNIEFKNIENIILHBOCBEIDAAFKJAMCAFFO.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE ) ;
			
			System.Windows.Forms.ComboBox.ObjectCollection outlineStyles = CFOJLFIFJIKCPMIOAIBHGCOKBOIBHKEHPOPL.Items;
			outlineStyles.Clear() ; 	
			outlineStyles.Add( "Solid" ); 	 
			outlineStyles.Add( "Dash" );
			outlineStyles.Add( "Dot" ); 	
			outlineStyles.Add( "Dash Dot" );
			outlineStyles.Add( "Dash Dot Dot" ); 	
			outlineStyles.Add( "Blank" );

			BPFFAHPKBHPJMGIDPILMFDFGLIEILGEHBPCE.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH );
			GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );
			BFDCLMLNBDCOLHEJAOAEOKFGCFNCDGLGDFHJ.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR );
			KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER );
			DIKDDAHHPJIGOCJIPDMAPDENHIFCNOKNPBIE.Text =	LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP );
			ODOPPANOJEJGBIJOOAMNCAIBJJOCEIHDKOKE.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN );

			System.Windows.Forms.ComboBox.ObjectCollection outlinePatterns = GFCOLFABDLMLLBAPCGIMCFMFDMCCJLICDOOB.Items;
			outlinePatterns.Clear() ; 	
			outlinePatterns.Add( "Solid" ); 	 
			outlinePatterns.Add( "Clear Pattern" );
			outlinePatterns.Add( "Horizontal Line" );
			outlinePatterns.Add( "Vertical Line" ); 	
			outlinePatterns.Add( "Down Diagonal" );
			outlinePatterns.Add( "Up Diagonal" ); 	
			outlinePatterns.Add( "Cross" ); 	
			outlinePatterns.Add( "Diagonal Cross" );

			OAIMOLGHFGLAKNIKMHAJLFAMAGKMLBJEJHFO.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE );
			IPDJJHABCCNMDAGCCJAOGFJEGKJMAECABGGD.Text =  LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD );
			HFLHDPIACKLEPDJPLDCKMCPEMJFPEPJDJOEP.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND );

			JHHIGLKBKNLEDMBHNNKPCFMGCPBIGFPINNNJ.Controls.Clear() ;
			JHHIGLKBKNLEDMBHNNKPCFMGCPBIGFPINNNJ.Controls.Add( CEMGMLBLGIGOAKHAAEELNJACMOPLGEHBGPNB ) ;
			JHHIGLKBKNLEDMBHNNKPCFMGCPBIGFPINNNJ.Controls.Add( DNPMIIKLBCOKFHIDACJDFAHEJFFBMJLOEEJH ) ;
			JHHIGLKBKNLEDMBHNNKPCFMGCPBIGFPINNNJ.Controls.Add( GBADAJDDKFDILFJICALGBMFKCIIGPFEPOIEO ) ;
		}
		private void readParams( object _sender )
		{
			DRAROVEL_ControlLegendForm frm = this ;
			if( this.fSectionVector == null ) return ;
	
			frm.LockPause();
			try
			{
				DRAROVEL_ParamsMarker prm = fSectionVector.Marker ;
				
				this.IHMFAEEGJEMPCICNNBNMPDMICBDJANBIKJIA.SelectedIndex = (int)prm.Style ;
	
				this.KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked = ( prm.Size == -268435455 ) ;
				if( ! KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked ) this.JJKJIJMEENBNJHLMBELFOGAKJLCENCPDMLKO.Value = prm.Size ;
				
				this.BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Checked = (prm.Color == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ) ;
				if( ! BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Checked ) frm.SetButtonColor( OPONDHLDOKEOHOMFMNFLFICCPMOPGJDMKOAP, prm.Color ) ;

				frm.SetButtonBitmap( this.ANNNAGFBEAAMFEAEFKFPGCAPECPGKDEONMBE, prm.RestoreBitmap() ) ;
				
				this.LFHMCCCAJJMIKIPDKMFOLOOCAFHGELAOAKGG.SelectedIndex = (int)prm.Pattern ;

				frm.SetButtonSymbol( this.BNJLGIFJGIKHOGLLNAPMIGADIDMNGABDJFPB, prm.Symbol );
				
				this.MKJBCIMPPAMJJOIBNPDGIEDPLMBLOMLILPLA.Value = LorlaRel.RTL.__Global.RadToDeg( prm.SymbolRotate ) ;

	
				this.CFOJLFIFJIKCPMIOAIBHGCOKBOIBHKEHPOPL.SelectedIndex = (int)prm.OutlineStyle ;
				this.GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Checked = ( prm.OutlineWidth == -268435455 ) ;
				if( ! GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Checked ) this.NPJLKAGFLKEDGDAEIDAHGIMJPJOENFFGHGLB.Value = prm.OutlineWidth ;
				
				this.KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Checked = (prm.OutlineColor == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ) ;
				if( ! KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Checked ) frm.SetButtonColor( PHBLBAKEBJKAKJLCANEJADFIMGBNHMKPMAAM, prm.OutlineColor ) ;

				frm.SetButtonBitmap( this.KOJLGBBGJBEBLOFGMLODADAPLABAJDEEOHMM, prm.RestoreOutlineBitmap() ) ;
				
				this.GFCOLFABDLMLLBAPCGIMCFMFDMCCJLICDOOB.SelectedIndex = (int)prm.OutlinePattern ;

				
				this.EEHGCMAPNEMCMMFNDKIINONAMJAOCCNCLFKH.Value = prm.SmartSize ;
				this.ILMMOLPPIGHOBBKKPOCEOHIDFMILPPJFFFPF.Text = prm.SmartSizeField ;

				this.HFLHDPIACKLEPDJPLDCKMCPEMJFPEPJDJOEP.Checked = prm.ShowLegend ;
	
			}
			finally
			{
				frm.UnlockPause();
				frm.doMarkerChange( this, new System.EventArgs( ) );
			}
		}
	}
}
