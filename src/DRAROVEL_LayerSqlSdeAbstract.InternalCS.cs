/*
 * Reads the SDE coordinate parameters (false origins, XY/Z/M scales and up to three spatial-index
 * grid sizes) from the layer's SQL parameter list into shared fields, then derives any missing
 * ones from a source layer. prepareInternalCS calls readInternalCS, which reports through ref
 * flags which values fell back to defaults. Only those flagged values are then computed from the
 * source layer's extent and its Z/M ranges. indexRecordsCount uses the resulting falseX, falseY
 * and a grid size to count the grid cells a shape covers.
 */
using System;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Internal
	/// SDE base layer
	/// </summary>
	public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
	{
		// read custom coordinate system
		// If any of the initFalse or initScale are initialized with true value then it means that they were initialized with defaults
		protected internal void readInternalCS(ref bool _initFalseX, ref bool _initFalseY,
												ref bool _initScaleXY, ref bool _initFalseZ, 
												ref bool _initScaleZ, ref bool _initFalseM, 
												ref bool _initScaleM
											  )
		{
			// In compatibility-version-3 mode nothing is read, so the fields and the caller's
			// flags stay as they were.
			if(LorlaRel.NDK.__Global.is_compat_version_3)
			{
				return;
			}
			try {
				// Any exception from the lookup or the parse marks the value as defaulted: 0 for
				// false origins and 1 for scales, as in the blocks that follow.
				falseX = __Global.DotStrToFloat(FSQLParameters.get_ValueFromIndex((int)DRAROVEL_SQLSubFieldsType.SS_FALSE_X));
				_initFalseX = false;
			}
			catch ( Exception _ex)
			{
				_initFalseX = true;
				falseX = 0.0d;
			}

			try
			{
				falseY = __Global.DotStrToFloat(FSQLParameters.get_ValueFromIndex((int)DRAROVEL_SQLSubFieldsType.SS_FALSE_Y));
				_initFalseY = false;
			}
			catch ( Exception _ex)
			{
				_initFalseY = true;
				falseY = 0.0d;
			}

			try
			{
				scaleXY = __Global.DotStrToFloat(FSQLParameters.get_ValueFromIndex((int)DRAROVEL_SQLSubFieldsType.SS_SCALE_XY));
				_initScaleXY = false;
			}
			catch ( Exception _ex)
			{
				_initScaleXY = true;
				scaleXY = 1.0d;
			}

			try
			{
				falseZ = __Global.DotStrToFloat(FSQLParameters.get_ValueFromIndex((int)DRAROVEL_SQLSubFieldsType.SS_FALSE_Z));
				_initFalseZ = false;
			}
			catch ( Exception _ex)
			{
				_initFalseZ = true;
				falseZ = 0.0d;
			}
			
			try
			{
				scaleZ = __Global.DotStrToFloat(FSQLParameters.get_ValueFromIndex((int)DRAROVEL_SQLSubFieldsType.SS_SCALE_Z));
				_initScaleZ = false;
			}
			catch ( Exception _ex)
			{
				_initScaleZ = true;
				scaleZ = 1.0d;
			}

			try
			{
				falseM = __Global.DotStrToFloat(FSQLParameters.get_ValueFromIndex((int)DRAROVEL_SQLSubFieldsType.SS_FALSE_M));
				_initFalseM = false;
			}
			catch ( Exception _ex)
			{
				_initFalseM = true;
				falseM = 0.0d;
			}

			try
			{
				scaleM = __Global.DotStrToFloat(FSQLParameters.get_ValueFromIndex((int)DRAROVEL_SQLSubFieldsType.SS_SCALE_M));
				_initScaleM = false;
			}
			catch ( Exception _ex)
			{
				_initScaleM = true;
				scaleM = 1.0d;
			}

			try
			{
				idxGridSize1 = __Global.DotStrToFloat(FSQLParameters.get_ValueFromIndex((int)DRAROVEL_SQLSubFieldsType.SS_INDEX));
				// A zero or negative first grid falls back to 1000, so the divisions by
				// idxGridSize1 later never divide by zero.
				if (idxGridSize1 <= 0) idxGridSize1 = 1000.0d;
			}
			catch ( Exception _ex)
			{
				idxGridSize1 = 1000.0d;
			}

			try
			{
				// ST_GEOMETRY documentation
				// This value must be greater than zero or equal to zero.
				idxGridSize2 = __Global.DotStrToFloat(FSQLParameters.get_ValueFromIndex((int)DRAROVEL_SQLSubFieldsType.SS_INDEX2));
				// For example, with grid1 = 1000 and grid2 = 2000 the ratio is 2, which is below
				// 3, so grid2 is raised to 3000.
				if (idxGridSize2 < 0) idxGridSize2 = 0.0d;
				// ST_GEOMETRY documentation
				// If the value for index_grid_2 is greater than 0, it must be greater than or equal to three times the index_grid_1 value. If it is not, a multi-resolution index is not created
				if (idxGridSize2 > 0 && idxGridSize2 / idxGridSize1 < 3) idxGridSize2 = idxGridSize1 * 3;
			}
			catch ( Exception _ex)
			{
				idxGridSize2 = 0.0d;
			}
			
			try
			{
				// This is checked against grid2 after grid2 has been adjusted. If grid2 is 0 and
				// grid3 is positive, the ratio is infinite, so grid3 is kept as read.
				idxGridSize3 = __Global.DotStrToFloat(FSQLParameters.get_ValueFromIndex((int)DRAROVEL_SQLSubFieldsType.SS_INDEX3));
				if (idxGridSize3 < 0) idxGridSize3 = 0.0d;
				// ST_GEOMETRY documentation
    			// If the value for index_grid_3 is greater than 0, it must be greater than or equal to three times the
			 	// index_grid_2 value. If it is not, a three grid index is not created.
				if (idxGridSize3 > 0 && idxGridSize3 / idxGridSize2 < 3) idxGridSize3 = idxGridSize2 * 3;	
			}
			catch ( Exception _ex)
			{
				idxGridSize3 = 0.0d;
			}
		
		}
		
		// set custom coordinate system
		protected internal void prepareInternalCS(DRAROVEL_LayerVector _layer, DRAROVEL_ShapeType _type)
		{
			// The flags start false, and readInternalCS sets each one it had to default.
			DRAROVEL_Shape shp;
			bool assign_first;
			bool initFalseX = false, initFalseY = false, initScaleXY = false,
				initFalseZ = false, initScaleZ = false, initFalseM = false, initScaleM = false;

			if(LorlaRel.NDK.__Global.is_compat_version_3)
			{
				return;
			}
			if ( _layer == null )
				return;

			// GDB and DB2 storage get fixed constants and return before any parameter is read or
			// any layer data is used.
			if ((storageName == LorlaRel.RTL.__Global.UpperCase("GDB")) || //GDB
				(storageName == LorlaRel.RTL.__Global.UpperCase("DB2"))) //DB2
			{
				falseX = 877300.0d;
				falseY = -10001300.0d;
				scaleXY = 10000.0d;
				falseZ = 0.0d;
				scaleZ = 1.0d;
				falseM = 0.0d;
				scaleM = 1.0d;
				idxGridSize1 = -6.0d;
				idxGridSize2 = 0.0d;
				idxGridSize3 = 0.0d;

				return;
			}
			readInternalCS(ref initFalseX, ref initFalseY, ref initScaleXY, ref initFalseZ, ref initScaleZ, ref initFalseM, ref initScaleM);

			// This override comes after reading, so the falseX and falseY derivations below divide
			// by these grid values.
			if (storageName == LorlaRel.RTL.__Global.UpperCase("SQL SERVER")) //SQL SERVER
			{
				idxGridSize1 = -2.0d;
				idxGridSize2 = 0;
				idxGridSize3 = 0;
			}

			if ( initFalseX == true )
			{
				// This centres the extent inside whole grid cells. With XMin 0, XMax 2500 and grid
				// 1000: Ceil(2.5) = 3 cells, 3000 − 2500 = 500 spare, half is 250, so falseX =
				// −250.
				falseX = _layer.Extent.XMin - ((
					LorlaRel.RTL.__Global.Ceil( (_layer.Extent.XMax - _layer.Extent.XMin) / idxGridSize1 ) *
					idxGridSize1 - (_layer.Extent.XMax - _layer.Extent.XMin)) / 2);
			}

			if ( initFalseY == true )
			{
				falseY = _layer.Extent.YMin - ((
					LorlaRel.RTL.__Global.Ceil( (_layer.Extent.YMax - _layer.Extent.YMin) / idxGridSize1 ) *
					idxGridSize1 - (_layer.Extent.YMax - _layer.Extent.YMin)) / 2);
			}

			if ( initScaleXY == true )
				this.scaleXY = getScaleXY( _layer.Extent.XMax, _layer.Extent.YMax );

			// Z and M values are derived only when isNewVersion is set.
			if (isNewVersion)
			{

				// The last shape is used to sample the layer's dimension. If there is none, the
				// method returns with Z/M left as readInternalCS set them.
				shp = _layer.GetShape( _layer.GetLastUid() );
				if ( shp == null )
					return;

				if (shp.Dimension != DRAROVEL_DimensionType.Unknown && shp.Dimension != DRAROVEL_DimensionType.XY)
				{
					try	{
						assign_first = true;
						// This scans every shape in the whole world. The finally block advances
						// the cursor even if the body throws.
						shp = _layer.FindFirst( __Global.GisWholeWorld(), "", null, "", true );
						while ( shp != null )
						{
							try
							{
								if ( shp != null && !shp.IsDeleted )
								{
									if ( assign_first )
									{
										// The first non-deleted shape resets the ranges to
										// opposite extremes so Min/Max can accumulate. If that
										// shape lacks Z or M, those ranges keep their earlier
										// values.
										if (shp.Dimension == DRAROVEL_DimensionType.XYZ || shp.Dimension == DRAROVEL_DimensionType.XYZM)
										{
											ZMin = 1.7e+308;
											ZMax = -1.7e+308;
										}

										if (shp.Dimension == DRAROVEL_DimensionType.XYM || shp.Dimension == DRAROVEL_DimensionType.XYZM)
										{
											MMin = 1.7e+308;
											MMax = -1.7e+308;
										}
										assign_first = false;
									}

									if (shp.Dimension == DRAROVEL_DimensionType.XYZ || shp.Dimension == DRAROVEL_DimensionType.XYZM)
									{
										ZMin = LorlaRel.RTL.__Global.Min( ZMin, shp.PointsZMin );
										ZMax = LorlaRel.RTL.__Global.Max( ZMax, shp.PointsZMax );
									}

									if (shp.Dimension == DRAROVEL_DimensionType.XYM || shp.Dimension == DRAROVEL_DimensionType.XYZM)
									{
										MMin = LorlaRel.RTL.__Global.Min( MMin, shp.PointsMMin );
										MMax = LorlaRel.RTL.__Global.Max( MMax, shp.PointsMMax );
									}
								}
							}
							finally
							{
								shp = _layer.FindNext();
							}
						} // end while
					}
					finally
					{
					}

					// The last shape is fetched again so its dimension decides whether the
					// accumulated ranges are used.
					shp = _layer.GetShape( _layer.GetLastUid() );

					if (shp.Dimension == DRAROVEL_DimensionType.XYZ || shp.Dimension == DRAROVEL_DimensionType.XYZM)
					{
						// This leaves a 10% margin below the minimum. With ZMin 100 and ZMax 200,
						// falseZ = 100 − 10 = 90.
						if ( initFalseZ == true )
							falseZ = ZMin - (ZMax - ZMin) * 0.1;

						if ( initScaleZ == true )
							scaleZ = getScale( ZMax, falseZ );
					}
					else
					{
						// Without a Z dimension, Z resets to the identity regardless of the flags.
						// The same applies to M below.
						falseZ = 0.0d;
						scaleZ = 1.0d;
					}

					if (shp.Dimension == DRAROVEL_DimensionType.XYM || shp.Dimension == DRAROVEL_DimensionType.XYZM)
					{
						if ( initFalseM == true )
							falseM = MMin - (MMax - MMin) * 0.1;

						if ( initScaleM == true )
							scaleM = getScale( MMax, falseM );
					}
					else
					{
						falseM = 0.0d;
						scaleM = 1.0d;
					}
				}
				else
				{
					// Layers with XY or unknown dimension get identity Z and M transforms.
					falseZ = 0.0d;
					scaleZ = 1.0d;
					falseM = 0.0d;
					scaleM = 1.0d;
				}
			} // end isNewVersion
		}

		// calculate number of index records for given grids
		protected internal int indexRecordsCount(DRAROVEL_Shape _shp, double _gridSize)
		{
			// This counts the grid columns times the rows touched by the shape's extent. With
			// falseX/Y 0 and grid 1000, X 500..2500 gives 2 − 0 + 1 = 3 columns and Y 0..900 gives
			// 1 row, so the result is 3.
			int result;
			DRAROVEL_Extent ext = _shp.Extent;
			result = (int)((LorlaRel.RTL.__Global.Trunc((ext.XMax - falseX) / _gridSize) -
				LorlaRel.RTL.__Global.Trunc((_shp.Extent.XMin - falseX) / _gridSize) + 1) *
				(LorlaRel.RTL.__Global.Trunc((_shp.Extent.YMax - falseY) / _gridSize) -
				LorlaRel.RTL.__Global.Trunc((_shp.Extent.YMin - falseY) / _gridSize) + 1));

			return result;
		}
	}
}
