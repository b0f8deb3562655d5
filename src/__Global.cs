namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.Remoting ;
    using System.Security.Cryptography;
    using System.Drawing;
    using System.Windows.Forms;
    using TRTL = LorlaRel.RTL;

    /// <summary>
    /// Global class used in other LorlaRel Developer Kernel clasess for cast operations.<br />
    /// Should never be explicitly used inside the code.
    /// </summary>
    public static partial class __Global {
      #region consts

      public const double GIS_MAX_DOUBLE = 1.7e+308 ;
      public const int GIS_RENDER_COLOR = 0xFF9933 ;

      #endregion

      #region privates (global)

        internal static DRAROVEL_SharedConnections oSharedConnections ;
        internal static TRTL.TCriticalSection oCriticalSectionSharedConnections ;
        internal static DRAROVEL_SymbolList   oSymbolList ;
        internal static System.Drawing.Point[] symbolBuffer;
        internal static TPatrolRead      oPatrolRead ;
        internal const int SDE_STORAGE_NORMALIZED_TYPE = 8388608;

      #endregion

      #region privates (methods)

        /// <summary>
        /// Orders nodes by X, then by Y, both ascending. Nodes with identical positions compare as
        /// 0, so the order between them is not defined by this comparer.
        /// </summary>
        internal static int ptgCompare( DRAROVEL_NetworkNode _itemA, DRAROVEL_NetworkNode _itemB )
        {
            if ( _itemA.Pos.X < _itemB.Pos.X ) return -1 ;
            if ( _itemA.Pos.X > _itemB.Pos.X ) return  1 ;
            if ( _itemA.Pos.Y < _itemB.Pos.Y ) return -1 ;
            if ( _itemA.Pos.Y > _itemB.Pos.Y ) return  1 ;
                                               return  0 ;
        }
      #endregion

      #region public static methods
        /// <summary>
        /// Global method allowing DRAROVEL_SharedConnections cast without unsafe cast.
        /// </summary>
        /// <returns></returns>
        public static DRAROVEL_SharedConnections SharedConnections()
        {
            // The instance is created on first use and the same instance is returned afterwards.
            if ( oSharedConnections == null )
                System.Threading.Interlocked.CompareExchange( ref oSharedConnections, new DRAROVEL_SharedConnections(), null ) ; 

            return oSharedConnections ;
        }

        /// <summary>
        /// Global method giving the critical section guarding shared connections.
        /// </summary>
        /// <returns></returns>
        internal static TRTL.TCriticalSection CriticalSectionSharedConnections()
        {
            // The instance is created on first use. Every later caller gets the same critical
            // section object.
            if ( oCriticalSectionSharedConnections == null )
                System.Threading.Interlocked.CompareExchange( ref oCriticalSectionSharedConnections, new TRTL.TCriticalSection(), null ) ; 

            return oCriticalSectionSharedConnections ;
        }

        /// <summary>
        /// Draw line using symbol.
        /// </summary>
        /// <param name="_viewer">
        ///   viewer
        /// </param>
        /// <param name="_sym">
        ///   drawing symbol
        /// </param>
        /// <param name="_cnt">
        ///   count of vertices
        /// </param>
        public static void DrawLine(
            Object _viewer, DRAROVEL_SymbolAbstract _sym, int _cnt
        )
        {
            // A non-positive vertex count draws nothing.
            if ( _cnt <= 0 ) return ;

            // The more specific symbol kinds are tested first. Every other symbol falls back to
            // placing repeated symbols along the line.
            if      ( _sym is DRAROVEL_SymbolLine   )
                drawLine_Continues (_viewer, _sym, _cnt ) ;
            else if ( _sym is DRAROVEL_SymbolLineEx  )
                (_sym as DRAROVEL_SymbolLineEx).DrawLine( _cnt ) ;
            else
                drawLine_Symbol ( _viewer, _sym, _cnt ) ;
        }

        /// <summary>
        /// Allows DRAROVEL_SymbolList cast without unsafe cast.
        /// </summary>
        /// <returns>
        ///   DRAROVEL_SymbolList
        /// </returns>
        public static DRAROVEL_SymbolList SymbolList()
        {
            // The list is created on first use and the same instance is returned afterwards.
            if ( oSymbolList == null )
                oSymbolList = new DRAROVEL_SymbolList() ;

            return oSymbolList ;
        }

        /// <summary>
        /// Give a number of points where line cross the circle.<br />
        /// Prepared for internal use only.
        /// </summary>
        /// <param name="_ptA">
        ///   line start point
        /// </param>
        /// <param name="_ptB">
        ///   line end point
        /// </param>
        /// <param name="_ptC">
        ///   circle center point
        /// </param>
        /// <param name="_radius">
        ///   radius of the circle
        /// </param>
        /// <param name="_pt1">
        ///   first crossing point
        /// </param>
        /// <param name="_pt2">
        ///   second crossing point
        /// </param>
        /// <returns>
        ///   0 - no intersection<br />
        ///   1 - intersection (line is a tangent)<br />
        ///   2 - two intersections
        /// </returns>
        internal static int getLineCrossCircle(
            System.Drawing.Point _ptA, System.Drawing.Point _ptB, System.Drawing.Point _ptC, Double _radius,
            ref System.Drawing.Point _pt1, ref System.Drawing.Point _pt2)
        {
            // Result counts crossing points that lie on segment A-B, not on the infinite line;
            // points are rounded to whole pixels.
            int Result = 0 ;
            double aa,bb,cc,ds,rr,xx,dd,xwd,ywd;
            
            // A vertical line has no slope, so x is fixed at A.X and the circle equation is solved
            // for y. Example: A=(3,0), B=(3,10), C=(0,5), radius 5 gives aa=1, bb=-10,
            // cc=25+9-25=9, ds=64, so y=1 and y=9.
            if((_ptB.X-_ptA.X)==0)
            {
                aa=1;
                bb=-2*_ptC.Y;
                cc=TRTL.__Global.Sqr(_ptC.Y)+TRTL.__Global.Sqr(_ptA.X-_ptC.X)-
                       TRTL.__Global.Sqr(_radius);
                ds=TRTL.__Global.Sqr(bb)-4*aa*cc;
                Result=0;
                // A zero discriminant means the line only touches the circle, so only _pt1 is set.
                if (ds==0)
                {
                    Result=1;
                    _pt1.X=_ptA.X;
                    _pt1.Y=(int)TRTL.__Global.Round(-bb/(2*aa));
                }

                // _pt1 takes the smaller root and _pt2 the larger, so _pt1 is the point with the
                // lower y.
                if (ds > 0) 
                {
                    Result=2;
                    _pt1.X=_ptA.X;
                    _pt1.Y=(int)TRTL.__Global.Round((-bb-TRTL.__Global.Sqrt(ds))/(2*aa));
                    _pt2.X=_ptA.X;
                    _pt2.Y=(int)TRTL.__Global.Round((-bb+TRTL.__Global.Sqrt(ds))/(2*aa));

                }
            }
            else
            {
                // The line is written as y = xwd*x + ywd and put into (x-Cx)^2 + (y-Cy)^2 = r^2.
                // This gives aa*x^2 + bb*x + cc = 0 with the coefficients below.
                xwd= 1.0*(_ptB.Y-_ptA.Y)/(_ptB.X-_ptA.X);
                ywd=_ptA.Y-xwd*_ptA.X;
                aa=TRTL.__Global.Sqr(xwd)+1;
                bb=2*(xwd*ywd-_ptC.X-xwd*_ptC.Y);
                cc=TRTL.__Global.Sqr(ywd)-2*ywd*_ptC.Y+TRTL.__Global.Sqr(_ptC.Y)+
                    TRTL.__Global.Sqr(_ptC.X)-TRTL.__Global.Sqr(_radius);
                ds=TRTL.__Global.Sqr(bb)-4*aa*cc;
                Result=0;
                if ( ds==0)
                {
                    Result=1;
                    // Tangent case: the single root gives x, and y comes from the line equation.
                    xx=(-bb)/(2*aa);
                    _pt1.Y=(int)TRTL.__Global.Round(xwd*xx+ywd);
                    _pt1.X=(int)TRTL.__Global.Round(xx);
                }
                else if (ds > 0) 
                {
                    Result=2;
                    // _pt1 takes the root with the smaller x, and _pt2 the larger.
                    xx=(-bb-TRTL.__Global.Sqrt(ds))/(2*aa);
                    _pt1.Y=(int)TRTL.__Global.Round(xwd*xx+ywd);
                    _pt1.X=(int)TRTL.__Global.Round(xx);
                    xx=(-bb+TRTL.__Global.Sqrt(ds))/(2*aa);
                    _pt2.Y=(int)TRTL.__Global.Round(xwd*xx+ywd);
                    _pt2.X=(int)TRTL.__Global.Round(xx);
                }
                else
                {
                    // With no real root both outputs are set to the centre. The early return below
                    // then gives 0.
                    _pt1=_ptC;
                    _pt2=_ptC;
                }
            }

            // In the vertical branch with no crossing, _pt1 and _pt2 are left as the caller passed
            // them.
            if (Result==0) return Result ;
            // rr is the squared length of A-B. Zero means A and B coincide, and the result is then
            // forced to 0.
            rr=TRTL.__Global.Sqr(TRTL.__Global.Int(_ptB.X-_ptA.X)*1.0)+
                TRTL.__Global.Sqr(TRTL.__Global.Int(_ptB.Y-_ptA.Y)*1.0);
            if (rr>0)
            {
                // dd is the projection parameter of _pt1 on A-B, ((P-A)·(B-A))/|B-A|^2. Values in
                // 0..1 lie between A and B. In the vertical example, _pt1=(3,1) gives
                // dd=10/100=0.1, which is inside.
                dd=(TRTL.__Global.Int(_ptA.Y-_pt1.Y)*1.0*TRTL.__Global.Int(_ptA.Y-_ptB.Y)-
                   TRTL.__Global.Int(_ptA.X-_pt1.X)*1.0*TRTL.__Global.Int(_ptB.X-_ptA.X))/rr;
                // If _pt1 lies off the segment, _pt2 moves into _pt1 and is tested the same way,
                // so a single remaining hit is always in _pt1.
                if((dd<0)||(dd>1))
                {
                    Result=Result-1;
                    _pt1=_pt2;
                    dd=(TRTL.__Global.Int(_ptA.Y-_pt1.Y)*1.0*TRTL.__Global.Int(_ptA.Y-_ptB.Y)-
                       TRTL.__Global.Int(_ptA.X-_pt1.X)*1.0*TRTL.__Global.Int(_ptB.X-_ptA.X))/rr;
                    if((dd<0)||(dd>1))
                        Result=Result-1;
                }
                // Result is still 2 only when _pt1 passed, so _pt2 still needs its own test.
                if (Result==2)
                {
                    dd=(TRTL.__Global.Int(_ptA.Y-_pt2.Y)*1.0*TRTL.__Global.Int(_ptA.Y-_ptB.Y)-
                       TRTL.__Global.Int(_ptA.X-_pt2.X)*1.0*TRTL.__Global.Int(_ptB.X-_ptA.X))/rr;
                    if((dd<0)||(dd>1))
                        Result=Result-1;
                }
            }
            else
                Result=0;
            // A reported point equal to the centre counts as no crossing. This also covers the
            // no-root branch, where _pt1 was set to the centre.
            if((_ptC.X==_pt1.X)&&(_ptC.Y==_pt1.Y))
                Result=0;
            return Result;
        }

        /// <summary>
        /// Draw line using symbol.
        /// </summary>
        /// <param name="_viewer">
        ///   viewer
        /// </param>
        /// <param name="_sym">
        ///   drawing symbol
        /// </param>
        /// <param name="_cnt">
        ///   count of vertices
        /// </param>
        internal static void drawLine_Symbol(
            object _viewer, DRAROVEL_SymbolAbstract _sym, int _cnt
        )
        {
            int nSegCount = 0 ;
            double angle, segAngle, segLen, segVectLen, segSinG, segCosG ;
            int  symX, symY ;
            int  pxs = 0 ;
            int  i, j = 0 ;
            System.Drawing.Point ptLast = new System.Drawing.Point() ;
            System.Drawing.Rectangle rc;

            rc = (_viewer as DRAROVEL_Viewer).Canvas.ClipRect ;
            // The symbol's width and height are projected by its own angle to estimate how much
            // room one symbol takes along the line.
            segCosG = TRTL.__Global.Cos( _sym.symAngle ) * _sym.getRealWidth() ;
            segSinG = TRTL.__Global.Sin( _sym.symAngle ) * _sym.getRealHeight() ;
            // The step between symbol origins is the larger projected extent plus the symbol gap.
            // For example, width 10, height 4, angle 0 and gap 2 give a step of 12.
            segVectLen = TRTL.__Global.Max( TRTL.__Global.Abs( segCosG ),
                                            TRTL.__Global.Abs( segSinG ) ) + _sym.symGap ;
            // The step has a floor of 2 pixels so a tiny or zero-size symbol cannot make the inner
            // loop stall on a long segment.
            if ( segVectLen < 2 ) segVectLen = 2 ;

            // drawLine_Prepare fills symbolBuffer and nSegCount from the viewer. The loop below
            // reads only symbolBuffer[0..nSegCount-1].
            drawLine_Prepare( ref pxs, ref nSegCount, _viewer, ref j, ref ptLast,
                              _cnt, segVectLen ) ;

            // The viewer rotation is subtracted from each segment angle so symbols follow the
            // segment as it appears on screen.
            angle  = (_viewer as DRAROVEL_Viewer).RotationAngle ;
            for ( i = 0; i <= nSegCount-2; i++ )
            {
                // angle and length of the segment
                segAngle = TRTL.__Global.ArcTan2(
                              symbolBuffer[i+1].Y - symbolBuffer[i].Y ,
                              symbolBuffer[i+1].X - symbolBuffer[i].X
                           ) ;

                // This rotation is set before the clip test. It is reset just before Draw to add
                // the symbol's own angle.
                _sym.prepareRotate(
                  segAngle - angle, false
                ) ;
                
                segLen = TRTL.__Global.Sqrt(
                           TRTL.__Global.Sqr(symbolBuffer[i+1].Y - symbolBuffer[i].Y) +
                           TRTL.__Global.Sqr(symbolBuffer[i+1].X - symbolBuffer[i].X)
                         ) ;

                // The per-step offsets along the segment are its unit direction multiplied by the
                // step length.
                segCosG = TRTL.__Global.Cos(segAngle) * segVectLen ;
                segSinG = TRTL.__Global.Sin(segAngle) * segVectLen ;

                // j restarts at 0 for every segment, so each segment starts with a symbol at its
                // first vertex. The length left over from the previous segment is not carried
                // over.
                j = 0;
                for(;;)
                {
                    // Symbols are placed while the remaining length is at least step-1. A segment
                    // shorter than that gets no symbol, not even at its start.
                    if ( segLen < segVectLen-1 ) break ;

                    // Positions are measured from the segment start as j*step and truncated toward
                    // zero, so rounding errors do not build up along the segment.
                    symX = (int)(TRTL.__Global.Trunc(j * segCosG) + symbolBuffer[i].X) ;
                    symY = (int)(TRTL.__Global.Trunc(j * segSinG) + symbolBuffer[i].Y) ;

                    // Only symbols whose placement touches the canvas clip rectangle are drawn.
                    // Skipped ones still advance j.
                    if ( doesIntersectWithClipRectEx( symX, rc, _sym, symY ) )
                    {
                        // restore angle from point
                        _sym.prepareRotate(
                          segAngle + _sym.symAngle - angle, false
                        ) ;
                        _sym.Draw( symX, symY ) ;
                    }

                    segLen -= segVectLen ;
                    ++j ;
                }
            }
        }

        /// <summary>
        /// Draw line using symbol_continues.
        /// </summary>
        /// <param name="_viewer">
        ///   viewer
        /// </param>
        /// <param name="_sym">
        ///   drawing symbol
        /// </param>
        /// <param name="_cnt">
        ///   count of vertices
        /// </param>
        internal static void drawLine_Continues(
            object _viewer, DRAROVEL_SymbolAbstract _sym, int _cnt
        )
        {
            DRAROVEL_Viewer vwr  ;
            DRAROVEL_GDI canvas ;
            int  pxs, segCount;
            int  segPos, lStyle, pLen, iptr;
            DRAROVEL_Point L1, P1 ;
            bool bFinal ;
            Color clrSegmentColor, clrBackColor;

            vwr   = _viewer as DRAROVEL_Viewer ;
            canvas = vwr.Canvas ;
            // pxs starts as the last valid index of symbolBuffer, or -1 when there is no buffer.
            // extractSymbol_Segment updates it through ref.
            pxs   = (symbolBuffer != null ? symbolBuffer.Length : 0) - 1;
            
            segCount = 0;
            segPos = 0;
            lStyle = 0;
            P1 = default(DRAROVEL_Point) ;
            // The dash walk starts at the first vertex of the viewer's draw buffer.
            L1  = GisPoint(
                    vwr.DrawBuf[0].X,
                    vwr.DrawBuf[0].Y
                  );

            clrSegmentColor = ConvertColor(_sym.symColor1);
            clrBackColor = vwr.BackColor;
            // A style with fewer than two entries has no dash pattern, so the whole polyline is
            // drawn once and the method returns.
            if (( ( _sym as DRAROVEL_SymbolLine ).arStyle != null ?
                  ( _sym as DRAROVEL_SymbolLine ).arStyle.Length : 0 ) < 2)
            {
                canvas.Polyline(
                      vwr.DrawBuf,
                      _cnt
                    ) ;
                return;
            }
            for(;;)
            {
                // The style index cycles through arStyle. lStyle keeps growing, and the modulo
                // wraps it back to the first entry.
                iptr = lStyle % ((_sym as DRAROVEL_SymbolLine).arStyle.Length - 1 + 1);
                pLen = (_sym as DRAROVEL_SymbolLine).arStyle[iptr] ;
                // Positive entries are lengths in twips and are turned into pixels. Zero or
                // negative entries are multiples of the symbol size. For example, -2 with Size 3
                // gives 6 pixels.
                if ( pLen > 0 )
                    pLen = vwr.TwipsToPixels( pLen ) ;
                else
                    pLen = TRTL.__Global.Abs( pLen ) * _sym.Size ;
                
                // A zero-length entry would never advance the walk, so drawing stops there.
                if ( pLen == 0 ) break ;
                // This call cuts the next pLen pixels of the line into symbolBuffer and segCount.
                // It returns false once the end of the line is reached.
                bFinal = extractSymbol_Segment(
                           pLen, ref segCount, ref segPos, _cnt, vwr,
                           ref P1, ref L1, ref pxs
                         ) ;
                // Even style entries are dashes in the symbol colour. Odd entries are gaps painted
                // in the viewer background colour.
                if (iptr % 2 == 0)
                {
                    clrSegmentColor = ConvertColor(_sym.symColor1);
                }
                else
                {
                    clrSegmentColor = clrBackColor;
                }
                // draw the segment


                canvas.SetSymbolLinePen(clrSegmentColor, _sym.Size, pxs);

                canvas.Polyline(
                  symbolBuffer,
                  segCount) ;
                // The last piece is drawn before the loop stops, so the line always ends with
                // whatever part of the pattern it reached.
                if ( ! bFinal ) break ;
                ++lStyle ;
            }
        }

        #region patrol_read

        internal static void patrol_read(
            string _path
        )
        {
            // The background reader is created on the first queued path and runs at lower thread
            // priority so it does not compete with drawing.
            if ( oPatrolRead == null )
            {
                oPatrolRead = new TPatrolRead( true ) ;
                oPatrolRead.Priority = TRTL.TThreadPriority.tpLower ;
            }

            oPatrolRead.Add( _path ) ;
        }

        internal static void patrol_read_kill(
            string _path
        )
        {
            // If nothing was ever queued there is no reader, and removal does nothing.
            if ( oPatrolRead == null ) return ;

            oPatrolRead.Delete( _path  ) ;
        }
        /// <summary>
        /// Gives the possibility to copy the contents of buffers from one to another.<br />
        /// This is a .NET global function, for internal DK use only.
        /// </summary>
        /// <param name="_buf1"> source buffer</param>
        /// <param name="_offset1">source offset</param>
        /// <param name="_buf2">target buffer</param>
        /// <param name="_offset2">target offset</param>
        /// <param name="_count">count of bytes to copy</param>
        internal static void copy_buf(
            Byte[] _buf1, int _offset1,
            Byte[] _buf2, int _offset2,
            int _count
        )
        {
            // Counts and offsets are in bytes. Buffer.BlockCopy throws if either range runs past
            // its array or if either array is null.
            Buffer.BlockCopy(_buf1, _offset1, _buf2, _offset2, _count);
        }

        #endregion

        internal static int doCompareId(
            Object _item1,
            Object _item2
        )
        {
            // Both items must be DRAROVEL_TemporaryFileHeader. Any other type makes the as-cast yield
            // null and the access throw. Ids sort ascending.
            if ( ( _item1 as DRAROVEL_TemporaryFileHeader).id <
                 ( _item2 as DRAROVEL_TemporaryFileHeader).id )
                 return -1 ;            
            else
            if ( ( _item1 as DRAROVEL_TemporaryFileHeader).id >
                 ( _item2 as DRAROVEL_TemporaryFileHeader).id )
                 return  1 ;
            else
                 return  0 ;
        }

        internal static void clear_node(
            DRAROVEL_NetworkNode _node
        )
        {
            // The node is reset before a new search. Costs start at the largest double so any real
            // cost found is smaller.
            _node.FCurrentLink  = 0 ;
            _node.FCurrentCost  = GIS_MAX_DOUBLE ;
            _node.FHeuristicCost= GIS_MAX_DOUBLE ;
            _node.FCurrentState = DRAROVEL_NetworkCandidate.gisNetworkCandidateNot ;
        }

        /// <summary>
        /// Replace by _default if _value is '#default'. Otherwise return
        /// DRAROVEL_LabelAlignment value according with a case insensitive string passed
        /// in a parameter:<br />
        /// 'Single'<br />
        /// 'LeftJustify'<br />
        /// 'Center'<br />
        /// 'RightJustify'<br />
        /// 'Follow'<br />
        /// </summary>
        /// <param name="_value">string representation of DRAROVEL_LabelAlignment
        /// type stored in textual settings (like project file etc.)</param>
        /// <param name="_default">used if _value is invalid or db doesn't match</param>
        /// <returns>parameter representing for DRAROVEL_LabelAlignment</returns>
        public static DRAROVEL_LabelAlignment ParamAlignment (
            string _value,
            DRAROVEL_LabelAlignment _default
        ) {
            // The default marker is matched exactly with ==, before any name is tried.
            if( _value == DRAROVEL_Config.ParamDefault )
                return _default ;
            
            if( isParamAlignment( DRAROVEL_Config.ParamAlignmentSingle, _value) )
                    return DRAROVEL_LabelAlignment.gisLabelAlignmentSingle;

            if ( isParamAlignment( DRAROVEL_Config.ParamAlignmentLeftJustify, _value) )
                    return DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify;

            if ( isParamAlignment( DRAROVEL_Config.ParamAlignmentCenter, _value ) )
                return DRAROVEL_LabelAlignment.gisLabelAlignmentCenter;

            if ( isParamAlignment( DRAROVEL_Config.ParamAlignmentRightJustify, _value) )
                return DRAROVEL_LabelAlignment.gisLabelAlignmentRightJustify;

            if ( isParamAlignment( DRAROVEL_Config.ParamAlignmentFollow, _value) )
                    return DRAROVEL_LabelAlignment.gisLabelAlignmentFollow;

            // A null, empty or unknown value returns _default.
            return _default ;
        }

        /// <summary>
        /// Construct parameter value from specific type (DRAROVEL_LabelAlignment).
        /// </summary>
        /// <param name="_value">input value</param>
        /// <returns>constructed parameter value</returns>
        public static String ConstructParamAlignment(
            DRAROVEL_LabelAlignment _value
        ) {
            String Result="";
            switch (_value) {
                case DRAROVEL_LabelAlignment.gisLabelAlignmentSingle:
                    Result = DRAROVEL_Config.ParamAlignmentSingle;
                    break;
                case DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify:
                    Result = DRAROVEL_Config.ParamAlignmentLeftJustify;
                    break;
                case DRAROVEL_LabelAlignment.gisLabelAlignmentCenter:
                    Result = DRAROVEL_Config.ParamAlignmentCenter;
                    break;
                case DRAROVEL_LabelAlignment.gisLabelAlignmentRightJustify:
                    Result = DRAROVEL_Config.ParamAlignmentRightJustify;
                    break;
                case DRAROVEL_LabelAlignment.gisLabelAlignmentFollow:
                    Result = DRAROVEL_Config.ParamAlignmentFollow;
                    break;
            }
            // A value with no case returns an empty string.
            return Result;
        }

        /// <summary>
        /// Replace by _default if _value is '#default'. Otherwise return
        /// DRAROVEL_Bitmap value according with a string passed
        /// in a parameter:<br />
        /// '#default'<br />
        /// path_to_image<br />
        /// if _value is invalid or file load fail then _default is retruned.
        /// </summary>
        /// <param name="_value">string representation of DRAROVEL_Bitmap
        /// type stored in textual settings (like project file etc.)</param>
        /// <param name="_default">used if _value is invalid or loading fail</param>
        /// <returns>parameter representing for DRAROVEL_Bitmap</returns>
        public static DRAROVEL_Bitmap ParamBitmap (
            string _value,
            DRAROVEL_Bitmap _default
           )
        {
            // The default marker returns _default after passing it through preventSelfImage.
            if ( _value == DRAROVEL_Config.ParamDefault )
                return preventSelfImage( _default );

            // An empty value returns null, not _default, so an empty setting means no bitmap.
            if ( IsStringEmpty ( _value ) )
                return null ;

            DRAROVEL_Bitmap Result = new DRAROVEL_Bitmap( (DRAROVEL_Bitmap) null ) ;
            try {
                Result.LoadFromFile( _value ) ;
            }
            catch (Exception) {
                // A bitmap that failed to load is freed before falling back to _default, so the
                // partly built object is not returned.
                Object o = Result ; FreeObject( ref o ) ; Result = (DRAROVEL_Bitmap)o;
                return preventSelfImage( _default );
            }

            return Result;
        }

        /// <summary>
        /// Replace by _default if _value is '#default'. Otherwise return
        /// Boolean value according with a case insensitive string passed
        /// in a parameter:<br />
        /// '#default'<br />
        /// 'True'<br />
        /// 'False'<br />
        /// '1'<br />
        /// '0'<br />
        /// </summary>
        /// <param name="_value">string representation of Boolean
        /// type stored in textual settings (like project file etc.)</param>
        /// <param name="_default">used if _value is invalid</param>
        /// <returns>parameter representing for Boolean</returns>
        public static Boolean ParamBoolean (
            string _value,
            Boolean _default
          ) {
            if( _value == DRAROVEL_Config.ParamDefault )
                return _default ;

            // Three true/false pairs are tried in order, and the first match wins. An unknown
            // value returns _default.
            if( __Global.isParamBoolean(DRAROVEL_Config.ParamBooleanTrue, _value ) )
                return true;

            if( __Global.isParamBoolean(DRAROVEL_Config.ParamBooleanFalse, _value ) )
                return false;

            if( __Global.isParamBoolean(DRAROVEL_Config.ParamBooleanTrue2, _value ) )
                return true;

            if( __Global.isParamBoolean(DRAROVEL_Config.ParamBooleanFalse2, _value ) )
                return false;

            if( __Global.isParamBoolean(DRAROVEL_Config.ParamBooleanTrueBis, _value ) )
                return true;

            if( __Global.isParamBoolean(DRAROVEL_Config.ParamBooleanFalseBis, _value ) )
                return false;

            return _default ;
        }

        /// <summary>
        /// Construct parameter value from specific type (Boolean).
        /// </summary>
        /// <param name="_value">input value</param>
        /// <returns>constructed parameter value</returns>
        public static String ConstructParamBoolean(
            Boolean _value
        ) {
            // Only the first true/false pair is written, so reading the text back always hits the
            // first checks.
            String Result;
            if (_value)
                Result = DRAROVEL_Config.ParamBooleanTrue;
            else
                Result = DRAROVEL_Config.ParamBooleanFalse;
            return Result;
        }

        /// <summary>
        /// Replace by _default if _value is '#default'. Otherwise return
        /// DRAROVEL_MultiUser value according with a case insensitive string passed
        /// in a parameter:<br />
        /// '#default'<br />
        /// 'SingleUser'<br />
        /// 'MultiUser'<br />
        /// </summary>
        /// <param name="_value">string representation of DRAROVEL_MultiUser
        /// type stored in textual settings (like project file etc.)</param>
        /// <param name="_default">used if _value is '#default'</param>
        /// <returns>parameter representing for DRAROVEL_MultiUser</returns>
        public static DRAROVEL_MultiUser ParamMultiUser(
            string _value,
            DRAROVEL_MultiUser _default
        )
        {
            if( _value == DRAROVEL_Config.ParamDefault )
                return _default ;

            // Only the two named modes are recognised.
            if( __Global.isParamMultiUser(DRAROVEL_Config.ParamMultiUserSingle, _value) )
                return DRAROVEL_MultiUser.gisSingleUser;
            
            if( __Global.isParamMultiUser(DRAROVEL_Config.ParamMultiUserMulti, _value) )
                return DRAROVEL_MultiUser.gisMultiUser;

            // Any other text returns gisDefault, not _default. _default is used only for the exact
            // default marker.
            return DRAROVEL_MultiUser.gisDefault;
        }

        /// <summary>
        /// Construct parameter value from specific type (DRAROVEL_MultiUser).
        /// </summary>
        /// <param name="_value">input value</param>
        /// <returns>constructed parameter value</returns>
        public static string ConstructParamMultiUser (
            DRAROVEL_MultiUser _value
        ) {
            string Result;
            switch ( _value )
            {
                case DRAROVEL_MultiUser.gisSingleUser:
                    Result = DRAROVEL_Config.ParamMultiUserSingle;
                    break;
                case DRAROVEL_MultiUser.gisMultiUser:
                    Result = DRAROVEL_Config.ParamMultiUserMulti;
                    break;
                case DRAROVEL_MultiUser.gisDefault:
                    // gisDefault is written as the default marker, which ParamMultiUser reads back
                    // as _default.
                    Result = DRAROVEL_Config.ParamDefault;
                    break;
                default:
                    Result = "";
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Replace by _default if _value is '#default'. Otherwise return
        /// Color value according with a case insensitive string passed
        /// in a parameter:<br />
        /// '#default'<br />
        /// 'Yellow'<br />
        /// 'Gray'<br />
        /// 'DarkGray'<br />
        /// 'White'<br />
        /// 'Black'<br />
        /// 'Green'<br />
        /// 'DarkGreen'<br />
        /// 'Olive'<br />
        /// 'Red'<br />
        /// 'Lime'<br />
        /// 'Pink'<br />
        /// 'Blue'<br />
        /// 'DarkBlue'<br />
        /// 'Teal'<br />
        /// 'Purple'<br />
        /// 'Aqua'<br />
        /// 'DLG' - SDK color<br />
        /// red color can be also represented as<br />
        /// '(255,0,0)' - parentheses are optional, spaces too<br />
        /// or directly as a total OLE value (in the example above 255).<br />
        /// Any other representation of a Color is treated as invalid and return _default.
        /// </summary>
        /// <param name="_value">string representation of Color
        /// type stored in textual settings (like project file etc.)</param>
        /// <param name="_default">used if _value is invalid</param>
        /// <returns>parameter representing for Color</returns>
        public static System.Drawing.Color ParamColor (
            string _value,
            System.Drawing.Color _default
           )
        {
            int  iColor ;
            byte Red=0, Green=0, Blue=0;

            iColor = 0 ;
            // Names are checked in this order, and the first match sets iColor. Text that matches
            // no name goes to extractColorComponents, which also receives _default.
            if (_value == DRAROVEL_Config.ParamDefault)
                return _default;
            else
                if (isParamColor(DRAROVEL_Config.ParamColorYellow,_value)  ) iColor = 16776960;
                else
                    if (isParamColor(DRAROVEL_Config.ParamColorGray,_value)  ) iColor = 8421504;
                    else
                        if (isParamColor(DRAROVEL_Config.ParamColorDarkGray,_value) ) iColor = SDE_STORAGE_NORMALIZED_TYPE;
                        else
                            if (isParamColor(DRAROVEL_Config.ParamColorWhite,_value)  ) iColor = 12632256;
                            else
                                if (isParamColor(DRAROVEL_Config.ParamColorBlack,_value)  ) iColor = 0;
                                else
                                    if (isParamColor(DRAROVEL_Config.ParamColorGreen,_value) ) iColor = 32768;
                                    else
                                        if (isParamColor(DRAROVEL_Config.ParamColorDarkGreen,_value)) iColor = 32896;
                                        else
                                            if (isParamColor(DRAROVEL_Config.ParamColorOlive,_value) ) iColor = 8421376;
                                            else
                                                if (isParamColor(DRAROVEL_Config.ParamColorRed,_value) ) iColor = 16711680;
                                                else
                                                    if (isParamColor(DRAROVEL_Config.ParamColorLime,_value)  ) iColor = 65280;
                                                    else
                                                        if (isParamColor(DRAROVEL_Config.ParamColorPink,_value) ) iColor = 8388736;
                                                        else
                                                            if (isParamColor(DRAROVEL_Config.ParamColorBlue,_value) ) iColor = 16777215;
                                                            else
                                                                if (isParamColor(DRAROVEL_Config.ParamColorDarkBlue,_value) ) iColor = 16711935;
                                                                else
                                                                    if (isParamColor(DRAROVEL_Config.ParamColorTeal,_value) ) iColor = 128;
                                                                    else
                                                                        if (isParamColor(DRAROVEL_Config.ParamColorPurple,_value) ) iColor = 255;
                                                                        else
                                                                            if (isParamColor(DRAROVEL_Config.ParamColorAqua,_value) ) iColor = OCI_DURATION_INVALID;
                                                                            else
                                                                                if (isParamColor(DRAROVEL_Config.ParamColorDLG, _value) ) iColor = GIS_RENDER_COLOR;
                                                                                else
                                                                                    extractColorComponents(_value, ref iColor,ref Red, ref Green, ref Blue, _default);
            // Every path except the default marker passes through GisSafeColor and ConvertColor
            // before returning.
            return ConvertColor(GisSafeColor(iColor));
        }

        /// <summary>
        /// Construct parameter value from specific type (Color).
        /// </summary>
        /// <param name="_value">input value</param>
        /// <returns>constructed parameter value</returns>
        public static String ConstructParamColor(
            int _value
        ) {
            String Result;
            // This mirrors the name table in ParamColor, so each named value writes back as its
            // name. Any other value is written with the custom colour format.
            if ( _value == 16776960)
                    Result = DRAROVEL_Config.ParamColorYellow;
            else
                if ( _value == 8421504)
                        Result = DRAROVEL_Config.ParamColorGray;
                else
                    if ( _value == SDE_STORAGE_NORMALIZED_TYPE)
                            Result = DRAROVEL_Config.ParamColorDarkGray;
                    else
                        if ( _value == 12632256)
                            Result = DRAROVEL_Config.ParamColorWhite;
                        else
                            if ( _value == 0)
                                Result = DRAROVEL_Config.ParamColorBlack;
                            else
                                if ( _value == 32768)
                                    Result = DRAROVEL_Config.ParamColorGreen;
                                else
                                    if ( _value == 32896)
                                        Result = DRAROVEL_Config.ParamColorDarkGreen;
                                    else
                                        if ( _value == 8421376)
                                            Result = DRAROVEL_Config.ParamColorOlive;
                                        else
                                            if ( _value == 16711680)
                                                Result = DRAROVEL_Config.ParamColorRed;
                                            else
                                                if ( _value == 65280)
                                                    Result = DRAROVEL_Config.ParamColorLime;
                                                else
                                                    if ( _value == 8388736)
                                                        Result = DRAROVEL_Config.ParamColorPink;
                                                    else
                                                        if ( _value == 16777215)
                                                            Result = DRAROVEL_Config.ParamColorBlue;
                                                        else
                                                            if ( _value == 16711935)
                                                                Result = DRAROVEL_Config.ParamColorDarkBlue;
                                                            else
                                                                if ( _value == 128)
                                                                    Result = DRAROVEL_Config.ParamColorTeal;
                                                                else
                                                                    if ( _value == 255)
                                                                        Result = DRAROVEL_Config.ParamColorPurple;
                                                                    else
                                                                        if ( _value == OCI_DURATION_INVALID)
                                                                            Result = DRAROVEL_Config.ParamColorAqua;
                                                                        else
                                                                            if ( _value == GIS_RENDER_COLOR)
                                                                                Result = DRAROVEL_Config.ParamColorDLG;
                                                                            else
                                                                                Result = TRTL.__Global.Format(
                                                                                            DRAROVEL_Config.ParamColorCustom, new System.Object[] {_value} );
            return Result;
        }

        /// <summary>
        /// Replace by _default if _value is '#default'. Otherwise return
        /// DRAROVEL_ChartStyle value according with a case insensitive string passed
        /// in a parameter:<br />
        /// '#default*<br />
        /// 'Pie'<br />
        /// 'Bar'<br />
        /// </summary>
        /// <param name="_value">string representation of DRAROVEL_ChartStyle
        /// type stored in textual settings (like project file etc.)</param>
        /// <param name="_default">used if _value is invalid</param>
        /// <returns>parameter representing for DRAROVEL_ChartStyle</returns>
        public static DRAROVEL_ChartStyle ParamChart (
            string _value,
            DRAROVEL_ChartStyle _default
          ) {
            // The default marker is matched exactly. Only the two chart names are recognised, and
            // any other text returns _default.
            if( _value == DRAROVEL_Config.ParamDefault )
                return _default;

            if( __Global.isParamChart(DRAROVEL_Config.ParamChartPie, _value) )
                return DRAROVEL_ChartStyle.gisChartStylePie;

            if( __Global.isParamChart(DRAROVEL_Config.ParamChartBar, _value) )
                return DRAROVEL_ChartStyle.gisChartStyleBar;

            return _default;
        }

        /// <summary>
        /// Construct parameter value from specific type (DRAROVEL_ChartStyle).
        /// </summary>
        /// <param name="_value">input value</param>
        /// <returns>constructed parameter value</returns>
        public static String ConstructParamChart (
            DRAROVEL_ChartStyle _value
        ) {
            String Result="";
            // A style with no case returns an empty string.
            switch (_value) {
                case DRAROVEL_ChartStyle.gisChartStylePie:
                    Result = DRAROVEL_Config.ParamChartPie;
                    break;
                case DRAROVEL_ChartStyle.gisChartStyleBar:
                    Result = DRAROVEL_Config.ParamChartBar;
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Replace by _default if _value is '#default'. Otherwise return
        /// DRAROVEL_LayerDormantMode value according with a case insensitive string
        /// passed in a parameter:<br />
        /// '#default'<br />
        /// 'Off'<br />
        /// 'Standard'<br />
        /// 'Aggressive'<br />
        /// </summary>
        /// <param name="_value">string representation of DRAROVEL_LayerDormantMode
        /// type stored in textual settings (like project file etc.)</param>
        /// <param name="_default">used if _value is invalid or db doesn't match</param>
        /// <returns>parameter representing for DRAROVEL_LayerDormantMode</returns>
        public static DRAROVEL_LayerDormantMode ParamDormant (
            string _value,
            DRAROVEL_LayerDormantMode _default
        ) {
            // The default marker is matched exactly. Any unrecognised text returns _default.
            if( _value == DRAROVEL_Config.ParamDefault )
                return _default ;

            if( __Global.isParamDormant(DRAROVEL_Config.ParamDormantOff, _value ) )
                return DRAROVEL_LayerDormantMode.gisLayerDormantOff;

            if( __Global.isParamDormant(DRAROVEL_Config.ParamDormantStandard, _value ) )
                return DRAROVEL_LayerDormantMode.gisLayerDormantStandard;

            if( __Global.isParamDormant(DRAROVEL_Config.ParamDormantAggressive, _value ) )
                return DRAROVEL_LayerDormantMode.gisLayerDormantAgressive;

            return _default ;
        }

        /// <summary>
        /// Construct parameter value from specific type (DRAROVEL_LayerDormantMode).
        /// </summary>
        /// <param name="_value">input value</param>
        /// <returns>constructed parameter value</returns>
        public static String ConstructParamDormant (
            DRAROVEL_LayerDormantMode _value
        ) {
            String Result="";
            // A mode with no case returns an empty string.
            switch (_value) {
                case DRAROVEL_LayerDormantMode.gisLayerDormantOff:
                    Result = DRAROVEL_Config.ParamDormantOff;
                    break;
                case DRAROVEL_LayerDormantMode.gisLayerDormantStandard:
                    Result = DRAROVEL_Config.ParamDormantStandard;
                    break;
                case DRAROVEL_LayerDormantMode.gisLayerDormantAgressive:
                    Result = DRAROVEL_Config.ParamDormantAggressive;
                    break;
            }

            return Result;
        }
        #endregion
    }
}
