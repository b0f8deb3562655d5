/*
 * Turns a tree of XML geometry elements into shape objects, one element at a time, by recursion.
 * globalWKBParser picks a branch by the element's local name and builds a locked working shape
 * with full ZM dimension. It fills that shape either by reading coordinate elements with
 * globalGetWKTCoords or by calling itself on child elements and appending each result. Its finally
 * block then copies the working shape into a new shape of the same kind, whose dimension type
 * comes from the last coordinate dimension seen (ldim). gdim and ldim are passed by ref through
 * every recursive call, so values set deep in the tree carry over to later siblings and callers.
 * The smaller helpers test dimension bit flags, compute factorials, evaluate Bezier points, stroke
 * circular arcs and wrap a topology repair.
 */
namespace LorlaRel.NDK
{
    using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
    using System;
    using System.Runtime.InteropServices;
    using System.IO;
    using BitConverter               = System.BitConverter ;
    using CodeAnalysis               = System.Diagnostics.CodeAnalysis ;
	using DateTime                   = System.DateTime ;
	using Guid                       = System.Guid ;
	using WPF_IValueConverter            = System.Windows.Data.IValueConverter ;
	using Path                	  = System.IO.Path ;
	using IXMLNode					  = LorlaRel.RTL.IXMLNode ;
	using System.Windows.Controls.Primitives;
	using System.Windows.Shapes;
     public static partial class __Global
    {

         /// <summary>
         /// Returns null when _node is null or its local name matches no branch, because shp then
         /// stays null and the finally block builds nothing. gdim is the embedded dimension, which
         /// the node's attribute can override, and it is shared with every recursive call. ldim
         /// receives the dimension count from each globalGetWKTCoords call, so after nested parsing
         /// it holds the value from the last coordinate read anywhere below this node. _source,
         /// _ptr, _mapped, _uid and _layer are passed unchanged to every shape constructor and
         /// recursive call.
         /// </summary>
         private static DRAROVEL_Shape globalWKBParser
                                   ( IXMLNode       _node,
                                     ref int        gdim,
                                     DRAROVEL_Shape     _source,
                                     DRAROVEL_Bytes     _ptr,
                                     Boolean        _mapped,
                                     Int32          _uid,
                                     DRAROVEL_LayerVector _layer,
                                     ref int ldim
                                   )
         {
            // Object holder for FreeObject, which takes its argument as ref Object; after each
            // call the holder is cast back into the typed variable.
            Object tmp;
            DRAROVEL_Shape result = null ;
            // A null node is also how the recursion stops when a FindNode lookup finds nothing,
            // for example in the Patches branch.
            if ( _node == null )
                return result;
            DRAROVEL_Shape shp = null ;
            // The local name alone picks the branch below; an unrecognised name builds no shape.
            string type = _node.LocalName;

            // When present, the attribute replaces gdim for this node. Because gdim is ref, the
            // new value also reaches the caller and every sibling parsed after this one. When
            // absent, the inherited value is kept.
            if ( _node.HasAttribute( RTL.__Global.STR_EmbededDimension ) )
            {
                gdim = VarToInt32( _node[RTL.__Global.STR_EmbededDimension]);
            }

            // The finally block converts and releases the working shape whenever shp was created,
            // including when a branch throws.
            try
            {
                // The three collection kinds are all built as one polygon with several parts: the
                // first part from the main polygons or coordinates child, and one more part for
                // each other child.
                if ( ( type == RTL.__Global.STR_SA_MultySurface ) ||
                        ( type == RTL.__Global.STR_SA_ColSurface ) ||
                        ( type == RTL.__Global.STR_ISO_GeometryCollection ))
                {
                    // Every working shape is created as ZM so that coordinates of any dimension
                    // fit. The final dimension is chosen from ldim in the finally block.
                    shp = new DRAROVEL_ShapePolygon
                                ( _source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                ) ;
                    // Each branch locks its working shape before adding parts or geometry and
                    // unlocks it as its last step.
                    shp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
                    // This opens part 0, which is filled from the polygons child or, failing that,
                    // the coordinates child.
                    shp.AddPart();

                    // The polygons child is preferred, and the coordinates child is the fallback;
                    // nd stays null when neither exists.
                    IXMLNode nd = _node.ChildNodes.FindNode(RTL.__Global.STR_SA_Polygons);
                    if (nd == null)
                    {
                        nd = _node.ChildNodes.FindNode(RTL.__Global.STR_Coordinates);
                    }

                    // A short-coordinates element under nd is read straight into the open part.
                    // Without one, the first child of nd is treated as a nested geometry and
                    // parsed recursively.
                    IXMLNode poly = (nd == null) ? null : nd.ChildNodes.FindNode(RTL.__Global.STR_SA_Coordinates_Short);
                    if (poly != null)
                    {
                        ldim = globalGetWKTCoords( poly, shp, gdim );
                    }
                    else if (nd != null)
                    {	                
                        // The nested result is merged into the open part with AppendGeometry, and
                        // the temporary is then released through FreeObject.
                        DRAROVEL_Shape tmpshp = globalWKBParser( nd.ChildNodes.First, ref gdim, _source, _ptr, _mapped, _uid, _layer, ref ldim );
                        if ( tmpshp != null )
                        {
                            shp.AppendGeometry( tmpshp );
                            tmp = tmpshp ;
                            FreeObject( ref tmp ) ;
                            tmpshp = ( DRAROVEL_Shape ) tmp ;
                        }
                    }

                    // Every child that is neither the polygons element nor the coordinates element
                    // opens its own part. For example, children [Polygons, A, B] give part 0 from
                    // Polygons, part 1 from A and part 2 from B.
                    for ( int i = 0 ; i < _node.ChildNodes.Count ; i++ )
                    {
                        nd = _node.ChildNodes[i];
                        if ( (nd.LocalName != RTL.__Global.STR_SA_Polygons)
                                && (nd.LocalName != RTL.__Global.STR_Coordinates)
                                )
                        {
                            shp.AddPart();

                            // Same two-way rule as for part 0: direct coordinates if a
                            // short-coordinates child exists, otherwise recurse into the first
                            // child.
                            poly = nd.ChildNodes.FindNode(RTL.__Global.STR_SA_Coordinates_Short);
                            if (poly != null)
                            {
                                ldim = globalGetWKTCoords(poly, shp, gdim);
                            }
                            else
                            {
                                DRAROVEL_Shape tmpshp = globalWKBParser(nd.ChildNodes.First, ref gdim, _source, _ptr, _mapped, _uid, _layer, ref ldim);
                                if (tmpshp != null)
                                {
                                    shp.AppendGeometry(tmpshp);
                                    tmp = tmpshp;
                                    FreeObject(ref tmp);
                                    tmpshp = (DRAROVEL_Shape)tmp;
                                }
                            }
                        }
                    }

                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_SA_LineString)
                {
                    // A line string becomes a single-part arc whose coordinates are read from the
                    // node itself, not from a child.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();

                    ldim = globalGetWKTCoords(_node, shp, gdim);
                    shp.Unlock();

                }
                else if (type == RTL.__Global.STR_SA_Surface)
                {
                    // Built like the line-string branch, with globalZFill applied after the
                    // coordinates are read and while the shape is still locked.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();

                    ldim = globalGetWKTCoords(_node, shp, gdim);
                    globalZFill(shp);
                    shp.Unlock();
                }
                else if ((type == RTL.__Global.STR_SA_Point) || (type== RTL.__Global.STR_ISO_Point))
                {
                    // A point uses one part filled from the node's own coordinates.
                    shp = new DRAROVEL_ShapePoint
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();
                    ldim = globalGetWKTCoords(_node, shp, gdim);
                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_SA_Polygon)
                {
                    // A single polygon reads its coordinates from the node into one part, then
                    // applies globalZDonutFill before unlocking.
                    shp = new DRAROVEL_ShapePolygon
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();
                    ldim = globalGetWKTCoords(_node, shp, gdim);

                    globalZDonutFill(shp);

                    shp.Unlock();
                }
                else if ((type == RTL.__Global.STR_SA_Polyhedron)
                            || (type == RTL.__Global.STR_SA_MultyPolyhedron)
                            || (type == RTL.__Global.STR_ISO_PolyhedralSurface)
                            )
                {
                    // No part is opened here. Each face's geometry is appended directly, as the
                    // recursive results supply it.
                    shp = new DRAROVEL_ShapePolygon
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);

                    // Only children named as polyhedron polygon lists, single polyhedron polygons
                    // or polygon patches are walked. Other children are ignored.
                    for (int i = 0; i < _node.ChildNodes.Count; i++)
                    {
                        IXMLNode nd = _node.ChildNodes[i];
                        if ((nd.LocalName == RTL.__Global.STR_SA_PolyhedronPolygons) || (nd.LocalName == RTL.__Global.STR_SA_PolyhedronPolygon) || (nd.LocalName == RTL.__Global.STR_ISO_PolygonPatch))
                        {
                            int j = 0;
                            var lnd = nd.ChildNodes;
                            // This walks a list of nodes. A child that parses to a shape is
                            // appended, and the index moves on. A child that parses to null
                            // replaces the list with its own children, and the index restarts at
                            // 0. For example, [Wrapper[P1, P2]] gives null for Wrapper, then
                            // parses P1 and P2. The loop ends when the index passes the current
                            // list's end or the list becomes null.
                            while ( (lnd != null )  && ( j < lnd.Count ) )
                            {
                                IXMLNode res = lnd[j];
                                DRAROVEL_Shape tmpshp = globalWKBParser(res, ref gdim, _source, _ptr, _mapped, _uid, _layer, ref ldim);
                                if (tmpshp != null)
                                {
                                    shp.AppendGeometry(tmpshp);
                                    tmp = tmpshp;
                                    FreeObject(ref tmp);
                                    tmpshp = (DRAROVEL_Shape)tmp;
                                    j++;
                                }
                                else
                                {
                                    if (res != null)
                                        lnd = res.ChildNodes;
                                    else
                                        lnd = null;
                                    j = 0;
                                }
                            }
                        }
                    }
                    shp.Unlock();
                }
                else if ((type == RTL.__Global.STR_ISO_MultiPoint) || (type== RTL.__Global.STR_ISO_Points) )
                {
                    // The multipoint gets one part per position. Position children read their
                    // nested coordinates child, and Point children open a part for each of their
                    // own children.
                    shp = new DRAROVEL_ShapeMultiPoint
                                ( _source,
                                _ptr,
                                _mapped,
                                _uid,
                                _layer,
                                DRAROVEL_DimensionType.gisDimensionTypeZM
                            );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    for ( int i = 0 ; i < _node.ChildNodes.Count ; i++ )
                    {
                        IXMLNode nd = _node.ChildNodes[i];
                        if (nd.LocalName == RTL.__Global.STR_ISO_Position)
                        {
                            shp.AddPart();
                            IXMLNode c = nd.ChildNodes.FindNode(RTL.__Global.STR_Coordinates);
                            ldim = globalGetWKTCoords(c, shp, gdim);
                        }
                        else if (nd.LocalName == RTL.__Global.STR_ISO_Point)
                        {
                            // Every child of a Point element opens a part, but only a child named
                            // as the coordinates element fills it.
                            for (int j = 0; j < nd.ChildNodes.Count; j++)
                            {
                                shp.AddPart();
                                IXMLNode c = nd.ChildNodes[j];
                                if (c.LocalName == RTL.__Global.STR_Coordinates)
                                    ldim = globalGetWKTCoords(c, shp, gdim);
                            }
                        }
                    }

                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_MultyArc)
                {
                    // Each child of an Arcs element opens a part, and only children named as an
                    // Arc have their coordinates read into it.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);

                    for (int i = 0; i < _node.ChildNodes.Count; i++)
                    {
                        IXMLNode nd = _node.ChildNodes[i];
                        if (nd.LocalName == RTL.__Global.STR_ISO_Arcs)
                        {
                            for (int j = 0; j < nd.ChildNodes.Count; j++)
                            {
                                shp.AddPart();
                                IXMLNode c = nd.ChildNodes[j];
                                if (c.LocalName == RTL.__Global.STR_ISO_Arc)
                                    ldim = globalGetWKTCoords(c, shp, gdim);
                            }
                        }
                    }


                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_Arc)
                {
                    // An Arc has one part. Under its coordinates child, entries named Position2D
                    // or Position are skipped, and every other entry is parsed recursively and
                    // appended into that part.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();

                    IXMLNode c = _node.ChildNodes.FindNode(RTL.__Global.STR_Coordinates);
                    if (c != null)
                    {
                        for (int i = 0; i < c.ChildNodes.Count; i++)
                        {
                            IXMLNode nd = c.ChildNodes[i];
                            if ((nd.LocalName != RTL.__Global.STR_Position2D)
                                && (nd.LocalName != RTL.__Global.STR_Position)
                                )
                            {
                                DRAROVEL_Shape tmpshp = globalWKBParser(nd, ref gdim, _source, _ptr, _mapped, _uid, _layer, ref ldim);
                                if (tmpshp != null)
                                {
                                    shp.AppendGeometry(tmpshp);
                                    tmp = tmpshp;
                                    FreeObject(ref tmp);
                                    tmpshp = (DRAROVEL_Shape)tmp;
                                }
                            }
                        }
                    }

                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_MultyPolygon)
                {
                    // A multipolygon is the only branch that builds a complex shape. Each child of
                    // the Polygons element is parsed recursively and added as a separate member
                    // with AddShape, not merged with AppendGeometry.
                    shp = new DRAROVEL_ShapeComplex
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);

                    for (int i = 0; i < _node.ChildNodes.Count; i++)
                    {
                        IXMLNode nd = _node.ChildNodes[i];
                        if (nd.LocalName == RTL.__Global.STR_ISO_Polygons)
                        {
                            for (int j = 0; j < nd.ChildNodes.Count; j++)
                            {
                                IXMLNode c = nd.ChildNodes[j];
                                DRAROVEL_Shape tmpshp = globalWKBParser(c, ref gdim, _source, _ptr, _mapped, _uid, _layer, ref ldim);
                                if (tmpshp != null)
                                {
                                    ( shp as DRAROVEL_ShapeComplex ).AddShape( tmpshp );
                                }
                            }
                        }
                    }
                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_Surface)
                {
                    // The surface opens one part and appends into it every PolygonPatch child
                    // found under its Patches child. Children with other names are skipped.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();

                    IXMLNode c = _node.ChildNodes.FindNode(RTL.__Global.STR_ISO_Patches);
                    if (c != null)
                    {
                        for (int i = 0; i < c.ChildNodes.Count; i++)
                        {
                            IXMLNode nd = c.ChildNodes[i];
                            if (nd.LocalName == RTL.__Global.STR_ISO_PolygonPatch)
                            {
                                DRAROVEL_Shape tmpshp = globalWKBParser(nd, ref gdim, _source, _ptr, _mapped, _uid, _layer, ref ldim);
                                if (tmpshp != null)
                                {
                                    shp.AppendGeometry(tmpshp);
                                    tmp = tmpshp;
                                    FreeObject(ref tmp);
                                    tmpshp = (DRAROVEL_Shape)tmp;
                                }
                            }
                        }
                    }

                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_Patches)
                {
                    // Only the first PolygonPatch child is used. Its Exterior child is searched
                    // for a Surface, and then for a LineString. If neither exists, nd is null and
                    // the recursive call returns null, so nothing is appended.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();

                    IXMLNode c = _node.ChildNodes.FindNode(RTL.__Global.STR_ISO_PolygonPatch);
                    if (c != null)
                    {
                        IXMLNode n = c.ChildNodes.FindNode(RTL.__Global.STR_ISO_Exterior);
                        if (n != null)
                        {
                            IXMLNode nd = n.ChildNodes.FindNode(RTL.__Global.STR_ISO_Surface);
                            if (nd == null)
                            {
                                nd = n.ChildNodes.FindNode(RTL.__Global.STR_ISO_LineString);
                            }

                            DRAROVEL_Shape tmpshp = globalWKBParser(nd, ref gdim, _source, _ptr, _mapped, _uid, _layer, ref ldim);
                            if (tmpshp != null)
                            {
                                shp.AppendGeometry(tmpshp);
                                tmp = tmpshp;
                                FreeObject(ref tmp);
                                tmpshp = (DRAROVEL_Shape)tmp;
                            }
                        }
                    }
                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_PolygonPatch)
                {
                    // No part is opened here. Exterior, Interior and Surface children are each
                    // parsed recursively and appended in document order.
                    shp = new DRAROVEL_ShapePolygon
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);

                    for (int i = 0; i < _node.ChildNodes.Count; i++)
                    {
                        IXMLNode nd = _node.ChildNodes[i];
                        if ((nd.LocalName == RTL.__Global.STR_ISO_Exterior) || (nd.LocalName == RTL.__Global.STR_ISO_Interior) || (nd.LocalName == RTL.__Global.STR_ISO_Surface))
                        {
                            DRAROVEL_Shape tmpshp = globalWKBParser(nd, ref gdim, _source, _ptr, _mapped, _uid, _layer, ref ldim);
                            if (tmpshp != null)
                            {
                                shp.AppendGeometry(tmpshp);
                                tmp = tmpshp;
                                FreeObject(ref tmp);
                                tmpshp = (DRAROVEL_Shape)tmp;
                            }
                        }
                    }
                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_MultyLineString)
                {
                    // Each LineStrings, LineString or Curve child opens a part filled from its
                    // coordinates child. Only the Curve case checks that this child exists before
                    // reading it.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);

                    for (int i = 0; i < _node.ChildNodes.Count; i++)
                    {
                        IXMLNode nd = _node.ChildNodes[i];
                        if ((nd.LocalName == RTL.__Global.STR_ISO_LineStrings) || (nd.LocalName== RTL.__Global.STR_ISO_LineString) )
                        {
                            shp.AddPart();
                            IXMLNode c = nd.ChildNodes.FindNode(RTL.__Global.STR_Coordinates);
                            ldim = globalGetWKTCoords(c, shp, gdim);
                        }
                        else if (nd.LocalName == RTL.__Global.STR_ISO_Curve)
                        {
                            shp.AddPart();
                            IXMLNode c = nd.ChildNodes.FindNode(RTL.__Global.STR_Coordinates);
                            if (c != null)
                                ldim = globalGetWKTCoords(c, shp, gdim);
                        }
                    }
                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_LineString)
                {
                    // A line string has one part. If it has no coordinates child, the part stays
                    // empty and ldim is left unchanged.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();
                    IXMLNode c = _node.ChildNodes.FindNode(RTL.__Global.STR_Coordinates);
                    if (c != null)
                        ldim = globalGetWKTCoords(c, shp, gdim);
                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_LinearRing)
                {
                    // A linear ring has one part. Each Point child is parsed to a point shape and
                    // appended into that part in document order, and other children are ignored.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();
                    for (int i = 0; i < _node.ChildNodes.Count; i++)
                    {
                        IXMLNode c = _node.ChildNodes[i];
                        if (c.LocalName == RTL.__Global.STR_ISO_Point)
                        {
                            DRAROVEL_Shape tmpshp = globalWKBParser(c, ref gdim, _source, _ptr, _mapped, _uid, _layer, ref ldim);
                            if (tmpshp != null)
                            {
                                shp.AppendGeometry(tmpshp);
                                tmp = tmpshp;
                                FreeObject(ref tmp);
                                tmpshp = (DRAROVEL_Shape)tmp;
                            }
                        }
                    }
                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_MultyCurve)
                {
                    // Every child of the Curves element is parsed recursively whatever its name.
                    // Children that parse to null are skipped.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();

                    IXMLNode c = _node.ChildNodes.FindNode(RTL.__Global.STR_ISO_Curves);
                    if (c != null)
                    {
                        for (int i = 0; i < c.ChildNodes.Count; i++)
                        {
                            IXMLNode nd = c.ChildNodes[i];
                            DRAROVEL_Shape tmpshp = globalWKBParser(nd, ref gdim, _source, _ptr, _mapped, _uid, _layer, ref ldim);
                            if (tmpshp != null)
                            {
                                shp.AppendGeometry(tmpshp);
                                tmp = tmpshp;
                                FreeObject(ref tmp);
                                tmpshp = (DRAROVEL_Shape)tmp;
                            }
                        }
                    }
                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_CubicSpline)
                {
                    // The spline's points are taken from the Point child of its ControlPoint
                    // element. How they are read depends on that element's local name.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();

                    IXMLNode cp = _node.ChildNodes.FindNode(RTL.__Global.STR_ISO_ControlPoint);
                    if (cp != null)
                    {
                        IXMLNode c = cp.ChildNodes.FindNode(RTL.__Global.STR_ISO_Point);
                        if (c != null)
                        {
                            // Array-style elements are read directly. A Points or MultiPoint
                            // element is read through its PointArray child, and a PointList
                            // through its Positions child. A PosList is read directly, and any
                            // other name leaves the part empty.
                            if ((c.LocalName == RTL.__Global.STR_ISO_PointArray) || (c.LocalName == RTL.__Global.STR_Positions))
                            {
                                ldim = globalGetWKTCoords(c, shp, gdim);
                            }
                            else if ((c.LocalName == RTL.__Global.STR_ISO_Points) || (c.LocalName == RTL.__Global.STR_ISO_MultiPoint))
                            {
                                IXMLNode nd = c.ChildNodes.FindNode(RTL.__Global.STR_ISO_PointArray);
                                ldim = globalGetWKTCoords(nd, shp, gdim);
                            }
                            else if (c.LocalName == RTL.__Global.STR_ISO_PointList)
                            {
                                IXMLNode nd = c.ChildNodes.FindNode(RTL.__Global.STR_Positions);
                                ldim = globalGetWKTCoords(nd, shp, gdim);
                            }
                            else if (c.LocalName == RTL.__Global.STR_ISO_PosList)
                            {
                                ldim = globalGetWKTCoords(c, shp, gdim);
                            }
                        }

                    }
                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_BSpline)
                {
                    // A B-spline has one part filled through globalBezierGetWKTCoords, using the
                    // degree attribute of the B-spline node. A missing attribute counts as degree
                    // 0.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();


                    IXMLNode cp = _node.ChildNodes.FindNode(RTL.__Global.STR_ISO_ControlPoint);
                    if (cp != null)
                    {
                        IXMLNode c = cp.ChildNodes.FindNode(RTL.__Global.STR_ISO_Point);
                        if (c != null)
                        {
                            // This uses the same descend-on-mismatch walk as the polyhedron
                            // branch. Position-like elements are evaluated and the index advances.
                            // Any other element, and any position-like element when the degree is
                            // exactly 1, replaces the list with its own children and restarts at
                            // index 0.
                            var lnd = c.ChildNodes;
                            int j = 0;
                            while ( ( lnd != null ) && ( j < lnd.Count ) )
                            {
                                IXMLNode tmp1 = lnd[j];
                                if (((tmp1.LocalName == RTL.__Global.STR_ISO_PosList)
                                        || (tmp1.LocalName== RTL.__Global.STR_ISO_Pos)
                                        || (tmp1.LocalName == RTL.__Global.STR_Position)
                                        || (tmp1.LocalName == RTL.__Global.STR_Pos))
                                        && !((_node.HasAttribute(RTL.__Global.STR_ISO_DegreeAttribute) ? VarToInt32(_node[RTL.__Global.STR_ISO_DegreeAttribute]) : 0) == 1)
                                        )
                                {
                                    // The last argument passed here is 1, where the Bezier branch
                                    // passes 3. The result is appended into the open part and then
                                    // released.
                                    DRAROVEL_Shape tmpshp = globalBezierGetWKTCoords(tmp1, shp, _node.HasAttribute(RTL.__Global.STR_ISO_DegreeAttribute) ? VarToInt32(_node[RTL.__Global.STR_ISO_DegreeAttribute]) : 0, 1);
                                    if (tmpshp != null)
                                    {
                                        shp.AppendGeometry(tmpshp);
                                        tmp = tmpshp;
                                        FreeObject(ref tmp);
                                        tmpshp = (DRAROVEL_Shape)tmp;
                                    }
                                    j++;
                                }
                                else
                                {
                                    if (tmp1 != null)
                                        lnd = tmp1.ChildNodes;
                                    else
                                        lnd = null;
                                    j = 0;
                                }
                            }
                        } 
                    }
                    shp.Unlock();
                }
                else if (type == RTL.__Global.STR_ISO_Bezier)
                {
                    // A Bezier curve has one part filled through globalBezierGetWKTCoords, with
                    // the node's degree attribute (0 when absent) and 3 as the last argument.
                    shp = new DRAROVEL_ShapeArc
                                (_source,
                                    _ptr,
                                    _mapped,
                                    _uid,
                                    _layer,
                                    DRAROVEL_DimensionType.gisDimensionTypeZM
                                );
                    shp.Lock(DRAROVEL_Lock.gisLockInternal);
                    shp.AddPart();


                    IXMLNode cp = _node.ChildNodes.FindNode(RTL.__Global.STR_ISO_ControlPoint);
                    if (cp != null)
                    {
                        IXMLNode c = cp.ChildNodes.FindNode(RTL.__Global.STR_ISO_Point);
                        if (c != null)
                        {
                            // The Point element itself is evaluated when it has a position-like
                            // name and gdim passes globalTestGDims, meaning every bit of gdim is
                            // among the combined mask bits. Otherwise its children are walked with
                            // the descend-on-mismatch loop.
                            if (globalTestGDims((uint)gdim, DRAROVEL_Utils.GDIM_XY_OR_XYZ | DRAROVEL_Utils.GDIM_XYZ)
                                && ((c.LocalName == RTL.__Global.STR_ISO_PosList) || (c.LocalName== RTL.__Global.STR_ISO_Pos) || (c.LocalName == RTL.__Global.STR_Position) || (c.LocalName == RTL.__Global.STR_Pos))
                                )
                            {

                                DRAROVEL_Shape tmpshp = globalBezierGetWKTCoords(c, shp, _node.HasAttribute(RTL.__Global.STR_ISO_DegreeAttribute) ? VarToInt32(_node[RTL.__Global.STR_ISO_DegreeAttribute]): 0, 3);
                                if (tmpshp != null)
                                {
                                    shp.AppendGeometry(tmpshp);
                                    tmp = tmpshp;
                                    FreeObject(ref tmp);
                                    tmpshp = (DRAROVEL_Shape)tmp;
                                }
                            }
                            else {
                                var lnd = c.ChildNodes;
                                int j = 0;
                                // Position-like children are evaluated and the index advances. Any
                                // other child replaces the list with its own children, and the
                                // index restarts at 0.
                                while ((lnd != null) && (j < lnd.Count))
                                {
                                    IXMLNode tmp1 = lnd[j];
                                    if ((tmp1.LocalName == RTL.__Global.STR_ISO_PosList)
                                            || (tmp1.LocalName == RTL.__Global.STR_ISO_Pos)
                                            || (tmp1.LocalName == RTL.__Global.STR_Position)
                                            || (tmp1.LocalName == RTL.__Global.STR_Pos)
                                            )
                                    {
                                        DRAROVEL_Shape tmpshp = globalBezierGetWKTCoords(tmp1, shp, _node.HasAttribute(RTL.__Global.STR_ISO_DegreeAttribute) ? VarToInt32(_node[RTL.__Global.STR_ISO_DegreeAttribute]) : 0, 3);
                                        if (tmpshp != null)
                                        {
                                            shp.AppendGeometry(tmpshp);
                                            tmp = tmpshp;
                                            FreeObject(ref tmp);
                                            tmpshp = (DRAROVEL_Shape)tmp;
                                        }
                                        j++;
                                    }
                                    else
                                    {
                                        if (tmp1 != null)
                                            lnd = tmp1.ChildNodes;
                                        else
                                            lnd = null;
                                        j = 0;
                                    }
                                }
                            }
                        }

                    }
                    shp.Unlock();
                }

            }
             finally
            {
               // The working shape is always ZM, so a new shape of the same kind is made with the
               // dimension type that globalGetDimensionType derives from ldim. The geometry is
               // then copied into it. For an unrecognised name shp is null, so null is returned.
               if ( shp != null )
               {
                   switch ( shp.ShapeType )
                   {
                       case DRAROVEL_ShapeType.gisShapeTypePoint:
                           result = new DRAROVEL_ShapePoint
                                         ( _source,
                   _ptr,
                   _mapped,
                   _uid,
                   _layer,
                                             globalGetDimensionType(ldim)
                                            ) ;
                           break ;

                       case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                           result = new DRAROVEL_ShapeMultiPoint
                                         ( _source,
                   _ptr,
                   _mapped,
                   _uid,
   _layer,
                                            globalGetDimensionType(ldim)
                                             ) ;
                           break ;
                       case DRAROVEL_ShapeType.gisShapeTypeArc:
                           result = new DRAROVEL_ShapeArc
                                         ( _source,
                   _ptr,
                   _mapped,
                   _uid,
                   _layer,
                                            globalGetDimensionType(ldim)
                                             ) ;
                           break ;
                       case DRAROVEL_ShapeType.gisShapeTypePolygon:
                           result = new DRAROVEL_ShapePolygon
                                         ( _source,
                   _ptr,
                   _mapped,
                   _uid,
                   _layer,
                                            globalGetDimensionType(ldim)
                                             ) ;
                           break ;
                       case DRAROVEL_ShapeType.gisShapeTypeComplex:
                           result = new DRAROVEL_ShapeComplex
                                         ( _source,
                   _ptr,
                   _mapped,
                   _uid,
                   _layer,
                                            globalGetDimensionType(ldim)
                                             ) ;
                           break ;
                       case DRAROVEL_ShapeType.gisShapeTypeMultiPatch:
                           result = new DRAROVEL_ShapeMultiPatch
                                         ( _source,
                   _ptr,
                   _mapped,
                   _uid,
                   _layer,
                                            globalGetDimensionType(ldim)
                                             ) ;
                           break ;
                   }
                   // Only the geometry moves to the result. The ZM working shape is released next.
                   result.CopyGeometry( shp );

                tmp = shp ;
                FreeObject( ref tmp ) ;
                shp = ( DRAROVEL_Shape ) tmp ;
               }
           }
            return result;
         }


		/// <summary>
		/// True when every bit set in _flag is also set in shapetype. For example, flag 0b0101 with
		/// mask 0b0111 gives 0b0101 == 0b0101, which is true. Flag 0b1000 with the same mask gives
		/// 0, which is false. A flag of 0 always passes.
		/// </summary>
		private static bool globalTestGDims( uint _flag, uint shapetype )
		{
			bool res = (shapetype & _flag) == _flag;
			return res;
		}



        /// <summary>
        /// Factorial computed in double, so results above the Int32 range still work, losing
        /// precision for large inputs. 0 gives 1, and 4 gives 4·3·2·1 = 24. For a negative input
        /// the loop never runs and the input itself is returned.
        /// </summary>
        private static double globalIntToFuntial( int _value )
        {
            if (_value == 0)
                return 1;

            double res = (double)_value;
            for (int i = _value - 1; i > 0; i--)
            {
                res = res * i;
            }
            return res;
        }


        /// <summary>
        /// Evaluates a Bezier curve at parameter _pos with Bernstein weights: the sum over i of
        /// C(n,i)·(1−t)^(n−i)·t^i·P_i, where n = point count − 1. For 3 points at t = 0.5 the
        /// weights are 0.25, 0.5 and 0.25. Only X and Y are used, so the result is 2D. A null or
        /// empty array makes n = −1, the loop does not run, and (0, 0) is returned.
        /// </summary>
        private static DRAROVEL_Point globalGetBezierPoint
                                    ( Double _pos,
                                      DRAROVEL_Point[] _points
                                    )
        {
            DRAROVEL_Point result;
            Double m_x = 0;
            Double m_y = 0;
            Double n, b, a;
            Int32 i;
            Int32 j;

            m_x = 0.0;
            m_y = 0.0;

            DRAROVEL_Point[] tmp = _points ;
            var len = tmp == null ? 0 : tmp.Length ;

            // n is kept as a double for the loop comparisons and cast to int only for the
            // factorial calls.
            n = len - 1;
            a = globalIntToFuntial((int)n);

            for (i = 0; i <= n; i++)
            {
                // b starts as the binomial coefficient n! / (i!·(n−i)!). The two loops below
                // multiply it by (1−t) n−i times and by t i times.
                b = a / (globalIntToFuntial(i) * globalIntToFuntial((int)(n - i)));
                j = 1;
                while (j <= n - i)
                {
                    b = b * (1 - _pos);
                    j++;
                }
                j = 1;
                while (j <= i)
                {
                    b = b * _pos;
                    j++;
                }
                m_x = m_x + b * _points[i].X;
                m_y = m_y + b * _points[i].Y;
            }
            result = DRAROVEL_Utils.GisPoint(m_x, m_y);
            return result;
        }

        /// <summary>
        /// Converts two points on a circle around _center into start and end angles and strokes the
        /// arc between them with equal radii and rotation 0. Each angle is the negated Atan2 of the
        /// point's offset from the centre, which lies in [−π, π).
        /// </summary>
        private static void globalStrokeArc( DRAROVEL_Shape _shp, DRAROVEL_Point _ptg1, DRAROVEL_Point _ptg2, DRAROVEL_Point _center, Boolean _ccw, double _r )
        {
            double p1, p2;

            // In the counter-clockwise case only the start angle is moved into [0, 2π). For
            // example, an offset of (0, 1) gives Atan2 = π/2, negated to −π/2, then 3π/2. An
            // offset of (0, −1) gives π/2, which is left unchanged.
            if ( _ccw )
            {
                p1 = -1 * Math.Atan2(_ptg1.Y - _center.Y, _ptg1.X - _center.X );
                p2 = -1 * Math.Atan2(_ptg2.Y - _center.Y, _ptg2.X - _center.X );
                if ( p1 < 0 )
                    p1 += __Global.TWOPI;
                _shp.StrokeArc( DRAROVEL_Utils.GisPoint3DFrom2D( _center ), _r, _r, p1, p2, 0 ) ;
            }
            else
            {
                // In the clockwise case only the end angle is moved into [0, 2π); the start angle
                // keeps its sign.
                p1 = -1 * Math.Atan2(_ptg1.Y - _center.Y, _ptg1.X - _center.X );
                p2 = -1 * Math.Atan2(_ptg2.Y - _center.Y, _ptg2.X - _center.X );
                if ( p2 < 0 )
                    p2 += TWOPI;
                _shp.StrokeArc( DRAROVEL_Utils.GisPoint3DFrom2D( _center ), _r, _r, p1, p2, 0 ) ;
            }
        }

        /// <summary>
        /// Runs a new topology object's FixShapeEx on _shp with true as its flag, passing _fixed
        /// through by ref. The result is cast with as, so a result that is not a polygon comes back
        /// as null. The finally block releases the topology object even when FixShapeEx throws.
        /// </summary>
        private static DRAROVEL_ShapePolygon globalFixTopology
                                         ( ref bool _fixed,
                                           DRAROVEL_Shape _shp
                                         )
        {
            DRAROVEL_Topology topo = new DRAROVEL_Topology();
            try
            {
                return topo.FixShapeEx(_shp, true, ref _fixed) as DRAROVEL_ShapePolygon;
            }
            finally
            {
                Object tmp = topo ;
                FreeObject( ref tmp ) ;
                topo = ( DRAROVEL_Topology ) tmp ;
            }
        }
    }
}
