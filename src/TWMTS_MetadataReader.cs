namespace LorlaRel.NDK
{
    using System ;
    using System.Runtime.InteropServices ;
    using LorlaRel.RTL ;

    /// <summary>
    ///   Base of the readers of a WMTS capabilities document (XMLWMTS.cs): each reader fills
    ///   itself from one element (Read) and uses these helpers to take values of its children
    ///   and attributes.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TWMTS_MetadataReader : DRAROVEL_ObjectDisposable
    {
        public TWMTS_MetadataReader()
          : base()
        {
        }

        // True if _node is named _name, with or without a namespace prefix ("ows:LowerCorner"
        // and "LowerCorner" both answer to "LowerCorner").
        private static bool isNamed( LorlaRel.RTL.IXMLNode _node, string _name )
        {
          return ( _node.NodeName == _name ) || ( _node.LocalName == _name ) ;
        }

        /// <summary>
        ///   Text of the first child element of _node named _name (the prefix may be left out);
        ///   "" when _node is null or has no such child.
        /// </summary>
        protected string getVal( LorlaRel.RTL.IXMLNode _node, string _name )
        {
          if ( _node is null )
            return "" ;
          LorlaRel.RTL.IXMLNodeList list = _node.ChildNodes ;
          for ( int i = 0 ; i < list.Count ; ++i ) {
            LorlaRel.RTL.IXMLNode item = list[i] ;
            if ( ( item.NodeType == System.Xml.XmlNodeType.Element ) && isNamed( item, _name ) )
              return item.Text ;
          }
          return "" ;
        }

        /// <summary>
        ///   Value of the attribute _name of _node (the prefix may be left out); Unassigned when
        ///   _node is null or has no such attribute.
        /// </summary>
        protected object getAttr( LorlaRel.RTL.IXMLNode _node, string _name )
        {
          if ( _node is null )
            return LorlaRel.RTL.__Global.Unassigned() ;
          LorlaRel.RTL.IXMLNodeList list = _node.AttributeNodes ;
          for ( int i = 0 ; i < list.Count ; ++i ) {
            LorlaRel.RTL.IXMLNode item = list[i] ;
            if ( isNamed( item, _name ) )
              return item.Text ;
          }
          return LorlaRel.RTL.__Global.Unassigned() ;
        }
    }

    /// <summary>
    ///   Style of a WMTS layer.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TWMTS_Style : TWMTS_MetadataReader
    {
        private string FIdentifier ;
        private string FTitle ;
        private bool   FIsDefault ;

        /// <summary>
        ///   Reads a Style element: its ows:Identifier, ows:Title and isDefault attribute. A null
        ///   node leaves every field unset.
        /// </summary>
        public void Read( LorlaRel.RTL.IXMLNode _node )
        {
          if ( _node is null )
            return ;
          FIdentifier = getVal( _node, "Identifier" ) ;
          FTitle      = getVal( _node, "Title" ) ;
          FIsDefault  = string.Equals( __Global.VarToString( getAttr( _node, "isDefault" ) ),
                                       "true", StringComparison.OrdinalIgnoreCase ) ;
        }

        /// <summary>Identifier used in requests.</summary>
        public string Identifier { get { return FIdentifier ; } }

        /// <summary>Title shown to the user.</summary>
        public string Title { get { return FTitle ; } }

        /// <summary>The style is the default one of the layer.</summary>
        public bool IsDefault { get { return FIsDefault ; } }
    }

    /// <summary>
    ///   Dimension (time, elevation ...) of a WMTS layer.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TWMTS_Dimension : TWMTS_MetadataReader
    {
        private string FIdentifier ;
        private string FDefault ;
        private DRAROVEL_StringList FValues ;

        public TWMTS_Dimension()
          : base()
        {
          FValues = new DRAROVEL_StringList() ;
        }

        protected override void doDestroy()
        {
          object obj = FValues ;
          __Global.FreeObject( ref obj ) ;
          FValues = null ;
          base.doDestroy() ;
        }

        /// <summary>
        ///   Reads a Dimension element: its ows:Identifier, Default and every Value, in document
        ///   order. A null node leaves every field unset.
        /// </summary>
        public void Read( LorlaRel.RTL.IXMLNode _node )
        {
          if ( _node is null )
            return ;
          FIdentifier = getVal( _node, "Identifier" ) ;
          FDefault    = getVal( _node, "Default" ) ;
          for ( int i = 0 ; i < _node.ChildNodes.Count ; ++i ) {
            var _item = _node.ChildNodes[i] ;
            if ( ( _item.NodeName == "Value" ) || ( _item.LocalName == "Value" ) )
              FValues.Add( _item.Text ) ;
          }
        }

        /// <summary>Identifier used in requests.</summary>
        public string Identifier { get { return FIdentifier ; } }

        /// <summary>Default value.</summary>
        public string Default { get { return FDefault ; } }

        /// <summary>Values the service offers.</summary>
        public DRAROVEL_StringList Values { get { return FValues ; } }
    }
}
