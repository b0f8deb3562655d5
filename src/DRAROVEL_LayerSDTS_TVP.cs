/*
 * Loads SDTS transfers as read-only layers. DRAROVEL_LayerSDTS_TVP turns point, line and polygon
 * modules into vector shapes with attribute fields, and DRAROVEL_LayerSDTS_RPE turns LT_DDOM
 * modules into a 24-bit grid image. In setUp, both classes open a DRAROVEL_SDTSTransfer on Path,
 * map its XREF datum and system name to CS, then read each matching module by index. PreRecognize
 * opens the same transfer only to check that a suitable module type exists before accepting the
 * path. The vector layer frees the transfer when setUp ends, while the raster layer keeps it and
 * poRL for getLine until doDestroy.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.IO;
	using System.Data;
	using System.Runtime.InteropServices;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Shapes;
   using System.Windows.Forms;
   using LorlaRel.RTL;
   using LorlaRel.NDK;

   /// <summary>
   ///  Class to handle TVP type of SDTS files.
   /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerSDTS_TVP : DRAROVEL_LayerVector
	{
        #region protected

        /// <summary>
        /// SDTS transfer object.
        /// </summary>
        protected DRAROVEL_SDTSTransfer oTransfer = default (DRAROVEL_SDTSTransfer);

        /// <summary>
        /// SDTS reader.
        /// </summary>
        protected DRAROVEL_SDTSIndexedReader oReader = default (DRAROVEL_SDTSIndexedReader);

        /// <summary>
        /// Initialize SDTS transfer.
        /// </summary>
        private void initTransfer(
            )
        {
            // With Config.EditorLicense set, CS is not assigned here and keeps whatever it held
            // before.
            if (Config.EditorLicense)
                return;

          DRAROVEL_SDTS_XREF oXREF = oTransfer.XREF;
          DRAROVEL_CSAbstract r;

          // The datum string selects a geographic system by its EPSG code. That code then serves
          // as the datum of a UTM system, or as the whole system for GEO. A datum not listed here
          // gets the same code as WGS84.
          if (oXREF.sDatum == "NAD27")
            r = __Global.CSGeographicCoordinateSystemList().ByEPSG(4267);
          else if (oXREF.sDatum == "NAD83")
            r = __Global.CSGeographicCoordinateSystemList().ByEPSG(4269);
          else if (oXREF.sDatum == "WGS72")
            r = __Global.CSGeographicCoordinateSystemList().ByEPSG(4322);
          else if (oXREF.sDatum == "WGS84")
            r = __Global.CSGeographicCoordinateSystemList().ByEPSG(4326);
          else   // Unknown datum
            r = __Global.CSGeographicCoordinateSystemList().ByEPSG(4326);

          // Only the system names UTM and GEO are recognised; any other name yields
          // CSUnknownCoordinateSystem.
          if (oXREF.sSystemName == "UTM")
          {
            DRAROVEL_CSAbstract csMethodUTM, csUnitsMeter ;
            csMethodUTM = __Global.CSProjList().ByEPSG(9807) ;
            // UTM parameters come from the zone number alone; for example, nZone 17 gives the
            // default parameters for zone 17 and the name "UTM Zone 17".
            DRAROVEL_CSProjParameters pParams = __Global.CSProjectedCoordinateSystemList().DefaultParamsForUTM(oXREF.nZone) ;
            csUnitsMeter =  __Global.CSUnitsList().ByEPSG(9001) ;
            // Prepare combines the datum code, the metre unit code and the projection method code
            // with the zone parameters into one projected system.
            CS = __Global.CSProjectedCoordinateSystemList().Prepare(
             -1,
             "UTM Zone "+oXREF.nZone.ToString(),
             r.EPSG, csUnitsMeter.EPSG, csMethodUTM.EPSG,
             pParams
             ) ;
          }
          else if (oXREF.sSystemName == "GEO")
            CS = __Global.CSGeographicCoordinateSystemList().ByEPSG(r.EPSG);
          else
            CS = __Global.CSUnknownCoordinateSystem();
        }

        /// <summary>
        /// Initialize SDTS module.
        /// </summary>
        /// <param name="_indx">
        ///  layer index </param>
        private void initModule(int _indx)
        {
            // Reads one vector module in four steps: fetch its indexed reader, declare fields from
            // every referenced attribute module, assemble polygon rings when needed, then turn
            // each feature into a shape.
            if (Config.EditorLicense)
                return;

            int              i, j;
            DRAROVEL_SDTSAttrReader poMDR=null;
            poMDR = null;
            // A module without an indexed reader is skipped, and oReader is left null.
            oReader = oTransfer.GetLayerIndexedReader(_indx);
            if (oReader == null)
                return;

            // Rewinding makes GetNextFeature start again from the module's first feature.
            oReader.Rewind(); 

            /* -------------------------------------------------------------------- */
            /*      Collect the attribute fields, if any.                           */
            /* -------------------------------------------------------------------- */
            DRAROVEL_Strings papszModRefs = oReader.ScanModuleReferences();
            try
            {
                if (papszModRefs.Count > 0)
                {
                    // Each module reference is resolved to a layer index, and that layer's reader
                    // is tried as an attribute module.
                    for (i = 0; i < papszModRefs.Count; i++)
                    {
                        // For a referenced module that is not an attribute reader, the as cast
                        // gives null, and addModuleAttributes returns on null. After the loop,
                        // poMDR holds only the reader of the last reference.
                        poMDR = oTransfer.GetLayerIndexedReader(oTransfer.FindLayer(papszModRefs[i])) as  DRAROVEL_SDTSAttrReader;
                        addModuleAttributes(poMDR);
                        // addModuleAttributes consumed the first record to learn the field layout,
                        // so the reader is rewound for the feature loop to start pairing at the
                        // first record.
                        if (poMDR != null)
                            poMDR.Rewind();
                    }
                }
                else
                {
                    poMDR = null;
                }
            }
            finally
            {
                {
                    // The list passes through an Object local because a ref argument must match
                    // FreeObject's Object parameter exactly. Whatever FreeObject leaves in that
                    // local is cast back.
                    Object TEMP = papszModRefs;
                    __Global.FreeObject(ref TEMP);
                    papszModRefs = (DRAROVEL_Strings)TEMP;
                }
            }

            // assemble polygon rings
            if (oTransfer.GetLayerType(_indx) == DRAROVEL_SDTSLayerType.LT_POLY)
                (oReader as DRAROVEL_SDTSPolygonReader).AssembleRings(oTransfer);

            /* -------------------------------------------------------------------- */
            /*      Read shapes, and apply the attribute to them.                    */
            /* -------------------------------------------------------------------- */
            DRAROVEL_SDTSFeature poFR = oReader.GetNextFeature();
            // Features are read until GetNextFeature returns null. The next one is fetched in the
            // finally block, after the current one has been handled.
            while (poFR != null)
            {
                try
                {
                    DRAROVEL_Shape shp = null;

                    // The shape kind follows the module's layer type. For any other type, shp
                    // stays null, and addShapeAttributes then returns without setting anything.
                    switch (oTransfer.GetLayerType(_indx))
                    {
                        case DRAROVEL_SDTSLayerType.LT_POINT:
                            DRAROVEL_SDTSRawPoint raw_point = poFR as DRAROVEL_SDTSRawPoint;
                            shp = CreateShape(DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionTypeZ);
                            shp.Lock(DRAROVEL_Lock.gisLockProjection);
                            shp.AddPart();
                            // A point feature uses only the first entry of its X, Y and Z arrays.
                            shp.AddPoint3D(__Global.GisPoint3D(raw_point.dfX[0],raw_point.dfY[0],raw_point.dfZ[0]));
                            shp.Unlock() ;
                            break;

                        case DRAROVEL_SDTSLayerType.LT_LINE:
                            DRAROVEL_SDTSRawLine raw_line = poFR as DRAROVEL_SDTSRawLine;
                            shp = CreateShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
                            shp.Lock(DRAROVEL_Lock.gisLockProjection);
                            shp.AddPart();
                            // A line becomes one part holding its nVertices vertices in stored
                            // order, each with its Z value.
                            for (i = 0; i < raw_line.nVertices; i++)
                            {
                                shp.AddPoint3D(__Global.GisPoint3D(raw_line.padfX[i],raw_line.padfY[i],raw_line.padfZ[i]));
                            }
                            shp.Unlock() ;
                            break;

                        case DRAROVEL_SDTSLayerType.LT_POLY:
                            DRAROVEL_SDTSRawPolygon raw_poly = poFR as DRAROVEL_SDTSRawPolygon;

                            shp = CreateShape(DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionTypeZ);

                            // Each ring becomes its own part of the polygon. All rings share one
                            // vertex array, and arRingStart gives the index where each ring
                            // begins.
                            for (i = 0; i < raw_poly.nRings; i++)
                            {
                                shp.Lock(DRAROVEL_Lock.gisLockProjection);
                                shp.AddPart();
                                // A ring's length is the gap to the next ring's start, or to
                                // nVertices for the last ring. For example, nVertices 10 with
                                // starts 0 and 6 gives rings of 6 and 4 vertices.
                                if (i == (raw_poly.nRings - 1))
                                    j = raw_poly.nVertices - raw_poly.arRingStart[i];
                                else
                                    j = raw_poly.arRingStart[i + 1] - raw_poly.arRingStart[i];

                                for (int k = 0; k < j; k++)
                                {
                                    shp.AddPoint3D(__Global.GisPoint3D(raw_poly.arX[raw_poly.arRingStart[i] + k],raw_poly.arY[raw_poly.arRingStart[i] + k],raw_poly.arZ[raw_poly.arRingStart[i] + k]));
                                }
                            }
                            shp.Unlock() ;
                            break;

                        default:
                            break;
                    }

                    // Attributes are paired with features by position. Each feature takes the next
                    // record of poMDR, so the n-th feature receives the n-th record of the last
                    // referenced attribute module.
                    if (poMDR != null)
                    {
                        DRAROVEL_SDTSAttrRecord poAR = poMDR.GetNextFeature() as  DRAROVEL_SDTSAttrRecord;
                        // The record is freed after its values are copied into the shape, even if
                        // copying throws.
                        try
                        {
                            addShapeAttributes(poAR, poFR, shp);
                        }
                        finally
                        {
                            {
                                Object TEMP = poAR;
                                __Global.FreeObject(ref TEMP);
                                poAR = (DRAROVEL_SDTSAttrRecord)TEMP;
                            }
                        }
                    }

                }
                finally
                {
                    // A feature is freed only when the reader reports it is not indexed; with an
                    // indexed reader it is left alone.
                    if (!oReader.IsIndexed())
                    {
                        Object TEMP = poFR;
                        __Global.FreeObject(ref TEMP);
                        poFR = (DRAROVEL_SDTSFeature)TEMP;
                    }
                    poFR = oReader.GetNextFeature();
                }

            }


        }

        /// <summary>
        /// Add module fields.
        /// </summary>
        /// <param name="_reader">
        ///  attribute reader</param>
        private void addModuleAttributes(DRAROVEL_SDTSAttrReader _reader)
        {
            // Declares layer fields from the subfield definitions of the attribute module's first
            // record. The reader is rewound first and is left positioned after that record.
            if (Config.EditorLicense)
                return;

            if (_reader == null)
                return;

            _reader.Rewind();
            DRAROVEL_SDTSAttrRecord poRecord = _reader.GetNextFeature() as DRAROVEL_SDTSAttrRecord;
            // An attribute module with no records adds no fields.
            if (poRecord == null)
                return ;

            try
            {

                DRAROVEL_DDFFieldDefn o = poRecord.poATTR.FieldDefn;
                if (o != null)
                {
                    for (int i = 0; i < o.SubfieldCount; i++)
                    {
                        DRAROVEL_DDFSubfieldDefn poSFDefn = o.GetSubfield(i);

                        int nWidth = poSFDefn.Width;
                        // A declared width of 0 becomes 1, so every integer and string field gets
                        // at least one character.
                        if (nWidth == 0) nWidth = 1;

                        string pszName = poSFDefn.Name;
                        // A name that already exists, from this module or an earlier one, is
                        // skipped. Modules sharing a subfield name therefore map to a single
                        // field.
                        if (FindField(pszName) != -1)
                            continue;
                        
                        // Integer and string fields keep the subfield width. Float fields always
                        // get width 10 with 4 decimals. Subfields of any other data type add no
                        // field.
                        switch (poSFDefn.DataType)
                        {
                            case DRAROVEL_DDFDataType.DDFInt:
                                AddFieldInternal(pszName, DRAROVEL_FieldType.gisFieldTypeNumber, nWidth, 0);
                                break;

                            case DRAROVEL_DDFDataType.DDFFloat:
                                AddFieldInternal(pszName, DRAROVEL_FieldType.gisFieldTypeFloat, 10, 4);
                                break;

                            case DRAROVEL_DDFDataType.DDFString:
                                AddFieldInternal(pszName, DRAROVEL_FieldType.gisFieldTypeString, nWidth,0);
                                break;
                        }
                    }
                }
            }
            finally
            {
                {
                    // The record was read only for its layout and is freed in every case.
                    Object TEMP = poRecord;
                    __Global.FreeObject(ref TEMP);
                    poRecord = (DRAROVEL_SDTSAttrRecord)TEMP;
                }
            }	
        }

        /// <summary>
        /// Add shape specific attributes.
        /// </summary>
        /// <param name="_record">
        ///  attribute record </param>
        /// <param name="_feature">
        ///  sdts feature</param>
        /// <param name="_shape">
        ///  gis shape</param>
        private void addShapeAttributes(
            DRAROVEL_SDTSAttrRecord _record,
            DRAROVEL_SDTSFeature _feature,
            DRAROVEL_Shape _shape
        )
        {
            // Copies the values of the record's ATTR field into the shape. Each value goes to the
            // field whose name matches the subfield, as declared by addModuleAttributes.
            if (Config.EditorLicense)
                return;

            // Nothing is set unless the shape, the feature and the record are all present.
            if (!(_shape != null && _feature != null) || _record == null)
                return;

            // offsetPtr and nBytesConsumed are declared once and carry over across all subfields
            // and all passes of the outer loop.
            int offsetPtr = 0;
            int nBytesConsumed = 0;

            // The outer loop runs once per attribute of the feature, and every pass reads the same
            // poATTR field of this one record. With nAttributes 2 the same values are set twice;
            // with 0, no field is set.
            for (int j = 0; j < _feature.nAttributes; j++)
            {
                DRAROVEL_DDFField poDDField = _record.poATTR;
                // A record with no ATTR field contributes nothing on that pass.
                if (poDDField == null)
                    continue;

                DRAROVEL_DDFFieldDefn o = poDDField.FieldDefn;

                byte[] pachData;
                byte[] pachDataTmp;

                for (int i = 0; i < o.SubfieldCount; i++)
                {
                    DRAROVEL_DDFSubfieldDefn poSFDefn = o.GetSubfield(i);
                    pachDataTmp = _record.poWholeRecord.Data;
                    // GetSubfieldData receives offsetPtr by reference. The value it leaves there
                    // is the position at which the typed getter below reads from the copied record
                    // bytes.
                    pachData = LorlaRel.RTL.__Global.Copy(pachDataTmp,
                        poDDField.GetSubfieldData(poSFDefn, ref offsetPtr,
                        0), pachDataTmp != null ? pachDataTmp.Length : 0);
                    switch (poSFDefn.DataType)
                    {
                        // Each value is read with the same type its field was declared with. A
                        // subfield of any other type is skipped, matching the fields that
                        // addModuleAttributes created.
                        case DRAROVEL_DDFDataType.DDFString:
                            String pszStringValue = oReader.DDFModule.DDFScanString(
                                poSFDefn.GetStringData(pachData,
                                offsetPtr, ref nBytesConsumed),
                                0, 32767);
                            _shape.SetField(poSFDefn.Name, pszStringValue);
                            break;

                        case DRAROVEL_DDFDataType.DDFFloat:
                            double dfFloatValue = poSFDefn.GetFloatData(pachData,
                                offsetPtr, ref nBytesConsumed);
                            _shape.SetField(poSFDefn.Name, dfFloatValue);
                            break;

                        case DRAROVEL_DDFDataType.DDFInt:
                            int nIntValue = poSFDefn.GetIntData(pachData,
                                offsetPtr, ref nBytesConsumed);
                            _shape.SetField(poSFDefn.Name, nIntValue);
                            break;
                    }
                }
            }
        }
        #endregion

        #region public


        #endregion

		#region Protected

        /// <summary>
        /// Opens the transfer at Path, sets CS from its XREF, and builds shapes from every module
        /// except LT_DDOM ones. The transfer is freed in the finally block once the modules are
        /// read, even when reading fails.
        /// </summary>
        protected internal override void setUp()
		{
           if (Config.EditorLicense)
              return;

            try
          {
              base.setUp();

              oTransfer = new DRAROVEL_SDTSTransfer();
              try
              {
                  // If Open fails, no coordinate system or shapes are set, but FFileInfo is still
                  // assigned below.
                  if (oTransfer.Open(Path))
                  {
                      initTransfer();

                      for (int i = 0; i < oTransfer.LayerCount; i++)
                      {
                          // LT_DDOM modules hold raster data, which DRAROVEL_LayerSDTS_RPE reads
                          // instead.
                          if (oTransfer.GetLayerType(i) == DRAROVEL_SDTSLayerType.LT_DDOM)
                              continue;
                          initModule(i);
                      }
                  }
              }
              finally
              {
                  {
                      Object TEMP = oTransfer;
                      __Global.FreeObject(ref TEMP);
                      oTransfer = (DRAROVEL_SDTSTransfer)TEMP;
                  }
              }

              FFileInfo = "SDTS/TVP" ;
            }
            catch (Exception ex)
            {
                // Any failure during setup is rethrown as EGIS_Exception carrying the file-read
                // message and Path; details of the caught exception are not included.
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
            }
			
		}

        protected override void doDestroy()
        {
            // Nothing extra is released here, because oTransfer was already freed at the end of
            // setUp.
            base.doDestroy();
        }

		#endregion
		#region Public

        /// <summary>
        ///   Constructor. Creates a new instance of the layer.
        /// </summary>
        public DRAROVEL_LayerSDTS_TVP()
            : base()
        {
          // Adds ReadOnly to the subtype set inherited from the base constructor: the set is
          // converted to a Set, united with ReadOnly, and converted back.
          FSubType = __Global.ConvertSubTypeSet(
              __Global.ConvertSubTypeSet(this.FSubType) +
              new Set<DRAROVEL_LayerSubType>(DRAROVEL_LayerSubType.ReadOnly)
          );
        }

        /// <summary>
        /// Accepts the path only when the base check passes and the transfer opens with at least
        /// one module whose type lies from LT_POINT to LT_POLY. The transfer is opened just for
        /// this scan and freed afterwards.
        /// </summary>
        public override bool PreRecognize(string _path, ref string _newPath)
        {
          int i;
          bool poly_found = false;

            oTransfer = new DRAROVEL_SDTSTransfer();
            try
            {
                if (oTransfer.Open(_path))
                {
                    for (i = 0; i < oTransfer.LayerCount; i++)
                    {
                        DRAROVEL_SDTSLayerType lt = oTransfer.GetLayerType(i);
                        // The range test follows the enum's declared order, so any type declared
                        // between LT_POINT and LT_POLY also sets the flag.
                        if (lt >= DRAROVEL_SDTSLayerType.LT_POINT && lt <= DRAROVEL_SDTSLayerType.LT_POLY)
                            poly_found = true;
                    }
                }
            }
            finally
            {
                {
                    Object TEMP = oTransfer;
                    __Global.FreeObject(ref TEMP);
                    oTransfer = (DRAROVEL_SDTSTransfer)TEMP;
                }
            }

            // base.PreRecognize is evaluated first, so it always runs and may set _newPath
            // whatever poly_found holds.
            return (base.PreRecognize(_path, ref _newPath) && poly_found);
        }

		#endregion

		#region Nested types

        /// <summary>
        /// Meta class for DRAROVEL_LayerSDTS_TVP.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		public new class MetaClass : DRAROVEL_LayerVector.MetaClass{
			/// <summary>
			/// The one shared metaclass instance, created once during type initialization and
			/// handed out by Instance.
			/// </summary>
			internal static readonly MetaClass fInstance = new MetaClass();

			public MetaClass():base()
			{
			}

		/// <summary>
		/// A singleton instance of MetaClass.
		/// </summary>
			public static MetaClass Instance{
				get {
					return fInstance;
				}
			}

			public override Type ActualType{
                get{
				return typeof(DRAROVEL_LayerSDTS_TVP);
			}
            }

            /// <summary>
            /// Gets a new instance of class DRAROVEL_LayerSDTS_TVP.
            /// </summary>
            /// <returns>
            /// Layer object.
            /// </returns>
			public override object @new(
			)
			{
				// Each call returns a fresh layer built by the public constructor; nothing is
				// loaded until setUp runs.
				return new DRAROVEL_LayerSDTS_TVP();
			}
		}
		#endregion

        /// <summary>
        /// Returns the meta information about this layer.
        /// </summary>
        /// <returns>
        /// An object of type MetaClass for this instance of DRAROVEL_LayerSDTS_TVP.
        /// </returns>
		override public DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			// Every layer of this class returns the same singleton rather than a new metaclass.
			return MetaClass.Instance;
		}

    }

     /// <summary>
     ///  Class to handle RPE type of SDTS files.
     /// </summary>
     [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerSDTS_RPE : DRAROVEL_LayerPixel
	{
        #region protected
        /// <summary>
        /// SDTS transfer object.
        /// </summary>
        protected DRAROVEL_SDTSTransfer oTransfer = default (DRAROVEL_SDTSTransfer);

        /// <summary>
        /// SDTS reader.
        /// </summary>
        protected DRAROVEL_SDTSRasterReader poRL = default (DRAROVEL_SDTSRasterReader);

        /// <summary>
        ///  data size
        /// </summary>
        protected int dataSize;

        /// <summary>
        /// Initialize SDTS transfer.
        /// </summary>
        private void initTransfer(
            )
        {
            // Uses the same datum mapping as the vector layer. Only the UTM branch differs: it
            // builds on method 810063 and its default parameters.
            if (Config.EditorLicense)
                return;

            DRAROVEL_SDTS_XREF oXREF = oTransfer.XREF;
            DRAROVEL_CSAbstract r;

            if (oXREF.sDatum == "NAD27")
                r = __Global.CSGeographicCoordinateSystemList().ByEPSG(4267);
            else if (oXREF.sDatum == "NAD83")
                r = __Global.CSGeographicCoordinateSystemList().ByEPSG(4269);
            else if (oXREF.sDatum == "WGS72")
                r = __Global.CSGeographicCoordinateSystemList().ByEPSG(4322);
            else if (oXREF.sDatum == "WGS84")
                r = __Global.CSGeographicCoordinateSystemList().ByEPSG(4326);
            else   // Unknown datum
                r = __Global.CSGeographicCoordinateSystemList().ByEPSG(4326);

            if (oXREF.sSystemName == "UTM")
            {
                DRAROVEL_CSAbstract csMethodUTM, csUnitsMeter ;
                csMethodUTM = __Global.CSProjList().ByEPSG(810063) ;
                DRAROVEL_CSProjParameters pParams = __Global.CSProjectedCoordinateSystemList().DefaultParams(810063) ;
                // The XREF zone is written into the default parameters before Prepare uses them;
                // for example, nZone 14 also names the system "UTM Zone 14".
                pParams.Zone = oXREF.nZone;
                csUnitsMeter =  __Global.CSUnitsList().ByEPSG(9001) ;
                CS = __Global.CSProjectedCoordinateSystemList().Prepare(
                 -1,
                 String.Format("UTM Zone {0}", oXREF.nZone),
                 r.EPSG, csUnitsMeter.EPSG, csMethodUTM.EPSG,
                 pParams
                 ) ;
            }
            else if (oXREF.sSystemName == "GEO")
                CS = __Global.CSGeographicCoordinateSystemList().ByEPSG(r.EPSG);
            else
                CS = __Global.CSUnknownCoordinateSystem();
        }

        /// <summary>
        /// Initialize layer 
        /// </summary>
        /// <param name="_indx">
        ///  Index of the layer</param>
        private unsafe void initModule(int _indx)
        {
            // Reads the raster module's size, scale, value range, fill value and extent, and
            // describes a 24-bit bitmap. It then sets CS and runs the base setup.
            if (Config.EditorLicense)
                return;

            DRAROVEL_Extent r;
            r = new DRAROVEL_Extent();
            try
            {
                // For a module without a raster reader, nothing else is set and poRL stays null.
                poRL = oTransfer.GetLayerRasterReader(_indx);
                if (poRL == null)
                    return;

                FBitHeight = poRL.YSize;
                FBitWidth = poRL.XSize;
                poRL.GetScale(ref scaleX, ref scaleY);
                FMinZ = (float)poRL.Min;
                FMaxZ = (float)poRL.Max;
                // The fill value becomes the no-data value. getLine compares each sample against
                // it, and the grid parameters use it as GridNoValue.
                FNoDataValue = (float)poRL.Fill;

                // dataSize is the step in bytes between samples. getLine reads Int16 values when
                // it is 2 and Single values for any other value.
                dataSize = poRL.GetRasterType();
                Params.Pixel.GridNoValue = FNoDataValue;

                poRL.GetExtent(ref r.XMin, ref r.YMin, ref r.XMax, ref r.YMax);
                setExtent(r);

                // biSize needs the unsafe sizeof of the header struct, which is why the method is
                // declared unsafe; width and height stay 0 here.
                bitmapInfo.bmiHeader.biSize = (uint)sizeof(TBitmapInfoHeader);
                bitmapInfo.bmiHeader.biWidth = 0;
                bitmapInfo.bmiHeader.biHeight = 0;
                bitmapInfo.bmiHeader.biPlanes = 1;
                // 24 bits per pixel matches the 3-byte stride that getLine writes for each pixel.
                bitmapInfo.bmiHeader.biBitCount = 24;
                bitmapInfo.bmiHeader.biCompression = 0;
                bitmapInfo.bmiHeader.biSizeImage = 0;
                bitmapInfo.bmiHeader.biXPelsPerMeter = 0;
                bitmapInfo.bmiHeader.biYPelsPerMeter = 0;
                bitmapInfo.bmiHeader.biClrUsed = 0;
                bitmapInfo.bmiHeader.biClrImportant = 0;

                IsGridImage = true;
                realBitCount = 24;
                realLineWidth = poRL.XSize;
                intBitCount = realBitCount;
                intLineWidth = realLineWidth;
                redTransp[0] = 1;
                greenTransp[0] = 1;
                blueTransp[0] = 1;

                // CS is assigned from XREF before base.setUp is called.
                initTransfer();

                base.setUp();

                // The file time is recorded only when a file exists at Path.
                if (__Global.SafeFileExists(Path))
                    FAge = __Global.GisFileAge(Path);

                // The size is appended to the description; for example, a 1201 by 1201 raster
                // gives "SDTS/TVP (1201x1201)".
                FFileInfo = String.Format("SDTS/TVP ({0}x{1})", poRL.XSize, poRL.YSize);

            }
            catch (Exception ex)
            {
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// Opens the transfer and keeps it until doDestroy, and getLine later reads blocks through
        /// poRL. Only LT_DDOM modules reach initModule; when several exist, each call overwrites
        /// the raster settings, so the last one wins.
        /// </summary>
        protected internal override void setUp()
        {
            if (Config.EditorLicense)
                return;

            base.setUp();

            oTransfer = new DRAROVEL_SDTSTransfer();

            // If Open fails, no raster is set up, yet FAge is still taken from the file below.
            if (oTransfer.Open(Path))
            {
                for (int i = 0; i < oTransfer.LayerCount; i++)
                {
                    if (oTransfer.GetLayerType(i) != DRAROVEL_SDTSLayerType.LT_DDOM)
                        continue;

                    initModule(i);
                }
            }

        if (__Global.SafeFileExists(Path))
            FAge = __Global.GisFileAge(Path);
        }

        /// <summary>
        /// Fills _bytes bytes of one output row, starting at _offset, with 3-byte colours for the
        /// pixels from _start on, and returns _bytes.
        /// </summary>
        protected internal override int getLine(
            ref byte[] _buffer,
            int _offset,
            int _linenr,
            int _start,
            int _bytes
            )
        {
            if (Config.EditorLicense)
                return 0;

            try
            {
                int ncols, j, start_l, strt, nrows = _bytes;
                // _start and _bytes count output bytes, so dividing by 3 gives pixels; for
                // example, _start 30 and _bytes 30 give start_l 10 and ncols 10.
                ncols = _bytes / 3;
                start_l = _start / 3;
                short psv = 0; float pcv = 0; int ncv;

                // Rows at or beyond FBitHeight write nothing to the buffer but still report
                // _bytes.
                if (_linenr >= FBitHeight)
                    return nrows;

                j = 0;
                byte[] data = null;
                poRL.GetBlock(start_l, _linenr, ref data);
                if (dataSize == 2)
                {
                    // The byte offset of sample start_l in data is start_l * dataSize; for
                    // example, 10 * 2 = 20 for 16-bit cells.
                    strt = start_l * dataSize;
                    // The loop covers all but the last of the ncols pixels: in the example, i runs
                    // from 10 to 18 and j ends at 27.
                    for (int i = start_l; i < start_l + ncols - 1; ++i)
                    {
                        psv = System.BitConverter.ToInt16(data, strt);
                        // A sample equal to the fill value gets colorNoData and sets
                        // makeTransparent. Any other sample takes the ramp colour for its value.
                        if (psv == FNoDataValue)
                        {

                            // Colours are written low byte first, so 0x00AABBCC is stored as CC,
                            // BB, AA.
                            _buffer[_offset + j] = (byte)colorNoData;
                            _buffer[_offset + j + 1] = (byte)(colorNoData >> 8);
                            _buffer[_offset + j + 2] = (byte)(colorNoData >> 16);
                            makeTransparent = true;
                        }
                        else
                        {

                            ncv = (int)GetColorRamp(psv);
                            _buffer[_offset + j] = (byte)ncv;
                            _buffer[_offset + j + 1] = (byte)(ncv >> 8);
                            _buffer[_offset + j + 2] = (byte)(ncv >> 16);
                        }
                        strt += dataSize;
                        j += 3;
                    }

                    // The last pixel takes the colour of psv as the loop left it, which is the
                    // final sample read, or 0 when the loop did not run.
                    if (psv == FNoDataValue){ makeTransparent = true; ncv = colorNoData; }
                    else ncv = (int)GetColorRamp(psv);
                }
                else
                {
                    strt = start_l * dataSize;
                    for (int i = start_l; i < start_l + ncols - 1; ++i)
                    {
                        // Samples in this branch are read as 4-byte floats at strt, with strt
                        // still advancing by dataSize.
                        pcv = System.BitConverter.ToSingle(data, strt);
                        if (pcv == FNoDataValue)
                        {
                            _buffer[_offset + j] = (byte)colorNoData;
                            _buffer[_offset + j + 1] = (byte)(colorNoData >> 8);
                            _buffer[_offset + j + 2] = (byte)(colorNoData >> 16);
                            makeTransparent = true;
                        }
                        else
                        {
                            ncv = (int)GetColorRamp(pcv);
                            _buffer[_offset + j] = (byte)ncv;
                            _buffer[_offset + j + 1] = (byte)(ncv >> 8);
                            _buffer[_offset + j + 2] = (byte)(ncv >> 16);
                        }
                        strt += dataSize;
                        j += 3;

                    }

                    if (pcv == FNoDataValue) { makeTransparent = true; ncv = colorNoData; }
                    else ncv = (int)GetColorRamp(pcv);
                }

                // The last pixel goes into the final three bytes at j, low byte first, by masking
                // and shifting ncv.
                _buffer[_offset + j] = (byte)(ncv & 0xFF);
                ncv = ncv >> 8;
                _buffer[_offset + j + 1] = (byte)(ncv & 0xFF);
                ncv = ncv >> 8;
                _buffer[_offset + j + 2] = (byte)(ncv & 0xFF);
                return nrows;
            }
            catch (Exception ex)
            {
                // Any failure while reading a line is rethrown as EGIS_Exception with the
                // file-read message and Path.
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
            }
        }

        /// <summary>
        /// Frees the transfer and the raster reader kept since setUp, each only if set. It then
        /// calls Dormant before the base teardown.
        /// </summary>
        protected override void doDestroy()
        {
            if (oTransfer != null)
            {
                {
                    Object TEMP = oTransfer;
                    __Global.FreeObject(ref TEMP);
                    oTransfer = (DRAROVEL_SDTSTransfer)TEMP;
                }
            }

            if (poRL != null)
            {
                {
                    Object TEMP = poRL;
                    __Global.FreeObject(ref TEMP);
                    poRL = (DRAROVEL_SDTSRasterReader)TEMP;
                }
            }

            Dormant();
            base.doDestroy();
        }

        /// <summary>
        ///   Constructor. Creates a new instance of the layer.
        /// </summary>
        public DRAROVEL_LayerSDTS_RPE()
            : base()
        {
          FSubType = __Global.ConvertSubTypeSet(
              __Global.ConvertSubTypeSet(this.FSubType) +
              new Set<DRAROVEL_LayerSubType>(DRAROVEL_LayerSubType.ReadOnly)
            );
          // Besides ReadOnly, the layer is flagged as a native grid image.
          FIsNativeGridImage = true;
        }

        /// <summary>
        /// Accepts the path only when the base check passes and at least one module is LT_DDOM. The
        /// transfer is opened just for this scan and freed afterwards.
        /// </summary>
        public override bool PreRecognize(string _path, ref string _newPath)
        {
            int i;
            bool raster_found = false;

            oTransfer = new DRAROVEL_SDTSTransfer();
            try
            {
                if (oTransfer.Open(_path))
                {
                    for (i = 0; i < oTransfer.LayerCount; i++)
                    {
                        if (oTransfer.GetLayerType(i) == DRAROVEL_SDTSLayerType.LT_DDOM)
                            raster_found = true;
                    }
                }
            }
            finally
            {
                {
                    Object TEMP = oTransfer;
                    __Global.FreeObject(ref TEMP);
                    oTransfer = (DRAROVEL_SDTSTransfer)TEMP;
                }
            }

            // The base check runs first in every case, and raster_found then decides the result.
            return (base.PreRecognize(_path, ref _newPath) && raster_found);
        }
		#endregion

		#region Nested types

        /// <summary>
        /// Meta class for DRAROVEL_LayerSDTS_RPE.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		public  new class MetaClass : DRAROVEL_LayerPixel.MetaClass{
			/// <summary>
			/// The one shared metaclass instance, created once during type initialization.
			/// </summary>
			internal static readonly MetaClass fInstance = new MetaClass();

			public MetaClass():base()
			{
			}

		/// <summary>
		/// A singleton instance of MetaClass.
		/// </summary>
			public static MetaClass Instance{
				get {
					return fInstance;
				}
			}

			public override Type ActualType{
                get{
				// Names DRAROVEL_LayerSDTS_RPE as the type this metaclass stands for, matching
				// @new.
				return typeof(DRAROVEL_LayerSDTS_RPE);
			}
            }

            /// <summary>
            /// Gets a new instance of class DRAROVEL_LayerSDTS_RPE.
            /// </summary>
            /// <returns>
            /// Layer object.
            /// </returns>
			public override object @new(
			)
			{
				// Each call returns a fresh raster layer that is not loaded until setUp runs.
				return new DRAROVEL_LayerSDTS_RPE();
			}
		}
		#endregion

        /// <summary>
        /// Returns the meta information about this layer.
        /// </summary>
        /// <returns>
        /// An object of type MetaClass for this instance of DRAROVEL_LayerSDTS_RPE.
        /// </returns>
		override public DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			// Every raster layer returns the same singleton metaclass.
			return MetaClass.Instance;
		}

    
    }

}
