namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    ///   Tables that the OSM SAX handler (T_OsmSaxSqlHdl) fills while it reads an OSM file: the
    ///   number of each is the table slot of the database object (DRAROVEL_DbSqlite.sqlTable*),
    ///   the slots T_OsmProvider closes (0 to 5) when the parse ends.
    /// </summary>
    internal static class T_OsmDB
    {
        /// <summary>
        ///   Table slots of the parse.
        /// </summary>
        internal enum eRecordName
        {
            /// <summary>Nodes (id, latitude, longitude).</summary>
            _DATA = 0,
            /// <summary>Ways (id, closed or not).</summary>
            _INDEX = 1,
            /// <summary>Node references of the ways (way id, position, node id).</summary>
            _EDGE = 2,
            /// <summary>Relations (id, type).</summary>
            _NODE = 3,
            /// <summary>Members of the relations (relation id, position, type, reference, role).</summary>
            _NODEREF = 4,
            /// <summary>Tags (owner id, owner kind, key, value).</summary>
            _TAGS = 5
        }
    }

    /// <summary>
    ///   Default look of the layers that T_OsmProvider builds from an OSM file: points as small
    ///   red circles, lines as dark grey lines, areas as light beige areas with a grey outline;
    ///   every layer is labelled by the OSM "name" tag.
    /// </summary>
    internal static class T_OsmStyler
    {
        // Field of the labels: the "name" tag, which the provider stores as a field.
        private const string LABEL_FIELD = "name";

        /// <summary>
        ///   Gives the point layer its look.
        /// </summary>
        public static void SetPointLayer( DRAROVEL_LayerVector _layer )
        {
            _layer.Params.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleCircle;
            _layer.Params.Marker.Color = __Global.ConvertColor( 0x0000C0 );
            _layer.Params.Marker.OutlineColor = __Global.ConvertColor( 0x000060 );
            _layer.Params.Labels.Field = LABEL_FIELD;
        }

        /// <summary>
        ///   Gives the line layer its look.
        /// </summary>
        public static void SetLineLayer( DRAROVEL_LayerVector _layer )
        {
            _layer.Params.Line.Color = __Global.ConvertColor( 0x505050 );
            _layer.Params.Line.OutlineColor = __Global.ConvertColor( 0x505050 );
            _layer.Params.Labels.Field = LABEL_FIELD;
        }

        /// <summary>
        ///   Gives the polygon layer its look.
        /// </summary>
        public static void SetPolygonLayer( DRAROVEL_LayerVector _layer )
        {
            _layer.Params.Area.Color = __Global.ConvertColor( 0xC8E6F0 );
            _layer.Params.Area.OutlineColor = __Global.ConvertColor( 0x808080 );
            _layer.Params.Labels.Field = LABEL_FIELD;
        }
    }
}
