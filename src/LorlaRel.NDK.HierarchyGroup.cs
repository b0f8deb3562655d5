/*
 * Maintains a named tree of groups, each holding an ordered list of child groups and an ordered
 * list of layer objects. Groups are linked downward through FGroups and upward through FParent,
 * and a group attached through CreateGroup, AddGroup or InsertGroup copies its parent's manager
 * reference. Name lookups (findGroup, the indexer, CreateGroup, InsertGroup) and the removals in
 * DeleteGroup and DeleteLayer walk the subtree depth first, not only the direct children.
 * Structural changes set FIsModified on the group they change; CreateGroup, ClearGroups,
 * DeleteGroup and DeleteLayer hold the base class thread lock, while the Add and Insert methods do
 * not.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Linq;
    using System.Drawing.Printing ;
    using System.Runtime.InteropServices;



#pragma warning disable 1591
    /// <summary>
    /// Class defining manager grouping layers.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_HierarchyGroup : DRAROVEL_ThreadClass, IDisposable
    {
        /// <summary>
        /// Direct child groups in display order; entries are cast to DRAROVEL_HierarchyGroup
        /// wherever they are read.
        /// </summary>
        internal DRAROVEL_List      FGroups;
        /// <summary>
        /// Layer objects held directly by this group, in order; stored as object and matched by
        /// reference in DeleteLayer.
        /// </summary>
        internal DRAROVEL_List      FLayers;
        /// <summary>
        /// Link to the containing group, assigned when this group is attached through CreateGroup,
        /// AddGroup or InsertGroup; null for a group that was never attached.
        /// </summary>
        internal DRAROVEL_HierarchyGroup FParent;
        /// <summary>
        /// Raised only by structural changes to this group; nothing in this class clears it, and a
        /// change inside a subgroup sets that subgroup's flag, not this one.
        /// </summary>
        internal bool           FIsModified;
        /// <summary>
        /// Held as object and cast to DRAROVEL_HierarchyManager on use; null after construction,
        /// and children copy their parent's value when attached.
        /// </summary>
        internal object         FManager;
        /// <summary>
        /// Identity used by every name search and by setCaption to find the manager's matching
        /// layer; no public setter exists.
        /// </summary>
        internal protected string    FName;
        internal protected string    FCaption;

        /// <summary>
        /// Depth-first pre-order search of the subtree below this group, excluding the group
        /// itself: each direct child is compared by name and, if it differs, searched recursively
        /// before the next sibling. For children A (containing B) and C, searching "B" checks A,
        /// recurses into A, finds B and stops without visiting C. Returns null when nothing
        /// matches.
        /// </summary>
        internal protected DRAROVEL_HierarchyGroup findGroup(
            string _name
        )
        {
            int i ;
            int cnt ;
            DRAROVEL_HierarchyGroup res ;
            i = 0 ;
            // Inclusive upper bound; with no children cnt is -1, the loop body never runs and res
            // stays null.
            cnt = FGroups.Count - 1 ;
            res = null ;
           while (i <= cnt ) {
                if( ( FGroups[i] as DRAROVEL_HierarchyGroup ).FName == _name )     {
                    res = FGroups[ i ] as DRAROVEL_HierarchyGroup ;
                    break ;
                }
                else
                    res = ( FGroups[ i ] as DRAROVEL_HierarchyGroup ).findGroup( _name ) ;
                // Stops at the first match found inside a child's subtree; otherwise the next
                // sibling's result would overwrite it.
                if( res != null ) break;
                i = i + 1 ;
            }
             return res ;
        }

        internal protected int getGroupsCount(
        )
        {
            return FGroups.Count ;
        }

        internal protected int getLayersCount(
        )
        {
            return FLayers.Count ;
        }


        /// <summary>
        /// Returns null instead of throwing for an index outside 0..Count-1.
        /// </summary>
        internal protected DRAROVEL_HierarchyGroup getGroup(
            int _index
        )
        {
            if( ( _index>=0) &&( _index < FGroups.Count ) )
                return FGroups[ _index ] as DRAROVEL_HierarchyGroup;
            else
                return null;
        }

        /// <summary>
        /// Same bounds rule as getGroup: any index outside the layer list yields null.
        /// </summary>
        internal protected object getLayer(
            int _index
        )
        {
            if( ( _index>=0) &&( _index < FLayers.Count ) )
                return FLayers[ _index ] ;
            else
                return null;
        }

        /// <summary>
        /// Stores the new caption and pushes it to the first layer in the manager's Layers whose
        /// Name equals this group's FName, so that layer shows the same caption. An unchanged value
        /// returns early, and without a manager only the local field changes. FIsModified is not
        /// set here.
        /// </summary>
        internal protected void setCaption(
            string _name
        )
        {
            if( FCaption == _name )
                return;
            FCaption = _name ;
            if( FManager != null ) {
                for( int i = 0; i<(FManager as DRAROVEL_HierarchyManager).Layers.Count;i++) {
                    if( ((FManager as DRAROVEL_HierarchyManager).Layers[i] as DRAROVEL_LayerAbstract).Name == FName ) {
                        ((FManager as DRAROVEL_HierarchyManager).Layers[i] as DRAROVEL_LayerAbstract).Caption = FCaption ;
                        break ;
                    }
                }
            }
        }

        #region Public

        /// <summary>
        /// Releases the lists of subgroups and layers.
        /// </summary>
        virtual public void Dispose(
        )
        {
            // Each list goes through a local object because FreeObject takes a ref object; the
            // result is written back so the field holds whatever FreeObject leaves in the
            // reference.
            object obj = FGroups ;
            __Global.FreeObject( ref obj ) ;
            FGroups = obj as DRAROVEL_List ;
            obj = FLayers ;
            __Global.FreeObject( ref obj ) ;
            FLayers = obj as DRAROVEL_List ;
        }

        /// <summary>
        /// Create a GisHierarchyGroup object.
        /// </summary>
        /// <param name="_name">uniquie layer name</param>
        public DRAROVEL_HierarchyGroup( string _name ) {
            // Caption starts equal to the name; the manager stays null until the group is attached
            // under a parent, which passes its own manager down.
            FName = _name;
            FCaption = _name ;
            FGroups = new DRAROVEL_List( );
            FLayers = new DRAROVEL_List( );
            FManager = null;
        }

        /// <summary>
        /// Creates a new instance of DRAROVEL_HierarchyGroup.
        /// </summary>
        /// <param name="_name">name of subgroup</param>
        /// <returns>created DRAROVEL_HierarchyGroup</returns>
        public DRAROVEL_HierarchyGroup CreateGroup(
            string _name
        ) {
            DRAROVEL_HierarchyGroup res;
            DRAROVEL_LayerGroup    layerGrp;
            this.LockThread();
            try
            {
                // Because findGroup searches the whole subtree, an existing group with this name
                // at any depth is returned instead of a duplicate being created, and FIsModified
                // is then left unchanged.
                res = findGroup(_name);
                if (res == null)
                {
                    // A new group always becomes the last direct child of this group and inherits
                    // this group's manager and a parent link to it.
                    res = new DRAROVEL_HierarchyGroup(_name);
                    FGroups.Add(res);
                    res.FManager = FManager;
                    res.FParent = this;
                    // The caption is read from configuration only when the manager, its viewer and
                    // the viewer's project file are all present; otherwise the new group keeps its
                    // name as caption.
                    if ( FManager != null && 
                         (FManager as DRAROVEL_HierarchyManager).Viewer != null &&   
                         ((FManager as DRAROVEL_HierarchyManager).Viewer as DRAROVEL_Viewer).ProjectFile != null )
                    {    
                        // A temporary layer group carries the name and viewer into ReadConfig,
                        // which can replace the caption; it is freed in the finally block even if
                        // ReadConfig throws.
                        layerGrp = new DRAROVEL_LayerGroup() ;
                        try {
                            // send default caption, readConfig will replace it if appropriate
                            layerGrp.Caption = res.Caption ;
                            layerGrp.Name = res.Name ;
                            layerGrp.Viewer = (FManager as DRAROVEL_HierarchyManager).Viewer as DRAROVEL_Viewer ;
                            layerGrp.ReadConfig() ;
                            // Assigning through the Caption property runs setCaption, so a caption
                            // read from configuration is also copied to the manager's layer with
                            // this name.
                            res.Caption = layerGrp.Caption ;
                        } finally {
                            object obj = layerGrp ;
                            __Global.FreeObject( ref obj );
                            layerGrp = obj as DRAROVEL_LayerGroup ;
                        }
                    }
                    FIsModified = true;
                }
            }
            finally {this.UnlockThread();}
            return res;
        }

        /// <summary>
        /// Forget about all subgroups.
        /// </summary>
        /// <remarks>
        /// Subgroup's layers will not be removed from the
        /// Viewer. <see cref="DRAROVEL_HierarchyGroup.DeleteGroup"/>
        /// for more details.
        /// </remarks>
        public void ClearGroups(
        )
        {
            DRAROVEL_HierarchyGroup tmp;
            this.LockThread();
            try{
                // Each non-null direct child is passed to FreeObject before the list is emptied;
                // this group's own layers are left in place.
                for(int i = 0; i < FGroups.Count; i++ )
                {
                    tmp = FGroups[i] as DRAROVEL_HierarchyGroup ;
                    if( tmp != null ) {
                        object obj = tmp ;
                        __Global.FreeObject( ref obj );
                        tmp = obj as DRAROVEL_HierarchyGroup ;
                    }
                }
                FGroups.Clear( ) ;
                FIsModified = true;
            }
            finally{this.UnlockThread();}
        }

        /// <summary>
        /// Deletes a specific subgroup.
        /// </summary>
        /// <param name="_name">name of subgroup</param>
        public void DeleteGroup(
            string  _name
        )
        {
            DRAROVEL_HierarchyGroup tmp;
            this.LockThread();
            try{
                // The first direct child whose Name matches is removed from the list before being
                // freed, and the loop stops; a non-matching child is searched recursively and the
                // loop moves on, so matching groups in several sibling subtrees can all be
                // removed.
                for(int i = 0; i < FGroups.Count; i++ )
                {
                    tmp = FGroups[i] as DRAROVEL_HierarchyGroup ;
                    if( ( tmp as DRAROVEL_HierarchyGroup ).Name == _name )
                    {
                        FGroups.Delete(i);
                        object obj = tmp ;
                        __Global.FreeObject( ref obj );
                        tmp = obj as DRAROVEL_HierarchyGroup ;
                        // Only the group that held the match is flagged; ancestors reached through
                        // the recursion are not.
                        FIsModified = true;
                        break;
                    } else
                    {
                        tmp.DeleteGroup( _name );
                    }
                }
            }
            finally{this.UnlockThread();}
        }

        /// <summary>
        /// Adds a subgroup to the group.
        /// </summary>
        /// <param name="_group">subgroup to be added</param>
        public void AddGroup(
            DRAROVEL_HierarchyGroup _group
        )
        {
            // Unlike InsertGroup, no name check is made, so a name already used in the subtree can
            // be added again; no thread lock is taken either.
            if (_group == null)
                return ;

            _group.FParent = this;
            FGroups.Add(_group);
            _group.FManager = FManager;
            FIsModified = true;
        }

        /// <summary>
        /// Inserts a new instance of DRAROVEL_HierarchyGroup into a specified position.
        /// </summary>
        /// <param name="_group">subgroup to be added</param>
        /// <param name="_index">where to add subgroup</param>
        public void InsertGroup(
            DRAROVEL_HierarchyGroup _group,
            int    _index
        )
        {
            if (_group == null)
                return ;
            // Searches the whole subtree, so the group is ignored without notice if any descendant
            // already uses its name.
            if ( this.findGroup( _group.Name ) != null )
                return ;

            _group.FParent = this;
            // An index below 0 or above Count falls back to appending; Count itself goes to Insert
            // and also appends. With three children, index 5 or -1 appends and index 1 places the
            // group second.
            if( ( _index<0 ) || ( _index > FGroups.Count ) )
                this.AddGroup( _group ) ;
            else
            {
                FGroups.Insert( _index, _group);
                _group.FManager = FManager;
            }
            FIsModified = true;
        }

        /// <summary>
        /// Adds a new layer to the group.
        /// </summary>
        /// <param name="_layer">layer to be added</param>
        public void AddLayer(
            object _layer
        )
        {
            // Null is ignored; no duplicate check is made, so the same layer object can be added
            // more than once.
            if (_layer == null)
                return ;
            FLayers.Add(_layer);
            FIsModified = true;
        }

        /// <summary>
        /// Inserts a new layer into the group into a specified position.
        /// </summary>
        /// <param name="_layer">layer to be added</param>
        /// <param name="_index">where to add subgroup</param>
        public void InsertLayer(
            object _layer,
            int    _index
        )
        {
            if (_layer == null)
                return ;

            // Same range rule as InsertGroup: an index below 0 or above Count appends through
            // AddLayer.
            if( ( _index<0 ) || ( _index > FLayers.Count ) )
                this.AddLayer( _layer ) ;
            else
                FLayers.Insert( _index, _layer);
            FIsModified = true;
        }

        /// <summary>
        /// Deletes a specific layer. Called internally.
        /// </summary>
        /// <param name="_layer">layer object to be deleted.</param>
        public void DeleteLayer(
            object _layer
        )
        {
            if (_layer == null)
                return ;

            this.LockThread();
            try{
                // Runs from the end so deleting an entry does not shift entries still to be
                // visited; every occurrence of the same reference in this group is removed.
                for(int i = FLayers.Count - 1; i >=0; i-- )
                {
                    if( (FLayers[i] as DRAROVEL_LayerAbstract)  == _layer )
                    {
                        FLayers.Delete(i);
                        FIsModified = true;
                    }
                }

                // Then repeats the removal in every subgroup, so the layer leaves the whole
                // subtree and each group flags itself only if it held the layer.
                for(int i = 0; i < FGroups.Count; i++ )
                {
                    (FGroups[i] as DRAROVEL_HierarchyGroup).DeleteLayer( _layer );
                }
            }
            finally{this.UnlockThread();}

        }
        #endregion Public

        #region Properties

        /// <summary>
        /// Subgroup based on a name.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Groups")]
        public DRAROVEL_HierarchyGroup this[string _name]
        {
            // Covers all descendants, not only direct children, and returns null when no group
            // matches; IndexerName exposes it as Groups to languages that need a named accessor.
            get {
                DRAROVEL_HierarchyGroup res ;
                res = findGroup(_name);
                return res;
            }
        }

        /// <summary>
        /// Subgroup based on a index.
        /// </summary>
        public DRAROVEL_HierarchyGroup get_Group(
            int _index
        )
        {
            DRAROVEL_HierarchyGroup res ;
            // An out-of-range index yields null through getGroup rather than an exception.
            res = getGroup(_index);
            return res;
        }

        /// <summary>
        /// Layer based on aindex.
        /// </summary>
        public object get_Layer(
            int _index
        )
        {
            object res ;
            res = getLayer(_index);
            return res;
        }

        /// <summary>
        /// See <see cref="T:LorlaRel.NDK.DRAROVEL_HierarchyGroup"/>
        /// </summary>
        public string Name
        {
            get{
                    return FName;
            }
        }

        /// <summary>
        /// See <see cref="T:LorlaRel.NDK.DRAROVEL_HierarchyGroup"/>
        /// </summary>
        public string Caption
        {
            get{
                    return FCaption;
            }
            set{
                    // Goes through setCaption, which also updates the manager's matching layer.
                    setCaption( value );
            }
        }

        /// <summary>
        /// See <see cref="T:LorlaRel.NDK.DRAROVEL_HierarchyGroup"/>
        /// </summary>
        public int GroupsCount
        {
            get{
                return getGroupsCount();
            }
        }

        /// <summary>
        /// See <see cref="T:LorlaRel.NDK.DRAROVEL_HierarchyGroup"/>
        /// </summary>
        public int LayersCount
        {
            get{
                return getLayersCount();
            }
        }

        /// <summary>
        /// See <see cref="T:LorlaRel.NDK.DRAROVEL_HierarchyGroup"/>
        /// </summary>
        public bool IsModified
        {
            get{
                    // Reports only this group's flag; a change made inside a subgroup is not
                    // reflected here.
                    return FIsModified;
            }
        }

        #endregion Properties
    } // implementation
#pragma warning restore 1591

} // end of namespace LorlaRel.NDK
