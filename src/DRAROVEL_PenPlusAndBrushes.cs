/*
 * Wraps library-specific pen and brush settings and turns them on demand into cached
 * System.Drawing Pen and Brush objects. Setters record a change flag, and SelectPen, SelectPenEx
 * and SelectBrush rebuild the cached object only when it is missing or the flag is set, then clear
 * the flag. DRAROVEL_PenPlus builds either a plain dashed pen or, through SelectPenEx, a pen
 * filled from the log brush (texture, hatch or color). DRAROVEL_Brush holds style, hatch index,
 * color and bitmap, and DRAROVEL_BrushPlus converts them into a SolidBrush, HatchBrush or
 * TextureBrush.
 */
using System;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Drawing.Drawing2D;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Advanced drawing pen class;
    ///   allows to override default .NET Pen object.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_PenPlus : DRAROVEL_Pen
    {
        #region private

        /// <summary>
        ///   Colored winapi pen.
        /// </summary>
        private System.Drawing.Pen     FWPen ;

        /// <summary>
        ///   Bitmap associated with texture pen.
        /// </summary>
        private System.Drawing.Bitmap  FBitmap ;

        /// <summary>
        ///   Protected method for setBitmap() method.
        /// </summary>
        /// <param name="_bitmap">
        ///   bitmap
        /// </param>
        protected internal void setBitmap(
            System.Drawing.Bitmap _bitmap
        )
        {
            // The first test compares references, so assigning a different Bitmap object always
            // counts as a change; the second runs only when FBitmap is non-null and lets
            // Bitmap.Equals decide. Assigning null over a held bitmap passes the first test.
            if ( ( FBitmap != _bitmap ) ||
                 ( ( FBitmap != null ) && !FBitmap.Equals( _bitmap ) )
                 )
            {
                FBitmap = _bitmap ;

                // Setting FChanged makes the next SelectPen or SelectPenEx rebuild the cached pen,
                // so a texture pen picks up the new bitmap.
                FChanged = true ;
            }
        }

        /// <summary>
        ///   Convert a DashStyle from DRAROVEL_PenStyle
        /// </summary>
        /// <param name="a">
        ///   dashstyle
        /// </param>
        /// <returns>
        ///   System.drawing.DashStyle
        /// </returns>
        private DashStyle fwDashStyle(
           uint  a
         )
        {
           // Maps the stored pen style code onto a GDI+ dash style. Codes outside the five listed,
           // including any used for an invisible pen, fall back to Solid, so a drawable pen always
           // gets a valid style.
           switch ( a )
           {
              case 0                             : return
                                                     DashStyle.Solid ;
              case 1                             : return
                                                     DashStyle.Dash ;
              case 2                             : return
                                                     DashStyle.Dot ;
              case 3                             : return
                                                     DashStyle.DashDot ;
              case 4                             : return
                                                     DashStyle.DashDotDot ;
              default                            : return
                                                     DashStyle.Solid ;
           }
        }

        /// <summary>
        ///   Convert LineCap from DRAROVEL_LineCap
        /// </summary>
        /// <param name="a">
        ///   linecap
        /// </param>
        /// <returns>
        ///   System.drawing.LineCap
        /// </returns>
        private LineCap fwLineCap(
           int   a
         )
        {
            // The cap codes are bit values rather than small indexes; an unmatched value falls
            // back to a round cap. The result is used for both ends of the pen.
            switch ( a )
           {
              case 0x0000                        : return
                                                     LineCap.Round ;
              case 0x0100                        : return
                                                     LineCap.Square ;
              case 0x0200                        : return
                                                     LineCap.Flat ;
              case 0x0F00                        : return
                                                     LineCap.AnchorMask ;
              default                            : return
                                                     LineCap.Round ;
           }
        }

        /// <summary>
        ///   Convert LineJoin from DRAROVEL_LineJoin
        /// </summary>
        /// <param name="a">
        ///   linejoin
        /// </param>
        /// <returns>
        ///   System.drawing.LineJoin
        /// </returns>
        private LineJoin fwLineJoin(
           int   a
         )
        {
           // As with the caps, the join codes are bit values, and any other value falls back to a
           // round join.
           switch ( a )
           {
              case 0x0000                        : return
                                                     LineJoin.Round ;
              case 0x1000                        : return
                                                     LineJoin.Bevel ;
              case 0x2000                        : return
                                                     LineJoin.Miter ;
              default                            : return
                                                     LineJoin.Round ;
           }
        }

        #endregion private

        #region protected

        // <summary>
        // See XQueryable object.
        // </summary>
        protected override void doDestroy()
        {
            // The cached pen goes through __Global.FreeObject before the base class is destroyed,
            // and whatever reference comes back is stored again in FWPen.
            object o = FWPen ; __Global.FreeObject( ref o ) ; FWPen = (System.Drawing.Pen)o ;

            base.doDestroy();
        }

        #endregion protected

        #region public

        /// <summary>
        ///   Advanced drawing pen class; allows to override
        ///   default .NET Pen object.
        /// </summary>
        public DRAROVEL_PenPlus(
        )
        : base()
        {
            // The pen starts with no cached GDI+ pen, so the first SelectPen or SelectPenEx call
            // always builds one.
            FWPen    = null;
            FBitmap  = null;
        }

        /// <summary>
        ///   See DRAROVEL_Pen;
        /// </summary>
        public System.Drawing.Pen SelectPen(
        )
        {
            Pen tp ;

            // For the style held at index 5 of __Global.PenStyles, or for a zero width, no pen is
            // drawn: the cache is emptied and the method returns null.
            if ( ( FStyle == __Global.PenStyles[5] ) ||
                 ( FWidth == 0 )
               )
            {
                tp = FWPen ;
                FWPen = null ;
                if ( tp != null) {
                    object o = tp; __Global.FreeObject( ref o ) ; tp = (System.Drawing.Pen)o ;
                }
            }
            else
            {
                // FExSelected records that the cached pen was built by SelectPenEx. A pen built
                // that way does not match this plain variant, so it is rebuilt even when nothing
                // else changed.
                if ( ( FWPen == null ) || FChanged || FExSelected )
                {
                    // The old pen is kept in tp and freed only after fwCreateWPen has replaced
                    // FWPen, so FWPen is never left pointing at a freed object.
                    tp = FWPen ;

                    fwCreateWPen() ;

                    if ( tp != null ) {
                        object o = tp ; __Global.FreeObject( ref o ) ; tp = (System.Drawing.Pen)o ;
                    }
                }
            }

            Pen fResult = FWPen ;

            // Clearing both flags marks the returned pen as current and as built by the plain
            // variant. A later SelectPenEx therefore knows it has to rebuild.
            FChanged = false ;
            FExSelected = false ;

            return fResult ;
        }

        /// <summary>
        ///   See DRAROVEL_Pen;
        /// </summary>
        public System.Drawing.Pen SelectPenEx(
        )
        {
            Pen tp ;
            Brush tb ;

            // tb receives the temporary brush that fwCreateWPenEx creates for texture or hatch
            // pens. That method also frees it, so nothing is left in tb to release here.
            tb = null ;
            if ( ( FStyle == __Global.PenStyles[5] ) ||
                 ( FWidth == 0 )
               )
            {
                tp = FWPen ;
                FWPen = null ;
                if ( tp != null) {
                    object o = tp; __Global.FreeObject( ref o ) ; tp = (System.Drawing.Pen)o ;
                }
            }
            else
            {
                // This test is the mirror of the one in SelectPen: a cached pen built by the plain
                // variant (FExSelected false) is replaced with one built from the log brush.
                if ( ( FWPen == null ) || FChanged || !FExSelected )
                {
                    tp = FWPen ;

                    fwCreateWPenEx( ref tb ) ;

                    if ( tp != null ) {
                        object o = tp ; __Global.FreeObject( ref o ) ; tp = (System.Drawing.Pen)o ;
                    }
                }
            }

            Pen fResult = FWPen ;

            FChanged = false ;
            // Setting FExSelected to true records which variant built the cache, so the next
            // SelectPen call rebuilds its own kind of pen.
            FExSelected = true ;

            return fResult ;
        }

        /// <summary>
        ///   Create a GDI pen.
        /// </summary>
        private void fwCreateWPen(
        )
        {
            float[]  pattern = null ;

            // The color goes through GisSafeColor and ConvertColor before use, and the width is
            // taken from the base pen.
            FWPen = new Pen( __Global.ConvertColor(__Global.GisSafeColor(FColor)), (float)FWidth ) ;

            FWPen.DashStyle = fwDashStyle((uint)FStyle);

            // GDI+ measures a dash pattern in multiples of the pen width. At width 1 the custom
            // pattern draws 2 units on and 3 off, in place of the built-in Dot pattern. Wider pens
            // keep the built-in Dot.
            if ((FWidth <= 1) && (FWPen.DashStyle == DashStyle.Dot))
            {
                FWPen.DashStyle = DashStyle.Custom;
                LorlaRel.RTL.__Global.SetLength(ref pattern, 2) ;
                pattern[0] = 2f;
                pattern[1] = 3f;
                FWPen.DashPattern = pattern;
            }

            FWPen.LineJoin = fwLineJoin(FJoin);
            FWPen.EndCap = fwLineCap(FEndCap);
            // Copying EndCap into StartCap gives both ends of every line the same cap. That is why
            // only FEndCap is converted.
            FWPen.StartCap = FWPen.EndCap;

            // update LogBrush
            FLogBrush = ResetLogBrush();
        }

        /// <summary>
        ///   Create a GDI pen. Allow only duplex pen.
        /// </summary>
        /// <param name="a">
        ///   brush used to create a texture or hatched pen
        /// </param>
        private void fwCreateWPenEx(
            ref Brush a
        )
        {
            // This path tests the log brush style, not the pen style. A null brush or a zero width
            // leaves FWPen null, and SelectPenEx then returns null.
            if ( ( FLogBrush.style == TColorConversions.BS_NULL ) ||
                 ( FWidth == 0 )
               )
            {
                FWPen = null ;
            }
            else
            {
                float[]  pattern = null ;

                if ( FLogBrush.style == TColorConversions.BS_PATTERN )
                {
                    // The texture pen is filled with the pen's own FBitmap. The brush passed in
                    // through a is replaced rather than used, and it goes to FreeObject in the
                    // finally block even if the Pen constructor throws.
                    a = new TextureBrush( FBitmap ) ;
                    try
                    {
                        FWPen = new Pen( a, FWidth ) ;
                    }
                    finally
                    {
                        object o = a ; __Global.FreeObject( ref o ) ; a = (System.Drawing.Brush)o ;
                    }
                }
                else
                {
                    if ( FLogBrush.style == TColorConversions.BS_HATCHED )
                    {
                        HatchStyle h ;

                        // The hatch index is stored 2 below its TBrushStyle value, so 2 is added
                        // back before the switch. DRAROVEL_Brush.setStyle stores hatches the same
                        // way. Unknown values fall back to horizontal lines.
                        switch ( (TBrushStyle)( (int)(IntPtr)FLogBrush.hatch + 2 ) )
                        {
                            case TBrushStyle.bsHorizontal   : h = HatchStyle.Horizontal ;
                                                              break ;
                            case TBrushStyle.bsVertical     : h = HatchStyle.Vertical   ;
                                                              break ;
                            case TBrushStyle.bsFDiagonal    : h = HatchStyle.ForwardDiagonal   ;
                                                              break ;
                            case TBrushStyle.bsBDiagonal    : h = HatchStyle.BackwardDiagonal   ;
                                                              break ;
                            case TBrushStyle.bsCross        : h = HatchStyle.Cross   ;
                                                              break ;
                            case TBrushStyle.bsDiagCross    : h = HatchStyle.DiagonalCross   ;
                                                              break ;
                            default                         : h = HatchStyle.Horizontal   ;
                                                              break ;
                        }
                        // Lines are drawn in the pen color over a transparent background, so only
                        // the hatch lines are visible along the stroke.
                        a = new HatchBrush( h, (Color)FColor, Color.Transparent ) ;
                        try
                        {
                            FWPen = new Pen( a, (float)FWidth ) ;
                        }
                        finally
                        {
                            object o = a ; __Global.FreeObject( ref o ) ; a = (System.Drawing.Brush)o ;
                        }
                    }
                    else
                    {
                        // A solid pen takes its color from the log brush, not from FColor. The
                        // dash styling is applied only on this branch; texture and hatch pens keep
                        // the default solid dash.
                        FWPen = new Pen( __Global.ConvertColor(__Global.GisSafeColor(FLogBrush.color)), (float)FWidth ) ;

                        FWPen.DashStyle = fwDashStyle((uint)FStyle);
                        // Like fwCreateWPen, a thin dotted line is swapped for a custom 2-on,
                        // 3-off dash pattern.
                        if ((FWidth <= 1) && (FWPen.DashStyle == DashStyle.Dot))
                        {
                            FWPen.DashStyle = DashStyle.Custom;
                            LorlaRel.RTL.__Global.SetLength(ref pattern, 2) ;
                            pattern[0] = 2f;
                            pattern[1] = 3f;
                            FWPen.DashPattern = pattern;
                        }
                    }
                }

                if ( FWPen != null )
                {
                    // Caps and join are applied after any branch that produced a pen. Start and
                    // end caps are set to the same value, as on the plain path.
                    FWPen.EndCap = fwLineCap( FEndCap ) ;
                    FWPen.StartCap = FWPen.EndCap ;
                    FWPen.LineJoin = fwLineJoin( FJoin ) ;
                }
            }
        }
        #endregion public
    }

    /// <summary>
    ///   Advanced brush class; allows overridden
    ///   default .NET Brush object.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_Brush : DRAROVEL_ObjectDisposable
    {
        #region protected
#pragma warning disable 1591
        /// <summary>
        /// FStyle holds either a style value cast from TBrushStyle (solid or clear) or one of the
        /// TColorConversions BS_ codes for hatched or pattern brushes. FHatch is meaningful only
        /// when FStyle is BS_HATCHED.
        /// </summary>
        internal Color   FColor ;
        internal Int32   FStyle ;
        internal IntPtr  FHatch ;
        internal Bitmap FBitmap ;

        /// <summary>
        /// Every setter sets FChanged on a real change. DRAROVEL_BrushPlus.SelectBrush reads it to
        /// decide whether to rebuild and clears it afterwards.
        /// </summary>
        internal bool  FChanged ;
#pragma warning restore 1591

        /// <summary>
        ///   Protected method for setColor() method.
        /// </summary>
        protected void setColor(
            Color  _color
        )
        {
            // The change flag is raised only when the color actually differs, so reassigning the
            // same color keeps the cached brush.
            if ( FColor != (Color)_color )
            {
                FColor   = _color ;

                FChanged = true ;
            }
        }

        /// <summary>
        ///   Protected method for getStyle() method.
        /// </summary>
        protected DRAROVEL_BrushStyle getStyle(
        )
        {
            TBrushStyle a;

            // For hatched brushes the public style is rebuilt by adding 2 to the stored hatch
            // index. This reverses the subtraction in setStyle.
            if ( FStyle == TColorConversions.BS_HATCHED)
            {
                a = (TBrushStyle)( (int)(IntPtr)FHatch + 2 ) ;
            }
            else
            {
                a = (TBrushStyle)FStyle ;
            }

            // Any stored value that maps to no listed style, such as a BS_ code for a pattern
            // brush, is reported as solid.
            switch ( a )
            {
                case TBrushStyle.bsSolid      : return
                                                  DRAROVEL_BrushStyle.gisBsSolid ;
                case TBrushStyle.bsClear      : return
                                                  DRAROVEL_BrushStyle.gisBsClear ;
                case TBrushStyle.bsBDiagonal  : return
                                                  DRAROVEL_BrushStyle.gisBsBDiagonal ;
                case TBrushStyle.bsFDiagonal  : return
                                                  DRAROVEL_BrushStyle.gisBsFDiagonal ;
                case TBrushStyle.bsCross      : return
                                                  DRAROVEL_BrushStyle.gisBsCross ;
                case TBrushStyle.bsDiagCross  : return
                                                  DRAROVEL_BrushStyle.gisBsDiagCross ;
                case TBrushStyle.bsHorizontal : return
                                                  DRAROVEL_BrushStyle.gisBsHorizontal ;
                case TBrushStyle.bsVertical   : return
                                                  DRAROVEL_BrushStyle.gisBsVertical ;
                default                       : return
                                                  DRAROVEL_BrushStyle.gisBsSolid ;
            }
        }

        /// <summary>
        ///   Protected method for setStyle() method.
        /// </summary>
        protected void setStyle(
            DRAROVEL_BrushStyle  _style
        )
        {
            TBrushStyle a ;

            switch ( _style )
            {
                case DRAROVEL_BrushStyle.gisBsSolid      : a = TBrushStyle.bsSolid           ;
                                                       break ;
                case DRAROVEL_BrushStyle.gisBsClear      : a = TBrushStyle.bsClear           ;
                                                       break ;
                case DRAROVEL_BrushStyle.gisBsBDiagonal  : a = TBrushStyle.bsBDiagonal       ;
                                                       break ;
                case DRAROVEL_BrushStyle.gisBsFDiagonal  : a = TBrushStyle.bsFDiagonal       ;
                                                       break ;
                case DRAROVEL_BrushStyle.gisBsCross      : a = TBrushStyle.bsCross           ;
                                                       break ;
                case DRAROVEL_BrushStyle.gisBsDiagCross  : a = TBrushStyle.bsDiagCross       ;
                                                       break ;
                case DRAROVEL_BrushStyle.gisBsHorizontal : a = TBrushStyle.bsHorizontal      ;
                                                       break ;
                case DRAROVEL_BrushStyle.gisBsVertical   : a = TBrushStyle.bsVertical        ;
                                                       break ;
                default                              : a = TBrushStyle.bsSolid           ;
                                                       break ;
            }

            // Solid and clear are stored directly in FStyle with the hatch index reset to zero.
            // Every other style becomes BS_HATCHED with the TBrushStyle value minus 2 kept in
            // FHatch.
            if ( a == TBrushStyle.bsSolid ||
                 a == TBrushStyle.bsClear
               )
            {
                if ( FStyle != (int)a )
                {
                    FStyle  = (int)a ;
                    FHatch  = (IntPtr)0 ;

                    FChanged = true ;
                }
            }
            else
            {
                // Both the style code and the hatch index are compared, so switching between two
                // hatch patterns still raises the change flag. Reselecting the same pattern does
                // not. The bitmap is left untouched either way.
                if ( ( FStyle != TColorConversions.BS_HATCHED ) ||
                     ( (int)(IntPtr)FHatch != (int)a - 2 ) )
                {
                    FStyle = TColorConversions.BS_HATCHED ;
                    FHatch = (IntPtr)( (int)a - 2 ) ;

                    FChanged = true ;
                }
            }
        }

        /// <summary>
        ///   Protected method for setBitmap() method.
        /// </summary>
        protected void setBitmap(
            Bitmap  _bitmap
        )
        {
            // Assigning a bitmap always switches the brush to the pattern style, even if the
            // bitmap is unchanged. object.Equals treats two nulls as equal, so a null bitmap can
            // still set the pattern style.
            if ( ( FStyle != TColorConversions.BS_PATTERN ) ||
                 !object.Equals( FBitmap, _bitmap ) )
            {
                FStyle   = TColorConversions.BS_PATTERN ;
                FBitmap  = _bitmap ;

                FChanged = true ;
            }
        }

        // <summary>
        // See XQueryable object.
        // </summary>
        protected override void doDestroy()
        {
            // Only the reference is dropped; the bitmap is not passed to FreeObject.
            FBitmap = null;
            base.doDestroy();
        }
        #endregion protected

        #region public

        /// <summary>
        ///   Advanced brush class; allows overridden
        ///   default .NET Brush object.
        /// </summary>
        public DRAROVEL_Brush(
        )
        : base()
        {
            Reset() ;
            // Reset raises FChanged, so it is cleared again here so that a new brush starts as
            // unchanged. DRAROVEL_BrushPlus still builds on first use, because its cached brush is
            // null.
            FChanged = false ;
        }
        
        /// <summary>
        ///   Resets the brush.
        /// </summary>
        public void Reset(
        )
        {
            // Restores the defaults: the converted constant color, the solid style, hatch index
            // zero and no bitmap. It also marks the brush as changed.
            FColor = __Global.ConvertColor(0x00FFFFFF) ;
            FStyle = TColorConversions.BS_SOLID ;
            FHatch = (IntPtr)0 ;
            FBitmap  = null;

            FChanged = true ;
        }

        
        /// <summary>
        ///   Assign object from another.
        /// </summary>
        /// <param name="_brush">
        ///   source brush object
        /// </param>
        public void Assign(
            DRAROVEL_Brush  _brush
        )
        {
            // Resetting first means any field not copied below falls back to its default. The
            // values are assigned through the properties, so each real difference raises FChanged.
            Reset() ;

            Color  = _brush.Color ;
            Style  = _brush.Style ;
            // The bitmap is copied last and only when present. Because setBitmap forces the
            // pattern style, a source that holds a bitmap ends up as a pattern brush whatever
            // style was copied before it.
            if ( _brush.Bitmap != null )
                Bitmap = _brush.Bitmap ;
        }

        /// <summary>
        ///   Assign object from another.
        /// </summary>
        /// <param name="_brush">
        ///   source brush object
        /// </param>
        public void Assign(
            Brush _brush
        )
        {
            // Only SolidBrush and TextureBrush are recognised. For any other brush type, such as a
            // hatch or gradient brush, the result is just the reset defaults.
            Reset();
            if ( _brush is SolidBrush )
            {
                Color = (_brush as SolidBrush).Color;
                Style = DRAROVEL_BrushStyle.gisBsSolid;
            }
            if ( _brush is TextureBrush )
            {
                // The as-cast yields null when the texture image is not a Bitmap. setBitmap then
                // still switches the style to pattern, with no bitmap stored.
                Bitmap = ((_brush as TextureBrush).Image as Bitmap);
            }
        }


        /// <summary>
        /// Color of a brush.
        /// </summary>
        public Color Color
        {
            get
            {
                return FColor ;
            }
            set
            {
                setColor( (Color)value) ;
            }
        }

        /// <summary>
        /// Brush style.
        /// </summary>
        public DRAROVEL_BrushStyle Style
        {
            get
            {
                return getStyle() ;
            }
            set
            {
                setStyle(value) ;
            }
        }

        /// <summary>
        ///   Bitmap associated to the brush object.
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                return FBitmap ;
            }
            set
            {
                setBitmap( value) ;
            }
        }
        #endregion public
    }

    /// <summary>
    ///  Advanced brush class; allows overridden
    ///  default .NET Brush object.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_BrushPlus : DRAROVEL_Brush
    {
        #region private

        /// <summary>
        /// Colored winapi brush.
        /// </summary>
        private System.Drawing.Brush FWBrush ;
        #endregion private

        #region protected

        // <summary>
        // See XQueryable object.
        // </summary>
        protected override void doDestroy()
        {
            // The cached brush goes through FreeObject before the base class clears its bitmap
            // reference.
            object o = FWBrush ; __Global.FreeObject( ref o ) ; FWBrush = (System.Drawing.Brush)o ;

            base.doDestroy();
        }
        #endregion protected
        #region public

        /// <summary>
        ///   Advanced brush class; allows overridden
        ///   default .NET Brush object.
        /// </summary>
        public DRAROVEL_BrushPlus(
        )
        : base()
        {
            FWBrush  = null;
        }

        /// <summary>
        ///   Create and return a GDI brush.
        /// </summary>
        public System.Drawing.Brush SelectBrush(
        )
        {
            // The current brush is held in a so that it can be released after a rebuild has
            // replaced FWBrush.
            Brush a = FWBrush;

            // A null style yields no brush. The cache is emptied without going through FreeObject.
            if ( FStyle == TColorConversions.BS_NULL )
            {
                FWBrush = null;
            }
            else if ( ( FWBrush == null ) || FChanged )
            {
                fwCreateBrush() ;
            }

            // The old brush is freed only when settings changed. An unchanged cache is returned as
            // is and must not be freed.
            if ( FChanged && ( a != null ) )
            {
                object o = a ; __Global.FreeObject( ref o ) ; a = (System.Drawing.Brush)o ;
            }

            System.Drawing.Brush fResult = FWBrush ;

            FChanged = false ;

            return fResult ;
        }

        /// <summary>
        ///   Create a GDI brush.
        /// </summary>
        private void fwCreateBrush(
        )
        {
            TBrushStyle a ;
            HatchStyle  h ;

            // Only the three BS_ codes are handled. A style matching none of them, such as a value
            // stored by setStyle for a clear brush, leaves FWBrush as it was.
            if ( FStyle == TColorConversions.BS_SOLID )
            {
                FWBrush = new SolidBrush( (Color)FColor ) ;
            }
            else if ( FStyle == TColorConversions.BS_HATCHED )
            {
                // As in getStyle, the stored hatch index plus 2 gives the TBrushStyle value, which
                // is then mapped to a GDI+ hatch. Unknown values fall back to horizontal lines.
                a = (TBrushStyle)( (int)(IntPtr)FHatch + 2 ) ;

                switch ( a )
                {
                    case TBrushStyle.bsHorizontal   : h = HatchStyle.Horizontal ;
                                                      break ;
                    case TBrushStyle.bsVertical     : h = HatchStyle.Vertical   ;
                                                      break ;
                    case TBrushStyle.bsFDiagonal    : h = HatchStyle.ForwardDiagonal   ;
                                                      break ;
                    case TBrushStyle.bsBDiagonal    : h = HatchStyle.BackwardDiagonal   ;
                                                      break ;
                    case TBrushStyle.bsCross        : h = HatchStyle.Cross   ;
                                                      break ;
                    case TBrushStyle.bsDiagCross    : h = HatchStyle.DiagonalCross   ;
                                                      break ;
                    default                         : h = HatchStyle.Horizontal   ;
                                                      break ;
                }

                // The hatch is drawn in the brush color over a transparent background, so the fill
                // below shows through between the lines.
                FWBrush = new HatchBrush( h, (Color)FColor, Color.Transparent ) ;
            }
            else if ( FStyle == TColorConversions.BS_PATTERN )
            {
                // The texture is built directly from FBitmap. setBitmap can leave that field null
                // while setting the pattern style.
                FWBrush = new TextureBrush( FBitmap ) ;
            }
        }
        #endregion public
    }
}
