using System;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
#pragma warning disable 1591
    internal class TLAS_Reader : DRAROVEL_ObjectDisposable
    {
        //---------------------------------------------------------------------------
        public struct T_cursorStateLAS
        {
          public bool curInUse ;
          public long curPosition ;
          public TLAS_PointDataRecordFormat curPoint ;
        };

        TLAS_PublicHeaderBlock pubHeaderBlk = null ;
        DRAROVEL_ObjectList VLRsList = null ;
        DRAROVEL_BufferedStream headerfilestream = null ;
        long bytesLeft ;
        T_cursorStateLAS[] cursor = null;

        //---------------------------------------------------------------------------
        private DRAROVEL_CSCoordinateSystem MakeGoDotNetCoordSystemFromVLRs( TLAS_VLRGeoKeys _geokeys
                                                                      , string       _asciiParams
                                                                      , double[]     _doubleParams
                                                                      )
        {
          // builds semi-custom coordinate system from vlr's
          DRAROVEL_CSCoordinateSystem cs        = __Global.CSUnknownCoordinateSystem() ;

          if ( _geokeys == null )
            return cs ;

          #region many useful geokeys

          int       GTModelTypeGeoKey                        = -1    ;
          int       GTRasterTypeGeoKey                       = -1    ;
          string    GTCitationGeoKey                         = ""    ;
          int       GeographicTypeGeoKey                     = -1    ;

          string    GeogCitationGeoKey                       = ""    ;
          int       GeogGeodeticDatumGeoKey                  = -1    ;
          int       GeogPrimeMeridianGeoKey                  = 8901  ;
          double    GeogPrimeMeridianLongGeoKey              = double.NaN ;
          int       GeogLinearUnitsGeoKey                    = 9001  ;
          double    GeogLinearUnitSizeGeoKey                 = double.NaN ;
          int       GeogAngularUnitsGeoKey                   = 9102  ;
          double    GeogAngularUnitSizeGeoKey                = double.NaN ;
          int       GeogEllipsoidGeoKey                      = -1    ;
          double    GeogSemiMajorAxisGeoKey                  = double.NaN ;
          double    GeogSemiMinorAxisGeoKey                  = double.NaN ;
          double    GeogInvFlatteningGeoKey                  = double.NaN ;

          int       ProjectedCSTypeGeoKey                    = -1    ;
          string    PCSCitationGeoKey                        = ""    ;
          int       ProjectionGeoKey                         = -1    ;
          int       ProjCoordTransGeoKey                     = -1    ;

          int       ProjLinearUnitsGeoKey                    = 9001  ;
          double    ProjLinearUnitSizeGeoKey                 = double.NaN ;
          double    ProjStdParallel1GeoKey                   = double.NaN ;
          double    ProjStdParallel2GeoKey                   = double.NaN ;
          double    ProjNatOriginLongGeoKey                  = double.NaN ;

          double    ProjNatOriginLatGeoKey                   = double.NaN ;
          double    ProjFalseEastingGeoKey                   = double.NaN ;
          double    ProjFalseNorthingGeoKey                  = double.NaN ;
          double    ProjFalseOriginLongGeoKey                = double.NaN ;
          double    ProjFalseOriginLatGeoKey                 = double.NaN ;

          double    ProjFalseOriginEastingGeoKey             = double.NaN ;
          double    ProjFalseOriginNorthingGeoKey            = double.NaN ;
          double    ProjCenterLongGeoKey                     = double.NaN ;
          double    ProjCenterLatGeoKey                      = double.NaN ;
                    
          double    ProjCenterEastingGeoKey                  = double.NaN ;
          double    ProjCenterNorthingGeoKey                 = double.NaN ;
          double    ProjScaleAtNatOriginGeoKey               = double.NaN ;
          double    ProjScaleAtCenterGeoKey                  = double.NaN ;
          double    ProjAzimuthAngleGeoKey                   = double.NaN ;
          double    ProjStraightVertPoleLongGeoKey           = double.NaN ;

          short     VerticalCSTypeGeoKey                     = -1    ;
          string    VerticalCitationGeoKey                   = ""    ;
          short     VerticalDatumGeoKey                      = -1    ;
          short     VerticalUnitsGeoKey                      = -1    ;

          #endregion

          for (int ii = 0; ii < _geokeys.NumberOfKeys; ii++ ) {
            TLAS_VLRKeyEntry en = _geokeys.FKeys[ii];
            switch ( en.KeyID ) {
                      case 1024: GTModelTypeGeoKey         = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 1025: GTRasterTypeGeoKey        = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 1026: GTCitationGeoKey          = GetGeoKeyValueAs_String        (en, _doubleParams, _asciiParams); break ;

                      case 2048: GeographicTypeGeoKey      = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 2049: GeogCitationGeoKey        = GetGeoKeyValueAs_String        (en, _doubleParams, _asciiParams); break ;
                      case 2050: GeogGeodeticDatumGeoKey   = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 2051: GeogPrimeMeridianGeoKey   = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 2052: GeogLinearUnitsGeoKey     = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 2053: GeogLinearUnitSizeGeoKey  = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 2054: GeogAngularUnitsGeoKey    = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 2055: GeogAngularUnitSizeGeoKey = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 2056: GeogEllipsoidGeoKey       = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 2057: GeogSemiMajorAxisGeoKey   = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 2058: GeogSemiMinorAxisGeoKey   = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 2059: GeogInvFlatteningGeoKey   = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 2060: break;
                      case 2061: GeogPrimeMeridianLongGeoKey = GetGeoKeyValueAs_double      (en, _doubleParams, _asciiParams); break ;

                      case 3072: ProjectedCSTypeGeoKey     = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 3073: PCSCitationGeoKey         = GetGeoKeyValueAs_String        (en, _doubleParams, _asciiParams); break ;
                      case 3074: ProjectionGeoKey          = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 3075: if ((ProjCoordTransGeoKey = GetGeoKeyValueAs_ushort(en, _doubleParams, _asciiParams)) == 32767) return cs;break ;
                      case 3076: ProjLinearUnitsGeoKey     = GetGeoKeyValueAs_ushort   (en, _doubleParams, _asciiParams); break ;
                      case 3077: ProjLinearUnitSizeGeoKey  = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3078: ProjStdParallel1GeoKey    = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3079: ProjStdParallel2GeoKey    = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3080: ProjNatOriginLongGeoKey   = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3081: ProjNatOriginLatGeoKey    = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3082: ProjFalseEastingGeoKey    = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3083: ProjFalseNorthingGeoKey   = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3084: ProjFalseOriginLongGeoKey = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3085: ProjFalseOriginLatGeoKey  = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3086: ProjFalseOriginEastingGeoKey = GetGeoKeyValueAs_double     (en, _doubleParams, _asciiParams); break ;
                      case 3087: ProjFalseOriginNorthingGeoKey = GetGeoKeyValueAs_double    (en, _doubleParams, _asciiParams); break ;
                      case 3088: ProjCenterLongGeoKey      = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3089: ProjCenterLatGeoKey       = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3090: ProjCenterEastingGeoKey   = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3091: ProjCenterNorthingGeoKey  = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3092: ProjScaleAtNatOriginGeoKey = GetGeoKeyValueAs_double       (en, _doubleParams, _asciiParams); break ;
                      case 3093: ProjScaleAtCenterGeoKey   = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3094: ProjAzimuthAngleGeoKey    = GetGeoKeyValueAs_double        (en, _doubleParams, _asciiParams); break ;
                      case 3095: ProjStraightVertPoleLongGeoKey = GetGeoKeyValueAs_double   (en, _doubleParams, _asciiParams); break ;

                      case 4096: VerticalCSTypeGeoKey      = (short)GetGeoKeyValueAs_ushort (en, _doubleParams, _asciiParams); break ;
                      case 4097: VerticalCitationGeoKey    = GetGeoKeyValueAs_String        (en, _doubleParams, _asciiParams); break ;
                      case 4098: VerticalDatumGeoKey       = (short)GetGeoKeyValueAs_ushort (en, _doubleParams, _asciiParams); break ;
                      case 4099: VerticalUnitsGeoKey       = (short)GetGeoKeyValueAs_ushort (en, _doubleParams, _asciiParams); break ;
                    default: break; }}

          bool foundGeog = false, foundUnits = false, foundDatum = false, foundSpheroid = false ;
          bool foundPM = false;

          DRAROVEL_CSUnits         u        ;
          if      ( GeogAngularUnitsGeoKey >  0 && GeogAngularUnitsGeoKey < 32767) {
            u = __Global.CSUnitsList().ByEPSG(GeogAngularUnitsGeoKey) ;
            foundGeog = true ; }
          else if (!double.IsNaN(GeogAngularUnitSizeGeoKey)) {
            u = __Global.CSUnitsList().Prepare(-1, "user defined", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, GeogAngularUnitSizeGeoKey) ;}
          else {
            u = null ; }
          
          DRAROVEL_CSUnits         lu       ;
          if      (ProjLinearUnitsGeoKey  >  0 && ProjLinearUnitsGeoKey < 32767) {
            lu = __Global.CSUnitsList().ByEPSG(ProjLinearUnitsGeoKey) ;
            foundUnits = true ; }
          else if (!double.IsNaN(ProjLinearUnitSizeGeoKey)) {
            lu = __Global.CSUnitsList().Prepare(-1, "user defined", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, ProjLinearUnitSizeGeoKey) ; } 
          else {
            lu = null ; }
          
          DRAROVEL_CSEllipsoid     sph      ;
          if      ( GeogEllipsoidGeoKey > 0 && GeogEllipsoidGeoKey < 32767 ) {
            sph = __Global.CSEllipsoidList().ByEPSG(GeogEllipsoidGeoKey) ; }
          else if (!double.IsNaN(GeogSemiMajorAxisGeoKey)) {
            double j = 0 ;
            if ( !double.IsNaN(GeogSemiMinorAxisGeoKey) )
              j = GeogSemiMajorAxisGeoKey / ( GeogSemiMajorAxisGeoKey-GeogSemiMinorAxisGeoKey ) ;
            else if ( !double.IsNaN(GeogInvFlatteningGeoKey) )
              j = GeogInvFlatteningGeoKey ;
            sph = __Global.CSEllipsoidList().Prepare(-1, "user defined", GeogSemiMajorAxisGeoKey, j) ; }
          else {
            sph = null ; }
          
          DRAROVEL_CSPrimeMeridian pm       ;
          if      (GeogPrimeMeridianGeoKey >  0 && GeogPrimeMeridianGeoKey < 32767) {
            pm = __Global.CSPrimeMeridianList().ByEPSG(GeogPrimeMeridianGeoKey) ;
            foundPM = true ; }
          else if (!double.IsNaN(GeogPrimeMeridianLongGeoKey)) {
            pm = __Global.CSPrimeMeridianList().Prepare(-1, "user defined", LorlaRel.RTL.__Global.DegToRad(GeogPrimeMeridianLongGeoKey)) ; }
          else {
            pm = null ; }

          DRAROVEL_CSDatum         datum    ;
          if      (GeogGeodeticDatumGeoKey >  0 && GeogGeodeticDatumGeoKey < 32767) {
            datum = __Global.CSDatumList().ByEPSG(GeogGeodeticDatumGeoKey) ;
            foundDatum = true ; }
          else if ( sph != null ) {
            datum = __Global.CSDatumList().Prepare(-1, "GEOGCS[WGS 84:Ellipsoid " + sph.WKT, sph.EPSG, 0);}
          else
            datum = null;

          DRAROVEL_CSGeographicCoordinateSystem geocs       ;
          bool bGEOCS_set = false;
          if      (GeographicTypeGeoKey >  0 && GeographicTypeGeoKey < 32767)
          {
            geocs = __Global.CSGeographicCoordinateSystemList().ByEPSG(GeographicTypeGeoKey) ;
            bGEOCS_set = true;
          }
          else
            geocs = null;

          if (datum != null && pm != null && u != null)
          {
            if (geocs != null             &&
              (geocs.Datum.EPSG != datum.EPSG  && foundDatum
              || geocs.PrimeMeridian.EPSG != pm.EPSG && foundPM
              || geocs.Units.EPSG != u.EPSG && foundGeog))
            {
              geocs = null;
            }
  
            if (geocs == null)
            {
              geocs = __Global.CSGeographicCoordinateSystemList().Prepare(-1, "GCS_" + datum.WKT, datum.EPSG, pm.EPSG, u.EPSG);
            }
          }

          DRAROVEL_CSProjectedCoordinateSystem projcs  ;
          if      (ProjectedCSTypeGeoKey >  0 && ProjectedCSTypeGeoKey < 32767)
          {
            projcs = __Global.CSProjectedCoordinateSystemList().ByEPSG(ProjectedCSTypeGeoKey) ;
          }
          else
            projcs = null;   

          if ( projcs != null && geocs != null )
          {
            if ( projcs.Geocs.EPSG != geocs.EPSG && bGEOCS_set)
              projcs = __Global.CSProjectedCoordinateSystemList().Prepare(-1, "PROJCS["+ projcs.WKT, geocs.EPSG, projcs.Units.EPSG, projcs.Projection.EPSG, projcs.Projection.Parameters);
          }
          
          if ( projcs != null && lu != null) {
            if ( projcs.Units.EPSG != lu.EPSG && foundUnits )
              projcs = __Global.CSProjectedCoordinateSystemList().Prepare(-1,"PROJCS["+ projcs.WKT,projcs.Geocs.EPSG,lu.EPSG,projcs.Projection.EPSG,projcs.Projection.Parameters) ; }

          if ( projcs == null ) {
            if (geocs != null && lu != null) {
              projcs = VLRsGeoKeyToGoGeoCoordSys(geocs 
                                              , lu        
                                              , ProjCoordTransGeoKey 
                                              , ProjNatOriginLongGeoKey
                                              , ProjNatOriginLatGeoKey
                                              , ProjScaleAtNatOriginGeoKey
                                              , ProjFalseEastingGeoKey 
                                              , ProjFalseNorthingGeoKey
                                              , ProjCenterLongGeoKey 
                                              , ProjCenterLatGeoKey 
                                              , ProjAzimuthAngleGeoKey
                                              , ProjScaleAtCenterGeoKey
                                              , ProjStdParallel1GeoKey
                                              , ProjCenterEastingGeoKey
                                              , ProjCenterNorthingGeoKey
                                              , ProjFalseOriginLongGeoKey
                                              , ProjFalseOriginLatGeoKey
                                              , ProjStdParallel2GeoKey
                                              , ProjStraightVertPoleLongGeoKey 
                                              , PCSCitationGeoKey
                                              );
            }
          }
       
          switch (GTModelTypeGeoKey) {
            case 1 : if (projcs != null)
                       cs = projcs;
                     else
                       cs = __Global.CSUnknownCoordinateSystem();
                     break ;
            case 2 : if (geocs != null)
                       cs = geocs;
                     else
                       cs = __Global.CSUnknownCoordinateSystem();
                     break ;
            default: 
                     cs = __Global.CSUnknownCoordinateSystem();
                     break;
          }

          return cs;
        }


        DRAROVEL_CSProjectedCoordinateSystem VLRsGeoKeyToGoGeoCoordSys(DRAROVEL_CSGeographicCoordinateSystem geocs,   
                                                                   DRAROVEL_CSUnits u, int ProjCoordTransGeoKey, double ProjNatOriginLongGeoKey,  double ProjNatOriginLatGeoKey , double ProjScaleAtNatOriginGeoKey , double ProjFalseEastingGeoKey , 
                                                                   double ProjFalseNorthingGeoKey, double ProjCenterLongGeoKey, double  ProjCenterLatGeoKey, double  ProjAzimuthAngleGeoKey, double ProjScaleAtCenterGeoKey,
                                                                   double  ProjStdParallel1GeoKey, double  ProjCenterEastingGeoKey, double  ProjCenterNorthingGeoKey, double ProjFalseOriginLongGeoKey, double ProjFalseOriginLatGeoKey,
                                                                   double  ProjStdParallel2GeoKey, double  ProjStraightVertPoleLongGeoKey,
                                                                   string  ProjectionCitationGeoKey)
        {
          int  prj                         = -1   ;
          string citation                  = "PROJCS of unknown type in LAS file"             ;
          DRAROVEL_CSProjParameters pr         ;
          DRAROVEL_CSProjectedCoordinateSystem projcs  = null;

          pr = new DRAROVEL_CSProjParameters();

          switch (ProjCoordTransGeoKey)
          {
            case 1:
              prj = 9807;
              citation = "PCS_Transverse_Mercator";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjNatOriginLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 2:
              prj = -1;
              citation = "PCS_Unsupported_Projection";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable(0, ProjNatOriginLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable(0, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 3:
              prj = -1;
              citation = "PCS_Oblique_Mercator";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, double.NaN, double.NaN) ;
              pr.Azimuth = GetValueOrNanable_degToRad(0, ProjAzimuthAngleGeoKey, double.NaN, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtCenterGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 4:
              prj = -1;
              citation = "PCS_Oblique_Mercator_Laborde";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, double.NaN, double.NaN) ;
              pr.Azimuth = GetValueOrNanable_degToRad(0, ProjAzimuthAngleGeoKey, double.NaN, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtCenterGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 5:
              prj = -1;
              citation = "PCS_Unsupported_Projection";
              break;
            case 6:
              prj = -1;
              break;
            case 7:
              if ( double.IsNaN(ProjCenterLatGeoKey) && double.IsNaN(ProjNatOriginLatGeoKey) && double.IsNaN(ProjStdParallel1GeoKey) ) {
                prj = 9804;
                citation = "PCS_9804";
              }
              else {
                prj = 810033;
                citation = "PCS_810033";
              }
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, ProjNatOriginLongGeoKey, double.NaN) ;
              pr.StandardParallel_1 = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, ProjNatOriginLatGeoKey, ProjStdParallel1GeoKey) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjCenterEastingGeoKey, ProjFalseEastingGeoKey, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjCenterNorthingGeoKey, ProjFalseNorthingGeoKey, double.NaN) ;
              break;
            case 8:
              prj = 9802;
              citation = "PCS_Lambert_Conic_Conformal_2SP_Belgium";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjFalseOriginLongGeoKey, ProjNatOriginLongGeoKey, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjFalseOriginLatGeoKey, ProjNatOriginLatGeoKey, double.NaN) ;
              pr.StandardParallel_1 = GetValueOrNanable_degToRad(0, ProjStdParallel1GeoKey, double.NaN, double.NaN) ;
              pr.StandardParallel_2 = GetValueOrNanable_degToRad(0, ProjStdParallel2GeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 9: 
              prj = 9801;
              citation = "PCS_Lambert_Conic_Conformal_1SP";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjNatOriginLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 10: 
              prj = 9820;
              citation = "PCS_Lambert_Conic_Conformal_1SP_West_Orientated";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, ProjNatOriginLongGeoKey, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, ProjNatOriginLatGeoKey, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 11: 
              prj = 9822;
              citation = "PCS_Lambert_Conic_Conformal_2SP_Michigan";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjNatOriginLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.StandardParallel_1 = GetValueOrNanable_degToRad(29.5, ProjStdParallel1GeoKey, double.NaN, double.NaN) ;
              pr.StandardParallel_2 = GetValueOrNanable_degToRad(45.4, ProjStdParallel2GeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 12: 
              prj = 810003;
              citation = "PCS_Mercator_Aux_Sphere";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.LongitudeOfCenter = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfCenter = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 13:
              prj = 810024;
              citation = "PCS_Azimuthal_Equidistant";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.StandardParallel_1 = GetValueOrNanable_degToRad(20, ProjStdParallel1GeoKey, double.NaN, double.NaN) ;
              pr.StandardParallel_2 = GetValueOrNanable_degToRad(60, ProjStdParallel2GeoKey, double.NaN, double.NaN) ;
              pr.LongitudeOfCenter = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfCenter = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN);
              break;
            case 14:
              prj = 810057;
              citation = "PCS_Unknown_Projection";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, ProjNatOriginLongGeoKey, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, ProjNatOriginLatGeoKey, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 15: 
              prj = 9810;
              citation = "PCS_Mercator_1SP_or_PCS_Mercator_Variant_A";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjStraightVertPoleLongGeoKey, ProjNatOriginLongGeoKey, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.StandardParallel_1 = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, ProjNatOriginLatGeoKey, double.NaN) ;
              pr.StandardParallel_1 = GetValueOrNanable(0, pr.StandardParallel_1,  double.NaN, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN);
              break;
            case 16:
              prj = 9809;
              citation = "PCS_Oblique_Mercator";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjNatOriginLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN);
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 17: 
              prj = 9823;
              citation = "PCS_9823";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              pr.StandardParallel_1 = GetValueOrNanable_degToRad(0, ProjStdParallel1GeoKey, double.NaN, double.NaN) ;
              break;
            case 18:
              prj = 9806;
              citation = "PCS_Cassini-Soldner";
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjNatOriginLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(0, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 19:
              prj = 810028;
              citation = "PCS_810028";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 20:
              prj = 810034;
              citation = "PCS_810034";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, ProjNatOriginLongGeoKey, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, ProjNatOriginLatGeoKey, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 21: 
              prj = 810058;
              citation = "PCS_810058";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjCenterLatGeoKey, double.NaN, double.NaN)  ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 22:
              prj = 9818;
              citation = "PCS_Polyconic";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjNatOriginLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 23: 
              prj = 810060;
              citation = "PCS_Krovak_Plane_Coordinate_System";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, ProjNatOriginLongGeoKey, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 24: 
              prj = 810025;
              citation = "PCS_Krovak_North_Orientated";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, ProjNatOriginLongGeoKey, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 25: 
              prj = 810065;
              citation = "PCS_Krovak_Modified";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjCenterLongGeoKey, ProjNatOriginLongGeoKey, double.NaN) ;
              pr.CentralMeridian = GetValueOrNanable(0, pr.CentralMeridian, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 26:
              prj = 9811;
              citation = "PCS_New_Zealand_Map_Grid";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(173, ProjNatOriginLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(-41, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(2510000, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(6023150, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 27:
              prj = 9809;
              citation = "PCS_Transverse_Mercator_Complex";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjNatOriginLongGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.LatitudeOfOrigin = GetValueOrNanable_degToRad(0, ProjNatOriginLatGeoKey, double.NaN, double.NaN) ;
              pr.ScaleFactor = GetValueOrNanable(1, ProjScaleAtNatOriginGeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            case 28:
              prj = 810012;
              citation = "PCS_Lambert_Conic_Conformal_2SP";
              pr = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj) ;
              pr.CentralMeridian = GetValueOrNanable_degToRad(0, ProjNatOriginLongGeoKey, double.NaN, double.NaN) ;
              pr.StandardParallel_1 = GetValueOrNanable_degToRad(0, ProjStdParallel1GeoKey, double.NaN, double.NaN) ;
              pr.FalseEasting = GetValueOrNanable(0, ProjFalseEastingGeoKey, double.NaN, double.NaN) ;
              pr.FalseNorthing = GetValueOrNanable(0, ProjFalseNorthingGeoKey, double.NaN, double.NaN) ;
              break;
            default:
              return projcs ;
          }
  
          if ( prj < 0 ) return projcs ;
          
          if ( ProjectionCitationGeoKey != null && ProjectionCitationGeoKey.Length > 5 && ProjectionCitationGeoKey.Length < 100 ) {
            citation = LorlaRel.RTL.__Global.StringReplace(ProjectionCitationGeoKey, "_MSTG_", "_of_", 
                                              new Set<TReplaceFlag>(TReplaceFlag.rfReplaceAll));
            citation = LorlaRel.RTL.__Global.StringReplace(citation, "Mstg.", "", 
                                              new Set<TReplaceFlag>(TReplaceFlag.rfReplaceAll)) ; // after!
          }
          else 
            citation = citation + "_" + geocs.WKT;

          projcs = __Global.CSProjectedCoordinateSystemList().Prepare(-1, citation, geocs.EPSG, u.EPSG, prj, pr) ;
          
          return projcs ;
      }
      #region safe args handling methods
      private object GetGeoKeyValue(TLAS_VLRKeyEntry _ent, double[] _doubleParams, string _asciiParams)
      {
        object val = null;
        if ( _ent.TIFFTagLocation == 0 ) {
          val = _ent.ValueOffset ;
        }
        else if ( _ent.TIFFTagLocation == 34736 ) {
          int idx = _ent.ValueOffset ;
          if ( _doubleParams != null && idx >= 0 && idx < _doubleParams.Length )
            val = _doubleParams[ idx ] ;
        }
        else if ( _ent.TIFFTagLocation == 34737 ) {
          val = LorlaRel.RTL.__Global.Copy(_asciiParams, _ent.ValueOffset + 1, _ent.Count - 1);
        }
        return val;
      }

      private String GetGeoKeyValueAs_String(TLAS_VLRKeyEntry _ent, double[] _doubleParams, string _asciiParams)
      {
        String value =  __Global.VarToString(GetGeoKeyValue(_ent, _doubleParams, _asciiParams));
        return value ;
      }

      private Double GetGeoKeyValueAs_double(TLAS_VLRKeyEntry _ent, double[] _doubleParams, string _asciiParams)
      {
        Double value =  __Global.VarToDouble(GetGeoKeyValue(_ent, _doubleParams, _asciiParams));
        return value ;
      }

      private UInt16 GetGeoKeyValueAs_ushort(TLAS_VLRKeyEntry _ent, double[] _doubleParams, string _asciiParams)
      {
        UInt16 value =  __Global.VarToUInt16(GetGeoKeyValue(_ent, _doubleParams, _asciiParams));
        return value ;
      }
        //---------------------------------------------------------------------------
        private double GetValueOrNanable( Double _v1, double _v2, double _v3=double.NaN, double _v4=double.NaN)
        {
          if ( !double.IsNaN(_v2) ) return _v2;
          if ( !double.IsNaN(_v3) ) return _v3;
          if ( !double.IsNaN(_v4) ) return _v4;
          return _v1;
        }

        //---------------------------------------------------------------------------
        private double GetValueOrNanable_degToRad( Double _v1, double _v2, double _v3=double.NaN, double _v4=double.NaN)
        {
          return LorlaRel.RTL.__Global.DegToRad(GetValueOrNanable( _v1, _v2, _v3, _v4));
        }

    #endregion

    #region Methods and Properties
    //---------------------------------------------------------------------------
    // Constructor for TLAS_Reader.
    public TLAS_Reader( String _path
                        )
      {
        pubHeaderBlk = new TLAS_PublicHeaderBlock();
        headerfilestream = new DRAROVEL_BufferedFileStream( _path, DRAROVEL_StreamMode.gisStreamRead) ;
        VLRsList = new DRAROVEL_ObjectList( true ) ;
      }

    #region Cursor methods

    //---------------------------------------------------------------------------
    public void CursorOpen(
      int _cursor
      )
    {
      int len = cursor != null ? cursor.Length : 0 ;
      if ( _cursor >= len )
        Array.Resize( ref cursor, _cursor + 1 ) ;
      cursor[_cursor].curInUse = true;
    }
    //---------------------------------------------------------------------------
    public void CursorClose(
      int _cursor
      )
    {
      cursor[_cursor].curInUse = false;
      for ( int ccpos = cursor.Length - 1 ; ccpos >= 0 ; --ccpos )
      {
        if ( !cursor[ccpos].curInUse )
        {
          object obj = cursor[ccpos].curPoint ;
          __Global.FreeObject( ref obj ) ;
          cursor[ccpos].curPoint = (TLAS_PointDataRecordFormat)obj ;
          Array.Resize( ref cursor, ccpos ) ;
        }
        else
          break ;
      }
    }

    #endregion

    //---------------------------------------------------------------------------
    public bool Open(
                    )
    {
      TLAS_VariableLengthRecord vlr = null;
      bool ret = false;

      pubHeaderBlk.Clean();

      pubHeaderBlk.Read(headerfilestream);

      if ( !pubHeaderBlk.Check() ) return ret;

      if (pubHeaderBlk.StartofWaveformDataPacketRecord != 0 )
        bytesLeft = (long) pubHeaderBlk.StartofWaveformDataPacketRecord ;
      else if (pubHeaderBlk.StartoffirstExtendedVariableLengthRecord != 0 )
        bytesLeft = (long) pubHeaderBlk.StartoffirstExtendedVariableLengthRecord;
      else
      {
        // not having a eVLR don't mean it can't be has (bug in LASTools)
        long tmpPointDataLen = (long)pubHeaderBlk.Numberofpointrecords *
                                      pubHeaderBlk.PointDataRecordLength +
                                      pubHeaderBlk.OffsetToPointData ;
        bytesLeft = tmpPointDataLen < headerfilestream.Size ? tmpPointDataLen : headerfilestream.Size ;
      }


      if ( pubHeaderBlk.NumberofVariableLengthRecords > 0 )
      {
        for ( int ii = 0; ii < pubHeaderBlk.NumberofVariableLengthRecords; ii++ )
        {
          vlr = new TLAS_VariableLengthRecord()  ;
#if SILVERLIGHT || !CF_3_5
          try {
#endif
            vlr.Read(headerfilestream, false) ;
            vlr.ParseGeoKeys() ;
            VLRsList.Add(vlr);
#if SILVERLIGHT || !CF_3_5
          }
          catch ( System.Exception ) {
            object obj = vlr ;
            __Global.FreeObject(ref obj);
          }
#endif
        }
      }

      if (pubHeaderBlk.NumberofExtendedVariableLengthRecords > 0)
      {
        headerfilestream.Position = (long)pubHeaderBlk.StartoffirstExtendedVariableLengthRecord;
        for (int ii = 0; ii < pubHeaderBlk.NumberofExtendedVariableLengthRecords; ii++)
        {
          vlr = new TLAS_VariableLengthRecord();
#if SILVERLIGHT || !CF_3_5
          try {
#endif
            vlr.Read(headerfilestream, true) ;
            vlr.ParseGeoKeys() ;
            VLRsList.Add(vlr);
#if SILVERLIGHT || !CF_3_5
          }
          catch ( System.Exception ) {
            object obj = vlr ;
            __Global.FreeObject(ref obj);
          }
#endif
        }
      }

      ret = true ;
      return ret;
    }

    //---------------------------------------------------------------------------
    public void MoveFirst( int _cursor
                         )
    {
      headerfilestream.Position = pubHeaderBlk.OffsetToPointData ;
      cursor[_cursor].curPosition = headerfilestream.Position ;

      CreatePointRecord(_cursor);
    }

    //---------------------------------------------------------------------------
    public Boolean MoveNext( int _cursor
                           )
    {
      bool ret = !GetEof(_cursor);
      if ( ret )
      {
        headerfilestream.Position = cursor[_cursor].curPosition ;
        cursor[_cursor].curPoint.Read( headerfilestream );
        cursor[_cursor].curPosition = headerfilestream.Position ;
      }

      return ret ;
    }


    //---------------------------------------------------------------------------
    public DRAROVEL_Point3D GetPoint( int _cursor
                                )
    {
      return cursor[_cursor].curPoint.GetPoint( pubHeaderBlk.Xscalefactor,
                                                pubHeaderBlk.Yscalefactor,
                                                pubHeaderBlk.Zscalefactor,
                                                pubHeaderBlk.Xoffset,
                                                pubHeaderBlk.Yoffset, 
                                                pubHeaderBlk.Zoffset) ;
    }

    //---------------------------------------------------------------------------
    public bool LocatePoint( int _cursor, int _uid )
    {
      uint tmpuid = (uint)_uid ;
      if ( tmpuid > 0 && tmpuid <= pubHeaderBlk.Numberofpointrecords )
      {
        CreatePointRecord(_cursor);
        headerfilestream.Position = (long)pubHeaderBlk.OffsetToPointData + (long)(_uid-1) * (long)pubHeaderBlk.PointDataRecordLength;
        cursor[_cursor].curPoint.Read(headerfilestream);
        return true ;
      }
      return false ;
    }

    //---------------------------------------------------------------------------
    // Returns spatial extent of the LAS. (as defined in header file)
    public DRAROVEL_Extent3D GetExtent(
                                  )
    {
      return __Global.GisExtent3D(pubHeaderBlk.MinX, pubHeaderBlk.MinY, pubHeaderBlk.MinZ,
                                  pubHeaderBlk.MaxX, pubHeaderBlk.MaxY, pubHeaderBlk.MaxZ) ;
    }

    //---------------------------------------------------------------------------
    // converts a coordinate system from the LAS native "user geo keys" to the corresponding General .NET reprezentation
    public DRAROVEL_CSCoordinateSystem GetCS() {
      int nr=0, ii=0, jj=0, pos=0;
      TLAS_VLRGeoKeys   tmpKey=null;
      string asc="";
      double[] dbl=null;
      string wkt=null ;
      DRAROVEL_CSCoordinateSystem cs=null ;

      for(ii=0; ii<VLRsList.Count; ii++) {
        if((VLRsList[ii] as TLAS_VariableLengthRecord).GeoKeys != null)
          tmpKey = (VLRsList[ii] as TLAS_VariableLengthRecord).GeoKeys;
        if((VLRsList[ii] as TLAS_VariableLengthRecord).GeoDoubleParams != null) {
          byte[] buff = (VLRsList[ii] as TLAS_VariableLengthRecord).GeoDoubleParams;
          nr = buff.Length/8 ;
          dbl = new double [ nr ] ;
          pos = 0;
          for(jj=0; jj<nr; jj++){
            dbl[jj] = System.BitConverter.ToDouble((VLRsList[ii] as TLAS_VariableLengthRecord).GeoDoubleParams, pos) ;
            pos+=8 ;}}
        if((VLRsList[ii] as TLAS_VariableLengthRecord).GeoAsciiParams != null)
          asc = __Global.ConvertAnsiString((VLRsList[ii] as TLAS_VariableLengthRecord).GeoAsciiParams);
        if((VLRsList[ii] as TLAS_VariableLengthRecord).OGSCSWKT != null)
          wkt = __Global.decodeString((VLRsList[ii] as TLAS_VariableLengthRecord).OGSCSWKT);
      }

      if( !__Global.IsStringEmpty(wkt) ) // if there is a wkt, use it
        cs = DRAROVEL_CSFactory.ByWKT(wkt);
      if ( cs == null ) // otherwise...
        cs = MakeGoDotNetCoordSystemFromVLRs(tmpKey, asc, dbl);

      return cs;
    }

    //---------------------------------------------------------------------------
    /// <summary>
    ///   Determine if the end of point data is reached.
    /// </summary>
    public bool GetEof( int _cursor
                      )
    {
      long pos = cursor[_cursor].curPosition + pubHeaderBlk.PointDataRecordLength;
      return bytesLeft >= 0 ? (ulong)pos > (ulong)bytesLeft : true ;
    }

    //---------------------------------------------------------------------------
    /// <summary>
    ///   Gives verbose string with information.
    /// </summary>
    /// <returns></returns>
    public string GetInfo(  )
    {
      int ii = 0 ;
      string buf = pubHeaderBlk.GetInfo() +
                   "--- VARIABLE LENGTH RECORD" + DRAROVEL_Utils.CRLF;
      if(VLRsList.Count > 0)
        buf += "---------------------------" + DRAROVEL_Utils.CRLF;
      for(ii=0; ii<VLRsList.Count; ii++) {
        buf += (VLRsList[ii] as TLAS_VariableLengthRecord).GetInfo();
      }
      return buf;
    }

    //---------------------------------------------------------------------------
    /// <summary>
    ///   Gives verbose string with information of current point.
    /// </summary>
    /// <returns></returns>
    public string GetPointInfo( int _cursor )
    {
      string buf = cursor[_cursor].curPoint.GetInfo() ;
      return buf;
    }

    //---------------------------------------------------------------------------
    /// <summary>
    ///   Return points count.
    /// </summary>
    /// <returns></returns>
    public int GetPointsCount(
                             )
    {
      int ret = (int)pubHeaderBlk.Numberofpointrecords ;
      return ret;
    }

    //---------------------------------------------------------------------------
    public uint GetPointColor( int _cursor
                             )
    {
      return cursor[_cursor].curPoint.GetColor();
    }

    //---------------------------------------------------------------------------
    public Boolean HasPointColor( 
                                )
    {
      Boolean ret = ( pubHeaderBlk.PointDataFormatID == 2 ||
                      pubHeaderBlk.PointDataFormatID == 3 ||
                      pubHeaderBlk.PointDataFormatID == 5 ||
                      pubHeaderBlk.PointDataFormatID == 7 ||
                      pubHeaderBlk.PointDataFormatID == 8 ||
                      pubHeaderBlk.PointDataFormatID == 10
                    );

      return ret ;
    }

    //---------------------------------------------------------------------------
    public uint GetPointClassification( int _cursor
                             )
    {
      return cursor[_cursor].curPoint.GetClassification();
    }

    //---------------------------------------------------------------------------
    public UInt16 GetPointIntensity( int _cursor
                             )
    {
      return cursor[_cursor].curPoint.GetIntensity();
    }

    //---------------------------------------------------------------------------
    public byte GetPointReturnNumber( int _cursor
                                    )
    {
      return cursor[_cursor].curPoint.GetReturnNumber();
    }

    //---------------------------------------------------------------------------
    public byte GetPointNumberOfReturns( int _cursor
                                        )
    {
      return cursor[_cursor].curPoint.GetNumberOfReturns();
    }

    //---------------------------------------------------------------------------
    public byte GetPointScanDirectionFlag( int _cursor
                                         )
    {
      return cursor[_cursor].curPoint.GetScanDirectionFlag();
    }

    //---------------------------------------------------------------------------
    public byte GetPointEdgeOfFlightLine( int _cursor
                                        )
    {
      return cursor[_cursor].curPoint.GetEdgeOfFlightLine();
    }

    //---------------------------------------------------------------------------
    public sbyte GetPointScanAngleRank( int _cursor
                                      )
    {
      return (sbyte)cursor[_cursor].curPoint.GetScanAngleRank();
    }

    //---------------------------------------------------------------------------
    public double GetPointGPSTime( int _cursor
                                 )
    {
      return cursor[_cursor].curPoint.GetGPSTime();
    }

    //---------------------------------------------------------------------------
    public byte GetPointClassificationFlag( int _cursor
                                          )
    {
      return cursor[_cursor].curPoint.GetClassificationFlag();
    }

    //---------------------------------------------------------------------------
    public byte GetPointScannerChannel( int _cursor
                                      )
    {
      return cursor[_cursor].curPoint.GetScannerChannel();
    }

    #endregion

    //---------------------------------------------------------------------------
    private void CreatePointRecord( int _cursor )
    {
      if ( cursor[_cursor].curPoint == null )
      switch (pubHeaderBlk.PointDataFormatID)
      {
        case 0: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat0();
           break; }
        case 1: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat1();
           break; }
        case 2: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat2();
           break; }
        case 3: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat3();
           break; }
        case 4: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat4();
           break; }
        case 5: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat5();
           break; }
        case 6: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat6();
           break; }
        case 7: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat7();
           break; }
        case 8: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat8();
           break; }
        case 9: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat9();
           break; }
        case 10: {
          cursor[_cursor].curPoint = new TLAS_PointDataRecordFormat10();
           break; }
      }
    }

    //---------------------------------------------------------------------------
    #region CallBacks
    
    //---------------------------------------------------------------------------
    protected override void doDestroy()
    {
      int ii ;
      int len ;
      object obj ;

      obj = pubHeaderBlk ;
      __Global.FreeObject(ref obj) ;
      pubHeaderBlk = (TLAS_PublicHeaderBlock)obj ;
      obj = headerfilestream ;
      __Global.FreeObject(ref obj) ;
      headerfilestream = (DRAROVEL_BufferedStream)obj ;
      obj = VLRsList ;
      __Global.FreeObject(ref obj) ;
      VLRsList = (DRAROVEL_ObjectList)obj ;
      len = cursor != null ? cursor.Length : 0 ;
      for (ii = 0; ii < len; ii++)
        CursorClose(ii);
      base.doDestroy();
    }
    #endregion

  }
#pragma warning restore 1591
}
