using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms {
    internal partial class DRAROVEL_ControlLegendForm : Form {
        /// <summary>
        /// Event handler that copies every marker control into the marker settings, then sets which
        /// controls are enabled for the current symbol or bitmap, then redraws the preview buttons.
        /// Several controls carry their value in Tag rather than in a visible property.
        /// </summary>
        private void doMarkerChange( object _sender , EventArgs _e ) {
#region doMarkerChange

                // Settings are written only when this guard returns false. The enabling and
                // preview steps below run either way, so they always work from the marker as it
                // stands, whether or not this call changed it.
                if( !IsPaused() ) {

                    DRAROVEL_ParamsMarker mp ;
                    mp = fSectionVector.Marker ;
                    mp.Style = (DRAROVEL_MarkerStyle)IHMFAEEGJEMPCICNNBNMPDMICBDJANBIKJIA.SelectedIndex ;
                    if ( KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked ) {
                        // When this box is checked, a fixed negative value is stored instead of
                        // the spin value. The size control below is disabled under the same check,
                        // and its field editor gets SizeEx.
                        mp.Size = -268435455 ;
                    } else {
                        // The spin value is rounded to the nearest integer, so 7.6 is stored as 8.
                        mp.Size = (int)LorlaRel.RTL.__Global.Round( JJKJIJMEENBNJHLMBELFOGAKJLCENCPDMLKO.Value ) ;
                    }
                    if ( BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Checked ) {
                        // A fixed colour constant goes through ConvertColor instead of the colour
                        // picked in the swatch. The colour controls below are disabled while this
                        // box is checked.
                        mp.Color = __Global.ConvertColor( 16750899 ) ;
                    } else {
                        // The swatch keeps its chosen Color in Tag. The cast throws if Tag holds
                        // anything else, including null.
                        mp.Color = (Color)OPONDHLDOKEOHOMFMNFLFICCPMOPGJDMKOAP.Tag ;
                    }
                
                    // The Tag here holds a file path. An empty path clears the fill bitmap, and a
                    // non-empty path loads it.
                    if ( !__Global.IsStringEmpty( ANNNAGFBEAAMFEAEFKFPGCAPECPGKDEONMBE.Tag as string ) ) {
                        DRAROVEL_Bitmap bitmap = null ;
                        try {
                            bitmap = new DRAROVEL_Bitmap( bitmap ) ;
                            // A file that cannot be loaded throws out of this handler. The finally
                            // block still frees the bitmap, and none of the settings after this
                            // line are written.
                            bitmap.LoadFromFile( ANNNAGFBEAAMFEAEFKFPGCAPECPGKDEONMBE.Tag as string ) ;
                            // AssignBitmap is called before the finally block frees bitmap. The marker
                            // must therefore not depend on bitmap staying alive after this call.
                            mp.AssignBitmap( bitmap ) ;
                        } finally {
                            // FreeObject takes the reference by ref, so the local is routed
                            // through an object and cast back afterward.
                            object obj = bitmap; __Global.FreeObject( ref obj ); bitmap = (DRAROVEL_Bitmap)obj;
                        }
                    }
                    else
                        mp.Bitmap = null ;
                    mp.Pattern = (DRAROVEL_BrushStyle)LFHMCCCAJJMIKIPDKMFOLOOCAFHGELAOAKGG.SelectedIndex ;
                    // A null or empty Tag is passed straight to Prepare. Whatever it returns,
                    // including null, becomes the symbol and drives the type checks below.
                    mp.Symbol = __Global.SymbolList().Prepare(BNJLGIFJGIKHOGLLNAPMIGADIDMNGABDJFPB.Tag as string) ;
                    // The spin value is in degrees and is stored in radians, so 90 becomes about
                    // 1.5708.
                    mp.SymbolRotate = LorlaRel.RTL.__Global.DegToRad( MKJBCIMPPAMJJOIBNPDGIEDPLMBLOMLILPLA.Value ) ;            
                    mp.OutlineStyle = (DRAROVEL_PenStyle)CFOJLFIFJIKCPMIOAIBHGCOKBOIBHKEHPOPL.SelectedIndex ;            
                    if ( GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Checked ) {
                        // Same fixed negative value as the size check, this time for outline
                        // width.
                        mp.OutlineWidth = -268435455 ;
                    } else {
                        mp.OutlineWidth = (int)LorlaRel.RTL.__Global.Round( NPJLKAGFLKEDGDAEIDAHGIMJPJOENFFGHGLB.Value ) ;
                    }
                    if ( KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Checked ) {
                        mp.OutlineColor = __Global.ConvertColor( 16750899 ) ;
                    } else {
                        mp.OutlineColor = (Color)PHBLBAKEBJKAKJLCANEJADFIMGBNHMKPMAAM.Tag ;
                    }
                    // Follows the same load, assign and free sequence as the fill bitmap, but for
                    // the outline bitmap.
                    if ( !__Global.IsStringEmpty( KOJLGBBGJBEBLOFGMLODADAPLABAJDEEOHMM.Tag as string ) ) {
                        DRAROVEL_Bitmap bitmap = null ;
                        try {
                            bitmap = new DRAROVEL_Bitmap( bitmap ) ;
                            bitmap.LoadFromFile( KOJLGBBGJBEBLOFGMLODADAPLABAJDEEOHMM.Tag as string ) ;
                            mp.AssignOutlineBitmap( bitmap ) ;
                        } finally {
                            object obj = bitmap; __Global.FreeObject( ref obj ); bitmap = (DRAROVEL_Bitmap)obj;
                        }
                    }
                    else
                        mp.OutlineBitmap = null ;
                    mp.OutlinePattern = (DRAROVEL_BrushStyle)GFCOLFABDLMLLBAPCGIMCFMFDMCCJLICDOOB.SelectedIndex ;


                    // Rounded like Size. The spin is disabled later whenever the smart size field
                    // text is not empty.
                    mp.SmartSize = (int)LorlaRel.RTL.__Global.Round( EEHGCMAPNEMCMMFNDKIINONAMJAOCCNCLFKH.Value ) ;
                    mp.SmartSizeField = ILMMOLPPIGHOBBKKPOCEOHIDFMILPPJFFFPF.Text ;
                    mp.ShowLegend = HFLHDPIACKLEPDJPLDCKMCPEMJFPEPJDJOEP.Checked ;
                }

                // The field editors may be null, so each one is checked before use. Each editor is
                // shown the current expression for its property, then disabled when the matching
                // fixed value box is checked.
                if( HLBFIJBIDMACBHCEMAGDIAGLPOJKHEHIJBLK != null ) {
                    HLBFIJBIDMACBHCEMAGDIAGLPOJKHEHIJBLK.CheckField( fSectionVector.Marker.SizeEx ) ;
                    HLBFIJBIDMACBHCEMAGDIAGLPOJKHEHIJBLK.Enabled = !KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked;
                }

                if ( DNPHCMNBKONKJJIPEMEMPGCJEAOLMHGDPGOH != null ) {
                    DNPHCMNBKONKJJIPEMEMPGCJEAOLMHGDPGOH.CheckField( fSectionVector.Marker.ColorEx, false, true ) ;
                    DNPHCMNBKONKJJIPEMEMPGCJEAOLMHGDPGOH.Enabled = !BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Checked;
                }

                if ( EIFKGMBIIILHCOKAPHONEICGKOIOJODPHIBN != null ) {
                    EIFKGMBIIILHCOKAPHONEICGKOIOJODPHIBN.CheckField( fSectionVector.Marker.SymbolRotateEx, false ) ;
                }

                if ( ILOJOLCNHNAOGDJMOLKMLLEPBIILHAIBLBBM != null ) {
                    ILOJOLCNHNAOGDJMOLKMLLEPBIILHAIBLBBM.CheckField( fSectionVector.Marker.OutlineWidthEx ) ;
                    ILOJOLCNHNAOGDJMOLKMLLEPBIILHAIBLBBM.Enabled = !GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Checked;
                }

                if ( PKKACFOMOLFGIJCPKEPCHMOCMFFMGPABJLEB != null ) {
                    PKKACFOMOLFGIJCPKEPCHMOCMFFMGPABJLEB.CheckField( fSectionVector.Marker.OutlineColorEx, false, true ) ;
                    PKKACFOMOLFGIJCPKEPCHMOCMFFMGPABJLEB.Enabled = !KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Checked;
                }

                // Marker.Symbol is read back after the write above, so these flags describe the
                // value that was just stored.
                Boolean isFont = (fSectionVector.Marker.Symbol != null) && (fSectionVector.Marker.Symbol is DRAROVEL_SymbolFont);
                Boolean isCgm  = (fSectionVector.Marker.Symbol != null) && (fSectionVector.Marker.Symbol is DRAROVEL_SymbolCGM );
                Boolean isSvg  = (fSectionVector.Marker.Symbol != null) && (fSectionVector.Marker.Symbol is DRAROVEL_SymbolSVG );
                Boolean isPict = (fSectionVector.Marker.Symbol != null) && (fSectionVector.Marker.Symbol is DRAROVEL_SymbolPicture );
                // isLine tests the Marker symbol. A line symbol on the marker puts the dialog into
                // the font, CGM and SVG layout.
                Boolean isLine = (fSectionVector.Marker.Symbol != null) && ((fSectionVector.Marker.Symbol is DRAROVEL_SymbolLine ) || (fSectionVector.Marker.Symbol is DRAROVEL_SymbolLineEx));
                Boolean bmp    = (fSectionVector.Marker.Bitmap != null );
                Boolean bmpo   = (fSectionVector.Marker.OutlineBitmap != null );
                // Order of the branches matters. A symbol wins over a bitmap, and a picture symbol
                // comes before the bitmap test. Each branch sets the whole group of controls, so
                // no state is left over from an earlier call.
                if ( isFont || isCgm || isSvg || isLine ) {
                    ILELEADDEAAFGFIJNBENHCINGCFBBLJOBOBH.Enabled = false ;
                    IHMFAEEGJEMPCICNNBNMPDMICBDJANBIKJIA.Enabled = false ;
                    LBFOHOFMDNFHHADDGNKOCKOGGDJBJFFJJNHK.Enabled = !KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked;
                    JJKJIJMEENBNJHLMBELFOGAKJLCENCPDMLKO.Enabled = !KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked;
                    // The size spin is hidden whenever SizeEx is bound to a field, so the field
                    // editor takes its place.
                    JJKJIJMEENBNJHLMBELFOGAKJLCENCPDMLKO.Visible = __Global.IsStringEmpty(fSectionVector.Marker.SizeEx.Field);
                    KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Enabled = true ;
                    DNBKIGJJOMBILBOFMAHLJJCKKBOFIOGECODA.Enabled = !BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Checked;
                    OPONDHLDOKEOHOMFMNFLFICCPMOPGJDMKOAP.Enabled = !BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Checked;
                    BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Enabled = true ;
                    OBILFCHLDDKDGGPPAKBMDJEPKABHBHCNPPJA.Enabled = false ;
                    ANNNAGFBEAAMFEAEFKFPGCAPECPGKDEONMBE.Enabled = false ;
                    HABDLBFDJNOBGPCGLMDHNGKPINCIFLPENHIK.Enabled = false ;
                    LFHMCCCAJJMIKIPDKMFOLOOCAFHGELAOAKGG.Enabled = false ;
                    DANPJGNPPOPBPPGBGNBAIALCCNLCMLOELGHF.Enabled = true ;
                    BNJLGIFJGIKHOGLLNAPMIGADIDMNGABDJFPB.Enabled = true ;
                    NOJIOJJEDLLAKFGEGJHOLLKJICNCFGAANGCF.Enabled = true ;
                    MKJBCIMPPAMJJOIBNPDGIEDPLMBLOMLILPLA.Enabled = true ;
                    EIFKGMBIIILHCOKAPHONEICGKOIOJODPHIBN.Enabled = true ;
                    JLMPNIEFKNIENIILHBOCBEIDAAFKJAMCAFFO.Enabled = false ;
                    CFOJLFIFJIKCPMIOAIBHGCOKBOIBHKEHPOPL.Enabled = false ;
                    BPFFAHPKBHPJMGIDPILMFDFGLIEILGEHBPCE.Enabled = false ;
                    NPJLKAGFLKEDGDAEIDAHGIMJPJOENFFGHGLB.Enabled = false ;
                    GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Enabled = false ;
                    BFDCLMLNBDCOLHEJAOAEOKFGCFNCDGLGDFHJ.Enabled = !KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Checked;
                    PHBLBAKEBJKAKJLCANEJADFIMGBNHMKPMAAM.Enabled = !KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Checked;
                    KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Enabled = true ;
                    DIKDDAHHPJIGOCJIPDMAPDENHIFCNOKNPBIE.Enabled = false ;
                    KOJLGBBGJBEBLOFGMLODADAPLABAJDEEOHMM.Enabled = false ;
                    ODOPPANOJEJGBIJOOAMNCAIBJJOCEIHDKOKE.Enabled = false ;
                    GFCOLFABDLMLLBAPCGIMCFMFDMCCJLICDOOB.Enabled = false ;
                }
                else if ( isPict ) {
                    ILELEADDEAAFGFIJNBENHCINGCFBBLJOBOBH.Enabled = false ;
                    IHMFAEEGJEMPCICNNBNMPDMICBDJANBIKJIA.Enabled = false ;
                    LBFOHOFMDNFHHADDGNKOCKOGGDJBJFFJJNHK.Enabled = !KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked;
                    JJKJIJMEENBNJHLMBELFOGAKJLCENCPDMLKO.Enabled = !KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked;
                    JJKJIJMEENBNJHLMBELFOGAKJLCENCPDMLKO.Visible = __Global.IsStringEmpty(fSectionVector.Marker.SizeEx.Field);
                    KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Enabled = true ;
                    DNBKIGJJOMBILBOFMAHLJJCKKBOFIOGECODA.Enabled = false;
                    OPONDHLDOKEOHOMFMNFLFICCPMOPGJDMKOAP.Enabled = false;
                    BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Enabled = false ;
                    OBILFCHLDDKDGGPPAKBMDJEPKABHBHCNPPJA.Enabled = false;
                    ANNNAGFBEAAMFEAEFKFPGCAPECPGKDEONMBE.Enabled = false;
                    HABDLBFDJNOBGPCGLMDHNGKPINCIFLPENHIK.Enabled = false;
                    LFHMCCCAJJMIKIPDKMFOLOOCAFHGELAOAKGG.Enabled = false;
                    DANPJGNPPOPBPPGBGNBAIALCCNLCMLOELGHF.Enabled = true ;
                    BNJLGIFJGIKHOGLLNAPMIGADIDMNGABDJFPB.Enabled = true ;
                    NOJIOJJEDLLAKFGEGJHOLLKJICNCFGAANGCF.Enabled = true ;
                    MKJBCIMPPAMJJOIBNPDGIEDPLMBLOMLILPLA.Enabled = true ;
                    EIFKGMBIIILHCOKAPHONEICGKOIOJODPHIBN.Enabled = true ;
                    JLMPNIEFKNIENIILHBOCBEIDAAFKJAMCAFFO.Enabled = false ;
                    CFOJLFIFJIKCPMIOAIBHGCOKBOIBHKEHPOPL.Enabled = false ;
                    BPFFAHPKBHPJMGIDPILMFDFGLIEILGEHBPCE.Enabled = false ;
                    NPJLKAGFLKEDGDAEIDAHGIMJPJOENFFGHGLB.Enabled = false ;
                    GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Enabled = false ;
                    BFDCLMLNBDCOLHEJAOAEOKFGCFNCDGLGDFHJ.Enabled = false ;
                    PHBLBAKEBJKAKJLCANEJADFIMGBNHMKPMAAM.Enabled = false ;
                    KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Enabled = false ;
                    DIKDDAHHPJIGOCJIPDMAPDENHIFCNOKNPBIE.Enabled = false ;
                    KOJLGBBGJBEBLOFGMLODADAPLABAJDEEOHMM.Enabled = false ;
                    ODOPPANOJEJGBIJOOAMNCAIBJJOCEIHDKOKE.Enabled = false ;
                    GFCOLFABDLMLLBAPCGIMCFMFDMCCJLICDOOB.Enabled = false ;
                }
                else if ( bmp ) {
                    ILELEADDEAAFGFIJNBENHCINGCFBBLJOBOBH.Enabled = false ;
                    IHMFAEEGJEMPCICNNBNMPDMICBDJANBIKJIA.Enabled = false ;
                    LBFOHOFMDNFHHADDGNKOCKOGGDJBJFFJJNHK.Enabled = !KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked;
                    JJKJIJMEENBNJHLMBELFOGAKJLCENCPDMLKO.Enabled = !KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked;
                    JJKJIJMEENBNJHLMBELFOGAKJLCENCPDMLKO.Visible = __Global.IsStringEmpty(fSectionVector.Marker.SizeEx.Field);
                    KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Enabled = true ;
                    DNBKIGJJOMBILBOFMAHLJJCKKBOFIOGECODA.Enabled = false;
                    OPONDHLDOKEOHOMFMNFLFICCPMOPGJDMKOAP.Enabled = false;
                    BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Enabled = false ;
                    OBILFCHLDDKDGGPPAKBMDJEPKABHBHCNPPJA.Enabled = true;
                    ANNNAGFBEAAMFEAEFKFPGCAPECPGKDEONMBE.Enabled = true;
                    HABDLBFDJNOBGPCGLMDHNGKPINCIFLPENHIK.Enabled = false;
                    LFHMCCCAJJMIKIPDKMFOLOOCAFHGELAOAKGG.Enabled = false;
                    DANPJGNPPOPBPPGBGNBAIALCCNLCMLOELGHF.Enabled = true ;
                    BNJLGIFJGIKHOGLLNAPMIGADIDMNGABDJFPB.Enabled = true ;
                    NOJIOJJEDLLAKFGEGJHOLLKJICNCFGAANGCF.Enabled = false ;
                    MKJBCIMPPAMJJOIBNPDGIEDPLMBLOMLILPLA.Enabled = false ;
                    EIFKGMBIIILHCOKAPHONEICGKOIOJODPHIBN.Enabled = false ;
                    JLMPNIEFKNIENIILHBOCBEIDAAFKJAMCAFFO.Enabled = true ;
                    CFOJLFIFJIKCPMIOAIBHGCOKBOIBHKEHPOPL.Enabled = true ;
                    BPFFAHPKBHPJMGIDPILMFDFGLIEILGEHBPCE.Enabled = !GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Checked;
                    NPJLKAGFLKEDGDAEIDAHGIMJPJOENFFGHGLB.Enabled = !GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Checked;
                    GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Enabled = true ;
                    BFDCLMLNBDCOLHEJAOAEOKFGCFNCDGLGDFHJ.Enabled = !bmpo && !KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Checked ;
                    PHBLBAKEBJKAKJLCANEJADFIMGBNHMKPMAAM.Enabled = !bmpo && !KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Checked ;
                    KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Enabled = !bmpo;
                    DIKDDAHHPJIGOCJIPDMAPDENHIFCNOKNPBIE.Enabled = true ;
                    KOJLGBBGJBEBLOFGMLODADAPLABAJDEEOHMM.Enabled = true ;
                    ODOPPANOJEJGBIJOOAMNCAIBJJOCEIHDKOKE.Enabled = !bmpo;
                    GFCOLFABDLMLLBAPCGIMCFMFDMCCJLICDOOB.Enabled = !bmpo;
                }
                else {
                    ILELEADDEAAFGFIJNBENHCINGCFBBLJOBOBH.Enabled = true ;
                    IHMFAEEGJEMPCICNNBNMPDMICBDJANBIKJIA.Enabled = true ;
                    LBFOHOFMDNFHHADDGNKOCKOGGDJBJFFJJNHK.Enabled = !KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked;
                    JJKJIJMEENBNJHLMBELFOGAKJLCENCPDMLKO.Enabled = !KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Checked;
                    JJKJIJMEENBNJHLMBELFOGAKJLCENCPDMLKO.Visible = __Global.IsStringEmpty(fSectionVector.Marker.SizeEx.Field);
                    KAHKNHGDDNNDEGLLIOIDMPFGFLGEMGAMGCOL.Enabled = true ;
                    DNBKIGJJOMBILBOFMAHLJJCKKBOFIOGECODA.Enabled = !BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Checked;
                    OPONDHLDOKEOHOMFMNFLFICCPMOPGJDMKOAP.Enabled = !BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Checked;
                    BKHBNPBOIHKGDKOEFLEFMCMNLJMJDBOIAEAF.Enabled = true ;
                    OBILFCHLDDKDGGPPAKBMDJEPKABHBHCNPPJA.Enabled = true;
                    ANNNAGFBEAAMFEAEFKFPGCAPECPGKDEONMBE.Enabled = true;
                    HABDLBFDJNOBGPCGLMDHNGKPINCIFLPENHIK.Enabled = true;
                    LFHMCCCAJJMIKIPDKMFOLOOCAFHGELAOAKGG.Enabled = true;
                    DANPJGNPPOPBPPGBGNBAIALCCNLCMLOELGHF.Enabled = true ;
                    BNJLGIFJGIKHOGLLNAPMIGADIDMNGABDJFPB.Enabled = true ;
                    NOJIOJJEDLLAKFGEGJHOLLKJICNCFGAANGCF.Enabled = false ;
                    MKJBCIMPPAMJJOIBNPDGIEDPLMBLOMLILPLA.Enabled = false ;
                    EIFKGMBIIILHCOKAPHONEICGKOIOJODPHIBN.Enabled = false ;
                    JLMPNIEFKNIENIILHBOCBEIDAAFKJAMCAFFO.Enabled = true ;
                    CFOJLFIFJIKCPMIOAIBHGCOKBOIBHKEHPOPL.Enabled = true ;
                    BPFFAHPKBHPJMGIDPILMFDFGLIEILGEHBPCE.Enabled = !GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Checked;
                    NPJLKAGFLKEDGDAEIDAHGIMJPJOENFFGHGLB.Enabled = !GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Checked;
                    GFJNCFJGANFCHJNJPIBBEEGNIDGEFFEDBHFF.Enabled = true ;
                    BFDCLMLNBDCOLHEJAOAEOKFGCFNCDGLGDFHJ.Enabled = !bmpo && !KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Checked ;
                    PHBLBAKEBJKAKJLCANEJADFIMGBNHMKPMAAM.Enabled = !bmpo && !KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Checked ;
                    KHDCFBEFADBIIEODDJDJEFINAJENHIINDNAI.Enabled = true ;
                    DIKDDAHHPJIGOCJIPDMAPDENHIFCNOKNPBIE.Enabled = true ;
                    KOJLGBBGJBEBLOFGMLODADAPLABAJDEEOHMM.Enabled = true ;
                    ODOPPANOJEJGBIJOOAMNCAIBJJOCEIHDKOKE.Enabled = !bmpo;
                    GFCOLFABDLMLLBAPCGIMCFMFDMCCJLICDOOB.Enabled = !bmpo;
                }

                // A non-empty smart size field disables the fixed smart size spin.
                EEHGCMAPNEMCMMFNDKIINONAMJAOCCNCLFKH.Enabled = __Global.IsStringEmpty( ILMMOLPPIGHOBBKKPOCEOHIDFMILPPJFFFPF.Text ) ;
                // Preview images are drawn only for enabled controls, and disabled ones are
                // cleared. For this reason this step must follow the enabling block.
                if( OPONDHLDOKEOHOMFMNFLFICCPMOPGJDMKOAP.Enabled )
                    SetButtonColor( OPONDHLDOKEOHOMFMNFLFICCPMOPGJDMKOAP, fSectionVector.Marker.Color) ;
                else
                    OPONDHLDOKEOHOMFMNFLFICCPMOPGJDMKOAP.Image = null ;

                // The preview is drawn from RestoreBitmap on the stored marker, not from the file
                // path in Tag.
                if ( ANNNAGFBEAAMFEAEFKFPGCAPECPGKDEONMBE.Enabled )
                    SetButtonBitmap( ANNNAGFBEAAMFEAEFKFPGCAPECPGKDEONMBE, fSectionVector.Marker.RestoreBitmap() ) ;
                else 
                    ANNNAGFBEAAMFEAEFKFPGCAPECPGKDEONMBE.Image = null ;

                if ( BNJLGIFJGIKHOGLLNAPMIGADIDMNGABDJFPB.Enabled )
                    SetButtonSymbol( BNJLGIFJGIKHOGLLNAPMIGADIDMNGABDJFPB, fSectionVector.Marker.Symbol) ; 
                else
                    BNJLGIFJGIKHOGLLNAPMIGADIDMNGABDJFPB.Image = null ;

                if ( PHBLBAKEBJKAKJLCANEJADFIMGBNHMKPMAAM.Enabled )
                    SetButtonColor(PHBLBAKEBJKAKJLCANEJADFIMGBNHMKPMAAM, fSectionVector.Marker.OutlineColor ) ;
                else
                    PHBLBAKEBJKAKJLCANEJADFIMGBNHMKPMAAM.Image = null ;

                if ( KOJLGBBGJBEBLOFGMLODADAPLABAJDEEOHMM.Enabled ) 
                    SetButtonBitmap(KOJLGBBGJBEBLOFGMLODADAPLABAJDEEOHMM, fSectionVector.Marker.RestoreOutlineBitmap() ) ;
                else
                    KOJLGBBGJBEBLOFGMLODADAPLABAJDEEOHMM.Image = null ;

                // These two calls come last so they see the marker and control states that were
                // fully updated above.
                updatePreview( _sender ) ;
                updateState( _sender ) ;
#endregion doMarkerChange
        }
    }
}
