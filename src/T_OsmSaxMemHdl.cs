/*
 * Builds vector shapes in an OSM layer from SAX callbacks over OSM XML, keeping all parse state in
 * the layer object passed to the constructor. StartElement collects element ids and coordinates,
 * node references, tags and relation members. EndElement turns the collected data into shapes.
 * Nodes are stored first so that later ways can look up their coordinates by id. Each finished way
 * is recorded in the layer's way list, and relations later read that list to copy member geometry
 * and fields into a new combined shape.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;
    using _Global = LorlaRel.RTL.__Global;
    #region T_OsmSaxMemHdl
    //<summary>
    //  OSM sax handler.
    //</summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class T_OsmSaxMemHdl : RTL.T_SaxHandler
    {
        #region private
            /// <summary>
            /// Target layer; its fields (current id, point, type, reference and attribute lists)
            /// carry state from one callback to the next, so this handler keeps no parse state of
            /// its own.
            /// </summary>
            DRAROVEL_LayerOSM _layer;
        #endregion // private

        #region overrides

            /// <inheritdoc/>
            public override void StartElement(
                ref string _strnamespaceuri,
                ref string _strlocalname,
                ref string _strqname,
                RTL.IVBSAXAttributes _oattributes
            )
            {
                int i;
                // The base handler runs first; the OSM-specific processing follows.
                base.StartElement(ref _strnamespaceuri,
                                  ref _strlocalname,
                                  ref _strqname,
                                  _oattributes);

                // Only a node or way start clears the pending attribute list, so tags from later
                // child elements add to the list for the enclosing object.
                if (( _strlocalname == GisResource.sLocalNameCTstNode )     ||
                    ( _strlocalname == GisResource.sLocalNameCTstWay )         ) {
                    _layer.addingObject = true;
                    _layer.oAtributes.Clear();
                }

                // Until the first node or way has started, every other element is ignored.
                // Elements with no attributes are also skipped.
                if (!_layer.addingObject) return;
                if (_oattributes.Length() <= 0)return;

                if (_strlocalname == GisResource.sLocalNameCTstNode) {          // Node
                    for (i = 0; i <= _oattributes.Length() - 1; i++) {
                        if (_oattributes.GetLocalName(i) == GisResource.sLocalNameCTstLat) {
                            // Latitude goes to Y and longitude to X. If an attribute is missing,
                            // the value left over from the previous element stays in the current
                            // point.
                            _layer.currPtg.Y = RTL.__Global.DotStrToFloat(_oattributes.GetValue(i));
                        }
                        else if (_oattributes.GetLocalName(i) == GisResource.sLocalNameCTstLon){
                            _layer.currPtg.X = RTL.__Global.DotStrToFloat(_oattributes.GetValue(i));
                        }
                        else if (_oattributes.GetLocalName(i) == GisResource.sLocalNameCTstId){
                            _layer.currId = RTL.__Global.StrToInt64(_oattributes.GetValue(i));
                        }
                    }
                    // Every node is stored by id, tagged or not, so that nd references inside
                    // later ways can resolve to coordinates.
                    _layer.nodeList.AddFeature(_layer.currId, _layer.currPtg);
                } else if (_strlocalname == GisResource.sLocalNameCTstWay) { // Way
                    // Only the id is read here; the loop stops at the first id attribute.
                    for (i = 0; i <= _oattributes.Length() - 1; i++) {
                        if (_oattributes.GetLocalName(i) == GisResource.sLocalNameCTstId) {
                            _layer.currId = RTL.__Global.StrToInt64(_oattributes.GetValue(i));
                            break ;
                        }
                    }
                    // A way starts as a line (type 1) with no references seen; the reference
                    // markers use -1 to mean unset.
                    _layer.currType = 1;
                    _layer.firstRef = -1;
                    _layer.lastRef = -1;
                } else if (_strlocalname == GisResource.sLocalNameCTstNd) {      // Node reference
                    // If the nd has no ref attribute, currRef stays -1. It still sets firstRef and
                    // lastRef, but no point is added for it.
                    _layer.currRef = -1;
                    for (i = 0; i <= _oattributes.Length() - 1; i++) {
                        if (_oattributes.GetLocalName(i) == GisResource.sLocalNameCTstRef) {
							_layer.currRef = RTL.__Global.StrToInt64(_oattributes.GetValue(i));
                            break ;
                        }
                    }
                    // The first reference of the way is kept so that EndElement can test whether
                    // the way is closed by comparing it with the last reference.
                    if (_layer.firstRef == -1) {
                        _layer.firstRef = _layer.currRef;
                    }
                    _layer.lastRef = _layer.currRef;
                    // References whose node was never stored are skipped. They still update
                    // lastRef, which affects the closed-way test.
                    if (( _layer.currRef != -1 )                                        &&
                        ( _layer.nodeList.GetFeature(_layer.currRef, ref _layer.currPtg) )) {

                        _layer.ptgList.Add(_layer.currPtg);
                    }
                } else if (_strlocalname == GisResource.sLocalNameCTstTag) {    // Tag
                    for (i = 0; i <= _oattributes.Length() - 1; i++) {
                        if (_oattributes.GetLocalName(i) == GisResource.sLocalNameCTstK) {
                            _layer.fieldName = _oattributes.GetValue(i);
                        } else if (_oattributes.GetLocalName(i) == GisResource.sLocalNameCTstV) {
                            _layer.fieldValue = _oattributes.GetValue(i);
                        }
                    }
                    // If k or v is absent, the value from the previous tag is used in its place.
                    _layer.addAtrToArray(_layer.fieldName, _layer.fieldValue);
                } else if (_strlocalname == GisResource.sLocalNameCTstRelation) { // Relation
                    for (i = 0; i <= _oattributes.Length() - 1; i++)
                    {
                        if (_oattributes.GetLocalName(i) == GisResource.sLocalNameCTstId)
                        {
                            _layer.currId = RTL.__Global.StrToInt64(_oattributes.GetValue(i));
                            break;
                        }
                    }
                } else if (_strlocalname == GisResource.sLocalNameCTstMember) { // Member
                    // Member refs that cannot be read, or that are zero or below, are not added to
                    // the member list.
                    _layer.currRef = -1;
                    for (i = 0; i <= _oattributes.Length() - 1; i++) {
                        if (_oattributes.GetLocalName(i) == GisResource.sLocalNameCTstRef) {
							_layer.currRef = RTL.__Global.StrToInt64(_oattributes.GetValue(i));
                            break ;
                        }
                    }

                    // Member ids are kept as text here, then read back as
                    // 64-bit ids for the way lookup; ids zero or below are dropped.
                    if (_layer.currRef > 0) {
                        _layer.members.Add(_layer.currRef.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }

            /// <inheritdoc/>
            public override void EndElement(
                ref string _strnamespaceuri,
                ref string _strlocalname,
                ref string _strqname
            )
            {
                int i;
                DRAROVEL_Shape shp;
                DRAROVEL_FieldInfo fld;
                object v ;
                byte[] buf = null;
                base.EndElement(ref _strnamespaceuri,
                                ref _strlocalname,
                                ref _strqname);

                // Counts every closing element. For example, at the 200th, 400th and later
                // multiples the layer's HourglassShake is called.
                _layer.elementNo++;
                if (_layer.elementNo % 200 == 0)  _layer.HourglassShake() ;

                // A node becomes a point shape only when AdditionalNodes is on and its collected
                // attributes include a name equal to the trimmed type resource.
                if (_strlocalname == GisResource.sLocalNameCTstNode) {
                    // add additional nodes
                    if (_layer.AdditionalNodes                                      &&
                        ( _layer.oAtributes.IndexOfName(RTL.Strings.TrimDomain(GisResource.sType)) > -1 )) {
                        _layer.addPoint(_layer.currId);
                        _layer.currShp.AddPoint(_layer.currPtg);
                        // Each collected tag name/value pair is written to the new point, which is
                        // then unlocked.
                        for (i = 0; i <= _layer.oAtributes.Count - 1; i++) {
                            _layer.addAtrToShp(
                                _layer.oAtributes.get_Names(i),
                                _layer.oAtributes.get_ValueFromIndex(i),
                                _layer.currShp
                            );
                        }
                        _layer.currShp.Unlock();
                    }
                    // addingObject is cleared here only, at the end of a node; a way leaves it
                    // set.
                    _layer.addingObject = false;
                    _layer.oAtributes.Clear();
                } else if (_strlocalname == GisResource.sLocalNameCTstWay) {
                    // add Way
                    if (_layer.firstRef == _layer.lastRef) {
                        _layer.currType = 0;
                    }
                    if (_layer.currType == 0) {  // defaut value
                        // For a closed way, the tag checks run in order: building keeps it a
                        // polygon, while highway, landuse, natural or waterway turn it into a
                        // line. An open way skips these checks and stays a line.
                        if (_layer.oAtributes.IndexOf(RTL.Strings.TrimDomain(GisResource.sBuilding)) > -1) {
                            _layer.currType = 0;
                        } else if (_layer.oAtributes.IndexOf(RTL.Strings.TrimDomain(GisResource.sHighway)) > -1) {
                            _layer.currType = 1;
                        } else if (_layer.oAtributes.IndexOf(RTL.Strings.TrimDomain(GisResource.sLandUse)) > -1) {
                            _layer.currType = 1;
                        } else if (_layer.oAtributes.IndexOfName(RTL.Strings.TrimDomain(GisResource.sNatural)) > -1) {
                            _layer.currType = 1;
                        } else if (_layer.oAtributes.IndexOf(RTL.Strings.TrimDomain(GisResource.sWaterway)) > -1) {
                            _layer.currType = 1;
                        }
                    }
                    if (_layer.currType > -1) {
                        switch (_layer.currType)
                        {
                            case 1:
                                {
                                    _layer.addLine(_layer.currId);
                                    break;
                                }

                            case 0:
                                {
                                    _layer.addPolygon(_layer.currId);
                                    break;
                                }
                        }
                        // Records the way as 5 bytes: the shape Uid cast to int in the first 4
                        // bytes, then the type byte. For example, Uid 42 with type 1 on a
                        // little-endian machine gives 42,0,0,0,1. Relations read this record back.
                        _Global.SetLength(ref buf, 5);
                        Buffer.BlockCopy( BitConverter.GetBytes((int)_layer.currShp.Uid), 0, buf, 0, 4);
                        buf[4] = (byte)_layer.currType;
                        _layer.wayList.AddFeature(_layer.currId, buf);
                        // Points come from the nd references resolved while the way was open, in
                        // document order.
                        for (i = 0; i <= _layer.ptgList.Count - 1; i++) {
                            _layer.currShp.AddPoint(_layer.ptgList[i]);
                        }
                        for (i = 0; i <= _layer.oAtributes.Count - 1; i++) {
                            _layer.addAtrToShp(
                                _layer.oAtributes.get_Names(i),
                                _layer.oAtributes.get_ValueFromIndex(i),
                                _layer.currShp
                            );
                        }
                        // Resets the way state so the next way starts with no tags, no points and
                        // an unset type, then unlocks the shape.
                        _layer.oAtributes.Clear();
                        _layer.currType = -1;
                        _layer.ptgList.Clear();
                        _layer.currShp.Unlock();
                    }
                } else if (_strlocalname == GisResource.sLocalNameCTstRelation) {
                    // add Relation
                    _layer.currType = 1;
                    // A relation becomes a polygon when its attributes contain CRelation;
                    // otherwise it becomes a line.
                    if (_layer.oAtributes.IndexOf(CRelation) > -1) {
                        _layer.currType = 0;
                    }
					switch (_layer.currType) 
                    {
                    case 1:
                        {
                            _layer.addLine(_layer.currId);
                            break;
                        }

                    case 0:
                        {
                            _layer.addPolygon(_layer.currId);
                            break;
                        }
                    }
                    if (_layer.currType >= 0) {
                        // Clears the new shape so that it holds only the member geometry added
                        // below.
                        _layer.currShp.Reset();
                        for (i = 0; i <= _layer.members.Count - 1; i++) {
                            shp = null;
                            // A member id is resolved only if a way with that id was already
                            // recorded. The type byte selects the sublayer and the first 4 bytes
                            // give the shape Uid within it.
                            if (_layer.wayList.GetFeature(RTL.__Global.StrToInt64(_layer.members[i]), ref buf)) {
                                var lay = _layer[buf[4]] as DRAROVEL_LayerVector ;
                                if ( lay != null )
                                    shp = lay.GetShape(
                                    BitConverter.ToInt32( buf, 0 )
                                );
                            }
                            if (shp != null) {
                                // Each member part becomes a new part of the relation shape, with
                                // its points copied unconditionally in 3D.
                                shp.Lock(DRAROVEL_Lock.gisLockProjection);
                                for (int k0 = 0; k0 <= shp.GetNumParts() - 1; k0++) {
                                    _layer.currShp.AddPart();
                                    for (int j0 = 0; j0 <= shp.GetPartSize(k0) - 1; j0++) {
                                        _layer.currShp.AddPointUnconditional3D(shp.GetPoint3D(k0, j0));
                                    }
                                }
                                shp.Unlock();
                                // After its geometry has been copied into the relation, the member
                                // way is hidden.
                                shp.IsHidden = true;
                                // Copies the member's field values into the relation for each
                                // relation-layer field except the relation type field. Empty or
                                // null values are skipped, so a later member overwrites only the
                                // fields it actually has.
                                for (int j1 = 0; j1 <= _layer.currShp.Layer.Fields.Count - 1; j1++) {
                                    fld = _layer.currShp.Layer.Fields[j1] as DRAROVEL_FieldInfo;
                                    if (fld.Name != GisResource.sRelationType) {
                                        if (shp.Layer.FindField(fld.Name) > -1) {
                                            v = shp.GetFieldEx(fld.Name);
                                            if (!( _Global.VarIsEmpty(v) || _Global.VarIsNull(v) )) {
                                                _layer.currShp.SetField(fld.Name, v);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The relation's own tags are applied after all member values have been
                        // copied.
                        for (i = 0; i <= _layer.oAtributes.Count - 1; i++) {
                            _layer.addAtrToShp(
                                _layer.oAtributes.get_Names(i),
                                _layer.oAtributes.get_ValueFromIndex(i),
                                _layer.currShp
                            );
                        }
                        _layer.currShp.Unlock();
                    }
                    // Clears the relation state whether or not any members were found.
                    _layer.oAtributes.Clear();
                    _layer.currType = -1;
                    _layer.members.Clear();
                }
            }

            /// <inheritdoc/>
            public override void Characters( ref string _strchars )
            {
                // Text content carries no data for this handler; only the base handler sees it.
                base.Characters(ref _strchars);
            }

        #endregion // overrides

        #region Constructors

            //<summary>
            //  Constructor of the class.
            //</summary>
            //<param name="_layer">
            //  OSM layer
            //</param>
           public T_OsmSaxMemHdl( DRAROVEL_LayerOSM _layer )
            {
                // All parse state lives in this layer, so it must be ready to receive nodes, ways
                // and shapes before parsing starts.
                this._layer = _layer;
            }
        #endregion // Constructors
    }
    #endregion // T_OsmSaxMemHdl
}
