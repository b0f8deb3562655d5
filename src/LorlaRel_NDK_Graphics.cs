/*
 * Holds a pen description as plain fields with a dirty flag: each setter compares the new value
 * with the stored one and sets FChanged only on a real change. Color and the logical brush are
 * kept in step, because setting either one updates the other's color. Style is stored as the value
 * looked up in __Global.PenStyles, not as the enum itself. Reset restores defaults, and the two
 * Assign overloads either copy from another pen of this kind or translate a System.Drawing.Pen,
 * both through the property setters.
 */
namespace LorlaRel.NDK
{
	using System ;
	using System.Windows.Forms ;
	using System.Drawing ;
	using System.Drawing.Imaging ;
    using System.Runtime.CompilerServices;
	using LorlaRel.RTL ;

    #pragma warning disable 1591

    /// <summary>
    /// Logical brush carried inside each pen: style holds a brush style enum value as an unsigned
    /// number, and ResetLogBrush leaves hatch at IntPtr.Zero.
    /// </summary>
    public struct DRAROVEL_LogBrush
    {
        internal System.UInt32 style;
        internal System.Drawing.Color color;
        internal IntPtr hatch;
    }

	public class DRAROVEL_Pen : DRAROVEL_ObjectDisposable
	{
		internal System.Drawing.Color FColor ;
		internal int FWidth ;
		internal int FStyle ;
		internal DRAROVEL_PenMode FMode ;
		internal int FEndCap ;
		internal int FJoin ;
		internal DRAROVEL_LogBrush FLogBrush ;
        /// <summary>
        /// Dirty flag: set by Reset and by any setter that changes a value; within this class only
        /// the constructor clears it.
        /// </summary>
        internal bool FChanged ;
        internal bool FExSelected;
        #region setColor
        protected void setColor( System.Drawing.Color _color ) {
            // Also copies the color into the logical brush, so Color and LogBrush.color stay equal
            // after this setter runs.
            if (FColor != _color) {
              FColor = _color;
              FLogBrush.color = _color;
              FChanged = true;
            }
        }
        #endregion
        #region setWidth
        protected void setWidth( int _width ) {
            if (FWidth != _width) {
              FWidth = _width;
              FChanged = true;
            }
        }
        #endregion
        #region getStyle
        protected DRAROVEL_PenStyle getStyle() {
            // Casts the stored table value straight back to the enum, with no reverse lookup
            // through PenStyles.
            DRAROVEL_PenStyle result = (DRAROVEL_PenStyle)(FStyle);
            return result;
        }
        #endregion
        #region setStyle
        protected void setStyle( DRAROVEL_PenStyle _style ) {
            // Compares table values rather than enum values, so two styles that map to the same
            // table entry count as no change.
            if ( FStyle != (int)(__Global.PenStyles[(int)(_style)]) ) {
              FStyle = (int)(__Global.PenStyles[(int)(_style)]);
              FChanged = true;
            }
        }
        #endregion
        #region setMode
        protected void setMode( DRAROVEL_PenMode _mode ) {
            if (FMode != _mode) {
              FMode = _mode;
              FChanged = true;
            }
        }
        #endregion
        #region setEndCap
        protected void setEndCap( int _endcap ) {
            if (FEndCap != _endcap) {
              FEndCap = _endcap;
              FChanged = true;
            }
        }
        #endregion
        #region setLogBrush
        protected void setLogBrush( DRAROVEL_LogBrush _lb ) {
            // All three brush fields are compared, so even a change to hatch alone marks the pen
            // changed.
            if ( FLogBrush.style != _lb.style || 
                 FLogBrush.color != _lb.color || 
                 FLogBrush.hatch != _lb.hatch
                )    {
              FLogBrush.style = _lb.style;
              FLogBrush.color = _lb.color;
              FLogBrush.hatch = _lb.hatch;
              // Keeps Color in step with the brush, mirroring what setColor does for the brush.
              FColor          = _lb.color ;
              FChanged = true;
            }
        }
        #endregion
        #region doDestroy
        /// <inheritdoc/>
        override protected void doDestroy()
        {
            base.doDestroy();
        }
        #endregion
        /// <inheritdoc/>
        public DRAROVEL_Pen() : base()
        {
            // Reset marks the pen changed; clearing FChanged right afterwards makes a new pen
            // start out unchanged.
            Reset();
            FChanged = false;
            FExSelected = false;
        }
        #region Reset
        /// <summary>
        /// Reset Pen to its default values.
        /// </summary>
        public void Reset(
                          )
        { unchecked
        {
            #region unchecked DISABLED
            // Color is set before ResetLogBrush runs, because that method copies FColor into the
            // new brush.
            FColor       = __Global.ConvertColor(0);
            FWidth       = 1;
            FStyle       = __Global.PenStyles[(int)(DRAROVEL_PenStyle.gisPsSolid)];
            FMode        = DRAROVEL_PenMode.gisPmCopy;
            FEndCap      = 0;
            FJoin        = 0;
            FLogBrush    = ResetLogBrush( );
            // Unlike the setters, Reset marks the pen changed even when every value was already at
            // its default.
            FChanged = true;
            #endregion
        }
        }
        #endregion
        #region Assign
        /// <summary>
        /// Assing value from pen.
        /// </summary>
        /// <param name="_pen">
        /// reference to pen
        /// </param>
        public void Assign(
                            DRAROVEL_Pen _pen
                          )
        {
            #region NDK
            // Copies through the properties so each setter's comparison decides FChanged;
            // assigning from an identical pen leaves FChanged as it was.
            this.Color    = _pen.Color   ;
            this.Width    = _pen.Width   ;
            this.Style    = _pen.Style   ;
            this.Mode     = _pen.Mode    ;
            this.EndCap   = _pen.EndCap  ;
            // Join is not copied from the source but written straight to 0 on the field, which
            // leaves FChanged untouched.
            this.FJoin    = 0            ;
            // Assigned last, so if the source's Color and brush color ever differ, the brush color
            // ends up in both.
            this.LogBrush = _pen.LogBrush;
            #endregion NDK
        }

        /// <summary>
        /// Assing value from pen.
        /// </summary>
        /// <param name="_pen">
        /// reference to pen
        /// </param>
        public void Assign(
                            System.Drawing.Pen _pen
                          )
        { unchecked
        {
            #region unchecked DISABLED
            // Starts from defaults so fields the System.Drawing pen does not supply, such as mode
            // and brush style, are reset before the mapped values are set.
            Reset();
            Color = _pen.Color;
            // The System.Drawing width is a float and is rounded to whole pixels, so for example
            // 2.6 becomes 3.
            Width = (int)LorlaRel.RTL.__Global.Round(_pen.Width);
            // Dash styles map one to one, with Custom becoming the user style; any other value
            // falls back to solid.
            switch (_pen.DashStyle) {
              #region case System.Drawing.Drawing2D.DashStyle.Solid
              case  System.Drawing.Drawing2D.DashStyle.Solid:
                {
                  Style = DRAROVEL_PenStyle.gisPsSolid;
                  break;
                }
              #endregion case System.Drawing.Drawing2D.DashStyle.Solid
              #region case System.Drawing.Drawing2D.DashStyle.Dash
              case  System.Drawing.Drawing2D.DashStyle.Dash:
                {
                  Style = DRAROVEL_PenStyle.gisPsDash;
                  break;
                }
              #endregion case System.Drawing.Drawing2D.DashStyle.Dash
              #region case System.Drawing.Drawing2D.DashStyle.Dot
              case  System.Drawing.Drawing2D.DashStyle.Dot:
                {
                  Style = DRAROVEL_PenStyle.gisPsDot;
                  break;
                }
              #endregion case System.Drawing.Drawing2D.DashStyle.Dot
              #region case System.Drawing.Drawing2D.DashStyle.DashDot
              case  System.Drawing.Drawing2D.DashStyle.DashDot:
                {
                  Style = DRAROVEL_PenStyle.gisPsDashDot;
                  break;
                }
              #endregion case System.Drawing.Drawing2D.DashStyle.DashDot
              #region case System.Drawing.Drawing2D.DashStyle.DashDotDot
              case  System.Drawing.Drawing2D.DashStyle.DashDotDot:
                {
                  Style = DRAROVEL_PenStyle.gisPsDashDotDot;
                  break;
                }
              #endregion case System.Drawing.Drawing2D.DashStyle.DashDotDot
              #region case System.Drawing.Drawing2D.DashStyle.Custom
              case  System.Drawing.Drawing2D.DashStyle.Custom :
                {
                  Style = DRAROVEL_PenStyle.gisPsUserStyle;
                  break;
                }
              #endregion case System.Drawing.Drawing2D.DashStyle.Custom
              #region default
              default:
                {
                  Style = DRAROVEL_PenStyle.gisPsSolid;
                  break;
                }
              #endregion default
            }
            // Caps become numeric codes: Round gives 0, Square 256 and Flat 512, and any other
            // cap, such as Triangle, falls back to 0.
            switch (_pen.EndCap) {
              #region case System.Drawing.Drawing2D.LineCap.Round
              case  System.Drawing.Drawing2D.LineCap.Round:
                {
                  EndCap = 0;
                  break;
                }
              #endregion case System.Drawing.Drawing2D.LineCap.Round
              #region case System.Drawing.Drawing2D.LineCap.Square
              case  System.Drawing.Drawing2D.LineCap.Square:
                {
                  EndCap = 256;
                  break;
                }
              #endregion case System.Drawing.Drawing2D.LineCap.Square
              #region case System.Drawing.Drawing2D.LineCap.Flat
              case  System.Drawing.Drawing2D.LineCap.Flat:
                {
                  EndCap = 512;
                  break;
                }
              #endregion case System.Drawing.Drawing2D.LineCap.Flat
              #region case default
              default:
                {
                  EndCap = 0;
                  break;
                }
              #endregion case default
            }
            #endregion unchecked DISABLED
        }
        }
        #endregion
        #region ResetLogBrush
        /// <summary>
        /// Reset to default values.
        /// </summary>
        /// <returns>
        /// LogBrush object reset to default values.
        /// </returns>
        public DRAROVEL_LogBrush ResetLogBrush(
                                          )
        {
            #region code
            DRAROVEL_LogBrush result ;
            // Uses the pen's current color, so calling this after a color change yields a brush in
            // that color.
            result.color = FColor;
            result.style = (uint)(DRAROVEL_BrushStyle.gisBsSolid);
            result.hatch = IntPtr.Zero;
            return result;
            #endregion code
        }
        #endregion
        #region Color
        /// <summary>
        /// Pen color.
        /// </summary>
        public System.Drawing.Color Color {
            get
            {
                return FColor;
            }
            #region set
            set {
                this.setColor(value);
			}
            #endregion set
        }
        #endregion

        #region Width

        /// <summary>
        /// Pen width. The value is in pixels.
        /// </summary>
        public int Width {
            get
            {
                return FWidth;
            }
            #region set
            set {
                this.setWidth(value);
			}
            #endregion set
        }
        #endregion

        #region Style

        /// <summary>
        /// Pen style. Set to one of the constants.
        /// </summary>
        public DRAROVEL_PenStyle Style {
            get
            {
                return this.getStyle();
            }
            #region set
            set {
                this.setStyle(value);
			}
            #endregion set
        }
        #endregion

        #region Mode

        /// <summary>
        /// Pen mode. Set to one of the constants.
        /// </summary>
        public DRAROVEL_PenMode Mode {
            get
            {
                return FMode;
            }
            #region set
            set {
                this.setMode(value);
			}
            #endregion set
        }
        #endregion

        #region EndCap

        /// <summary>
        /// Pen end cap.
        /// </summary>
        public int EndCap {
            get
            {
                return FEndCap;
            }
            #region set
            set {
                this.setEndCap(value);
			}
            #endregion set
        }
        #endregion

        #region LogBrush
        /// <summary>
        /// Logical brush of the pen.
        /// </summary>
        public DRAROVEL_LogBrush LogBrush {
            get
            {
                return FLogBrush;
            }
            #region set
            set {
                this.setLogBrush(value);
			}
            #endregion set
        }
        #endregion
    }
    #pragma warning restore 1591
 }
