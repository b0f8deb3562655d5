using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Transformation by geographical offsets algorithm.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSTransformGeographicalOffsets : DRAROVEL_CSTransformAbstract
    {
        #region GLOBALS

        private double fDeltaLongitude  ;
        private double fDeltaLatitude   ;

        #endregion GLOBALS

        public DRAROVEL_CSTransformGeographicalOffsets(
            int     _epsg       ,
            string  _wkt        ,
            int     _ellipsoid  ,
            int     _number     ,
            int     _area       ,
            double  _a          ,
            double  _b          ,
            double  _c          ,
            double  _d          ,
            double  _e          ,
            double  _f          ,
            double  _g          ,
            double  _h          ,
            double  _i          ,
            double  _j

        )
            : base ( _epsg      ,
                     _wkt       ,
                     _ellipsoid ,
                     _number    ,
                     _area      ,
                     _a         ,
                     _b         ,
                     _c         ,
                     _d         ,
                     _e         ,
                     _f         ,
                     _g         ,
                     _h         ,
                     _i         ,
                     _j
            )
        {
            // Method code 9619 is stored on the transform; both deltas come from the generic
            // parameter slots, latitude from _a and longitude from _b.
            FMethod          = 9619 ;
            fDeltaLongitude = _b    ;
            fDeltaLatitude  = _a    ;
        }

        override public void Assign( object _source )
        {
            base.Assign( _source ) ;

            fDeltaLongitude = ( _source as DRAROVEL_CSTransformGeographicalOffsets ).fDeltaLongitude ;
            fDeltaLatitude  = ( _source as DRAROVEL_CSTransformGeographicalOffsets ).fDeltaLatitude  ;
        }


        /// <summary>
        /// Transform geographical coordinates from source system to WGS84.
        /// </summary>
        /// <param name="_ptg">
        /// point in source geographical coordinates (in radians)
        /// </param>
        private void _ToWGS3D(
            ref DRAROVEL_Point3D _ptg
        )
        {
            // The offsets are added directly to the stored values with no wrapping, so a longitude
            // near the antimeridian may leave the normal range; height is left unchanged.
            _ptg.X = _ptg.X + fDeltaLongitude ;
            _ptg.Y = _ptg.Y + fDeltaLatitude  ;
        }

        /// <summary>
        /// Transform geographical coordinates from WGS84 to source system.
        /// </summary>
        /// <param name="_ptg">
        /// point in WGS84 geographical coordinates (in radians)
        /// </param>
        private void _FromWGS3D(
            ref DRAROVEL_Point3D _ptg
        )
        {
            // Exact inverse of the forward shift: subtracting the same deltas returns the original
            // point up to floating-point rounding.
            _ptg.X = _ptg.X - fDeltaLongitude ;
            _ptg.Y = _ptg.Y - fDeltaLatitude  ;
        }

        /// <inheritdoc/>
        override public void ToWGS3D_Ref(
            ref DRAROVEL_Point3D _ptg
        )
        { _ToWGS3D(ref _ptg) ; }

        /// <inheritdoc/>
        override public void FromWGS3D_Ref(
            ref DRAROVEL_Point3D _ptg
        )
        { _FromWGS3D(ref _ptg) ; }

    } // DRAROVEL_CSTransformGeographicalOffsets

    /// <summary>
    /// Transformation by Molodenski-Badekas algorithm.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSTransformMolodenskiBadekas : DRAROVEL_CSTransformAbstract
    {
        #region GLOBALS

        // from source to WGS
        private double  fTranslationX   ;
        private double  fTranslationY   ;
        private double  fTranslationZ   ;
        private double  fRotationX      ;
        private double  fRotationY      ;
        private double  fRotationZ      ;
        private double  fScale          ;
        private double  fOriginX        ;
        private double  fOriginY        ;
        private double  fOriginZ        ;

        // from WGS84 to source
        private double  fInvScale                                ;
        /// <summary>
        /// The inverse rotation matrix and inverse scale are used only by the WGS84-to-source
        /// direction, so they must stay consistent with the forward rotation matrix and scale.
        /// </summary>
        private double[,] fInvRotationMatrix ;
        private double[,] fRotationMatrix ;

        #endregion GLOBALS

        /// <summary>
        /// Create the transformation: _a, _b, _c translations, _d, _e, _f rotations (radians,
        /// coordinate frame sense), _g scale difference, _h, _i, _j evaluation point.
        /// </summary>
        public DRAROVEL_CSTransformMolodenskiBadekas(
            int     _epsg       ,
            string  _wkt        ,
            int     _ellipsoid  ,
            int     _number     ,
            int     _area       ,
            double  _a          ,
            double  _b          ,
            double  _c          ,
            double  _d          ,
            double  _e          ,
            double  _f          ,
            double  _g          ,
            double  _h          ,
            double  _i          ,
            double  _j
        )
            : base ( _epsg, _wkt, _ellipsoid, _number, _area,
                     _a, _b, _c, _d, _e, _f, _g, _h, _i, _j
            )
        {
            FMethod        = 9636 ;
            fTranslationX  = _a ;
            fTranslationY  = _b ;
            fTranslationZ  = _c ;
            fRotationX     = _d ;
            fRotationY     = _e ;
            fRotationZ     = _f ;
            fScale         = 1 + _g ;
            fOriginX       = _h ;
            fOriginY       = _i ;
            fOriginZ       = _j ;

            // R = [1 rz -ry; -rz 1 rx; ry -rx 1] held by columns, as _ToWGS3D reads it
            fRotationMatrix = new double[ 3, 3 ] ;
            fRotationMatrix[ 0, 0 ] = 1 ;
            fRotationMatrix[ 0, 1 ] = -fRotationZ ;
            fRotationMatrix[ 0, 2 ] = fRotationY ;
            fRotationMatrix[ 1, 0 ] = fRotationZ ;
            fRotationMatrix[ 1, 1 ] = 1 ;
            fRotationMatrix[ 1, 2 ] = -fRotationX ;
            fRotationMatrix[ 2, 0 ] = -fRotationY ;
            fRotationMatrix[ 2, 1 ] = fRotationX ;
            fRotationMatrix[ 2, 2 ] = 1 ;

            fInvScale          = 1 / fScale ;
            fInvRotationMatrix = __Global.invMatrix( fRotationMatrix ) ;
        }

        override public void Assign( object _source )
        {
            base.Assign( _source ) ;

            fTranslationX      = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fTranslationX ;
            fTranslationY      = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fTranslationY ;
            fTranslationZ      = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fTranslationZ ;
            fRotationX         = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fRotationX ;
            fRotationY         = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fRotationY ;
            fRotationZ         = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fRotationZ ;
            fScale             = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fScale ;
            fOriginX           = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fOriginX ;
            fOriginY           = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fOriginY ;
            fOriginZ           = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fOriginZ ;
            fInvScale          = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fInvScale ;
            fRotationMatrix    = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fRotationMatrix ;
            fInvRotationMatrix = ( _source as DRAROVEL_CSTransformMolodenskiBadekas ).fInvRotationMatrix ;
        }

        /// <summary>
        /// Perform Molodenski-Badekas transform in geocentric coordinates.
        /// </summary>
        /// <param name="a">
        /// geocentric coordinates (position)
        /// </param>
        /// <returns>
        /// transformed geocentric coordinates
        /// </returns>
        private void _ToWGS3D(
            ref DRAROVEL_Point3D a
        )
        {
            // A copy of the input is taken because a is overwritten coordinate by coordinate while
            // all three outputs need the original X, Y and Z.
            DRAROVEL_Point3D x = a  ;
            // Forward transform: translate to the origin, rotate, scale, then add back the origin
            // plus the translation. With unit scale, identity rotation and translation (10, 0, 0),
            // a point (100, 0, 0) becomes (110, 0, 0).
            a.X = fScale * (
                            ( x.X - fOriginX ) *
                            fRotationMatrix [ 0, 0 ] +
                            ( x.Y - fOriginY ) *
                            fRotationMatrix [ 1, 0 ] +
                            ( x.Z - fOriginZ ) *
                            fRotationMatrix [ 2, 0 ]
                          ) +
                  fOriginX + fTranslationX ;
            a.Y = fScale * (
                            ( x.X - fOriginX ) *
                            fRotationMatrix [ 0, 1 ] +
                            ( x.Y - fOriginY ) *
                            fRotationMatrix [ 1, 1 ] +
                            ( x.Z -  fOriginZ  ) *
                            fRotationMatrix [ 2, 1 ]
                          ) +
                  fOriginY + fTranslationY ;
            a.Z = fScale * (
                            ( x.X - fOriginX ) *
                            fRotationMatrix [ 0, 2 ] +
                            ( x.Y -  fOriginY  ) *
                            fRotationMatrix [ 1, 2 ] +
                            ( x.Z - fOriginZ ) *
                            fRotationMatrix [ 2, 2 ]
                          ) +
                  fOriginZ + fTranslationZ ;
            // M is not part of the geocentric transform and is carried over unchanged.
            a.M = x.M ;
        }

        /// <summary>
        /// Perform Molodenski-Badekas inverse transform in geocentric
        /// coordinates.
        /// </summary>
        /// <param name="a">
        /// geocentric coordinates (position)
        /// </param>
        /// <returns>
        /// transformed geocentric coordinates
        /// </returns>
        private void _FromWGS3D(
            ref DRAROVEL_Point3D a
        )
        {
            // A copy is taken for the same reason as in the forward transform, since a is
            // rewritten in place.
            DRAROVEL_Point3D x = a ;
            // Inverse of the forward step: first remove the origin and translation, then apply the
            // inverse rotation and inverse scale, then add the origin back. The translation and
            // origin are subtracted before rotating, mirroring the forward order.
            a.X = fInvScale * (
                               ( x.X - fOriginX - fTranslationX ) *
                               fInvRotationMatrix [ 0, 0 ] +
                               ( x.Y -  fOriginY - fTranslationY ) *
                               fInvRotationMatrix [ 1, 0 ] +
                               ( x.Z - fOriginZ - fTranslationZ ) *
                               fInvRotationMatrix [ 2, 0 ]
                          ) + fOriginX ;
            a.Y = fInvScale * (
                               ( x.X - fOriginX - fTranslationX ) *
                               fInvRotationMatrix [ 0, 1 ] +
                               ( x.Y - fOriginY - fTranslationY ) *
                               fInvRotationMatrix [ 1, 1 ] +
                               ( x.Z - fOriginZ - fTranslationZ ) *
                               fInvRotationMatrix [ 2, 1 ]
                          ) + fOriginY ;
            a.Z = fInvScale * (
                               ( x.X - fOriginX - fTranslationX ) *
                               fInvRotationMatrix [ 0, 2 ] +
                               ( x.Y - fOriginY - fTranslationY ) *
                               fInvRotationMatrix [ 1, 2 ] +
                               ( x.Z - fOriginZ - fTranslationZ ) *
                               fInvRotationMatrix [ 2, 2 ]
                          ) + fOriginZ ;
            a.M = x.M ;
        }

        /// <inheritdoc/>
        override public void ToWGS3D_Ref(
            ref DRAROVEL_Point3D _ptg
        )
        {
            // Source geodetic coordinates go to geocentric on the source ellipsoid, are
            // transformed, and are converted back to geodetic on the WGS84 ellipsoid; swapping the
            // ellipsoids would give wrong heights and latitudes.
            oEllipsoid .ToGeocentric_Ref ( ref _ptg ) ;
            _ToWGS3D                     ( ref _ptg ) ;
            oEllipsoidWGS.ToGeodetic_Ref ( ref _ptg ) ;
        }

        /// <inheritdoc/>
        override public void FromWGS3D_Ref(
            ref DRAROVEL_Point3D _ptg
        )
        {
            // Reverse order of the forward path: geocentric on WGS84, inverse transform, then
            // geodetic on the source ellipsoid.
            oEllipsoidWGS.ToGeocentric_Ref ( ref _ptg ) ;
            _FromWGS3D                   ( ref _ptg ) ;
            oEllipsoid .ToGeodetic_Ref   ( ref _ptg ) ;
        }

    } // DRAROVEL_CSTransformMolodenskiBadekas

    /// <summary>
    /// CS Units object.
    /// </summary>
    /// <remarks>
    /// Do not create instance of this object in your code.
    /// Use an Init method of DRAROVEL_CSFactory instead.
    /// </remarks>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSUnitsList : DRAROVEL_CSAbstractList
    {
        #region private

        #region getters/setters

        /// <summary>
        /// Get Units.
        /// </summary>
        /// <param name="_idx">
        /// index
        /// </param>
        /// <returns>
        /// units
        /// </returns>
        protected DRAROVEL_CSUnits getUnits( int _idx )
        {
            LockThread ();
            try {
                return base[_idx] as DRAROVEL_CSUnits ;
            } finally {
                UnlockThread ( ) ;
            }
        }
        #endregion


        #region auxiliary
        #endregion

        #endregion private

        #region public

        /// <summary>
        /// Add new unit to the list.
        /// </summary>
        /// <param name="_epsg">
        /// unique EPSG code
        /// </param>
        /// <param name="_wkt">
        /// unique OpenGIS WKT
        /// </param>
        /// <param name="_symbol">
        /// unit symbol
        /// </param>
        /// <param name="_type">
        /// unit type
        /// </param>
        /// <param name="_factor">
        /// conversion factor (to meters)
        /// </param>
        /// <returns>
        /// added or existing object instance
        /// </returns>
        public virtual  DRAROVEL_CSUnits Add(
            int                 _epsg   ,
            string              _wkt    ,
            string              _symbol ,
            DRAROVEL_CSUnitsType    _type   ,
            double              _factor
        )
        {
            // Every public entry point takes the list lock and releases it in finally, so an
            // exception inside never leaves the lock held.
            LockThread () ;
            try {
                DRAROVEL_CSUnits unit = new DRAROVEL_CSUnits(
                                      _epsg, uniqueWkt(_epsg, _wkt), _symbol, _type, _factor
                                    ) ;
                Add( unit ) ;
                return unit ;
            } finally {
                UnlockThread () ;
            }
        }

        /// <summary>
        /// Fix an object stored by EPSG. If none exist it will be added.
        /// So no matter what this object will exist in a list.
        /// </summary>
        /// <param name="_epsg">
        /// unique EPSG code
        /// </param>
        /// <param name="_wkt">
        /// unique OpenGIS WKT; use as a conversion name
        /// </param>
        /// <param name="_symbol">
        /// unit symbol
        /// </param>
        /// <param name="_type">
        /// unit type
        /// </param>
        /// <param name="_factor">
        /// conversion factor (to meters)
        /// </param>
        /// <returns>
        /// added or existing object instance
        /// </returns>
        public virtual  DRAROVEL_CSUnits Fix(
            int                    _epsg    ,
            string                 _wkt     ,
            string                 _symbol  ,
            DRAROVEL_CSUnitsType      _type    ,
            double                 _factor
        )
        {
            LockThread ();
            try {
                DRAROVEL_CSUnits obj = new DRAROVEL_CSUnits (
                                     _epsg, uniqueWkt(_epsg, _wkt), _symbol, _type, _factor
                                   ) ;
                // The temporary object only carries the parameters for base.Fix; it is freed in
                // every case, including when Fix throws, and the returned reference is whatever
                // base.Fix yields.
                try {
                    return base.Fix( obj ) as DRAROVEL_CSUnits ;
                } finally {
                    object obj_free = obj ;
                    __Global.FreeObject( ref obj_free ) ;
                    obj = obj_free as DRAROVEL_CSUnits ;
                }
            } finally {
                UnlockThread () ;
            }
        }

        /// <summary>
        /// Prepare object on the basis of EPSG or WKT. If desired expression
        /// exist it returns one, else creates a new instance and add it
        /// to the list.
        /// </summary>
        /// <param name="_epsg">
        /// unique EPSG code
        /// </param>
        /// <param name="_wkt">
        /// unique OpenGIS WKT; use as a conversion name
        /// </param>
        /// <param name="_symbol">
        /// unit symbol
        /// </param>
        /// <param name="_type">
        /// unit type
        /// </param>
        /// <param name="_factor">
        /// conversion factor (to meters)
        /// </param>
        /// <returns>
        /// added or existing object instance
        /// </returns>
        public virtual  DRAROVEL_CSUnits Prepare(
            int                 _epsg   ,
            string              _wkt    ,
            string              _symbol ,
            DRAROVEL_CSUnitsType    _type   ,
            double              _factor
        )
        {
            LockThread () ;
            try {
                bool add_new = true ;

                // The WKT is trimmed and canonicalised before lookup so textual variants of the
                // same expression find the same entry; the emptiness test below still checks the
                // raw argument.
                String nwkt = __Global.CanonicalWKT( LorlaRel.RTL.__Global.Trim( _wkt ) ) ;
                DRAROVEL_CSUnits result = null ;
                // EPSG codes of zero or below are treated as absent and skip the code lookup.
                if ( _epsg > 0 )  {
                    result = ByEPSG ( _epsg ) ;
                }

                // The WKT lookup is used only as a fallback when the EPSG lookup found nothing and
                // WKT text was given.
                if( !String.IsNullOrEmpty (_wkt) && result == null ) {
                    result = ByWKT( nwkt ) ;
                }

                if ( result != null )
                {
                    // An entry found by EPSG or WKT is reused only when its type and factor match;
                    // otherwise the search falls through to a scan of the whole list, so a code
                    // match with different parameters does not by itself return that entry.
                    if (identical ( result, _type, _factor ) )
                    {
                        add_new = false ;
                    }
                    else
                    {
                        add_new = true ;
                    }
                }

                if ( add_new )
                {
                    // The scan starts at index 1, so the entry at index 0 is never reused as an
                    // identical match; only primary entries (MasterEPSG not above 0) with the same
                    // type and a factor within 1E-10 qualify.
                    for (int i = 1; i < Count(); i ++)
                    {
                        result = unitsAsUnits (i) ;

                        if (result == null) continue ;
                        if (!identical ( result, _type, _factor )) {
                            result = null ;
                            continue;
                        }
                        break;
                    }

                    if ( result == null )
                    {
                        // When nothing identical was found, an existing entry with the requested
                        // EPSG is still returned even though its parameters differ, so a new entry
                        // is created only when the code is also unknown.
                        result = ByEPSG( _epsg ) ;

                        if( result == null )
                            result = addNew     ( ref nwkt, _symbol, _type, _factor);
                    }
                }

                // point to master
                if (result != null && result.MasterEPSG != 0)
                    result = ByEPSG(result.MasterEPSG);

                return result;
            } finally {
                UnlockThread () ;
            }
        }

        /// <summary>
        /// Add new transform to the list on the basis on given set of
        /// parameters.
        /// </summary>
        /// <param name="_epsg">
        /// unique EPSG code
        /// </param>
        /// <param name="_wkt">
        /// unique OpenGIS WKT
        /// </param>
        /// <param name="_subunits">
        /// automatically generated set of possible parameters; see source
        /// </param>
        /// <returns>
        /// added or existing object instance
        /// </returns>
        public virtual  DRAROVEL_CSUnits AddAuto(
            int         _epsg      ,
            string      _wkt       ,
            int[]       _subunits
        )
        {
            LockThread () ;
            try {
                // add new instance
                DRAROVEL_CSUnits unit = new DRAROVEL_CSUnits(
                                      _epsg, uniqueWkt(_epsg, _wkt), _subunits
                                    ) ;
                Add( unit ) ;
                return unit ;
            } finally {
                UnlockThread () ;
            }
        }

        /// <summary>
        /// Get an object accessed by EPSG code.
        /// </summary>
        /// <param name="_epsg">
        /// unique EPSG code
        /// </param>
        /// <returns>
        /// object instance
        /// </returns>
        public virtual  DRAROVEL_CSUnits ByEPSG(
            int _epsg
        )
        {
            LockThread () ;
            try {
                return base.ByEPSG( _epsg ) as DRAROVEL_CSUnits ;
            } finally {
                UnlockThread () ;
            }
        }

        /// <summary>
        /// Get an object accessed by WKT.
        /// </summary>
        /// <param name="_wkt">
        /// unique OpenGIS WKT
        /// </param>
        /// <returns>
        /// object instance
        /// </returns>
        public virtual  DRAROVEL_CSUnits ByWKT(
            string _wkt
        )
        {
            LockThread () ;
            try {
                return base.ByWKT( _wkt ) as DRAROVEL_CSUnits ;
            } finally {
                UnlockThread () ;
            }
        }

        /// <inheritdoc/>
        public override void Init()
        {
            LockThread () ;
            try {
                // The list is cleared before both built-in tables are loaded, all under one lock,
                // so no reader sees a half-filled list.
                Clear () ;
                __Global.Init_CSUnitsList            (this) ;
                __Global.Init_CSUnitsListEx(this) ;
            } finally {
                UnlockThread () ;
            }
        }

        #endregion public

        /// <summary>
        /// Array of objects.
        /// </summary>
        /// <param name="_idx">
        /// index of the object; from 0
        /// </param>
        /// <returns>
        /// object instance
        /// </returns>
        [IndexerName("Units")]
        public new DRAROVEL_CSUnits this [ int _idx ]
        {
            get
            {
                return getUnits( _idx ) ;
            }
        }
        #region private
        private bool identical( DRAROVEL_CSUnits _unit,
            DRAROVEL_CSUnitsType _type, double _factor)
        {
            // Types must match exactly, while factors compare with an absolute tolerance of 1E-10,
            // so for example 0.3048 and 0.30480000000005 count as identical.
            bool result = (_unit.UnitsType == _type) && (
                    Math.Abs(_unit.Factor - _factor) < 1E-10 );

            return result;
        }

        private DRAROVEL_CSUnits unitsAsUnits( int i)
        {
            DRAROVEL_CSUnits unit;

            // Entries with a positive MasterEPSG are aliases and yield null so the scan skips
            // them, leaving only primary objects as reuse candidates.
            if(base[i].MasterEPSG > 0) {
                // look at MasterEPSG to ensure this is primary object
                unit = null;
            } else {
                unit = base[i] as DRAROVEL_CSUnits;
            }

            return unit;
        }

        private DRAROVEL_CSUnits addNew(ref String _wkt, string _symbol,
             DRAROVEL_CSUnitsType _type, double _factor)
        {
            // An empty or null WKT is replaced by "AUTO" and written back through the ref
            // parameter before being handed on to Add.
            if( String.IsNullOrEmpty(_wkt) )
                _wkt = "AUTO" ;

            // New entries get EPSG -1, which the lookups above treat as absent, so they are
            // reached later by WKT or by the identity scan.
            DRAROVEL_CSUnits new_unit = Add(-1, _wkt, _symbol, _type, _factor);
            return new_unit;
        }

        #endregion private

    } // DRAROVEL_CSUnitsList

    /// <summary>
    /// CS Prime Meridian object.
    /// </summary>
    /// <remarks>
    /// Do not create instance of this object in your code.
    /// Use an Init method of DRAROVEL_CSFactory instead.
    /// </remarks>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSPrimeMeridianList : DRAROVEL_CSAbstractList
    {
        #region private

        #region getters/setters

        /// <summary>
        /// Get PrimeMeridian.
        /// </summary>
        /// <param name="_idx">
        /// index
        /// </param>
        /// <returns>
        /// prime meridian
        /// </returns>
        protected DRAROVEL_CSPrimeMeridian getPrimeMeridian( int _idx )
        {
            LockThread () ;
            try {
                return base[_idx] as DRAROVEL_CSPrimeMeridian ;
            } finally {
                UnlockThread () ;
            }
        }
        #endregion


        #region auxiliary
        #endregion

        #endregion private

        #region public

        /// <summary>
        /// Add new prime meridian to the list.
        /// </summary>
        /// <param name="_epsg">
        /// unique EPSG code
        /// </param>
        /// <param name="_wkt">
        /// unique OpenGIS WKT
        /// </param>
        /// <param name="_longitude">
        /// prime meridian longitude
        /// </param>
        /// <returns>
        /// added or existing object instance
        /// </returns>
        public virtual  DRAROVEL_CSPrimeMeridian Add(
            int      _epsg      ,
            string   _wkt       ,
            double   _longitude
        )
        {
            LockThread () ;
            try {
                DRAROVEL_CSPrimeMeridian primeMeridian = new DRAROVEL_CSPrimeMeridian(
                                                       _epsg, uniqueWkt(_epsg, _wkt), _longitude
                                                     ) ;
                Add( primeMeridian ) ;
                return primeMeridian ;
            } finally {
                UnlockThread () ;
            }
        }

        /// <summary>
        /// Fix an object stored by EPSG. If none exist it will be added.
        /// So no matter what this object will exist in a list.
        /// </summary>
        /// <param name="_epsg">
        /// unique EPSG code
        /// </param>
        /// <param name="_wkt">
        /// unique OpenGIS WKT; use as a prime meridian name
        /// </param>
        /// <param name="_longitude">
        /// prime meridian longitude
        /// </param>
        /// <returns>
        /// added or existing object instance
        /// </returns>
        public virtual  DRAROVEL_CSPrimeMeridian Fix(
            int       _epsg       ,
            string    _wkt        ,
            double    _longitude
        )
        {
            LockThread ();
            try {
                DRAROVEL_CSPrimeMeridian obj = new DRAROVEL_CSPrimeMeridian (
                                             _epsg, uniqueWkt(_epsg, _wkt), _longitude
                                           ) ;
                // The temporary object only carries the parameters for base.Fix; it is freed in
                // every case, including when Fix throws, and the returned reference is whatever
                // base.Fix yields.
                try {
                    return base.Fix( obj ) as DRAROVEL_CSPrimeMeridian ;
                } finally {
                    object obj_free = obj ;
                    __Global.FreeObject( ref obj_free ) ;
                    obj = obj_free as DRAROVEL_CSPrimeMeridian ;
                }
            } finally {
                UnlockThread () ;
            }
        }

        /// <summary>
        /// Prepare object on the basis of EPSG or WKT. If desired expression
        /// exist it returns one, else creates a new instance and add it
        /// to the list.
        /// </summary>
        /// <param name="_epsg">
        /// unique EPSG code
        /// </param>
        /// <param name="_wkt">
        /// unique OpenGIS WKT; use as a prime meridian name
        /// </param>
        /// <param name="_longitude">
        /// prime meridian longitude
        /// </param>
        /// <returns>
        /// added or existing object instance
        /// </returns>
        public virtual  DRAROVEL_CSPrimeMeridian Prepare(
            int      _epsg      ,
            string   _wkt       ,
            double   _longitude
        )
        {
            LockThread () ;
            try {
                bool add_new = true ;

                // Unlike the units list, the WKT is canonicalised without trimming first.
                String nwkt = __Global.CanonicalWKT( _wkt ) ;
                DRAROVEL_CSPrimeMeridian result = null ;
                if ( _epsg > 0 )  {
                    result = ByEPSG ( _epsg ) ;
                }

                if( !String.IsNullOrEmpty (_wkt) && result == null ) {
                    result = ByWKT( nwkt ) ;
                }

                if ( result != null )
                {
                    // An entry found by EPSG or WKT is reused only when its longitude matches
                    // within 1E-10; otherwise the search falls through to a scan of the whole
                    // list.
                    if (identical (result, _longitude)) {
                        add_new = false;
                    } else {
                        add_new = true;
                    }
                }

                if ( add_new )
                {
                    // The scan starts at index 1, so the entry at index 0 is never reused as an
                    // identical match; only primary entries with a longitude within 1E-10 qualify.
                    for (int i = 1; i < Count(); i ++)
                    {
                        result = primemeridianAsPrimeMeridian( i ) ;

                        if (result == null) continue ;
                        if (!identical ( result, _longitude )) {
                            result = null ;
                            continue;
                        }
                        break;
                    }

                    if ( result == null )
                    {
                        // When nothing identical was found, an existing entry with the requested
                        // EPSG is still returned even though its longitude differs, so a new entry
                        // is created only when the code is also unknown.
                        result = ByEPSG( _epsg ) ;

                        if( result == null )
                            result = addNew     ( ref nwkt, _longitude );
                    }
                }

                // point to master
                if (result != null && result.MasterEPSG != 0)
                    result = ByEPSG(result.MasterEPSG);

                return result;
            } finally {
                UnlockThread () ;
            }
        }

        /// <summary>
        /// Get an object accessed by EPSG code.
        /// </summary>
        /// <param name="_epsg">
        /// unique EPSG code
        /// </param>
        /// <returns>
        /// object instance
        /// </returns>
        public virtual  DRAROVEL_CSPrimeMeridian ByEPSG(
            int _epsg
        )
        {
            LockThread () ;
            try {
                return base.ByEPSG( _epsg ) as DRAROVEL_CSPrimeMeridian ;
            } finally {
                UnlockThread () ;
            }
        }

        /// <summary>
        /// Get an object accessed by WKT.
        /// </summary>
        /// <param name="_wkt">
        /// unique OpenGIS WKT
        /// </param>
        /// <returns>
        /// object instance
        /// </returns>
        public virtual  DRAROVEL_CSPrimeMeridian ByWKT(
            string _wkt
        )
        {
            LockThread () ;
            try {
                return base.ByWKT( _wkt ) as DRAROVEL_CSPrimeMeridian ;
            } finally {
                UnlockThread () ;
            }
        }

        /// <inheritdoc/>
        public override void Init()
        {
            LockThread () ;
            try {
                // The list is cleared before the built-in table is reloaded, all under one lock.
                Clear() ;
                __Global.Init_CSPrimeMeridianList           (this) ;
            } finally {
                UnlockThread () ;
            }
        }

        #endregion public

        /// <summary>
        /// Array of objects.
        /// </summary>
        /// <param name="_idx">
        /// index of the object; from 0
        /// </param>
        /// <returns>
        /// object instance
        /// </returns>
        [IndexerName("PrimeMeridian")]
        public new DRAROVEL_CSPrimeMeridian this [ int _idx ]
        {
            get {
                return getPrimeMeridian( _idx ) ;
            }
        }
        #region private

        private bool identical( DRAROVEL_CSPrimeMeridian _pm, double _longitude)
        {
            // The tolerance is absolute and inclusive: a difference of exactly 1E-10 still counts
            // as identical.
            bool result = Math.Abs(_pm.Longitude - _longitude) <= 1E-10 ;

            return result;
        }

        private DRAROVEL_CSPrimeMeridian primemeridianAsPrimeMeridian( int i)
        {
            DRAROVEL_CSPrimeMeridian pm;

            // Entries with a positive MasterEPSG are aliases and yield null so the scan skips
            // them, leaving only primary objects as reuse candidates.
            if(base[i].MasterEPSG > 0) {
                // look at MasterEPSG to ensure this is primary object
                pm = null;
            } else {
                pm = base[i] as DRAROVEL_CSPrimeMeridian;
            }

            return pm;
        }

        private DRAROVEL_CSPrimeMeridian addNew(ref String _wkt,
            double _longitude)
        {
            if( String.IsNullOrEmpty(_wkt) ) _wkt = "AUTO";

            // New entries get EPSG -1, which the lookups above treat as absent, so they are
            // reached later by WKT or by the identity scan.
            DRAROVEL_CSPrimeMeridian new_pm = Add(-1, _wkt, _longitude);
            return new_pm;
        }

        #endregion private

    } // DRAROVEL_CSPrimeMeridianList
} // namespace LorlaRel.NDK
