/*
 * Base layer for a vector file writer. OpenEx, Close, SetBounds and SetFeature are virtual
 * do-nothing defaults, and OpenEx returns -1, for derived writers to replace. CreateFeature turns
 * a DRAROVEL_Shape into the matching T_Feature subtype and copies its style onto it. The private
 * converters map pen and brush enums to numeric codes and rescale line widths and marker sizes
 * along the way. The nested MetaClass is a single shared instance that reports the type and
 * constructs new instances.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using LorlaRel.RTL;
using LorlaRel.NDK;

#pragma warning disable 1591

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_IMapInfoFile : LorlaRel.NDK.DRAROVEL_LayerVector
    {
        protected T_Feature poCurFeature ;

        protected override  void doDestroy()
        { 
            
            base.doDestroy();
        }

        /// <summary>
        ///   FOR INTERNAL USE.
        /// </summary>
        public T_IMapInfoFile() : base()
        {

        }

        /// <summary>
        /// The default returns -1 without opening anything; a derived writer must override this to
        /// open a file.
        /// </summary>
        public virtual  int OpenEx(  string _pszFname )
        {
            return -1;
        }

        public virtual  void Close()
        {
        }

        public virtual  void SetBounds(  ref DRAROVEL_Extent _ext )
        {
        }

        public virtual  void SetFeature(  T_Feature _poFeature )
        {
        }


         /// <summary>
         ///   Create a T_Feature based on DRAROVEL_Shape.
         /// </summary>
         /// <param name="_feature">
         ///   DRAROVEL_Shape
         /// </param>
         /// <returns>
         ///   Instance of T_Feature.
         /// </returns>
         public T_Feature CreateFeature( DRAROVEL_Shape _feature )
         {
             string fntname ;
             int     symbol ;
             string  symname ;
             int     len ;
             T_Feature Result ;

             // The first switch picks the feature type. A point with a non-empty label becomes a
             // text feature, and any other point becomes a plain point feature.
             switch ( _feature.ShapeType )
             {
                 case DRAROVEL_ShapeType.gisShapeTypePoint      :
                     if ( !__Global.IsStringEmpty( _feature.GetLabel() ) )
                         Result = new T_FeatureText() ;
                     else
                         Result = new T_FeaturePoint() ;
                     break ;
                 case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : Result = new T_FeatureMultiPoint() ; break;
                 case DRAROVEL_ShapeType.gisShapeTypeArc        : Result = new T_FeaturePolyline();   break;
                 case DRAROVEL_ShapeType.gisShapeTypePolygon    : Result = new T_FeatureRegion () ; break;

                 // Shapes of any other type get a bare T_Feature, and the second switch gives it
                 // no style.
                 default                                    :
                     Result = new T_Feature() ;
                     break ;
             }


             // The source shape is kept on the feature; the text path below passes it on again.
             Result.FShape = _feature;


             switch ( _feature.ShapeType  )
             {
                 case DRAROVEL_ShapeType.gisShapeTypePoint :
                 case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
                     // The symbol number comes from an attribute field of the shape.
                     symbol = __Global.VarToInt32( _feature.GetField( "$GARMIN_SYMBOL" ) ) ;
                     fntname = ""                                                    ;
                     if ( _feature.Params.Marker.Symbol != null )
                         symname = _feature.Params.Marker.Symbol.Name ;
                     else
                         symname = "" ;
                     // A marker symbol name holding "LorlaRel NDK Marker:" yields a font name, the
                     // text before that tag; the name is empty when the tag is missing or sits at
                     // the very start.
                     len = LorlaRel.RTL.__Global.Pos( "LorlaRel NDK Marker:", symname ) ;
                     if ( len > __Global.StringFirst() )
                         fntname = LorlaRel.RTL.__Global.Copy( symname, __Global.StringFirst(), len - __Global.StringFirst() );


                     // The numbered-symbol path runs only when three things hold: no font name was
                     // found, the marker is unrotated, and its fill color differs from its outline
                     // color. Anything else takes the font-point path.
                     if ( fntname == ""
                          &&
                          _feature.Params.Marker.SymbolRotate == 0
                          &&
                          _feature.Params.Marker.Color != _feature.Params.Marker.OutlineColor
                        )
                     {
                         // Symbol numbers below 32 are raised to 32.
                         if ( symbol < 32 )
                            symbol = 32 ;

                         Result.SetSymbolDef( (ushort) symbol, __Global.ConvertColor( _feature.Params.Marker.Color ), (ushort) ConvertMarkerSize( _feature.Params.Marker.Size ) ) ;
                     }
                     else
                     {
                         ((Result as T_FeaturePoint)).SetFontDef( fntname ) ;
                         ((Result as T_FeaturePoint)).SetSymbolNo( (byte) symbol ) ;
                         ((Result as T_FeaturePoint)).SetPointSize( (byte) ConvertMarkerSize( _feature.Params.Marker.Size ) ) ;
                         ((Result as T_FeaturePoint)).SetStyle( 0 ) ;
                         ((Result as T_FeaturePoint)).SetForecolor( __Global.ConvertColor( _feature.Params.Marker.Color       ) ) ;
                         ((Result as T_FeaturePoint)).SetBackcolor( __Global.ConvertColor( _feature.Params.Marker.OutlineColor )  );
                         ((Result as T_FeaturePoint)).SetRotation( (short) LorlaRel.RTL.__Global.Round( - LorlaRel.RTL.__Global.RadToDeg( _feature.Params.Marker.SymbolRotate ) * 10 ) ) ;
                     }

                     // Text features also get their text settings. The angle comes from the
                     // layer's label rotation in degrees and the color from the layer's label font
                     // color.
                     if ( ( Result is T_FeatureText ) && !__Global.IsStringEmpty( _feature.GetLabel() ) )
                     {
                         ((Result as T_FeatureText)).SetText( LorlaRel.RTL.__Global.RadToDeg( _feature.Layer.Params.Labels.Rotate ),
                                                              0.1,
                                                              0,
                                                              __Global.ConvertColor( _feature.Layer.Params.Labels.FontColor),
                                                              0,
                                                              -1,
                                                              -1,
                                                              -1,
                                                              _feature
                                                            ) ;
                     }

                     break ;

                 case DRAROVEL_ShapeType.gisShapeTypeArc   :

                     // Lines carry only pen settings: the color, the pattern code from
                     // ConvertPenStyle and the width from ConvertLineWidth.
                     Result.SetPenColor   ( __Global.ConvertColor(_feature.Params.Line.Color) )       ;
                     Result.SetPenPattern ( (byte) ConvertPenStyle( (TPenStyle) _feature.Params.Line.Style) )  ;
                     Result.SetPenWidth   ( ConvertLineWidth(_feature.Params.Line.Width) )   ;

                     break ;

                 case DRAROVEL_ShapeType.gisShapeTypePolygon :

                     // Polygons use the area color as both brush foreground and background, with
                     // transparency set to 0. The outline color, style and width become the pen.
                     Result.SetBrushFGColor  ( __Global.ConvertColor(_feature.Params.Area.Color) )     ;
                     Result.SetBrushBGColor  ( __Global.ConvertColor(_feature.Params.Area.Color) )     ;
                     Result.SetBrushPattern  ( (byte) ConvertBrushStyle( (TBrushStyle) _feature.Params.Area.Pattern) ) ;
                     Result.SetBrushTransparent( 0 )                                         ;
                     Result.SetPenColor      ( __Global.ConvertColor(_feature.Params.Area.OutlineColor) )   ;
                     Result.SetPenPattern    ( (byte) ConvertPenStyle( (TPenStyle) _feature.Params.Area.OutlineStyle) );
                     Result.SetPenWidth      ( ConvertLineWidth(_feature.Params.Area.OutlineWidth) )  ;

                     break ;
             }
             return Result ;
         }



        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            // Returns the one shared MetaClass instance instead of building a new one.
            return T_IMapInfoFile.MetaClass.fInstance;
        } 


        /// <summary>
        ///   Convert brush style
        /// </summary>
        /// <param name="brush">
        ///   RTL brush style
        /// </param>
        /// <returns>
        ///   MapInfo brush style
        /// </returns>
        private int ConvertBrushStyle( TBrushStyle brush )
        {
            int Result;
            // Maps brush styles to codes 1 through 8, from clear to diagonal cross; any unlisted
            // style gives 0.
            switch (brush)
            {
                case TBrushStyle.bsClear: Result = 1; break;
                case TBrushStyle.bsSolid: Result = 2; break;
                case TBrushStyle.bsHorizontal: Result = 3; break;
                case TBrushStyle.bsVertical: Result = 4; break;
                case TBrushStyle.bsBDiagonal: Result = 5; break;
                case TBrushStyle.bsFDiagonal: Result = 6; break;
                case TBrushStyle.bsCross: Result = 7; break;
                case TBrushStyle.bsDiagCross: Result = 8; break;
                default: Result = 0; break;
            }
            return Result;
        }

        /// <summary>
        ///   Convert pen style
        /// </summary>
        /// <param name="pen">
        ///   RTL pen style
        /// </param> 
        /// <returns>
        ///   MapInfo pen style
        /// </returns>
        private int ConvertPenStyle( TPenStyle pen )
        {
            int Result;
            // Any pen style not listed falls to 0, while clear maps to 1 and solid to 2.
            switch (pen)
            {
                case TPenStyle.psSolid: Result = 2; break;
                case TPenStyle.psDot: Result = 3; break;
                case TPenStyle.psDash: Result = 5; break;
                case TPenStyle.psDashDot: Result = 14; break;
                case TPenStyle.psDashDotDot: Result = 20; break;
                case TPenStyle.psClear: Result = 1; break;
                default: Result = 0; break;
            }
            return Result;
        }

        /// <summary>
        ///   Convert line width.
        /// </summary>
        /// <param name="width">
        ///   MapInfo width
        /// </param>
        /// <returns>
        ///   RTL width.
        /// </returns> 
        private int ConvertLineWidth(int width)
        {
            double W;
            int Result;
            // A negative width is taken as its absolute value, so -3 gives 3. Zero stays 0.
            if (width < 0)
                Result = -width;
            else if (width > 0)
            {
                // A positive width is scaled by 96 / 1440 and rounded, with a minimum of 1. For
                // example, 30 gives 2880 / 1440 = 2, while any width up to 15 gives at most 1440
                // and so becomes 1.
                W = (double)(1.0 * width) * 96.0;
                if (W > 1440)
                    Result = (int)LorlaRel.RTL.__Global.Round(W / 1440);
                else
                    Result = 1;
            }
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        ///   Convert marker size.
        /// </summary>
        /// <param name="size">
        ///   MapInfo size.
        /// </param>
        /// <returns>
        ///   RTL size.
        /// </returns> 
        private int ConvertMarkerSize( int size )
        {
            double W;
            int Result;
            // A negative size is scaled by 96 / 72 and rounded: -9 gives 864 / 72 = 12.
            if (size < 0)
                Result = (int)LorlaRel.RTL.__Global.Round((double)(-size*96) / (double)72 );
            else if (size > 0)
            {
                // A positive size is scaled by 72 / 1440, that is divided by 20, with a minimum of
                // 1. A size of 40 gives 2, while 20 gives exactly 1440, which is not above the
                // limit and so returns 1.
                W = (double)(1.0 * size) * 72.0;
                if (W > 1440)
                    Result = (int)LorlaRel.RTL.__Global.Round(W / 1440);
                else
                    Result = 1;
            }
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        ///   FOR INTERNAL USE.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : LorlaRel.NDK.DRAROVEL_LayerVector.MetaClass
        {
            /// <summary>
            /// Created once in the static constructor and returned by Instance and GetMetaClass.
            /// </summary>
            internal static readonly T_IMapInfoFile.MetaClass fInstance ;

            static MetaClass()
            {
                fInstance = new T_IMapInfoFile.MetaClass() ;
            }

            public MetaClass() : base()
            {

            }

            public static T_IMapInfoFile.MetaClass Instance
            {
                get { return fInstance ; }
            }

            public override System.Type ActualType
            {
                get { return typeof( T_IMapInfoFile ) ; }
            }

            /// <summary>
            /// Factory entry: builds a fresh, empty T_IMapInfoFile.
            /// </summary>
            public override object @new()
            {
                return new T_IMapInfoFile() ;
            }
        }
    } //==== End Class ==================================================
}
