using System;
using System.Runtime.InteropServices;
using System.IO;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Instances carry only an integer identifier fixed at construction.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class T_dsRecord
	{
		public int Uid ;

		public T_dsRecord( int _uid )
		{
			Uid = _uid;
		}
	}

	/// <summary>
	/// The fields are declared in blue, green, red order, and with the default sequential struct
	/// layout this order is kept in memory, so code that reads pixel bytes in that order depends on
	/// it.
	/// </summary>
	public struct DRAROVEL_RGBTriple
	{
		public byte rgbtBlue ;
		public byte rgbtGreen ;
		public byte rgbtRed ;
	}

	/// <summary>
	/// RefString and RefCode are given to the constructor (a file name or other reference, and a
	/// number such as a position or code); ErrNo is not passed to any constructor, so it stays 0
	/// unless the thrower fills it in.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class EGIS_Exception : Exception
	{
		/// <summary>
		/// The message text takes the reference for its first "%s" and the code for its first
		/// "%d". A reference or a non-zero code that has no place in the text is added after it,
		/// as "message" CRLF "reference (code)".
		/// </summary>
		private static string buildMessage( string _message, string _ref, int _code )
		{
			string msg  = _message ?? "" ;
			string tail = "" ;
			int    i ;

			_ref = _ref ?? "" ;
			i = msg.IndexOf( "%s", StringComparison.Ordinal ) ;
			if ( i >= 0 )
				msg = msg.Substring( 0, i ) + _ref + msg.Substring( i + 2 ) ;
			else if ( _ref.Length > 0 )
				tail = _ref ;

			i = msg.IndexOf( "%d", StringComparison.Ordinal ) ;
			if ( i >= 0 )
				msg = msg.Substring( 0, i ) + _code.ToString( System.Globalization.CultureInfo.InvariantCulture ) + msg.Substring( i + 2 ) ;
			else if ( _code != 0 )
				tail = ( tail.Length > 0 ? tail + " " : "" ) + "(" + _code.ToString( System.Globalization.CultureInfo.InvariantCulture ) + ")" ;

			if ( tail.Length > 0 )
				msg = msg + "\r\n" + tail ;
			return msg ;
		}

		/// <summary>
		/// Create an exception with a message only.
		/// </summary>
		/// <param name="_message">message text</param>
		public EGIS_Exception( string _message )
			: this( _message, "", 0, null )
		{
		}

		/// <summary>
		/// Create an exception.
		/// </summary>
		/// <param name="_message">message text</param>
		/// <param name="_ref">reference (file name, object name...)</param>
		/// <param name="_code">reference code (position, code...)</param>
		public EGIS_Exception( string _message, string _ref, int _code )
			: this( _message, _ref, _code, null )
		{
		}

		/// <summary>
		/// Create an exception caused by another one.
		/// </summary>
		/// <param name="_message">message text</param>
		/// <param name="_ref">reference (file name, object name...)</param>
		/// <param name="_code">reference code (position, code...)</param>
		/// <param name="_inner">exception which caused this one</param>
		public EGIS_Exception( string _message, string _ref, int _code, Exception _inner )
			: base( buildMessage( _message, _ref, _code ), _inner )
		{
			RefString = _ref ;
			RefCode   = _code ;
		}

		/// <summary>
		/// Exceptio code.
		/// </summary>
		public int ErrNo ;

		/// <summary>
		/// Utility field.
		/// </summary>
		public string RefString ;

		/// <summary>
		/// Utility field.
		/// </summary>
		public int RefCode ;
	}

	/// <summary>
	/// Event arguments passed to the ITGIS_Helper.OnHelp event.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_HelpEventArgs : EventArgs
	{

		private      string          fName ;


		/// <summary>
		/// Initialize object.
		/// </summary>
		/// <param name="_name">name or id of the topic</param>
		public DRAROVEL_HelpEventArgs( string _name )
		{
			// The name is stored as given; a null topic is not rejected.
			fName   = _name ;
		}

		/// <summary>
		/// Name or Id of the topic.
		/// </summary>
		public string Name
		{ get { return fName ; } }
	}

	/// <summary>
	/// Event arguments passed to the ITGIS_Helper.OnTemplateProduce event.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_TemplateProducerEventArgs : EventArgs
	{
		private      string          fToken ;
	
		/// <summary>
		/// Initialize object.
		/// </summary>
		/// <param name="_token">Template header, section starting token</param>
		public DRAROVEL_TemplateProducerEventArgs( string _token )
		{
			// The token is stored as given, with no check for null or empty.
			fToken   = _token ;
		}

		/// <summary>
		/// Token producing given part.
		/// </summary>
		public string Token
		{ get { return fToken ; } }
	}
	
	/// <summary>
	/// Event arguments passed to the Stream read/write events.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_ReadWriteEventArgs : EventArgs
	{
		/// <summary>
		/// Position is an int, so offsets past Int32.MaxValue cannot be reported through these
		/// arguments.
		/// </summary>
		private      int          fPos ;
		private      byte[]       fBuffer;
		private      int          fCount;
		
		/// <summary>
		/// Initialize object.
		/// </summary>
		/// <param name="_pos">Postions in the file.</param>
		/// <param name="_buffer">Buffer with the data.</param>
		/// <param name="_count">Count of bytes read or written.</param>
		public DRAROVEL_ReadWriteEventArgs( int _pos, byte[] _buffer, int _count )
		{
			fPos     = _pos ;
			// The buffer is kept by reference, so a handler that changes its bytes changes the
			// caller's data.
			fBuffer  = _buffer ;
			// Count is the number of bytes actually read or written and may be smaller than the
			// buffer length; only that many bytes are meaningful.
			fCount   = _count ;
		}

		/// <summary>
		/// Position in the file.
		/// </summary>
		public int Pos
		{ get { return fPos ; } }

		/// <summary>
		/// Buffer with bytes.
		/// </summary>
		public byte[] Buffer
		{ get { return fBuffer ; } }

		/// <summary>
		/// Count of bytes read or written.
		/// </summary>
		public int Count
		{ get { return fCount ; } }
	}
	
	/// <summary>
	/// Environment info.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public static class DRAROVEL_EnvironmentInfo
	{
		private static   bool                   fIs32;
		private static   bool                   fIs64;
		private static   bool                   fIsWindows;
		private static   bool                   fIsMac;
		private static   bool                   fIsUnix;
		private static   bool                   fIsNative;
		private static   bool                   fIsNET;
		private static   bool                   fIsMsNET;
		private static   bool                   fIsMono;
		private static   char                   fDirSep;

		/// <summary>
		/// Bitness is decided only by pointer size, so a 32-bit process on a 64-bit OS reports Is32
		/// true and Is64 false.
		/// </summary>
		private static   void setIs()
		{
			if( System.IntPtr.Size == 4 )
				fIs32   = true ;
			else
				fIs32   = false ;

			// Is64 is always the negation of Is32, so exactly one of the two is true.
			fIs64       = !fIs32 ;
		}
		private static   void setOS()
		{
			// The OS is inferred from the runtime's directory separator, so every platform that
			// does not use a backslash is treated as Unix.
			if( System.IO.Path.DirectorySeparatorChar == '\\' )
			{
				fIsWindows  = true ;                     
				fDirSep     = '\\' ;
			}
			else
			{
				fIsWindows  = false ;
				fDirSep     = '/' ;
			}
			
			fIsUnix         = !fIsWindows ;
			// IsMac is reset before the probe so it can only be true when IsUnix is also true.
			fIsMac          = false ;
			// A Mac is recognised only by this directory existing on a non-Windows system;
			// anything else with a forward slash separator counts as Unix but not Mac.
			if( fIsUnix && System.IO.Directory.Exists("/System/Library/PrivateFrameworks/" ))
				fIsMac      = true ;
		}
		private static   void setFrameworkType()
		{
			// This is the .NET build, so IsNative is fixed false and IsNET fixed true whatever the
			// runtime.
			fIsNative = false ;
			fIsNET    = true  ;

			// The lookup of Mono.Runtime by name returns null on runtimes that do not define that
			// type, which here means Microsoft .NET.
			Type tMono = Type.GetType( "Mono.Runtime" ) ;
			if( tMono != null )
				fIsMono = true ;
			else
				fIsMono = false ;

			// IsMsNET and IsMono are always opposites; there is no third runtime state.
			fIsMsNET  = !fIsMono ;
		}

		/// <summary>
		/// The static constructor runs all probes once before the first access to any property, so
		/// the values never change while the process lives.
		/// </summary>
		static DRAROVEL_EnvironmentInfo()
		{
			// The three probes set separate fields and do not read each other's results, so their
			// order does not matter.
			setIs();
			setOS();
			setFrameworkType();
		}

		/// <summary>
		/// True if code is running in a 32bit environment.
		/// </summary>
		public static bool Is32
		{ get { return fIs32 ; } }

		/// <summary>
		/// True if code is running in a 64bit environment.
		/// </summary>
		public static bool Is64
		{ get { return fIs64 ; } }

		/// <summary>
		/// True if code is running under Windows.
		/// </summary>
		public static bool IsWindows
		{ get { return fIsWindows ; } }

		/// <summary>
		/// True if code is running under MAC-OS.
		/// </summary>
		public static bool IsMac
		{ get { return fIsMac ; } }

		/// <summary>
		/// True if code is running under a non-Windows OS (LINUX or MAC-OS).
		/// </summary>
		public static bool IsUnix
		{ get { return fIsUnix ; } }

		/// <summary>
		/// True if code is running under Native Delphi environment. Always false in .NET.
		/// </summary>
		public static bool IsNative
		{ get { return fIsNative ; } }

		/// <summary>
		/// True if code is running under .NET environment.
		/// </summary>
		public static bool IsNET
		{ get { return fIsNET ; } }

		/// <summary>
		/// True if code is running under Microsoft .NET environment. Opposit to Mono.
		/// </summary>
		public static bool IsMsNET
		{ get { return fIsMsNET ; } }

		/// <summary>
		/// True if code is running under Mono environment. Opposit to Microsoft .NET.
		/// </summary>
		public static bool IsMono
		{ get { return fIsMono ; } }

		/// <summary>
		/// OS specific directory separator, i.e. '\' or '/'
		/// </summary>
		public static char DirSep
		{ get { return fDirSep ; } }

	}
	
	/// <summary>
	/// Pixel capabilities of systems Bitmap object.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_PixelCapabilities
	{
		private System.Drawing.Imaging.PixelFormat fPixelFormat;
		private bool fGrayscale ;
		/// <summary>
		/// The GUID mentioned in the parameter description is kept as an int, not as a Guid value.
		/// </summary>
		private int fSubformat ;
		private LorlaRel.NDK.DRAROVEL_CompressionType fCompression ;

		/// <summary>
		/// Initialize object.
		/// </summary>
		/// <param name="_pixelformat">System pixel format type.</param>
		/// <param name="_grayscale">True if grayscale palette instead of color.</param>
		/// <param name="_subformat">Used in WIC bitmaps to keep pixelformat GUID.</param>
		/// <param name="_compression">How the bitmal is compressed.</param>
		public DRAROVEL_PixelCapabilities( System.Drawing.Imaging.PixelFormat _pixelformat, bool _grayscale, int _subformat, LorlaRel.NDK.DRAROVEL_CompressionType _compression )
		{
			fPixelFormat = _pixelformat;
			fGrayscale   = _grayscale ;
			fSubformat   = _subformat;
			fCompression = _compression ;
		}

		/// <summary>
		/// Create a copy of itself.
		/// </summary>
		/// <returns>Copy of the object.</returns>
		public DRAROVEL_PixelCapabilities CreateCopy()
		{
			// Every field is a value or enum, so the new object shares no state with this one and
			// either can change without affecting the other.
			DRAROVEL_PixelCapabilities result = new DRAROVEL_PixelCapabilities( fPixelFormat,
																		fGrayscale,
																		fSubformat,
																		fCompression
																		);
			return result ;
		}

		/// <summary>
		/// System pixel format type.
		/// </summary>
		public System.Drawing.Imaging.PixelFormat PixelFormat
		{ get { return fPixelFormat ; } }

		/// <summary>
		/// True if grayscale palette instead of color.
		/// </summary>
		public bool   GrayScale
		{ get { return fGrayscale ; } }

		/// <summary>
		/// Used in WIC bitmaps to keep pixelformat GUID.
		/// </summary>
		public int Subformat
		{ get { return fSubformat ; } }

		/// <summary>
		/// How the bitmal is compressed.
		/// </summary>
		public LorlaRel.NDK.DRAROVEL_CompressionType Compression
		{ get { return fCompression ; } }
	}

    /// <summary>Two-dimensional structure to be used for messaging.</summary>
    public struct DRAROVEL_Point
    {
        /// <summary>
        /// X Coordinate.
        /// </summary>
        public double X ;

        /// <summary>
        /// Y Coordinate.
        /// </summary>
        public double Y ;

        /// <summary>
        /// Initialize new Point object.
        /// </summary>
        /// <param name="_x">X Coordinate</param>
        /// <param name="_y">Y Coordinate</param>
        public DRAROVEL_Point( int _x, int _y )
        {
            X = _x;
            Y = _y;
        }

        /// <summary>
        /// Initialize new Point object.
        /// </summary>
        /// <param name="_x">X Coordinate</param>
        /// <param name="_y">Y Coordinate</param>
        public DRAROVEL_Point( double _x, double _y )
        {
            X = _x;
            Y = _y;
        }

        /// <summary>
        /// Read point from the stream.
        /// </summary>
        /// <param name="_stream">Stream</param>
        /// <returns>
        /// Size that was read.
        /// </returns>
        public int Read(DRAROVEL_BaseStream _stream)
        {
            // Each coordinate is read as 8 bytes, the size of a double, X first and then Y; the
            // return value is the sum of both reads, so a complete point gives 16 and a short read
            // gives less.
            int iResult = _stream.Read(ref X, 8) +
                          _stream.Read(ref Y, 8);

            // The caller must compare the result with 16 to detect a truncated stream, because X
            // and Y may already be partly overwritten.
            return iResult;
        }
    } ;

    /// <summary>
    /// Three-dimensional structure to be used for messaging.
    /// </summary>
    public struct DRAROVEL_Point3D
    {
        /// <summary>
        /// X Coordinate.
        /// </summary>
        public double X ;

        /// <summary>
        /// Y Coordinate.
        /// </summary>
        public double Y ;

        /// <summary>
        /// Z Coordinate.
        /// </summary>
        public double Z ;

        /// <summary>
        /// M Coordinate.
        /// </summary>
        public double M ;

        /// <summary>
        /// Initialize new Point3D object.
        /// </summary>
        /// <param name="_x">X Coordinate</param>
        /// <param name="_y">Y Coordinate</param>
        public DRAROVEL_Point3D( int _x, int _y )
        {
            // The 2D overloads set Z and M to 0, so a point built from X and Y alone cannot be
            // told apart from one with a real zero height or measure.
            X = _x;
            Y = _y;
            Z = 0;
            M = 0;
        }

        /// <summary>
        /// Initialize new Point3D object.
        /// </summary>
        /// <param name="_x">X Coordinate</param>
        /// <param name="_y">Y Coordinate</param>
        /// <param name="_z">Z Coordinate</param>
        public DRAROVEL_Point3D( int _x, int _y, int _z )
        {
            X = _x;
            Y = _y;
            Z = _z;
            M = 0;
        }

        /// <summary>
        /// Initialize new Point3D object.
        /// </summary>
        /// <param name="_x">X Coordinate</param>
        /// <param name="_y">Y Coordinate</param>
        /// <param name="_z">Z Coordinate</param>
        /// <param name="_m">M Coordinate</param>
        public DRAROVEL_Point3D( int _x, int _y, int _z, int _m )
        {
            X = _x;
            Y = _y;
            Z = _z;
            M = _m;
        }

        /// <summary>
        /// Initialize new Point3D object.
        /// </summary>
        /// <param name="_x">X Coordinate</param>
        /// <param name="_y">Y Coordinate</param>
        public DRAROVEL_Point3D( double _x, double _y )
        {
            X = _x;
            Y = _y;
            Z = 0;
            M = 0;
        }

        /// <summary>
        /// Initialize new Point3D object.
        /// </summary>
        /// <param name="_x">X Coordinate</param>
        /// <param name="_y">Y Coordinate</param>
        /// <param name="_z">Z Coordinate</param>
        public DRAROVEL_Point3D( double _x, double _y, double _z )
        {
            X = _x;
            Y = _y;
            Z = _z;
            M = 0;
        }

        /// <summary>
        /// Initialize new Point3D object.
        /// </summary>
        /// <param name="_x">X Coordinate</param>
        /// <param name="_y">Y Coordinate</param>
        /// <param name="_z">Z Coordinate</param>
        /// <param name="_m">M Coordinate</param>
        public DRAROVEL_Point3D( double _x, double _y, double _z, double _m )
        {
            X = _x;
            Y = _y;
            Z = _z;
            M = _m;
        }
    } ;

    /// <summary>Two-dimensional structure to be used for messaging.</summary>
    public struct DRAROVEL_Extent
    {
        /// <summary>
        /// Minimum X Coordinate.
        /// </summary>
        public double XMin ;

        /// <summary>
        /// Minimum Y Coordinate.
        /// </summary>
        public double YMin ;

        /// <summary>
        /// Maximum X Coordinate.
        /// </summary>
        public double XMax ;

        /// <summary>
        /// Maximum Y Coordinate.
        /// </summary>
        public double YMax ;

        /// <summary>
        /// Intialize new Extent object.
        /// </summary>
        /// <param name="_xmin">Minimum X Coordinate.</param>
        /// <param name="_ymin">Minimum Y Coordinate.</param>
        /// <param name="_xmax">Maximum X Coordinate.</param>
        /// <param name="_ymax">Maximum Y Coordinate.</param>
        public DRAROVEL_Extent( int _xmin, int _ymin, int _xmax, int _ymax )
        {
            // The values are stored as given; nothing checks that the minimum is not greater than
            // the maximum.
            XMin = _xmin;
            YMin = _ymin;
            XMax = _xmax;
            YMax = _ymax;
        }

        /// <summary>
        /// Intialize new Extent object.
        /// </summary>
        /// <param name="_xmin">Minimum X Coordinate.</param>
        /// <param name="_ymin">Minimum Y Coordinate.</param>
        /// <param name="_xmax">Maximum X Coordinate.</param>
        /// <param name="_ymax">Maximum Y Coordinate.</param>
        public DRAROVEL_Extent( double _xmin, double _ymin, double _xmax, double _ymax )
        {
            XMin = _xmin;
            YMin = _ymin;
            XMax = _xmax;
            YMax = _ymax;
        }
    } ;

    /// <summary>
    /// Three-dimensional structure to be used for messaging.
    /// </summary>
    public struct DRAROVEL_Extent3D
    {
        /// <summary>
        /// Minimum X Coordinate.
        /// </summary>
        public double XMin ;

        /// <summary>
        /// Minimum Y Coordinate.
        /// </summary>
        public double YMin ;

        /// <summary>
        /// Minimum Z Coordinate.
        /// </summary>
        public double ZMin ;

        /// <summary>
        /// Minimum M Coordinate.
        /// </summary>
        public double MMin ;

        /// <summary>
        /// Maximum X Coordinate.
        /// </summary>
        public double XMax ;

        /// <summary>
        /// Maximum Y Coordinate.
        /// </summary>
        public double YMax ;

        /// <summary>
        /// Maximum Z Coordinate.
        /// </summary>
        public double ZMax ;

        /// <summary>
        /// Maximum M Coordinate.
        /// </summary>
        public double MMax ;

        /// <summary>
        /// Intialize new Extent object.
        /// </summary>
        /// <param name="_xmin">Minimum X Coordinate.</param>
        /// <param name="_ymin">Minimum Y Coordinate.</param>
        /// <param name="_xmax">Maximum X Coordinate.</param>
        /// <param name="_ymax">Maximum Y Coordinate.</param>
        public DRAROVEL_Extent3D( int _xmin, int _ymin, int _xmax, int _ymax )
        {
			// With only X and Y limits, Z and M ranges collapse to 0..0 rather than being left
			// open.
			XMin = _xmin;
			YMin = _ymin;
			ZMin = 0  ;
			MMin = 0;
			XMax = _xmax;
			YMax = _ymax;
			ZMax = 0;
			MMax = 0;
        }

		/// <summary>
		/// Intialize new Extent3D object.
		/// </summary>
		/// <param name="_xmin">Minimum X Coordinate.</param>
		/// <param name="_ymin">Minimum Y Coordinate.</param>
		/// <param name="_zmin">Minimum Z Coordinate.</param>
		/// <param name="_mmin">Minimum M Coordinate.</param>
		/// <param name="_xmax">Maximum X Coordinate.</param>
		/// <param name="_ymax">Maximum Y Coordinate.</param>
		/// <param name="_zmax">Maximum Z Coordinate.</param>
		/// <param name="_mmax">Maximum M Coordinate.</param>
		public DRAROVEL_Extent3D( int _xmin, int _ymin, int _zmin, int _mmin, int _xmax, int _ymax, int _zmax, int _mmax )
		{
			XMin = _xmin;
			YMin = _ymin;
			ZMin = _zmin  ;
			MMin = _mmin;
			XMax = _xmax;
			YMax = _ymax;
			ZMax = _zmax;
			MMax = _mmax;
		}

        /// <summary>
        /// Intialize new Extent object.
        /// </summary>
        /// <param name="_xmin">Minimum X Coordinate.</param>
        /// <param name="_ymin">Minimum Y Coordinate.</param>
        /// <param name="_xmax">Maximum X Coordinate.</param>
        /// <param name="_ymax">Maximum Y Coordinate.</param>
        public DRAROVEL_Extent3D( double _xmin, double _ymin, double _xmax, double _ymax )
        {
			XMin = _xmin;
			YMin = _ymin;
			ZMin = 0  ;
			MMin = 0;
			XMax = _xmax;
			YMax = _ymax;
			ZMax = 0;
			MMax = 0;
        }

		/// <summary>
		/// Intialize new Extent3D object.
		/// </summary>
		/// <param name="_xmin">Minimum X Coordinate.</param>
		/// <param name="_ymin">Minimum Y Coordinate.</param>
		/// <param name="_zmin">Minimum Z Coordinate.</param>
		/// <param name="_mmin">Minimum M Coordinate.</param>
		/// <param name="_xmax">Maximum X Coordinate.</param>
		/// <param name="_ymax">Maximum Y Coordinate.</param>
		/// <param name="_zmax">Maximum Z Coordinate.</param>
		/// <param name="_mmax">Maximum M Coordinate.</param>
		public DRAROVEL_Extent3D( double _xmin, double _ymin, double _zmin, double _mmin, double _xmax, double _ymax, double _zmax, double _mmax )
		{
			XMin = _xmin;
			YMin = _ymin;
			ZMin = _zmin  ;
			MMin = _mmin;
			XMax = _xmax;
			YMax = _ymax;
			ZMax = _zmax;
			MMax = _mmax;
		}
    } ;

    /// <summary>
    /// Two-dimensional structure to be used for messaging.
    /// </summary>
    public struct DRAROVEL_Line
    {
        /// <summary>
        /// First point A.
        /// </summary>
        public DRAROVEL_Point A ;

        /// <summary>
        /// Second point B.
        /// </summary>
        public DRAROVEL_Point B ;
    } ;

    /// <summary>
    /// Three-dimensional structure to be used for messaging.
    /// </summary>
    public struct DRAROVEL_Line3D
    {
        /// <summary>
        /// First point A.
        /// </summary>
        public DRAROVEL_Point3D A ;

        /// <summary>
        /// Second point B.
        /// </summary>
        public DRAROVEL_Point3D B ;
    } ;

    /// <summary>
    /// Real and imaginary part of complex number.
    /// </summary>
    public struct DRAROVEL_Complex
    {
        /// <summary>
        /// Fields are internal, so code outside this assembly can neither read nor set the parts of
        /// the number.
        /// </summary>
        internal double r;
        internal double i;
    } ;
}
