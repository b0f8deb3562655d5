namespace LorlaRel.NDK
{
    /// <summary>
    ///   Order of the polynomial of a polynomial (GCP) transformation.
    /// </summary>
    public enum DRAROVEL_PolynomialOrder
    {
        /// <summary>First order (affine): at least 3 points.</summary>
        gisPolynomialOrderFirst = 0,

        /// <summary>Second order: at least 6 points.</summary>
        gisPolynomialOrderSecond = 1,

        /// <summary>Third order: at least 10 points.</summary>
        gisPolynomialOrderThird = 2
    }

    /// <summary>
    ///   One ground control point of a GCP transformation: a source point, the point it maps
    ///   to, its identifier and whether it takes part in the solution.
    /// </summary>
    internal class T_pointGCP
    {
        internal DRAROVEL_Point Src;
        internal DRAROVEL_Point Dst;
        internal int Uid;
        internal bool Active;
    }
}
