using System;

using LorlaRel.RTL;

namespace LorlaRel.NDK {
/// <summary>
/// DRAROVEL_Netowrk class. Represents Network.
/// </summary>
public class DRAROVEL_Network : DRAROVEL_ObjectDisposable
{
    #region Events

    /// <summary>
    /// Triggered when Network calculates cost of given link.
    /// </summary>
    public event DRAROVEL_NetworkLinkEvent OnLink {
          add { FOnLink = (DRAROVEL_NetworkLinkEvent)System.Delegate.Combine(FOnLink, value); }
          remove { FOnLink = (DRAROVEL_NetworkLinkEvent)System.Delegate.Remove(FOnLink, value); }
    }

    #endregion Events

    #region variables

    /// <summary>
    /// Handle link event.
    /// </summary>
    protected internal DRAROVEL_NetworkLinkEvent FOnLink ;

    protected internal String FStoragePath;

    protected internal DRAROVEL_LayerVector FLayer ;

    protected internal UInt32 linksId ;
    protected internal UInt32 nodesId ;
    protected internal DRAROVEL_NetworkObjectList lstNodes ;
    protected internal DRAROVEL_NetworkNode[] arNodes ;
    protected internal DRAROVEL_NetworkObjectList lstLinks ;
    protected internal DRAROVEL_NetworkLink tmpLink ;
    protected internal DRAROVEL_NetworkFile oStorage ;
    protected internal DRAROVEL_RTree oRtree ;


    #endregion

    #region Constructors

    /// <summary>
    /// Create a network of the roads (arc shapes) of a layer. The network files are named after
    /// _path (see DRAROVEL_NetworkFile); an empty _path takes the path of the layer, and a
    /// folder takes the file name of the layer inside it. Existing network files are opened at
    /// once (see Ready).
    /// </summary>
    /// <param name="_layer">layer of the roads</param>
    /// <param name="_path">storage path of the network files</param>
    public DRAROVEL_Network( DRAROVEL_LayerVector _layer, String _path )
    {
      String name ;

      FLayer = _layer ;
      FStoragePath = _path ;
      if( _layer != null ) {
        if( !String.IsNullOrEmpty( _layer.Path ) )
          name = System.IO.Path.GetFileName( _layer.Path ) ;
        else
          name = _layer.Name ;
        if( String.IsNullOrEmpty( FStoragePath ) ) {
          if( !String.IsNullOrEmpty( _layer.Path ) )
            FStoragePath = _layer.Path ;
          else
            FStoragePath = System.IO.Path.Combine( System.IO.Path.GetTempPath(), name ) ;
        }
        else if( System.IO.Directory.Exists( FStoragePath ) )
          FStoragePath = System.IO.Path.Combine( FStoragePath, name ) ;
      }

      lstNodes = new DRAROVEL_NetworkObjectList() ;
      lstLinks = new DRAROVEL_NetworkObjectList() ;
      tmpLink = new DRAROVEL_NetworkLink() ;
      tmpLink.FParent = this ;
      oRtree = new DRAROVEL_RTree( "" ) ;
      nodesId = 0 ;
      linksId = 0 ;

      // The storage is kept only when valid network files exist; otherwise the network is to be
      // built (AddShape, Serialize).
      oStorage = new DRAROVEL_NetworkFile( FStoragePath, false ) ;
      if( !oStorage.Ready ) {
        oStorage.Dispose() ;
        oStorage = null ;
      }
    }

    #endregion Constructors

    #region Destroy

    /// <inheritdoc/>
    protected override void doDestroy()
    {
      object obj ;

      obj = tmpLink ;
      __Global.FreeObject( ref obj ) ;
      tmpLink = obj as DRAROVEL_NetworkLink ;

      obj = oRtree ;
      __Global.FreeObject( ref obj ) ;
      oRtree = obj as DRAROVEL_RTree ;

      obj = lstNodes ;
      __Global.FreeObject( ref obj ) ;
      lstNodes = obj as DRAROVEL_NetworkObjectList ;

      obj = lstLinks ;
      __Global.FreeObject( ref obj ) ;
      lstLinks = obj as DRAROVEL_NetworkObjectList ;

      obj = oStorage ;
      __Global.FreeObject( ref obj ) ;
      oStorage = obj as DRAROVEL_NetworkFile ;

      base.doDestroy();
    }

    #endregion Destroy

    #region PrivateHelpers
    private bool doReady(
      )
    {
      // Ready only when a storage file is open and reports itself valid.
      return (oStorage != null) && oStorage.Ready ;
    }
    #endregion

    #region Writable

    /// <summary>
    /// Save network to storage.
    /// </summary>
    public void Serialize(
    )
    {
      DRAROVEL_NetworkLink lnk ;
      DRAROVEL_NetworkNode nod ;
      int i ;

      var f = new DRAROVEL_NetworkFile( FStoragePath, true ) ;
      try {
        // Links are saved before nodes, and Commit runs only when every save succeeds; the file is
        // disposed even on failure.
        for( i = 0 ; i <= lstLinks.Count - 1 ; i++ ) {
          lnk = lstLinks[i] as DRAROVEL_NetworkLink ;
          f.SaveLink( lnk ) ;
        }

        for( i = 0 ; i <= lstNodes.Count - 1 ; i++ ) {
          nod = lstNodes[i] as DRAROVEL_NetworkNode ;
          f.SaveNode( nod ) ;
        }

        f.Commit() ;
      }
      finally {
        f.Dispose() ;
        f = null ;
      }

      // cleanup cache
      LorlaRel.RTL.__Global.SetLength( ref arNodes, 0 ) ;
      lstNodes.Clear() ;
      lstLinks.Clear() ;
      object obj = oRtree ;
      __Global.FreeObject( ref obj ) ;
      oRtree = obj as DRAROVEL_RTree ;
      // A fresh empty tree, so FindNode then falls back to storage for persisted nodes.
      oRtree = new DRAROVEL_RTree( "" );

      // assign a new readeonly file
      if( oStorage != null )
        oStorage.Dispose() ;
      oStorage = new DRAROVEL_NetworkFile( FStoragePath, false ) ;
    }

    #endregion Writable

    #region ReadOnly

    /// <summary>
    /// Open Network for reading.
    /// </summary>
    public void Open(
    )
    {

      if(oStorage != null)
        oStorage.Dispose();

      oStorage = new DRAROVEL_NetworkFile( FStoragePath, false ) ;
      if( !oStorage.Ready )
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), FStoragePath, 0 ) ;
      // New ids after opening start at 1 << 30 (1073741824), keeping them apart from stored ids
      // and marking them as dynamic.
      nodesId = 1 << 30 ;
      linksId = 1 << 30 ;
    }
    #endregion ReadOnly

    #region Misc
    /// <summary>
    /// Delete Network.
    /// </summary>
    public void Delete(
    )
    {
      if (oStorage != null)
        oStorage.Dispose();

      // The storage is reopened only so that it can delete its own file.
      oStorage = new DRAROVEL_NetworkFile(FStoragePath, false);
      if (oStorage != null)
        oStorage.Delete();

      Clean() ;
    }

    /// <summary>
    /// Clean cache.
    /// </summary>
    public void Clean(
    )
    {
      for( int i = 0 ; i <= lstNodes.Count - 1 ; i++ ) {
        __Global.clear_node( lstNodes[i] as DRAROVEL_NetworkNode ) ;
      }
    }

    /// <summary>
    /// Clean dynamic links from cache.
    /// </summary>
    public void CleanDynamicLinks(
    )
    {
      // Walks from the end and stops at the first static link, so this relies on dynamic links
      // having been appended after all static ones.
      for( int i = lstLinks.Count - 1 ; i >= 0 ; i-- ) {
        DRAROVEL_NetworkLink lnk = lstLinks[i] as DRAROVEL_NetworkLink ;
        if( ( lnk.ObjectId & ( 1 << 30 ) ) != 0 ) {
          // A cost of -1 is written to both directions of every dynamic link.
          lnk.Cost = -1 ;
          lnk.ReverseCost = -1 ;
        }
        else {
          break ;
        }
      }
    }

    /// <summary>
    /// Find a network node at given position within given precision and primary search topology.
    /// If no master topology node is not found any neighbourhood node is returned.
    /// </summary>
    /// <param name="_ptg">
    /// location
    /// </param>
    /// <param name="_prec">
    /// precision
    /// </param>
    /// <param name="_level">
    /// primary search topology
    /// </param>
    /// <returns>
    /// Network node.
    /// </returns>
    public DRAROVEL_NetworkNode FindNode(
      DRAROVEL_Point _ptg, double _prec, SByte _level
    )
    {
      Int32 id1 ;
      double dist, mindist ;
      DRAROVEL_NetworkNode nd ;
      Int32 found, tLevel ;
      Boolean fLast ;

        fLast = false;
        mindist = 1.7e+308 ;
        tLevel = Int32.MaxValue ;
        found = -1 ;
        id1 = oRtree.FindFirst( 0, __Global.GisExtent( _ptg.X - _prec, _ptg.Y - _prec,
                                                       _ptg.X + _prec, _ptg.Y + _prec  ) ) ;
        while( id1 >= 0 ) {
          nd = this.GetNode( (UInt32)id1 ) ;
          // Level 127 matches nodes of any level.
          if( ( _level == 127 ) || ( nd.FLevel == _level ) ) {
            dist = __Global.GisPoint2Point( nd.FPos, _ptg ) ;
            if( dist < mindist ) {
              tLevel = Math.Abs((Int32)nd.FLevel);
              mindist = dist ;
              fLast = true;
              found = id1 ;
            } else if( dist == mindist ) {
               if (Math.Abs((Int32)nd.FLevel) < tLevel) {
                  tLevel = Math.Abs((Int32)nd.FLevel);
                  mindist = dist ;
                  fLast = true;
                  found = id1;
               }
            }
          }
          id1 = oRtree.FindNext( 0 ) ;
        }
        DRAROVEL_NetworkNode Result;
        Result = null;
        if( fLast ) {
            Result = this.GetNode( (UInt32)found ) ;
        }
        else if( oStorage != null ) {
            found = oStorage.FindNode( _ptg, _prec, _level ) ;
            if( found >= 0 ) {
            Result = this.GetNode( (UInt32)found ) ;
            }
        }
        return Result;
    }

    /// <summary>
    /// Find a network node at given position within given precision.
    /// If no master topology node is not found any neighbourhood node is returned.
    /// </summary>
    /// <param name="_ptg">
    /// location
    /// </param>
    /// <param name="_prec">
    /// precision
    /// </param>
    /// <returns>
    /// Network node.
    /// </returns>
    public DRAROVEL_NetworkNode FindNode(
       DRAROVEL_Point _ptg, double _prec
    )
    {
      return FindNode( _ptg, _prec, 127 );
    }

    /// <summary>
    /// Return network node by index. If not in cache - it will read it form feature.
    /// </summary>
    /// <param name="_id">
    /// index of object
    /// </param>
    /// <returns>
    /// Network Node.
    /// </returns>
    public DRAROVEL_NetworkNode GetNode(
       UInt32 _id
    )
    {
      DRAROVEL_NetworkNode node ;

      node = null ;
      // Static ids below 1 << 30 are looked up first in the array indexed by id; dynamic ids go
      // straight to the list.
      if( ( _id < ( 1 << 30 ) ) && ( _id < ( uint )( arNodes != null ? arNodes.Length : 0 ) ) ) {
        // first check if static node
        node = arNodes[(Int32)_id] ;
      }
      if( node != null )
        return node ;

      node = lstNodes.Get( _id ) as DRAROVEL_NetworkNode ;
      if( node != null )
        return node ;

      var res = new DRAROVEL_NetworkNode() ;
      res.FObjectId = _id ;
      res.FParent = this ;
      if( oStorage == null )
        oStorage = new DRAROVEL_NetworkFile( FStoragePath, false ) ;
      res.FObjectId = _id ;
      // A node missing from both caches is read from storage and cached, so later calls return the
      // same instance.
      oStorage.ReadNode( res ) ;
      lstNodes.Add( res ) ;

      // put static node
      node = res ;
      if( _id < ( 1 << 30 ) ) {
        if( _id >= ( uint )( arNodes != null ? arNodes.Length : 0 ) ) {
          // Grows the array to id + 1, e.g. id 41 needs 42 slots.
          LorlaRel.RTL.__Global.SetLength( ref arNodes, (Int32)( _id + 1 ) ) ;
        }
        arNodes[(Int32)_id] = res ;
      }
      return node ;
    }

    /// <summary>
    /// Return network link by index.
    /// </summary>
    /// <param name="_id">
    /// index of object
    /// </param>
    /// <returns>
    /// Network Link.
    /// </returns>
    public DRAROVEL_NetworkLink GetLink(
       UInt32 _id
    )
    {
      DRAROVEL_NetworkLink link ;
      DRAROVEL_NetworkLink result ;

      link = lstLinks.Get( _id ) as DRAROVEL_NetworkLink ;
      if( link != null )
        return link ;

      if( oStorage == null )
        oStorage = new DRAROVEL_NetworkFile( FStoragePath, false ) ;
      // tmpLink is reused as a read buffer, so its fields are copied into a new link before
      // caching.
      tmpLink.FObjectId = _id ;
      oStorage.ReadLink( tmpLink ) ;

     result = new DRAROVEL_NetworkLink() ;
      result.ShapeUid  = tmpLink.ShapeUid ;
      result.NodeA     = tmpLink.NodeA ;
      result.NodeB     = tmpLink.NodeB ;

      result.Cost        = tmpLink.Cost ;
      result.ReverseCost = tmpLink.ReverseCost ;
      result.LinkType    = tmpLink.LinkType ;
      result.Layer       = tmpLink.Layer ;
      result.Parent      = tmpLink.Parent ;
      result.ObjectId    = tmpLink.ObjectId ;

      lstLinks.Add( result ) ;

      return result ;
   }

    /// <summary>
    /// Return geometry of a network link.
    /// </summary>
    /// <param name="_id">Link unique identifier</param>
    /// <returns></returns> Shape object containing geometry.
   public LorlaRel.NDK.DRAROVEL_ShapeArc GetShape(
        UInt32 _id
   )
   {
       LorlaRel.NDK.DRAROVEL_ShapeArc Result ;
       DRAROVEL_NetworkLink lnk;
       lnk = this.GetLink(_id);
       Result = lnk.Layer.GetShape(lnk.ShapeUid) as DRAROVEL_ShapeArc;
       return Result ;
    }

    /// <summary>
    /// Add a new shape to Newtwork.
    /// </summary>
    /// <param name="_shp">
    /// shape to be added
    /// </param>
    /// <param name="_field">
    /// name of a field where a cost was stored
    /// </param>
    public void AddShape(
        LorlaRel.NDK.DRAROVEL_ShapeArc _shp, String _field
    )
    {
        // Zero-length shapes create no link and no nodes.
        if (_shp.Length() == 0)
            return;

        DRAROVEL_NetworkNode nd1;

        DRAROVEL_NetworkLink lnk = new DRAROVEL_NetworkLink();
        // The link is registered with the next id before the event fires, so a handler sees a
        // cached link.
        lnk.FObjectId = linksId;
        linksId++;
        lstLinks.Add(lnk);
        lnk.FParent = this;

        _shp.Lock(LorlaRel.NDK.DRAROVEL_Lock.gisLockProjection);

        DRAROVEL_Point ptgA, ptgB;
        ptgA = _shp.GetPoint(0, 0);
        ptgB = _shp.GetPoint(_shp.GetNumParts() - 1, _shp.GetPartSize(_shp.GetNumParts() - 1) - 1);

        _shp.Unlock();

        double cost;
        if (!String.IsNullOrEmpty(_field))
            cost = LorlaRel.RTL.__Global.VarToDouble(_shp.GetField(_field));
        else
            cost = 0;
        lnk.NodeA = 0;
        lnk.NodeB = 0;
        lnk.ShapeUid = _shp.Uid;
        lnk.Layer = _shp.Layer;
        lnk.Cost = cost;
        // Reverse cost defaults to the forward cost; with no field name both are 0.
        lnk.ReverseCost = lnk.Cost;
        lnk.LinkType = 0;

        if (FOnLink != null)
            FOnLink(this, new DRAROVEL_NetworkLinkEventArgs(_shp, lnk));

        // NodeA and NodeB still hold what the event handler left there, and are used as the search
        // level for each end node before being replaced by that node's id.
        nd1 = AddNode(ptgA, (Int32)lnk.NodeA);
        lnk.NodeA = nd1.FObjectId;
        nd1.LinkAdd(lnk);

        nd1 = AddNode(ptgB, (Int32)lnk.NodeB);
        lnk.NodeB = nd1.FObjectId;
        nd1.LinkAdd(lnk);
    }

    /// <summary>
    /// Add a new node to Network.
    /// </summary>
    /// <param name="_ptg">
    /// node location
    /// </param>
    /// <param name="_level">
    /// node primary search topology
    /// </param>
    /// <returns>
    /// Network node.
    /// </returns>
    public DRAROVEL_NetworkNode AddNode(
       DRAROVEL_Point _ptg, Int32 _level
    )
    {
      DRAROVEL_NetworkNode nd1, val;
      Int32 p;
      p = 0;
      // A precision of 0 joins only nodes at exactly the same point.
      nd1 = FindNode(_ptg, (double)0, (SByte)_level);
      if (nd1 != null) {
        if (Ready)
        {
            // With storage open, a found node is copied into the list unless already there, so new
            // links go onto a cached instance.
            if (lstNodes.FindItem(nd1.FObjectId, ref p))
                val = lstNodes[p] as DRAROVEL_NetworkNode;
            else
            {
                val = nd1.CreateCopy() ;
                lstNodes.Add( val ) ;
            }
        } else {
            val = nd1 ;
        }
        return val ;
      }
      nd1 = new DRAROVEL_NetworkNode();
      nd1.FObjectId = nodesId;
      nodesId++;
      nd1.FParent = this;
      nd1.FPos = _ptg;
      nd1.FLevel = (SByte)_level;
      lstNodes.Add(nd1);
      // Indexed as a zero-size extent so FindNode can locate it by box search.
      oRtree.Insert(__Global.GisExtent(nd1.FPos.X, nd1.FPos.Y, nd1.FPos.X, nd1.FPos.Y), (Int32)nd1.FObjectId);
      val = nd1;
      return val ;
    }

    /// <summary>
    /// If network is ready.
    /// </summary>
    public Boolean Ready
    {
      get {
        return doReady();
      }
    }

    /// <summary>
    /// Get base layer.
    /// </summary>
    public DRAROVEL_LayerVector Layer
    {
      get {
        return FLayer;
      }
    }
    #endregion Misc
}
}
