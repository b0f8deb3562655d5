/*
 * Reads INSERT, extended-data attribute and SOLID entities from the DXF group stream into shapes
 * of this layer. Each reader works on the shared cursor of readGroup, isGroup and currentValue: it
 * reads groups until the next code 0 group and leaves that group current for its caller.
 * DoProcessINSERT builds a transform from the insert's groups and combines it with the enclosing
 * insertMatrix. It then seeks the stream to the block definition's stored offset, dispatches each
 * entity there to its reader, and seeks back afterwards. insertMatrix, layerName, currentShape,
 * the stream position and activeInsertBlocks are state shared across these calls and the
 * recursion.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using LorlaRel.NDK;
	using LorlaRel.RTL;

	public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
	{
		#region protected utils (LorlaRel.NDK.DRAROVEL_LayerDXF)

			/// <summary>
			/// Names of blocks being expanded on the current recursion path, compared
			/// case-insensitively so "Door" and "DOOR" match. An INSERT of a block already in the
			/// set is skipped, which stops a block that inserts itself, directly or through other
			/// blocks, from recursing without end.
			/// </summary>
			private readonly HashSet<String> activeInsertBlocks =
				new HashSet<String>( StringComparer.OrdinalIgnoreCase ) ;

			/// <summary>
			/// aCurrentBlock is the block whose body holds this INSERT; an INSERT naming that same
			/// block is skipped.
			/// </summary>
			private void DoProcessINSERT( String aCurrentBlock )
			{
				int      index = 0 ;
				int      listpos ;
				DRAROVEL_Point3D pt;
				double    angle ;
				DRAROVEL_Point3D base_pt ;
				double[,] mtrx_old  ;
				double[,] mtrx_new  ;
				int       level ;
				bool      lock_z ;
				String    blockname = null;
				bool      block_entered = false ;
				String    layer_old = this.layerName ;

				mtrx_new = new double[5, 5];
				mtrx_old = new double[5, 5];
				// Holds the enclosing transform so the finally block can restore it and a nested
				// insert's matrix does not carry over to the entities that follow.
				mtrx_old = this.insertMatrix;

				try
				{
					// pt is the extrusion direction and defaults to (0,0,1), the scale defaults to
					// 1 on every axis, and the angle defaults to 0.
					pt = __Global.GisPoint3D( 0, 0, 1 );
					insertScale = __Global.GisPoint3D( 1, 1, 1 );
					angle = 0;
					base_pt = __Global.GisPoint3D( 0, 0, 0 );

					lock_z = false ;

					// While the insert is read, layerName becomes the layer of the INSERT itself.
					// Nested SOLIDs on layer gisEtMain take this layer instead.
					this.layerName = gisEtMain;
					this.readGroup();
					// Only the first group is checked; an invisible layer returns here, and the
					// finally block still restores the matrix and the layer.
					if ( this.isGroup( 8, "" ) &&
							  !this.isLayerVisible( currentValue ) )
						return ;

					// The position is taken before each readGroup, so after the loop it marks the
					// start of the code 0 group that ended the INSERT.
					listpos = ( int )this.dxfStream.Position ;

					while ( !isEof &&
							  !this.isGroup( 0, "" ) )
					{
						if ( this.isGroup( 2    , "" ) )                // Block name
							blockname = currentValue ;
						else
						if ( this.isGroup( 8    , "" ) )                // Layer name
							layerName = currentValue ;
						else
						if ( this.isGroup( 10, "" ) )                // Insertion pt.x
							basePoint.X = __Global.DotStrToFloat( currentValue ) ;
						else
						if ( this.isGroup( 20, "" ) )                // Insertion pt.y
							basePoint.Y = __Global.DotStrToFloat( currentValue ) ;
						else
						if ( this.isGroup( 30, "" ) )                // Insertion pt.z
							basePoint.Z = __Global.DotStrToFloat( currentValue ) ;
						else
						if ( this.isGroup( 41, "" ) )                // Block scale x
							insertScale.X = __Global.DotStrToFloat( currentValue ) ;
						else
						if ( this.isGroup( 42, "" ) )                // Block scale y
							insertScale.Y = __Global.DotStrToFloat( currentValue ) ;
						else
						if ( this.isGroup( 43, "" ) )                // Block scale z
							insertScale.Z = __Global.DotStrToFloat( currentValue ) ;
						else
						if ( this.isGroup( 50, "" ) )                // Block angle
							angle = LorlaRel.RTL.__Global.DegToRad( __Global.DotStrToFloat( currentValue ) ) ;
						else
						if ( this.isGroup( 210, "" ) )                // Extrusion direction x
							pt.X = __Global.DotStrToFloat( currentValue ) ;
						else
						if ( this.isGroup( 220, "" ) )                // Extrusion direction y
							pt.Y = __Global.DotStrToFloat( currentValue ) ;
						else
						if ( this.isGroup( 230, "" ) )                // Extrusion direction z
							pt.Z = __Global.DotStrToFloat( currentValue ) ;

						listpos = ( int )this.dxfStream.Position ;
						this.readGroup();
					}

					// The insert's own matrix is composed with the enclosing matrix, so content of
					// nested blocks ends up in the outermost coordinate frame.
					this.prepareInsertMatrix( pt, insertScale, angle, basePoint );
					this.insertMatrix = __Global.mtrx_multiply( this.insertMatrix, mtrx_old );

					level = listpos ;

					// Self-reference, a name missing from blockPositions, or a block already being
					// expanded all end the call without reading any geometry.
					if ( ( blockname == aCurrentBlock ) ||
						 !blockPositions.Find( blockname, ref index ) ||
						 activeInsertBlocks.Contains( blockname )
						  )
						return;

					// block_entered lets the finally block remove only a name that this call
					// added.
					activeInsertBlocks.Add( blockname ) ;
					block_entered = true ;

					// blockPositions maps a block name to the stream offset of its definition.
					listpos = ( int )blockPositions.get_Objects( index ) ;
					this.dxfStream.Position = ( long )listpos ;
					this.readGroup() ;
					insertDepth++ ;

					while ( !isEof &&
							  !this.isGroup( 0, CODE_END_TYPE )
							)
					{
						// The block base point is read once, up to its Z group or the first entity
						// group, with Z set to 0 if no Z group comes first. Its inverse
						// translation is then applied first. Example: base (5,0,0), insertion
						// point (100,0,0), scale 1 maps block point (5,0,0) to (0,0,0) and then to
						// (100,0,0).
						if ( !lock_z )
						{
							if ( this.isGroup( 10, "" ) )                // Base pt x
								base_pt.X = __Global.DotStrToFloat( currentValue ) ;
							else
							if ( this.isGroup( 20, "" ) )                // Base pt y
								base_pt.Y = __Global.DotStrToFloat( currentValue ) ;
							else
							if ( this.isGroup( 30, "" ) )                // Base pt z
							{
								base_pt.Z = __Global.DotStrToFloat( currentValue ) ;
								lock_z = true;
							}
							else
							if ( this.isGroup( 0, "" ) )
							{
								base_pt.Z = 0 ;
								lock_z = true;
							}

							if ( lock_z )
							{
								mtrx_new = __Global.mtrx_fill();
								mtrx_new = __Global.mtrx_inv_translate( base_pt );
								this.insertMatrix = __Global.mtrx_multiply( mtrx_new, this.insertMatrix );
							}
						}

						if ( this.isGroup( 0, CODE_END_BLOCK ) )
							this.skipToEnd() ;
						else
						if ( this.isGroup( 0, CODE_INSERT ) )
							this.DoProcessINSERT( blockname ) ;
						else
						if ( this.isGroup( 0, CODE_ARC ) )
							this.ReadArc() ;
						else
						if ( this.isGroup( 0, CODE_CIRCLE ) )
							this.ReadCircle() ;
						else
						if ( this.isGroup( 0, CODE_SOLID ) )
							this.doProcessSOLID() ;
						else
						if ( this.isGroup( 0, CODE_POINT ) )
							this.ReadPoint() ;
						else
						if ( this.isGroup( 0, CODE_POLYLINE ) )
							this.ReadPolyline() ;
						else
						if ( this.isGroup( 0, CODE_LINE ) )
							this.ReadLine() ;
						else
						if ( this.isGroup( 0, CODE_TEXT ) )
							this.ReadPoint() ;
						else
						if ( this.isGroup( 0, CODE_ATTDEF ) )
							this.ReadPoint() ;
						else
						if ( this.isGroup( 0, CODE_MTEXT ) )
							this.ReadPoint() ;
						else
						if ( this.isGroup( 0, CODE_LWPOLYLINE ) )
							this.readLwPolyline() ;
						else
						if ( this.isGroup( 0, CODE_3DFACE ) )
							this.ReadFace3D() ;
						else
						if ( this.isGroup( 0, CODE_ELLIPSE ) )
							this.ReadArcEllipse() ;
						else
						if ( this.isGroup( 0, CODE_SPLINE ) )
							this.readSPLINE() ;
						else
						if ( this.isGroup( 0, CODE_HATCH ) )
							this.readHatch() ;
						else
							this.readGroup() ;

					}

					insertDepth-- ;

					// Seeking back to the saved position and re-reading its group resumes the
					// caller after the INSERT rather than inside the block definition.
					this.dxfStream.Position = ( long )level ;
					this.readGroup() ;
				}
				finally
				{
					if ( block_entered )
						activeInsertBlocks.Remove( blockname ) ;
					insertMatrix = mtrx_old;
					layerName = layer_old ;
				}
			}

			/// <summary>
			/// Reads extended-data 1000 groups of the form "name=value" until a 1002 end group or a
			/// 1000 "INSERT" group. Each pair becomes a string field on this layer and on every
			/// sublayer, and its value is set on currentShape; for example "NAME=Door" sets field
			/// NAME to "Door".
			/// </summary>
			private void doProcessATTRIB()
			{
				DRAROVEL_Tokenizer strParams = null ;
				object         obj ;

				this.readGroup();
				while ( !isEof &&
					    !this.isGroup( 1002, CODE_END_TYPE ) &&
					    !this.isGroup( 1000, "INSERT" )
					  )
				{
					if ( this.isGroup( 1000, "" ) )
					{
						strParams = new DRAROVEL_Tokenizer() ;
						try
						{
							strParams.Execute( this.currentValue ,
											   new char[] {'='}) ;
							// Only text that the tokenizer splits into exactly two parts is used;
							// anything else is ignored.
							if ( strParams.Result.Count == 2 )
							{
								try
								{
									if ( this.FindField( strParams.Result[0] ) < 0 )
									{
										this.AddFieldInternal( strParams.Result[0] ,
															   DRAROVEL_FieldType.gisFieldTypeString ,
															   1 ,
															   0);
									}

									int i;
									DRAROVEL_LayerVector l ;
									for ( i = 0 ; i <= this.SubLayers.Count - 1 ; i ++ )
									{
										l = this.SubLayers[i] as DRAROVEL_LayerVector ;
										if ( l.FindField( strParams.Result[0] ) < 0 )
										{
											l.AddFieldInternal( strParams.Result[0] ,
																DRAROVEL_FieldType.gisFieldTypeString ,
																1 ,
																0);
										}
									}

									currentShape.SetField( strParams.Result[0] ,
																				   strParams.Result[1] );
								}
								catch ( System.Exception )
								{
								}
							}
						}
						finally
						{
							// The tokenizer is freed after each group, including when an exception
							// occurs.
							obj = strParams ;
							__Global.FreeObject( ref obj );
							strParams = null ;
						}
					}

					this.readGroup() ;
				}
			}

			/// <summary>
			/// Builds a closed polygon from the up to four corners of a SOLID. i counts the corner
			/// X groups (10 to 13) that were present.
			/// </summary>
			private void doProcessSOLID()
			{
				int      i;
				DRAROVEL_Point3D p1 ,
							 p2 ,
							 p3 ,
							 p4 ;
				DRAROVEL_Point3D pn ;
				String    layer ;

				p1 = new DRAROVEL_Point3D() ;
				p2 = new DRAROVEL_Point3D() ;
				p3 = new DRAROVEL_Point3D() ;
				p4 = new DRAROVEL_Point3D() ;
				layer = null ;

				pn       = __Global.GisPoint3D( 0, 0, 1 )   ;

				this.readGroup();
				if ( this.isGroup( 8, "" ) &&
					 !this.isLayerVisible( currentValue ) )
					return ;

				i = 0;

				currentShape = CreateShape(   DRAROVEL_ShapeType.gisShapeTypePolygon   ,
										      DRAROVEL_DimensionType.gisDimensionTypeZ
										    );
				// The shape stays locked while its points are added and is unlocked at the end.
				currentShape.Lock( DRAROVEL_Lock.gisLockProjection );
				currentShape.AddPart();
				currentShape.SetField( FLD_ENTITY, CODE_SOLID );

				while ( !isEof &&
						  !this.isGroup( 0, "" ) )
				{
					if ( this.isGroup( 5, "" ) )
						currentShape.SetField( FLD_HANDLE, currentValue );
					else
					if ( this.isGroup( 8, "" ) )
					{
						// Inside a block, layer gisEtMain resolves to the layer of the enclosing
						// INSERT, which DoProcessINSERT sets in layerName.
						layer = ( currentValue ==  gisEtMain) ? layerName
														   : currentValue ;
						currentShape.SetField( FLD_LAYER, layer );
						this.ApplyColor( layer, 0 ) ;
					}
					else
					if ( this.isGroup( 62, "" ) )
						this.ApplyColor( "", LorlaRel.RTL.__Global.StrToInt( currentValue ) ) ;
					else

					if ( this.isGroup( 10, "" ) )
					{
						p1.X = __Global.DotStrToFloat( currentValue ) ;
						i++ ;
					}
					else
					if ( this.isGroup( 20, "" ) )
						p1.Y = __Global.DotStrToFloat( currentValue ) ;
					else
					if ( this.isGroup( 30, "" )
					   )
					{
						p1.Z = __Global.DotStrToFloat( currentValue ) ;
						// The elevation field takes the Z value of the first corner.
						currentShape.SetField( FLD_ELEV, p1.Z );
					}
					else
					if ( this.isGroup( 11, "" ) )
					{
						p2.X = __Global.DotStrToFloat( currentValue ) ;
						i++ ;
					}
					else
					if ( this.isGroup( 21, "" ) )
						p2.Y = __Global.DotStrToFloat( currentValue ) ;
					else
					if ( this.isGroup( 31, "" ) )
						p2.Z = __Global.DotStrToFloat( currentValue ) ;
					else
					if ( this.isGroup( 12, "" ) )
					{
						p3.X = __Global.DotStrToFloat( currentValue ) ;
						i++ ;
					}
					else
					if ( this.isGroup( 22, "" ) )
						p3.Y = __Global.DotStrToFloat( currentValue ) ;
					else
					if ( this.isGroup( 32, "" ) )
						p3.Z = __Global.DotStrToFloat( currentValue ) ;
					else
					if ( this.isGroup( 13, "" ) )
					{
						p4.X = __Global.DotStrToFloat( currentValue ) ;
						i++ ;
					}
					else
					if ( this.isGroup( 23, "" ) )
						p4.Y = __Global.DotStrToFloat( currentValue ) ;
					else
					if ( this.isGroup( 33, "" ) )
						p4.Z = __Global.DotStrToFloat( currentValue ) ;
					else
					if ( this.isGroup( 210, "" ) )
						pn.X = __Global.DotStrToFloat( currentValue ) ;
					else
					if ( this.isGroup( 220, "" ) )
						pn.Y = __Global.DotStrToFloat( currentValue ) ;
					else
					if ( this.isGroup( 230, "" ) )
						pn.Z = __Global.DotStrToFloat( currentValue ) ;

					this.readGroup();
				}

				// The OCS matrix is built from the extrusion normal just read, before any corner
				// is transformed.
				prepareOcsMatrix( pn ) ;

				if ( i >= 1 )
					currentShape.AddPoint3D(transformPoint( p1 )) ;
				if ( i >= 2 )
					currentShape.AddPoint3D(transformPoint( p2 )) ;
				// DXF orders SOLID corners 3 and 4 crosswise, so p4 is added before p3 to get an
				// outline that does not cross itself. With three corners (i = 3), the result is
				// the triangle p1, p2, p3, p1.
				if ( i >= 4 )
					currentShape.AddPoint3D(transformPoint( p4 )) ;
				if ( i >= 3 )
					currentShape.AddPoint3D(transformPoint( p3 )) ;
				if ( i >= 1 )
					currentShape.AddPoint3D(transformPoint( p1 )) ;

				currentShape.Unlock();
				currentShape.Layer = getExtLayer( layer ) ;
			}

		#endregion protected utils
	}
}



// end of file
