using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///   This class implements the Putnins_P4p Cartogram Projection.<br />
	///   Example of the projected and geographic coordinates:
	///   <code>
	///     var
	///       cs : DRAROVEL_CSCoordinateSystem ;
	///    begin
	///       cs := DRAROVEL_CSFactory.ByEPSG(23457); // Putnins_P4p Cartogram Projection
	///       Result := cs.ToGeocs(cs.FromCS(Point(100, 500)));
	///    end;
	///   </code>
	/// </summary>
	public class DRAROVEL_CSProjPutnins_P4p : DRAROVEL_CSProjAbstract
	{
		protected double Q_C_x;
		protected double Q_C_y;

		#region Projection properties implementation

		// We have defaults for all parameters, but here we return what is really important
		protected internal override void datumChanged ( )
		{
			//lint -e{1536} ; this method was meant to be operable in inherited classes
			base.datumChanged();

			// Limits the valid area to the central meridian plus or minus about pi, and to
			// latitudes from 0 to about pi/2, as these arguments are passed.
			setValidity(
						FParameters.CentralMeridian, 3.141418120664594,
						0,                  1.570621793869697
					   );
		}

		#endregion Projection properties implementation

		/// <summary>
		///   Create an instance of the projection coordinate system.
		/// </summary>
		/// <param name="_epsg">
		///   EPSG identification
		/// </param>
		/// <param name="_wkt">
		///   WKT name of coordinate system
		/// </param>
		public DRAROVEL_CSProjPutnins_P4p ( int _epsg, String _wkt ) : base( _epsg, _wkt )
		{
			// Every constructor in this family sets the same flags. A subclass constructor runs
			// after this one, so its own assignments decide the final values.
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;

			FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian |
							  DRAROVEL_CSProjParameter.gppFalseEasting |
							  DRAROVEL_CSProjParameter.gppFalseNorthing;

			FIsRevertible = true;
			FIsEllipsoid  = false;
			FIsSpheroid   = true;
			FDescription  = "";

			// Shared with DRAROVEL_CSProjWerenskiold_I, which reassigns both fields in its own
			// constructor before it calls datumChanged again.
			Q_C_x = 0.874038744;
			Q_C_y = 3.883251825;

			// Runs after the coefficients are set. In a subclass, the base constructor's call runs
			// the subclass override before the subclass constants exist, which is why each
			// subclass calls it a second time.
			datumChanged();
		}


		/// <summary>
		///   Copy of the coordinate system.
		/// </summary>
		/// <returns>
		///   Copy of the coordinate system.
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
          // The copy is rebuilt from EPSG and WKT alone. Coefficients come back from the
          // constructor, and any other state on this instance is not carried over.
          return new DRAROVEL_CSProjPutnins_P4p( EPSG, WKT );
		}


		/// <summary>
		///   Projects geographic coordinates to projected plane coordinates. Manipulates the
		///   coordinate parameter directly.
		/// </summary>
		/// <param name="_coords">
		///   geographic coordinates
		/// </param>
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			//lint -save -e747 -e613
			double lam = 0 ;
			double phi = 0 ;

			projectPre( _coords, ref lam, ref phi);

			// Maps the latitude to an auxiliary angle through a scaled sine. The factor here and
			// 1.131370850 in Unproject3D_Ref multiply to about 1, so the two calls undo each
			// other.
			phi = utAasin(0.883883476 * LorlaRel.RTL.__Global.Sin(phi));

			// Uses the cosine of the auxiliary angle before it is divided by 3. Moving this line
			// below the division would change x.
			var x = Q_C_x * lam * LorlaRel.RTL.__Global.Cos(phi);

			phi /= 3;
			// Divides by the cosine of one third of the auxiliary angle. The inverse multiplies by
			// this same cosine at its first stage, so the two steps must match.
			x   /= LorlaRel.RTL.__Global.Cos(phi);

			// y depends only on the thirded angle. At the equator y is 0 and x = Q_C_x * lam.
			var y = Q_C_y * LorlaRel.RTL.__Global.Sin(phi);

			projectPost( ref _coords, x, y );
		}

		/// <summary>
		///   Unproject projected plane coordinates to geographicals. Manipulates the
		///   coordinate parameter directly.
		/// </summary>
		/// <param name="_coords">
		///   projected coordinates
		/// </param>
		public override  void Unproject3D_Ref ( ref DRAROVEL_Point3D _coords )
		{
			double lam;
			double phi;
			double x = 0;
			double y = 0;

			unprojectPre( _coords, ref x, ref y);

			// Runs the forward steps backwards: it recovers the thirded angle from y, multiplies
			// by 3, then undoes the auxiliary sine. lam is corrected by both cosines in the
			// reverse order.
			phi = utAasin(y / Q_C_y);
			lam = x * LorlaRel.RTL.__Global.Cos(phi) / Q_C_x;
			phi = 3 * phi;
			// Uses the cosine of the full auxiliary angle, which mirrors the multiplication in
			// Project3D_Ref.
			lam /= LorlaRel.RTL.__Global.Cos(phi);
			// The factor is the reciprocal of 0.883883476 in the forward step.
			phi = utAasin(1.131370850 * LorlaRel.RTL.__Global.Sin(phi));

			unprojectPost( ref _coords, lam, phi );
			//lint -restore
		}


		/// <summary>
		///   Get class metaobject.
		/// </summary>
		/// <returns>
		///   Meta-object.
		/// </returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance; //lint !e1580 ; this method was meant to be protected
		}
		/// <summary>
		///   Class MetaObject.
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
            #region .ctor
            public MetaClass() : base()
			{
			}
            #endregion

            // Meta object instance
			internal static readonly  DRAROVEL_CSProjPutnins_P4p.MetaClass fInstance = new DRAROVEL_CSProjPutnins_P4p.MetaClass();

            /// <summary>
            /// Instance of meta-object.
            /// </summary>
            public static DRAROVEL_CSProjPutnins_P4p.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			/// <summary>
			/// Reports the concrete projection type, which differs from the base meta class even
			/// though the factory signature is the same.
			/// </summary>
			public override System.Type ActualType
            {
                get { return typeof(LorlaRel.NDK.DRAROVEL_CSProjPutnins_P4p); }
            }
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="_epsg">
			///   EPSG identification
			/// </param>
			/// <param name="_wkt">
			///   WKT name of coordinate system
			/// </param>
			/// <returns>
			/// Coordinate system.
			/// </returns>
			public override Object @new(  int _epsg, String _wkt  )
			{
				// Factory entry used to build the projection by EPSG code and WKT name. It returns
				// a new object on each call.
				return new DRAROVEL_CSProjPutnins_P4p(  _epsg, _wkt  ); //lint !e1501 ; object creation wrapper
			}

		}
	}
}
//
namespace LorlaRel.NDK
{
	/// <summary>
	///   This class implements the Werenskiold_I Cartogram Projection.<br />
	///   Example of the projected and geographic coordinates:
	///   <code>
	///     var
	///       cs : DRAROVEL_CSCoordinateSystem ;
	///    begin
	///       cs := DRAROVEL_CSFactory.ByEPSG(23458); // Werenskiold_I Cartogram Projection
	///       Result := cs.ToGeocs(cs.FromCS(Point(100, 500)));
	///    end;
	///   </code>
	/// </summary>
	public class DRAROVEL_CSProjWerenskiold_I : DRAROVEL_CSProjPutnins_P4p
	{
		#region Projection properties implementation

		// We have defaults for all parameters, but here we return what is really important
		protected internal override void datumChanged ( )
		{
			//lint -e{1536} ; this method was meant to be operable in inherited classes
			base.datumChanged();

			setValidity(
						FParameters.CentralMeridian, 3.141418120664594,
						0,                  1.570621793869697
					   );
		}

		#endregion Projection properties implementation

		/// <summary>
		///   Create an instance of the projection coordinate system.
		/// </summary>
		/// <param name="_epsg">
		///   EPSG identification
		/// </param>
		/// <param name="_wkt">
		///   WKT name of coordinate system
		/// </param>
		public DRAROVEL_CSProjWerenskiold_I ( int _epsg, String _wkt ) : base( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;

			FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian |
							  DRAROVEL_CSProjParameter.gppFalseEasting |
							  DRAROVEL_CSProjParameter.gppFalseNorthing;

			FIsRevertible = true;
			FIsEllipsoid  = false;
			FIsSpheroid   = true;
			FDescription  = "";

			// With Q_C_x equal to 1, only Q_C_y differs from the P4p scaling.
			Q_C_x = 1.0;
			Q_C_y = 4.442882938;

			datumChanged();
		}


		/// <summary>
		///   Copy of the coordinate system.
		/// </summary>
		/// <returns>
		///   Copy of the coordinate system.
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
          return new DRAROVEL_CSProjWerenskiold_I( EPSG, WKT );
		}


		/// <summary>
		///   Get class metaobject.
		/// </summary>
		/// <returns>
		///   Meta-object.
		/// </returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance; //lint !e1580 ; this method was meant to be protected
		}
		/// <summary>
		///   Class MetaObject.
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjPutnins_P4p.MetaClass
		{
            #region .ctor
            public MetaClass() : base()
			{
			}
            #endregion
            // Meta object instance
			internal static readonly  DRAROVEL_CSProjWerenskiold_I.MetaClass fInstance = new DRAROVEL_CSProjWerenskiold_I.MetaClass();

            /// <summary>
            /// Instance of meta-object.
            /// </summary>
            public static DRAROVEL_CSProjWerenskiold_I.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override System.Type ActualType
            {
                get { return typeof(LorlaRel.NDK.DRAROVEL_CSProjWerenskiold_I); }
            }
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="_epsg">
			///   EPSG identification
			/// </param>
			/// <param name="_wkt">
			///   WKT name of coordinate system
			/// </param>
			/// <returns>
			/// Coordinate system.
			/// </returns>
			public override Object @new(  int _epsg, String _wkt  )
			{
				return new DRAROVEL_CSProjWerenskiold_I(  _epsg, _wkt  ); //lint !e1501 ; object creation wrapper
			}

		}
	}
}
//
namespace LorlaRel.NDK
{
	/// <summary>
	///   This class implements the Putnins_P5 Cartogram Projection.<br />
	///   Example of the projected and geographic coordinates:
	///   <code>
	///     var
	///       cs : DRAROVEL_CSCoordinateSystem ;
	///    begin
	///       cs := DRAROVEL_CSFactory.ByEPSG(23459); // Putnins_P5 Cartogram Projection
	///       Result := cs.ToGeocs(cs.FromCS(Point(100, 500)));
	///    end;
	///   </code>
	/// </summary>
	public class DRAROVEL_CSProjPutnins_P5 : DRAROVEL_CSProjAbstract
	{
		protected double Q_A;
		protected double Q_B;

		#region Projection properties implementation

		// We have defaults for all parameters, but here we return what is really important
		protected internal override void datumChanged ( )
		{
			//lint -e{1536} ; this method was meant to be operable in inherited classes
			base.datumChanged();

			setValidity(
						FParameters.CentralMeridian, 3.141418120664594,
						0,                  1.570621793869697
					   );
		}

		#endregion Projection properties implementation

		/// <summary>
		///   Create an instance of the projection coordinate system.
		/// </summary>
		/// <param name="_epsg">
		///   EPSG identification
		/// </param>
		/// <param name="_wkt">
		///   WKT name of coordinate system
		/// </param>
		public DRAROVEL_CSProjPutnins_P5 ( int _epsg, String _wkt ) : base( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;

			FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian |
							  DRAROVEL_CSProjParameter.gppFalseEasting |
							  DRAROVEL_CSProjParameter.gppFalseNorthing;

			FIsRevertible = true;
			FIsEllipsoid  = false;
			FIsSpheroid   = true;
			FDescription  = "";

			// P5 uses 2 and 1. DRAROVEL_CSProjPutnins_P5p reuses the same formulas with 1.5 and 0.5.
			Q_A = 2.0;
			Q_B = 1.0;

			datumChanged();
		}


		/// <summary>
		///   Copy of the coordinate system.
		/// </summary>
		/// <returns>
		///   Copy of the coordinate system.
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
          return new DRAROVEL_CSProjPutnins_P5( EPSG, WKT );
		}


		/// <summary>
		///   Projects geographic coordinates to projected plane coordinates. Manipulates the
		///   coordinate parameter directly.
		/// </summary>
		/// <param name="_coords">
		///   geographic coordinates
		/// </param>
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			//lint -save -e747 -e613
			double lam = 0 ;
			double phi = 0 ;

			projectPre( _coords, ref lam, ref phi);

			// x shrinks with latitude by Q_A - Q_B * sqrt(1 + 1.2158542 * phi^2). For P5, at phi =
			// 0 and lam = 1, x = 1.01346 * (2 - 1) = 1.01346. P5p gives the same value with 1.5 -
			// 0.5.
			var x = 1.01346 * lam * ( Q_A - Q_B * LorlaRel.RTL.__Global.Sqrt(1 + 1.2158542 * phi * phi) );
			// y is linear in latitude, so the inverse needs no iteration.
			var y = 1.01346 * phi;

			projectPost( ref _coords, x, y );
		}
		/// <summary>
		///   Unproject projected plane coordinates to geographicals. Manipulates the
		///   coordinate parameter directly.
		/// </summary>
		/// <param name="_coords">
		///   projected coordinates
		/// </param>
		public override  void Unproject3D_Ref ( ref DRAROVEL_Point3D _coords )
		{
			double lam;
			double phi;
			double x = 0;
			double y = 0;

			unprojectPre( _coords, ref x, ref y);

			phi = y / 1.01346;
			// The divisor reaches zero when Q_B * sqrt(1 + 1.2158542 * phi^2) equals Q_A. For P5
			// that is at |phi| of about 1.5708, where x is always 0.
			lam = x / ( 1.01346 * ( Q_A - Q_B * LorlaRel.RTL.__Global.Sqrt(1 + 1.2158542 * phi * phi) ) );

			unprojectPost( ref _coords, lam, phi );
			//lint -restore
		}


		/// <summary>
		///   Get class metaobject.
		/// </summary>
		/// <returns>
		///   Meta-object.
		/// </returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance; //lint !e1580 ; this method was meant to be protected
		}
		/// <summary>
		///   Class MetaObject.
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
            #region .ctor
            public MetaClass() : base()
			{
			}
            #endregion
            // Meta object instance
			internal static readonly  DRAROVEL_CSProjPutnins_P5.MetaClass fInstance = new DRAROVEL_CSProjPutnins_P5.MetaClass();

            /// <summary>
            /// Instance of meta-object.
            /// </summary>
            public static DRAROVEL_CSProjPutnins_P5.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override System.Type ActualType
            {
                get { return typeof(LorlaRel.NDK.DRAROVEL_CSProjPutnins_P5); }
            }
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="_epsg">
			///   EPSG identification
			/// </param>
			/// <param name="_wkt">
			///   WKT name of coordinate system
			/// </param>
			/// <returns>
			/// Coordinate system.
			/// </returns>
			public override Object @new(  int _epsg, String _wkt  )
			{
				return new DRAROVEL_CSProjPutnins_P5(  _epsg, _wkt  ); //lint !e1501 ; object creation wrapper
			}
		}
	}
}
//
namespace LorlaRel.NDK
{
	/// <summary>
	///   This class implements the Putnins_P5p Cartogram Projection.<br />
	///   Example of the projected and geographic coordinates:
	///   <code>
	///     var
	///       cs : DRAROVEL_CSCoordinateSystem ;
	///    begin
	///       cs := DRAROVEL_CSFactory.ByEPSG(23460); // Putnins_P5p Cartogram Projection
	///       Result := cs.ToGeocs(cs.FromCS(Point(100, 500)));
	///    end;
	///   </code>
	/// </summary>
	public class DRAROVEL_CSProjPutnins_P5p : DRAROVEL_CSProjPutnins_P5
	{
		#region Projection properties implementation

		// We have defaults for all parameters, but here we return what is really important
		protected internal override void datumChanged ( )
		{
			//lint -e{1536} ; this method was meant to be operable in inherited classes
			base.datumChanged();

			setValidity(
						FParameters.CentralMeridian, 3.141418120664594,
						0,                  1.570621793869697
					   );
		}

		#endregion Projection properties implementation

		/// <summary>
		///   Create an instance of the projection coordinate system.
		/// </summary>
		/// <param name="_epsg">
		///   EPSG identification
		/// </param>
		/// <param name="_wkt">
		///   WKT name of coordinate system
		/// </param>
		public DRAROVEL_CSProjPutnins_P5p ( int _epsg, String _wkt ) : base( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;

			FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian |
							  DRAROVEL_CSProjParameter.gppFalseEasting |
							  DRAROVEL_CSProjParameter.gppFalseNorthing;

			FIsRevertible = true;
			FIsEllipsoid  = false;
			FIsSpheroid   = true;
			FDescription  = "";

			Q_A = 1.5;
			Q_B = 0.5;

			datumChanged();
		}


		/// <summary>
		///   Copy of the coordinate system.
		/// </summary>
		/// <returns>
		///   Copy of the coordinate system.
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
          return new DRAROVEL_CSProjPutnins_P5p( EPSG, WKT );
		}


		/// <summary>
		///   Get class metaobject.
		/// </summary>
		/// <returns>
		///   Meta-object.
		/// </returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance; //lint !e1580 ; this method was meant to be protected
		}
		/// <summary>
		///   Class MetaObject.
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjPutnins_P5.MetaClass
		{
            #region .ctor
            public MetaClass() : base()
			{
			}
            #endregion
            // Meta object instance
			internal static readonly  DRAROVEL_CSProjPutnins_P5p.MetaClass fInstance = new DRAROVEL_CSProjPutnins_P5p.MetaClass();

            /// <summary>
            /// Instance of meta-object.
            /// </summary>
            public static DRAROVEL_CSProjPutnins_P5p.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override System.Type ActualType
            {
                get { return typeof(LorlaRel.NDK.DRAROVEL_CSProjPutnins_P5p); }
            }
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="_epsg">
			///   EPSG identification
			/// </param>
			/// <param name="_wkt">
			///   WKT name of coordinate system
			/// </param>
			/// <returns>
			/// Coordinate system.
			/// </returns>
			public override Object @new(  int _epsg, String _wkt  )
			{
				return new DRAROVEL_CSProjPutnins_P5p(  _epsg, _wkt  ); //lint !e1501 ; object creation wrapper
			}

		}
	}
}
//
namespace LorlaRel.NDK
{
	/// <summary>
	///   This class implements the Putnins_P6 Cartogram Projection.<br />
	///   Example of the projected and geographic coordinates:
	///   <code>
	///     var
	///       cs : DRAROVEL_CSCoordinateSystem ;
	///    begin
	///       cs := DRAROVEL_CSFactory.ByEPSG(23461); // Putnins_P6 Cartogram Projection
	///       Result := cs.ToGeocs(cs.FromCS(Point(100, 500)));
	///    end;
	///   </code>
	/// </summary>
	public class DRAROVEL_CSProjPutnins_P6 : DRAROVEL_CSProjAbstract
	{
		protected double Q_C_x;
		protected double Q_C_y;
		protected double Q_A;
		protected double Q_B;
		protected double Q_D;

		#region Projection properties implementation

		// We have defaults for all parameters, but here we return what is really important
		protected internal override void datumChanged ( )
		{
			//lint -e{1536} ; this method was meant to be operable in inherited classes
			base.datumChanged();

			setValidity(
						FParameters.CentralMeridian, 3.141418120664594,
						0,                  1.570621793869697
					   );
		}

		#endregion Projection properties implementation

		/// <summary>
		///   Create an instance of the projection coordinate system.
		/// </summary>
		/// <param name="_epsg">
		///   EPSG identification
		/// </param>
		/// <param name="_wkt">
		///   WKT name of coordinate system
		/// </param>
		public DRAROVEL_CSProjPutnins_P6 ( int _epsg, String _wkt ) : base( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;

			FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian |
							  DRAROVEL_CSProjParameter.gppFalseEasting |
							  DRAROVEL_CSProjParameter.gppFalseNorthing;

			FIsRevertible = true;
			FIsEllipsoid  = false;
			FIsSpheroid   = true;
			FDescription  = "";

			// P6 coefficients. DRAROVEL_CSProjPutnins_P6p overwrites all five, and Project3D_Ref and
			// Unproject3D_Ref read only these fields, so the formulas are shared.
			Q_C_x = 1.01346;
			Q_C_y = 0.91910;
			Q_A   = 4.0;
			Q_B   = 2.1471437182129378784;
			Q_D   = 2.0;

			datumChanged();
		}


		/// <summary>
		///   Copy of the coordinate system.
		/// </summary>
		/// <returns>
		///   Copy of the coordinate system.
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
          return new DRAROVEL_CSProjPutnins_P6( EPSG, WKT );
		}


		/// <summary>
		///   Projects geographic coordinates to projected plane coordinates. Manipulates the
		///   coordinate parameter directly.
		/// </summary>
		/// <param name="_coords">
		///   geographic coordinates
		/// </param>
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			//lint -save -e747 -e613
			int n;
			double p,q,c;
			double lam = 0 ;
			double phi = 0 ;

			projectPre( _coords, ref lam, ref phi);

			// Newton's method solves (Q_A - q) * phi - ln(phi + q) = p for phi, with q = sqrt(1 +
			// phi^2). The right-hand side is taken from the latitude before phi is rescaled below,
			// so these two lines must stay in this order.
			p = Q_B * LorlaRel.RTL.__Global.Sin(phi);
			// Starting guess for the iteration. At the equator p is 0 and phi stays 0, because the
			// equation holds at once (ln(0 + 1) = 0).
			phi *= 1.10265779;

			// At most eleven passes (n = 10 down to 0). The loop exits early once the step is
			// below 1e-10.
			for (n = 10;n >= 0;--n)
			{
				q = LorlaRel.RTL.__Global.Sqrt(1 + phi * phi);
				// Newton step: the residual divided by its derivative. The derivative of the left
				// side with respect to phi is Q_A - 2q, so the step has no finite value where q
				// equals Q_A / 2.
				c = (
						(Q_A - q) * phi
						- LorlaRel.RTL.__Global.Ln( phi + q ) - p
					) / (Q_A-2*q);
				phi -= c;

				if (LorlaRel.RTL.__Global.Abs(c) < 1e-10)
					break;
			}

			// Clamps phi to a fixed magnitude that carries the sign of p. This only happens when n
			// is still 0 after the loop.
			if (n == 0)
				if (p < 0.0)
					phi = -1.73205080756887729;
				else
					phi = +1.73205080756887729;

			// Near the central meridian the width shrinks as |phi| grows, through Q_D - sqrt(1 +
			// phi^2). For P6, at phi = 0 and lam = 1, x = 1.01346 * (2 - 1) = 1.01346.
			var x =  Q_C_x * lam * (Q_D - LorlaRel.RTL.__Global.Sqrt(1 + phi * phi));
			var y =  Q_C_y * phi;

			projectPost( ref _coords, x, y );
		}

		/// <summary>
		///   Unproject projected plane coordinates to geographicals. Manipulates the
		///   coordinate parameter directly.
		/// </summary>
		/// <param name="_coords">
		///   projected coordinates
		/// </param>
		public override  void Unproject3D_Ref ( ref DRAROVEL_Point3D _coords )
		{
			double lam;
			double phi;
			double q;
			double x = 0;
			double y = 0;

			unprojectPre( _coords, ref x, ref y);

			// This inverse has no iteration: it evaluates the forward equation directly for the
			// parameter phi, then recovers the latitude with utAasin.
			phi = y / Q_C_y;
			q = LorlaRel.RTL.__Global.Sqrt(1 + phi * phi);
			// Divides by Q_C_x * (Q_D - q). This becomes zero where sqrt(1 + phi^2) equals Q_D.
			lam = x / (Q_C_x * (Q_D - q));

			// Reverses p = Q_B * sin(latitude) from the forward step. utAasin receives the ratio,
			// which can reach or pass 1 in magnitude for points outside the valid area.
			phi = utAasin( ((Q_A - q) * phi - LorlaRel.RTL.__Global.Ln(phi + q)) / Q_B );

			unprojectPost( ref _coords, lam, phi );
			//lint -restore
		}


		/// <summary>
		///   Get class metaobject.
		/// </summary>
		/// <returns>
		///   Meta-object.
		/// </returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance; //lint !e1580 ; this method was meant to be protected
		}
		/// <summary>
		///   Class MetaObject.
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
            #region .ctor
            public MetaClass() : base()
			{
			}
            #endregion
            // Meta object instance
			internal static readonly  DRAROVEL_CSProjPutnins_P6.MetaClass fInstance = new DRAROVEL_CSProjPutnins_P6.MetaClass();

            /// <summary>
            /// Instance of meta-object.
            /// </summary>
            public static DRAROVEL_CSProjPutnins_P6.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override System.Type ActualType
            {
                get { return typeof(LorlaRel.NDK.DRAROVEL_CSProjPutnins_P6); }
            }
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="_epsg">
			///   EPSG identification
			/// </param>
			/// <param name="_wkt">
			///   WKT name of coordinate system
			/// </param>
			/// <returns>
			/// Coordinate system.
			/// </returns>
			public override Object @new(  int _epsg, String _wkt  )
			{
				return new DRAROVEL_CSProjPutnins_P6(  _epsg, _wkt  ); //lint !e1501 ; object creation wrapper
			}

		}
	}
}
//
namespace LorlaRel.NDK
{
	/// <summary>
	///   This class implements the Putnins_P6p Cartogram Projection.<br />
	///   Example of the projected and geographic coordinates:
	///   <code>
	///     var
	///       cs : DRAROVEL_CSCoordinateSystem ;
	///    begin
	///       cs := DRAROVEL_CSFactory.ByEPSG(23462); // Putnins_P6p Cartogram Projection
	///       Result := cs.ToGeocs(cs.FromCS(Point(100, 500)));
	///    end;
	///   </code>
	/// </summary>
	public class DRAROVEL_CSProjPutnins_P6p : DRAROVEL_CSProjPutnins_P6
	{
		#region Projection properties implementation

		// We have defaults for all parameters, but here we return what is really important
		protected internal override void datumChanged ( )
		{
			//lint -e{1536} ; this method was meant to be operable in inherited classes
			base.datumChanged();

			setValidity(
						FParameters.CentralMeridian, 3.141418120664594,
						0,                  1.570621793869697
					   );
		}

		#endregion Projection properties implementation

		/// <summary>
		///   Create an instance of the projection coordinate system.
		/// </summary>
		/// <param name="_epsg">
		///   EPSG identification
		/// </param>
		/// <param name="_wkt">
		///   WKT name of coordinate system
		/// </param>
		public DRAROVEL_CSProjPutnins_P6p ( int _epsg, String _wkt ) : base( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;

			FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian |
							  DRAROVEL_CSProjParameter.gppFalseEasting |
							  DRAROVEL_CSProjParameter.gppFalseNorthing;

			FIsRevertible = true;
			FIsEllipsoid  = false;
			FIsSpheroid   = true;
			FDescription  = "";

			// These values replace the P6 ones after the base constructor has run. Q_D is 3, so
			// the width factor stays positive while sqrt(1 + phi^2) is below 3.
			Q_C_x = 0.44329;
			Q_C_y = 0.80404;
			Q_A   = 6.0;
			Q_B   = 5.61125;
			Q_D   = 3.0;

			datumChanged();
		}


		/// <summary>
		///   Copy of the coordinate system.
		/// </summary>
		/// <returns>
		///   Copy of the coordinate system.
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
          return new DRAROVEL_CSProjPutnins_P6p( EPSG, WKT );
		}


		/// <summary>
		///   Get class metaobject.
		/// </summary>
		/// <returns>
		///   Meta-object.
		/// </returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance; //lint !e1580 ; this method was meant to be protected
		}
		/// <summary>
		///   Class MetaObject.
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjPutnins_P6.MetaClass
		{
            #region .ctor
            public MetaClass() : base()
			{
			}
            #endregion
            // Meta object instance
			internal static readonly  DRAROVEL_CSProjPutnins_P6p.MetaClass fInstance = new DRAROVEL_CSProjPutnins_P6p.MetaClass();

            /// <summary>
            /// Instance of meta-object.
            /// </summary>
            public static DRAROVEL_CSProjPutnins_P6p.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override System.Type ActualType
            {
                get { return typeof(LorlaRel.NDK.DRAROVEL_CSProjPutnins_P6p); }
            }
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="_epsg">
			///   EPSG identification
			/// </param>
			/// <param name="_wkt">
			///   WKT name of coordinate system
			/// </param>
			/// <returns>
			/// Coordinate system.
			/// </returns>
			public override Object @new(  int _epsg, String _wkt  )
			{
				return new DRAROVEL_CSProjPutnins_P6p(  _epsg, _wkt  ); //lint !e1501 ; object creation wrapper
			}
		}
	}
}
//
