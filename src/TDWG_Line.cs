/*
 * Reads a straight line segment and turns it into a two-point 3D shape. ReadObject fills the start
 * and end points, thickness and extrusion from rdr, choosing the point layout by version.
 * BuildShape later uses those points, and a nested MetaClass singleton supplies the type and the
 * factory.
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
    internal class TDWG_Line : TDWG_Object
    {
        /// <summary>
        /// Read only from 1015 on; a nonzero value means both z values are absent from the stream
        /// and are forced to 0.0.
        /// </summary>
        private byte zIsZero ;
        private TDWG_3D startPoint ;
        private TDWG_3D endPoint ;
        private double thickness ;
        private TDWG_3D extrusion ;
        public override void ReadObject()
        {
            readObjectHeader() ;

            // Versions 1012 to 1014 store both points as whole 3D values, start first.
            if( rdr.versions( 1012, 1014 ) ) {
                rdr.fld3BD( ref startPoint ) ;
                rdr.fld3BD( ref endPoint ) ;
            }

            // From 1015 on, the coordinates alternate per axis, start then end. Each end
            // coordinate is read with the start value just read passed alongside it, so the start
            // must be read first.
            if( rdr.since( 1015 ) ) {
                rdr.fldB( ref zIsZero ) ;
                rdr.fldRD( ref startPoint.x ) ;
                rdr.fldDD( ref endPoint.x, startPoint.x ) ;
                rdr.fldRD( ref startPoint.y ) ;
                rdr.fldDD( ref endPoint.y, startPoint.y ) ;
                if( zIsZero == 0 ) {
                    rdr.fldRD( ref startPoint.z ) ;
                    rdr.fldDD( ref endPoint.z, startPoint.z ) ;
                } else {
                    startPoint.z = 0.0 ;
                    endPoint.z = 0.0 ;
                }
            }

            // Thickness and extrusion are read for every version, after the points.
            rdr.fldBT( ref thickness ) ;
            rdr.fldBE( ref extrusion ) ;

            readObjectTail() ;
        }

        /// <summary>
        /// Uses a fixed (0,0,1) transform rather than the extrusion read above. Points are added
        /// between Lock and Unlock, then the base class finishes the shape.
        /// </summary>
        public override void BuildShape()
        {
            createShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
            setTransform( __Global.DWG3D( 0.0, 0.0, 1.0 ) ) ;
            shp.@Lock( DRAROVEL_Lock.gisLockProjection ) ;
            shp.AddPart() ;
            shp.AddPoint3D( transformPtg( startPoint ) ) ;
            shp.AddPoint3D( transformPtg( endPoint ) ) ;
            shp.Unlock() ;
            base.BuildShape() ;
        }

        public override TDWG_Object.MetaClass GetMetaClass()
        {
            return TDWG_Line.MetaClass.fInstance ;
        }

        public TDWG_Line( TDWG_ObjectSuperType _superType ) : base( _superType )
        {
            
        }
        
        [ StructLayout( LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto ) ]
        public new class MetaClass : TDWG_Object.MetaClass
        {
            internal static readonly TDWG_Line.MetaClass fInstance ;
            
            public MetaClass() {
            }

            public static TDWG_Line.MetaClass Instance
            {
                get
                {
                    return fInstance ;
                }
            }

            public override System.Type ActualType {
                get {
                    return typeof( TDWG_Line ) ;
                }
            }

            static MetaClass()
            {
                fInstance = new LorlaRel.NDK.TDWG_Line.MetaClass() ;
            }

            public override object @new( TDWG_ObjectSuperType _superType )
            {
                return new LorlaRel.NDK.TDWG_Line( _superType ) ;
            }
        }
    }
}
