namespace LorlaRel.NDK
{
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Reader of one key of the ini context (__Global.iniCtx). A params object registers a
    ///   reader for each key it knows, together with its setter and its current value; when
    ///   the context is finalized, the reader of every key found in the section gets the text
    ///   of the key, converts it and hands the result to the setter. Text that cannot be
    ///   converted gives the current value.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal abstract class T_read
    {
        /// <summary>
        ///   Apply the text read for a key.
        /// </summary>
        /// <param name="_key">key name</param>
        /// <param name="_value">text of the key</param>
        public abstract void Read( string _key, string _value ) ;
    }

    /// <summary>
    ///   Setter of a logical parameter.
    /// </summary>
    internal delegate void T_setBoolean( bool _value ) ;

    /// <summary>
    ///   Reader of a logical parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readBoolean : T_read
    {
        private readonly T_setBoolean FSetter ;
        private readonly bool FDefault ;

        public T_readBoolean( T_setBoolean _setter, bool _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamBoolean( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of an integer parameter.
    /// </summary>
    internal delegate void T_setInteger( int _value ) ;

    /// <summary>
    ///   Reader of an integer parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readInteger : T_read
    {
        private readonly T_setInteger FSetter ;
        private readonly int FDefault ;

        public T_readInteger( T_setInteger _setter, int _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamInteger( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of a floating point parameter.
    /// </summary>
    internal delegate void T_setFloat( double _value ) ;

    /// <summary>
    ///   Reader of a floating point parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readFloat : T_read
    {
        private readonly T_setFloat FSetter ;
        private readonly double FDefault ;

        public T_readFloat( T_setFloat _setter, double _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamFloat( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of a text parameter.
    /// </summary>
    internal delegate void T_setString( string _value ) ;

    /// <summary>
    ///   Reader of a text parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readString : T_read
    {
        private readonly T_setString FSetter ;
        private readonly string FDefault ;

        public T_readString( T_setString _setter, string _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamString( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of a colour parameter.
    /// </summary>
    internal delegate void T_setColor( System.Drawing.Color _value ) ;

    /// <summary>
    ///   Reader of a colour parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readColor : T_read
    {
        private readonly T_setColor FSetter ;
        private readonly System.Drawing.Color FDefault ;

        public T_readColor( T_setColor _setter, System.Drawing.Color _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamColor( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of an area pattern parameter.
    /// </summary>
    internal delegate void T_setPattern( DRAROVEL_BrushStyle _value ) ;

    /// <summary>
    ///   Reader of an area pattern parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readPattern : T_read
    {
        private readonly T_setPattern FSetter ;
        private readonly DRAROVEL_BrushStyle FDefault ;

        public T_readPattern( T_setPattern _setter, DRAROVEL_BrushStyle _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamPattern( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of a pen style parameter.
    /// </summary>
    internal delegate void T_setPen( DRAROVEL_PenStyle _value ) ;

    /// <summary>
    ///   Reader of a pen style parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readPen : T_read
    {
        private readonly T_setPen FSetter ;
        private readonly DRAROVEL_PenStyle FDefault ;

        public T_readPen( T_setPen _setter, DRAROVEL_PenStyle _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamPen( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of a marker style parameter.
    /// </summary>
    internal delegate void T_setMarker( DRAROVEL_MarkerStyle _value ) ;

    /// <summary>
    ///   Reader of a marker style parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readMarker : T_read
    {
        private readonly T_setMarker FSetter ;
        private readonly DRAROVEL_MarkerStyle FDefault ;

        public T_readMarker( T_setMarker _setter, DRAROVEL_MarkerStyle _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamMarker( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of a label position parameter.
    /// </summary>
    internal delegate void T_setPosition( DRAROVEL_LabelPositions _value ) ;

    /// <summary>
    ///   Reader of a label position parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readPosition : T_read
    {
        private readonly T_setPosition FSetter ;
        private readonly DRAROVEL_LabelPositions FDefault ;

        public T_readPosition( T_setPosition _setter, DRAROVEL_LabelPositions _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamPosition( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of a label alignment parameter.
    /// </summary>
    internal delegate void T_setAlignment( DRAROVEL_LabelAlignment _value ) ;

    /// <summary>
    ///   Reader of a label alignment parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readAlignment : T_read
    {
        private readonly T_setAlignment FSetter ;
        private readonly DRAROVEL_LabelAlignment FDefault ;

        public T_readAlignment( T_setAlignment _setter, DRAROVEL_LabelAlignment _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamAlignment( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of a chart style parameter.
    /// </summary>
    internal delegate void T_setChart( DRAROVEL_ChartStyle _value ) ;

    /// <summary>
    ///   Reader of a chart style parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readChart : T_read
    {
        private readonly T_setChart FSetter ;
        private readonly DRAROVEL_ChartStyle FDefault ;

        public T_readChart( T_setChart _setter, DRAROVEL_ChartStyle _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamChart( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of a symbol parameter.
    /// </summary>
    internal delegate void T_setSymbol( DRAROVEL_SymbolAbstract _value ) ;

    /// <summary>
    ///   Reader of a symbol (a file name is already made absolute) parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readSymbol : T_read
    {
        private readonly T_setSymbol FSetter ;
        private readonly DRAROVEL_SymbolAbstract FDefault ;

        public T_readSymbol( T_setSymbol _setter, DRAROVEL_SymbolAbstract _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamSymbol( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Setter of a bitmap parameter.
    /// </summary>
    internal delegate void T_setBitmapSafe( DRAROVEL_Bitmap _value ) ;

    /// <summary>
    ///   Reader of a bitmap (a file name is already made absolute); the setter takes over the bitmap parameter.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readBitmapSafe : T_read
    {
        private readonly T_setBitmapSafe FSetter ;
        private readonly DRAROVEL_Bitmap FDefault ;

        public T_readBitmapSafe( T_setBitmapSafe _setter, DRAROVEL_Bitmap _default )
        {
            FSetter  = _setter ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FSetter( __Global.ParamBitmap( _value, FDefault ) ) ;
        }
    }

    /// <summary>
    ///   Reader of a field reference parameter (DRAROVEL_ParamsField): the field object reads
    ///   its key from the ini itself, in place.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_readField : T_read
    {
        private readonly DRAROVEL_Ini FIni ;
        private readonly object FField ;
        private readonly object FDefault ;

        public T_readField( DRAROVEL_Ini _ini, object _field, object _default )
        {
            FIni     = _ini ;
            FField   = _field ;
            FDefault = _default ;
        }

        /// <inheritdoc/>
        public override void Read( string _key, string _value )
        {
            FIni.ReadField( FField, _key, FDefault ) ;
        }
    }
}
