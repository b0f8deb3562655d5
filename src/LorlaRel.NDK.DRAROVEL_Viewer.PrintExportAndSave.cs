using System;
using System.Collections.Generic;
using System.Security;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Timers;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xaml;
using System.Windows;
using System.Windows.Controls;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
using LorlaRel.RTL;
#region types
	#region encapsulation
		public partial class DRAROVEL_Viewer : LorlaRel.NDK.DRAROVEL_BaseControl
		{
			#region Private
				/// <summary>
				///   Free an object and clear the reference.
				/// </summary>
				/// <param name="_obj">
				///   object to be freed
				/// </param>
				private static void freeObject<T>( ref T _obj ) where T : class
				{
					// The reference is boxed into an object because FreeObject takes a ref object.
					// The cast back hands the caller whatever FreeObject left in it, so the
					// caller's variable ends up cleared as well.
					object obj = _obj ;
					__Global.FreeObject( ref obj ) ;
					_obj = obj as T ;
				}
			#endregion // Private
			#region Public
				/// <summary>
				///   Print current view into a WMF metafile.
				/// </summary>
				/// <param name="_wmf">
				///   if given then output is drawn into this metafile;
				///   otherwise a new metafile is created and returned
				/// </param>
				public virtual void PrintWmf( ref System.Drawing.Imaging.Metafile _wmf )
                {
					// Nothing is drawn, and _wmf is left untouched, when this check fails.
					if( !__Global.iV( 3040 ) ) 
						return;

						System.Drawing.Imaging.Metafile wmf = null;
						if ( _wmf != null )
						{
							wmf = _wmf;
						}
						else
						{
							// A new metafile is sized to the client area in pixels and is based on
							// the screen device context of the control.
							using ( System.Drawing.Graphics gr = CreateGraphics() )
							{
								IntPtr dc = gr.GetHdc();
								try
								{
									wmf = new System.Drawing.Imaging.Metafile( dc,
										__Global.MakeRect(0,0,ClientWidth,ClientHeight),
										MetafileFrameUnit.Pixel,
										EmfType.EmfOnly );
								}
								finally 
								{
									// The handle must be released before the Graphics object is
									// disposed, even if creating the metafile throws.
									gr.ReleaseHdc( dc );
								}
							}
						}

						using(System.Drawing.Graphics gr = Graphics.FromImage( wmf ))
						{
							double  tmpscale = 0; 

							// The resolution of the metafile graphics is rounded to whole dots per
							// inch because PrintDC takes an int.
							int res = (int)LorlaRel.RTL.__Global.Round( gr.DpiX );
							IntPtr  dc      = gr.GetHdc() ;
							try
							{
								// A scale of 0 means the current scale of the control is kept; the
								// rendered scale comes back in tmpscale and is not used here.
								PrintDC( dc, res, ClientRectangle, VisibleExtent, ref tmpscale ); 
							}
							finally
							{
								gr.ReleaseHdc( dc );
							}
							
							// A new metafile is only handed back when it was created here; a
							// metafile passed in by the caller is drawn into and stays the
							// caller's.
							if ( _wmf == null )
								_wmf = wmf ;
						}
				}

				/// <summary>
				///   Print current view onto Windows clipboard.
				/// </summary>
				/// <remarks>
				///   Use only for printing the full view.
				/// </remarks>
				public virtual void PrintClipboard()
				{
					System.Drawing.Bitmap      bmp = null;

					try
					{
						// PrintBmp may leave bmp null, and then the clipboard is not touched.
						PrintBmp( ref bmp );

						if ( bmp != null )
							System.Windows.Forms.Clipboard.SetImage( bmp );
					}
					finally
					{
						// The bitmap is freed after SetImage in every case, so the clipboard must
						// not depend on it staying alive.
						freeObject( ref bmp );
					}
				}

				/// <summary>
				///   Print current view on printer using printer graphical object.
				/// </summary>
				/// <remarks>
				///   Use only for printing the full view.
				/// </remarks>
				/// <param name="_printer">
				///   A formatting output buffer.
				/// </param>
				/// <param name="_rect">
				///   Viewer rectangle
				/// </param>
				/// <param name="_extent">
				///   Extent to be printed.
				/// </param>
				/// <param name="_scale">
				///   If provided specified the scale of the controlwill be used.
				///   If returned specified the scale that has been rendered.
				/// </param>
				public virtual void PrintRect( DRAROVEL_GDI _printer, System.Drawing.Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
				{
					PrintDC(  _printer, _rect, _extent, ref _scale  );
				}

				/// <summary>
				///   Prepare canvas for further printer using printer handle.
				/// </summary>
				/// <remarks>
				///   Use only for printing the full view.
				/// </remarks>
				/// <param name="_dc">
				///   A formatting output buffer.
				/// </param>
				/// <param name="_dpi">
				///   Dots per inch.
				/// </param>
				/// <param name="_rect">
				///   Viewer rectangle
				/// </param>
				/// <param name="_extent">
				///   Extent to be printed.
				/// </param>
				/// <param name="_scale">
				///   If provided specified the scale of the controlwill be used.
				///   If returned specified the scale that has been rendered.
				/// </param>
				public virtual void PrintDC( IntPtr _dc, int _dpi, System.Drawing.Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
				{
					// A zero handle returns at once, before any GDI wrapper is created.
					if ( _dc == System.IntPtr.Zero )
						return;

					// Each call gets its own wrapper around the handle, of the kind set by
					// FGdiType, and it is freed in the finally block.
					DRAROVEL_GDI gdi = __Global.DRAROVEL_GDICreateProc( FGdiType, _dc, _dpi ) ;
					try
					{
						PrintDC( gdi, _rect, _extent, ref _scale );
					}
					finally
					{
						freeObject( ref gdi ) ;
					}
				}

				/// <summary>
				///   Prepare canvas for further printer using printer handle.
				/// </summary>
				/// <remarks>
				///   Use only for printing the full view.
				/// </remarks>
				/// <param name="_dc">
				///   A formatting output buffer.
				/// </param>
				/// <param name="_rect">
				///   Viewer rectangle
				/// </param>
				/// <param name="_extent">
				///   Extent to be printed.
				/// </param>
				/// <param name="_scale">
				///   If provided specified the scale of the controlwill be used.
				///   If returned specified the scale that has been rendered.
				/// </param>
				public virtual void PrintDC( DRAROVEL_GDI _dc, System.Drawing.Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
				{
					if( !__Global.iV( 3044 ) )
						return;

						try
						{
							object    oldPaintState = null;

							if ( _dc == null )
								return ;

							// In texture mode the paint state is neither stored nor restored.
							if( !this.bPaintTexture )
								oldPaintState = storePaintState() ;


							// The current canvas and device are saved so that the finally block
							// can put them back even if preparing the print throws.
							DRAROVEL_GDI tmpGDI = this.FDeviceDCCanvas;
							DRAROVEL_Device tmpDev = Device;

							this.FDeviceDCCanvas = _dc ;
							this.Device  = DRAROVEL_Device.gisDeviceDC;
							try 
							{
								// The print size is the width and height of _rect, and printShift
								// moves drawing to its top left corner.
								printSize  = LorlaRel.RTL.__Global.Point( _rect.Right  - _rect.Left,  _rect.Bottom - _rect.Top ) ;
								VisibleExtent = _extent ;
								// A scale of 1E-10 or less counts as "not given", so the scale
								// that follows from the extent is kept.
								if ( _scale > 1E-10 )
									this.ScaleAsFloat = _scale ;

			                    // The label register is cleared so labels placed on screen do not
			                    // block labels in the printout.
			                    LabelsReg.Reset();

								this.printShift = LorlaRel.RTL.__Global.Point(_rect.Left, _rect.Top ) ;
								__altPaint( _rect ) ;

								// The scale actually used is written back for the caller.
								_scale = ScaleAsFloat ;
							}
							finally 
							{
								Device = tmpDev;
						        this.FDeviceDCCanvas = tmpGDI ;

								if ( !this.bPaintTexture ) 
									restorePaintState( ref oldPaintState ) ;
							}
						}
						catch ( Exception ex )
						{
							// Exceptions are reported through the paint exception event and not
							// rethrown.
							notifyPaintExceptionEvent ("DRAROVEL_Viewer",  ex  );
						}
				}

				/// <summary>
				///   Prepare canvas for further printer using printer handle.
				/// </summary>
				/// <remarks>
				///   Use only for printing the full view.
				/// </remarks>
				/// <param name="_dc">
				///   A formatting output buffer.
				/// </param>
				/// <param name="_dpi">
				///   Dots per inch.
				/// </param>
				/// <param name="_rect">
				///   Viewer rectangle
				/// </param>
				/// <param name="_extent">
				///   Extent to be printed.
				/// </param>
				/// <param name="_scale">
				///   If provided specified the scale of the controlwill be used.
				///   If returned specified the scale that has been rendered.
				/// </param>
				public virtual void PrintDCTexture( IntPtr _dc, int _dpi, System.Drawing.Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
				{
					// The flag is cleared in the finally block, so an exception cannot leave the
					// viewer in texture mode.
					this.bPaintTexture = true;
					try
					{
						this.PrintDC( _dc, _dpi, _rect, _extent, ref _scale );
					}
				    finally
					{
						this.bPaintTexture = false;
					}
				}

				/// <summary>
				///   Prepare canvas for further printer using printer handle.
				/// </summary>
				/// <remarks>
				///   Use only for printing the full view.
				/// </remarks>
				/// <param name="_dc">
				///   A formatting output buffer.
				/// </param>
				/// <param name="_rect">
				///   Viewer rectangle
				/// </param>
				/// <param name="_extent">
				///   Extent to be printed.
				/// </param>
				/// <param name="_scale">
				///   If provided specified the scale of the controlwill be used.
				///   If returned specified the scale that has been rendered.
				/// </param>
				public virtual void PrintDCTexture( DRAROVEL_GDI _dc, System.Drawing.Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
				{
					this.bPaintTexture = true;
					try
					{
						this.PrintDC( _dc, _rect, _extent, ref _scale );
					}
				    finally
					{
						this.bPaintTexture = false;
					}
				}

				/// <summary>
				///   Return data from all active layers of the BaseControl referring to
				///   a given extent using nearest neighbour principle if more than one
				///   layer is active.
				/// </summary>
				/// <remarks>
				///   size of grid array must match extent ratio.
				/// </remarks>
				/// <param name="_extent">
				///   extent to be exported
				/// </param>
				/// <param name="_grid">
				///   data array
				/// </param>
				/// <returns>True if success</returns>
				public bool GetGrid( DRAROVEL_Extent _extent, float[][] _grid )
				{
					if ( __Global.iV( 3048 ) )
						return false ;
					{
						int cnt = 0;
						bool ok = false;
						for( int i = 0; i < this.Items.Count; i ++ )
						{
							// Only pixel layers take part; every one of them fills the same _grid.
							if ( !( Items[i] is DRAROVEL_LayerPixel ) )
								continue ;

							ok = (Items[i] as DRAROVEL_LayerPixel).GetGrid( _extent, _grid );

							if ( ok )
								cnt ++ ;
						}

						// The result is true if at least one pixel layer filled the grid, whatever
						// the later layers returned.
						return cnt > 0 ;
					}
				}

				/// <summary>
				///   Return a list with a image file capabilities matching with given extension.
				/// </summary>
				/// <param name="_path">
				///   path to a file
				/// </param>
				/// <returns>
				///   List of capabilities
				/// </returns>
				public DRAROVEL_ObjectList ExportToImageCapabilities( string _path )
				{
					string fileExt = __Global.GetFileExt( _path ) ;
					DRAROVEL_FilePixel imgStore = null ;
					DRAROVEL_FilePixelStoreAbstract2 gisPixelStore ;
					DRAROVEL_FileGDAL fileGDAL;

					// Fixed extensions are matched first. Otherwise each pixel store is probed in
					// turn with Prerecognize, and GDAL is tried last. freeObject clears
					// gisPixelStore on a miss, which is what lets the next null check run the next
					// probe.
					if      ( __Global.SameText( __Global._rsrc( 32872 ), fileExt ) )
						imgStore = new DRAROVEL_FileBMP() ;
					else if ( __Global.SameText( __Global._rsrc( 32884 ), fileExt ) )
						imgStore = new DRAROVEL_FileTIFF() ;
					else if ( __Global.SameText( __Global._rsrc( 32896 ), fileExt ) )
						imgStore = new DRAROVEL_FilePNG() ;
					else if ( __Global.SameText( __Global._rsrc( 32908 ), fileExt ) )
						imgStore = new DRAROVEL_FileJPEG() ;
					else
					{
						gisPixelStore = new DRAROVEL_FilePixelStoreAdo2() ;
						if ( gisPixelStore.Prerecognize( _path ) )
							imgStore = gisPixelStore ;
						else
							freeObject( ref gisPixelStore ) ;

						if ( gisPixelStore == null )
						{
							gisPixelStore = new DRAROVEL_FilePixelStoreSqlite2() ;
							if ( gisPixelStore.Prerecognize( _path ) )
								imgStore = gisPixelStore ;
							else
								freeObject( ref gisPixelStore ) ;
						}

						if ( gisPixelStore == null )
						{
							gisPixelStore = new DRAROVEL_FilePixelStoreAdoNet2() ;
							if ( gisPixelStore.Prerecognize( _path ) )
								imgStore = gisPixelStore ;
							else
								freeObject( ref gisPixelStore ) ;
						}

						if ( gisPixelStore == null )
						{
							gisPixelStore = new DRAROVEL_FilePixelStoreLibpq2() ;
							if ( gisPixelStore.Prerecognize( _path ) )
								imgStore = gisPixelStore ;
							else
								freeObject( ref gisPixelStore ) ;
						}

						if ( imgStore == null )
						{
							fileGDAL = new DRAROVEL_FileGDAL( _path ) ;
							try
							{
								// False asks GDAL for an image dataset; the grid variant passes
								// true.
								if ( fileGDAL.CanCreateDataset( false ) )
									imgStore = fileGDAL ;
								else
									freeObject( ref fileGDAL ) ;
							}
							catch ( Exception )
							{
								// A GDAL failure is swallowed, so the caller gets the file
								// extension error instead.
								freeObject( ref fileGDAL ) ;
							}
						}
					}

					if ( imgStore != null )
					{
						DRAROVEL_ObjectList lst = new DRAROVEL_ObjectList() ;
						// The capabilities are copied because the store that owns them is freed
						// just below.
						for ( int i = 0; i < imgStore.Capabilities.Count; i++ )
							lst.Add( (imgStore.Capabilities[i] as DRAROVEL_PixelCapabilities).CreateCopy() );

						freeObject( ref imgStore ) ;

						return lst ;
					}
					else
						throw new EGIS_Exception ( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEEXTENSION ), _path, 0 ) ;
				}

				/// <summary>
				///   Return a list with a grid file capabilities matching with given extension.
				/// </summary>
				/// <param name="_path">
				///   path to a file
				/// </param>
				/// <returns>
				///   List of capabilities
				/// </returns>
				public DRAROVEL_ObjectList ExportToGridCapabilities( string _path )
				{
					string fileExt = __Global.GetFileExt( _path ) ;
					DRAROVEL_FilePixel grdStore = null ;
					DRAROVEL_FilePixelStoreAbstract2 gisStore;
					DRAROVEL_FileGDAL fileGDAL ;

					// Only the two fixed grid extensions are recognised directly; everything else
					// goes through the same probe chain as images.
					if      ( __Global.SameText( __Global._rsrc( 32920 ), fileExt ) )
						grdStore = new DRAROVEL_FileFLT() ;
					else if ( __Global.SameText( __Global._rsrc( 32932 ), fileExt ) )
						grdStore = new DRAROVEL_FileGRD() ;
					else
					{
						gisStore = new DRAROVEL_FilePixelStoreAdo2() ;
						if ( gisStore.Prerecognize( _path ) )
							grdStore = gisStore ;
						else
							freeObject( ref gisStore ) ;

						if ( gisStore == null )
						{
							gisStore = new DRAROVEL_FilePixelStoreSqlite2() ;
							if ( gisStore.Prerecognize( _path ) )
								grdStore = gisStore ;
							else
								freeObject( ref gisStore ) ;
						}

						if ( gisStore == null )
						{
							gisStore = new DRAROVEL_FilePixelStoreAdoNet2() ;
							if ( gisStore.Prerecognize( _path ) )
								grdStore = gisStore ;
							else
								freeObject( ref gisStore ) ;
						}

						if ( gisStore == null )
						{
							gisStore = new DRAROVEL_FilePixelStoreLibpq2() ;
							if ( gisStore.Prerecognize( _path ) )
								grdStore = gisStore ;
							else
								freeObject( ref gisStore ) ;
						}

						if ( grdStore == null )
						{
							fileGDAL = new DRAROVEL_FileGDAL( _path ) ;
							try
							{
								if ( fileGDAL.CanCreateDataset( true ) )
									grdStore = fileGDAL ;
								else
									freeObject( ref fileGDAL ) ;
							}
							catch ( Exception )
							{
								freeObject( ref fileGDAL ) ;
							}
						}
					}

					if ( grdStore != null )
					{
						DRAROVEL_ObjectList  lst = new DRAROVEL_ObjectList() ;
						for ( int i = 0; i < grdStore.Capabilities.Count; i++ )
							lst.Add( (grdStore.Capabilities[i] as DRAROVEL_PixelCapabilities).CreateCopy() );

						freeObject( ref grdStore ) ;

						return lst ;
					}
					else
						throw new EGIS_Exception ( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEEXTENSION ), _path, 0 ) ;
				}
				/// <summary>
				///   Export current view to a image file.
				/// </summary>
				/// <remarks>
				///   If size parameters leave empty, they are computed from
				///   aspect ratio.
				/// </remarks>
				/// <param name="_path">
				///   image file path
				/// </param>
				/// <param name="_extent">
				///   extent to be exported
				/// </param>
				public void ExportToImage( string _path,
										   DRAROVEL_Extent _extent
										  )
				{
					// The defaults are 1024 x 1024 pixels, compression 90, subformat 0 and 300
					// dpi.
					ExportToImage( _path, _extent,
								   1024, 1024,
								   90, 0, 300
								 ) ;
				}

				/// <summary>
				///   Export current view to a image file.
				/// </summary>
				/// <remarks>
				///   If size parameters leave empty, they are computed from
				///   aspect ratio.
				/// </remarks>
				/// <param name="_path">
				///   image file path
				/// </param>
				/// <param name="_extent">
				///   extent to be exported
				/// </param>
				/// <param name="_width">
				///   image width in pixels
				/// </param>
				/// <param name="_height">
				///   image height in pixels
				/// </param>
				/// <param name="_compression">
				///   image compression in percents
				/// </param>
				/// <param name="_subformat">
				///   image sub format
				/// </param>
				/// <param name="_dpi">
				///   Dots Per Inch resolution in metafiles.
				/// </param>
				public void ExportToImage( string _path,
										   DRAROVEL_Extent _extent,
										   int _width, int _height,
										   int _compression, 
										   int _subformat,
										   int _dpi
										  )
				{
					if( !__Global.iV( 3052 ) )
						return;


						// No export is started while a paint or another export is under way; see
						// FInPaint below.
						if ( FInPaint > 0 )
							return ;

						if ( __Global.GisIsNoWorld( _extent ) )
							return ;

						int i ;
						object oldPaintState  = null;

						DRAROVEL_Extent ext = _extent ;
						string     ext_str = __Global.GetFileExt( _path ) ;

						LabelsReg.Reset();

					try
					{
						oldPaintState = storePaintState() ;
						try
						{
							int width  = _width ;
							int height = _height ;
							// With both sizes 0 the height becomes 1024 and the width follows the
							// extent ratio. For example, an extent 2000 wide and 1000 high gives a
							// width of 2048. If only the width is given, say 500, the height
							// becomes 1000 / 2000 * 500 = 250.
							if ( ( width == 0 ) && ( height == 0 ) )
								height = 1024;
							if ( width == 0 )
								width = (int)LorlaRel.RTL.__Global.Round( (ext.XMax - ext.XMin) / (ext.YMax - ext.YMin) * height );
							if ( height == 0 )
								height = (int)LorlaRel.RTL.__Global.Round( (ext.YMax - ext.YMin) / (ext.XMax - ext.XMin) * width );

							// The extent is adjusted to the final pixel size only after that size
							// is known.
							ext = GisNormalizeVisibleRect( _extent, width, height );

							if      ( __Global.SameText( __Global._rsrc( 32944 ), ext_str ) )
								FDeviceBigImage = new DRAROVEL_FileBMP ( _path, ext, width, height, _compression, _subformat, _dpi, CS );
							else if ( __Global.SameText( __Global._rsrc( 32956 ), ext_str ) )
								FDeviceBigImage = new DRAROVEL_FileTIFF( _path, ext, width, height, _compression, _subformat, _dpi, CS );
							else if ( __Global.SameText( __Global._rsrc( 32968 ), ext_str ) )
								FDeviceBigImage = new DRAROVEL_FilePNG ( _path, ext, width, height, _compression, _subformat, _dpi, CS );
							else if ( __Global.SameText( __Global._rsrc( 32980 ), ext_str ) )
								FDeviceBigImage = new DRAROVEL_FileJPEG( _path, ext, width, height, _compression, _subformat, _dpi, CS );
							else
							{
								DRAROVEL_FilePixelStoreAbstract2 gisPixelStore ;
								DRAROVEL_FileGDAL fileGDAL ;

								// The probe instance is only used for Prerecognize and is always
								// freed; the store that is kept is built again with the full
								// export arguments.
								gisPixelStore = new DRAROVEL_FilePixelStoreAdo2() ;
								try
								{
									if ( gisPixelStore.Prerecognize( _path ) )
										FDeviceBigImage = new DRAROVEL_FilePixelStoreAdo2( _path, ext, width, height, _compression, _subformat, _dpi, CS );
								}
								finally
								{
									freeObject( ref gisPixelStore );
								}

								if ( FDeviceBigImage == null )
								{
									gisPixelStore = new DRAROVEL_FilePixelStoreSqlite2() ;
									try
									{
										if ( gisPixelStore.Prerecognize( _path ) )
											FDeviceBigImage = new DRAROVEL_FilePixelStoreSqlite2( _path, ext, width, height, _compression, _subformat, _dpi, CS );
									}
									finally
									{
										freeObject( ref gisPixelStore );
									}
								}

								if ( FDeviceBigImage == null )
								{
									gisPixelStore = new DRAROVEL_FilePixelStoreAdoNet2() ;
									try
									{
										if ( gisPixelStore.Prerecognize( _path ) )
											FDeviceBigImage = new DRAROVEL_FilePixelStoreAdoNet2( _path, ext, width, height, _compression, _subformat, _dpi, CS );
									}
									finally
									{
										freeObject( ref gisPixelStore );
									}
								}

								if ( FDeviceBigImage == null )
								{
									gisPixelStore = new DRAROVEL_FilePixelStoreLibpq2() ;
									try
									{
										if ( gisPixelStore.Prerecognize( _path ) )
											FDeviceBigImage = new DRAROVEL_FilePixelStoreLibpq2( _path, ext, width, height, _compression, _subformat, _dpi, CS );
									}
									finally
									{
										freeObject( ref gisPixelStore );
									}
								}

								if ( FDeviceBigImage == null )
								{
									// The GDAL probe is built with the same arguments. A second
									// instance is the one kept, and its dataset is built before
									// painting.
									fileGDAL = new DRAROVEL_FileGDAL( _path, ext, width, height, _compression, _subformat, _dpi, CS );
									try
									{
										if ( fileGDAL.CanCreateDataset( false ) )
										{
											FDeviceBigImage = new DRAROVEL_FileGDAL( _path, ext, width, height, _compression, _subformat, _dpi, CS );
											try
											{
												(FDeviceBigImage as DRAROVEL_FileGDAL).BuildDataset( false );
											}
											catch ( Exception )
											{
												freeObject( ref FDeviceBigImage );
												throw;
											}
										}
									}
									finally
									{
										freeObject( ref fileGDAL );
									}
								}

								if ( FDeviceBigImage == null )
									throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEEXTENSION ), __Global.GetSafeSQLPath( _path ), 0 );
							}

							// The busy state is released in the finally block below on every path.
							BusyPrepare( this, LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_EXPORT ), new object[] { __Global.GetFileName( _path ) } ) ) ;

							try
							{
								if ( FDeviceBigImage != null )
								{
									FDeviceBigImage.Busy += new DRAROVEL_BusyEvent( FireEventBusy ) ;
									try
									{
										// With the big image device set, PaintFull renders into
										// FDeviceBigImage instead of the window; the device goes
										// back to the window in the finally block.
										this.Device = DRAROVEL_Device.gisDeviceBigImage ;
										// Fonts are scaled to the export resolution, not the
										// screen one.
										this.Canvas.Font.PixelsPerInch = _dpi;

										// The extent is set while locked, so the change does not
										// trigger a repaint of its own.
										this.Lock() ;
											this.VisibleExtent = ext ;
										this.Unlock() ;

										FDeviceGhost.Lock() ;
										try
										{
											// The ghost format is reset under its own lock before
											// the full paint.
											FDeviceGhost.SetGhostFormat( 0, 0 ) ;
										}
										finally
										{
											FDeviceGhost.Unlock() ;
										}

										PaintFull( new PaintEventArgs( CreateGraphics(), ClientRectangle ) ) ;
										// Layers are made dormant after the full render, before
										// the file is finalised.
										for ( i = 0; i < Items.Count; i++ )
											( Items[ i ] as DRAROVEL_LayerAbstract ).Dormant();

										// FInPaint is raised while writing, so an export started
										// from a busy event returns early.
										FInPaint ++;
										try
										{
											FDeviceBigImage.FinalizeWrite();
										}
										finally
										{
											FInPaint --;
										}
									}
									finally
									{
										FDeviceBigImage.Busy -= new DRAROVEL_BusyEvent( FireEventBusy ) ;
									}
								}
							}
							finally
							{
								BusyRelease( this ) ;
								// The shared FDeviceBigImage field is freed and cleared whether or
								// not the export succeeded.
								freeObject( ref FDeviceBigImage );
								this.Device            = DRAROVEL_Device.gisDeviceWindow;
							}
						}
						finally
						{
							restorePaintState( ref oldPaintState ) ;
						}
					}
						catch ( Exception ex )
						{
							notifyPaintExceptionEvent ("DRAROVEL_Viewer",  ex  );
						}
				}

				/// <summary>
				///   Export current view to a grid file.
				///   If size parameters leave empty, they are computed from
				///   aspect ratio.
				/// </summary>
				/// <remarks>
				///   If size parameters leave empty, they are computed from
				///   aspect ratio.
				/// </remarks>
				/// <param name="_path">
				///   image file path
				/// </param>
				/// <param name="_extent">
				///   extent to be exported
				/// </param>
				public void ExportToGrid( string _path,
										  DRAROVEL_Extent _extent
										  )
				{
					// The defaults are 1024 x 1024 cells, compression 90 and subformat 0; grid
					// stores always get 300 dpi.
					ExportToGrid( _path, _extent,
								  1024, 1024,
								  90, 0
								) ;
				}

				/// <summary>
				///   Export current view to a grid file.
				///   If size parameters leave empty, they are computed from
				///   aspect ratio.
				/// </summary>
				/// <remarks>
				///   If size parameters leave empty, they are computed from
				///   aspect ratio.
				/// </remarks>
				/// <param name="_path">
				///   image file path
				/// </param>
				/// <param name="_extent">
				///   extent to be exported
				/// </param>
				/// <param name="_width">
				///   image width in pixels
				/// </param>
				/// <param name="_height">
				///   image height in pixels
				/// </param>
				/// <param name="_compression">
				///   image compression in percents
				/// </param>
				/// <param name="_subformat">
				///   image subformat
				/// </param>
				public void ExportToGrid( string _path,
										  DRAROVEL_Extent _extent,
										  int _width, int _height,
										  int _compression, 
										  int _subformat
										)
				{
					if( !__Global.iV( 3056 ) )
						return;

							// The grid is read and written in square tiles of 512 x 512 cells.
							const int tile_size = 512 ;

							int i, j ;
							string     ext_str = __Global.GetFileExt( _path ) ;

							DRAROVEL_Extent ext = _extent ;
							DRAROVEL_Extent pixelsExtent = new DRAROVEL_Extent() ;

							if ( FInPaint > 0 )
								return ;

							if ( __Global.GisIsNoWorld( _extent ) )
								return ;

							ext = _extent ;
							LabelsReg.Reset();

							int width  = _width ;
							int height = _height ;
							if ( ( width == 0 ) && ( height == 0 ) )
								height = 1024 ;
							if ( width == 0 )
								width = (int)LorlaRel.RTL.__Global.Round( (ext.XMax - ext.XMin) / (ext.YMax - ext.YMin) * height );
							if ( height == 0 )
								height = (int)LorlaRel.RTL.__Global.Round( (ext.YMax - ext.YMin) / (ext.XMax - ext.XMin) * width );

							DRAROVEL_FilePixel grdStore = null ;

							if      ( __Global.SameText( __Global._rsrc( 32992 ), ext_str ) )
								grdStore = new DRAROVEL_FileFLT( _path, ext, width, height, _compression, _subformat, 300, CS );
							else if ( __Global.SameText( __Global._rsrc( 33004 ), ext_str ) )
								grdStore = new DRAROVEL_FileGRD( _path, ext, width, height, _compression, _subformat, 300, CS );
							else
							{
								DRAROVEL_FilePixelStoreAbstract2 gisPixelStore ;
								DRAROVEL_FileGDAL fileGDAL ;

								if ( grdStore == null )
								{
									gisPixelStore = new DRAROVEL_FilePixelStoreAdo2() ;
									try
									{
										if ( gisPixelStore.Prerecognize( _path ) )
											grdStore = new DRAROVEL_FilePixelStoreAdo2( _path, ext, width, height, _compression, _subformat, 300, CS );
									}
									finally
									{
										freeObject( ref gisPixelStore );
									}
								}

								if ( grdStore == null )
								{
									gisPixelStore = new DRAROVEL_FilePixelStoreSqlite2() ;
									try
									{
										if ( gisPixelStore.Prerecognize( _path ) )
											grdStore = new DRAROVEL_FilePixelStoreSqlite2( _path, ext, width, height, _compression, _subformat, 300, CS );
									}
									finally
									{
										freeObject( ref gisPixelStore );
									}
								}

								if ( grdStore == null )
								{
									gisPixelStore = new DRAROVEL_FilePixelStoreAdoNet2() ;
									try
									{
										if ( gisPixelStore.Prerecognize( _path ) )
											grdStore = new DRAROVEL_FilePixelStoreAdoNet2( _path, ext, width, height, _compression, _subformat, 300, CS );
									}
									finally
									{
										freeObject( ref gisPixelStore );
									}
								}

								if ( grdStore == null )
								{
									gisPixelStore = new DRAROVEL_FilePixelStoreLibpq2() ;
									try
									{
										if ( gisPixelStore.Prerecognize( _path ) )
											grdStore = new DRAROVEL_FilePixelStoreLibpq2( _path, ext, width, height, _compression, _subformat, 300, CS );
									}
									finally
									{
										freeObject( ref gisPixelStore );
									}
								}

								if ( grdStore == null )
								{
									fileGDAL = new DRAROVEL_FileGDAL( _path, ext, width, height, _compression, _subformat, 300, CS );
									try
									{
										if ( fileGDAL.CanCreateDataset( true ) )
										{
											grdStore = new DRAROVEL_FileGDAL( _path, ext, width, height, _compression, _subformat, 300, CS );
											(grdStore as DRAROVEL_FileGDAL).BuildDataset( true );
										}
									}
									finally
									{
										freeObject( ref fileGDAL );
									}
								}
							}

							if ( grdStore == null )
								throw new EGIS_Exception ( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEEXTENSION ), __Global.GetSafeSQLPath ( _path ), 0 ) ;

							try
							{
								BusyPrepare( this, LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_EXPORT ), new object[] { __Global.GetFileName( _path ) } ) ) ;
								// The progress total uses whole tiles per axis, at least 1 each.
								// For example, 2048 x 1024 cells gives 4 * 2 = 8.
								int tot_q = (int)LorlaRel.RTL.__Global.Round( LorlaRel.RTL.__Global.Max( width  / tile_size, 1 ) *
																			  LorlaRel.RTL.__Global.Max( height / tile_size, 1 ) ) ;
								int cnt_q = 0 ;

								if ( grdStore != null )
								{
									for ( i = 0; i < width; i += tile_size )
									{
										for ( j = 0; j < height; j += tile_size )
										{
											// The tile extent is in map units. X grows with i from
											// XMin, while Y falls from YMax because row 0 is the
											// top row. For example, an extent 2048 units wide
											// exported at 2048 pixels gives one unit per cell, so
											// the tile at i = 512 spans XMin + 512 to XMin + 1024.
											pixelsExtent.XMin = ext.XMin + (i + 0   ) * ((ext.XMax - ext.XMin) / width );
											pixelsExtent.XMax = ext.XMin + (i + tile_size) * ((ext.XMax - ext.XMin) / width );
											pixelsExtent.YMax = ext.YMax - (j + 0   ) * ((ext.YMax - ext.YMin) / height );
											pixelsExtent.YMin = ext.YMax - (j + tile_size) * ((ext.YMax - ext.YMin) / height );

											float[][] gridRect = null ;
											LorlaRel.RTL.__Global.SetLength( ref gridRect, tile_size, tile_size );

											// Cells are prefilled with -99999 so that cells no
											// layer covers keep that value.
											for ( int l=0; l<tile_size; l++ )
												for ( int m=0; m<tile_size; m++ )
													gridRect[ l ][ m ] = (float)-99999 ;
										
											// The return value is ignored, so a tile with no pixel
											// layer data is written with the fill value.
											GetGrid( pixelsExtent, gridRect ) ;

											grdStore.WriteGrid( i, j, gridRect ) ;
		
											cnt_q ++ ;
											bool abort = false ;
											BusyShake ( this, cnt_q, tot_q, ref abort ) ;
											// An abort returns at once; the finally block still
											// releases the busy state and frees the store, but
											// FinalizeWrite is not called.
											if ( abort )
												return ;
										}
									}

									grdStore.Busy += new DRAROVEL_BusyEvent( FireEventBusy ) ;
									try
									{
										// FInPaint is raised while finalising, so a nested export
										// returns early.
										this.FInPaint ++ ;
										try
										{
											grdStore.FinalizeWrite();
										}
										finally
										{
											this.FInPaint -- ;
										}
									}
									finally
									{
										grdStore.Busy -= new DRAROVEL_BusyEvent( FireEventBusy ) ;
									}
								}
							}
							finally
							{
								BusyRelease( this ) ;
								freeObject( ref grdStore );
							}
				}

				/// <summary>
				///   Delete all modifications in layers that have been not commited.
				/// </summary>
				public void RevertAll()
				{
					for ( int i = 0; i < Items.Count; i++ )
						( Items[i] as DRAROVEL_LayerAbstract ).RevertAll();
				}

				/// <summary>
				///   Save project to its original name.
				/// </summary>
				public void SaveProject()
				{
					SaveProject( _relativepath: true ) ;
				}

				/// <summary>
				///   Save project to its original name.
				/// </summary>
				/// <param name="_relativepath">
				///   if True a relative path will be used ( true by default )
				/// </param>
				public void SaveProject( bool _relativepath )
				{
					if ( __Global.iV( 3060 ) )
						return ;

					// iUponSave counts nested saves and always drops back in the finally block.
					iUponSave ++ ;
					try
					{
						if ( ProjectFile != null )
							ProjectFile.UseRelativePath = _relativepath ;

						// The project is only rebuilt and saved when it has both a project file
						// and a name; layer configs are written in any case.
						if ( ( ProjectFile != null ) &&
							 ( !__Global.IsStringEmpty( ProjectName ) ) )
							ProjectFile.BuildProject( this );

						WriteConfig();

						DRAROVEL_LayerAbstract lyr ;
						for ( int i=0; i<Items.Count; i++ )
						{
							lyr = Items[ i ] as DRAROVEL_LayerAbstract ;

							lyr.WriteConfig() ;
							if ( ( lyr.ConfigFile != null ) &&
								 ( lyr.ConfigFile.MustSave ) &&
								 ( lyr.UseConfig )
							   )
							{
								try
								{
									lyr.ConfigFile.Save() ;
								}
								catch ( Exception )
								{
									// When saving the layer config file fails, the config is
									// written once more with UseConfig off. UseConfig is then
									// turned back on, and the pending save is cleared so it is not
									// tried again.
									lyr.UseConfig = false ;
									lyr.WriteConfig();
									lyr.UseConfig = true  ;
									lyr.ConfigFile.ClearSave() ;
								}
							}
						}

						// Layers in the hierarchy also write their config, after the viewer items.
						for ( int i=0; i<Hierarchy.Layers.Count; i++ )
						{
							lyr = Hierarchy.Layers[ i ] as DRAROVEL_LayerAbstract ;

							lyr.WriteConfig() ;
						}

						if ( ( ProjectFile != null ) &&
							 ( !__Global.IsStringEmpty( ProjectName ) ) )
						{
							ProjectFile.Save() ;
							FIsModified       = false ;
							Hierarchy.IsModified = false ;
						}
					}
					finally
					{
						iUponSave -- ;
					}
				}

				/// <summary>
				///   Save project to a new path.
				/// </summary>
				/// <param name="_path">
				///   project path
				/// </param>
				public void SaveProjectAs( string _path )
				{
					SaveProjectAs( _path, _relativepath: true ) ;
				}

				/// <summary>
				///   Save project to a new path.
				/// </summary>
				/// <param name="_path">
				///   project path
				/// </param>
				/// <param name="_relativepath">
				///   if True a relative path will be used (true by default)
				/// </param>
				public void SaveProjectAs( string _path, bool _relativepath )
				{
					if ( __Global.iV( 3064 ) )
						return ;

					DRAROVEL_LayerAbstract lyr ;
					iUponSave ++ ;
					try
					{
						bool saved = false ;
						try
						{
							DRAROVEL_IniProject tmpPrj = new DRAROVEL_IniProject( null, _path );
							try
							{
								// The contents of the current project are copied first, so the new
								// file keeps entries that BuildProject does not rebuild.
								DRAROVEL_StringList l = new DRAROVEL_StringList() ;
								try
								{
									if ( ProjectFile != null )
										ProjectFile.IniObj.GetStrings( l );
									tmpPrj.IniObj.SetStrings( l );
								}
								finally
								{
									freeObject( ref l ) ;
								}

								// The new project replaces the current one while it is built. If
								// anything fails the original is put back, and it is only freed
								// after a successful save.
								DRAROVEL_IniProject tmpPrjOrg = FProjectFile ;
								FProjectFile      = tmpPrj  ;
								try
								{
									ProjectFile.UseRelativePath = _relativepath ;
									ProjectFile.BuildProject( this );

									WriteConfig();

									for ( int i=0; i<Items.Count; i++ )
									{
										lyr = Items[ i ] as DRAROVEL_LayerAbstract ;

										lyr.WriteConfig() ;
										if ( ( lyr.ConfigFile != null ) &&
											 ( lyr.ConfigFile.MustSave ) &&
											 ( lyr.UseConfig ) )
										{
											try
											{
												lyr.ConfigFile.Save() ;
											}
											catch ( Exception )
											{
												lyr.UseConfig = false ;
												lyr.WriteConfig();
												lyr.UseConfig = true  ;
												lyr.ConfigFile.ClearSave() ;
											}
										}
									}

									for ( int i=0; i<Hierarchy.Layers.Count; i++ )
									{
										lyr = Hierarchy.Layers[ i ] as DRAROVEL_LayerAbstract ;

										lyr.WriteConfig() ;
									}

									ProjectFile.Save();

									FProjectName = _path ;
									saved = true ;
									freeObject( ref tmpPrjOrg ) ;
								}
								catch ( Exception )
								{
									FProjectFile = tmpPrjOrg ;
									throw ;
								}
							}
							finally
							{
								// The new project object is freed unless it became the project
								// file.
								if ( !saved )
									freeObject( ref tmpPrj ) ;
							}
						}
						catch ( Exception )
						{
							throw ;
						}

						FIsModified = false ;
						Hierarchy.IsModified = false ;
					}
					finally
					{
						iUponSave -- ;
					}
				}
		#endregion
		}
		#endregion // encapsulation
	#endregion // types
}
