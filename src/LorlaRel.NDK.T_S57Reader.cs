/*
 * Reads an S-57 chart file through DRAROVEL_DDFModule and turns its feature records into shapes
 * and attributes on a DRAROVEL_FileS57 layer. Open must succeed before BuildFeatures, which reads
 * every record, keeps vector records in four hash lists keyed by RCID and feature records in
 * poRecord, then opens the numbered update files. Feature records are sorted by the layer's
 * priority, announced class by class, and then dispatched by PRIM to a point, sounding, line or
 * area builder. The builders resolve FSPT and VRPT pointers through parseName into the hash lists
 * and stream scaled coordinates into the layer's FOnNewShape, FOnAddPart, FOnAddCoord and
 * FOnEndShape callbacks before applyAttributes adds values. Close and doDestroy free the module
 * and the stored records.
 */
using LorlaRel.RTL;
using System;

namespace LorlaRel.NDK
{
	internal class T_S57Reader
		: DRAROVEL_ObjectDisposable
	{
		/// <summary>
		/// Target layer; every use casts it to DRAROVEL_FileS57, so all shape, attribute and
		/// priority callbacks go to that object.
		/// </summary>
		private object oLyr;
		/// <summary>
		/// Divisor for every X and Y value read from SG2D or SG3D; set from DSPM COMF and kept at
		/// least 1, e.g. a raw XCOO of 123456789 with 10000000 gives 12.3456789.
		/// </summary>
		private int nClassCount;
		/// <summary>
		/// Base path from which findAndApplyUpdates derives update file names and which Open passes
		/// to the module.
		/// </summary>
		private string sModName;
		private string sModExt;
		private DRAROVEL_DDFModule poModule;
		/// <summary>
		/// Divisor for Z values read from VE3D, set from DSPM SOMF and kept at least 1, e.g. raw
		/// 125 with 10 gives a depth of 12.5.
		/// </summary>
		private int nWidth;
		private int nHeight;
		/// <summary>
		/// oVC, oVE, oVF and oVI hold cloned VRID records keyed by RCID, split by RCNM 110, 120,
		/// 130 and 140 in readFeatures.
		/// </summary>
		private DRAROVEL_HashList oVC;
		private DRAROVEL_HashList oVE;
		private DRAROVEL_HashList oVF;
		private DRAROVEL_HashList oVI;
		/// <summary>
		/// Counters reset by Open and rewind.
		/// </summary>
		private int iPointsRec;
		private int iPointsLine;
		private int iPointsArea;
		private int iPointsMulti;
		private int iSGopPnt;
		/// <summary>
		/// Cloned FRID (feature) records in file order until BuildFeatures sorts them by layer
		/// priority.
		/// </summary>
		private DRAROVEL_ObjectList poRecord;
		private int intWk01;
		private string sPath;
		private int stateFeaPoi;
		private int stateLndPnt;

		/// <summary>
		///   Reader of the S-57 file _path (its updates _path with the last character 1..9 are
		///   applied too) for the converter _layer (a DRAROVEL_FileS57).
		/// </summary>
		public T_S57Reader( string _path, object _layer )
		{
			sModName = _path ;
			sPath    = _path ;
			oLyr     = _layer ;
			oVC      = new DRAROVEL_HashList() ;
			oVE      = new DRAROVEL_HashList() ;
			oVF      = new DRAROVEL_HashList() ;
			oVI      = new DRAROVEL_HashList() ;
			poRecord = new DRAROVEL_ObjectList() ;
			// Both divisors start at 1 so coordinates scale without division by zero when the file
			// has no DSPM record.
			nClassCount = 1 ;
			nWidth   = 1 ;
		}
		// ---------------------------------------------------------------- //

		// ---------------------------------------------------------------- //
		protected void findAndApplyUpdates(  )
		{
			// The name is edited in place; only its last character changes, e.g. A.000 becomes
			// A.001 through A.009.
			var sCurrentUpdate = new System.Text.StringBuilder( sModName );
			try {
				for (
					int nIndex = 1 ;
					nIndex <= 9 ;
					nIndex++
				)
				{
					// nIndex + 48 is the character code of the digit nIndex, so the last character
					// becomes '1' to '9'.
					sCurrentUpdate[ sCurrentUpdate.Length - 1] = (char)(nIndex+48) ;

					// The search stops at the first number with no file, so with A.001 and A.003
					// present but A.002 missing, only A.001 is opened.
					if ( __Global.SafeFileExists( sCurrentUpdate.ToString() ) )
					{
						var puUpdateModule = new DRAROVEL_DDFModule(  ) ;
						// The update module is freed in finally whether Open fails or applyUpdates
						// throws.
						try {
							if ( puUpdateModule.Open( sCurrentUpdate.ToString() ) )
								applyUpdates( puUpdateModule ) ;
						}
						finally
						{
							object oModule = puUpdateModule ;
							__Global.FreeObject( ref oModule ) ;
						}
					}
					else
						break ;
				}
			}
			finally
			{
				object oBuilder = sCurrentUpdate ;
				__Global.FreeObject( ref oBuilder ) ;
			}
		}

		/// <summary>
		/// Resets only the counters; the module, the hash lists and poRecord are left as they are.
		/// </summary>
		protected void rewind(  )
		{

			intWk01        = 0 ;
			iPointsLine    = 0 ;
			iPointsArea    = 0 ;
			iPointsMulti   = 0 ;
			iSGopPnt       = 0 ;
			iPointsRec     = 0 ;
		}

		/// <summary>
		/// Reads every record in the module once, sorting them by their field at index 1 (the first
		/// after the record's leading field at index 0): VRID into the hash lists, FRID into
		/// poRecord, DSPM into the scale divisors; any other record is skipped.
		/// </summary>
		protected void readFeatures(  )
		{
			var poDDFRecord = poModule.ReadRecord(  ) ;
			while( true )
			{
				if (  poDDFRecord ==null )
					break;

				var poFieldDefn = poDDFRecord.GetField( 1 ) ;

				if ( poFieldDefn.FieldDefn.Name.Equals( "VRID" ) )
				{
					int nObjType = poDDFRecord.GetIntSubfield( "VRID", 0, "RCNM", 0 ) ;
					int nObjID   = poDDFRecord.GetIntSubfield( "VRID", 0, "RCID", 0 ) ;

					// RCNM chooses the hash list; any other value is dropped. Records are stored
					// as clones, so each entry is a separate object from the one ReadRecord
					// returned.
					switch ( nObjType )
					{
						case 110 :
							{
								oVC.Add(
									nObjID, poDDFRecord.Clone()
								) ;
								break ;
							}
						case 120 :
							{
								oVE.Add(
									nObjID, poDDFRecord.Clone()
								) ;
								break ;
							}
						case 130 :
							{
								oVF.Add(
									nObjID, poDDFRecord.Clone()
								) ;
								break ;
							}
						case 140 :
							{
								oVI.Add(
									nObjID, poDDFRecord.Clone()
								) ;
								break ;
							}
					}
				}
				else if ( poFieldDefn.FieldDefn.Name.Equals( "FRID" ) )
				{
					poRecord.Add(
						poDDFRecord.Clone()
					) ;
				}
				else if ( poFieldDefn.FieldDefn.Name.Equals( "DSPM") )
				{
					// Max with 1 keeps a missing or zero COMF or SOMF from producing a zero
					// divisor.
					nClassCount = LorlaRel.RTL.__Global.Max( 1, poDDFRecord.GetIntSubfield( "DSPM", 0, "COMF", 0 ) ) ;
					nWidth = LorlaRel.RTL.__Global.Max( 1, poDDFRecord.GetIntSubfield( "DSPM", 0, "SOMF", 0 ) ) ;
				}

				poDDFRecord = poModule.ReadRecord(  ) ;
			}

			// Runs only after all base records are stored, so update files are handled against the
			// full set of vector and feature records.
			findAndApplyUpdates() ;
		}

		protected void applyUpdates( DRAROVEL_DDFModule _poUModule )
		{
		}

		/// <summary>
		/// Emits one point shape per coordinate of the vector record that the first FSPT pointer
		/// names, each carrying a DEPTH attribute and the feature's attributes.
		/// </summary>
		protected void buildSoundingGeometry( DRAROVEL_DDFRecord _poRecord, int _nOBJL )
		{
			DRAROVEL_DDFField poSGindField ;
			int nIndex                 = 0 ;
			int nRCNM2                 = 0 ;
			int nRCID2                 = 0 ;
			int nConsumedBytes                   = 0 ;
			byte[] abyData             = default( byte[] ) ;

			DRAROVEL_Point3D lP = new DRAROVEL_Point3D();
			DRAROVEL_Point3D ptg           = lP ;

			poSGindField = _poRecord.FindField( "FSPT", 0 ) ;

			if ( poSGindField == null ) {
				return ;
			}

			// parseName returns the RCID and writes the RCNM into nRCNM2; RCNM 110 is looked up in
			// oVC, any other value in oVE.
			nRCID2 = parseName( _poRecord, poSGindField, 0, ref nRCNM2 ) ;

			object _oRecord ;
			if ( nRCNM2 == 110 )
			{
				oVC.Find(
						nRCID2, out
							_oRecord
					) ;
			}
			else
			{
				oVE.Find(
						nRCID2, out
							_oRecord 
					) ;
			}
			DRAROVEL_DDFRecord poRecord ;
			poRecord = _oRecord as DRAROVEL_DDFRecord ;

			if ( poRecord == null )
				return ;

			DRAROVEL_DDFField poField ;
			// SG2D is preferred; SG3D is used only when no SG2D field exists.
			poField =
				poRecord.FindField( "SG2D", 0 ) ;
			if ( poField == null )
				poField =
					poRecord.FindField( "SG3D", 0 ) ;

			if ( poField == null )
				return ;

			DRAROVEL_DDFSubfieldDefn poXYFmt ;
			DRAROVEL_DDFSubfieldDefn poYCOORD ;
			DRAROVEL_DDFSubfieldDefn poZCOORD ;

			poXYFmt =
				poField.FieldDefn.FindSubfieldDefn( "XCOO" ) ;
			poYCOORD =
				poField.FieldDefn.FindSubfieldDefn( "YCOO" ) ;
			poZCOORD =
				poField.FieldDefn.FindSubfieldDefn( "VE3D" ) ;

			// One repetition of the coordinate field per sounding, so this is the number of points
			// emitted.
			int eSGopPnt ;
			eSGopPnt =
				poField.GetRepeatCount( poRecord ) ;

			byte[] pachSGdata;
			int nDataOffset;

			pachSGdata = poRecord.Data;
			nDataOffset = poField.Data;

			int nCurrentSize ;
			nCurrentSize =
				poField.DataSize ;

			// Working copy of the record data starting at the coordinate field; each read below
			// consumes bytes from its front.
			abyData =
				LorlaRel.RTL.__Global.Copy( pachSGdata, nDataOffset, pachSGdata.Length ) ;

			(oLyr as DRAROVEL_FileS57).prepareLayer( _nOBJL );

			for (
				nIndex = 0 ;
				nIndex < eSGopPnt ;
				nIndex++
			)
			{
				(oLyr as DRAROVEL_FileS57).FOnNewShape( DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionType2D);

				(oLyr as DRAROVEL_FileS57).FOnAddPart();

				// Subfields are read in sequence: YCOO first, then XCOO, then VE3D when the field
				// has one; changing this order misaligns every later value.
				ptg.Y =
					poYCOORD.GetIntData( abyData, nCurrentSize, ref nConsumedBytes ) /
					( 1.0 * nClassCount ) ;

				// nConsumedBytes is the width just read; the remaining size shrinks and the buffer
				// is re-copied from that offset so the next read starts at index 0.
				nCurrentSize -= nConsumedBytes ;
				abyData = LorlaRel.RTL.__Global.Copy( abyData, nConsumedBytes, abyData.Length ) ;

				ptg.X =
					poXYFmt.GetIntData( abyData, nCurrentSize, ref nConsumedBytes ) /
					( 1.0 * nClassCount ) ;

				nCurrentSize -= nConsumedBytes ;
				abyData = LorlaRel.RTL.__Global.Copy( abyData, nConsumedBytes, abyData.Length ) ;

				if ( poZCOORD != null )
				{
					// Z uses the SOMF divisor, not COMF; without VE3D the depth is written as 0.
					ptg.Z =
						poZCOORD.GetIntData( abyData, nCurrentSize, ref nConsumedBytes ) /
						( 1.0 * nWidth ) ;

					nCurrentSize -= nConsumedBytes ;
					abyData = LorlaRel.RTL.__Global.Copy( abyData, nConsumedBytes, abyData.Length ) ;
				}
				else
					ptg.Z = 0 ;

				// Each sounding becomes its own point shape; its DEPTH attribute is the scaled Z
				// turned into text by DotFloatToStr.
				ptg.M = 0;

				(oLyr as DRAROVEL_FileS57).FOnAddCoord( ptg) ;
				(oLyr as DRAROVEL_FileS57).FOnEndShape() ;

				(oLyr as DRAROVEL_FileS57).FOnAddAttr( "DEPTH", __Global.DotFloatToStr( ptg.Z ), 'F' );

				// Called once per point, so the feature's attributes are repeated on every
				// sounding shape.
				applyAttributes( _poRecord, _nOBJL ) ;
			}
		}

		/// <summary>
		/// Builds a single point shape from the node record that the first FSPT pointer names.
		/// </summary>
		protected void buildPointGeometry( DRAROVEL_DDFRecord _poRecord, int _nOBJL )
		{
			DRAROVEL_DDFField pofField ;
			int nRCID, nRCNM ;
			DRAROVEL_Point3D ptg;
			ptg = new DRAROVEL_Point3D();

			pofField =
				_poRecord.FindField( "FSPT", 0 ) ;

			if ( pofField == null )
				return ;

			nRCNM = 0 ;

			nRCID =
				parseName(
					_poRecord, pofField, 0, ref nRCNM
				) ;

			// If the node is not found or has neither SG2D nor SG3D, nothing is emitted, including
			// attributes.
			if ( !fetchPoint( nRCNM,
												nRCID, ref
													ptg ) )
				return ;

			(oLyr as DRAROVEL_FileS57).prepareLayer( _nOBJL );

			(oLyr as DRAROVEL_FileS57).FOnNewShape( DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionType2D);

			(oLyr as DRAROVEL_FileS57).FOnAddPart(); 
			(oLyr as DRAROVEL_FileS57).FOnAddCoord( ptg);

			(oLyr as DRAROVEL_FileS57).FOnEndShape();

			applyAttributes( _poRecord, _nOBJL ) ;
		}

		/// <summary>
		/// Builds one arc with a single part by concatenating the edges that the FSPT pointers
		/// name, each in the direction its ORNT value gives.
		/// </summary>
		protected void buildLineGeometry( DRAROVEL_DDFRecord _poRecord, int _nOBJL )
		{
			DRAROVEL_DDFField poFSPT ;
			int nFSPTCount, idxCount, nRCID, nIndex, nRCNM ;
			DRAROVEL_DDFField poField, m_poField ;
			DRAROVEL_DDFSubfieldDefn pofXCOORD, pofYCOORD ;
			int iXCoord, nPoints, x, iDirection ;
			int nDataSize = 0 ;
			int nBytes = 0 ;
			byte[] abyData ;
			DRAROVEL_Point3D ptg ;
			ptg = new DRAROVEL_Point3D();

			poFSPT =
				_poRecord.FindField( "FSPT", 0 ) ;

			if ( poFSPT == null )
				return ;

			nIndex = 0 ;

			nFSPTCount =
				poFSPT.GetRepeatCount( _poRecord ) ;

			(oLyr as DRAROVEL_FileS57).prepareLayer( _nOBJL );

			(oLyr as DRAROVEL_FileS57).FOnNewShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionType2D);

			(oLyr as DRAROVEL_FileS57).FOnAddPart();

			// Each repetition of FSPT is one edge pointer; edges not found in oVF are skipped
			// without breaking the loop.
			for ( idxCount = 0 ; idxCount < nFSPTCount ; idxCount++ )
			{

				// The RCNM written into nIndex is not used for the lookup; the RCID is always
				// searched in oVF.
				nRCID =
					parseName(
						_poRecord, poFSPT, idxCount, ref
							nIndex
					) ;

				object _oRecord ;
				oVF.Find(
					nRCID, out
						_oRecord
				) ;
				var _poSRecord = _oRecord as DRAROVEL_DDFRecord ;
				if ( _poSRecord == null )
					continue ;

				poField =
					_poSRecord.FindField( "SG2D", 0 ) ;

				m_poField =
					_poSRecord.FindField( "SG3D", 0 ) ;

				pofXCOORD = null ;
				pofYCOORD = null ;

				if (
					(
						poField == null
					) &&
					(
						m_poField != null
					)
				)
					poField = m_poField;

				if ( poField != null )
				{
					pofXCOORD =
						poField.FieldDefn.FindSubfieldDefn( "XCOO" ) ;

					pofYCOORD =
						poField.FieldDefn.FindSubfieldDefn( "YCOO" ) ;

					nPoints =
						poField.GetRepeatCount( _poSRecord ) ;
				}
				else
					nPoints = 0 ;

				// ORNT 2 walks the edge from its last coordinate to its first. With nPoints 3 the
				// loop visits m = 2, 1, 0 and stops when m reaches -1.
				if (
					_poRecord.GetIntSubfield( "ORNT", 0, "ORNT", idxCount ) == 2
				)
				{
					iXCoord   = nPoints - 1 ;
					x         = 0 ;
					iDirection = -1 ;
				}
				else
				{
					iXCoord   = 0 ;
					x         = nPoints - 1 ;
					iDirection = 1 ;
				} 
				// Only the first edge adds its start node; every edge adds its end node, so shared
				// nodes between consecutive edges are not doubled.
				if ( idxCount == 0 )
				{
					if ( iDirection == 1 )
						nRCNM =
						parseName(
							_poSRecord, _poSRecord.FindField( "VRPT", 0 ), 0, ref
								nIndex
						) ;
					else
						nRCNM =
						parseName(
							_poSRecord, _poSRecord.FindField( "VRPT", 0 ), 1, ref
									nIndex
						) ;

					// The VRPT id is looked up with RCNM 120, so fetchPoint searches oVE for it.
					if ( fetchPoint( 120, nRCNM, ref
						ptg ) )
						(oLyr as DRAROVEL_FileS57).FOnAddCoord( ptg) ;
				}

				// The loop ends at x + iDirection; with nPoints 0 the start already equals the end
				// in both directions, so no coordinate is read.
				for (int m = iXCoord; m != x + iDirection; m += iDirection) {
					// GetSubfieldData returns the offset of the subfield for repetition m and sets
					// nDataSize; the value is decoded from a copy starting there.
					abyData =
					LorlaRel.RTL.__Global.Copy( _poSRecord.Data, poField.GetSubfieldData( pofXCOORD, ref
								nDataSize, m ) , _poSRecord.Data.Length ) ;

					ptg.X =
						pofXCOORD.GetIntData( abyData, nDataSize, ref
								nBytes ) / ( 1.0 * nClassCount ) ;

					abyData =
						LorlaRel.RTL.__Global.Copy( _poSRecord.Data, poField.GetSubfieldData( pofYCOORD, ref
								nDataSize, m ) , _poSRecord.Data.Length ) ;

					ptg.Y =
						pofXCOORD.GetIntData( abyData, nDataSize, ref
								nBytes ) / ( 1.0 * nClassCount ) ;

					ptg.Z = 0 ;
					ptg.M = 0;

					(oLyr as DRAROVEL_FileS57).FOnAddCoord( ptg)  ;
				}
				// The end node is VRPT entry 1 for a forward edge and entry 0 for a reversed one.
				if ( iDirection == 1 )
					nRCNM =
						parseName(
							_poSRecord, _poSRecord.FindField( "VRPT", 0 ), 1, ref
									nIndex
						) ;
				else
					nRCNM =
						parseName(
							_poSRecord, _poSRecord.FindField( "VRPT", 0 ), 0, ref
									nIndex
						) ;

				if ( fetchPoint( 120, nRCNM, ref
					ptg ) )
					(oLyr as DRAROVEL_FileS57).FOnAddCoord( ptg) ;
			}

			(oLyr as DRAROVEL_FileS57).FOnEndShape();
			applyAttributes( _poRecord, _nOBJL ) ;
		}

		/// <summary>
		/// Builds one polygon in which each edge named by the FSPT fields becomes its own part:
		/// start node, interior coordinates from fetchLine, end node.
		/// </summary>
		protected void buildAreaGeometry( DRAROVEL_DDFRecord _poRecord, int _nOBJL )
		{
			DRAROVEL_DDFField poFSPT ;
			int nIndex, nRCID, listIndex, nRCNM ;
			DRAROVEL_Point3D ptg ;
			DRAROVEL_DDFRecord poSRecord ;
			ptg = new DRAROVEL_Point3D();

			(oLyr as DRAROVEL_FileS57).prepareLayer( _nOBJL );

			(oLyr as DRAROVEL_FileS57).FOnNewShape( DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionType2D);

			listIndex = 0 ;

			poFSPT =
				_poRecord.FindField( "FSPT", listIndex ) ;

			// FindField is asked for FSPT occurrences 0, 1, 2 and so on until it returns null, so
			// every FSPT field in the record is walked.
			while ( poFSPT != null )
			{
				int eFSPTCount ;

				eFSPTCount =
					poFSPT.GetRepeatCount( _poRecord ) ;

				nIndex = 0 ;

				for ( int nPolyCount = 0 ; nPolyCount < eFSPTCount ; nPolyCount++ )
				{
					nRCID =
						parseName(
							_poRecord, poFSPT, nPolyCount, ref
								nIndex
						) ;

					object _oRecord ;
					// An edge missing from oVF adds no part; the remaining pointers are still
					// processed.
					oVF.Find(
						nRCID, out
									_oRecord
						);
					poSRecord = _oRecord as DRAROVEL_DDFRecord ;
					if ( poSRecord == null )
						continue ;

					(oLyr as DRAROVEL_FileS57).FOnAddPart();
					int ioStart, ioEnd, nDirection ;

					// ORNT 2 swaps which VRPT entry is the start (1) and which is the end (0), and
					// makes fetchLine emit the interior coordinates backwards.
					if (
						_poRecord.GetIntSubfield(
							"ORNT", 0, "ORNT",
							nPolyCount
						) == 2
					)
					{
						ioStart   = 1 ;
						ioEnd     = 0 ;
						nDirection = -1 ;
					}
					else
					{
						ioStart   = 0 ;
						ioEnd     = 1 ;
						nDirection = 1 ;
					}

					nRCNM =
						parseName(
							poSRecord,
							poSRecord.FindField( "VRPT", 0 ), ioStart, ref
								nIndex
						) ;

					if ( fetchPoint( 120, nRCNM, ref ptg ) )
						(oLyr as DRAROVEL_FileS57).FOnAddCoord( ptg) ;

					// Adds the edge's interior coordinates between the two node coordinates added
					// around it.
					fetchLine( poSRecord, nDirection ) ;

					nRCNM =
						parseName(
							poSRecord,
							poSRecord.FindField( "VRPT", 0 ), ioEnd, ref
								nIndex
						) ;

					if ( fetchPoint( 120, nRCNM, ref ptg ) )
						(oLyr as DRAROVEL_FileS57).FOnAddCoord( ptg);
				}

				listIndex++;
				poFSPT =
					_poRecord.FindField( "FSPT", listIndex ) ;
			}

			(oLyr as DRAROVEL_FileS57).FOnEndShape();

			applyAttributes( _poRecord, _nOBJL ) ;
		}

		/// <summary>
		/// Registers the feature with addAttrPrim, adds colours when FUseS57Draw is set, then adds
		/// each ATTF and NATF attribute whose code findAttrName resolves.
		/// </summary>
		protected void applyAttributes( DRAROVEL_DDFRecord _poRecord, int _nOBJL )
		{
			DRAROVEL_DDFField pofAttF ;

			(oLyr as DRAROVEL_FileS57).addAttrPrim ( _nOBJL ) ;

			if ( (oLyr as DRAROVEL_FileS57).FUseS57Draw )
				(oLyr as DRAROVEL_FileS57).addFeaColors( _nOBJL ) ;

			pofAttF =
				_poRecord.FindField( "ATTF", 0 ) ;

			// A record without ATTF returns here, so its NATF attributes are not read either.
			if ( pofAttF == null )
				return ;

			int eAttrRepeatCount ;

			eAttrRepeatCount =
				pofAttF.GetRepeatCount( _poRecord ) ;

			for (
				int iAttr = 0 ;
				iAttr < eAttrRepeatCount ;
				iAttr++
			)
			{
				int nCurValue ;

				nCurValue =
					_poRecord.GetIntSubfield( "ATTF", 0, "ATTL", iAttr ) ;

				string desc, value;
				value = _poRecord.GetStringSubfield( "ATTF", 0, "ATVL", iAttr ) ;

				var fval = ' ';
				// Codes findAttrName does not resolve are not added; addSndColors below still
				// receives every code and value.
				if ((oLyr as DRAROVEL_FileS57).findAttrName( nCurValue, out desc, out fval ))
					(oLyr as DRAROVEL_FileS57).FOnAddAttr( desc, value, fval ) ;

				(oLyr as DRAROVEL_FileS57).addSndColors( _nOBJL, nCurValue, value ) ;
			}

			DRAROVEL_DDFField pofNattF ;

			pofNattF =
				_poRecord.FindField( "NATF", 0 ) ;

			if ( pofNattF == null )
				return ;

			int eNAttrRepeatCount ;

			eNAttrRepeatCount =
				pofNattF.GetRepeatCount( _poRecord ) ;

			// National attributes follow the same path but do not go to addSndColors.
			for ( int iAttr = 0 ; iAttr < eNAttrRepeatCount ; iAttr++ )
			{
				int nCurValue ;
				string desc, value;

				nCurValue =
				_poRecord.GetIntSubfield(
						"NATF", 0, "ATTL",
					iAttr
				) ;

				value = _poRecord.GetStringSubfield( "NATF", 0, "ATVL", iAttr ) ;

				var fval = ' ';
				if ((oLyr as DRAROVEL_FileS57).findAttrName( nCurValue, out desc, out fval ))
					(oLyr as DRAROVEL_FileS57).FOnAddAttr( desc, value, fval );
			}
		}

		/// <summary>
		/// Same walk over ATTF and NATF as applyAttributes, but each known attribute is passed to
		/// FOnAddAttr with a null value, so only its name and type reach the layer.
		/// </summary>
		protected void generateAttributes( DRAROVEL_DDFRecord _poRecord, int _nOBJL )
		{
			DRAROVEL_DDFField pofAttF ;
			int iAttr, eAttrRepeatCount, nCurValue ;
			string desc ;
			string value = null ;

			pofAttF =
				_poRecord.FindField( "ATTF", 0 ) ;

			if ( pofAttF == null )
				return ;

			eAttrRepeatCount =
				pofAttF.GetRepeatCount( _poRecord ) ;

			for ( iAttr = 0 ; iAttr < eAttrRepeatCount ; iAttr++ )
			{
				nCurValue =
					_poRecord.GetIntSubfield( "ATTF", 0, "ATTL", iAttr ) ;

				var fval = ' ';
				if ((oLyr as DRAROVEL_FileS57).findAttrName( nCurValue, out desc, out fval ))
					(oLyr as DRAROVEL_FileS57).FOnAddAttr( desc, value, fval );
			}

			DRAROVEL_DDFField pofNattF ;

			pofNattF =
				_poRecord.FindField( "NATF", 0 ) ;

			if ( pofNattF == null )
				return ;

			eAttrRepeatCount =
				pofNattF.GetRepeatCount( _poRecord ) ;

			for ( iAttr = 0 ; iAttr < eAttrRepeatCount ; iAttr++ )
			{
				nCurValue =
					_poRecord.GetIntSubfield( "NATF", 0, "ATTL", iAttr ) ;

				var fval = ' ';
				if ((oLyr as DRAROVEL_FileS57).findAttrName( nCurValue, out desc, out fval ))
					(oLyr as DRAROVEL_FileS57).FOnAddAttr( desc, value, fval );
			}
		}

		/// <summary>
		/// Decodes the NAME subfield at repetition _nIndex: byte 0 is written to _pnRCNM and bytes
		/// 1 to 4 are returned as a little-endian RCID.
		/// </summary>
		protected int parseName( DRAROVEL_DDFRecord _poRecord, DRAROVEL_DDFField _poField, int _nIndex, ref int _pnRCNM )
		{
			byte[] pabyFData ;
			int nOffset,
			 _nFDataOffset;

			nOffset = 0;
			_nFDataOffset =
				_poField.GetSubfieldData(
					_poField.FieldDefn.FindSubfieldDefn( "NAME" ), ref
						nOffset, _nIndex
				) ;

			pabyFData = LorlaRel.RTL.__Global.Copy( _poRecord.Data, _nFDataOffset, 32767 ) ;

			// Fewer than 5 bytes (or no data) yields RCNM 0 and RCID 0, which no lookup is
			// expected to match.
			if ( ( pabyFData == null ) || ( pabyFData.Length < 5 ) )
			{
				_pnRCNM = 0 ;
				return 0 ;
			}

			_pnRCNM = pabyFData[ 0 ] ;

			// e.g. bytes 110, 57, 48, 0, 0 give RCNM 110 and RCID 57 + 48 * 256 = 12345.
			return
									(
										pabyFData[ 1 ] + pabyFData[ 2 ] * 256 +
				pabyFData[ 3 ] * 256 * 256 +
				pabyFData[ 4 ] * 256 * 256 * 256
				) ;
		}

		/// <summary>
		/// Looks up a node by RCID (RCNM 110 in oVC, any other RCNM in oVE) and returns its first
		/// coordinate; false when the record or its coordinate field is missing.
		/// </summary>
		protected bool fetchPoint( int _nRCNM, int _nRCID, ref DRAROVEL_Point3D _ptg )
		{
			DRAROVEL_DDFRecord poRecord = default( DRAROVEL_DDFRecord )
			 ;

			bool bResult ;

			bResult = false ;

			if ( _nRCNM == 110 )
			{
				object _oRecord ;
				oVC.Find(
						_nRCID, out
							_oRecord
					) ;
				poRecord = _oRecord as DRAROVEL_DDFRecord ;
			}
			else
			{
				object _oRecord ;
				oVE.Find(
						_nRCID, out
							_oRecord 
					) ;
				poRecord = _oRecord as DRAROVEL_DDFRecord ;
			}

			if ( poRecord == null )
				return
					bResult ;

			// The point is zeroed before reading, so an SG2D node leaves Z at 0 and no earlier
			// value carries over.
			_ptg.X = 0 ;
			_ptg.Y = 0 ;
			_ptg.Z = 0 ;
			_ptg.M = 0;
			if (
				poRecord.FindField( "SG2D", 0 ) !=
										null
			)
			{
				_ptg.X =
					poRecord.GetIntSubfield(
							"SG2D", 0, "XCOO", 0
						) /
					( 1.0 * nClassCount ) ;
				_ptg.Y =
					poRecord.GetIntSubfield(
							"SG2D", 0, "YCOO", 0
						) /
					( 1.0 * nClassCount ) ;
			}
			else if (
				poRecord.FindField( "SG3D", 0 ) !=
										null
			)
			{
				_ptg.X =
					poRecord.GetIntSubfield(
							"SG3D", 0, "XCOO", 0
						) /
					( 1.0 * nClassCount ) ;
				_ptg.Y =
					poRecord.GetIntSubfield(
							"SG3D", 0, "YCOO", 0
						) /
					( 1.0 * nClassCount ) ;
				// Only SG3D supplies Z, scaled by the SOMF divisor.
				_ptg.Z =
					poRecord.GetIntSubfield(
							"SG3D", 0, "VE3D", 0
						) /
					( 1.0 * nWidth ) ;
			}
			else
				return
					bResult ;

			bResult = true ;
			return bResult ;
		}

		/// <summary>
		/// Emits the interior coordinates of an edge record, forward when _iDirection is positive
		/// and reversed otherwise; returns false only when the coordinate field has neither XCOO
		/// nor YCOO.
		/// </summary>
		protected bool fetchLine( DRAROVEL_DDFRecord _poSRecord, int _iDirection )
		{
			DRAROVEL_DDFField m_poField ;
			DRAROVEL_DDFField poField ;
			DRAROVEL_DDFSubfieldDefn pofXCOORD, pofYCOORD ;
			int nRepeatCount, nHasXY, iX, iY ;
			int nIndex = 0 ;
			int iUnusedBuffer = 0 ;
			bool bResult, bFetchInt ;
			byte[] abyData ;
			DRAROVEL_Point3D lP = new DRAROVEL_Point3D();
			DRAROVEL_Point3D ptg = lP ;
			DRAROVEL_Point3DList tmpArr ;


			bResult = true ;
			bFetchInt = true ;

			poField =
				_poSRecord.FindField( "SG2D", 0 ) ;
			m_poField =
				_poSRecord.FindField( "SG3D", 0 ) ;

			if (
				(
					poField == null
				) &&
				(
					m_poField != null
				)
			)
				poField = m_poField;

			if ( poField != null )
			{
				pofXCOORD =
					poField.FieldDefn.FindSubfieldDefn( "XCOO" ) ;
				pofYCOORD =
					poField.FieldDefn.FindSubfieldDefn( "YCOO" ) ;

				if (
					(
						pofXCOORD == null
					) &&
					(
						pofYCOORD == null
					)
				)
				{
					bResult = false ;

					return
						bResult ;
				}

				nRepeatCount =
					poField.GetRepeatCount( _poSRecord ) ;
			}
			else
				return
					bResult ;

			// An edge with no coordinate field or zero repetitions adds nothing and still counts
			// as success.
			if ( nRepeatCount == 0 )
				return
					bResult ;

			// The fast path needs exactly two subfields, both in b24 (4-byte binary) format;
			// anything else is decoded subfield by subfield.
			if (
				poField.FieldDefn.SubfieldCount !=
									2
			)
				bFetchInt = false ;

			if (
				(
					pofXCOORD.Format !=
										"b24"
				) ||
				(
					pofYCOORD.Format !=
										"b24"
				)
			)
				bFetchInt = false ;

			tmpArr =
				new DRAROVEL_Point3DList(
				) ;
			try
			{
				// The fast path reads raw data from the YCOO subfield of repetition 0 on, 8 bytes
				// per point: Y as a 32-bit int, then X.
				if ( bFetchInt )
				{
					abyData =
						LorlaRel.RTL.__Global.Copy( _poSRecord.Data, poField.GetSubfieldData( pofYCOORD, ref
									nIndex, 0 ) , _poSRecord.Data.Length ) ;

					nHasXY = 0 ;
					iX = 0 ;
					for ( int i = 0 ; i < nRepeatCount ; i++ )
					{
						// Stops early when fewer than 8 bytes remain, so a short field yields
						// fewer points than nRepeatCount.
						if ( ( abyData == null ) || ( nHasXY < 0 ) || ( nHasXY + 8 > abyData.Length ) )
							break ;

						// BitConverter uses the machine's byte order, which matches the file's
						// little-endian integers only on little-endian hosts.
						iY = BitConverter.ToInt32( abyData, nHasXY ) ;
						nHasXY += 4 ;
						iX = BitConverter.ToInt32( abyData, nHasXY ) ;
						nHasXY += 4 ;

						ptg.X =
							iX /
							( 1.0 * nClassCount ) ;

						ptg.Y =
							iY /
							( 1.0 * nClassCount ) ;
						ptg.Z = 0;
						ptg.M = 0;
						tmpArr.Add(
							ptg
						) ;
					}
				}
				else
				{
					// Slow path: finds each repetition's subfield offset and lets the subfield
					// definition decode the value.
					for ( int i = 0 ; i < nRepeatCount ; i++ )
					{
						abyData =
							LorlaRel.RTL.__Global.Copy( _poSRecord.Data, poField.GetSubfieldData( pofXCOORD, ref
									nIndex, i ) , _poSRecord.Data.Length ) ;

						ptg.X =
							pofXCOORD.GetIntData( abyData, nIndex, ref
									iUnusedBuffer ) /
							( 1.0 * nClassCount ) ;

						abyData =
							LorlaRel.RTL.__Global.Copy( _poSRecord.Data, poField.GetSubfieldData( pofYCOORD, ref
									nIndex, i ) , _poSRecord.Data.Length ) ;

						ptg.Y =
							pofXCOORD.GetIntData( abyData, nIndex, ref
									iUnusedBuffer ) /
							( 1.0 * nClassCount ) ;
						ptg.Z = 0;
						ptg.M = 0;
						tmpArr.Add(
							ptg
						) ;
					}
				}

				// Points are buffered first so they can be emitted in either order; the list is
				// freed in finally even if a callback throws.
				if ( _iDirection > 0 )
				{
					for (
						int i = 0 ;
						i < tmpArr.Count ;
						i++
					)
						(oLyr as DRAROVEL_FileS57).FOnAddCoord( tmpArr[ i ] ) ;
				}
				else
				{
					for (
						int i = tmpArr.Count - 1 ;
						i >= 0 ;
						i--
					)
						(oLyr as DRAROVEL_FileS57).FOnAddCoord( tmpArr[ i ] ) ;
				}
			}
			finally
			{
				object oList = tmpArr ;
				__Global.FreeObject( ref oList ) ;
			}

			return
				bResult ;
		}

		/// <summary>
		/// Close frees the module and records before the containers themselves are freed; each
		/// result of FreeObject is written back to its field.
		/// </summary>
		protected override void doDestroy(  )
		{
			Close();

			{
				object oObj = oVC;
				__Global.FreeObject(ref oObj);
				oVC = (DRAROVEL_HashList)oObj;
			}

			{
				object oObj = oVE;
				__Global.FreeObject(ref oObj);
				oVE = (DRAROVEL_HashList)oObj;
			}

			{
				object oObj = oVF;
				__Global.FreeObject(ref oObj);
				oVF = (DRAROVEL_HashList)oObj;
			}

			{
				object oObj = poRecord;
				__Global.FreeObject(ref oObj);
				poRecord = (DRAROVEL_ObjectList)oObj;
			}

			{
				object oObj = oVI;
				__Global.FreeObject(ref oObj);
				oVI = (DRAROVEL_HashList)oObj;
			}

			base.doDestroy();
		}

		/// <summary>
		/// Returns true at once when already open (after resetting counters); otherwise opens
		/// sModName and rejects files the module cannot open or that define no ATTF field.
		/// </summary>
		public bool Open(  )
		{
			bool bResult ;

			bResult = true ;

			if ( poModule != null )
			{
				rewind();

				bResult = true;

				return
					bResult ;
			}

			poModule =
				new DRAROVEL_DDFModule(
				) ;

			// On failure the module is freed and the field takes what FreeObject leaves, so a
			// later Open starts over.
			if ( !poModule.Open( sModName ) )
			{
				//Free
				{
					object oModule = poModule;
					__Global.FreeObject(ref oModule);
					poModule = (DRAROVEL_DDFModule)oModule;
				}

				// if error then quit

				bResult = false ;

				return
					bResult ;
			}

			if (
				poModule.FindFieldDefn( "ATTF" ) ==
				null
			)
			{
				//Free
				{
					object oModule = poModule;
					__Global.FreeObject(ref oModule);
					poModule = (DRAROVEL_DDFModule)oModule;
				}

				// if error then quit

				bResult = false ;

				return
					bResult ;
			}

			DRAROVEL_DDFFieldDefn poFieldDefn ;
			poFieldDefn =
				poModule.FindFieldDefn( "FSPT" ) ;
			// FSPT is forced to repeating so GetRepeatCount counts every pointer in the field; the
			// builders rely on that count.
			if ( (  poFieldDefn != null  ) && (  !poFieldDefn.IsRepeating  ) )
				poFieldDefn.IsRepeating =
					true ;

			iPointsRec    = 0 ;
			iPointsLine   = 0 ;
			iPointsArea   = 0 ;
			iPointsMulti  = 0 ;
			iSGopPnt      = 0 ;
			intWk01       = 0 ;

			return
				bResult ;
		}

		/// <summary>
		/// Does nothing when no module is open; otherwise frees the stored vector records, each
		/// feature record and the module.
		/// </summary>
		public void Close(  )
		{
			if ( (  poModule == null  )  )
				return ;

			oVC.ClearAndFree() ;
			oVE.ClearAndFree() ;
			oVF.ClearAndFree() ;
			oVI.ClearAndFree() ;

			for ( int iIndex = 0 ; iIndex < poRecord.Count ; iIndex++ )
				__Global.FreeObjectNotNil( poRecord[ iIndex ] ) ;

			//Free
			{
				object oModule = poModule;
				__Global.FreeObject(ref oModule);
				poModule = (DRAROVEL_DDFModule)oModule;
			}
		}

		/// <summary>
		/// Builds everything in two passes over the sorted records: first announcing each class to
		/// the layer, then building geometry.
		/// </summary>
		public void BuildFeatures(  )
		{
			readFeatures(  ) ;

			//sort records - s52 priorities
			if ( poRecord.Count > 0 )
				sortRecords(0, poRecord.Count - 1);

			int nOBJL;
			int nLastClass = -1;

			// Records the layer rejects through testLayer and FSkipObject are skipped in both
			// passes.
			for (int i = 0; i < poRecord.Count; i++) {
				DRAROVEL_DDFRecord	poDDFRecord	= poRecord[i] as DRAROVEL_DDFRecord;

				nOBJL = poDDFRecord.GetIntSubfield("FRID", 0, "OBJL", 0);

				(oLyr as DRAROVEL_FileS57).testLayer(nOBJL);
				if ((oLyr as DRAROVEL_FileS57).FSkipObject)
					continue;

				// Only a change from the previous kept record's class triggers prepareLayer and
				// generateAttributes; a class met again after another class is prepared again.
				if (nLastClass != nOBJL)
				{
					(oLyr as DRAROVEL_FileS57).prepareLayer(nOBJL);

					generateAttributes(poDDFRecord, nOBJL);
					nLastClass = nOBJL;
				}
			}

			// now build geometry 
			for (int i = 0; i < poRecord.Count; i++) {
				// PRIM 1 goes to the point builder, or to the sounding builder when OBJL is 129;
				// PRIM values other than 1, 2 and 3 build nothing.
				DRAROVEL_DDFRecord	poDDFRecord	= poRecord[i] as DRAROVEL_DDFRecord;

				nOBJL = poDDFRecord.GetIntSubfield("FRID", 0, "OBJL", 0);
				var nPRIM = poDDFRecord.GetIntSubfield("FRID", 0, "PRIM", 0);

				(oLyr as DRAROVEL_FileS57).testLayer(nOBJL);
				if ((oLyr as DRAROVEL_FileS57).FSkipObject)
					continue;

				if ( nPRIM == 1 )  	// type of primitive 1-Point
				{
					if (nOBJL == 129)
					{
						buildSoundingGeometry(poDDFRecord, nOBJL);
					}
					else
						buildPointGeometry( poDDFRecord, nOBJL ) ;
				}
				else if ( nPRIM == 2 )  // 2-Line
					buildLineGeometry( poDDFRecord, nOBJL ) ;
				else if ( nPRIM == 3 )  // 3-Area
					buildAreaGeometry( poDDFRecord, nOBJL ) ;
			}
		}

		// Binary compare function for sorting
		private int compareRecords( object a, object b )
		{
			// Orders two feature records by the layer priority of their OBJL class; records of
			// equal priority compare as 0.
			int nClass1, nClass2;

			var poR1 = a as DRAROVEL_DDFRecord;
			var poR2 = b as DRAROVEL_DDFRecord;

			nClass1 = poR1.GetIntSubfield("FRID", 0, "OBJL", 0);
			nClass2 = poR2.GetIntSubfield("FRID", 0, "OBJL", 0);

			var n1 = (oLyr as DRAROVEL_FileS57).getLayerPriority(nClass1);
			var n2 = (oLyr as DRAROVEL_FileS57).getLayerPriority(nClass2);

			if (n1 == n2)
				return 0;

			if (n1 < n2)
				return -1;

			return 1;

		}

		/// <summary>
		/// In-place quicksort of poRecord between indices a and b inclusive; it recurses on the
		/// left part and loops on the right one. Equal-priority records may change their order.
		/// </summary>
		private void sortRecords( int a, int b )
		{
			int i;
			do {
				i = a;
				int j = b;
				// The pivot is the middle element (a + b >> 1 is (a + b) / 2, since + binds
				// tighter than >>); p keeps that object even if swaps move it.
				object p = poRecord[a + b >> 1];
				while (true) {
					if (compareRecords(poRecord[i], p) < 0) {
						i++;
					} else {
						while (true) {
							if (compareRecords(poRecord[j], p) <= 0) break;
							j--;
						}
						if (i <= j) {
							if (i != j) {
								object o = poRecord[i];
								poRecord[i] = poRecord[j];
								poRecord[j] = o;
							}
							i++;
							j--;
						}
						if (i > j) break;
					}
				}
				// After partitioning, a..j sorts recursively and the loop continues with i..b.
				if (a < j) sortRecords(a, j);
				a = i;
			} while (i < b);
		}
	}
}
