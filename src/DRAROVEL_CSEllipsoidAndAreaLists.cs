//-----------------------------------------------------------------------------
//
// Description : Supporting classes and functions
//
//-----------------------------------------------------------------------------
namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    using LorlaRel.RTL;

    /// <summary>
    /// Collection of ellipsoids.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSEllipsoidList : DRAROVEL_CSAbstractList
    {
        /// <summary>
        /// Retrieve an element from a list basing on its index.
        /// </summary>
        /// <param name="_idx">
        /// index to retrieve element for (from 0 to GetCount-1)
        /// </param>
        /// <returns>
        /// object at the given index
        /// </returns>
        [IndexerName("Ellipsoid")]
        public DRAROVEL_CSEllipsoid this [int _idx]
        {
            get
            {
                return getEllipsoid( _idx );
            }
        }

        /// <summary>
        /// Get ellipsoid from list.
        /// </summary>
        /// <param name="_idx">
        /// index
        /// </param>
        /// <returns>
        /// DRAROVEL_Ellipsoid or <c>null</c>
        /// </returns>
        protected DRAROVEL_CSEllipsoid getEllipsoid( int _idx )
        {
            // The indexer goes through this lock as well, so reading by index is serialized with
            // Add, Fix and Init.
            LockThread();
            try
            {
                return base[_idx] as DRAROVEL_CSEllipsoid;
            }
            finally
            {
               UnlockThread();
            }
        }

        /// <summary>
        /// Add a new object to the list. List can be sorted by object's EPSG.
        /// </summary>
        /// <param name="_epsg">
        /// ellipsoid EPSG code
        /// </param>
        /// <param name="_wkt">
        /// ellipsoid wkt string retriewed directly from Projection or EPSG
        /// </param>
        /// <param name="_semi_major">
        /// Semi-major axis.
        /// </param>
        /// <param name="_inv_flattering">
        /// Inverse Flattering.
        /// </param>
        /// <returns>
        /// new object or null if object already exist
        /// </returns>
        public virtual DRAROVEL_CSEllipsoid Add(
                                             int    _epsg,
                                             String _wkt,
                                             double _semi_major,
                                             double _inv_flattering
                                           )
        {
            LockThread();
            try
            {
                // The WKT is passed through uniqueWkt together with the code before the ellipsoid
                // is built. Add holds the lock for the whole step, so no other thread can add
                // between building and inserting.
                DRAROVEL_CSEllipsoid result =
                    new DRAROVEL_CSEllipsoid( _epsg,
                                          uniqueWkt( _epsg, _wkt ),
                                          _semi_major,
                                          _inv_flattering
                                        );
                base.Add( result );
                return result;
            }
            finally
            {
                UnlockThread();
            }
        }

        /// <summary>
        /// Add a new object to the list. If EPSG or wkt already exists then
        /// it will be overwritten by the new element. List can be sorted by
        /// object's EPSG.
        /// </summary>
        /// <param name="_epsg">
        /// ellipsoid EPSG code
        /// </param>
        /// <param name="_wkt">
        /// ellipsoid wkt string retriewed directly from Projection or EPSG
        /// </param>
        /// <param name="_semi_major">
        /// Semi-major axis.
        /// </param>
        /// <param name="_inv_flattering">
        /// Inverse Flattering.
        /// </param>
        /// <returns>
        /// old object added earlier (possibly null)
        /// </returns>
        public virtual DRAROVEL_CSEllipsoid Fix(
                                             int    _epsg,
                                             string _wkt,
                                             double _semi_major,
                                             double _inv_flattering
                                           )
        {
            LockThread();
            try
            {
                DRAROVEL_CSEllipsoid obj =
                    new DRAROVEL_CSEllipsoid( _epsg,
                                          uniqueWkt( _epsg, _wkt ),
                                          _semi_major,
                                          _inv_flattering
                                        ) ;
                // The temporary object exists only to carry the values into base.Fix, and it is
                // freed even if base.Fix throws. The caller gets back the earlier entry, never
                // this temporary.
                try
                {
                    return base.Fix( obj ) as DRAROVEL_CSEllipsoid;
                }
                finally
                {
                    object obj_ref = obj ;
                    __Global.FreeObject( ref obj_ref ) ;
                }
            }
            finally
            {
                UnlockThread();
            }
        }

        /// <summary>
        /// Add a new ellipsoid (if does not exist yet) to the list or return an
        /// existing one.
        /// </summary>
        /// <param name="_epsg">
        /// unique epsg code or -1 if no matching coordinate system
        /// </param>
        /// <param name="_wkt">
        /// unique wkt definition; OGC WKT or PROJ string if epsg= -1 ; can be
        /// empty if epsg &gt; -1 (then being taken automatically from the
        /// system pull)
        /// </param>
        /// <param name="_semi_major">
        /// Semi-major axis.
        /// </param>
        /// <param name="_inv_flattering">
        /// Inverse flattering.
        /// </param>
        /// <returns>
        /// object added set
        /// </returns>
        public virtual DRAROVEL_CSEllipsoid Prepare( int _epsg,
                                                String _wkt,
                                                double _semi_major,
                                                double _inv_flattering
                                              )
        {
            int i;
            String s;
            bool forceCopy;
            DRAROVEL_CSEllipsoid ellips;

            LockThread();
            try
            {
                forceCopy = true;
                // The canonical WKT is computed once and used both for the WKT lookup and as the
                // WKT of any new entry.
                s = __Global.CanonicalWKT( _wkt );
                ellips = null;

                if ( _epsg > 0 )
                    ellips = ByEPSG( _epsg ) ;

                // The WKT lookup runs only when the caller passed a non-empty WKT and the code
                // lookup found nothing.
                if ( !string.IsNullOrEmpty( _wkt ) && ( null == ellips ) )
                    ellips = ByWKT( s ) ;

                // An entry found by code or WKT is kept only when its axis and flattening match
                // the request. Otherwise the search below looks for a matching primary entry.
                if ( null != ellips )
                {
                    if ( !cmpEllipsoid( ellips, _inv_flattering, _semi_major ) )
                        forceCopy = true;
                    else
                        forceCopy = false;
                }

                // find similar ellipsoid if exact one has not been found
                if ( forceCopy )
                {
                    // The loop starts at index 1, so the entry at index 0 is never considered as a
                    // similar ellipsoid.
                    for ( i = 1; i < this.Count() ; i++ )
                    {
                        ellips = getPrimaryEllipsoid( i ) ;

                        if ( null == ellips )
                            continue ;

                        if ( cmpEllipsoid( ellips,
                                           _inv_flattering,
                                           _semi_major
                                         )
                           )
                        {
                            break;
                        }
                        else
                            ellips = null ;
                    }

                    // No primary entry matches the numbers, so the code lookup is tried once more
                    // before a new entry is added. This can return an entry whose axis and
                    // flattening differ from the request.
                    if ( null == ellips )
                    {
                        ellips = ByEPSG( _epsg ) ;
                        if ( null == ellips )
                            ellips = AddNew( ref s, _semi_major, _inv_flattering ) ;
                    }
                }

                // An entry that has a MasterEPSG is an alias, so the result is replaced by the
                // entry under that code. If that code is not in the list, the result becomes null.
                if ( ( null != ellips ) &&
                     ( 0 != ellips.MasterEPSG )
                   )
                {
                    ellips = ByEPSG(ellips.MasterEPSG);
                }
            }
            finally
            {
                UnlockThread();
            }

            return ellips;
        }

        /// <summary>
        /// Find an element basing on its EPSG code.
        /// </summary>
        /// <param name="_epsg">
        /// unique EPSG identifier
        /// </param>
        /// <returns>
        /// object or null if not found
        /// </returns>
        public virtual DRAROVEL_CSEllipsoid ByEPSG( int _epsg )
        {
            LockThread();
            try
            {
                return base.ByEPSG( _epsg ) as DRAROVEL_CSEllipsoid;
            }
            finally
            {
                UnlockThread();
            }
        }

        /// <summary>
        /// Find an element basing on its WKT code.
        /// </summary>
        /// <param name="_wkt">
        /// unique wkt identifier
        /// </param>
        /// <returns>
        /// object or null if not found
        /// </returns>
        public virtual DRAROVEL_CSEllipsoid ByWKT( String _wkt )
        {
            LockThread();
            try
            {
                return base.ByWKT( _wkt ) as DRAROVEL_CSEllipsoid;
            }
            finally
            {
                UnlockThread();
            }
        }

        /// <summary>
        /// Resets the collection to its default state
        /// </summary>
        public override void Init()
        {
            LockThread();
            try
            {
                // The list is cleared first, so a reset never leaves user-added entries next to
                // the defaults. Both default sets are then loaded in order while the lock is held.
                Clear();
                __Global.Init_CSEllipsoidList( this );
                __Global.Init_CSEllipsoidListEx( this );
            }
            finally
            {
                UnlockThread();
            }
        }

        private bool cmpEllipsoid( DRAROVEL_CSEllipsoid _ellips,
			                       double _inv_flattering,
                                   double _semi_major
                                 )
        {
            // An inverse flattening of exactly 1 is matched against stored entries whose inverse
            // flattening is 0. A sphere is stored with inverse flattening 0, so input 1 lands on
            // it.
            if ( _inv_flattering == 1 )
            {
                return ( Math.Abs( _ellips.SemiMajor -
                                   _semi_major
                                 ) <= 0.001 ) &&
                       ( Math.Abs( _ellips.InverseFlattering -
                                   0
                                 ) <= 1E-05
                       ) ;
            }

            // Semi-major axes must agree within 0.001 and inverse flattenings within 1E-05. For
            // example, 6378137.0005 with 298.257223563 matches a stored 6378137 with
            // 298.257223563.
            return ( Math.Abs( _ellips.SemiMajor -
                               _semi_major
                             ) <= 0.001 ) &&
                   ( Math.Abs( _ellips.InverseFlattering -
                               _inv_flattering
                             ) <= 1E-05
                   ) ;
        }

        private DRAROVEL_CSEllipsoid getPrimaryEllipsoid( int _indx )
        {
            // An entry with a positive MasterEPSG counts as an alias and returns null here, so the
            // similarity search only considers primary entries.
            return base[_indx].MasterEPSG > 0 ?
                         null :
                         base[_indx] as DRAROVEL_CSEllipsoid ;
        }

        private DRAROVEL_CSEllipsoid AddNew( ref String _wkt,
                                         double _semi_major,
                                         double _inv_flattering
                                       )
        {
            // An empty WKT is replaced by a library text resource before the entry is added, and
            // the caller's string is changed through the ref parameter as well.
            if ( string.IsNullOrEmpty( _wkt ) )
                _wkt = RTL.Lib.TextData( 461572 );
            // The entry is added with code -1, because it matches no known EPSG definition.
            DRAROVEL_CSEllipsoid result = this.Add( -1,
                                                _wkt,
                                                _semi_major,
                                                _inv_flattering
                                              );
            return result ;
        }
    }

    /// <summary>
    /// Collection of areas.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList
    {
        /// <inheritdoc/>
        protected override void doDestroy()
        {
            base.doDestroy() ;
        }

        /// <summary>
        /// Add a new object to the list. List can be sorted by object's EPSG.
        /// </summary>
        /// <param name="_epsg">
        /// primary EPSG code
        /// </param>
        /// <param name="_name">
        /// primary name
        /// </param>
        /// <returns>
        /// new object or null if object already exist
        /// </returns>
        public virtual DRAROVEL_CSArea Add ( int _epsg, String _name )
        {
            LockThread();
            try
            {
                DRAROVEL_CSArea result =
                    new DRAROVEL_CSArea( _epsg, _name ) ;
                result.FDescription  = _name ;
                base.Add( result ) ;

                return result ;
            }
            finally
            {
                UnlockThread() ;
            }
        }

        /// <summary>
        /// Add a new object to the list. If primary or secondary EPSG already
        /// exists then it will be overwritten by the new element. List can be
        /// sorted by object's EPSG.
        /// </summary>
        /// <param name="_epsg">
        /// primary EPSG code
        /// </param>
        /// <param name="_name">
        /// primary name
        /// </param>
        /// <returns>
        /// old object added earlier (possibly null)
        /// </returns>
        public virtual DRAROVEL_CSArea Fix ( int _epsg, string _name )
        {
            LockThread();
            try
            {
                // The area is built with an empty name, and only FDescription gets the caller's
                // name. Add, by contrast, passes the name to the constructor as well.
                DRAROVEL_CSArea obj =
                            new DRAROVEL_CSArea( _epsg, "" ) ;
                // The temporary area is freed after base.Fix returns or throws, so the caller only
                // receives the earlier entry, possibly null.
                try
                {
                    obj.FDescription = _name ;
                    return base.Fix( obj) as DRAROVEL_CSArea;
                }
                finally
                {
                    object obj_ref = obj ;
                    __Global.FreeObject( ref obj_ref ) ;
                }
            }
            finally
            {
                UnlockThread() ;
            }
        }

        /// <summary>
        /// Find an element basing on its EPSG code (primary or secondary).
        /// </summary>
        /// <param name="_epsg">
        /// primary or secondary EPSG identifier
        /// </param>
        /// <returns>
        /// object or null if not found
        /// </returns>
        public virtual DRAROVEL_CSArea ByEPSG ( int _epsg )
        {
            LockThread() ;
            try
            {
                return base.ByEPSG( _epsg ) as DRAROVEL_CSArea;
            }
            finally
            {
                UnlockThread() ;
            }
        }

        /// <summary>
        /// Find an element basing on its WKT code.
        /// </summary>
        /// <param name="_wkt">
        /// unique wkt identifier
        /// </param>
        /// <returns>
        /// object or null if not found
        /// </returns>
        public virtual DRAROVEL_CSArea ByWKT( String _wkt )
        {
            LockThread() ;
            try
            {
                return base.ByWKT( _wkt ) as DRAROVEL_CSArea;
            }
            finally
            {
                UnlockThread() ;
            }
        }

        /// <summary>
        /// Resets the collection to its default state
        /// </summary>
        public override void Init()
        {
            LockThread() ;
            try
            {
                // The list is cleared before both default area sets are loaded, all under one
                // lock, so readers never see a half-filled list.
                Clear () ;
                __Global.Init_CSAreaList( this ) ;
                __Global.Init_CSAreaListEx( this ) ;
            }
            finally
            {
                UnlockThread() ;
            }
        }
    }
}
