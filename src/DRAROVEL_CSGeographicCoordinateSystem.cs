using System;
#if ADONET
using LorlaRel.DBXChange;
#endif

namespace LorlaRel.NDK
{
	using LorlaRel.RTL ;

	#region DRAROVEL_CSGeographicCoordinateSystem

	/// <summary>
	///   Class representing a STANDARD geographic coordinate system.
	/// </summary>
	public partial class DRAROVEL_CSGeographicCoordinateSystem : DRAROVEL_CSCoordinateSystem
    {
        #region Metaclass

        public class MetaClass
        {
            internal static readonly DRAROVEL_CSGeographicCoordinateSystem.MetaClass fInstance;

            static MetaClass()
            {
                fInstance = new DRAROVEL_CSGeographicCoordinateSystem.MetaClass( );
            }

            /// <summary>
            ///    Shared instance of the metaclass.
            /// </summary>
            public static DRAROVEL_CSGeographicCoordinateSystem.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            ///    Type of the class described by the metaclass.
            /// </summary>
            public virtual Type ActualType
            {
                get
                {
                    return typeof( DRAROVEL_CSGeographicCoordinateSystem );
                }
            }

            /// <summary>
            ///    Create an instance of a DRAROVEL_CSGeographicCoordinateSystem class.
            /// </summary>
            /// <param name="_epsg"> EPSG code of CS.  </param>
            /// <param name="_wkt"> Well Known Text of CS.</param>
            /// <param name="_datum">datum object for coordinate system</param>
            /// <param name="_prime_meridian"> prime meridian</param>
            /// <param name="_units">units used on coordinate system</param>
            /// <returns>DRAROVEL_CSGeographicCoordinateSystem instance</returns>
            public virtual Object @new( int _epsg ,
                                        string _wkt ,
                                        int _datum ,
                                        int _prime_meridian ,
                                        int _units
                ) { return new DRAROVEL_CSGeographicCoordinateSystem( _epsg , _wkt , _datum , _prime_meridian , _units
                    ); }

            /// <summary>
            ///    Create an instance of a DRAROVEL_CSGeographicCoordinateSystem class.
            /// </summary>
            /// <param name="_epsg"> EPSG code of CS.  </param>
            /// <param name="_wkt"> Well Known Text of CS.</param>
            /// <param name="_datum">datum object for coordinate system</param>
            /// <param name="_prime_meridian"> prime meridian</param>
            /// <param name="_units">units used on coordinate system</param>
            /// <param name="_reversed">if true, then x and y axis should be switch</param>
            /// <param name="_area">area type</param>
            /// <returns>DRAROVEL_CSGeographicCoordinateSystem instance</returns>
            public virtual Object @new( int _epsg ,
                                        string _wkt ,
                                        int _datum ,
                                        int _prime_meridian ,
                                        int _units ,
                                        bool _reversed ,
                                        int _area
                ) { return new DRAROVEL_CSGeographicCoordinateSystem( _epsg , _wkt , _datum , _prime_meridian , _units , _reversed , _area
                    ); }

        };
        #endregion

        public virtual DRAROVEL_CSGeographicCoordinateSystem.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSGeographicCoordinateSystem.MetaClass.fInstance;
        }

        #region Variables

		private DRAROVEL_CSDatum FDatum ;
		private DRAROVEL_CSPrimeMeridian FPrimeMeridian ;
		private DRAROVEL_CSUnits FUnits ;
		private int FAreaEPSG ;
		#endregion

		/// <summary>
		///   Create an instance of a DRAROVEL_CSGeographicCoordinateSystem class.
		/// </summary>
		/// <param name="_epsg"> EPSG code of CS.  </param>
		/// <param name="_wkt"> Well Known Text of CS.</param>
		/// <param name="_datum">datum object for coordinate system</param>
        /// <param name="_prime_meridian"> prime meridian</param>
        /// <param name="_units">units used on coordinate system</param>
        public DRAROVEL_CSGeographicCoordinateSystem( int _epsg ,
                                                  string _wkt ,
                                                  int _datum ,
                                                  int _prime_meridian ,
                                                  int _units
                                                ) : this( _epsg , _wkt , _datum , _prime_meridian , _units , true , 0  )
        {
        }

        /// <summary>
        ///   Create an instance of a DRAROVEL_CSGeographicCoordinateSystem class.
        /// </summary>
        /// <param name="_epsg"> EPSG code of CS.  </param>
        /// <param name="_wkt"> Well Known Text of CS.</param>
        /// <param name="_datum">EPSG code of the datum</param>
        /// <param name="_prime_meridian">EPSG code of the prime meridian</param>
        /// <param name="_units">EPSG code of the angular units</param>
        /// <param name="_reversed">if true, then x and y axis are switched</param>
        /// <param name="_area">EPSG code of the area of use</param>
        /// <exception cref="EGIS_Exception">thrown if the datum, the prime meridian or the
        ///   units do not exist</exception>
        public DRAROVEL_CSGeographicCoordinateSystem( int _epsg ,
                                                  string _wkt ,
                                                  int _datum ,
                                                  int _prime_meridian ,
                                                  int _units ,
                                                  bool _reversed ,
                                                  int _area
                                                ) : base( _epsg , _wkt )
        {
            FDatum = __Global.CSDatumList().ByEPSG( _datum ) ;
            if ( FDatum == null )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_PRJ_DATUM_NOEXIST ), "", _datum );

            FPrimeMeridian = __Global.CSPrimeMeridianList().ByEPSG( _prime_meridian ) ;
            if ( FPrimeMeridian == null )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_PRJ_PRIMEMERIDIAN_NOEXIST ), "", _prime_meridian );

            FUnits = __Global.CSUnitsList().ByEPSG( _units ) ;
            if ( FUnits == null )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_PRJ_UNITS_NOEXIST ), "", _units );

            FReversedCoordinates = _reversed ;
            FAreaEPSG = _area ;
        }

        public override void Assign( Object _source )
        {
            base.Assign( _source ) ;
			FDatum = ( _source as DRAROVEL_CSGeographicCoordinateSystem ).FDatum ;
			FPrimeMeridian = ( _source as DRAROVEL_CSGeographicCoordinateSystem ).FPrimeMeridian ;
            FUnits = ( _source as DRAROVEL_CSGeographicCoordinateSystem ).FUnits;
        }

		protected override string getFullWKT()
		{
            DRAROVEL_CSAbstract csa;
            string csawkt;

			csa = __Global.esriGeocsMapList().ByEPSG( EPSG ) ;
			 if( csa != null )
				 csawkt = csa.WKT ;
			 else
				 csawkt = WKT ;
			
			csa = __Global.esriDatumMapList().ByEPSG( Datum.EPSG ) ;
			string datumwkt ;
             if( csa != null ) {
                datumwkt = csa.WKT;
             } else {
                datumwkt = Datum.WKT;
             }
            double units_factor = Units.Factor;
             
            string result = LorlaRel.RTL.__Global.Format(StringTable.Get(
                464966),
								new Object[] {
							csawkt,datumwkt,
							 Datum.Ellipsoid.WKT
								, __Global.DotFloatToStr(Datum.Ellipsoid.SemiMajor)
								, __Global.DotFloatToStr(Datum.Ellipsoid.InverseFlattering)
	 							, cswellKnownFragment(Datum.Ellipsoid)
								, towgs84WktRepresentation(Datum.Transform)
								, cswellKnownFragment(Datum)
								, PrimeMeridian.WKT
								, __Global.DotFloatToStr(LorlaRel.RTL.__Global.RadToDeg(PrimeMeridian.Longitude))
								, cswellKnownFragment(PrimeMeridian)
								, Units.WKT 
								, __Global.DotFloatToStr(units_factor)
								, cswellKnownFragment(Units)
								, cswellKnownFragment(this)
								});

            return result;
		}

        protected override DRAROVEL_Extent getValidityExtentWGS()
        {
            DRAROVEL_Extent e = __Global.GisExtent(
                -Math.PI,
                -__Global.PIHALF,
                Math.PI,
                __Global.PIHALF
            );
            
            return e;
        }

        protected override object getBoundings(bool _wgs)
        {
            DRAROVEL_Extent e = __Global.GisExtent(
                -Math.PI,
                -__Global.PIHALF,
                Math.PI,
                __Global.PIHALF
            );
            DRAROVEL_ShapePolygon s = new DRAROVEL_ShapePolygon(  );
            s.AddPart();
            s.AddPoint(__Global.GisPoint(e.XMin, e.YMin));
            s.AddPoint(__Global.GisPoint(e.XMin, e.YMax));
            s.AddPoint(__Global.GisPoint(e.XMax, e.YMax));
            s.AddPoint(__Global.GisPoint(e.XMax, e.YMin));
            s.AddPoint(__Global.GisPoint(e.XMin, e.YMin));
            return s;
        }

        public override DRAROVEL_Point ToGeocs(DRAROVEL_Point _coords)
        {
            return _coords ;
        }

        public override DRAROVEL_Point3D ToGeocs3D(DRAROVEL_Point3D _coords)
        {
            return _coords;
        }

        public override DRAROVEL_Point FromGeocs(DRAROVEL_Point _coords)
        {
            return _coords ;
        }

        public override DRAROVEL_Point3D FromGeocs3D(DRAROVEL_Point3D _coords)
        {
            return _coords;
        }
        public override void ToWGS3D_Ref( ref DRAROVEL_Point3D _coords )
        {
            _coords.X = _coords.X * FUnits.Factor ;
            _coords.Y = _coords.Y * FUnits.Factor ;

            _coords.X = _coords.X + FPrimeMeridian.Longitude ;

            FDatum.ToWGS3D_Ref( ref _coords ) ;
        }

        public override void FromWGS3D_Ref( ref DRAROVEL_Point3D _coords )
        {
            FDatum.FromWGS3D_Ref( ref _coords ) ;

            _coords.X = _coords.X - FPrimeMeridian.Longitude ;

            _coords.X = _coords.X / FUnits.Factor ;
            _coords.Y = _coords.Y / FUnits.Factor ;
        }

        public override DRAROVEL_Extent ExtentFromWGS( DRAROVEL_Extent _extent )
        {
            DRAROVEL_Point3D pt1, pt2 ;
            DRAROVEL_Extent ext = new DRAROVEL_Extent( ) ;

			pt1 = __Global.GisPoint3D( _extent.XMin, _extent.YMin, 0 ) ;
            pt2 = __Global.GisPoint3D( _extent.XMax, _extent.YMax, 0 ) ;

            FDatum.FromWGS3D_Ref( ref pt1 ) ;
            FDatum.FromWGS3D_Ref( ref pt2 ) ;

            ext.XMin = pt1.X / FUnits.Factor ;
            ext.YMin = pt1.Y / FUnits.Factor ;
            ext.XMax = pt2.X / FUnits.Factor ;
            ext.YMax = pt2.Y / FUnits.Factor ;
            return ext ;
        }

        public override DRAROVEL_Extent ExtentToWGS( DRAROVEL_Extent _extent )
        {
            DRAROVEL_Point3D pt1, pt2 ;
            DRAROVEL_Extent ext = new DRAROVEL_Extent( ) ;

			pt1 = __Global.GisPoint3D( _extent.XMin * FUnits.Factor, _extent.YMin * FUnits.Factor, 0 ) ;
            pt2 = __Global.GisPoint3D( _extent.XMax * FUnits.Factor, _extent.YMax * FUnits.Factor, 0 ) ;

            Datum.ToWGS3D_Ref( ref pt1 ) ;
            Datum.ToWGS3D_Ref( ref pt2 ) ;

            ext.XMin = pt1.X ;
            ext.YMin = pt1.Y ;
            ext.XMax = pt2.X ;
            ext.YMax = pt2.Y ;
            return ext ;
        }

        //Properties

		/// <summary>
		///   Geodetic datum of coordinate system.
		/// </summary>
		public DRAROVEL_CSDatum Datum
        {
            get
            {
                return FDatum;
            }
        }

		/// <summary>
		///   The prime meridian of the geographic coordinate system.
		/// </summary>
		public DRAROVEL_CSPrimeMeridian PrimeMeridian
        {
            get
            {
                return FPrimeMeridian;
            }
        }

		/// <summary>
		///   Angular units for the geographic coordinate system.
		/// </summary>
		public DRAROVEL_CSUnits Units
        {
            get
            {
                return FUnits;
            }
        }

        private string cswellKnownFragment(DRAROVEL_CSAbstract cs)
        {
            return "";
        }

        private string towgs84WktRepresentation(DRAROVEL_CSTransformAbstract ta)
        {
            if (ta != null)
            {
                switch (ta.Method)
                {
                    case 9603: return LorlaRel.RTL.__Global.Format(StringTable.Get(
                        465194),
                            new object[] {__Global.DotFloatToStr(ta.A), __Global.DotFloatToStr(ta.B), __Global.DotFloatToStr(ta.C),
                                          __Global.DotFloatToStr(0), __Global.DotFloatToStr(0), __Global.DotFloatToStr(0), __Global.DotFloatToStr(0)});
                    case 9606: return LorlaRel.RTL.__Global.Format(StringTable.Get(
                        465258),
                            new object[] {__Global.DotFloatToStr(ta.A), __Global.DotFloatToStr(ta.B), __Global.DotFloatToStr(ta.C),
                                          __Global.DotFloatToStr(LorlaRel.RTL.__Global.RadToDeg(ta.D) *
                                 3600 ),
                                          __Global.DotFloatToStr(LorlaRel.RTL.__Global.RadToDeg(ta.E) *
                                 3600 ),
                                          __Global.DotFloatToStr(LorlaRel.RTL.__Global.RadToDeg(ta.F) *
                                 3600 ),
                                          __Global.DotFloatToStr(ta.G * 1000000)});
                    case 9607: return LorlaRel.RTL.__Global.Format(StringTable.Get(
                        465322),
                            new object[] {__Global.DotFloatToStr(ta.A), __Global.DotFloatToStr(ta.B), __Global.DotFloatToStr(ta.C),
                                          /*reverse*/
                                          __Global.DotFloatToStr(LorlaRel.RTL.__Global.RadToDeg(-ta.D) *
                                 3600 ),
                                          __Global.DotFloatToStr(LorlaRel.RTL.__Global.RadToDeg(-ta.E) *
                                 3600 ),
                                          __Global.DotFloatToStr(LorlaRel.RTL.__Global.RadToDeg(-ta.F) *
                                 3600 ),
                                          __Global.DotFloatToStr(ta.G * 1000000)});
                }
                return "";
            }
            return LorlaRel.RTL.__Global.Format(StringTable.Get(
                465386),
                    new object[] {__Global.DotFloatToStr(0), __Global.DotFloatToStr(0), __Global.DotFloatToStr(0),
                                          __Global.DotFloatToStr(0), __Global.DotFloatToStr(0), __Global.DotFloatToStr(0),
                                          __Global.DotFloatToStr(0), __Global.DotFloatToStr(0)});
        }
    }
	#endregion

}
