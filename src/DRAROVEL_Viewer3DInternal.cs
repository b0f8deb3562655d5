using System;
using System.Drawing;
using System.Runtime.InteropServices;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// The 3D navigator.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_Viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
        /// <summary>
        /// Held as object and cast on each access. Assigning anything other than T_viewer3DInternal
        /// makes every member throw InvalidCastException.
        /// </summary>
        private object internalViewer;

        /// <summary>
        /// DEM extent factor - high LOD
        /// </summary>
        public double DemDetailExtentFactor
        {
            // Returns the stored, already clamped value, never the raw value passed to the setter.
            get { return ((T_viewer3DInternal)internalViewer).dDemDetailExtentFactor; }
            set
            {
                // Clamped to [0.5, 2] before storing, for example 3 becomes 2 and 0.1 becomes 0.5.
                // The same clamped value goes to both the stored factor and detailCoeff, so the
                // getter and the renderer always agree.
                double f = value;
                if (f < 0.5 ) f = 0.5;
                if (f > 2) f = 2;
                ((T_viewer3DInternal)internalViewer).dDemDetailExtentFactor = f;
                ((T_viewer3DInternal)internalViewer).detailCoeff = f;
            }
        }

        /// <summary>
        /// DEM extent factor - low LOD
        /// </summary>
        public double DemDraftExtentFactor
        {
            // Returns the clamped value, always 1 or more.
            get { return ((T_viewer3DInternal)internalViewer).dDemDraftExtentFactor; }
            set
            {
                // Lower bound only: values under 1 become 1 (0.3 becomes 1), and values above 1
                // pass unchanged. The result is mirrored into roughCoeff.
                double f = value;
                if (f < 1) f = 1;
                ((T_viewer3DInternal)internalViewer).dDemDraftExtentFactor = f;
                ((T_viewer3DInternal)internalViewer).roughCoeff = f;
            }
        }

        /// <summary>
        /// Vector Layers extent factor.
        /// </summary>
        public double VectorExtentFactor
        {
            // Returns the clamped value, always 1 or more.
            get { return ((T_viewer3DInternal)internalViewer).dVectorExtentFactor; }
            set
            {
                // Values under 1 are raised to 1, with no upper limit. The result is mirrored into
                // vectorCoeff so the stored and used factors match.
                double f = value;
                if (f < 1) f = 1;
                ((T_viewer3DInternal)internalViewer).dVectorExtentFactor = f;
                ((T_viewer3DInternal)internalViewer).vectorCoeff = f;
            }
        }

        /// <summary>
        /// Configuration parameter - geometry simplification.
        /// </summary>
        public bool VectorSimplification
        {
            // Stored directly, with no redraw here.
            get { return ((T_viewer3DInternal)internalViewer).bVectorSimplification; }
            set { ((T_viewer3DInternal)internalViewer).bVectorSimplification = value;}
        }

        /// <summary>
        /// Vector smart size.
        /// </summary>
        public int VectorSmartSize
        {
            // Returns the stored size, never negative.
            get { return ((T_viewer3DInternal)internalViewer).iVectorSmartSize; }
            set
            {
                // Negative sizes become 0; any non-negative value is kept as given.
                int i = value;
                if (i < 0) i = 0;
                ((T_viewer3DInternal)internalViewer).iVectorSmartSize = i;
            }
        }

        /// <summary>
        /// Get DEM grid size.
        /// </summary>
        public int DemGridSize
        {
            // Read-only; the grid size is decided by the inner object.
            get { return ((T_viewer3DInternal)internalViewer).iDemGridSize; }
        }

        /// <summary>
        /// Desired DEM textures cache size.
        /// </summary>
        public DRAROVEL_Viewer3DDemCacheSize DemCachedSize
        {
            // The setter goes through SetDemCachedSize rather than writing the field, so the inner
            // object can react to the change.
            get { return ((T_viewer3DInternal)internalViewer).enDemCachedSize; }
            set { ((T_viewer3DInternal)internalViewer).SetDemCachedSize( value); }
        }

        /// <summary>
        /// Main 3D navigator event, fired after the 3D display was successfully swapped or an error occurred during rendering.
        /// </summary>
        public event EventHandler OnUpdate
        {
            // Handlers are attached directly to the inner object, so they live exactly as long as
            // that object.
            add { ((T_viewer3DInternal)internalViewer).OnUpdate += value; }
            remove { ((T_viewer3DInternal)internalViewer).OnUpdate -= value; }
        }

        /// <summary>
        /// Main 3D navigator event, fired after the 3D display was successfully swapped or an error occurred during rendering.
        /// </summary>
        public void raise_OnUpdate(object sender, EventArgs e)
        {
            ((T_viewer3DInternal)internalViewer).FOnUpdate(sender, e);
        }

        /// <summary>
        /// Event raised when any exception or error has occurred.
        /// </summary>
        public event DRAROVEL_PaintExceptionEvent OnPaintException
        {
            // Subscriptions are forwarded to the inner object; removing a handler that was never
            // added follows normal delegate rules.
            add { ((T_viewer3DInternal)internalViewer).OnPaintException += value; }
            remove { ((T_viewer3DInternal)internalViewer).OnPaintException -= value; }
        }

        /// <summary>
        /// Event raised when any exception or error has occurred.
        /// </summary>
        public void raise_OnPaintException(Object _sender, DRAROVEL_PaintExceptionArgs _e)
        {
            ((T_viewer3DInternal)internalViewer).FOnPaintException(_sender, _e);
        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        protected override void doDestroy()
        {
            // FreeObject needs a ref argument, so the field goes through a local and the result,
            // whatever FreeObject leaves there, is written back to internalViewer. After this,
            // every member that casts internalViewer works on that written-back value.
            object tmp = internalViewer;
            __Global.FreeObject(ref tmp);
            internalViewer = tmp;
            // The wrapped object is released before the base teardown runs.
            base.doDestroy();
        }

        /// <summary>
        /// Create a 3D navigator.
        /// </summary>
        public DRAROVEL_Viewer3DInternal()
            : base()
        {
            // Every member casts internalViewer to T_viewer3DInternal, so it must hold that type
            // for the whole lifetime of the wrapper.
            internalViewer = new T_viewer3DInternal();
        }

        /// <summary>
        /// Locks timer. Useful for multi thread applications.
        /// </summary>
        /// <param name="_value">
        /// if true timer will be locked
        /// </param>
        public void LockTimer(
              bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).LockTimer(_value);
        }
        
        /// <summary>
        /// Lock the drawing mutex. It should be always followed by a call to Unlock in a finally block.
        /// </summary>
        public void Lock()
        {
            ((T_viewer3DInternal)internalViewer).Lock();
        }

        /// <summary>
        /// Unlock the drawing mutex.
        /// </summary>
        public void Unlock()
        {
            ((T_viewer3DInternal)internalViewer).Unlock();
        }

        /// <summary>
        /// Init a complete 3D navigator.
        /// </summary>
        /// <param name="_hwnd">
        /// handle to the 3D window
        /// </param>
        /// <returns>
        /// true if successful
        /// </returns>
        public bool InitD3D(
             IntPtr _hwnd
            )
        {
            // The inner call reports success as 0. Any non-zero code becomes false, and the code
            // itself is not passed on; GetErrorMsg is the only detail left.
            if (((T_viewer3DInternal)internalViewer).InitD3D(_hwnd) == 0)
            {
                // Success from the inner call.
                return true;
            }
            // Any non-zero result from the inner call.
            return false;
        }

        /// <summary>
        /// Reinitialize the 3D navigator.
        /// </summary>
        /// <param name="_hwnd">
        /// handle to the 3D window
        /// </param>
        public void ReInitD3D(
             IntPtr _hwnd
            )
        {
            ((T_viewer3DInternal)internalViewer).ReInitD3D(_hwnd);
        }

        /// <summary>
        /// Sets initial values.
        /// </summary>
        /// <param name="_cutextent">
        /// Cutting a part of map
        /// </param>
        /// <param name="_visibleextent">
        /// Visible part of map
        /// </param>
        /// <param name="_gis">
        /// Parent gis viewer
        /// </param>
        public void SetInitValues(
            DRAROVEL_Extent _cutextent,
            DRAROVEL_Extent _visibleextent,
           DRAROVEL_Viewer _gis
            )
        {
            ((T_viewer3DInternal)internalViewer).SetInitValues(
                _cutextent,
                _visibleextent,
                _gis
            );
        }

        /// <summary>
        /// Request a lock.
        /// </summary>
        /// <param name="_hwnd">
        /// handle to the 3D window
        /// </param>
        public bool BeforeHandleChange(
             IntPtr _hwnd
        )
        {
            // The result of the inner call is passed through unchanged. It is meant to be paired
            // with AfterHandleChange for the same handle.
            return ((T_viewer3DInternal)internalViewer).BeforeHandleChange(_hwnd);
        }

        /// <summary>
        /// Unlock a lock.
        /// </summary>
        /// <param name="_hwnd">
        /// handle to the 3D window
        /// </param>
        public void AfterHandleChange(
             IntPtr _hwnd
        )
        {
            ((T_viewer3DInternal)internalViewer).AfterHandleChange(_hwnd);
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <returns>
        /// true on success
        /// </returns>
        public bool Draw(
        )
        {
            // 0 from the inner Draw means success; any other value returns false.
            if (((T_viewer3DInternal)internalViewer).Draw() == 0)
            {
                // Inner Draw returned 0.
                return true;
            }
            // Inner Draw returned a non-zero value.
            return false;
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        public void Paint(
        )
        {
            ((T_viewer3DInternal)internalViewer).bPartialUpdate = true;
            ((T_viewer3DInternal)internalViewer).Draw();
        }

        /// <summary>
        /// Update 3D view.
        /// </summary>
        /// <param name="_full">
        /// if true force to full update
        /// </param>
        /// <returns>
        /// true on success
        /// </returns>
        public bool Update(
            bool _full
        )
        {
            ((T_viewer3DInternal)internalViewer).bPartialUpdate = true;
            // bPartialUpdate is always set. bMustReRender is only ever set here, never cleared, so
            // a full request stays pending for the inner Update to consume.
            if (_full)
                ((T_viewer3DInternal)internalViewer).bMustReRender = true;

            // As with Draw, 0 is success and anything else is reported as false.
            if (((T_viewer3DInternal)internalViewer).Update() == 0)
            {
                // Inner Update returned 0.
                return true;
            }
            // Inner Update returned a non-zero value.
            return false;
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <returns>
        /// True on sucess
        /// </returns>
        public bool ReRenderOrg()
        {
            // 0 means success; any other return code is reduced to false.
            if (((T_viewer3DInternal)internalViewer).ReRenderOrg() == 0)
            {
                // Inner ReRenderOrg returned 0.
                return true;
            }
            // Inner ReRenderOrg returned a non-zero value.
            return false;
        }

        /// <summary>
        /// For internal use only 3D drawing method for windows platform using GDI 
        /// </summary>
        /// <param name="_rect">
        /// destination rectangle
        /// </param>
        /// <param name="_bmp">
        /// reference to bitmap
        /// </param>
        public void PrintBmp(
             Rectangle _rect,
             ref System.Drawing.Bitmap _bmp
            )
        {
            ((T_viewer3DInternal)internalViewer).PrintBmp(_rect, ref _bmp);
        }

        /// <summary>
        /// Rotate viewport to given delta angles around camera axes.
        /// </summary>
        /// <param name="_delta">
        /// picth in .x, yaw in .y
        /// </param>
        public void Move3D(
             DRAROVEL_Point3D _delta
            )
        {
            ((T_viewer3DInternal)internalViewer).Move3D(_delta);
        }

        /// <summary>
        /// Pan viewport to given delta angles around camera axes.
        /// </summary>
        /// <param name="_delta">
        /// panning in .x, .y
        /// </param>
        public void Drag3D(
             DRAROVEL_Point3D _delta
            )
        {
            ((T_viewer3DInternal)internalViewer).Drag3D(_delta);
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <param name="_delta">
        /// delta
        /// </param>
        public void Drag3DEx(
             DRAROVEL_Point3D _delta
            )
        {
            ((T_viewer3DInternal)internalViewer).Drag3DEx(_delta);
        }

        /// <summary>
        /// Rotate viewport given plane counnterclockwise (around its center).
        /// </summary>
        /// <param name="_delta">
        /// delta to rotate
        /// </param>
        public void Rotate3D(
             DRAROVEL_Point3D _delta
            )
        {
            ((T_viewer3DInternal)internalViewer).Rotate3D(_delta);
        }

        /// <summary>
        /// Sets horizontal radius of the globe.
        /// </summary>
        /// <param name="_value">
        /// new horizontal radius of the globe
        /// </param>
        public void SetRadius(
             double _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetRadius(_value);
        }

        /// <summary>
        /// Get globe Z axis scale factor.
        /// </summary>
        /// <returns>
        /// Scale factor.
        /// </returns>
        public double GetScaleZ(
            )
        {
            // Read from the inner object; SetScaleZ is the matching write.
            return ((T_viewer3DInternal)internalViewer).GetScaleZ();
        }

        /// <summary>
        /// Set globe Z axis scale factor.
        /// </summary> 
        /// <param name="_value">
        /// new scale factor.
        /// </param>
        public void SetScaleZ(
             double _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetScaleZ(_value);
        }

        /// <summary>
        /// Get globe M measure scale factor.
        /// </summary>
        /// <returns>
        /// Scale factor.
        /// </returns>
        public double GetScaleM(
            )
        {
            // Read from the inner object; SetScaleM is the matching write.
            return ((T_viewer3DInternal)internalViewer).GetScaleM();
        }

        /// <summary>
        /// Set globe M measure scale factor.
        /// </summary>
        /// <param name="_value">
        /// new scale factor
        /// </param>
        public void SetScaleM(
             double _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetScaleM(_value);
        }

        /// <summary>
        /// Get wireframe property.
        /// </summary>
        /// <returns>
        /// wireframe value
        /// </returns>
        public bool GetWireframe(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetWireframe();
        }

        /// <summary>
        /// Set wireframe property.
        /// </summary>
        /// <param name="_value">
        /// new wireframe value
        /// </param>
        public void SetWireframe(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetWireframe(_value);
        }

        /// <summary>
        /// Get lighting property.
        /// </summary>
        /// <returns>
        /// Lighting settings.
        /// </returns>
        public bool GetLights(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetLights();
        }

        /// <summary>
        /// Set lightning property.
        /// </summary>
        /// <param name="_value">
        /// new lightning settings
        /// </param>
        public void SetLights(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetLights(_value);
        }

        /// <summary>
        /// Get labels property.
        /// </summary>
        /// <returns>
        /// Labels mode.
        /// </returns>
        public bool GetLabels(
           )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetLabels();
        }

        /// <summary>
        /// Set labels property.
        /// </summary>
        /// <param name="_value">
        /// new labels mode
        /// </param>
        public void SetLabels(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetLabels(_value);
        }

        /// <summary>
        /// Get edges property.
        /// </summary>
        /// <returns>
        /// Edge mode.
        /// </returns>
        public bool GetVectorEdges(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetVectorEdges();
        }

        /// <summary>
        /// Set edges property.
        /// </summary>
        /// <param name="_value">
        /// new Edges mode
        /// </param>
        public void SetVectorEdges(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetVectorEdges(_value);
        }
        
        /// <summary>
        /// Get color of the edges.
        /// </summary>
        /// <returns>
        /// Edge color value.
        /// </returns>
        public int GetEdgesColor(
           )
        {
            // Colour kept as an int, as passed to SetEdgesColor.
            return ((T_viewer3DInternal)internalViewer).GetEdgesColor();
        }

        /// <summary>
        /// Set color for edges.
        /// </summary>
        /// <param name="_value">
        /// new color of the edges
        /// </param>
        public void SetEdgesColor(
             int _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetEdgesColor(_value);
        }

        /// <summary>
        /// Get navigator origin settings.
        /// </summary>
        /// <returns>
        /// True is visible.
        /// </returns>
        public bool GetOriginPointer(
            )
        {
            // True when the origin pointer is shown.
            return ((T_viewer3DInternal)internalViewer).GetOriginPointer();
        }

        /// <summary>
        /// Set navigator origin settings.
        /// </summary>
        /// <param name="_value">
        /// show origin pointer
        /// </param>
        public void SetOriginPointer(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetOriginPointer(_value);
        }

        /// <summary>
        /// Return navigator origin settings.
        /// </summary>
        /// <returns>
        /// origin pointer
        /// </returns>
        public DRAROVEL_Point3D GetOriginPoint(
            )
        {
            // Origin point as held by the inner object.
            return ((T_viewer3DInternal)internalViewer).GetOriginPoint();
        }

        /// <summary>
        /// Get navigator camera position.
        /// </summary>
        /// <returns>
        /// Camera position.
        /// </returns>
        public DRAROVEL_Point3D GetCameraPosition(
            )
        {
            // Camera position as held by the inner object.
            return ((T_viewer3DInternal)internalViewer).GetCameraPosition();
        }

        /// <summary>
        /// Set navigator camera position.
        /// </summary>
        /// <param name="_value">
        /// new camera position
        /// </param>
        public void SetCameraPosition(
             DRAROVEL_Point3D _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetCameraPosition(_value);
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <returns>
        /// Camera position
        /// </returns>
        public DRAROVEL_Point3D GetCameraPositionEx(
            )
        {
            // Extended camera position, separate from GetCameraPosition.
            return ((T_viewer3DInternal)internalViewer).GetCameraPositionEx();
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <param name="_value">
        /// new camera position
        /// </param>
        public void SetCameraPositionEx(
             DRAROVEL_Point3D _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetCameraPositionEx(_value);
        }

        /// <summary>
        /// Get navigator camera rotation.
        /// </summary>
        /// <returns>
        /// Camera rotation.
        /// </returns>
        public DRAROVEL_Point3D GetCameraRotation(
            )
        {
            // Camera rotation as held by the inner object.
            return ((T_viewer3DInternal)internalViewer).GetCameraRotation();
        }

        /// <summary>
        /// Set navigator camera rotation.
        /// </summary>
        /// <param name="_value">
        /// new camera rotation
        /// </param>
        public void SetCameraRotation(
             DRAROVEL_Point3D _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetCameraRotation(_value);
        }

        /// <summary>
        /// Get sun position setting.
        /// </summary>
        /// <returns>
        /// Sun position.
        /// </returns>
        public DRAROVEL_Point GetSunPosition(
            )
        {
            // Sun position as held by the inner object.
            return ((T_viewer3DInternal)internalViewer).GetSunPosition();
        }

        /// <summary>
        /// Set sun position.
        /// </summary>
        /// <param name="_value">
        /// new sun position
        /// </param>
        public void SetSunPosition(
             DRAROVEL_Point _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetSunPosition(_value);
        }

        /// <summary>
        /// Get DEM wall property.
        /// </summary>
        /// <returns>
        /// Dem wall type.
        /// </returns>
        public DRAROVEL_Viewer3DDemWall GetDemWallType(
            )
        {
            // Wall type as held by the inner object.
            return ((T_viewer3DInternal)internalViewer).GetDemWallType();
        }

        /// <summary>
        /// Set DEM wall property.
        /// </summary>
        /// <param name="_value">
        /// new DEM wall type
        /// </param>
        public void SetDemWallType(
             DRAROVEL_Viewer3DDemWall _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetDemWallType(_value);
        }

        /// <summary>
        /// Get universe color.
        /// </summary>
        /// <returns>
        /// Universe color.
        /// </returns>
        public Color GetUniverseColor(
            )
        {
            // Background colour as held by the inner object.
            return ((T_viewer3DInternal)internalViewer).GetUniverseColor();
        }

        /// <summary>
        /// Set universe color.
        /// </summary>
        /// <param name="_value">
        /// new universe color
        /// </param>
        public void SetUniverseColor(
            Color _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetUniverseColor(_value);
        }

        /// <summary>
        /// Get setting for texture apply mode over Z vectors.
        /// </summary>
        /// <returns>
        /// True if visible otherwise false.
        /// </returns>
        public bool GetTexture(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetTexture();
        }

        /// <summary>
        /// Set texture apply mode over Z vectors.
        /// </summary>
        /// <param name="_value">
        /// new texture settings.
        /// </param>
        public void SetTexture(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetTexture(_value);
        }

        /// <summary>
        /// Get isoline gaps.
        /// </summary>
        /// <returns>
        /// Isoline gaps.
        /// </returns>
        public double GetIsolineGap(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetIsolineGap();
        }

        /// <summary>
        /// Set isoline gaps.
        /// </summary>
        /// <param name="_value">
        /// new isoline gaps
        /// </param>
        public void SetIsolineGap(
             double _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetIsolineGap(_value);
        }

        /// <summary>
        /// Get isoline color.
        /// </summary>
        /// <returns>
        /// Isoline color index.
        /// </returns>
        public int GetIsolineColor(
            )
        {
            // Colour index, as passed to SetIsolineColor.
            return ((T_viewer3DInternal)internalViewer).GetIsolineColor();
        }

        /// <summary>
        /// Set isoline color.
        /// </summary>
        /// <param name="_value">
        /// new index of the isoline color
        /// </param>
        public void SetIsolineColor(
             int _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetIsolineColor(_value);
        }

        /// <summary>
        /// Get settings for flood simulator.
        /// </summary>
        /// <returns>
        /// Flood settings.
        /// </returns>
        public DRAROVEL_Viewer3DFlood GetFlood(
            )
        {
            // Flood settings as held by the inner object.
            return ((T_viewer3DInternal)internalViewer).GetFlood();
        }

        /// <summary>
        /// Set settings for flood simulator.
        /// </summary>
        /// <param name="_value">
        /// new flood settings
        /// </param>
        public void SetFlood(
             DRAROVEL_Viewer3DFlood _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetFlood(_value);
        }

        /// <summary>
        /// Get settings for base plane.
        /// </summary>
        /// <returns>
        /// Base plane settings.
        /// </returns>
        public DRAROVEL_Viewer3DBasePlane GetBasePlane(
            )
        {
            // Base plane settings as held by the inner object.
            return ((T_viewer3DInternal)internalViewer).GetBasePlane();
        }

        /// <summary>
        /// Set settings for base plane.
        /// </summary>
        /// <param name="_value">
        /// new base plane settings
        /// </param>
        public void SetBasePlane( 
            DRAROVEL_Viewer3DBasePlane _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetBasePlane(_value);
        }

        /// <summary>
        /// Set color value of the solid wall.
        /// </summary>
        /// <param name="_value">
        /// new color value
        /// </param>
        public void SetSolidWallColor(
             int _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetSolidWallColor(_value);
        }

        /// <summary>
        /// Return active reference level.
        /// </summary>
        /// <returns>
        /// active reference level
        /// </returns>
        public double GetReferenceLevel(
           )
        {
            // Active level as held by the inner object.
            return ((T_viewer3DInternal)internalViewer).GetReferenceLevel();
        }

        /// <summary>
        /// Move reference point by the given value.
        /// </summary>
        /// <param name="_mode">
        /// the side a value will be applied
        /// </param>
        /// <param name="_offset">
        /// offset in _mode direction
        /// </param>
        public void SetReferencePoint(
             DRAROVEL_Viewer3DReferenceMode _mode,
             double _offset
            )
        {
            ((T_viewer3DInternal)internalViewer).SetReferencePoint(_mode, _offset);
        }

        /// <summary>
        /// Shadows level
        /// </summary>
        /// <returns>
        /// shadow level(0-100%)
        /// </returns>
        public int GetShadowsLevel(
            )
        {
            // Documented as a percentage from 0 to 100. No range check is done on this side.
            return ((T_viewer3DInternal)internalViewer).GetShadowsLevel();
        }

        /// <summary>
        /// Shadows level
        /// </summary>
        /// <param name="_value">
        /// shadows level
        /// </param>
        public void SetShadowsLevel(
             int _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetShadowsLevel(_value);
        }

        /// <summary>
        /// Return pixel size in map units.
        /// </summary>
        /// <returns>
        /// pixelSizeX, pixelSizeY
        /// </returns>
        public DRAROVEL_Point GetPixelSize(
            )
        {
            // The X and Y pixel sizes are returned together as one point.
            return ((T_viewer3DInternal)internalViewer).GetPixelSize();
        }

        /// <summary>
        /// Screen point to map coordinates.
        /// </summary>
        /// <param name="_pt">
        /// screen point
        /// </param>
        /// <returns>point in map coordinates</returns>
        public DRAROVEL_Point ScreenToMap(System.Drawing.Point _pt)
        {
            // Returns a 2D map point; use ScreenToMap3D for height and measure.
            return ((T_viewer3DInternal)internalViewer).ScreenToMap(_pt);
        }

        /// <summary>
        /// Screen point (x, y) to 3D map coordinates (x, y, z, m).
        /// </summary>
        /// <param name="_pt">
        /// screen point
        /// </param>
        /// <returns>
        /// map point in 3D coordinates
        /// </returns>
        public DRAROVEL_Point3D ScreenToMap3D(
            System.Drawing.Point _pt)
        {
            // Starts as a fresh point so the ref argument is always assigned, even if the lookup
            // fails.
            DRAROVEL_Point3D _ptg;
            _ptg = new DRAROVEL_Point3D();

            DRAROVEL_LayerAbstract _layer;
            DRAROVEL_Shape _shp = null;
            int _part = 0;

            // Reset so that a previous caller's layer can never leak into this lookup.
            _layer = null;
            // Precision 0 asks for the closest hit. The last argument is false here but true in
            // Locate, so this lookup runs in a different mode from a user pick. The layer, shape
            // and part results are discarded.
            if (((T_viewer3DInternal)internalViewer).Select3DObject(_pt, 0, ref _layer, ref _ptg, ref _shp, ref _part, false))
                    return _ptg;
            else
                return __Global.GisPoint3D(0, 0, 0, 0);
        }

        /// <summary>
        /// Gets 3D visible extent.
        /// </summary>
        /// <returns>
        /// visible extent
        /// </returns>
        public DRAROVEL_Extent3D GetVisibleExtent3D(
            )
        {
            // Computed by the inner object from the current camera state.
            return ((T_viewer3DInternal)internalViewer).GetVisibleExtent3D();
        }

        /// <summary>
        /// Get navigator scale.
        /// </summary>
        /// <returns>
        /// scale value
        /// </returns>
        public double GetScale3D(
            )
        {
            // Numeric scale; GetScale3DAsText returns the same scale as text.
            return ((T_viewer3DInternal)internalViewer).GetScale3D();
        }

        /// <summary>
        /// Set navigator scale.
        /// </summary>
        /// <param name="_value">
        /// scale value
        /// </param>
        public void SetScale3D(
             double _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetScale3D(_value);
        }

        /// <summary>
        /// Return navigator scale as string representation.
        /// </summary>
        /// <returns>
        /// scale value as text
        /// </returns>
        public String GetScale3DAsText(
            )
        {
            // Text form of the same scale returned by GetScale3D.
            return ((T_viewer3DInternal)internalViewer).GetScale3DAsText();
        }

        /// <summary>
        /// Set navigator scale from string rappresentation ex. 1 : 2000000.
        /// </summary>
        /// <param name="_value">
        /// scale as text value (ex. 1:250000)
        /// </param>
        public void SetScale3DAsText(
             String _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetScale3DAsText(_value);
        }

        /// <summary>
        /// Get transparency of DEM.
        /// </summary>
        /// <returns>
        /// True if visible, False otherwise.
        /// </returns>
        public bool GetDemTransparency(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetDemTransparency();
        }

        /// <summary>
        /// Set transparency of DEM.
        /// </summary>
        /// <param name="_value">
        /// True if visible, False otherwise.
        /// </param>
        public void SetDemTransparency(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetDemTransparency(_value);
        }

        /// <summary>
        /// Get type of restriction.
        /// </summary>
        /// <returns>
        /// type of restriction
        /// </returns>
        public DRAROVEL_Viewer3DViewRestriction GetRestriction(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetRestriction();
        }

        /// <summary>
        /// Set type of restriction.
        /// </summary>
        /// <param name="_value">
        /// new type of restriction
        /// </param>
        public void SetRestriction(
             DRAROVEL_Viewer3DViewRestriction _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetRestriction(_value);
        }

        /// <summary>
        /// Get transparency priority.
        /// </summary>
        /// <returns>
        /// transparency priority
        /// </returns>
        public DRAROVEL_Viewer3DTransparencyPriority GetTranspPrior(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetTranspPrior();
        }

        /// <summary>
        /// Set transparency priority.
        /// </summary>
        /// <param name="_value">
        /// new transparency priority
        /// </param>
        public void SetTranspPrior(
             DRAROVEL_Viewer3DTransparencyPriority _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetTranspPrior(_value);
        }

        /// <summary>
        /// Reset 3D view to the initial position.
        /// </summary>
        public void ResetView(
            )
        {
            ((T_viewer3DInternal)internalViewer).ResetView();
        }

        /// <summary>
        /// Get texture direction for Z shapes (vectors).
        /// </summary>
        /// <returns>
        /// True if visible otherwise False
        /// </returns>
        public bool GetVectorTexDirection(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetVectorTexDirection();
        }

        /// <summary>
        /// Set texture direction for Z shapes (vectors).
        /// </summary>
        /// <param name="_value">
        /// new texture direction
        /// </param>
        public void SetVectorTexDirection(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetVectorTexDirection(_value);
        }

        /// <summary>
        /// Get texture mode for Z vectors.
        /// </summary>
        /// <returns>
        /// True if stretched, False if tiled.
        /// </returns>
        public bool GetVectorTexMode(
            )
        {
            // True means stretched, false means tiled.
            return ((T_viewer3DInternal)internalViewer).GetVectorTexMode();
        }

        /// <summary>
        /// Set texture mode for Z vectors.
        /// </summary>
        /// <param name="_value">
        /// new vector texture mode
        /// </param>
        public void SetVectorTexMode(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetVectorTexMode(_value);
        }

        /// <summary>
        /// Return last message error.
        /// </summary>
        /// <returns>
        /// Last messag error.
        /// </returns>
        public String GetErrorMsg(
            )
        {
            // The only detail available after InitD3D, Draw, Update or ReRenderOrg return false.
            return ((T_viewer3DInternal)internalViewer).GetErrorMsg();
        }

        /// <summary>
        /// Getreference mode for reference point.
        /// </summary>
        /// <returns>
        /// reference mode.
        /// </returns>
        public DRAROVEL_Viewer3DReferenceMode GetReferencePointMode(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetReferencePointMode();
        }

        /// <summary>
        /// Set reference mode for reference point.
        /// </summary>
        /// <param name="_value">
        /// reference mode.
        /// </param>
        public void SetReferencePointMode(
             DRAROVEL_Viewer3DReferenceMode _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetReferencePointMode(_value);
        }

        /// <summary>
        /// Get offset for center of the globe.
        /// </summary>
        /// <returns>
        /// offset
        /// </returns>
        public double GetReferencePointOffset(
            )
        {
            // Read back from the inner object.
            return ((T_viewer3DInternal)internalViewer).GetReferencePointOffset();
        }

        /// <summary>
        /// Set offset for center of the globe.
        /// </summary>
        /// <param name="_value">
        /// new reference point offset
        /// </param>
        public void SetReferencePointOffset(
             double _value
            )
        {
            ((T_viewer3DInternal)internalViewer).SetReferencePointOffset(_value);
        }

        /// <summary>
        /// Read DEM value.
        /// </summary>
        /// <returns>
        /// DEM value
        /// </returns>
        public double GetPointOnDEM(
            )
        {
            // Taken from the inner object's current state; this call takes no coordinates.
            return ((T_viewer3DInternal)internalViewer).GetPointOnDEM();
        }

        /// <summary>
        /// Get upper ignore level.
        /// </summary>
        /// <returns>
        /// upper value
        /// </returns>
        public double GetIgnoreAbove(
            )
        {
            // Reads the field directly, bypassing any inner getter.
            return ((T_viewer3DInternal)internalViewer).dIgnoreAbove;
        }

        /// <summary>
        /// Set upper ignore level.
        /// </summary>
        /// <param name="_value">
        /// value
        /// </param>
        public void SetIgnoreAbove(
             double _value
            )
        {
            // Accepted only if it stays strictly above the lower ignore level; otherwise the call
            // is dropped without notice. With IgnoreBelow = 10, SetIgnoreAbove(5) or
            // SetIgnoreAbove(10) leaves IgnoreAbove unchanged. To move both limits upward past the
            // current upper one, set the upper one first.
            if (((T_viewer3DInternal)internalViewer).dIgnoreBelow < _value)
                ((T_viewer3DInternal)internalViewer).dIgnoreAbove = _value;
        }

        /// <summary>
        /// Get lower ignore level.
        /// </summary>
        /// <returns>
        /// lower value
        /// </returns>
        public double GetIgnoreBelow(
            )
        {
            // Direct field read; it always satisfies below < above if set only through
            // SetIgnoreBelow and SetIgnoreAbove.
            return ((T_viewer3DInternal)internalViewer).dIgnoreBelow;
        }

        /// <summary>
        /// Set lower ignore level.
        /// </summary>
        /// <param name="_value">
        /// value
        /// </param>
        public void SetIgnoreBelow(
             double _value
            )
        {
            // Accepted only if it stays strictly below the upper ignore level; otherwise nothing
            // changes. With IgnoreAbove = 100, SetIgnoreBelow(100) is dropped. To move both limits
            // downward, set the lower one first.
            if (((T_viewer3DInternal)internalViewer).dIgnoreAbove > _value)
                ((T_viewer3DInternal)internalViewer).dIgnoreBelow = _value;
        }

        /// <summary>
        /// Get upper cut level.
        /// </summary>
        /// <returns>
        /// upper value
        /// </returns>
        public double GetCutAbove()
        {
            // Direct field read of the upper cut.
            return ((T_viewer3DInternal)internalViewer).dCutAbove;
        }

        /// <summary>
        /// Set upper cut level.
        /// </summary>
        /// <param name="_value">
        /// upper value
        /// </param>
        public void SetCutAbove(
             double _value
            )
        {
            // Same ordering rule as the ignore levels. The upper cut is stored only when it is
            // greater than the current lower cut, so equal values are rejected. A rejected value
            // is not reported.
            if (((T_viewer3DInternal)internalViewer).dCutBelow < _value)
                ((T_viewer3DInternal)internalViewer).dCutAbove = _value;
        }

        /// <summary>
        /// Get lower cut level.
        /// </summary>
        /// <returns>
        /// lower value
        /// </returns>
        public double GetCutBelow(
            )
        {
            // Direct field read of the lower cut.
            return ((T_viewer3DInternal)internalViewer).dCutBelow;
        }

        /// <summary>
        /// Set lower cut level.
        /// </summary>
        /// <param name="_value">
        /// lower value
        /// </param>
        public void SetCutBelow(
             double _value
            )
        {
            // The lower cut is stored only when it is less than the current upper cut. Callers
            // that move both cuts together must order the two calls so that each intermediate pair
            // still satisfies below < above.
            if (((T_viewer3DInternal)internalViewer).dCutAbove > _value)
                ((T_viewer3DInternal)internalViewer).dCutBelow = _value;
        }

        /// <summary>
        /// Return fast mode setting.
        /// </summary>
        /// <returns>
        /// True st fast mode enabled
        /// </returns>
        public bool GetFastMode(
            )
        {
            // Direct field read; changing it through SetFastMode may also trigger a re-render.
            return ((T_viewer3DInternal)internalViewer).bFastMode;
        }

        /// <summary>
        /// Set fast mode setting.
        /// </summary>
        /// <param name="_value">
        /// True if fast mode enabled
        /// </param>
        public void SetFastMode(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).bFastMode = _value;

            // Turning fast mode off forces a full re-render so the view does not stay at reduced
            // quality. Turning it on does not redraw; the next draw picks it up.
            if (!((T_viewer3DInternal)internalViewer).bFastMode)
               ((T_viewer3DInternal)internalViewer).ReRenderOrg();
        }

        /// <summary>
        /// Return setting for Directional lights.
        /// </summary>
        /// <returns>
        /// True if lighting is enabled
        /// </returns>
        public bool GetLightVector(
            )
        {
            // Direct field read; setting it causes no redraw here.
            return ((T_viewer3DInternal)internalViewer).bLightVector;
        }

        /// <summary>
        /// Set setting for Directional lights.
        /// </summary>
        /// <param name="_value">
        /// True to enable
        /// </param>
        public void SetLightVector(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).bLightVector = _value;
        }
        
        /// <summary>
        /// Get ignore ellipsoid height setting.
        /// </summary>
        /// <returns>
        /// True if ellipsoid height is ignored.
        /// </returns>
        public bool GetIgnoreEllipsoidHeight(
               )
        {
            // Direct field read. The setter rebuilds the view, so only call the setter when the
            // value actually changes.
            return ((T_viewer3DInternal)internalViewer).bIgnoreEllipsoidHeight;
        }

        /// <summary>
        /// Set setting for ignoring reference ellipsoid while calculating height
        /// values.
        /// </summary>
        /// <param name="_value">
        /// True to enable ignoring, false otherwise.
        /// </param>
        public void SetIgnoreEllipsoidHeight(
             bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).bIgnoreEllipsoidHeight = _value;

            ((T_viewer3DInternal)internalViewer).lockReadingData = 0;
            ((T_viewer3DInternal)internalViewer).wasReferenceSet = false;
            ((T_viewer3DInternal)internalViewer).Draw();
            ((T_viewer3DInternal)internalViewer).Drag3DEx(__Global.GisPoint3D(0, 0, 0, 0));
            ((T_viewer3DInternal)internalViewer).bMustReRender = true;
            ((T_viewer3DInternal)internalViewer).ReRenderOrg();
        }

        /// <summary>
        /// Get FPS.
        /// </summary>
        /// <returns>
        /// FPS
        /// </returns>
        public int GetFps(
           )
        {
            // Reads the counter as last stored by the inner object; it is not recomputed here.
            return ((T_viewer3DInternal)internalViewer).iFps;
        }

        /// <summary>
        /// Locate object
        /// </summary>
        /// <param name="_pt">
        /// screen point.
        /// </param>
        /// <param name="_prec">
        /// approximate radius (0 is as precise as possible)
        /// </param>
        /// <param name="_layer">
        /// found layer
        /// </param>
        /// <param name="_ptg">
        /// global coordinates
        /// </param>
        /// <param name="_shp">
        /// found shape
        /// </param>
        /// <param name="_part">
        /// found part
        /// </param>
        /// <returns>
        /// True of false if failure
        /// </returns>
        public bool Locate(
              System.Drawing.Point _pt,
              int _prec,
              ref DRAROVEL_LayerAbstract _layer,
              ref DRAROVEL_Point3D _ptg,
              ref DRAROVEL_Shape _shp,
              ref int _part)
        {
            // Passes true as the final flag, unlike ScreenToMap3D. The ref arguments receive the
            // hit layer, point, shape and part only as the inner call sets them, and the return
            // value says whether anything was hit.
            return ((T_viewer3DInternal)internalViewer).Select3DObject(_pt, _prec, ref _layer, ref _ptg, ref _shp, ref _part, true);
        }

        /// <summary>
        /// Make marker on 3D map.
        /// </summary>
        /// <param name="_layer">
        /// selected layer
        /// </param>
        /// <param name="_shpid">
        /// selected shape
        /// </param>
        /// <param name="_part">
        /// selected sh=ape part
        /// </param>
        /// <param name="_color">
        /// color of marker
        /// </param>
        public void MarkShape(
              DRAROVEL_LayerAbstract _layer,
              int _shpid,
              int _part,
              Color _color
            )
        {
            ((T_viewer3DInternal)internalViewer).MarkSelShape(_layer, _shpid, _part, _color, true);
        }

        /// <summary>
        /// Remove marker made by MarkShape().
        /// </summary>
        /// <param name="_layer">
        /// selected layer
        /// </param>
        /// <param name="_shpid">
        /// selected shape
        /// </param>
        public void UnMarkShape(
              DRAROVEL_LayerAbstract _layer,
              int _shpid
            )
        {
            ((T_viewer3DInternal)internalViewer).MarkSelShape(_layer, _shpid, -1, Color.White, false);
        }
              
        /// <summary>
        /// Start operation while rotating viewport to set new center of rotation.
        /// </summary>
        /// <param name="_pt">
        /// center point
        /// </param>
        public void ChangeRotationPoint(
              System.Drawing.Point _pt
            )
        {
            // Does nothing unless a new-transform operation is active. NewRotationPoint(true) is
            // what adjusts that state from a mouse-down.
            if (!((T_viewer3DInternal)internalViewer).newTransform)
                return;

            ((T_viewer3DInternal)internalViewer).ChangeRotationPoint = true;
            // The returned point is ignored. The call runs only for its side effect while the
            // ChangeRotationPoint flag is set, which is what makes the lookup pick the new
            // rotation centre.
            ScreenToMap3D(
                    _pt
                  );
            ((T_viewer3DInternal)internalViewer).ChangeRotationPoint = false;
        }

        /// <summary>
        /// Based on mouse down start/end new 3D mode.
        /// </summary>
        /// <param name="_value">
        /// True if mouse button pressed down, False if mouse button released
        /// </param>
        public void NewRotationPoint(
            bool _value
            )
        {
           ((T_viewer3DInternal)internalViewer).adjustTransformSetting(_value);
        }

        /// <summary>
        /// Set to advanced 3D navigation mode.
        /// </summary>
        /// <param name="_value">
        /// navigaiton mode
        /// </param>
        public void SetNavigationMode(
            DRAROVEL_Viewer3DMode _value
            )
        {
            ((T_viewer3DInternal)internalViewer).viewerMode = _value;
        }

        /// <summary>
        /// Set to advanced 3D navigation type.
        /// </summary>
        /// <param name="_value">
        /// if true set advanced navigation
        /// </param>
        public void SetNavigationType(
            bool _value
            )
        {
            ((T_viewer3DInternal)internalViewer).advNavigation = _value;
        }

        /// <summary>
        /// Store mouse position for moving camera.
        /// </summary>
        /// <param name="_value">
        /// mouse position
        /// </param>
        public void StoreMousePos(
              System.Drawing.Point _value
            )
        {
            ((T_viewer3DInternal)internalViewer).lastMouseDownPos = _value;
        }
           
    }

}
