#region Related units
using System;
using System.Runtime.CompilerServices;
using LorlaRel.RTL;
#endregion

namespace LorlaRel.NDK
{
        /// <summary>
        ///   Provides functionality for managing the hierarchy within a viewer.
        /// </summary>
        /// <remarks>	
        ///    Basically hierarchy is a tree structure, which contains layers and groups.<br />
        ///    One layer could be linked by more than one object.<br />
        ///    In a hierarchy manager root is a groups collection 
        ///    (a groups with no parent).<br />
        ///    When an object is added to a hierarchy manager then it is linked with a caller.<br />
        ///    DRAROVEL_HierarchyGroup has built in back pointer to DRAROVEL_HierarchyManager.<br />
        /// </remarks>
        public class DRAROVEL_HierarchyManager : LorlaRel.NDK.DRAROVEL_ThreadClass
        {
            #region Constants

            /// <summary>
            /// HIERARCHY_KEY followed by a 1-based number forms each line key, for example
            /// "Group1".
            /// </summary>
            private const string HIERARCHY_KEY = "Group" ;
            private const string HIERARCHY_FORMAT = "%s=%s=%s" ;
            private const string GROUP_HEADER_KEY = "Group" ;
            private const string GROUP_HEADER_FORMAT = "[%s%d]" ;
            private const string GROUP_NAME_KEY = "Name" ;
            private const string GROUP_NAME_FORMAT = "%s=%s" ;

            #endregion Constants

            #region Fields

            private DRAROVEL_List FGroups ;
            private object FViewer ;
            private bool isModified ;
            private DRAROVEL_ObjectList FLayers ;

            #endregion Fields

            #region Constructors

            /// <summary>
            ///   Create an empty hierarchy manager.
            /// </summary>
            public DRAROVEL_HierarchyManager()
            {
                // FViewer stays null until the Viewer property is set; until then no layers can be
                // resolved from names and the viewer is never marked modified.
                FGroups = new DRAROVEL_List() ;
                isModified = false ;
                FLayers = new DRAROVEL_ObjectList() ;
            }

            #endregion Constructors

            #region Overrides

            /// <inheritdoc/>
            protected override void doDestroy()
            {
                object obj ;
                obj = FGroups ;
                __Global.FreeObject( ref obj ) ;
                FGroups = obj as DRAROVEL_List ;
                obj = FLayers ;
                __Global.FreeObject( ref obj ) ;
                FLayers = obj as DRAROVEL_ObjectList ;
                base.doDestroy();
            }

            #endregion Overrides

            #region Private methods
            /// <summary>
            /// Creates, or reuses, each group along a backslash-separated path and attaches the
            /// layers only to the last path element. Empty path parts, as produced by "A\\B" or a
            /// leading backslash, are skipped.
            /// </summary>
            private void addHierarchyEntry(
          string  _groups,
            string  _layers
        )
        {
          DRAROVEL_Tokenizer parser;
          int i;
            DRAROVEL_HierarchyGroup grp;
            parser = new LorlaRel.NDK.DRAROVEL_Tokenizer();
            try
            {
                parser.ExecuteEx(_groups, '\\');
                grp = null;
                for (i=0; i<=parser.Result.Count-1;i++)
                {
                    #region for i
                    if ( __Global.IsStringEmpty( parser.Result[i] ) ) continue;
                    // The first non-empty part is created at the root and each later part under
                    // the previous one. CreateGroup returns an existing group, so repeated paths
                    // do not duplicate groups.
                    if ( grp != null )
                      grp = grp.CreateGroup( parser.Result[i] ) ;
                    else
                      grp = CreateGroup( parser.Result[i] ) ;

                    // This compares against the last token, not the last non-empty one, so a path
                    // ending in a backslash gets no layers.
                    if ( i == parser.Result.Count - 1 )
                      addGroupLayers( grp, _layers  );
                    #endregion for i
                }
            }
            finally
            {
                object obj = parser;
                __Global.FreeObject( ref obj );
            }
        }

        /// <summary>
        /// The manager's own flag is always set; the viewer is marked only when _modified is true,
        /// which lets non-persistent layer changes avoid flagging the project.
        /// </summary>
        private void markModified(
          bool _modified
        )
        {
            isModified = true ;
            if ( ( FViewer != null ) && ( _modified ))
              (FViewer as DRAROVEL_Viewer).MarkModified() ;
        }
        #endregion Private methods

#region Protected methods

    /// <summary>
    ///   Find a group with a given name;
    /// </summary>
    /// <param name="_name">
    ///   group path + name
    /// </param>
    /// <returns>
    ///   Group object.
    /// </returns>
    protected DRAROVEL_HierarchyGroup findGroup(
      string  _name
    )
    {
      int i;
        LorlaRel.NDK.DRAROVEL_HierarchyGroup result;
        result = null;
        for (i=0; i<=FGroups.Count-1;i++)
        {
          if ( ( FGroups[i] as LorlaRel.NDK.DRAROVEL_HierarchyGroup ).FName == _name )
          {
            result = FGroups[i] as LorlaRel.NDK.DRAROVEL_HierarchyGroup ;
            break ;
          }
          else
          {
            result = ( FGroups[i] as LorlaRel.NDK.DRAROVEL_HierarchyGroup ).findGroup(_name) ;
            if (result != null )
              break ;
          }
        }
        return result;
    }

    /// <summary>
    ///   Get group.
    /// </summary>
    /// <returns>
    ///   Group count.
    /// </returns>
    protected int getGroupsCount( )
    {
      int result;
      result = FGroups.Count ;
      return result;
    }

    /// <summary>
    ///   Get group.
    /// </summary>
    /// <param name="_index">
    ///   group index
    /// </param>
    /// <returns>
    ///   Desired group or null if index out of bounds.
    /// </returns>
    protected DRAROVEL_HierarchyGroup getGroup(
      int _index
    )
    {
      LorlaRel.NDK.DRAROVEL_HierarchyGroup result;
        if ( ( _index >= 0) && ( _index < FGroups.Count ) )
          result = (FGroups[_index] as LorlaRel.NDK.DRAROVEL_HierarchyGroup);
        else
          result = null;
        return result;
    }

    /// <summary>
    ///   Add all layers to specified.
    /// </summary>
    /// <param name="_group">
    ///   group to be extended
    /// </param>
    /// <param name="_layers">
    ///   layers to be added
    /// </param>
    protected void addGroupLayers(
      DRAROVEL_HierarchyGroup _group,
      string _layers
    )
    {
      int i;
        DRAROVEL_LayerAbstract layer;
        LorlaRel.NDK.DRAROVEL_Tokenizer parser;
        parser = new LorlaRel.NDK.DRAROVEL_Tokenizer();
        try
        {
          // Layer names are separated by ";"; names unknown to the viewer, and all names when no
          // viewer is attached, are silently ignored.
          parser.ExecuteEx(_layers, ';');
          for (i=0; i<=parser.Result.Count-1;i++)
          {
            #region for i
            if ( __Global.IsStringEmpty( parser.Result[i] ) ) continue ;
              if ( FViewer != null )
              {
                  layer = ( FViewer as DRAROVEL_Viewer ).Get(parser.Result[i]) ;
                if ( layer != null )
                  _group.AddLayer( layer ) ;
              }
            #endregion for i
          }
        }
        finally
        {
          object obj = parser;
          __Global.FreeObject( ref obj );
        }
    }

    /// <summary>
    ///   Set IsModified flag for all child groups.
    /// </summary>
    /// <param name="_val">
    ///   the desired value of the IsModified flag
    /// </param>
    protected void setIsModified(
        bool _val
    )
    {
      int i;
      DRAROVEL_HierarchyGroup grp;
        #region locking
        LockThread();
        try
        {
        #endregion locking
            isModified = _val;
            // Only clearing is propagated to subgroups; setting true affects the manager flag
            // alone.
            if ( !_val )
            {
                  #region for i
                  for (i=0; i<=FGroups.Count-1;i++)
                  {
                    grp = FGroups[i] as LorlaRel.NDK.DRAROVEL_HierarchyGroup;
                    setIsModifiedRecursive( grp, _val);
                  }
                  #endregion for i
            }
        }
              #region lockthread finalization
              finally
              {
                  UnlockThread();
              }
              #endregion lockthread finalization
        }

    /// <summary>
    ///   Rebuild groups
    /// </summary>
    protected void buildGroups()
    {
      int i;
      DRAROVEL_HierarchyGroup grp;
        #region locking
        LockThread();
        try
        {
        #endregion locking
                #region for i
                for (i=0; i<=FGroups.Count-1;i++)
                  {
                      grp = FGroups[i] as LorlaRel.NDK.DRAROVEL_HierarchyGroup;
                    buildGroupsLayers( grp );
                }
              #endregion for i
        }
              #region lockthread finalization
              finally
              {
                  UnlockThread();
              }
              #endregion lockthread finalization
        }
        #endregion Protected methods

#region Public methods

    /// <summary>
    ///   Create a group with a given name or return the existing one.
    /// </summary>
    /// <param name="_name">
    ///   group name
    /// </param>
    /// <returns>
    ///   Created or found group.
    /// </returns>
    public DRAROVEL_HierarchyGroup CreateGroup(
      string _name
    )
    {
      DRAROVEL_LayerGroup layer;
      DRAROVEL_HierarchyGroup grp;
        LockThread();
        try
        {
          grp = findGroup( _name );
          if ( grp == null )
          {
            grp = new DRAROVEL_HierarchyGroup( _name );
            FGroups.Add( grp );
            grp.FManager = this;
            // When a project file is loaded, a temporary layer group reads its stored config so
            // the new group picks up the saved caption; the temporary layer is freed right after.
            if ( ( Viewer != null ) && ( ( FViewer as DRAROVEL_Viewer ).ProjectFile != null ) )
            {
              layer = new DRAROVEL_LayerGroup();
              try
              {
                layer.Caption = grp.Caption;
                layer.Name = grp.Name;
                layer.Viewer = FViewer as DRAROVEL_Viewer;
                layer.ReadConfig();
                grp.Caption = layer.Caption;
              }
              finally
              {
                object obj = layer;
                __Global.FreeObject( ref obj );
              }
            }
            // Marked only when a group is actually created; returning an existing group changes
            // nothing.
            markModified( true );
          }
        }
        finally
        {
          UnlockThread();
        }
        return grp;
    }

    /// <summary>
    ///   Delete all groups.
    /// </summary>
    public void ClearGroups()
    {
      int i;
      DRAROVEL_HierarchyGroup grp;
        LockThread();
        try
        {
          #region for i
          // Groups are freed before the list is cleared, so references held elsewhere to these
          // groups must not be used afterwards.
          for (i=0; i<=FGroups.Count-1;i++)
          {
            grp = FGroups[i] as DRAROVEL_HierarchyGroup;
            if ( grp != null )
            {
              object obj = grp;
              __Global.FreeObject( ref obj );
            }
          }
          #endregion for i
          FGroups.Clear();
          // FLayers is rebuilt by GetGroups, so it is emptied together with the tree.
          FLayers.Clear();
          markModified( true );
        }
        finally
        {
          UnlockThread();
        }
    }

    /// <summary>
    ///   Delete a group with a given name.
    /// </summary>
    /// <param name="_name">
    ///   group name
    /// </param>
    public void DeleteGroup(
      string _name
    )
    {
      int i;
      DRAROVEL_HierarchyGroup grp;
        LockThread();
        try
        {
          #region for i
          for (i=0; i<=FGroups.Count-1;i++)
          {
            grp = FGroups[i] as DRAROVEL_HierarchyGroup;
            // A matching root group is removed and freed and the loop stops. Otherwise the name is
            // searched inside each root group in turn, and the project is marked modified on every
            // pass even if nothing was deleted.
            if ( grp.Name == _name )
            {
              FGroups.Delete( i );
              object obj = grp;
              __Global.FreeObject( ref obj );
              markModified( true );
              break;
            }
            grp.DeleteGroup( _name );
            markModified( true );
          }
          #endregion for i
        }
        finally
        {
          UnlockThread();
        }
    }

    /// <summary>
    ///   Move a group into another group.
    /// </summary>
    /// <param name="_source">
    ///   name of the group to be moved
    /// </param>
    /// <param name="_target">
    ///   name of the destination group
    /// </param>
    public void MoveGroup(
      string _source,
      string _target
    )
    {
        MoveGroupEx( _source, _target, -1 );
    }

    /// <summary>
    ///   Move a group into another group at a given position.
    /// </summary>
    /// <param name="_source">
    ///   name of the group to be moved
    /// </param>
    /// <param name="_target">
    ///   name of the destination group; if not found, group is moved to the root
    /// </param>
    /// <param name="_index">
    ///   position in the destination; -1 means at the end
    /// </param>
    public void MoveGroupEx(
      string _source,
      string _target,
      int    _index
    )
    {
      DRAROVEL_HierarchyGroup src;
      DRAROVEL_HierarchyGroup dst;
        LockThread();
        try
        {
          src = findGroup( _source );
          dst = findGroup( _target );
          // The source is detached from its current parent before being reinserted, so it never
          // sits in two lists.
          if ( ( src != null ) && ( dst != null ) )
          {
            if ( src.FParent != null )
              src.FParent.FGroups.Remove( src );
            else
              FGroups.Remove( src );

            if ( _index == -1 )
              dst.AddGroup( src );
            else
              dst.InsertGroup( src, _index );
            markModified( true );
          }
          else if ( ( src != null ) && ( dst == null ) )
          {
            // With no destination found the group goes to the root. AddGroup and InsertGroup mark
            // the project modified themselves.
            if ( src.FParent != null )
              src.FParent.FGroups.Remove( src );
            else
              FGroups.Remove( src );

            if ( _index == -1 )
              AddGroup( src );
            else
              InsertGroup( src, _index );
          }
        }
        finally
        {
          UnlockThread();
        }
    }

    /// <summary>
    ///   Add a group to the root.
    /// </summary>
    /// <param name="_group">
    ///   group to be added
    /// </param>
    public void AddGroup(
      DRAROVEL_HierarchyGroup _group
    )
    {
        _group.FParent = null;
        FGroups.Add( _group );
        _group.FManager = this;
        markModified( true );
    }

    /// <summary>
    ///   Insert a group into the root at a given position.
    /// </summary>
    /// <param name="_group">
    ///   group to be inserted
    /// </param>
    /// <param name="_index">
    ///   position; out of range means at the end
    /// </param>
    public void InsertGroup(
      DRAROVEL_HierarchyGroup _group,
      int _index
    )
    {
        if ( _group == null ) return;
        // A group whose name is already anywhere in the tree is not inserted again; this also
        // applies to a group just detached by MoveGroupEx, since it is no longer found.
        if ( findGroup( _group.Name ) != null ) return;

        _group.FParent = null;
        // An index equal to the count appends; any other out-of-range value, including -1, appends
        // through AddGroup.
        if ( ( _index < 0 ) || ( _index > FGroups.Count ) )
          AddGroup( _group );
        else
        {
          FGroups.Insert( _index, _group );
          _group.FManager = this;
        }
        markModified( true );
    }

    /// <summary>
    ///   Add a layer to all root groups.
    /// </summary>
    /// <param name="_layer">
    ///   layer to be added
    /// </param>
    public void AddLayer(
      object _layer
    )
    {
      int i;
        if ( _layer == null ) return;
        for (i=0; i<=FGroups.Count-1;i++)
          ( FGroups[i] as DRAROVEL_HierarchyGroup ).AddLayer( _layer );
        // The project is flagged only for persistent layers; a non-persistent layer changes the
        // tree without marking the project file.
        markModified( ( _layer as DRAROVEL_LayerAbstract ).IsPersistent );
    }

    /// <summary>
    ///   Insert a layer into all root groups at a given position.
    /// </summary>
    /// <param name="_layer">
    ///   layer to be inserted
    /// </param>
    /// <param name="_index">
    ///   position
    /// </param>
    public void InsertLayer(
      object _layer,
      int _index
    )
    {
      int i;
        if ( _layer == null ) return;
        for (i=0; i<=FGroups.Count-1;i++)
          ( FGroups[i] as DRAROVEL_HierarchyGroup ).InsertLayer( _layer, _index );
        markModified( ( _layer as DRAROVEL_LayerAbstract ).IsPersistent );
    }

    /// <summary>
    ///   Delete a layer from all groups.
    /// </summary>
    /// <param name="_layer">
    ///   layer to be deleted
    /// </param>
    public void DeleteLayer(
      object _layer
    )
    {
      int i;
        LockThread();
        try
        {
          for (i=0; i<=FGroups.Count-1;i++)
            ( FGroups[i] as DRAROVEL_HierarchyGroup ).DeleteLayer( _layer );
          markModified( ( _layer as DRAROVEL_LayerAbstract ).IsPersistent );
        }
        finally
        {
          UnlockThread();
        }
    }

    /// <summary>
    ///   Move a layer from one group to another.
    /// </summary>
    /// <param name="_from">
    ///   name of the source group
    /// </param>
    /// <param name="_to">
    ///   name of the destination group
    /// </param>
    /// <param name="_layer">
    ///   layer to be moved
    /// </param>
    public void MoveLayer(
      string _from,
      string _to,
      object _layer
    )
    {
      DRAROVEL_HierarchyGroup src;
      DRAROVEL_HierarchyGroup dst;
        // Moves only when both groups exist; otherwise nothing changes and nothing is marked.
        if ( _layer == null ) return;
        LockThread();
        try
        {
          src = findGroup( _from );
          dst = findGroup( _to );
          if ( ( src != null ) && ( dst != null ) )
          {
            src.DeleteLayer( _layer );
            dst.AddLayer( _layer );
            markModified( ( _layer as DRAROVEL_LayerAbstract ).IsPersistent );
          }
        }
        finally
        {
          UnlockThread();
        }
    }

    /// <summary>
    ///   Add all persistent viewer layers which are not in any group
    ///   to a group of other layers.
    /// </summary>
    public void AddOtherLayers()
    {
      DRAROVEL_HierarchyGroup grp;
      int i;
        grp = null;
        if ( FViewer != null )
        {
          #region for i
          // Only persistent layers not found anywhere in the tree are collected. The "other" group
          // is created lazily, so it is not created when every such layer is already placed.
          for (i=0; i<=( FViewer as DRAROVEL_Viewer ).Items.Count-1;i++)
          {
            if ( ( !isLayerInHierarchy( ( FViewer as DRAROVEL_Viewer ).Items[i], i ) ) &&
                 ( ( FViewer as DRAROVEL_Viewer ).Items[i] as DRAROVEL_LayerAbstract ).IsPersistent )
            {
              if ( grp == null )
                grp = CreateGroup( __Global._rsrc( ref __Global.GIS_RS_LEGEND_OTHER ) );
              grp.AddLayer( ( FViewer as DRAROVEL_Viewer ).Items[i] );
            }
          }
          #endregion for i
        }
    }

    /// <summary>
    ///   Build hierarchy from a text.
    /// </summary>
    /// <param name="_hierarchy">
    ///   hierarchy lines
    /// </param>
    public void ParseHierarchy(
      string _hierarchy
    )
    {
      DRAROVEL_Strings lst;
        lst = new DRAROVEL_StringList();
        try
        {
          lst.Text = _hierarchy;
          ParseHierarchy( lst );
        }
        finally
        {
          object obj = lst;
          __Global.FreeObject( ref obj );
        }
    }

    /// <summary>
    ///   Build hierarchy from a list of lines.
    /// </summary>
    /// <param name="_hierarchy">
    ///   hierarchy lines
    /// </param>
    public void ParseHierarchy(
      DRAROVEL_Strings _hierarchy
    )
    {
      int i;
      int index;
      string groups = null;
      string layers = null;
      string key;
      string entry;
        LockThread();
        try
        {
          #region for i
          // Lines are expected in order: line i must carry the key "Group" followed by i+1. When
          // the key matches, case-insensitively, the text after the key and one following
          // character is kept; otherwise the whole line is treated as the entry.
          for (i=0; i<=_hierarchy.Count-1;i++)
          {
            key = HIERARCHY_KEY + LorlaRel.RTL.__Global.IntToStr( i + 1 );
            index = LorlaRel.RTL.__Global.Pos(
                      LorlaRel.RTL.__Global.UpperCase( key ),
                      LorlaRel.RTL.__Global.UpperCase( _hierarchy[i] )
                    );
            if ( index >= __Global.StringFirst() )
              entry = LorlaRel.RTL.__Global.Copy( _hierarchy[i], __Global.StringLast( key ) + 2, 32767 );
            else
              entry = _hierarchy[i];

            // Lines without an "=" are skipped. groups and layers keep their values from earlier
            // lines but are only used when the split succeeds.
            if ( splitKeyValue( entry, ref groups, ref layers ) )
              addHierarchyEntry( groups, layers );
          }
          #endregion for i
        }
        finally
        {
          UnlockThread();
        }
    }

    /// <summary>
    ///   Get hierarchy as a text.
    /// </summary>
    /// <returns>
    ///   Hierarchy lines.
    /// </returns>
    public string GetHierarchy()
    {
      int i;
      int matched;
      DRAROVEL_HierarchyGroup grp;
      string groups;
      bool proceed;
      string result;
        LockThread();
        try
        {
          result = @"";
          matched = 1;
          #region for i
          for (i=0; i<=FGroups.Count-1;i++)
          {
            proceed = false;
            grp = FGroups[i] as DRAROVEL_HierarchyGroup;
            groups = grp.Name;
            // matched is passed twice on purpose: the recursive call increments its _i argument,
            // which is this same variable, so line numbers stay sequential across the whole tree.
            getHierarchyRecursive( grp, ref matched, ref groups, ref proceed, ref result, ref matched );
            // A root group that produced no line in the recursion still gets a line, with its name
            // and its direct layers, so it is not lost.
            if ( !proceed )
            {
              proceed = true;
              result = result +
                LorlaRel.RTL.__Global.Format( HIERARCHY_FORMAT,
                  new object[]{ HIERARCHY_KEY + LorlaRel.RTL.__Global.IntToStr( matched ),
                                groups,
                                getGroupLayersNames( grp ) } ) +
                @",";
              matched = matched + 1;
            }
          }
          #endregion for i
          return result;
        }
        finally
        {
          UnlockThread();
        }
    }

    /// <summary>
    ///   Get groups as a text.
    /// </summary>
    /// <returns>
    ///   Group lines.
    /// </returns>
    public string GetGroups()
    {
      int i;
      string result;
        LockThread();
        try
        {
          result = @"";
          // FLayers accumulates across calls and is only emptied by ClearGroups; buildGroupsLayers
          // skips names already present, so repeated calls add no duplicates.
          buildGroups();
          #region for i
          // Emits a "[GroupN]" header and a "Name=..." line for each group layer, each followed by
          // a comma. N starts at 1 and follows FLayers order, which is a depth-first walk of the
          // tree.
          for (i=0; i<=FLayers.Count-1;i++)
          {
            result = result +
              LorlaRel.RTL.__Global.Format( GROUP_HEADER_FORMAT,
                new object[]{ GROUP_HEADER_KEY, i + 1 } ) +
              @",";
            result = result +
              LorlaRel.RTL.__Global.Format( GROUP_NAME_FORMAT,
                new object[]{ GROUP_NAME_KEY, ( FLayers[i] as DRAROVEL_LayerAbstract ).Name } ) +
              @",";
          }
          #endregion for i
        }
        finally
        {
          UnlockThread();
        }
        return result;
    }

    /// <summary>
    ///   Get group by its index.
    /// </summary>
    /// <param name="_index">
    ///   group index
    /// </param>
    /// <returns>
    ///   Desired group or null if index out of bounds.
    /// </returns>
    public DRAROVEL_HierarchyGroup get_Group(
      int _index
    )
    {
        return getGroup( _index );
    }

#endregion Public methods

#region Properties

    /// <summary>
    ///   Group by its name.
    /// </summary>
    /// <param name="_name">
    ///   group path + name
    /// </param>
    [IndexerName("Groups")]
    public DRAROVEL_HierarchyGroup this[ string _name ]
    {
      get
      {
        return findGroup( _name );
      }
    }

    /// <summary>
    ///   Number of root groups.
    /// </summary>
    public int GroupsCount
    {
      get
      {
        return getGroupsCount();
      }
    }

    /// <summary>
    ///   Viewer attached to the manager.
    /// </summary>
    public object Viewer
    {
      get
      {
        return FViewer;
      }
      set
      {
        FViewer = value;
      }
    }

    /// <summary>
    ///   True if hierarchy was modified.
    /// </summary>
    public bool IsModified
    {
      get
      {
        return isModified;
      }
      set
      {
        setIsModified( value );
      }
    }

    /// <summary>
    ///   Group layers built by GetGroups.
    /// </summary>
    public DRAROVEL_ObjectList Layers
    {
      get
      {
        return FLayers;
      }
    }

#endregion Properties

#region Corresponding methods Pascal-C#
    private void setIsModifiedRecursive(
       DRAROVEL_HierarchyGroup _grp,
       bool _val
      )
      {
        int i;
        #region for loop
        for (i=0; i<=_grp.FGroups.Count-1;i++)
        {
          (_grp.FGroups[i] as LorlaRel.NDK.DRAROVEL_HierarchyGroup).FIsModified = _val;
          setIsModifiedRecursive( _grp.FGroups[i] as LorlaRel.NDK.DRAROVEL_HierarchyGroup, _val );
        }
        #endregion
      }

        /// <summary>
        /// Adds one layer group per hierarchy group, matched by name, then recurses into the
        /// subgroups.
        /// </summary>
        private void buildGroupsLayers(
            DRAROVEL_HierarchyGroup _group
          )
          {
            int i ;
            bool added ;
            LorlaRel.NDK.DRAROVEL_LayerGroup layer ;

            added = false ;
            
            #region for i
            for( i = 0; i <= FLayers.Count - 1; i++ )
            {
                if ( ( FLayers[i] as LorlaRel.NDK.DRAROVEL_LayerGroup ).Name == _group.Name )
                {
                    added  = true ;
                  break ;
                }
            }
            #endregion for i

            if( !added )
            {
             layer = new LorlaRel.NDK.DRAROVEL_LayerGroup(  ) ;
             layer.Caption = _group.Caption ;
             layer.Name = _group.Name ;
             FLayers.Add( layer ) ;
          }

            #region for i
            for( i = 0; i <= _group.FGroups.Count - 1; i++ )
            {
              buildGroupsLayers(
                _group.FGroups[i] as LorlaRel.NDK.DRAROVEL_HierarchyGroup
              ) ;
            }
          #endregion for i
    }

        /// <summary>
        /// Compares by reference, first among the group's own layers and then recursively through
        /// its subgroups.
        /// </summary>
        private bool isLayerInGroup(
          DRAROVEL_HierarchyGroup _group,
          object _layer
        )
        {
          int i;
          bool result;
            result = false;
            #region for i
            for (i=0; i<=_group.LayersCount-1;i++)
            {
              if ( _group.get_Layer( i ) == _layer )
              {
                result = true;
                break;
              }
            }
            #endregion for i
            if ( !result )
            {
              #region for i
              for (i=0; i<=_group.GroupsCount-1;i++)
              {
                result = isLayerInGroup( _group.get_Group( i ), _layer );
                if ( result )
                  break;
              }
              #endregion for i
            }
            return result;
        }

        /// <summary>
        /// Checks the viewer item at _index; _layer itself is not used, so the index must point to
        /// the layer in question.
        /// </summary>
        private bool isLayerInHierarchy(
          object _layer,
          int _index
        )
        {
          int i;
          bool result;
            result = false;
            #region for i
            for (i=0; i<=GroupsCount-1;i++)
            {
              if ( isLayerInGroup( get_Group( i ), ( FViewer as DRAROVEL_Viewer ).Items[_index] ) )
              {
                result = true;
                break;
              }
            }
            #endregion for i
            return result;
        }

        /// <summary>
        /// Splits at the first "=" and trims the spaces next to it; it returns false, leaving
        /// prefix and suffix unchanged, when there is no "=".
        /// </summary>
        private bool splitKeyValue(
          string element,
          ref string prefix,
          ref string suffix )
        {
          int index;
            bool result;
            index = LorlaRel.RTL.__Global.Pos( "=", element );
            if( index >= __Global.StringFirst() )
            {
                prefix = LorlaRel.RTL.__Global.TrimRight( LorlaRel.RTL.__Global.Copy( element, __Global.StringFirst(), index - __Global.StringFirst() ) );
                // 32767 is used as a length large enough to take the rest of the string.
                suffix = LorlaRel.RTL.__Global.TrimLeft( LorlaRel.RTL.__Global.Copy( element, index + 1, 32767 ) );
            }
            result = index >= __Global.StringFirst();
            return result;
        }

        private string getGroupLayersNames( 
          DRAROVEL_HierarchyGroup _group )
        {
          int i;
            string s;
            s = @"";
            // Layer names are joined with ";" and without a trailing separator, which matches the
            // split used when the text is parsed back.
            for (i=0; i<=_group.FLayers.Count-1; i++)
            {
                #region for i
                s += ( _group.FLayers[i] as DRAROVEL_LayerAbstract ).Name;
                if (i < _group.FLayers.Count - 1)
                  s += @";";
                #endregion for i
            }
            return s;
        }

        /// <summary>
        /// Walks one group's subtree and appends a "GroupN=path=layers" line, each followed by a
        /// comma, for every group that directly holds layers, or that has neither layers nor a line
        /// from its subgroups. Callers pass the same variable as matched and _i, so the increment
        /// of _i is what advances the number used in the next line's key.
        /// </summary>
        private void getHierarchyRecursive(
          DRAROVEL_HierarchyGroup    _group,
          ref int matched,
          ref string groups,
          ref bool _proceed,
          ref string hierarchy,
          ref int _i
        )
        {
          int j;
            DRAROVEL_HierarchyGroup grp;
            string tmp;
            // Only the first layered group on a path emits a line here; _proceed then tells the
            // caller that this branch already produced output, so no extra empty line is written
            // for it.
            if( ( !_proceed ) && ( _group.FLayers.Count > 0 ) )
            {
                _proceed =  true;
              hierarchy +=
                  LorlaRel.RTL.__Global.Format( HIERARCHY_FORMAT,
                  new object[]{ HIERARCHY_KEY + LorlaRel.RTL.__Global.IntToStr( matched ),
                                groups,
                                getGroupLayersNames( _group ) } ) +
                  @",";
                _i = _i + 1;
            }
            for (j=0; j<=_group.FGroups.Count-1;j++)
            {
                #region for j
                // Reset per child so each subgroup decides independently whether it produced a
                // line.
                _proceed = false;
                grp = _group.FGroups[j] as LorlaRel.NDK.DRAROVEL_HierarchyGroup;
                // Child paths are joined with a backslash, the same separator addHierarchyEntry
                // splits on when the text is read back.
                tmp = groups + @"\" + grp.Name;
                getHierarchyRecursive( grp, ref matched, ref tmp, ref _proceed, ref hierarchy, ref _i );
                // A child whose subtree wrote nothing still gets its own line with an empty layer
                // list, so empty groups survive a save and reload.
                if( !_proceed )
                {
                    _proceed =  true;
                    hierarchy +=
                        LorlaRel.RTL.__Global.Format( HIERARCHY_FORMAT,
                        new object[]{ HIERARCHY_KEY + LorlaRel.RTL.__Global.IntToStr( matched ),
                                      tmp,
                                      getGroupLayersNames( grp ) } ) +
                        @",";
                    _i = _i + 1;
                }
                #endregion for j
            }
        }
#endregion Corresponding methods Pascal-C#
    }
}
