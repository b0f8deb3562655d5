using System;
using System.IO;
using System.Xml;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   XML engine of the XML based vector layers (GPX, GML, OSM): a SAX reader that passes the
	///   parsing events of a document to a content handler, and a SAX writer that writes the
	///   events it receives as an XML document to a stream. A parsing error is kept with its line
	///   (ErrorMessage, ErrorLine) before it is raised again.
	/// </summary>
	internal class DRAROVEL_XML : DRAROVEL_BaseObjectDisposable
	{
		#region T_XMLReader

		/// <summary>
		///   SAX reader of DRAROVEL_XML.
		/// </summary>
		internal class T_XMLReader
		{
			private readonly DRAROVEL_XML FOwner ;
			private readonly T_SAX FSAX ;

			internal T_XMLReader( DRAROVEL_XML _owner, T_SaxHandler _handler )
			{
				FOwner = _owner ;
				FSAX = new T_SAX( _handler ) ;
			}

			/// <summary>
			///   Handler receiving the parsing events.
			/// </summary>
			public T_SaxHandler ContentHandler
			{
				get { return FSAX.ContentHandler ; }
			}

			/// <summary>
			///   Underlying parser.
			/// </summary>
			internal T_SAX Parser
			{
				get { return FSAX ; }
			}

			/// <summary>
			///   Parse a document held by a stream.
			/// </summary>
			/// <param name="_stream">stream with the XML document</param>
			public void Parse( object _stream )
			{
				FOwner.clearError() ;
				try
				{
					FSAX.Parse( _stream ) ;
				}
				catch ( XmlException e )
				{
					FOwner.setError( e.Message, e.LineNumber ) ;
					throw ;
				}
			}

			/// <summary>
			///   Parse a document from a file or an URL.
			/// </summary>
			/// <param name="_url">path or URL of the XML document</param>
			public void ParseURL( string _url )
			{
				FOwner.clearError() ;
				try
				{
					FSAX.ParseURL( _url ) ;
				}
				catch ( XmlException e )
				{
					FOwner.setError( e.Message, e.LineNumber ) ;
					throw ;
				}
			}

			internal void free()
			{
				object obj = FSAX ;
				__Global.FreeObject( ref obj ) ;
			}
		}

		#endregion

		#region T_XMLWriter

		/// <summary>
		///   SAX writer of DRAROVEL_XML: each event is written by DocumentWriter to its Stream.
		/// </summary>
		internal class T_XMLWriter
		{
			private readonly T_SAXCustomDocumentWriter FDocumentWriter ;

			internal T_XMLWriter()
			{
				FDocumentWriter = new T_SAXCustomDocumentWriter( null ) ;
			}

			/// <summary>
			///   Writer of the document text (output stream, indenting, prolog).
			/// </summary>
			public T_SAXCustomDocumentWriter DocumentWriter
			{
				get { return FDocumentWriter ; }
			}

			/// <summary>
			///   Start the document (writes the prolog).
			/// </summary>
			public void StartDocument()
			{
				FDocumentWriter.StartDocument() ;
			}

			/// <summary>
			///   End the document.
			/// </summary>
			public void EndDocument()
			{
				FDocumentWriter.EndDocument() ;
			}

			/// <summary>
			///   Start an element; _qname is the name written.
			/// </summary>
			public void StartElement( ref string _namespaceuri, ref string _localname,
			                          ref string _qname, IVBSAXAttributes _attributes )
			{
				FDocumentWriter.StartElement( ref _namespaceuri, ref _localname, ref _qname,
				                              _attributes ) ;
			}

			/// <summary>
			///   End an element.
			/// </summary>
			public void EndElement( ref string _namespaceuri, ref string _localname,
			                        ref string _qname )
			{
				FDocumentWriter.EndElement( ref _namespaceuri, ref _localname, ref _qname ) ;
			}

			/// <summary>
			///   Text content of the current element (written as given: the caller escapes it).
			/// </summary>
			public void Characters( ref string _chars )
			{
				FDocumentWriter.Characters( ref _chars ) ;
			}
		}

		#endregion

		private T_XMLReader FSAX ;
		private T_XMLWriter FWriter ;
		private string FErrorMessage ;
		private int FErrorLine ;

		/// <summary>
		///   Create the reader and the writer.
		/// </summary>
		/// <param name="_handler">handler receiving the parsing events</param>
		public DRAROVEL_XML( T_SaxHandler _handler )
		{
			FSAX = new T_XMLReader( this, _handler ) ;
			FWriter = new T_XMLWriter() ;
			clearError() ;
		}

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			if ( FSAX != null )
				FSAX.free() ;
			FSAX = null ;
			FWriter = null ;
			base.doDestroy() ;
		}

		private void clearError()
		{
			FErrorMessage = "" ;
			FErrorLine = 0 ;
		}

		private void setError( string _message, int _line )
		{
			FErrorMessage = _message ;
			FErrorLine = _line ;
		}

		/// <summary>
		///   SAX reader.
		/// </summary>
		public T_XMLReader SAX
		{
			get { return FSAX ; }
		}

		/// <summary>
		///   SAX writer.
		/// </summary>
		public T_XMLWriter Writer
		{
			get { return FWriter ; }
		}

		/// <summary>
		///   Message of the last parsing error; empty if the last parse succeeded.
		/// </summary>
		public string ErrorMessage
		{
			get { return FErrorMessage ; }
		}

		/// <summary>
		///   Line of the last parsing error; 0 if none.
		/// </summary>
		public int ErrorLine
		{
			get { return FErrorLine ; }
		}
	}
}
