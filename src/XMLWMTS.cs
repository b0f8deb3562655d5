/*
 * Turns WMTS capabilities XML nodes into read-only objects for a layer, its tile matrix set links,
 * their per-level limits, and a tile matrix. TWMTS_Layer.Read walks a layer node's children and
 * builds TWMTS_TileMatrixSetLink objects (alongside styles and dimensions), and each link's Read
 * builds TWMTS_TileMatrixLimits objects, so data flows from the outer node down through nested
 * Read calls. TWMTS_TileMatrix is filled by its own Read call, separate from the layer. Every Read
 * matches child element names by exact string and ignores anything unmatched. A repeated
 * single-valued element keeps its last value, while list-valued elements append, so calling Read
 * twice on one object mixes both inputs.
 */
namespace LorlaRel.NDK
{
    using System ;
    using System.Runtime.InteropServices ;
    using LorlaRel.RTL ;
    using LorlaRel.NDK ;

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TWMTS_TileMatrixLimits : TWMTS_MetadataReader
    {

        #region LorlaRel_DK

        /// <summary>
        /// Set from either the prefixed or the unprefixed TileMatrix element.
        /// </summary>
        private string FTileMatrix ;
        /// <summary>
        /// Stays 0 until a MinTileRow element is read; the same holds for the other three bounds.
        /// </summary>
        private Int32 FMinTileRow ;
        private Int32 FMaxTileRow ;
        private Int32 FMinTileCol ;
        private Int32 FMaxTileCol ;

        #region ExtraFunctions

        /// <summary>
        /// With a null node, or a node without these children, every bound stays 0 and TileMatrix
        /// stays null. A StrToInt failure leaves Read, and TWMTS_TileMatrixSetLink.Read then drops
        /// this object instead of adding it.
        /// </summary>
        public void Read( LorlaRel.RTL.IXMLNode _node
                        )
        {
          if (_node is null)
            return;

          for (int i = 0; i < _node.ChildNodes.Count; ++i) {
            var _item = _node.ChildNodes[i];
            // Both the ows-prefixed and the bare name are accepted here, but the row and column
            // bounds below match only their bare names.
            if (_item.NodeName == "ows:TileMatrix" || _item.NodeName == "TileMatrix") {
                FTileMatrix = _item.Text;
            } else if (_item.NodeName == "MinTileRow") {
                FMinTileRow = LorlaRel.RTL.__Global.StrToInt(_item.Text);
            } else if (_item.NodeName == "MaxTileRow") {
                FMaxTileRow = LorlaRel.RTL.__Global.StrToInt(_item.Text);
            } else if (_item.NodeName == "MinTileCol") {
                FMinTileCol = LorlaRel.RTL.__Global.StrToInt(_item.Text);
            } else if (_item.NodeName == "MaxTileCol") {
                FMaxTileCol = LorlaRel.RTL.__Global.StrToInt(_item.Text);
            }
          }
        }

        #endregion // ExtraFunctions
    #endregion // LorlaRel_DK
        public string TileMatrix
        {
            get {
                return FTileMatrix ;
            }
        }
        public Int32 MinTileRow
        {
            get {
                return FMinTileRow ;
            }
        }
        public Int32 MaxTileRow
        {
            get {
                return FMaxTileRow ;
            }
        }
        public Int32 MinTileCol
        {
            get {
                return FMinTileCol ;
            }
        }
        public Int32 MaxTileCol
        {
            get {
                return FMaxTileCol ;
            }
        }
    }
}
namespace LorlaRel.NDK
{
    using System ;
    using System.Runtime.InteropServices ;
    using LorlaRel.RTL ;
    using LorlaRel.NDK ;

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TWMTS_TileMatrixSetLink : TWMTS_MetadataReader
    {

        #region LorlaRel_DK

        private string FTileMatrixSet ;
        /// <summary>
        /// Created in the constructor, so Limits is never null even when Read is never called.
        /// </summary>
        private LorlaRel.RTL.TList<TWMTS_TileMatrixLimits> FLimits ;

        #region ExtraFunctions

        public TWMTS_TileMatrixSetLink()
          : base()
        {
          FLimits = new LorlaRel.RTL.TList<TWMTS_TileMatrixLimits>() ;
        }

        /// <summary>
        /// A null node leaves TileMatrixSet null and Limits empty. Repeated TileMatrixSet
        /// elements keep the last value, while limits from every TileMatrixSetLimits element
        /// accumulate.
        /// </summary>
        public void Read( LorlaRel.RTL.IXMLNode _node
                        )
        {
          if (_node is null)
            return;
          
          for (int i = 0; i < _node.ChildNodes.Count; ++i) {
            var _item = _node.ChildNodes[i];
            if (_item.NodeName == "ows:TileMatrixSet" || _item.NodeName == "TileMatrixSet") {
                FTileMatrixSet = _item.Text;
            }
            else if (_item.NodeName == "TileMatrixSetLimits") {
                for ( int k = 0; k < _item.ChildNodes.Count; ++k ) {
                  var _subitem = _item.ChildNodes[k];
                  if (_subitem.NodeName == "TileMatrixLimits") {
                    var limits = new TWMTS_TileMatrixLimits();
                    // Add comes after Read inside the try, so a limits element whose Read throws
                    // is freed and never reaches FLimits. A later good sibling is still read and
                    // added.
                    try {
                      limits.Read( _subitem );
                      FLimits.Add( limits );
                    } catch( Exception ) {
                      object obj = limits ;
                      __Global.FreeObject( ref obj );
                    }
                  }
                }
            }
          }
        }

        #endregion // ExtraFunctions
    #endregion // LorlaRel_DK
        public string TileMatrixSet
        {
            get {
                return FTileMatrixSet ;
            }
        }
        public LorlaRel.RTL.TList<TWMTS_TileMatrixLimits> Limits
        {
            get {
                return FLimits ;
            }
        }
    }
}
namespace LorlaRel.NDK
{
    using System ;
    using System.Runtime.InteropServices ;
    using LorlaRel.RTL ;
    using LorlaRel.NDK ;

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TWMTS_Layer : TWMTS_MetadataReader
    {

        #region LorlaRel_DK

        private string FIdentifier ;
        private string FTitle ;
        private string FAbstract ;
        /// <summary>
        /// Starts as the value returned by GisNoWorld(); a corner that is missing or does not split
        /// into two numbers leaves its two coordinates at that start value.
        /// </summary>
        private DRAROVEL_Extent FWGS84BoundingBox ;
        private DRAROVEL_Extent FBoundingBox ;
        private LorlaRel.RTL.TList<TWMTS_Style> FStyle;
        private DRAROVEL_StringList FFormats ;
        private DRAROVEL_StringList FInfoFormats ;
        private LorlaRel.RTL.TList<TWMTS_TileMatrixSetLink> FTileMatrixSetLink ;
        private LorlaRel.RTL.TList<TWMTS_Dimension> FDimensions ;
        /// <summary>
        /// Each entry is the format and template attributes joined as "format : template".
        /// </summary>
        private DRAROVEL_StringList FResourceURL;

        #region ExtraFunctions

        /// <summary>
        /// All lists are created here so the properties are non-null before any Read. The two
        /// extents start from GisNoWorld() so that a layer without bounding boxes can be told apart
        /// from one that has them.
        /// </summary>
        public TWMTS_Layer()
          :base()
        {
          FFormats = new DRAROVEL_StringList() ;
          FInfoFormats = new DRAROVEL_StringList() ;
          FTileMatrixSetLink = new LorlaRel.RTL.TList<TWMTS_TileMatrixSetLink>() ;
          FStyle = new LorlaRel.RTL.TList<TWMTS_Style>() ;
          FDimensions = new LorlaRel.RTL.TList<TWMTS_Dimension>() ;
          FResourceURL = new DRAROVEL_StringList();
          FWGS84BoundingBox = __Global.GisNoWorld() ;
          FBoundingBox = __Global.GisNoWorld() ;
        }

        /// <summary>
        /// Identifier, Title, Abstract and the bounding boxes match only their ows-prefixed names,
        /// while Style, Dimension, Format, InfoFormat, TileMatrixSetLink and ResourceURL match only
        /// bare names. A null node leaves the constructor defaults.
        /// </summary>
        public void Read( LorlaRel.RTL.IXMLNode _node
                        )
        {
          DRAROVEL_Tokenizer tok ;
          
          if (_node is null)
            return;
          
          for (int i = 0; i < _node.ChildNodes.Count; ++i) {
            var _item = _node.ChildNodes[i];
            if (_item.NodeName == "ows:Identifier") {
                FIdentifier = _item.Text;
            } else if (_item.NodeName == "ows:Title") {
                FTitle = _item.Text;
            } else if (_item.NodeName == "ows:Abstract") {
                FAbstract = _item.Text;
            } else if (_item.NodeName == "ows:WGS84BoundingBox") {
                // A fresh tokenizer is used per bounding box and freed in finally, so an exception
                // from parsing still releases it.
                tok = new DRAROVEL_Tokenizer();
                try {
                  // getVal is not defined in this class. Its text is split on single spaces, so
                  // "5.5 50.1" gives two tokens, XMin = 5.5 and YMin = 50.1. Text with three
                  // values or an extra space gives a count other than 2, and that corner is
                  // skipped.
                  tok.Execute(getVal(_item, "LowerCorner"), new char[] { ' ' });
                  if ( tok.Result.Count == 2 ) {
                    FWGS84BoundingBox.XMin = __Global.DotStrToFloat( tok.Result[0] ) ;
                    FWGS84BoundingBox.YMin = __Global.DotStrToFloat( tok.Result[1] ) ;
                  }
                  // The same tokenizer is reused; Result now reflects only the UpperCorner text,
                  // which sets XMax and YMax.
                  tok.Execute(getVal(_item, "UpperCorner"), new char[] { ' ' });
                  if ( tok.Result.Count == 2 ) {
                    FWGS84BoundingBox.XMax = __Global.DotStrToFloat( tok.Result[0] ) ;
                    FWGS84BoundingBox.YMax = __Global.DotStrToFloat( tok.Result[1] ) ;
                  }
                } finally {
                  object obj = tok ;
                  __Global.FreeObject( ref obj );
                }
            } else if (_item.NodeName == "ows:BoundingBox") {
                // Mirrors the WGS84 branch but writes FBoundingBox, so the two extents are filled
                // independently.
                tok = new DRAROVEL_Tokenizer();
                try {
                  tok.Execute(getVal(_item, "LowerCorner"), new char[] { ' ' });
                  if ( tok.Result.Count == 2 ) {
                    FBoundingBox.XMin = __Global.DotStrToFloat( tok.Result[0] ) ;
                    FBoundingBox.YMin = __Global.DotStrToFloat( tok.Result[1] ) ;
                  }
                  tok.Execute(getVal(_item, "UpperCorner"), new char[] { ' ' });
                  if ( tok.Result.Count == 2 ) {
                    FBoundingBox.XMax = __Global.DotStrToFloat( tok.Result[0] ) ;
                    FBoundingBox.YMax = __Global.DotStrToFloat( tok.Result[1] ) ;
                  }
                } finally {
                  object obj = tok ;
                  __Global.FreeObject( ref obj );
                }
            } else if (_item.NodeName == "Style") {
                var style = new TWMTS_Style();
                try {
                  style.Read( _item ) ;
                } catch( Exception ) {
                  object obj = style ;
                  __Global.FreeObject( ref obj );
                  style = obj as TWMTS_Style ;
                }
                // Unlike limits in TWMTS_TileMatrixSetLink.Read, this Add runs whether or not Read
                // threw, so Style gets one entry per Style element, in document order.
                FStyle.Add( style ) ;
            } else if (_item.NodeName == "Dimension") {
                var dim = new TWMTS_Dimension();
                try {
                  dim.Read( _item ) ;
                } catch( Exception ) {
                  object obj = dim ;
                  __Global.FreeObject( ref obj );
                  dim = obj as TWMTS_Dimension ;
                }
                // As with styles, one entry is added per Dimension element, including the one
                // whose Read threw.
                FDimensions.Add( dim ) ;
            } else if (_item.NodeName == "Format") {
                FFormats.Add( _item.Text ) ;
            } else if (_item.NodeName == "InfoFormat") {
                FInfoFormats.Add( _item.Text ) ;
            } else if (_item.NodeName == "TileMatrixSetLink") {
                var tm = new TWMTS_TileMatrixSetLink();
                try {
                  tm.Read( _item ) ;
                } catch( Exception ) {
                  object obj = tm ;
                  __Global.FreeObject( ref obj );
                  tm = obj as TWMTS_TileMatrixSetLink ;
                }
                // One link entry is added per TileMatrixSetLink element, including the one whose
                // Read threw.
                FTileMatrixSetLink.Add( tm ) ;
            } else if (_item.NodeName == "ResourceURL") {
                // getAttr is not defined in this class. Its two results pass through VarToString
                // and are joined with " : ", so format "image/png" and template "t/{TileRow}"
                // become "image/png : t/{TileRow}".
                FResourceURL.Add(__Global.VarToString(getAttr(_item, "format")) + " : " + __Global.VarToString(getAttr(_item, "template")));
            }
          }
        }

        /// <summary>
        /// Builds a plain-text summary with CRLF line ends from the properties, not the fields.
        /// Empty Formats still produce a "formats: " line, and an empty link list leaves only the
        /// "matrix: " header.
        /// </summary>
        public string GetInfo(
            )
        {
          string lines;

          lines = "id: " + Identifier + "\r\n";
          lines += "title: " + Title + "\r\n";
          lines += "abstract: " + Abstract + "\r\n";
          lines += "formats: ";
          // Each format is followed by ", ", so the trailing separator stays: ["image/png",
          // "image/jpeg"] gives "formats: image/png, image/jpeg, ".
          for ( int i = 0 ; i < Formats.Count ; i++ ) {
            lines += Formats[i] + ", ";
          }
          lines += "\r\n";
          lines += "matrix: " + "\r\n";
          // Lists only each link's TileMatrixSet name, one per line; its limits are not shown.
          foreach ( var tm in TileMatrixSetLink ) {
            lines += tm.TileMatrixSet + "\r\n";
          }
          return lines ;
        }
        #endregion // ExtraFunctions
    #endregion // LorlaRel_DK
        public string Identifier
        {
            get {
                return FIdentifier ;
            }
        }
        public string Title
        {
            get {
                return FTitle ;
            }
        }
        public string Abstract
        {
            get {
                return FAbstract ;
            }
        }
        public DRAROVEL_Extent WGS84BoundingBox
        {
            get {
                return FWGS84BoundingBox ;
            }
        }
        public DRAROVEL_Extent BoundingBox
        {
            get {
                return FBoundingBox ;
            }
        }
        public LorlaRel.RTL.TList<TWMTS_Style> Style
        {
            get {
                return FStyle;
            }
        }
        public DRAROVEL_StringList Formats
        {
            get {
                return FFormats ;
            }
        }
        public DRAROVEL_StringList InfoFormats
        {
            get {
                return FInfoFormats ;
            }
        }
        public LorlaRel.RTL.TList<TWMTS_TileMatrixSetLink> TileMatrixSetLink
        {
            get {
                return FTileMatrixSetLink ;
            }
        }
        public LorlaRel.RTL.TList<TWMTS_Dimension> Dimensions
        {
            get {
                return FDimensions ;
            }
        }
        public DRAROVEL_StringList ResourceURL
        {
          get {
              return FResourceURL ;
          }
        }
    }
}
namespace LorlaRel.NDK
{
    using System ;
    using System.Runtime.InteropServices ;
    using LorlaRel.RTL ;
    using LorlaRel.NDK ;

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TWMTS_TileMatrix : TWMTS_MetadataReader
    {

        #region LorlaRel_DK

        private string FIdentifier ;
        private string FTitle ;
        private string FAbstract ;
        private double FScaleDenominator ;
        /// <summary>
        /// Keeps its default value unless TopLeftCorner splits into exactly two tokens.
        /// </summary>
        private DRAROVEL_Point FTopLeftCorner ;
        private Int32 FTileWidth ;
        private Int32 FTileHeight ;
        /// <summary>
        /// Unsigned, unlike the tile sizes, which are Int32.
        /// </summary>
        private UInt32 FMatrixWidth ;
        private UInt32 FMatrixHeight ;

        #region ExtraFunctions

        /// <summary>
        /// Single-valued elements overwrite on repeat; a null node leaves every field at its
        /// default. Only the three descriptive fields accept the ows prefix.
        /// </summary>
        public void Read( LorlaRel.RTL.IXMLNode _node
                        )
        {
          DRAROVEL_Tokenizer tok ;

          if (_node is null)
            return;
          
          for (int i = 0; i < _node.ChildNodes.Count; ++i) {
            var _item = _node.ChildNodes[i];
            if (_item.NodeName == "ows:Identifier") {
                FIdentifier = _item.Text;
            } else if (_item.NodeName == "ows:Title") {
                FTitle = _item.Text;
            } else if (_item.NodeName == "ows:Abstract") {
                FAbstract = _item.Text;
            } else if (_item.NodeName == "ScaleDenominator") {
                // The scale denominator is parsed with DotStrToFloat, the same helper used for the
                // coordinates.
                FScaleDenominator = __Global.DotStrToFloat(_item.Text);
            } else if (_item.NodeName == "TopLeftCorner") {
                // The tokenizer is freed in finally, so a parse error in the coordinates still
                // releases it before the exception leaves Read.
                tok = new DRAROVEL_Tokenizer();
                try {
                  // "-180 90" splits into two tokens, giving X = -180 and Y = 90. Any other token
                  // count leaves the corner unchanged.
                  tok.Execute(_item.Text, new char[] { ' ' });
                  if ( tok.Result.Count == 2 ) {
                    FTopLeftCorner.X = __Global.DotStrToFloat( tok.Result[0] ) ;
                    FTopLeftCorner.Y = __Global.DotStrToFloat( tok.Result[1] ) ;
                  }
                } finally {
                  object obj = tok ;
                  __Global.FreeObject( ref obj );
                }
            } else if (_item.NodeName == "TileWidth") {
                FTileWidth = LorlaRel.RTL.__Global.StrToInt(_item.Text);
            } else if (_item.NodeName == "TileHeight") {
                FTileHeight = LorlaRel.RTL.__Global.StrToInt(_item.Text);
            } else if (_item.NodeName == "MatrixWidth") {
                // Parsed as Int64, then cast. In an unchecked context a value outside the UInt32
                // range wraps, so "-1" becomes 4294967295 and 4294967296 becomes 0.
                FMatrixWidth = (UInt32)LorlaRel.RTL.__Global.StrToInt64(_item.Text);
            } else if (_item.NodeName == "MatrixHeight") {
                // The same Int64 parse and UInt32 cast as MatrixWidth, with the same wrapping.
                FMatrixHeight = (UInt32)LorlaRel.RTL.__Global.StrToInt64(_item.Text);
            }
          }
        }

        #endregion // ExtraFunctions
    #endregion // LorlaRel_DK
        public string Identifier
        {
            get {
                return FIdentifier ;
            }
        }
        public string Title
        {
            get {
                return FTitle ;
            }
        }
        public string Abstract
        {
            get {
                return FAbstract ;
            }
        }
        public double ScaleDenominator
        {
            get {
                return FScaleDenominator ;
            }
        }
        public DRAROVEL_Point TopLeftCorner
        {
            get {
                return FTopLeftCorner ;
            }
        }
        public Int32 TileWidth
        {
            get {
                return FTileWidth ;
            }
        }
        public Int32 TileHeight
        {
            get {
                return FTileHeight ;
            }
        }
        public UInt32 MatrixWidth
        {
            get {
                return FMatrixWidth ;
            }
        }
        public UInt32 MatrixHeight
        {
            get {
                return FMatrixHeight ;
            }
        }
    }
}
