/*
 * Reads three kinds of DXF entity (a 3D face, a line and a point followed by a counted list of
 * vertices) and turns each into a Z-aware polyline shape on the current layer. Each reader pulls
 * group-code/value pairs with readGroup and works on currentValue until the next group-0 entity
 * marker or end of file, gathering coordinates into locals and setting attributes on currentShape
 * as they arrive. The calls run in a fixed order: CreateShape, Lock, AddPart, then parsing, then
 * prepareOcsMatrix before any transformPoint, then AddPoint3D, Unlock, and finally the Layer
 * assignment.
 */
namespace LorlaRel.NDK
{
	using System.Xml.Serialization;
	using LorlaRel.RTL;

	using LorlaRel.NDK;

	/// <summary>
	///   File encapsulation for DXF files.
	/// </summary>
	/// <remarks>
	///   Supported format: DXF.
	/// </remarks>
	public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
	{
        /// <summary>
        /// Builds the outline of a face from up to four corners, and only its visible edges are
        /// added, each as its own pair of points in one part.
        /// </summary>
        private void ReadFace3D()
		{
            // Counts the corner X groups (10, 11, 12, 13) seen, so the result is between 0 and 4
            // before the triangle test.
            int i ;
            DRAROVEL_Point3D start , end , ext , p1 , p2 ;
            // Holds the group-70 bit mask; a set bit hides one edge: 1 is start-end, 2 is
            // end-third, 4 is the edge from the third corner, 8 is fourth-start.
            int flag ;
            string  bname = null;

            start = default( DRAROVEL_Point3D ) ;
            end = default( DRAROVEL_Point3D ) ;
            p1 = default( DRAROVEL_Point3D ) ;
            p2 = default( DRAROVEL_Point3D ) ;
            i = 0 ;
            readGroup() ;
            flag = 0 ;
            // No group in the loop changes this, so the extrusion passed to prepareOcsMatrix is
            // always (0,0,1).
            ext = __Global.GisPoint3D( 0, 0, 1 ) ;

            // Only the first group read after the entity marker is tested; when it is a layer
            // group naming a hidden layer, the method returns before any shape is created.
            if ( isGroup( 8, "" ) && !isLayerVisible( currentValue ) )
                return ;

            currentShape = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ );
            currentShape.Lock( DRAROVEL_Lock.gisLockProjection );
            currentShape.AddPart() ;

            // Every face gets a fixed Width attribute, whatever the file says.
            currentShape.SetField( "Width", "0.01" ) ;

            // Consumes groups up to the next group 0, so the caller sees that group 0 as
            // currentValue when this returns.
            while ( !isEof && !isGroup( 0, "" ) )
            {
                if ( isGroup( 5, "" ) )
                {
                    currentShape.SetField( "Handle", currentValue ) ;
                }
                else if ( isGroup( 8, "" ) )
                {
                    bname = currentValue ;
                    // Layer "0" is replaced by this layer's own name, and the replaced name is
                    // used for both the Layer field and getExtLayer.
                    if ( bname == "0" )
                        bname = layerName ;
                    currentShape.SetField( "Layer", bname ) ;
                    ApplyColor(bname, 0) ;
                }
                else if ( isGroup( 62, "" ) )
                {
                    // Runs whenever a group 62 appears, so whichever of the layer and color groups
                    // comes later in the file is passed to ApplyColor last.
                    ApplyColor( "",LorlaRel.RTL.__Global.StrToInt( currentValue ) ) ;
                }
                else if ( isGroup( 10, "" ) ) //start x
                {
                    start.X  = __Global.DotStrToFloat( currentValue ) ;
                    i++;
                }
                else if ( isGroup( 20, "" ) )
                {
                    start.Y  = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 30, "" ) )
                {
                    start.Z  = __Global.DotStrToFloat( currentValue ) ;
                    // The Z field takes the first corner's Z; if group 30 repeats, the last value
                    // wins.
                    currentShape.SetField( "Z", start.Z ) ;
                }
                else if ( isGroup( 11, "" ) ) //end x
                {
                    end.X = __Global.DotStrToFloat( currentValue ) ;
                    i++;
                }
                else if ( isGroup( 21, "" ) )
                {
                    end.Y = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 31, "" ) )
                {
                    end.Z = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 12, "" ) ) //third corner x
                {
                    p1.X = __Global.DotStrToFloat( currentValue ) ;
                    i++;
                }
                else if ( isGroup( 22, "" ) )
                {
                    p1.Y = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 32, "" ) )
                {
                    p1.Z = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 13, "" ) ) //fourth corner x
                {
                    p2.X = __Global.DotStrToFloat( currentValue ) ;
                    i++;
                }
                else if ( isGroup( 23, "" ) )
                {
                    p2.Y = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 33, "" ) )
                {
                    p2.Z = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 70, "" ) ) // invisible edge flags
                {
                    flag = LorlaRel.RTL.__Global.StrToInt( currentValue ) ;
                }

                readGroup() ;
            }

           // Must run before transformPoint so every corner is mapped with the matrix built from
           // ext.
           prepareOcsMatrix( ext ) ;

            // A face whose third and fourth corners coincide is drawn as a triangle: four X groups
            // with p1 equal to p2 drop i from 4 to 3.
            if ( __Global.GisIsSamePoint3D( p1, p2 ) ) {
                i--;
            }
            // For a triangle with flag 5 (bits 1 and 4 set), only the end-to-third-corner edge is
            // added, giving two points.
            if ( i == 3 ) {
                if ( ( flag & 1 ) == 0 )
                {
                    currentShape.AddPoint3D( transformPoint( start ) );
                    currentShape.AddPoint3D( transformPoint( end ) );
                }

                if ( ( flag & 2 ) == 0 )
                {
                    currentShape.AddPoint3D( transformPoint( end ) );
                    currentShape.AddPoint3D( transformPoint( p1 ) );
                }

                if ( ( flag & 4 ) == 0 )
                {
                    currentShape.AddPoint3D( transformPoint( p1 ) );
                    currentShape.AddPoint3D( transformPoint( start ) );
                }
            }
            else {
                // Taken for every count other than 3, including fewer corners; any corner never
                // read stays at the default point.
                if ( ( flag & 1 ) == 0 )
                {
                    currentShape.AddPoint3D( transformPoint( start ) );
                    currentShape.AddPoint3D( transformPoint( end ) );
                }

                if ( ( flag & 2 ) == 0 )
                {
                    currentShape.AddPoint3D( transformPoint( end ) );
                    currentShape.AddPoint3D( transformPoint( p1 ) );
                }

                if ( ( flag & 4 ) == 0 )
                {
                    currentShape.AddPoint3D( transformPoint( p1 ) );
                    currentShape.AddPoint3D( transformPoint( p2 ) );
                }

                if ( ( flag & 8 ) == 0 )
                {
                    currentShape.AddPoint3D( transformPoint( p2 ) );
                    currentShape.AddPoint3D( transformPoint( start ) );
                }
            }
            // The layer is assigned after Unlock, using bname, which is still null if no group 8
            // appeared.
            currentShape.Unlock() ;
            currentShape.Layer = getExtLayer( bname ) ;
        }

        /// <summary>
        /// Reads a line entity into a two-point shape, also handling line style (group 6) and line
        /// weight (group 370).
        /// </summary>
        private void ReadLine()
		{
            DRAROVEL_Point3D point , ext , p ;
            string  bname = null;

            point = default( DRAROVEL_Point3D ) ;
            p = default( DRAROVEL_Point3D ) ;
            readGroup();

            if ( isGroup( 8, "" ) && !isLayerVisible( currentValue ) )
                return ;
            ext = __Global.GisPoint3D( 0, 0, 1 ) ;
            currentShape = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ );
            currentShape.Lock( DRAROVEL_Lock.gisLockProjection );
            currentShape.AddPart() ;

            // The Angle attribute is always set to zero for lines.
            currentShape.SetField( "Angle", "0" ) ;

            while( !isEof && !isGroup( 0, "" ) )
            {
                if ( isGroup( 5, "" ) )
                {
                    currentShape.SetField( "Handle", currentValue ) ;
                }
                else if ( isGroup( 8, "" ) )
                {
                    bname = currentValue ;
                    if ( bname == "0" )
                        bname = layerName ;
                    currentShape.SetField( "Layer", bname ) ;
                    ApplyColor(bname, 0) ;
                }
                else if ( isGroup( 62, "" ) )
                {
                    ApplyColor( "",LorlaRel.RTL.__Global.StrToInt( currentValue ) ) ;
                }
                else if ( isGroup( 6, "" ) )
                {
                    // The style name goes to ApplyLineStyle as it is read, so a repeated group 6
                    // is applied again.
                    ApplyLineStyle( currentValue ) ;
                }
                else if ( isGroup( 370, "" ) )
                {
                    UpdateLineWeight( currentValue ) ;
                }
                else if ( isGroup( 10, "" ) ) //start x
                {
                    point.X  = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 20, "" ) )
                {
                    point.Y  = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 30, "" ) )
                {
                    point.Z  = __Global.DotStrToFloat( currentValue ) ;
                    // Only the start point's Z is stored as the Z field; the end Z (group 31)
                    // affects just the geometry.
                    currentShape.SetField( "Z", point.Z ) ;
                }
                else if ( isGroup( 11, "" ) ) //end x
                {
                    p.X = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 21, "" ) )
                {
                    p.Y = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 31, "" ) )
                {
                    p.Z = __Global.DotStrToFloat( currentValue ) ;
                }

                readGroup() ;
            }
            prepareOcsMatrix( ext ) ;
            // Both points are added whether or not their groups appeared, so a missing end point
            // becomes the default point after transformation.
            currentShape.AddPoint3D( transformPoint( point ) ) ;
            currentShape.AddPoint3D( transformPoint( p ) ) ;
            currentShape.Unlock() ;
            currentShape.Layer = getExtLayer( bname ) ;
        }

        /// <summary>
        /// Reads an entity made of a base point (groups 10/20/30) and a counted list of vertices
        /// (group 72 count, groups 11/21/31 per vertex) into one polyline.
        /// </summary>
        private void ReadVertexEntity()
		{
            DRAROVEL_Point3D point , ext ;
            int i ;
            // Starts at -1 so the first group 11 advances it to index 0.
            int stage ;
            string  bname = null;

            point = default( DRAROVEL_Point3D ) ;
            i = 0 ;
            // i holds the vertex count from group 72; it stays 0 until that group is read, so no
            // vertices are stored before it.
            stage = -1 ;
            readGroup() ;

            if ( isGroup( 8, "" ) && !isLayerVisible( currentValue ) )
                return ;
            ext = __Global.GisPoint3D( 0, 0, 1 ) ;
            currentShape = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ );
            currentShape.Lock( DRAROVEL_Lock.gisLockProjection );
            currentShape.AddPart() ;

            currentShape.SetField( "Width", "0.01" ) ;

            while ( !isEof && !isGroup( 0, "" ) )
            {
                if ( isGroup( 5, "" ) )
                {
                    currentShape.SetField( "Handle", currentValue ) ;
                }
                else if ( isGroup( 8, "" ) )
                {
                    bname = currentValue ;
                    if ( bname == "0" )
                        bname = layerName ;
                    currentShape.SetField( "Layer", bname ) ;
                    ApplyColor(bname, 0) ;
                }
                else if ( isGroup( 62, "" ) )
                {
                    ApplyColor( "",LorlaRel.RTL.__Global.StrToInt( currentValue ) ) ;
                }
                else if ( isGroup( 6, "" ) )
                {
                    ApplyLineStyle( currentValue ) ;
                }
                else if ( isGroup( 370, "" ) )
                {
                    UpdateLineWeight( currentValue ) ;
                }
                else if ( isGroup( 10, "" ) ) //start x
                {
                    point.X  = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 20, "" ) )
                {
                    point.Y  = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 30, "" ) )
                {
                    point.Z  = __Global.DotStrToFloat( currentValue ) ;
                    currentShape.SetField( "Z", point.Z ) ;
                }
                else if ( isGroup( 11, "" ) ) // vertex x
                {
                    // Each group 11 starts a new vertex: with a count of 3 and four groups 11,
                    // stages 0 to 2 are filled and stage 3 is ignored.
                    stage++ ;
                    if ( stage >= 0 && stage < i ) {
                        vertexBuffer[stage].X = __Global.DotStrToFloat( currentValue ) ;
                    }
                }
                else if ( isGroup( 21, "" ) )
                {
                    // Y and Z are written to the vertex opened by the latest group 11, and dropped
                    // when that index is out of range.
                    if ( stage >= 0 && stage < i )
                        vertexBuffer[stage].Y = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 31, "" ) )
                {
                    if ( stage >= 0 && stage < i )
                        vertexBuffer[stage].Z = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 72, "" ) )
                {
                    // A negative count is clamped to 0; a second group 72 resizes again without
                    // resetting stage.
                    i = LorlaRel.RTL.__Global.StrToInt( currentValue ) ;
                    if ( i < 0 )
                        i = 0 ;
                    // vertexBuffer is a class field shared across entities, sized here to the
                    // declared count.
                    LorlaRel.RTL.__Global.SetLength( ref vertexBuffer, i );
                }

                readGroup() ;
            }

            prepareOcsMatrix( ext ) ;
            // The base point always comes first, followed by all i buffer entries; an entry with
            // no matching group 11 is not written by this method.
            currentShape.AddPoint3D( transformPoint( point ) ) ;
            for ( stage = 0; stage < i; stage++ )
                currentShape.AddPoint3D( transformPoint( vertexBuffer[stage] ) ) ;

            // The shape is unlocked, and only then does it get its layer, resolved from the
            // possibly remapped bname.
            currentShape.Unlock() ;
            currentShape.Layer = getExtLayer( bname ) ;
        }
	}
}
