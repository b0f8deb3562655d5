namespace LorlaRel.NDK
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;

	using LorlaRel.NDK;
	using LorlaRel.RTL;

	/// <summary>
	/// Base class for all Units.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_CSUnits : DRAROVEL_CSAbstract
	{
	private string           FSymbol;
	private DRAROVEL_CSUnitsType FUnitsType;
	private double           FFactor;
	private int[]            FMetersFactor;

	/// <summary>
	/// Default constructor.
	/// </summary>
	public DRAROVEL_CSUnits()
	{
		FUnitsType = DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear;
		FFactor    = 1;
	}

	/// <summary>
	/// Create an instance of object.
	/// </summary>
	/// <param name="_epsg">
	///     EPSG unique CS number
	/// </param>
	/// <param name="_wkt">
	///     WKT string (optional); may be empty
	/// </param>
	/// <param name="_symbol">
	///     Unit symbol
	/// </param>
	/// <param name="_type">
	///     Units type
	/// </param>
	/// <param name="_factor">
	/// Factor in base unit
	/// </param>
	public DRAROVEL_CSUnits(	int    _epsg    ,
							string         _wkt     ,
							string         _symbol  ,
							DRAROVEL_CSUnitsType _type     ,
							double         _factor
						  ) : base(_epsg, _wkt)
	{
		// When no symbol is given, the WKT text with all double quotes removed serves as the
		// symbol.
		if (!__Global.IsStringEmpty(_symbol))
			FSymbol = _symbol;
		else
			FSymbol = LorlaRel.RTL.__Global.StringReplace(_wkt,"\"","",new HashSet<TReplaceFlag>() { TReplaceFlag.rfReplaceAll });
		FUnitsType = _type;
		FFactor    = _factor;
	}

	/// <summary>
	/// Create complex units: a set of units (EPSG codes) from which AutoSelect picks the best
	/// fitted one.
	/// </summary>
	/// <param name="_epsg">
	///     EPSG unique CS number
	/// </param>
	/// <param name="_wkt">
	///     WKT string; also the symbol
	/// </param>
	/// <param name="_subunits">
	///     EPSG codes of the units to choose from, from the smallest to the largest
	/// </param>
	public DRAROVEL_CSUnits(	int    _epsg    ,
							string         _wkt     ,
							int[]          _subunits
						  ) : base(_epsg, _wkt)
	{
		FSymbol    = _wkt;
		FUnitsType = DRAROVEL_CSUnitsType.gisCSUnitsTypeComplex;
		FFactor    = 1;
		int cnt = ( _subunits != null ) ? _subunits.Length : 0;
		FMetersFactor = new int[ cnt ];
		for ( int i = 0; i < cnt; i++ )
			FMetersFactor[ i ] = _subunits[ i ];
	}

	///<inheritdoc/>
	public override void Assign( Object _source )
	{
		base.Assign(_source);
		this.FSymbol    = (_source as DRAROVEL_CSUnits).FSymbol;
		this.FUnitsType = (_source as DRAROVEL_CSUnits).FUnitsType;
		this.FFactor    = (_source as DRAROVEL_CSUnits).FFactor;

		// FMetersFactor is copied element by element, so the two units never share one array; a
		// null source gives an empty array.
		int[] srcFactors = ( _source as DRAROVEL_CSUnits ).FMetersFactor;
		int srcCount = ( srcFactors != null )
                       ? ( srcFactors.Length )
                       : ( 0 );
		LorlaRel.RTL.__Global.SetLength( ref FMetersFactor, srcCount );
		for ( int i = 0; i <= srcCount - 1; i++ )
			FMetersFactor[ i ] = srcFactors[ i ];
	}


		/// <summary>
		/// Convert coordinates from this unit to base unit.
		/// </summary>
		/// <param name="_value">
		/// values in this unit
		/// </param>
		/// <returns>
		/// value in base unit      
		/// </returns>
		public double ToBase(double _value)
		{
			// Factor is the size of one of this unit in the base unit, so 2 in a unit with factor
			// 0.3048 gives 0.6096.
			return _value * FFactor;
		}


		/// <summary>
		/// Convert coordinates from base unit to this unit.
		/// </summary>
		/// <param name="_value">
		/// values in base unit
		/// </param>
		/// <returns>
		/// value in this unit
		/// </returns>
		public double FromBase(double _value)
		{
			// A zero factor yields infinity or NaN; this is not checked.
			return _value / FFactor;
		}

		/// <summary>
		/// Convert coordinates from this unit to _units.
		/// </summary>
		/// <param name="_units">
		/// Units converting to
		/// </param>
		/// <param name="_value">
		/// values in this unit
		/// </param>
		/// <returns>
		/// value in units _units
		/// </returns>
		public double ToUnits( DRAROVEL_CSUnits _units, double _value)
		{
			// Conversion always goes through the base unit, so both units must share the same
			// base.
			double d = this.ToBase(_value );
			return _units.FromBase(d);
		}


		/// <summary>
		/// Convert coordinates from _units to this unit.
		/// </summary>
		/// <param name="_units">
		/// Units converting from
		/// </param>
		/// <param name="_value">
		/// values in units _units
		/// </param>
		/// <returns>
		/// value in this unit
		/// </returns>
		public double FromUnits(DRAROVEL_CSUnits _units, double _value)
		{
			double d = _units.ToBase(_value );
			return this.FromBase(d);
		}

		/// <summary>
		/// Convert linear value to a readable string.
		/// </summary>
		/// <param name="_value">
		/// value to be converted
		/// </param>
		/// <param name="_prec">
		/// True if higher precission should be used
		/// </param>
		/// <returns>
		/// Representation of value expressed in different units
		/// such as m, km, foot, etc.
		/// </returns>
		public string AsLinear(double _value, bool _prec)
		{
			double d = _value;
			DRAROVEL_CSUnits un = this.AutoSelect(false, ref d);
            return BuildAreaAndLinearResult( un, d, _prec, "" );
		}

		/// <summary>
		/// Convert areal value to a readable string.
		/// </summary>
		/// <param name="_value">
		/// value to be converted
		/// </param>
		/// <param name="_prec">
		/// True if higher precission should be used
		/// </param>
		/// <param name="_format">
		/// Format of the string (for example '#,##0.00 ha' or '#,##0.00' - default is '#,##0.00 symbol')
		/// </param>
		/// <returns>
		/// Representation of value expressed in different units
		/// such as ar, ha, acre, sq. foot, etc.
		/// </returns>
		public string  AsAreal( double _value, bool _prec, String _format )
		{
			double d = _value;
			DRAROVEL_CSUnits un = this.AutoSelect(true, ref d);
            return BuildAreaAndLinearResult( un, d, _prec, _format );
		}

		/// <summary>
		/// Convert angular value to a readable string.
		/// </summary>
		/// <param name="_value">
		/// value to be converted
		/// </param>
		/// <param name="_prec">
		/// True if higher precission should be used
		/// </param>
		/// <returns>
		/// Representation of value expressed in different units
		/// such as deg, rad, grad, etc.
		/// </returns>
		public string AsAngular(double _value, bool _prec)
		{
			String resL;

			if (_prec) 
				resL = LorlaRel.RTL.__Global.Format("#0.00000000000 %s", _value,  this.Symbol);
			else
				resL = LorlaRel.RTL.__Global.Format("#0.000 %s", _value,  this.Symbol);
			return resL;
		}

		/// <summary>
		/// Autoselect in which of given unit values should be presented.
		/// </summary>
		/// <param name="_areal">
		/// True if unit is areal
		/// </param>
		/// <param name="_value">
		/// input values
		/// </param>
		/// <returns>
		/// best fitted unit for presenting _value
		/// </returns>
		public DRAROVEL_CSUnits AutoSelect(bool _areal, ref double _value)
		{
			int j = 0;
			DRAROVEL_CSUnits un = null;
			double d = 0;
			double val = 0;
			DRAROVEL_CSUnits bestUn = null;

            DRAROVEL_CSUnits selected = this;

			if ( selected.UnitsType == DRAROVEL_CSUnitsType.gisCSUnitsTypeComplex )
            {
				val = 0;
				bestUn = null;
				j = 0;
				// Complex units walk FMetersFactor in order, keeping the last unit whose converted
				// value is still at least 0.5; the first matching unit is kept even when its value
				// is below 0.5. With factors 1 and 1000 and 2500 m, the value is 2.5 in the second
				// unit; with 300 m it stays 300 in the first.
				for ( int FMetersFactorCnt = ( FMetersFactor != null ) ? FMetersFactor.Length : 0 ; j < FMetersFactorCnt ; ++j )
				{
					// Each entry is treated as an EPSG code and resolved through the global units
					// list; the result is used without a null check.
					un = __Global.CSUnitsList().ByEPSG(FMetersFactor[j]);
					switch ( _areal ) {
						// Linear output skips any unit that is not linear, so the first-entry rule
						// applies to the first linear unit only when j is zero.
						case false: switch ( un.UnitsType ) {
								case DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear: d = ( _value / (un.Factor) ); break;
								default: continue;
							} break;
						case true: switch (un.UnitsType) {
								// An areal value measured through a linear unit divides by the
								// factor squared: 20000 with a factor of 1000 gives 0.02.
								case DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear: d = (_value / (un.Factor * un.Factor)); break;
								case DRAROVEL_CSUnitsType.gisCSUnitsTypeAreal: d = (_value / (un.Factor)); break;
								default: continue;
							} break;
					}
					// The first candidate is recorded before the 0.5 test so that a result exists
					// even when every candidate is too coarse.
					if (j == 0) {
						val = d;
						bestUn = un;
					}
					if (d < 0.5)
						break;
					val = d;
					bestUn = un;
				}
				// When no entry matched the requested kind, the value is left unchanged and the
				// unit with EPSG code 9001 is returned instead.
				if (bestUn != null) {
                    _value = val;
					// Assigning to selected only changes the returned unit; this instance is not
					// modified.
					selected = bestUn;
				} else {
					selected = __Global.CSUnitsList().ByEPSG( 9001 );
				}
			} else {
				// For a simple unit, a kind it cannot express sets the value to 0 rather than
				// raising an error, and the unit itself is still returned.
				switch ( _areal ) {
					case false: switch ( selected.UnitsType ) {
						case DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear: _value = ( _value / ( selected.Factor ) ); break;
						default: _value = 0; break;
					} break;
					case true: switch (selected.UnitsType) {
						case DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear: _value = (_value / (selected.Factor * selected.Factor)); break;
						case DRAROVEL_CSUnitsType.gisCSUnitsTypeAreal: _value = (_value / (selected.Factor)); break;
						default: _value = 0; break;
					} break;
				}
			}

			return selected;
		}

		string BuildAreaAndLinearResult(DRAROVEL_CSUnits _un, double _d, bool _prec, string _format )
		{
			String s;

			// Linear units always use the bare symbol, so _format is applied only to areal or
			// other non-linear units.
			if (__Global.IsStringEmpty(_format) || (_un.UnitsType == DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear)) {
				s = (_un.Symbol);
			} else {
				s = LorlaRel.RTL.__Global.Format(_format, _un.Symbol);
			}
			if (_prec)
            {
				// In precise mode, larger values get fewer decimals: 1234.5678 shows two,
				// 12.345678 four; below 0.01 only three significant digits remain.
				if (_d >= 1000) {
					return LorlaRel.RTL.__Global.Format("%0.2n %s", _d,  s);
				} else if (_d >= 100) {
					return LorlaRel.RTL.__Global.Format("%0.3n %s", _d,  s);
				} else if (_d >= 1) {
					return LorlaRel.RTL.__Global.Format("%0.4n %s", _d,  s);
				} else if (_d >= 0.01) {
					return LorlaRel.RTL.__Global.Format("%0.6g %s", _d,  s);
				} else if (_d >= 0.0001) {
					return LorlaRel.RTL.__Global.Format("%0.3g %s", _d,  s);
				} else {
					return LorlaRel.RTL.__Global.Format("%0.3g %s", _d,  s);
				}
			} else {
			  return LorlaRel.RTL.__Global.Format("%0.2n %s", _d,  s);
			}
		}

		/// <summary>
		/// Unit symbol.
		/// </summary>
		public string Symbol
		{
			get {
				return FSymbol;
			}
		}

		/// <summary>
		/// Units type.
		/// </summary>
		public DRAROVEL_CSUnitsType UnitsType
		{
			get {
				return FUnitsType;
			}
		}

		/// <summary>
		/// Factor in base unit.
		/// </summary>
		public double Factor
		{
			get {
				return FFactor;
			}
		}
	}

	/// <summary>
	/// Base class for Prime Meridians.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_CSPrimeMeridian : DRAROVEL_CSAbstract
	{
		private double FLongitude;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg">
		///     EPSG unique CS number
		/// </param>
		/// <param name="_wkt">
		///     WKT string (optional); may be empty
		/// </param>
		/// <param name="_longitude">
		/// Longitude related to Greenwich (radians)
		/// </param>
		public DRAROVEL_CSPrimeMeridian( int _epsg, string _wkt, double _longitude ) : base( _epsg, _wkt )
		 {
			FLongitude = _longitude;
		}

		///<inheritdoc/>
		public override void Assign( Object _source )
		{
			base.Assign(_source);
			this.FLongitude = (_source as DRAROVEL_CSPrimeMeridian).FLongitude;
		}

		/// <summary>
		/// Longitude related to Greenwich (radians).
		/// </summary>
		public double Longitude
		{
			get {
				return FLongitude;
			}
		}
	}

	/// <summary>
	/// Base class for Ellipsoids.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_CSEllipsoid : DRAROVEL_CSAbstract
	{
		private double FSemiMajor;
		private double FSemiMinor;
		private double FFlattering;
		private double FInverseFlattering;
		private double FSemiMajorSq;
		private double FSemiMinorSq;
		private double FEcntrMajor;
		private double FEcntrMajorSqrt;
		private double FEcntrMinor;
		private double FEcntrMinorSqrt;

		/// <summary>
		/// Create an ellipsoid from its semi-major axis and inverse flattening; an inverse
		/// flattening of 0 means a sphere.
		/// </summary>
		/// <param name="_epsg">
		/// EPSG code
		/// </param>
		/// <param name="_wkt">
		/// WKT name
		/// </param>
		/// <param name="_semi_major">
		/// semi-major axis (meters)
		/// </param>
		/// <param name="_inv_flattering">
		/// inverse flattening
		/// </param>
		public DRAROVEL_CSEllipsoid( int    _epsg,
		                         string _wkt,
		                         double _semi_major,
		                         double _inv_flattering
		                       ) : base( _epsg, _wkt )
		{
			FSemiMajor         = _semi_major;
			FInverseFlattering = _inv_flattering;
			if ( _inv_flattering != 0 )
				FFlattering    = 1 / _inv_flattering;
			else
				FFlattering    = 0;
			FSemiMinor         = FSemiMajor * ( 1 - FFlattering );
			FSemiMajorSq       = FSemiMajor * FSemiMajor;
			FSemiMinorSq       = FSemiMinor * FSemiMinor;
			// first (a²-b²)/a² and second (a²-b²)/b² eccentricity squared, and their roots
			FEcntrMajor        = ( FSemiMajorSq - FSemiMinorSq ) / FSemiMajorSq;
			FEcntrMajorSqrt    = Math.Sqrt( FEcntrMajor );
			FEcntrMinor        = ( FSemiMajorSq - FSemiMinorSq ) / FSemiMinorSq;
			FEcntrMinorSqrt    = Math.Sqrt( FEcntrMinor );
		}

		///<inheritdoc/>
		public override void Assign( Object _source )
		{
			base.Assign(_source);
			this.FSemiMajor = (_source as DRAROVEL_CSEllipsoid).FSemiMajor;
			this.FSemiMinor = (_source as DRAROVEL_CSEllipsoid).FSemiMinor;
			this.FFlattering = (_source as DRAROVEL_CSEllipsoid).FFlattering;
			this.FInverseFlattering = (_source as DRAROVEL_CSEllipsoid).FInverseFlattering;
			this.FSemiMajorSq = (_source as DRAROVEL_CSEllipsoid).FSemiMajorSq;
			this.FSemiMinorSq = (_source as DRAROVEL_CSEllipsoid).FSemiMinorSq;
			this.FEcntrMajor = (_source as DRAROVEL_CSEllipsoid).FEcntrMajor;
			this.FEcntrMajorSqrt = (_source as DRAROVEL_CSEllipsoid).FEcntrMajorSqrt;
			this.FEcntrMinor = (_source as DRAROVEL_CSEllipsoid).FEcntrMinor;
			this.FEcntrMinorSqrt = (_source as DRAROVEL_CSEllipsoid).FEcntrMinorSqrt;
		}

		/// <summary>
		/// From geocentric to geodetic (radian output).
		/// </summary>
		/// <param name="_ptg">
		/// a position in geocentric
		/// </param>
		public void ToGeodetic_Ref(ref DRAROVEL_Point3D _ptg)
		{
			double dlo;
			double Rxy;
			double Z;
			double n;
			double P;
			double DEC;
			double TNEw, SNEw;
			double gi, mi;
			double C;

			bool specializedPoint;
			double lat = 0;

			specializedPoint = false;

			// The longitude is taken from X and Y; on the polar axis X and Y are both zero, so
			// longitude is fixed at 0 and latitude set to plus or minus pi/2 by the sign of Z.
			if (_ptg.X != 0)
				dlo = LorlaRel.RTL.__Global.ArcTan2(_ptg.Y, _ptg.X);
			else if (_ptg.Y > 0)
				dlo = Math.PI / 2 ;
			else if (_ptg.Y < 0)
				dlo = -Math.PI / 2;
			else
			{
				specializedPoint = true;
				dlo = 0;
				if (_ptg.Z > 0)
					lat = Math.PI / 2;
				else if (_ptg.Z < 0)
					lat = -Math.PI / 2;
				else
				{
					// At the exact centre, the result is longitude 0, latitude pi/2 and height
					// minus the semi-minor axis; the method returns before any division by zero.
					_ptg.X = dlo;
					_ptg.Y = Math.PI / 2;
					_ptg.Z = -this.SemiMinor;
					return;
				}
			}

			double x2y2CR = _ptg.X * _ptg.X + _ptg.Y * _ptg.Y;

			Rxy = LorlaRel.RTL.__Global.Sqrt(x2y2CR);
			// The Z scaling and the cubed terms give a one-pass closed-form estimate of the
			// latitude, with no iteration.
			Z = _ptg.Z * 1.0026;
			double e2CZ = LorlaRel.RTL.__Global.Sqrt(Z * Z + x2y2CR);
			gi = Z / e2CZ;
			mi = Rxy / e2CZ;
			DEC = _ptg.Z + this.SemiMinor * EcntrMinor * (gi * gi * gi);
			P = Rxy - this.SemiMajor * EcntrMajor * (mi * mi * mi);
			n = LorlaRel.RTL.__Global.Sqrt(DEC * DEC + P * P);
			SNEw = DEC / n;
			TNEw = P / n;
			C = this.SemiMajor / LorlaRel.RTL.__Global.Sqrt(1 - (EcntrMajor * SNEw * SNEw));

			// The threshold is the cosine of 67.5 degrees. Height is taken from the horizontal
			// radius when cos(lat) is large and from Z near the poles, which avoids dividing by a
			// small cosine.
			if (TNEw >= 0.3826834323650898)
				_ptg.Z = Rxy / TNEw - C;
			else if (TNEw <= -0.3826834323650898)
				_ptg.Z = Rxy / (-TNEw) - C;
			else
				_ptg.Z = _ptg.Z / SNEw + C * (EcntrMajor - 1);

			// For a polar point, the exact latitude chosen earlier replaces the estimate, because
			// SNEw over TNEw could be undefined there.
			if (!specializedPoint)
				_ptg.Y = LorlaRel.RTL.__Global.ArcTan(SNEw / TNEw);
			else
				_ptg.Y = lat;

			_ptg.X = dlo;
		}


		/// <summary>
		///  From geodetic to geocentric (radian input).
		/// </summary>
		/// <param name="_ptg">
		///  a position in geodetic
		/// </param>
		public void ToGeocentric_Ref(ref DRAROVEL_Point3D _ptg)
		{

			// Latitude is clamped to plus or minus pi/2 and longitude to plus or minus pi, so
			// out-of-range input is pinned, not wrapped.
			if (_ptg.Y < -Math.PI / 2) _ptg.Y = -Math.PI / 2;
			if (_ptg.Y > Math.PI / 2) _ptg.Y = Math.PI / 2;

			if (_ptg.X < -Math.PI) _ptg.X = -Math.PI;
			if (_ptg.X > Math.PI) _ptg.X = Math.PI;

			double lam, n;

			// After the clamp above, this branch is never taken.
			if (_ptg.X > Math.PI)
				lam = _ptg.X - (2.0 * Math.PI);
			else
				lam = _ptg.X;

			double sinPhi = LorlaRel.RTL.__Global.Sin(_ptg.Y);
			double cosPhi = LorlaRel.RTL.__Global.Cos(_ptg.Y);

			// n is the prime vertical radius of curvature; EcntrMajor is used here as the squared
			// eccentricity term.
			n = this.SemiMajor / LorlaRel.RTL.__Global.Sqrt(1.0 - (EcntrMajor * (sinPhi * sinPhi)));
			_ptg.X = (n + _ptg.Z) * cosPhi * LorlaRel.RTL.__Global.Cos(lam);
			_ptg.Y = (n + _ptg.Z) * cosPhi * LorlaRel.RTL.__Global.Sin(lam);
			_ptg.Z = ((n * (1.0 - EcntrMajor) + _ptg.Z) * sinPhi);
		}


		/// <summary>
		/// Perform a conversion from geocentric to geodetic.
		/// </summary>
		/// <param name="_coords">
		/// coordinates in the input reference system
		/// </param>
		/// <returns>
		/// coordinates in the output reference system
		/// </returns>
		public DRAROVEL_Point3D ToGeodetic( DRAROVEL_Point3D _coords)
		{
			// DRAROVEL_Point3D is copied into a local so the ref conversion does not touch the
			// caller's value.
			DRAROVEL_Point3D tmppt=_coords;
			this.ToGeodetic_Ref(ref tmppt);
			return tmppt;
		}

		/// <summary>
		/// Perform a conversion from geodetic to geocentric.
		/// </summary>
		/// <param name="_coords">
		/// coordinates in the input reference system
		/// </param>
		/// <returns>
		/// coordinates in the output reference system
		/// </returns>
		public DRAROVEL_Point3D ToGeocentric( DRAROVEL_Point3D _coords)
		{
			DRAROVEL_Point3D tmppt=_coords;
			this.ToGeocentric_Ref(ref tmppt);
			return tmppt ;
		}

		/// <summary>
		/// Calculates distance between points taking into account
		/// the sphere nature of Earth.
		/// </summary>
		/// <param name="_ptg_a">
		/// Starting point for distance calculations
		/// </param>
		/// <param name="_ptg_b">
		/// Ending point for distance calculations
		/// </param>
		/// <returns>
		/// Distance between points in meters
		/// </returns>
		public double Distance( DRAROVEL_Point _ptg_a, DRAROVEL_Point _ptg_b)
		{
			double dLat1 = 0,
				   dLat2 = 0,
				   dD = 0,
				   Ea = 0,
				   d1 = 0,
				   d2 = 0,
				   _ptgt = 0,
				   r2 = 0;
			double tmpV,
				   dLon = 0,
				   t = 0;

			// Latitudes, in radians, are reduced with the squared axis ratio, b squared over a
			// squared, before the spherical angle is computed.
			double ratio = FSemiMinorSq / FSemiMajorSq;
			dLat1 = LorlaRel.RTL.__Global.ArcTan( ratio * LorlaRel.RTL.__Global.Tan(_ptg_a.Y) );
			dLat2 = LorlaRel.RTL.__Global.ArcTan( ratio * LorlaRel.RTL.__Global.Tan(_ptg_b.Y) );

			dD = LorlaRel.RTL.__Global.Sin(dLat1) * LorlaRel.RTL.__Global.Sin(dLat2) + LorlaRel.RTL.__Global.Cos(dLat1) * LorlaRel.RTL.__Global.Cos(dLat2) * LorlaRel.RTL.__Global.Cos(_ptg_b.X - _ptg_a.X);
			// Rounding can push the cosine just outside the range minus 1 to 1, where ArcCos is
			// undefined, so it is clamped.
			if ( dD > 1 )
				dD = 1;
			else if ( dD < -1 )
				dD = -1;
			dD = LorlaRel.RTL.__Global.ArcCos(dD);

			// The reduced latitudes are sorted so that dLat1 is never greater than dLat2, which
			// the series terms below rely on.
			if ( dLat1 > dLat2 ) {
				tmpV = dLat2;
				dLat2 = dLat1;
				dLat1 = tmpV;
			}

			Ea = LorlaRel.RTL.__Global.Sin(dLat1) * LorlaRel.RTL.__Global.Sin(dD);
			d2 = LorlaRel.RTL.__Global.Sin(dLat2) - LorlaRel.RTL.__Global.Sin(dLat1) * LorlaRel.RTL.__Global.Cos(dD);

			// Small and negative values of d2 are set to 0, so ArcTan2 sees a non-negative second
			// argument.
			if (d2 < 1E-10)
				d2 = 0;
			dLon = LorlaRel.RTL.__Global.ArcTan2(Ea, d2);
			t = dLon + dD;

			// When t is near zero the series would divide by Sin(t), so a planar distance in
			// radians scaled by the semi-major axis is used instead.
			if ( LorlaRel.RTL.__Global.Abs(t) < 1E-10 ) {
				_ptgt = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr(_ptg_a.X - _ptg_b.X) + LorlaRel.RTL.__Global.Sqr((_ptg_a.Y - _ptg_b.Y)));
				_ptgt = _ptgt * FSemiMajor;
			} else {
				r2 = LorlaRel.RTL.__Global.Sin(dLat2) / LorlaRel.RTL.__Global.Sin(t);

				tmpV = (1 - ratio) * r2 * r2;
				// Each arc is corrected by a truncated flattening series, and the distance is the
				// difference of the two corrected arcs.
				d1 = FSemiMajor * (dLon - tmpV * dLon / 4 + tmpV * LorlaRel.RTL.__Global.Sin(2 * dLon) / 8);
				d2 = FSemiMajor * (t - tmpV * t / 4 + tmpV * LorlaRel.RTL.__Global.Sin(2 * t) / 8);
				_ptgt = d2 - d1;
			}

			return _ptgt;
		}

			public double SemiMajor
			{
				get {
					return FSemiMajor;
				}
			}
			public double SemiMinor
			{
				get {
					return FSemiMinor;
				}
			}
			public double Flattering
			{
				get {
					return FFlattering;
				}
			}
			public double InverseFlattering
			{
				get {
					return FInverseFlattering;
				}
			}
			public double SemiMajorSq
			{
				get {
					return FSemiMajorSq;
				}
			}
			public double SemiMinorSq
			{
				get {
					return FSemiMinorSq;
				}
			}
			public double EcntrMajor
			{
				get {
					return FEcntrMajor;
				}
			}
			public double EcntrMajorSqrt
			{
				get {
					return FEcntrMajorSqrt;
				}
			}
			public double EcntrMinor
			{
				get {
					return FEcntrMinor;
				}
			}
			public double EcntrMinorSqrt
			{
				get {
					return FEcntrMinorSqrt;
				}
			}
	}

	/// <summary>
	/// Base class for Area.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_CSArea : DRAROVEL_CSAbstract
	{
		internal string FDescription;

		/// <inheritdoc />
		protected override String getDescription()
		{
			return FDescription;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DRAROVEL_CSArea() {}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg">
		/// EPSG ordinate system code
		/// </param>
		/// <param name="_wkt">
		/// WKT string
		/// </param>
		public DRAROVEL_CSArea(  int    _epsg   ,
		                     string _wkt
		                  ) : base( _epsg, _wkt )
		{
		}
	}

}
//--------------------------- end GisCsSystems.cs ---------------------------
