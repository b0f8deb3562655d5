namespace LorlaRel.NDK
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Runtime.InteropServices;
	using LorlaRel.RTL;

	using bsStringList = LorlaRel.NDK.DRAROVEL_StringList;
	using bsSymbolAbstract = LorlaRel.NDK.DRAROVEL_SymbolAbstract;
	using bsSymbolLineEx = LorlaRel.NDK.DRAROVEL_SymbolLineEx;
	using bsSymbolPicture = LorlaRel.NDK.DRAROVEL_SymbolPicture;
	using bsSymbolCGM = LorlaRel.NDK.DRAROVEL_SymbolCGM;
	using bsSymbolFont = LorlaRel.NDK.DRAROVEL_SymbolFont;
	using bsSymbolLine = LorlaRel.NDK.DRAROVEL_SymbolLine;
	using bsSymbolList = LorlaRel.NDK.DRAROVEL_SymbolList;
	using bsSymbolSVG = LorlaRel.NDK.DRAROVEL_SymbolSVG;

	#region DRAROVEL_SymbolAbstract
	/// <summary>
	/// Base class for all symbol implementations. Most properties are public only to provide access
	/// to the deep-defined types in LorlaRel.NDK.Layer and other modules. Their public
	/// modifier is purely a side effect of this.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet= CharSet.Auto)]
	public abstract class DRAROVEL_SymbolAbstract : DRAROVEL_ObjectDisposable
	{
		/// <summary>
		/// Symbol name.
		/// </summary>
		internal string FName ;

		/// <summary>
		/// File based symbol?
		/// </summary>
		internal bool FIsFileBased ;

		/// <summary>
		/// Symbol size.
		/// </summary>
		internal int FSize ;

		/// <summary>
		/// Symbol width.
		/// </summary>
		internal int FWidth ;

		// Symbol height.
		internal int FHeight ;

		// Symbol center.
		internal DRAROVEL_Point FCenter ;

		// AutoCenter flag.
		internal bool FAutoCenter ;

		// Get current width after rescale with Size parameter.
		protected internal abstract int getRealWidth();

		// Get current height after rescale with Size parameter.
		protected internal abstract int getRealHeight();

		// Get current size.
		protected internal virtual int getSize()
		{
			return Math.Max( Width , Height );
		}

		// Get current width.
		protected internal virtual int getWidth()
		{
			return getRealWidth();
		}

		// Get current height.
		protected internal virtual int getHeight()
		{
			return getRealHeight();
		}

		// See Prepare.
		protected internal virtual void set_symbol_parameters( bool _marker )
		{
			// Width and Height must be set before getSize, because the base getSize reads them.
			// Rotation is prepared last because setPosition, called from prepareRotate, uses the
			// fresh Width and Height.
			FWidth = getWidth() ;
			FHeight = getHeight() ;
			FSize = getSize() ;

			// The user angle is passed here; prepareRotate adds the viewer rotation only for
			// non-markers.
			prepareRotate( symAngle , _marker ) ;
		}

		// Convert value to pixels.
		protected internal Int32 toPixel( Double _value )
		{
			return (int)Math.Round( _value * symScale ) ;
		}

		// Convert value from pixels.
		protected internal Int32 fromPixel( Double _value )
		{
			// A zero scale, which Prepare sets when the size is 0, yields 0 here instead of a
			// division by zero.
			if ( symScale != 0 )
				return (int)Math.Round( _value / symScale ) ;
			else
				return 0 ;
		}

		// Scale and rotate.
		protected internal System.Drawing.Point scaleAndRotate( System.Drawing.Point _pt )
		{
			System.Drawing.Point pt = new System.Drawing.Point() ;

			// The point is rotated by the full angle and then scaled. At angle 0 and scale 2,
			// (3,4) becomes (6,8).
			pt.X = toPixel( _pt.X * symCos - _pt.Y * symSin ) ;
			pt.Y = toPixel( _pt.X * symSin + _pt.Y * symCos ) ;

			return pt ;
		}

		// Set position
		protected internal virtual void setPosition( DRAROVEL_LabelPositions _position )
		{
			if ( GisConstants.GIS_ENABLE_DIRECT_RENDERING != GisConstants.GIS_ENABLE_DIRECT_RENDERING_A )
				return ;

			switch ( _position )
			{
				// The offsets use integer halves of Width and Height. For example, a Width of 41
				// gives -20 for MiddleLeft. Any other position leaves the previous symOffset
				// unchanged.
				case DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft   :  symOffset = __Global.MakePointEx( -Width / 2, 0            ) ;
																		 break ;
				case DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter :  symOffset = __Global.MakePointEx( 0          , 0            ) ;
																		 break ;
				case DRAROVEL_LabelPositions.gisLabelPositionMiddleRight  :  symOffset = __Global.MakePointEx( Width / 2 , 0            ) ;
																		 break ;
				case DRAROVEL_LabelPositions.gisLabelPositionDownLeft     :  symOffset = __Global.MakePointEx( -Width / 2, Height / 2     ) ;
																		 break ;
				case DRAROVEL_LabelPositions.gisLabelPositionDownCenter   :  symOffset = __Global.MakePointEx( 0          , Height / 2     ) ;
																		 break ;
				case DRAROVEL_LabelPositions.gisLabelPositionDownRight    :  symOffset = __Global.MakePointEx( Width / 2 , Height / 2     ) ;
																		 break ;
				case DRAROVEL_LabelPositions.gisLabelPositionUpLeft       :  symOffset = __Global.MakePointEx( -Width / 2, -Height / 2    ) ;
																		 break ;
				case DRAROVEL_LabelPositions.gisLabelPositionUpCenter     :  symOffset = __Global.MakePointEx( 0          , -Height / 2    ) ;
																		 break ;
				case DRAROVEL_LabelPositions.gisLabelPositionUpRight      :  symOffset = __Global.MakePointEx( Width / 2 , -Height / 2    ) ;
																		 break ;
				default :
																		 break ;
			}
			// adjust offset for xy-center
			if (Width != 0)
				symOffset = __Global.MakePointEx(
					(int)(symOffset.X + System.Math.Round(1.0 * FCenter.X * Size / 100)),
					symOffset.Y);
			if (Height != 0)
				symOffset = __Global.MakePointEx(
					symOffset.X,
					(int)(symOffset.Y + System.Math.Round(1.0 * FCenter.Y * Size / 100)));
		}

		// If AutoCenter is enabled, point will be moved to center of symbol.
		//  _value = True if AutoCenter is requested
		protected internal void setAutoCenter( Boolean _value )
		{
			FAutoCenter = _value ;
		}

		protected internal int realizeColor1( int _color )
		{
			// A symbol color equal to 0x00FF9933 defers to the color passed in. Any other stored
			// color overrides it.
			if ( symColor1 == 0x00FF9933 )
				return _color ;
			else
				return symColor1 ;
		}

		protected internal int realizeColor2( int _color )
		{
			// The same rule as realizeColor1 applies here, but for the second color.
			if ( symColor2 == 0x00FF9933 )
				return _color ;
			else
				return symColor2 ;
		}

		/// <summary>
		/// Get Name.
		/// </summary>
		public String Name
		{
			get {
				return FName  ;
			}
		}

		/// <summary>
		/// True if symbol is based on file.
		/// </summary>
		public bool IsFileBased
		{
			get {
				return FIsFileBased ;
			}
		}

		/// <summary>
		/// Get symbol size size.
		/// Return symbol size.
		/// </summary>
		public Int32 Size
		{
			get {
				return FSize ;
			}
		}

		/// <summary>
		/// Get symbol width.
		/// Return symbol width.
		/// </summary>
		public Int32 Width
		{
			get {
				return FWidth ;
			}
		}

		/// <summary>
		/// Get symbol height.
		/// Return symbol height.
		/// </summary>
		public Int32 Height
		{
			get {
				return FHeight ;
			}
		}
		/// <summary>
		/// Offset from center. Value (0,0) denotes no any offset. Value (50,50) denotes
		/// that point whill be moved half of width and height.
		/// </summary>
		public DRAROVEL_Point Center
		{
			get {
				return FCenter ;
			}
			set {
				FCenter = value ;
			}
		}

		/// <summary>
		/// Activate algorithm which compute and move symbol to its center whole pixel.
		/// </summary>
		public bool AutoCenter
		{
			get {
				return FAutoCenter ;
			}
			set {
				setAutoCenter( value ) ;
			}
		}

		// Angle.
		internal double symRot ;

		// Angle.
		internal double symFullRot ;

		// Angle.
		internal double symSin ;

		// Angle.
		internal double symCos ;

		// Original viewer object.
		internal Object symViewer ;

		// Original canvas.
		internal DRAROVEL_GDI symCanvas ;

		// Original twips in inch.
		internal double symInTwips ;

		// Height of symbol bitmap.
		internal double symHeight ;

		// User size.
		internal double symSize ;

		// Symbol scale.
		internal double symScale ;

		// Color 1.
		internal int symColor1 ;

		// Color 2.
		internal int symColor2 ;

		// User angle.
		internal double symAngle ;

		// Gap.
		internal Int32 symGap ;

		// Position.
		internal DRAROVEL_LabelPositions symPosition ;

		// Offset.
		internal System.Drawing.Point symOffset ;

		// Prepare rotation.
		protected internal virtual void prepareRotate( double _angle, bool _marker )
		{
			if ( GisConstants.GIS_ENABLE_DIRECT_RENDERING == GisConstants.GIS_ENABLE_DIRECT_RENDERING_A )
			{
				// Markers keep their own angle, so they stay upright against a rotated map. Lines
				// follow the map, so the viewer rotation is added.
				symRot = ( symViewer as DRAROVEL_Viewer).RotationAngle ;
				if ( _marker )
					symFullRot =  _angle ;
				else
					symFullRot = _angle + symRot ;
				symSin   = Math.Sin( symFullRot ) ;
				symCos   = Math.Cos( symFullRot ) ;

				// The offset is computed unrotated first and then turned by the same angle as the
				// symbol. If these two steps were swapped, the rotation would be applied to the
				// old offset.
				setPosition( symPosition ) ;

				// This is a plain 2D rotation of the offset. For example, with an angle of pi/2
				// (cos 0, sin 1), an offset of (10,0) becomes (0,10).
				symOffset = __Global.MakePointEx(
								(int)Math.Round( symOffset.X * symCos - symOffset.Y * symSin ),
								(int)Math.Round( symOffset.X * symSin + symOffset.Y * symCos )
							) ;
			}
		}

		protected override void doDestroy()
		{
			base.doDestroy();
		}

		/// <summary>
		/// Prepare symbol.
		/// </summary>
		/// <param name="_viewer">
		/// viewer if use with VIEWER
		/// </param>
		/// <param name="_size">
		/// symbol size in twips (1440 twips = 1 inch),
		/// * 0 no change
		/// * positive value : width of symbol
		/// * negative value : height of symbol
		/// </param>
		/// <param name="_color1">
		/// color for fill/main color
		/// </param>
		/// <param name="_color2">
		/// color for frame/alternative color
		/// </param>
		/// <param name="_angle">
		/// angle [rad] of rotation (counterclockwise, 0 = north)
		/// </param>
		/// <param name="_gap">
		/// in twips (1440 twips = 1 inch)
		/// </param>
		/// <param name="_position">
		/// position related to the middle point of symbol
		/// </param>
		/// <param name="_marker">
		/// marker if true
		/// line if false
		/// </param>
		public virtual void Prepare( Object _viewer,
									 Int32  _size,
									 Color  _color1,
									 Color  _color2,
									 Double _angle,
									 Int32  _gap,
									 DRAROVEL_LabelPositions  _position,
									 bool   _marker
								   )
		{
			Prepare( _viewer, _size, _color1, _color2, _angle, _gap, _position, _marker, null ) ;
		}

		/// <summary>
		/// Prepare symbol.
		/// </summary>
		/// <param name="_viewer">
		/// viewer if use with VIEWER
		/// </param>
		/// <param name="_size">
		/// symbol size in twips (1440 twips = 1 inch),
		/// * 0 no change
		/// * positive value : width of symbol
		/// * negative value : height of symbol
		/// </param>
		/// <param name="_color1">
		/// color for fill/main color
		/// </param>
		/// <param name="_color2">
		/// color for frame/alternative color
		/// </param>
		/// <param name="_angle">
		/// angle [rad] of rotation (counterclockwise, 0 = north)
		/// </param>
		/// <param name="_gap">
		/// in twips (1440 twips = 1 inch)
		/// </param>
		/// <param name="_position">
		/// position related to the middle point of symbol
		/// </param>
		/// <param name="_marker">
		/// marker if true
		/// line if false
		/// </param>
		/// <param name="_canvas2">
		/// special canvas to draw symbol if different than viewer canvas
		/// </param>
		public virtual void Prepare( Object _viewer,
									 Int32  _size,
									 Color  _color1,
									 Color  _color2,
									 Double _angle,
									 Int32  _gap,
									 DRAROVEL_LabelPositions  _position,
									 bool   _marker,
									 DRAROVEL_GDI _canvas2
								   )
		{
			if ( GisConstants.GIS_ENABLE_DIRECT_RENDERING == GisConstants.GIS_ENABLE_DIRECT_RENDERING_A )
			{
				symViewer = _viewer ;
				if ( _canvas2 != null )
					symCanvas = _canvas2 ;
				else
					symCanvas = (_viewer as DRAROVEL_Viewer).Canvas ;

				// All values are converted to pixels for this viewer, so Prepare must be called
				// again when the viewer changes.
				symSize = (_viewer as DRAROVEL_Viewer).TwipsToPixels( _size ) ;
				symColor1 = __Global.GisSafeColor( _color1 ) ;
				symColor2 = __Global.GisSafeColor( _color2 ) ;
				symAngle = _angle ;
				symGap = (_viewer as DRAROVEL_Viewer).TwipsToPixels( _gap ) ;
				symPosition = _position ;

				// calculate scalefactor
				if (( _size != 0 )&&( symHeight != 0 ))
					symScale = symSize / symHeight ;
				else if ( _size == 0 )
				{
					symSize = 0 ;
					symScale = 0 ;
				}
				else
				{
					symSize = 280 ;
					symScale = 1 ;
				}

				set_symbol_parameters( _marker ) ;
			}
		}

		/// <summary>
		/// Unprepare symbol.
		/// </summary>
		public virtual void Unprepare()
		{
			symViewer  = null ;
			// The font orientation is reset before the canvas is released, so later text on that
			// canvas is not drawn rotated.
			if ( symCanvas != null )
				symCanvas.Font.Orientation = 0 ;
			symCanvas  = null ;
		}

		public virtual void ClearCache()
		{
		}

		// See Prepare.
		public virtual void Draw( Int32 _x, Int32 _y )
		{
		}
	}
	#endregion

	#region DRAROVEL_SymbolList
	/// <summary>
	/// List of all symbols.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet= CharSet.Auto)]
	public class DRAROVEL_SymbolList : DRAROVEL_Object
	{
		/// <summary>
		/// List of DRAROVEL_SymbolAbstract.
		/// </summary>
		private bsStringList symbols ;

		protected override void doDestroy()
		{
			// The symbols are freed before the list that holds them.
			Clear();
			System.Object oTemp1; //required by FreeObject
			oTemp1 = symbols ;
			__Global.FreeObject( ref oTemp1 ) ;
			symbols = (bsStringList)oTemp1 ;
			base.doDestroy();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public DRAROVEL_SymbolList() : base()
		{
			GisSupportedVersions.EnsureGisSupportedVersion();
			symbols = new  bsStringList() ;
			// Keeps the names ordered for Find.
			symbols.Sorted = true ;
		}

		/// <summary>
		/// Clear all symbols.
		/// </summary>
		public void Clear()
		{
			for ( int i = 0 ; i <= symbols.Count - 1 ; i++ )
				__Global.FreeObjectNotNil( symbols.get_Objects(i) as bsSymbolAbstract ) ;
			symbols.Clear() ;
		}

		/// <summary>
		/// Reset any symbols cache and free some resources.
		/// </summary>
		public void ClearCache()
		{
			for ( int i = 0 ; i <= symbols.Count - 1 ; i++ )
				(symbols.get_Objects(i) as bsSymbolAbstract).ClearCache() ;
		}

		/// <summary>
		/// Prepare symbol or retrieve prepared symbol from list.
		/// </summary>
		/// <param name="_name">
		/// symbol name or file name *.bmp, *.gif, *.ico, *.emf, *.wmf, *.png,
		/// *.svg, *.svgz, *.cgm, *.cgmz, *.wl, *.wlz
		/// </param>
		/// <returns>
		/// DRAROVEL_SymbolAbstract reference or null if error occurs while preparing symbol
		/// </returns>
		public bsSymbolAbstract Prepare( string _name )
		{
			return Prepare( _name, null );
		}

		/// <summary>
		/// Prepare symbol or retrieve prepared symbol from list.
		/// </summary>
		/// <param name="_name">
		/// symbol name or file name *.bmp, *.gif, *.ico, *.emf, *.wmf, *.png,
		/// *.svg, *.svgz, *.cgm, *.cgmz, *.wl, *.wlz
		/// </param>
		/// <param name="_stream">
		/// stream with image; if specified filename will only be used to supply the type of the file (extension)
		/// </param>
		/// <returns>
		/// DRAROVEL_SymbolAbstract reference or null if error occurs while preparing symbol
		/// </returns>
		public bsSymbolAbstract Prepare( string _name, System.IO.Stream _stream )
		{
			string name ;
			string path  = null ;
			string param = null ;
			int i = 0 ;
			bsSymbolAbstract sa ;
			bsSymbolAbstract res ;
			string ext ;

			res = null ;

			if ( __Global.IsStringEmpty( _name ) )
				return res ;

			// The extension is taken from the full name first. For file names it is taken again
			// from the path with any "?" parameter removed.
			ext = LorlaRel.RTL.__Global.UpperCase( __Global.GetFileExt(_name) );

			// Names that contain '<' are line definitions. They are used as given and are not
			// split or made absolute.
			if ( LorlaRel.RTL.__Global.Pos("<", _name) >= __Global.StringFirst() )
			{
				name = _name ;
				path = _name ;
			}
			else if ( __Global.IsStringEmpty( ext ) )
			{
				name = _name ;
				path = _name ;
			}
			else
			{
				using( DRAROVEL_Tokenizer tk = new DRAROVEL_Tokenizer() )
				{
					// Text after the first '?' is kept as a parameter. Because it is part of the
					// cache key, the same file with different parameters gives separate cached
					// symbols.
					tk.Execute( _name, new[] { '?' }, true ) ;
					if ( tk.Result.Count > 0 )
						path = tk.Result[ 0 ] ;
					else
						path = "" ;
					if ( tk.Result.Count > 1 )
						param = "?" + tk.Result[ 1 ] ;
					else
						param = "" ;
				}

				name = __Global.GetPathAbsolute( "", path ) + param ;
				ext = LorlaRel.RTL.__Global.UpperCase( __Global.GetFileExt( path ) );
			}

			// An existing entry is returned as the same shared instance. Callers that prepare it
			// change it for every other user of that name.
			if ( symbols.Find( name, ref i ) )
			{
				res = symbols.get_Objects(i) as DRAROVEL_SymbolAbstract ;
			}
			else
			{
				try
				{
					// Names that are not file or server paths are decided by their content: '<'
					// gives a line, '&' gives an extended line, no extension gives a font. A name
					// with an extension is loaded only from the stream. Without a stream the
					// result is null and nothing is cached.
					if ( !__Global.IsFileOrServerPath( path ) )
					{
						if ( LorlaRel.RTL.__Global.Pos("<", name) >= __Global.StringFirst() )
							sa = new bsSymbolLine( name );
						else if ( LorlaRel.RTL.__Global.Pos("&", name) >= __Global.StringFirst() )
							sa = new bsSymbolLineEx( name );
						else if ( __Global.IsStringEmpty( ext ) )
							sa = new bsSymbolFont( name );
						else if(_stream!=null)
						{
							if(ext==".WL")
							{
								using( bsStringList wl = new  bsStringList() )
								{
									wl.LoadFromStream(_stream) ;
									// Line-style text is stored after a "{\n" prefix. FName is
									// then overwritten so the symbol's Name matches its cache key
									// rather than the text.
									sa = new bsSymbolLineEx("{\n"+wl.Text);
									((bsSymbolAbstract)sa).FName=name;
								}
							}
							else if(ext==".CGM")
							{
								sa = new bsSymbolCGM(name, _stream);
							}
							else if(ext==".SVG")
							{
								sa = new bsSymbolSVG(name, _stream);
							}
							else
								sa = new bsSymbolPicture( name, _stream ) ;
						}
						else
							sa = null ;
					}
					else
					{
						if ( ext == ".WL" )
						{
							using( bsStringList wl = new  bsStringList() )
							{
								if(_stream==null)
									wl.LoadFromFile( name ) ;
								else
									wl.LoadFromStream( _stream ) ;
								sa = new bsSymbolLineEx( "{\n" + wl.Text ) ;
								((bsSymbolAbstract)sa).FName = name ;
							}
						}
						else if ( ext == ".CGM" )
						{
							if(_stream==null)
								sa = new bsSymbolCGM(name);
							else
								sa = new bsSymbolCGM(name, _stream);
						}
						else if ( ext == ".SVG" )
						{
							if(_stream==null)
								sa = new bsSymbolSVG(name);
							else
								sa = new bsSymbolSVG(name, _stream);
						}
						else
						{
							if(_stream==null)
								sa = new bsSymbolPicture( name );
							else
								sa = new bsSymbolPicture( name,_stream );
						}
					}

					// Only successful loads are cached, so a failed name is tried again on the
					// next call.
					if(sa!=null)
					{
						symbols.AddObject( name, sa ) ;
					}
					res = sa;
				}
				catch(System.Exception)
				{
				}
			}

			return res ;
		}
	}
	#endregion

	#region DRAROVEL_SymbolPicture
	/// <summary>
	/// Picture symbol implementations.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet= CharSet.Auto)]
	public class DRAROVEL_SymbolPicture : bsSymbolAbstract
	{
		private Image symBmp ;

		private Icon symIco ;

		private bool needsRotate;

		/// <summary>
		/// Create a symbol from a picture file (bmp, gif, ico, emf, wmf, png, jpg...). A name
		/// that holds s_TRANSPARENT after the path ("?TRANSPARENT") draws the picture with its
		/// background colour (the colour of the lower left pixel) transparent.
		/// </summary>
		/// <param name="_name">
		/// path of the file, with its parameters; also the symbol name
		/// </param>
		public DRAROVEL_SymbolPicture( string _name ) : base()
		{
			doCreate( _name ) ;
			using ( FileStream fs = new FileStream( picturePath( _name ), FileMode.Open, FileAccess.Read, FileShare.Read ) )
				loadPicture( _name, fs ) ;
		}

		/// <summary>
		/// Create a symbol from a picture held in a stream.
		/// </summary>
		/// <param name="_name">
		/// symbol name; its extension tells the kind of picture
		/// </param>
		/// <param name="_stream">
		/// stream with the picture; read from its start, its position is kept
		/// </param>
		public DRAROVEL_SymbolPicture( string _name, Stream _stream ) : base()
		{
			long position = _stream.Position ;
			doCreate( _name ) ;
			try
			{
				_stream.Position = 0 ;
				loadPicture( _name, _stream ) ;
			}
			finally
			{
				_stream.Position = position ;
			}
		}

		private void doCreate( string _name )
		{
			FName = _name ;
			FIsFileBased = true ;
			FCenter = __Global.GisPoint( 0, 0 ) ;
		}

		// The file path: the name without the "?..." parameters.
		private static string picturePath( string _name )
		{
			int i = _name.IndexOf( '?' ) ;
			return i >= 0 ? _name.Substring( 0, i ) : _name ;
		}

		private void loadPicture( string _name, Stream _stream )
		{
			// The picture is read from a private copy, because a GDI+ image keeps reading its
			// stream for as long as it lives.
			MemoryStream data = new MemoryStream() ;
			_stream.CopyTo( data ) ;
			data.Position = 0 ;

			bool transparent = LorlaRel.RTL.__Global.Pos( __Global.s_TRANSPARENT, LorlaRel.RTL.__Global.UpperCase( _name ) ) >= __Global.StringFirst() ;

			if ( LorlaRel.RTL.__Global.UpperCase( __Global.GetFileExt( picturePath( _name ) ) ) == ".ICO" )
			{
				symIco = new Icon( data ) ;
				symHeight = symIco.Height ;
				// icons carry their own transparency
				needsRotate = true ;
			}
			else
			{
				symBmp = Image.FromStream( data ) ;
				if ( transparent && ( symBmp is Bitmap ) )
				{
					// A drawable copy: MakeTransparent needs a bitmap not locked by its stream.
					Bitmap bmp = new Bitmap( symBmp ) ;
					symBmp.Dispose() ;
					data.Dispose() ;
					bmp.MakeTransparent() ;
					symBmp = bmp ;
				}
				symHeight = symBmp.Height ;
				needsRotate = transparent || ( symBmp is System.Drawing.Imaging.Metafile ) ;
			}
		}

		protected internal override int getRealWidth()
		{
			if ( symBmp != null )
				return (int)Math.Round( symBmp.Width * symScale ) ;
			else if( symIco != null )
				return (int)Math.Round(((Icon) symIco).Width * symScale ) ;
			else
				return 0 ;

		}

		protected internal override int getRealHeight()
		{
			if ( symBmp != null )
				return (int)Math.Round( symBmp.Height * symScale ) ;
			else if(symIco!=null)
				return (int)Math.Round(((Icon) symIco).Height * symScale ) ;
			else
				return 0 ;
		}

		protected override void doDestroy()
		{
			System.Object oTemp1; //required by FreeObject
			// The image and the icon are freed through a temporary object, because FreeObject
			// takes an object reference and clears it.
			oTemp1 = symBmp ;
			__Global.FreeObject( ref oTemp1 ) ;
			symBmp = (Image)oTemp1 ;
			oTemp1 = symIco ;
			__Global.FreeObject( ref oTemp1 ) ;
			symIco = (Icon)oTemp1 ;
			base.doDestroy();
		}

		public override void  Draw( Int32 _x, Int32 _y)
		{
			if ( GisConstants.GIS_ENABLE_DIRECT_RENDERING == GisConstants.GIS_ENABLE_DIRECT_RENDERING_A )
			{
				// This skips drawing when Prepare was called with size 0, or when the size is
				// under one pixel.
				if ( symSize < 1 )
					return ;

				System.Drawing.Rectangle bounds ;
				int x1;
				int y1;

				// The bounds are centred on (_x,_y) and then moved by the already rotated
				// symOffset.
				x1 = _x - Width/2 ;
				y1 = _y - Height/2 ;
				bounds = __Global.MakeRectEx(
							x1 + symOffset.X,
							y1 + symOffset.Y,
							x1 + Width + symOffset.X,
							y1 + Height + symOffset.Y
						) ;
				// rozlacz obrot o shiftowany wymiar
				int dSh = (int)Math.Round( symCos * _x - symSin * _y - _x ) ;
				int dSv = (int)Math.Round( symSin * _x + symCos * _y - _y ) ;

				if (symBmp != null)
				{
					symCanvas.DrawSymbol(bounds, symBmp, needsRotate, symFullRot, -dSh, -dSv);
				}
				else if (symIco != null)
				{
					symCanvas.DrawSymbol(bounds, symIco, needsRotate, symFullRot, -dSh, -dSv);
				}
			}
		}

	}
	#endregion

}
