namespace LorlaRel.NDK
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;

    /// <summary>
    ///  Class for shape event. Represents a delegates LayerPaintShape event.
    /// </summary>
    public class DRAROVEL_PaintShapeEventArgs : EventArgs, IDisposable
    {

        #region Public

            #region constructor
                /// <summary>
                /// Basic constructor.
                /// </summary>
                /// <param name="_shape">
                /// Shape to be associated with event.
                /// </param>
                public DRAROVEL_PaintShapeEventArgs(DRAROVEL_Shape _shape)
                {
                    // The shape is used right away to reach its viewer canvas, so a null shape
                    // fails here rather than leaving a half-built argument object.
                    FShape = _shape;
                    // Graphics stays null when the canvas has neither an assigned Graphics nor a
                    // device context handle; handlers must check Graphics before drawing.
                    FGraphics = null;
                    ownsGraphics = false;
                    // An already assigned canvas Graphics is shared, not owned, so it must never
                    // be released by this object.
                    if (_shape.Viewer.Canvas.AssignedGraphics)
                    {
                        FGraphics = _shape.Viewer.Canvas.Canvas;
                    }
                    else
                        if (_shape.Viewer.Canvas.Handle != IntPtr.Zero)
                        {
                            // A Graphics made from the device context handle belongs to this event
                            // object and is released in Dispose.
                            FGraphics = Graphics.FromHdc(_shape.Viewer.Canvas.Handle);
                            // Only this branch sets ownership, which decides whether Dispose frees
                            // the Graphics.
                            ownsGraphics = true;
                        }

                }
            #endregion constructor

            #region destructor
                /// <summary>
                /// Frees the Graphics only when this object created it; a shared canvas Graphics is
                /// left alone so the viewer can keep drawing on it.
                /// </summary>
                public virtual void Dispose()
                {
                    if (FGraphics != null && ownsGraphics)
                    {
                        // FreeObject takes an object by reference, so the Graphics goes through a
                        // local and the result is written back to the field.
                        Object o = FGraphics;
                        __Global.FreeObject( ref o);
                        FGraphics = ( Graphics )o;
                    }
                }
            #endregion destructor

        #endregion Public

        #region Properties

            #region Shape
                /// <summary>
                /// Shape associated with event.
                /// </summary>
                public DRAROVEL_Shape Shape
                {
                    get
                    {
                        return FShape;
                    }
                }
            #endregion Shape

            #region Graphics
                /// <summary>Graphics handler to draw on.</summary>
                public Graphics Graphics
                {
                    get
                    {
                        return FGraphics;
                    }
                }
            #endregion Graphics

        #endregion Properties

        #region Internal

            /// <summary>
            /// Fields are internal so library code can fill them without going through the
            /// read-only properties.
            /// </summary>
            internal DRAROVEL_Shape FShape;
            internal Graphics FGraphics;
            /// <summary>
            /// True only when the Graphics came from Graphics.FromHdc in the constructor.
            /// </summary>
            internal bool ownsGraphics;

        #endregion Internal
    }

    /// <summary>
    /// Class for shape event. Represents a delegates LayerBeforeShapePaint and LayerAfterShapePaint events.
    /// </summary>
    public class DRAROVEL_ShapeEventArgs : EventArgs
    {

        #region Public

            #region constructor
                /// <summary>
                /// Basic constructor.
                /// </summary>
                /// <param name="_shape">
                /// Shape to be associated with event.
                /// </param>
                public DRAROVEL_ShapeEventArgs(DRAROVEL_Shape _shape)
                {
                    FShape = _shape;
                }
            #endregion constructor
        #endregion Public

        #region Properties

            #region Shape
                /// <summary>
                /// Shape associated with event.
                /// </summary>
                public DRAROVEL_Shape Shape
                {
                    get
                    {
                        return FShape;
                    }
                }
            #endregion Shape

        #endregion Properties

        #region Internal

            internal DRAROVEL_Shape FShape;

        #endregion Internal

    }

    /// <summary>
    /// Class for shape event. Represents a delegates LayerBeforeShapeLabelPlacement and LayerAfterShapeLabelPlacement events.
    /// </summary>
    public class DRAROVEL_ShapePosEventArgs : EventArgs
    {

        #region Public

            #region constructor
                /// <summary>
                /// Basic constructor.
                /// </summary>
                /// <param name="_shape">
                /// Shape to be associated with event.
                /// </param>
                /// <param name="_pos">
                /// Label position.
                /// </param>
                /// <param name="_pt">
                /// Text placement point.
                /// </param>
                /// <param name="_rct">
                /// Text placement rectangle.
                /// </param>
                public DRAROVEL_ShapePosEventArgs(DRAROVEL_Shape _shape, DRAROVEL_LabelPositions _pos, Point _pt, Rectangle _rct)
                {
                    FShape = _shape;
                    FPos   = _pos;
                    FPoint = _pt;
                    FRect  = _rct;
                }
            #endregion constructor

        #endregion Public

        #region Properties

            #region Shape
                /// <summary>
                /// Shape associated with event.
                /// </summary>
                public DRAROVEL_Shape Shape
                {
                    get
                    {
                        return FShape;
                    }
                }
            #endregion Shape

            #region Pos
                /// <summary>
                /// Get the actual position of the label
                /// </summary>
                public DRAROVEL_LabelPositions Pos
                {
                    get
                    {
                        return FPos;
                    }
                }
            #endregion Pos

            #region Point
                /// <summary>
                /// Get/Set together with Pos the actualy location of the label
                /// </summary>
                public Point Point
                {
                    get
                    {
                        return FPoint;
                    }
                    // Handlers may move the label; together with Pos this value decides where the
                    // label is finally placed.
                    set
                    {
                        FPoint = value;
                    }
                }
            #endregion Point

            #region Rect
                /// <summary>
                /// Get placement rectangle
                /// </summary>
                public Rectangle Rect
                {
                    get
                    {
                        return FRect;
                    }
                }
            #endregion Rect

        #endregion Properties

        #region Internal

            internal DRAROVEL_Shape FShape;
            internal DRAROVEL_LabelPositions   FPos;
            internal Point     FPoint;
            internal Rectangle FRect;
        #endregion Internal
    }

    /// <summary>
    /// Class for shape event. Represents a delegates LayerShapeFieldChange event.
    /// </summary>
    public class DRAROVEL_ShapeFieldChangeEventArgs : EventArgs
    {

        #region Public

            #region constructor
                /// <summary>
                /// Basic constructor.
                /// </summary>
                /// <param name="_shape">
                /// Shape to be associated with event.
                /// </param>
                /// <param name="_id">
                /// Identifier of the changed field.
                /// </param>
                public DRAROVEL_ShapeFieldChangeEventArgs(DRAROVEL_Shape _shape, Int32 _id)
                {
                    FShape = _shape;
                    FId    = _id;
                }
            #endregion constructor
        #endregion Public

        #region Properties

            #region Shape
                /// <summary>
                /// Shape associated with event.
                /// </summary>
                public DRAROVEL_Shape Shape
                {
                    get
                    {
                        return FShape;
                    }
                }
            #endregion Shape

            #region Id
                /// <summary>
                /// Identifier of the changed field.
                /// </summary>
                public Int32 Id
                {
                    get
                    {
                        return FId;
                    }
                }
            #endregion Id

        #endregion Properties

        #region Internal

            internal DRAROVEL_Shape FShape;
            internal Int32 FId;

        #endregion Internal

    }
}
