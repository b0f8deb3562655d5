/*
 * Streams OpenStreetMap-style XML into the provider's database tables as a SAX parser reports each
 * element. Nodes are written and posted in one step at their start tag. Way and relation rows are
 * appended at the start tag and posted only at the end tag, so fields known only after their
 * children (ISLOOP, TYPE) can still be set. Child nd, member and tag rows are posted at once and
 * take their owner from state kept on the provider, so elements must arrive in document nesting
 * order.
 */
using System;
using LorlaRel.RTL;
using ADODB;

namespace LorlaRel.NDK {
    using System.Windows;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Windows.Forms.Integration;


    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_OsmSaxSqlHdl : T_SaxHandler {

        /// <summary>
        /// Holds the database and the state shared between StartElement and EndElement: current
        /// object id and type, child position, first and last node refs, and relation type.
        /// </summary>
        private T_OsmProvider fProvider;
        /// <summary>
        /// Counts end tags across the whole parse to pace viewer feedback.
        /// </summary>
        private long fCounter;

        public override void StartElement(ref string _strnamespaceuri, ref string _strlocalname,
                                        ref string _strqname, IVBSAXAttributes _oattributes) {
            base.StartElement(ref _strnamespaceuri, ref _strlocalname, ref _strqname, _oattributes);
            long _id;
            int _val;
            // A node has no open row to finish later, so its id, coordinates (parsed with a dot
            // decimal separator) and post all happen here; ObjectType is still set so its tag
            // children record the right owner type.
            if (_strlocalname == "node") {
                _id = LorlaRel.RTL.__Global.StrToInt64(_oattributes.GetValueFromQName("id"));
                double _lat = __Global.DotStrToFloat(_oattributes.GetValueFromQName("lat"));
                double _lon = __Global.DotStrToFloat(_oattributes.GetValueFromQName("lon"));

                fProvider.ObjectType = (int)T_OsmDB.eRecordName._DATA;
                fProvider.ObjectId = _id;
                fProvider.Db.sqlTableAppend((int)T_OsmDB.eRecordName._DATA, "N");
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._DATA, "NODEID", _id, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._DATA, "LAT", _lat, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._DATA, "LON", _lon, -1);
                fProvider.Db.sqlTablePost((int)T_OsmDB.eRecordName._DATA);
            } else if (_strlocalname == "way") {
                // The way row stays unposted until EndElement, because ISLOOP depends on every nd
                // child.
                _id = LorlaRel.RTL.__Global.StrToInt64(_oattributes.GetValueFromQName("id"));

                fProvider.ObjectId = _id;
                // Positions restart at 1 per way, so nd children are numbered 1, 2, 3 in document
                // order.
                fProvider.PosId = 1;
                // -1 means no nd has been seen yet for this way.
                fProvider.FirstId = -1;
                fProvider.ObjectType = (int)T_OsmDB.eRecordName._INDEX;

                fProvider.Db.sqlTableAppend((int)T_OsmDB.eRecordName._INDEX, "W");
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._INDEX, "WAYID", _id, -1);
            } else if (_strlocalname == "nd") {
                _id = LorlaRel.RTL.__Global.StrToInt64(_oattributes.GetValueFromQName("ref"));

                // Only the first nd sets FirstId, while LastId is overwritten each time; refs 5,
                // 7, 5 leave FirstId 5 and LastId 5.
                if (fProvider.FirstId == -1)
                    fProvider.FirstId = _id;
                fProvider.LastId = _id;

                // Each edge row links the enclosing way (ObjectId) and the position to the
                // referenced node.
                fProvider.Db.sqlTableAppend((int)T_OsmDB.eRecordName._EDGE, "E");
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._EDGE, "ID", fProvider.ObjectId, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._EDGE, "POSID", fProvider.PosId, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._EDGE, "DATAID", _id, -1);
                fProvider.Db.sqlTablePost((int)T_OsmDB.eRecordName._EDGE);
                fProvider.PosId += 1;
            } else if (_strlocalname == "relation") {
                // Like a way, the relation row stays open until its end tag so TYPE can be filled
                // from a later tag child.
                _id = LorlaRel.RTL.__Global.StrToInt64(_oattributes.GetValueFromQName("id"));

                fProvider.ObjectId = _id;
                fProvider.PosId = 1;
                fProvider.ObjectType = (int)T_OsmDB.eRecordName._NODE;
                fProvider.RelType = "";

                fProvider.Db.sqlTableAppend((int)T_OsmDB.eRecordName._NODE, "R");
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._NODE, "RELID", _id, -1);
            } else if (_strlocalname == "member") {
                _id = LorlaRel.RTL.__Global.StrToInt64(_oattributes.GetValueFromQName("ref"));
                String _stype = _oattributes.GetValueFromQName("type");
                // Member kinds are stored as numbers: way 0, node 1, relation 2, and -1 for any
                // other or missing value.
                if (_stype == "node") {
                    _val = 1;
                } else if (_stype == "way") {
                    _val = 0;
                } else if (_stype == "relation") {
                    _val = 2;
                } else {
                    _val = -1;
                }
                String _srole = _oattributes.GetValueFromQName("role");

                fProvider.Db.sqlTableAppend((int)T_OsmDB.eRecordName._NODEREF, "F");

                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._NODEREF, "ID", fProvider.ObjectId, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._NODEREF, "POSID", fProvider.PosId, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._NODEREF, "TYPE", _val, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._NODEREF, "REF", _id, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._NODEREF, "ROLE", _srole, -1);
                fProvider.Db.sqlTablePost((int)T_OsmDB.eRecordName._NODEREF);

                // Members share the position counter that the relation start reset to 1.
                fProvider.PosId += 1;
            } else if (_strlocalname == "tag") {
                // A tag belongs to whichever node, way or relation started most recently, through
                // the current ObjectId and ObjectType.
                String _skey = _oattributes.GetValueFromQName("k");
                String _sval = _oattributes.GetValueFromQName("v");

                fProvider.Db.sqlTableAppend((int)T_OsmDB.eRecordName._TAGS, "T");
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._TAGS, "ID", fProvider.ObjectId, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._TAGS, "TYPE", fProvider.ObjectType, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._TAGS, "KEY", _skey, -1);
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._TAGS, "VAL", _sval, -1);
                fProvider.Db.sqlTablePost((int)T_OsmDB.eRecordName._TAGS);
                // Only tags met while a relation is open update RelType. RelType is reset when
                // a relation starts, so a relation without a "type" tag is saved with an empty
                // type.
                if (fProvider.ObjectType == (int)T_OsmDB.eRecordName._NODE && _skey == "type")
                    fProvider.RelType = _sval;
            }
        }

        public override void EndElement(ref string _strnamespaceuri, ref string _strlocalname, ref string _strqname) {
            base.EndElement(ref _strnamespaceuri, ref _strlocalname, ref _strqname);
            // Every end tag counts, so the hourglass shakes at 1000, 2000 and so on, and only when
            // a viewer is attached.
            fCounter++;
            if (fCounter % 1000 == 0 && fProvider.vwr != null)
                fProvider.vwr.HourglassShake();

            if (_strlocalname == "way") {
                // Equal first and last refs mark a closed way, stored as ISLOOP 1, otherwise 0.
                if (fProvider.FirstId == fProvider.LastId)
                    fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._INDEX, "ISLOOP", 1, -1);
                else
                    fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._INDEX, "ISLOOP", 0, -1);
                fProvider.Db.sqlTablePost((int)T_OsmDB.eRecordName._INDEX);
                // Reset here so the next way captures its own first nd.
                fProvider.FirstId = -1;
            } else if (_strlocalname == "relation") {
                // RelType holds the value of the relation's "type" tag, or stays empty.
                fProvider.Db.sqlTableSetField((int)T_OsmDB.eRecordName._NODE, "TYPE", fProvider.RelType, -1);
                fProvider.Db.sqlTablePost((int)T_OsmDB.eRecordName._NODE);
            }
        }

        public override void Characters(ref string _strchars) {
            // Text content between tags is not stored; only attributes are read.
            base.Characters(ref _strchars);
        }

        /// <summary>
        /// The handler writes through the given provider's Db and shared fields, so the provider
        /// must be set up before parsing starts.
        /// </summary>
        public T_OsmSaxSqlHdl(T_OsmProvider _provider) {
	fProvider = _provider;
	fCounter = 0;
	}
    }
}
