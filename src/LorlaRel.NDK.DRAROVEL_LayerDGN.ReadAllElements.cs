/*
 * Reads a DGN layer's element stream from the first byte to the end and turns each element into
 * layer shapes or table entries. For each element, readElementHeader fills fields such as
 * elementType, elementWords, elementLevel and elementColor, and a switch on the type reads the
 * element body. Geometry cases follow one sequence: doBuildShapeType, then addPoint or another add
 * method, then doUnlockShape, mergeComplexShape and finishElement. State also carries from one
 * element to the next: a type 27 header leaves poleOrder and its shape for the next type 21
 * element, and types 12 and 14 set the complex colour and shape type.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_LayerDGN : DRAROVEL_LayerVector
	{
		/// <summary>
		/// Rejects a negative count, or one larger than the number of bytes left in the stream. The
		/// check compares against bytes, not vertices, so with 100 bytes left a count of 80 passes
		/// and 150 throws InvalidDataException.
		/// </summary>
		private int pointCount( int count )
		{
			long remaining = LorlaRel.RTL.TStreamExtender.Size( elementStream ) - elementStream.Position;

			if( ( count < 0 ) || ( count > remaining ) )
				throw new InvalidDataException( "Invalid DGN vertex count." );

			return count;
		}

		private void readAllElements(  )
		{
			// The loop that follows runs until the stream position reaches the stream size, and
			// the finally block frees elementList and topo even when pointCount throws part way
			// through.
			DRAROVEL_LayerDGN self = this;

			int j = 0;
			int n = 0;
			int c;
			int e = 0;
			int pTmpi = 0;
			int poleOrder;
			uint gUINT32 = 0;
			ushort gUINT16 = 0;
			DRAROVEL_Point3D startPoint = new DRAROVEL_Point3D();
			DRAROVEL_Point3D leastSig = new DRAROVEL_Point3D();
			DRAROVEL_Line3D line = new DRAROVEL_Line3D();
			byte[] bytes = null;
			bool isUnicode;
			String unicodeString = null;
			StringBuilder sb;
			double startAngle=0;
			double sweepAngle=0;
			DRAROVEL_Topology topo;
			DRAROVEL_Shape primary=null;
			DRAROVEL_Shape secondary=null;
			DRAROVEL_Shape shape;
			DRAROVEL_Point3D[] points = null;

			elementStream.Position = 0;
			elementList = new ArrayList();
			topo = new DRAROVEL_Topology();
			// A poleOrder of zero means no type 27 spline header is waiting for its pole element.
			poleOrder = 0;

			try
			{
				while( elementStream.Position < LorlaRel.RTL.TStreamExtender.Size( elementStream ) )
				{
					// When a type 27 header has left poleOrder nonzero, its shape is kept here so
					// the following type 21 element can still find it through currShape.
					if( poleOrder == 0 )
						cursorDgn[0].currShape = null;

					inComplexElement = false;

					// Element-end skips jump to elementStart + 2 * elementWords + 4; for an
					// element at offset 200 with elementWords 10, that is 224.
					elementStart = elementStream.Position;

					self.readElementHeader();

					// Type 255 matches no case, so deleted elements fall to the default branch and
					// are skipped whole.
					if (elementDeleted)
						elementType = 255;

					if( headerOnly )
					{
						// In header-only mode only types 5, 66, 9, 95 and 96 are kept. Types 66
						// and 9 have no case of their own, so they are also skipped by the default
						// branch.
						if( (elementType != 5)
							&& (elementType != 66)
							&& (elementType != 9)
							&& (elementType != 95)
							&& (elementType != 96)
							)
						{
							elementType = 255;
						}
					}

					switch( elementType )
					{
						case 3 :
							line.A.X = self.ReadCoordinateX();
							line.A.Y = self.ReadCoordinateY();

							if (is3D)
								line.A.Z = self.ReadCoordinateZ();

							line.B.X = self.ReadCoordinateX();
							line.B.Y = self.ReadCoordinateY();

							if (is3D)
								line.B.Z = self.ReadCoordinateZ();

							// Coincident endpoints give a point shape; otherwise the two endpoints
							// form a two-vertex arc shape.
							if (__Global.GisIsSamePoint3D(line.A, line.B))
								self.doBuildShapeType(DRAROVEL_ShapeType.gisShapeTypePoint);
							else
								self.doBuildShapeType(DRAROVEL_ShapeType.gisShapeTypeArc);

							self.addPoint(line.A);
							self.addPoint(line.B);
							self.doUnlockShape();
							// primary and secondary are passed by ref, so what mergeComplexShape
							// leaves in them carries over to the next element in the loop.
							self.mergeComplexShape(topo,
															ref primary,
															ref secondary
														 );
							self.finishElement();
							break;
							case 11 :
							// The vertex count goes into j and the next 4 bytes into n. pointCount
							// validates j before the points array is sized from it.
							elementStream.ReadBuffer(ref j, 4);
							elementStream.ReadBuffer(ref n, 4);
							j = self.pointCount( j );

							self.doBuildShapeType(DRAROVEL_ShapeType.gisShapeTypeArc);

							LorlaRel.RTL.__Global.SetLength( ref points, j );

							c = 0;
							// The loop runs for c = 0 through j - 1, so a count of zero reads no
							// coordinates.
							for( int rr = j - 1; c <= rr; c++ )
							{
								line.A.X = self.ReadCoordinateX();
								line.A.Y = self.ReadCoordinateY();

								if (is3D)
									line.A.Z = self.ReadCoordinateZ();
								else
									line.A.Z = 0;

								points[c] = line.A;
							}

							// Fewer than 6 vertices are added as straight segments. Six or more go
							// through addCurvePoints.
							if (j < 6)
							{
								c = 0;
								for( int rr = j - 1; c <= rr; c++ )
								{
									self.addPoint(points[c]);
								}
							}
							else
								self.addCurvePoints(points, j);

							self.doUnlockShape();
							self.mergeComplexShape(topo,
															ref primary,
															ref secondary
														 );
							self.finishElement();
							break;
							case 21 :
							elementStream.ReadBuffer(ref j, 4);
							elementStream.ReadBuffer(ref n, 4);
							// The poles are buffered in points rather than added one by one,
							// because addSpline needs the whole array at once.
							j = self.pointCount( j );
							LorlaRel.RTL.__Global.SetLength( ref points,j );
							c = 0;
							for( int rr = j - 1; c <= rr; c++ )
							{
								line.A.X = self.ReadCoordinateX();
								line.A.Y = self.ReadCoordinateY();

								if (is3D)
									line.A.Z = self.ReadCoordinateZ();
								else
									line.A.Z = 0;

								points[c] = line.A;
							}

							// Without a preceding type 27 header the order defaults to 4.
							// addSpline receives poles times order, so 10 poles give 40. The
							// order is reset afterwards so the next spline does not inherit it.
							if (poleOrder == 0)
								poleOrder=4;
							// This branch needs the shape that a type 27 header built and that
							// survived the clearing at the top of the loop.
							if (cursorDgn[0].currShape != null)
							{
								self.addSpline( points, j * poleOrder );
								self.doUnlockShape();
							}
							poleOrder = 0;

							self.mergeComplexShape(topo,
															ref primary,
															ref secondary
														 );
							self.finishElement();
							break;
							case 4 :
							case 6 :
							// Type 6 builds a polygon and type 4 an open arc. Vertices go straight
							// to addPoint with no buffering, unlike types 11 and 21.
							elementStream.ReadBuffer(ref j, 4);
							elementStream.ReadBuffer(ref n, 4);
							j = self.pointCount( j );

							if (elementType == 6)
								self.doBuildShapeType(DRAROVEL_ShapeType.gisShapeTypePolygon);
							else
								self.doBuildShapeType(DRAROVEL_ShapeType.gisShapeTypeArc);

							c = 0;
							for( int rr = j - 1; c <= rr; c++ )
							{
								line.A.X = self.ReadCoordinateX();
								line.A.Y = self.ReadCoordinateY();

								if (is3D)
									line.A.Z = self.ReadCoordinateZ();
								else
									line.A.Z = 0;

								self.addPoint(line.A);
							}

							self.doUnlockShape();
							self.mergeComplexShape(topo,
															ref primary,
															ref secondary
														 );
							self.finishElement();
							break;
							case 5 :
							// Only level 1 elements fill colorTable: 2 bytes are read into n, then
							// 768 bytes into the table.
							if (elementLevel == 1)
							{
								elementStream.ReadBuffer(ref n, 2);
								elementStream.ReadBuffer(colorTable, 768);
							}

							// Repositioning to the element end makes the result independent of how
							// many body bytes were actually read.
							elementStream.Position = elementStart + 2 * elementWords + 4;
							break;
						case 15 :
							// Both axes are scaled by coordinateScale. Rotation comes from the
							// four quaternion values in 3D files, or is read as a single double in
							// 2D files.
							leastSig.X = self.getDoubleValue() * coordinateScale;
							leastSig.Y = self.getDoubleValue() * coordinateScale;

							if (is3D)
							{
								elementStream.ReadBuffer(ref quaternion[0], 8);
								elementStream.ReadBuffer(ref quaternion[1], 8);
								elementStream.ReadBuffer(ref quaternion[2], 8);
								elementStream.ReadBuffer(ref quaternion[3], 8);
								self.GetQuaternionAngle(false, ref rotation);
							}
							else
								elementStream.ReadBuffer(ref rotation, 8);

							startPoint.X = self.ReadCoordinateX();
							startPoint.Y = self.ReadCoordinateY();

							if (is3D)
								startPoint.Z = self.ReadCoordinateZ();
							else
								startPoint.Z = 0;

							self.doBuildShapeType(DRAROVEL_ShapeType.gisShapeTypeArc);

							// The sweep runs from 0 to 2π, so an ellipse element is drawn as a
							// closed curve.
							self.addArcPoints(startPoint, leastSig, rotation, 0, 2 * Math.PI);
							self.doUnlockShape();
							self.mergeComplexShape(topo,
															ref primary,
															ref secondary
														 );
							self.finishElement();

							break;
						case 16 :
							// Start and sweep angles precede the axes; the end angle passed to
							// addArcPoints is their sum, so a start of 0.5 and a sweep of 1.0 end
							// at 1.5.
							elementStream.ReadBuffer(ref startAngle, 8);
							elementStream.ReadBuffer(ref sweepAngle, 8);
							leastSig.X = self.getDoubleValue() * coordinateScale;
							leastSig.Y = self.getDoubleValue() * coordinateScale;

							if (is3D)
							{
								elementStream.ReadBuffer(ref quaternion[0], 8);
								elementStream.ReadBuffer(ref quaternion[1], 8);
								elementStream.ReadBuffer(ref quaternion[2], 8);
								elementStream.ReadBuffer(ref quaternion[3], 8);
								self.GetQuaternionAngle(false, ref rotation);
							}
							else
								elementStream.ReadBuffer(ref rotation, 8);

							startPoint.X = self.ReadCoordinateX();
							startPoint.Y = self.ReadCoordinateY();

							if (is3D)
								startPoint.Z = self.ReadCoordinateZ();
							else
								startPoint.Z = 0;

							self.doBuildShapeType(DRAROVEL_ShapeType.gisShapeTypeArc);

							self.addArcPoints(startPoint,
												leastSig,
												rotation,
												startAngle,
												startAngle + sweepAngle
											);
							self.doUnlockShape();
							self.mergeComplexShape(topo,
															ref primary,
															ref secondary
														 );
							self.finishElement();
							break;
						case 2 :
							// The cell header is read for its fields only and builds no shape.
							// Both 2-byte reads land in n, so the second overwrites the first.
							elementStream.ReadBuffer(ref cellLength, 4);
							elementStream.ReadBuffer(ref n, 2);
							elementStream.ReadBuffer(ref n, 2);

							// inComplexElement is reset to false at the top of every loop pass, so
							// it is true only while this element's finishElement runs.
							inComplexElement = true;

							line.A.X = self.ReadCoordinateX();
							line.A.Y = self.ReadCoordinateY();

							if (is3D)
								line.A.Z = self.ReadCoordinateZ();
							else
								line.A.Z = 0;

							line.B.X = self.ReadCoordinateX();
							line.B.Y = self.ReadCoordinateY();

							if (is3D)
								line.B.Z = self.ReadCoordinateZ();
							else
								line.B.Z = 0;

							// After the two corner points, 72 bytes are skipped in 3D files or 32
							// in 2D files before the origin is read into startPoint.
							if (is3D)
                                elementStream.Position = elementStream.Position + 72;
							else
                                elementStream.Position = elementStream.Position + 32;

							startPoint.X = self.ReadCoordinateX();
							startPoint.Y = self.ReadCoordinateY();

							if (is3D)
								startPoint.Z = self.ReadCoordinateZ();
							else
								startPoint.Z = 0;

							self.finishElement();

							break;
						case 17 :
							elementStream.ReadBuffer(ref n, 4);
							elementStream.ReadBuffer(ref fontIndex, 2);
							// gUINT16 holds the text length in bytes; it sizes the buffer and
							// bounds every decode below.
							elementStream.ReadBuffer(ref gUINT16, 2);
                            elementStream.Position = elementStream.Position + 32;

							if (is3D)
							{
								elementStream.ReadBuffer(ref quaternion[0], 8);
								elementStream.ReadBuffer(ref quaternion[1], 8);
								elementStream.ReadBuffer(ref quaternion[2], 8);
								elementStream.ReadBuffer(ref quaternion[3], 8);
								self.GetQuaternionAngle(false, ref rotation);
							}
							else
								elementStream.ReadBuffer(ref rotation, 8);

							line.A.X = self.ReadCoordinateX();
							line.A.Y = self.ReadCoordinateY();

							if (is3D)
								line.A.Z = self.ReadCoordinateZ();
							else
								line.A.Z = 0;

							// These 2 bytes go into pTmpi only to be stepped over; pTmpi is reset
							// to 0 before it is used as the decode start.
							elementStream.ReadBuffer(ref pTmpi, 2);
							if (gUINT16 > 0)
							{
								LorlaRel.RTL.__Global.SetLength(ref bytes, (int)gUINT16);
								elementStream.Read(bytes, (int)gUINT16);
							}

							isUnicode = false;
							pTmpi = 0;

							if (gUINT16 > 2)
							{
								// A leading FF FE pair selects UTF-16 decoding from offset 2. If
								// 01 00 follows and the length exceeds 4, the text is instead read
								// byte by byte from offset 4; with a length of 10, bytes 4 through
								// 9 give six characters.
								isUnicode = (bytes[0] == 255) && (bytes[1] == 254);

								if (isUnicode && (gUINT16 > 4))
								{
									if ((bytes[2] == 1) && (bytes[3] == 0))
									{
										isUnicode = false;
										pTmpi = 4;
									}
								}
							}

							if (isUnicode)
								unicodeString = Encoding.Unicode.GetString(bytes, 2, gUINT16-2);
							else
							{
								sb = new StringBuilder();

								try
								{
									c = pTmpi;
									// Each byte becomes the char with the same code, so no code
									// page is applied.
									for( int rr = gUINT16 - 1; c <= rr; c++ )
										sb.Append((Char)bytes[c]);

									unicodeString = sb.ToString();
								}
								finally
								{
									object __temp_object = sb;
									__Global.FreeObject( ref __temp_object );
									sb = (StringBuilder)__temp_object;
								}
							}

							self.doBuildShapeType(DRAROVEL_ShapeType.gisShapeTypePoint);

							self.addPoint(line.A);

							// Label settings are applied only when there is text. A colour near
							// the background gets a black font; otherwise the font uses the
							// palette colour of the element.
							if (gUINT16 != 0)
							{
								shape = cursorDgn[0].currShape;

								if( self.IsNearBackground( (int)elementColor, 16 ) )
								{
									shape.Params.Labels.Color = self.GetPaletteColor( (int)elementColor );
									shape.Params.Labels.FontColor = Color.Black;
								}
								else
								{
									shape.Params.Labels.Color = self.GetPaletteColor( (int)elementColor );
									// shape and cursorDgn[0].currShape are the same object here,
									// so the font colour is set to the label colour assigned just
									// above.
									shape.Params.Labels.FontColor = cursorDgn[0].currShape.Params.Labels.Color;
								}

								// Override labels params
								shape.Params.Marker.Size = 0;
								shape.SetField( FLD_TEXT, unicodeString );
								// The rotation is stored negated in the Rotation field.
								shape.SetField( "Rotation", -rotation );
							}

							self.doUnlockShape();
							self.finishElement();
							break;

						case 96 :
                            // Unlike types 5 and 95, this case does not jump to the element end;
                            // it advances exactly 4 + 28 bytes past the header.
                            elementStream.ReadBuffer(ref gUINT32, 4);
                            elementStream.Position = elementStream.Position + 28;

							self.finishElement();
							break;
						case 95 :
							if (elementLevel == 1 )
							{
								// j is the old table length, so it indexes the single entry that
								// SetLength adds; each level 1 type 95 element appends one record.
								if( levelTable != null )
									j = levelTable.Length;
								else
									j = 0;
								LorlaRel.RTL.__Global.SetLength( ref levelTable, j + 1 );

								elementStream.ReadBuffer(ref levelTable[j].levelId, 4);
								elementStream.ReadBuffer(ref levelTable[j].parentId, 4);
								elementStream.ReadBuffer(ref levelTable[j].version, 2);
								elementStream.ReadBuffer(ref levelTable[j].flags, 2);
								elementStream.ReadBuffer(ref levelTable[j].externalId, 4);
								elementStream.ReadBuffer(ref levelTable[j].levelStyle, 4);
								elementStream.ReadBuffer(ref levelTable[j].levelWeight, 4);
								elementStream.ReadBuffer(ref levelTable[j].levelColor, 4);
								elementStream.ReadBuffer(ref levelTable[j].levelFillColor, 4);
								elementStream.ReadBuffer(ref levelTable[j].elmStyle, 4);
								elementStream.ReadBuffer(ref levelTable[j].elmWeight, 4);
								elementStream.ReadBuffer(ref levelTable[j].elmColor, 4);
								elementStream.ReadBuffer(ref levelTable[j].elmFillColor, 4);
                                elementStream.Position = elementStream.Position + 24;
								// A level counts as hidden when bit 0x20 of its flags is clear.
								levelTable[j].flagIsHidden = ((levelTable[j].flags & 0x20) == 0);
							}

							elementStream.Position = elementStart + 2 * elementWords + 4;
							break;
						case 12 :
							// The complex header clears elementList and sets the complex colour
							// from the palette. complexShapeType becomes arc here and polygon for
							// type 14.
							elementStream.ReadBuffer(ref complexLength, 4);
							elementStream.ReadBuffer(ref j, 4);

							elementList.Clear();
							complexLabelColor = Color.Black;
							complexColor = self.GetPaletteColor( (int)elementColor );
							complexShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
							self.finishElement();

							break;
						case 14 :
							elementStream.ReadBuffer(ref complexLength, 4);
							elementStream.ReadBuffer(ref j, 4);

							elementList.Clear();
							complexLabelColor = Color.Black;
							complexColor = self.GetPaletteColor( (int)elementColor );
							complexShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;
							self.finishElement();
							break;
						case 27 :
							elementStream.ReadBuffer(ref j, 4);
							elementStream.ReadBuffer(ref n, 4);
							elementStream.ReadBuffer(ref poleOrder, 4);
							elementStream.ReadBuffer(ref e, 4);

							// Only the bits in mask 0x1e0000 are kept. If any is set, the order
							// grows by 2, so a raw order of 2 becomes 4.
							n &= 0x1e0000;

							if (n > 0)
								poleOrder+=2;

							// The shape built here is the one a following type 21 element fills
							// with poles, since a nonzero poleOrder keeps it at the next loop
							// start.
							self.doBuildShapeType(DRAROVEL_ShapeType.gisShapeTypeArc);
							self.finishElement();
							break;

						default:
							elementStream.Position = elementStart + 2 * elementWords + 4;
							break;
					}

					// Every element that leaves a current shape gets its level, colour, element
					// number plus one and type as fields. This includes a type 27 header shape,
					// which is tagged once here and again after its type 21 element.
					if( cursorDgn[0].currShape != null )
					{
						shape = cursorDgn[0].currShape;

						shape.SetField( "SectionId", elementLevel );
						shape.SetField( "LevelId", elementColor );
						shape.SetField( "DGNNumber", elementNumber+1 );
						shape.SetField( "DGNType", elementType );
					}
				}
			}
			finally
			{
				object __temp_object = elementList;
				__Global.FreeObject( ref __temp_object );
				elementList = (ArrayList)__temp_object;
                __temp_object = topo;
				__Global.FreeObject( ref __temp_object );
				topo = (DRAROVEL_Topology)__temp_object;
			}

		}
	}
	}
