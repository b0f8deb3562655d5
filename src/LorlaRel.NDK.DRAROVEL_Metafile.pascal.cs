using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Metafile representation.
	/// </summary>
	public class DRAROVEL_Metafile : DRAROVEL_Object
	{
		#region fields

			/// <summary>
			///   The value determining Metafile for this object.
			/// </summary>
			private Metafile             oMetafile   ;

			/// <summary>
			///   The value determining path to file on file system.
			/// </summary>
			private String               sPath       ;

			/// <summary>
			///   The value determining canvas onto which the metafile will be drawn on.
			/// </summary>
		protected Graphics FCanvas = null;

			/// <summary>
			///   The value determining Graphics of source.
			/// </summary>
		protected Graphics FSourceCanvas = null;

			/// <summary>
			///   The value determining width of the Metafile.
			/// </summary>
			protected Int32 FWidth = 0;

			/// <summary>
			///   The value determining height of the Metafile.
			/// </summary>
			protected Int32 FHeight = 0;

		#endregion // fields

		#region properties internal

			/// <summary>
			///   Underlaying Metafile object access.
			/// </summary>
			/// <returns>
			///   Metafile.
			/// </returns>
			protected Metafile getMetafile()
			{
				Metafile result = oMetafile;
				return result;
			} // GetMetafile

			/// <summary>
			///   Underlaying canvas access.
			/// </summary>
			/// <returns>
			///   Canvas.
			/// </returns>
			protected Graphics getCanvas()
			{
				Graphics result = FCanvas;
				return result;
			} // GetCanvas

			/// <summary>
			///   @see LorlaRel.NDK.DRAROVEL_Metafile#Width
			/// </summary>
			protected void setWidth( Int32 _value )
			{
				FWidth = _value;
			}

			/// <summary>
			///   @see LorlaRel.NDK.DRAROVEL_Metafile#Height
			/// </summary>
			protected void setHeight( Int32 _value )
			{
				FHeight = _value;
			}

			/// <inheritdoc/>
			protected override void doDestroy()
			{
				// The recording canvas is freed before the metafile it draws into.
				object o_obj = FCanvas ;
				__Global.FreeObject( ref o_obj ) ;
				FCanvas = (Graphics)o_obj ;

				o_obj = oMetafile ;
				__Global.FreeObject( ref o_obj ) ;
				oMetafile = (Metafile)o_obj ;

				base.doDestroy() ;
			}

			/// <summary>
			///   Create DRAROVEL_Metafile instance.
			/// </summary>
			public DRAROVEL_Metafile()
			{
				FSourceCanvas = null ;
			} // Create

			/// <summary>
			///   Create DRAROVEL_Metafile instance with Canvas as calling class.
			/// </summary>
			/// <param name="_graphics">
			///   graphics to create canvas from
			/// </param>
			public DRAROVEL_Metafile
			   (
				 Graphics _graphics
			   )
			{
				FSourceCanvas = _graphics;
			} // Create

			/// <summary>
			///   Init metafile.
			/// </summary>
			/// <param name="_graphics">
			///   graphics to initialize metafile with
			/// </param>
			public void Init
			   (
				 Graphics _graphics
			   )
			{
				Init(_graphics, FWidth, FHeight);
			}

			/// <summary>
			///   Init metafile.
			/// </summary>
			/// <param name="_graphics">
			///   graphics to initialize metafile with
			/// </param>
			/// <param name="_width">new width of metafile</param>
			/// <param name="_height">new height of metafile</param>
			public void Init
			   (
				 Graphics _graphics ,
				 int      _width    ,
				 int      _height
			   )
			{
				Graphics gr;

				// An earlier picture is freed before it is replaced, so calling Init again does
				// not keep the old metafile alive.
				if ( oMetafile != null )
				{
					PostCanvas();
					object o_obj = oMetafile ;
					__Global.FreeObject( ref o_obj ) ;
					oMetafile = (Metafile)o_obj ;
				}

				// A canvas given to the constructor takes precedence over the argument, so
				// _graphics may be null in that case.
				if (FSourceCanvas != null)
					gr = FSourceCanvas;
				else
					gr = _graphics;

				FWidth  = _width ;
				FHeight = _height;

				// The frame is in pixels from the origin. For example, Init(g, 800, 600) gives a
				// 0,0,800,600 frame. GetHdc locks the Graphics, so ReleaseHdc must follow before
				// gr is used again.
				oMetafile = new Metafile(gr.GetHdc(), new Rectangle(0, 0, FWidth, FHeight), MetafileFrameUnit.Pixel, EmfType.EmfPlusOnly);
				gr.ReleaseHdc();
			} // Init

			/// <summary>
			///   Copy method.
			/// </summary>
			/// <param name="_source">Source class</param>
			public void Assign
			   (
				 DRAROVEL_Metafile _source
			   )
			{
				try
				{
					// Committing the source's pending drawing first makes the clone include it.
					// This also drops the source's canvas.
					_source.PostCanvas();

					sPath = _source.sPath;

					if ( oMetafile != null )
					{
						PostCanvas();
						object o_obj = oMetafile ;
						__Global.FreeObject( ref o_obj ) ;
						oMetafile = (Metafile)o_obj ;
					}

					FSourceCanvas = _source.FSourceCanvas;

					// Clone gives this object its own copy, so freeing the source later does not
					// affect it.
					oMetafile = _source.Metafile.Clone() as Metafile;
					FWidth    = _source.Width;
					FHeight   = _source.Height;
				}
				finally
				{

				}
			} // Assign

			/// <summary>
			///   Frees the current metafile and holds _image instead, or nothing when _image is a
			///   raster image rather than a metafile; a raster image is disposed.
			/// </summary>
			/// <param name="_image">image just loaded</param>
			private void replaceMetafile( System.Drawing.Image _image )
			{
				PostCanvas();
				if ( oMetafile != null )
				{
					object o_obj = oMetafile ;
					__Global.FreeObject( ref o_obj ) ;
					oMetafile = (Metafile)o_obj ;
				}

				oMetafile = _image as Metafile;
				if ( oMetafile == null )
					_image.Dispose();
			}

			/// <summary>
			///   Load metafile from a file.
			/// </summary>
			/// <param name="_path">path to the file on a file system</param>
			public void LoadFromFile
			   (
				 String _path
			   )
			{
				String  path;

				path        = __Global.GetPathAbsolute( "", _path );
				FSourceCanvas = null;

				// The result is null when the file decodes to a raster image rather than a
				// metafile.
				replaceMetafile( System.Drawing.Image.FromFile( path ) );

				sPath = path;
			} // LoadFromFile

			/// <summary>
			///   Load metafile from a stream.
			/// </summary>
			/// <param name="_stream">stream object</param>
			public void LoadFromStream
			   (
                 Stream _stream
			   )
			{
				FSourceCanvas = null;
				replaceMetafile( System.Drawing.Image.FromStream( _stream ) );

				sPath = "";
			} // LoadFromStream

			/// <summary>
			///   Save metafile to a file.
			/// </summary>
			/// <param name="_filename">path to the file on a file system</param>
			public void SaveToFile
			   (
				 String _filename
			   )
			{
				if ( oMetafile != null )
				{
					// Drawing reaches the metafile only once the canvas is freed. After saving,
					// CreateCanvas must be called again before drawing more.
					PostCanvas();
					oMetafile.Save( _filename );
				}
			} // SaveToFile

			/// <summary>
			///   Save metafile to a stream.
			/// </summary>
			/// <param name="_stream">stream object</param>
			public void SaveToStream
			   (
			     Stream _stream
			   )
			{
				if ( oMetafile != null )
				{
					PostCanvas();
					oMetafile.Save( _stream, System.Drawing.Imaging.ImageFormat.Emf );
				}
			} // SaveToStream

			public void CreateCanvas()
			{
				if  ( ( oMetafile != null )  &&  ( FCanvas == null ) )
				{
					// The Graphics records into the metafile. The canvas is created only when a
					// metafile exists and no canvas is open, so repeat calls keep the current one.
					FCanvas = Graphics.FromImage( oMetafile );

				FCanvas.PageUnit = GraphicsUnit.Pixel;
				FCanvas.SmoothingMode = SmoothingMode.AntiAlias;
				FCanvas.TextRenderingHint = TextRenderingHint.AntiAlias;
				}
			}

			/// <summary>
			///   If canvas is available, make draw commits into metafile.
			/// </summary>
			public void PostCanvas()
			{
				// Freeing the recording canvas is what commits its drawing into the metafile.
				// Canvas is not usable again until CreateCanvas runs.
				object o_obj = FCanvas ;
				__Global.FreeObject( ref o_obj ) ;
				FCanvas = (Graphics)o_obj ;
			}

		#endregion // methods

		#region Properties

		    /// <summary>
			///   Return metafile object.
			/// </summary>
			public Metafile Metafile
			{
				get
				{
					return getMetafile();
				}
				set
				{
					oMetafile = value;
				}
			}

			/// <summary>
			///   Return canvas object.
			/// </summary>
			public Graphics Canvas
			{
				get
				{
					return getCanvas();
				}
			}


			/// <summary>
			///   Metafile width in pixels.
			/// </summary>
			public Int32 Width
			{
				get
				{
					return FWidth ;
				}
				set
				{
					setWidth( value ) ;
				}
			} // Width

			/// <summary>
			///   Metafile height in pixels.
			/// </summary>
			public Int32 Height
			{
				get
				{
					return FHeight ;
				}
				set
				{
					setHeight( value ) ;
				}
			} // Height

			/// <summary>
			///   Filepath of the Metafile. If empty, no source file is associated.
			/// </summary>
			public String Path
			{
				get
				{
					return sPath ;
				}
			} // Path

		#endregion // Properties
	}
}
