/*
 * Fills two lookup tables for coordinate systems, each one behind its own runtime check.
 * AddAreas2600 stores a well-known-text (WKT) area outline, written as x y pairs of longitude and
 * latitude, under each integer key from 2600 to 2699. AddEsriNames4095 stores a projection or
 * coordinate-system name under keys from 4095 up to 4537, in ascending order with gaps. Both
 * methods only call Add on the collection they are given, passing every literal through
 * _rtl.String first. They share nothing but the constant MAXMAXCODE, and neither depends on the
 * other having run.
 */
using System;
using System.Windows.Forms;
using System.Windows;

using System.Data.Odbc;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace LorlaRel.NDK
{
public static partial class __Global
{
	/// <summary>
	/// Used as the lowest key in the names table, where AddEsriNames4095 passes it in place of the
	/// literal 4095; being internal, it is also visible elsewhere in the assembly.
	/// </summary>
	internal const int MAXMAXCODE = 4095;
	/// <summary>
	/// Adds 100 entries, one for each key from 2600 through 2699, in key order with no gaps. Most
	/// values are axis-aligned boxes listed as top-left, top-right, bottom-right, bottom-left. For
	/// 2600 that box spans longitude -125 to -67 (58 degrees) and latitude 24.445273 to 49
	/// (24.554727 degrees).
	/// </summary>
	private static void AddAreas2600(DRAROVEL_CSAreaList _cs)
	{
        // The body runs only when IsActive(15972) returns false; when it returns true the method
        // returns with _cs unchanged. Callers that later look up 2600–2699 must therefore cope
        // with the keys being absent. AddEsriNames4095 tests a different id and the opposite
        // result, so whether each table gets filled depends on the two checks independently.
        if (!RuntimeGuard.Default.IsActive(15972))
        {
	      // _cs receives whatever _rtl.String returns for the verbatim literal, not the literal
	      // itself.
	      _cs.Add( 2600, _rtl.String(@"POLYGON((-125.000000 49.000000, -67.000000 49.000000, -67.000000 24.445273, -125.000000 24.445273))") ) ;
	      _cs.Add( 2601, _rtl.String(@"POLYGON((13.494114 55.146672, 24.162103 55.146672, 24.162103 48.955618, 13.494114 48.955618))") ) ;
	      _cs.Add( 2602, _rtl.String(@"POLYGON((109.000000 -9.000000, 118.000000 -9.000000, 118.000000 -31.000000, 109.000000 -31.000000))") ) ;
	      _cs.Add( 2603, _rtl.String(@"POLYGON((-9.000000 43.000000, 5.000000 43.000000, 5.000000 35.666667, -9.000000 35.666667))") ) ;
	      _cs.Add( 2604, _rtl.String(@"POLYGON((-125.000000 49.000000, -67.000000 49.000000, -67.000000 35.666667, -125.000000 35.666667))") ) ;
	      _cs.Add( 2605, _rtl.String(@"POLYGON((-25.000000 37.000000, 3.000000 37.000000, 3.000000 21.000000, -25.000000 21.000000))") ) ;
	      _cs.Add( 2606, _rtl.String(@"POLYGON((-25.000000 37.000000, 2.000000 37.000000, 2.000000 21.000000, -25.000000 21.000000))") ) ;
	      // Unlike the boxes around it, this ring has ten points tracing a stepped outline. It
	      // steps in from longitude 4 to -2 at latitude 33, then to -3 between 28 and 23, then
	      // back to -2 down to the south edge at 21, so its bounding box is -3..4 by 21..37.
	      _cs.Add( 2607, _rtl.String(@"POLYGON((2.000000 37.000000, 4.000000 37.000000, 4.000000 33.000000, -2.000000 33.000000, -2.000000 28.000000, -3.000000 28.000000, -3.000000 23.000000, -2.000000 23.000000, -2.000000 21.000000, 2.000000 21.000000))") ) ;
	      _cs.Add( 2608, _rtl.String(@"POLYGON((-9.000000 36.000000, -1.000000 36.000000, -1.000000 28.000000, -9.000000 28.000000))") ) ;
	      _cs.Add( 2609, _rtl.String(@"POLYGON((145.000000 -35.000000, 153.000000 -35.000000, 153.000000 -43.000000, 145.000000 -43.000000))") ) ;
	      _cs.Add( 2610, _rtl.String(@"POLYGON((102.409467 46.962340, 109.644067 46.962340, 109.644067 39.422462, 102.409467 39.422462))") ) ;
	      // A MULTIPOLYGON wraps each ring in its own parentheses. Here a large box is paired with
	      // a smaller one to its south. The smaller box's latitudes, -23.8 to -27.8, overlap the
	      // first box (which ends at -23.85) only in a 0.05-degree strip.
	      _cs.Add( 2611, _rtl.String(@"MULTIPOLYGON((( -68.5 -8.40, -34.0 -8.40, -34.0 -23.85, -68.5 -23.85 )),((-58.45 -23.8, -52.5 -23.8, -52.5 -27.8, -58.45 -27.8)))") ) ;
	      _cs.Add( 2612, _rtl.String(@"POLYGON((101.000000 0.000000, 127.000000 0.000000, 127.000000 -11.000000, 101.000000 -11.000000))") ) ;
	      _cs.Add( 2613, _rtl.String(@"POLYGON((96.500000 13.600000, 111.500000 13.600000, 111.500000 5.860000, 96.500000 5.860000))") ) ;
	      // The first ring has nine points and dips to latitude -28 between longitudes -58 and
	      // -53. The second ring repeats, at six decimal places, the second box of 2611.
	      _cs.Add( 2614, _rtl.String(@"MULTIPOLYGON(((-70.000000 -9.000000, -32.000000 -9.000000, -32.000000 -25.000000, -65.016667 -25.000000, -58.000000 -25.016667, -58.000000 -28.000000, -53.000000 -28.000000, -53.000000 -25.016667, -70.000000 -24.450000)),((-58.450000 -23.800000, -52.500000 -23.800000, -52.500000 -27.800000, -58.450000 -27.800000)))") ) ;
	      _cs.Add( 2615, _rtl.String(@"MULTIPOLYGON(((-68.000000 -9.000000, -34.000000 -9.000000, -34.000000 -25.000000, -68.000000 -25.000000, -68.000000 -25.016667)),((-59.500000 -25.016667, -58.000000 -25.016667, -58.000000 -28.016667, -51.500000 -28.016667, -51.500000 -25.016667, -54.000000 -25.016667)))") ) ;
	      _cs.Add( 2616, _rtl.String(@"POLYGON((109.000000 -9.000000, 160.000000 -9.000000, 160.000000 -45.000000, 109.000000 -45.000000))") ) ;
	      _cs.Add( 2617, _rtl.String(@"POLYGON((-75.000000 43.000000, -58.0000000 43.000000, -58.0000000 28.000000, -75.000000 28.000000))") ) ;
	      _cs.Add( 2618, _rtl.String(@"POLYGON((-179.000000 -1.000000, -129.000000 -1.000000, -129.000000 -23.000000, -179.000000 -23.000000))") ) ;
	      // The two rings are disjoint boxes, one spanning longitude 25 to 27 and the other 11 to
	      // 16, and both reach down to latitude 12.
	      _cs.Add( 2619, _rtl.String(@"MULTIPOLYGON((( 25.000000 22.000000, 27.000000 22.000000, 27.000000 12.000000, 25.000000 12.000000)),(( 11.000000 25.000000, 16.000000 25.000000, 16.000000 12.000000, 11.000000 12.000000)))") ) ;
	      _cs.Add( 2620, _rtl.String(@"POLYGON((102.000000 2.000000, 110.000000 2.000000, 110.000000 -11.000000, 102.000000 -11.000000))") ) ;
	      _cs.Add( 2621, _rtl.String(@"POLYGON((99.000000 51.350000, 110.000000 51.350000, 110.000000 43.000000, 99.000000 43.000000))") ) ;
	      _cs.Add( 2622, _rtl.String(@"POLYGON((12.000000 55.000000, 25.000000 55.000000, 25.000000 47.400000, 12.000000 47.400000))") ) ;
	      _cs.Add( 2623, _rtl.String(@"POLYGON((19.273300 53.166230, 22.923340 53.16623, 22.923340 48.952880, 19.273300 48.95288))") ) ;
	      // This entry uses seven decimal places and no space after the commas, so any reader of
	      // these strings sees varying precision and spacing from entry to entry.
	      _cs.Add( 2624, _rtl.String(@"POLYGON((19.6011768 51.1863182,22.9233633 51.1863182,22.9233633 48.9528809,19.6011768 48.9528809))") ) ;
	      _cs.Add( 2625, _rtl.String(@"POLYGON((122.000000 49.000000, 131.000000 49.000000, 131.000000 38.000000, 122.000000 38.000000))") ) ;
	      _cs.Add( 2626, _rtl.String(@"POLYGON((13.000000 55.000000, 25.500000 55.000000, 25.500000 48.000000, 13.000000 48.000000))") ) ;
	      _cs.Add( 2627, _rtl.String(@"POLYGON((-105.718440 28.550718, -93.516610 28.550718, -93.516610 18.349463, -105.718440 18.349463))") ) ;
	      _cs.Add( 2628, _rtl.String(@"POLYGON((0.000000 54.000000, 27.000000 54.000000, 27.000000 41.000000, 0.000000 41.000000))") ) ;
	      _cs.Add( 2629, _rtl.String(@"POLYGON((-123.63861 41.97024, -118.95928 41.97025, -118.95928 39.25964, -123.63861 39.25963))") ) ;
	      _cs.Add( 2630, _rtl.String(@"POLYGON((-165.719240 53.763829, -150.939710 53.763829, -150.939710 58.363785, -165.719240 58.363785))") ) ;
	      _cs.Add( 2631, _rtl.String(@"POLYGON((-87.807000 15.991659, -83.049942 15.991659, -83.049942 9.799961, -87.807000 9.799961))") ) ;
	      _cs.Add( 2632, _rtl.String(@"POLYGON((10.000000 37.000000, 20.000000 37.000000, 20.000000 31.500000, 10.000000 31.500000))") ) ;
	      // The two rings are exactly the boxes stored alone under 2634 and 2635. They overlap
	      // from longitude 0 to 6 and latitude 22 to 27, so the covered area is 6×11.35 + 15×5 −
	      // 6×5 = 113.1 square degrees in plain coordinate units.
	      _cs.Add( 2633, _rtl.String(@"MULTIPOLYGON((( 0.000000 33.350000, 6.000000 33.350000, 6.000000 22.000000, 0.000000 22.000000)),(( 0.000000 27.000000, 15.000000 27.000000, 15.000000 22.000000, 0.000000 22.000000)))") ) ;
	      _cs.Add( 2634, _rtl.String(@"POLYGON((0.000000 33.350000, 6.000000 33.350000, 6.000000 22.000000, 0.000000 22.000000))") ) ;
	      _cs.Add( 2635, _rtl.String(@"POLYGON((0.000000 27.000000, 15.000000 27.000000, 15.000000 22.000000, 0.000000 22.000000))") ) ;
	      _cs.Add( 2636, _rtl.String(@"POLYGON((13.000000 17.000000, 24.000000 17.000000, 24.000000 5.000000, 13.000000 5.000000))") ) ;
	      _cs.Add( 2637, _rtl.String(@"POLYGON((105.000000 22.000000, 114.000000 22.000000, 114.000000 12.500000, 105.000000 12.500000))") ) ;
	      _cs.Add( 2638, _rtl.String(@"POLYGON((-3.693000 37.069000, -2.020000 37.069000, -2.020000 36.498000, -3.693000 36.498000))") ) ;
	      _cs.Add( 2639, _rtl.String(@"POLYGON((-26.800000 48.333332, -6.333333 48.333332, -6.333333 32.933334, -26.800000 32.933334))") ) ;
	      _cs.Add( 2640, _rtl.String(@"POLYGON((14.203043 43.256001, 19.946994 43.256001, 19.946994 39.823997, 14.203043 39.823997))") ) ;
	      _cs.Add( 2641, _rtl.String(@"POLYGON((11.518232 44.870747, 15.275925 44.870747, 15.275925 42.952469, 11.518232 42.952469))") ) ;
	      _cs.Add( 2642, _rtl.String(@"POLYGON((8.891200 46.724819, 17.604368 46.724819, 17.604368 41.829368, 8.891200 41.829368))") ) ;
	      _cs.Add( 2643, _rtl.String(@"POLYGON((10.962538 47.183619, 18.905983 47.183619, 18.905983 42.580642, 10.962538 42.580642))") ) ;
	      _cs.Add( 2644, _rtl.String(@"POLYGON((11.000000 46.500000, 13.800000 46.500000, 13.800000 44.100000, 11.000000 44.100000))") ) ;
	      _cs.Add( 2645, _rtl.String(@"POLYGON((-20.000000 38.500000, 15.000000 38.500000, 15.000000 3.600000, -20.000000 3.600000))") ) ;
	      _cs.Add( 2646, _rtl.String(@"POLYGON((8.230424 47.155636, 13.821635 47.155636, 13.821635 44.123771, 8.230424 44.123771))") ) ;
	      _cs.Add( 2647, _rtl.String(@"POLYGON((9.037086 49.169800, 18.070173 49.169800, 18.070173 44.339601, 9.037086 44.339601))") ) ;
	      _cs.Add( 2648, _rtl.String(@"POLYGON((9.740573 48.400337, 17.118893 48.400337, 17.118893 44.924550, 9.740573 44.924550))") ) ;
	      _cs.Add( 2649, _rtl.String(@"POLYGON((9.231415 45.153042, 13.451188 45.153042, 13.451188 43.399330, 9.231415 43.399330))") ) ;
	      // This ring is not a box. Its north edge at latitude 78 runs from 28 to 37.493668, but
	      // its south edge at 72.550202 starts at 30.359934, so the west side slants.
	      _cs.Add( 2650, _rtl.String(@"POLYGON((28.000000 78.000000, 037.493668 78.000000, 37.493668 72.550202, 30.359934 72.550202))") ) ;
	      _cs.Add( 2651, _rtl.String(@"POLYGON((7.000000 47.000000, 14.000000 47.000000, 14.000000 43.000000, 07.000000 43.000000))") ) ;
	      _cs.Add( 2652, _rtl.String(@"POLYGON((9.641245 48.222300, 13.751245 48.222300, 13.751245 42.01020, 9.64124 42.01020))") ) ;
	      _cs.Add( 2653, _rtl.String(@"POLYGON((7.370790 47.200260, 12.541768 47.200260, 12.541768 43.193410, 7.370790 43.193410))") ) ;
	      _cs.Add( 2654, _rtl.String(@"POLYGON((13.775200 48.113400, 19.619200 48.113400, 19.619200 43.256000, 13.775200 43.256000))") ) ;
	      _cs.Add( 2655, _rtl.String(@"POLYGON((9.000000 45.500000, 2.100000 45.500000, 2.100000 38.900000, 9.000000 38.900000))") ) ;
	      _cs.Add( 2656, _rtl.String(@"POLYGON((23.120038 40.560850, 25.496578 40.560850, 25.496578 38.122170, 23.120038 38.122170))") ) ;
	      _cs.Add( 2657, _rtl.String(@"POLYGON((15.516543 45.919706, 19.916073 45.919706, 19.916073 39.961547, 15.516543 39.961547))") ) ;
	      _cs.Add( 2658, _rtl.String(@"POLYGON((-17.700000 37.500000, 51.000000 37.500000, 51.000000 4.000000, -17.700000 4.000000))") ) ;
	      _cs.Add( 2659, _rtl.String(@"POLYGON((15.706012 40.561268, 18.126949 40.561268, 18.126949 38.958488, 15.706012 38.958488))") ) ;
	      // This is the same rectangle as 2631, and 2693 repeats it at seven decimal places, so
	      // three keys resolve to one outline.
	      _cs.Add( 2660, _rtl.String(@"POLYGON((-87.807000 15.991659, -83.049942 15.991659, -83.049942 9.799961, -87.807000 9.799961))") ) ;
	      _cs.Add( 2661, _rtl.String(@"POLYGON((14.169552 42.334156, 17.870609 42.334156, 17.870609 38.744413, 14.169552 38.744413))") ) ;
	      _cs.Add( 2662, _rtl.String(@"POLYGON((15.139972 46.317080, 19.041535 46.317080, 19.041535 41.343326, 15.139972 41.343326))") ) ;
	      _cs.Add( 2663, _rtl.String(@"POLYGON((-179.000000 71.823829, -170.149990 71.823829, -170.149990 68.793274, -179.000000 68.793274))") ) ;
	      _cs.Add( 2664, _rtl.String(@"POLYGON((-25.000000 36.500000, -9.000000 36.500000, -9.000000 29.000000, -25.000000 29.000000))") ) ;
	      _cs.Add( 2665, _rtl.String(@"POLYGON((7.813959 42.893829, 10.840460 42.893829, 10.840460 39.741216, 7.813959 39.741216))") ) ;
	      _cs.Add( 2666, _rtl.String(@"POLYGON((142.144470 14.233469, 145.960180 14.233469, 145.960180 12.387941, 142.144470 12.387941))") ) ;
	      _cs.Add( 2667, _rtl.String(@"MULTIPOLYGON((( -19.27815 25.34848, 14.77617 25.34848, 14.77617 10.69570, -19.27815 10.69570 )),(( -9, 12.601492, 3.845267, 12.601492, 3.845267, 4, -9, 4)))") ) ;
	      _cs.Add( 2668, _rtl.String(@"MULTIPOLYGON((( -19.27815 25.34848, 14.77617 25.34848, 14.77617 10.69570, -19.27815 10.69570 )),(( 3.012878, 12.601492, 16.077808, 12.601492, 16.077808, 4, 3.012878, 4)))") ) ;
	      _cs.Add( 2669, _rtl.String(@"POLYGON((18.998843 -23.776973, 31.447856 -23.776973, 31.447856 -29.682099, 18.998843 -29.682099))") ) ;
	      _cs.Add( 2670, _rtl.String(@"POLYGON((2.549288 50.333358, 5.778894 50.333358, 5.778894 49.501083, 2.549288 49.501083))") ) ;
	      _cs.Add( 2671, _rtl.String(@"POLYGON((-0.2621491 49.834114, 1.770063 49.834114, 1.770063 45.785688, -0.2621491 45.785688))") ) ;
	      _cs.Add( 2672, _rtl.String(@"POLYGON((2.661629 51.041816, 4.802326 51.041816, 4.802326 50.012397, 2.661629 50.012397))") ) ;
	      // Integer coordinates appear here, and the first two corners lie on latitude 35, the
	      // bottom edge. Most boxes above start on the top edge, so code reading these strings
	      // cannot rely on corner order.
	      _cs.Add( 2673, _rtl.String(@"POLYGON((-5 35, 30 35, 30 70, -5 70))") ) ;
	      // This outline spans the full longitude range -180 to 180 and latitudes -89.9 to 89.9,
	      // stopping 0.1 degree short of each pole.
	      _cs.Add( 2674, _rtl.String(@"POLYGON((-180 89.9, 180 89.9, 180 -89.9, -180 -89.9))") ) ;
	      _cs.Add( 2675, _rtl.String(@"POLYGON((2.660526 51.023490, 4.829372 51.023490, 4.829372 50.011261, 2.660526 50.011261))") ) ;
	      // The second ring is a small four-point shape, about 0.030 by 0.043 degrees. Apart from
	      // a 0.00004-degree sliver at its north edge, it lies inside the first box.
	      _cs.Add( 2676, _rtl.String(@"MULTIPOLYGON(((154.86586 -9.31576, 160.00440 -9.31576, 160.00440 -13.61950, 154.86586 -13.61950 )),((158.49144 -9.31572, 158.51244 -9.31572, 158.51244 -9.35827, 158.48221 -9.33535)))") ) ;
	      _cs.Add( 2677, _rtl.String(@"POLYGON((6.015177 62.176239, 15.932030 62.176239, 15.932030 56.763060, 6.015177 56.763061))") ) ;
	      _cs.Add( 2678, _rtl.String(@"POLYGON((6.671929 68.308249, 15.697271 68.308249, 15.697271 62.000080, 6.671929 62.000080))") ) ;
	      _cs.Add( 2679, _rtl.String(@"POLYGON((-179.000000 64.750000, -166.498299 64.750000, -166.498299 60.459000, -179.000000 60.459000))") ) ;
	      _cs.Add( 2680, _rtl.String(@"POLYGON((7.428439 63.073602, 9.943601 63.073602, 9.943601 61.428128, 7.428439 61.428128))") ) ;
	      _cs.Add( 2681, _rtl.String(@"POLYGON((8.936596 49.296453, 11.685502 49.296453, 11.685502 46.551359, 8.936596 46.551359))") ) ;
	      _cs.Add( 2682, _rtl.String(@"POLYGON((15.066068 60.093479, 21.576658 60.093479, 21.576658 56.093140, 15.066068 56.093140))") ) ;
	      _cs.Add( 2683, _rtl.String(@"POLYGON((9.137755 65.860451, 13.002447 65.860451, 13.002447 64.168788, 9.137755 64.168788))") ) ;
	      _cs.Add( 2684, _rtl.String(@"POLYGON((12.000000 67.000000, 16.500000 67.000000, 16.500000 57.386325, 12.000000 57.386325))") ) ;
	      // Corner values differ slightly in both coordinates (the north edge falls from 67.730212
	      // to 67.727188), so this ring is a tilted quadrilateral rather than an axis-aligned box.
	      // 2686, 2688 and 2697 are built the same way.
	      _cs.Add( 2685, _rtl.String(@"POLYGON((14.270000 67.730212, 19.705000 67.727188, 19.703333 66.951620, 14.270000 66.952652))") ) ;
	      _cs.Add( 2686, _rtl.String(@"POLYGON((13.497311 67.490212, 18.941667 67.487188, 18.940000 66.711620, 13.497311 66.712652))") ) ;
	      _cs.Add( 2687, _rtl.String(@"POLYGON((10.000000 66.000000, 13.000000 66.000000, 13.000000 63.210493, 10.000000 63.210493))") ) ;
	      _cs.Add( 2688, _rtl.String(@"POLYGON((13.985966 67.266920, 21.542435 67.282467, 21.523569 63.981584, 13.967100 63.966038))") ) ;
	      _cs.Add( 2689, _rtl.String(@"POLYGON((14.160357 66.956746, 19.604726 66.956746, 19.604726 66.180370, 14.160357 66.180370))") ) ;
	      _cs.Add( 2690, _rtl.String(@"POLYGON((12.500000 59.500000, 18.000000 59.500000, 18.000000 56.500000, 12.500000 56.500000))") ) ;
	      _cs.Add( 2691, _rtl.String(@"POLYGON((11.850000 64.300000, 16.500000 64.300000, 16.500000 60.500000, 11.850000 60.500000))") ) ;
	      _cs.Add( 2692, _rtl.String(@"POLYGON((9.333611 70.000000, 12.000000 70.000000, 12.000000 67.866667, 9.33361 67.866667))") ) ;
	      _cs.Add( 2693, _rtl.String(@"POLYGON((-87.8070001 15.9916592,-83.0499420 15.9916592,-83.0499420 9.7999608,-87.8070001 9.7999608))") ) ;
	      _cs.Add( 2694, _rtl.String(@"POLYGON((9.512783 64.246627, 11.763409 64.246627, 11.763409 62.890390, 9.512783 62.890390))") ) ;
	      _cs.Add( 2695, _rtl.String(@"POLYGON((9.987162 64.120702, 11.308188 64.120702, 11.308188 62.850331, 9.987162 62.850331))") ) ;
	      _cs.Add( 2696, _rtl.String(@"POLYGON((9.666394 65.500000, 12.666667 65.500000, 12.666667 61.422476, 9.666394 61.422476))") ) ;
	      _cs.Add( 2697, _rtl.String(@"POLYGON((9.673739 61.369217, 18.299690 61.374597, 18.289878 53.177843, 9.663929 53.172464))") ) ;
	      _cs.Add( 2698, _rtl.String(@"POLYGON((4.619583 62.692506, 10.522477 62.692506, 10.522477 58.917786, 4.619583 58.917786))") ) ;
	      _cs.Add( 2699, _rtl.String(@"POLYGON((8.208608 62.831859, 10.231940 62.831859, 10.231940 59.888065, 8.208608 59.888065))") ) ;
        }
	}
	/// <summary>
	/// Adds name strings by integer key in ascending order, from MAXMAXCODE (4095) to 4537. Ranges
	/// such as 4097–4216 and 4415–4416 are left unfilled, so lookups there find nothing from this
	/// method. Every name is a single token with underscores in place of spaces.
	/// </summary>
	private static void AddEsriNames4095( T_esriNamesMap _cs )
	{
        // This body runs when IsActive(15976) returns true; otherwise _cs gets none of these
        // names.
        if (RuntimeGuard.Default.IsActive(15976))
        {
	      // The first key comes from the constant, so changing MAXMAXCODE moves only this entry. A
	      // value of 4096 would make two Add calls use the same key.
	      _cs.Add(MAXMAXCODE, _rtl.String(@"Albers_Conical_Equal_Area")) ;
	      _cs.Add(4096, _rtl.String(@"Abraham_Geographic_Grid")) ;
	      _cs.Add(4217, _rtl.String(@"Amersfoort")) ;
	      // From 4399 to 4414 the key rises by one with each entry, and names share a datum prefix
	      // followed by a zone or area label.
	      _cs.Add(4399, _rtl.String(@"NAD27_Georgia_State_Plane_East")) ;
	      _cs.Add(4400, _rtl.String(@"NAD27_Bear_Creek")) ;
	      _cs.Add(4401, _rtl.String(@"NAD27_Yates")) ;
	      _cs.Add(4402, _rtl.String(@"NAD27_CNS")) ;
	      _cs.Add(4403, _rtl.String(@"NAD27_Hawaii_Zone_1")) ;
	      _cs.Add(4404, _rtl.String(@"NAD27_Hawaii_Zone_2")) ;
	      _cs.Add(4405, _rtl.String(@"NAD27_Hawaii_Zone_3")) ;
	      _cs.Add(4406, _rtl.String(@"NAD27_Hawaii_Zone_4")) ;
	      _cs.Add(4407, _rtl.String(@"NAD27_Hawaii_Zone_5")) ;
	      _cs.Add(4408, _rtl.String(@"NAD27_California_I")) ;
	      _cs.Add(4409, _rtl.String(@"NAD27_California_II")) ;
	      _cs.Add(4410, _rtl.String(@"NAD27_California_III")) ;
	      _cs.Add(4411, _rtl.String(@"NAD27_California_IV")) ;
	      _cs.Add(4412, _rtl.String(@"NAD27_California_V")) ;
	      _cs.Add(4413, _rtl.String(@"NAD27_California_VI")) ;
	      _cs.Add(4414, _rtl.String(@"NAD27_California_VII")) ;
	      _cs.Add(4417, _rtl.String(@"NAD27_Santa_Barbara")) ;
	      _cs.Add(4418, _rtl.String(@"NAD83_Alabama_East")) ;
	      _cs.Add(4419, _rtl.String(@"NAD83_Alabama_West")) ;
	      _cs.Add(4420, _rtl.String(@"NAD83_Alaska_zone_1")) ;
	      _cs.Add(4421, _rtl.String(@"NAD83_Alaska_zone_2")) ;
	      _cs.Add(4422, _rtl.String(@"NAD83_Alaska_zone_3")) ;
	      _cs.Add(4423, _rtl.String(@"NAD83_Alaska_zone_4")) ;
	      _cs.Add(4424, _rtl.String(@"NAD83_Alaska_zone_5")) ;
	      _cs.Add(4425, _rtl.String(@"NAD83_Alaska_zone_6")) ;
	      _cs.Add(4426, _rtl.String(@"NAD83_Alaska_zone_7")) ;
	      _cs.Add(4427, _rtl.String(@"NAD83_Alaska_zone_8")) ;
	      _cs.Add(4428, _rtl.String(@"NAD83_Alaska_zone_9")) ;
	      _cs.Add(4429, _rtl.String(@"NAD83_Alaska_zone_10")) ;
	      _cs.Add(4430, _rtl.String(@"NAD83_California_1")) ;
	      _cs.Add(4431, _rtl.String(@"NAD83_California_2")) ;
	      _cs.Add(4432, _rtl.String(@"NAD83_California_3")) ;
	      _cs.Add(4433, _rtl.String(@"NAD83_California_4")) ;
	      _cs.Add(4434, _rtl.String(@"NAD83_California_5")) ;
	      _cs.Add(4437, _rtl.String(@"NAD83_Hawaii")) ;
	      _cs.Add(4438, _rtl.String(@"NAD83_Oregon_North")) ;
	      _cs.Add(4439, _rtl.String(@"NAD83_Oregon_South")) ;
	      // Keys 4455 and 4456 map to the same name string, so looking up a key by this name has
	      // two candidates. Keys jump again after 4457, to 4462 and then 4467.
	      _cs.Add(4455, _rtl.String(@"WGS_1984_UTM_Zone_1N")) ;
	      _cs.Add(4456, _rtl.String(@"WGS_1984_UTM_Zone_1N")) ;
	      _cs.Add(4457, _rtl.String(@"WGS_1984_UTM_Zone_2N")) ;
	      _cs.Add(4462, _rtl.String(@"WGS_1984_UTM_Zone_1S")) ;
	      _cs.Add(4467, _rtl.String(@"WGS_1984_UTM_Zone_2S")) ;
	      _cs.Add(4471, _rtl.String(@"Abidjan_1987_TM_5_NW")) ;
	      _cs.Add(4474, _rtl.String(@"Accra_NOAA_Grid")) ;
	      // Names switch here from the short NAD83_ prefix to NAD_1983_HARN_, so prefix matching
	      // over this table meets both forms.
	      _cs.Add(4484, _rtl.String(@"NAD_1983_HARN_UTM_Zone_10N")) ;
	      _cs.Add(4485, _rtl.String(@"NAD_1983_HARN_UTM_Zone_11N")) ;
	      _cs.Add(4486, _rtl.String(@"NAD_1983_HARN_UTM_Zone_12N")) ;
	      _cs.Add(4487, _rtl.String(@"NAD_1983_HARN_UTM_Zone_13N")) ;
	      _cs.Add(4488, _rtl.String(@"NAD_1983_HARN_UTM_Zone_14N")) ;
	      _cs.Add(4489, _rtl.String(@"NAD_1983_HARN_UTM_Zone_15N")) ;
	      // Each state-plane name ends in a four-digit FIPS code that is separate from the map
	      // key. Key 4491 carries 0201 and 4506 carries 0600, so the offset between key and code
	      // changes down the list.
	      _cs.Add(4491, _rtl.String(@"NAD_1983_HARN_StatePlane_Arizona_East_FIPS_0201")) ;
	      _cs.Add(4492, _rtl.String(@"NAD_1983_HARN_StatePlane_Arizona_East_FIPS_0202")) ;
	      _cs.Add(4493, _rtl.String(@"NAD_1983_HARN_StatePlane_Arizona_Central_FIPS_0203")) ;
	      _cs.Add(4494, _rtl.String(@"NAD_1983_HARN_StatePlane_Arizona_West_FIPS_0204")) ;
	      _cs.Add(4495, _rtl.String(@"NAD_1983_HARN_StatePlane_Arkansas_North_FIPS_0301")) ;
	      _cs.Add(4496, _rtl.String(@"NAD_1983_HARN_StatePlane_Arkansas_South_FIPS_0302")) ;
	      _cs.Add(4497, _rtl.String(@"NAD_1983_HARN_StatePlane_California_I_FIPS_0401")) ;
	      _cs.Add(4498, _rtl.String(@"NAD_1983_HARN_StatePlane_California_II_FIPS_0402")) ;
	      _cs.Add(4499, _rtl.String(@"NAD_1983_HARN_StatePlane_California_III_FIPS_0403")) ;
	      _cs.Add(4500, _rtl.String(@"NAD_1983_HARN_StatePlane_California_IV_FIPS_0404")) ;
	      _cs.Add(4501, _rtl.String(@"NAD_1983_HARN_StatePlane_California_V_FIPS_0405")) ;
	      _cs.Add(4502, _rtl.String(@"NAD_1983_HARN_StatePlane_California_VI_FIPS_0406")) ;
	      _cs.Add(4503, _rtl.String(@"NAD_1983_HARN_StatePlane_Colorado_North_FIPS_0501")) ;
	      _cs.Add(4504, _rtl.String(@"NAD_1983_HARN_StatePlane_Colorado_Central_FIPS_0502")) ;
	      _cs.Add(4505, _rtl.String(@"NAD_1983_HARN_StatePlane_Colorado_South_FIPS_0503")) ;
	      _cs.Add(4506, _rtl.String(@"NAD_1983_HARN_StatePlane_Connecticut_FIPS_0600")) ;
	      _cs.Add(4507, _rtl.String(@"NAD_1983_HARN_StatePlane_Delaware_FIPS_0700")) ;
	      _cs.Add(4508, _rtl.String(@"NAD_1983_HARN_StatePlane_Florida_East_FIPS_0901")) ;
	      _cs.Add(4509, _rtl.String(@"NAD_1983_HARN_StatePlane_Florida_West_FIPS_0902")) ;
	      _cs.Add(4510, _rtl.String(@"NAD_1983_HARN_StatePlane_Florida_North_FIPS_0903")) ;
	      _cs.Add(4511, _rtl.String(@"NAD_1983_HARN_StatePlane_Georgia_East_FIPS_1001")) ;
	      _cs.Add(4512, _rtl.String(@"NAD_1983_HARN_StatePlane_Georgia_West_FIPS_1002")) ;
	      _cs.Add(4513, _rtl.String(@"NAD_1983_HARN_StatePlane_Hawaii_1_FIPS_5101")) ;
	      _cs.Add(4514, _rtl.String(@"NAD_1983_HARN_StatePlane_Hawaii_2_FIPS_5102")) ;
	      _cs.Add(4515, _rtl.String(@"NAD_1983_HARN_StatePlane_Hawaii_3_FIPS_5103")) ;
	      _cs.Add(4516, _rtl.String(@"NAD_1983_HARN_StatePlane_Hawaii_4_FIPS_5104")) ;
	      _cs.Add(4517, _rtl.String(@"NAD_1983_HARN_StatePlane_Hawaii_5_FIPS_5105")) ;
	      _cs.Add(4518, _rtl.String(@"NAD_1983_HARN_StatePlane_Idaho_East_FIPS_1101")) ;
	      _cs.Add(4519, _rtl.String(@"NAD_1983_HARN_StatePlane_Idaho_Central_FIPS_1102")) ;
	      _cs.Add(4520, _rtl.String(@"NAD_1983_HARN_StatePlane_Idaho_West_FIPS_1103")) ;
	      _cs.Add(4521, _rtl.String(@"NAD_1983_HARN_StatePlane_Illinois_East_FIPS_1201")) ;
	      _cs.Add(4522, _rtl.String(@"NAD_1983_HARN_StatePlane_Illinois_West_FIPS_1202")) ;
	      _cs.Add(4523, _rtl.String(@"NAD_1983_HARN_StatePlane_Indiana_East_FIPS_1301")) ;
	      _cs.Add(4524, _rtl.String(@"NAD_1983_HARN_StatePlane_Indiana_West_FIPS_1302")) ;
	      _cs.Add(4525, _rtl.String(@"NAD_1983_HARN_StatePlane_Iowa_North_FIPS_1401")) ;
	      _cs.Add(4526, _rtl.String(@"NAD_1983_HARN_StatePlane_Iowa_South_FIPS_1402")) ;
	      _cs.Add(4527, _rtl.String(@"NAD_1983_HARN_StatePlane_Kansas_North_FIPS_1501")) ;
	      _cs.Add(4528, _rtl.String(@"NAD_1983_HARN_StatePlane_Kansas_South_FIPS_1502")) ;
	      _cs.Add(4529, _rtl.String(@"NAD_1983_HARN_StatePlane_Kentucky_North_FIPS_1601")) ;
	      // Key order does not follow the FIPS codes. 4530 holds 1600 between 1601 and 1602, and
	      // 4533 holds 1703 ahead of 1702 at 4534.
	      _cs.Add(4530, _rtl.String(@"NAD_1983_HARN_StatePlane_Kentucky_Fips_1600")) ;
	      _cs.Add(4531, _rtl.String(@"NAD_1983_HARN_StatePlane_Kentucky_South_FIPS_1602")) ;
	      _cs.Add(4532, _rtl.String(@"NAD_1983_HARN_StatePlane_Louisiana_North_FIPS_1701")) ;
	      _cs.Add(4533, _rtl.String(@"NAD_1983_HARN_StatePlane_Louisiana_Offshore_FIPS_1703")) ;
	      _cs.Add(4534, _rtl.String(@"NAD_1983_HARN_StatePlane_Louisiana_South_FIPS_1702")) ;
	      _cs.Add(4535, _rtl.String(@"NAD_1983_HARN_StatePlane_Maine_East_FIPS_1801")) ;
	      _cs.Add(4536, _rtl.String(@"NAD_1983_HARN_StatePlane_Maine_West_FIPS_1802")) ;
	      // This is the highest key the method adds; any name above 4537 must come from somewhere
	      // else.
	      _cs.Add(4537, _rtl.String(@"NAD_1983_HARN_StatePlane_Maryland_FIPS_1900")) ;
        }
	}
}
}
