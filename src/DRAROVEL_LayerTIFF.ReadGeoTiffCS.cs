/*
 * Reads the GeoTIFF tags of the current TIFF file and turns their geokeys into the layer's
 * coordinate system, which it assigns to CS. It first reads the raw tag arrays from fileStream at
 * the offsets stored in tiffTags. It then walks the key directory in four-value entries: each
 * known key fills one local variable and is also recorded through UpdateMDS. After the walk it
 * resolves, in this order, the units, ellipsoid, prime meridian, datum, geographic system and
 * projected system, each either looked up by EPSG code or prepared from explicit parameters and
 * earlier results. The model type key decides which of the two systems ends up in CS.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Resources;
	using System.Windows;
	using System.Windows.Media ;

	using System.Drawing.Drawing2D;

	using LorlaRel.RTL;

	/// <summary>
	///   Layer for TIFF, GeoTIFF, BigTIFF and TitaniumTIFF image file.
	/// </summary>
	public partial class DRAROVEL_LayerTIFF : DRAROVEL_LayerPixel
	{
	#region private

		#region GeoTIFF

		/// <summary>
		/// Every early return (failed check, too-short key directory, or a coordinate
		/// transformation code of 32767) leaves CS exactly as it was before the call.
		/// </summary>
		internal protected void readGeoTiffCS
																( )
		{
		  int i; // iterator

			string
			 name = null
			;

		 DRAROVEL_CSUnits
			m_CS_units,
			m_CS_linear_units;

		 double
			CS_equivalent_sphere
		 ;

		 DRAROVEL_CSEllipsoid
			m_CS_ellipse ;
		 DRAROVEL_CSPrimeMeridian
			m_CS_prime_meridian;
		 DRAROVEL_CSDatum
			m_CS_datum;
		 DRAROVEL_CSGeographicCoordinateSystem
			m_CS_geo_cs ;
		 DRAROVEL_CSProjectedCoordinateSystem
			m_CS_proj_cs ;

		// uint_rec holds the GeoKey directory, with every 16-bit value widened to uint; dblb_rec
		// holds the GeoDoubleParams values that float-valued keys point into.
		uint [] uint_rec = null;
		double[] ref_rec = null;
		double[] hot_rec = null;
		byte [] ansi_rec = null;
		double[] dbl_rec = null;
		double[] dblb_rec = null;
		  // Integer key codes start at -1 when absent, unless a default is set below; double
		  // parameters start at NaN so the resolution steps can tell given values from missing
		  // ones.
		  int cs_model, raster_type, cs_geog, cs_datum, cs_prime_mer, geog_linear_units,
			cs_uom, cs_ellipsoid, cs_proj, projection, coord_trans, cs_proj_uom,
			b;
		  string citation, geog_citation, proj_citation, vert_citation ;
		  double prime_mer_long, geog_linear_size, angular_size, semi_major, semi_minor,
			inv_flattening, proj_linear_size, std_parallel1, std_parallel2,
			nat_origin_long, nat_origin_lat, false_easting, false_northing,
			false_origin_long, false_origin_lat, false_origin_easting,
			false_origin_northing, center_long, center_lat, center_easting,
			center_northing, scale_at_nat_origin, scale_at_center, azimuth_angle,
			straight_pole_long ;
		  short vert_cs, vert_datum, vert_units ;
		  // Each flag is set only when its component came from an EPSG lookup, and only such
		  // components can later reject a looked-up parent system.
		  bool units_by_epsg, linear_units_by_epsg, ellipse_by_epsg,
			prime_mer_by_epsg, datum_by_epsg, geo_cs_by_epsg ;

		  // When this check fails nothing is read and CS is not assigned.
		  if ( !LicenseHandler.TestUrl( 5216 ) ) return;

		  // GeoKeyDirectoryTag
		  b = findTag( 34735 );
		  if (b != -1)
		  {
			FFileInfoGeoTIFF = "GeoTIFF File" ;
			// For each tag read here, Value is used as the file offset and Count as the number of
			// elements read from there.
			fileStream.Position =tiffTags [b ].Value ;
			LorlaRel.RTL.__Global.SetLength( ref uint_rec, (int)tiffTags[b].Count  );
			// Every directory entry is read as a 16-bit value, matching the GeoTIFF key directory
			// layout.
			for (i = 0; i < (int)tiffTags[b].Count ; i++)
			 uint_rec [i ] = readUInt16(  );
		  }

		  // ModelTiepointTag
		  b = findTag( 33922 );
		  if (b != -1)
		  {
			 fileStream.Position =tiffTags [b ].Value ;
			 LorlaRel.RTL.__Global.SetLength( ref ref_rec, (int)tiffTags[b].Count  );
			 for (i = 0; i < (int)tiffTags[b].Count  ; ++i)
			  ref_rec[ i ]= readFloat(  );
			 // The tie points are only recorded in the metadata; nothing later in this method uses
			 // ref_rec.
			 UpdateMDS(
			  "Map Ref Point Tag",
			  ref_rec
			  );
		  }

		  // ModelTransformationTag
		  b = findTag( 34264 );
		  if (b != -1)
		  {
			 fileStream.Position =tiffTags [b ].Value ;
			 LorlaRel.RTL.__Global.SetLength( ref hot_rec, (int)tiffTags[b].Count  );
			 for (i = 0; i < (int)tiffTags[b].Count  ; ++i)
			  hot_rec[ i ]= readFloat(  );
			 // The transformation matrix is likewise only recorded and plays no part in resolving
			 // the coordinate system.
			 UpdateMDS(
			  "Precice Ref Point Tag",
			  hot_rec
			  );
		  }

		  // ModelPixelScaleTag
		  b = findTag( 33550 );
		  if (b != -1)
		  {
			 fileStream.Position =tiffTags [b ].Value ;
			 LorlaRel.RTL.__Global.SetLength( ref dbl_rec, (int)tiffTags[b].Count  );
			 for (i = 0; i < (int)tiffTags[b].Count  ; ++i)
			  dbl_rec[ i ]= readFloat(  );
			 // The pixel scale is only recorded and is not used by the resolution below.
			 UpdateMDS(
			  "Pixel Scale Tag",
			  dbl_rec
			  );
		  }

		  // GeoAsciiParamsTag
		  b = findTag( 34737 );
		  if (b != -1)
		  {
			fileStream.Position = tiffTags[b].Value;
			LorlaRel.RTL.__Global.SetLength(ref ansi_rec, (int)tiffTags[b].Count);
			// Count bytes are read in one call; the null guard turns a missing buffer into a
			// zero-length read.
			fileStream.Read(ansi_rec, ansi_rec != null ? ansi_rec.Length : 0);

			// All ASCII parameters end up in one string, and each citation key later passes it
			// together with its own entry to readTagString.
			name = __Global.ConvertAnsiString(ansi_rec);
		  }

		  // GeoDoubleParamsTag
		  b = findTag( 34736 );
		  if (b != -1)
		  {
			 fileStream.Position =tiffTags [b ].Value ;
			 LorlaRel.RTL.__Global.SetLength( ref dblb_rec, (int)tiffTags[b].Count  );
			 // If this tag is absent, dblb_rec stays null but is still passed to every readFloat
			 // call for double-valued keys.
			 for (i = 0; i < (int)tiffTags[b].Count  ; ++i)
			  dblb_rec[ i ]= readFloat(  );
		  }

		  // The directory needs its four header values plus at least one more, so a length of 4 or
		  // less ends the method here.
		  if ((uint_rec == null) || (uint_rec.Length-1 <4))
			 return;

		  cs_model = -1;
		  raster_type = -1;
		  citation = "";
		  cs_geog = -1;
		  geog_citation = "";
		  cs_datum = -1;
		  // This default and the other three unit defaults lie inside the EPSG range tested below,
		  // so the explicit size fallbacks apply only when a key sets the code to 0 or to 32767 or
		  // above.
		  cs_prime_mer = 8901;
		  prime_mer_long = Double.NaN;
		  geog_linear_units = 9001;
		  geog_linear_size = Double.NaN;
		  cs_uom = 9102;
		  angular_size = Double.NaN;
		  cs_ellipsoid = -1;
		  semi_major = Double.NaN;
		  semi_minor = Double.NaN;
		  inv_flattening = Double.NaN;
		  cs_proj = -1;
		  proj_citation = "";
		  projection = -1;
		  coord_trans = -1;
		  cs_proj_uom = 9001;
		  proj_linear_size = Double.NaN;
		  std_parallel1 = Double.NaN;
		  std_parallel2 = Double.NaN;
		  nat_origin_long = Double.NaN;
		  nat_origin_lat = Double.NaN;
		  false_easting = Double.NaN;
		  false_northing = Double.NaN;
		  false_origin_long = Double.NaN;
		  false_origin_lat = Double.NaN;
		  false_origin_easting = Double.NaN;
		  false_origin_northing = Double.NaN;
		  center_long = Double.NaN;
		  center_lat = Double.NaN;
		  center_easting = Double.NaN;
		  center_northing = Double.NaN;
		  scale_at_nat_origin = Double.NaN;
		  scale_at_center = Double.NaN;
		  azimuth_angle = Double.NaN;
		  straight_pole_long = Double.NaN;
		  vert_cs = -1;
		  vert_citation = "";
		  vert_datum = -1;
		  vert_units = -1;

		  // Starting at 4 skips the header; each key occupies four values, with the key ID first,
		  // so i visits 4, 8, 12 and so on up to the end of the array.
		  for (i = 4; i <= uint_rec.Length-1; i += 4) {
			switch (uint_rec[i]) {
			  case 1024 : // GTModelTypeGeoKey
				  // readTagValue gets the whole entry through its start index i, not just the ID.
				  cs_model = readTagValue(uint_rec,i);
				  UpdateMDS("GTModelType", cs_model);
				  break;
			  case 1025 : // GTRasterTypeGeoKey
				  raster_type = readTagValue(uint_rec,i);
				  UpdateMDS("GTRasterType", raster_type);
				  break;
			  case 1026 : // GTCitationGeoKey
				  citation = readTagString(name, uint_rec, i);
				  UpdateMDS("GTCitation", citation);
				  break;
			  case 2048 : // GeographicTypeGeoKey
				  cs_geog = readTagValue(uint_rec,i);
				  UpdateMDS("GeographicType", cs_geog);
				  break;
			  case 2049 : // GeogCitationGeoKey
				  geog_citation = readTagString(name, uint_rec, i);
				  UpdateMDS("GeogCitation", geog_citation);
				  break;
			  case 2050 : // GeogGeodeticDatumGeoKey
				  cs_datum = readTagValue(uint_rec,i );
				  UpdateMDS("GeogGeodeticDatum", cs_datum);
				  break;
			  case 2051 : // GeogPrimeMeridianGeoKey
				  cs_prime_mer = readTagValue(uint_rec,i );
				  UpdateMDS("GeogPrimeMeridian", cs_prime_mer);
				  break;
			  case 2061 : // GeogPrimeMeridianLongGeoKey
				  // This readFloat overload takes the double parameter array along with the entry,
				  // so the key's value comes from GeoDoubleParamsTag.
				  prime_mer_long = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("GeogPrimeMeridianLong", prime_mer_long);
				  break;
			  case 2052 : // GeogLinearUnitsGeoKey
				  geog_linear_units = readTagValue(uint_rec,i );
				  UpdateMDS("GeogLinearUnits", geog_linear_units);
				  break;
			  case 2053 : // GeogLinearUnitSizeGeoKey
				  geog_linear_size = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("GeogLinearUnitSize", geog_linear_size);
				  break;
			  case 2054 : // GeogAngularUnitsGeoKey
				  cs_uom = readTagValue(uint_rec,i );
				  UpdateMDS("GeogAngularUnits", cs_uom);
				  break;
			  case 2055 : // GeogAngularUnitSizeGeoKey
				  angular_size = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("GeogAngularUnitSize", angular_size);
				  break;
			  case 2056 : // GeogEllipsoidGeoKey
				  cs_ellipsoid = readTagValue(uint_rec,i );
				  UpdateMDS("GeogEllipsoid", cs_ellipsoid);
				  break;
			  case 2057 : // GeogSemiMajorAxisGeoKey
				  semi_major = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("GeogSemiMajorAxis", semi_major);
				  break;
			  case 2058 : // GeogSemiMinorAxisGeoKey
				  semi_minor = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("GeogSemiMinorAxis", semi_minor);
				  break;
			  case 2059 : // GeogInvFlatteningGeoKey
				  inv_flattening = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("GeogInvFlattening", inv_flattening);
				  break;
			  // This key is recognised but neither stored nor recorded.
			  case 2060 : // GeogAzimuthUnitsGeoKey - ignored
				  break;
			  case 3072 : // ProjectedCSTypeGeoKey
				  cs_proj = readTagValue(uint_rec,i );
				  UpdateMDS("ProjectedCSType", cs_proj);
				  break;
			  case 3073 : // PCSCitationGeoKey
				  proj_citation = readTagString(name, uint_rec, i);
				  UpdateMDS("PCSCitation", proj_citation);
				  break;
			  case 3074 : // ProjectionGeoKey
				  projection = readTagValue(uint_rec,i );
				  UpdateMDS("Projection", projection);
				  break;
			  case 3075 : // ProjCoordTransGeoKey
				  coord_trans = readTagValue(uint_rec,i );
				  UpdateMDS("ProjCoordTrans", coord_trans);
				  // Returning here skips all remaining keys and all resolution, so CS is not
				  // assigned.
				  if (coord_trans == 32767)
					 return;
				  break;
			  case 3076 : // ProjLinearUnitsGeoKey
				  cs_proj_uom = readTagValue(uint_rec,i );
				  UpdateMDS("ProjLinearUnits", cs_proj_uom);
				  break;
			  case 3077 : // ProjLinearUnitSizeGeoKey
				  proj_linear_size = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjLinearUnitSize", proj_linear_size);
				  break;
			  case 3078 : // ProjStdParallel1GeoKey
				  std_parallel1 = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjStdParallel1", std_parallel1);
				  break;
			  case 3079 : // ProjStdParallel2GeoKey
				  std_parallel2 = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjStdParallel2", std_parallel2);
				  break;
			  case 3080 : // ProjNatOriginLongGeoKey
				  nat_origin_long = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjNatOriginLong", nat_origin_long);
				  break;
			  case 3081 : // ProjNatOriginLatGeoKey
				  nat_origin_lat = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjNatOriginLat", nat_origin_lat);
				  break;
			  case 3082 : // ProjFalseEastingGeoKey
				  false_easting = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjFalseEasting", false_easting);
				  break;
			  case 3083 : // ProjFalseNorthingGeoKey
				  false_northing = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjFalseNorthing", false_northing);
				  break;
			  case 3084 : // ProjFalseOriginLongGeoKey
				  false_origin_long = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjFalseOriginLong", false_origin_long);
				  break;
			  case 3085 : // ProjFalseOriginLatGeoKey
				  false_origin_lat = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjFalseOriginLat", false_origin_lat);
				  break;
			  case 3086 : // ProjFalseOriginEastingGeoKey
				  false_origin_easting = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjFalseOriginEasting", false_origin_easting);
				  break;
			  case 3087 : // ProjFalseOriginNorthingGeoKey
				  false_origin_northing = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjFalseOriginNorthing", false_origin_northing);
				  break;
			  case 3088 : // ProjCenterLongGeoKey
				  center_long = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjCenterLong", center_long);
				  break;
			  case 3089 : // ProjCenterLatGeoKey
				  center_lat = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjCenterLat", center_lat);
				  break;
			  case 3090 : // ProjCenterEastingGeoKey
				  center_easting = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjCenterEasting", center_easting);
				  break;
			  case 3091 : // ProjCenterNorthingGeoKey
				  center_northing = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjCenterNorthing", center_northing);
				  break;
			  case 3092 : // ProjScaleAtNatOriginGeoKey
				  scale_at_nat_origin = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjScaleAtNatOrigin", scale_at_nat_origin);
				  break;
			  case 3093 : // ProjScaleAtCenterGeoKey
				  scale_at_center = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjScaleAtCenter", scale_at_center);
				  break;
			  case 3094 : // ProjAzimuthAngleGeoKey
				  azimuth_angle = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjAzimuthAngle", azimuth_angle);
				  break;
			  case 3095 : // ProjStraightVertPoleLongGeoKey
				  straight_pole_long = readFloat ( dblb_rec, uint_rec, i );
				  UpdateMDS("ProjStraightVertPoleLong", straight_pole_long);
				  break;
			  case 4096 : // VerticalCSTypeGeoKey
				  // The cast to short wraps values above 32767; for example, 32768 becomes -32768.
				  vert_cs = (short)readTagValue(uint_rec,i );
				  UpdateMDS("VerticalCSType", vert_cs);
				  break;
			  case 4097 : // VerticalCitationGeoKey
				  vert_citation = readTagString(name, uint_rec, i);
				  UpdateMDS("VerticalCitation", vert_citation);
				  break;
			  case 4098 : // VerticalDatumGeoKey
				  vert_datum = (short)readTagValue(uint_rec,i );
				  UpdateMDS("VerticalDatum", vert_datum);
				  break;
			  case 4099 : // VerticalUnitsGeoKey
				  vert_units = (short)readTagValue(uint_rec,i );
				  UpdateMDS("VerticalUnits", vert_units);
				  break;
			  default :
					// A zero key ID is skipped silently, and any other unrecognised ID is recorded
					// as UnknownKey with its number.
					if (uint_rec[i] != 0  )
					{
						UpdateMDS("UnknownKey", ((int)uint_rec [i ]));
					}
					break;
			}
		  }

		  units_by_epsg = false;
		  linear_units_by_epsg = false;
		  ellipse_by_epsg = false;
		  prime_mer_by_epsg = false;
		  datum_by_epsg = false;
		  geo_cs_by_epsg = false;

		  m_CS_units = null;
		  // Only codes strictly between 0 and 32767 are looked up by EPSG; anything else falls
		  // back to the explicit unit size, if one was given.
		  if ((cs_uom > 0) && (cs_uom < 32767))
		  {
			 m_CS_units = __Global.CSUnitsList().ByEPSG(cs_uom);
			 units_by_epsg = true;
		  }
		  else if (!__Global.IsNan(angular_size))
		  {
			 // A prepared unit gets EPSG -1, so the EPSG comparisons below treat it as its own
			 // distinct unit.
			 m_CS_units = __Global.CSUnitsList().Prepare(
				-1, "Unknown", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, angular_size);
		  }
		  m_CS_linear_units = null;
		  if ((cs_proj_uom > 0) && (cs_proj_uom < 32767))
		  {
			 m_CS_linear_units = __Global.CSUnitsList().ByEPSG(cs_proj_uom);
			 linear_units_by_epsg = true;
		  }
		  else if (!__Global.IsNan(proj_linear_size))
		  {
			 m_CS_linear_units = __Global.CSUnitsList().Prepare(
				-1, "Unknown", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, proj_linear_size);
		  }
		  m_CS_ellipse = null;
		  if ((cs_ellipsoid > 0) && (cs_ellipsoid < 32767))
		  {
			 m_CS_ellipse = __Global.CSEllipsoidList().ByEPSG(cs_ellipsoid);
			 ellipse_by_epsg = true;
		  }
		  else if (!__Global.IsNan(semi_major))
		  {
			 // CS_equivalent_sphere holds an inverse flattening: semi_major 6378137 and semi_minor
			 // 6356752.314 give 6378137 / 21384.686 ≈ 298.257. Equal axes give +Infinity under
			 // double division, and it stays 0 when neither the minor axis nor the inverse
			 // flattening is known.
			 CS_equivalent_sphere = 0;
			 if (!__Global.IsNan(semi_minor))
				CS_equivalent_sphere = semi_major / (semi_major - semi_minor);
			 else if (!__Global.IsNan(inv_flattening))
				CS_equivalent_sphere = inv_flattening;
			 m_CS_ellipse = __Global.CSEllipsoidList().Prepare(
				-1, "Unknown", semi_major, CS_equivalent_sphere);
		  }


		  m_CS_prime_meridian = null;
		  if ((cs_prime_mer > 0) && (cs_prime_mer < 32767))
		  {
			 m_CS_prime_meridian = __Global.CSPrimeMeridianList().ByEPSG(cs_prime_mer);
			 prime_mer_by_epsg = true;
		  }
		  else if (!__Global.IsNan(prime_mer_long))
		  {
			 // The longitude from the key is passed through DegToRad before the meridian is
			 // prepared.
			 m_CS_prime_meridian = __Global.CSPrimeMeridianList().Prepare(
				-1, "Unknown", LorlaRel.RTL.__Global.DegToRad(prime_mer_long));
		  }
		  m_CS_datum = null;
		  if ((cs_datum > 0) && (cs_datum < 32767))
		  {
			 m_CS_datum = __Global.CSDatumList().ByEPSG(cs_datum);
			 datum_by_epsg = true;
		  }
		  else if (m_CS_ellipse!=null)
		  {
			 // A datum is prepared only from an ellipsoid and carries that ellipsoid's EPSG, which
			 // is -1 when the ellipsoid was itself prepared.
			 m_CS_datum = __Global.CSDatumList().Prepare(-1, "Unknown " + m_CS_ellipse.WKT,
				m_CS_ellipse.EPSG, 0);
		  }

		  m_CS_geo_cs = null;
		  if ((cs_geog > 0) && (cs_geog < 32767))
		  {
			 m_CS_geo_cs = __Global.CSGeographicCoordinateSystemList().ByEPSG(cs_geog);
			 geo_cs_by_epsg = true;
		  }
		  // If any of these three components is missing, the looked-up geographic system is kept
		  // unchecked, or stays null.
		  if (
			 (m_CS_datum != null ) &&
			 (m_CS_prime_meridian !=null ) &&
			 (m_CS_units !=null ) )
		  {
			 if ( m_CS_geo_cs != null )
			 {
				// Only a component that came from an EPSG code can reject the looked-up system;
				// the first mismatch found discards it.
				if ((m_CS_geo_cs.Datum.EPSG != m_CS_datum.EPSG ) && datum_by_epsg)
				  m_CS_geo_cs = null;
				else if ((m_CS_geo_cs.PrimeMeridian.EPSG != m_CS_prime_meridian.EPSG ) &&
					  prime_mer_by_epsg)
				  m_CS_geo_cs = null;
				else if ((m_CS_geo_cs.Units.EPSG != m_CS_units.EPSG ) && units_by_epsg)
				  m_CS_geo_cs = null;
			 }
			 if (m_CS_geo_cs == null)
			 {
				// The replacement is built from the EPSG codes of the resolved datum, prime
				// meridian and units.
				m_CS_geo_cs = __Global.CSGeographicCoordinateSystemList().Prepare(
				   -1, "Dynamic from WKT: " +m_CS_datum.WKT, m_CS_datum.EPSG,
				   m_CS_prime_meridian.EPSG, m_CS_units.EPSG
				);
			 }
		  }

		  m_CS_proj_cs = null;
		  if ((cs_proj > 0) && (cs_proj < 32767))
		  {
			 m_CS_proj_cs = __Global.CSProjectedCoordinateSystemList().ByEPSG(cs_proj);
		  }

		  if ( (m_CS_proj_cs != null ) && (m_CS_geo_cs !=null ) )
		  {
			 // geo_cs_by_epsg reflects only whether cs_geog was in range, so it stays true even
			 // when the looked-up geographic system was replaced above.
			 if ((m_CS_proj_cs.Geocs.EPSG != m_CS_geo_cs.EPSG) && geo_cs_by_epsg)
			 {
				// The rebuilt system keeps the looked-up units, projection and parameters but
				// takes the resolved geographic system.
				m_CS_proj_cs = __Global.CSProjectedCoordinateSystemList().Prepare(
				   -1, "Dynamic from WKT: " +m_CS_proj_cs.WKT, m_CS_geo_cs.EPSG,
				   m_CS_proj_cs.Units.EPSG , m_CS_proj_cs.Projection.EPSG,
				   m_CS_proj_cs.Projection.Parameters);
			 }
		  }

		  if ((m_CS_proj_cs != null ) && (m_CS_linear_units !=null ) )
		  {
			 // This comparison sees the system after any rebuild above, so both replacements can
			 // happen in turn.
			 if ((m_CS_proj_cs.Units.EPSG != m_CS_linear_units.EPSG) && linear_units_by_epsg)
			 {
				m_CS_proj_cs = __Global.CSProjectedCoordinateSystemList().Prepare(
				   -1, "Dynamic from WKT: " +m_CS_proj_cs.WKT,
				   m_CS_proj_cs.Geocs.EPSG,
				   m_CS_linear_units.EPSG ,
				   m_CS_proj_cs.Projection.EPSG,
				   m_CS_proj_cs.Projection.Parameters);
			 }
		  }

		  // Because cs_proj_uom defaults to an in-range code, this runs for any file without
		  // ProjectedCSType whenever a geographic system and linear units were resolved, including
		  // purely geographic files.
		  if ((m_CS_proj_cs == null) && (m_CS_geo_cs != null) && (m_CS_linear_units != null))
		  {
			 m_CS_proj_cs = PrepareProjectedCS(m_CS_geo_cs, m_CS_linear_units, coord_trans,
				nat_origin_long, nat_origin_lat, scale_at_nat_origin,
				false_easting, false_northing, center_long, center_lat,
				azimuth_angle, scale_at_center, std_parallel1,
				center_easting, center_northing, false_origin_long,
				false_origin_lat, std_parallel2, straight_pole_long,
				proj_citation, projection);
		  }

		  // Model 1 takes the projected system and model 2 the geographic one; any other value,
		  // including the -1 left when the key is absent, yields the unknown system.
		  switch (cs_model)
		  {
			 case 1: // projected model
				if (m_CS_proj_cs != null)
				  CS = m_CS_proj_cs;
				else
				  CS = __Global.CSUnknownCoordinateSystem();
				break;
			 case 2: // geographic model
				if (m_CS_geo_cs != null)
				  CS = m_CS_geo_cs;
				else
				  CS = __Global.CSUnknownCoordinateSystem();
				break;
			 default:
				CS = __Global.CSUnknownCoordinateSystem();
				break;
		  }
		}
		#endregion

	#endregion
   }
}
