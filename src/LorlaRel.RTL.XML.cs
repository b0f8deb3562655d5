// Runtime library of the port: the SAX pieces that T_SAX (LorlaRel/RTL/GisXML.cs) and the SAX
// writer T_SAXCustomDocumentWriter work with, shaped as the MSXML SAX2 objects that the Delphi
// code used: the attribute list of an element (IVBSAXAttributes, and SAXAttributes, the list a
// writer fills) and the content handler that receives the parsing events (T_SaxHandler).
using System;
using System.Collections.Generic;

namespace LorlaRel.RTL
{
  #region IVBSAXAttributes

  /// <summary>
  ///   Attributes of an element, indexed from 0 in document order (the MSXML IVBSAXAttributes
  ///   list). Each attribute has a namespace URI, a local name, a qualified name, a type and a
  ///   value.
  /// </summary>
  public class IVBSAXAttributes
  {
    /// <summary>
    ///   One attribute.
    /// </summary>
    protected sealed class T_attribute
    {
      internal string URI;
      internal string LocalName;
      internal string QName;
      internal string Type;
      internal string Value;
    }

    /// <summary>
    ///   The attributes in order.
    /// </summary>
    protected readonly List<T_attribute> FItems = new List<T_attribute>();

    /// <summary>
    ///   Number of attributes.
    /// </summary>
    public int Length()
    {
      return FItems.Count;
    }

    /// <summary>
    ///   Removes every attribute.
    /// </summary>
    public void Clear()
    {
      FItems.Clear();
    }

    /// <summary>
    ///   Appends an attribute read by the parser (no namespace URI, type "CDATA").
    /// </summary>
    /// <param name="_localName">
    ///   name without prefix
    /// </param>
    /// <param name="_qName">
    ///   name as written (with prefix)
    /// </param>
    /// <param name="_value">
    ///   value
    /// </param>
    public void AddAttribute( string _localName, string _qName, string _value )
    {
      add( "", _localName, _qName, "CDATA", _value );
    }

    /// <summary>
    ///   Appends an attribute.
    /// </summary>
    protected void add( string _uri, string _localName, string _qName, string _type, string _value )
    {
      T_attribute a = new T_attribute();
      a.URI       = _uri ?? "";
      a.LocalName = _localName ?? "";
      a.QName     = _qName ?? "";
      a.Type      = _type ?? "";
      a.Value     = _value ?? "";
      FItems.Add( a );
    }

    /// <summary>
    ///   Local name (without prefix) of attribute _index.
    /// </summary>
    public string GetLocalName( int _index )
    {
      return FItems[_index].LocalName;
    }

    /// <summary>
    ///   Qualified name (as written, with prefix) of attribute _index.
    /// </summary>
    public string GetQName( int _index )
    {
      return FItems[_index].QName;
    }

    /// <summary>
    ///   Value of attribute _index.
    /// </summary>
    public string GetValue( int _index )
    {
      return FItems[_index].Value;
    }

    /// <summary>
    ///   Value of the attribute whose qualified name is _qName, or "" if the element has no such
    ///   attribute.
    /// </summary>
    public string GetValueFromQName( string _qName )
    {
      foreach ( T_attribute a in FItems )
        if ( a.QName == _qName )
          return a.Value;
      return "";
    }
  }

  #endregion

  #region SAXAttributes

  /// <summary>
  ///   Attribute list that a writer fills before it hands the list to StartElement (the MSXML
  ///   SAXAttributes object).
  /// </summary>
  public class SAXAttributes : IVBSAXAttributes
  {
    /// <summary>
    ///   Appends an attribute.
    /// </summary>
    /// <param name="_uri">
    ///   namespace URI
    /// </param>
    /// <param name="_localName">
    ///   name without prefix
    /// </param>
    /// <param name="_qName">
    ///   name as written (with prefix)
    /// </param>
    /// <param name="_type">
    ///   attribute type ("CDATA" ...)
    /// </param>
    /// <param name="_value">
    ///   value
    /// </param>
    public void AddAttribute( string _uri, string _localName, string _qName, string _type, string _value )
    {
      add( _uri, _localName, _qName, _type, _value );
    }

    /// <summary>
    ///   Removes attribute _index; the following ones move down by one.
    /// </summary>
    public void RemoveAttribute( int _index )
    {
      FItems.RemoveAt( _index );
    }
  }

  #endregion

  #region T_SaxHandler

  /// <summary>
  ///   Receiver of the parsing events of T_SAX (the SAX content handler). The base ignores every
  ///   event; a descendant overrides the events it needs. The names are passed by reference as
  ///   in the MSXML interface; a change made by a handler does not reach the parser.
  /// </summary>
  public class T_SaxHandler
  {
    /// <summary>
    ///   Start of an element with its attributes (the attribute object is reused for the next
    ///   element, so a handler that keeps attributes must copy them).
    /// </summary>
    public virtual void StartElement( ref string _strnamespaceuri, ref string _strlocalname,
                                      ref string _strqname, IVBSAXAttributes _oattributes )
    {
    }

    /// <summary>
    ///   End of an element (also sent for an empty element such as &lt;a/&gt;).
    /// </summary>
    public virtual void EndElement( ref string _strnamespaceuri, ref string _strlocalname,
                                    ref string _strqname )
    {
    }

    /// <summary>
    ///   Text or CDATA content of the current element.
    /// </summary>
    public virtual void Characters( ref string _strchars )
    {
    }
  }

  #endregion
}
