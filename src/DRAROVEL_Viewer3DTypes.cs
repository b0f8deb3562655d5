namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    /// Navigation mode of the 3D viewer: what a mouse drag does. The callers name the modes in two
    /// forms (CameraPosition and gis3DModeCameraPosition...); both stand for the same value.
    /// </summary>
    public enum DRAROVEL_Viewer3DMode
    {
        /// <summary>Drag moves the camera around the reference point.</summary>
        CameraPosition = 0,
        /// <summary>Drag moves the camera in X, Y and Z.</summary>
        CameraXYZ = 1,
        /// <summary>Drag moves the camera in X and Y.</summary>
        CameraXY = 2,
        /// <summary>Drag rotates the camera.</summary>
        CameraRotation = 3,
        /// <summary>Drag moves the sun (light direction).</summary>
        SunPosition = 4,
        /// <summary>Drag zooms.</summary>
        CameraZoomXYZ = 5,
        /// <summary>Click selects shapes.</summary>
        Select = 6,

        gis3DModeCameraPosition = CameraPosition,
        gis3DModeCameraXYZ = CameraXYZ,
        gis3DModeCameraXY = CameraXY,
        gis3DModeCameraRotation = CameraRotation,
        gis3DModeSunPosition = SunPosition,
        gis3DModeZoom = CameraZoomXYZ,
        gis3DModeSelect = Select,
        /// <summary>The navigating mode: the camera position mode.</summary>
        gisViewer3DModeNavigating = CameraPosition
    }

    /// <summary>
    /// Point the 3D view is oriented on. LevelZero, LevelZMin, OnZMin, OnZMax and OnBaseMap are the
    /// names the reference setter uses for Zero, Base, Lowest, Highest and FlyOnDem.
    /// </summary>
    public enum DRAROVEL_Viewer3DReferenceMode
    {
        /// <summary>On the base level (the lowest level of the scene) plus the offset.</summary>
        gis3DReferenceBase = 0,
        /// <summary>On the zero level plus the offset.</summary>
        gis3DReferenceZero = 1,
        /// <summary>On the lowest point of the data plus the offset.</summary>
        gis3DReferenceLowest = 2,
        /// <summary>On the highest point of the data plus the offset.</summary>
        gis3DReferenceHighest = 3,
        /// <summary>On the DEM under the reference point plus the offset.</summary>
        gis3DReferenceOnDem = 4,
        /// <summary>Flying at the offset above the DEM, following it.</summary>
        gis3DReferenceFlyOnDem = 5,
        /// <summary>On the water (flood) level: drags keep the level.</summary>
        gis3DReferenceWater = 6,

        gis3DReferenceLevelZMin = gis3DReferenceBase,
        gis3DReferenceLevelZero = gis3DReferenceZero,
        gis3DReferenceOnZMin = gis3DReferenceLowest,
        gis3DReferenceOnZMax = gis3DReferenceHighest,
        gis3DReferenceOnBaseMap = gis3DReferenceFlyOnDem
    }

    /// <summary>
    /// How the eye level is derived from the reference value.
    /// </summary>
    public enum DRAROVEL_Viewer3DReferenceLevelMode
    {
        /// <summary>The value is a height above zero (as AboveZero).</summary>
        gis3DReferenceLevelDefault = 0,
        /// <summary>The value is a height above the base level of the scene.</summary>
        gis3DReferenceLevelAboveZero = 1,
        /// <summary>The value is a height above the DEM; the eye follows the terrain.</summary>
        gis3DReferenceLevelAboveDem = 2,
        /// <summary>The value is an absolute (fixed) height.</summary>
        gis3DReferenceLevelAbsolute = 3,

        /// <summary>The fixed mode: the absolute height.</summary>
        Fixed = gis3DReferenceLevelAbsolute
    }

    /// <summary>
    /// How the walls of the DEM (its sides down to the base level) are drawn.
    /// </summary>
    public enum DRAROVEL_Viewer3DDemWall
    {
        /// <summary>No walls.</summary>
        gis3DDemWallInvisible = 0,
        /// <summary>Solid walls.</summary>
        gis3DDemWallSolid = 1,
        /// <summary>Walls textured by elevation.</summary>
        gis3DDemWallTexture = 2,

        Wire = gis3DDemWallInvisible,
        Full = gis3DDemWallSolid,
        Texture = gis3DDemWallTexture
    }

    /// <summary>
    /// Restriction of the camera tilt.
    /// </summary>
    public enum DRAROVEL_Viewer3DViewRestriction
    {
        /// <summary>Any tilt.</summary>
        gis3DViewRestrictionsNone = 0,
        /// <summary>The camera stays above the horizon: tilt from 0 to 90 degrees.</summary>
        gis3DViewRestrictionsAboveHorizont = 1,

        /// <summary>The obliqued restriction: above the horizon.</summary>
        gis3DRestrictionObliqued = gis3DViewRestrictionsAboveHorizont
    }

    /// <summary>
    /// Which of the DEM and the other objects (vectors, labels) is drawn last when the DEM is
    /// transparent. Fast is the DEM priority, Slow the vector priority, None the automatic one.
    /// </summary>
    public enum DRAROVEL_Viewer3DTransparencyPriority
    {
        /// <summary>Objects first when the DEM is transparent, after it when it is opaque.</summary>
        gis3DTransparencyPriorityAuto = 0,
        /// <summary>Objects always before the DEM.</summary>
        gis3DTransparencyPriorityDem = 1,
        /// <summary>Objects always after the DEM.</summary>
        gis3DTransparencyPriorityVector = 2,

        gis3DTransparencyPriorityNone = gis3DTransparencyPriorityAuto,
        gis3DTransparencyPriorityFast = gis3DTransparencyPriorityDem,
        gis3DTransparencyPrioritySlow = gis3DTransparencyPriorityVector
    }

    /// <summary>
    /// Size of the DEM texture cache.
    /// </summary>
    public enum DRAROVEL_Viewer3DDemCacheSize
    {
        /// <summary>512 cells.</summary>
        gis3DDemCacheSizeMedium = 0,
        /// <summary>The window size (at most 2048).</summary>
        gis3DDemCacheSizeWindow = 1,
        /// <summary>The image size: the window size, set again on every frame.</summary>
        gis3DDemCacheSizeImage = 2
    }

    /// <summary>
    /// Parts shown by DRAROVEL_Control3D (a set of flags).
    /// </summary>
    [Flags]
    public enum DRAROVEL_Control3DOptions
    {
        /// <summary>The mode tool bar.</summary>
        Toolbar = 1,
        /// <summary>The camera coordinates.</summary>
        Coordinates = 2,
        /// <summary>The sun position.</summary>
        SunPosition = 4,
        /// <summary>The shadow and light settings.</summary>
        ShadowLight = 8,
        /// <summary>The base plane settings.</summary>
        BasePlane = 16,
        /// <summary>The Z and M scaling.</summary>
        Scaling = 32,
        /// <summary>The flood settings.</summary>
        Flood = 64,
        /// <summary>The edges settings.</summary>
        Edges = 128
    }

    /// <summary>
    /// The 3D bodies that point markers are drawn as: a box marker becomes a prism, a triangle
    /// marker a pyramid.
    /// </summary>
    public static class DRAROVEL_3DMarkerStyle
    {
        /// <summary>Pyramid: the triangle (up) marker.</summary>
        public const DRAROVEL_MarkerStyle Pyramid = DRAROVEL_MarkerStyle.gisMarkerStyleTriangleUp;
        /// <summary>Prism: the box marker.</summary>
        public const DRAROVEL_MarkerStyle Prism = DRAROVEL_MarkerStyle.gisMarkerStyleBox;
    }

    /// <summary>
    /// Viewer notifications that the 3D controls react to (codes of DRAROVEL_SubscribedEvent).
    /// </summary>
    public enum DRAROVEL_ViewerEventType
    {
        /// <summary>The viewer is gone: drop the reference to it.</summary>
        Undefined = DRAROVEL_SubscribedEvent.GIS_EVENT_DISCONNECT,
        /// <summary>The viewer switched into or out of the 3D view.</summary>
        Change3D = 5
    }

    /// <summary>
    /// Zoom operation of the DRAROVEL_Control3D buttons (the codes of its selected mode).
    /// </summary>
    internal enum T_op
    {
        /// <summary>Zoom in.</summary>
        opPlus = 0,
        /// <summary>Zoom out.</summary>
        opMinus = 1
    }
}
