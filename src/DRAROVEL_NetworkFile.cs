/*
 * Stores a routing network on disk as four streams plus a spatial index: node records and link
 * records, each paired with a table of 4-byte offsets read at 256 + 4 × id, and an R-tree of node
 * points keyed by node id. Every stream opens with a 256-byte header. headerCreate writes a zero
 * in its first four bytes, and Commit later stamps the constant that headerInit requires, so files
 * that were written but never committed fail to open. Saves append records and offsets in call
 * order while reads seek by id, so the k-th saved node or link must have id k. FindNode queries
 * the R-tree and rereads each candidate through ReadNode.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    [StructLayout( LayoutKind.Auto,
                   CharSet             = CharSet.Auto )]
    public class DRAROVEL_NetworkFile : DRAROVEL_NetworkStorageAbstract
    {
        /// <summary>
        /// Base path; each of the five file names is appended to it.
        /// </summary>
        private string FCopyPath ;
        /// <summary>
        /// Node records: X (8 bytes), Y (8), level (1, only in version 2 files), link count (2),
        /// then 4 bytes per link.
        /// </summary>
        private DRAROVEL_BufferedStream   FNodes;
        /// <summary>
        /// Offset table for nodes: after the 256-byte header, one 4-byte offset into FNodes per
        /// node id.
        /// </summary>
        private DRAROVEL_BufferedStream   FNodesFile ;
        /// <summary>
        /// Link records of 29 bytes each: shape uid, node A, node B (4 bytes each), cost, reverse
        /// cost (8 each), type (1).
        /// </summary>
        private DRAROVEL_BufferedStream   FLinks;
        /// <summary>
        /// Offset table for links, laid out like FNodesFile.
        /// </summary>
        private DRAROVEL_BufferedStream   FLinksFile;
        /// <summary>
        /// Spatial index holding each node as a zero-size extent at its position, keyed by node id.
        /// </summary>
        private DRAROVEL_RTree _indexFile ;

        /// <summary>
        /// True when node records carry the level byte; set for written files and taken from the
        /// header version of read files.
        /// </summary>
        private bool FHeadLevel;

        /// <summary>
        /// Open the network files named _path + GIS_FILE_SHP_NETWORK_*: for writing (_write true;
        /// existing files are replaced, records are then saved in ascending id order and Commit
        /// stamps the headers) or for reading (Ready tells whether all files exist and carry
        /// valid headers).
        /// </summary>
        /// <param name="_path">storage path (file names are appended to it)</param>
        /// <param name="_write">true to create new files</param>
        public DRAROVEL_NetworkFile( String _path, bool _write )
        {
            FCopyPath = _path ;
            FReady = false ;

            if ( _write ) {
                // Releases any open streams and removes old files, so the new files start empty.
                Delete() ;
                FNodes     = new DRAROVEL_BufferedFileStream( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODES,
                                                          DRAROVEL_StreamMode.gisStreamCreate ) ;
                FNodesFile = new DRAROVEL_BufferedFileStream( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODESIDX,
                                                          DRAROVEL_StreamMode.gisStreamCreate ) ;
                FLinks     = new DRAROVEL_BufferedFileStream( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_EDGES,
                                                          DRAROVEL_StreamMode.gisStreamCreate ) ;
                FLinksFile = new DRAROVEL_BufferedFileStream( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_EDGESIDX,
                                                          DRAROVEL_StreamMode.gisStreamCreate ) ;
                // Each header leaves the stream at byte 256, where the first record or offset then
                // goes.
                headerCreate( FNodes, "NODES" ) ;
                headerCreate( FNodesFile, "NODES INDEX" ) ;
                headerCreate( FLinks, "EDGES" ) ;
                headerCreate( FLinksFile, "EDGES INDEX" ) ;
                _indexFile = new DRAROVEL_RTree( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODES_INDEX ) ;
                FHeadLevel = true ;
                FReady = true ;
                return ;
            }

            // A missing file leaves FReady false and nothing opened.
            if ( !LorlaRel.RTL.__Global.FileExists( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODES      ) ||
                 !LorlaRel.RTL.__Global.FileExists( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODESIDX   ) ||
                 !LorlaRel.RTL.__Global.FileExists( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_EDGES      ) ||
                 !LorlaRel.RTL.__Global.FileExists( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_EDGESIDX   ) ||
                 !LorlaRel.RTL.__Global.FileExists( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODES_INDEX )
               )
                return ;

            try {
                FNodesFile = new DRAROVEL_BufferedFileStream( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODESIDX,
                                                          DRAROVEL_StreamMode.gisStreamRead ) ;
                FLinks     = new DRAROVEL_BufferedFileStream( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_EDGES,
                                                          DRAROVEL_StreamMode.gisStreamRead ) ;
                FLinksFile = new DRAROVEL_BufferedFileStream( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_EDGESIDX,
                                                          DRAROVEL_StreamMode.gisStreamRead ) ;
                FNodes     = new DRAROVEL_BufferedFileStream( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODES,
                                                          DRAROVEL_StreamMode.gisStreamRead ) ;
                headerInit( FNodesFile ) ;
                headerInit( FLinks ) ;
                headerInit( FLinksFile ) ;
                // last, so that FHeadLevel follows the version of the node records
                headerInit( FNodes ) ;
                _indexFile = new DRAROVEL_RTree( FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODES_INDEX ) ;
                FReady = true ;
            }
            catch ( Exception ) {
                // a damaged or foreign file: nothing stays open, the files stay as they are
                object obj ;
                // Each field takes back whatever FreeObject leaves in the reference, so an
                // already-null field passes through.
                obj = FNodes ;     __Global.FreeObject( ref obj ) ; FNodes = null ;
                obj = FNodesFile ; __Global.FreeObject( ref obj ) ; FNodesFile = null ;
                obj = FLinks ;     __Global.FreeObject( ref obj ) ; FLinks = null ;
                obj = FLinksFile ; __Global.FreeObject( ref obj ) ; FLinksFile = null ;
                obj = _indexFile ; __Global.FreeObject( ref obj ) ; _indexFile = null ;
                FReady = false ;
            }
        }

        /// <summary>
        /// Commits the R-tree before releasing it; the four streams are released without stamping
        /// their headers, which Commit does.
        /// </summary>
        protected override void doDestroy()
        {
            object obj ;

            obj = FNodes ;
            __Global.FreeObject( ref obj ) ;
            FNodes = obj as DRAROVEL_BufferedStream ;
            obj = FNodesFile ;
            __Global.FreeObject( ref obj ) ;
            FNodesFile = obj as DRAROVEL_BufferedStream ;
            obj = FLinks ;
            __Global.FreeObject( ref obj ) ;
            FLinks = obj as DRAROVEL_BufferedStream ;
            obj = FLinksFile ;
            __Global.FreeObject( ref obj ) ;
            FLinksFile = obj as DRAROVEL_BufferedStream ;
            if ( _indexFile != null )
                _indexFile.Commit(true);
            obj = _indexFile ;
            __Global.FreeObject( ref obj ) ;
            _indexFile = obj as DRAROVEL_RTree ;

            base.doDestroy();
        }

        /// <summary>
        /// Writes the header constant that headerInit checks into each stream; until this runs,
        /// written files are rejected on reading.
        /// </summary>
        public override void Commit()
        {
            headerCommit( FNodes     ) ;
            headerCommit( FNodes     ) ;
            headerCommit( FNodesFile ) ;
            headerCommit( FLinks     ) ;
            headerCommit( FLinksFile ) ;
        }

        /// <summary>
        /// Streams and the index are released before their files are deleted; files that do not
        /// exist are skipped, while a failed deletion throws from file_Delete.
        /// </summary>
        public override void Delete()
        {
            String path ;
            object obj ;

            FReady = false ;
            obj = FNodes ;
            __Global.FreeObject( ref obj ) ;
            FNodes = obj as DRAROVEL_BufferedStream ;
            obj = FNodesFile ;
            __Global.FreeObject( ref obj ) ;
            FNodesFile = obj as DRAROVEL_BufferedStream ;
            obj = FLinks ;
            __Global.FreeObject( ref obj ) ;
            FLinks = obj as DRAROVEL_BufferedStream ;
            obj = FLinksFile ;
            __Global.FreeObject( ref obj ) ;
            FLinksFile = obj as DRAROVEL_BufferedStream ;
            obj = _indexFile ;
            __Global.FreeObject( ref obj ) ;
            _indexFile = obj as DRAROVEL_RTree ;

            path = FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODES ;
            file_Delete( path ) ;
            path = FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODES_INDEX ;
            file_Delete( path ) ;
            path = FCopyPath + __Global.GIS_FILE_SHP_NETWORK_NODESIDX ;
            file_Delete( path ) ;
            path = FCopyPath + __Global.GIS_FILE_SHP_NETWORK_EDGES ;
            file_Delete( path ) ;
            path = FCopyPath + __Global.GIS_FILE_SHP_NETWORK_EDGESIDX ;
            file_Delete( path ) ;
        }

        /// <summary>
        /// Seeks the offset table at 256 + 4 × ObjectId, for example byte 276 for id 5, then reads
        /// the record at that offset into _node, resizing its link array to the stored count.
        /// </summary>
        public override void ReadNode (DRAROVEL_NetworkNode _node)
        {
            int i;
            uint position = 0 ;
            ushort linksCnt = 0 ;

              FNodesFile.Position = _node.ObjectId * 4 + 256 ;
              FNodesFile.Read ( ref position, 4 ) ;
              FNodes.Position  = position ;
              FNodes.Read ( ref _node.FPos.X, 8 ) ;
              FNodes.Read ( ref _node.FPos.Y, 8 ) ;

              // Version 1 files hold no level byte, so such nodes get level 0 and the link count
              // follows Y directly.
              if ( FHeadLevel )
                FNodes.Read ( ref _node.FLevel, 1 ) ;
              else
                _node.FLevel = 0 ;

              FNodes.Read ( ref linksCnt, 2 ) ;

              LorlaRel.RTL.__Global.SetLength ( ref _node.FLinks, linksCnt ) ;
              for ( i = 0 ; i < linksCnt ; i++ )
                FNodes.Read ( ref _node.FLinks [i], 4 ) ;
        }

        /// <summary>
        /// Appends the record at the current end of FNodes and its offset to the next slot of
        /// FNodesFile, so ReadNode only finds it if nodes are saved in ascending id order from 0
        /// with no gaps.
        /// </summary>
        public override void SaveNode (DRAROVEL_NetworkNode _node)
        {
			int i;
			uint position;
			ushort linksCnt;

            position = (uint)FNodes.Position;
            FNodesFile.Write(ref position, 4);
            FNodes.Write(_node.FPos.X, 8);
            FNodes.Write(_node.FPos.Y, 8);

             // The level byte is always written, matching the version 2 header that headerCreate
             // writes.
             FNodes.Write(ref _node.FLevel, 1);

              // The count is stored in 2 bytes.
              linksCnt = (ushort)_node.LinkCount ;
              FNodes.Write ( ref linksCnt, 2 ) ;
              for ( i = 0 ; i < _node.LinkCount ; i++ )
                FNodes.Write ( ref _node.FLinks [i], 4 ) ;
                // Runs once per node, after all its links are written, indexing the node position
                // as a point extent under its id.
                _indexFile.Insert (
                                                   __Global.GisExtent( _node.Pos.X, _node.Pos.Y, _node.Pos.X, _node.Pos.Y ),
                                                   (int)_node.ObjectId
                                                   ) ;
        }

        /// <summary>
        /// Returns the id of the node nearest to _ptg among those the R-tree finds in the square of
        /// half-width _prec around it, or -1 if none qualifies.
        /// </summary>
        public override int FindNode (
                                          DRAROVEL_Point _ptg ,
                                          double  _prec,
                                          SByte _level
                                          )
        {
          int   start;
          double       dist   ;
          double       mindist;
          int   minlevel ;
          int   result   = 0 ;
          DRAROVEL_NetworkNode node ;
          object obj ;

          // A single node object is reused for every candidate and released in the finally block.
          node = new DRAROVEL_NetworkNode() ;
          try
          {
              // Near the largest double, so the first qualifying candidate always becomes the
              // best.
              mindist  = 1.7e308 ;
              minlevel = int.MaxValue ;
              result   = -1      ;
              start = _indexFile.FindFirst( 0, __Global.GisExtent  ( _ptg.X - _prec ,
                                                                 _ptg.Y - _prec ,
                                                                 _ptg.X + _prec ,
                                                                 _ptg.Y + _prec
                                                              )
                                              );

                while (start >= 0)
                {
                  node.ObjectId = (uint)start;
                  ReadNode (node);
                  // Level 127 accepts every level; otherwise only nodes on exactly _level count.
                  if ( ( _level == 127 ) || ( node.FLevel == _level ) )
                  {
                      dist = __Global.GisPoint2Point (node.FPos, _ptg);
                      if ( dist < mindist ) {
                          minlevel = Math.Abs ( (int)node.FLevel ) ;
                          mindist  = dist ;
                          result   = start ;
                      } else if ( ( dist == mindist ) && ( Math.Abs ( (int)node.FLevel ) < minlevel ) ) {
                          minlevel = Math.Abs ( (int)node.FLevel ) ;
                          mindist  = dist ;
                          result   = start ;
                      }
                  }

                      start = _indexFile.FindNext( 0 ) ;
                }
          }
          finally
          {
              obj = node ;
              __Global.FreeObject( ref obj ) ;
              node = obj as DRAROVEL_NetworkNode ;
          }

          return result ;
        }

        /// <summary>
        /// Takes the layer from the link's parent, then reads the 29-byte record found through the
        /// offset at 256 + 4 × ObjectId in FLinksFile.
        /// </summary>
        public override void ReadLink (
                                           DRAROVEL_NetworkLink _link
                                           )
        {
          uint position = 0;

              _link.Layer = _link.Parent.FLayer ;
              FLinksFile.Position = _link.ObjectId * 4 + 256 ;
              FLinksFile.Read ( ref position, 4 ) ;
              FLinks.Position = position ;
              FLinks.Read ( ref _link.ShapeUid, 4 ) ;
              FLinks.Read ( ref _link.NodeA   , 4 ) ;
              FLinks.Read ( ref _link.NodeB   , 4 ) ;
              FLinks.Read ( ref _link.Cost    , 8 ) ;
              FLinks.Read ( ref _link.ReverseCost, 8 ) ;
              FLinks.Read ( ref _link.LinkType, 1 ) ;
        }

        /// <summary>
        /// Appends like SaveNode, so links must also be saved in ascending id order from 0.
        /// </summary>
        public override void SaveLink (
                                           DRAROVEL_NetworkLink _link
                                           )
        {
          uint position;

              position = (uint)FLinks.Position;
              FLinksFile.Write(ref position, 4);
              FLinks.Write ( _link.ShapeUid, 4 ) ;
              FLinks.Write ( ref _link.NodeA   , 4 ) ;
              FLinks.Write ( ref _link.NodeB   , 4 ) ;
              FLinks.Write ( _link.Cost    , 8 ) ;
              FLinks.Write ( _link.ReverseCost, 8 ) ;
              FLinks.Write ( ref _link.LinkType, 1 ) ;
        }

        /// <summary>
        /// Header layout: bytes 0-3 zero until Commit, byte 4 version 2, byte 5 zero, the common
        /// header text from byte 32, _text from byte 96, zeros to byte 256.
        /// </summary>
        private void headerCreate (
                                       DRAROVEL_BufferedStream _file,
                                       String          _text
                                       )
        {
          uint  dummy;
          byte fverNew = 2;
          byte fverOld = 0;

          dummy = 0;
          /* 000-003: core
             004-004: ver (new)
             005-005: ver (old)
          */
          _file.Write ( ref dummy, 4 ) ;
          _file.Write ( ref fverNew, 1 ) ;
          _file.Write ( ref fverOld, 1 ) ;
          headerPad ( 32, _file ) ;
          headerWriteAscii ( __Global.GIS_SHP_HEADER_TXT, _file ) ;
          headerPad ( 96 , _file ) ;
          headerWriteAscii ( _text, _file ) ;
          headerPad ( 160, _file ) ;
          headerPad ( 256, _file ) ;
        }

        /// <summary>
        /// Writes the ASCII bytes of _str without a terminator or length prefix.
        /// </summary>
        private void headerWriteAscii(
                                       string          _str  ,
                                       DRAROVEL_BufferedStream   _file
                                       )
        {
          Byte[] data ;

          data = ASCIIEncoding.ASCII.GetBytes( _str ) ;
          _file.Write( data, data.Length ) ;

        }

        /// <summary>
        /// Writes zero bytes from the current position up to _pos; nothing is written when the
        /// position is already at or past _pos.
        /// </summary>
        private void headerPad(
                                 Int32    _pos ,
                                 DRAROVEL_BufferedStream _file
                                 )
        {
          Int32 i;
          byte b = 0x0  ;

          for ( i = (int)_file.Position ; i < _pos ; i++ )
            _file.Write( ref b, 1 ) ;
        }

        /// <summary>
        /// Rejects streams shorter than the 256-byte header, without the committed constant, or
        /// with a version above 2.
        /// </summary>
        private void headerInit(
                                 DRAROVEL_BufferedStream _file
                                 )
        {
          uint  id = 0 ;
          byte ver = 0 ;
          if ( _file.Size < 256 )
            LorlaRel.RTL.__Global.Abort() ;

          _file.Position = 0 ;
          _file.Read( ref id, 4 ) ;
          if ( id != 75399463 )
            LorlaRel.RTL.__Global.Abort() ;

          // check old ver
          _file.Read( ref ver, 1 ) ;
          if( ver > 2 )
            LorlaRel.RTL.__Global.Abort() ;

          // Versions 0 and 1 mean node records without the level byte.
          if( ver < 2 )
            FHeadLevel = false ;
          else
            FHeadLevel = true ;
        }

        /// <summary>
        /// Overwrites only the first four bytes and leaves the stream positioned at byte 4.
        /// </summary>
        private void headerCommit(
                                   DRAROVEL_BufferedStream _file
                                   )
        {
          _file.Position = 0 ;
            uint tmp = 75399463;
            _file.Write(ref tmp, 4);
        }

        /// <summary>
        /// Throws EGIS_Exception with the path when an existing file cannot be deleted.
        /// </summary>
        private void file_Delete(
                                      String _path
                                     )
        {
          if ( !LorlaRel.RTL.__Global.FileExists( _path ) )
            return ;

          if ( !LorlaRel.RTL.__Global.DeleteFile( _path ) )
            throw new EGIS_Exception(  __Global._rsrc( ref __Global.GIS_RS_ERR_FILEDELETE ), _path, 0 ) ;
        }
    }
}
