/*
 * Reads a lightweight polyline whose optional fields are switched on by bits in flags, then builds
 * a 3D shape from its 2D vertices at a shared elevation. ReadObject fills the counts, points,
 * bulges and widths. BuildShape walks the vertices, stroking a segment as an arc when
 * calculateBulge reports one, and closes the outline when bit 512 is set. bulgeAt guards bulge
 * lookups, and a nested MetaClass singleton supplies the type and the factory.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto,CharSet = System.Runtime.InteropServices.CharSet.Auto )]
    internal class TDWG_LwPLine : TDWG_Object
    {
        private uint flags ;
        private double constWidth ;
        private double elevation ;
        private double thickness ;
        private TDWG_3D extrusion ;
        private uint numPoints ;
        private TDWG_2D[] points ;
        private uint numBulges ;
        private double[] bulges ;
        private uint numWidths ;
        private double[][] widths ;
        public override void ReadObject()
        {
            readObjectHeader() ;
            rdr.fldBS( ref flags ) ;
            // The optional reads follow stream order: bit 4 constant width, bit 8 elevation, bit 2
            // thickness, bit 1 extrusion. A cleared bit leaves that field untouched.
            if( ( flags & 4 ) > 0 ) {
                rdr.fldBD( ref constWidth ) ;
            }

            if( ( flags & 8 ) > 0 ) {
                rdr.fldBD( ref elevation ) ;
            }

            if( ( flags & 2 ) > 0 ) {
                rdr.fldBD( ref thickness ) ;
            }

            if( ( flags & 1 ) > 0 ) {
                rdr.fld3BD( ref extrusion ) ;
            }

            // The point count is always read; bits 16 and 32 gate the bulge and width counts,
            // which otherwise stay zero on a fresh object.
            rdr.fldBL( ref numPoints ) ;
            if( ( flags & 16 ) > 0 ) {
                rdr.fldBL( ref numBulges ) ;
            }

            if( ( flags & 32 ) > 0 ) {
                rdr.fldBL( ref numWidths ) ;
            }

            // The point layout depends on version: fld2RD_V for 1012–1014 and fld2DD_V from 1015
            // on. Both need numPoints, which is already read.
            if( rdr.versions( 1012, 1014 ) ) {
                rdr.fld2RD_V( ref points, numPoints ) ;
            }

            if( rdr.since( 1015 ) ) {
                rdr.fld2DD_V( ref points, numPoints ) ;
            }

            if( numBulges > 0 ) {
                LorlaRel.RTL.__Global.SetLength( ref bulges, ( int )( numBulges ) ) ;
                for( int i = 0, __stop = ( int )( numBulges ) - 1 ; i <= __stop ; i++ ) {
                    rdr.fldBD( ref bulges[i] ) ;
                }
            }

            // Each width entry is a pair of doubles read straight from rdr, giving a
            // numWidths-by-2 array.
            if( numWidths > 0 ) {
                LorlaRel.RTL.__Global.SetLength( ref widths, ( int )( numWidths ) ) ;
                for( int i = 0, __stop = ( int )( numWidths ) - 1 ; i <= __stop ; i++ ) {
                    LorlaRel.RTL.__Global.SetLength( ref widths[i], 2 ) ;
                    widths[i][0] = rdr.readBD() ;
                    widths[i][1] = rdr.readBD() ;
                }
            }

            readObjectTail() ;
        }

        public override void BuildShape()
        {
            int i ;
            int i_1 ;
            TDWG_3D p1, p ;
            p = new TDWG_3D() ;
            p1 = p ;
            double x, y, radius, start_angle, end_angle ;
            x = 0.0 ;
            y = 0.0 ;
            radius = 0.0 ;
            start_angle = 0.0 ;
            end_angle = 0.0 ;
            bool s_cw = false ;
            createShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
            // An all-zero extrusion has no direction, so (0,0,1) is substituted before
            // setTransform.
            p = extrusion ;
            if( p.x == 0.0 && p.y == 0.0 && p.z == 0.0 ) {
                p.z = 1.0 ;
            }

            setTransform( p ) ;
            shp.@Lock( DRAROVEL_Lock.gisLockProjection ) ;
            shp.AddPart() ;
            // Without bulges every vertex becomes a straight point at the shared elevation; for
            // example, 3 points with bit 512 set yield 4 shape points, the last repeating
            // points[0].
            if( numBulges == 0 ) {
                if( numPoints > 0 ) {
                    for( int i_2 = 0, __stop = ( int )( numPoints - 1 ) ; i_2 <= __stop ; i_2++ ) {
                        shp.AddPoint3D( transformPtg( __Global.DWG3D( points[i_2].x, points[i_2].y, elevation ) ) ) ;
                    }

                    if( ( flags & 512 ) == 512 ) {
                        shp.AddPoint3D( transformPtg( __Global.DWG3D( points[0].x, points[0].y, elevation ) ) ) ;
                    }
                }
            } else if( numPoints > 0 ) {
                i = 0 ;
                i_1 = ( int )( numPoints ) ;
                shp.AddPoint3D( transformPtg( __Global.DWG3D( points[i].x, points[i].y, elevation ) ) ) ;
                while( true ) {
                    if( i >= i_1 - 1 ) {
                        break ;
                    }

                    if( calculateBulge( __Global.DWG4D( points[i], elevation, bulgeAt( i ) ), __Global.DWG4D( points[i + 1], elevation, bulgeAt( i + 1 ) ), ref p1, ref x, ref y, ref radius, ref start_angle, ref end_angle, ref s_cw ) ) {
                        strokeArc( p1, x, y, radius, start_angle, end_angle, 90.0 ) ;
                    } else {
                        shp.AddPoint3D( transformPtg( __Global.DWG3D( points[i].x, points[i].y, elevation ) ) ) ;
                        shp.AddPoint3D( transformPtg( __Global.DWG3D( points[i + 1].x, points[i + 1].y, elevation ) ) ) ;
                    }

                    i++ ;
                }

                // After the loop the final vertex is added so the outline ends exactly on it.
                shp.AddPoint3D( transformPtg( __Global.DWG3D( points[( int )( numPoints - 1 )].x, points[( int )( numPoints - 1 )].y, elevation ) ) ) ;
                // The closing segment runs from the last vertex back to points[0] using the last
                // vertex's bulge, then the first point is appended to close the outline.
                if( ( flags & 512 ) == 512 ) {
                    if( calculateBulge( __Global.DWG4D( points[i_1 - 1], elevation, bulgeAt( i_1 - 1 ) ), __Global.DWG4D( points[0], elevation, bulgeAt( 0 ) ), ref p1, ref x, ref y, ref radius, ref start_angle, ref end_angle, ref s_cw ) ) {
                        strokeArc( p1, x, y, radius, start_angle, end_angle, 90.0 ) ;
                    }
                    shp.AddPoint3D( transformPtg( __Global.DWG3D( points[0].x, points[0].y, elevation ) ) ) ;
                }
            }

            shp.Unlock() ;
            base.BuildShape() ;
        }

        /// <summary>
        /// Returns 0.0 when bulges is null or the index is out of range, so BuildShape can ask
        /// about any vertex; for example, with 2 bulges and 4 points, indexes 2 and 3 give 0.0.
        /// </summary>
        private double bulgeAt( int _index )
        {
            if( bulges == null || _index < 0 || _index >= bulges.Length ) {
                return 0.0 ;
            }

            return bulges[_index] ;
        }

        public override TDWG_Object.MetaClass GetMetaClass()
        {
            return TDWG_LwPLine.MetaClass.fInstance ;
        }

        public TDWG_LwPLine( TDWG_ObjectSuperType _superType ) : base( _superType )
        {
            
        }
        
        [ StructLayout( LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto ) ]
        public new class MetaClass : TDWG_Object.MetaClass
        {
            internal static readonly TDWG_LwPLine.MetaClass fInstance ;
            
            public MetaClass() {
            }

            public static TDWG_LwPLine.MetaClass Instance
            {
                get
                {
                    return fInstance ;
                }
            }

            public override System.Type ActualType {
                get {
                    return typeof( TDWG_LwPLine ) ;
                }
            }

            /// <summary>
            /// The static constructor makes the single metaclass instance returned by Instance and
            /// GetMetaClass.
            /// </summary>
            static MetaClass()
            {
                fInstance = new LorlaRel.NDK.TDWG_LwPLine.MetaClass() ;
            }

            public override object @new( TDWG_ObjectSuperType _superType )
            {
                return new LorlaRel.NDK.TDWG_LwPLine( _superType ) ;
            }
        }
    }
}
