namespace LorlaRel.NDK {
using System.Drawing;
using System.Runtime.InteropServices;

//=============================================================================
//  Class GisChart
//=============================================================================
[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
public static class GisChart {

    /// <summary>
    ///   Draw a given chart style in the 2D canvas.
    /// </summary>
    /// <param name="_canvas">
    ///   canvas on which chart is to be drawn
    /// </param>
    /// <param name="_center">
    ///   center of the chart
    /// </param>
    /// <param name="_size">
    ///   size of the chart
    /// </param>
    /// <param name="_style">
    ///   style of the chart
    /// </param>
    /// <param name="_values">
    ///   An array of values to draw
    /// </param>
    public static void DrawChart(
            DRAROVEL_GDI _canvas,
            Point _center,
            int _size,
            DRAROVEL_ChartStyle _style,
            double[] _values
    )
    {
        // All arguments are passed unchanged to __Global.DrawChart. Nothing is checked here, so
        // empty or null values are handled by that method alone.
        __Global.DrawChart( _canvas,
                            _center,
                            _size,
                            _style,
                            _values
                          ) ;    }
}
}
