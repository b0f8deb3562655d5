namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// Arguments for Layer.GetShape event.
    /// <para>
    /// By default it returns an empty string, thus retrieving the data from the layer.
    /// </para>
    /// <para>
    /// If values are provided therefore, the values will be used instead of data taken from layers from the vector layer.
    /// <note type="implement">Unlike layer properties, no inherited events are fired for GetShapeXxxx events.</note>
    /// </para>
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_GetShapeFieldEventArgs
        : EventArgs
    {
        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="_field">
        ///   field name of the event value
        /// </param>
        /// <param name="_uid">
        ///   unique shape ID (first ID is 1)
        /// </param>
        /// <param name="_cursor">
        ///   unique Layer cursor; if -1 then Shape was created manually
        /// </param>
        public DRAROVEL_GetShapeFieldEventArgs(
              String _field, Int32 _uid, Int32 _cursor
            )
            : base()
        {
            // All three inputs are stored as given; no check is made on the field name, and a uid
            // or cursor of zero or below is kept unchanged.
            FField = _field;
            FUid = _uid;
            FCursor = _cursor;

            // Value starts as the unassigned marker, not null, so a handler that sets nothing can
            // be told apart from one that deliberately supplies a null value.
            FValue = __Global.Unassigned();
        }

        #region Properties

            /// <summary>
            /// Field name of the event value.
            /// </summary>
            public String Field
            {
                get { return FField; }
            }

            /// <summary>
            /// Unique shape ID (first ID is 1).
            /// </summary>
            public Int32 Uid
            {
                get { return FUid; }
            }

            /// <summary>
            /// Unique Layer cursor; if -1 then Shape was created manually.
            /// </summary>
            public Int32 Cursor
            {
                get { return FCursor; }
            }

            /// <summary>
            /// Value to be retrieved.
            /// </summary>
            public Object Value
            {
                get { return FValue; }
                // The setter is the only way a handler passes data back; whatever is stored here
                // is what the raiser reads after the event returns.
                set { FValue = value;  }
            }

        #endregion

        #region Private declarations
        private String FField; 
        private Int32 FUid; 
        private Int32 FCursor; 
        private Object FValue; 
        #endregion
    };

    /// <summary>
    /// Arguments for Layer.MoveFirst event.
    /// <para>
    /// By default it returns -1, which simply traverse all the shapes on the vector layer.
    /// </para>
    /// <para>
    /// If other value it specifies cursor position to start from.
    /// <note type="implement">Unlike layer properties, no inherited events are fired for Layer.MoveFirstCustom, MoveNextCustom and Layer.EofCustom events.</note>
    /// </para>
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerMoveFirstEventArgs
        : EventArgs
    {
        /// <summary>
        /// Create a new instance.
        /// <para>
        /// Defaults: cursor = -1, extent = null, shape = null
        /// </para>
        /// </summary>
        /// <param name="_cursor">
        ///   cursor index onto the Layer, Set -1 to use provided Extent and/or Shape instead.
        /// </param>
        /// <param name="_extent">
        ///   shapes in extent.
        /// </param>
        /// <param name="_shape">
        ///   shapes intersecting.
        /// </param>
        /// <param name="_query">
        ///   attribute subset if needed.
        /// </param>
        /// <param name="_de9i">
        ///   DE-9IM match if needed.
        /// </param>
        /// <param name="_skipDeleted">
        ///   skip deleted shapes.
        /// </param>
        public DRAROVEL_LayerMoveFirstEventArgs(
            Int32 _cursor,
            DRAROVEL_Extent _extent,
            String _query,
            DRAROVEL_Shape _shape,
            String _de9i,
            bool _skipDeleted
            )
            : base()
        {
            // Every argument is stored as given, with no defaults applied here; the documented
            // defaults of -1 and null have to be supplied by the caller.
            FCursor = _cursor;
            // Extent, query, shape and DE-9IM are stored even when the cursor is not -1, so a
            // handler has to check Cursor before relying on these filters.
            FExtent = _extent;
            FQuery = _query;
            FShape = _shape;
            // The DE-9IM match is kept as a plain string; its pattern is not parsed or validated
            // when the object is built.
            FDe9i = _de9i;
            // Every property of this class is read-only, so a handler can read the start request
            // but cannot change it through these arguments.
            FSkipDeleted = _skipDeleted;
        }

        #region Properties

        /// <summary>
        /// Cursor index.
        /// </summary>
        public Int32 Cursor
        {
            get { return FCursor; }
        }

        /// <summary>
        /// Extent if cursor index was set to -1.
        /// </summary>
        public DRAROVEL_Extent Extent
        {
            get { return FExtent; }
        }

        /// <summary>
        /// Query such as in Layer.Query is cursor index was set to -1.
        /// </summary>
        public String Query
        {
            get { return FQuery; }
        }

        /// <summary>
        /// Shape if cursor index was set to -1.
        /// </summary>
        public DRAROVEL_Shape Shape
        {
            get { return FShape; }
        }

        /// <summary>
        /// DE-9IM match if cursor index was set to -1
        /// </summary>
        public String De9i
        {
            get
            {
                return FDe9i;
            }
        }

        /// <summary>
        /// True if skip deleted shapes.
        /// </summary>
        public bool SkipDeleted
        {
            get { return FSkipDeleted; }
        }

        #endregion

        #region Private declarations
        private Int32 FCursor; 
        private DRAROVEL_Extent FExtent; 
        private String FQuery; 
        private DRAROVEL_Shape FShape; 
        private String FDe9i; 
        private bool FSkipDeleted; 
        #endregion
    };

    /// <summary>
    /// Arguments for Layer.MoveNext event.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerMoveNextEventArgs
        : EventArgs
    {
        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="_cursor">
        /// cursor index onto the Layer.
        /// </param>
        public DRAROVEL_LayerMoveNextEventArgs(
            Int32 _cursor
            )
            : base()
        {
            // Only the cursor is carried here; a handler cannot report a result through this
            // object because it has no settable property.
            FCursor = _cursor;
        }

        #region Properties

        /// <summary>
        /// Cursor index.
        /// </summary>
        public Int32 Cursor
        {
            get { return FCursor; }
        }

        #endregion

        #region Private declarations
        private Int32 FCursor; 
        #endregion
    };

    /// <summary>
    /// Arguments for Layer.Eof event.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerEofEventArgs
        : EventArgs
    {
        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="_cursor">
        /// Cursor
        /// </param>
        public DRAROVEL_LayerEofEventArgs(
            Int32 _cursor
            )
            : base()
        {
            FCursor = _cursor;
            // Eof starts false, so a handler that leaves it alone lets traversal go on; only
            // setting it to true ends the data.
            FEof = false;
        }

        #region Properties

        /// <summary>
        /// Cursor index.
        /// </summary>
        public Int32 Cursor
        {
            get { return FCursor; }
        }

        /// <summary>
        /// Eof flag.
        /// </summary>
        public bool Eof
        {
            get { return FEof; }
            // The setter is how a handler reports the end of its data; the raiser reads this after
            // the event returns.
            set { FEof = value; }
        }
        #endregion

        #region Private declarations
        private Int32 FCursor; 
        private bool FEof; 
        #endregion
    };

    /// <summary>
    /// Arguments for Layer.GetShape event.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_GetShapeObjectEventArgs
        : EventArgs
    {
        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="_uid">
        ///   unique shape ID (first ID is 1)
        /// </param>
        /// <param name="_cursor">
        ///   unique layer cursor; if -1 then Shape was manually created
        /// </param>
        public DRAROVEL_GetShapeObjectEventArgs(
          Int32 _uid,
          Int32 _cursor
          )
          : base()
        {
            FUid = _uid;
            FCursor = _cursor;
            // Shape starts null, so a handler that assigns nothing hands back a null shape.
            FShape = null;
        }

        #region Properties

        /// <summary>
        /// Unique shape ID (first ID is 1).
        /// </summary>
        public Int32 Uid
        {
            get { return FUid; }
        }

        /// <summary>
        /// Unique layer cursor; if -1 then Shape was manually created.
        /// </summary>
        public Int32 Cursor
        {
            get { return FCursor; }
        }

        /// <summary>
        /// Shape to be returned.
        /// </summary>
        public DRAROVEL_Shape Shape
        {
            get { return FShape; }
            // Whatever the handler assigns here is the shape handed back for this uid and cursor;
            // no check is made that it matches Uid.
            set { FShape = value; }
        }

        #endregion

        #region Private declarations
        private Int32 FUid; 
        private Int32 FCursor; 
        private DRAROVEL_Shape FShape; 
        #endregion
    };

    /// <summary>
    /// Arguments for Layer.GetLayerLastShapeUid event.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_GetLayerLastShapeUidEventArgs
      : EventArgs
    {
        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="_uid">
        ///   last shape UID
        /// </param>
        public DRAROVEL_GetLayerLastShapeUidEventArgs(
          Int32 _uid
          )
          : base()
        {
            // The uid passed in is the starting value; if no handler sets a new one, that starting
            // value is what the raiser reads back.
            FUid = _uid;
        }

        #region Properties

        /// <summary>
        /// Last shape UID.
        /// </summary>
        public Int32 Uid
        {
            get { return FUid; }
            // Unlike the other classes, the uid here is writable, so a handler can replace the
            // last shape UID passed in.
            set { FUid = value; }
        }

        #endregion

        #region Private declarations
        private Int32 FUid; 
        #endregion
    };
}
