/*
 * Builds a projected coordinate system for a TIFF layer from a numeric projection code and a set
 * of loose numeric parameters. A switch on the code picks a method identifier, fetches that
 * identifier's default parameter record from the global projected-CS list, and overwrites selected
 * fields from the supplied slots, each with a fixed fallback. Codes -1 and 32767 instead take the
 * identifier and record from an EPSG code through ParamsFromEpsg. The record is then named, either
 * from a cleaned copy of the supplied string or from a placeholder joined to the geographic
 * system's WKT. It is then passed to the list's Prepare with the geographic and unit EPSG codes,
 * and unknown codes or a negative identifier yield null instead.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
public partial class DRAROVEL_LayerTIFF : DRAROVEL_LayerPixel
{
/// <summary>
/// Returns null for any code outside the switch and for cases 2 to 6, which leave pcsId at -1;
/// otherwise it returns what Prepare builds. The double parameters are positional slots, and
/// several fields read two or three slots in turn. For example, lon_0 comes from p5 and then p4 in
/// cases 7, 10, 14, 20, 23, 24 and 25, and from pd or pg before p4 in cases 8 and 15.
/// </summary>
private DRAROVEL_CSProjectedCoordinateSystem PrepareProjectedCS( DRAROVEL_CSGeographicCoordinateSystem tgcs , DRAROVEL_CSUnits units, int projection , double p4, double p3, double p2, double p1, double p7, double p5, double p6, double p8, double p9, double pc, double pa, double pb, double pd, double pe, double pf, double pg , string ps , int epsg )
			{
			int pcsId;
			String pcsName;
			DRAROVEL_CSProjectedCoordinateSystem pcs;
			DRAROVEL_CSProjParameters p;
			// p starts as default( DRAROVEL_CSProjParameters ); case 18 keeps building on this
			// value, and the -1/32767 path hands it to ParamsFromEpsg by ref.
			p = default( DRAROVEL_CSProjParameters ) ;
			// pcs stays null until Prepare runs, so every early return hands back null.
			pcs = null ;
			pcsName = null ;
			// -1 is the value the check after the switch treats as no projection, so a case that
			// leaves it unchanged never reaches Prepare.
			pcsId = -1 ;
			switch( projection )
			{
			case 1: // EPSG::9807
				pcsId = 9807 ;
				pcsName = "ObdatecReprojected" ;
				// The record from DefaultParams is taken before the overrides, so fields a case
				// does not assign keep the values it came with. Cases 5, 6, 18 and the EPSG path
				// are the ones that skip this step.
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				// The leading argument of each IfNaN or IfNaNAngle call is its fallback, as the
				// scale-factor note below shows; the other three name the slots to read, with NaN
				// padding the unused ones.
				p.CentralMeridian = IfNaNAngle( 0.0, p4, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p3, double.NaN, double.NaN ) ; // lat_0
				// Unlike case 18, a missing scale factor falls back to 1, not 0.
				p.ScaleFactor = IfNaN( 1.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			// Cases 2 to 4 fill p but set pcsId to -1, so the check after the switch returns null
			// and these values are discarded; DefaultParams is also asked for identifier -1 here.
			case 2:
				pcsId = -1 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaN( 0.0, p4, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaN( 0.0, p3, double.NaN, double.NaN ) ; // lat_0
				p.ScaleFactor = IfNaN( 1.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			case 3:
				pcsId = -1 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p5, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p6, double.NaN, double.NaN ) ; // lat_0
				// Cases 3 and 4 read the centre from p5 and p6, add an azimuth from p8, and take
				// the scale factor from p9 rather than p2.
				p.Azimuth = IfNaNAngle( 0.0, p8, double.NaN, double.NaN ) ; // alpha
				p.ScaleFactor = IfNaN( 1.0, p9, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			case 4:
				pcsId = -1 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p5, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p6, double.NaN, double.NaN ) ; // lat_0
				p.Azimuth = IfNaNAngle( 0.0, p8, double.NaN, double.NaN ) ; // alpha
				p.ScaleFactor = IfNaN( 1.0, p9, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			// Cases 5 and 6 set only the identifier, plus a name in case 5, so they also end in a
			// null result.
			case 5:
				pcsId = -1 ;
				pcsName = "ObdatecReprojected" ;
			break;

			case 6:
				pcsId = -1 ;
			break;

			case 7:
				// Identifier 9804 is chosen only when all three latitude slots p6, p3 and pc are
				// NaN; any one being present selects 810033. For example, p3 = 30 with p6 and pc
				// NaN gives 810033.
				if ( __Global.IsNan( p6 ) && __Global.IsNan( p3 ) && __Global.IsNan( pc ) ) {
					pcsId = 9804 ;
					pcsName = "ObdatecReprojected" ;
				}
				else {
					pcsId = 810033 ;
					pcsName = "ObdatecReprojected" ;
				}
				// DefaultParams is called after the branch, so it receives whichever of the two
				// identifiers was chosen.
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p5, p4, double.NaN ) ; // lon_0
				// lat_1 reads the same three slots that chose the identifier. In the 9804 branch
				// all three are NaN, so only the 0.0 fallback is left.
				p.StandardParallel_1 = IfNaNAngle( 0.0, p6, p3, pc ) ; // lat_1
				p.ScaleFactor = IfNaN( 1.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, pa, p1, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, pb, p7, double.NaN ) ; // y_0
			break;

			case 8: // EPSG::9802
				pcsId = 9802 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				// Case 8 prefers pd and pe for the origin and falls back to the p4 and p3 slots;
				// its two standard parallels come only from pc and pf.
				p.CentralMeridian = IfNaNAngle( 0.0, pd, p4, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, pe, p3, double.NaN ) ; // lat_0
				p.StandardParallel_1 = IfNaNAngle( 0.0, pc, double.NaN, double.NaN ) ; // lat_1
				p.StandardParallel_2 = IfNaNAngle( 0.0, pf, double.NaN, double.NaN ) ; // lat_2
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			case 9: // EPSG::9801
				pcsId = 9801 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaN( 0.0, p4, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaN( 0.0, p3, double.NaN, double.NaN ) ; // lat_0
				p.ScaleFactor = IfNaN( 1.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			case 10:
				pcsId = 9820 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p5, p4, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p6, p3, double.NaN ) ; // lat_0
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			case 11:
				pcsId = 9822 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p4, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p3, double.NaN, double.NaN ) ; // lat_0
				// Unlike most cases, the parallel fallbacks here are non-zero: without pc and pf
				// the parallels become 29.5 and 45.4.
				p.StandardParallel_1 = IfNaNAngle( 29.5, pc, double.NaN, double.NaN ) ; // lat_1
				p.StandardParallel_2 = IfNaNAngle( 45.4, pf, double.NaN, double.NaN ) ; // lat_2
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			case 12:
				pcsId = 810003 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.LongitudeOfCenter = IfNaNAngle( 0.0, p5, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfCenter = IfNaNAngle( 0.0, p6, double.NaN, double.NaN ) ; // lat_0
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			case 13:
				pcsId = 810024 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;

				// Here the parallels fall back to 20 and 60. As in case 12, the centre is written
				// to LongitudeOfCenter and LatitudeOfCenter instead of CentralMeridian and
				// LatitudeOfOrigin.
				p.StandardParallel_1 = IfNaNAngle( 20.0, pc, double.NaN, double.NaN ) ; // lat_1
				p.StandardParallel_2 = IfNaNAngle( 60.0, pf, double.NaN, double.NaN ) ; // lat_2

				p.LongitudeOfCenter = IfNaNAngle( 0.0, p5, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfCenter = IfNaNAngle( 0.0, p6, double.NaN, double.NaN ) ; // lat_0
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			case 14:
				pcsId = 810057 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p5, p4, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p6, p3, double.NaN ) ; // lat_0
				p.ScaleFactor = IfNaN( 1.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			case 15:
				pcsId = 9810 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				// Case 15 takes lon_0 from pg before p4, and lat_1 prefers p6 over p3, which is
				// the slot lat_0 also reads.
				p.CentralMeridian = IfNaNAngle( 0.0, pg, p4, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p3, double.NaN, double.NaN ) ; // lat_0
				p.StandardParallel_1 = IfNaNAngle( 0.0, p6, p3, double.NaN ) ; // lat_1
				p.StandardParallel_1 = IfNaNAngle( 0.0, p.StandardParallel_1, double.NaN, double.NaN ) ; // lat_1
				p.ScaleFactor = IfNaN( 1.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;

			case 16:
				pcsId = 9809 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p4, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p3, double.NaN, double.NaN ) ; // lat_0
				p.ScaleFactor = IfNaN( 1.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 17:
				pcsId = 9823 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				// Cases 17, 19 and 21 read the origin only from p5 and p6, with no fallback to p4
				// and p3.
				p.CentralMeridian = IfNaNAngle( 0.0, p5, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p6, double.NaN, double.NaN ) ; // lat_0
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
				p.StandardParallel_1 = IfNaNAngle( 0.0, pc, double.NaN, double.NaN ) ; // lat_1
			break;
			// Unlike the other cases, p is not refilled from DefaultParams here, so every field
			// not set below keeps its default( DRAROVEL_CSProjParameters ) value.
			case 18 :
				pcsId = 9806 ;
				pcsName = "ObdatecReprojected" ;
				p.CentralMeridian = IfNaNAngle( 0.0, p4, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p3, double.NaN, double.NaN ) ; // lat_0
				p.ScaleFactor = IfNaN( 0.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 19:
				pcsId = 810028 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p5, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p6, double.NaN, double.NaN ) ; // lat_0
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 20:
				pcsId = 810034 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p5, p4, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p6, p3, double.NaN ) ; // lat_0
				p.ScaleFactor = IfNaN( 1.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 21:
				pcsId = 810058 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p5, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p6, double.NaN, double.NaN ) ; // lat_0
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 22:
				pcsId = 9818 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p4, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( 0.0, p3, double.NaN, double.NaN ) ; // lat_0
				p.ScaleFactor = IfNaN( 1.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 23:
				pcsId = 810060 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				// Cases 23 to 25 set only the central meridian and the false origin, leaving
				// latitude and scale at the identifier's defaults.
				p.CentralMeridian = IfNaNAngle( 0.0, p5, p4, double.NaN ) ; // lon_0
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 24:
				pcsId = 810025 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p5, p4, double.NaN ) ; // lon_0
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 25:
				pcsId = 810065 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p5, p4, double.NaN ) ; // lon_0
				p.CentralMeridian = IfNaNAngle( 0.0, p.CentralMeridian, double.NaN, double.NaN ) ; // lon_0
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 26:
				pcsId = 9811 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				// Case 26 has its own non-zero fallbacks for all four values, so when p4, p3, p1
				// and p7 are all NaN it gets these fixed numbers rather than zeros.
				p.CentralMeridian = IfNaNAngle( 173.0, p4, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaNAngle( -41.0, p3, double.NaN, double.NaN ) ; // lat_0
				p.FalseEasting = IfNaN( 2510000.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 6023150.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 27:
				// Case 27 shares identifier 9809 with case 16 but passes its angles through IfNaN
				// rather than IfNaNAngle, as cases 2 and 9 do.
				pcsId = 9809 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaN( 0.0, p4, double.NaN, double.NaN ) ; // lon_0
				p.LatitudeOfOrigin = IfNaN( 0.0, p3, double.NaN, double.NaN ) ; // lat_0
				p.LatitudeOfOrigin = IfNaN( 0.0, p3, double.NaN, double.NaN ) ; // lat_0
				p.ScaleFactor = IfNaN( 1.0, p2, double.NaN, double.NaN ) ; // k
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case 28:
				pcsId = 810012 ;
				pcsName = "ObdatecReprojected" ;
				p = __Global.CSProjectedCoordinateSystemList().DefaultParams( pcsId ) ;
				p.CentralMeridian = IfNaNAngle( 0.0, p4, double.NaN, double.NaN ) ; // lon_0
				// Case 28 sets only lon_0 from p4, lat_1 from pc and the false origin; it assigns
				// no latitude of origin and no scale factor.
				p.StandardParallel_1 = IfNaNAngle( 0.0, pc, double.NaN, double.NaN ) ; // lat_1
				p.FalseEasting = IfNaN( 0.0, p1, double.NaN, double.NaN ) ; // x_0
				p.FalseNorthing = IfNaN( 0.0, p7, double.NaN, double.NaN ) ; // y_0
			break;
			case -1:
			case 32767:
				// ParamsFromEpsg sets pcsId and p through ref, and pcsName stays null here. Unless
				// ps qualifies, the name then becomes the separator followed by the WKT, because
				// C# concatenates a null string as empty.
				ParamsFromEpsg( epsg, ref pcsId, ref p );
			break;
			default:
				// Any code not listed returns null at once, before any naming or Prepare call.
				return pcs ;
			}

		// A negative identifier, whether from cases 2 to 6 or from ParamsFromEpsg, yields null
		// without touching tgcs or units.
		if( pcsId < 0 ) return pcs ;

		// A supplied name is used only when it is 6 to 99 characters long; null, shorter or longer
		// strings fall to the placeholder-plus-WKT name.
		if( ( ps != null ) && ( ps.Length > 5 ) && ( ps.Length < 100 ) ){
			// Every NameSearch occurrence is replaced first and NameStrip is removed afterwards,
			// so text introduced by the first replacement can itself be stripped. The case's
			// placeholder name is discarded entirely.
			pcsName = LorlaRel.RTL.__Global.StringReplace( ps, TiffStrings.NameSearch, TiffStrings.NameReplacement, new Set < TReplaceFlag >( TReplaceFlag.rfReplaceAll ) ) ;
			pcsName = LorlaRel.RTL.__Global.StringReplace( pcsName, TiffStrings.NameStrip, "", new Set < TReplaceFlag >( TReplaceFlag.rfReplaceAll ) ) ;
		}
		else {
			// tgcs is dereferenced here and again in the Prepare call, so a null geographic system
			// throws once a case gets this far.
			pcsName = pcsName + TiffStrings.NameSeparator + tgcs.WKT ; // add GCS info
		}

		// units contributes only its EPSG code and is read nowhere else in the method; Prepare's
		// result is returned as is.
		pcs = __Global.CSProjectedCoordinateSystemList().Prepare( -1, pcsName, tgcs.EPSG, units.EPSG, pcsId, p ) ;

		return pcs ;

		}
}
}
