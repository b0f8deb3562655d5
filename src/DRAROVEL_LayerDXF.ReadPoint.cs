/*
 * Reads one DXF entity whose type name is the current value, builds a 3D point shape from its
 * group codes, and attaches label text, angle, height and elevation fields. It advances through
 * groups with readGroup until end of file or the next group 0, so the caller must have positioned
 * the reader on the entity's name. The layer visibility test, the MTEXT rotation rule and the
 * choice between the first and second coordinate pairs decide what gets stored, and the shape is
 * locked from creation until its single point is added.
 */
namespace LorlaRel.NDK
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text;
    using global::System.IO;
    using global::System.ComponentModel;
    using global::System.Runtime.InteropServices;
    using global::System.Xml.Serialization;
    using LorlaRel.RTL;

    /// <summary>
    ///   DXF layer render format.
    /// </summary>
    public partial class DRAROVEL_LayerDXF
        : DRAROVEL_LayerVector
    {

        // Read POINT
        private void ReadPoint()
        {
            int passes;
            string block_name;
            int sl;

            DRAROVEL_Point3D pt1 ;
            DRAROVEL_Point3D pt2 ;

            DRAROVEL_Point3D ext;
            double      rot;

            string layer ;

            rot    = 0;
            sl     = 0;
            passes = 0;
            block_name = null;

            // Holds the entity type name, not a layer; it is stored as FLD_ENTITY and compared
            // with CODE_MTEXT.
            layer  = currentValue ;
            // No group 210 is read here, so the extrusion stays (0,0,1) when prepareOcsMatrix
            // runs.
            ext    = __Global.GisPoint3D(0,0,1);

            readGroup() ;
            pt1    = __Global.GisPoint3D( 0, 0, 0 );
            pt2    = __Global.GisPoint3D( 0, 0, 1 );


            // Visibility is tested only when the first group after the entity name is code 8; the
            // entity is then skipped before any shape exists.
            if ( isGroup(8,"") && !isLayerVisible( currentValue ) )
                return ;

            currentShape = CreateShape( DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;

            // The lock is released at the end; the only early return happens before it is taken.
            currentShape.Lock( DRAROVEL_Lock.gisLockProjection ) ;
            currentShape.AddPart();
            currentShape.SetField( FLD_ENTITY, layer );

            while (!isEof && !isGroup(0, ""))
            {
                if (isGroup(5, ""))
                    currentShape.SetField( FLD_HANDLE, currentValue);
                else if (isGroup(8, ""))
                {
                    block_name = currentValue;
                    // The value gisEtMain is replaced by layerName before it is stored and used
                    // for color and the target layer.
                    if(block_name == gisEtMain)
                        block_name = layerName;
                    currentShape.SetField( FLD_LAYER, block_name );
                    ApplyColor( block_name, 0 );
                }
                else if (isGroup(62, ""))
                    ApplyColor( "", LorlaRel.RTL.__Global.StrToInt( currentValue ) );
                else if ( isGroup(10, ""))
                    pt1.X = __Global.DotStrToFloat( currentValue );
                else if ( isGroup(20, ""))
                    pt1.Y = __Global.DotStrToFloat( currentValue );
                else if ( isGroup(30, ""))
                {
                    pt1.Z = __Global.DotStrToFloat( currentValue );
                    currentShape.SetField( FLD_ELEV, pt1.Z );
                }
                else if ( isGroup(11, ""))
                    pt2.X = __Global.DotStrToFloat( currentValue );
                else if (isGroup(21, ""))
                    pt2.Y = __Global.DotStrToFloat(currentValue);
                else if (isGroup(31, ""))
                    pt2.Z = __Global.DotStrToFloat(currentValue);
                else if (isGroup(1, ""))
                {
                    currentShape.SetField(FLD_LABEL_TEXT, getText());
                    currentShape.Params.Marker.Size = 1;
                    currentShape.Params.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentCenter;
                    currentShape.Params.Labels.Field = FLD_LABEL_TEXT;
                }
                else if (isGroup(50, ""))
                {
                    // The label uses negated radians while the field keeps degrees, so a value of
                    // 90 gives Rotate = -π/2 and FLD_LABEL_ANGLE = 90.
                    currentShape.Params.Labels.Rotate = -LorlaRel.RTL.__Global.DegToRad(__Global.DotStrToFloat(currentValue));
                    currentShape.SetField(FLD_LABEL_ANGLE, __Global.DotStrToFloat(currentValue));
                }
                else if (isGroup(40, ""))
                    currentShape.SetField(FLD_LABEL_HEIGHT, __Global.DotStrToFloat(currentValue));
                else if (isGroup(72, ""))
                    sl = LorlaRel.RTL.__Global.StrToInt(currentValue);
                else if (isGroup(73, ""))
                    passes = LorlaRel.RTL.__Global.StrToInt(currentValue);
                else if (isGroup(74, ""))
                    passes = LorlaRel.RTL.__Global.StrToInt(currentValue);
                else if (isGroup(1001, "APPID"))
                {
                    doProcessATTRIB();
                    // Skips the readGroup below, so the loop continues with whatever group
                    // doProcessATTRIB leaves current.
                    continue;
                }
                readGroup();
            }

            // Derived from the justification values after every group has been read.
            currentShape.Params.Labels.Position = GetLabelPosition(sl, passes);
            prepareOcsMatrix(ext);

            if( layer == CODE_MTEXT)
            {
                // For MTEXT with no code 50 angle, the direction vector sets the rotation; the
                // default pt2 (0,0,1) leaves it unchanged.
                if( ( currentShape.Params.Labels.Rotate == 0 ) &&
                    ( ( pt2.X != 0 ) || ( pt2.Y != 0 ) ) )
                {
                   // A near-zero X picks a vertical angle: pt2 = (0,-2) gives 3π/2, so
                   // FLD_LABEL_ANGLE is 270. Otherwise (1,1) gives π/4, which is 45.
                   if( LorlaRel.RTL.__Global.Abs( pt2.X ) < 0.000001 )
                   {
                     if( pt2.Y > 0 )
                        rot = Math.PI / 2;
                     else
                        rot = 3 * Math.PI / 2;
                   }
                   else
                     rot = Math.Atan2( pt2.Y, pt2.X );

                   currentShape.Params.Labels.Rotate = -rot;
                   currentShape.SetField(FLD_LABEL_ANGLE, LorlaRel.RTL.__Global.RadToDeg(rot));
                }

                currentShape.AddPoint3D(transformPoint(pt1));
            }
            else
            {
                // The second point is used only when both of its X and Y are nonzero, so sl = 1
                // with pt2 = (5,0) still places pt1.
                if( ( ( sl != 0 ) || ( passes != 0 ) )
                    && ( pt2.X != 0 ) && ( pt2.Y != 0 ) )
                {
                    currentShape.AddPoint3D(transformPoint(pt2));
                }
                else
                {
                    currentShape.AddPoint3D(transformPoint(pt1));
                }
            }

            currentShape.Unlock() ;

            // block_name stays null when no code 8 group was seen.
            currentShape.Layer = getExtLayer( block_name ) ;

        } // end ReadPoint
    }
}
