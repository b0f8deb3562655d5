/*
 * Builds projection parameter records from values given in degrees. Four private static factory
 * methods each take the same nineteen arguments, create a new DRAROVEL_CSProjParameters, and copy
 * every argument into the field of matching name. Angles pass through
 * LorlaRel.RTL.__Global.DegToRad, while false easting and northing, zone, scale factor and the X
 * and Y scales are stored unchanged. The methods touch no shared state, so they can be called in
 * any order and each call returns its own object. Their bodies differ only in how _CSProjParameter
 * converts the longitude of center, which uses inline arithmetic instead of DegToRad.
 */
using System;
using System.CodeDom.Compiler;
using LorlaRel.NDK;
using System.Windows.Forms;

using LorlaRel.RTL;
using TDateTime = System.DateTime;


namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		/// <summary>
		/// Compile-time constant of the shared __Global class, visible throughout the assembly; as
		/// a const, its value is inlined wherever it is read.
		/// </summary>
		internal const int ID_SDESQL_MINY = 180;

		/// <summary>
		/// Callers pass angles in degrees in a fixed positional order. All arguments but _zone are
		/// double, so swapping two of them still compiles and goes unnoticed; named arguments guard
		/// against that. Being private, the method is reachable only from other parts of the
		/// partial __Global class.
		/// </summary>
		private static DRAROVEL_CSProjParameters _CSProjParameter(
			double _central_meridian ,
			double _latitude_of_origin ,
			double _false_easting ,
			double _false_northing ,
			double _standard_parallel_1 ,
			double _standard_parallel_2 ,
			double _pseudo_standard_parallel_1 ,
			int _zone ,
			double _scale_factor ,
			double _longitude_of_center ,
			double _latitude_of_center ,
			double _azimuth ,
			double _longitude_of_point_1 ,
			double _latitude_of_point_1 ,
			double _longitude_of_point_2 ,
			double _latitude_of_point_2 ,
			double _x_scale ,
			double _y_scale ,
			double _xy_plane_rotation
			)
		{
			// A new instance is made on every call, so a caller can modify its result without
			// affecting results from other calls. Any field not assigned below keeps its default
			// value.
			DRAROVEL_CSProjParameters retValue = new DRAROVEL_CSProjParameters();

			// From here on, each angular argument is converted through DegToRad before it is
			// stored, so the record mixes converted angles with raw linear and scale values.
			retValue.CentralMeridian         = LorlaRel.RTL.__Global.DegToRad(_central_meridian);
			retValue.LatitudeOfOrigin        = LorlaRel.RTL.__Global.DegToRad(_latitude_of_origin);
			// False easting and northing skip DegToRad and keep whatever linear unit the caller
			// supplied.
			retValue.FalseEasting            = _false_easting;
			retValue.FalseNorthing           = _false_northing;
			// Both standard parallels and the pseudo standard parallel are converted
			// independently. Nothing here checks that they differ or lie in a valid latitude
			// range.
			retValue.StandardParallel_1      = LorlaRel.RTL.__Global.DegToRad(_standard_parallel_1);
			retValue.StandardParallel_2      = LorlaRel.RTL.__Global.DegToRad(_standard_parallel_2);
			retValue.PseudoStandardParallel_1   = LorlaRel.RTL.__Global.DegToRad(_pseudo_standard_parallel_1);
			// The zone is copied as an int with no range check, so zero or negative values reach
			// the result unchanged.
			retValue.Zone                    = _zone;
			retValue.ScaleFactor             = _scale_factor;
			// This field is converted with inline arithmetic rather than DegToRad: 90 degrees
			// gives (90*π)/180 = π/2, about 1.5708. The other three factories use DegToRad for
			// this field.
			retValue.LongitudeOfCenter       = _longitude_of_center*Math.PI/180;
			retValue.LatitudeOfCenter        = LorlaRel.RTL.__Global.DegToRad(_latitude_of_center);
			retValue.Azimuth                 = LorlaRel.RTL.__Global.DegToRad(_azimuth);
			retValue.LongitudeOfPoint_1      = LorlaRel.RTL.__Global.DegToRad(_longitude_of_point_1);
			retValue.LatitudeOfPoint_1       = LorlaRel.RTL.__Global.DegToRad(_latitude_of_point_1);
			retValue.LongitudeOfPoint_2      = LorlaRel.RTL.__Global.DegToRad(_longitude_of_point_2);
			retValue.LatitudeOfPoint_2       = LorlaRel.RTL.__Global.DegToRad(_latitude_of_point_2);
			// The X and Y scales are stored as given, unlike XYPlaneRotation on the following
			// line, which is converted like the other angles.
			retValue.XScale                  = _x_scale;
			retValue.YScale                  = _y_scale;
			retValue.XYPlaneRotation         = LorlaRel.RTL.__Global.DegToRad(_xy_plane_rotation);

			return retValue;
		}

		/// <summary>
		/// Takes the same nineteen arguments in the same order as _CSProjParameter and makes the
		/// same assignments, except that LongitudeOfCenter goes through DegToRad like every other
		/// angle.
		/// </summary>
		private static DRAROVEL_CSProjParameters _CSProjParameter2(double _central_meridian ,
			double _latitude_of_origin ,
			double _false_easting ,
			double _false_northing ,
			double _standard_parallel_1 ,
			double _standard_parallel_2 ,
			double _pseudo_standard_parallel_1 ,
			int _zone ,
			double _scale_factor ,
			double _longitude_of_center ,
			double _latitude_of_center ,
			double _azimuth ,
			double _longitude_of_point_1 ,
			double _latitude_of_point_1 ,
			double _longitude_of_point_2 ,
			double _latitude_of_point_2 ,
			double _x_scale ,
			double _y_scale ,
			double _xy_plane_rotation
			)
		{
			// Each call again gets its own instance, with no state shared with the other
			// factories.
			DRAROVEL_CSProjParameters retValue=new DRAROVEL_CSProjParameters();

			retValue.CentralMeridian         = LorlaRel.RTL.__Global.DegToRad(_central_meridian);
			retValue.LatitudeOfOrigin        = LorlaRel.RTL.__Global.DegToRad(_latitude_of_origin);
			retValue.FalseEasting            = _false_easting;
			retValue.FalseNorthing           = _false_northing;
			retValue.StandardParallel_1      = LorlaRel.RTL.__Global.DegToRad(_standard_parallel_1);
			retValue.StandardParallel_2      = LorlaRel.RTL.__Global.DegToRad(_standard_parallel_2);
			retValue.PseudoStandardParallel_1   = LorlaRel.RTL.__Global.DegToRad(_pseudo_standard_parallel_1);
			retValue.Zone                    = _zone;
			retValue.ScaleFactor             = _scale_factor;
			// This factory uses DegToRad here, matching its other angular fields, whereas
			// _CSProjParameter converts this field with inline arithmetic.
			retValue.LongitudeOfCenter       = LorlaRel.RTL.__Global.DegToRad(_longitude_of_center);
			retValue.LatitudeOfCenter        = LorlaRel.RTL.__Global.DegToRad(_latitude_of_center);
			retValue.Azimuth                 = LorlaRel.RTL.__Global.DegToRad(_azimuth);
			retValue.LongitudeOfPoint_1      = LorlaRel.RTL.__Global.DegToRad(_longitude_of_point_1);
			retValue.LatitudeOfPoint_1       = LorlaRel.RTL.__Global.DegToRad(_latitude_of_point_1);
			retValue.LongitudeOfPoint_2      = LorlaRel.RTL.__Global.DegToRad(_longitude_of_point_2);
			retValue.LatitudeOfPoint_2       = LorlaRel.RTL.__Global.DegToRad(_latitude_of_point_2);
			retValue.XScale                  = _x_scale;
			retValue.YScale                  = _y_scale;
			retValue.XYPlaneRotation         = LorlaRel.RTL.__Global.DegToRad(_xy_plane_rotation);

			return retValue;
		}

		/// <summary>
		/// Its body matches _CSProjParameter2 line for line. None of the four factories delegates
		/// to another, so a change to the conversion rules must be made in each method separately.
		/// </summary>
		private static DRAROVEL_CSProjParameters _CSProjParameter3(double _central_meridian ,
			double _latitude_of_origin ,
			double _false_easting ,
			double _false_northing ,
			double _standard_parallel_1 ,
			double _standard_parallel_2 ,
			double _pseudo_standard_parallel_1 ,
			int _zone ,
			double _scale_factor ,
			double _longitude_of_center ,
			double _latitude_of_center ,
			double _azimuth ,
			double _longitude_of_point_1 ,
			double _latitude_of_point_1 ,
			double _longitude_of_point_2 ,
			double _latitude_of_point_2 ,
			double _x_scale ,
			double _y_scale ,
			double _xy_plane_rotation
			)
		{
			// A new record is created here as well, so results from different factories never
			// alias one another.
			DRAROVEL_CSProjParameters retValue=new DRAROVEL_CSProjParameters();

			retValue.CentralMeridian         = LorlaRel.RTL.__Global.DegToRad(_central_meridian);
			retValue.LatitudeOfOrigin        = LorlaRel.RTL.__Global.DegToRad(_latitude_of_origin);
			retValue.FalseEasting            = _false_easting;
			retValue.FalseNorthing           = _false_northing;
			retValue.StandardParallel_1      = LorlaRel.RTL.__Global.DegToRad(_standard_parallel_1);
			retValue.StandardParallel_2      = LorlaRel.RTL.__Global.DegToRad(_standard_parallel_2);
			retValue.PseudoStandardParallel_1   = LorlaRel.RTL.__Global.DegToRad(_pseudo_standard_parallel_1);
			retValue.Zone                    = _zone;
			retValue.ScaleFactor             = _scale_factor;
			retValue.LongitudeOfCenter       = LorlaRel.RTL.__Global.DegToRad(_longitude_of_center);
			retValue.LatitudeOfCenter        = LorlaRel.RTL.__Global.DegToRad(_latitude_of_center);
			retValue.Azimuth                 = LorlaRel.RTL.__Global.DegToRad(_azimuth);
			retValue.LongitudeOfPoint_1      = LorlaRel.RTL.__Global.DegToRad(_longitude_of_point_1);
			retValue.LatitudeOfPoint_1       = LorlaRel.RTL.__Global.DegToRad(_latitude_of_point_1);
			retValue.LongitudeOfPoint_2      = LorlaRel.RTL.__Global.DegToRad(_longitude_of_point_2);
			retValue.LatitudeOfPoint_2       = LorlaRel.RTL.__Global.DegToRad(_latitude_of_point_2);
			retValue.XScale                  = _x_scale;
			retValue.YScale                  = _y_scale;
			retValue.XYPlaneRotation         = LorlaRel.RTL.__Global.DegToRad(_xy_plane_rotation);

			return retValue;
		}

		/// <summary>
		/// Also identical to _CSProjParameter2 and _CSProjParameter3. A field set here is not
		/// picked up by the other three, so a new field on DRAROVEL_CSProjParameters has to be
		/// assigned in all four methods to keep them consistent.
		/// </summary>
		private static DRAROVEL_CSProjParameters _CSProjParameter4(double _central_meridian ,
			double _latitude_of_origin ,
			double _false_easting ,
			double _false_northing ,
			double _standard_parallel_1 ,
			double _standard_parallel_2 ,
			double _pseudo_standard_parallel_1 ,
			int _zone ,
			double _scale_factor ,
			double _longitude_of_center ,
			double _latitude_of_center ,
			double _azimuth ,
			double _longitude_of_point_1 ,
			double _latitude_of_point_1 ,
			double _longitude_of_point_2 ,
			double _latitude_of_point_2 ,
			double _x_scale ,
			double _y_scale ,
			double _xy_plane_rotation
			)
		{
			DRAROVEL_CSProjParameters retValue=new DRAROVEL_CSProjParameters();

			retValue.CentralMeridian         = LorlaRel.RTL.__Global.DegToRad(_central_meridian);
			retValue.LatitudeOfOrigin        = LorlaRel.RTL.__Global.DegToRad(_latitude_of_origin);
			retValue.FalseEasting            = _false_easting;
			retValue.FalseNorthing           = _false_northing;
			retValue.StandardParallel_1      = LorlaRel.RTL.__Global.DegToRad(_standard_parallel_1);
			retValue.StandardParallel_2      = LorlaRel.RTL.__Global.DegToRad(_standard_parallel_2);
			retValue.PseudoStandardParallel_1   = LorlaRel.RTL.__Global.DegToRad(_pseudo_standard_parallel_1);
			retValue.Zone                    = _zone;
			retValue.ScaleFactor             = _scale_factor;
			retValue.LongitudeOfCenter       = LorlaRel.RTL.__Global.DegToRad(_longitude_of_center);
			retValue.LatitudeOfCenter        = LorlaRel.RTL.__Global.DegToRad(_latitude_of_center);
			retValue.Azimuth                 = LorlaRel.RTL.__Global.DegToRad(_azimuth);
			retValue.LongitudeOfPoint_1      = LorlaRel.RTL.__Global.DegToRad(_longitude_of_point_1);
			retValue.LatitudeOfPoint_1       = LorlaRel.RTL.__Global.DegToRad(_latitude_of_point_1);
			retValue.LongitudeOfPoint_2      = LorlaRel.RTL.__Global.DegToRad(_longitude_of_point_2);
			retValue.LatitudeOfPoint_2       = LorlaRel.RTL.__Global.DegToRad(_latitude_of_point_2);
			retValue.XScale                  = _x_scale;
			retValue.YScale                  = _y_scale;
			// As in the other factories, the plane rotation is the last angle converted, and the
			// record is returned with every parameter assigned exactly once.
			retValue.XYPlaneRotation         = LorlaRel.RTL.__Global.DegToRad(_xy_plane_rotation);

			return retValue;
		}
	}
}
