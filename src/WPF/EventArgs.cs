using LorlaRel.NDK;

namespace LorlaRel.NDK.WPF
{
	//<summary>
	//	Provides data for the Paint event.
	//</summary>
	public class DRAROVEL_PaintRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_cnvs">
		//	Canvas.
		//</param>
		public DRAROVEL_PaintRoutedEventArgs( DRAROVEL_GDI _cnvs )
			: base()
		{
			// Stored as given and exposed read-only; the canvas belongs to the raiser and is meant
			// for use during the event only.
			FCanvas = _cnvs;
		}

		//<summary>
		//	Graphics used to paint control's content.
		//</summary>
		public DRAROVEL_GDI Canvas { get { return FCanvas; } }
		private DRAROVEL_GDI FCanvas;
	}

	//<summary>
	//	Provides data for the Paint event.
	//</summary>
	public class PaintRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_rect">
		//	Rectangle in which to paint.
		//</param>
		//<param name="_grph">
		//	Graphics object used to paint. The System.Drawing.Graphics object.
		//</param>
		public PaintRoutedEventArgs( System.Drawing.Rectangle _rect, System.Drawing.Graphics _grph )
			: base()
		{
			fClipRectangle = _rect;
			// Both values are kept as passed; the graphics object stays owned by the raiser, so
			// handlers should not dispose it.
			fGraphics      = _grph ;
		}

		//<summary>
		// Gets the rectangle in which to paint.
		//</summary>
		public System.Drawing.Rectangle ClipRectangle { get { return fClipRectangle; } }

		//<summary>
		// Gets the graphics used to paint.
		//</summary>
		public System.Drawing.Graphics Graphics { get { return fGraphics; } }


		private System.Drawing.Rectangle fClipRectangle;
		private System.Drawing.Graphics  fGraphics     ;
	}

	//<summary>
	//	Provides data for the BeginPrint and EndPrint event.
	//</summary>
	public class DRAROVEL_PrintRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_printer">
		//	Printer.
		//</param>
		public DRAROVEL_PrintRoutedEventArgs( System.Drawing.Printing.PrintDocument _printer )
			: base()
		{
			// Same document for BeginPrint and EndPrint, so state a handler stores on it at the
			// start is still there at the end.
			FPrinter = _printer;
		}

		//<summary>
		//	Printer object.
		//</summary>
		public System.Drawing.Printing.PrintDocument Printer { get { return FPrinter; } }

		private System.Drawing.Printing.PrintDocument FPrinter;
	}

	//<summary>
	//	Provides data for the PrintPage event.
	//</summary>
	public class DRAROVEL_PrintPageRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_printer">
		//	Printer.
		//</param>
		//<param name="_canvas">
		//	Canvas.
		//</param>
		//<param name="_lastpage">
		//	True if it is the last printable page;
		//</param>
		public DRAROVEL_PrintPageRoutedEventArgs( DRAROVEL_Printer _printer, DRAROVEL_GDI _canvas, bool _lastpage )
			: base()
		{
			FPrinter  = _printer ;
			// The canvas is for the current page; drawing on it after the handler returns is not
			// part of this event.
			FCanvas   = _canvas  ;
			FLastPage = _lastpage;
		}

		//<summary>
		//	Printer object.
		//</summary>
		public DRAROVEL_Printer Printer{ get { return FPrinter; } }

		//<summary>
		//	Canvas object.
		//</summary>
		public DRAROVEL_GDI Canvas { get{ return FCanvas; } }

		//<summary>
		//	If true then indicate to close the current page and break printing. If
		//	false then current page will be closed automatically.
		//</summary>
		public bool LastPage
		{
			get{ return FLastPage; }
			// The setter is the only way a handler reports back: the raiser reads LastPage after
			// the event to decide whether printing stops, so the constructor value is only a
			// default.
			set{ FLastPage = value; }
		}

		private DRAROVEL_Printer FPrinter;
		private DRAROVEL_GDI FCanvas;
		private bool FLastPage;
	}

	//<summary>
	//	Provides data for Busy event.
	//</summary>
	public class DRAROVEL_BusyRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_pos">
		//	Current position.
		//</param>
		//<param name="_end">
		//	End position.
		//</param>
		public DRAROVEL_BusyRoutedEventArgs( int _pos, int _end): base()
		{
			FPos = _pos;
			FEndPos = _end;
			// The two-argument form always starts with no abort request, so a handler sees false
			// unless it sets the flag itself.
			FAbort = false;
		}

		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_pos">
		//	Current position.
		//</param>
		//<param name="_end">
		//	End position.
		//</param>
		//<param name="_abort">
		//	If true, then abort activity.
		//</param>
		public DRAROVEL_BusyRoutedEventArgs( int _pos, int _end, bool _abort): base()
		{
			FPos = _pos;
			FEndPos = _end;
			// Lets the raiser pass an abort request that is already pending, so handlers can see
			// it before they act.
			FAbort = _abort;
		}

		//<summary>
		//	Current position.
		//</summary>
		public int Pos { get { return FPos; } }

		//<summary>
		//	End position.
		//</summary>
		public int EndPos { get { return FEndPos; } }

		//<summary>
		//	If true then activity is abort.
		//</summary>
		public bool Abort
		{
			get{ return FAbort; }
			// Handlers set this to true to request cancellation; the first constructor starts it
			// at false, and once set nothing in this class clears it again.
			set{ FAbort = value; }
		}

		private int  FPos;
		private int  FEndPos;
		private bool FAbort;
	}

	//<summary>
	//	Provides data for the Layer event.
	//</summary>
	public class DRAROVEL_LayerRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_layer">
		//	Triggering layer.
		//</param>
		public DRAROVEL_LayerRoutedEventArgs( DRAROVEL_LayerAbstract _layer )
			: base()
		{
			// The layer is held by reference, so handlers see and change the live layer rather
			// than a snapshot.
			FLayer = _layer;
		}

		//<summary>
		//	Triggering layer.
		//</summary>
		public DRAROVEL_LayerAbstract Layer { get { return FLayer; } }

		private DRAROVEL_LayerAbstract FLayer;
	}

	//<summary>
	//	Provides data for the EditorSnapPoint event.
	//</summary>
	public class DRAROVEL_EditorSnapPointRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_ptg">
		//	Mouse pointer location in map units.
		//</param>
		//<param name="_prec">
		//	Precision in view units.
		//</param>
		//<param name="_proj">
		//	Point and distance in map units.
		//</param>
		//<param name="_dist">
		//	Distance in view units.
		//</param>
		public DRAROVEL_EditorSnapPointRoutedEventArgs( DRAROVEL_Point3D _ptg, double _prec, DRAROVEL_Point3D _proj, double _dist )
			: base()
		{
			FPtg   = _ptg;
			// Prec and Dist are in view units while Ptg and Proj are in map units, so compare Dist
			// with Prec, not with map coordinates.
			FPrec  = _prec;
			FProj  = _proj;
			FDist  = _dist;
		}

		//<summary>
		//	Mouse pointer location in map units.
		//</summary>
		public DRAROVEL_Point3D Ptg  { get { return FPtg;  } }
		//<summary>
		//	Precision in view units.
		//</summary>
		public double  Prec { get { return FPrec; } }
		//<summary>
		//	Point and distance in map units.
		//</summary>
		public DRAROVEL_Point3D Proj
		{
			get { return FProj;  }
			// Writable so a handler can replace the snapped point; the raiser reads Proj back
			// after the event, so leaving it untouched keeps the proposed snap.
			set { FProj = value; }
		}
		//<summary>
		//	Distance in view units.
		//</summary>
		public double Dist
		{
			get { return FDist; }
			// Writable together with Proj; a handler that moves the point should also update this
			// distance so the two stay consistent.
			set { FDist = value; }
		}

		private DRAROVEL_Point3D FPtg   ;
		private double FPrec  ;
		private DRAROVEL_Point3D FProj  ;
		private double FDist  ;
	}

	//<summary>
	//	Provides data for the TemplateProducer event.
	//</summary>
	public class DRAROVEL_TemplateProducerRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_token">
		//	Template token.
		//</param>
		public DRAROVEL_TemplateProducerRoutedEventArgs( string _token )
			: base()
		{
			// The token is passed through unchanged; no check is made here, so it may be null or
			// empty.
			FToken = _token;
		}

		//<summary>
		//	Template token.
		//</summary>
		public string Token { get { return FToken; } }

		private string FToken;
	}

	//<summary>
	//  Provides data for the KeyDown, KeyUp and KeyPress events.
	//</summary>
	public class KeyRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_alt">
		//  Designates which ALT key was pressed.
		//</param>
		//<param name="_ctrl">
		//  Designates which CTRL key was pressed.
		//</param>
		//<param name="_keyc">
		//  The KeyCode value of the event.
		//</param>
		//<param name="_keyd">
		//  The KeyData value of the event.
		//</param>
		//<param name="_keyv">
		//  The KeyValue value of the event.
		//</param>
		//<param name="_mods">
		//  Modifier flags indicating what modifier keys (Control, Alt, and 
		//  Shift) were pressed.
		//</param>
		//<param name="_shft">
		//  Designates which SHIFT key was pressed.
		//</param>
		//<param name="_supp">
		//  True to prevent underlying control from processing the message, false
		//  otherwise.
		//</param>
		public KeyRoutedEventArgs( bool _alt, 
								   bool _ctrl, 
								   System.Windows.Forms.Keys _keyc,
								   System.Windows.Forms.Keys _keyd,
								   int  _keyv,
								   System.Windows.Forms.Keys _mods,
								   bool _shft,
								   bool _supp 
								 )
			: base()
		{
			FAlt             = _alt;
			FControl         = _ctrl;
			FKeyCode         = _keyc;
			FKeyData         = _keyd;
			FKeyValue        = _keyv;
			FModifiers       = _mods;
			FShift           = _shft;
			// Starts at the caller's value rather than false, so a suppression already requested
			// before the event is kept unless a handler clears it.
			FSuppressKeyPress= _supp;
		}

		//<summary>
		//	Gets a value indicating whether the ALT key was pressed.
		//</summary>
		public bool Alt { get { return FAlt; } }

		//<summary>
		//	Gets a value indicating whether the CTRL key was pressed.
		//</summary>
		public bool Control { get { return FControl; } }

		//<summary>
		//	Gets the keyboard code for a KeyDown or KeyUp event.
		//</summary>
		public System.Windows.Forms.Keys KeyCode { get { return FKeyCode; } }

		//<summary>
		//	Gets the key data for a KeyDown or KeyUp event.
		//</summary>
		public System.Windows.Forms.Keys KeyData { get { return FKeyData; } }

		//<summary>
		//	Gets the keyboard value for a KeyDown or KeyUp event.
		//</summary>
		public int KeyValue { get { return FKeyValue; } }

		//<summary>
		//	Gets the keyboard modifier flags for a KeyDown or KeyUp event.
		//</summary>
		public System.Windows.Forms.Keys Modifiers { get { return FModifiers; } }

		//<summary>
		//	Gets a value indicating whether the SHIFT key was pressed.
		//</summary>
		public bool Shift { get { return FShift; } }

		//<summary>
		//	Gets or sets a value indicating whether the key event should be 
		//	passed on to the underlying control.
		//</summary>
		public bool SuppressKeyPress
		{
			get{ return FSuppressKeyPress; }
			// Writable so a handler can stop the key from reaching the underlying control; the
			// raiser reads it back after the event.
			set{ FSuppressKeyPress = value;}
		}

		private bool FAlt;
		private bool FControl;
		private System.Windows.Forms.Keys FKeyCode;
		private System.Windows.Forms.Keys FKeyData;
		private int FKeyValue;
		private System.Windows.Forms.Keys FModifiers;
		private bool FShift;
		private bool FSuppressKeyPress;
	}

	//<summary>
	//	Provides data for the KeyPress event.
	//</summary>
	public class KeyPressRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_char">
		//	Key char.
		//</param>
		public KeyPressRoutedEventArgs( char _char )
			: base()
		{
			FKeyChar = _char;
		}

		//<summary>
		//	Gets the character corresponding to the key pressed.
		//</summary>
		public char KeyChar
		{
			get{ return FKeyChar; }
			// Writable so a handler can substitute the character that is passed on.
			set{ FKeyChar = value;}
		}

		private char FKeyChar;
	}

	//<summary>
	//  Provides data for the Help event.
	//</summary>
	public class DRAROVEL_HelpRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_name">
		//  Help resource name.
		//</param>
		public DRAROVEL_HelpRoutedEventArgs( string _name )
			: base()
		{
			FName = _name;
		}

		//<summary>
		//	Help resource name.
		//</summary>
		public string   Name   { get { return FName;   } }

		private string   FName;
	}

	//<summary>
	//	Provides data for the ScaleChange event.
	//</summary>
	public class DRAROVEL_ControlScaleRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_ptA">
		//	First point.
		//</param>
		//<param name="_ptB">
		//	Second point.
		//</param>
		//<param name="_distance">
		//	Scale distance in scale bar units.
		//</param>
		//<param name="_units">
		//	Description of scale bar units.
		//</param>
		public DRAROVEL_ControlScaleRoutedEventArgs( DRAROVEL_Point _ptA, DRAROVEL_Point _ptB, double _distance, string _units )
			: base()
		{
			FPointA   = _ptA;
			FPointB   = _ptB;
			FDistance = _distance;
			// Distance is measured in the units named by Units, not in map units, so both should
			// be shown together.
			FUnits    = _units;
		}

		//<summary>
		//	First point.
		//</summary>
		public DRAROVEL_Point PointA  { get { return FPointA;   } }
		//<summary>
		//	Second point.
		//</summary>
		public DRAROVEL_Point PointB  { get { return FPointB;   } }
		//<summary>
		//	Scale distance in scale bar units. 
		//</summary>
		public double Distance { get { return FDistance;   } }
		//<summary>
		//	Description of scale bar units. 
		//</summary>
		public string Units { get { return FUnits; } }

		private DRAROVEL_Point FPointA;
		private DRAROVEL_Point FPointB;
		private double FDistance;
		private string FUnits;
	}

	//<summary>
	//	Provides data for the GpsNmea event.
	//</summary>
	public class DRAROVEL_GpsNmeaRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_name">
		//	Nmea packet name.
		//</param>
		//<param name="_items">
		//	Nmea packet items.
		//</param>
		//<param name="_parsed">
		//	If true then Nmea packet will be parsed by Viewer.
		//</param>
		public DRAROVEL_GpsNmeaRoutedEventArgs( string _name, System.Collections.ArrayList _items, bool _parsed )
			: base()
		{
			FName = _name;
			// The list is stored by reference, not copied, so a handler that changes Items changes
			// the same list the raiser holds.
			FItems = _items;
			// Read-only for handlers; it tells them whether the viewer parses the packet too, not
			// something they can switch off here.
			FParsed = _parsed;
		}

		//<summary>
		//	Nmea packet name.
		//</summary>
		public string Name { get { return FName; } }

		//<summary>
		//	Nmea packet items.
		//</summary>
		public System.Collections.ArrayList Items { get { return FItems; } }

		//<summary>
		//	If true then Nmea packet will be parsed by Viewer.
		//</summary>
		public bool Parsed { get { return FParsed; } }


		private string FName;
		private System.Collections.ArrayList FItems;
		private bool FParsed;
	}

	//<summary>
	//	Provides data for the GpsNmeaMessage event.
	//</summary>
	public class DRAROVEL_GpsNmeaMessageRoutedEventArgs : System.Windows.RoutedEventArgs
	{
		//<summary>
		//  Constructor.
		//</summary>
		//<param name="_message">
		//	Current nmea data.
		//</param>
		public DRAROVEL_GpsNmeaMessageRoutedEventArgs( string _message )
			: base()
		{
			FMessage = _message;
		}

		//<summary>
		//	Current Nmea data.
		//</summary>
		public string NmeaMessage { get { return FMessage; } }


		private string FMessage;
	}
}
