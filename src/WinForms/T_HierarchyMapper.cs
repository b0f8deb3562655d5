/*
 * Mirrors the viewer's hierarchy groups into group layers and legend tree nodes for a
 * DRAROVEL_ControlLegend. FillHierarchy passes each top-level group to AddGroup, which recurses
 * depth-first. For each group it finds or creates a group layer through createGroupLayer and
 * getGroupLayer, and unless FOnlyParseGroups is set it builds T_LegendLayer nodes for the group
 * and its accepted layers. CheckHierarchy removes group layers whose names no longer resolve in
 * the hierarchy.
 */
using System.Runtime.InteropServices;

namespace LorlaRel.NDK.WinForms
{
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_HierarchyMapper
    {
        private DRAROVEL_ControlLegend FControl;

        /// <summary>
        /// Mapped layer group.
        /// </summary>
        /// <param name="_name">
        /// group name
        /// </param>
        /// <returns>
        /// group layer or null
        /// </returns>
        protected internal DRAROVEL_LayerAbstract getGroupLayer( string _name )
        {
            int i;
            DRAROVEL_LayerAbstract layer;

            // Returns the first layer whose Name equals _name exactly, or null when nothing
            // matches or Layers is empty.
            layer = null;

            for ( i = 0; i <= FControl.GIS_Viewer.Hierarchy.Layers.Count - 1; i++ )
                if ( (FControl.GIS_Viewer.Hierarchy.Layers[ i ] as DRAROVEL_LayerAbstract).Name == _name )
                {
                    layer = FControl.GIS_Viewer.Hierarchy.Layers[ i ] as DRAROVEL_LayerAbstract;
                    break;
                }

            return layer;
        }

        /// <summary>
        /// Create a layer group from a hierarchy group.
        /// </summary>
        /// <param name="_group">
        /// hierarchy group
        /// </param>
        /// <returns>
        /// created layer
        /// </returns>
        protected internal DRAROVEL_LayerAbstract createGroupLayer( DRAROVEL_HierarchyGroup _group )
        {
            DRAROVEL_LayerAbstract layer;

            layer = getGroupLayer( _group.Name );
            if ( layer == null )
            {
                // Name is set before the layer joins Layers, so a later call with the same group
                // name finds this layer instead of adding a duplicate.
                layer = new DRAROVEL_LayerGroup();
                layer.Caption = _group.Caption;
                layer.Name = _group.Name;
                layer.Viewer = FControl.GIS_Viewer;
                layer.ReadConfig();
                FControl.GIS_Viewer.Hierarchy.Layers.Add( layer );
            }
            else
            {
                // An existing layer is rebound to the current viewer, and its caption wins: the
                // group's caption is overwritten, not the layer's.
                layer.Viewer = FControl.GIS_Viewer;
                if ( _group.Caption != layer.Caption )
                    _group.Caption = layer.Caption;
            }

            return layer;
        }

        public T_HierarchyMapper( DRAROVEL_ControlLegend _parent )
        {
            FControl = _parent;
        }

        /// <summary>
        /// Add layer hierarchy to LorlaRel hierarchy
        /// </summary>
        /// <param name="_group">
        /// legend hierarchy group
        /// </param>
        /// <param name="_root">
        /// root node in legend tree
        /// </param>
        public void AddGroup( DRAROVEL_HierarchyGroup _group, T_LegendLayer _root )
        {
            DRAROVEL_LayerAbstract layer;
            DRAROVEL_LayerAbstract gis_layer;
            T_LegendLayer lg;
            int i;

            gis_layer = createGroupLayer( _group );

            // With FOnlyParseGroups set, no legend nodes are built and lg stays null. The
            // recursion below still runs, so every nested group still gets its group layer.
            if ( !FControl.FOnlyParseGroups )
            {
                lg = new T_LegendLayer( FControl, _root, gis_layer );
                // A null root marks a top-level group, whose node goes into the control's oList.
                if ( _root == null )
                    FControl.oList.Add( lg );
                else
                    _root.subList.Add( lg );

                for ( i = 0; i <= _group.LayersCount - 1; i++ )
                {
                    layer = _group.get_Layer( i ) as DRAROVEL_LayerAbstract;
                    // Only layers accepted by canAddLayer become child nodes, but a group with
                    // none still gets its own node.
                    if ( FControl.canAddLayer( layer ) )
                        lg.subList.Add( new T_LegendLayer( FControl, lg, layer ) );
                }
            }
            else
            {
                lg = null;
            }

            for ( i = 0; i <= _group.GroupsCount - 1; i++ )
                AddGroup( _group.get_Group( i ), lg );
        }

        /// <summary>
        /// Check if LorlaRel hierarchy is changed; delete unnecessary layers.
        /// </summary>
        public void CheckHierarchy()
        {
            int i;
            DRAROVEL_LayerAbstract layer;

            // Runs from the end because Remove shifts later items, and a forward loop would skip
            // the item after each removed one.
            for ( i = FControl.GIS_Viewer.Hierarchy.Layers.Count - 1; i >= 0; i-- )
            {
                layer = FControl.GIS_Viewer.Hierarchy.Layers[ i ] as DRAROVEL_LayerAbstract;
                if ( layer != null )
                {
                    // A layer is stale when the hierarchy indexer finds nothing under its name.
                    if ( FControl.GIS_Viewer.Hierarchy[ layer.Name ] == null )
                    {
                        // Cleared first so the control does not keep pointing at a layer that is
                        // being removed.
                        if ( layer == FControl.pGISLayer )
                            FControl.pGISLayer = null;
                        FControl.GIS_Viewer.Hierarchy.Layers.Remove( layer );
                    }
                }
            }
        }

        /// <summary>
        /// Fill legend hierarchy from LorlaRel hierarchy
        /// </summary>
        public void FillHierarchy()
        {
            int i;

            // A null root makes each top-level group a root node of the legend.
            for ( i = 0; i <= FControl.GIS_Viewer.Hierarchy.GroupsCount - 1; i++ )
                AddGroup( FControl.GIS_Viewer.Hierarchy.get_Group( i ), null );
        }
    } //==== end of class ====
} //==== end of namespace ====
//==================================== END =====================================
