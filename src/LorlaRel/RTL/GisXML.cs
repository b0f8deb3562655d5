using System;
using System.Collections.Generic;

using System.Text;
using LorlaRel.NDK;

namespace LorlaRel.RTL
{
	/// <summary>
	///   SAX implementation.
	/// </summary>
	public class T_SAX : DRAROVEL_BaseObjectDisposable
	{

        #region private
		protected override void doDestroy()
		{
			object reader = FXMLTextReader;
			// FreeObject takes an object by ref, so the reader is passed through a local and then
			// cast back, which keeps the field in step with whatever FreeObject leaves there.
			LorlaRel.NDK.__Global.FreeObject( ref reader );
			FXMLTextReader = reader as System.Xml.XmlTextReader;
			base.doDestroy();
		} // Destroy

		private void parseCommon()
		{
			if( FXMLTextReader == null ) return;

			IVBSAXAttributes ab = new IVBSAXAttributes();

			// Whitespace-only nodes are dropped, so the handler gets Characters only for real text
			// and CDATA.
			FXMLTextReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
			// With no resolver, external DTDs and entities are not fetched while parsing.
			FXMLTextReader.XmlResolver = null; // To prevent any attempt for a DTD validation

			while (true)
			{
				// The loop ends either at EOF or when Read() returns false; in the second case EOF
				// is also set, so the next pass breaks out.
				if (FXMLTextReader.EOF) break;

				if (FXMLTextReader.Read())
				{
					switch (FXMLTextReader.NodeType)
					{
						case System.Xml.XmlNodeType.Element:
							// IsEmptyElement must be read before StartElementHandler, because that
							// handler moves the reader across the attributes and back. A
							// self-closing element such as <a/> produces no EndElement node, so
							// the end event is raised here to keep start and end events paired.
							bool xmlEmptyElement = FXMLTextReader.IsEmptyElement;
							// This is the first step FXMLTextReader.Read(). We tell SAX to start the element.
							StartElementHandler(ab);
							// This is the second step of FXMLTextReader.Read(). We tell SAX to end the element.
							if (xmlEmptyElement) EndElementHandler();
							break;
						case System.Xml.XmlNodeType.Text:
							// Text is called only once every FXMLTextReader.Read()
							// This is the middle step of FXMLTextReader.Read(). We tell SAX to characterize data.
							CharactersHandler();
							break;
						case System.Xml.XmlNodeType.CDATA:
							// This is the middle step of FXMLTextReader.Read(). We tell SAX to characterize data.
							// CDATA is pretty much the same as a regular text node
							CharactersHandler();
							break;
						case System.Xml.XmlNodeType.EndElement:
							// XmlNodeType.EndElement is reached when all child nodes
							// of an element have been read. We tell SAX to end the element.
							EndElementHandler();
							break;
						default:
							break;
					} //switch
				} //if(FXMLTextReader.Read()

			} // while

		} // parseCommon

		/// <summary>
		///   Parse stream or string and pass result through object
		///   containing appropriate methods.
		/// </summary>
		/// <param name="_var">
		///   Stream containing an XML data.
		/// </param>
		public void Parse( Object _var )
		{
			// Only a Stream is used as input; any other argument reaches the reader as null,
			// because the "as" cast yields null for non-stream objects.
			FXMLTextReader = new System.Xml.XmlTextReader(_var as System.IO.Stream);

			parseCommon();

			// The reader is released after every parse, so Reader is only meaningful from inside
			// handler callbacks.
			object reader = FXMLTextReader;
			LorlaRel.NDK.__Global.FreeObject( ref reader );
			FXMLTextReader = reader as System.Xml.XmlTextReader;

		} //Parse

		/// <summary>
		///   Parse an XML data from file or URL and pass result
		///   through object containing appropriate methods.
		/// </summary>
		/// <param name="_url">
		///   URL to be parsed.
		/// </param>
		public void ParseURL( String _url )
		{
			FXMLTextReader = new System.Xml.XmlTextReader(_url);

			parseCommon();

			object reader = FXMLTextReader;
			LorlaRel.NDK.__Global.FreeObject( ref reader );
			FXMLTextReader = reader as System.Xml.XmlTextReader;

		} //Parse

		/// <summary>
		///   Underlying XML reader.
		/// </summary>
		public System.Xml.XmlTextReader Reader
		{
			get
			{
				 return FXMLTextReader;
			}
		} // Reader

		/// <summary>
		///   Object containing a reference to the methods to process nodes.
		/// </summary>
		public T_SaxHandler ContentHandler
		{
			get
			{
				return FContentHandler;
			}
		} // ContentHandler

		private void StartElementHandler( IVBSAXAttributes attributes )
		{
			String uri = FXMLTextReader.NamespaceURI;
			String localName = FXMLTextReader.LocalName;
			String qName = FXMLTextReader.Name;

			// One attribute object is reused for every element, so a handler that wants to keep
			// the attributes after StartElement returns has to copy them.
			attributes.Clear();

			if ( FXMLTextReader.HasAttributes )
			{
				for( int i = 0; i < FXMLTextReader.AttributeCount; i++ )
				{
					FXMLTextReader.MoveToAttribute( i );
					attributes.AddAttribute(
						FXMLTextReader.LocalName,
						FXMLTextReader.Name,
						FXMLTextReader.Value
					);
				} 

				// Returns the reader to the element so that the Name and namespace read by later
				// code, and the next Read(), start from the element rather than from its last
				// attribute.
				FXMLTextReader.MoveToElement();
			}

			// The strings are passed by ref, so the handler may change these locals; no change
			// reaches the reader.
			FContentHandler.StartElement( ref uri, ref localName, ref qName, attributes );
		} // StartElementHandler

		private void CharactersHandler()
		{
			String data = FXMLTextReader.Value;
			FContentHandler.Characters( ref data );
		} // CharactersHandler

		private void EndElementHandler()
		{
			String uri = FXMLTextReader.NamespaceURI;
			String localName = FXMLTextReader.LocalName;
			String qName = FXMLTextReader.Name;
			
			FContentHandler.EndElement( ref uri, ref localName, ref qName );
		} // EndElementHander
        #endregion internal


        private System.Xml.XmlTextReader FXMLTextReader ;
		private T_SaxHandler FContentHandler;

        #region Constructor

        /// <summary>
		///   Default constructor.
		/// </summary>
		/// <param name="_handler">
		///   Object which receives the parsing events.
		/// </param>

		public T_SAX( T_SaxHandler _handler )
		{
			FContentHandler = _handler;
		} //Create
		#endregion
	} // T_SAX class

	/// <summary>
	///   X.1: Elements.
	///   The element node is a basic building block of the document object model. 
	///   This interface can access the element’s qualified name, attributes and 
	///   child nodes.
	/// </summary>
	public class IXMLNode
	{

		#region private

		internal IXMLNode( System.Xml.XmlNode _node )
		{
            FNode = _node;
        } // Create

		private IXMLNodeList fget_ChildNodes(  )
		{
			IXMLNodeList res = new IXMLNodeList( FNode.ChildNodes );
			return res;
		} // fget_ChildNodes

		private IXMLNodeList fget_AttributeNodes(  )
		{
			IXMLNodeList res = new IXMLNodeList( FNode.Attributes );
			return res;
		} // fget_AttributeNodes

		private Object fget_item( String _name )
		{
			// The lookup is by qualified name. A missing attribute gives null rather than an empty
			// string.
			System.Xml.XmlAttribute andb = FNode.Attributes[ _name ];
			if (andb != null)
				return andb.Value;
			else
				return null;
		} // fget_Attributes
        #endregion

        System.Xml.XmlNode FNode;

        #region Properties

        /// <summary>
        ///   Native associated node.
        /// </summary>
        public System.Xml.XmlNode Node
        {
            get{ return FNode ; }
        }

        /// <summary>
		///   [Read-only] Child nodes.
		/// </summary>
		public IXMLNodeList ChildNodes
		{
			get
			{
				return fget_ChildNodes();
			} // getter
		} // ChildNodes

		/// <summary>
		///   [Read-only] Attribute nodes.
		/// </summary>
		public IXMLNodeList AttributeNodes
		{
			get
			{
				return fget_AttributeNodes();
			} // getter
		} // AttributeNodes

		/// <summary>
		///   [Read-only] Attribute by name.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Attributes")]
		public Object this[ String _name ]
		{ // indexed property
			get
			{
				return fget_item( _name );
			} // getter
		} // item

		/// <summary>
		///   Local name (without prefix or namespace).
		/// </summary>
		public String LocalName
		{
			get
			{
				return FNode.LocalName;
			} // getter
		} // LocalName

		/// <summary>
		///   Node name.
		/// </summary>
		public String NodeName
		{
			get
			{
				return FNode.Name;
			} // getter
		} // NodeName

		/// <summary>
		///   Value (optional for some node types).
		/// </summary>
		public Object NodeValue
		{
			get
			{
				return fget_NodeValue();
			} // getter
			set
			{
				fset_NodeValue( value );
			} // setter
		} // NodeValue

		private Object fget_NodeValue(  )
		{
			// For an element, the value is its first child's value; for <a>x</a> that is "x". For
			// an element with no children, InnerText is used, which is an empty string.
			if ((int)FNode.NodeType == (int) System.Xml.XmlNodeType.Element)
				if (FNode.FirstChild != null)
					return FNode.FirstChild.Value as Object;
				else
					return FNode.InnerText as Object;
			else
				return FNode.InnerText as Object;
		} // fget_NodeValue

		private void fset_NodeValue( Object _value )
		{
			// For an element, the value is written into the first child; an element with no
			// children gets the value as its inner text. A non-string value becomes null through
			// the "as" cast.
			if (((int)FNode.NodeType == (int) System.Xml.XmlNodeType.Element) && (FNode.FirstChild != null))
				FNode.FirstChild.Value = _value as String;
			else 
				FNode.InnerText = _value as String;
		} // fset_NodeValue

		/// <summary>
		///   NodeType.
		/// </summary>
		public System.Xml.XmlNodeType NodeType
		{
			get
			{
				return FNode.NodeType;
			} // getter
		} // NodeType


		/// <summary>
		///   Text of the node and its child nodes.
		/// </summary>
		public String Text
		{
			get
			{
				return FNode.InnerText;
			} // getter
		} // Text

		/// <summary>
		///   XML representation of child nodes.
		/// </summary>
		public String XML
		{
			get
			{
				return fget_XML();
			} // getter
		} // XML
        #endregion

        #region private
        private String fget_XML(  )
		{
			String res = FNode.InnerXml;
			return res;
		} // fget_XML
        #endregion

        #region Methods
		/// <summary>
		///   Create a node.
		/// </summary>
		/// <param name="_name">
		///   node name
		/// </param>
		public IXMLNode AddChild( String _name )
		{
			// The element is created from the owner document, because XmlNode.AppendChild accepts
			// only nodes that belong to the same document.
			System.Xml.XmlNode node = FNode.OwnerDocument.CreateElement(_name);
			node = FNode.AppendChild(node);
			IXMLNode result = new IXMLNode(node);
			return result;
		} // AddChild

		/// <summary>
		///   Verify the existence of an attribute.
		/// </summary>
		/// <param name="_name">
		///   Name of the attribute.
		/// </param>
		public Boolean HasAttribute( String _name )
		{
			Boolean res = FNode.Attributes[_name] != null;
			return res;
		} // HasAttribute


        /// <summary>
        ///   True if the current node is an element; otherwise, false.
        /// </summary>
        public Boolean IsTextElement
        {
            get { return ( (int) FNode.NodeType == (int) System.Xml.XmlNodeType.Element ) ; }
        }

		#endregion
	} // IXMLNode class


	/// <summary>
	///   X.1.1 List of nodes.
	///   Child nodes or attributes of a node, indexed from 0.
	/// </summary>
	public class IXMLNodeList
	{
		internal IXMLNodeList(System.Xml.XmlNodeList _nodelist)
		{
            FNodeList = _nodelist;
            FAttributeList = null;
            FbList = true; 
        } // Create

		internal IXMLNodeList(System.Xml.XmlAttributeCollection _attribs)
		{
            FNodeList = null;
            FAttributeList = _attribs;
            FbList = false; 
        } // Create


		
		private IXMLNode fget_Nodes( Object _indexOrName )
		{
            IXMLNodeList self = this ;
			IXMLNode res;
			try 
			{
				if (FbList)
				{
					// A string argument looks up a node by name; anything else is cast to an int
					// index. Attribute lists always go by index.
					if ( __Global.VarType( _indexOrName ) == VarType.String )
						res = self.FindNode( _indexOrName as String );
					else
						res = new IXMLNode( FNodeList.Item((int)_indexOrName) );
				}
				else
					res = new IXMLNode( FAttributeList.Item((int)_indexOrName) );
			} 
			catch ( Exception )
			{
				// A failed index lookup, whether from a bad cast or a null item, falls back to a
				// name lookup. A non-string argument then turns into a null name.
				res = self.FindNode( _indexOrName as String );
			}
			// A miss never returns null; the caller gets a wrapper around an empty node.
			if ( ( res == null ) || ( res.Node == null ) )
				res = new IXMLNode( __Global.emptyXmlNode() );
			return res;
		} // fget_Attribute

		private int fget_Count(  )
		{
			int res;
			if (FNodeList != null)
				res = FNodeList.Count;
			else if (FAttributeList != null)
				res = FAttributeList.Count;
			else
				res = 0;
			return res;
		} // fget_Count

        System.Xml.XmlNodeList         FNodeList;

        System.Xml.XmlAttributeCollection FAttributeList;

        Boolean                   FbList ; 

        #region Properties

        /// <summary>
		///   Parse for the node containing the proper name.
		/// </summary>
		public IXMLNode FindNode( String _name )
		{
            IXMLNode res = null;

			if (FbList)
			{
				for ( int i = 0; i <= FNodeList.Count-1; i++)
					if ((FNodeList.Item(i).Name == _name) | (FNodeList.Item(i).LocalName == _name))
						res = new IXMLNode( FNodeList.Item(i) );
			}
			else
			{
				for ( int i = 0; i <= FAttributeList.Count-1; i++)
					if ( FAttributeList.Item(i).Name == _name )
						res = new IXMLNode( FAttributeList.Item(i) );
			}

			return res;
		} // FindNode

		/// <summary>
		///   [Read-only] Node at a given index.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Nodes")]
		public IXMLNode this[ Object _indexOrName ]
		{ // indexed property
			get
			{
				return fget_Nodes( _indexOrName );
			} // getter
		} // item

		/// <summary>
		///   [Read-only] Number of nodes.
		/// </summary>
		public int Count
		{
			get
			{
				return fget_Count();
			} // getter
		} // Count

		/// <summary>
		///   Return first node.
		/// </summary>
		public IXMLNode First
		{
			get
            {
                IXMLNodeList self = this ;
				// An empty list yields the empty-node wrapper described in fget_Nodes.
				return self.fget_Nodes( 0 );
			} // getter
		} // First
        #endregion

    } // IXMLNodeList class

	/// <summary>
	///   X.2: Document.
	///   The IXMLDocument class is mostly a wrapper over XmlDocument class.
	/// </summary>
	public class IXMLDocument
	{
        private void fset_FileName( String a )
		{
			if ( a == null ) FFileName = "" ; else FFileName = a;

			// Changing the file name deactivates the document; setting Active to true again
			// reloads it from the new path.
			FActive = false;
		} // fset_FileName

		private IXMLNode fget_DocumentElement()
		{
			if (FActive)
				return new IXMLNode( FXMLDocument.DocumentElement );
			else
				return null;
		} // fget_DocumentElement

        
		#region Constructor

		/// <summary>
		///   Create object.
		/// </summary>
		/// <param name="_file">
		///   File to be loaded.
		/// </param>
		public IXMLDocument( String _file )
		{
            FActive = false;
            FVersion = "";
            FEncoding = "";
			if ( _file == null ) FFileName = "" ; else FFileName = _file;

			FXMLDocument = new System.Xml.XmlDocument();
			FXMLDocument.XmlResolver = null;
		} // Create
        #endregion

        #region internal
        System.Xml.XmlDocument FXMLDocument ;
        String FFileName ;
        Boolean FActive ;

        String FVersion; 
        String FEncoding;

        #endregion internal

        #region Properties


        /// <summary>
        ///  File path.
        /// </summary>
        public String FileName
		{
			get
			{
				return FFileName;
			} // getter
			set
			{
				fset_FileName( value );
			} // setter
		} // FileName

		/// <summary>
		///   Activate/Deactivate the document.
		/// </summary>
		public Boolean Active
		{
			get
			{
				return FActive;
			} // getter
			set
			{
				SetActive( value );
			} // setter
        } // Active

		/// <summary>
		///   Document version.
		/// </summary>
		public String Version
		{
			get
			{
				return FVersion;
			} // getter
			set
			{
				FVersion = value;
			} // setter
        } // Version

		/// <summary>
		///   Document encoding.
		/// </summary>
		public String Encoding
		{
			get
			{
				return FEncoding;
			} // getter
			set
			{
				FEncoding = value;
			} // setter
		} // Encoding

		/// <summary>
		///   Returns the root element (given by the document.).
		/// </summary>
		public IXMLNode DocumentElement
		{
			get
			{
				return fget_DocumentElement();
			} // getter
		} // DocumentElement
        #endregion

		#region protected
		protected virtual void SetActive( Boolean _active )
		{
			if ( _active )
			{
			  // A missing file leaves the document inactive and raises no error.
			  if (System.IO.File.Exists(FFileName)) // Check if file exist
			  {
				FXMLDocument.Load(FFileName); 
				FActive = true;
			  } 
			  else FActive = false;

			} // if
			else FActive = false;

		} // SetActive


		#endregion

        #region Methods
		/// <summary>
		///   Create a node.
		/// </summary>
		/// <param name="_name">
		///   node name
		/// </param>
		public IXMLNode AddChild( String _name )
		{
			// XmlDocument allows only one document element, so calling AddChild again on a
			// document that already has a root throws.
			System.Xml.XmlNode node = FXMLDocument.CreateNode(System.Xml.XmlNodeType.Element, _name, FXMLDocument.NamespaceURI);
			FXMLDocument.AppendChild(node);

			IXMLNode result = new IXMLNode(node);
			return result;
		} // AddChild

		/// <summary>
		///   Load an XML data from file.
		/// </summary>
		/// <param name="_file">
		///   Path to file.
		/// </param>
		public void LoadFromFile( String _file="" )
		{
			// The default argument is an empty string, which skips the load, clears FileName and
			// deactivates the document. A null argument throws on Length.
			if ( (_file.Length>0) && (System.IO.File.Exists(_file)))
			{
				FFileName = _file;
				FXMLDocument.XmlResolver = null; // bypass resolver
				FXMLDocument.Load(FFileName);
				FActive = true;
			}
			else
			{
				FFileName = "";
				FActive = false;
			}
		} // LoadFromFile


		/// <summary>
		///   Load an XML data from stream.
		/// </summary>
		/// <param name="_stream">
		///   Stream containing an XML data.
		/// </param>
		public void LoadFromStream(System.IO.Stream _stream)
		{
			// An empty or null stream deactivates the document without clearing the content loaded
			// before.
			if ( ( _stream != null ) && ( TStreamExtender.Size( _stream ) != 0 ) )
			{
				FXMLDocument.XmlResolver = null; // bypass resolver
				FXMLDocument.Load(_stream);
				FActive = true;
			}
			else
			{
				FActive = false;
			}
		} // LoadFromStream

		/// <summary>
		///   Load an XML data from string.
		/// </summary>
		/// <param name="_xml">
		///   XML string.
		/// </param>
		public void LoadFromXML(String _xml)
		{
			// A null string throws on Length; an empty one only deactivates the document.
			if ( _xml.Length>0 )
			{
			  FXMLDocument.LoadXml( _xml );
			  FActive = true;
			}
			else
			{
			  FActive = false;
			}
		} // LoadFromXML

		/// <summary>
		///   Save an XML data to a selected file.
		/// </summary>
		/// <param name="_path">
		///   Path to file.
		/// </param>
		public void SaveToFile( String _path )
		{
			// Version and Encoding are not applied here; the document is saved as loaded or built.
			FXMLDocument.Save( _path );
		} // SaveToFile
        #endregion
    } // IXMLDocument class

} // namespace
