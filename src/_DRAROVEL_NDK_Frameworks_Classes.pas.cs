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
		public static readonly l.Set<Byte> WordDelimiters;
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
		internal static void Init_ESRIDatumList(T_esriNamesMap _cs)
		{
			Init_ESRIDatumList1(_cs);
			Init_ESRIDatumList2(_cs);
			Init_ESRIDatumList3(_cs);
		}
		internal static void Init_EsriGeographicCoordinateSystemList(T_esriNamesMap _cs)
		{
			Init_EsriGeographicCoordinateSystemList1(_cs);
			Init_EsriGeographicCoordinateSystemList2(_cs);
			Init_EsriGeographicCoordinateSystemList3(_cs);
			Init_EsriGeographicCoordinateSystemList4(_cs);
			Init_EsriGeographicCoordinateSystemList5(_cs);
		}
		internal static void Init_EsriProjectedCoordinateSystemList(T_esriNamesMap _cs)
		{
#if LESSXTREME
			LorlaRel.RTL.DRAROVEL_Utils.GisException( LorlaRel.RTL.DRAROVEL_Utils.Gis_MsgRTLLicenseNotSupported );
#else
			
			Init_EsriProjectedCoordinateSystemList1(_cs);
			Init_EsriProjectedCoordinateSystemList2(_cs);
			Init_EsriProjectedCoordinateSystemList3(_cs);
			Init_EsriProjectedCoordinateSystemList4(_cs);
			Init_EsriProjectedCoordinateSystemList5(_cs);
			Init_EsriProjectedCoordinateSystemList6(_cs);
			Init_EsriProjectedCoordinateSystemList7(_cs);
			Init_EsriProjectedCoordinateSystemList8(_cs);
			Init_EsriProjectedCoordinateSystemList9(_cs);
			Init_EsriProjectedCoordinateSystemList10(_cs);
			Init_EsriProjectedCoordinateSystemList11(_cs);
			Init_EsriProjectedCoordinateSystemList12(_cs);
			Init_EsriProjectedCoordinateSystemList13(_cs);
			Init_EsriProjectedCoordinateSystemList14(_cs);
			Init_EsriProjectedCoordinateSystemList15(_cs);
			Init_EsriProjectedCoordinateSystemList16(_cs);
			Init_EsriProjectedCoordinateSystemList17(_cs);
			Init_EsriProjectedCoordinateSystemList18(_cs);
			Init_EsriProjectedCoordinateSystemList19(_cs);
			Init_EsriProjectedCoordinateSystemList20(_cs);
			Init_EsriProjectedCoordinateSystemList21(_cs);
			Init_EsriProjectedCoordinateSystemList22(_cs);
			Init_EsriProjectedCoordinateSystemList23(_cs);
			Init_EsriProjectedCoordinateSystemList24(_cs);
			Init_EsriProjectedCoordinateSystemList25(_cs);
			Init_EsriProjectedCoordinateSystemList26(_cs);
			Init_EsriProjectedCoordinateSystemList27(_cs);
			Init_EsriProjectedCoordinateSystemList28(_cs);
			Init_EsriProjectedCoordinateSystemList29(_cs);
			Init_EsriProjectedCoordinateSystemList30(_cs);
			Init_EsriProjectedCoordinateSystemList31(_cs);
			Init_EsriProjectedCoordinateSystemList32(_cs);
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
			Init_CSGeographicCoordinateSystemListPart1(_cs);
			Init_CSGeographicCoordinateSystemListPart2(_cs);
			Init_CSGeographicCoordinateSystemListPart3(_cs);
			Init_CSGeographicCoordinateSystemListPart4(_cs);
			Init_CSGeographicCoordinateSystemListPart5(_cs);
		}
		internal static void Init_CSGeographicCoordinateSystemList2(DRAROVEL_CSGeographicCoordinateSystemList _cs)
		{
			Init_CSGeographicCoordinateSystemList201(_cs);
		}
		internal static void Init_CSGeographicCoordinateSystemList3(DRAROVEL_CSGeographicCoordinateSystemList _cs)
		{
			Init_CSGeographicCoordinateSystemList301(_cs);
			Init_CSGeographicCoordinateSystemList302(_cs);
		}
		internal static void Init_CSGeographicCoordinateSystemListEx(DRAROVEL_CSGeographicCoordinateSystemList _cs)
		{
			Init_CSGeographicCoordinateSystemList4101(_cs);
			Init_CSGeographicCoordinateSystemList4102(_cs);
		}
		internal static void Init_CSProjectedCoordinateSystemList(DRAROVEL_CSProjectedCoordinateSystemList _cs)
		{
#if LESSXTREME
			LorlaRel.RTL.DRAROVEL_Utils.GisException( LorlaRel.RTL.DRAROVEL_Utils.Gis_MsgRTLLicenseNotSupported );
#else
			
			Init_CSProjectedCoordinateSystemListPart1( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart2( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart3( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart4( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart5( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart6( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart7( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart8( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart9( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart10( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart11( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart12( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart13( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart14( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart15( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart16( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart17( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart18( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart19( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart20( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart21( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart22( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart23( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart24( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart25( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart26( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart27( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart28( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart29( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart30( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart31( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart32( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart33( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart34( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart35( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart36( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart37( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart38( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart39( _cs ) ;
			Init_CSProjectedCoordinateSystemListPart40( _cs ) ;
#endif
		}
		internal static void Init_CSProjectedCoordinateSystemList2(DRAROVEL_CSProjectedCoordinateSystemList _cs)
		{
			Init_CSProjectedCoordinateSystemList201( _cs ) ;
			Init_CSProjectedCoordinateSystemList202( _cs ) ;
			Init_CSProjectedCoordinateSystemList203( _cs ) ;
			Init_CSProjectedCoordinateSystemList204( _cs ) ;
		}
		internal static void Init_CSProjectedCoordinateSystemList3(DRAROVEL_CSProjectedCoordinateSystemList _cs)
		{
#if LESSXTREME
			LorlaRel.RTL.DRAROVEL_Utils.GisException( LorlaRel.RTL.DRAROVEL_Utils.Gis_MsgRTLLicenseNotSupported );
#else
			
			Init_CSProjectedCoordinateSystemList301( _cs ) ;
			Init_CSProjectedCoordinateSystemList302( _cs ) ;
			Init_CSProjectedCoordinateSystemList303( _cs ) ;
			Init_CSProjectedCoordinateSystemList304( _cs ) ;
			Init_CSProjectedCoordinateSystemList305( _cs ) ;
			Init_CSProjectedCoordinateSystemList306( _cs ) ;
			Init_CSProjectedCoordinateSystemList307( _cs ) ;
			Init_CSProjectedCoordinateSystemList308( _cs ) ;
			Init_CSProjectedCoordinateSystemList309( _cs ) ;
			Init_CSProjectedCoordinateSystemList310( _cs ) ;
			Init_CSProjectedCoordinateSystemList311( _cs ) ;
			Init_CSProjectedCoordinateSystemList312( _cs ) ;
			Init_CSProjectedCoordinateSystemList313( _cs ) ;
			Init_CSProjectedCoordinateSystemList314( _cs ) ;
			Init_CSProjectedCoordinateSystemList315( _cs ) ;
			Init_CSProjectedCoordinateSystemList316( _cs ) ;
			Init_CSProjectedCoordinateSystemList317( _cs ) ;
			Init_CSProjectedCoordinateSystemList318( _cs ) ;
			Init_CSProjectedCoordinateSystemList319( _cs ) ;
			Init_CSProjectedCoordinateSystemList320( _cs ) ;
			Init_CSProjectedCoordinateSystemList321( _cs ) ;
			Init_CSProjectedCoordinateSystemList322( _cs ) ;
			Init_CSProjectedCoordinateSystemList323( _cs ) ;
			Init_CSProjectedCoordinateSystemList324( _cs ) ;
			Init_CSProjectedCoordinateSystemList325( _cs ) ;
			Init_CSProjectedCoordinateSystemList326( _cs ) ;
			Init_CSProjectedCoordinateSystemList327( _cs ) ;
			Init_CSProjectedCoordinateSystemList328( _cs ) ;
			Init_CSProjectedCoordinateSystemList329( _cs ) ;
#endif
		}
		internal static void Init_CSProjectedCoordinateSystemListEx(DRAROVEL_CSProjectedCoordinateSystemList _cs)
		{
			Init_CSProjectedCoordinateSystemList5001(_cs);
			Init_CSProjectedCoordinateSystemList5002(_cs);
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
			== (0) )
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
							if ( !FindNextWordStart( ref result, ref CmplLen, NextStep, Buf ) )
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
								|| l.Set<Byte>.op_In( Buf[result + I], WordDelimiters ) )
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
			
			LoadFieldXML( doc, layer ) ;
			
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
			if ( SaveFieldXML( root, layer ) )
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
