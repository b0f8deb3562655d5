/*
 * Gives the dialog its own set of projection parameter values that can be joined with | and tested
 * with &. Each value is cast from DRAROVEL_CSProjParameter, so a change to a value there carries
 * over here with no edit. Because of [Flags], ToString on a combined value lists the member names
 * joined by commas.
 */
using System;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Projection parameters as the coordinate system dialog tests them against
    ///   DRAROVEL_CSProjAbstract.ParametersSet: each value is the bit of the same parameter in
    ///   DRAROVEL_CSProjParameter.
    /// </summary>
    [Flags]
    internal enum DRAROVEL_CSParameters
    {
        /// <summary>
        /// These are constant casts, so a DRAROVEL_CSProjParameter value that does not fit in int
        /// is a compile error here.
        /// </summary>
        ParameterCentralMeridian          = (int)DRAROVEL_CSProjParameter.gppCentralMeridian,
        ParameterLatitudeOfOrigin         = (int)DRAROVEL_CSProjParameter.gppLatitudeOfOrigin,
        ParameterFalseEasting             = (int)DRAROVEL_CSProjParameter.gppFalseEasting,
        ParameterFalseNorthing            = (int)DRAROVEL_CSProjParameter.gppFalseNorthing,
        ParameterStandardParallel_1       = (int)DRAROVEL_CSProjParameter.gppStandardParallel_1,
        ParameterStandardParallel_2       = (int)DRAROVEL_CSProjParameter.gppStandardParallel_2,
        ParameterPseudoStandardParallel_1 = (int)DRAROVEL_CSProjParameter.gppPseudoStandardParallel_1,
        ParameterZone                     = (int)DRAROVEL_CSProjParameter.gppZone,
        ParameterScaleFactor              = (int)DRAROVEL_CSProjParameter.gppScaleFactor,
        ParameterLongitudeOfCenter        = (int)DRAROVEL_CSProjParameter.gppLongitudeOfCenter,
        ParameterLatitudeOfCenter         = (int)DRAROVEL_CSProjParameter.gppLatitudeOfCenter,
        ParameterAzimuth                  = (int)DRAROVEL_CSProjParameter.gppAzimuth,
        ParameterLongitudeOfPoint_1       = (int)DRAROVEL_CSProjParameter.gppLongitudeOfPoint_1,
        ParameterLatitudeOfPoint_1        = (int)DRAROVEL_CSProjParameter.gppLatitudeOfPoint_1,
        ParameterLongitudeOfPoint_2       = (int)DRAROVEL_CSProjParameter.gppLongitudeOfPoint_2,
        ParameterLatitudeOfPoint_2        = (int)DRAROVEL_CSProjParameter.gppLatitudeOfPoint_2,
        ParameterXScale                   = (int)DRAROVEL_CSProjParameter.gppXScale,
        ParameterYScale                   = (int)DRAROVEL_CSProjParameter.gppYScale,
        /// <summary>
        /// The list is kept in step with DRAROVEL_CSProjParameter by hand. A parameter added there
        /// has no member here until it is added to this list.
        /// </summary>
        ParameterXYPlaneRotation          = (int)DRAROVEL_CSProjParameter.gppXYPlaneRotation
    }
}
