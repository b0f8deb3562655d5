/*
 * Plain data records for hatch data: colours, weighted control points, path segments, polyline
 * vertices with bulges, and whole boundary paths. They have no behaviour of their own; other code
 * fills and reads them.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    internal struct TDWG_HatchColor
    {
        internal double unknown_double ;
        internal uint unknown_short ;
        internal uint rgb_color ;
        internal sbyte ignored_color_byte ;
    }

    internal struct TDWG_HatchCP
    {
        internal TDWG_2D point ;
        internal double weigth ;
    }

    /// <summary>
    /// One record holds fields for several segment forms side by side. The knots and control_points
    /// arrays stay null in a default instance until filled.
    /// </summary>
    internal struct TDWG_HatchPathSeg
    {
        internal sbyte type_status ;
        internal TDWG_2D first_endpoint ;
        internal TDWG_2D second_endpoint ;
        internal TDWG_2D center ;
        internal double radius ;
        internal double start_angle ;
        internal double end_angle ;
        internal byte is_ccw ;
        internal TDWG_2D endpoint ;
        internal double minor_major_ratio ;
        internal uint degree ;
        internal byte is_rational ;
        internal byte is_periodic ;
        internal uint num_knots ;
        internal uint num_control_points ;
        internal double[] knots ;
        internal LorlaRel.NDK.TDWG_HatchCP[] control_points ;
    }

    internal struct TDWG_HatchPolylinePath
    {
        internal LorlaRel.NDK.TDWG_2D point ;
        internal double bulge ;
    }

    /// <summary>
    /// segs and polyline_paths both start null, and num_path_segs is stored separately from the
    /// array length.
    /// </summary>
    internal struct TDWG_HatchPath
    {
        internal uint flag ;
        internal uint num_path_segs ;
        internal LorlaRel.NDK.TDWG_HatchPathSeg[] segs ;
        internal byte bulges_present ;
        internal byte closed ;
        internal LorlaRel.NDK.TDWG_HatchPolylinePath[] polyline_paths ;
        internal uint num_bnd_obj_hdl ;
    }
}
