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

            layer  = AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ;
            ext    = __Global.GisPoint3D(0,0,1);

            SkipTag() ;
            pt1    = __Global.GisPoint3D( 0, 0, 0 );
            pt2    = __Global.GisPoint3D( 0, 0, 1 );


            if ( NextPair(8,"") && !IsValidLayer( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) )
                return ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG = CreateShape( DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Lock( DRAROVEL_Lock.gisLockProjection ) ;
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPart();
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( PARAM_symbol, layer );

            while (!LPGOGDEDKHLOCPHCGMINKHBFCAOBCAPBNFKH && !NextPair(0, ""))
            {
                if (NextPair(5, ""))
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( PARAM_handle, AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(8, ""))
                {
                    block_name = AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL;
                    if(block_name == SHAPE_DXF_PARAM_NOLAYER)
                        block_name = CHOJFLIFHIBGHJPILJIKIKNEBLJAEBJKGBMN;
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( PARAM_layer, block_name );
                    insert_block_offset( block_name, 0 );
                }
                else if (NextPair(62, ""))
                    insert_block_offset( "", LorlaRel.RTL.__Global.StrToInt( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) );
                else if ( NextPair(10, ""))
                    pt1.X = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL );
                else if ( NextPair(20, ""))
                    pt1.Y = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL );
                else if ( NextPair(30, ""))
                {
                    pt1.Z = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL );
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( PARAM_elevation, pt1.Z );
                }
                else if ( NextPair(11, ""))
                    pt2.X = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL );
                else if (NextPair(21, ""))
                    pt2.Y = __Global.DotStrToFloat(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(31, ""))
                    pt2.Z = __Global.DotStrToFloat(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(1, ""))
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField(PARAM_label_text, getText());
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Params.Marker.Size = 1;
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Params.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentCenter;
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Params.Labels.Field = PARAM_label_text;
                }
                else if (NextPair(50, ""))
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Params.Labels.Rotate = -LorlaRel.RTL.__Global.DegToRad(__Global.DotStrToFloat(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL));
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField(PARAM_label_angle, __Global.DotStrToFloat(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL));
                }
                else if (NextPair(40, ""))
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField(PARAM_label_height, __Global.DotStrToFloat(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL));
                else if (NextPair(72, ""))
                    sl = LorlaRel.RTL.__Global.StrToInt(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(73, ""))
                    passes = LorlaRel.RTL.__Global.StrToInt(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(74, ""))
                    passes = LorlaRel.RTL.__Global.StrToInt(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(1001, "APPID"))
                {
                    IgnoreAppSection();
                    continue;
                }
                SkipTag();
            }

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Params.Labels.Position = GetLabelPosition(sl, passes);
            set_ecs(ext);

            if( layer == SHAPE_DXF_PARAM_TEXT)
            {
                if( ( JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Params.Labels.Rotate == 0 ) &&
                    ( ( pt2.X != 0 ) || ( pt2.Y != 0 ) ) )
                {
                   if( LorlaRel.RTL.__Global.Abs( pt2.X ) < 0.000001 )
                   {
                     if( pt2.Y > 0 )
                        rot = Math.PI / 2;
                     else
                        rot = 3 * Math.PI / 2;
                   }
                   else
                     rot = LorlaRel.RTL.__Global.ArcTan( pt2.Y / pt2.X );

                   JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Params.Labels.Rotate = -rot;
                   JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField(PARAM_label_angle, LorlaRel.RTL.__Global.RadToDeg(rot));
                }

                JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D(ocs_to_wcs(pt1));
            }
            else
            {
                if( ( ( sl != 0 ) || ( passes != 0 ) )
                    && ( pt2.X != 0 ) && ( pt2.Y != 0 ) )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D(ocs_to_wcs(pt2));
                }
                else
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D(ocs_to_wcs(pt1));
                }
            }

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Unlock() ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Layer = assign_graphics( block_name ) ;

        } // end ReadPoint


        // Read ARC
        private void ReadArc()
        {
            int passes;
            int num_edge ;
            int num_points ;

            DRAROVEL_Point3D pt1 ;
            DRAROVEL_Point3D pt2 ;
            DRAROVEL_Point3D pt12 ;
            DRAROVEL_Point3D ibarc ;
            DRAROVEL_Point3D ext ;

            DRAROVEL_Point3D[] Points;

            string layer ;

            passes     = 0;
            num_edge   = 0 ;
            num_points = 0 ;

            layer      = null ;
            Points     = null ;
            ext        = __Global.GisPoint3D( 0.0, 0.0, 1.0 ) ;

            SkipTag() ;
            pt1        = __Global.GisPoint3D(0,0,0 );
            pt2        = __Global.GisPoint3D(0,0,0 );
            pt12       = __Global.GisPoint3D(0,0,0 );

            ibarc      = __Global.GisPoint3D(0,0,0);


            if ( NextPair(8,"") && !IsValidLayer( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) )
                return ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ );

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Lock( DRAROVEL_Lock.gisLockProjection ) ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPart();

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField(PARAM_label_text, PARAM_EMPTY);
            set_ecs(ext);

            while ( !LPGOGDEDKHLOCPHCGMINKHBFCAOBCAPBNFKH && !NextPair( 0, "" ) )
            {
                if ( NextPair(5, "" ))
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField(PARAM_handle, AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL );
                }
                else if ( NextPair( 8, "" ))
                {
                    layer = AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ;
                    if(layer == SHAPE_DXF_PARAM_NOLAYER)
                        layer = CHOJFLIFHIBGHJPILJIKIKNEBLJAEBJKGBMN;
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( PARAM_layer, layer ) ;
                    insert_block_offset( layer, 0 );
                }
                else if ( NextPair( 62, "" ))
                    insert_block_offset( "", LorlaRel.RTL.__Global.StrToInt( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) );
                else if ( NextPair( 10, "" ))
                        pt1.X  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                else if ( NextPair( 20, "" ))
                    pt1.Y = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL );
                else if ( NextPair( 30, "" ))
                {
                    pt1.Z = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL );
                    if(num_points >= ( Points == null ? 0 : Points.Length ))
                        LorlaRel.RTL.__Global.SetLength( ref Points, num_points + 1 );
                    Points[num_points] = ocs_to_wcs(pt1);
                    num_points++;
                }
                else if ( NextPair( 11, "" ))
                        pt2.X  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                else if ( NextPair( 21, "" ))
                        pt2.Y = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                else if ( NextPair( 31, "" ))
                {
                    pt2.Z = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL );
                    if(num_points >= ( Points == null ? 0 : Points.Length ))
                        LorlaRel.RTL.__Global.SetLength( ref Points, num_points + 1 );
                    Points[num_points] = ocs_to_wcs(pt2);
                    num_points++;
                }
                else if ( NextPair( 12, "" ))
                    pt12.X = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                else if (NextPair(22, ""))
                    pt12.Y = __Global.DotStrToFloat(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(32, ""))
                    pt12.Z = __Global.DotStrToFloat(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(13, ""))
                    ibarc.X = __Global.DotStrToFloat(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(23, ""))
                    ibarc.Y = __Global.DotStrToFloat(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(33, ""))
                    ibarc.Z = __Global.DotStrToFloat(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if(NextPair(40,"")||NextPair(70,"")||NextPair(71,"")||NextPair(72,""))
                {
                }
                else if (NextPair(73, ""))
                    passes = LorlaRel.RTL.__Global.StrToInt(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                else if (NextPair(74, ""))
                {
                    num_edge = LorlaRel.RTL.__Global.StrToInt(AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL);
                    if (num_edge == 0)
                        num_edge = passes;
                    if (num_edge < 0)
                        num_edge = 0;
                    LorlaRel.RTL.__Global.SetLength( ref Points, num_edge );
                }
                SkipTag();
            }

            calc_bulg( Points, num_edge*4 );

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Unlock() ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Layer = assign_graphics( layer ) ;

            Points = null ;
        } // end ReadArc
    }
}
