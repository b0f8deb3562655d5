using System;
namespace LorlaRel.NDK
{
using LorlaRel.RTL ;
/// <summary>
///   Local, undefined coordinate system - returns the same coordinates.
/// </summary>
[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
public class DRAROVEL_CSUnknownCoordinateSystem : DRAROVEL_CSCoordinateSystem
{
   /// <inheritdoc/>
   public override void Assign(
      object _source
   )
   {
      base.Assign(_source) ;
      return ;//:~
   }

   /// <inheritdoc/>
   public override DRAROVEL_Point ToGeocs(
      DRAROVEL_Point _coords
   )
   {
      DRAROVEL_Point result ;
      // Coordinates are returned unchanged; the system has no datum or projection to apply.
      result = _coords;
      return result ; //:~
   }

   /// <inheritdoc/>
   public override DRAROVEL_Point3D ToGeocs3D(
      DRAROVEL_Point3D _coords
   )
   {
      DRAROVEL_Point3D result ;
      result = _coords;
      return result ; //:~
   }

   /// <inheritdoc/>
   public override DRAROVEL_Point FromGeocs(
      DRAROVEL_Point _coords
   )
   {
      DRAROVEL_Point result ;
      result = _coords;
      return result ; //:~
   }

   /// <inheritdoc/>
   public override DRAROVEL_Point3D FromGeocs3D(
      DRAROVEL_Point3D _coords
   )
   {
      DRAROVEL_Point3D result ;
      result = _coords;
      return result ; //:~
   }

   /// <inheritdoc/>
   public override void ToWGS3D_Ref(
      ref DRAROVEL_Point3D _coords
   )
   {
   }

   /// <inheritdoc/>
   public override void FromWGS3D_Ref(
      ref DRAROVEL_Point3D _coords
   )
   {
   }

   /// <inheritdoc/>
   public override DRAROVEL_Extent ExtentFromWGS(
      DRAROVEL_Extent _extent
   )
   {
      DRAROVEL_Extent result ;
      // Extents are converted between degrees and radians even though point conversions pass
      // values through unchanged; ExtentFromWGS takes radians and returns degrees, ExtentToWGS the
      // reverse.
      result = __Global.GisExtent( LorlaRel.RTL.__Global.RadToDeg( _extent.XMin ), 
                          LorlaRel.RTL.__Global.RadToDeg( _extent.YMin ), 
                          LorlaRel.RTL.__Global.RadToDeg( _extent.XMax ),
                          LorlaRel.RTL.__Global.RadToDeg( _extent.YMax )
                        ) ;
      return result ; //:~
   }

   /// <inheritdoc/>
   public override DRAROVEL_Extent ExtentToWGS(
      DRAROVEL_Extent _extent
   )
   {
      DRAROVEL_Extent result ;
      result = __Global.GisExtent( LorlaRel.RTL.__Global.DegToRad( _extent.XMin ), 
                          LorlaRel.RTL.__Global.DegToRad( _extent.YMin ), 
                          LorlaRel.RTL.__Global.DegToRad( _extent.XMax ),
                          LorlaRel.RTL.__Global.DegToRad( _extent.YMax )
                        ) ;
      return result ; //:~
   }

   /// <summary>
   ///   Create an instance of Unknown coordinate system. 
   /// </summary>
   public DRAROVEL_CSUnknownCoordinateSystem(
   ) : base()
   {
   }

   /// <summary>
   ///   Create an instance of Unknown coordinate system with special parameters. 
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code; if 0 then will be calculated on demand; if negative unique will be calculated (a negative value below -100,000 is treaten as private)
   /// </param>
   /// <param name="_wkt">
   ///   name of the object; if empty number from _epsg will be taken instead
   /// </param>
   public DRAROVEL_CSUnknownCoordinateSystem(
       int _epsg,
       String _wkt
   ) : base( _epsg, _wkt )
   {
   }
}

/// <summary>
///   Geographic Coordinate System List.
/// </summary>
[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
public class DRAROVEL_CSGeographicCoordinateSystemList : DRAROVEL_CSAbstractList
{
    //-----------------------------------------------------------------------//

   /// <summary>
   ///   Add Geographic Coordinate System to the list.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code; if negative unique will be calculated (a negative value below -100,000 is treaten as private)
   /// </param>
   /// <param name="_wkt">
   ///   name of the system; if empty number from _epsg will be taken instead
   /// </param>
   /// <param name="_datum">
   ///   EPSG code of associated datum
   /// </param>
   /// <param name="_prime_meridian">
   ///   EPSG code of associated prime meridian
   /// </param>
   /// <param name="_units">
   ///   EPSG code of associated units
   /// </param>
   /// <returns>
   ///   instance of the added object or null if correct unique code couldn't be found
   /// </returns>
   public virtual DRAROVEL_CSGeographicCoordinateSystem Add(
        int _epsg,
        String _wkt,
        int _datum,
        int _prime_meridian,
        int _units
   )
   {
       // Defaults are reversed=true and area 0, meaning the total area.
       return Add( _epsg, _wkt, _datum, _prime_meridian, _units, true, 0 ) ;
   }

   /// <summary>
   ///   Add Geographic Coordinate System to the list.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code; if negative unique will be calculated (a negative value below -100,000 is treaten as private)
   /// </param>
   /// <param name="_wkt">
   ///   name of the system; if empty number from _epsg will be taken instead
   /// </param>
   /// <param name="_datum">
   ///   EPSG code of associated datum
   /// </param>
   /// <param name="_prime_meridian">
   ///   EPSG code of associated prime meridian
   /// </param>
   /// <param name="_units">
   ///   EPSG code of associated units
   /// </param>
   /// <param name="_reversed">
   ///   if false, the X coordinate will correspond to
   ///   Longitude when a Coordinate System object is constructed directly by means of
   ///   the standard constructor - new DRAROVEL_CSGeographicCoordinateSystem(....). Otherwise,
   ///   the X coordinate will correspond to Longitude by default
   /// </param>
   /// <param name="_area">
   ///   Used area (or total if not defined)
   /// </param>
   /// <returns>
   ///   instance of the added object
   /// </returns>
   public virtual DRAROVEL_CSGeographicCoordinateSystem Add(
        int     _epsg,
        String  _wkt,
        int     _datum,
        int     _prime_meridian,
        int     _units,
        bool    _reversed,
        int     _area
   )
   {
       DRAROVEL_CSGeographicCoordinateSystem  e ;

       e = new DRAROVEL_CSGeographicCoordinateSystem(
                   _epsg, _wkt, _datum, _prime_meridian, _units, _reversed, _area
               );

       // Unlike the projected list, this Add passes _wkt through without making it unique and
       // takes no lock; callers that need that must use Fix or Prepare.
       base.Add( e );
       return e;
   }

   /// <summary>
   ///   Prepare instance of Geographic Coordinate System object that is suitable for specified set of parameters.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code; if negative unique will be calculated (a negative value below -100,000 is treaten as private)
   /// </param>
   /// <param name="_wkt">
   ///   name of the system; if empty number from _epsg will be taken instead
   /// </param>
   /// <param name="_datum">
   ///   EPSG code of associated datum
   /// </param>
   /// <param name="_prime_meridian">
   ///   EPSG code of associated prime meridian
   /// </param>
   /// <param name="_units">
   ///   EPSG code of associated units
   /// </param>
   /// <returns>
   ///   instance of the prepared object
   /// </returns>
   public virtual DRAROVEL_CSGeographicCoordinateSystem Prepare(
        int     _epsg,
        String  _wkt,
        int     _datum,
        int     _prime_meridian,
        int     _units
   )
   {
       return Prepare( _epsg, _wkt, _datum, _prime_meridian, _units, true, 0 ) ;
   }

   /// <summary>
   ///   Prepare instance of Geographic Coordinate System object that is suitable for specified set of parameters.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code; if negative unique will be calculated (a negative value below -100,000 is treaten as private)
   /// </param>
   /// <param name="_wkt">
   ///   name of the system; if empty number from _epsg will be taken instead
   /// </param>
   /// <param name="_datum">
   ///   EPSG code of associated datum
   /// </param>
   /// <param name="_prime_meridian">
   ///   EPSG code of associated prime meridian
   /// </param>
   /// <param name="_units">
   ///   EPSG code of associated units
   /// </param>
   /// <param name="_reversed">
   ///   if false, the X coordinate will correspond to
   ///   Longitude when a Coordinate System object is constructed directly by means of
   ///   the standard constructor - new DRAROVEL_CSGeographicCoordinateSystem(....). Otherwise,
   ///   the X coordinate will correspond to Longitude by default
   /// </param>
   /// <param name="_area">
   ///   Used area (or total if not defined)
   /// </param>
   /// <returns>
   ///   instance of the prepared object
   /// </returns>
   public virtual DRAROVEL_CSGeographicCoordinateSystem Prepare(
        int     _epsg,
        String  _wkt,
        int     _datum,
        int     _prime_meridian,
        int     _units,
        bool    _reversed,
        int     _area
   )
   {
       DRAROVEL_CSGeographicCoordinateSystem result ;
       int f ;
       DRAROVEL_CSAbstract datumObj ;
       int proper_datum ;
       int proper_meridian ;
       int proper_units ;
       String      calculatedWKT ;
       bool        use_current   ;


       // The list lock is held across lookup and insertion, so two threads preparing the same
       // parameters cannot both add an entry. The lock is released in finally even if a lookup
       // throws.
       LockThread();

        try
        {
            proper_datum    = _datum;
            // Each EPSG code is passed through its list so that the code stored on the found
            // object is used; if the list has no such entry the caller's code is kept unchanged.
            datumObj         = __Global.CSDatumList().ByEPSG(proper_datum);
            if( datumObj != null )
                proper_datum = datumObj.EPSG;

            proper_meridian = _prime_meridian;
            datumObj         = __Global.CSPrimeMeridianList().ByEPSG(proper_meridian);
            if( datumObj != null )
                proper_meridian = datumObj.EPSG ;
            proper_units    = _units;
            datumObj         = __Global.CSUnitsList().ByEPSG(proper_units);
            if( datumObj != null )
                proper_units = datumObj.EPSG ;

            use_current     = true ;

            calculatedWKT   = __Global.CanonicalWKT( _wkt );

            result = null;
            // Lookup order is EPSG first, then exact canonical WKT, then the WKT with its type
            // prefix toggled. A system found this way is returned only if datum, prime meridian
            // and units also match; otherwise the search falls through to scanning the whole list.
            if ( _epsg > 0 )
                result = ByEPSG( _epsg );

            if ( !__Global.IsStringEmpty( _wkt ) ) {
                if ( result == null )
                    result = ByWKT( calculatedWKT );

                if ( result == null )
                {
                    // If the canonical name starts with GEOGCS, the lookup retries with that
                    // prefix cut off (Copy is limited to 8192 characters); otherwise the
                    // lookup retries with GEOGCS put in front.
                    if ( LorlaRel.RTL.__Global.Pos( "GEOGCS", LorlaRel.RTL.__Global.UpperCase( calculatedWKT ) ) == __Global.StringFirst() )
                        result = ByWKT( LorlaRel.RTL.__Global.Copy( calculatedWKT, __Global.StringFirst() + 6, 8192 ) );
                    else
                        result = ByWKT( "GEOGCS" + calculatedWKT );
                }
            }

            if ( result != null ) {
                if ( !matchesParams( result, proper_datum, proper_meridian, proper_units ) )
                   use_current = true;
                else
                   use_current = false;
            }

            if ( use_current ) {

                // Any candidate found by EPSG or WKT is discarded here, because it did not match
                // the parameters and must not be returned.
                result = null;
                // search for instance that can be used instead of a new one
                for ( f = 0; f <= Count() - 1; f++ ) {
                    // Systems with a positive MasterEPSG are skipped, so a derived system is never
                    // reused in place of a new one; the first non-derived match in list order
                    // wins.
                    result = itemIfNotDerived( f, f );

                    if ( result == null ) {
                        continue;
                    }

                    if ( matchesParams( result, proper_datum, proper_meridian, proper_units ) )
                    {
                        break;
                    }
                    else {
                        result = null;
                    }
                }

                if ( result == null ) {
                    // When no system in the list matches, the exact EPSG entry is returned even
                    // though its parameters differ; a new entry is added only if the code is
                    // unknown. With _epsg of zero or below this lookup usually finds nothing.
                    result = ByEPSG( _epsg );
                    if ( result == null ) {
                        // calculatedWKT is passed by ref and may be replaced with a default name
                        // when empty.
                        result = addUnknown( ref calculatedWKT, proper_datum, proper_meridian, proper_units, _reversed, _area ) ;
                    }

                }
            }
        }
        finally
        {
            UnlockThread();
        }

        return result ; //:~
   }

   /// <summary>
   ///   Fix Geographic Coordinate System that is suitable for specified set of parameters.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code; if negative unique will be calculated (a negative value below -100,000 is treaten as private)
   /// </param>
   /// <param name="_wkt">
   ///   name of the system; if empty number from _epsg will be taken instead
   /// </param>
   /// <param name="_datum">
   ///   EPSG code of associated datum
   /// </param>
   /// <param name="_prime_meridian">
   ///   EPSG code of associated prime meridian
   /// </param>
   /// <param name="_units">
   ///   EPSG code of associated units
   /// </param>
   /// <param name="_reversed">
   ///   if false, the X coordinate will correspond to
   ///   Longitude when a Coordinate System object is constructed directly by means of
   ///   the standard constructor - new DRAROVEL_CSGeographicCoordinateSystem(....). Otherwise,
   ///   the X coordinate will correspond to Longitude by default
   /// </param>
   /// <param name="_area">
   ///   Used area (or total if not defined)
   /// </param>
   /// <returns>
   ///   instance of the fixed object
   /// </returns>
   public virtual DRAROVEL_CSGeographicCoordinateSystem Fix(
        int     _epsg,
        String  _wkt,
        int     _datum,
        int     _prime_meridian,
        int     _units,
        bool    _reversed,
        int     _area
   )
   {
       DRAROVEL_CSGeographicCoordinateSystem  e ;

       LockThread();
       try {
           // The temporary object carries a unique WKT name so that it can be passed to base.Fix.
           // It is freed in the inner finally whatever Fix returns, so the returned object must be
           // the list's own instance, not e.
           String s = uniqueWkt( _epsg, _wkt );

           e = new DRAROVEL_CSGeographicCoordinateSystem(
                   _epsg, s, _datum, _prime_meridian, _units, _reversed, _area
               );
           try {
               // The lock surrounds both the name calculation and Fix, so the unique name cannot
               // be taken by another thread in between.
               return base.Fix( e ) as DRAROVEL_CSGeographicCoordinateSystem  ;
           }
           finally {
               object obj = e ;
               __Global.FreeObject( ref obj );
           }
       }
       finally {
         UnlockThread();
       }
   }

   /// <summary>
   ///   Get Geographic Coordinate System with specified EPSG.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code of the system
   /// </param>
   /// <returns>
   ///   instance of the object or null if it couldn't be found
   /// </returns>
   public virtual DRAROVEL_CSGeographicCoordinateSystem ByEPSG(
       int _epsg
   )
   {
       return base.ByEPSG( _epsg ) as DRAROVEL_CSGeographicCoordinateSystem ;
   }

   /// <summary>
   ///   Get Geographic Coordinate System that is suitable for specified set of parameters.
   /// </summary>
   /// <param name="_wkt">
   ///   WKT of the system
   /// </param>
   /// <returns>
   ///   instance of the object or null if it couldn't be found
   /// </returns>
   public virtual DRAROVEL_CSGeographicCoordinateSystem ByWKT(
       String _wkt
   )
   {
       return base.ByWKT( _wkt ) as DRAROVEL_CSGeographicCoordinateSystem ;
   }

#region DRAROVEL_CSAbstractListImplementation

   /// <inheritdoc/>
   public override void Init() {
       // The list is cleared first, so calling Init again rebuilds it rather than adding
       // duplicates. The four fillers run in a fixed order, and the uniqueness rules above may
       // give different codes if that order changes.
       Clear();

       __Global.Init_CSGeographicCoordinateSystemList      ( this );
       __Global.Init_CSGeographicCoordinateSystemList2     ( this );
       __Global.Init_CSGeographicCoordinateSystemList3     ( this );
       __Global.Init_CSGeographicCoordinateSystemListEx    ( this );
   }

#endregion DRAROVEL_CSAbstractListImplementation

#region Private

   private bool matchesParams(
        DRAROVEL_CSGeographicCoordinateSystem _cs,
        int       _datum,
        int       _prime_meridian,
        int       _units
   )
   {
       // All three components must be present; a system with a null datum, prime meridian or units
       // never matches, whatever codes are given.
       return ( _cs.Datum          != null ) &&
              ( _cs.PrimeMeridian  != null ) &&
              ( _cs.Units          != null ) &&
              ( _cs.Datum.EPSG         == _datum          ) &&
              ( _cs.PrimeMeridian.EPSG == _prime_meridian ) &&
              ( _cs.Units.EPSG         == _units          )
              ;
   }

   /// <summary>
   /// _check selects the item whose MasterEPSG is tested and _index the item returned; callers pass
   /// the same index for both.
   /// </summary>
   private DRAROVEL_CSGeographicCoordinateSystem itemIfNotDerived(
       int _check,
       int _index
    )
    {
        DRAROVEL_CSGeographicCoordinateSystemList z = this;

        // The indexer result is cast with 'as', so an item of another type yields null and is
        // skipped like a derived one.
        if ( z[_check].MasterEPSG > 0 )
            return null ;
        else
            return z[_index] as DRAROVEL_CSGeographicCoordinateSystem;
   }

   private  DRAROVEL_CSGeographicCoordinateSystem addUnknown(
       ref
       String      _wkt,
        int       _datum,
        int       _prime_meridian,
        int       _units,
        bool      _reversed,
        int         _area
   ) {


       if ( __Global.IsStringEmpty( _wkt ) ) {
         // An empty name is replaced so the new entry always has a readable WKT name.
         _wkt = "Unknown geographic coordinate system";
       }

       DRAROVEL_CSGeographicCoordinateSystem  result ;
       // An EPSG of -1 asks for a unique negative code; per the Add documentation, the result may
       // be null if no unique code can be found.
       result = Add( -1, _wkt, _datum, _prime_meridian, _units, _reversed, _area );
       return result ; //:~
   }

#endregion Private
}


/// <summary>
///   Projected Coordinate System List.
/// </summary>
[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
public class DRAROVEL_CSProjectedCoordinateSystemList : DRAROVEL_CSAbstractList {
   /// <summary>
   ///   Add Projected Coordinate System to the list.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code; if negative unique will be calculated (a negative value below -100,000 is treaten as private)
   /// </param>
   /// <param name="_wkt">
   ///   name of the system; if empty number from _epsg will be taken instead
   /// </param>
   /// <param name="_geogcs">
   ///   EPSG code of the associated geographic coordinate system
   /// </param>
   /// <param name="_units">
   ///   EPSG code of the associated units
   /// </param>
   /// <param name="_projection">
   ///   EPSG code of the associated projection
   /// </param>
   /// <param name="_parameters">
   ///   projection parameters
   /// </param>
    /// <returns>
    ///   instance of the added object or null if correct unique code couldn't be found
   /// </returns>
   public virtual DRAROVEL_CSProjectedCoordinateSystem Add(
        int     _epsg,
        String  _wkt,
        int     _geogcs,
        int     _units,
        int     _projection,
        DRAROVEL_CSProjParameters _parameters
   )
   {
       // The short overloads default to reversed=false for projected systems, but to reversed=true
       // for geographic systems.
       return Add( _epsg, _wkt, _geogcs, _units, _projection, _parameters, false, 0 );
   }

   /// <summary>
   ///   Add Projected Coordinate System to the list.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code; if negative unique will be calculated (a negative value below -100,000 is treaten as private)
   /// </param>
   /// <param name="_wkt">
   ///   name of the system; if empty number from _epsg will be taken instead
   /// </param>
   /// <param name="_geogcs">
   ///   EPSG code of the associated geographic coordinate system
   /// </param>
   /// <param name="_units">
   ///   EPSG code of the associated units
   /// </param>
   /// <param name="_projection">
   ///   EPSG code of the associated projection
   /// </param>
   /// <param name="_parameters">
   ///   projection parameters
   /// </param>
   /// <param name="_reversed">
   ///   if false, in projection, the X coordinate will correspond to
   ///   Longitude when a Coordinate System object is constructed directly by means of
   ///   the standard constructor - new DRAROVEL_CSProjectedCoordinateSystem(....). Otherwise,
   ///   the X coordinate will correspond to Longitude by default
   /// </param>
   /// <param name="_area">
   ///   Used area (or total if not defined)
   /// </param>
   /// <returns>
   ///   instance of the added object
   /// </returns>
   public virtual DRAROVEL_CSProjectedCoordinateSystem Add(
        int     _epsg,
        String  _wkt,
        int     _geogcs,
        int     _units,
        int     _projection,
        DRAROVEL_CSProjParameters _parameters,
       bool     _reversed,
      int       _area
   )
   {
      DRAROVEL_CSProjectedCoordinateSystemList z = this ;
      DRAROVEL_CSProjectedCoordinateSystem  e ;

      // The name is made unique before the object is built, so adding a duplicate name gives a
      // distinct entry rather than a clash.
      e = new DRAROVEL_CSProjectedCoordinateSystem(
           _epsg, z.uniqueWkt( _epsg, _wkt ), _geogcs, _units, _projection, _parameters, _reversed, _area
          );

      base.Add( e );
      return e;
   } //:~ Add

   /// <summary>
   ///   Prepare instance of Projected Coordinate System (PCS) object that is
   ///   suitable for specified set of parameters.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code of the system
   /// </param>
   /// <param name="_wkt">
   ///   name of the system
   /// </param>
   /// <param name="_geogcs">
   ///   geographical coordinate system associated with that PCS
   /// </param>
   /// <param name="_units">
   ///   EPSG code of the associated units
   /// </param>
   /// <param name="_projection">
   ///   EPSG code of the associated projection
   /// </param>
   /// <param name="_parameters">
   ///   projection parameters
   /// </param>
   /// <returns>
   ///   instance of the prepared object
   /// </returns>
   public virtual DRAROVEL_CSProjectedCoordinateSystem Prepare(
        int     _epsg,
        String  _wkt,
        int     _geogcs,
        int     _units,
        int     _projection,
        DRAROVEL_CSProjParameters _parameters
   )
   {
       return Prepare( _epsg, _wkt, _geogcs, _units, _projection, _parameters, false, 0 );
   }

   /// <summary>
   ///   Prepare instance of Projected Coordinate System (PCS) object that is
   ///   suitable for specified set of parameters.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code of the system
   /// </param>
   /// <param name="_wkt">
   ///   name of the system
   /// </param>
   /// <param name="_geogcs">
   ///   geographical coordinate system associated with that PCS
   /// </param>
   /// <param name="_units">
   ///   EPSG code of the associated units
   /// </param>
   /// <param name="_projection">
   ///   EPSG code of the associated projection
   /// </param>
   /// <param name="_parameters">
   ///   projection parameters
   /// </param>
   /// <param name="_reversed">
   ///   if false, in projection, the X coordinate will correspond to
   ///   Longitude when a Coordinate System object is constructed directly by means of
   ///   the standard constructor - new DRAROVEL_CSProjectedCoordinateSystem(....). Otherwise,
   ///   the X coordinate will correspond to Longitude by default
   /// </param>
    /// <param name="_area">
    ///   Used area (or total if not defined)
    /// </param>
   /// <returns>
   ///   instance of the prepared object
   /// </returns>
   public virtual DRAROVEL_CSProjectedCoordinateSystem Prepare(
        int     _epsg,
        String  _wkt,
        int     _geogcs,
        int     _units,
        int     _projection,
        DRAROVEL_CSProjParameters _parameters,
       bool     _reversed,
      int       _area
   )
   {
	   DRAROVEL_CSProjectedCoordinateSystem result ;
       int f ;
       DRAROVEL_CSAbstract datumObj ;
       int proper_geogcs ;
       int proper_proj   ;
       int proper_units  ;
       String      calculatedWKT ;
       bool        use_current   ;


       LockThread();

        try
        {
            proper_geogcs    = _geogcs;
            // The geographic system code is resolved through the datum list, not a geographic
            // system list; it is replaced only when a datum with that code exists there.
            datumObj          = __Global.CSDatumList().ByEPSG(proper_geogcs);
            if( datumObj != null )
                proper_geogcs = datumObj.EPSG;

            proper_proj      = _projection;
            datumObj          = __Global.CSProjList().ByEPSG(proper_proj);
            if( datumObj != null )
                proper_proj  = datumObj.EPSG;

            proper_units     = _units;
            datumObj          = __Global.CSUnitsList().ByEPSG(proper_units);
            if( datumObj != null )
                proper_units = datumObj.EPSG;

            use_current = true ;

            calculatedWKT = __Global.CanonicalWKT( _wkt );

            result = null;
            if ( _epsg > 0 )
                result  = ByEPSG( _epsg ) ;

            if ( !__Global.IsStringEmpty( _wkt ) ) {
                if ( result == null )
                    result = ByWKT( calculatedWKT );

                if ( result == null )
                {
                    // Same prefix retry as for geographic systems, using PROJCS.
                    if ( LorlaRel.RTL.__Global.Pos( "PROJCS", LorlaRel.RTL.__Global.UpperCase( calculatedWKT ) ) == __Global.StringFirst() )
                        result = ByWKT( LorlaRel.RTL.__Global.Copy( calculatedWKT, __Global.StringFirst() + 6, 8192 ) );
                    else
                        result = ByWKT( "PROJCS" + calculatedWKT );
                }
            }

            if ( result != null ) {
              // The resolved proper_proj code is compared here, so an alias resolved in the
              // projection list still lets an existing system match.
              if ( !matchesParams( result, proper_geogcs, proper_units, proper_proj, _parameters ) ) {
                use_current = true;
              }
              else {
                use_current = false;
              }
            }

            if ( use_current ) {
                result = null;
                // search for instance that can be used instead of a new one
                for ( f = 0; f <= Count() - 1; f++ ) {
                    result = itemIfNotDerived( f, f );

                    if ( result == null ) {
                        continue ;
                    }

                    if ( matchesParams( result, proper_geogcs, proper_units, proper_proj, _parameters ) )
                    {
                      break;
                    }
                    else {
                      result = null;
                    }

                }

                if ( result == null  ) {
					result = ByEPSG( _epsg ) ;
					if ( result == null ) {
                      // The resolved projection code proper_proj is what a newly created system
                      // receives.
                      result = addUnknown( ref calculatedWKT, proper_geogcs, proper_units, proper_proj, _parameters, _reversed, _area );
					}
                }
			}
        }
        finally
        {
            UnlockThread();
        }

       return result ; //:~
   }

   /// <summary>
   ///   Fix Projected Coordinate System that is suitable for specified set of parameters.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code; if negative unique will be calculated (a negative value below -100,000 is treaten as private)
   /// </param>
   /// <param name="_wkt">
   ///   name of the system; if empty number from _epsg will be taken instead
   /// </param>
   /// <param name="_geogcs">
   ///   EPSG code of the associated geographic coordinate system
   /// </param>
   /// <param name="_units">
   ///   EPSG code of the associated units
   /// </param>
   /// <param name="_projection">
   ///   EPSG code of the associated projection
   /// </param>
   /// <param name="_parameters">
   ///   projection parameters
   /// </param>
   /// <param name="_reversed">
   ///   if false, in projection, the X coordinate will correspond to
   ///   Longitude when a Coordinate System object is constructed directly by means of
   ///   the standard constructor - new DRAROVEL_CSProjectedCoordinateSystem(....). Otherwise,
   ///   the X coordinate will correspond to Longitude by default
   /// </param>
   /// <param name="_area">
   ///   Used area (or total if not defined)
   /// </param>
   /// <returns>
   ///   instance of the fixed object
    /// </returns>
   public virtual DRAROVEL_CSProjectedCoordinateSystem Fix(
        int     _epsg,
        String  _wkt,
        int     _geogcs,
        int     _units,
        int     _projection,
        DRAROVEL_CSProjParameters _parameters,
       bool     _reversed,
      int       _area
   )
   {
      DRAROVEL_CSProjectedCoordinateSystemList z = this ;
      DRAROVEL_CSProjectedCoordinateSystem  e ;

      z.LockThread();
      try {
         String s = z.uniqueWkt( _epsg, _wkt );

         e = new DRAROVEL_CSProjectedCoordinateSystem(
             _epsg, s, _geogcs, _units, _projection, _parameters, _reversed, _area
            );
         try {
            return base.Fix( e ) as DRAROVEL_CSProjectedCoordinateSystem ;
         }
         finally {
            object obj = e ;
            __Global.FreeObject( ref obj );
         }
      }
      finally {
        z.UnlockThread();
      }
   } //:~ Fix

   /// <summary>
   ///   Get Projected Coordinate System with specified EPSG.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code of the system
   /// </param>
   /// <returns>
   ///   instance of the object or null if it couldn't be found
   /// </returns>
   public virtual DRAROVEL_CSProjectedCoordinateSystem ByEPSG(
       int _epsg
   )
   {
       return base.ByEPSG( _epsg ) as DRAROVEL_CSProjectedCoordinateSystem ;
   }

   /// <summary>
   ///   Get Projected Coordinate System that is suitable for specified set of parameters.
   /// </summary>
   /// <param name="_wkt">
   ///   WKT of the system
   /// </param>
   /// <returns>
   ///   instance of the object or null if it couldn't be found
   /// </returns>
   public virtual DRAROVEL_CSProjectedCoordinateSystem ByWKT(
       String _wkt
   )
   {
       return base.ByWKT( _wkt ) as DRAROVEL_CSProjectedCoordinateSystem ;
   }

   /// <summary>
   ///   Prepare projection parameters with empty values.
   /// </summary>
   /// <returns>
   ///   projection parameters
   /// </returns>
   public DRAROVEL_CSProjParameters EmptyParams(
   )
   {
       DRAROVEL_CSProjParameters result = new DRAROVEL_CSProjParameters();

       // NaN marks a parameter as not given; Zone is an integer, so it uses 0 instead.
       result.CentralMeridian           = double.NaN;
       result.LatitudeOfOrigin          = double.NaN;
       result.FalseEasting              = double.NaN;
       result.FalseNorthing             = double.NaN;
       result.StandardParallel_1        = double.NaN;
       result.StandardParallel_2        = double.NaN;
       result.PseudoStandardParallel_1  = double.NaN;
       result.Zone                      = 0;
       result.ScaleFactor               = double.NaN;
       result.LongitudeOfCenter         = double.NaN;
       result.LatitudeOfCenter          = double.NaN;
       result.Azimuth                   = double.NaN;
       result.LongitudeOfPoint_1        = double.NaN;
       result.LatitudeOfPoint_1         = double.NaN;
       result.LongitudeOfPoint_2        = double.NaN;
       result.LatitudeOfPoint_2         = double.NaN;
       result.XScale                    = double.NaN;
       result.YScale                    = double.NaN;
       result.XYPlaneRotation           = double.NaN;

       return result;
   }

   /// <summary>
   ///   Prepare default projection parameters by ESPG code.
   /// </summary>
   /// <param name="_proj_epsg">
   ///   EPSG code of the projection
   /// </param>
   /// <returns>
   ///   projection parameters
   /// </returns>
   public DRAROVEL_CSProjParameters DefaultParams(
       int _proj_epsg
   )
   {
       DRAROVEL_CSProjectedCoordinateSystemList z = this ;

       DRAROVEL_CSProjAbstract pabst;

       DRAROVEL_CSProjParameters  result  ;

       result = z.EmptyParams();

       pabst = __Global.CSProjList().ByEPSG(_proj_epsg);

       if (pabst == null)
         return result;

       // The projection's own Parameters object is returned rather than a copy, so changes made by
       // the caller, including the UTM fields set in DefaultParamsForUTM, may reach the shared
       // projection entry.
       result = pabst.Parameters;
       return result;
    }//:~DefaultParams()

  /// <summary>
  ///   Prepare default projection parameters for UTM projection
  ///   (EPSG 9807) by zone number.
  /// </summary>
  /// <param name="_zone">
  ///   UTM zone; if zone &lt; 0 then south, else north
  /// </param>
  /// <returns>
  ///   projection parameters
  /// </returns>
   public DRAROVEL_CSProjParameters DefaultParamsForUTM(
       int _zone
   )
   {
       DRAROVEL_CSProjectedCoordinateSystemList z = this ;

       DRAROVEL_CSProjParameters  result  ;
       int t ;

       // If projection 9807 is not in the projection list this yields all-NaN parameters, which
       // are then partly overwritten below for a valid zone.
       result = z.DefaultParams( 9807 ) ; //DefaultParams returns empty params if pabst==null

       // Zones outside -60..60 and zone 0 return the plain defaults for projection 9807 unchanged,
       // with no false easting, northing or meridian set for a zone.
       if ( System.Math.Abs( _zone ) > 60 )
         return result;

       if ( _zone == 0 )
         return result;

       t = System.Math.Abs( _zone )-1;

       // A negative zone selects the southern hemisphere, whose northing is offset by 10,000,000
       // so that coordinates south of the equator stay positive.
       if ( _zone < 0 )
         result.FalseNorthing = 10000000.0;
       else
         result.FalseNorthing = 0.0;

       result.FalseEasting             = 500000.0;
       // Zone number to central meridian in radians: zone z spans 6 degrees starting at -180, so
       // the meridian is (z-0.5)*6-180 degrees. For zone 33, t=32 and (32.5)*PI/30 - PI = 15
       // degrees east; for zone 1 it is -177 degrees. Negative zones use the same meridian as
       // their positive counterpart.
       result.CentralMeridian          = (t+0.5)*System.Math.PI/30 - System.Math.PI;
       result.LatitudeOfOrigin         = 0;
       result.ScaleFactor              = 0.9996;

       return result;
   }//:~DefaultParamsForUTM()

#region DRAROVEL_CSAbstractListImplementation

   /// <inheritdoc/>
   public override void Init() {
       Clear();

       __Global.Init_CSProjectedCoordinateSystemList      ( this );
       __Global.Init_CSProjectedCoordinateSystemList2     ( this );
       __Global.Init_CSProjectedCoordinateSystemList3     ( this );
       __Global.Init_CSProjectedCoordinateSystemListEx    ( this );
   }

#endregion DRAROVEL_CSAbstractListImplementation

#region Private

   private bool matchesParams(
        DRAROVEL_CSProjectedCoordinateSystem _cs,
        int   _geogcs,
        int  _units,
        int _projection,
        DRAROVEL_CSProjParameters  _params
   )
   {
    double   Lon0   ;
    bool result ;
    DRAROVEL_CSProjAbstract pabst;

        result = ( _cs.Geocs != null          ) &&
                 ( _cs.Units != null          ) &&
                 ( _cs.Projection != null     ) &&
                 ( _cs.Geocs.EPSG == _geogcs  ) &&
                 ( _cs.Units.EPSG == _units   ) &&
                 ( _cs.Projection.EPSG == _projection )
                 ;

        if ( !result )  {
            return result  ;
        }

        // A projection code missing from the global projection list makes the system unusable for
        // matching, so it reports no match rather than comparing parameters.
        pabst = __Global.CSProjList().ByEPSG(_projection)  ;

        if( pabst == null )
        {
            result = false;
            return result;
        }

        // Longitude parameters stored in a system are compared after subtracting its prime
        // meridian longitude, so callers must pass longitudes relative to the prime meridian, not
        // absolute ones.
        Lon0 = _cs.Geocs.PrimeMeridian.Longitude ;

        // Systems whose projection uses a different set of parameters than the registered
        // projection never match, even if every compared value is equal.
        if( (int)_cs.ProjectionParamsSet !=
            (int)pabst.ParametersSet
           )
        {
            result = false;
            return result;
        }

        // Only parameters flagged in the system's parameter set are compared; unflagged values in
        // _params are ignored, including NaN ones from EmptyParams. Angles use a 1e-7 tolerance,
        // while false easting and northing use 0.01 because they are linear distances.
        if ((DRAROVEL_CSProjParameter.gppCentralMeridian &
             _cs.ProjectionParamsSet) != 0 )
        {  result = result && (System.Math.Abs(_cs.ProjectionParams.CentralMeridian -
                                        Lon0 - _params.CentralMeridian) < 1e-7);
        }

        if ((DRAROVEL_CSProjParameter.gppLatitudeOfOrigin &
             _cs.ProjectionParamsSet) != 0 )
        {  result = result && (System.Math.Abs(_cs.ProjectionParams.LatitudeOfOrigin -
                                        _params.LatitudeOfOrigin) < 1e-7);
        }

        if ((DRAROVEL_CSProjParameter.gppFalseEasting &
             _cs.ProjectionParamsSet) != 0 )
        {  result = result && (System.Math.Abs(_cs.ProjectionParams.FalseEasting -
                                                _params.FalseEasting) < 0.01);
        }

        if ((DRAROVEL_CSProjParameter.gppFalseNorthing &
             _cs.ProjectionParamsSet) != 0 )
        {  result = result && (System.Math.Abs(_cs.ProjectionParams.FalseNorthing -
                                            _params.FalseNorthing) < 0.01);
        }

        if ((DRAROVEL_CSProjParameter.gppStandardParallel_1 &
            _cs.ProjectionParamsSet) != 0 )
        {  result = result && (System.Math.Abs(_cs.ProjectionParams.StandardParallel_1 -
                                            _params.StandardParallel_1) < 1e-7);
        }

        if ((DRAROVEL_CSProjParameter.gppStandardParallel_2 &
           _cs.ProjectionParamsSet) != 0 )
        {  result = result && (System.Math.Abs(_cs.ProjectionParams.StandardParallel_2 -
            _params.StandardParallel_2) < 1e-7);
        }

        if ((DRAROVEL_CSProjParameter.gppPseudoStandardParallel_1 &
             _cs.ProjectionParamsSet) != 0 )
        {  result = result && (System.Math.Abs(_cs.ProjectionParams.PseudoStandardParallel_1 -
                                            _params.PseudoStandardParallel_1) < 1e-7);
        }

        // Zone is an integer in both places, so the 1e-7 tolerance amounts to an exact match.
        if ((DRAROVEL_CSProjParameter.gppZone &
              _cs.ProjectionParamsSet) != 0 )
        {  result = result && (System.Math.Abs((double)_cs.ProjectionParams.Zone -
                                            _params.Zone) < 1e-7);
        }

        if ((DRAROVEL_CSProjParameter.gppScaleFactor &
          _cs.ProjectionParamsSet) != 0 )
        {  result = result && (System.Math.Abs(_cs.ProjectionParams.ScaleFactor -
                                            _params.ScaleFactor) < 1e-7);
        }

        if ((DRAROVEL_CSProjParameter.gppLongitudeOfCenter &
             _cs.ProjectionParamsSet) != 0 )
        {  result = result && (System.Math.Abs(_cs.ProjectionParams.LongitudeOfCenter -
                                                 Lon0 - _params.LongitudeOfCenter) < 1e-7);
        }

      if ((DRAROVEL_CSProjParameter.gppLatitudeOfCenter &
            _cs.ProjectionParamsSet) != 0 )
      { result = result && (System.Math.Abs(_cs.ProjectionParams.LatitudeOfCenter -
                                            _params.LatitudeOfCenter) < 1e-7);
      }

      if ((DRAROVEL_CSProjParameter.gppAzimuth &
           _cs.ProjectionParamsSet) != 0 )
      { result = result && (System.Math.Abs(_cs.ProjectionParams.Azimuth -
                                            _params.Azimuth) < 1e-7);
      }

      if ((DRAROVEL_CSProjParameter.gppLongitudeOfPoint_1 &
             _cs.ProjectionParamsSet) != 0 )
      {  result = result && (System.Math.Abs(_cs.ProjectionParams.LongitudeOfPoint_1 -
                                            Lon0 - _params.LongitudeOfPoint_1) < 1e-7);
      }

            if ((DRAROVEL_CSProjParameter.gppLatitudeOfPoint_1 & _cs.ProjectionParamsSet) != 0 ) {
                result = result && ( System.Math.Abs( _cs.ProjectionParams.LatitudeOfPoint_1 - _params.LatitudeOfPoint_1 ) < 1e-7 );
            }

            if ((DRAROVEL_CSProjParameter.gppLongitudeOfPoint_2 & _cs.ProjectionParamsSet) != 0 ) {
                result = result && ( System.Math.Abs( _cs.ProjectionParams.LongitudeOfPoint_2 - Lon0 - _params.LongitudeOfPoint_2 ) < 1e-7 );
            }

            if ((DRAROVEL_CSProjParameter.gppLatitudeOfPoint_2 & _cs.ProjectionParamsSet) != 0 ) {
                result = result && ( System.Math.Abs( _cs.ProjectionParams.LatitudeOfPoint_2 - _params.LatitudeOfPoint_2 ) < 1e-7 );
            }

            if ((DRAROVEL_CSProjParameter.gppXScale     & _cs.ProjectionParamsSet) != 0 ) {
                result = result && ( System.Math.Abs( _cs.ProjectionParams.XScale            - _params.XScale            ) < 1e-7 );
            }

            if ((DRAROVEL_CSProjParameter.gppYScale     & _cs.ProjectionParamsSet) != 0 ) {
                result = result && ( System.Math.Abs( _cs.ProjectionParams.YScale            - _params.YScale            ) < 1e-7 );
            }

            if ((DRAROVEL_CSProjParameter.gppXYPlaneRotation & _cs.ProjectionParamsSet) != 0 ) {
                result = result && ( System.Math.Abs( _cs.ProjectionParams.XYPlaneRotation    - _params.XYPlaneRotation    ) < 1e-7 );
            }

		return result ;
   }

   private DRAROVEL_CSProjectedCoordinateSystem itemIfNotDerived(
       int _check,
       int _index
    )
    {
    DRAROVEL_CSProjectedCoordinateSystemList z = this ;

        if ( z[_check].MasterEPSG > 0 )
            return null ;
        else
            return z[_index] as DRAROVEL_CSProjectedCoordinateSystem ;
   }

   private  DRAROVEL_CSProjectedCoordinateSystem addUnknown(
       ref
       String      _wkt,
        int       _geogcs,
        int       _units,
        int       _projection,
        DRAROVEL_CSProjParameters _parameters,
       bool     _reversed,
      int       _area
   )
   {

       if ( __Global.IsStringEmpty( _wkt ) ) {
         _wkt = "Unknown projected coordinate system" ;
       }

       DRAROVEL_CSProjectedCoordinateSystem  result ;

       result = Add( -1, _wkt, _geogcs, _units, _projection, _parameters, _reversed, _area ) ;
       return result ; //:~

   }

#endregion Private

}


/// <summary>
   ///   Abstract class for list that contain all coordinate systems outside DRAROVEL_CoordinateSystems.
   /// </summary>
[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
internal abstract class T_esriNamesMap : DRAROVEL_CSAbstractList
{

    public abstract void InitEx() ;

    /// <inheritdoc/>
    public  T_esriNamesMap() : base( null, true, false )
    {
    }

   /// <summary>
   ///   Add new coordinate system to the list that contain all coordinate systems outside DRAROVEL_CoordinateSystems.
   /// </summary>
   /// <param name="_epsg">
   ///   EPSG code of the coordinate system
   /// </param>
   /// <param name="_wkt">
   ///   WKT of the system
   /// </param>
   /// <returns>
   ///   instance of the added coordinate system
   /// </returns>
   public virtual DRAROVEL_CSAbstract Add(
        int     _epsg,
        String  _wkt
   )
   {
       T_esriNamesMap ff  ;
       DRAROVEL_CSAbstract result  ;

       ff = this ;
       ff.LockThread();
       try {
           // The name is made unique and the entry added under one lock, so concurrent adds cannot
           // produce the same name.
           result = new DRAROVEL_CSAbstract( _epsg, ff.uniqueWkt( _epsg, _wkt ) );
           base.Add( result ) ;
       }
       finally {
         ff.UnlockThread();
       }

       return result ; //:~
   } //:~ Add

#region DRAROVEL_CSAbstractListImplementation

   /// <inheritdoc/>
   public override void Init() {
       T_esriNamesMap lst;
       lst = this ;
       lst.LockThread();
       try {
           // Clear and refill happen under the lock so readers never see a partly filled map.
           lst.Clear();
           InitEx();
       }
       finally {
           lst.UnlockThread();
       }
   }

#endregion DRAROVEL_CSAbstractListImplementation

}

/// <summary>
///   List that contain coordinate systems which names are different then
///   in other GIS software but the coordinate systems are fully compatibile with
///   other GIS software. This class is used in those interoperability functions
///   which use WKT string describing object (ab initio or import metadata description).
/// </summary>
[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
internal class T_esriDatumsMap : T_esriNamesMap
{
    public override void InitEx()
    {
        // Each derived map provides only its fill routine; Init clears the list and calls it under
        // the list lock.
        __Global.Init_ESRIDatumList( this );
    }
}

/// <summary>
///   List that contain geographic coordinate systems which names are different then
///   in other GIS software but the coordinate systems are fully compatibile with
///   other GIS software. This class is used in those interoperability functions
///   which use WKT string describing object (ab initio or import metadata description).
/// </summary>
[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
internal class T_esriGeocsMap : T_esriNamesMap
{
    public override void InitEx()
    {
        __Global.Init_EsriGeographicCoordinateSystemList( this );
    }
}

/// <summary>
///   List that contain projected coordinate systems which names are different then
///   in other GIS software but the coordinate systems are fully compatibile with
///   other GIS software. This class is used in those interoperability functions
///   which use WKT string describing object (ab initio or import metadata description).
/// </summary>
[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
internal class T_esriProjcsMap : T_esriNamesMap
{
    public override void InitEx()
    {
        __Global.Init_EsriProjectedCoordinateSystemList( this );
    }
}

}
