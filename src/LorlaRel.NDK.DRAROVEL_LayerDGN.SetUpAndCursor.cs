/*
 * Opens MicroStation DGN files as a vector layer and sets up the cursors that read their elements.
 * setUp reads the first four bytes to tell the older flat format from the storage-based one: it
 * keeps the flat file stream for the first, and otherwise walks the non-model header and then the
 * model root through T_StorageFile. doCheckEls decodes one element header and its symbology from
 * elementStream, falling back to the level table when values are unset, and doBuildShapeType turns
 * those values into the styled current shape of cursor 0. cursorDgn holds per-cursor state; it
 * grows on open and is trimmed from its end on close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	#pragma warning disable 1591

	public partial class DRAROVEL_LayerDGN : DRAROVEL_LayerVector
	{
		#region private

			/// <summary>
			/// Boxes the reference for __Global.FreeObject and writes the result back with an
			/// as-cast, so the caller's variable becomes null if the freed object comes back null
			/// or of another type.
			/// </summary>
			static void freeObject<T>( ref T _obj ) where T : class {
				object obj = _obj ;
				__Global.FreeObject( ref obj ) ;
				_obj = obj as T ;
			} // freeObject

			/// <summary>
			/// Reads fields relative to the current position, so the caller must place
			/// elementStream at an element's start. The header is 4+2+2+4+4+4 bytes plus a 16-byte
			/// skip. The symbology block adds 4+4+2, a 2-byte skip, 4+4+4 and a 48-byte skip, for
			/// 96 bytes in all.
			/// </summary>
			void doCheckEls() {
				bool nextEl = false ;
				// These are reset on every call, but without symbology they stay false while
				// style, weight and color keep their previous values.
				elementIs3D = false ;
				elementHidden = false ;

				elementStream.ReadBuffer( ref elementHeaderWord, 4 );
				elementStream.ReadBuffer( ref elementType, 2 );
				elementStream.ReadBuffer( ref elementFlags, 2 );

				elementStream.ReadBuffer( ref elementSize, 4 );
				elementStream.ReadBuffer( ref elementId, 4 );
				elementStream.ReadBuffer( ref elementLevel, 4 );

				elementStream.Position = elementStream.Position + 16;

				hasSymbology = ( elementFlags & 4096 ) == 4096 ;
				if ( hasSymbology ) {
					elementStream.ReadBuffer( ref symbologyWord1, 4 );
					elementStream.ReadBuffer( ref symbologyWord2, 4 );
					elementStream.ReadBuffer( ref elementProperties, 2 );

					elementStream.Position = elementStream.Position + 2 ;

					elementStream.ReadBuffer( ref elementStyle, 4 );

					elementStream.ReadBuffer( ref elementWeight, 4 );
					elementStream.ReadBuffer( ref elementColor, 4 );

					elementStream.Position = elementStream.Position + 48 ;
					// Class is the low four bits. For example, properties 0x0883 (2048+128+3) give
					// class 3, a 3D element and a hidden element.
					elementClass = elementProperties & 15;
					elementIs3D = ( elementProperties & 2048 ) == 2048 ;
					elementHidden = ( elementProperties & 128 ) == 128 ;
					elementPropertyBit15 = ( elementProperties & 32768 ) == 32768 ;

					// Any one sentinel sends all three values to the matching level entry, which
					// also decides the hidden flag.
					if ( ( elementWeight == uint.MaxValue ) ||
						 ( elementColor == uint.MaxValue ) ||
						 ( elementStyle == 0x7fffffff ) )
					{
						// A null levelTable gives an upper bound of -1, so the loop does not run.
						for ( int I=0; I<=( levelTable == null ? 0 : levelTable.Length )- 1; I ++ ) {
							if ( levelTable[I].levelId == elementLevel ) {
								elementStyle = levelTable[I].elmStyle ;
								elementWeight = levelTable[I].elmWeight ;
								elementColor = levelTable[I].elmColor ;
								nextEl = true;
								elementHidden = levelTable[I].flagIsHidden ;
								break;
							}
						}
						
						// With no level match, weight and color drop to 0, while style keeps what
						// was read.
						if ( !nextEl ) {
							elementWeight = 0;
                            elementColor = 0;
						}
					}

					// The shift happens only on the symbology path, after resolution. An unmatched
					// level therefore ends with color 1, and a level color of 5 becomes 6 before
					// it reaches GetPaletteColor.
					elementColor = elementColor + 1;
				}
			}

			/// <summary>
			/// Runs doCheckEls on the element at 0x1000 so the element fields reflect it. It then
			/// reads the global origin at 0x1074 and the two unit factors at 0x10E4; each read
			/// advances the stream by 8 bytes.
			/// </summary>
			void doReadFileFormats() { 
				elementStream.Position = 0x1000;
				doCheckEls();

				elementStream.Position = 0x1074;
				elementStream.ReadBuffer( ref globalOrigin.X, 8 );
				elementStream.ReadBuffer( ref globalOrigin.Y, 8 );
				elementStream.ReadBuffer( ref globalOrigin.Z, 8 );

				// Only a non-zero origin Z switches the layer default to the Z dimension.
				if ( globalOrigin.Z != 0 ) {
					DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ ;
				}

				elementStream.Position = 0x10E4;
				elementStream.ReadBuffer( ref v8SubPerMaster, 8 );
				elementStream.ReadBuffer( ref v8UorPerSub, 8 );
				// The coordinate scale is the reciprocal of the product of the two unit factors.
				coordinateScale = 1 / ( v8SubPerMaster * v8UorPerSub ) ;
			} // doReadFileFormats

			/// <summary>
			/// Builds the shape only for cursor 0, using the element values from the last
			/// doCheckEls. The shape is left locked for projection with one empty part, so callers
			/// must later call doUnlockShape.
			/// </summary>
			void doBuildShapeType( DRAROVEL_ShapeType _type ) {
				if ( elementIs3D ) {
					cursorDgn[0].currShape = CreateShape( _type, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
				}
				else
				{
					cursorDgn[0].currShape = CreateShape( _type ) ;
				}

				var shp = cursorDgn[0].currShape ;
				shp.Lock( DRAROVEL_Lock.gisLockProjection );
				shp.Reset();
				shp.AddPart();

				switch ( _type ) {
					case DRAROVEL_ShapeType.gisShapeTypePoint :
						shp.Params.Marker.SmartSize = 0;
						shp.Params.Marker.Size = 90 ;

						shp.Params.Labels.Field         = Config.DGN_MSTN_LabelIdentifier ;
						shp.Params.Labels.Width         = -1000 ;
						shp.Params.Labels.Color         = Color.Black ;
                        // The label color comes from the shifted palette index, the font color
                        // follows it, and the rotation is the negated element rotation.
                        shp.Params.Labels.Color         = GetPaletteColor( (int)elementColor );
                        shp.Params.Labels.FontColor     = shp.Params.Labels.Color ;
						shp.Params.Labels.OutlineWidth  = 0 ;
						shp.Params.Labels.Pattern       = DRAROVEL_BrushStyle.gisBsClear ;
                        shp.Params.Labels.Position      = justificationToLabelPosition( textJustification );
						shp.Params.Labels.Alignment     = DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify ;
                        shp.Params.Labels.Rotate        = -rotation;

						break;
					case DRAROVEL_ShapeType.gisShapeTypeArc   :
						shp.Params.Line.SmartSize      = 0;
                        shp.Params.Line.Width          = lineWidthToTwips( (int)elementWeight );
                        shp.Params.Line.Style          = lineStyleToPenStyle( elementStyle );
						// A color within 8 of the background is drawn black, with the palette
						// color as the outline. The outline width becomes 1 only when that color
						// really differs from black.
						if ( IsNearBackground( (int)elementColor, 8 ) ) {
							shp.Params.Line.Color          = Color.Black ;
                            shp.Params.Line.OutlineColor   = GetPaletteColor( (int)elementColor );
							if ( shp.Params.Line.Color != shp.Params.Line.OutlineColor ) {
								shp.Params.Line.OutlineWidth  = 1;
							}
						}
						else
						{
                            shp.Params.Line.Color          = GetPaletteColor( (int)elementColor );
						}

						break;
					case DRAROVEL_ShapeType.gisShapeTypePolygon :
						shp.Params.Area.SmartSize    = 0 ;
                        shp.Params.Area.OutlineColor = GetPaletteColor( (int)elementColor );
                        shp.Params.Area.OutlineWidth = lineWidthToTwips( (int)elementWeight );
                        shp.Params.Area.OutlineStyle = lineStyleToPenStyle( elementStyle );
						// A fill value of 0 leaves the area clear; any other value fills it solid
						// in the element color. Shape types not listed here get no style settings.
						if ( elementFill == 0 ) {
							shp.Params.Area.Pattern      = DRAROVEL_BrushStyle.gisBsClear;
						}
						else
						{
							shp.Params.Area.Pattern      = DRAROVEL_BrushStyle.gisBsSolid;
                            shp.Params.Area.Color        = GetPaletteColor( (int)elementColor );
						}
						break;

				}
			} // doBuildShapeType

			/// <summary>
			/// Releases the lock that doBuildShapeType placed on cursor 0's shape.
			/// </summary>
			void doUnlockShape() {
				cursorDgn[0].currShape.Unlock();
			} // doUnlockShape
		#endregion private
		
		/// <inheritdoc/>
		override protected internal string getPathRTree() {
			string result;

			// Appends the DGN R-tree extension to the layer path and passes it through the forced
			// R-tree path expansion.
			result = __Global.ExpandForcedRTreePath( Path + Config.DGN_MSTN_RTreeExtension ) ;

			return result;
		}

		#region protected

			/// <inheritdoc/>
			override protected internal void setUp() { //virtual;
				byte[]   idMagic = new byte[4] ;

				// The base setup runs first, and the flat format is assumed until the magic bytes
				// say otherwise.
				base.setUp();

				isVersion7 = true;

				fileStream = new DRAROVEL_BufferedFileStream( Path, DRAROVEL_StreamMode.gisStreamRead );
				fileStream.Read( idMagic, 4 );

				// wew. v7 (*.dgn|*.cit)
				if ( ( ( idMagic[0] & 0xF ) != 8 ) ||
                     ( ( idMagic[1] != 0x9 ) && ( idMagic[1] != 0x5 ) ) ||
                     ( ( idMagic[2] != 0xFE ) && ( idMagic[2] != 0x17 ) ) ||
                     ( ( idMagic[3] != 0x02 ) && ( idMagic[3] != 0x00 ) ) ) 
				{
					// For the storage format the flat stream is released here, and T_StorageFile
					// opens the path on its own below.
					isVersion7 = false;
					freeObject( ref fileStream ) ;
				}
				// Clears all 768 colorTable entries before any palette is read.
				for ( int i = 0 ; i<=767; ++i )
					colorTable[ i ]  = 0 ;

				elementNumber = 0 ;

				// check if custom fields exist
				if ( FindField( Config.DGN_MSTN_FNodeIDIdentifier ) < 0 )
				{
					AddFieldInternal( Config.DGN_MSTN_FNodeIDIdentifier , DRAROVEL_FieldType.gisFieldTypeNumber , 12 , 0 );
				}

				if ( FindField( Config.DGN_MSTN_FNameIdentifier ) < 0 )
				{
					AddFieldInternal( Config.DGN_MSTN_FNameIdentifier , DRAROVEL_FieldType.gisFieldTypeString , 5 , 0 );
				}

				if ( FindField( Config.DGN_MSTN_FScaleFactorIdentifier ) < 0 )
				{
					AddFieldInternal( Config.DGN_MSTN_FScaleFactorIdentifier , DRAROVEL_FieldType.gisFieldTypeNumber , 5 , 6 );
				}

				if ( FindField( Config.DGN_MSTN_FXYRot1Identifier ) < 0 )
				{
					AddFieldInternal( Config.DGN_MSTN_FXYRot1Identifier , DRAROVEL_FieldType.gisFieldTypeNumber , 5 , 0 );
				}

				if ( FindField( Config.DGN_MSTN_FXYRot2Identifier ) < 0 )
				{
					AddFieldInternal( Config.DGN_MSTN_FXYRot2Identifier , DRAROVEL_FieldType.gisFieldTypeNumber , 5 , 0 );
				}

				if ( FindField( Config.DGN_MSTN_FZRotIdentifier ) < 0 )
				{
					AddFieldInternal( Config.DGN_MSTN_FZRotIdentifier , DRAROVEL_FieldType.gisFieldTypeNumber , 5 , 0 );
				}
				addElementFields() ;
				
				if ( isVersion7 ) {
					lastUid = -1 ;
					// The element scale stays at 1 for this format. The 3D flag and cell-library
					// flag come straight from the magic bytes.
					is3D = idMagic[0] == 200 ;
					coordinateScale = 1;
					isCellLibrary = ( idMagic[1] == 0x5 ) && ( idMagic[2] == 0x17 ) && ( idMagic[3] == 0x00 );

					if ( is3D ) {
						DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ ;
					}
				}
				else
				{
					// Adds the MicroStation subtype to the current subtype set.
					FSubType = __Global.ConvertSubTypeSet( __Global.ConvertSubTypeSet(FSubType) + new LorlaRel.RTL.Set<DRAROVEL_LayerSubType>( DRAROVEL_LayerSubType.MicroStation ) );
					try 
					{
						T_StorageFile storageFile = null ;
						DRAROVEL_Strings  rootStg = null ;
						try 
						{
							storageFile = new T_StorageFile() ;
							try {
								storageFile.OpenStorageFile( Path ) ;
								// The non-model header must be processed before the model root.
								// The root cell is read before the graphic storage's cell mapping,
								// and each storage is freed in finally blocks even when an error
								// occurs.
								rootStg = storageFile.ReadNonModelHeader() ;
								// The flag is on only while the non-model header is processed and
								// is cleared in finally, even when handleCellMapping throws.
								headerOnly = true;
								try {
									handleCellMapping( rootStg, storageFile.FNStg, storageFile ) ;
								} finally {
									headerOnly = false;
									freeObject( ref rootStg ) ;
								}

								rootStg = storageFile.ReadModelRootStorage() ;
								try {
									readRootCell( storageFile ) ;
									handleCellMapping( rootStg, storageFile.FGStg, storageFile ) ;
								} finally {
									freeObject( ref rootStg ) ;
								}
							} finally {
								freeObject( ref storageFile ) ;
							}
						}
						catch ( Exception ) {
							throw;
						}
					}
					finally {
						// Runs even when the storage reading throws, so the layer never starts out
						// marked as modified.
						FIsModified = false ;
					}
				}

				// The file age is set only when the file exists, and the file info is then
				// cleared.
				if ( __Global.SafeFileExists( Path ) )
					FAge = __Global.GisFileAge( Path );

				FFileInfo = "" ;
			}

			/// <inheritdoc/>
			override protected internal int cursorOpen() {
				int result = default(int);

				// Grows cursorDgn to index+1 when the base returns a slot past its end, so
				// cursorDgn[result] is always valid.
				result = base.cursorOpen();
				if ( result >= ( cursorDgn == null ? 0 : cursorDgn.Length ) ) {
                    LorlaRel.RTL.__Global.SetLength( ref cursorDgn, result + 1 );
				}
				cursorDgn[result].curInUse      = true;
				cursorDgn[result].currPoint      = new DRAROVEL_ShapePoint();
				cursorDgn[result].currMultipoint = new DRAROVEL_ShapeMultiPoint();
				cursorDgn[result].currArc        = new DRAROVEL_ShapeArc();
				cursorDgn[result].currPolygon    = new DRAROVEL_ShapePolygon();
				cursorDgn[result].currMultiShape = new DRAROVEL_ShapePolygon();
				cursorDgn[result].currMultiLine  = new DRAROVEL_ShapeArc();

                // Each cursor starts with a single bookmark at position 0 and uid 0.
                LorlaRel.RTL.__Global.SetLength( ref cursorDgn[result].arBookmarkPos, 1);
                LorlaRel.RTL.__Global.SetLength(ref cursorDgn[result].arBookmarkUid, 1);
				cursorDgn[result].arBookmarkPos[ 0 ] = 0 ;
				cursorDgn[result].arBookmarkUid[ 0 ] = 0 ;

				return result;
			}

			/// <inheritdoc/>
			override protected internal void cursorClose(
				int _cursor
			) {
				// Marks the slot free and releases the six shape objects created in cursorOpen.
				cursorDgn[_cursor].curInUse = false;
				freeObject( ref cursorDgn[_cursor].currPoint ) ;
				freeObject( ref cursorDgn[_cursor].currMultipoint ) ;
				freeObject( ref cursorDgn[_cursor].currArc ) ;
				freeObject( ref cursorDgn[_cursor].currPolygon );
				freeObject( ref cursorDgn[_cursor].currMultiShape ) ;
				freeObject( ref cursorDgn[_cursor].currMultiLine );

				{
					// Trims free slots from the end and stops at the first slot in use. For
					// example, closing cursor 2 of [in use, free, in use] leaves a length of 1,
					// and when no cursor is in use the length becomes 0.
					for (int I=( cursorDgn == null ? 0 : cursorDgn.Length )- 1; I>=0; I --) {
						if ( !cursorDgn[I].curInUse ) {
							LorlaRel.RTL.__Global.SetLength( ref cursorDgn, I );
						}
						else
						{
							break ;
						}
					}
				}
				base.cursorClose(_cursor);
			}

			/// <inheritdoc/>
			override protected internal void cursorFirst(
				int _cursor,
				bool _viewerCS,
				DRAROVEL_Extent _extent,
				string _query,
				DRAROVEL_Shape _shape,
				string _de9i,
				bool _skipDeleted
			) {
				// Resets the scan state shared by all cursors before a new scan starts.
				elementCount = 0 ;
				currentShapeUid = 0;
				inComplexElement = false ;
				endOfFile = false ;

				if ( isVersion7 ) {
					// For the flat format the file is rewound and the current shape cleared. The
					// base is initialized through cursorFirstInternal, and cursorNext then loads
					// the first element. The other format is handled entirely by base.cursorFirst.
					fileStream.Position = 0;
					cursorDgn[ _cursor ].currShape = null;
					base.cursorFirstInternal( _cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted  );
					cursorNext( _cursor );
				}
				else {
					base.cursorFirst( _cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted );
				}
			}

		#endregion  //protected
	}
}
