namespace LorlaRel.NDK
{
	using System.Linq;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using LorlaRel.RTL;

	#region Global
	public static partial class __Global
	{

		/// <summary>
		/// Resource text fields are passed by ref to _rsrc when the matching error is raised.
		/// </summary>
		public static string GIS_RS_ERR_UNSUPPORTEDWKT;

		public static string GIS_RS_ERR_UNSUPPORTEDEWKT;

		public static string GIS_RS_ERR_UNSUPPORTED_DIM;

		/// <summary>
		/// Extended Well Known Binary.
		/// </summary>
		internal const int EWKB_SRID_FLAG = 536870912;

		private static DRAROVEL_Shape ParseWktShape( ref string sname  , DRAROVEL_Shape _source  , DRAROVEL_Bytes _ptr  , bool _mapped  , int _uid  , LorlaRel.NDK.DRAROVEL_LayerVector _layer  , ref bool bempty  , ref int ipos  , int ilen  , ref DRAROVEL_Shape part  , string _ewkt  , ref bool ewkt  )
		{
			DRAROVEL_Shape result = default( DRAROVEL_Shape );
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 16492 ) ) { } else {
			int mode = 0  ;
			// Reads the geometry name, the EWKT flag, the empty marker and the position after the
			// header. The branches below dispatch on the name.
			readWktHeader( ref mode, ref sname, ref ewkt, ref bempty, ref ipos, _ewkt, ilen  );
			if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736552 ) ) {
				result = new DRAROVEL_ShapePoint( _source, _ptr, _mapped, _uid, _layer ) ;
				// Every branch holds the internal lock while coordinates are added and releases it
				// when parsing returns normally.
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736566 ) ) {
				result = new DRAROVEL_ShapePoint( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736582 ) ) {
				result = new DRAROVEL_ShapePoint( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736598 ) ) {
				result = new DRAROVEL_ShapePoint( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736616 ) ) {
				result = new DRAROVEL_ShapeMultiPoint( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736640 ) ) {
				result = new DRAROVEL_ShapeMultiPoint( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736666 ) ) {
				result = new DRAROVEL_ShapeMultiPoint( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736692 ) ) {
				result = new DRAROVEL_ShapeMultiPoint( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736720 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736744 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736770 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736796 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParsePointText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736824 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736858 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736894 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736930 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736968 ) ) {
				result = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1736986 ) ) {
				result = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737006 ) ) {
				result = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737026 ) ) {
				result = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737048 ) ) {
				result = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseMultiLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737076 ) ) {
				result = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseMultiLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737106 ) ) {
				result = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseMultiLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737136 ) ) {
				result = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseMultiLineText( ref result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737168 ) ) {
				result = new DRAROVEL_ShapeComplex( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				if( !bempty )
				{
					SkipWhitespace( _ewkt, ref ipos, ilen ) ;
					while( true )
					{
						// Input that runs out before the closing parenthesis stops the loop with
						// whatever members were parsed so far.
						if( ! ( ipos < ilen ) )
							break ;
						// The nested call overwrites sname, bempty and ipos through their refs, so
						// after it returns they describe the member rather than the collection.
						part = ParseWktShape( ref sname, _source, _ptr, _mapped, _uid, _layer, ref bempty, ref ipos, ilen, ref part, _ewkt, ref ewkt );
						// The untyped collection takes the dimension of its first member, and
						// every later member must match it. The typed collection branches fix the
						// dimension up front instead.
						if( ( result as DRAROVEL_ShapeComplex ).ShapesCount == 0 )
							result.Recreate( null, null, false, -1, null, part.Dimension );
						// Mixing dimensions inside one collection is rejected rather than
						// converted.
						if( part.Dimension != result.Dimension )
						{
							throw new EGIS_Exception( _rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTED_DIM ), "", 0 ) ;
						}
						( result as DRAROVEL_ShapeComplex ).AddShape( part );
						// A closing parenthesis ends the collection. Any other character, normally
						// the separator, is stepped over before the next member is parsed.
						if( _ewkt[ ipos] == ')' )
						{
							ipos ++ ;
							SkipWhitespace( ref ipos, ilen, _ewkt );
							break ;
						}
						ipos ++ ;
						SkipWhitespace( ref ipos, ilen, _ewkt );
					}
				}
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737208 ) ) {
				result = new DRAROVEL_ShapeComplex( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				if( !bempty )
				{
					SkipWhitespace( _ewkt, ref ipos, ilen ) ;
					while( true )
					{
						if( ! ( ipos < ilen ) )
							break ;
						part = ParseWktShape( ref sname, _source, _ptr, _mapped, _uid, _layer, ref bempty, ref ipos, ilen, ref part, _ewkt, ref ewkt );
						if( part.Dimension != result.Dimension )
						{
							throw new EGIS_Exception( _rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTED_DIM ), "", 0 ) ;
						}
						( result as DRAROVEL_ShapeComplex ).AddShape( part );
						if( _ewkt[ ipos] == ')' )
						{
							ipos ++ ;
							SkipWhitespace( ref ipos, ilen, _ewkt );
							break ;
						}
						ipos ++ ;
						SkipWhitespace( ref ipos, ilen, _ewkt );
					}
				}
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737250 ) ) {
				result = new DRAROVEL_ShapeComplex( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				if( !bempty )
				{
					SkipWhitespace( _ewkt, ref ipos, ilen ) ;
					while( true )
					{
						if( ! ( ipos < ilen ) )
							break ;
						part = ParseWktShape( ref sname, _source, _ptr, _mapped, _uid, _layer, ref bempty, ref ipos, ilen, ref part, _ewkt, ref ewkt );
						if( part.Dimension != result.Dimension )
						{
							throw new EGIS_Exception( _rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTED_DIM ), "", 0 ) ;
						}
						( result as DRAROVEL_ShapeComplex ).AddShape( part );
						if( _ewkt[ ipos] == ')' )
						{
							ipos ++ ;
							SkipWhitespace( ref ipos, ilen, _ewkt );
							break ;
						}
						ipos ++ ;
						SkipWhitespace( ref ipos, ilen, _ewkt );
					}
				}
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737292 ) ) {
				result = new DRAROVEL_ShapeComplex( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				if( !bempty )
				{
					SkipWhitespace( _ewkt, ref ipos, ilen ) ;
					while( true )
					{
						if( ! ( ipos < ilen ) )
							break ;
						part = ParseWktShape( ref sname, _source, _ptr, _mapped, _uid, _layer, ref bempty, ref ipos, ilen, ref part, _ewkt, ref ewkt );
						if( part.Dimension != result.Dimension )
						{
							throw new EGIS_Exception( _rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTED_DIM ), "", 0 ) ;
						}
						( result as DRAROVEL_ShapeComplex ).AddShape( part );
						if( _ewkt[ ipos] == ')' )
						{
							ipos ++ ;
							SkipWhitespace( ref ipos, ilen, _ewkt );
							break ;
						}
						ipos ++ ;
						SkipWhitespace( ref ipos, ilen, _ewkt );
					}
				}
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737336 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				result.AddPart() ;
				ParseMultiPoint( result, bempty, ref ipos, ilen, _ewkt ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737368 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				result.AddPart() ;
				ParseMultiLineString( result, ref bempty, ref ipos, ilen, _ewkt, ref sname ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737398 ) ) {
				result = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseMultiPolygon( result, ref bempty, ref ipos, ilen, _ewkt, ref sname ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737426 ) ) {
				result = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseMultiPolygon( result, ref bempty, ref ipos, ilen, _ewkt, ref sname ) ;
				result.Unlock();
			}
			else if (sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1737450 ) ) {
				result = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid, _layer ) ;
				result.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				ParseMultiPolygon( result, ref bempty, ref ipos, ilen, _ewkt, ref sname ) ;
				result.Unlock();
			}
			else {
				// An unknown name raises an error naming the header, and the EWKT flag only
				// selects which message is used.
				if( ewkt )
					throw new EGIS_Exception( _rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTEDEWKT ), sname, 0 ) ;
				else
					throw new EGIS_Exception( _rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTEDWKT ), sname, 0 ) ;
			}
			}
			return result;
		}

		private static void ReadWkbType( ref uint wkbtype  , ref int srid  , bool hasz  , bool hasm  , bool le  , byte[] _wkb  , ref int vr_off  )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 16496 ) ) { } else {
				wkbtype = readWkbUInt32( le, _wkb, ref vr_off ) ;
				// Bit 29 marks an extended header, and an SRID follows it. For 0x20000001 the SRID
				// is read next and the type becomes 1.
				uint v = ( wkbtype & 536870912  ) ;
				uint u = EWKB_SRID_FLAG;
				if( v == u )
				{
					srid = (int)readWkbUInt32( le, _wkb, ref vr_off ) ;
				}
				// Clears bit 29 and all higher bits. Only the low 29 bits identify the geometry
				// type.
				wkbtype = ( wkbtype & 536870911  ) ;
				// Plain type codes below 1000 get the dimension supplied by the caller: Z adds
				// 1000 and M adds 2000, so type 1 with both flags becomes 3001. Codes of 1000 or
				// more are kept as read.
				if( wkbtype < 1000 )
				{
					if( hasz )
						wkbtype += 1000 ;
					if( hasm )
						wkbtype += 2000 ;
				}
			}
		}

		private static void ReadWkbPoint( DRAROVEL_Shape _shp  , ref bool le  , ref uint wkbtype  , int wkbDim  , byte[] _wkb  , ref int vr_off  , ref int srid  , bool hasz  , bool hasm  )
		{
			// Each nested geometry carries its own byte-order byte, so le is re-read for every
			// point rather than inherited from the container.
			le = readByte( _wkb, ref vr_off ) == 1 ;
			ReadWkbType( ref wkbtype, ref srid, hasz, hasm, le, _wkb, ref vr_off );
			// Points of a multipoint accumulate in one part, which is opened only when the shape
			// is still empty.
			if( _shp.IsEmpty )
				_shp.AddPart() ;
			if( wkbDim == 0 )
				_shp.AddPoint( readWkbXY( le, _wkb, ref vr_off ) );
			else
				_shp.AddPoint3D( readWkbXYZM( le, wkbDim, _wkb, ref vr_off ) );
		}

		private static void ReadWkbLineString( DRAROVEL_Shape _shp  , ref bool le  , ref uint wkbtype  , int wkbDim  , byte[] _wkb  , ref int vr_off  , ref int srid  , bool hasz  , bool hasm  )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 16500 ) ) {
				le = readByte( _wkb, ref vr_off ) == 1 ;
				ReadWkbType( ref wkbtype, ref srid, hasz, hasm, le, _wkb, ref vr_off );
				// Every line string opens a new part, so a multi line string yields one part per
				// member.
				_shp.AddPart() ;
				// The count is read as unsigned and cast to int, and each point is read in turn
				// with the byte order of this line string.
				int count = (int)readWkbUInt32( le, _wkb, ref vr_off );
				for( int i = 0; i < count; i++ )
				{
					if( wkbDim == 0 )
						_shp.AddPoint( readWkbXY( le, _wkb, ref vr_off ) );
					else
						_shp.AddPoint3D( readWkbXYZM( le, wkbDim, _wkb, ref vr_off ) );
				}
			}
		}

		private static void ReadWkbPolygon( DRAROVEL_Shape _shp  , ref bool le  , ref uint wkbtype  , int wkbDim  , ref  DRAROVEL_Point[] arpart , ref  DRAROVEL_Point3D[] arpart3D , byte[] _wkb  , ref int vr_off  , ref int srid  , bool hasz  , bool hasm  )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 16504 ) ) {
			int cnt ;
			bool clockwise ;
			double temp, tempx, tempy, tempx2, tempy2;
			DRAROVEL_Point min = new DRAROVEL_Point();
			DRAROVEL_Point p1;
			DRAROVEL_Point p2 = new DRAROVEL_Point();
			min.X = 0;
			min.Y = 0;
			DRAROVEL_Point3D min3d = new DRAROVEL_Point3D();
			DRAROVEL_Point3D lp1;
			DRAROVEL_Point3D lp2 = new DRAROVEL_Point3D();
			min3d.X = 0;
			min3d.Y = 0;
			le = readByte( _wkb, ref vr_off ) == 1 ;
			ReadWkbType( ref wkbtype, ref srid, hasz, hasm, le, _wkb, ref vr_off );
			if( _shp.IsEmpty )
				_shp.AddPart() ;
			int n = (int)readWkbUInt32( le, _wkb, ref vr_off );
			if( wkbDim == 0 )
			{
				for( int ring = 0; ring < n; ring++ )
				{
					// Every ring becomes its own part in the shape.
					_shp.AddPart() ;
					cnt = (int)readWkbUInt32( le, _wkb, ref vr_off );
					clockwise = false;
					if( cnt > 0 )
					{
						// Rejects counts that cannot fit in the remaining bytes before the buffer
						// is sized, since each XY point takes at least 16 bytes. With 100 bytes
						// left, at most 6 points are allowed.
						if( cnt > ( _wkb.Length - vr_off ) / 16 )
							throw new System.IndexOutOfRangeException() ;
						// arpart is passed by ref, so the caller keeps the resized buffer and
						// later rings and polygons reuse it.
						LorlaRel.RTL.__Global.SetLength( ref arpart, cnt ) ;
						// Starting the minimum at 1e308 lets any finite coordinate replace it on
						// the first comparison.
						min.X = 1e308;
						min.Y = 1e308;
						for( int i = 0; i < cnt; i++ )
						{
							p1 = readWkbXY( le, _wkb, ref vr_off );
							arpart[ i] = p1;
							min.X = LorlaRel.RTL.__Global.Min( min.X, p1.X ) ;
							min.Y = LorlaRel.RTL.__Global.Min( min.Y, p1.Y ) ;
						}
						temp = 0 ;
						tempx = 0 ;			tempy = 0;
						p1 = arpart[ 0];
						for( int i = 1; i < cnt; i++ )
						{
							p2 = arpart[ i];

							if( i == 1)
							{
								 tempx = p1.X - min.X;
								 tempy = p1.Y - min.Y;
							}
							tempx2 = p2.X - min.X;
							tempy2 = p2.Y - min.Y;
							// Signed twice-area term of the edge from the previous to the current
							// vertex, taken on min-shifted coordinates so large absolute values
							// lose less precision. For the ring (0,0),(1,0),(1,1),(0,1),(0,0) with
							// min (0,0) the terms are 0, 1, 1, 0, so temp ends at 2;
							// counter-clockwise rings on y-up axes give a positive sum.
							temp += tempy2 * tempx - tempy * tempx2;
							p1 = p2;
							tempx = tempx2;
							tempy = tempy2;
						}
						tempx2 = p2.X - min.X;
						tempy2 = p2.Y - min.Y;
						temp += tempy2 * tempx - tempy * tempx2;

						// The outer ring is reversed when temp >= 0 and inner rings when temp < 0,
						// so outer rings and holes are stored with opposite winding. The example
						// square with temp 2 is reversed as ring 0 but kept as an inner ring. A
						// zero-area ring is reversed only when it is the outer ring.
						if( ring == 0)
							clockwise = (temp >= 0);
						else
							clockwise = (temp < 0);
					}

					// Points are added unconditionally in the chosen order, so duplicate vertices
					// are kept.
					if( clockwise )
					{
						for( int i = cnt - 1; i >= 0; i-- )
							_shp.AddPointUnconditional( arpart[ i] );
					}
					else
					{
						for( int i = 0; i < cnt; i++ )
							_shp.AddPointUnconditional( arpart[ i] );
					}
				}
			}
			else
			{
				for( int ring = 0; ring < n; ring++ )
				{
					_shp.AddPart() ;
					cnt = (int)readWkbUInt32( le, _wkb, ref vr_off );
					clockwise = false;
					if( cnt > 0 )
					{
						// Same bound as the 2D branch, using 16 bytes per point as the minimum
						// size of any coordinate tuple.
						if( cnt > ( _wkb.Length - vr_off ) / 16 )
							throw new System.IndexOutOfRangeException() ;
						LorlaRel.RTL.__Global.SetLength( ref arpart3D, cnt ) ;
						min3d.X = 1e308;
						min3d.Y = 1e308;
						for( int i = 0; i < cnt; i++ )
						{
							lp1 = readWkbXYZM( le, wkbDim, _wkb, ref vr_off );
							arpart3D[ i] = lp1;
							min3d.X = LorlaRel.RTL.__Global.Min( min3d.X, lp1.X ) ;
							min3d.Y = LorlaRel.RTL.__Global.Min( min3d.Y, lp1.Y ) ;
						}
						temp = 0 ;
						tempx = 0 ;			tempy = 0;
						lp1 = arpart3D[ 0];
						for( int i = 1; i < cnt; i++ )
						{
							lp2 = arpart3D[ i];

							if( i == 1)
							{
								 tempx = lp1.X - min3d.X;
								 tempy = lp1.Y - min3d.Y;
							}
							tempx2 = lp2.X - min3d.X;
							tempy2 = lp2.Y - min3d.Y;
							temp += tempy2 * tempx - tempy * tempx2;
							lp1 = lp2;
							tempx = tempx2;
							tempy = tempy2;
						}
						tempx2 = lp2.X - min3d.X;
						tempy2 = lp2.Y - min3d.Y;
						temp += tempy2 * tempx - tempy * tempx2;

						if( ring == 0)
							clockwise = (temp >= 0);
						else
							clockwise = (temp < 0);
					}

					if( clockwise )
					{
						for( int i = cnt - 1; i >= 0; i-- )
							_shp.AddPointUnconditional3D( arpart3D[ i] );
					}
					else
					{
						for( int i = 0; i < cnt; i++ )
							_shp.AddPointUnconditional3D( arpart3D[ i] );
					}
				}
			}
			}
		}

		private static void ReadWkbMultiPoint( DRAROVEL_Shape _shp  , ref bool le  , ref uint wkbtype  , byte[] _wkb  , ref int vr_off  , ref int srid  , bool hasz  , bool hasm  , int wkbDim  )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 16508 ) ) { } else {
				le = readByte( _wkb, ref vr_off ) == 1 ;
				ReadWkbType( ref wkbtype, ref srid, hasz, hasm, le, _wkb, ref vr_off );
				// A multi geometry has its own byte order, type header and count before its
				// members. Each member then repeats the header, which the per-member readers
				// consume.
				int count = (int)readWkbUInt32( le, _wkb, ref vr_off );
				for( int i = 0; i < count; i++ )
				{
					ReadWkbPoint( _shp, ref le, ref wkbtype, wkbDim, _wkb, ref vr_off, ref srid, hasz, hasm );
				}
			}
		}

		private static void ReadWkbMultiLineString( DRAROVEL_Shape _shp  , ref bool le  , ref uint wkbtype  , byte[] _wkb  , ref int vr_off  , ref int srid  , bool hasz  , bool hasm  , int wkbDim  )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 16512 ) ) { } else {
				le = readByte( _wkb, ref vr_off ) == 1 ;
				ReadWkbType( ref wkbtype, ref srid, hasz, hasm, le, _wkb, ref vr_off );
				int count = (int)readWkbUInt32( le, _wkb, ref vr_off );
				for( int i = 0; i < count; i++ )
				{
					ReadWkbLineString( _shp, ref le, ref wkbtype, wkbDim, _wkb, ref vr_off, ref srid, hasz, hasm );
				}
			}
		}

		private static void ReadWkbMultiPolygon( DRAROVEL_Shape _shp  , ref bool le  , ref uint wkbtype  , byte[] _wkb  , ref int vr_off  , ref int srid  , bool hasz  , bool hasm  , int wkbDim  , ref  DRAROVEL_Point[] arpart , ref  DRAROVEL_Point3D[] arpart3D  )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 16516 ) ) { } else {
				le = readByte( _wkb, ref vr_off ) == 1 ;
				ReadWkbType( ref wkbtype, ref srid, hasz, hasm, le, _wkb, ref vr_off );
				// Polygons share the arpart buffers across the whole multipolygon.
				int count = (int)readWkbUInt32( le, _wkb, ref vr_off );
				for( int i = 0; i < count; i++ )
				{
					ReadWkbPolygon( _shp, ref le, ref wkbtype, wkbDim, ref arpart, ref arpart3D, _wkb, ref vr_off, ref srid, hasz, hasm );
				}
			}
		}

		/// <summary>
		/// Bit 0 stands for Z and bit 1 for M, so 3 gives ZM. Any value outside 1..3 falls back to
		/// 2D.
		/// </summary>
		private static LorlaRel.NDK.DRAROVEL_DimensionType DimensionFromFlags( int _val  )
		{
			LorlaRel.NDK.DRAROVEL_DimensionType result = default( LorlaRel.NDK.DRAROVEL_DimensionType );
			switch( _val ) {
			case 1:
				result = DRAROVEL_DimensionType.gisDimensionTypeZ;
				break;
			case 2:
				result = DRAROVEL_DimensionType.gisDimensionTypeM;
				break;
			case 3:
				result = DRAROVEL_DimensionType.gisDimensionTypeZM;
				break;
			default:
				result = DRAROVEL_DimensionType.gisDimensionType2D;
				break;
			}
			return result;
		}

		/// <summary>
		/// A count of 3 always maps to Z and never to M, and 4 maps to ZM. Any other count falls
		/// back to 2D.
		/// </summary>
		private static LorlaRel.NDK.DRAROVEL_DimensionType DimensionFromCoordinateCount( int _dim  )
		{
			LorlaRel.NDK.DRAROVEL_DimensionType result = default( LorlaRel.NDK.DRAROVEL_DimensionType );
			switch( _dim ) {
			case 2:
				result = DRAROVEL_DimensionType.gisDimensionType2D;
				break;
			case 3:
				result = DRAROVEL_DimensionType.gisDimensionTypeZ;
				break;
			case 4:
				result = DRAROVEL_DimensionType.gisDimensionTypeZM;
				break;
			default:
				result = DRAROVEL_DimensionType.gisDimensionType2D;
				break;
			}
			return result;
		}
	}
	#endregion
}
