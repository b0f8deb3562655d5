namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;

    /// <summary>
    ///   Item of a style description read by T_QStyle (a symbol, a category, a range or a rule):
    ///   every attribute of its element and the text of every child element that holds only
    ///   text, as "NAME=value" parameters (names in upper case).
    /// </summary>
    internal abstract class T_QStyleItem : DRAROVEL_ObjectDisposable
    {
        private DRAROVEL_StringList FParams = new DRAROVEL_StringList();

        protected override void doDestroy()
        {
            object obj = FParams;
            __Global.FreeObject( ref obj );
            FParams = null;
            base.doDestroy();
        }

        /// <summary>
        ///   Reads the item from its element; parameters read before are dropped.
        /// </summary>
        public virtual void readXML( IXMLNode _node )
        {
            FParams.Clear();
            IXMLNodeList attrs = _node.AttributeNodes;
            for ( int i = 0; i < attrs.Count; i++ )
                FParams.Add( attrs[i].NodeName.ToUpperInvariant() + "=" + attrs[i].Text );
            IXMLNodeList list = _node.ChildNodes;
            for ( int i = 0; i < list.Count; i++ )
            {
                IXMLNode n = list[i];
                if ( ( n.NodeType == System.Xml.XmlNodeType.Element ) && n.IsTextElement )
                    FParams.Add( n.NodeName.ToUpperInvariant() + "=" + n.Text );
            }
        }

        /// <summary>
        ///   Parameters of the item ("NAME=value").
        /// </summary>
        public DRAROVEL_StringList Params
        {
            get { return FParams; }
        }
    }

    /// <summary>
    ///   Symbol of a style (SYMBOL element), known by its name.
    /// </summary>
    internal class T_symbol : T_QStyleItem
    {
        /// <summary>
        ///   Name of the symbol (its NAME parameter); null when it has none, so that it is not
        ///   kept.
        /// </summary>
        public string Name
        {
            get { return Params.IndexOfName( "NAME" ) >= 0 ? Params.get_Values( "NAME" ) : null; }
        }
    }

    /// <summary>
    ///   Category of a unique-value style (CATEGORY element).
    /// </summary>
    internal class T_category : T_QStyleItem
    {
    }

    /// <summary>
    ///   Range of a ranged style (RANGE element).
    /// </summary>
    internal class T_range : T_QStyleItem
    {
    }

    /// <summary>
    ///   Rule of a rule-based style (RULE element).
    /// </summary>
    internal class T_rule : T_QStyleItem
    {
    }
}
