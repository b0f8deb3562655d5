/*
 * An abstract base for map projections that keeps projection parameters, a datum and a validity
 * box, and shares numeric helpers and before/after steps with derived projections. A bitmask in
 * FParametersSet decides which of nineteen parameters the accessors read and write; unsupported
 * ones read as NaN, or 0 for Zone, and writes to them are ignored. Any accepted write sets a dirty
 * flag, and the next call to projectPre or unprojectPre then runs datumChanged to rebuild the
 * cached P_ constants. A forward step goes projectPre, then the derived math, then projectPost; an
 * inverse step goes unprojectPre, then the math, then unprojectPost. Failures are reported through
 * FError = 100 and the sentinel coordinate 1.7e308.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Markup;
    using LorlaRel.RTL;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// LayoutKind.Auto lets the runtime order the fields as it likes, so no code may depend on this
    /// class's field layout.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public abstract class DRAROVEL_CSProjAbstract: DRAROVEL_CSAbstract
    {
        /// <summary>
        /// Error state shared by all helpers: 0 after a good pre step, 100 after a failed check or
        /// a non-converging iteration. Only projectPre and unprojectPre reset it to 0, so the ut
        /// helpers only ever raise it.
        /// </summary>
        protected internal int FError;
        protected internal DRAROVEL_CSProjType FSubtype;
        /// <summary>
        /// Bitmask of supported parameters, one bit per accessor from 1 (CentralMeridian) up to
        /// 262144 (XYPlaneRotation). For example, 13 = 1|4|8 enables CentralMeridian, FalseEasting
        /// and FalseNorthing only.
        /// </summary>
        protected internal DRAROVEL_CSProjParameter FParametersSet;
        /// <summary>
        /// Backing store for parameter values. The accessors only touch fields whose bit is set,
        /// but datumChanged reads four of them directly whatever the mask says.
        /// </summary>
        protected internal DRAROVEL_CSProjParametersInternal FParameters;
        /// <summary>
        /// These four flags are combined in getIsStandard; IsEllipsoid and IsSpheroid are only
        /// exposed as properties.
        /// </summary>
        protected internal bool FIsRevertible;
        protected internal bool FIsEllipsoid;
        protected internal bool FIsSpheroid;
        protected internal bool FIsGrid;
        protected internal bool FIsXYZ;
        protected internal string FDescription;
        protected internal DRAROVEL_CSDatum FDatum;
        protected internal DRAROVEL_CSEllipsoid FEllipsoid;
        /// <summary>
        /// Box of allowed input coordinates, filled by setValidity; projectPre clamps incoming X
        /// and Y into it. Its bounds are compared with π, so they are angles in radians.
        /// </summary>
        protected internal DRAROVEL_Extent FValidityExtentWGS;
        protected internal DRAROVEL_Point FValidityOriginWGS;
        /// <summary>
        /// Dirty flag: set by every accepted parameter write and by setParameters, cleared by
        /// datumChanged, and tested at the start of projectPre and unprojectPre.
        /// </summary>
        private bool FParametersModified;
        /// <summary>
        /// When false, longitudes are wrapped into [-π, π) by utAdjlon after the central meridian
        /// is removed or added back.
        /// </summary>
        protected bool P_over;
        /// <summary>
        /// When true, latitudes are converted through arctan(tan φ / (1 - es)) on the way in and
        /// arctan(tan φ · (1 - es)) on the way out, except at the poles.
        /// </summary>
        protected bool P_geoc;
        /// <summary>
        /// P_a through P_rone_es are cached from the ellipsoid by datumChanged; projectPost scales
        /// by P_a and unprojectPre by its reciprocal P_ra.
        /// </summary>
        protected double P_a;
        protected double P_e;
        protected double P_es;
        protected double P_ra;
        /// <summary>
        /// P_one_es and its reciprocal are only refreshed when |es| &gt; 1e-7, so for a sphere they
        /// keep whatever value they held before.
        /// </summary>
        protected double P_one_es;
        protected double P_rone_es;
        /// <summary>
        /// P_lam0, P_phi0, P_x0 and P_y0 are copied from FParameters in datumChanged; P_lam0 is
        /// subtracted in projectPre and added back in unprojectPost, and the false offsets are used
        /// by the post and pre steps.
        /// </summary>
        protected double P_lam0;
        protected double P_phi0;
        protected double P_x0;
        protected double P_y0;
        /// <summary>
        /// Starts at 1 in the constructor; nothing else in this base class changes it.
        /// </summary>
        protected double P_k0;
        /// <summary>
        /// Released in doDestroy through the global FreeObject helper.
        /// </summary>
        protected object oShp;
        protected const double PI          = Math.PI;
        protected const double HALFPI      = Math.PI / 2;
        protected const double GIS_HALF_PI = Math.PI / 2;
        protected const double EPS10       = 1e-10;
        protected const string NO_DESCRIPTION = "";

        /// <summary>
        /// A new projection works on the WGS84 datum, over the whole world, with no parameter
        /// supported; each concrete projection then sets its own kind, parameters and validity.
        /// </summary>
        protected DRAROVEL_CSProjAbstract( int _epsg, string _wkt ) : base( _epsg, _wkt )
        {
            FError         = 0;
            FDescription   = "";
            FParametersSet = (DRAROVEL_CSProjParameter)0;
            // Setting the field directly skips datumChanged, so FEllipsoid and the P_ constants
            // stay at their defaults until datumChanged first runs.
            FDatum         = __Global.CSDatumList().ByEPSG( 6326 );
            P_k0           = 1;
            // Origin (0, 0) with half-widths π and π/2 gives the box X in [-π, π] and Y in [-π/2,
            // π/2].
            setValidity( 0, Math.PI, 0, Math.PI * 0.5 );
        }

        public abstract DRAROVEL_CSProjAbstract CreateCopy() ;
        /// <summary>
        /// An empty or blank FDescription yields an empty string after trimming.
        /// </summary>
        protected override string getDescription() 
        {
            string
                _result;

            _result = LorlaRel.RTL.__Global.Trim(FDescription);

            return _result;
        }

        /// <summary>
        /// True only for a projection that can be inverted and is neither a grid nor an XYZ kind; a
        /// change to any of the three flags changes IsStandard.
        /// </summary>
        protected bool getIsStandard() 
        {
            bool _result;

            _result = ( this.IsRevertible && !this.IsGrid )
                      && !this.IsXYZ;

            return _result;
        }

        /// <summary>
        /// Rebuilds the cached constants at once and clears the dirty flag, so a datum change never
        /// waits for the next projection call.
        /// </summary>
        protected void setDatum( DRAROVEL_CSDatum _value ) 
        {
            FDatum = _value ;
            datumChanged(  );
        }

        /// <summary>
        /// Each parameter getter uses the same pattern: if its bit in FParametersSet is clear it
        /// returns NaN, otherwise the stored value. Here bit 1 guards CentralMeridian, so with
        /// FParametersSet = 0 this returns NaN even when a value is stored.
        /// </summary>
        protected double getCentralMeridian() 
        {
            double _result;

            if ( ( 1 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.CentralMeridian;
              }

            return _result;
        }

        /// <summary>
        /// Writes to an unsupported parameter are dropped silently, with no error and no dirty
        /// flag. An accepted write only marks the flag; the cached P_lam0 changes when projectPre
        /// or unprojectPre next calls datumChanged.
        /// </summary>
        protected void setCentralMeridian( double _value ) 
        {

            if ( ( 1 & (int)FParametersSet ) == 0 )
               return;
            FParameters.CentralMeridian = _value ;
            FParametersModified = true ;
        }

        /// <summary>
        /// Bit 2 guards LatitudeOfOrigin; like the other double parameters, an unsupported read
        /// gives NaN.
        /// </summary>
        protected double getLatitudeOfOrigin() 
        {
            double _result;

            if ( ( 2 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.LatitudeOfOrigin;
              }

            return _result;
        }

        protected void setLatitudeOfOrigin( double _value ) 
        {

            if ( ( 2 & (int)FParametersSet ) == 0 )
               return;
            FParameters.LatitudeOfOrigin = _value ;
            FParametersModified = true ;
        }

        /// <summary>
        /// Bits 4 and 8 guard the false easting and northing, which datumChanged copies into P_x0
        /// and P_y0.
        /// </summary>
        protected double getFalseEasting() 
        {
            double _result;

            if ( ( 4 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.FalseEasting;
              }

            return _result;
        }

        protected void setFalseEasting( double _value ) 
        {

            if ( ( 4 & (int)FParametersSet ) == 0 )
               return;
            FParameters.FalseEasting = _value ;
            FParametersModified = true ;
        }

        protected double getFalseNorthing() 
        {
            double _result;

            if ( ( 8 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.FalseNorthing;
              }

            return _result;
        }

        protected void setFalseNorthing( double _value ) 
        {

            if ( ( 8 & (int)FParametersSet ) == 0 )
               return;
            FParameters.FalseNorthing = _value ;
            FParametersModified = true ;
        }

        protected double getStandardParallel_1() 
        {
            double _result;

            if ( ( 16 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.StandardParallel_1;
              }

            return _result;
        }

        protected void setStandardParallel_1( double _value ) 
        {

            if ( ( 16 & (int)FParametersSet ) == 0 )
               return;
            FParameters.StandardParallel_1 = _value ;
            FParametersModified = true ;
        }

        protected double getStandardParallel_2() 
        {
            double _result;

            if ( ( 32 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.StandardParallel_2;
              }

            return _result;
        }

        protected void setStandardParallel_2( double _value ) 
        {

            if ( ( 32 & (int)FParametersSet ) == 0 )
               return;
            FParameters.StandardParallel_2 = _value ;
            FParametersModified = true ;
        }

        protected double getPseudoStandardParallel_1() 
        {
            double _result;

            if ( ( 64 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.PseudoStandardParallel_1;
              }

            return _result;
        }

        protected void setPseudoStandardParallel_1( double _value ) 
        {

            if ( ( 64 & (int)FParametersSet ) == 0 )
               return;
            FParameters.PseudoStandardParallel_1 = _value ;
            FParametersModified = true ;
        }

        /// <summary>
        /// Zone is an integer, so an unsupported Zone reads as 0 rather than NaN; a caller cannot
        /// tell it apart from a real zone 0 without checking bit 128.
        /// </summary>
        protected int getZone() 
        {
            int _result;

            if ( ( 128 & (int)FParametersSet ) == 0 )
              {
                _result = 0;
              }
            else
              {
                _result = FParameters.Zone;
              }

            return _result;
        }

        /// <summary>
        /// As with the other setters, a zone written while bit 128 is clear is lost.
        /// </summary>
        protected void setZone( int _value ) 
        {

            if ( ( 128 & (int)FParametersSet ) == 0 )
               return;
            FParameters.Zone = _value ;
            FParametersModified = true ;
        }

        protected double getScaleFactor() 
        {
            double _result;

            if ( ( 256 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.ScaleFactor;
              }

            return _result;
        }

        protected void setScaleFactor( double _value ) 
        {

            if ( ( 256 & (int)FParametersSet ) == 0 )
               return;
            FParameters.ScaleFactor = _value ;
            FParametersModified = true ;
        }

        protected double getLongitudeOfCenter() 
        {
            double _result;

            if ( ( 512 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.LongitudeOfCenter;
              }

            return _result;
        }

        protected void setLongitudeOfCenter( double _value ) 
        {

            if ( ( 512 & (int)FParametersSet ) == 0 )
               return;
            FParameters.LongitudeOfCenter = _value ;
            FParametersModified = true ;
        }

        protected double getLatitudeOfCenter() 
        {
            double _result;

            if ( ( 1024 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.LatitudeOfCenter;
              }

            return _result;
        }

        protected void setLatitudeOfCenter( double _value ) 
        {

            if ( ( 1024 & (int)FParametersSet ) == 0 )
               return;
            FParameters.LatitudeOfCenter = _value ;
            FParametersModified = true ;
        }

        protected double getAzimuth() 
        {
            double _result;

            if ( ( 2048 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.Azimuth;
              }

            return _result;
        }

        protected void setAzimuth( double _value ) 
        {

            if ( ( 2048 & (int)FParametersSet ) == 0 )
               return;
            FParameters.Azimuth = _value ;
            FParametersModified = true ;
        }

        protected double getLongitudeOfPoint_1() 
        {
            double _result;

            if ( ( 4096 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.LongitudeOfPoint_1;
              }

            return _result;
        }

        protected void setLongitudeOfPoint_1( double _value ) 
        {

            if ( ( 4096 & (int)FParametersSet ) == 0 )
               return;
            FParameters.LongitudeOfPoint_1 = _value ;
            FParametersModified = true ;
        }

        protected double getLatitudeOfPoint_1() 
        {
            double _result;

            if ( ( 8192 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.LatitudeOfPoint_1;
              }

            return _result;
        }

        protected void setLatitudeOfPoint_1( double _value ) 
        {

            if ( ( 8192 & (int)FParametersSet ) == 0 )
               return;
            FParameters.LatitudeOfPoint_1 = _value ;
            FParametersModified = true ;
        }

        protected double getLongitudeOfPoint_2() 
        {
            double _result;

            if ( ( 16384 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.LongitudeOfPoint_2;
              }

            return _result;
        }

        protected void setLongitudeOfPoint_2( double _value ) 
        {

            if ( ( 16384 & (int)FParametersSet ) == 0 )
               return;
            FParameters.LongitudeOfPoint_2 = _value ;
            FParametersModified = true ;
        }

        protected double getLatitudeOfPoint_2() 
        {
            double _result;

            if ( ( 32768 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.LatitudeOfPoint_2;
              }

            return _result;
        }

        protected void setLatitudeOfPoint_2( double _value ) 
        {

            if ( ( 32768 & (int)FParametersSet ) == 0 )
               return;
            FParameters.LatitudeOfPoint_2 = _value ;
            FParametersModified = true ;
        }

        /// <summary>
        /// Bits 65536, 131072 and 262144 (2^16 to 2^18) guard the last three parameters, which
        /// makes nineteen bits in all.
        /// </summary>
        protected double getXScale() 
        {
            double _result;

            if ( ( 65536 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.XScale;
              }
                                   
            return _result;
        }

        protected void setXScale( double _value ) 
        {
            
            if ( ( 65536 & (int)FParametersSet ) == 0 )
               return;
            FParameters.XScale = _value;
            FParametersModified = true;
        }

        protected double getYScale() 
        {
            double _result;
            
            if ( ( 131072 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.YScale;
              }
                                   
            return _result;
        }

        protected void setYScale( double _value ) 
        {
            
            if ( ( 131072 & (int)FParametersSet ) == 0 )
               return;
            FParameters.YScale = _value;
            FParametersModified = true;
        }

        protected double getXYPlaneRotation() 
        {
            double _result;

            if ( ( 262144 & (int)FParametersSet ) == 0 )
              {
                _result = double.NaN;
              }
            else
              {
                _result = FParameters.XYPlaneRotation;
              }
                                   
            return _result;
        }

        protected void setXYPlaneRotation( double _value ) 
        {
            
            if ( ( 262144 & (int)FParametersSet ) == 0 )
               return;
            FParameters.XYPlaneRotation = _value;
            FParametersModified = true;
        }

        /// <summary>
        /// Builds a fresh snapshot: every field starts as NaN (Zone as 0), and then the supported
        /// ones are read through the properties. Editing the returned value does not change the
        /// projection until it is assigned back through Parameters.
        /// </summary>
        protected DRAROVEL_CSProjParameters getParameters() 
        {
            DRAROVEL_CSProjParameters _result = new DRAROVEL_CSProjParameters();

            _result.CentralMeridian            = double.NaN;
            _result.LatitudeOfOrigin           = double.NaN;
            _result.FalseEasting               = double.NaN;
            _result.FalseNorthing              = double.NaN;
            _result.StandardParallel_1         = double.NaN;
            _result.StandardParallel_2         = double.NaN;
            _result.PseudoStandardParallel_1   = double.NaN;
            _result.Zone                       = 0;
            _result.ScaleFactor                = double.NaN;
            _result.LongitudeOfCenter          = double.NaN;
            _result.LatitudeOfCenter           = double.NaN;
            _result.Azimuth                    = double.NaN;
            _result.LongitudeOfPoint_1         = double.NaN;
            _result.LatitudeOfPoint_1          = double.NaN;
            _result.LongitudeOfPoint_2         = double.NaN;
            _result.LatitudeOfPoint_2          = double.NaN;
            _result.XScale                     = double.NaN;
            _result.YScale                     = double.NaN;
            _result.XYPlaneRotation            = double.NaN;

            // Reading through the properties repeats the bit test inside each getter; the outer
            // test only decides whether the NaN placeholder is replaced.
            if (( 1 & (int)this.ParametersSet ) != 0)
               _result.CentralMeridian = this.CentralMeridian;
            if (( 2 & (int)this.ParametersSet ) != 0)
               _result.LatitudeOfOrigin = this.LatitudeOfOrigin;
            if (( 4 & (int)this.ParametersSet ) != 0)
               _result.FalseEasting = this.FalseEasting;
            if (( 8 & (int)this.ParametersSet ) != 0)
               _result.FalseNorthing = this.FalseNorthing;
            if (( 16 & (int)this.ParametersSet ) != 0)
               _result.StandardParallel_1 = this.StandardParallel_1;
            if (( 32 & (int)this.ParametersSet ) != 0)
               _result.StandardParallel_2 = this.StandardParallel_2;
            if (( 64 & (int)this.ParametersSet ) != 0)
               _result.PseudoStandardParallel_1 = this.PseudoStandardParallel_1;
            if (( 128 & (int)this.ParametersSet ) != 0)
               _result.Zone = this.Zone;
            if (( 256 & (int)this.ParametersSet ) != 0)
               _result.ScaleFactor = this.ScaleFactor;
            if (( 512 & (int)this.ParametersSet ) != 0)
               _result.LongitudeOfCenter = this.LongitudeOfCenter;
            if (( 1024 & (int)this.ParametersSet ) != 0)
               _result.LatitudeOfCenter = this.LatitudeOfCenter;
            if (( 2048 & (int)this.ParametersSet ) != 0)
               _result.Azimuth = this.Azimuth;
            if (( 4096 & (int)this.ParametersSet ) != 0)
               _result.LongitudeOfPoint_1 = this.LongitudeOfPoint_1;
            if (( 8192 & (int)this.ParametersSet ) != 0)
               _result.LatitudeOfPoint_1 = this.LatitudeOfPoint_1;
            if (( 16384 & (int)this.ParametersSet ) != 0)
               _result.LongitudeOfPoint_2 = this.LongitudeOfPoint_2;
            if (( 32768 & (int)this.ParametersSet ) != 0)
               _result.LatitudeOfPoint_2 = this.LatitudeOfPoint_2;
            if (( 65536 & (int)this.ParametersSet ) != 0)
               _result.XScale = this.XScale;
            if (( 131072 & (int)this.ParametersSet ) != 0)
               _result.YScale = this.YScale;
            if (( 262144 & (int)this.ParametersSet ) != 0)
               _result.XYPlaneRotation = this.XYPlaneRotation;

            return _result;
        }

        /// <summary>
        /// Copies only the fields whose bit is set, taking the values as given, NaN included; the
        /// rest of _value is ignored. The dirty flag is set even when no bit is set and nothing was
        /// copied.
        /// </summary>
        protected void setParameters( DRAROVEL_CSProjParameters _value ) 
        {
            if ((1 & (int)ParametersSet) != 0 ) 
              FParameters.CentralMeridian         = _value.CentralMeridian;
            if ((2 & (int)ParametersSet) != 0 ) 
              FParameters.LatitudeOfOrigin        = _value.LatitudeOfOrigin;
            if ((4 & (int)ParametersSet) != 0 ) 
              FParameters.FalseEasting            = _value.FalseEasting;
            if ((8 & (int)ParametersSet) != 0 ) 
              FParameters.FalseNorthing           = _value.FalseNorthing;
            if ((16 & (int)ParametersSet) != 0 ) 
              FParameters.StandardParallel_1      = _value.StandardParallel_1;
            if ((32 & (int)ParametersSet) != 0)
              FParameters.StandardParallel_2      = _value.StandardParallel_2;
            if ((64 & (int)ParametersSet) != 0)
              FParameters.PseudoStandardParallel_1 = _value.PseudoStandardParallel_1;
            if ((128 & (int)ParametersSet) != 0)
              FParameters.Zone                    = _value.Zone;
            if ((256 & (int)ParametersSet) != 0)
              FParameters.ScaleFactor             = _value.ScaleFactor;
            if ((512 & (int)ParametersSet) != 0)
              FParameters.LongitudeOfCenter       = _value.LongitudeOfCenter;
            if ((1024 & (int)ParametersSet) != 0)
              FParameters.LatitudeOfCenter        = _value.LatitudeOfCenter;
            if ((2048 & (int)ParametersSet) != 0)
              FParameters.Azimuth                 = _value.Azimuth;
            if ((4096 & (int)ParametersSet) != 0)
              FParameters.LongitudeOfPoint_1      = _value.LongitudeOfPoint_1;
            if ((8192 & (int)ParametersSet) != 0)
              FParameters.LatitudeOfPoint_1       = _value.LatitudeOfPoint_1;
            if ((16384 & (int)ParametersSet) != 0)
              FParameters.LongitudeOfPoint_2      = _value.LongitudeOfPoint_2;
            if ((32768 & (int)ParametersSet) != 0)
              FParameters.LatitudeOfPoint_2       = _value.LatitudeOfPoint_2;
            if ((65536 & (int)ParametersSet) != 0)
              FParameters.XScale                  = _value.XScale;
            if ((131072 & (int)ParametersSet) != 0)
              FParameters.YScale                  = _value.YScale;
            if ((262144 & (int)ParametersSet) != 0)
              FParameters.XYPlaneRotation         = _value.XYPlaneRotation;

            FParametersModified = true;
        }

        /// <summary>
        /// Builds a box centred on the origin with the given half-widths, with no clamping. For
        /// example, origin_x 0.3 and zone_x 0.1 give XMin 0.2 and XMax 0.4.
        /// </summary>
        protected void setValidity( double _origin_x, double _zone_x, double _origin_y, double _zone_y ) 
        {
            FValidityOriginWGS.X = _origin_x;
            FValidityOriginWGS.Y = _origin_y;
            FValidityExtentWGS.XMin = _origin_x - _zone_x;
            FValidityExtentWGS.XMax = _origin_x + _zone_x;
            FValidityExtentWGS.YMin = _origin_y - _zone_y;
            FValidityExtentWGS.YMax = _origin_y + _zone_y;
        }

        /// <summary>
        /// The same box, with Y then intersected with [_zone_y_min, _zone_y_max]. For example,
        /// origin_y 0, zone_y π/2 and _zone_y_min 0 give YMin 0 and YMax π/2.
        /// </summary>
        protected void setValidity( double _origin_x, double _zone_x, double _origin_y, double _zone_y, double _zone_y_min,
                         double _zone_y_max ) 
        {
            this.setValidity( _origin_x, _zone_x, _origin_y, _zone_y );
            FValidityExtentWGS.YMin = (   LorlaRel.RTL.__Global.Max( FValidityExtentWGS.YMin, _zone_y_min ) );
            FValidityExtentWGS.YMax = (   LorlaRel.RTL.__Global.Min( FValidityExtentWGS.YMax, _zone_y_max ) );
        }

        /// <summary>
        /// Note the argument order: the X limits come before _origin_y. Both axes are intersected
        /// with their limits, and Y is also clamped to ±π/2; X gets no global clamp.
        /// </summary>
        protected void setValidity( double _origin_x, double _zone_x, double _zone_x_min, double _zone_x_max, double _origin_y,
                         double _zone_y, double _zone_y_min, double _zone_y_max ) 
        {
          this.setValidity(  _origin_x,   _zone_x,  _origin_y,  _zone_y ) ;
          FValidityExtentWGS.XMin = (   LorlaRel.RTL.__Global.Max( FValidityExtentWGS.XMin, _zone_x_min ) );
          FValidityExtentWGS.XMax = (   LorlaRel.RTL.__Global.Min( FValidityExtentWGS.XMax, _zone_x_max ) );
          FValidityExtentWGS.YMin = (   LorlaRel.RTL.__Global.Max(   (   LorlaRel.RTL.__Global.Max( FValidityExtentWGS.YMin, _zone_y_min ) ),   (   -Math.PI * 0.5 ) ) );
          FValidityExtentWGS.YMax = (   LorlaRel.RTL.__Global.Min(   (   LorlaRel.RTL.__Global.Min( FValidityExtentWGS.YMax, _zone_y_max ) ),   (   Math.PI * 0.5 ) ) );
        }

        /// <summary>
        /// With e ≥ 1e-7 it returns one_es·(sinφ/(1 - e²sin²φ) - (1/(2e))·ln((1 - e·sinφ)/(1 +
        /// e·sinφ))). Below that it returns 2·sinφ, the limit as e goes to 0, which also avoids
        /// dividing by e. For example, sinφ = 1 and e = 0 give 2.
        /// </summary>
        protected double utQsfn( double _sinphi, double _e, double _one_es)
		{
          double
              _con,
              _div1,
              _div2,
              _result;

          if (_e >= 1e-7)
            {
              _con = (   _e * _sinphi );

              _div1 = ( _sinphi / ( (   1 - ( _con * _con ) ) ) );
              _div2 = ( 0.5 / _e );

              _result = (   _one_es * ( _div1 - ( _div2 * LorlaRel.RTL.__Global.Ln( (       ( 1 - _con ) / ( 1 + _con ) ) ) ) ) );
            }
          else
              _result = (   _sinphi + _sinphi );

          return _result;
        }

        /// <summary>
        /// Inverts utQsfn by Newton steps. It starts from arcsin(q/2), which is already the answer
        /// for a sphere (te &lt; 1e-7), and stops once |dphi| ≤ 1e-10. It returns 1.7e308 when
        /// |q/2| &gt; 1 or when the ten-step counter reaches zero, and it does not set FError.
        /// </summary>
        protected double utPhi1( double _qs, double _te, double _tone_es )
		{
          int
              _i;
          double
              _phi,
              _sinpi,
              _cospi,
              _con,
              _com,
              _dphi,
              _result;

	      // C# requires _sinpi and _cospi to be definitely assigned before they are passed by ref
	      // to SinCos.
	      _phi = 0;
	      _sinpi = 0;
	      _cospi = 0;
	      _con = 0;

	      if ((   LorlaRel.RTL.__Global.Abs( (   0.5 * _qs ) ) > 1 ))
	        {
	          _result = (   1.7e308 );
	          return _result;
	        }

          _phi = (   LorlaRel.RTL.__Global.ArcSin( (   0.5 * _qs ) ) );
	      if ((   _te < 1e-7 ))
	        {
	          _result = (   _phi );
	          return _result;
	        }
	      _i = 10;

	      for (;;)
	        {
              LorlaRel.RTL.__Global.SinCos( _phi, ref _sinpi, ref _cospi );
	          _con = (   _te * _sinpi );
	          _com = (   1 - ( _con * _con ) );

	          _dphi = (   0.5 * _com * _com / _cospi * ( _qs / _tone_es - _sinpi / _com + 0.5 / _te * LorlaRel.RTL.__Global.Ln( (   ( 1 - _con ) / ( 1 + _con ) ) ) ) );
	          _phi += _dphi;
	          _i -= 1;

	          if ((   !( LorlaRel.RTL.__Global.Abs( _dphi ) <= 1.0E-010 ) && ( _i > 0 ) ))
	            {
	              continue;
	            }
	          else
	            {

	              break;
	            }
	        }

	      if (( _i <= 0 ))
	        {
	          _result = (   1.7e308 );
	        }
	      else
	        {
	          _result = (   _phi );
	        }

	      return _result;
		}

        /// <summary>
        /// Wraps a longitude into [-π, π) only when |lon| exceeds π by more than 1e-6, so values at
        /// or just past ±π pass through unchanged. For example, 4 becomes 4 + π = 7.1416,
        /// floor(7.1416/2π) = 1, 7.1416 - 2π = 0.8584, minus π gives -2.2832, which equals 4 - 2π.
        /// </summary>
        protected double utAdjlon( double _lon )
		{
		  double
		      _result;

		  try
		    {
		      if ((   LorlaRel.RTL.__Global.Abs( _lon ) - Math.PI > 1e-6 ))
		        {
		          _lon += (   Math.PI );
		          _lon += (   -2 * Math.PI * LorlaRel.RTL.__Global.Floor( (   _lon / ( 2 * Math.PI ) ) ) );
		          _lon += (   -Math.PI );
		        }
		      _result = (   _lon );
		  
		      return _result;
		    }
		  catch (Exception)
		    {
		      _result = (   _lon );

		      return _result;
		    }
		}

        /// <summary>
        /// Returns five coefficients as polynomials in es for utMlfn and utInv_mlfn. With es = 0
        /// they are [1, 0, 0, 0, 0], so utMlfn then returns φ itself.
        /// </summary>
        protected double[] utEnfn( double _es )
		{
          double
              _t;
		  double[]
		      _result = null;

		  LorlaRel.RTL.__Global.SetLength( ref _result, 5);

		  _result[0] = (   1 - ( _es * ( 0.25 + ( _es * ( 0.046875 + ( _es * ( 0.01953125 + ( _es * 0.01068115234375 ) ) ) ) ) ) ) );
		  _result[1] = (   _es * ( 0.75 - ( _es * ( 0.046875 + ( _es * ( 0.01953125 + ( _es * 0.01068115234375 ) ) ) ) ) ) );

		  _t = (   _es * _es );
		  _result[2] = (   _t * ( 0.46875 - ( _es * ( 0.013020833333333334 + ( _es * 0.007120768229166667 ) ) ) ) );
		  _t *= _es;
		  _result[3] = (   _t * ( 0.3645833333333333 - ( _es * 0.005696614583333333 ) ) );
		  _result[4] = (   _t * _es * 0.3076171875 );

		  return _result;
		}

        /// <summary>
        /// Computes en0·φ - sinφ·cosφ·(en1 + en2·s + en3·s² + en4·s³) with s = sin²φ. The first two
        /// lines reuse the parameters to hold sinφ·cosφ and sin²φ, so callers must pass the sine
        /// and cosine of the same φ.
        /// </summary>
        protected double utMlfn( double _phi, double _sphi, double _cphi, double[] _en )
		{
		  double
		      _result;

		  _cphi *= _sphi;
		  _sphi *= _sphi;

		  _result = (   ( _en[0] * _phi ) - _cphi * ( _en[1] + _sphi * ( _en[2] + _sphi * ( _en[3] + _sphi * _en[4] ) ) ) );

		  return _result;
		}

        /// <summary>
        /// Newton inversion of utMlfn, starting at φ = arg. Each step subtracts (mlfn(φ) - arg)·(1
        /// - es·sin²φ)^1.5 / (1 - es) and returns once a step is below 1e-7. After fifteen steps it
        /// sets FError = 100 and still returns the last φ. With es = 0 the first step is 0, so arg
        /// comes back unchanged.
        /// </summary>
        protected double utInv_mlfn( double _arg, double _es, double[] _en )
		{
		  double
		      _s,
		      _t,
		      _phi,
		      _k;

		  int
		      _i;

		  _k = (   1 / ( 1 - _es ) );
		  _phi = (   _arg );
		  _i = 15;

		  for (;;)
		    {
		      _s = LorlaRel.RTL.__Global.Sin( _phi );

		      _t = (   1 - _es * _s * _s );
		      _t = ( utMlfn( _phi, _s, LorlaRel.RTL.__Global.Cos( _phi ), _en ) - _arg ) * ( ( _t * LorlaRel.RTL.__Global.Sqrt( _t ) ) ) * _k;

		      _phi -= (   _t );

		      if ((   LorlaRel.RTL.__Global.Abs( _t ) < 1e-7 ))
		        {
		          return _phi;
		        }
		      _i -= 1;

		      if ((   _i == 0 ))
		        {
		          FError = (   100 );

		          return _phi;
		        }
		    }
		}

        /// <summary>
        /// Returns cosφ / sqrt(1 - es·sin²φ); with es = 0 this is just cosφ.
        /// </summary>
        protected double utMsfn( double _sinphi, double _cosphi, double _es )
		{
          double
              _result;

          _result = (   _cosphi / LorlaRel.RTL.__Global.Sqrt( (   1 - ( _es * _sinphi * _sinphi ) ) ) );

          return _result;
        }

        /// <summary>
        /// Returns tan(π/4 - φ/2) / ((1 - e·sinφ)/(1 + e·sinφ))^(e/2); _sinphi is scaled by e in
        /// place first. With e = 0 the divisor is 1, so φ = 0 gives 1 and φ = π/2 gives 0.
        /// </summary>
        protected double utTsfn( double _phi, double _sinphi, double _e )
		{
          double
              _result;

          _sinphi *= (   _e );
          _result = (   LorlaRel.RTL.__Global.Tan( (   0.5 * ( Math.PI * 0.5 - _phi ) ) ) / LorlaRel.RTL.__Global.Power( (   ( 1 - _sinphi ) / ( 1 + _sinphi ) ), (   0.5 * _e ) ) );

          return _result;
        }

        /// <summary>
        /// Arcsine that clamps to ±π/2 at or beyond |v| = 1. Only an overshoot beyond 1e-14 raises
        /// FError = 100, and the clamped angle is still returned. For example, v = 1.0000000000001
        /// sets the error and returns π/2.
        /// </summary>
        protected double utAasin( double _v )
		{
          double
              _d,
              _result;

          _d = (   LorlaRel.RTL.__Global.Abs( _v ) );

          if ((   _d >= 1 ))
            {
              if ((   _d > 1.00000000000001 ))
                {
                  FError = (   100 );
                }
              if ((   _v < 0 ))
                {
                  _result = (   -Math.PI * 0.5 );
                }
              else
                  _result = (   Math.PI * 0.5 );
            }
          else

              _result = (   LorlaRel.RTL.__Global.ArcSin( _v ) );

          return _result;
        }

        /// <summary>
        /// Arccosine with the same tolerance rule: inputs ≤ -1 give π and inputs ≥ 1 give 0, and
        /// FError = 100 only beyond 1 + 1e-14.
        /// </summary>
        protected double utAacos( double _v )
		{
          double
              _d,
              _result;

          _d = (   LorlaRel.RTL.__Global.Abs( _v ) );

          if ((   _d >= 1 ))
            {
              if ((   _d > 1.00000000000001 ))
                {
                  FError = (   100 );
                }

              if ((   _v < 0 ))
                {
                  _result = (   Math.PI );
                }
              else
                  _result = (   0 );
            }
          else

              _result = (   LorlaRel.RTL.__Global.ArcCos( _v ) );

          return _result;
        }

        /// <summary>
        /// Zero and negative inputs, such as tiny negatives left by rounding, give 0 instead of
        /// NaN.
        /// </summary>
        protected double utAsqrt( double _v )
		{
          double
              _result;

          if ((   _v <= 0 ))
              _result = (   0 );
          else

              _result = (   LorlaRel.RTL.__Global.Sqrt( _v ) );

          return _result;
        }

        /// <summary>
        /// When both arguments are below 1e-50 in magnitude it returns 0 directly rather than
        /// calling ArcTan2 on two near-zero values.
        /// </summary>
        protected double utAatan2( double _n, double _d )
		{
          double
              _result;

          if ((   ( LorlaRel.RTL.__Global.Abs( _n ) < 1e-50 ) && ( LorlaRel.RTL.__Global.Abs( _d ) < 1e-50 ) ))
              _result = (   0 );
          else

              _result = (   LorlaRel.RTL.__Global.ArcTan2( _n, _d ) );

          return _result;
        }

        /// <summary>
        /// Three series coefficients in powers of es for utAuthlat, built up term by term from es,
        /// es² and es³. With es = 0 all three are 0.
        /// </summary>
        protected double[] utAuthset( double _es )
		{
          double
              _t;

          double[]
              _result = null;

          LorlaRel.RTL.__Global.SetLength( ref _result, 3);
          _result[0] = (   _es * 0.3333333333333333 );

          _t = (   _es * _es );
          _result[0] = (   _result[0] + _t * 0.17222222222222222 );

          _result[1] = (   _t * 0.06388888888888888 );
          _t *= (   _es );
          _result[0] = (   _result[0] + _t * 0.10257936507936508 );

          _result[1] = (   _result[1] + _t * 0.0664021164021164 );
          _result[2] = (   _t * 0.016415012942191543 );

          return _result;
        }

        /// <summary>
        /// Returns β + a0·sin 2β + a1·sin 4β + a2·sin 6β using the coefficients from utAuthset;
        /// with all-zero coefficients it returns β.
        /// </summary>
        protected double utAuthlat( double _beta, double[] _apa )
		{
          double
              _r,
              _result;

          _r = _beta + _beta;
	      _result = ( _beta + ( _apa[0] * LorlaRel.RTL.__Global.Sin( _r ) ) + ( _apa[1] * LorlaRel.RTL.__Global.Sin( _r + _r ) ) +  ( _apa[2] * LorlaRel.RTL.__Global.Sin( (   _r + _r + _r ) ) ) );

          return _result;
        }

        /// <summary>
        /// Finds φ with utTsfn(φ) = ts by repeating φ = π/2 - 2·atan(ts·((1 - e·sinφ)/(1 +
        /// e·sinφ))^(e/2)), starting from π/2 - 2·atan(ts). It stops when a change is ≤ 1e-10. If
        /// the fifteen-step counter reaches zero it sets FError = 100 and returns 1.7e308. With e =
        /// 0 the first change is 0, and ts = 1 gives φ = 0, undoing utTsfn(0) = 1.
        /// </summary>
        protected double utPhi2( double _ts, double _e )
		{
          double
              _half_e,
              _con,
              _dphi,
              _s,
              _result;

          int
              _i;

          _half_e = (   0.5 * _e );

          _s = (   0.5 * Math.PI );
          _s = (   _s - ( 2 * LorlaRel.RTL.__Global.ArcTan( _ts ) ) );

          _i = 15;

	      for (;;)
	        {
	          _con = (   _e * LorlaRel.RTL.__Global.Sin( _s ) );

	          _dphi = (   0.5 * Math.PI - 2 * LorlaRel.RTL.__Global.ArcTan( _ts * LorlaRel.RTL.__Global.Power( ( ( 1 - _con ) / ( 1 + _con ) ), _half_e ) ) ) - _s;

	          _s += (   _dphi );
	          _i -= 1;

	          if ((   ( LorlaRel.RTL.__Global.Abs( _dphi ) <= 1.0E-010 ) || ( _i <= 0 ) ))
              {

	            break;
	          }
	        }


          if ((   _i <= 0 ))
            {
              FError = (   100 );
              _result = (   1.7e308 );
            }
          else

              _result = (   _s );

          return _result;
        }

        /// <summary>
        /// Evaluates z·(c0 + c1·z + … + cn·z^n) by Horner's rule in complex arithmetic, so the
        /// polynomial has no constant term. _c must hold at least one coefficient: a null or empty
        /// array makes the first index fail. For example, c = [1, 1] and z = 2 give (1 + 2)·2 = 6.
        /// </summary>
        protected DRAROVEL_Complex utZpoly1( DRAROVEL_Complex _z, DRAROVEL_Complex[] _c )
		{
          double
              _re;
          DRAROVEL_Complex
              _result;
          int
              _fortmp;

          if (( _c != null ))
            
              _fortmp = (   ( _c ).Length );
          else

              _fortmp = (   0 );

          int _i = (   _fortmp - 1 );

          _result = (   _c[_i] );

          for (;;)
            {
              if (( _i <= 0 ))
                  break;
              _i -= 1;

              _re = (   _result.r );

              _result.r = (   _c[_i].r + _z.r * _re - _z.i * _result.i );
              _result.i = (   _c[_i].i + _z.r * _result.i + _z.i * _re );
            }

          _re = _result.r;
          _result.r = (   _z.r * _re - _z.i * _result.i );
          _result.i = (   _z.r * _result.i + _z.i * _re );

          return _result;
        }

        /// <summary>
        /// Same value as utZpoly1, and returns the derivative Σ (k+1)·ck·z^k through _der by
        /// running a second Horner pass over the partial sums. For example, c = [1, 1] and z = 2
        /// give 6 and derivative 1 + 2·1·2 = 5.
        /// </summary>
        protected DRAROVEL_Complex utZpolyd1( DRAROVEL_Complex _z, DRAROVEL_Complex[] _c, ref DRAROVEL_Complex _der )
	    {
          DRAROVEL_Complex
              _p = new DRAROVEL_Complex();

          bool
              _first;
          int
              _i;
          double
              _re;
          DRAROVEL_Complex
              _result;
          int
              _fortmp;

          _first = true;

          if (( _c != null ))
            
              _fortmp = (   ( _c ).Length );
          else

              _fortmp = (   0 );

          _i = (   _fortmp - 1 );
          _result = (   _c[_i] );

	      for (;;)
	        {
	          if (( _i <= 0 ))
	              break;
	          _i -= 1;

	          // The first partial sum seeds the derivative accumulator; later passes fold each new
	          // partial sum in as p = result + z·p.
	          if ((   _first ))
	            {
	              _first = false;
	              _p = (   _result );
	            }
	          else

	            {
	              _re = (   _p.r );

	              _p.r = (   _result.r + _z.r * _re - _z.i * _p.i );
	              _p.i = (   _result.i + _z.r * _p.i + _z.i * _re );
	            }

	          _re = (   _result.r );

	          _result.r = (   _c[_i].r + _z.r * _re - _z.i * _result.i );
	          _result.i = (   _c[_i].i + _z.r * _result.i + _z.i * _re );
	        }

	      _re = (   _p.r );

	      _p.r = (   _result.r + _z.r * _re - _z.i * _p.i );
	      _p.i = (   _result.i + _z.r * _p.i + _z.i * _re );
	      _re = (   _result.r );

	      _result.r = (   _z.r * _re - _z.i * _result.i );
	      _result.i = (   _z.r * _result.i + _z.i * _re );
	      _der = (   _p );

	      return _result;
	    }
        /// <summary>
        /// Rebuilds every cached constant from the current datum and parameters and clears the
        /// dirty flag. Overrides that add constants of their own depend on this order: the
        /// ellipsoid must be taken from the datum before the P_ fields read it.
        /// </summary>
        protected internal virtual void datumChanged()
        {
          FEllipsoid      = FDatum.Ellipsoid;

          P_a             =   ( this.Ellipsoid.SemiMajor );
          P_es            =   ( this.Ellipsoid.EcntrMajor );
          // For a sphere with es = 0 this gives e = 0, which the ut helpers treat as the spherical
          // case.
          P_e             = (   LorlaRel.RTL.__Global.Sqrt( P_es ) );

          P_ra            = (   1 / P_a );

          if ((   LorlaRel.RTL.__Global.Abs( P_es ) > 1e-7 ))
          {

             P_one_es        = (   1 - P_es );

             P_rone_es       = (   1 / P_one_es );
          }

          // These reads bypass the FParametersSet mask, so an unsupported parameter contributes
          // whatever FParameters already holds.
          P_lam0          = (   FParameters.CentralMeridian );
          P_phi0          = (   FParameters.LatitudeOfOrigin );

          P_x0            = (   FParameters.FalseEasting );
          P_y0            = (   FParameters.FalseNorthing );

          FParametersModified = false;
        }

        /// <summary>
        /// Prepares a forward projection. It refreshes stale constants, takes X as longitude and Y
        /// as latitude, and clamps both into ValidityExtentWGS, so out-of-range points are moved to
        /// the edge rather than rejected. It then checks the range, snaps near-pole latitudes,
        /// removes the central meridian and wraps. On error it returns early with the clamped but
        /// unshifted values and FError = 100.
        /// </summary>
        protected internal void projectPre( DRAROVEL_Point3D _coords, ref double _lp_lam, ref double _lp_phi )
        {
          double
              _sphi;
          DRAROVEL_Extent
              _ext;

          if ((   FParametersModified ))
              datumChanged();
          _lp_lam = (   _coords.X );
          _lp_phi = (   _coords.Y );

          _ext = (   this.ValidityExtentWGS );

          if ((   _lp_lam < _ext.XMin ))
              _lp_lam = (   _ext.XMin );
          else if ((   _lp_lam > _ext.XMax ))
              _lp_lam = (   _ext.XMax );

          if ((   _lp_phi < _ext.YMin ))
              _lp_phi = (   _ext.YMin );
          else if ((   _lp_phi > _ext.YMax ))
              _lp_phi = (   _ext.YMax );

          // _sphi is how far |φ| lies past the pole. Above 1e-7 it is an error; within ±1e-7 the
          // latitude is snapped to exactly ±π/2. For example, φ = 1.5707964 gives about 3.7e-8 and
          // snaps to π/2.
          _sphi = (   LorlaRel.RTL.__Global.Abs( _lp_phi ) - Math.PI * 0.5 );
          // A longitude beyond ±10 radians is treated as bad input; the test only fires when the
          // validity box itself reaches that far.
          if ((   (   ( _sphi > 1e-7 ) || ( LorlaRel.RTL.__Global.Abs( _lp_lam ) > 10 ) ) ))
          {

            FError = (   100 );

             return;

          }
          else

              FError = (   0 );

          if ((   LorlaRel.RTL.__Global.Abs( _sphi ) <= 1e-7 ))
            {
              if ((   _lp_phi < 0 ))
                  _lp_phi = (   -Math.PI * 0.5 );
              else

                  _lp_phi = (   Math.PI * 0.5 );
            }
          else if ((   P_geoc ))

              _lp_phi = (   LorlaRel.RTL.__Global.ArcTan( (   P_rone_es * LorlaRel.RTL.__Global.Tan( _lp_phi ) ) ) );

          _lp_lam -= (   P_lam0 );

          if ((   !P_over ))
              _lp_lam = (   this.utAdjlon( _lp_lam ) );
        }

        /// <summary>
        /// Finishes a forward projection by scaling the unit result by P_a and adding the false
        /// offsets. For example, x = 0.01 with P_a = 6378137 and P_x0 = 500000 gives 563781.37. Z
        /// and M are left untouched, and on any error both X and Y become 1.7e308.
        /// </summary>
        protected internal void projectPost( ref DRAROVEL_Point3D _coords, double _xy_x, double _xy_y )
        {

          if ((   FError != 0 ))
            {
              _coords.Y = (   1.7e308 );
              _coords.X = (   1.7e308 );
            }
          else
            {
              _coords.X = (   P_a * _xy_x + P_x0 );
              _coords.Y = (   P_a * _xy_y + P_y0 );
            }
        }

        /// <summary>
        /// Undoes projectPost: for example, (563781.37 - 500000) / 6378137 gives back 0.01. A
        /// sentinel 1.7e308 in either input sets FError = 100 and returns with the raw values still
        /// unscaled.
        /// </summary>
        protected internal void unprojectPre( DRAROVEL_Point3D _coords, ref double _xy_x, ref double _xy_y )
        {
          if ((   FParametersModified ))
              datumChanged();
          _xy_x = (   _coords.X );
          _xy_y = (   _coords.Y );


          if ((   (   _xy_x == 1.7e308 ) || ( _xy_y == 1.7e308 ) ))
          {
            FError = (   100 );
             return;
          } 
          else

              FError = (   0 );

          _xy_x = (   ( _xy_x - P_x0 ) * P_ra );
          _xy_y = (   ( _xy_y - P_y0 ) * P_ra );
        }

        /// <summary>
        /// Finishes an inverse step. Angles beyond ±100 set FError = 100 and write sentinels
        /// through projectPost. An error left by earlier steps also gives sentinels. Otherwise it
        /// adds back the central meridian, wraps unless P_over is set, and undoes the P_geoc
        /// latitude conversion away from the poles.
        /// </summary>
        protected internal void unprojectPost( ref DRAROVEL_Point3D _coords, double _lp_lam, double _lp_phi )
        {
          double
              _x,
              _y;

          _x = (   _lp_lam );

          _y = (   _lp_phi );

          if ((   (   LorlaRel.RTL.__Global.Abs( _x ) > 100 ) || ( LorlaRel.RTL.__Global.Abs( _y ) > 100 ) ))
          {
            FError = (   100 );
            // Since FError is already nonzero here, projectPost ignores the zero arguments and
            // writes 1.7e308 to both coordinates.
            projectPost( ref _coords, 0, 0 );

             return;

          }
          else

          if ((   FError != 0 ))
          {
            _y = (   1.7e308 );

            _x = (   _y );
          }
          else
            {
              _x += (   P_lam0 );

              if ((   !P_over ))
                  _x = (   this.utAdjlon( _x ) );

              if ((   (   P_geoc ) && ( LorlaRel.RTL.__Global.Abs( LorlaRel.RTL.__Global.Abs( _y ) - Math.PI * 0.5 ) > 1e-7 ) ))
                  _y = (   LorlaRel.RTL.__Global.ArcTan( (   P_one_es * LorlaRel.RTL.__Global.Tan( _y ) ) ) );
            }


          _coords.X = (   _x );
          _coords.Y = (   _y );
        }

        protected override void doDestroy()
        {
          // FreeObject takes its argument by ref; going through a local and writing it back leaves
          // oShp holding whatever FreeObject leaves there. Own cleanup runs before the base
          // class's doDestroy.
          object obj = oShp;
          LorlaRel.RTL.__Global.FreeObject(ref obj);
          oShp = obj;

            base.doDestroy(  );
        }

		/// <summary>
		/// The base versions do nothing, so Project and Unproject on a type that does not override
		/// them return the X and Y they were given.
		/// </summary>
		public virtual void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
		}

		public virtual void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
		}

        /// <summary>
        /// Lifts the 2D point into 3D with Z and M set to 0, projects it, and drops Z and M from
        /// the result. Failure shows up as 1.7e308 in X and Y and in the Error property.
        /// </summary>
        public DRAROVEL_Point Project(DRAROVEL_Point _coords)
        {
          DRAROVEL_Point3D pt = new DRAROVEL_Point3D();
          pt.X = _coords.X; 
          pt.Y = _coords.Y; 
          pt.Z = 0; 
          pt.M = 0; 
          Project3D_Ref( ref pt );
          return new DRAROVEL_Point( pt.X, pt.Y );
        }

        public DRAROVEL_Point Unproject(DRAROVEL_Point _coords)
        {
          DRAROVEL_Point3D pt = new DRAROVEL_Point3D();
          pt.X = _coords.X; 
          pt.Y = _coords.Y; 
          pt.Z = 0; 
          pt.M = 0; 
          Unproject3D_Ref( ref pt );
          return new DRAROVEL_Point( pt.X, pt.Y );

        }

        /// <summary>
        /// Works on a local copy passed by ref and returns that copy after Project3D_Ref has
        /// adjusted it.
        /// </summary>
        public DRAROVEL_Point3D Project3D(DRAROVEL_Point3D _coords)
        {
          DRAROVEL_Point3D pt = _coords;
          Project3D_Ref( ref pt );
          return pt;
        }

        public DRAROVEL_Point3D Unproject3D(DRAROVEL_Point3D _coords)
        {
          DRAROVEL_Point3D pt = _coords;
          Unproject3D_Ref( ref pt );
          return pt;
        }

        public bool IsRevertible { get { return FIsRevertible ; } }
        
        public bool IsEllipsoid { get { return FIsEllipsoid ; } }
        
        public bool IsSpheroid { get { return FIsSpheroid ; } }
        
        public bool IsGrid { get { return FIsGrid ; } }
        
        public bool IsXYZ { get { return FIsXYZ ; } }
        
        /// <summary>
        /// Recomputed on each read from the three flags.
        /// </summary>
        public bool IsStandard { get { return getIsStandard(); } }
        
        public DRAROVEL_Extent ValidityExtentWGS { get { return FValidityExtentWGS ; } }
        
        public DRAROVEL_Point ValidityOriginWGS { get { return FValidityOriginWGS ; } }
        
        public string Description { get { return getDescription(); } }
        
        /// <summary>
        /// Holds the outcome of the last pre/post step or ut helper that ran, so it must be read
        /// right after the call it concerns.
        /// </summary>
        public int Error
        {
          get { return FError; }
        }

        public DRAROVEL_CSProjParameter ParametersSet
        {
          get { return FParametersSet; }
        }

        public DRAROVEL_CSDatum Datum
        {
          get { return FDatum; }
          // Assigning a datum recomputes the cached constants at once through setDatum.
          set { setDatum(value); }
        }

        /// <summary>
        /// Unset until datumChanged first runs; the constructor alone does not fill it.
        /// </summary>
        public DRAROVEL_CSEllipsoid Ellipsoid
        {
          get { return FEllipsoid; }
        }

        public double CentralMeridian
        {
          get { return getCentralMeridian(); }
          set { setCentralMeridian(value); }
        }

        public double LatitudeOfOrigin
        {
          get { return getLatitudeOfOrigin(); }
          set { setLatitudeOfOrigin(value); }
        }

        public double FalseEasting
        {
          get { return getFalseEasting(); }
          set { setFalseEasting(value); }
        }

        public double FalseNorthing
        {
          get { return getFalseNorthing(); }
          set { setFalseNorthing(value); }
        }

        public double StandardParallel_1
        {
          get { return getStandardParallel_1(); }
          set { setStandardParallel_1(value); }
        }

        public double StandardParallel_2
        {
          get { return getStandardParallel_2(); }
          set { setStandardParallel_2(value); }
        }

        public double PseudoStandardParallel_1
        {
          get { return getPseudoStandardParallel_1(); }
          set { setPseudoStandardParallel_1(value); }
        }

        public int Zone
        {
          get { return getZone(); }
          set { setZone(value); }
        }

        public double ScaleFactor
        {
          get { return getScaleFactor(); }
          set { setScaleFactor(value); }
        }

        public double LongitudeOfCenter
        {
          get { return getLongitudeOfCenter(); }
          set { setLongitudeOfCenter(value); }
        }

        public double LatitudeOfCenter
        {
          get { return getLatitudeOfCenter(); }
          set { setLatitudeOfCenter(value); }
        }

        public double Azimuth
        {
          get { return getAzimuth(); }
          set { setAzimuth(value); }
        }

        public double LongitudeOfPoint_1
        {
          get { return getLongitudeOfPoint_1(); }
          set { setLongitudeOfPoint_1(value); }
        }

        public double LatitudeOfPoint_1
        {
          get { return getLatitudeOfPoint_1(); }
          set { setLatitudeOfPoint_1(value); }
        }

        public double LongitudeOfPoint_2
        {
          get { return getLongitudeOfPoint_2(); }
          set { setLongitudeOfPoint_2(value); }
        }

        public double LatitudeOfPoint_2
        {
          get { return getLatitudeOfPoint_2(); }
          set { setLatitudeOfPoint_2(value); }
        }

        public double XScale
        {
          get { return getXScale(); }
          set { setXScale(value); }
        }

        public double YScale
        {
          get { return getYScale(); }
          set { setYScale(value); }
        }

        public double XYPlaneRotation
        {
          get { return getXYPlaneRotation(); }
          set { setXYPlaneRotation(value); }
        }

        /// <summary>
        /// The getter returns a new snapshot each time, so changing one value this way needs a
        /// read, an edit and an assignment back. Only the supported fields of the assigned value
        /// take effect.
        /// </summary>
        public DRAROVEL_CSProjParameters Parameters
        {
          get { return getParameters(); }
          set { setParameters(value); }
        }

        /// <summary>
        /// A per-type descriptor with one shared instance, reached through Instance or
        /// GetMetaClass.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass
		{
            public MetaClass()
            {
            }

            internal static readonly LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass fInstance = new LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass();

            public static LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass Instance
            {
              get
              {
                return fInstance;
              }
            }

            public virtual Type ActualType
            {
              get
              {
                return typeof( LorlaRel.NDK.DRAROVEL_CSProjAbstract );
              }
            }

            public virtual object @new(int _epsg, string _wkt)
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Virtual so that a derived class can return its own metaclass; this version always
        /// returns the shared base instance.
        /// </summary>
        public virtual DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjAbstract.MetaClass.fInstance;
        }
    }
}
