/*
 * Fits a two-dimensional polynomial mapping of first, second or third order between the source and
 * destination coordinates of the active ground control points. It also fits a separate inverse
 * mapping the other way round, and applies either mapping to 2D and 3D points. Prepare calls
 * computeCoefficients twice, once for the forward fit and once for the inverse. Each call uses an
 * exact square solve when the active-point count equals the number of terms, and least squares
 * through normal equations otherwise; both end in the Gauss-Jordan solveSystem, which fills one
 * coefficient table. Transform and Untransform read those tables and are only meaningful after a
 * successful Prepare. LoadFromFile and SaveToFile keep the points and the order in a "Transform"
 * section, and loading re-runs Prepare for orders 1 to 3.
 */
namespace LorlaRel.NDK {
	using System ;
	using System.Runtime.InteropServices ;
	using LorlaRel.RTL ;
		/// <summary>
		///   Polynomial Ground Control Points Transformation object based on GCP set.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
		public class DRAROVEL_TransformPolynomial
			: DRAROVEL_TransformGCP
        {
        #region private fields
            /// <summary>
            /// Order chosen by the last Prepare call; it sets both the number of fitted terms (3, 6
            /// or 10) and which terms Transform and Untransform evaluate.
            /// </summary>
            private DRAROVEL_PolynomialOrder FPolynomialOrder ;
            /// <summary>
            /// Forward coefficients mapping source to destination, one point per term so X and Y
            /// are fitted independently. Index 0 is the constant, 1 and 2 the x and y terms, 3 to 5
            /// x², xy, y², and 6 to 9 x³, x²y, xy², y³.
            /// </summary>
            private DRAROVEL_Point[] FCoefficients ;
            /// <summary>
            /// Inverse coefficients with the same layout, fitted from destination back to source
            /// and read only by Untransform.
            /// </summary>
            private DRAROVEL_Point[] FInverseCoefficients ;
        #endregion //private fields

        #region protected

            /// <inheritdoc/>
            protected override void doDestroy()
            {
                base.doDestroy();
            }

        #endregion protected

            #region ctor
            /// <summary>
            ///   Object constructor.
            /// </summary>
            public DRAROVEL_TransformPolynomial()
            {
                // Starts at first order; the coefficient tables keep their default values until
                // Prepare fills them.
                FPolynomialOrder = DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst ;
                // Eleven slots are allocated, but solveSystem writes at most the first ten (third
                // order) and the evaluators read only indices 0 to 9.
                FCoefficients = new DRAROVEL_Point[11] ;
                FInverseCoefficients = new DRAROVEL_Point[11] ;
            }
        #endregion //ctor

        #region public methods
            /// <summary>
            ///   Prepare a object.
            /// </summary>
            /// <param name="_order">
            ///   Polynomial order to be computed
            /// </param>
            /// <returns>
            ///   true if object was sucessfully prepared
            /// </returns>
            public bool Prepare( DRAROVEL_PolynomialOrder
                                     _order
                                 )
            {
                // FRMS starts at a huge sentinel so a failed fit reports an effectively infinite
                // error; it is lowered only after both fits succeed.
                FRMS = 1.7e308;
                // The flag is raised before fitting because computeRms calls Transform, which
                // would otherwise return every input unchanged with FError 102 and make the
                // residual meaningless; the catch lowers it again if any step throws.
                bPrepared = true;
                bool res = false ;
                try {
                    // Stored before fitting because computeCoefficients reads it to pick the term
                    // count; it stays changed even when the fit fails.
                    FPolynomialOrder = _order;

                    // These work buffers are passed by reference so both fits reuse them;
                    // computeCoefficients resizes them to prmsnum each time and the solvers
                    // overwrite or zero every cell they read, so values from the forward pass do
                    // not carry into the inverse pass.
                    int prmsnum = 0;
                    double[][] ata = null;
                    double[] wy = null;
                    double[] wyi = null;
                    bool trygcp = false;
                    // First pass (trygcp false) fits source to destination into FCoefficients. Its
                    // return value is not kept because the second pass makes the same
                    // exact-or-least-squares choice from the same active-point count.
                    computeCoefficients( ref prmsnum, ref ata,
                                    ref wy, ref wyi, trygcp);

                    trygcp = true;

                    // Second pass fits destination back to source into FInverseCoefficients and
                    // reports whether the system was solved exactly.
                    bool tryres = computeCoefficients( ref prmsnum, ref ata,
                                    ref wy, ref wyi, trygcp);

                        // An exact solve has exactly as many active points as terms, so the
                        // polynomial passes through every point and the residual is zero;
                        // otherwise the residual is measured with the forward coefficients just
                        // computed.
                        if (tryres) {
                            FRMS = 0 ;
                        }
                        else {
                            FRMS = computeRms() ;
                        }

                    // Reached only when neither pass threw, so any error code left over from an
                    // earlier call is cleared.
                    FError = 0;
                    res = true;
                }
                catch ( Exception )
                {
                    // The solvers set FError (1, 100 or 101) before calling Abort; an exception
                    // arriving here leaves that code, FRMS at the sentinel and the object
                    // unprepared, so Transform then returns inputs unchanged.
                    bPrepared = false ;
                }
                // Marked modified whether or not the fit succeeded; LoadFromFile clears this again
                // after its own Prepare call.
                bModified = true ;
                return res ;
            }

            /// <inheritdoc cref=
            ///  "M:LorlaRel.NDK.DRAROVEL_Transform.Transform(LorlaRel.NDK.DRAROVEL_Point)"
            ///  />
            public override DRAROVEL_Point Transform(
                                    DRAROVEL_Point _ptg
                                )
            {
            double x2 , y2 , xy ;
            DRAROVEL_Point res1 = new DRAROVEL_Point() ;

if ( MessageProvider.Assert( 8620 ) ) return new DRAROVEL_Point() ;

                // Without a successful Prepare the input point comes back untouched with FError
                // 102, so callers must check FError to tell that from a real result.
                if( !bPrepared )
                {
                    FError = 102 ;
                    return _ptg ;
                }

                FError = 0 ;

                // Each case evaluates only the terms of its order; for an order outside these
                // three the default-constructed res1 is returned.
                switch (  FPolynomialOrder )
                {
                  case DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst :

                            // First order is an affine map, X = c1·x + c2·y + c0 on each axis.
                            // Example with c0=(10,20), c1=(2,0), c2=(0,3) and input (1,1): X =
                            // 2+0+10 = 12, Y = 0+3+20 = 23.
                            res1.X = FCoefficients[
                                       1
                                     ].X * _ptg.X
                                   + FCoefficients[
                                       2
                                     ].X * _ptg.Y
                                   + FCoefficients[
                                       0
                                     ].X
                                     ;

                            res1.Y = FCoefficients[
                                       1
                                     ].Y * _ptg.X
                                   + FCoefficients[
                                       2
                                     ].Y * _ptg.Y
                                   + FCoefficients[
                                       0
                                     ].Y
                                     ;
                      break ;

                  case DRAROVEL_PolynomialOrder.gisPolynomialOrderSecond :
                      // Squared and cross terms are computed once and shared by both axes, in the
                      // same order termValue uses for rows 4 to 6, so coefficient index n matches
                      // termValue row n+1.
                      x2 = _ptg.X * _ptg.X ;
                      y2 = _ptg.Y * _ptg.Y ;
                      xy = _ptg.X * _ptg.Y ;

                            res1.X = FCoefficients[
                                       1
                                     ].X * _ptg.X
                                   + FCoefficients[
                                       2
                                     ].X * _ptg.Y
                                   + FCoefficients[
                                       3
                                     ].X * x2
                                   + FCoefficients[
                                       4
                                     ].X * xy
                                   + FCoefficients[
                                       5
                                     ].X * y2
                                   + FCoefficients[
                                       0
                                     ].X
                                     ;

                            res1.Y = FCoefficients[
                                       1
                                     ].Y * _ptg.X
                                   + FCoefficients[
                                       2
                                     ].Y * _ptg.Y
                                   + FCoefficients[
                                       3
                                     ].Y * x2
                                   + FCoefficients[
                                       4
                                     ].Y * xy
                                   + FCoefficients[
                                       5
                                     ].Y * y2
                                   + FCoefficients[
                                       0
                                     ].Y
                                     ;
                      break ;

                  case DRAROVEL_PolynomialOrder.gisPolynomialOrderThird :
                      x2 = _ptg.X * _ptg.X ;
                      y2 = _ptg.Y * _ptg.Y ;
                      xy = _ptg.X * _ptg.Y ;

                      // Cubic terms are built from the squares already computed; x2y is x²·y and
                      // xy2 is x·y², matching termValue rows 8 and 9 and coefficient indices 7 and
                      // 8.
                      double x3 = x2 * _ptg.X ;
                      double y3 = y2 * _ptg.Y ;
                      double x2y = x2 * _ptg.Y ;
                      double xy2 = y2 * _ptg.X ;

                            res1.X = FCoefficients[
                                       1
                                     ].X * _ptg.X
                                   + FCoefficients[
                                       2
                                     ].X * _ptg.Y
                                   + FCoefficients[
                                       3
                                     ].X * x2
                                   + FCoefficients[
                                       4
                                     ].X * xy
                                   + FCoefficients[
                                       5
                                     ].X * y2
                                   + FCoefficients[
                                       6
                                     ].X * x3
                                   + FCoefficients[
                                       7
                                     ].X * x2y
                                   + FCoefficients[
                                       8
                                     ].X * xy2
                                   + FCoefficients[
                                       9
                                     ].X * y3
                                   + FCoefficients[
                                       0
                                     ].X
                                     ;

                            res1.Y = FCoefficients[
                                       1
                                     ].Y * _ptg.X
                                   + FCoefficients[
                                       2
                                     ].Y * _ptg.Y
                                   + FCoefficients[
                                       3
                                     ].Y * x2
                                   + FCoefficients[
                                       4
                                     ].Y * xy
                                   + FCoefficients[
                                       5
                                     ].Y * y2
                                   + FCoefficients[
                                       6
                                     ].Y * x3
                                   + FCoefficients[
                                       7
                                     ].Y * x2y
                                   + FCoefficients[
                                       8
                                     ].Y * xy2
                                   + FCoefficients[
                                       9
                                     ].Y * y3
                                   + FCoefficients[
                                       0
                                     ].Y
                                     ;
                      break ;
                }

                return res1 ;
            }

            /// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_Transform.Untransform(LorlaRel.NDK.DRAROVEL_Point)"/>
            public override DRAROVEL_Point Untransform(
                                         DRAROVEL_Point _ptg
                                       )
            {
            double x2 , y2 , xy ;
            DRAROVEL_Point res1 = new DRAROVEL_Point() ;

if ( MessageProvider.Assert( 8624 ) ) return new DRAROVEL_Point() ;

                // Same unprepared handling as Transform: the input comes back unchanged with
                // FError 102.
                if( !bPrepared )
                {
                    FError = 102 ;
                    return _ptg ;
                }

                FError = 0 ;

                switch (  FPolynomialOrder )
                {
                  case DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst :

                            // Mirrors Transform but reads FInverseCoefficients, which Prepare
                            // fitted with destination coordinates as inputs and source coordinates
                            // as targets. Since this is a separate fit, Untransform(Transform(p))
                            // in general only approximates p.
                            res1.X = FInverseCoefficients[
                                       1
                                     ].X * _ptg.X
                                   + FInverseCoefficients[
                                       2
                                     ].X * _ptg.Y
                                   + FInverseCoefficients[
                                       0
                                     ].X
                                     ;

                            res1.Y = FInverseCoefficients[
                                       1
                                     ].Y * _ptg.X
                                   + FInverseCoefficients[
                                       2
                                     ].Y * _ptg.Y
                                   + FInverseCoefficients[
                                       0
                                     ].Y
                                     ;
                    return res1 ;

                  case DRAROVEL_PolynomialOrder.gisPolynomialOrderSecond :
                      x2 = _ptg.X * _ptg.X ;
                      y2 = _ptg.Y * _ptg.Y ;
                      xy = _ptg.X * _ptg.Y ;

                            res1.X = FInverseCoefficients[
                                       1
                                     ].X * _ptg.X
                                   + FInverseCoefficients[
                                       2
                                     ].X * _ptg.Y
                                   + FInverseCoefficients[
                                       3
                                     ].X * x2
                                   + FInverseCoefficients[
                                       4
                                     ].X * xy
                                   + FInverseCoefficients[
                                       5
                                     ].X * y2
                                   + FInverseCoefficients[
                                       0
                                     ].X
                                     ;

                            res1.Y = FInverseCoefficients[
                                       1
                                     ].Y * _ptg.X
                                   + FInverseCoefficients[
                                       2
                                     ].Y * _ptg.Y
                                   + FInverseCoefficients[
                                       3
                                     ].Y * x2
                                   + FInverseCoefficients[
                                       4
                                     ].Y * xy
                                   + FInverseCoefficients[
                                       5
                                     ].Y * y2
                                   + FInverseCoefficients[
                                       0
                                     ].Y
                                     ;
                    return res1 ;

                  case DRAROVEL_PolynomialOrder.gisPolynomialOrderThird :
                      x2 = _ptg.X * _ptg.X ;
                      y2 = _ptg.Y * _ptg.Y ;
                      xy = _ptg.X * _ptg.Y ;

                      double x3 = x2 * _ptg.X ;
                      double y3 = y2 * _ptg.Y ;
                      double x2y = x2 * _ptg.Y ;
                      double xy2 = y2 * _ptg.X ;

                            res1.X = FInverseCoefficients[
                                       1
                                     ].X * _ptg.X
                                   + FInverseCoefficients[
                                       2
                                     ].X * _ptg.Y
                                   + FInverseCoefficients[
                                       3
                                     ].X * x2
                                   + FInverseCoefficients[
                                       4
                                     ].X * xy
                                   + FInverseCoefficients[
                                       5
                                     ].X * y2
                                   + FInverseCoefficients[
                                       6
                                     ].X * x3
                                   + FInverseCoefficients[
                                       7
                                     ].X * x2y
                                   + FInverseCoefficients[
                                       8
                                     ].X * xy2
                                   + FInverseCoefficients[
                                       9
                                     ].X * y3
                                   + FInverseCoefficients[
                                       0
                                     ].X
                                     ;

                            res1.Y = FInverseCoefficients[
                                       1
                                     ].Y * _ptg.X
                                   + FInverseCoefficients[
                                       2
                                     ].Y * _ptg.Y
                                   + FInverseCoefficients[
                                       3
                                     ].Y * x2
                                   + FInverseCoefficients[
                                       4
                                     ].Y * xy
                                   + FInverseCoefficients[
                                       5
                                     ].Y * y2
                                   + FInverseCoefficients[
                                       6
                                     ].Y * x3
                                   + FInverseCoefficients[
                                       7
                                     ].Y * x2y
                                   + FInverseCoefficients[
                                       8
                                     ].Y * xy2
                                   + FInverseCoefficients[
                                       9
                                     ].Y * y3
                                   + FInverseCoefficients[
                                       0
                                     ].Y
                                     ;
                    return res1 ;
                }

                // Reached only when the order matches none of the cases, returning a
                // default-constructed point.
                return res1 ;
            }

            /// <inheritdoc cref=
            ///  "M:LorlaRel.NDK.DRAROVEL_Transform.Transform3D_Ref(LorlaRel.NDK.DRAROVEL_Point3D)"
            ///  />
            public override void Transform3D_Ref( ref DRAROVEL_Point3D _ptg )
            {
            // Only X and Y go through the 2D transform; any other coordinate of the 3D point keeps
            // its value. The parameter is by reference, so the caller's point is updated in place,
            // and when Transform declines (unprepared) the values written back equal the
            // originals.
            DRAROVEL_Point res1 = new DRAROVEL_Point() ;

                res1.X = _ptg.X ;
                res1.Y = _ptg.Y ;

                res1 = Transform(res1) ;

                _ptg.X = res1.X ;
                _ptg.Y = res1.Y ;
            }

            /// <inheritdoc cref=
            ///  "M:LorlaRel.NDK.DRAROVEL_Transform.Untransform3D_Ref(LorlaRel.NDK.DRAROVEL_Point3D)"
            ///  />
            public override void Untransform3D_Ref( ref DRAROVEL_Point3D
                                    _ptg )
            {
            // Same in-place scheme as Transform3D_Ref, using the inverse coefficients through
            // Untransform.
            DRAROVEL_Point res1 = new DRAROVEL_Point() ;

                res1.X = _ptg.X ;
                res1.Y = _ptg.Y ;

                res1 = Untransform(res1) ;

                _ptg.X = res1.X ;
                _ptg.Y = res1.Y ;
            }

            /// <inheritdoc />
            public override void LoadFromFile( String _path )
            {
DRAROVEL_Ini ini ;
DRAROVEL_Tokenizer str ;
int i ;
int uid ;
DRAROVEL_Point ptsrc = new DRAROVEL_Point() ;
DRAROVEL_Point ptdst = new DRAROVEL_Point() ;
bool active ;
String str_active ;

if ( MessageProvider.Assert( 8628 ) ) return ;

                // Reads the section layout SaveToFile writes; the ini and tokenizer objects are
                // released in the two finally blocks even when parsing throws.
                ini = new DRAROVEL_Ini( null , _path ) ;
                try
                {
                    ini.Section = ("Transform")  ;
                    // Active defaults to true when the key is absent.
                    Active = ini.ReadBoolean(( @"Active") ,true)  ;
                    str = new DRAROVEL_Tokenizer() ;
                    try
                    {
                        // Existing points are dropped first so the file replaces the point list
                        // rather than extending it.
                        Clear() ;

                        // Keys GCP1, GCP2 and so on are read in turn until one does not split into
                        // six fields (a missing key yields the empty default) or GCP999 has been
                        // read. Numbering must therefore be contiguous, since a gap ends the list.
                        i = 1 ;
                        do {
                            str.Execute( ini.ReadString( LorlaRel.RTL.__Global.Format(
                                                  ( @"GCP%d") , new object[] {
                                               (i)}) , "")  , new []
                                {( ';')}) ;

                            if( str.Result.Count != 6 ) break ;

                            // Field order is uid; source X; source Y; destination X; destination
                            // Y; active flag, the same layout SaveToFile writes; coordinates are
                            // parsed with DotStrToFloat.
                            uid = LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Trim(  str.Result[ 0] )) ;

                            ptsrc.X = __Global.DotStrToFloat( LorlaRel.RTL.__Global.Trim(  str.Result[ 1]
                                      ) ) ;

                            ptsrc.Y = __Global.DotStrToFloat( LorlaRel.RTL.__Global.Trim(  str.Result[ 2]
                                      ) ) ;

                            ptdst.X = __Global.DotStrToFloat( LorlaRel.RTL.__Global.Trim(  str.Result[ 3]
                                      ) ) ;

                            ptdst.Y = __Global.DotStrToFloat( LorlaRel.RTL.__Global.Trim(  str.Result[ 4]
                                      ) ) ;

                            str_active = LorlaRel.RTL.__Global.Trim( str.Result[ 5] ) ;
                            // A flag that ParamBoolean reads as true makes the point active;
                            // otherwise the point is active only when the text matches "checked"
                            // through CompareText.
                            active = !__Global.ParamBoolean( str_active ,
                                        true) ? LorlaRel.RTL.__Global.CompareText( str_active ,
                                        "checked" ) == 0 : true ;

                            // ptsrc and ptdst are reused across iterations; each AddPoint call
                            // receives the values parsed for the current key.
                            AddPoint( ptsrc ,  ptdst ,  uid ,  active ) ;
                            i ++ ;
                        } while ( i!= 1000 )  ;
                        // Orders 1 to 3 trigger a fresh fit; any other value, including the
                        // default 0 for a missing key, leaves the points loaded without a Prepare
                        // call.
                        switch (  ini.ReadInteger( ( @"PolynomialOrder") ,
                                        0) )
                        {
                          case 1  :
                              Prepare( DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst) ;
                              break ;
                          case 2  :
                              Prepare( DRAROVEL_PolynomialOrder.gisPolynomialOrderSecond) ;
                              break ;
                          case 3  :
                              Prepare( DRAROVEL_PolynomialOrder.gisPolynomialOrderThird) ;
                              break ;
                          default :
                              break ;
                        }

                        // Read as a plain string, empty when the key is absent.
                        CuttingPolygon = ini.ReadString( ("CuttingPolygon") ,
                                           "")  ;
                    }
                    finally
                    {
                        object objStr = str ;
                        __Global.FreeObject( ref objStr ) ;
                        str  = null;
                    }
                }
                finally
                {
                    object objIni = ini ;
                    __Global.FreeObject( ref objIni ) ;
                    ini  = null;
                }

                // Cleared last because Prepare sets bModified to true; a freshly loaded transform
                // thus counts as unmodified.
                bModified = false ;
            }

            /// <inheritdoc />
            public override void SaveToFile( String _path )
            {
DRAROVEL_Ini ini ;
int i ;
int order ;
String str_active ;
String str_num ;

if ( !MessageProvider.Assert( 8632 ) ) return ;

                // Writes the layout LoadFromFile reads; the ini object is freed in the finally
                // block, and changes reach the file only through the Save call at the end.
                ini = new DRAROVEL_Ini( null , _path ) ;
                try
                {
                    ini.Section = ("Transform")  ;
                    ini.WriteBoolean(   ( @"Active")
                                     ,  Active
                                     ,  true
                                     ) ;

                    // Type names this transform kind in the section; LoadFromFile does not read it
                    // back.
                    ini.WriteString(   ( @"Type")
                                   ,  ( @"Polynomial")
                                   ,  ""
                                   ) ;

                    // Maps the enum back to the integer LoadFromFile expects; 0 makes the loader
                    // skip Prepare.
                    switch (  FPolynomialOrder )
                    {
                      case DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst  :
                          order = 1 ;
                          break ;
                      case DRAROVEL_PolynomialOrder.gisPolynomialOrderSecond  :
                          order = 2 ;
                          break ;
                      case DRAROVEL_PolynomialOrder.gisPolynomialOrderThird  :
                          order = 3 ;
                          break ;
                      default :
                          order = 0 ;
                          break ;
                    }
                    ini.WriteInteger(   ( @"PolynomialOrder")
                                    ,  order
                                    ,  0
                                    ) ;

                    // Points are written from GCP1 upward (index i becomes key i+1) to match the
                    // loader's 1-based loop. Coordinates get fifteen decimals, and the active flag
                    // goes through ConstructParamBoolean, which the loader reads back with
                    // ParamBoolean.
                    for ( i = 0 ; i <= lstGCPPoints.Count - 1 ; i++)
                    {
T_pointGCP point = lstGCPPoints[ i] as T_pointGCP;
                        str_active = __Global.ConstructParamBoolean(  point.Active ) ;
                        str_num = LorlaRel.RTL.__Global.Format(   ( @"GCP%d" ) , new object[] { (i + 1) } ) ;

                        ini.WriteString( str_num
                                        , LorlaRel.RTL.__Global.Format( ( @"%d;%.15f;%.15f;%.15f;%.15f;%s")
                                                , new object[] {
                                                  point.Uid
                                                , point.Src.X
                                                , point.Src.Y
                                                , point.Dst.X
                                                , point.Dst.Y
                                                , str_active
                                                } )
                                        ,  ""
                                        ) ;

                        ini.WriteString(  ( @"CuttingPolygon")
                                       ,  CuttingPolygon
                                       ,  ""
                                       ) ;
                    }

                    // Removes keys left over from an earlier, longer save, which the loader would
                    // otherwise read as extra points. Example: a file holding GCP1..GCP5 saved now
                    // with 3 points loses GCP4 and GCP5, and the scan stops at the empty GCP6. The
                    // scan also ends at GCP1000.
                    for ( i = lstGCPPoints.Count ; i <= 1000 - 1 ; i++)
                    {
                        str_num = LorlaRel.RTL.__Global.Format(   ( @"GCP%d" ) , new object[] { (i + 1) } ) ;

                        if( __Global.IsStringEmpty(
                                    ini.ReadString( str_num ,  "")  ) )
                            break ;

                        ini.IniObj.DeleteKey( ini.Section , str_num ) ;
                    }

                    // Commits the section to the file; bModified is cleared only after this
                    // returns.
                    ini.Save() ;
                }
                finally
                {
                    object objIni = ini ;
                    __Global.FreeObject( ref objIni ) ;
                    ini  = null;
                }
                bModified = false ;
            }

        #endregion //public methods

        #region public properties
            /// <summary>
            ///   Polynomial order to be used in calculations.
            /// </summary>
            public DRAROVEL_PolynomialOrder PolynomialOrder {
                // Read-only; the order changes only through Prepare, which LoadFromFile also
                // calls.
                get {
                                           return FPolynomialOrder ;
                }
            }
        #endregion //public properties

        #region private methods
            /// <summary>
            /// Indexes lstGCPPoints with an as-cast, so an item that is not a T_pointGCP yields
            /// null; the callers here dereference the result straight away.
            /// </summary>
            private T_pointGCP getPoint(
                                             int a
                                           )
            {
                              return lstGCPPoints[a] as T_pointGCP;
            }

            /// <summary>
            /// Root-mean-square residual of the forward fit over active points. Each source goes
            /// through Transform, its squared distance to the destination is summed, and the square
            /// root of the mean is returned. Example: residuals (3,4) and (0,0) give 25 and 0, so
            /// sqrt(25/2) ≈ 3.54. Relies on bPrepared already being true, which Prepare arranges.
            /// </summary>
            private double computeRms()
            {
int i ;
double res1 ;
int cnt ;

if ( MessageProvider.Assert( 8636 ) ) return 0 ;

                res1 = 0.0 ;
                cnt = 0 ;

                for ( i = 0 ; i <= lstGCPPoints.Count - 1 ; i++)
                {
                    if( !getPoint(
                             i).Active ) continue ;

                    cnt ++ ;
                    DRAROVEL_Point test = Transform(  getPoint(
                                                          i).Src ) ;

double e = LorlaRel.RTL.__Global.Sqr(  test.X -  getPoint(
                      i).Dst.X )+ LorlaRel.RTL.__Global.Sqr(  test.Y -  getPoint(
                                                      i).Dst.Y )
                            ;

                        res1 += e ;
                }

                return LorlaRel.RTL.__Global.Sqrt(  res1 / cnt );
            }

            /// <summary>
            /// Value of the row-th monomial at (a,b), with 1-based rows matching coefficient index
            /// row-1: 1, a, b, a², ab, b², a³, a²b, ab², b³. Example: row 8 at (2,3) gives 2·2·3 =
            /// 12. Rows outside 1..10 give 0.
            /// </summary>
            private double termValue(
                                           int row ,
                                           double a ,
                                           double b
                                         )
            {
double rs ;

if ( MessageProvider.Assert( 8640 ) ) return 0 ;

                switch (  row )
                {
                  case 1 :
                    rs = 1 ;
                    break ;
                  case 2 :
                    rs = a ;
                    break ;
                  case 3 :
                    rs = b ;
                    break ;
                  case 4 :
                    rs = a * a ;
                    break ;
                  case 5 :
                    rs = a * b ;
                    break ;
                  case 6 :
                    rs = b * b ;
                    break ;
                  case 7 :
                    rs = a * a * a ;
                    break ;
                  case 8 :
                    rs = a * a * b ;
                    break ;
                  case 9 :
                    rs = a * b * b ;
                    break ;
                  case 10 :
                    rs = b * b * b ;
                    break ;
                  default :
                    rs = 0 ;
                    break ;
                }
                return rs ;
            }

            /// <summary>
            /// Solves the ap×ap systems A·c = yx and A·c = yy together by Gauss-Jordan elimination
            /// with partial pivoting, changing A, yx and yy in place. Afterwards A is diagonal, so
            /// each coefficient is a right-hand side divided by its diagonal entry. isGCP picks
            /// FCoefficients or FInverseCoefficients as the destination. Loop indices are 1-based
            /// and shifted by one on access.
            /// </summary>
            private void solveSystem(
                                                    int ap ,
                                                    double[][] A ,
                                                    double[] yx ,
                                                    double[] yy ,
                                                    bool isGCP
                                                )
            {
int i ;
int j ;
int k ;
int m ;
double piv ;
double tmp ;

if ( MessageProvider.Assert( 8644 ) ) {
                for ( i = 1 ; i <= ap ; i++)
                {
                    // Partial pivoting: finds the entry of largest magnitude in column i from row
                    // i down, which limits rounding when dividing by the pivot.
                    j = i ; piv=A[ i-1][j-1];
                    m = i ;
                    for ( k = i + 1 ; k <= ap ; k++)
                    {
                        tmp = LorlaRel.RTL.__Global.Abs(  A[ k-1][j-1] ) ;
                        if( tmp > LorlaRel.RTL.__Global.Abs(  piv ) )
                        {
                            piv = A[ k-1][j-1] ; m = k ;
                        }
                    }

                    // A zero pivot means column i is zero from the diagonal down, so the matrix is
                    // singular (for instance repeated or collinear control points); FError 100 is
                    // set before Abort.
                    if( piv==0 )
                    {
                        FError = 100 ;
                        LorlaRel.RTL.__Global.Abort() ;
                    }

                    // Swaps the whole pivot row with row i, together with both right-hand sides,
                    // so each equation stays intact.
                    if( m != i )
                    {
                        for ( j = 1 ; j <= ap ; j++)
                        {
                            tmp = A[ m-1][j-1];
                            A[m-1][j-1]=A[i-1][j-1];
                            A[i-1][j-1]=tmp;
                        }

                        tmp=yx[ m-1];
                        yx[m-1]=yx[i-1];
                        yx[i-1]=tmp;

                        tmp=yy[ m-1];
                        yy[m-1]=yy[i-1];
                        yy[i-1]=tmp;
                    }

                    // Eliminates column i from every other row, above as well as below, which
                    // makes A diagonal rather than triangular. Columns left of i are already zero
                    // in row i, so the update starts at column i.
                    k = 1 ;
                    do {
                        if( k != i )
                        {
                            tmp = A[ k-1][i-1] / piv ;
                            for ( j = i ; j <= ap ; j++)
                            {
                                A[ k-1][j-1] = A[ k-1][j-1] - ( tmp ) *
                                              A[ i-1][j-1] ;
                            }
                            // The same multiple is applied to both right-hand sides, so the X and
                            // Y fits share one elimination.
                            yx[ k-1] = yx[ k-1] - ( tmp ) * yx[ i-1] ;
                            yy[ k-1] = yy[ k-1] - ( tmp ) * yy[ i-1] ;
                        }
                        k ++ ;
                    } while ( k!= ap+1 )  ;
                }

                // Back-substitution reduces to one division per row because the off-diagonal
                // entries are now zero.
                for ( i = 1 ; i <= ap ; i++)
                {
                    if( !isGCP )
                    {
                        FCoefficients[ i-1].X = yx
                                                         [ i-1] /
                                                     A[ i-1][i-1] ;
                        FCoefficients[ i-1].Y = yy
                                                         [ i-1] /
                                                     A[ i-1][i-1] ;
                    }
                    else {
                        FInverseCoefficients[ i-1].X =
                                                     yx[ i-1] /
                                                     A[ i-1][i-1] ;
                        FInverseCoefficients[ i-1].Y =
                                                     yy[ i-1] /
                                                     A[ i-1][i-1] ;
                    }
                }
}
            }

            /// <summary>
            /// Builds the normal equations (MᵀM)·c = Mᵀy, where M holds one row of termValue
            /// results per active point, then hands them to solveSystem. For the forward fit (isGCP
            /// false) the terms come from source coordinates and the targets are destination X and
            /// Y; the inverse fit swaps those roles.
            /// </summary>
            private void solveLeastSquares(
                                                    int ap ,
                                                    double[][] A ,
                                                    double[] yx ,
                                                    double[] yy ,
                                                    bool isGCP
                                                )
            {
int i ;
int np ;
int k ;
int b ;

if ( MessageProvider.Assert( 8648 ) ) {
                // Clears the upper triangle and both right-hand sides, since the buffers may hold
                // values from a previous solve; the lower triangle is overwritten by the mirroring
                // step below.
                for ( i = 1 ; i <= ap ; i++)
                {
                    for ( np = i ; np <= ap ; np++)
                    {
                        A[ i-1][np-1] = 0 ;
                        yx[ i-1] = 0 ;
                        yy[ i-1] = 0 ;
                    }
                }

                // k counts the active points and is checked after accumulation.
                k = 0 ;
                for ( b = 0 ; b <= lstGCPPoints.Count - 1 ; b ++)
                {
                    if( !getPoint(
                             b).Active ) continue ;

                    k ++ ;

                    for ( i = 1 ; i <= ap ; i++)
                    {
                        // Only entries with np ≥ i are accumulated; each adds the product of terms
                        // i and np at this point, one point's share of MᵀM.
                        for ( np = i ; np <= ap ; np++)
                        {
                            if( !isGCP )
                            {
                                A[ i-1][np-1] = A[ i-1][np-1] +
                                               termValue(
                                               i ,
                                               getPoint(
                                                    b).Src.X ,
                                               getPoint(
                                                    b).Src.Y )* termValue(
                                               np ,
                                               getPoint(
                                                    b).Src.X ,
                                               getPoint(
                                                    b).Src.Y )
                                               ;
                            }
                            else {
                                A[ i-1][np-1] = A[ i-1][np-1] +
                                               termValue(
                                               i ,
                                               getPoint(
                                                    b).Dst.X ,
                                               getPoint(
                                                    b).Dst.Y )* termValue(
                                               np ,
                                               getPoint(
                                                    b).Dst.X ,
                                               getPoint(
                                                    b).Dst.Y )
                                               ;
                            }
                        }

                        // Right-hand sides add the target coordinate times term i, one point's
                        // share of Mᵀy.
                        if( !isGCP )
                        {
                            yx[ i-1] = yx[ i-1] +
                                       getPoint(
                                            b).Dst.X *
                                       termValue(
                                       i ,
                                       getPoint(
                                            b).Src.X ,
                                       getPoint(
                                            b).Src.Y )
                                       ;
                            yy[ i-1] = yy[ i-1] +
                                       getPoint(
                                            b).Dst.Y *
                                       termValue(
                                       i ,
                                       getPoint(
                                            b).Src.X ,
                                       getPoint(
                                            b).Src.Y )
                                       ;
                        }
                        else {
                            yx[ i-1] = yx[ i-1] +
                                       getPoint(
                                            b).Src.X *
                                       termValue(
                                       i ,
                                       getPoint(
                                            b).Dst.X ,
                                       getPoint(
                                            b).Dst.Y )
                                       ;

                            yy[ i-1] = yy[ i-1] +
                                       getPoint(
                                            b).Src.Y *
                                       termValue(
                                       i ,
                                       getPoint(
                                            b).Dst.X ,
                                       getPoint(
                                            b).Dst.Y )
                                       ;
                        }
                    }
                }

                // Least squares needs more active points than terms; with k ≤ ap FError is set to
                // 1 before Abort. computeCoefficients routes an exactly matching count to
                // solveExact instead.
                if( k <= ap )
                {
                    FError = 1 ;
                    LorlaRel.RTL.__Global.Abort() ;
                }

                // make matrix symatric
                for ( i = 2 ; i <= ap ; i++)
                {
                    // Copies each upper-triangle entry into its mirror below the diagonal; the
                    // diagonal copies onto itself.
                    for ( np = 1 ; np <= i ; np++)
                    {
                        A[ i-1][np-1] = A[ np-1][i-1] ;
                    }
                }

                solveSystem( ap ,
                                           A ,  yx ,  yy ,  isGCP ) ;
}
            }

            /// <summary>
            /// Square system for exactly ap active points: row k holds the ap terms of the k-th
            /// active point, and the targets are its destination (forward) or source (inverse)
            /// coordinates, so the result passes through every point. Unlike the other solvers,
            /// isGCP is the second parameter here.
            /// </summary>
            private void solveExact(
                                                    int ap ,
                                                    bool isGCP ,
                                                    double[][] A ,
                                                    double[] yx ,
                                                    double[] yy
                                                )
            {
int i ;
int k ;
int j ;

if ( MessageProvider.Assert( 8652 ) ) {
                k = 0 ;
                for ( i = 0 ; i <= lstGCPPoints.Count - 1 ; i ++)
                {
                    if( !getPoint(
                             i).Active ) continue ;
                    // k is the compacted row index, so inactive points leave no gaps in A.
                    k ++ ;

                    for ( j = 1 ; j <= ap ; j++)
                    {
                        if( !isGCP )
                        {
                            A[ k-1][j-1] = termValue(
                                          j ,
                                          getPoint(
                                               i).Src.X ,
                                          getPoint(
                                               i).Src.Y )
                                          ;
                        }
                        else {
                            A[ k-1][j-1] = termValue(
                                          j ,
                                          getPoint(
                                               i).Dst.X ,
                                          getPoint(
                                               i).Dst.Y )
                                          ;
                        }
                    }

                    if( !isGCP )
                    {
                        yx[ k-1] = getPoint(
                                        i).Dst.X ;

                        yy[ k-1] = getPoint(
                                        i).Dst.Y ;
                    }
                    else {
                        yx[ k-1] = getPoint(
                                        i).Src.X ;

                        yy[ k-1] = getPoint(
                                        i).Src.Y ;
                    }
                }

                // The square system must have exactly ap rows; otherwise FError is set to 1 before
                // Abort.
                if( k != ap )
                {
                    FError = 1 ;
                    LorlaRel.RTL.__Global.Abort() ;
                }

                solveSystem( ap ,
                                           A ,  yx ,  yy ,  isGCP ) ;
            }
}

            /// <summary>
            /// Sizes the work buffers to the term count of the current order (3, 6 or 10), checks
            /// for enough active points, and dispatches to the exact or least-squares solver, with
            /// trygcp selecting the inverse fit. Returns true when the solve was exact, which
            /// Prepare turns into a zero residual.
            /// </summary>
            private bool computeCoefficients(
                                                    ref int prmsnum ,
                                                    ref double[][] ata ,
                                                    ref double[] wy ,
                                                    ref double[] wyi ,
                                                    bool trygcp
                                                )
            {
int i ;
int num = 0 ;

if ( !MessageProvider.Assert( 8656 ) ) {
                            switch (  FPolynomialOrder )
                {
                  case DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst :
                    prmsnum = 3 ;
                    break ;
                  case DRAROVEL_PolynomialOrder.gisPolynomialOrderSecond :
                    prmsnum = 6 ;
                    break ;
                  case DRAROVEL_PolynomialOrder.gisPolynomialOrderThird :
                    prmsnum = 10 ;
                    break ;
                }

                num = 0 ;
                for ( i = 0 ; i <= lstGCPPoints.Count - 1 ; i ++)
                {
                    if( !getPoint(
                             i).Active ) continue ;
                    num ++ ;
                }

                // Fewer active points than terms leaves the system underdetermined; FError 101 is
                // set before Abort.
                if( num < prmsnum )
                {
                    FError = 101 ;
                    LorlaRel.RTL.__Global.Abort() ;
                }
} 

                // ata becomes prmsnum rows of prmsnum columns, and wy and wyi hold the X and Y
                // right-hand sides.
                LorlaRel.RTL.__Global.SetLength( ref ata , prmsnum ) ;
                for ( i = 0 ; i <= prmsnum - 1 ; i ++)
                {
                    LorlaRel.RTL.__Global.SetLength( ref ata[ i], prmsnum ) ;
                }

                LorlaRel.RTL.__Global.SetLength( ref wy , prmsnum ) ;
                LorlaRel.RTL.__Global.SetLength( ref wyi , prmsnum ) ;

                // Example: second order needs 6 terms; 6 active points select solveExact, 8 select
                // least squares, and 4 fall below the minimum checked above.
                if( num == prmsnum )
                {
                    solveExact( prmsnum ,
                                               trygcp ,  ata ,  wy ,  wyi ) ;
                }
                else {
                    solveLeastSquares( prmsnum ,
                                               ata ,  wy ,  wyi ,  trygcp ) ;
                }

                return ( num == prmsnum );
            }
        #endregion //private methods
	}
}
