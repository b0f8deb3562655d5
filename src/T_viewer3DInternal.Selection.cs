/*
 * Picks, highlights and draws in the 3D viewer's Direct3D 9 scene. Select3DObject turns a control
 * point into a pick ray with computePickRay and tests it against up to twelve mesh buffer kinds in
 * a fixed order, keeping the nearest hit; it records each stage's number as the buffer type of
 * that hit. MarkSelShape walks the selection table arBufSelInfo, takes the entries for a layer,
 * and recolours the shape in the buffer named by each entry's type, using the same type numbers.
 * DrawBasement draws a large textured ground quad, and adjustTransformSetting re-aims the camera
 * from the last pick ray origin in vPickRayOrig. Event accessors and height-range helpers complete
 * the part.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using LorlaRel.RTL;
using LorlaRel.NDK;
using SD = System.Drawing;
using RTL = LorlaRel.RTL;

namespace LorlaRel.NDK
{
	#pragma warning disable 1591

	/// <summary>
	/// Internal structure for Viewer3D
	/// </summary>

	internal partial class T_viewer3DInternal : LorlaRel.NDK.DRAROVEL_BaseObjectDisposable
	{
		/// <summary>
		/// Select shape.
		/// Returns shape and layer that intersection with point.
		/// If results is TRUE then classes and fields are filled for a shape
		/// that was meets the conditions.
		/// </summary>
		/// <param name="_pt">
		/// point in control coordinates</param>
		/// <param name="_prec">
		/// precision</param>
		/// <param name="_layer">
		/// layer</param>
		/// <param name="_ptg">
		/// point on the shape</param>
		/// <param name="_shp">
		/// shape</param>
		/// <param name="_part">
		/// border number</param>
		/// <param name="_mode">
		/// if true additional shape (point/vector) should be include
		///  in the results (if false then only 3D surface is taken into
		///  account)
		/// </param>
		/// <returns>
		/// if TRUE then value that was meets the conditions</returns>
		public bool Select3DObject(SD.Point _pt, int _prec, ref LorlaRel.NDK.DRAROVEL_LayerAbstract _layer, ref DRAROVEL_Point3D _ptg, ref LorlaRel.NDK.DRAROVEL_Shape _shp, ref int _part, bool _mode)
		{float minVectZ, minSpaceZ, minMPatchZ, minWallZ, dist, tMin, mi, ma, prec, savedDist;
		int  index, k;
		int millis,
			imin, nlp;
		int savedUid, savedPart;
		int savedBufType;
		LorlaRel.NDK.DRAROVEL_LayerAbstract lla;
		bool cntRes;
		bool useCalcH;
		SharpDX.Vector3 ptgf;
		// These stream and array pairs go by ref through every stage, so whatever one stage leaves
		// in them is what the next stage receives. Colour-vertex stages use the data8c pair and
		// texture-vertex stages use the data8 pair.
		SharpDX.DataStream data8 ; T_textureVertex[] ptvert8 ;
		SharpDX.DataStream data8c ; T_colorVertex[] ptvert8c ;
			minVectZ = 0;
			minSpaceZ = 0;
			minMPatchZ = 0;
			minWallZ = 0;
			index = 0;
			imin = 0;
			millis = 0;
			nlp = 0;
			ptgf = new SharpDX.Vector3();
			savedUid = 0;
			savedPart = 0;
			savedBufType = 0;
			savedDist = 0f ;
			data8  = null ; ptvert8 = null ; data8c  = null ; ptvert8c = null ;
			cntRes = false;
			// tMin (1E10) means "no hit yet". mi and ma both start there, and ma changes only
			// inside _pickPoint, so after a stage ma > mi means the stage pushed mi below the best
			// distance recorded so far.
			tMin = 1E10f;
			mi = tMin;
			ma = mi;
			// The pixel tolerance becomes scene units in proportion to wndXSize over windowWidth,
			// and a value of zero or less turns the tolerance off. Example: _prec 3, wndXSize 200,
			// windowWidth 600 gives 2*3*200/600 = 2.
			if( _prec <= 0 )
			 prec = 0  ;
			else
			 prec = (float)(2 * _prec * wndXSize / windowWidth)  ;

			// This first ray is only for intersectGround. When the ray meets the ground, the hit
			// is copied into ptgf and useCalcH is set, and every later stage receives both.
			computePickRay( _pt, out vPickRayOrig, out vPickRayDir ) ;
			if( intersectGround( ref minVectZ, ref minSpaceZ, ref minWallZ, ref mi,
				 ref imin, ref index, ref minMPatchZ, ref _ptg ) )
			 {
				ptgf.X=(float)_ptg.X;
				ptgf.Y=(float)_ptg.Y;
				ptgf.Z=(float)_ptg.Z;
				useCalcH=true;
			 }
			else
			   {
				useCalcH=false;
			}
			// The outputs are cleared only after the ground test, so from here on _ptg holds only
			// hits found by the stages. _layer is not cleared and is passed to _pickPoint as
			// given.
			lla=null;
			_shp=null;
			_part=-1;
			_ptg.X=0;
			_ptg.Y=0;
			_ptg.Z=0;
			_ptg.M=0;
			// The ray is built again and the search state is reset. Index and imin at -1, with mi,
			// ma and dist at tMin, stand for "nothing picked". k starts at 0 and changes only
			// through _pickPoint and _prepareSelForBuffer1.
			computePickRay( _pt, out vPickRayOrig, out vPickRayDir ) ;
			k=0; index=-1; imin=-1;
			mi=tMin; ma=mi; dist=tMin;
			// Each stage is preceded by this call so that the saved uid, part, distance and type passed
			// on describe the result of the previous stage; dropping one would analyze a stage
			// against stale bounds.
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			// surface vectors
			if( _getColorVertexes( meshVectTilesCounterCW,
				 meshVectTilesCW, vTLBufCW, ref millis,
				 ref data8c, ref ptvert8c, ref minVectZ, ref minSpaceZ, ref minWallZ,
				 ref dist, ref mi, ref imin, ref index, ref minMPatchZ, ref _ptg, tMin,
				 ptgf, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(1, _layer, ref k,
					 ref mi, ref ma, ref lla, savedUid, ref index, savedPart, ref imin,
					 savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			// Every stage follows the same pattern. The stage scans its tile counter, tile array
			// and vertex buffer. If it reports a hit and mi has dropped below ma, _pickPoint takes
			// the stage number (2 here) as the buffer type and updates ma, lla, nlp, the shape and
			// the part. Otherwise _prepareSelForBuffer1 receives the saved uid, part, distance and
			// type, with index, imin, mi and k by ref, so it can put back the earlier result.
			if( _getColorVertexes( meshVectTilesCounterCR,
				 meshVectTilesCR, vTLBufCR, ref millis,
				 ref data8c, ref ptvert8c, ref minVectZ, ref minSpaceZ, ref minWallZ,
				 ref dist, ref mi, ref imin, ref index, ref minMPatchZ, ref _ptg, tMin,
				 ptgf, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(2, _layer, ref k,
					 ref mi, ref ma, ref lla, savedUid, ref index, savedPart, ref imin,
					 savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			// The textured stages call _getColorTextureVertexes with the data8/ptvert8 pair
			// instead of the colour-vertex pair. Their hits are numbered 3 and 4.
			if( _getColorTextureVertexes( meshVectTilesCounterTW,
				 meshVectTilesTW, vTLBufTW, ref millis,
				 ref data8 , ref ptvert8 , ref minVectZ, ref minSpaceZ, ref minWallZ,
				 ref dist, ref mi, ref imin, ref index, ref minMPatchZ, ref _ptg, tMin,
				 ptgf, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(3, _layer, ref k,
					 ref mi, ref ma, ref lla, savedUid, ref index, savedPart, ref imin,
					 savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			if( _getColorTextureVertexes( meshVectTilesCounterTR,
				 meshVectTilesTR, vTLBufTR, ref millis,
				 ref data8 , ref ptvert8 , ref minVectZ, ref minSpaceZ, ref minWallZ,
				 ref dist, ref mi, ref imin, ref index, ref minMPatchZ, ref _ptg, tMin,
				 ptgf, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(4, _layer, ref k,
					 ref mi, ref ma, ref lla, savedUid, ref index, savedPart, ref imin,
					 savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			// The DEM stage that follows calls the overload with no vertex buffer argument. Its
			// hits are recorded as type 5, and MarkSelShape's switch has no case for that type.
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			// DEM tiles
			if( _getColorTextureVertexes( meshDemTilesCounter, meshDemTiles,
				 ref millis, ref data8 , ref ptvert8 , ref minVectZ,
				 ref minSpaceZ, ref minWallZ, ref dist, ref mi, ref imin,
				 ref index, ref minMPatchZ, ref _ptg, tMin, ptgf, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(5, _layer, ref k,
					 ref mi, ref ma, ref lla, savedUid, ref index, savedPart, ref imin,
					 savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			// Wall tiles (type 6) use the _getColorTextureVertexes1 variant with the wTLBufT
			// buffer.
			if( _getColorTextureVertexes1( meshWallTilesCounter, meshWallTiles,
				 wTLBufT, ref millis, ref data8 , ref ptvert8 , ref minVectZ,
				 ref minSpaceZ, ref minWallZ, ref dist, ref mi, ref imin,
				 ref index, ref minMPatchZ, ref _ptg, tMin, ptgf, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(6, _layer, ref k,
					 ref mi, ref ma, ref lla, savedUid, ref index, savedPart, ref imin,
					 savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			// TIN tiles are tested twice: the colour-vertex mesh as type 7, then the textured mesh
			// as type 8.
			if( _getColorVertexes( meshTinTilesCounterC, meshTinTilesC,
				 tinBufC, ref millis, ref data8c, ref ptvert8c, ref minVectZ,
				 ref minSpaceZ, ref minWallZ, ref dist, ref mi, ref imin,
				 ref index, ref minMPatchZ, ref _ptg, tMin, ptgf, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(7, _layer, ref k,
					 ref mi, ref ma, ref lla, savedUid, ref index, savedPart, ref imin,
					 savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			if( _getColorTextureVertexes1( meshTinTilesCounterT, meshTinTilesT,
				 tinBufT, ref millis, ref data8 , ref ptvert8 , ref minVectZ,
				 ref minSpaceZ, ref minWallZ, ref dist, ref mi, ref imin,
				 ref index, ref minMPatchZ, ref _ptg, tMin, ptgf, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(8, _layer, ref k,
					 ref mi, ref ma, ref lla, savedUid, ref index, savedPart, ref imin,
					 savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			// Patch meshes close the surface stages: the colour form as type 9, then the textured
			// form as type 10.
			if( _getColorVertexes( meshMPatchTilesCounterC,
				 meshMPatchTilesC, mpatchBufC, ref millis, ref data8c, ref ptvert8c,
				 ref minVectZ, ref minSpaceZ, ref minWallZ, ref dist, ref mi,
				 ref imin, ref index, ref minMPatchZ, ref _ptg, tMin, ptgf, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(9, _layer, ref k,
					 ref mi, ref ma, ref lla, savedUid, ref index, savedPart, ref imin,
					 savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			if( _getColorTextureVertexes( meshMPatchTilesCounterT,
				 meshMPatchTilesT, mpatchBufT, ref millis, ref data8
				 ,ref ptvert8 , ref minVectZ, ref minSpaceZ, ref minWallZ, ref dist,
				 ref mi, ref imin, ref index, ref minMPatchZ, ref _ptg, tMin, ptgf, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(10, _layer,
					 ref k, ref mi, ref ma, ref lla, savedUid, ref index, savedPart,
					 ref imin, savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			// When _mode is false, the && stops before _getLines and _getPoints run, so only
			// surfaces are considered. These two stages (types 11 and 12) take only minWallZ of
			// the height minima and no vertex stream.
			if( _mode && _getLines( meshLineTilesCounter, meshLineTiles,
					 ptgf, ref minWallZ, ref mi, ref imin, ref index, ref _ptg,
					 prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(11, _layer, ref k,
					 ref mi, ref ma, ref lla, savedUid, ref index, savedPart, ref imin,
					 savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			if( _mode && _getPoints( meshPointTilesCounter,
					 meshPointTiles, ptgf, ref minWallZ, ref mi, ref imin,
					 ref index, ref _ptg, prec, useCalcH) )
			{ if(ma>mi) {_pickPoint(12, _layer,
					 ref k, ref mi, ref ma, ref lla, savedUid, ref index, savedPart,
					 ref imin, savedDist, savedBufType, ref nlp, ref _shp, ref _part) ;}
			else
			{ _prepareSelForBuffer1(savedUid, ref index, savedPart, ref imin,
					 savedDist, ref mi, savedBufType, ref k) ;}
			}
			// The last _prepareSelForBuffer records the final stage's state before
			// _pickPositionLayer decides, from k, whether the result is a bare position.
			_prepareSelForBuffer(index, ref savedUid, imin, ref savedPart, mi,
				 ref savedDist, k, ref savedBufType);
			// fill structures
			if( _pickPositionLayer( _layer, k, ref minVectZ, ref minSpaceZ,
					 ref minWallZ, ref mi, ref imin, ref index, ref minMPatchZ, ref _ptg ) )
			{
				// In rotation-point mode the picked point goes to _doubleClickProc and the method
				// returns false, before mousePos3D or _ptg.M is touched.
				if( ChangeRotationPoint )
				 {  cntRes = false;
					_doubleClickProc( _ptg ) ;
					return cntRes ;
				}
				// mousePos3D is assigned before the M value is set and before the conversion, so
				// it keeps the point as the stages produced it.
				mousePos3D=_ptg;
				// M is the straight-line distance from the ray origin to the hit. Example: origin
				// (0,0,10) and hit (3,4,10) give sqrt(9+16+0) = 5.
				_ptg.M=RTL.__Global.Sqrt(RTL.__Global.Sqr(vPickRayOrig.X-_ptg.X)+RTL.__Global.Sqr(vPickRayOrig.Y-_ptg.Y)+RTL.__Global.Sqr(vPickRayOrig.Z-_ptg.Z));
				_ptg = _convPointTo_XYZ_withModification(_ptg);
				// A position-only result reports no layer, shape or part but still returns true.
				_layer=null;
				_shp=null;
				_part=-1;
				cntRes = true;
				return cntRes;
			}
			else
			{
				if( ChangeRotationPoint )
				 {  cntRes = false;
					_doubleClickProc( _ptg ) ;
					return cntRes ;
				}
				mousePos3D=_ptg;
				_ptg.M=RTL.__Global.Sqrt(RTL.__Global.Sqr(vPickRayOrig.X-_ptg.X)+RTL.__Global.Sqr(vPickRayOrig.Y-_ptg.Y)+RTL.__Global.Sqr(vPickRayOrig.Z-_ptg.Z));
				_ptg = _convPointTo_XYZ_withModification(_ptg);
				// With _mode false the method returns true after setting the point, without
				// calling _pickLayer. _layer keeps the value it was passed in with.
				if( !_mode )
				{
					cntRes = true;
					return cntRes;
				}
				// _pickLayer resolves the layer, shape and part from k, nlp, index and imin.
				// _layer is replaced only when it succeeds. On failure the method returns false,
				// yet _ptg and mousePos3D have already been updated.
				if( _pickLayer(k, ref nlp, index, ref lla, ref _shp, ref _part, imin) )
				{
					_layer = lla;
					cntRes = true;
				}
			}
			return cntRes ;
		}


		/// <summary>
		/// Mark shape
		/// </summary>
		/// <param name="_layer">
		/// Layer containing shape</param>
		/// <param name="_shpid">
		/// Shape number</param>
		/// <param name="_part">
		/// Part number</param>
		/// <param name="_color">
		/// Highlight color;
		/// begin marked only if same like in the last mark selected</param>
		/// <param name="_mode">
		/// If true - changing select mode, and draw shape
		/// If false - if not_empty(_color) then mark for the future draw with
		///                              _color parameter in the last call;
		///            if     empty (_color) then invalidate mark</param>

		public  void  MarkSelShape(
			   LorlaRel.NDK.DRAROVEL_LayerAbstract _layer, int _shpid, int _part, System.Drawing.Color _color, bool _mode
			)
		{
			int selIdx, bufferIndex, bufferType, last;
			// Both counters and the four stream variables go by ref to every colouring call in the
			// scan, so each matching entry sees the values left by the one before it.
			int selCounter = 0;
			int bufCounter = 0;
			LorlaRel.NDK.DRAROVEL_Shape shp;
			int k;
			SharpDX.DataStream data8 = null;
			T_textureVertex[] ptvert8 = null;
			SharpDX.DataStream data8c = null;
			T_colorVertex[] ptvert8c = null;
			// Only vector layers can be marked. Any other layer, or a shape id that GetShape does
			// not resolve, returns without drawing.
			if( !( _layer is LorlaRel.NDK.DRAROVEL_LayerVector ) ) return ;
			shp=(_layer as LorlaRel.NDK.DRAROVEL_LayerVector).GetShape(_shpid) ;
			if( shp == null ) return ;
			selIdx=0;
			// The loop visits every table entry from 0 to bufSelInfoCounter-1. The if guard skips
			// the do-while entirely when the table is empty, and Draw still runs afterwards.
			last=bufSelInfoCounter-1;
			if( selIdx<=last )
			{
				do
				 {
					// The match is by reference, so a layer can own several entries and each one
					// is recoloured. An equal but different layer object does not match.
					if( object.ReferenceEquals( arBufSelInfo[selIdx].Layer, _layer ) )
					{
					  bufferType=arBufSelInfo[selIdx].BufferType;
					  bufferIndex=arBufSelInfo[selIdx].BufferIndex;
					  // k passes the table index of the entry to the colouring routine.
					  k=selIdx;
						// The cases use the type numbers that Select3DObject assigns to its
						// stages. Type 5, or any value not listed, is skipped without effect.
						switch( bufferType )
						{
							case 1:
							{
								ColorizeColorMeshShape( ref meshVectTilesCW, ref
									vTLBufCW, shp, bufferIndex, ref selCounter, ref data8c, ref ptvert8c, ref
									bufCounter, k, _part, _shpid, _mode, _color, bufferType );
							}
							break;
							case 2:
							{
								ColorizeColorMeshShape( ref meshVectTilesCR, ref
									vTLBufCR, shp, bufferIndex, ref selCounter, ref data8c, ref ptvert8c, ref
									bufCounter, k, _part, _shpid, _mode, _color, bufferType );
							}
							break;
							case 3:
							{
								ColorizeTextureMeshShape2( ref meshVectTilesTW, ref
									vTLBufTW, shp, bufferIndex, ref selCounter, ref data8, ref ptvert8, ref
									bufCounter, k, _part, _shpid, _mode, _color, bufferType );
							}
							break;
							case 4:
							{
								ColorizeTextureMeshShape2( ref meshVectTilesTR, ref
									vTLBufTR, shp, bufferIndex, ref selCounter, ref data8, ref ptvert8, ref
									bufCounter, k, _part, _shpid, _mode, _color, bufferType );
							}
							break;
							case 6:
							{
								ColorizeTextureMeshShape1( ref meshWallTiles, ref
									wTLBufT, shp, bufferIndex, ref selCounter, ref data8, ref ptvert8, ref
									bufCounter, k, _part, _shpid, _mode, _color, bufferType );
							}
							break;
							case 7:
							{
								ColorizeColorMeshShape( ref meshTinTilesC, ref
									tinBufC, shp, bufferIndex, ref selCounter, ref data8c, ref ptvert8c, ref
									bufCounter, k, _part, _shpid, _mode, _color, bufferType );
							}
							break;
							case 8:
							{
								ColorizeTextureMeshShape1( ref meshTinTilesT, ref
									tinBufT, shp, bufferIndex, ref selCounter, ref data8, ref ptvert8, ref
									bufCounter, k, _part, _shpid, _mode, _color, bufferType );
							}
							break;
							case 9:
							{
								ColorizeColorMeshShape( ref meshMPatchTilesC, ref
									mpatchBufC, shp, bufferIndex, ref selCounter, ref data8c, ref ptvert8c, ref
									bufCounter, k, _part, _shpid, _mode, _color, bufferType );
							}
							break;
							case 10:
							{
								ColorizeTextureMeshShape2( ref meshMPatchTilesT, ref
									mpatchBufT, shp, bufferIndex, ref selCounter, ref data8, ref ptvert8, ref
									bufCounter, k, _part, _shpid, _mode, _color, bufferType );
							}
							break;
							case 11:
							{
								// Line and point tiles have no vertex buffer here, so their
								// marking goes through _updateEBoldColors with only the tile
								// array.
								_updateEBoldColors( ref meshLineTiles,  shp, k,
									bufferIndex, ref bufCounter, _part, _shpid, _mode, _color, bufferType );
							}
							break;
							case 12:
							{
								_updateEBoldColors( ref meshPointTiles,  shp, k,
									bufferIndex, ref bufCounter, _part, _shpid, _mode, _color, bufferType );
							}
							break;
						}
					}
					selIdx++;
				 }while( selIdx<=last )  ;
			}
			// Draw runs once after the whole scan, even when no entry matched.
			Draw() ;
		}
		/// <summary>
		/// Render underlying surface plane.
		/// </summary>

		public unsafe void  DrawBasement()
		{
			LorlaRel.NDK.T_textureVertex[] pVertices = null;
			double y;
			SharpDX.DataStream pVerticesStream;
			SharpDX.Direct3D9.VertexBuffer vb = null;
			// An inactive base plane draws nothing.
			if( !BasePlane.Active) return ;
			UpdateNormExt();
			// The plane level becomes a scene Z. Example: zScaleFactor 2, Level 50, zLevelMin 10,
			// zUnit 4 gives 2*40/4 = 20.
			y=zScaleFactor*(BasePlane.Level-zLevelMin)/zUnit;
			// The half-size is ten times the extent width plus 100. Example: XMin 0 and XMax 5
			// give wid 50, so the corners lie at ±150.
			double wid  = (normExt.XMax-normExt.XMin)*10;
			RTL.__Global.SetLength( ref pVertices, 4) ;
			// The corner order (-,-), (+,-), (-,+), (+,+) lets the two-triangle strip drawn below
			// cover the whole quad.
			pVertices[0].P= __Global.D3DXVector3Init((float)(-wid-100), (float)(-wid-100), (float)y);
			pVertices[0].N=__Global.D3DXVector3Init(0,1,0);
			pVertices[0].Tu=0;
			pVertices[0].Tv=0;
			pVertices[0].Color=0xFFFFFFFF;

			pVertices[1].P= __Global.D3DXVector3Init((float)(wid+100), (float)(-wid-100), (float)y);
			pVertices[1].N=__Global.D3DXVector3Init(0,1,0);
			// Texture coordinates run from 0 to 200. Under Direct3D's default wrap addressing, the
			// texture therefore repeats 200 times along each side.
			pVertices[1].Tu=200;
			pVertices[1].Tv=0;
			pVertices[1].Color=0xFFFFFFFF;

			pVertices[2].P= __Global.D3DXVector3Init((float)(-wid-100), (float)(wid+100), (float)y);
			pVertices[2].N=__Global.D3DXVector3Init(0,1,0);
			pVertices[2].Tu=0;
			pVertices[2].Tv=200;
			pVertices[2].Color=0xFFFFFFFF;

			pVertices[3].P= __Global.D3DXVector3Init((float)(wid+100), (float)(wid+100), (float)y);
			pVertices[3].N=__Global.D3DXVector3Init(0,1,0);
			pVertices[3].Tu=200;
			pVertices[3].Tv=200;
			pVertices[3].Color=0xFFFFFFFF;

			// A new dynamic, write-only vertex buffer is created on each call. If creation fails,
			// the method returns without drawing.
			if( LorlaRel.D3D.IDirect3DDevice9Extender.CreateVertexBuffer(pD3DDevice, 4 *
				sizeof( LorlaRel.NDK.T_textureVertex ), SharpDX.Direct3D9.Usage.Dynamic | SharpDX.Direct3D9.Usage.WriteOnly, SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse | SharpDX.Direct3D9.VertexFormat.Texture1, SharpDX.Direct3D9.Pool.Default, out vb,
				null) != 0 ) return ;
			if( LorlaRel.D3D.IDirect3DVertexBuffer9Extender.Lock(vb, 0, 0, out pVerticesStream,
				SharpDX.Direct3D9.LockFlags.None) != 0 ) return ;
			pVerticesStream.WriteRange<LorlaRel.NDK.T_textureVertex>( pVertices );
			// If Unlock throws, the method returns before anything is drawn.
			try 
			{ vb.Unlock(); }
			catch
			{ return ; }
			// The stride and the FVF must both match the T_textureVertex layout used to fill the
			// buffer.
			pD3DDevice.SetStreamSource(0,vb,0,sizeof(LorlaRel.NDK.T_textureVertex));
			LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF(pD3DDevice,SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse | SharpDX.Direct3D9.VertexFormat.Texture1) ;
			pD3DDevice.SetTexture(0, pdataTEX_b);
			pD3DDevice.BeginScene();
			LorlaRel.D3D.IDirect3DDevice9Extender.DrawPrimitive(pD3DDevice,SharpDX.Direct3D9.PrimitiveType.TriangleStrip, 0, 2);
			pD3DDevice.EndScene();
			// Unbinding the texture keeps later draws from inheriting pdataTEX_b.
			pD3DDevice.SetTexture(0, null);
			if( vb != null )
			{
				// ReleaseInterface takes a ref object, so the buffer goes through an object
				// variable and is then cast back.
				object varildx = vb ;
				__Global.ReleaseInterface( ref varildx ) ;
				vb = ( SharpDX.Direct3D9.VertexBuffer )varildx ;
			}
			// Lighting is switched on again through _setLightOn only when lightSwitch is set.
			if( lightSwitch )_setLightOn();
		}

		// DrawBasement
		/// <summary>
		/// Manual definition of the viewpoint.
		/// </summary>
		/// <param name="_value">
		/// If false disables transformation adjustments.</param>

		public void adjustTransformSetting(bool _value)
		{
			DRAROVEL_Point3D minPt;
			double dist = 0;
			minPt = default(DRAROVEL_Point3D);
			// The flag is always stored. Passing true does nothing more.
			newTransform = _value;
			if(!_value)
			{
				// in transformation mode view point of observer was changed
				if( spinX==90 || ( spinX<=90 && vPickRayOrig.Z<=0 ) || ( spinX>90 && vPickRayOrig.Z>=0 ) )
				{
					centerOnReferencePoint(ref dist, ref minPt) ;
					return ;
				}
				// If the ray origin lies below the eye-plane point, the method also recentres and
				// returns.
				minPt = getEyePlanePoint();
				if(vPickRayOrig.Z<(float)minPt.Z)
				{
					centerOnReferencePoint(ref dist, ref minPt) ;
					return ;
				}
				// The turn and fly offsets are the negated eye-plane point. dRadius is the
				// distance from the ray origin to that point plus 1. Example: origin (3,4,0) and
				// point (0,0,0) give dTurn 0, dFly 0 and dRadius sqrt(9+16)+1 = 6.
				dTurn=-minPt.X;
				dFly=-minPt.Y;
				dRadius=RTL.__Global.Sqrt(RTL.__Global.Sqr(vPickRayOrig.X+dTurn)+RTL.__Global.Sqr(vPickRayOrig.Y+dFly)+RTL.__Global.Sqr(vPickRayOrig.Z-minPt.Z))+1;
				basicEyeAt=__Global.D3DXVector3Init( 0, 0.01f, (float)dRadius);
				basicEyeTo=__Global.D3DXVector3Init(0, 0, 0);
				// The camera is reset only when dFly lies strictly inside the Y extent. Draw runs
				// in either case.
				if((dFly>normExt.YMin && dFly<normExt.YMax))
				{
					UpdateNormExt();
					SetCameraPosition(GetCameraPosition());
				}
				Draw();
			}
		}
		public event System.EventHandler OnUpdate
		{
			// Delegate.Combine and Remove are used through the as cast, so removing the last
			// handler leaves FOnUpdate null.
			add{ FOnUpdate = System.Delegate.Combine( FOnUpdate ,
				value) as System.EventHandler ;
			}
			remove{ FOnUpdate = System.Delegate.Remove( FOnUpdate ,
				value) as System.EventHandler ;
			}
		}
		public event LorlaRel.NDK.DRAROVEL_PaintExceptionEvent
			OnPaintException
		{
			// This accessor pair works the same way for FOnPaintException.
			add{ FOnPaintException = System.Delegate.Combine(
				FOnPaintException , value) as
				LorlaRel.NDK.DRAROVEL_PaintExceptionEvent ;
			}
			remove{ FOnPaintException = System.Delegate.Remove(
				FOnPaintException , value) as
				LorlaRel.NDK.DRAROVEL_PaintExceptionEvent ;
			}
		}
		/// <summary>
		/// Rotates a vertex by angleZ about Z, then by angleY about Y (both negated), then
		/// translates by offset; normal and colour are copied unchanged.
		/// </summary>
		private LorlaRel.NDK.T_colorVertex rotateAndShiftVertex(
			LorlaRel.NDK.T_colorVertex vertex, double angleY, double angleZ, DRAROVEL_Point3D offset)
		{
			double cosa,sina,cosb,sinb,nx,ny,nz;
			LorlaRel.NDK.T_colorVertex vert;
			cosa=Math.Cos(-angleY);
			sina=Math.Sin(-angleY);
			cosb=Math.Cos(-angleZ);
			sinb=Math.Sin(-angleZ);
			nx=(double)(vertex.P.X);
			ny=(double)(vertex.P.Y);
			nz=(double)(vertex.P.Z);
			// The Z rotation is applied first. Its result is read back into nx, ny and nz, then
			// passed to rotateVertexY with nz ahead of ny.
			vert=rotateVertexZ(cosb, nx, sinb, ny, nz);
			nx=(double)(vert.P.X);
			ny=(double)(vert.P.Y);
			nz=(double)(vert.P.Z);
			vert=rotateVertexY(cosa, nx, sina, nz, ny);
			// The offset is added in double and the sum narrowed to float.
			vert.P.X=(float)(vert.P.X+offset.X);
			vert.P.Y=(float)(vert.P.Y+offset.Y);
			vert.P.Z=(float)(vert.P.Z+offset.Z);
			vert.N=vertex.N;
			vert.Color=vertex.Color;
			return vert;
		}
		/// <summary>
		/// Set height range.
		/// </summary>
		/// <param name="_height">
		/// param mpHeight</param>

		private void  setHeightRange(double _height)
		{
			// heightRange only grows here. A smaller _height leaves it unchanged.
			if( _height > heightRange )
			{
				heightRange=_height;
			}
		}
		/// <summary>
		/// Determine heights range by calculated height.
		/// </summary>
		/// <param name="_minHeight">
		/// minimum height</param>
		/// <param name="_maxHeight">
		/// maximum height</param>

		private void  getHeightRange(double _minHeight, double _maxHeight)
		{
			// The stored minimum and maximum only widen, so each call can extend the range but
			// never narrow it.
			if( _minHeight < heightRangeMin )
			{
				heightRangeMin=_minHeight;
			}
			if( _maxHeight > heightRangeMax )
			{
				heightRangeMax=_maxHeight;
			}
			// heightRange rises to the span between the stored extremes when the span is larger.
			// Example: min 10, max 35 and heightRange 20 give heightRange 25.
			double tmpHR = RTL.__Global.Abs(heightRangeMax-heightRangeMin);
			if( RTL.__Global.Abs(heightRangeMax-heightRangeMin) > heightRange )
			{
				heightRange=tmpHR;
			}
		}
	}
	#pragma warning restore 1591
}
