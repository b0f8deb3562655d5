/*
 * Picks the first of up to three values that __Global.IsNan does not flag, else a fallback; the
 * angle variant passes that pick through DegToRad.
 */
namespace LorlaRel.NDK;

#pragma warning disable 1591 // xmldoc

using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Microsoft.Win32;
using LorlaRel.NDK;
using LorlaRel.RTL;

/*! <summary>
        TIFF layer class. Each primitive can have different georeferencing.
    </summary>
*/
public partial class DRAROVEL_LayerTIFF : DRAROVEL_LayerPixel {

	#region private

    	/// <summary>
    	/// Tests first, second, third in that order; omitted ones default to NaN and are skipped,
    	/// so IfNaN(0, NaN, 7) returns 7.
    	/// </summary>
    	private double IfNaN (
    			double fallback,
    			double first,
    			double second = double.NaN,
    			double third = double.NaN
    		) {
    		if( __Global.IsNan( first ) ) {
    			if( __Global.IsNan( second ) ) {
    				if( __Global.IsNan( third ) ) {
    					return fallback;
    				}
    				else {
    					return third;
    				}

    			}
    			else {
    				return second;
    			}

    		}
    		else {
    			return first;
    		}
    	}

    	private double IfNaNAngle (
    			double fallback,
    			double first,
    			double second = double.NaN,
    			double third = double.NaN
    		) {
    		// The fallback is converted as well, so it must use the same unit as the other
    		// arguments.
    		return LorlaRel.RTL.__Global.DegToRad( IfNaN(
    				fallback,
    				first,
    				second,
    				third
    			) );
    	}
	#endregion

}
