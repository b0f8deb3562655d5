/*
 * Serializes SAX-style parse events into XML text written as UTF-8 bytes to a stream.
 * StartDocument picks the destination (a file named by Filename, a caller-supplied Stream, or a
 * new MemoryStream) and writes the optional prolog. After that, each event handler writes its
 * markup through writeStr. The writer tracks nesting depth, a stack of open elements, whether a
 * DOCTYPE internal subset is open, and whether entity content is being skipped. A start tag's
 * closing ">" is held back until the next event, so an element with no content can still be closed
 * as "/>".
 */
using System;
using System.Xml;
using LorlaRel.RTL;
using System.IO;
namespace LorlaRel.NDK
{
	internal class T_SAXCustomDocumentWriter
	{
		private bool FEmptyShortForm;
		private bool FExpandEntities;
		private string FFilename;
		private bool FIncludeProlog;
		private bool FIndent;
		private bool FStandalone;
		private string FVersion;
		private string FEncoding;
		/// <summary>
		/// Destination of every writeStr call; it is null until StartDocument or the Stream setter
		/// supplies one.
		/// </summary>
		private Stream FStream;
		/// <summary>
		/// Nesting depth passed to makeIndent; element starts, StartDTD and OpenDTD raise it, and
		/// element ends and CloseDTD lower it.
		/// </summary>
		private int FLevel;
		/// <summary>
		/// One entry per open element, holding its qualified name and a TIntegerRecord state: 1
		/// means its start tag still lacks "&gt;", 2 means "&gt;" has been written.
		/// </summary>
		private DRAROVEL_StringList FElementStack;
		private bool FContentWritten;
		/// <summary>
		/// Set by EndElement and cleared by StartElement; EndElement reads it to decide whether to
		/// decrement FLevel before or after writing the closing tag.
		/// </summary>
		private bool FLastWasEndTag;
		private bool FInDTD;
		/// <summary>
		/// While true, which happens between StartEntity and EndEntity when entities are not
		/// expanded, most content and declaration handlers write nothing.
		/// </summary>
		private bool FSkipContent;
		/// <summary>
		/// True only when the stream was supplied through the Stream property; such a stream is
		/// never passed to FreeObject by this class.
		/// </summary>
		private bool FExternalStream;
		/// <summary>
		/// Namespace declarations collected since the last start tag; the next StartElement writes
		/// them and then resets this to empty.
		/// </summary>
		private string FPrefixMappings;
		/// <summary>
		/// Indexed by Standalone converted to 0 or 1, so false writes standalone="no".
		/// </summary>
		private static readonly string[] StandaloneValues =
		   {
		      "no",
		      "yes"
		   };

		/// <summary>
		/// Acts only when the name changes; a stream this writer created is left in place here and
		/// is replaced by StartDocument.
		/// </summary>
		private void SetFilename(
		   string _filename
		)
		{
			if (FFilename != _filename)
			{
				FFilename = _filename;
				// A caller's stream stays under the caller's ownership and is dropped here, not freed.
				if (FExternalStream)
				{
					FStream = null;
				}
				FExternalStream = false;
			}
		}

		/// <summary>
		/// Before taking a new stream, releases a stream this writer created itself, then clears
		/// Filename so StartDocument writes to the supplied stream instead of opening a file;
		/// assigning null also clears the external flag.
		/// </summary>
		private void SetStream(
		   Stream _stream
		)
		{
			if (FStream != _stream)
			{
				if (!FExternalStream && (FStream != null))
				{
					object obj = FStream;
					__Global.FreeObject(ref obj);
					FStream = (Stream)obj;
				}
				FStream = _stream;
				FFilename = "";
				FExternalStream = (_stream != null);
			}
		}

		/// <summary>
		/// Used by declaration events that arrive outside a StartDTD/EndDTD pair; the FInDTD check
		/// keeps "&gt;" from being written twice.
		/// </summary>
		private void OpenDTD()
		{
			if (!FInDTD)
			{
				FInDTD = true;
				writeStr(">" + __Global.CRLF[Indent ? 1 : 0]);
				FLevel++;
			}
		}

		/// <summary>
		/// Writes the deferred "&gt;" for the innermost open element if it is still in state 1 and
		/// marks it as 2, so each start tag is closed exactly once; with an empty stack it does
		/// nothing.
		/// </summary>
		private void CloseStartTag(
		   bool _insideentitystart
		)
		{
			TIntegerRecord val;
			if (FElementStack.Count == 0)
			{
				return;
			}
			val = (TIntegerRecord)FElementStack.get_Objects(FElementStack.Count - 1);
			if (val.value == 1)
			{
				writeStr(">" + __Global.CRLF[_insideentitystart && Indent ? 1 : 0]);
				val.value = 2;
				FElementStack.set_Objects(FElementStack.Count - 1, val);
			}
		}

		/// <summary>
		/// Called from StartElement so that an internal subset still open when the first element
		/// begins is closed with "]&gt;" first.
		/// </summary>
		private void CloseDTD()
		{
			if (FInDTD)
			{
				FInDTD = false;
				writeStr("]>" + __Global.CRLF[Indent ? 1 : 0]);
				FLevel--;
			}
		}

		/// <summary>
		/// Used only for attribute values, which are always written inside double quotes.
		/// </summary>
		private static string EscapeText(
		   string _text
		)
		{
			if (_text == null)
			{
				return null;
			}
			// "&" is replaced first so the ampersands of the later entities are not escaped again;
			// for example a<b&"c" becomes a&lt;b&amp;&quot;c&quot;.
			return _text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		/// <summary>
		/// Builds the external identifier for DOCTYPE, ENTITY and NOTATION declarations: public "P"
		/// with system "S" gives PUBLIC "P" "S", and an empty public id with system "S" gives
		/// SYSTEM "S".
		/// </summary>
		protected string getPublicSystem(
		   string _publicid,
		   string _systemid
		)
		{
			string result;
			if (!__Global.IsStringEmpty(_publicid))
			{
				result = "PUBLIC \"" + _publicid + "\"";
				if (!__Global.IsStringEmpty(_systemid))
				{
					result = result + " \"" + _systemid + "\"";
				}
			}
			else
			{
				result = "SYSTEM \"" + _systemid + "\"";
			}
			return result;
		}

		/// <summary>
		/// Returns the indent string for a specified indent level
		/// </summary>
		protected virtual string makeIndent(
		   int _level
		)
		{
			// In this class every level yields an empty string, so indentation appears only if a
			// subclass overrides this; Indent alone controls line breaks.
			String result;
			result = "";
			return result;
		}

		/// <summary>
		/// Writes a String (using UTF-8 encoding)
		/// </summary>
		/// <param name="_text"></param>
		protected virtual void writeStr(
		   String _text
		)
		{
			// A null string writes nothing.
			if (_text != null)
			{
				System.Text.Encoding unicodeEnc;
				System.Text.Encoding utfEnc;
				byte[] unicodeBytes;
				byte[] convertedBytes;

				unicodeEnc = System.Text.Encoding.Unicode;
				utfEnc = System.Text.Encoding.UTF8;
				unicodeBytes = unicodeEnc.GetBytes(_text);
				// The text is encoded as UTF-16 and then converted to UTF-8, so the bytes are
				// always UTF-8 whatever the Encoding property says.
				convertedBytes = System.Text.Encoding.Convert(unicodeEnc, utfEnc, unicodeBytes);
				FStream.WriteBuffer(convertedBytes, (convertedBytes == null ? 0 : (convertedBytes.Length )));
			}
		}

		public virtual void _Set_documentLocator(
		   IXmlLineInfo _param
		)
		{
		}

		/// <summary>
		/// Must be called before any other event, because it chooses the stream and resets all
		/// per-document state.
		/// </summary>
		public virtual void StartDocument()
		{
			if (!FExternalStream && (FStream != null))
			{
				object obj = FStream;
				__Global.FreeObject(ref obj);
				FStream = (Stream)obj;
			}
			// A non-empty Filename takes priority; SetStream clears Filename, so a caller stream
			// set after the name is still the one used.
			if (!__Global.IsStringEmpty(FFilename))
			{
				FStream = new DRAROVEL_FileStream(FFilename, 65296);
			}
			else
			{
				// With neither a name nor a caller stream, output goes to a new in-memory stream.
				if (!FExternalStream)
				{
					FStream = new System.IO.MemoryStream();
				}
			}
			FLevel = 0;
			FLastWasEndTag = false;
			FInDTD = false;
			FSkipContent = false;
			FPrefixMappings = "";
			FElementStack.Clear();
			// With the defaults this writes <?xml version="1.0" encoding="UTF-8" standalone="no"?>
			// followed by the line-break entry selected by Indent.
			if (IncludeProlog)
			{
				writeStr(
				   "<?xml version=\"" + Version
				   + "\" encoding=\"" + Encoding
				   + "\" standalone=\"" + StandaloneValues[Standalone ? 1 : 0]
				   + "\"?>" + __Global.CRLF[Indent ? 1 : 0]
				);
			}
		}

		/// <summary>
		/// Releases only a stream this writer created; a caller-supplied stream is left for the
		/// caller to handle.
		/// </summary>
		public virtual void EndDocument()
		{
			if (!FExternalStream && (FStream != null))
			{
				object obj = FStream;
				__Global.FreeObject(ref obj);
				FStream = (Stream)obj;
			}
		}

		public virtual void StartPrefixMapping(
		   ref string _strprefix,
		   ref string _struri
		)
		{
			// For example, prefix "p" with uri "u" appends xmlns:p="u", which is written into the
			// next start tag.
			FPrefixMappings = FPrefixMappings + " xmlns:" + _strprefix + "=\"" + _struri + "\"";
		}

		public virtual void EndPrefixMapping(
		   ref string _strprefix
		)
		{
		}

		public virtual void StartElement(
		   ref string _strnamespaceuri,
		   ref string _strlocalname,
		   ref string _strqname,
		   IVBSAXAttributes _oattributes
		)
		{
			Int32 i;
			TIntegerRecord val = default(TIntegerRecord);
			if (!FSkipContent)
			{
				FContentWritten = true;
				CloseDTD();
				// Closes the parent's pending start tag; passing true adds a line break when
				// Indent is on, so the child starts on its own line.
				CloseStartTag(true);
				writeStr(makeIndent(FLevel) + "<" + _strqname);
				writeStr(FPrefixMappings);
				if (_oattributes != null)
				{
					for (i = 0; i <= _oattributes.Length() - 1; i++)
					{
						writeStr(" " + _oattributes.GetQName(i) + "=\"" + EscapeText(_oattributes.GetValue(i)) + "\"");
					}
				}
				FLevel++;
				FLastWasEndTag = false;
				// Pending mappings apply only to this element, so they are cleared once written.
				FPrefixMappings = "";
				// The new element starts in state 1 because its ">" is still pending; this is what
				// lets EndElement choose "/>".
				val.value = 1;
				FElementStack.AddObject(_strqname, val);
			}
		}

		/// <summary>
		/// Assumes a matching StartElement left an entry on the stack, because it reads and removes
		/// the top entry.
		/// </summary>
		public virtual void EndElement(
		   ref string _strnamespaceuri,
		   ref string _strlocalname,
		   ref string _strqname
		)
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				// Decrementing early gives a closing tag that follows a child's end tag the
				// parent's own level. For <a><b/></a>: StartElement calls take the level from 0 to
				// 2, b ends with "/>" and drops the level to 1, and then a drops it to 0 before
				// writing its indented "</a>".
				if (FLastWasEndTag)
				{
					FLevel--;
				}
				// State 1 means nothing was written inside this element, so it is closed as "/>"
				// or as "></name>", depending on EmptyShortForm.
				if ((((TIntegerRecord)FElementStack.get_Objects(FElementStack.Count - 1)).value == 1))
				{
					if (EmptyShortForm)
					{
						writeStr("/>" + __Global.CRLF[Indent ? 1 : 0]);
					}
					else
					{
						writeStr("></" + _strqname + ">" + __Global.CRLF[Indent ? 1 : 0]);
					}
				}
				else
				{
					if (FLastWasEndTag)
					{
						writeStr(makeIndent(FLevel) + "</" + _strqname + ">" + __Global.CRLF[Indent ? 1 : 0]);
					}
					else
					{
						writeStr("</" + _strqname + ">" + __Global.CRLF[Indent ? 1 : 0]);
					}
				}
				if (!FLastWasEndTag)
				{
					FLevel--;
				}
				FLastWasEndTag = true;
				FElementStack.Delete(FElementStack.Count - 1);
			}
		}

		public virtual void Characters(
		   ref string _strchars
		)
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				CloseStartTag(false);
				writeStr(_strchars);
			}
		}

		public virtual void IgnorableWhitespace(
		   ref string _strchars
		)
		{
			// When Indent is on, the writer supplies its own line breaks, so the source's
			// ignorable whitespace is dropped.
			if (!FSkipContent && !this.Indent)
			{
				FContentWritten = true;
				CloseStartTag(false);
				writeStr(_strchars);
			}
		}

		public virtual void ProcessingInstruction(
		   ref string _strtarget,
		   ref string _strdata
		)
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				CloseStartTag(false);
				writeStr("<?" + _strtarget + " " + _strdata + "?>" + __Global.CRLF[Indent ? 1 : 0]);
			}
		}

		public virtual void SkippedEntity(
		   ref string _strname
		)
		{
			// Writes a fixed placeholder element whatever FSkipContent holds, and the skipped
			// entity's name is not written.
			writeStr("<NOT_SUPPORTED/>");
		}

		public virtual void AttributeDecl(
		   ref string _strelementname,
		   ref string _strattributename,
		   ref string _strtype,
		   ref string _strvaluedefault,
		   ref string _strvalue
		)
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				// Outside StartDTD/EndDTD this writes ">" before the declaration; inside a subset
				// opened by StartDTD it writes nothing.
				OpenDTD();
				writeStr("<!ATTLIST " + _strelementname + " " + _strattributename + " " + _strtype + " " + _strvaluedefault + " " + _strvalue + ">" + __Global.CRLF[Indent ? 1 : 0]);
			}
		}

		public virtual void ElementDecl(
		   ref string _strname,
		   ref string _strmodel
		)
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				OpenDTD();
				writeStr(makeIndent(FLevel) + "<!ELEMENT " + _strname + " " + _strmodel + ">" + __Global.CRLF[Indent ? 1 : 0]);
			}
		}

		public virtual void ExternalEntityDecl(
		   ref string _strname,
		   ref string _strpublicid,
		   ref string _strsystemid
		)
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				OpenDTD();
				writeStr(makeIndent(FLevel) + "<!ENTITY " + _strname + " " + getPublicSystem(_strpublicid, _strsystemid) + ">" + __Global.CRLF[Indent ? 1 : 0]);
			}
		}

		public virtual void InternalEntityDecl(
		   ref string _strname,
		   ref string _strvalue
		)
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				OpenDTD();
				writeStr(makeIndent(FLevel) + "<!ENTITY " + _strname + " \"" + _strvalue + "\">" + __Global.CRLF[Indent ? 1 : 0]);
			}
		}

		public virtual void NotationDecl(
		   ref string _strname,
		   ref string _strpublicid,
		   ref string _strsystemid
		)
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				OpenDTD();
				writeStr(makeIndent(FLevel) + "<!NOTATION " + _strname + " " + getPublicSystem(_strpublicid, _strsystemid) + ">" + __Global.CRLF[Indent ? 1 : 0]);
			}
		}

		public virtual void UnparsedEntityDecl(
		   ref string _strname,
		   ref string _strpublicid,
		   ref string _strsystemid,
		   ref string _strnotationname
		)
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				OpenDTD();
				writeStr(makeIndent(FLevel) + "<!ENTITY " + _strname + " " + getPublicSystem(_strpublicid, _strsystemid) + " NDATA " + _strnotationname + ">" + __Global.CRLF[Indent ? 1 : 0]);
			}
		}

		public virtual void Comment(
		   ref string _pch
		)
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				CloseStartTag(false);
				writeStr("<!--" + _pch + "-->" + __Global.CRLF[Indent ? 1 : 0]);
			}
		}

		public virtual void EndCData()
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				writeStr("]]>");
			}
		}

		/// <summary>
		/// Writes "]&gt;" without checking FInDTD and without lowering FLevel, unlike CloseDTD.
		/// </summary>
		public virtual void EndDTD()
		{
			writeStr("]>" + __Global.CRLF[Indent ? 1 : 0]);
			FInDTD = false;
		}

		public virtual void EndEntity(
		   ref string _strname
		)
		{
			// Content skipping ends with the entity, so events after it are written again.
			FSkipContent = false;
			// Without expansion StartEntity wrote "&", so the reference is completed here with the
			// name and ";".
			if (!ExpandEntities)
			{
				writeStr(_strname + ";");
			}
		}

		public virtual void StartCData()
		{
			if (!FSkipContent)
			{
				FContentWritten = true;
				CloseStartTag(false);
				writeStr("<![CDATA[");
			}
		}

		public void StartDTD(
		   ref string _strname,
		   ref string _strpublicid,
		   ref string _strsystemid
		)
		{
			// Setting FInDTD here makes later declaration events skip OpenDTD's ">" and lets
			// CloseDTD finish the subset if EndDTD never arrives.
			FInDTD = true;
			writeStr("<!DOCTYPE " + _strname + " " + getPublicSystem(_strpublicid, _strsystemid) + " [" + __Global.CRLF[Indent ? 1 : 0]);
			FLevel++;
		}

		public virtual void StartEntity(
		   ref string _strname
		)
		{
			if (!ExpandEntities)
			{
				writeStr("&");
			}
			// Without expansion the entity's replacement content is suppressed until EndEntity;
			// for entity "foo" the output is "&" here and "foo;" there, giving &foo;.
			FSkipContent = !ExpandEntities;
			FContentWritten = false;
		}

		/// <summary>
		/// Defaults: short-form empty elements, no entity expansion, a prolog with version 1.0 and
		/// encoding UTF-8, no indentation, and no stream.
		/// </summary>
		public T_SAXCustomDocumentWriter(object _aowner)
		{
			FElementStack = new DRAROVEL_StringList();
			FEmptyShortForm = true;
			FExpandEntities = false;
			FIncludeProlog = true;
			FIndent = false;
			FStream = null;
			FExternalStream = false;
			this.FVersion = "1.0";
			this.FEncoding = "UTF-8";
		}

		/// <summary>When True then empty elements will be rendered in short form, e.g. &lt;elem/&gt;</summary>
		public bool EmptyShortForm
		{
			get
			{
				return this.FEmptyShortForm;
			}
			set
			{
				this.FEmptyShortForm = value;
			}
		}

		/// <summary>True if external entities are included in document text When False then external entities are written as entityname</summary>
		public bool ExpandEntities
		{
			get
			{
				return this.FExpandEntities;
			}
			set
			{
				this.FExpandEntities = value;
			}
		}

		/// <summary>When no destination stream (Stream property) is specified, then SAXCustomWriter will create an output FileStream with the path given in this property. If you want to assign the output directly to a stream, the set the Stream property</summary>
		public string Filename
		{
			get
			{
				return this.FFilename;
			}
			set
			{
				
				// Goes through SetFilename so that a caller-supplied stream is dropped when the
				// name changes.
				this.SetFilename(value);
			}
		}

		/// <summary>If True then Version, Encoding and Standalone will be written in the XML output in order to make it a valid XML document</summary>
		public bool IncludeProlog
		{
			get
			{
				return this.FIncludeProlog;
			}
			set
			{
				this.FIncludeProlog = value;
			}
		}

		/// <summary>When True then the XML output is generated in an indented format with LineBreaks after every element</summary>
		public bool Indent
		{
			get
			{
				return this.FIndent;
			}
			set
			{
				this.FIndent = value;
			}
		}

		/// <summary>Specifies whether the standalone attribute will be written in the XML prolog</summary>
		public bool Standalone
		{
			get
			{
				return this.FStandalone;
			}
			set
			{
				this.FStandalone = value;
			}
		}

		/// <summary>Version number for the xml-version attribute in the XML prolog</summary>
		public string Version
		{
			get
			{
				return this.FVersion;
			}
			set
			{
				this.FVersion = value;
			}
		}

		/// <summary>Encoding string for the encoding attribute in the XML prolog</summary>
		public string Encoding
		{
			get
			{
				return this.FEncoding;
			}
			set
			{
				this.FEncoding = value;
			}
		}

		/// <summary>Output stream where the XML document will be written to. You can either specify the Stream property or the Filename property to set the output where the XML document should be written to</summary>
		public Stream Stream
		{
			get
			{
				return this.FStream;
			}
			set
			{
				
				// Goes through SetStream so that a stream this writer created is released before
				// it is replaced.
				this.SetStream(value);
			}
		}
	}
}
