using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Reference from a DWG object to another object (a handle of the handle stream). The
	///   reader resolves all references once every object is read.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_ObjectRef
	{
		/// <summary>Handle as stored (code, count, value).</summary>
		internal TDWG_Handle handleRef ;

		/// <summary>Absolute handle of the referenced object (relative codes resolved).</summary>
		internal uint absoluteRef ;

		/// <summary>Referenced object, or null if it is not (yet) resolved.</summary>
		internal object obj ;
	}

	/// <summary>
	///   Base of every DWG object class. A subclass reads its fields in ReadObject between
	///   readObjectHeader (the common data) and readObjectTail (the common handles), and an
	///   entity turns itself into a shape of the reader's layer in BuildShape.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal abstract class TDWG_Object
	{
		#region common data

		/// <summary>Reader which owns the object.</summary>
		internal TDWG_Reader rdr ;

		/// <summary>Entity or non graphical object.</summary>
		internal TDWG_ObjectSuperType superType ;

		/// <summary>Object type.</summary>
		internal TDWG_ObjectsType typeId ;

		/// <summary>Position in the reader's object list (objects sorted by handle).</summary>
		internal uint index ;

		/// <summary>Byte offset of the object (its MS size) in the reader's stream.</summary>
		internal uint address ;

		/// <summary>Size of the object in bytes.</summary>
		internal uint size ;

		/// <summary>Byte offset of the object data (just after the MS size).</summary>
		internal uint dataOffset ;

		/// <summary>Bits from the start of the object data to the handle stream.</summary>
		internal uint bitsize ;

		/// <summary>Handle of the object.</summary>
		internal TDWG_Handle handle ;

		/// <summary>Entity mode: 0 owned by another entity, 1 paper space, 2 model space.</summary>
		internal byte entmode ;

		/// <summary>Number of reactors.</summary>
		internal uint numReactors ;

		/// <summary>R2004+: 1 if the object has no extension dictionary.</summary>
		internal byte xdicMissing ;

		/// <summary>R13-R14: 1 if the line type is by layer.</summary>
		internal byte isByLayerLt ;

		/// <summary>R13-R2000: 1 if the previous/next entity links are not stored.</summary>
		internal byte noLinks ;

		/// <summary>Entity colour (for a layer or a DBCOLOR: its own colour).</summary>
		internal TDWG_Color color ;

		/// <summary>Line type scale.</summary>
		internal double lineTypeScale ;

		/// <summary>Line type flags: 0 by layer, 1 by block, 2 continuous, 3 line type handle stored.</summary>
		internal byte lineTypeFlags ;

		/// <summary>Plot style flags (3: plot style handle stored).</summary>
		internal byte plotStyleFlags ;

		/// <summary>R2007+: material flags (3: material handle stored).</summary>
		internal byte materialFlags ;

		/// <summary>R2007+: shadow flags.</summary>
		internal sbyte shadowFlags ;

		/// <summary>Invisibility: 0 visible, 1 invisible.</summary>
		internal uint invisible ;

		/// <summary>R2000+: line weight.</summary>
		internal sbyte lineWeight ;

		#endregion

		#region common handles

		/// <summary>
		///   Owner: of an entity owned by another entity (vertex, attribute: entmode 0), of a
		///   non graphical object its parent.
		/// </summary>
		internal TDWG_ObjectRef subEntityHandle ;

		/// <summary>Reactors.</summary>
		internal TDWG_ObjectRef[] reactors ;

		/// <summary>Extension dictionary.</summary>
		internal TDWG_ObjectRef xdicObjHandle ;

		/// <summary>Layer of an entity.</summary>
		internal TDWG_ObjectRef layer ;

		/// <summary>Line type of an entity (when stored).</summary>
		internal TDWG_ObjectRef ltype ;

		/// <summary>R13-R2000: previous entity of the owner block.</summary>
		internal TDWG_ObjectRef prevEntity ;

		/// <summary>R13-R2000: next entity of the owner block.</summary>
		internal TDWG_ObjectRef nextEntity ;

		/// <summary>R2004+: DBCOLOR object that gives the colour of the entity.</summary>
		internal TDWG_ObjectRef colorRef ;

		/// <summary>Material.</summary>
		internal TDWG_ObjectRef material ;

		/// <summary>Plot style.</summary>
		internal TDWG_ObjectRef plotStyle ;

		#endregion

		/// <summary>Shape built from the entity (null if none).</summary>
		internal DRAROVEL_Shape shp ;

		/// <summary>
		///   Create an instance.
		/// </summary>
		/// <param name="_superType">entity or object</param>
		protected TDWG_Object( TDWG_ObjectSuperType _superType )
		{
			superType = _superType ;
		}

		#region overridables

		/// <summary>
		///   Read the object from the reader's stream (the reader positions nothing: the header
		///   read starts at address).
		/// </summary>
		public abstract void ReadObject() ;

		/// <summary>
		///   Metaclass of the object.
		/// </summary>
		/// <returns>metaclass</returns>
		public abstract TDWG_Object.MetaClass GetMetaClass() ;

		/// <summary>
		///   Finish the shape built by a subclass: colour and line style of the entity (by
		///   layer, by block, true colour or DBCOLOR, see TDWG_Reader.getColor), and visibility
		///   (invisible entity, frozen or switched off layer).
		/// </summary>
		public virtual void BuildShape()
		{
			System.Drawing.Color clr ;
			TDWG_Layer           lyr ;

			if( shp == null )
				return ;

			clr = __Global.ConvertColor( rdr.getColor( this ) ) ;
			switch( shp.ShapeType )
			{
				case DRAROVEL_ShapeType.gisShapeTypePoint :
				case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
					shp.Params.Marker.Color        = clr ;
					shp.Params.Marker.OutlineColor = clr ;
					break ;
				case DRAROVEL_ShapeType.gisShapeTypeArc :
					shp.Params.Line.Color = clr ;
					shp.Params.Line.Style = rdr.getLineStyle( this ) ;
					break ;
				case DRAROVEL_ShapeType.gisShapeTypePolygon :
				case DRAROVEL_ShapeType.gisShapeTypeMultiPatch :
					shp.Params.Area.Color        = clr ;
					shp.Params.Area.OutlineColor = clr ;
					shp.Params.Area.OutlineStyle = rdr.getLineStyle( this ) ;
					break ;
			}

			if( ( layer != null ) && ( layer.obj != null ) &&
			    ( ( layer.obj as TDWG_Object ).typeId == TDWG_ObjectsType.DWG_OBJECT_LAYER ) )
			{
				lyr = layer.obj as TDWG_Layer ;
				shp.IsHidden = shp.IsHidden || ( lyr.frozen != 0 ) || ( lyr.on_ != 0 ) ;
			}

			shp.IsHidden = shp.IsHidden || ( invisible != 0 ) ;
		}

		#endregion

		#region reading

		/// <summary>
		///   Read the common data of the object: size, type, handle, extended data and, for an
		///   entity, the entity data (graphic, mode, colour, line type, visibility...).
		/// </summary>
		internal void readObjectHeader()
		{
			TDWG_Bits dat = rdr.dwgData ;
			uint      gsize ;

			dat.offset = address ;
			dat.bits   = 0 ;

			size       = rdr.readMS() ;
			dataOffset = dat.offset ;
			rdr.readBS() ; // the type, known already (typeId)
			if( rdr.since( 1015 ) )
				bitsize = rdr.readRL() ;
			rdr.readH( ref handle ) ;
			rdr.readX() ;

			if( superType == TDWG_ObjectSuperType.DWG_SUPERTYPE_ENTITY )
			{
				if( rdr.readB() == 1 )
				{
					// graphic image: skipped
					gsize = rdr.readRL() ;
					rdr.checkCount( gsize, 8 ) ;
					rdr.refSkip( (int) ( gsize * 8 ) ) ;
				}
				if( rdr.versions( 1012, 1014 ) )
					bitsize = rdr.readRL() ;
				entmode     = rdr.readBB() ;
				numReactors = rdr.readBL() ;
				if( rdr.since( 1018 ) )
					xdicMissing = rdr.readB() ;
				if( rdr.versions( 1012, 1014 ) )
					isByLayerLt = rdr.readB() ;
				if( rdr.untilv( 1015 ) )
					noLinks = rdr.readB() ;
				if( rdr.since( 1018 ) )
					rdr.readENC( ref color ) ;
				else
					rdr.readCMC( ref color ) ;
				lineTypeScale = rdr.readBD() ;
				if( rdr.since( 1015 ) )
				{
					lineTypeFlags  = rdr.readBB() ;
					plotStyleFlags = rdr.readBB() ;
				}
				else
				{
					// R13-R14: by layer or a line type handle
					if( isByLayerLt != 0 )
						lineTypeFlags = 0 ;
					else
						lineTypeFlags = 3 ;
				}
				if( rdr.since( 1021 ) )
				{
					materialFlags = rdr.readBB() ;
					shadowFlags   = rdr.readRC() ;
				}
				invisible = rdr.readBS() ;
				if( rdr.since( 1015 ) )
					lineWeight = rdr.readRC() ;
			}
			else
			{
				if( rdr.versions( 1012, 1014 ) )
					bitsize = rdr.readRL() ;
				numReactors = rdr.readBL() ;
				if( rdr.since( 1018 ) )
					xdicMissing = rdr.readB() ;
			}
		}

		/// <summary>
		///   Position the stream at the handle stream of the object.
		/// </summary>
		internal void seekToHandles()
		{
			ulong pos ;

			if( bitsize == 0 )
				return ;

			pos = (ulong) dataOffset * 8 + bitsize ;
			rdr.dwgData.offset = (uint) ( pos / 8 ) ;
			rdr.dwgData.bits   = (byte) ( pos % 8 ) ;
		}

		/// <summary>
		///   Read the common handles: the owner, the reactors, the extension dictionary and, for
		///   an entity, its layer, line type, links, colour, material and plot style. The handles
		///   of the subclass follow.
		/// </summary>
		internal void readObjectTail()
		{
			seekToHandles() ;

			if( superType != TDWG_ObjectSuperType.DWG_SUPERTYPE_ENTITY )
			{
				rdr.fldH( ref subEntityHandle, 4 ) ;
				readReactors( 4 ) ;
				readXDicObjHandle( 3 ) ;
				return ;
			}

			if( entmode == 0 )
				rdr.fldH( ref subEntityHandle, 4 ) ;
			readReactors( 4 ) ;
			readXDicObjHandle( 3 ) ;

			if( rdr.versions( 1012, 1014 ) )
			{
				rdr.fldH( ref layer, 5 ) ;
				if( isByLayerLt == 0 )
					rdr.fldH( ref ltype, 5 ) ;
			}
			if( rdr.versions( 1012, 1015 ) && ( noLinks == 0 ) )
			{
				rdr.fldH( ref prevEntity, 4 ) ;
				rdr.fldH( ref nextEntity, 4 ) ;
			}
			if( rdr.since( 1018 ) && ( ( color.flags & 0x40 ) != 0 ) )
				rdr.fldH( ref colorRef, 0 ) ;
			if( rdr.since( 1015 ) )
			{
				rdr.fldH( ref layer, 5 ) ;
				if( lineTypeFlags == 3 )
					rdr.fldH( ref ltype, 5 ) ;
			}
			if( rdr.since( 1021 ) && ( materialFlags == 3 ) )
				rdr.fldH( ref material, 5 ) ;
			if( rdr.since( 1015 ) && ( plotStyleFlags == 3 ) )
				rdr.fldH( ref plotStyle, 5 ) ;
		}

		/// <summary>
		///   Read the reactor handles (numReactors of them).
		/// </summary>
		/// <param name="_code">expected handle code</param>
		internal void readReactors( sbyte _code )
		{
			readVectorHandle( ref reactors, numReactors, _code ) ;
		}

		/// <summary>
		///   Read the extension dictionary handle unless the object has none.
		/// </summary>
		/// <param name="_code">expected handle code</param>
		internal void readXDicObjHandle( sbyte _code )
		{
			if( rdr.since( 1018 ) && ( xdicMissing != 0 ) )
				return ;
			rdr.fldH( ref xdicObjHandle, _code ) ;
		}

		/// <summary>
		///   Read a vector of handles.
		/// </summary>
		/// <param name="_field">handles read</param>
		/// <param name="_count">number of handles</param>
		/// <param name="_code">expected handle code (-1 any)</param>
		internal void readVectorHandle( ref TDWG_ObjectRef[] _field, uint _count, int _code )
		{
			int i ;

			if( _count == 0 )
				return ;

			rdr.checkCount( _count, 8 ) ;
			LorlaRel.RTL.__Global.SetLength( ref _field, (int) _count ) ;
			for( i = 0 ; i <= (int) _count - 1 ; i++ )
				rdr.fldH( ref _field[i], _code ) ;
		}

		/// <summary>
		///   Read a vector of texts.
		/// </summary>
		/// <param name="_field">texts read</param>
		/// <param name="_count">number of texts</param>
		internal void readVectorTV( ref string[] _field, uint _count )
		{
			int i ;

			if( _count == 0 )
				return ;

			rdr.checkCount( _count, 2 ) ;
			LorlaRel.RTL.__Global.SetLength( ref _field, (int) _count ) ;
			for( i = 0 ; i <= (int) _count - 1 ; i++ )
				rdr.fldTV( ref _field[i] ) ;
		}

		#endregion

		#region shape building

		/// <summary>
		///   Create the shape of the entity in the reader's layer.
		/// </summary>
		/// <param name="_type">shape type</param>
		/// <param name="_dim">dimension</param>
		internal void createShape( DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim )
		{
			shp = rdr.layer.CreateShape( _type, _dim ) ;
		}

		/// <summary>
		///   Prepare the transformation from the object coordinate system given by an extrusion
		///   (normal) vector to the world (within the current block insert, if any).
		/// </summary>
		/// <param name="_extrusion">extrusion vector</param>
		internal void setTransform( TDWG_3D _extrusion )
		{
			rdr.dwgTransform.PrepareMatrix( _extrusion ) ;
		}

		/// <summary>
		///   Transform a point with the transformation prepared by setTransform.
		/// </summary>
		/// <param name="_ptg">point in object coordinates</param>
		/// <returns>point in world coordinates</returns>
		internal DRAROVEL_Point3D transformPtg( TDWG_3D _ptg )
		{
			return rdr.dwgTransform.TransformPtg( _ptg ) ;
		}

		/// <summary>
		///   Plain text of a TEXT or MTEXT value: formatting codes ({...}, \f..;, \H..;, \C..;,
		///   \L, \O, \K ...) removed, \P as a line break, stacked fractions as a/b, special
		///   characters (%%d, %%p, %%c, %%nnn, \U+XXXX) decoded.
		/// </summary>
		/// <param name="_text">text as stored</param>
		/// <returns>plain text</returns>
		internal string parseText( string _text )
		{
			System.Text.StringBuilder sb ;
			int  i, j, n ;
			char c, k ;
			int  code ;

			if( __Global.IsStringEmpty( _text ) )
				return "" ;

			sb = new System.Text.StringBuilder( _text.Length ) ;
			n  = _text.Length ;
			i  = 0 ;
			while( i < n )
			{
				c = _text[i] ;
				if( ( c == '\\' ) && ( i + 1 < n ) )
				{
					k = _text[i + 1] ;
					switch( k )
					{
						case 'P' :
						case 'X' :
							sb.Append( "\r\n" ) ;
							i += 2 ;
							break ;
						case '~' :
							sb.Append( ' ' ) ;
							i += 2 ;
							break ;
						case '\\' :
						case '{' :
						case '}' :
							sb.Append( k ) ;
							i += 2 ;
							break ;
						case 'L' : case 'l' :
						case 'O' : case 'o' :
						case 'K' : case 'k' :
						case 'N' :
							i += 2 ;
							break ;
						case 'U' :
							if( ( i + 6 < n ) && ( _text[i + 2] == '+' ) &&
							    int.TryParse( _text.Substring( i + 3, 4 ),
							                  System.Globalization.NumberStyles.HexNumber,
							                  System.Globalization.CultureInfo.InvariantCulture,
							                  out code ) )
							{
								sb.Append( (char) code ) ;
								i += 7 ;
							}
							else
								i += 2 ;
							break ;
						case 'M' :
							// \M+nXXXX: a double byte character of a code page, skipped
							if( ( i + 7 < n ) && ( _text[i + 2] == '+' ) )
								i += 8 ;
							else
								i += 2 ;
							break ;
						case 'S' :
							// stacked text: \Sup^down; (also / and #)
							j = _text.IndexOf( ';', i + 2 ) ;
							if( j < 0 )
								j = n ;
							sb.Append( _text.Substring( i + 2, j - i - 2 ).Replace( '^', '/' ).Replace( '#', '/' ) ) ;
							i = j + 1 ;
							break ;
						case 'A' : case 'C' : case 'c' : case 'F' : case 'f' :
						case 'H' : case 'Q' : case 'T' : case 'W' : case 'p' :
							// formatting with a value ended by ';'
							j = _text.IndexOf( ';', i + 2 ) ;
							if( j < 0 )
								j = n ;
							i = j + 1 ;
							break ;
						default :
							sb.Append( k ) ;
							i += 2 ;
							break ;
					}
				}
				else if( ( c == '{' ) || ( c == '}' ) )
					i++ ;
				else if( ( c == '%' ) && ( i + 2 < n ) && ( _text[i + 1] == '%' ) )
				{
					k = char.ToLowerInvariant( _text[i + 2] ) ;
					if( k == 'd' )
						sb.Append( '\u00B0' ) ;
					else if( k == 'p' )
						sb.Append( '\u00B1' ) ;
					else if( k == 'c' )
						sb.Append( '\u00D8' ) ;
					else if( k == '%' )
						sb.Append( '%' ) ;
					else if( char.IsDigit( k ) )
					{
						j = i + 2 ;
						while( ( j < n ) && ( j < i + 5 ) && char.IsDigit( _text[j] ) )
							j++ ;
						sb.Append( (char) int.Parse( _text.Substring( i + 2, j - i - 2 ),
						                             System.Globalization.CultureInfo.InvariantCulture ) ) ;
						i = j ;
						continue ;
					}
					// %%u, %%o, %%k (underline, overline, strike through toggles) give nothing
					i += 3 ;
				}
				else
				{
					sb.Append( c ) ;
					i++ ;
				}
			}

			return sb.ToString() ;
		}

		/// <summary>
		///   Arc of a polyline segment with a bulge (the tangent of a quarter of the included
		///   angle, positive counter clockwise).
		/// </summary>
		/// <param name="_p1">segment start; w: bulge of the segment</param>
		/// <param name="_p2">segment end</param>
		/// <param name="_start">arc start point (z: elevation)</param>
		/// <param name="_x">x of the arc centre</param>
		/// <param name="_y">y of the arc centre</param>
		/// <param name="_radius">arc radius</param>
		/// <param name="_startAngle">angle of the start point at the centre (radians)</param>
		/// <param name="_endAngle">
		///   angle of the end point: start angle plus the included angle (below the start angle
		///   for a clockwise arc)
		/// </param>
		/// <param name="_cw">true for a clockwise arc</param>
		/// <returns>false if the segment is straight</returns>
		internal bool calculateBulge( TDWG_4D _p1, TDWG_4D _p2, ref TDWG_3D _start,
		                              ref double _x, ref double _y, ref double _radius,
		                              ref double _startAngle, ref double _endAngle, ref bool _cw )
		{
			double dx, dy, chord, theta, r, dir ;

			dx    = _p2.x - _p1.x ;
			dy    = _p2.y - _p1.y ;
			chord = Math.Sqrt( dx * dx + dy * dy ) ;
			if( ( Math.Abs( _p1.w ) < 1e-10 ) || ( chord < 1e-12 ) ||
			    double.IsNaN( _p1.w ) || double.IsInfinity( _p1.w ) )
				return false ;

			theta = 4.0 * Math.Atan( _p1.w ) ;
			// signed radius: negative for a clockwise arc
			r     = chord / ( 2.0 * Math.Sin( theta / 2.0 ) ) ;
			dir   = Math.Atan2( dy, dx ) + Math.PI / 2.0 - theta / 2.0 ;

			_start.x    = _p1.x ;
			_start.y    = _p1.y ;
			_start.z    = _p1.z ;
			_x          = _p1.x + r * Math.Cos( dir ) ;
			_y          = _p1.y + r * Math.Sin( dir ) ;
			_radius     = Math.Abs( r ) ;
			_startAngle = Math.Atan2( _p1.y - _y, _p1.x - _x ) ;
			_endAngle   = _startAngle + theta ;
			_cw         = _p1.w < 0 ;

			return true ;
		}

		/// <summary>
		///   Add the points of an arc to the shape (start and end included).
		/// </summary>
		/// <param name="_start">arc start point (its z is used for every point)</param>
		/// <param name="_x">x of the arc centre</param>
		/// <param name="_y">y of the arc centre</param>
		/// <param name="_radius">radius</param>
		/// <param name="_startAngle">start angle (radians)</param>
		/// <param name="_endAngle">end angle (radians; below the start for a clockwise arc)</param>
		/// <param name="_segments">number of segments of a full circle</param>
		internal void strokeArc( TDWG_3D _start, double _x, double _y, double _radius,
		                         double _startAngle, double _endAngle, double _segments )
		{
			double sweep, step, a ;
			int    cnt, i ;

			sweep = _endAngle - _startAngle ;
			if( _segments < 1 )
				_segments = 1 ;
			step = 2 * Math.PI / _segments ;
			cnt  = (int) Math.Ceiling( Math.Abs( sweep ) / step ) ;
			if( cnt < 1 )
				cnt = 1 ;

			for( i = 0 ; i <= cnt ; i++ )
			{
				a = _startAngle + sweep * i / cnt ;
				shp.AddPoint3D( transformPtg( __Global.DWG3D( _x + _radius * Math.Cos( a ),
				                                              _y + _radius * Math.Sin( a ),
				                                              _start.z ) ) ) ;
			}
		}

		/// <summary>
		///   Add the points of a spline to the shape: the (rational) B-spline of the control
		///   points and knots (degree = knots - control points - 1), evaluated by de Boor's
		///   algorithm; without control points the fit points (or the control points as given
		///   when the knots do not fit).
		/// </summary>
		/// <param name="_ctrl">control points (w: weight, 0 read as 1)</param>
		/// <param name="_nctrl">number of control points</param>
		/// <param name="_fit">fit points</param>
		/// <param name="_nfit">number of fit points</param>
		/// <param name="_knots">knots</param>
		/// <param name="_nknots">number of knots</param>
		internal void drawSpline( TDWG_4D[] _ctrl, uint _nctrl, TDWG_3D[] _fit, uint _nfit,
		                          double[] _knots, uint _nknots )
		{
			int      n, p, i, j, r, k, s, steps ;
			double   tmin, tmax, t, alpha, den, w ;
			double[,] d ;

			n = ( _ctrl == null ) ? 0 : (int) Math.Min( _nctrl, (uint) _ctrl.Length ) ;

			if( n == 0 )
			{
				if( _fit != null )
					for( i = 0 ; i < (int) Math.Min( _nfit, (uint) _fit.Length ) ; i++ )
						shp.AddPoint3D( transformPtg( _fit[i] ) ) ;
				return ;
			}

			p = ( _knots == null ) ? 0 : (int) Math.Min( _nknots, (uint) _knots.Length ) - n - 1 ;
			if( ( p < 1 ) || ( n < 2 ) )
			{
				for( i = 0 ; i < n ; i++ )
					shp.AddPoint3D( transformPtg( __Global.DWG3D( _ctrl[i].x, _ctrl[i].y, _ctrl[i].z ) ) ) ;
				return ;
			}
			if( p > n - 1 )
				p = n - 1 ;

			tmin  = _knots[p] ;
			tmax  = _knots[n] ;
			steps = ( n - p ) * 16 ;
			d     = new double[p + 1, 4] ;

			for( s = 0 ; s <= steps ; s++ )
			{
				t = tmin + ( tmax - tmin ) * s / steps ;

				// knot span: largest k in [p, n-1] with knots[k] <= t
				k = p ;
				while( ( k < n - 1 ) && ( _knots[k + 1] <= t ) )
					k++ ;

				for( j = 0 ; j <= p ; j++ )
				{
					w = _ctrl[j + k - p].w ;
					if( w == 0 )
						w = 1 ;
					d[j, 0] = _ctrl[j + k - p].x * w ;
					d[j, 1] = _ctrl[j + k - p].y * w ;
					d[j, 2] = _ctrl[j + k - p].z * w ;
					d[j, 3] = w ;
				}

				for( r = 1 ; r <= p ; r++ )
				{
					for( j = p ; j >= r ; j-- )
					{
						den = _knots[j + 1 + k - r] - _knots[j + k - p] ;
						if( den == 0 )
							alpha = 0 ;
						else
							alpha = ( t - _knots[j + k - p] ) / den ;
						for( i = 0 ; i <= 3 ; i++ )
							d[j, i] = ( 1.0 - alpha ) * d[j - 1, i] + alpha * d[j, i] ;
					}
				}

				w = d[p, 3] ;
				if( w == 0 )
					w = 1 ;
				shp.AddPoint3D( transformPtg( __Global.DWG3D( d[p, 0] / w, d[p, 1] / w, d[p, 2] / w ) ) ) ;
			}
		}

		#endregion

		/// <summary>
		///   Metaclass of a DWG object class: the factory that creates its instances.
		/// </summary>
		[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
		public abstract class MetaClass
		{
			/// <summary>
			///   Class of the objects created.
			/// </summary>
			public abstract System.Type ActualType { get ; }

			/// <summary>
			///   Create a new, unread object.
			/// </summary>
			/// <param name="_superType">entity or object</param>
			/// <returns>new object</returns>
			public abstract object @new( TDWG_ObjectSuperType _superType ) ;
		}
	}
}
