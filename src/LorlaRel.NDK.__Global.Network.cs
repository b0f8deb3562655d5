namespace LorlaRel.NDK
{
    /// <summary>
    ///   Files of a routing network (see DRAROVEL_NetworkFile): each name is added to the storage
    ///   path of the network.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>Node records (position, level, link ids).</summary>
        public const string GIS_FILE_SHP_NETWORK_NODES = ".ttknn";

        /// <summary>R-tree of the node positions.</summary>
        public const string GIS_FILE_SHP_NETWORK_NODES_INDEX = ".ttknr";

        /// <summary>Offsets of the node records, by node id.</summary>
        public const string GIS_FILE_SHP_NETWORK_NODESIDX = ".ttknnx";

        /// <summary>Link records (shape uid, nodes, costs, type).</summary>
        public const string GIS_FILE_SHP_NETWORK_EDGES = ".ttkne";

        /// <summary>Offsets of the link records, by link id.</summary>
        public const string GIS_FILE_SHP_NETWORK_EDGESIDX = ".ttknex";

        /// <summary>Text stamped into the header of the network files.</summary>
        public const string GIS_SHP_HEADER_TXT = "LorlaRel Developer Kernel";
    }
}
