using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LorlaRel.RTL;

namespace LorlaRel.NDK {
/// <summary>
/// Standard projects container.
/// </summary>
/// <remarks>
/// LorlaRel compatible projects are containers organizing various layers into one component.
/// </remarks>
public partial class DRAROVEL_Viewer : DRAROVEL_BaseControl {
	#region DRAROVEL_Viewer close
		#region DRAROVEL_Viewer dispose
	/// <summary>
	/// Dispose instance.
	/// </summary>
	/// <param name="_disposing">True if resources should be disposed
	/// otherwise False</param>
	protected override void Dispose(
		   bool _disposing
	   )
	{
		// Guards against running doDestroy twice when Dispose is called more than once;
		// uponDestroy also makes Close skip work that touches the UI.
		if ( !uponDestroy ) {
			uponDestroy = true;
			doDestroy() ;
		}

		base.Dispose( _disposing );
	}
		#endregion DRAROVEL_Viewer dispose
	#endregion DRAROVEL_Viewer close

	#region Subscribe

	/// <summary>
	/// Subscribe a control to the viewer events.
	/// </summary>
	/// <param name="_control">
	/// control to be subscribed
	/// </param>
	public void Subscribe(
		   IGIS_Subscribe _control
	   )
	{
		// Null and duplicate subscribers are ignored, so each control is notified at most once per
		// event.
		if ( _control != null && lstSubscribers.IndexOf( _control ) < 0 )
			lstSubscribers.Add( _control ) ;
	}

	/// <summary>
	/// Unsubscribe a control from the viewer events.
	/// </summary>
	/// <param name="_control">
	/// control to be unsubscribed
	/// </param>
	public void UnSubscribe(
		   IGIS_Subscribe _control
	   )
	{
		lstSubscribers.Remove( _control ) ;
	}

	/// <summary>
	/// Notify all subscribed controls about an event.
	/// </summary>
	/// <param name="_event">
	/// event code
	/// </param>
	/// <param name="_context">
	/// event context
	/// </param>
	public void NotifySubscribers(
		   int _event ,
		   object _context
	   )
	{
		for ( int i = 0; i < lstSubscribers.Count; i++ )
			( lstSubscribers[i] as IGIS_Subscribe ).SubscribedEvent( this, _event, _context ) ;
	}

	#endregion Subscribe

	#region Lock

	/// <summary>
	/// Lock viewer invalidation.
	/// </summary>
	public void Lock(
		)
	{
		FLocked.Level = FLocked.Level + 1 ;
	}

	/// <summary>
	/// Unlock viewer invalidation; invalidates the extent modified while locked.
	/// </summary>
	public void Unlock(
		)
	{
		// Clamped at zero so an extra Unlock cannot drive the level negative and block later
		// invalidation.
		FLocked.Level = LorlaRel.RTL.__Global.Max( FLocked.Level - 1, 0 ) ;
		if ( FLocked.Level == 0 ) {
			// The extent collected while locked is redrawn once when the last lock is released.
			if ( FLocked.Modified )
				InvalidateExtent( FLocked.Extent, FLocked.Mode ) ;
			FLocked.Modified = false ;
		}
	}

	#endregion Lock

#region HourGlass

	/// <summary>
	/// Interrupt action performed in modal window.
	/// </summary>
	public void Interrupt(
		) 
	{
		if ( hourglassState.Lock > 0 ) hourglassState.Interrupted = true ;
	}

	/// <summary>
	/// Change cursor into hourglass.
	/// </summary>
	public void HourglassPrepare(
		) 
	{
		// Only the outermost prepare captures state; nested calls just raise the counter so the
		// original cursor is restored once.
		if ( hourglassState.Lock == 0 ) {
			uint tick = LorlaRel.RTL.Windows.GetTickCount() ;
			hourglassState.Handle = IntPtr.Zero ;
			Control wnd = this.Parent ;
			if ( wnd != null ) {
				// Walks to the top-level parent so Handle ends as the outermost window's handle.
				while ( wnd != null ) {
					hourglassState.Handle = wnd.Handle ;
					wnd = wnd.Parent ;
				}
			}
			else
				hourglassState.Handle = this.Handle ;
			hourglassState.Cursor  = this.Cursor ;
			hourglassState.Tick    = tick ;
			hourglassState.Changed = false  ;
			hourglassState.EscTick = tick ;
			hourglassState.Interrupted = false ;
		}
		hourglassState.Lock = hourglassState.Lock + 1 ;
	}

	/// <summary>
	/// Restore cursor changed into hourglass.
	/// </summary>
	public void HourglassRelease(
		) 
	{
		// Unbalanced release is rejected instead of letting the counter go negative.
		if (hourglassState.Lock == 0)
			throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_BAD_CALL), __Global._rsrc( ref __Global.GIS_RS_ERR_BAD_CALL), 0);

		hourglassState.Lock = hourglassState.Lock - 1 ;
		if ( hourglassState.Lock == 0 ) {
			this.Cursor            = hourglassState.Cursor ;
			hourglassState.Changed     = false ;
			hourglassState.Interrupted = false ;
			hourglassState.Handle      = IntPtr.Zero ;
		}
	}

	/// <summary>
	/// Refreshes the hourglass cursor, so the user would receive feedback that 
	/// a long-lasting operation is being performed. This function is reasonable 
	/// to be used inside long loops.
	/// </summary>
	/// <returns>
	/// True if interrupted by the user; otherwise false.
	/// </returns>
	public bool HourglassShake(
		) 
	{
		uint tick = LorlaRel.RTL.Windows.GetTickCount() ;
		// Unsigned tick subtraction stays correct across GetTickCount wraparound; the wait cursor
		// appears only after more than 500 ms of busy time.
		if ( !hourglassState.Changed && hourglassState.Lock>0L && ((tick-hourglassState.Tick) >(uint)500) ) {
			this.Cursor = Cursors.WaitCursor ;
			hourglassState.Tick = tick ;
		}

		// Messages are pumped and Escape checked at most once per 2500 ms to keep long loops
		// cheap.
		if ( (hourglassState.Lock>0) && ((tick - hourglassState.EscTick) > (uint)2500) ) {
			handlePaintArrived() ;

			hourglassState.EscTick = tick ;
			if ( hourglassStateEscPressed() ) {
				Interrupt() ;
			}
		}
		return hourglassState.Interrupted;
	}

	/// <summary>
	/// Refreshes the ANSI hourglass cursor, so the user would receive feedback 
	/// that a long-lasting operation is being performed. 
	/// This function is reasonable to be used inside long loops.
	/// </summary>
	/// <returns>
	/// True if interrupted by the user; otherwise false.
	/// </returns>
	public bool HourglassShakeEx(
		) 
	{
		// Zeroing EscTick makes the elapsed time exceed 2500 ms (except near tick zero), forcing a
		// message pump and Escape check on this call.
		hourglassState.EscTick = 0;
		return HourglassShake() ;
	}
#endregion HourGlass

#region readonly properties

		#region BusyPrepare

	/// <summary>
	/// Prepare cursors and push back busy text.
	/// </summary>
	/// <param name="_sender">
	/// a sender
	/// </param>
	/// <param name="_text">
	/// text to be shown on modal dialog and statusbar;
	/// if empty string then the default busy text will be used;
	///  if gisBusyInfinite, then showing of status bar will be skipped
	///  if gisBusyContinue, then current value will be continued
	/// </param>
	public void BusyPrepare(
		   object _sender ,
		   string _text
	   )
	{
		if ( __Global.IsStringEmpty( _text ) )
			FBusyText.AddObject(__Global._rsrc( ref __Global.GIS_RS_BUSY_DEFAULT),0);
		else if ( _text == DRAROVEL_Consts.GIS_BUSY_INFINITE ) 
			FBusyText.AddObject( "", 1 );
		else if ( _text == DRAROVEL_Consts.GIS_BUSY_CONTINUE ) 
			FBusyText.AddObject( "", 2 );
		else
			FBusyText.AddObject( _text,0);

		// getBusyState is read after the push, so its value reflects the new top entry of
		// FBusyText; below 2 the hourglass is used, below 1 the OnBusy event is also raised.
		int busyState = getBusyState();
		if (busyState < 2) HourglassPrepare() ;
		if (busyState < 1) {
			if (FOnBusy != null) FOnBusy(_sender, new DRAROVEL_BusyEventArgs (0, -1)) ;
		}
	} // BusyPrepare

		#endregion BusyPrepare

		#region BusyRelease

	/// <summary>
	/// Restore cursors and pop back busy text.
	/// </summary>
	/// <param name="_sender">
	/// a sender
	/// </param>
	public void BusyRelease(
		   object _sender
	   )
	{
		if ( FBusyText.Count == 0 )
			throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BAD_CALL ), __Global._rsrc( ref __Global.GIS_RS_ERR_BUSYPREPARE_MSG ),0 );

		// The state is read before the pop so release mirrors the prepare made for this same top
		// entry; popping first would pair the release with the wrong entry.
		int busyState = getBusyState();

		if (busyState < 2) HourglassRelease() ;
		if (busyState < 1) {
			if (FOnBusy!=null) FOnBusy(this, new DRAROVEL_BusyEventArgs(-1, -1));
		}
		// Popped last so that nested Prepare/Release pairs unwind in stack order.
		FBusyText.Delete( FBusyText.Count-1 );
	} // BusyRelease

		#endregion BusyRelease

		#region BusyShake

	/// <summary>
	/// Callback for busy state. Controls the progress and breaking condition.
	/// </summary>
	/// <param name="_sender">
	/// a sender
	/// </param>
	/// <param name="_pos">
	/// current position in calculations
	/// </param>
	/// <param name="_end">
	/// end position in calculations
	/// </param>
	/// <param name="_abort">
	/// if abort true then breaking process
	/// </param>
	public void BusyShake(
		   object _sender ,
		   int _pos ,
		   int _end ,
		   ref bool _abort
	   )
	{
		if ( FBusyText.Count <= 0 )
			throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BAD_CALL ), __Global._rsrc( ref __Global.GIS_RS_ERR_BUSYPREPARE_MSG ),0 );

		int busyState = getBusyState();
		// When the hourglass is skipped there is no Escape check, so the abort flag stays false
		// unless the OnBusy handler sets it.
		bool hourglassAbort = busyState < 2 ? this.HourglassShake() : false;
		if ( busyState < 1 && FOnBusy != null ) {
			DRAROVEL_BusyEventArgs evt = new DRAROVEL_BusyEventArgs(_pos, _end, _abort);
			try {
				FOnBusy(_sender, evt);
			}
			finally {
				// Copied back in finally so the handler's abort choice reaches the caller even if
				// the handler throws.
				_abort = evt.Abort ;
				object obj = evt ;
				__Global.FreeObject( ref obj ) ;
				evt = null ;
			}
		}
		else
			_abort = hourglassAbort ;
	} // BusyShake


		#endregion BusyShake

		#region Open

	/// <summary>
	/// Open Project.
	/// </summary>
	/// <param name="_path">
	/// path of project (could be project file or other supported file);
	/// if empty then commit
	/// </param>
	public void Open(
		   string _path
	   )
	{
		Open( _path, true ) ;
	}

	/// <summary>
	/// Open Project.
	/// </summary>
	/// <param name="_path">
	/// path of project (could be project file or other supported file);
	/// if empty then commit
	/// </param>
	/// <param name="_strict">
	/// if true then every layer is added and failures are reported;
	/// otherwise layers with nonexistent paths are skipped
	/// </param>
	public void Open(
		   string _path ,
		   bool _strict
	   )
	{
		try {
			if ( __Global.IsStringEmpty( _path ) ) return ;

			DRAROVEL_ImportProject import = new DRAROVEL_ImportProject( this )  ;

			try {
				if ( import.IsSupported( _path ) ) {
					// OpenEx with an empty path only closes the current project, giving the
					// importer an empty viewer to fill.
					OpenEx(null, "", _strict);
					import.Import(_path);
					return ;
				}
			}
			finally {
				object obj = import ;
				__Global.FreeObject( ref obj ) ;
				import = null ;
			}

			DRAROVEL_IniProject prj ;

			// Only the project extension (GIS_EXTENSION_PRJ) is read as an ini project; any other
			// path is opened as a single layer.
			if ( LorlaRel.RTL.__Global.CompareText( __Global.GetFileExt(_path), DRAROVEL_Utils.GIS_EXTENSION_PRJ ) == 0 )  
				prj = new DRAROVEL_IniProject(null, _path);
			else 
				prj = null ;
			OpenEx(prj, _path, _strict);
		}
		finally {
			FIsModified = false ;
		}
	}

	/// <summary>
	/// Open Project.
	/// </summary>
	/// <param name="_iniFile">
	/// opened DRAROVEL_IniProject file; if NULL class open project from file
	/// </param>
	/// <param name="_path">
	/// path of project (could be project file or other supported file);
	/// if empty then commit
	/// </param>
	public void OpenEx(
		   DRAROVEL_IniProject _iniFile ,
		   string _path
	   )
	{
		OpenEx( _iniFile, _path, true);
	}

	/// <summary>
	/// Open Project.
	/// </summary>
	/// <param name="_iniFile">
	/// opened DRAROVEL_IniProject file; if NULL class open project from file
	/// </param>
	/// <param name="_path">
	/// path of project (could be project file or other supported file);
	/// if empty then commit
	/// </param>
	/// <param name="_strict">
	/// if true then every layer is added and failures are reported;
	/// otherwise layers with nonexistent paths are skipped
	/// </param>
	public void OpenEx(
		   DRAROVEL_IniProject _iniFile ,
		   string _path ,
		   bool _strict
	   )
	{
		try
		{
			// Close runs before the empty-path check, so an empty path just clears the viewer.
			Close() ;
		    // Saved so Close can later restore the background color that ReadConfig may overwrite.
		    oldColor = __Global.ConvertColor(BackColor);
			if ( __Global.IsStringEmpty( _path ) )  return ;

			if ( FOnProjectOpen != null )
				FOnProjectOpen( this, new System.EventArgs() );

			FIsModified = false ;

			bool useBusy = false ;
			bool aborted = false ;
			string layerMissed = "" ;
			string dir = __Global.GetFileDir( _path ) ;
			try {
				if (_iniFile != null) {
					FProjectFile = _iniFile ;
					BusyPrepare( this, LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_OPEN), new object[] { __Global.GetFileNameNoExt( _path ) } ) ) ;
					useBusy = true ;
					BusyShake( this, 1, 100, ref aborted ) ;

					ReadConfig() ;

					BusyShake( this, 5, 100, ref aborted );

					FProjectName = _path ;
					try {
						// Locked so adding many layers causes one invalidation at Unlock rather
						// than one per layer.
						Lock() ;

						DRAROVEL_LayerAbstract l ;
						int count = FProjectFile.PrjLayersCount ;
						for ( int i = 1; i <= count; i++ ) {
							// Progress goes from 5 to 100 across layers, e.g. layer 2 of 4 gives
							// round(5 + 2*95/4) = 53.
							BusyShake( this, (int) LorlaRel.RTL.__Global.Round( 5+i*95.0/FProjectFile.PrjLayersCount ), 100, ref aborted);
							l = __Global.GisCreateLayer( FProjectFile[i],
														 __Global.GetPathAbsolute(dir, FProjectFile.get_PrjLayerPath(i)) );
							if ( l != null ) {
								// In non-strict mode a layer whose resolved path is neither a file
								// nor a server path is dropped silently.
								if ( _strict || __Global.IsFileOrServerPath(__Global.GetPathAbsolute(dir, l.Path)) ) {
									try {
										this.Add( l );
									}
									catch (Exception e) {
										object obj = l ;
										__Global.FreeObject( ref obj ) ;
										l = null ;
										layerMissed = layerMissed + "\r\n" + e.Message;
										// A failed Add is collected, not thrown, so remaining
										// layers still load; all failures are raised together
										// after cleanup.
										continue;
									}
									string cfgOld = l.ConfigName;
									l.ConfigName = __Global.GetPathAbsolute(dir, FProjectFile.get_PrjLayerConfig(i));
									// Config is re-read only when the project points the layer at
									// a different config file.
									if ( l.ConfigName != cfgOld )
										l.ReadConfig();
								}
							}
							else {
								object obj = l ;
								__Global.FreeObject( ref obj ) ;
								l = null ;
							}
							if (aborted) break ;
						}
						// update hierarchy
						this.AddHierarchy();

						FullExtent() ;

						// Selects the project's general section before reading the saved visible
						// extent; current values are the fallbacks.
						FProjectFile.SetLayer(null) ;
						DRAROVEL_Extent ext = new DRAROVEL_Extent() ;
						ext.XMin = FProjectFile.ReadFloat("VisibleXMin", this.VisibleExtent.XMin);
						ext.XMax = FProjectFile.ReadFloat("VisibleXMax", this.VisibleExtent.XMax);
						ext.YMin = FProjectFile.ReadFloat("VisibleYMin", this.VisibleExtent.YMin);
						ext.YMax = FProjectFile.ReadFloat("VisibleYMax", this.VisibleExtent.YMax);
						this.VisibleExtent = ext ;
					}
					finally {
						Unlock() ;
						FIsModified = false ;
					}
				}
				else {
					DRAROVEL_LayerAbstract l = __Global.GisCreateLayer( "",_path );
					if ( l != null )
						try {
							this.Add(l) ;
							this.AddHierarchy() ;
							FullExtent() ;
						}
						catch {
							object obj = l ;
							__Global.FreeObject( ref obj ) ;
							l = null ;
							throw ;
						}
				}
			}
			finally {
				{
					//recalculate CS
				  for (int i = 0; i < this.Items.Count; i++) 
					if( ( this.Items[i] as DRAROVEL_LayerAbstract ).CS is DRAROVEL_CSUnknownCoordinateSystem ) {
						CS = null;
						break;
					}
				}
				if (useBusy) BusyRelease( this );
				FIsModified = false;

				if ( !__Global.IsStringEmpty(layerMissed) )
					throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_LAYERMISSED), layerMissed,0);
			}
		}
		finally {
			FIsModified = false;
		}
	}

	/// <summary>
	/// Close actual project.
	/// </summary>
	public virtual void Close(
		) 
	{
		if ( FOnProjectClose != null )
			FOnProjectClose( this, new System.EventArgs() );

		if ( Editor != null )
			Editor.EndEdit ();

		// int.MaxValue marks that no background color has been saved yet.
		if (oldColor!= int.MaxValue) BackColor = __Global.ConvertColor(oldColor);

		if ( Items.Count > 0 )
			__Global.GisPasswordList().Clear() ;

		if ( FHierarchy != null && !uponDestroy )
			FHierarchy.ClearGroups() ;

		// Walked backwards so layers are freed in reverse order of addition.
		for ( int i=Items.Count-1; i>= 0; i-- ) {
			DRAROVEL_LayerAbstract l = Items[i] as DRAROVEL_LayerAbstract ;
			if ( FOnLayerDelete != null )
				FOnLayerDelete( this, new DRAROVEL_LayerEventArgs( l) ) ;

			if ( Editor != null && Editor.SnapLayer == l ) {
				Editor.SnapLayer = null;
			}

			object obj = l ;
			__Global.FreeObject( ref obj ) ;
			l = null;
		}

		FProjectName = "" ;
		object prj = FProjectFile ;
		__Global.FreeObject( ref prj ) ;
		FProjectFile = null ;
		FZoom = 1.0031415926535898 ;
		#region restore old properties
		if (oldProperties.Modified) {
			BackColor = oldProperties.Color;
			IncrementalPaint = oldProperties.IncrementalPaint;
			CodePage = oldProperties.CodePage;
			OutCodePage = oldProperties.OutCodePage;
			oldProperties.Modified = false;
		}
		#endregion

		if ( !uponDestroy ) {
			this.Update() ;
			CS = null;
		}
	} // Close


		#endregion Open

		#region ReadConfig

	/// <summary>
	/// Read viewer configuration from project.
	/// </summary>
	public void ReadConfig(
		) 
	{
		if ( ProjectFile == null )
			return ;

		int code;
		string wkt;

		DRAROVEL_IniProject prj = ProjectFile;
		prj.SetLayer(null);
		#region save old properties
		// Snapshot lets Close restore the viewer properties that the project overrides.
		oldProperties.Modified = true;
		oldProperties.Color = this.BackColor;
		oldProperties.IncrementalPaint = this.IncrementalPaint;
		oldProperties.CodePage = this.CodePage;
		oldProperties.OutCodePage = this.OutCodePage;
		#endregion
		CodePage      = prj.ReadInteger("CodePage", __Global.GisSystemCodePage());
		ProjectFile.GisCodePage = this.OutCodePage;
		ProjectFile.SysCodePage = __Global.GisSystemCodePage();
		BackColor     = prj.ReadColor  ("BackgroundColor"  , BackColor);
		
		IncrementalPaint = prj.ReadBoolean("IncrementalPaint", this.IncrementalPaint);

		code = prj.ReadInteger("CS_EPSG", 0);
		wkt  = prj.ReadString ("CS_WKT", "");

		if(code > 0 || !__Global.IsStringEmpty(wkt)) 
		{
			if ( code > 0 )
				FCS = DRAROVEL_CSFactory.ByEPSG(code);
			else
				FCS = __Global.CSUnknownCoordinateSystem();

			// A code that yields no valid EPSG falls back to the WKT text.
			if(FCS.EPSG <= 0)
				FCS = DRAROVEL_CSFactory.ByWKT(wkt);
		}
	} // ReadConfig


		#endregion ReadConfig

		#region RereadConfig

	/// <summary>
	/// Reread layers configuration from actually setting projection.
	/// </summary>
	public void RereadConfig(
		) 
	{
		
		if ( ProjectFile != null )
			ReadConfig() ;

		for ( int i=Items.Count-1; i>= 0; i-- ) {
			DRAROVEL_LayerAbstract l = Items[i] as DRAROVEL_LayerAbstract ;
			l.RereadConfig();
		}   
	}

		#endregion RereadConfig

		#region WriteConfig

	/// <summary>
	/// Write viewer configuration to project.
	/// </summary>
	public void WriteConfig(
		) 
	{
		if ( ProjectFile == null )
			return ;

		// Zero code pages are replaced by the system code page before saving.
		if ( CodePage == 0 ) CodePage = __Global.GisSystemCodePage();
		if ( OutCodePage == 0) OutCodePage = __Global.GisSystemCodePage();

		DRAROVEL_IniProject gini = ProjectFile ;
		gini.SetLayer(null) ;
		gini.WriteColor("BackgroundColor" , this.BackColor             , System.Drawing.Color.White ) ;
		gini.WriteBoolean ("IncrementalPaint", this.IncrementalPaint, true );
		gini.WriteInteger("CodePage"       , this.CodePage, 0) ;
		ProjectFile.WriteFloat  ("VisibleXMin" , this.VisibleExtent.XMin, 0 ) ;
		ProjectFile.WriteFloat  ("VisibleXMax" , this.VisibleExtent.XMax, 0 ) ;
		ProjectFile.WriteFloat  ("VisibleYMin" , this.VisibleExtent.YMin, 0 ) ;
		ProjectFile.WriteFloat  ("VisibleYMax" , this.VisibleExtent.YMax, 0 ) ;
		// EPSG codes of 7000000 and above are not written as codes; the full WKT is stored
		// instead.
		if ( CS.EPSG < 7000000 ) {
			ProjectFile.WriteInteger("CS_EPSG",
										CS.EPSG, 0);   
			ProjectFile.WriteString ("CS_WKT" ,
										"" , "");
		}
		else {
			ProjectFile.WriteInteger("CS_EPSG",
										0, 0);   
			ProjectFile.WriteString ("CS_WKT" ,
										CS.FullWKT, "");
		}
	} // WriteConfig


		#endregion WriteConfig

		#region Add

	/// <summary>
	/// Add layer.
	/// </summary>
	/// <param name="_layer">
	/// layer to add
	/// </param>
	public void Add(
		   DRAROVEL_LayerAbstract _layer
	   )
	{
		_layer.Viewer = this ;
		if ( _layer.SubLayers != null ) {
		    for (int i = 0; i < _layer.SubLayers.Count; i++)
				if (_layer.SubLayers[i] is DRAROVEL_LayerAbstract)
					(_layer.SubLayers[i] as DRAROVEL_LayerAbstract).Viewer = this;
		}
		// Name is taken from the file name, then the LAYER or RECORDSET SQL parameters, then the
		// server name, then a default, and made unique.
		if ( __Global.IsStringEmpty(_layer.Name) ){
			string fname ;
			if ( __Global.SafeFileExists( _layer.Path ) )
				fname = __Global.GetFileNameNoExt( _layer.Path ) ;
			else {
				DRAROVEL_StringList attrs = new DRAROVEL_StringList();
				try {
					__Global.ReadSQLParamsFromPath(_layer.Path, attrs);
					fname = attrs.get_Values("LAYER");
				}
				finally {
					object obj = attrs ;
					__Global.FreeObject( ref obj ) ;
					attrs = null;
				}

				if ( __Global.IsStringEmpty( fname ) ) {
					attrs = new DRAROVEL_StringList();
					try {
						__Global.ReadSQLParamsFromPath(_layer.Path, attrs);
						fname = attrs.get_Values("RECORDSET");
					}
					finally {
						object obj = attrs ;
						__Global.FreeObject( ref obj ) ;
						attrs = null;
					}
				}

				if ( __Global.IsStringEmpty( fname ) ) {
					fname = __Global.GetServerName( _layer.Path ) ;
					// A server name equal to the whole path carries no extra information, so it is
					// discarded.
					if ( fname == _layer.Path )
						fname = "";
				}

				if ( __Global.IsStringEmpty( fname ) )
					fname = __Global._rsrc( ref __Global.GIS_RS_GENERAL_DEFAULT_LAYERNAME) ;
			} 
			  
			_layer.Name = getUniqueLayerName( fname ) ;
		}
		
		if ( FOnLayerAdd != null )
		   FOnLayerAdd( this, new DRAROVEL_LayerEventArgs(_layer)) ;
		   
		if ( FOnPassword != null )
			_layer.FOnPassword = this.FOnPassword;
		if ( !_layer.FIsOpened )
			_layer.Prepare() ;
		if ( __Global.IsStringEmpty( _layer.Caption ) )
			_layer.Caption = _layer.Name;
		
		// The duplicate check runs after Prepare, which may have changed the name; a duplicate
		// throws before the layer is added to Items.
		if ( this.Get( _layer.Name) != null )
			   throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYEREXIST ), _layer.Name,0 );
			   
		
		this.Items.Add( _layer ) ;
		
		if ( ( ProjectFile != null ) && _layer.IsPersistent ) {
		   ProjectFile.SetLayer ( _layer );
		   ProjectFile.SetSection( 0 ) ;
		   _layer.applyConfigProjection(ProjectFile);
		}
		  
		// With metadata fakeopen set to true, inactive layers are added without being opened.
		if ( __Global.GisMetadata().get_Values( "fakeopen" ) != "true" || _layer.Active )
			_layer.Open() ;

		_layer.attachViewer();

		// The first layer added to a viewer with unknown CS defines the viewer CS.
		if ( FCS == __Global.CSUnknownCoordinateSystem() && this.Items.Count == 1 )
			FCS = _layer.CS ;

		RecalcExtent();
		    
		if ( _layer is DRAROVEL_LayerVector )
			(_layer as DRAROVEL_LayerVector).UseRTree = (_layer as DRAROVEL_LayerVector).UseRTree ;

		if ( _layer.IsPersistent ) FIsModified = true;
	} // Add

		#endregion Add

		#region AddHierarchy

	/// <summary>
	/// Add layer to group.
	/// </summary>
	public void AddHierarchy(
		) 
	{
		FHierarchy.ClearGroups() ;
		DRAROVEL_StringList others = new DRAROVEL_StringList() ;
		try {
			if ( this.ProjectFile != null )
				ProjectFile.IniObj.ReadSectionValues(DRAROVEL_Consts.GIS_INI_HIERARCHY_SECTION, others) ;

			// Hierarchy entries are sorted by index before parsing so groups are built in saved
			// order.
			others.Sort(new TListSortCompare(__Global.CompareIndexes));
			FHierarchy.ParseHierarchy(others);
			FHierarchy.AddOtherLayers();
			FHierarchy.IsModified = false;
		}
		finally {
			object obj = others ;
			__Global.FreeObject( ref obj ) ;
			others = null;
		}
	} // AddHierarchy

		#endregion AddHierarchy

		#region Get

	/// <summary>
	/// Search layer by name.
	/// </summary>
	/// <param name="_name">
	/// layer name; searched from the most top part of name
	/// </param>
	/// <returns>
	/// layer object with given name
	/// </returns>
	public DRAROVEL_LayerAbstract Get(
		   string _name
	   )
	{
		int i;
		int j;
		string lname, sname ;
		DRAROVEL_LayerAbstract result;

		result = null;
		if ( this.Items.Count == 0 )
			return result ;

		// A name with a separator is split into a top layer name and a sublayer name looked up
		// inside a compound layer.
		j = LorlaRel.RTL.__Global.Pos(DRAROVEL_Consts.GIS_LAYER_NAME_SEPARATOR, _name );
		if ( j >= __Global.StringFirst() ) {
			lname = LorlaRel.RTL.__Global.Copy( _name, __Global.StringFirst(), j-1) ;
			sname = LorlaRel.RTL.__Global.Copy( _name, j+1, 32767) ;
		}
		else {
			lname = _name ;
			sname = "";
		}
		for (i = 0; i < this.Items.Count; i++) {
		   // An exact full-name match wins before any split lookup.
		   if (LorlaRel.RTL.__Global.CompareText((this.Items[i] as DRAROVEL_LayerAbstract).Name, _name) == 0){
			   result = this.Items[i] as DRAROVEL_LayerAbstract         ;
			   return result ;	
			}
		
		}
		for (i = 0; i < this.Items.Count; i++)
		   if (LorlaRel.RTL.__Global.CompareText( ( this.Items[i] as DRAROVEL_LayerAbstract ).Name, lname ) == 0){
			 result = this.Items[i] as DRAROVEL_LayerAbstract;
			 if (result != null && __Global.IsStringEmpty(sname))
					 return result;
			 else if (result is DRAROVEL_CompoundLayerAbstract) {
				 if ( !__Global.IsStringEmpty(sname) ) {
					 result = ( result as DRAROVEL_CompoundLayerAbstract ).Get(sname);
					 if (result != null) return result;
				 }
			 }

			 else result = null;
		   }
		return result ;
	} // Get

		#endregion Get

		#region Delete

	/// <summary>
	/// Delete layer by name.
	/// </summary>
	/// <param name="_name">
	/// name of layer to delete; searched from the most top part of name
	/// </param>
	public void Delete(
		   string _name
	   )
	{
		for ( int i = 0; i < this.Items.Count; i++)
		   if (LorlaRel.RTL.__Global.CompareText((this.Items[i] as DRAROVEL_LayerAbstract).Name, _name) == 0)
			{
			   DRAROVEL_LayerAbstract l = this.Items[i] as DRAROVEL_LayerAbstract ;
			   if ( FOnLayerDelete != null )
				   FOnLayerDelete( this, new DRAROVEL_LayerEventArgs(l)) ;

			   if ( Editor != null && Editor.SnapLayer == l ) {
				   Editor.SnapLayer = null;
			   }

			   FHierarchy.DeleteLayer( l );
			   if ( l.IsPersistent ) FIsModified = true;
			   this.Items.Delete( i ) ;
			   object obj = l ;
			   __Global.FreeObject( ref obj ) ;
			   l = null;
			   if ( ProjectFile != null )
				   ProjectFile.BuildProject( this ) ;

			   return ;
			}

		// Deleting an unknown name throws rather than being ignored.
		throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERNOEXIST ), _name,0 );   
	} // Delete

		#endregion Delete

		#region LockTransparent

	/// <summary>
	/// Same as LockTransparent(_factorA, 0).
	/// </summary>
	/// <param name="_factorA">
	/// intense of color of layers on current device on [0..100], where 0 is opaque
	/// </param>
	/// <returns>
	/// handle of previous transparent mode
	/// </returns>
	public int LockTransparent( int _factorA
								)
	{
		return LockTransparent(_factorA, 0) ;
	}

	/// <summary>
	/// Switch to transparent device.
	/// </summary>
	/// <param name="_factorA">
	/// intense of color of layers on current device on [0..100], where 0 is opaque;
	/// works only for Windows vector graphic output
	/// </param>
	/// <param name="_factorB">
	/// intense of color of layers currently hidden (values just like FactorA); this
	/// value allow to perform a dissolve-like visual effect (for example when 
	/// previewing actions on the editor or switching background layers) when used
	/// with modify_device() on the timer (should be not less than around 100 ms,
	/// otherwise the effect will be quite choppy).
	/// </param>
	/// <returns>
	/// handle of previous transparent mode
	/// </returns>
	public int LockTransparent(
		   int _factorA ,
		   int _factorB
	   )
	{
		int phandle ;

		// The handle packs both factors as factorB * 256 + factorA, e.g. factorA 30 and factorB 50
		// give 50*256+30 = 12830; 100 means factorA 100 with factorB 0 and is returned unchanged
		// as the "nothing switched" marker that UnlockTransparent ignores.
		phandle = _factorB * 256 + _factorA;
		// A pure factorA of 100 with factorB 0 leaves the device untouched; the caller gets 100
		// back and UnlockTransparent then returns at once.
		if ( phandle == 100 ) return phandle;

		System.Drawing.Color bclr;
		bclr = this.BackColor;

		if ( this.Device == DRAROVEL_Device.gisDeviceGhost ) {
			FDeviceNonTransparent = this.Device;
			this.Device = DRAROVEL_Device.gisDeviceTransparent;
			FDeviceTransparent.LockTransparent(FDeviceGhost, _factorA, _factorB, bclr);
		}
		else if ( this.Device == DRAROVEL_Device.gisDeviceBitmap ) {
			FDeviceNonTransparent = this.Device;
			this.Device = DRAROVEL_Device.gisDeviceTransparent;
			FDeviceTransparent.LockTransparent(FDeviceBitmap, _factorA, _factorB, bclr);
		} 
		else phandle = 100;

		return phandle;
	}

	/// <summary>
	/// Switch to previous mode.
	/// </summary>
	/// <param name="_handle">
	/// handle as returned by LockTransparent function
	/// </param>
	public void UnlockTransparent(
			int _handle
		)
	{
		if ( _handle == 100 ) return ;
		// Restores whichever underlying device LockTransparent wrapped; any device other than
		// Bitmap is treated as the ghost device.
		if ( FDeviceNonTransparent == DRAROVEL_Device.gisDeviceBitmap )
			FDeviceTransparent.UnlockTransparent(FDeviceBitmap);
		else
			FDeviceTransparent.UnlockTransparent(FDeviceGhost);

		// FDeviceNonTransparent holds one device only, so nested LockTransparent calls without
		// matching unlocks in reverse order lose the first saved device.
		this.Device = FDeviceNonTransparent ;
	}

		#endregion LockTransparent

#endregion readonly properties
}
}
