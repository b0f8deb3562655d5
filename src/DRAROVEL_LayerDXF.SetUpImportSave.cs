/*
 * Loads a DXF drawing into this vector layer and writes layers back out in DXF form. setUp reads
 * the file at Path in two passes. The first pass walks header and table groups until the ENTITIES
 * section starts. The second pass sends each entity to its reader; afterwards sublayers are
 * merged, shapes may be clipped to the header extent, and the parse-time lists are freed. Build
 * and SaveData both go through ImportLayer. ImportLayer writes a header and the entities to a
 * temporary file, swaps it in for Path while keeping a backup, then clears and reopens the layer
 * from the file on disk.
 */
using System;
using System.IO;
using LorlaRel.NDK;
using LorlaRel.RTL;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace LorlaRel.NDK
{
	#region DRAROVEL_LayerDXF

		public partial class DRAROVEL_LayerDXF: DRAROVEL_LayerVector
		{
			/// <summary>
			/// Parses the whole file during setup. The layer's shapes, extent and layer lists come
			/// from this pass, not from later lazy reads.
			/// </summary>
			protected internal override void setUp ()
			{
				base.setUp();


				// Declares the four shape types (point, polygon, arc, multipoint) this layer
				// accepts.
				FSupportedShapes = __Global.ConvertShapeSet (
					new Set<DRAROVEL_ShapeType>(
						new DRAROVEL_ShapeType[]{DRAROVEL_ShapeType.gisShapeTypePoint,
											  DRAROVEL_ShapeType.gisShapeTypePolygon,
											  DRAROVEL_ShapeType.gisShapeTypeArc,
											  DRAROVEL_ShapeType.gisShapeTypeMultiPoint      }
					)
				);

				configKeywords();

				// With an empty Path no parsing happens, and setup goes straight to the file age
				// and info text.
				if ( !__Global.IsStringEmpty( Path ) )
				{
					addExtDxfAttributes( this ) ;

					// Opened read-only, with the layer's input and output code pages copied so
					// text in the file is decoded the same way the layer expects.
					dxfStream = new DRAROVEL_BufferedFileStream( Path, DRAROVEL_StreamMode.gisStreamRead);
					dxfStream.CodePage    = CodePage   ;
					dxfStream.OutCodePage = OutCodePage;

					if ( Viewer != null )
						Viewer.BusyPrepare ( this, LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_READ ), new object[]{ Name } ) );

					try
					{
						// Parse state is reset here, so a repeated setUp starts from line zero
						// with fresh matrices. headerExtent starts as the no-world value, and the
						// clip step after parsing runs only if that value has been replaced.
						lineNo = 0;
						progressLines = 0;
						progressPosition = 0;

						isEof = dxfStream.Position >= dxfStream.Size ;
						currentValue = "";
						isBinary = false;
						layerName = gisEtMain;
						ocsMatrix = __Global.mtrx_fill();
						insertMatrix = __Global.mtrx_fill();
						headerExtent = __Global.GisNoWorld3D();
						// Only a first line equal to "AC1027" switches to binary mode, jumping to
						// byte 32. Any other first line rewinds to 0 so that line is read again as
						// a normal group.
						if( dxfStream.ReadLine() == "AC1027" )
						{
							// AutoCAD 2013 version
							isBinary = true;
							dxfStream.Position = 32;
						}else
						{
							// Fallback Stream to the position to where it was set after successfully testing the first lines
							dxfStream.Position = 0;
						}

						try
						{
							bool lEntityTest = false;
							// Each recognised header or table group goes to its handler, and
							// readGroup then advances one group. Only the ENTITIES break skips
							// that advance.
							while ( (!isEof) && (!isGroup(0,
												CODE_EOF)) )
							{
								if( isGroup(9,
												VAR_ACADVER))
									readLineStyle();
								else if( isGroup(2,
												SECTION_TABLES))
									ReadTables();
								else if( isGroup(0,
												CODE_BLOCK))
									registerBlock();
								else if( isGroup(9,
												VAR_EXTMIN))
									readExtMin();
								else if( isGroup(9,
												VAR_EXTMAX))
									readExtMax();
								else if ( isGroup(2,
												SECTION_ENTITIES))
								{
									// The start of the ENTITIES section ends the section loop and is
									// the only way the entity pass below runs; reaching end of
									// stream or EOF first leaves it false.
									lEntityTest = true;
									break;
								}

								readGroup();
							}

							// If nothing was marked active, every known layer name becomes active;
							// ARROWBLOCK is added only when at least one active name exists.
							if ( layersActive.Count == 0 )
							{
								layersActive.AddStrings(layerList);
							}

							if ( layersActive.Count > 0 )
							{
								layersActive.AddObject(ARROWBLOCK, 1);
							}

							addExtensionLayers();

							if( lEntityTest )
							{
								// Step past the ENTITIES group that ended the section loop
								// before scanning entities.
								readGroup();
								// Unlike the section loop, readGroup runs here only for
								// unrecognised groups, so each handler's own reading decides where
								// the next test starts. TEXT, MTEXT, DIMENSION and ATTDEF all go
								// to ReadPoint, TRACE shares the SOLID handler, and point clouds
								// are skipped whole.
								while ( (!isEof) && (!isGroup(0,
											CODE_EOF)) )
								{
									if( isGroup(0,
											CODE_POINT))
										ReadPoint();
									else if( isGroup(0,
											CODE_LINE))
										ReadLine();
									else if( isGroup(0,
											CODE_POLYLINE))
										ReadPolyline();
									else if( isGroup(0,
											CODE_LWPOLYLINE))
										readLwPolyline();
									else if( isGroup(0,
											CODE_TEXT))
										ReadPoint();
									else if( isGroup(0,
											CODE_MTEXT))
										ReadPoint();
									else if( isGroup(0,
											CODE_ARC))
										ReadArc();
									else if( isGroup(0,
											CODE_CIRCLE))
										ReadCircle();
									else if( isGroup(0,
											CODE_DIMENSION))
										ReadPoint();
									else if( isGroup(0,
											CODE_INSERT))
										DoProcessINSERT(null);
									else if( isGroup(0,
											CODE_ELLIPSE))
										ReadArcEllipse();
									else if( isGroup(0,
											CODE_SPLINE))
										readSPLINE();
									else if( isGroup(0,
											CODE_SOLID))
										doProcessSOLID();
									else if( isGroup(0,
											CODE_3DFACE))
										ReadFace3D();
									else if( isGroup(0,
											CODE_TRACE))
										doProcessSOLID();
									else if( isGroup(0,
											CODE_ATTDEF))
										ReadPoint();
									else if( isGroup(0,
											CODE_POINTCLOUD))
										skipToEnd();
									else
										readGroup();
								}
							}

							if (SubLayers != null)
							{
								// Each sublayer's extent is folded into this layer's Extent before
								// its structure is merged, so the final extent covers every
								// sublayer.
								for( int I = 0; I <= SubLayers.Count - 1; I ++ )
								{
									Extent = __Global.GisMaxExtent ( ( SubLayers[ I ] as DRAROVEL_LayerVector ).Extent, Extent ) ;

									MergeStructure( SubLayers[ I ] as DRAROVEL_LayerVector, false ) ;
								}
							}

							// Extent is intersected with the header's XY rectangle (Z is dropped).
							// Shapes whose extent does not touch the result are deleted, walking
							// backwards so Delete never shifts an index still to be visited.
							if ( forceExtent && !__Global.GisIsNoWorld3D (headerExtent))
							{
								// Correct DXF 3D world's dimensions
								Extent = __Global.GisCommonExtent(Extent, __Global.GisExtent(
									headerExtent.XMin, headerExtent.YMin,
									headerExtent.XMax, headerExtent.YMax
								));
								// Correcting shape if it is out of world range
								for (int I = Items.Count-1; I >= 0; I--)
								{
									if ( !__Global.GisIsCommonExtent((Items[I] as DRAROVEL_Shape).Extent, Extent) )
									{
										Items.Delete(I);
									}
								}
							}

							// With no layer names known, they are collected from each shape's
							// FLD_LAYER field; one entry is added per shape, so repeated names are
							// added again.
							if ( layerList.Count == 0 )
							{
								for( int I = 0; I <= Items.Count-1; I ++ )
								{
									layerList.AddObject( __Global.VarToString(( Items[ I ] as DRAROVEL_Shape ).GetField(FLD_LAYER)), 1 ) ;
								}
							}
						}
						catch (System.Exception e)
						{
							// Any failure while parsing is replaced by a file-structure error that
							// carries Path and the current lineNo; the original exception is not
							// passed on.
							throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ), Path, lineNo ) ;
						}
					}
					finally
					{
						// Runs on success and failure alike: the modified flag is cleared, the
						// viewer's busy state is released, and the stream and parse-only lists are
						// freed. layerList and layersActive are kept; doDestroy frees them.
						FIsModified = false ;

						if ( Viewer != null )
							Viewer.BusyRelease ( this ) ;

						// Each field is routed through an object temporary because FreeObject
						// takes a ref object, and whatever it leaves in temp is cast back into the
						// field.
						System.Object temp = dxfStream;
						__Global.FreeObject(ref temp);
						dxfStream = (DRAROVEL_BufferedStream) temp;
						temp = blockPositions;
						__Global.FreeObject(ref temp);
						blockPositions = (DRAROVEL_StringList) temp;
						temp = layerColors;
						__Global.FreeObject(ref temp);
						layerColors = (DRAROVEL_StringList) temp;
						temp = lineTypes;
						__Global.FreeObject(ref temp);
						lineTypes = (DRAROVEL_StringList) temp;
						temp = layerLineTypes;
						__Global.FreeObject(ref temp);
						layerLineTypes = (DRAROVEL_StringList) temp;
						temp = layerLineWeights;
						__Global.FreeObject(ref temp);
						layerLineWeights = (DRAROVEL_StringList) temp;
					}
				}


				// FAge is set only when the file exists, so a layer with no file on disk keeps its
				// previous age.
				if (__Global.SafeFileExists(Path))
				{
					FAge = __Global.GisFileAge( Path );
				}

				FFileInfo = "DXF " + dxfVersion + " File/" ;
			}

			/// <summary>
			/// Frees every list, including layerList and layersActive, before the base teardown.
			/// Fields already freed by setUp pass through FreeObject again.
			/// </summary>
			protected override void doDestroy          ()
			{
				System.Object temp = layerList;
				__Global.FreeObject(ref temp);
				layerList = (DRAROVEL_StringList) temp;
				temp = layersActive;
				__Global.FreeObject(ref temp);
				layersActive = (DRAROVEL_StringList) temp;
				temp = dxfStream;
				__Global.FreeObject(ref temp);
				dxfStream = (DRAROVEL_BufferedStream) temp;
				temp = blockPositions;
				__Global.FreeObject(ref temp);
				blockPositions = (DRAROVEL_StringList) temp;
				temp = layerColors;
				__Global.FreeObject(ref temp);
				layerColors = (DRAROVEL_StringList) temp;
				temp = lineTypes;
				__Global.FreeObject(ref temp);
				lineTypes = (DRAROVEL_StringList) temp;
				temp = layerLineTypes;
				__Global.FreeObject(ref temp);
				layerLineTypes = (DRAROVEL_StringList) temp;
				temp = layerLineWeights;
				__Global.FreeObject(ref temp);
				layerLineWeights = (DRAROVEL_StringList) temp;

				base.doDestroy();
			}

			/// <inheritdoc/>
			public override void Build(
				String          _path   ,
				DRAROVEL_Extent     _extent ,
				DRAROVEL_ShapeType  _type   ,
				DRAROVEL_DimensionType _dim
			)
			{
				// The base class builds first. An existing file is then rejected, so Build never
				// overwrites data on disk.
				base.Build( _path, _extent, _type, _dim) ;

				if (__Global.SafeFileExists( _path ))
				{
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEEXIST ), _path, 0 );
				}

				// Whole-world extent, unknown type (meaning any type), empty scope and no
				// truncation write every shape of this layer.
				ImportLayer( this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false );
			}

			/// <inheritdoc/>
			public override void ImportLayer(
				DRAROVEL_LayerVector _layer   ,
				DRAROVEL_Extent      _extent  ,
				DRAROVEL_ShapeType   _type    ,
				String           _scope   ,
				bool             _truncated
			)
			{
				// A null source layer is ignored silently rather than raising.
				if ( _layer == null )
					return ;

				// Write access to Path is checked before any structure or file work starts.
				if ( !__Global.CheckFileWriteAccessEx
						(
							Path, true, true, true
						)
					)
					throw new EGIS_Exception(
						__Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSAVERROR ), Path, 0
					) ;

				// Counts shapes visited, not shapes written; skipped shapes still increase it.
				uint       writed  = 0 ;
				DRAROVEL_Shape shp     ;
				String     strtmp  = null ;
				bool       sameSource = false ;
				DRAROVEL_Extent ext;
				DRAROVEL_BufferedStream dxfFile ;

				int        lastUid   ;
				bool       notest  = false ;

				lastUid = _layer.GetLastUid( ) ;

				if ( _layer.Viewer != null )
					_layer.Viewer.BusyPrepare( _layer, LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ), new object[]{ Name } ) ) ;

				try
				{
					// The source layer's fields are copied into this layer's structure and
					// prepared for export before any entity is written.
					ImportStructure( _layer ) ;

					PrepareExportFieldNames( 32 ) ;

					ExportStructureToFLD();

					// True when both layers point at the same absolute file, which changes how the
					// scope is handled below.
					sameSource = LorlaRel.RTL.__Global.CompareText(__Global.GetPathAbsolute( "", Path ),
							__Global.GetPathAbsolute( "", _layer.Path ) ) == 0;

					// Both the header extent and the shape filter use the intersection of the
					// source extent and the requested extent.
					ext = __Global.GisCommonExtent(_layer.Extent, _extent) ;

					try
					{
						// Output goes to a temporary name; Path is only replaced once writing has
						// finished.
						dxfFile = new DRAROVEL_BufferedFileStream(
							__Global.GetTemporaryName( Path ), DRAROVEL_StreamMode.gisStreamCreate
						);
						dxfFile.CodePage    = CodePage   ;
						dxfFile.OutCodePage = OutCodePage;
					}
					catch (System.Exception e)
					{
						throw new EGIS_Exception(
							__Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), __Global.GetTemporaryName( Path ),
							LorlaRel.RTL.__Global.GetLastError()
						);
					}

					// The header holds EXTMIN and EXTMAX as XY only, each coordinate written after
					// a 999 line. It also sets four dimension variables to 2.5 under group 40 and
					// an empty DIMBLK under group 1, then opens the ENTITIES section.
					dxfFile.WriteLine("0");
					dxfFile.WriteLine("SECTION");
					dxfFile.WriteLine("2");
					dxfFile.WriteLine("HEADER");
					dxfFile.WriteLine("9");
					dxfFile.WriteLine("$EXTMIN");
					dxfFile.WriteLine("999");

					dxfFile.WriteLine(__Global.DotFloatToStr(ext.XMin));
					dxfFile.WriteLine("999");

					dxfFile.WriteLine(__Global.DotFloatToStr(ext.YMin));
					dxfFile.WriteLine("9");


					dxfFile.WriteLine("$EXTMAX");
					dxfFile.WriteLine("999");
					dxfFile.WriteLine(__Global.DotFloatToStr(ext.XMax));

					dxfFile.WriteLine("999");
					dxfFile.WriteLine(__Global.DotFloatToStr(ext.YMax));

					dxfFile.WriteLine("9");
					dxfFile.WriteLine("$DIMEXO");
					dxfFile.WriteLine("40");
					dxfFile.WriteLine("2.5");

					dxfFile.WriteLine("9");
					dxfFile.WriteLine("$DIMEXE");
					dxfFile.WriteLine("40");
					dxfFile.WriteLine("2.5");

					dxfFile.WriteLine("9");
					dxfFile.WriteLine("$DIMASZ");
					dxfFile.WriteLine("40");
					dxfFile.WriteLine("2.5");

					dxfFile.WriteLine("9");
					dxfFile.WriteLine("$DIMTXT");
					dxfFile.WriteLine("40");
					dxfFile.WriteLine("2.5");

					dxfFile.WriteLine("9");
					dxfFile.WriteLine("$DIMBLK");
					dxfFile.WriteLine("1");
					dxfFile.WriteLine("");

					dxfFile.WriteLine("0");
					dxfFile.WriteLine("ENDSEC");

					dxfFile.WriteLine("0");
					dxfFile.WriteLine("SECTION");
					dxfFile.WriteLine("2");
					dxfFile.WriteLine("ENTITIES");


					try
					{
						// The source scope is saved here and restored in the finally block,
						// whatever happens.
						strtmp = _layer.Scope;

						// prevent empty DBF if DXF is the source
						if ( sameSource )
							_layer.Scope = "";

						DRAROVEL_LayerVectorEnumerator en = _layer.Loop( ext, _scope ).GetEnumerator();
						try {
							while ( en.MoveNext() )
							{
								shp = en.GetCurrent();
								// PrepareExportShape may return a new shape. It is freed only when
								// it differs from shp, so the source layer's own shape is never
								// freed here.
								DRAROVEL_Shape shape_ = shp.PrepareExportShape(CS,_extent,_truncated,true);
								try {
									// A shape is written only if it is present, not deleted, and
									// either matches _type or _type is unknown.
									if ( ( shape_ != null ) && !shape_.IsDeleted	&&
										( ( _type == shape_.ShapeType ) || ( _type == DRAROVEL_ShapeType.gisShapeTypeUnknown ) )
									)
										extractSubRecord(dxfFile,shape_);
								}
								finally{
									if (shp != shape_) {
										System.Object temp = shape_;
										__Global.FreeObject(ref temp);
										shape_ = (DRAROVEL_Shape) temp;
									}
								}

								// Progress is reported when writed is 1, 5001, 10001 and so on.
								// BusyShake can set notest, which stops the loop and later
								// discards the output.
								if ( ( ( writed % 5000 ) == 1 ) && ( _layer.Viewer != null ) )
								{
									_layer.Viewer. BusyShake( _layer, shp.Uid, lastUid, ref notest ) ;
									if ( notest )
										break ;
								}

								++writed ;
							}
						}
						finally {
							System.Object temp = en;
							__Global.FreeObject(ref temp);
							en = (DRAROVEL_LayerVectorEnumerator) temp;
						}
					}
					catch
					{
						// Any error marks the write as aborted, so the finally block deletes the
						// temporary file before the exception continues.
						notest = true;
						throw;
					}
					finally
					{
						_layer.Scope = strtmp ;

						// On abort or error the temporary file is closed and deleted, and the
						// existing file at Path is left as it was.
						if ( notest )
						{
							System.Object temp = dxfFile;
							__Global.FreeObject(ref temp);
							dxfFile = (DRAROVEL_BufferedStream) temp;
							LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName( Path ) ) ;
						}
						else
						{
							// The sections are closed and the stream freed before renaming. The
							// old backup is deleted, Path becomes the new backup, and the
							// temporary file takes its place. If that last rename fails, the
							// backup is renamed back to Path and the error is rethrown.
							dxfFile.WriteLine("0");
							dxfFile.WriteLine("ENDSEC");
							dxfFile.WriteLine("0");
							dxfFile.WriteLine("EOF");

							System.Object temp = dxfFile;
							__Global.FreeObject(ref temp);
							dxfFile = (DRAROVEL_BufferedStream) temp;

							LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetBackupName( Path )          );
							LorlaRel.RTL.SysUtils.RenameFile( Path, __Global.GetBackupName( Path )   ) ;

							try
							{
								if (!LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName( Path ), Path ))
									throw new EGIS_Exception(
										__Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), Path,
										LorlaRel.RTL.__Global.GetLastError()
									) ;
							}
							catch (System.Exception e)
							{
								LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName( Path ), Path ) ;
								throw;
							}


						}

						// restore normal behavior
						Items.Clear();
						// Together with the Items.Clear above, this runs on every outcome, so the
						// layer always reopens from whatever file now sits at Path.
						Fields.Clear();
						FIsModified = false;
						FIsOpened = false;
						Open() ;
					}
				}
				finally
				{
					// Releases the busy state on the source layer's viewer, which was the one
					// prepared at the start.
					if ( _layer.Viewer != null )
						_layer.Viewer.BusyRelease( _layer ) ;
				}
			}

			/// <inheritdoc/>
			public override void SaveData()
			{
				// The base save runs first. The file is rewritten from this layer's own shapes
				// only when MustSave reports changes.
				base.SaveData();

				if ( MustSave() )
					ImportLayer( this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false );
			}
		}
	#endregion
}
