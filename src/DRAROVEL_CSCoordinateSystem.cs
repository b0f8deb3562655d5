using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    #region DRAROVEL_CSCoordinateSystem
    /// <summary>
    ///Root base class for all coordinate systems.
    /// </summary>
    /// <remarks>
    ///Do not use this class as a coordinate system. It should be regarded as virtual cancestor for all types of coordinate systems.
    /// </remarks>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSCoordinateSystem : DRAROVEL_CSAbstract
    {
        #region private
        protected int FError                     ;
        protected bool FReversedCoordinates      ;
        protected const string CS_NAME_NOT_FOUND = "" ;

        /// <summary>
        ///  Get WKT string for current coordinate system. Additional parameters (to BWKT)
        ///  are added if present.
        /// </summary>
        /// <returns>
        ///  WKT string
        /// </returns>
        protected virtual string getFullWKT() { return CS_NAME_NOT_FOUND; }

        /// <summary>
        ///  Get formatted WKT string for current coordinate system.
        /// </summary>
        /// <returns>
        ///  WKT string
        /// </returns>
        protected string getPrettyWKT()
        {
            String swkt ;
            int i       ;
            Char c      ;
            int indent  ;
            string res  ;
            int iMax    ;

            // In read-only mode no WKT is formatted and the caller gets an empty string.
            if( __Global.IsReadOnlyMode ) return "";

            // Each '[' adds one level of depth and each ']' removes one, so the depth always
            // equals the number of brackets still open. '[' and ',' end a line, and ']' starts a
            // new line at the parent's depth.
            res = "";
            swkt = FullWKT ;
            indent = 0;
            i = 0;
            iMax = swkt.Length - 1;
            // The text is walked one character at a time. Characters other than brackets and
            // commas are copied unchanged, so quoted names and numbers stay as they are.
            while( i <= iMax )
            {
                c = swkt[ i ]; ;
                if ( c == '[' )
                {
                    ++indent;
                    res = res + c + "\n" + DupString( indent );
                }
                else if ( c == ',' )
                {
                    res = res + c + "\n" + DupString( indent );
                }
                else if ( c == ']' )
                {
                    // The depth is lowered before the padding is built, so a closing bracket lines
                    // up with the level of its opening element.
                    --indent ;
                    res = res + "\n" + DupString( indent ) + c ;
                }
                else
                {
                    res += c ;
                }

                ++i ;
            }

            return res ;
        }

        /// <summary>
        ///  Extent of valid area for current projection in WGS coordinates
        /// </summary>
        protected virtual DRAROVEL_Extent getValidityExtentWGS()
        {
            // The default area of validity is the whole world in radians: longitude -π..π and
            // latitude -π/2..π/2. Derived systems override this to narrow it.
            return __Global.GisExtent( 
                -Math.PI, -Math.PI / 2 ,
                 Math.PI,  Math.PI / 2 
            );
        }

        /// <summary>
        /// Calculates the extent in WGS.
        /// </summary>
        /// <returns>
        ///  Validity Extent in Coordinate System units.
        /// </returns>
        protected virtual DRAROVEL_Extent getValidityExtent()
        {
            // The WGS validity area is projected through ExtentFromWGS, so the result is in this
            // system's units.
            return ExtentFromWGS( ValidityExtentWGS );
        }

        /// <summary>
        /// Get coordinate system bounding shape in WGS or CS system. For debug purpose only.
        /// </summary>
        /// <param name="_wgs">
        /// if true, then Shape in WGS, otherwise Shape is in CS
        /// </param>
        /// <returns>
        /// create DRAROVEL_ShapePolygon representing bounding projection on the ground;
        /// nil if representing shape is empty
        /// </returns>
        protected virtual object getBoundings( bool _wgs )
        {
            // The base class has no bounding shape. Because it returns null, BoundingPolygon
            // returns null unless a derived class overrides this.
            object res;
            res = null ;
            return res ;
        }

        #endregion

        /// <inheritdoc/>
        public override void Assign(
            object _source
        )
        {
            base.Assign( _source ) ;

            // The source must be a DRAROVEL_CSCoordinateSystem. For any other type the cast gives null
            // and reading its fields throws.
            FError               = ( _source as DRAROVEL_CSCoordinateSystem ).FError;
            FReversedCoordinates = ( _source as DRAROVEL_CSCoordinateSystem ).FReversedCoordinates;
        }
        #region public

        /// <summary>
        /// Convert coordinates into Geocentric coordinates.
        /// </summary>
        /// <param name="_coords">
        /// source coordinates
        /// </param>
        /// <returns>Converted coordinates</returns>
        /// <remarks>
        /// This should be a root function from which all projection system place naming
        /// conventions are derived. this way no new conversion functions must be
        /// remembered and only rule of converting to coordinate must be well known.
        /// </remarks>
        public virtual DRAROVEL_Point ToGeocs(
            DRAROVEL_Point _coords
        )
        {
            // In the base class the conversion is an identity. Derived systems supply the real
            // mapping.
            return _coords;
        }


        /// <summary>
        /// Convert 3D coordinates into Geocentric coordinates.
        /// </summary>
        /// <param name="_coords">
        /// source 3D coordinates
        /// </param>
        /// <returns>
        /// Converted 3D coordinates
        /// </returns>
        public virtual DRAROVEL_Point3D ToGeocs3D(
            DRAROVEL_Point3D _coords
        )
        {
            return _coords;
        }

        /// <summary>
        /// Convert Geocentric coordinates into coordinates in the system.
        /// </summary>
        /// <param name="_coords">
        ///  original Geocentric coordinates
        /// </param>
        /// <returns>
        ///  converted coordinates
        /// </returns>
        public virtual DRAROVEL_Point FromGeocs(
            DRAROVEL_Point _coords
        )
        {
            return _coords;
        }

        /// <summary>
        /// Convert 3D Geocentric coordinates into 3D coordinates in the system.
        /// </summary>
        /// <param name="_coords">
        /// original 3D Geocentric coordinates
        /// </param>
        /// <returns>
        /// Converted 3D coordinates
        /// </returns>
        public virtual DRAROVEL_Point3D FromGeocs3D(
            DRAROVEL_Point3D _coords
        )
        {
            return _coords;
        }

        /// <summary>
        /// Project coordinates from WGS into this coordinate system.
        /// </summary>
        /// <param name="_coords">
        /// coordinates to be projected
        /// </param>
        public virtual void ToWGS3D_Ref(
            ref DRAROVEL_Point3D _coords
        )
        {
        }

        /// <summary>
        /// Project coordinates from this coordinate system into WGS.
        /// </summary>
        /// <param name="_coords">
        /// coordinates to be projected
        /// </param>
        public virtual void FromWGS3D_Ref(
            ref DRAROVEL_Point3D _coords
        )
        {
        }

        /// <summary>
        /// Project Extent from WGS84 into this coordinate system.
        /// </summary>
        /// <param name="_extent">
        /// Extent to be converted in decimal degrees
        /// </param>
        /// <returns>
        /// recalculated Extent in actual coordinate system units
        /// </returns>
        public virtual DRAROVEL_Extent ExtentFromWGS(
            DRAROVEL_Extent _extent
        )
        {
            // The base class returns a default extent. Only derived systems produce a real
            // projected extent.
            return default(DRAROVEL_Extent);
        }

        /// <summary>
        /// Project Extent from this coordinate system into WGS84.
        /// </summary>
        /// <param name="_extent">
        /// Extent to be converted in coordinate system units
        /// </param>
        /// <returns>
        /// recalculated Extent in decimal degrees
        /// </returns>
        public virtual DRAROVEL_Extent ExtentToWGS(
            DRAROVEL_Extent _extent
        )
        {
            return default(DRAROVEL_Extent);
        }

        /// <summary>
        /// Calculates polygon of intersection between two coordinate systems
        /// (both values in current coordinate system).
        /// </summary>
        /// <param name="_cs">
        /// second coordinate system
        /// </param>
        /// <returns>
        /// create DRAROVEL_ShapePolygon representing projection bounding shape on the ground;
        /// nil if:
        ///  - projection are incompatible;
        /// - polygon don't intercept
        /// </returns>
        public virtual object BoundingPolygon(
            DRAROVEL_CSCoordinateSystem _cs
        )
        {
            DRAROVEL_ShapePolygon p1fromWgs  ;
            DRAROVEL_ShapePolygon p2fromWgs  ;
            DRAROVEL_Shape        shpIntersection;
            object            res        ;
            object            obj        ;
            res = null ;
            p1fromWgs = null ;
            p2fromWgs = null ;
            shpIntersection = null;
            // The bounding shapes of both systems are taken in WGS so they can be intersected in
            // one shared space. The result is then projected into this system.
            try
            {
               p1fromWgs = _cs.getBoundings( true ) as DRAROVEL_ShapePolygon;
               // If either system has no bounding polygon, or the shapes do not overlap, the
               // result is null.
               if(p1fromWgs == null ) {return res;}
               p2fromWgs = this.getBoundings( true ) as DRAROVEL_ShapePolygon;
               if(p2fromWgs == null ) {return res;}
               shpIntersection = p1fromWgs.Intersection( p2fromWgs, true );
               if(shpIntersection == null) {return res;}
               // transformWgsToCs builds a new polygon. It is not freed below, so the caller owns
               // the returned object.
               res =  this.transformWgsToCs( shpIntersection );
            }
            finally
            {
               // The two WGS boundings and the intersection are temporary and are freed on every
               // path, including the early returns.
               obj = p1fromWgs ;
               __Global.FreeObject( ref obj );
               obj = p2fromWgs ;
               __Global.FreeObject( ref obj );
               obj = shpIntersection ;
               __Global.FreeObject( ref obj );
            }

            return res;
        }


        /// <summary>
        /// <para>
        ///  Check if passed representing the same Coordinate System.
        /// </para>
        /// </summary>
        /// <param name="_cs">
        ///  coordinate system which will be checked for same
        /// </param>
        /// <returns>
        ///  True if representing the same coordinate system
        /// </returns>
        public bool IsSame(
            DRAROVEL_CSCoordinateSystem _cs
        )
        {
            bool res;
            // Only the EPSG codes are compared. Two systems with the same code count as the same
            // even if their other parameters differ, and a null argument gives false.
            res = ( _cs != null ) && ( EPSG == _cs.EPSG );
            return res;
        }


        /// <summary>
        /// <para>
        ///  Check if passed is representing possible conversion
        /// </para>
        /// <para>
        ///  It's not possible to convert coordinates when one or both are unknown.
        ///  Also it's not possible to convert 'the same' coordinate systems.Other unknown cases.
        /// </para>
        /// </summary>
        /// <param name="_cs">
        ///  coordinate system which will be checked for transferability
        /// </param>
        /// <returns>
        ///  True if possible to convert otherwise call will return false.
        /// </returns>
        public bool CanConvert(
            DRAROVEL_CSCoordinateSystem _cs
        )
        {
            bool res;
            // Conversion needs two known, different codes. An EPSG of 0 on either side gives
            // false, and so do equal codes.
            res = ( _cs                   != null ) &&
                  ( EPSG                  !=    0 ) &&
                  ( _cs.EPSG              !=    0 ) &&
                  ( EPSG                  !=
                       _cs.EPSG                     ) ;

            return res;
        }

        /// <summary>
        /// <para>
        ///  Represent bitwise same as CanConver().
        /// </para>
        /// <para>
        ///  Handle also special condition comparing new and default
        ///  coordinate system.
        /// </para>
        /// </summary>
        /// <param name="_cs">
        ///  coordinate system which will be checked for compatibility
        /// </param>
        /// <returns>
        ///  True if possible to convert otherwise call will return false.
        /// </returns>
        public bool CanConvertEx(
            DRAROVEL_CSCoordinateSystem _cs
        )
        {
            bool res;
            // This differs from CanConvert only in also accepting the same system. Equal codes
            // give true, so converting a system to itself counts as allowed.
            res = IsSame( _cs )
                    ? true
                    : CanConvert( _cs )
                ;

            return res;
        }

        /// <summary>
        /// Convert coordinates from specified coordinate system into the system.
        /// Note that offset cause by DRAROVEL_CSAbstract.Offset is automatically
        /// added to the calculation result.
        /// </summary>
        /// <param name="_cs">
        ///  original coordinate system
        /// </param>
        /// <param name="_coords">
        ///  original coordinates
        /// </param>
        /// <returns>
        ///  converted coordinates
        /// </returns>
        public DRAROVEL_Point FromCS(
            DRAROVEL_CSCoordinateSystem _cs,
            DRAROVEL_Point              _coords
        )
        {
            DRAROVEL_Point res;

            // If exactly one side has an EPSG of 0, the coordinates are returned untouched instead
            // of converted. The same happens when the codes are equal, which includes both being
            // 0.
            if( ( _cs.EPSG                   == 0 ) && ( EPSG                 != 0 ) ||
                ( EPSG                       == 0 ) && ( _cs.EPSG             != 0 )
              )
                res = _coords;
            else if( _cs.EPSG == EPSG )
                res = _coords;
            else
            {
                // Conversion always goes through WGS: first out of the source system, then into
                // this one. The second step runs only if the first left no error.
                res = _cs.ToWGS( _coords );
                if( _cs.FError == 0 )
                    res = FromWGS( res ) ;
                else FError = _cs.FError;
            }

            return res;
        }

        /// <summary>
        /// Convert 3D coordinates from specified coordinate system into the system.
        /// Note that D parameter (M) is currently ignored.
        /// Note that offset cause by DRAROVEL_CSAbstract.Offset is automatically
        /// added to the calculation result.
        /// </summary>
        /// <param name="_cs">
        ///  original coordinate system
        /// </param>
        /// <param name="_coords">
        ///  original 3D coordinates
        /// </param>
        /// <returns>
        ///  converted 3D coordinates
        /// </returns>
        public DRAROVEL_Point3D FromCS3D(
            DRAROVEL_CSCoordinateSystem _cs,
            DRAROVEL_Point3D            _coords
        )
        {
            DRAROVEL_Point3D res;

            if( ( _cs.EPSG                   == 0 ) && ( EPSG                 != 0 ) ||
                ( EPSG                       == 0 ) && ( _cs.EPSG             != 0 )
              )
                res = _coords;
            else if( _cs.EPSG == EPSG )
                res = _coords;
            else
            {
                // The same rules as FromCS apply. The Z and M values are carried through both WGS
                // steps.
                res = _cs.ToWGS3D( _coords );
                if( _cs.FError == 0 )
                    res = FromWGS3D( res );
                else FError = _cs.FError;
            }

            return res;
        }

        /// <summary>
        /// Convert coordinates from coordinate system into another.
        /// </summary>
        /// <param name="_cs">
        ///  destination coordinate system
        /// </param>
        /// <param name="_coords">
        ///  coordinates to be converted
        /// </param>
        /// <returns>
        ///  converted coordinates
        /// </returns>
        /// <remarks>
        ///  Until writing to stream is allowed, results of transformation are absolutely
        ///  correct. Using on secondary system can cause artifacts if used with
        ///  projected cordinates (i.e. Universal Mercator coordinate system)
        /// </remarks>
        public DRAROVEL_Point ToCS(
            DRAROVEL_CSCoordinateSystem _cs,
            DRAROVEL_Point              _coords
        )
        {
            DRAROVEL_Point res;

            // The unknown-code and same-code rules match FromCS. The direction is reversed: this
            // system is the source and _cs the target.
            if( ( _cs.EPSG                   == 0 ) && ( EPSG                 != 0 ) ||
                ( EPSG                       == 0 ) && ( _cs.EPSG             != 0 )
              )
                res = _coords;
            else if( _cs.EPSG == EPSG )
                res = _coords;
            else
            {
                // After the WGS step succeeds, the error code of the target system is copied into
                // this one. Error then reflects the last step taken.
                res = ToWGS( _coords ) ;
                if( FError == 0 )
                {
                    res = _cs.FromWGS( res );
                    FError = _cs.FError;
                }
            }

            return res;
        }

        /// <summary>
        /// Convert 3D coordinates from coordinate system into another.
        /// Note that D parameter (M) is currently ignored.
        /// </summary>
        /// <param name="_cs">
        /// destination coordinate system
        /// </param>
        /// <param name="_coords">
        /// 3D coordinates to be converted
        /// </param>
        /// <returns>
        /// converted 3D coordinates
        /// </returns>
        /// <remarks>Until writing to stream is allowed, results of transformation are absolutely
        /// correct. Using on secondary system can cause artifacts if used with
        /// projected cordinates (i.e. Universal Mercator coordinate system)
        /// </remarks>
        public DRAROVEL_Point3D ToCS3D(
            DRAROVEL_CSCoordinateSystem _cs,
            DRAROVEL_Point3D            _coords
        )
        {
            DRAROVEL_Point3D res;

            if( ( _cs.EPSG                   == 0 ) && ( EPSG                 != 0 ) ||
                ( EPSG                       == 0 ) && ( _cs.EPSG             != 0 )
              )
                res = _coords;
            else if( _cs.EPSG == EPSG )
                res = _coords;
            else
            {
                res = ToWGS3D( _coords ) ;
                if( FError == 0 )
                {
                    res = _cs.FromWGS3D( res );
                    FError = _cs.FError;
                }
            }

            return res;
        }

        /// <summary>
        /// Unprojecting planar coordinates to WGS84 longitude/latitude in decimal degrees.
        /// </summary>
        /// <param name="_coords">
        /// coordinates to be unprojected
        /// </param>
        /// <returns>
        /// unprojected coordinates in decimal degrees
        /// </returns>
        public DRAROVEL_Point ToWGS(
            DRAROVEL_Point _coords
        )
        {
            // A 2D point is widened to 3D with Z and M set to 0. Only X and Y are returned, so any
            // height the projection computes is discarded.
            DRAROVEL_Point3D coo3d = new DRAROVEL_Point3D();
            coo3d.X = _coords.X;
            coo3d.Y = _coords.Y;
            coo3d.Z = 0;
            coo3d.M = 0;
            ToWGS3D_Ref( ref coo3d );
            DRAROVEL_Point coo;
            coo.X = coo3d.X;
            coo.Y = coo3d.Y;
            return coo ;
        }

        /// <summary>
        /// Unprojecting 3D planar coordinates to WGS84 longitude/latitude in decimal degrees.
        /// Note that D parameter (M) is currently ignored.
        /// </summary>
        /// <param name="_coords">
        /// coordinates to be unprojected
        /// </param>
        /// <returns>
        /// unprojected coordinates in decimal degrees
        /// </returns>
        public DRAROVEL_Point3D ToWGS3D(
            DRAROVEL_Point3D _coords
        )
        {
            // All four values are copied into a local struct. The ref call then changes that copy,
            // not the caller's argument.
            DRAROVEL_Point3D coo3d = new DRAROVEL_Point3D();
            coo3d.X = _coords.X;
            coo3d.Y = _coords.Y;
            coo3d.Z = _coords.Z;
            coo3d.M = _coords.M;
            ToWGS3D_Ref( ref coo3d );
            return coo3d ;
        }

        /// <summary>
        /// Projecting from WGS84 into planar coordinates.
        /// </summary>
        /// <param name="_coords">
        /// WGS84 coordinates to be projected in decimal degrees
        /// </param>
        /// <returns>
        /// projected coordinates
        /// </returns>
        public DRAROVEL_Point FromWGS(
            DRAROVEL_Point _coords
        )
        {
            // As in ToWGS, Z and M are zeroed for the 3D call and dropped from the result.
            DRAROVEL_Point3D coo3d = new DRAROVEL_Point3D();
            coo3d.X = _coords.X;
            coo3d.Y = _coords.Y;
            coo3d.Z = 0;
            coo3d.M = 0;
            FromWGS3D_Ref( ref coo3d );
            DRAROVEL_Point coo;
            coo.X = coo3d.X;
            coo.Y = coo3d.Y;
            return coo ;
        }

        /// <summary>
        /// Projecting from WGS84 into 3D planar coordinates.
        /// Note that D parameter (M) is currently ignored.
        /// </summary>
        /// <param name="_coords">
        /// WGS84 3D coordinates to be projected in decimal degrees
        /// </param>
        /// <returns>
        /// projected 3D coordinates
        /// </returns>
        public DRAROVEL_Point3D FromWGS3D(
            DRAROVEL_Point3D _coords
        )
        {
            DRAROVEL_Point3D coo3d = new DRAROVEL_Point3D();
            coo3d.X = _coords.X;
            coo3d.Y = _coords.Y;
            coo3d.Z = _coords.Z;
            coo3d.M = _coords.M;
            FromWGS3D_Ref( ref coo3d );
            return coo3d ;
        }

        /// <summary>
        /// Project Extent in specified coordinate system into this coordinate system.
        /// </summary>
        /// <param name="_cs">
        /// source coordinate system
        /// </param>
        /// <param name="_extent">
        /// Extent to be converted
        /// </param>
        /// <returns>
        /// recalculated Extent
        /// </returns>
        public DRAROVEL_Extent ExtentFromCS(
            DRAROVEL_CSCoordinateSystem _cs,
            DRAROVEL_Extent             _extent
        )
        {
            DRAROVEL_Extent ext;
            DRAROVEL_Extent res = default(DRAROVEL_Extent);
            // In read-only mode a default extent is returned and the error code is not reset.
            if ( __Global.IsReadOnlyMode ) return res;
            // The error code is cleared first, so Error afterwards describes only this call.
            FError = 0 ;
            if( ( _cs.EPSG                   == 0 ) && ( EPSG                 != 0 ) ||
                ( EPSG                       == 0 ) && ( _cs.EPSG             != 0 )
              )
                res = _extent;
            else if( _cs.EPSG == EPSG )
                res = _extent;
            else if( __Global.GisIsWholeWorld( _extent ) )
            {
               ext = __Global.GisExtent
                       (
                          -Math.PI,     -Math.PI / 2,
                           Math.PI,      Math.PI / 2
                       ) ;
               res = ExtentFromWGS( ext );
            }
            else
            {
               ext = _cs.ExtentToWGS( _extent )    ;

               // On a source error this system takes over the error code and returns the default
               // extent.
               if ( _cs.FError != 0 )
               {
                  FError = _cs.FError;
               }
               else
               {
                  // If any side of the WGS extent falls outside ±π longitude or ±π/2 latitude, it
                  // is replaced by the whole world instead of being clipped side by side. For
                  // example, XMax = 3.3 widens every side to the full range.
                  if( ( ext.XMin < -Math.PI   ) ||
                      ( ext.YMin < -Math.PI / 2 ) ||
                      ( ext.XMax >  Math.PI   ) ||
                      ( ext.YMax >  Math.PI / 2 )
                  )
                  {
                     ext = __Global.GisExtent
                             (
                                -Math.PI,     -Math.PI / 2,
                                 Math.PI,      Math.PI / 2
                             ) ;
                  }

                  res = ExtentFromWGS( ext );
               }
            }

            return res;
        }

        /// <summary>
        /// Project Extent from current coordinate system into another.
        /// </summary>
        /// <param name="_cs">
        /// destination coordinate system
        /// </param>
        /// <param name="_extent">
        /// Extent to be converted
        /// </param>
        /// <returns>
        /// recalculated Extent
        /// </returns>
        public DRAROVEL_Extent ExtentToCS(
            DRAROVEL_CSCoordinateSystem _cs,
            DRAROVEL_Extent             _extent
        )
        {
            DRAROVEL_Extent ext;
            DRAROVEL_Extent res = default(DRAROVEL_Extent);
            if ( __Global.IsReadOnlyMode ) return res;
            FError = 0 ;
            if( ( _cs.EPSG                   == 0 ) && ( EPSG                 != 0 ) ||
                ( EPSG                       == 0 ) && ( _cs.EPSG             != 0 )
              )
                    res = _extent;
            else if( _cs.EPSG == EPSG )
                    res = _extent;
            else if( __Global.GisIsWholeWorld( _extent ) )
            {
               ext = __Global.GisExtent
                       (
                          -Math.PI,     -Math.PI / 2,
                           Math.PI,      Math.PI / 2
                       ) ;

               res = _cs.ExtentFromWGS( ext );
            }
            else
            {
                ext = ExtentToWGS( _extent ) ;
                // On an error from this system's own WGS step, the default extent is returned with
                // FError still set.
                if ( FError != 0)
                   return res;

                if( ( ext.XMin < -Math.PI   ) ||
                    ( ext.YMin < -Math.PI / 2 ) ||
                    ( ext.XMax >  Math.PI   ) ||
                    ( ext.YMax >  Math.PI / 2 )
                )
                {
                    ext = __Global.GisExtent
                            (
                               -Math.PI,     -Math.PI / 2,
                                Math.PI,      Math.PI / 2
                            ) ;

                }

                res = _cs.ExtentFromWGS( ext );
                // The target system's error code is copied, so a failure in the final projection
                // shows up on this object.
                FError = _cs.Error;
            }

            return res;
        }

        /// <summary>
        /// Calculate distance between two points in Coordinate System units.
        /// </summary>
        /// <param name="_from">
        /// first point in current Coordinate System
        /// </param>
        /// <param name="_to">
        /// second point in current Coordinate System
        /// </param>
        /// <returns>
        /// distance between point in meters
        /// or -1 if one of Coordinate Systems are not geographic or null
        /// </returns>
        public double Distance(
            DRAROVEL_Point _from,
            DRAROVEL_Point _to
        )
        {
            // Both points are read in this system. DistanceFromCS receives this system as the
            // source of each point.
            return DistanceFromCS( this, _from, this, _to );
        }

        /// <summary>
        /// Calculate distance between two points in selected coordinate systems.
        /// </summary>
        /// <param name="_from_cs">
        /// first Coordinate System or null if the same as current cs
        /// </param>
        /// <param name="_from">
        /// first point in Coordinate System
        /// </param>
        /// <param name="_to_cs">
        /// second Coordinate System or null if the same as current cs
        /// </param>
        /// <param name="_to">
        /// second point in Coordinate System
        /// </param>
        /// <returns>
        /// distance between point in meters
        /// or -1 if one of Coordinate Systems are not geographic or null
        /// </returns>
        public double DistanceFromCS(
            DRAROVEL_CSCoordinateSystem  _from_cs,
            DRAROVEL_Point               _from,
            DRAROVEL_CSCoordinateSystem  _to_cs,
            DRAROVEL_Point               _to
        )
        {
            DRAROVEL_Point               c1, c2;
            DRAROVEL_CSGeographicCoordinateSystem gcs;
            double                   res;
            // In read-only mode the result is 0, not the -1 used for missing systems.
            if ( __Global.IsReadOnlyMode ) return 0;
            FError = 0 ;
            // -1 is returned when either system is null or any of the three EPSG codes is 0.
            res = -1.0;
            if( ( _from_cs == null ) || ( _to_cs == null ) ||
                  ( EPSG       == 0 ) || ( _from_cs.EPSG  == 0 ) || ( _to_cs.EPSG == 0 )
              )
                  return res;

            // The measurement runs in a geographic system: this one if it is geographic, otherwise
            // the geographic base of a projected system.
            if      ( this is DRAROVEL_CSGeographicCoordinateSystem )
                gcs = this as DRAROVEL_CSGeographicCoordinateSystem;
            else if ( this is DRAROVEL_CSProjectedCoordinateSystem  )
                gcs = (this as DRAROVEL_CSProjectedCoordinateSystem).Geocs;
            else
                gcs = null;
            // 1.7e+308, close to the largest double, is returned when either point cannot be
            // converted. It is separate from the -1 returned for missing systems.
            res = 1.7e+308 ;
            c1 = gcs.FromCS( _from_cs, _from ) ;
            if (gcs.Error != 0  )
            {
                FError = gcs.FError;
                return res;
            }

            c2 = gcs.FromCS( _to_cs, _to );

            if (gcs.Error != 0 )
            {
                FError = gcs.FError;
                return res ;
            }

            // The geographic units are turned into base units before the ellipsoid measures the
            // distance. Angular input in degrees would otherwise be measured wrongly.
            c1.X = gcs.Units.ToBase( c1.X );
            c1.Y = gcs.Units.ToBase( c1.Y );
            c2.X = gcs.Units.ToBase( c2.X );
            c2.Y = gcs.Units.ToBase( c2.Y );
            // The distance is measured on the datum's ellipsoid, so it depends on the chosen
            // datum, not on a sphere.
            res = gcs.Datum.Ellipsoid.Distance( c1, c2 );
            return res;
        }

        /// <summary>
        /// Save WKT representation as a text file.
        /// </summary>
        /// <param name="_path">
        /// file path
        /// </param>
        public void SaveAsWKTFile(
            String _path
        )
        {
            DRAROVEL_StringList temp;
            object obj;
            // The string list is created before the try block, so the finally block always has an
            // object to free.
            temp = new DRAROVEL_StringList() ;
            try
            {
                // FullWKT is a single line. Lines are written only where the WKT itself contains
                // line breaks.
                temp.Text = FullWKT; ;
                temp.SaveToFile(_path);
            }
            finally
            {
                obj = temp ;
                __Global.FreeObject( ref obj );
            }
        }

        /// <summary>
        /// Save WKT representation as a formatted text file.
        /// </summary>
        /// <param name="_path">
        /// file path
        /// </param>
        public void SaveAsPrettyWKTFile(
            string _path
        )
        {
            DRAROVEL_StringList temp;
            object obj;
            temp = new DRAROVEL_StringList() ;
            try
            {
                // PrettyWKT breaks the text at brackets and commas, so the file holds one WKT
                // element per line. In read-only mode the file is empty.
                temp.Text = PrettyWKT;
                temp.SaveToFile(_path);
            }
            finally
            {
                obj = temp ;
                __Global.FreeObject( ref obj );
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///  WKT string
        /// </summary>
        public string FullWKT
        {
            get {
                    // The WKT is rebuilt on each read through the virtual getFullWKT. It is not
                    // cached.
                    return getFullWKT();
                }
        }

        /// <summary>
        /// WKT string with extra formatting
        /// </summary>
        public string PrettyWKT
        {
            get {
                return  getPrettyWKT ();
            }
        }

        /// <summary>
        /// Return error code from last operation.
        /// </summary>
        public int Error
        {
            get{
                  // The value is 0 after a successful operation. A non-zero code may have been
                  // copied from another system taking part in the conversion.
                  return FError;
            }
        }

        /// <summary>
        /// Should coordinate system swap XY axis. This is needed by some
        /// coordinate systems conforming to EPSG database. It has no effect if
        /// coordinate system does not represent WKT defined coordinate system inside
        /// this library
        /// </summary>
        public bool ReversedCoordinates
        {
            get { return FReversedCoordinates; }
            set { FReversedCoordinates = value; }
        }


        /// <summary>
        /// Validity Extent in WGS.
        /// </summary>
        public DRAROVEL_Extent ValidityExtentWGS
        {
            get {
                    // This is recomputed on every read. Derived classes change it through
                    // getValidityExtentWGS.
                    return getValidityExtentWGS();
                }
        }

        /// <summary>
        /// Validity Extent in Coordinate System units.
        /// </summary>
        public DRAROVEL_Extent ValidityExtent
        {
            get {
                    return getValidityExtent();
                }
        }
        #endregion

        #region constructors
                /// <summary>
        /// Constructor of the object
        /// </summary>
        public DRAROVEL_CSCoordinateSystem ()
        :
        base()
        {
        }

        /// <summary>
        /// Constructor of the object
        /// </summary>
        /// <param name="_epsg">
        /// projection coordinate system EPSG space code
        /// </param>
        /// <param name="_wkt">
        /// projection coordinate system exact wkt
        /// </param>
        public DRAROVEL_CSCoordinateSystem ( int    _epsg  , string _wkt )
        : base(                 _epsg              , _wkt )
        {
        }
        #endregion

        #region privates

        String DupString( int count )
        {
            String res;
            int i;
            res = "";
            // The loop runs count + 1 times. Each pass adds a line break and four spaces, so count
            // 0 gives one padded line and count 2 gives three.
            for( i = 0; i <= count; i++ )
                res += "\n    "   ;
            return res;
        }

        private DRAROVEL_ShapePolygon transformWgsToCs(
           DRAROVEL_Shape    _value
        )
        {
            int  i, j;
            DRAROVEL_ShapePolygon  res;

            if( __Global.IsReadOnlyMode ) return null;
            res = new DRAROVEL_ShapePolygon();

            // Parts keep their order and number: one output part for each input part, each with
            // the same number of points.
            for( i = 0; i <= _value.GetNumParts() - 1; i++ )
            {
               res.AddPart();

               for( j = 0; j <= _value.GetPartSize(i) - 1; j++ )
               {
                  DRAROVEL_Point fullXY = _value.GetPoint(i, j);
                  // Every vertex is projected from WGS on its own. Edges between vertices are not
                  // densified, so long edges stay straight in this system.
                  res.AddPoint( FromWGS(fullXY) );
              }
            }

            return res ;
        }

        #endregion

        }
    #endregion DRAROVEL_CSCoordinateSystem
}
