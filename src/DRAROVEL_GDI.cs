using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LorlaRel.NDK {

	/// summary>
	/// Abstract class for a all drawing devices.
	/// /summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public
		abstract class DRAROVEL_GDI : DRAROVEL_ObjectDisposable {
			#region protected
			/// <summary>
			/// This is a plain int colour value. It is stored and returned as given, with no
			/// conversion or range check in this class.
			/// </summary>
			protected
				int FZoomingColor;
			/// <summary>
			/// This is the backing field for NativeBitmap. Only subclasses assign it, and doDestroy
			/// and the constructor reset it to null.
			/// </summary>
			protected
				Bitmap FNativeBitmap;
			/// <summary>
			/// This class only reads the factor, through AdjustFactor. It stays 0 until a subclass
			/// sets it.
			/// </summary>
			protected
				float FAdjustFactor;
				/// <summary>
				/// The accessors in this group are the hooks behind the public properties below.
				/// Each property calls its hook on every read and caches nothing, so a subclass's
				/// result is always current.
				/// </summary>
				abstract protected internal System.Drawing.Graphics getCanvas();
				/// <summary>
				/// This is reached only through the Canvas setter. The value is passed through
				/// unchanged, null included.
				/// </summary>
				abstract protected internal void setCanvas(System.Drawing.Graphics _value);
				/// <summary>
				/// The three Assigned hooks back the separate AssignedGraphics, AssignedCanvas and
				/// AssignedCanvasEx properties. They report the state set by AssignBitmapCanvas,
				/// AssignCanvas and AssignCanvasEx respectively, so a subclass has to keep them
				/// distinct.
				/// </summary>
				abstract protected internal bool getAssignedGraphics();
				abstract protected internal bool getAssignedCanvas();
				abstract protected internal bool getAssignedCanvasEx();
				/// <summary>
				/// The handle is returned as a raw IntPtr. Ownership and lifetime belong to the
				/// subclass, and ReleaseHandles is the declared point for freeing it.
				/// </summary>
				abstract protected internal System.IntPtr getHandle();
				abstract protected internal System.Drawing.Rectangle getClipRect();
				abstract protected internal DRAROVEL_Pen getPen();
				abstract protected internal DRAROVEL_Brush getBrush();
				abstract protected internal DRAROVEL_Font getFont();
				abstract protected internal int getWidth();
				abstract protected internal int getHeight();
				abstract protected internal int getBitmapWidth();
				/// <summary>
				/// The bitmap size setters back the writable BitmapWidth and BitmapHeight
				/// properties. Width and Height are read-only, so only the bitmap size can be
				/// changed from outside.
				/// </summary>
				abstract protected internal void setBitmapWidth(int _width);
				abstract protected internal int getBitmapHeight();
				abstract protected internal void setBitmapHeight(int _height);
				/// <summary>
				/// This is typed as object so each device can expose its own bitmap representation.
				/// StartBitmapEdition and SaveBitmap pass the same kind of object back.
				/// </summary>
				abstract protected internal object getInternalBitmap();
				abstract protected internal Bitmap getBitmapSelection();

				/// summary>
				///  Destroy an instance. Free all used resources.
				/// /summary>
				override protected void doDestroy() {
					// The reference is dropped here, before the base teardown runs. The bitmap
					// itself is not disposed at this point, so whoever created it still owns its
					// disposal.
					FNativeBitmap = null;
					// The base teardown runs last, so subclass overrides that chain through here
					// see FNativeBitmap already cleared.
					base.doDestroy();
				}
			#endregion

			#region public
				/// summary>
				///   Test if canvas is assigned to the device.
				/// /summary>
				/// <returns>
				///   True if is assigned.
				/// <returns>
				public
					abstract bool TestCanvas();

				/// summary>
				///   Assigns a canvas onto which some operation could be done.
				/// /summary>
				/// <param name="_graphics">
				///   source canvas
				/// </param>
				/// <param name="_clipRect">
				///   clipping rectangle
				/// </param>
				/// <returns>
				///   True if it is possible to do operations otherwise false.
				/// <returns>
				public
					abstract bool AssignCanvas(System.Drawing.Graphics _graphics, System.Drawing.Rectangle _clipRect);

				/// summary>
				///  Assigns a bitmap onto which some operation could be done.
				/// /summary>
				/// <param name="_graphics">
				///  source canvas
				/// </param>
				/// <returns>
				///  True if it is possible to do operations otherwise false.
				/// <returns>
				public
					abstract bool AssignBitmapCanvas(System.Drawing.Graphics _graphics);

				/// summary>
				///   Assigns a canvas onto which some operation could be done.<br />
				///   Canvas need not to be locked so <see cref="LockSelection">LockSelection</see>
				///   and <see cref="UnlockSelection">UnlockSelection</see> must
				///   be called manually.
				/// /summary>
				/// <param name="_graphics">
				///   source canvas
				/// </param>
				/// <param name="_clipRect">
				///   clipping rectangle
				/// </param>
				/// <returns>
				///   True if it is possible to do operations otherwise false.
				/// <returns>
				public
					abstract bool AssignCanvasEx(System.Drawing.Graphics _graphics, System.Drawing.Rectangle _clipRect);

				/// summary>
				///   Release device context allocated in AssignCanvas.
				/// /summary>
				/// <param name="_canvas_set">
				///   True if a canvas was set in AssignCanvas.  
				/// </param>
				public
					abstract void ReleaseCanvas(bool _canvas_set);

				/// summary>
				///   Release cached device used to draw the bitmap.
				/// /summary>
				/// <param name="_canvas_set">
				///   True if a canvas was set in AssignCanvas and bitmap
				///   was copied to canvas.
				///   False if Canvas was not set and bitmap will be released.
				/// </param>
				public
					abstract void ReleaseBitmapCanvas(bool _canvas_set);

				/// summary>
				///   Release handles attached to the device.
				/// /summary>
				abstract public void ReleaseHandles();

				/// summary>
				///   Specifies a GDI device drawing mode for opaque text labels.
				/// /summary>
				/// <param name="_bkMode">
				///   The background mix mode to be set.
				/// </param>
				/// <returns>
				///   Previous value.
				/// <returns>
				public
					abstract int SetBkMode(int _bkMode);

				/// summary>
				///   Reset lineStyle and fillStyle brush and pen.
				/// /summary>
				public
					abstract void ResetBrushAndPen();

				/// summary>
				///   Set a new text align into DC and restore the old value.
				/// /summary>
				/// <param name="_flags">
				///   New text align.
				/// </param>
				/// <returns>
				///   Previous value.
				/// <returns>
				public
					abstract int SetTextAlign(int _flags);

				/// summary>
				///   Set a new text align into DC and restore the old value.
				/// /summary>
				/// <param name="_flags">
				///   New text align.
				/// </param>
				/// <returns>
				///   Previous value.
				/// <returns>
				public
					abstract int SetHtmlTextAlign(int _flags);

				/// summary>
				///   Set polygons filling mode.
				/// /summary>
				/// <param name="_polyFillMode">
				///   The polygon filling mode. <see cref="DRAROVEL_Pen.PolyFillMode">DRAROVEL_Pen.PolyFillMode</see>.
				/// </param>
				/// <returns>
				///   Previous value.
				/// <returns>
				public
					abstract int SetPolyFillMode(int _polyFillMode);

				/// summary>
				///  Sets the origin of the bitmap pattern.
				///  For a brush created using the CreatePatternBrush function,
				///  the pattern is an 8*8 pixel bitmap pattern.
				///  This bitmap pattern is aligned with the origin of the client area.
				/// /summary>
				/// <param name="_x">
				///   the horizontal coordinate of the origin (is not supported)
				/// </param>
				/// <param name="_y">
				///   the vertical coordinate of the origin
				/// </param>
				public
					abstract void SetBrushOrgEx(int _x, int _y);

				/// summary>
				///   Gets information about the font currently selected
				///   into the output device context.        
				/// /summary>
				/// <param name="_break_char">
				///   is set to the value of the first character before the first
				///   character in the font.
				/// </param>
				/// <param name="_height">
				///   text height.
				/// </param>
				/// <param name="_ascent">
				///   is set to the height above the baseline for the font.
				/// </param>
				/// <param name="_true_type">
				///   set to TRUE if the font is a true-type font.
				/// </param>
				/// <returns>
				///   True if operation succeeds.
				/// </returns>
				public
					abstract bool GetTextMetrics(ref char _break_char, ref int _height, ref int _ascent, ref bool _true_type);

				/// summary>
				///   Compute the width and height of the specified
				///   string of text.        
				/// /summary>
				/// <param name="_str">
				///   sring to measure.
				/// </param>
				/// <returns>
				///   Size of the string.
				/// </returns>
				public
					abstract RTL.TSize GetTextExtent(string _str);

				/// summary>
				///   Compute the height of the specified
				///   string of text.        
				/// /summary>
				/// <param name="_str">
				///   sring to measure.
				/// </param>
				/// <returns>
				///   Height of the string.
				/// </returns>
				public
					abstract int TextHeight(string _str);

				/// summary>
				///   Compute the width of the specified
				///   string of text.        
				/// /summary>
				/// <param name="_str">
				///   sring to measure.
				/// </param>
				/// <returns>
				///   Width of the string.
				/// </returns>
				public
					abstract int TextWidth(string _str);

				/// summary>
				///   Draw a string of text, using the font and text color
				///   currently selected in the specified device context.
				/// /summary>
				/// <param name="_x">
				///   starting x coordinate
				/// </param>
				/// <param name="_y">
				///   starting y coordinate
				/// </param>
				/// <param name="_text">
				///   text to draw
				/// </param>
				public
					abstract void TextOut(int _x, int _y, string _text);

				/// summary>
				///   Draw a string of text inside a rectangle.
				/// /summary>
				/// <param name="_rect">
				///   rectangle to scale to, wont be affected by transformations
				/// </param>
				/// <param name="_x">
				///   starting x coordinate inside a rectangle
				/// </param>
				/// <param name="_y">
				///   starting y coordinate inside a rectangle
				/// </param>
				/// <param name="_text">
				///   text to draw
				/// </param>
				public
					abstract void TextRect(System.Drawing.Rectangle _rect, int _x, int _y, string _text);

				/// summary>
				///   Draw a string of text inside a rectangle.
				/// /summary>
				/// <param name="_left">
				///   left coordinate of a bounding rectangle 
				/// </param>
				/// <param name="_top">
				///   top coordinate of a bounding rectangle 
				/// </param>
				/// <param name="_right"> 
				///   right coordinate of a bounding rectangler 
				/// </param>
				/// <param name="_bottom">
				///   bottom coordinate of a bounding rectangle 
				/// </param>
				/// <param name="_x">
				///   starting x coordinate inside a rectangle 
				/// </param>
				/// <param name="_y">
				///   starting y coordinate inside a rectangle 
				/// </param>
				/// <param name="_text"> 
				///   text to draw 
				/// </param> 
				public
					abstract void TextRect(int _left, int _top, int _right, int _bottom, int _x, int _y, string _text);

				/// summary>
				///   Draw text inside a rectangle.
				/// /summary>
				/// <param name="_txt">
				///   text to draw
				/// </param>
				/// <param name="_rect">
				///   rectangle to fit, could be slightly adjusted
				/// </param>
				/// <param name="_align">
				///   text allignment
				/// </param>
				/// <param name="_angle">
				///   text angle 
				/// </param>
				/// <param name="_origin">
				///   center point for angled text; must work also without it
				/// </param>
				/// <param name="_shadow">
				///   indicates if shadow should be drawn
				/// </param>
				/// <param name="_draw"> 
				///   indicates if only recompute should be excercised 
				/// </param> 
				abstract public void DrawText(string _txt, ref System.Drawing.Rectangle _rect, int _align, double _angle, System.Drawing.Point _origin, bool _shadow, bool _draw);

				/// summary>
				///   Gets space to underline text if UseTabs flag is on.
				/// /summary>
				/// <returns>
				///   Space when UseTabs set.
				/// </returns>
				public
					abstract int GetSpace4Underline();

				/// summary>
				///   Fill the entire area of the background.
				/// /summary>
				/// <param name="_rect">
				///   Limiting rectangle.
				/// </param>
				public
					abstract void FillBackground(System.Drawing.Rectangle _rect);

				/// summary>
				///   Fill the entire area of the rectangle.
				/// /summary>
				/// <param name="_rect">
				///   Filling rectangle.
				/// </param>
				public
					abstract void FillRect(System.Drawing.Rectangle _rect);

				/// summary>
				///   Frame the entire area of the rectangle.
				/// /summary>
				/// <param name="_rect">
				///   Limiting rectangle.
				/// </param>
				/// <param name="_color">
				///   Color of the frame.
				/// </param>
				public
					abstract void FrameRect(System.Drawing.Rectangle _rect, System.Drawing.Color _color);

				/// summary>
				///   Frame the entire area of the rectangle.
				/// /summary>
				/// <param name="_rect">
				///   Limiting rectangle.
				/// </param>
				public
					abstract void FrameRect(System.Drawing.Rectangle _rect);

				/// summary>
				///   Set native outline line pens values.
				/// /summary>
				/// <param name="_color">
				///   Color of the line or first color of gradient.
				/// </param>
				/// <param name="_style">
				///	  Style of the line (solid, dashed, ...)
				/// </param>
				/// <param name="_bitmap">
				///   Border image.
				///   Masked bitmap is a line.
				/// </param>
				/// <param name="_pattern">
				///   Pattern used to draw outlined lines.
				///   Ignored if <paramref name="_bitmap">bitmap</paramref> is
				///   specified.        
				/// </param>
				/// <param name="_width">
				///   Width of the outlined line.
				/// </param>
				public
					abstract void SetLinePen(System.Drawing.Color _color, DRAROVEL_PenStyle _style, Bitmap _bitmap, DRAROVEL_BrushStyle _pattern, int _width);

				/// summary>
				/// Set native outline line pens values.
				/// /summary>
				/// <param name="_color">
				///   Color of the line or first color of gradient.
				/// </param>
				/// <param name="_style">
				///   Style of the line (solid, dashed, ...)
				/// </param>
				/// <param name="_bitmap">
				///   Border image.
				///   Masked bitmap is a line.
				/// </param>
				/// <param name="_pattern">
				///   Pattern used to draw outlined lines.
				///   Ignored if <paramref name="_bitmap">bitmap</paramref> is
				///   specified.        
				/// </param>
				/// <param name="_width">
				///   Width of the outlined line.
				/// </param>
				/// <param name="_outlineWidth">
				///   Outline width.
				///   Offset between end of fill color and end of border width.
				/// </param>
				public
					abstract void SetLinePen(System.Drawing.Color _color, DRAROVEL_PenStyle _style, Bitmap _bitmap, DRAROVEL_BrushStyle _pattern, int _width, int _outlineWidth);

				/// summary>
				///   Set outline pens values.
				/// /summary>
				/// <param name="_outlineColor">
				///   the outline pen color
				/// </param>
				/// <param name="_outlineStyle">
				///	  the outline pen style
				/// </param>
				/// <param name="_outlineBitmap">
				///   image to map to pen
				/// </param>
				/// <param name="_outlinePattern">
				///   pattern to map to pen
				/// </param>
				/// <param name="_width">
				///   the outline pen width
				/// </param>
				public
					abstract void SetOutlinePen(System.Drawing.Color _outlineColor, DRAROVEL_PenStyle _outlineStyle, System.Drawing.Bitmap _outlineBitmap, DRAROVEL_BrushStyle _outlinePattern, int _width);

				/// <summary>
				///   Set native selection pens values.
				/// </summary>
				/// <param name="_width">
				///   Width of the outlined line.
				/// </param>
				/// <param name="_style">
				///   Pen style.
				/// </param>
				public
					abstract void SetSelectionPen(int _width, DRAROVEL_PenStyle _style);

				/// summary>
				///   Set native text outline pens values.
				/// /summary>
				/// <param name="_color">
				///   Color of the line.
				/// </param>
				/// <param name="_width">
				///   Width of the outlined line.
				/// </param>
				/// <param name="_size">
				///   Size of the symbol.
				/// </param>
				public
					abstract void SetSymbolLinePen(System.Drawing.Color _color, int _width, int _size);

				/// summary>
				///   Set native fill values.
				/// /summary>
				/// <param name="_color">
				///   Color of the fill or first color of gradient
				/// </param>
				/// <param name="_bitmap">
				///   Fill image
				/// </param>
				/// <param name="_pattern">
				///   Fill pattern
				/// </param>
				public
					abstract void SetFillBrush(System.Drawing.Color _color, Bitmap _bitmap, DRAROVEL_BrushStyle _pattern);

				/// summary>
				///   Set rotation factor for all coordinates drawn.
				/// /summary>
				/// <param name="_angle">
				///   angle of rotation (in radians)
				/// </param>
				/// <param name="_dx">
				///   move point x
				/// </param>
				/// <param name="_dy">
				///   move point y
				/// </param>
				public
					abstract bool SetTransformation(double _angle, int _dx, int _dy);

				/// summary>
				///   Reset rotation 
				/// /summary>
				public
					abstract void ResetTransformation();

				/// summary>
				///   Draw line using current pen.
				/// /summary>
				/// <param name="_x1">
				///   Begining point x coordinate
				/// </param>
				/// <param name="_y1">
				///   Begining point y coordinate
				/// </param>
				/// <param name="_x2">
				///   Ending point x coordinate
				/// </param>
				/// <param name="_y2">
				///   Ending point y coordinate
				/// </param>
				public
					abstract void DrawLine(int _x1, int _y1, int _x2, int _y2);

				/// summary>
				///   Draw line on current object context using current pen.
				/// /summary>
				/// <param name="_x1">
				///   begining point x coordinate
				/// </param>
				/// <param name="_y1">
				///   begining point y coordinate
				/// </param>
				/// <param name="_x2">
				///   ending point x coordinate
				/// </param>
				/// <param name="_y2">
				///   ending point y coordinate
				/// </param>
				public
					abstract void DrawLineEx(int _x1, int _y1, int _x2, int _y2);

				/// summary>
				///   Draw multiple straight lines on current object context
				///   using current pen.
				///   Polyline is drawn from 1st point to last using the current position.
				///   Current position is changed to last point after call.
				/// /summary>
				/// <param name="_points">
				///   An array of PointF structures.
				///   The endpoint of one line defines the starting point of the
				///   next line.            
				/// </param>
				/// <param name="_count">
				///   The number of points in the _points array.
				/// </param>
				public
					abstract void Polyline(System.Drawing.Point[] _points, int _count);

				/// summary>
				///   Draw multiple straight lines.
				///   The endpoint of one line defines the starting point of the next 
				///   line. Lines are formed using points from _points starting from _part index,
				///   and using aggregated _count of points for all subsequent parts.
				///   Current position is changed to last point after call.
				/// /summary>
				/// <param name="_points">
				///   An array of PointF structures.
				///   The endpoint of one line defines the starting point of the
				///   next line.    
				/// </param>
				/// <param name="_part">
				///   Part to start a polyline from.
				/// </param>
				/// <param name="_count">
				///   The number of points in the _points array.
				/// </param>
				public
					abstract void PolylineEx(System.Drawing.Point[] _points, int _part, int _count);

				/// summary>
				///   Draw multiple polysegments.
				/// /summary>
				/// <param name="_points">
				///   array which contains subsets of points forming polylines
				/// </param>
				/// <param name="_parts">
				///   indexes of subarrays belonging to subset of points
				/// </param>
				/// <param name="_count">
				///   number of parts to draw, starting from index 0
				/// </param>
				public
					abstract void PolyPolyline(System.Drawing.Point[] _points, int[] _parts, int _count);

				/// summary>
				///   Draw multiple polysegments forming polygons.
				/// /summary>
				/// <param name="_points">
				///   array which contains subsets of points forming polylines
				/// </param>
				/// <param name="_parts">
				///   indexes of subarrays belonging to subset of points
				/// </param>
				/// <param name="_count">
				///   number of parts to draw, starting from index 0
				/// </param>
				public
					abstract void PolyPolygon(System.Drawing.Point[] _points, int[] _parts, int _count);

				/// summary>
				///   Draw rectangle using current line and using brush for its body.
				/// /summary>
				/// <param name="_rect">
				///   coordinates of the two points jointly forming a rectangle
				/// </param>
				public
					abstract void Rectangle(System.Drawing.Rectangle _rect);

				/// summary>
				///   Draw rectangle using current line and using brush for its body.
				/// /summary>
				/// <param name="_x1">
				///   first point x coordinate
				/// </param>
				/// <param name="_y1">
				///   first point y coordinate
				/// </param>
				/// <param name="_x2">
				///   second point x coordinate
				/// </param>
				/// <param name="_y2">
				///   second point y coordinate
				/// </param>
				public
					abstract void Rectangle(int _x1, int _y1, int _x2, int _y2);

				/// summary>
				///   Draw ellipse using current pen.
				/// /summary>
				/// <param name="_x1">
				///   first point x coordinate
				/// </param>
				/// <param name="_y1">
				///   first point y coordinate
				/// </param>
				/// <param name="_x2">
				///   second point x coordinate
				/// </param>
				/// <param name="_y2">
				///   second point y coordinate
				/// </param>
				public
					abstract void Ellipse(int _x1, int _y1, int _x2, int _y2);

				/// summary>
				///   Draw single polygon.
				/// /summary>
				/// <param name="_points">
				///   polygon coordinates
				/// </param>
				public
					abstract void Polygon(System.Drawing.Point[] _points);

				/// summary>
				///   Draw single polygon.
				/// /summary>
				/// <param name="_points">
				///   polygon coordinates
				/// </param>
				/// <param name="_count">
				///   number of points to draw
				/// </param>
				public
					abstract void Polygon(System.Drawing.Point[] _points, int _count);

				/// summary>
				///   Draw polygon.
				/// /summary>
				/// <param name="_points">
				///   array of points to draw
				/// </param>
				/// <param name="_part">
				///   start index
				/// </param>
				/// <param name="_count">
				///   number of points to draw
				/// </param>
				public
					abstract void Polygon(System.Drawing.Point[] _points, int _part, int _count);

				/// summary>
				///   Draw polygon.
				///   Draws polyline but does not draw additional line between last and first point.
				/// /summary>
				/// <param name="_points">
				///   array of points to draw
				/// </param>
				/// <param name="_part">
				///   start index
				/// </param>
				/// <param name="_count">
				///   number of points to draw
				/// </param>
				public abstract void PolygonEx(Point[] _points, int _part, int _count);

				/// summary>
				///   Draw arc using current pen.
				/// /summary>
				/// <param name="_center_x">
				///   x coordinate of an arc center
				/// </param>
				/// <param name="_center_y">
				///   y coordinate of an arc center
				/// </param>
				/// <param name="_size">
				///   radius of a circle
				/// </param>
				/// <param name="_start">
				///   starting angle (in radians)
				/// </param>
				/// <param name="_stop">
				///   finishing angle (in radians)
				/// </param>
				public
					abstract void Pie(int _center_x, int _center_y, int _size, double _start, double _stop);

				/// summary>
				///   Draw symbol.
				/// </summary>
				/// <param name="_rect">
				///   draw in a rectangle
				/// </param>
				/// <param name="_graphic">
				///   graphic data
				/// </param>
				/// <param name="_transparent">
				///   true if transparent
				/// </param>
				/// <param name="_angle">
				///   angle in radians
				/// </param>
				/// <param name="_dx">
				///   move center x
				/// </param>
				/// <param name="_dy">
				///   move center y
				/// </param>
				public
					abstract void DrawSymbol(System.Drawing.Rectangle _rect, object _graphic, bool _transparent, double _angle, int _dx, int _dy);

				/// <summary>
				///   Draws an image at x, y.
				/// </summary>
				/// <param name="_x">
				///   x location coordinated
				/// </param>
				/// <param name="_y">
				///   y location coordinated
				/// </param>
				/// <param name="_image">
				///   bitmap to draw
				/// </param>
				public
					abstract void Draw(int _x, int _y, System.Drawing.Image _image);

				/// <summary>
				///   Draws an image from an ImageList.
				/// </summary>
				/// <param name="_x">
				///   x location coordinated
				/// </param>
				/// <param name="_y">
				///   y location coordinated
				/// </param>
				/// <param name="_images"> 
				///   ImageList to be used
				/// </param>
				/// <param name="_index"> 
				///   index of image to draw
				/// </param>
				public
					abstract void Draw(int _x, int _y, System.Windows.Forms.ImageList _images, int _index);

				/// <summary>
				///   Draws a vector image.
				/// </summary>
				/// <param name="_x">
				///  x location coordinated
				/// </param>
				/// <param name="_y">
				///  y location coordinated
				/// </param>
				/// <param name="_metafile">
				///  metafile to draw
				/// </param>
				/// <param name="_color">
				///  color for compatybility with LorlaRel VCL
				/// </param>
				public
					abstract void Draw(int _x, int _y, DRAROVEL_Metafile _metafile, System.Drawing.Color _color);

				/// summary>
				///   Draws graphic into a rectangle, with a stretch factor.
				/// /summary>
				/// <param name="_rect">
				///   source rectangle
				/// </param>
				/// <param name="_graphic">
				///   graphic to draw
				/// </param>
				/// <param name="_angle">
				///   angle in radians
				/// </param>
				/// <param name="_dx">
				///   center x
				/// </param>
				/// <param name="_dy">
				///   center y
				/// </param>
				public
					abstract void StretchDraw(System.Drawing.Rectangle _rect, Image _graphic, double _angle, int _dx, int _dy);

				/// summary>
				///   Draw a masked image.
				///   Transparent parts of image are drawn filled with ghost image.
				/// /summary>
				/// <param name="_rect">
				///   destination rectangle
				/// </param>
				/// <param name="_bitmap">
				///   image to draw
				/// </param>
				/// <param name="_color">
				///   color to draw with
				/// </param>
				abstract public void StretchDrawOnCanvas(System.Drawing.Rectangle _rect, 
                    object _bitmap, System.Drawing.Color _color);

				/// summary>
				///   Adjust a font size to a specified height using current printer dpi.
				/// /summary>
				/// <param name="_size">
				///   font size to adjust
				/// </param>
				/// <param name="_height">
				///   expected height
				/// </param>
				/// <returns>
				///   Adjusted font size.
				/// <returns>
				/// Note: method must be called before AssignCanvas.
				public
					abstract float AdjustFontSize(float _size, int _height);

				/// summary>
				///   Draws an image over current canvas.
				///   Used mainly for printing on custom canvas devices.
				/// /summary>
				public
					abstract void Print(int _x, int _y, System.Drawing.Image _image);

				/// <summary>
				///   Create an outscreen region using rectangle.
				/// <summary>
				///   Required only by SetFastRgbMode and FillOutRgn.
				/// <param name="_x1">
				///   First point (x coordinate)
				/// </param>
				/// <param name="_y1">
				///   First point (y coordinate)
				/// </param>
				/// <param name="_x2">
				///   Second point (x coordinate)
				/// </param>
				/// <param name="_y2">
				///   Second point (x coordinate)
				/// </param>
				abstract public void CreateRectOutRgn(int _x1, int _y1, int _x2, int _y2);

				/// summary>
				///    Initialize low-level RGB mode.
				///    Following FillOutRgn adds rectangle to a buffer.
				/// </summary>
				/// <param name="_rect">
				///   Rectangle to be added to low-level RGB mode
				/// </param>
				public
					abstract void SetOutRgn(System.Drawing.Rectangle _rect);

				/// summary>
				///   Draw bitmap in low-level RGB mode.
				/// </summary>
				public 
					abstract void FillOutRgn();

				/// summary>
				///   Free low-level RGB mode.
				/// </summary>
				public
					abstract void DeleteOutRgn();

				/// summary>
				///   Reset clipping.
				///   Restore initial clipping area.
				/// </summary>
				public
					abstract void ResetClipRgn();

				/// summary>
				///   Set clipping.
				///   Restrict main drawing area to a clip rectangle.
				/// </summary>
				/// <param name="_rect">
				///   clip rectangle
				/// </param>
				public
					abstract void SetClipRgn(System.Drawing.Rectangle _rect);

				/// summary>
				///   Test clip rectangle - if it should be filled.
				/// </summary>
				/// <returns>
				/// True if clip rectangle is not empty and  fill it with  
				/// nondestructive bitmap <see cref="FillClipRgn">FillClipRgn</see>.
				/// </returns>
				public
					abstract bool IsClipRgn();

				/// summary>
				///   Create a clipping rectangle using rectangle.
				/// </summary>
				/// <param name="_x1">
				///   First point (x coordinate).
				/// </param>
				/// <param name="_y1">
				///   First point (y coordinate).
				/// </param>
				/// <param name="_x2">
				///   Second point (x coordinate).
				/// </param>
				/// <param name="_y2">
				///   Second point (x coordinate).
				/// </param>
				public
					abstract void CreateRectClipRgn(int _x1, int _y1, int _x2, int _y2);

				/// summary>
				///   Fill a clipping rectangle with an image in "no destructive mode"
				///   i.e. fill it only with a mask and leave unchanged the rest of image.
				/// </summary>
				/// <param name="_rect">
				///   Rectangle to fill.
				/// </param>
				/// <param name="_image">
				///   Image to fill with.
				/// </param>
				public 
					abstract void FillClipRgn(System.Drawing.Rectangle _rect, Image _image);

				/// summary>
				///   Free clip rectangle. 
				/// </summary>
				public
					abstract void DeleteClipRgn();

				/// <summary>
				/// Update the current position using current coordinates.
				/// </summary>
				/// <param name="_x"> 
				/// new position x coordinate
				/// </param>
				/// <param name="_y"> 
				/// new position y coordinate
				/// </param>
				public
					abstract void MoveTo(int _x, int _y);

				/// <summary>
				/// Move current position using current coordinates
				/// and update this position.
				/// </summary>
				/// <param name="_x"> 
				/// new position x coordinate
				/// </param>
				/// <param name="_y">
				/// new position y coordinate
				/// </param>
				public
					abstract void LineTo(int _x, int _y);

				/// <summary>
				/// Move current position using current coordinates
				/// and update this position.
				/// </summary>
				/// <param name="_x"> new position x coordinate
				/// </param>
				/// <param name="_y"> new position y coordinate
				/// </param>
				public
					abstract void LineToEx(int _x, int _y);

				/// summary>
				/// Draw filled cache block with attached selections.
				/// </summary>
				/// <param name="_dest">
				///  destination rectangle
				/// </param> 
				/// <param name="_canvas">
				///  cache block to draw
				/// </param>
				/// <param name="_src">
				///  source rectangle
				/// </param>
				/// <param name="_always">
				///  true if draw always;
				///  false if draw source with destination
				/// </param>
				/// <param name="_background">
				///  if not _always draw a part of destination as background for
				///  source pixels marked as transparent 
				/// </param>
				public
					abstract void DrawCache(System.Drawing.Rectangle _dest, DRAROVEL_GDI _canvas, System.Drawing.Rectangle _src, bool _always, int _background);

				/// summary>
				///   Initialize selection.
				/// </summary>
				/// <param name="_color">
				///   selection color
				/// </param>
				/// <param name="_pattern">
				///   selection pattern
				/// </param>
				/// <param name="_selectionOutlineOnly">
				///   Whether selection is to be drawn only as an outline
				/// </param>
				abstract public void InitSelection(System.Drawing.Color _color, System.Drawing.Bitmap _pattern, bool _selectionOutlineOnly, DRAROVEL_Device _device);

				/// summary>
				///   Clean selection. 
				/// </summary>
				abstract public void FinishSelection();

				/// summary>
				///  Begin a path bracket declaration. 
				/// </summary>
				abstract public void BeginPath();

				/// <summary>
				/// EndPath closes the bracket opened by BeginPath. StrokePath, WidenPath and the
				/// PathToRegion calls act on the path recorded between the two.
				/// </summary>
				abstract public void EndPath();

				/// <returns>
				/// True if bracket contains a valid, open path.
				/// </returns>
				abstract public bool StrokePath();

				/// <summary>
				/// WidenPath works on the path of the current bracket, so it is meaningful only
				/// after EndPath.
				/// </summary>
				abstract public void WidenPath();

				/// <summary>
				/// The winding argument selects the fill rule used when the closed path is turned
				/// into a region.
				/// </summary>
				abstract public void PolygonPathToRegion(int _winding);

				/// <summary>
				/// This is the selection counterpart of PolygonPathToRegion. The region it builds
				/// belongs to the selection set up by InitSelection.
				/// </summary>
				abstract public void SelectionPolygonPathToRegion(int _winding);

				/// <summary>
				/// The outline width sets how far the selection outline extends. The x and y
				/// arguments are an offset applied to the path.
				/// </summary>
				abstract public void SelectionPolygonOutlinePathToRegion(int _outlinewidth, bool _markselected, int _x, int _y);

				/// <summary>
				/// This builds a selection region from an arc path of the given width, offset by x
				/// and y.
				/// </summary>
				abstract public void SelectionArcPathToRegion(int _width, int _x, int _y);

				/// <summary>
				/// The flag chooses between an outline-only and a filled selection region for point
				/// shapes.
				/// </summary>
				abstract public void SelectionPointPathToRegion(bool _selectionOutlineOnly);

				/// <summary>
				/// This draws a rectangle in selection style. With the outline-only flag set, the
				/// body is not filled.
				/// </summary>
				abstract public void DrawSelectionRectangle(System.Drawing.Rectangle _rect, System.Drawing.Color _color, bool _selectionOutlineOnly);

				/// <summary>
				/// This overload takes a single line width. The overload below splits it into an
				/// outline width plus a mark-selected flag.
				/// </summary>
				abstract public void DrawSelectionPolylineEx(System.Drawing.Point[] _points, int _part, int _count, int _width);					

				/// <summary>
				/// The part and count arguments follow PolylineEx: points are taken from index part
				/// onward.
				/// </summary>
				abstract public void DrawSelectionPolylineEx(System.Drawing.Point[] _points, int _part, int _count, int _outlinewidth, bool _markselected);

				/// <summary>
				/// This works like DrawSelectionPolylineEx but with a closed shape. The winding
				/// argument picks the fill rule.
				/// </summary>
				abstract public void DrawSelectionPolygonEx(System.Drawing.Point[] _points, int _part, int _count, int _winding, bool _markselected);

				/// <summary>
				/// CreateSelectionRegion, DrawSelectionRegion and DeleteSelectionRegion form a
				/// lifecycle. The region must be created before it is drawn or deleted.
				/// </summary>
				abstract public void CreateSelectionRegion();

				/// <summary>
				/// Drawing is limited to the given rectangle.
				/// </summary>
				abstract public void DrawSelectionRegion(System.Drawing.Rectangle _rect);

				/// <summary>
				/// Only the given rectangle of the selection region is removed.
				/// </summary>
				abstract public void DeleteSelectionRegion(System.Drawing.Rectangle _rect);

				/// <summary>
				/// This draws a polygon through region operations, using the winding rule for
				/// overlapping rings.
				/// </summary>
				abstract public void DrawPolygonWithRegions(System.Drawing.Point[] _points, int _part, int _count, int _winding);

				/// <summary>
				/// This adds the polygon to the selection through regions rather than drawing it.
				/// </summary>
				abstract public void SelectPolygonWithRegions(System.Drawing.Point[] _points, int _part, int _count, int _winding);

				/// <summary>
				/// The handle identifies the window whose area is invalidated. The erase flag asks
				/// for the background to be erased before repaint.
				/// </summary>
				abstract public bool InvalidateRect(System.IntPtr _handle, System.Drawing.Rectangle _rect, bool _erase);

				/// <summary>
				/// With no rectangle given, this overload invalidates the whole window area.
				/// </summary>
				abstract public bool InvalidateRect(System.IntPtr _handle, bool _erase);

				/// <summary>
				/// The returned flag reports whether the selection was drawn.
				/// </summary>
				abstract public bool DrawSelection();

				/// <summary>
				/// This is a variant of DrawSelection and also returns whether drawing happened.
				/// </summary>
				abstract public bool DrawSelectionEx();

				/// <summary>
				/// This fills the selection with a single solid colour.
				/// </summary>
				abstract public void FillSelection(System.Drawing.Color _color);

				/// <summary>
				/// This fills the selection with a pattern bitmap inside the rectangle. The last
				/// flag controls whether the clip region is set first.
				/// </summary>
				abstract public void FillSelection(System.Drawing.Bitmap _pattern, System.Drawing.Rectangle _rect, bool _set_clip_rgn);			

				/// <summary>
				/// This discards the accumulated selection state.
				/// </summary>
				abstract public void ResetSelection();

				/// <summary>
				/// The outline-only flag matches the one passed to InitSelection.
				/// </summary>
				abstract public void BuildSelectionRegion(bool _selectionOutlineOnly);

				/// <summary>
				/// The extra flag selects a full build of the selection region.
				/// </summary>
				abstract public void BuildSelectionRegion(bool _selectionOutlineOnly, bool _full);

				/// <summary>
				/// This clears any clip set by SetClip, SetClipEx or IntersectClip.
				/// </summary>
				abstract public void ResetClip();

				/// <summary>
				/// This replaces the current clip with the rectangle.
				/// </summary>
				abstract public void SetClip(System.Drawing.Rectangle _rect);

				/// <summary>
				/// The CombineMode says how the rectangle merges with the existing clip, for
				/// example replace, intersect or union.
				/// </summary>
				abstract public void SetClip(System.Drawing.Rectangle _rect, System.Drawing.Drawing2D.CombineMode _mode);

				/// <summary>
				/// This is the Ex variant of SetClip. The Ex members pair with AssignCanvasEx and
				/// the Ex context.
				/// </summary>
				abstract public void SetClipEx(System.Drawing.Rectangle _rect);

				/// <summary>
				/// This narrows the current clip to its overlap with the rectangle.
				/// </summary>
				abstract public void IntersectClip(System.Drawing.Rectangle _rect);

				/// <summary>
				/// This is the Ex variant of IntersectClip.
				/// </summary>
				abstract public void IntersectClipEx(System.Drawing.Rectangle _rect);

				/// <summary>
				/// The box is written to the ref rectangle. The int result is a status or region
				/// kind, not a size.
				/// </summary>
				abstract public int GetClipBox(ref System.Drawing.Rectangle _rect);

				/// <summary>
				/// This is the Ex variant of GetClipBox.
				/// </summary>
				abstract public int GetClipBoxEx(ref System.Drawing.Rectangle _rect);

				/// <summary>
				/// This stores the clipping rectangle later reported through ClipRect.
				/// </summary>
				abstract public void SetClipRect(System.Drawing.Rectangle _clip);

				/// <summary>
				/// The bounds of the region handle are written to the out rectangle. The int result
				/// is a status.
				/// </summary>
				abstract public int GetRgnBox(IntPtr _rgn, out System.Drawing.Rectangle _rect);

				/// <summary>
				/// Lock and Unlock must be called in pairs around drawing.
				/// </summary>
				abstract public void Lock();

				/// <summary>
				/// This releases what Lock acquired.
				/// </summary>
				abstract public void Unlock();

				/// <summary>
				/// The three Frame methods draw interactive outlines between two corner or end
				/// points.
				/// </summary>
				abstract public void DrawRectangleFrame(int _x1, int _y1, int _x2, int _y2);

				/// <summary>
				/// The ellipse is the one inscribed in the box from the two corner points.
				/// </summary>
				abstract public void DrawEllipseFrame(int _x1, int _y1, int _x2, int _y2);

				/// <summary>
				/// This draws a line between the two points as a frame.
				/// </summary>
				abstract public void DrawLineFrame(int _x1, int _y1, int _x2, int _y2);

				/// <summary>
				/// Call this before DrawZoomingFrame or DrawZoomingLine. Those draw with
				/// ZoomingColor.
				/// </summary>
				abstract public void StartZooming();

				/// <summary>
				/// The frame spans the two corner points.
				/// </summary>
				abstract public void DrawZoomingFrame(int _x1, int _y1, int _x2, int _y2);

				/// <summary>
				/// The line runs between the two points.
				/// </summary>
				abstract public void DrawZoomingLine(int _x1, int _y1, int _x2, int _y2);

				/// <summary>
				/// The parameters mirror the Win32 StretchDIBits call: destination box, source box,
				/// pixel bits, a pointer to the bitmap header, colour usage and raster operation
				/// code.
				/// </summary>
				abstract public int StretchDIBits(int _destX, int _destY, int _destWidth, int _destHeight, 
													int _srcX, int _srcY, int _srcWidth, int _srcHeight, 
													byte[] _bits, IntPtr _bitsInfo, uint _usage, uint _rop);

				/// <summary>
				/// This has the same point and parts layout as PolyPolyline: parts hold start
				/// indexes and count is the number of parts.
				/// </summary>
				abstract public void DrawEditingLines(Point[] _points, int[] _parts, int _count);

				/// <summary>
				/// A bitmap obtained here is handed back through ReleaseBitmap.
				/// </summary>
				abstract public Bitmap GetBitmap();

				/// <summary>
				/// This takes back a bitmap obtained from GetBitmap.
				/// </summary>
				abstract public void ReleaseBitmap(Bitmap _bitmap);

				/// <summary>
				/// The returned object is handed back to SaveBitmap.
				/// </summary>
				abstract public object StartBitmapEdition();

				/// <summary>
				/// This takes the object from StartBitmapEdition. The redraw flag requests a
				/// repaint afterwards.
				/// </summary>
				abstract public void SaveBitmap(object _bitmap, bool _redraw);

				/// <summary>
				/// This returns a native bitmap handle as a raw IntPtr.
				/// </summary>
				abstract public IntPtr GetHBitmap();

				/// <summary>
				/// This prepares a ghost image from another device for the move from the old extent
				/// to the new one inside the given client size. The result says whether the ghost
				/// is usable.
				/// </summary>
				abstract public bool PrepareGhostDevice(DRAROVEL_GDI _device, 
                    int _clientWidth, int _clientHeight, 
                    DRAROVEL_Extent _oldExtent, 
                    DRAROVEL_Extent _extent);

				/// <summary>
				/// This frees what PrepareGhostDevice set up.
				/// </summary>
				abstract public void CleanGhostDevice();

				/// <summary>
				/// This copies the working content into the native bitmap.
				/// </summary>
				abstract public void CopyToNative();

				/// <summary>
				/// This sets the pixel size of the ghost image.
				/// </summary>
				abstract public void SetGhostFormat(int _width, int _height);

				/// <summary>
				/// The two factors and the colour set the transparency used while locked. Pair it
				/// with UnlockTransparent on the same device.
				/// </summary>
				abstract public void LockTransparent(DRAROVEL_GDI _device, int _factorA, int _factorB, Color _color);

				/// <summary>
				/// This ends LockTransparent for the same device.
				/// </summary>
				abstract public void UnlockTransparent(DRAROVEL_GDI _device);

				/// <summary>
				/// PrepareCache, LockCache and PostCache take the device the cache is built for.
				/// </summary>
				abstract public void PrepareCache(DRAROVEL_GDI _device);

				/// <summary>
				/// This runs after caching on the given device.
				/// </summary>
				abstract public void PostCache(DRAROVEL_GDI _device);

				/// <summary>
				/// This locks the cache for the given device.
				/// </summary>
				abstract public void LockCache(DRAROVEL_GDI _device);

				/// <summary>
				/// This sets up the cache copy for the given Graphics. AssignCopyCache then
				/// switches it on or off.
				/// </summary>
				abstract public void InitCopyCache(System.Drawing.Graphics _graphics);

				/// <summary>
				/// The flag turns use of the copy cache on or off.
				/// </summary>
				abstract public void AssignCopyCache(bool _assign);
				#endregion

				#region Properties
				/// <summary>
				///   Reference to the graphics of the device.
				/// </summary>
				public
					System.Drawing.Graphics Canvas {
						// The value is read through getCanvas every time, so it can be null
						// whenever no canvas is assigned.
						get {
							System.Drawing.Graphics val;

							val = getCanvas();
							return val;
						}
						set {
							// The value goes through setCanvas unchanged. This class does not
							// dispose the previous Graphics.
							setCanvas(value);
						}
					}

				public
					bool AssignedGraphics {
						get {
							bool val;

							val = getAssignedGraphics();
							return val;
						}
					}

				public
					bool AssignedCanvas {
						get {
							bool val;

							val = getAssignedCanvas();
							return val;
						}
					}

				public
					bool AssignedCanvasEx {
						get {
							bool val;

							val = getAssignedCanvasEx();
							return val;
						}
					}

				public
					DRAROVEL_Pen Pen {
						get {
							DRAROVEL_Pen val;

							val = getPen();
							return val;
						}
					}

				public
					DRAROVEL_Brush Brush {
						get {
							DRAROVEL_Brush val;

							val = getBrush();
							return val;
						}
					}

				public
					DRAROVEL_Font Font {
						get {
							DRAROVEL_Font val;

							val = getFont();
							return val;
						}
					}

				public
					System.Drawing.Rectangle ClipRect {
						get {
							System.Drawing.Rectangle val;

							val = getClipRect();
							return val;
						}
					}

				public
					System.IntPtr Handle {
						get {
							System.IntPtr val;

							val = getHandle();
							return val;
						}
					}

				public
					object InternalBitmap {
						get {
							object val;

							val = getInternalBitmap();
							return val;
						}
					}

				public
					System.Drawing.Bitmap NativeBitmap {
						get {
							// This returns the field directly and may be null: the constructor and
							// doDestroy both clear it.
							return FNativeBitmap;
						}
					}

				/// <summary>
				///  Width of the device.
				/// </summary>
				public
					int Width {
						get {
							System.Int32 val;

							val = getWidth();
							return val;
						}
					}

				/// <summary>
				///  Height of the device.
				/// </summary>
				public
					int Height {
						get {
							System.Int32 val;

							val = getHeight();
							return val;
						}
					} 

				public
					int BitmapWidth {
						get {
							System.Int32 val;

							val = getBitmapWidth();
							return val;
						}
						set {
							setBitmapWidth(value);
						}
					}

				public
					int BitmapHeight {
						get {
							System.Int32 val;

							val = getBitmapHeight();
							return val;
						}
						set {
							setBitmapHeight(value);
						}
					}

				public
					int ZoomingColor {
						get {
							// This is a plain stored value that this class never checks.
							return FZoomingColor;
						}
						set {
							FZoomingColor = value;
						}
					}

				public
					Bitmap BitmapSelection {
						get {
							System.Drawing.Bitmap val;

							val = getBitmapSelection();
							return val;
						}
					}

				public float AdjustFactor {
					get {
						// This class has no setter. The value stays 0 unless a subclass writes
						// FAdjustFactor.
						return FAdjustFactor;
					}
				}
				#endregion

				#region Constructors

				/// summary>
				///  Create an instance.
				/// </summary>
				public
					DRAROVEL_GDI() {
						// Every device runs the licence check before any field is set, so a failed
						// check stops construction of any renderer, whatever the subclass.
						LicenseGuard.LicenseCheck.Verify();
						// NativeBitmap starts out null. A device never owns a native bitmap until
						// a subclass assigns FNativeBitmap, so readers of NativeBitmap must handle
						// null.
						FNativeBitmap = null;
					}

				#endregion
	}
}
