namespace LorlaRel.NDK
{
	using System;
	using System.Runtime.InteropServices;
	using LorlaRel.RTL;
	using LorlaRel.NDK;
	using sc_Collections = System.Collections.Generic;

	public static partial class __Global
	{
		internal static T_esriNamesMap cs_esriDatumsMap;
		internal static T_esriNamesMap cs_esriGeocsMap;
		internal static T_esriNamesMap cs_esriProjcsMap;
		internal static DRAROVEL_CSGeographicCoordinateSystemList cs_GeographicCoordinateSystemList;
		internal static DRAROVEL_CSProjectedCoordinateSystemList cs_ProjectedCoordinateSystemList;
		internal static DRAROVEL_CSUnknownCoordinateSystem cs_UnknownCoordinateSystem;
		public static readonly Byte[][] sentinels;
		public static System.IO.Stream DecompressDeflateStream(System.IO.Stream _source)
		{
			TZDecompressionStream inflationStream;
			Int32 length = 0;
			byte[] buf = null;
			
			System.IO.Stream result;
			if ( _source == null )
			{
				result = null;
				return result;
			}
			result = new DRAROVEL_MemoryStream( ) ;
			_source.Position = 0;
			inflationStream = new TZDecompressionStream( _source ) ;
			try {
				LorlaRel.RTL.__Global.SetLength(ref buf, 8192 ) ;
				do
				{
					length = inflationStream.Read( buf, 0, buf == null ? 0 : buf.Length ) ;
					if ( length > 0 )
						result.Write( buf, 0, length ) ;
				}
				while ( length != 0 ) ;
			}
			finally {
			Object obj1 = inflationStream;
			FreeObject( ref obj1 );
			inflationStream = (TZDecompressionStream)obj1;
		}
			return result;
		}
		public static void DecompressDeflateBuffer(byte[] _source, Int32 _offset, Int32 _size, ref byte[] _output, ref Int32 _length)
		{
			System.IO.Stream existingImage;
			System.IO.Stream newImage = null;

#if LESSXTREME
			LorlaRel.RTL.DRAROVEL_Utils.GisException( LorlaRel.RTL.DRAROVEL_Utils.Gis_MsgRTLLicenseNotSupported );
#else
			
			existingImage = new DRAROVEL_MemoryStream( ) ;
			try {
				existingImage.Write( _source, _offset, _size ) ;
				newImage =
					DecompressDeflateStream( existingImage ) ;
				if ( (_output == null ? 0 : _output.Length) < newImage.Size() )
					LorlaRel.RTL.__Global.SetLength(ref _output, (Int32)(newImage.Size()) ) ;
				newImage.Position = 0;
				newImage.Read( _output, (Int32)newImage.Size() ) ;
				_length = (Int32)newImage.Size() ;
			}
			finally {
			Object obj1 = newImage;
			FreeObject( ref obj1 );
			newImage = (System.IO.Stream)obj1;
			Object obj2 = existingImage;
			FreeObject( ref obj2 );
			existingImage = (System.IO.Stream)obj2;
		}
#endif
		}
		public static System.IO.Stream CompressDeflateStream(System.IO.Stream _source)
		{
			TZCompressionStream deflationStream;
			byte[] buf = null;
			Int32 length;
			System.IO.Stream result = new DRAROVEL_MemoryStream( ) ;
			deflationStream = new TZCompressionStream( result ) ;
			try {
				LorlaRel.RTL.__Global.SetLength(ref buf, 8192 ) ;
				do
				{
					length = _source.Read( buf, 0, buf == null ? 0 : buf.Length ) ;
					if ( length > 0 )
						deflationStream.Write( buf, 0, length ) ;
				}
				while ( length != 0 ) ;
			}
			finally {
			Object obj1 = deflationStream;
			FreeObject( ref obj1 );
			deflationStream = (TZCompressionStream)obj1;
		}
			return result;
		}
		public static DRAROVEL_CSGeographicCoordinateSystemList CSGeographicCoordinateSystemList()
		{
			if ( cs_GeographicCoordinateSystemList == null )
				cs_GeographicCoordinateSystemList =
				new DRAROVEL_CSGeographicCoordinateSystemList() ;
			return cs_GeographicCoordinateSystemList;
		}
		public static DRAROVEL_CSProjectedCoordinateSystemList CSProjectedCoordinateSystemList()
		{
			if ( cs_ProjectedCoordinateSystemList == null )
				cs_ProjectedCoordinateSystemList =
				new DRAROVEL_CSProjectedCoordinateSystemList() ;
			return cs_ProjectedCoordinateSystemList;
		}
		public static DRAROVEL_CSUnknownCoordinateSystem CSUnknownCoordinateSystem()
		{
			if ( cs_UnknownCoordinateSystem == null )
				cs_UnknownCoordinateSystem =
				new DRAROVEL_CSUnknownCoordinateSystem( 0, "Unknown" ) ;
			return cs_UnknownCoordinateSystem;
		}

		// The numbered table parts of the maker's build are not in these sources under these
		// names; their tables are, as private members of this class (__Global pieces). Each
		// part holds one run of 100 entries in code order (the last part of a list fewer), and
		// part N is the N-th run. A part whose table is not in these sources is marked so below
		// and has no call.

		internal static void Init_ESRIDatumList(T_esriNamesMap _cs)
		{
			AddEsriDatumNames6001( _cs ) ;             // Part1: 6001..6213 (EPSG dataset)
			fillEsriNames( _cs ) ;                     // Part2: 6214..6668
			_fillKnownCS( _cs ) ;                      // Part3: 6670..6903
		}
		internal static void Init_EsriGeographicCoordinateSystemList(T_esriNamesMap _cs)
		{
			_EsriNamesMap( _cs ) ;                     // Part1: 3819..4171
			fillEpsgNames( _cs ) ;                     // Part2: 4172..4276
			_fillKnownCSEsri( _cs ) ;                  // Part3: 4277..4661
			AddEsriNames4662( _cs ) ;                  // Part4: 4662..4763
			AddEsriNames4764( _cs ) ;                  // Part5: 4764..
		}
		internal static void Init_EsriProjectedCoordinateSystemList(T_esriNamesMap _cs)
		{
#if LESSXTREME
			LorlaRel.RTL.DRAROVEL_Utils.GisException( LorlaRel.RTL.DRAROVEL_Utils.Gis_MsgRTLLicenseNotSupported );
#else
			
			_OgcNamesMap( _cs ) ;                      // Part1: 2007..2130
			AddEsriNames2131( _cs ) ;                  // Part2: 2131..2252
			AddEsriNames2253( _cs ) ;                  // Part3: 2253..2367
			AddEsriNames2368( _cs ) ;                  // Part4: 2368..2527
			AddEsriNames2528( _cs ) ;                  // Part5: 2528..2628
			AddMoreEsriNames( _cs ) ;                  // Part6: 2629..2729
			AddEsriNames2730( _cs ) ;                  // Part7: 2730..2829
			AddEsriNames2830( _cs ) ;                  // Part8: 2830..2932
			AddEsriNames2933( _cs ) ;                  // Part9: 2933..3064
			Add_IDs_ESRI( _cs ) ;                      // Part10: 3065..3175
			_cs_esri( _cs ) ;                          // Part11: 3176..3373
			AddEsriNames3374( _cs ) ;                  // Part12: 3374..3482
			// Part13: 3483..3582 - not in these sources.
			AddEsriNames3583( _cs ) ;                  // Part14: 3583..3682
			AddEsriNames3683( _cs ) ;                  // Part15: 3683..3793
			// Part16: 3794..4094 - not in these sources.
			AddEsriNames4095( _cs ) ;                  // Part17: 4095..4537
			FillEsriNames( _cs ) ;                     // Part18: 4538..5357
			AddEsriNames5361( _cs ) ;                  // Part19: 5361..20022
			AddEsriNames20023( _cs ) ;                 // Part20: 20023..21422
			AddEsriNames21423( _cs ) ;                 // Part21: 21423..23849
			AddEsriNames23850( _cs ) ;                 // Part22: 23850..25884
			Load_ESRI( _cs ) ;                         // Part23: 25932..26799
			AddEsriNames26801( _cs ) ;                 // Part24: 26801..26967
			AddEsriNames26968( _cs ) ;                 // Part25: 26968..28403
			AddEsriNames28404( _cs ) ;                 // Part26: 28404..29739
			AddEsriNames( _cs ) ;                      // Part27: 29849..31987
			AddEsriNames31988( _cs ) ;                 // Part28: 31988..32117
			AddEsriNames32118( _cs ) ;                 // Part29: 32118..32236
			AddEsriNames32237( _cs ) ;                 // Part30: 32237..32616
			// Part31: 32617..32750 - not in these sources.
			AddEsriNames32751( _cs ) ;                 // Part32: 32751..32766
#endif
		}
		internal static T_esriNamesMap esriDatumMapList()
		{
			if ( cs_esriDatumsMap == null )
				cs_esriDatumsMap =
				new T_esriDatumsMap() ;
			return cs_esriDatumsMap;
		}
		internal static T_esriNamesMap esriGeocsMapList()
		{
			if ( cs_esriGeocsMap == null )
				cs_esriGeocsMap =
				new T_esriGeocsMap() ;
			return cs_esriGeocsMap;
		}
		internal static T_esriNamesMap esriProjcsMapList()
		{
			if ( cs_esriProjcsMap == null )
				cs_esriProjcsMap =
				new T_esriProjcsMap() ;
			return cs_esriProjcsMap;
		}

		internal static void Init_CSGeographicCoordinateSystemList(DRAROVEL_CSGeographicCoordinateSystemList _cs)
		{
			addGeographicSystemsSde( _cs ) ;                    // Part1: 3819..4167
			AddGeographicCoordinateSystems4168To4271( _cs ) ;   // Part2: 4168..4271
			AddGeographicCoordinateSystems4272To4643( _cs ) ;   // Part3: 4272..4643
			AddGeographicCoordinateSystems4644To4753( _cs ) ;   // Part4: 4644..4753
			AddGeographicCoordinateSystems4754To6135( _cs ) ;   // Part5: 4754..
		}
		internal static void Init_CSGeographicCoordinateSystemList2(DRAROVEL_CSGeographicCoordinateSystemList _cs)
		{
			// 201: the ESRI systems 37001.. (on the ESRI datums 906xxx of Init_CSDatumListEx).
			addGeographicSystemsEsri( _cs ) ;
		}
		internal static void Init_CSGeographicCoordinateSystemList3(DRAROVEL_CSGeographicCoordinateSystemList _cs)
		{
			// 301: not in these sources (AddGeographicCsAliases4612 holds 75 entries, so it closes
			// the run).
			AddGeographicCsAliases4612( _cs ) ;                 // 302: aliases of 4612..5561
		}
		internal static void Init_CSGeographicCoordinateSystemListEx(DRAROVEL_CSGeographicCoordinateSystemList _cs)
		{
			_registerAlisesA( _cs ) ;                           // 4101
			_registerAlisesB( _cs ) ;                           // 4102
		}
		internal static void Init_CSProjectedCoordinateSystemList(DRAROVEL_CSProjectedCoordinateSystemList _cs)
		{
#if LESSXTREME
			LorlaRel.RTL.DRAROVEL_Utils.GisException( LorlaRel.RTL.DRAROVEL_Utils.Gis_MsgRTLLicenseNotSupported );
#else
			
			// Part1..Part40 hold the projected systems in code order, 100 a part; these sources
			// have the tables of two parts only (4541..4872 and 32426..32605), and the numbers
			// of the other parts cannot be told from them. The systems that the aliases of
			// Init_CSProjectedCoordinateSystemList3 name are written from the EPSG dataset in
			// Gis.CS.Utils.Projected.cs, in runs of 100 in code order; the systems that no row
			// of these sources names stay absent.
			addProjectedSystems2007To2139( _cs ) ;              // 2007..2139
			addProjectedSystems2140To2396( _cs ) ;              // 2140..2396
			addProjectedSystems2397To2557( _cs ) ;              // 2397..2557
			addProjectedSystems2558To2761( _cs ) ;              // 2558..2761
			addProjectedSystems2762To2861( _cs ) ;              // 2762..2861
			addProjectedSystems2862To2972( _cs ) ;              // 2862..2972
			addProjectedSystems2973To3121( _cs ) ;              // 2973..3121
			addProjectedSystems3122To3378( _cs ) ;              // 3122..3378
			addProjectedSystems3379To3494( _cs ) ;              // 3379..3494
			addProjectedSystems3495To3594( _cs ) ;              // 3495..3594
			addProjectedSystems3595To3694( _cs ) ;              // 3595..3694
			addProjectedSystems3695To3832( _cs ) ;              // 3695..3832
			addProjectedSystems3833To4456( _cs ) ;              // 3833..4456
			addProjectedSystems4457To4540( _cs ) ;              // 4457..4540
			addProjectedSystems4541To4872( _cs ) ;              // 4541..4872
			addProjectedSystems5048To5570( _cs ) ;              // 5048..5570
			addProjectedSystems5571To20249( _cs ) ;             // 5571..20249
			addProjectedSystems20250To23038( _cs ) ;            // 20250..23038
			addProjectedSystems23090To26591( _cs ) ;            // 23090..26591
			addProjectedSystems26592To26852( _cs ) ;            // 26592..26852
			addProjectedSystems26853To26979( _cs ) ;            // 26853..26979
			addProjectedSystems26980To28426( _cs ) ;            // 26980..28426
			addProjectedSystems28427To31028( _cs ) ;            // 28427..31028
			addProjectedSystems31121To32081( _cs ) ;            // 31121..32081
			addProjectedSystems32082To32216( _cs ) ;            // 32082..32216
			addProjectedSystems32217To32356( _cs ) ;            // 32217..32356
			addProjectedSystems32357To32360( _cs ) ;            // 32357..32360
			addProjectedSystems32426To32605( _cs ) ;            // 32426..32605
			addProjectedSystems32606To32739( _cs ) ;            // 32606..32739
			addProjectedSystems32740To32766( _cs ) ;            // 32740..32766
#endif
		}
		internal static void Init_CSProjectedCoordinateSystemList2(DRAROVEL_CSProjectedCoordinateSystemList _cs)
		{
			// 201..204: not in these sources.
		}
		internal static void Init_CSProjectedCoordinateSystemList3(DRAROVEL_CSProjectedCoordinateSystemList _cs)
		{
#if LESSXTREME
			LorlaRel.RTL.DRAROVEL_Utils.GisException( LorlaRel.RTL.DRAROVEL_Utils.Gis_MsgRTLLicenseNotSupported );
#else
			
			// Aliases, in the code order of the systems they name.
			AddProjectedCsAliases2007( _cs ) ;                  // 301: 2007..2139
			AddProjectedCsAliases2140( _cs ) ;                  // 302: 2140..2274
			// 303: 2275..2391 - not in these sources.
			AddProjectedCsAliases2392( _cs ) ;                  // 304: 2392..2552
			AddProjectedCsAliases2553( _cs ) ;                  // 305: 2553..2653
			// 306: 2654..2756 - not in these sources.
			AddProjectedAliases( _cs ) ;                        // 307: 2757..2856
			__constr1( _cs ) ;                                  // 308: 2857..2967
			AddProjectedCsAliases2968( _cs ) ;                  // 309: 2968..3115
			AddProjectedCsAliases3116( _cs ) ;                  // 310: 3116..3373
			AddProjectedCsAliases3374( _cs ) ;                  // 311: 3374..3489
			AddProjectedAliases3490( _cs ) ;                    // 312: 3490..3589
			AddProjectedCsAliases3590( _cs ) ;                  // 313: 3590..3689
			AddProjectedCsAliases( _cs ) ;                      // 314: 3690..3825
			AddProjectedCsAliases3826( _cs ) ;                  // 315: 3826..4434
			AddProjectedCsAliases4437( _cs ) ;                  // 316: 4437..5116
			AddProjectedCsAliases5117( _cs ) ;                  // 317: 5117..5650
			AddProjectedCsAliases5651( _cs ) ;                  // 318: 5651..20355
			AddProjectedCsAliases20356( _cs ) ;                 // 319: 20356..23843
			AddProjectedCsAliases23844( _cs ) ;                 // 320: 23844..26714
			AddProjectedCsAliases26715( _cs ) ;                 // 321: 26715..26869
			AddProjectedCsAliases26870( _cs ) ;                 // 322: 26870..26996
			AddEpsgAliasesFrom26997( _cs ) ;                    // 323: 26997..28472
			AddProjectedSystemAliases( _cs ) ;                  // 324: 28600..31600
			AddProjectedCsAliases31700( _cs ) ;                 // 325: 31700..32114
			RegisterStandardProjection( _cs ) ;                 // 326: 32115..32233
			SetupUtmAutoAliases( _cs ) ;                        // 327: 32234..32613
			AddProjectedCsAliases32614( _cs ) ;                 // 328: 32614..32747
			AddProjectedCsAliases32748( _cs ) ;                 // 329: 32748..32766
#endif
		}
		internal static void Init_CSProjectedCoordinateSystemListEx(DRAROVEL_CSProjectedCoordinateSystemList _cs)
		{
			// 5001: not in these sources.
			addProjectedAliases( _cs ) ;                        // 5002: web map codes of 3785
		}

		internal static Int32 SearchBuf(byte[] Buf, Int32 BufLen, Int32 SelStart, Int32 SelLength, String SearchString, TStringSearchOptions Options = TStringSearchOptions.soDown )
		{
			Int32 CmplLen, I;
			byte[] ConvTable = new byte[257];
			System.Text.StringBuilder Cmpl;
			sbyte NextStep;
			
			Int32 result = 0;
			if ( BufLen <= (0))
			{
				return result;
			}
			
			if ( ((int)(Options) & (int)(TStringSearchOptions.soDown))
			!= (0) )
			{
				NextStep = 1;
				SelStart = SelStart + SelLength;
				CmplLen = (BufLen - SelStart) - ((SearchString == null) ? 0 : SearchString.Length) +(1);
				if (CmplLen <( 0)) return result;
				if ((SelStart + CmplLen) > (BufLen)) return result;
			} else
			{
				NextStep = -1;
				SelStart = SelStart - ((SearchString == null) ? 0 : SearchString.Length);
				CmplLen = SelStart + 1;
			}
			if (SelStart < (0) ? true : SelStart > (BufLen)) return result;
			result = SelStart;
			
			for ( I = 0 ; I <= (255) ; I ++ ){
				ConvTable[I] = (byte)I;
			}
			ConvTable[256] =(byte)( 0 );
			if (((int)(Options) & (int)(TStringSearchOptions.soMatchCase))
			!= (int)(TStringSearchOptions.soMatchCase))
			{
				for ( I = 0 ; I <= (255) ; I ++ ){
					ConvTable[I] = (byte)LorlaRel.RTL.__Global.UpCase((char)(ConvTable[I]));
				}
				SearchString = LorlaRel.RTL.__Global.UpperCase(SearchString);
			}
			Cmpl = new System.Text.StringBuilder( SearchString ) ;
			try {
				while ( CmplLen > (0) )
				{
					if ( ((int)(Options) & (int)(TStringSearchOptions.soWholeWordsOnly))
					== (int)(TStringSearchOptions.soWholeWordsOnly) )
						if ( (result != SelStart) )
							if ( !__IsWordBreak( ref result, ref CmplLen, NextStep, Buf ) )
								break;
					I = 0;
					while ( ConvTable[Buf[result + I]] == (byte)Cmpl[I] )
					{
						I ++;
						if ( I >= Cmpl.Length )
						{
							if ( ((int)(Options) & (int)(TStringSearchOptions.soWholeWordsOnly))
							!= (int)(TStringSearchOptions.soWholeWordsOnly)
								|| CmplLen == (0)
								|| LorlaRel.RTL.Set<Byte>.op_In( Buf[result + I], WordDelimiters ) )
								return result;
							break;
						}
					}
					result = result + NextStep;
					CmplLen = CmplLen - (1);
				}
			}
			finally {
			Object obj1 = Cmpl;
			FreeObject( ref obj1 );
			Cmpl = (System.Text.StringBuilder)obj1;
		}
			
			result = -(1);
			return result;
		}

		internal static sbyte CompareDateTime( System.DateTime A, System.DateTime B )
		{
			
			Int32 diff = (Int32)System.DateTime.Compare( A, B ) ;
			sbyte result =
			diff == 0 ? (sbyte)(0) :
			diff < 0 ? (sbyte)(-1) :
			(sbyte)(1) ;
			return result;
		}

		public static bool ParseFldx( String _path, Object _parent )
		{
			DRAROVEL_LayerVector layer ;
			bool result = false ;
			
			layer = _parent as LorlaRel.NDK.DRAROVEL_LayerVector;
			
			IXMLDocument xmldoc = new IXMLDocument(null);
			xmldoc.LoadFromFile( _path ) ;
			IXMLNode doc = xmldoc.DocumentElement ;
			if ( doc.NodeName != "LorlaRel_definition" )
				return result;
			
			ToXml__DRAROVEL_LayerVector_DRAROVEL_FieldRules_1( doc, layer ) ;
			
			result = true ;
			
			return result;
		}

		public static void SaveFldx( String _path, Object _parent )
		{
			DRAROVEL_LayerVector layer ;
			layer = _parent as LorlaRel.NDK.DRAROVEL_LayerVector;
			
			IXMLDocument xmldoc = new IXMLDocument(null);
			try {
			xmldoc.Active = true;
			IXMLNode root = xmldoc.AddChild( "LorlaRel_definition" );
			if ( ToXml_DRAROVEL_FieldRules( root, layer ) )
				xmldoc.SaveToFile( _path ) ;
			else if ( LorlaRel.RTL.__Global.FileExists( _path ) )
				LorlaRel.RTL.__Global.DeleteFile( _path ) ;
		}
			finally {
		}
		}

		internal static String asString( IntPtr _buf )
		{
			String result = Marshal.PtrToStringAnsi(_buf);
			
			return result;
		}
		
		/// <summary>
		/// <see cref="String"/> formatting
		/// </summary>
		/// <param name="_str">string to format</param>
		/// <returns>
		/// formatted string</returns>
		/// <remarks>
		/// Returns same string </remarks>
		internal static String toAPI( String _str )
		{
			String result = _str;
			
			return result;
		}
		internal static int progressFunc( double dfComplete,String pszMessage,IntPtr pProgressArg)
		{
			int iRet;
			T_SelfRef sr;
			bool exitFlag;
			iRet = 1;
			if (AssignedPtr(pProgressArg))
			{
				sr = (T_SelfRef)Marshal.PtrToStructure(pProgressArg,typeof(T_SelfRef)) ;
				exitFlag = false;
				if (exitFlag)
				{
					iRet = 0;
				}
			}
			return iRet;
		}
		internal static byte[] dwg_sentinel(int _s)
		{
			var _result = new byte[16];
			_result = sentinels[_s];
			return _result;
		}
		internal static TDWG_3D DWG3D(Double _x,Double _y,Double _z)
		{
			TDWG_3D _result;
			
			_result.x = _x;
			_result.y = _y;
			_result.z = _z;
			
			return _result;
		}
		internal static TDWG_3D DWG3D(TDWG_2D _v,Double _z)
		{
			TDWG_3D _result;
			
			_result.x = _v.x;
			_result.y = _v.y;
			_result.z = _z;
			
			return _result;
		}
		internal static TDWG_4D DWG4D(TDWG_2D _v,Double _z,Double _w)
		{
			TDWG_4D _result;
			
			_result.x = _v.x;
			_result.y = _v.y;
			_result.z = _z;
			_result.w = _w;
			
			return _result;
		}
		internal static int doSortRef(Object Item1, Object Item2)
		{
			var _ref1 = Item1 as LorlaRel.NDK.TDWG_ObjectRef;
			var _ref2 = Item2 as LorlaRel.NDK.TDWG_ObjectRef;

			if (_ref1.absoluteRef < _ref2.absoluteRef)
				return -1;
			else if (_ref1.absoluteRef > _ref2.absoluteRef)
				return 1;
			else
				return 0;
		}
	}
}
