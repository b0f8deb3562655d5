/*
 * Stores and handles a single-coordinate point shape whose raw coordinates live in the FPoints
 * byte buffer: X at offset 0, Y at 8, then Z and/or M depending on the dimension. AddPart must
 * size the buffer before AddPoint or AddPoint3D write into it. Writes unproject through the layer
 * and reads project back, unless the lock mode is at or above gisLockProjection. While a lock is
 * held, layer extent and index updates are deferred to Unlock. Draw, hit-testing and the export
 * helpers all read the point through GetPoint or GetPoint3DEx, and MetaClass supplies a shared
 * factory for new instances.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using System.Windows.Threading;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows;
    using System.Data.SqlClient;
    using System.Drawing.Drawing2D;
    using System.Xml.Serialization;
    using System.Security.Cryptography;
    using System.Xml.Linq;
    using System.Security;
    using LorlaRel.NDK;
    using LorlaRel.RTL;
    using tl = LorlaRel.NDK;
    using tr = LorlaRel.RTL;
    #pragma warning disable 1591

    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    public class DRAROVEL_ShapePoint : LorlaRel.NDK.DRAROVEL_Shape
    {
        /// <summary>
        /// Factory for point shapes, reached through GetMetaClass so callers can create the
        /// matching shape type without naming it.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        public new class MetaClass : LorlaRel.NDK.DRAROVEL_Shape.MetaClass
        {
            /// <summary>
            /// Single shared factory, built once in the static constructor and handed out by
            /// Instance.
            /// </summary>
            internal readonly static LorlaRel.NDK.DRAROVEL_ShapePoint.MetaClass fInstance ;

            static MetaClass(
            )
            {
                MetaClass.fInstance = new LorlaRel.NDK.DRAROVEL_ShapePoint.MetaClass() ;
            }

            public static LorlaRel.NDK.DRAROVEL_ShapePoint.MetaClass Instance
            {
                get
                {
                    return MetaClass.fInstance ;
                }
            }


            public override System.Type ActualType
            { 
                get
                {
                    return typeof( DRAROVEL_ShapePoint ) ;
                }
            }

            /// <summary>
            /// Parameterless factory; the result has uid -1, no layer and an unknown dimension, per
            /// the matching constructor.
            /// </summary>
            public object @new(
            )
            {
                return new DRAROVEL_ShapePoint( ) ;
            }

            /// <summary>
            /// Overload without a dimension; the constructor chain fills in
            /// gisDimensionTypeUnknown.
            /// </summary>
            public object @new(
               LorlaRel.NDK.DRAROVEL_Shape _source ,
               LorlaRel.NDK.DRAROVEL_Bytes _ptr ,
               bool _mapped ,
               int _uid ,
               LorlaRel.NDK.DRAROVEL_LayerVector _layer
            )
            {
                return new DRAROVEL_ShapePoint(
                    _source ,
                    _ptr ,
                    _mapped ,
                    _uid ,
                    _layer
                  ) ;
            }

            public override object @new(
               LorlaRel.NDK.DRAROVEL_Shape _source ,
               LorlaRel.NDK.DRAROVEL_Bytes _ptr ,
               bool _mapped ,
               int _uid ,
               LorlaRel.NDK.DRAROVEL_LayerVector _layer ,
               LorlaRel.NDK.DRAROVEL_DimensionType _dim
            )
            {
                return new DRAROVEL_ShapePoint(
                    _source ,
                    _ptr ,
                    _mapped ,
                    _uid ,
                    _layer ,
                    _dim
                  ) ;
            }

            /// <summary>
            /// Creates an unattached point (no source, buffer or layer, uid -1) with only the
            /// dimension set.
            /// </summary>
            public override object @new(
               LorlaRel.NDK.DRAROVEL_DimensionType _dim
            )
            {
                return new DRAROVEL_ShapePoint(
                    _dim
                  ) ;
            }

        } // End of class MetaClass

        /// <summary>
        /// Builds a degenerate extent from the raw stored X and Y, so min equals max on both axes;
        /// e.g. a stored (12.5, 7) gives XMin=XMax=12.5 and YMin=YMax=7. The values are read
        /// without layer projection.
        /// </summary>
        protected internal override LorlaRel.NDK.DRAROVEL_Extent getExtent(
        )
        {
            LorlaRel.NDK.DRAROVEL_Extent rValue = new LorlaRel.NDK.DRAROVEL_Extent() ;

            rValue.XMin = FPoints.ReadDouble( 0 ) ;
            rValue.YMin = FPoints.ReadDouble( 8 ) ;
            rValue.XMax = rValue.XMin ;
            rValue.YMax = rValue.YMin ;
            return rValue ;
        }

        /// <summary>
        /// Returns the marker smart size taken from the attribute field named by the marker params.
        /// An empty field name, or any failure while fetching or converting the value, gives 0.
        /// </summary>
        protected internal override int getSmartSize(
        )
        {
          LorlaRel.NDK.DRAROVEL_ParamsMarker prm = Params.Marker ;
          int rValue ;

          if( !tl.__Global.IsStringEmpty( prm.SmartSizeField ) )
          {
            // Both GetField and StrToInt sit inside the try, so a missing field or non-numeric
            // text such as "abc" falls to the catch and yields 0 instead of throwing.
            try
            {
              rValue = tr.__Global.StrToInt( tl.__Global.VarToString( GetField( prm.SmartSizeField ) ) ) ;
            }
            catch( Exception )
            {
              rValue = 0 ;
            }
          }
          else
            rValue = 0 ;

          return rValue ;
        }

        /// <summary>
        /// A point has a single part that starts at the buffer origin, so the offset is 0 for any
        /// part index.
        /// </summary>
        protected internal override int getPartOffset(
            int _part
        )
        {
            return 0;
        }   

        protected internal override void setPoint(
            int _part ,
            int _pos ,
            LorlaRel.NDK.DRAROVEL_Point _ptg
        )
        {
        }

        protected internal override void setPoint3D(
            int _part ,
            int _pos ,
            LorlaRel.NDK.DRAROVEL_Point3D _ptg
        )
        {
        }

        protected internal override void setExtentByPoint(
            LorlaRel.NDK.DRAROVEL_Point _ptg
        )
        {
        }

        /// <summary>
        /// Returns a fresh point carrying this shape's uid, layer, fields, params and coordinate
        /// only when the point lies fully inside _extent; otherwise it returns null, because a
        /// point is either wholly in or wholly out.
        /// </summary>
        protected internal override LorlaRel.NDK.DRAROVEL_Shape getIntersectInternal(
            LorlaRel.NDK.DRAROVEL_Extent _extent ,
            bool _lockInternal2
        )
        {
          LorlaRel.NDK.DRAROVEL_Shape result ;

          if( IsInsideExtent( _extent, DRAROVEL_InsideType.gisInsideTypeFull ) )
          {
            result = new LorlaRel.NDK.DRAROVEL_ShapePoint( null, null, false, this.Uid, this.Layer ) ;
            tl.__Global.copy_Fields( this, result ) ;
            tl.__Global.copy_Params( this, result ) ;

            // The shape is locked before geometry is added so that AddPoint skips its immediate
            // layer extent and index update, which runs only with no lock. Unlock then decides
            // what to update based on the chosen mode.
            if( _lockInternal2 )
            {
              result.Lock( LorlaRel.NDK.DRAROVEL_Lock.gisLockInternal2 ) ;
            }
            else
            {
              result.Lock( LorlaRel.NDK.DRAROVEL_Lock.gisLockInternal ) ;
            }

            // AddPart must come first: it allocates the coordinate buffer that AddPoint writes
            // into.
            result.AddPart() ;
            // GetPoint returns the projected coordinate. AddPoint on the locked copy unprojects it
            // again when the lock is below gisLockProjection.
            result.AddPoint( this.GetPoint(0,0) ) ;
            result.Unlock() ;
          }
          else
          {
            result = null ;
          }

          return result ;
        }

        /// <summary>
        /// 3D counterpart of getIntersectInternal. It also passes this shape's Dimension so the
        /// copy's buffer gets room for Z and M.
        /// </summary>
        protected internal override LorlaRel.NDK.DRAROVEL_Shape getIntersectInternal3D(
            LorlaRel.NDK.DRAROVEL_Extent _extent ,
            bool _lockInternal2
        )
        {
          LorlaRel.NDK.DRAROVEL_Shape result ;

          if( IsInsideExtent( _extent, DRAROVEL_InsideType.gisInsideTypeFull ) )
          {
            result = new LorlaRel.NDK.DRAROVEL_ShapePoint( null, null, false, this.Uid, this.Layer, this.Dimension ) ;
            tl.__Global.copy_Fields( this, result ) ;
            tl.__Global.copy_Params( this, result ) ;

            if( _lockInternal2 )
            {
              result.Lock( LorlaRel.NDK.DRAROVEL_Lock.gisLockInternal2 ) ;
            }
            else
            {
              result.Lock( LorlaRel.NDK.DRAROVEL_Lock.gisLockInternal ) ;
            }

            result.AddPart() ;
            result.AddPoint3D( this.GetPoint3D(0,0) ) ;
            result.Unlock() ;
          }
          else
          {
            result = null ;
          }

          return result ;
        }

        /// <summary>
        /// Z is read straight after the XY pair at offset sizeof(DRAROVEL_Point), which is where
        /// AddPoint3D writes it. With a 16-byte point that is offset 16. An empty shape, or a
        /// dimension with no Z, returns 0.
        /// </summary>
        protected internal override unsafe double getPointsZMin(
        )
        {
          return (   (   ( IsEmpty )   ||
              (   ( ( FDimension != LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM ) && ( FDimension != LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZ )   )    )
            )   )
            ? ( ( 0D )  )
            : ( FPoints.ReadDouble( sizeof( DRAROVEL_Point ) )  )
            ;
        }

        /// <summary>
        /// For a single point the Z range collapses, so the maximum reads the same slot as
        /// getPointsZMin.
        /// </summary>
        protected internal override unsafe double getPointsZMax(
        )
        {
          return (   (   ( IsEmpty )   ||
              (   ( ( FDimension != LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM ) && ( FDimension != LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZ )   )    )
            )   )
            ? ( ( 0D )  )
            : ( FPoints.ReadDouble( sizeof( DRAROVEL_Point ) )  )
            ;
        }

        /// <summary>
        /// M follows Z when both are present. With a 16-byte point, ZM reads M at 16+8=24, while
        /// M-only reads it at 16. A dimension without M, or an empty shape, gives 0.
        /// </summary>
        protected internal override unsafe double getPointsMMin(
        )
        {
          return (   (   ( IsEmpty )   ||
              (   ( ( FDimension != LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM ) && ( FDimension != LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeM )   )    )
            )   )
            ? ( ( 0D )  )
            : ( FPoints.ReadDouble( sizeof( DRAROVEL_Point ) + ( FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM ? 8 : 0 ) )  )
            ;
        }

        /// <summary>
        /// Same slot as getPointsMMin, since one point has a single M value.
        /// </summary>
        protected internal override unsafe double getPointsMMax(
        )
        {
          return (   (  ( IsEmpty )   ||
              (   ( ( FDimension != LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM ) && ( FDimension != LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeM )   )    )
            )   )
            ? ( ( 0D )  )
            : ( FPoints.ReadDouble( sizeof( DRAROVEL_Point ) + ( FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM ? 8 : 0 ) )  )
            ;
        }

        /// <summary>
        /// Default point: no source, no buffer, not mapped, uid -1, no layer and unknown dimension.
        /// </summary>
        public DRAROVEL_ShapePoint(
        )
            : this( null, null, false, -1, null, DRAROVEL_DimensionType.gisDimensionTypeUnknown )
        {
        }

        public DRAROVEL_ShapePoint(
            DRAROVEL_Shape _source ,
            DRAROVEL_Bytes _ptr ,
            bool _mapped ,
            int _uid ,
            DRAROVEL_LayerVector _layer
        )
            : this( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeUnknown )
        {
        }

        /// <summary>
        /// All other constructors end here. The base constructor gets every argument, and the shape
        /// type is then fixed to point.
        /// </summary>
        public DRAROVEL_ShapePoint(
            DRAROVEL_Shape _source ,
            DRAROVEL_Bytes _ptr ,
            bool _mapped ,
            int _uid ,
            DRAROVEL_LayerVector _layer ,
            DRAROVEL_DimensionType _dim
        )
            : base( _source, _ptr, _mapped, _uid, _layer, _dim )
        {
            this.FShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
        }

        public DRAROVEL_ShapePoint(
            DRAROVEL_DimensionType _dim
        )
            : this( null, null, false, -1, null, _dim )
        {
        }

        /// <summary>
        /// The copy takes this shape as its source and keeps its dimension, but gets uid 0 and no
        /// layer. unmapGeometry is then called on the copy before it is returned.
        /// </summary>
        public override LorlaRel.NDK.DRAROVEL_Shape CreateCopy(
        )   
        {
            LorlaRel.NDK.DRAROVEL_Shape result = new DRAROVEL_ShapePoint( this, null, false, 0, null, this.FDimension ) ;
            result.unmapGeometry() ;

            return result ;
        }

        /// <summary>
        /// Ends a lock. gisLockNone is a no-op. For any other mode, the layer extent and index are
        /// refreshed only if something changed while locked, the geometry is not mapped, the shape
        /// is not empty, and a layer exists.
        /// </summary>
        public override void Unlock(
        )
        {
            if (lockMode == LorlaRel.NDK.DRAROVEL_Lock.gisLockNone)
              return;

            // gisLockInternal2 clears the modified flag and returns. The finally block below is
            // not entered on this path, so lockMode is left as it is.
            if (lockMode == LorlaRel.NDK.DRAROVEL_Lock.gisLockInternal2)
            {
              lockModified = false;
              return;
            }

            // The finally block resets lockMode and lockModified even when an early return or an
            // exception leaves the try.
            try
            {
              if (!lockModified)
                return;

              if (this.IsMapped)
                return;

              if (this.IsEmpty)
                return;

              if (this.Layer != null)
              {
                // The layer's 3D extent is widened only for lock modes ordered below
                // gisLockInternal in the enum. The spatial index is updated for any mode that
                // reaches this point.
                if (lockMode < LorlaRel.NDK.DRAROVEL_Lock.gisLockInternal)
                  this.Layer.Extent3D = tl.__Global.GisMaxExtent3D(this.Layer.Extent3D, this.Extent3D);

                this.UpdateIndex();
              }
            }
            finally
            {
              lockMode = LorlaRel.NDK.DRAROVEL_Lock.gisLockNone;
              lockModified = false;
            }
        }
        /// <summary>
        /// Stores the single coordinate, overwriting any earlier one at offsets 0 and 8. A
        /// 3D-backed shape is routed to AddPoint3D with the point widened to 3D.
        /// </summary>
        public override void AddPoint(
            LorlaRel.NDK.DRAROVEL_Point _ptg
        )
        {
            LorlaRel.NDK.DRAROVEL_Extent ext = new LorlaRel.NDK.DRAROVEL_Extent();

            if (FShape3D)
            {
              AddPoint3D(tl.__Global.GisPoint3DFrom2D(_ptg));
              return;
            }

            // Buffer writes follow unmapGeometry. FPoints must already exist, which AddPart
            // ensures.
            unmapGeometry();

            LorlaRel.NDK.DRAROVEL_Point ptg = _ptg;

            // Input arrives in projected coordinates and is stored unprojected. GetPoint reverses
            // this, so a value written and read under the same lock mode round-trips.
            if ((lockMode < LorlaRel.NDK.DRAROVEL_Lock.gisLockProjection) && (this.Layer != null))
              this.Layer.Unproject_Ref(ref ptg);

            FPoints.WriteDouble(0, ptg.X) ;
            FPoints.WriteDouble(8, ptg.Y);

            ext.XMin = ptg.X;
            ext.XMax = ptg.X;
            ext.YMin = ptg.Y;
            ext.YMax = ptg.Y;

            // Without a lock the layer extent grows to include this point right away and the index
            // is refreshed. Under a lock this waits for Unlock.
            if ((lockMode == LorlaRel.NDK.DRAROVEL_Lock.gisLockNone) && (this.Layer != null))
            {
              this.Layer.Extent = tl.__Global.GisMaxExtent(this.Layer.Extent, ext);
              this.UpdateIndex();
            }

            FIsEmpty = false;
            layerModified(true);
        }

        /// <summary>
        /// Writes X and Y, then Z and/or M only when the dimension holds them. A 2D-backed shape is
        /// routed to AddPoint with Z and M dropped.
        /// </summary>
        public override void AddPoint3D(
            LorlaRel.NDK.DRAROVEL_Point3D _ptg
        )
        {
            LorlaRel.NDK.DRAROVEL_Extent3D ext = new LorlaRel.NDK.DRAROVEL_Extent3D();

            if (!FShape3D)
            {
              AddPoint(tl.__Global.GisPoint2DFrom3D(_ptg));
              return;
            }

            unmapGeometry();

            LorlaRel.NDK.DRAROVEL_Point3D ptg = _ptg;

            if ((lockMode < LorlaRel.NDK.DRAROVEL_Lock.gisLockProjection) && (this.Layer != null))
              this.Layer.Unproject3D_Ref(ref ptg);

            // offset tracks the next free 8-byte slot. For gisDimensionTypeM, M lands at 16, right
            // after Y, while ZM puts Z at 16 and M at 24. GetPoint3D reads back with the same
            // stepping.
            int offset = 8;

            FPoints.WriteDouble(0, ptg.X);
            FPoints.WriteDouble(offset, ptg.Y);

            if ((FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM) || (FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZ))
            {
              offset += 8;
              FPoints.WriteDouble(offset, ptg.Z);
            }

            if ((FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM) || (FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeM))
            {
              offset += 8;
              FPoints.WriteDouble(offset, ptg.M);
            }

            // The 3D extent is filled with Z and M even when the dimension does not store them.
            ext.XMin = ptg.X;
            ext.XMax = ptg.X;
            ext.YMin = ptg.Y;
            ext.YMax = ptg.Y;
            ext.ZMin = ptg.Z;
            ext.ZMax = ptg.Z;
            ext.MMin = ptg.M;
            ext.MMax = ptg.M;

            // The cached Z and M ranges collapse to this single value. A NaN M is recorded as a
            // 0..0 range, so the cache never holds NaN.
            FPointsZMin = ptg.Z;
            FPointsZMax = ptg.Z;
            if (!tl.__Global.IsNan(ptg.M))
            {
              FPointsMMin = ptg.M;
              FPointsMMax = ptg.M;
            }
            else
            {
              FPointsMMin = 0;
              FPointsMMax = 0;
            }

            // As in AddPoint, the layer's 3D extent and index are refreshed immediately only when
            // no lock is held.
            if ((lockMode == LorlaRel.NDK.DRAROVEL_Lock.gisLockNone) && (this.Layer != null))
            {
              this.Layer.Extent3D = tl.__Global.GisMaxExtent3D(this.Layer.Extent3D, ext);
              this.UpdateIndex();
            }

            FIsEmpty = false;
            layerModified(true);
        }

        /// <summary>
        /// A point holds a single coordinate, so the unconditional variant behaves exactly like
        /// AddPoint.
        /// </summary>
        public override void AddPointUnconditional(
            LorlaRel.NDK.DRAROVEL_Point _ptg
        )
        {
            AddPoint(_ptg);
        }

        public override void AddPointUnconditional3D(
            LorlaRel.NDK.DRAROVEL_Point3D _ptg
        )
        {
            AddPoint3D(_ptg);
        }

        /// <summary>
        /// Prepares the coordinate buffer. It is allocated only while the shape is empty, so
        /// calling it again on a populated point keeps the stored coordinate.
        /// </summary>
        public override unsafe void AddPart(
        )
        {
            unmapGeometry() ;
            FIsFixed = false;
            if (IsEmpty)
            {
              // Sizes the buffer to the dimension. XY alone is sizeof(DRAROVEL_Point); Z and M each
              // add 8 bytes, so ZM with a 16-byte point gives 32 bytes. Reads and writes at fixed
              // offsets rely on this size.
              int length = sizeof(DRAROVEL_Point);
              if (FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM || FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZ)
                length += 8;
              if (FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM || FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeM)
                length += 8;

              FPoints = new tl.DRAROVEL_Bytes(length);

              FIsEmpty = false;
            }
            // Marks the layer modified on every call, whether or not a buffer was allocated.
            this.layerModified(true);
        }

        /// <summary>
        /// Reads the raw X and Y and projects them through the layer unless the lock mode is
        /// gisLockProjection or higher. For a 3D-backed shape it reads in 3D and drops Z and M.
        /// Part and position are not used to index the buffer.
        /// </summary>
        public override LorlaRel.NDK.DRAROVEL_Point GetPoint(
            int _part ,
            int _pos
        )
        {
            LorlaRel.NDK.DRAROVEL_Point ptg ;

            if (FShape3D)
            {
                ptg = tl.__Global.GisPoint2DFrom3D(GetPoint3D(_part, _pos));
            }
            else
            {
                ptg.X = FPoints.ReadDouble(0);
                ptg.Y = FPoints.ReadDouble(8);
                
                if( ( lockMode < LorlaRel.NDK.DRAROVEL_Lock.gisLockProjection ) && ( this.Layer != null ) )
                    this.Layer.Project_Ref( ref ptg ) ;
            }

            return ptg;
        }

        /// <summary>
        /// Same read as GetPoint but returns X and Y through ref parameters. For a 3D-backed shape,
        /// the Z and M values from GetPoint3DEx go to local variables that are then discarded.
        /// </summary>
        public override void GetPointEx(
            int _part ,
            int _pos ,
            ref double _x ,
            ref double _y
        )
        {
            LorlaRel.NDK.DRAROVEL_Point ptg ;
            double dummy1 = 0 ;
            double dummy2 = 0 ;

            if (FShape3D)
            {
              this.GetPoint3DEx(_part, _pos, ref _x, ref _y, ref dummy1, ref dummy2);
            }
            else
            {
              ptg.X = FPoints.ReadDouble(0);
              ptg.Y = FPoints.ReadDouble(8);

              if ((lockMode < LorlaRel.NDK.DRAROVEL_Lock.gisLockProjection) && (this.Layer != null))
                this.Layer.Project_Ref(ref ptg);

              _x = ptg.X;
              _y = ptg.Y;
            }
        }

        /// <summary>
        /// Reads the buffer with the same slot stepping as AddPoint3D. Z or M is returned as 0 when
        /// the dimension lacks it, and the result is projected through the layer unless projection
        /// is locked.
        /// </summary>
        public override LorlaRel.NDK.DRAROVEL_Point3D GetPoint3D(
            int _part ,
            int _pos
        )
        {
            LorlaRel.NDK.DRAROVEL_Point3D ptg ;

            if (FShape3D)
            {
              ptg.X = FPoints.ReadDouble(0);
              int offset = 8;
              ptg.Y = FPoints.ReadDouble(offset);

              if ((FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM) || (FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZ))
              {
                offset += 8;
                ptg.Z = FPoints.ReadDouble(offset);
              }
              else
                ptg.Z = 0;

              if ((FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeZM) || (FDimension == LorlaRel.NDK.DRAROVEL_DimensionType.gisDimensionTypeM))
              {
                offset += 8;
                ptg.M = FPoints.ReadDouble(offset);
              }
              else
                ptg.M = 0;

              if ((lockMode < LorlaRel.NDK.DRAROVEL_Lock.gisLockProjection) && (this.Layer != null))
                this.Layer.Project3D_Ref(ref ptg);
            }
            else
            {
              // The lock mode is raised to gisLockProjection around the 2D read so that GetPoint
              // returns unprojected values. The point is then projected once in 3D below; without
              // this it would be projected twice.
              LorlaRel.NDK.DRAROVEL_Lock al = lockMode ;
              lockMode = LorlaRel.NDK.DRAROVEL_Lock.gisLockProjection;
              ptg = tl.__Global.GisPoint3DFrom2D(GetPoint(_part, _pos));
              lockMode = al;

              if( ( lockMode < LorlaRel.NDK.DRAROVEL_Lock.gisLockProjection ) && ( this.Layer != null ) )
                this.Layer.Project3D_Ref( ref ptg ) ;
            }

            return ptg;
        }

        /// <summary>
        /// Counts 1 as soon as AddPart has allocated the buffer, even before a coordinate is
        /// written. GetPartSize bases its answer on IsEmpty instead.
        /// </summary>
        public override int GetNumPoints(
        )
        {
            return FPoints != null ? 1 : 0  ;
        }

        public override int GetNumParts(
        )
        {
            return FPoints != null ? 1 : 0  ;
        }

        public override int GetPartSize(
            int _part
        )
        {
            return IsEmpty ? 0 : 1 ;
        }

        /// <summary>
        /// Draws the marker or symbol at the point's screen position. It returns early for hidden,
        /// deleted or empty shapes, or a zero marker size. Canvas handles are released in the
        /// finally block on every path through the try, including the early returns.
        /// </summary>
        public override void Draw(
        )
        {
            if ((this.IsHidden || this.IsDeleted) || this.IsEmpty)
              return ;

            #region private var declaration

              int       smX = 0 ;
              int       smY = 0 ;
              int       iRadius ;
              LorlaRel.NDK.DRAROVEL_ParamsMarker prm ;
              System.Drawing.Bitmap bp ;
              int       patx, paty ;
              int       vx, vy ;
              double    xx, yy ;

            #endregion private var declaration

            LorlaRel.NDK.DRAROVEL_Viewer viewer = this.Viewer ;

            prm = this.Params.Marker;

            try
            {
              if( prm.Size == 0 )
                return ;

              #region calculate draw point

                // A non-positive zoom aborts the draw, since the screen-position arithmetic
                // multiplies by it.
                double zoom = viewer.Zoom;
                if (zoom <= 0)
                {
                  tr.__Global.Abort();
                }

                // vx and vy are pixel shifts, and xx and yy are world offsets that move the view's
                // left and top edges to zero. Y is offset from YMax because screen Y grows
                // downward. getScreenPoint combines them.
                vx = viewer.ViewportOffset.X + viewer.PrintShiftPt.X;
                vy = viewer.ViewportOffset.Y + viewer.PrintShiftPt.Y;

                xx = -viewer.Extent.XMin - viewer.Viewport.X;
                yy =  viewer.Extent.YMax - viewer.Viewport.Y;

                getScreenPoint(xx, zoom, vx, ref smX, yy, vy, ref smY);
                #endregion calculate draw point

              // Setting ignoreSmartSize forces a threshold of 0. The strict less-than test below
              // can never pass then, so no marker is skipped.
              double smartSize = ignoreSmartSize ? 0 : viewer.TwipsToPixels(prm.SmartSize);

              // With smart-size point drawing on, a marker falling within smartSize pixels of the
              // previously drawn one on both axes is skipped. For example, with smartSize 5, a
              // previous marker at (100,100) and the current one at (103,98), both differences are
              // under 5, so nothing is drawn.
              if (
                  (Layer is tl.DRAROVEL_LayerVector)
                  && Layer.smartSizePointsDrawing
                  &&
                  (
                      ( tr.__Global.Abs(   Layer.oldMarkerPointX - smX )  < smartSize )
                      &&
                      ( tr.__Global.Abs(   Layer.oldMarkerPointY - smY )  < smartSize )
                  )
                 )
                return ;

              #region draw

                if (null == prm.Symbol)
                {
                  bp = prm.Bitmap ;

                  if (
                    (
                      (prm.Pattern != LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsSolid)
                      &&
                      (prm.Pattern != LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsClear)
                    )
                    ||
                    (bp != null)
                  )
                  {
                    // For hatch patterns or bitmap fills, the brush origin is anchored to the
                    // shape's projected top-left corner so the pattern lines up. The modulo keeps
                    // the origin inside one tile; e.g. patx 21 with a 16-pixel bitmap gives 5, and
                    // hatch patterns use an 8-pixel tile.
                    LorlaRel.NDK.DRAROVEL_Extent ext = ProjectedExtent;
                    patx = (int)(tr.__Global.Round((ext.XMin + xx) * zoom) + vx);
                    paty = (int)(tr.__Global.Round((-ext.YMax + yy) * zoom) + vy);

                    // The Width*Height check guards the modulo against a zero-sized bitmap.
                    if (bp != null && bp.Width * bp.Height > 0)
                    {
                      viewer.Canvas.SetBrushOrgEx(patx % bp.Width, paty % bp.Height);
                    }
                    else
                      viewer.Canvas.SetBrushOrgEx(patx % 8, paty % 8);

                  }

                  // Marker size and outline width are in twips and are converted to pixels for the
                  // canvas.
                  iRadius = viewer.TwipsToPixels(prm.Size);

                  viewer.Canvas.SetFillBrush(prm.Color, prm.Bitmap, prm.Pattern);
                  viewer.Canvas.SetOutlinePen(prm.OutlineColor, 
                                              prm.OutlineStyle, 
                                              prm.OutlineBitmap, 
                                              prm.OutlinePattern, 
                                              viewer.TwipsToPixels( prm.OutlineWidth ) ) ;

                  drawMarker(iRadius, tr.__Global.Point(smX, smY)) ;
                }
                else
                {
                  prm.Symbol.Prepare(this.Viewer,
                                     prm.Size,
                                     prm.Color,
                                     prm.OutlineColor,
                                     prm.SymbolRotate,
                                     0,
                                     LorlaRel.NDK.DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter,
                                     true);
                  prm.Symbol.Draw(smX, smY);
                  prm.Symbol.Unprepare();

                  // A selected symbol gets a marker drawn over it with the extra flag set, since
                  // the symbol path otherwise draws no marker.
                  if( this.IsSelected )
                  {
                    iRadius = viewer.TwipsToPixels( prm.Size ) ;
                    drawMarker( iRadius, tr.__Global.Point( smX, smY ), true ) ;
                  }
                }

                // Remembers this marker's position so the next point's smart-size test compares
                // against it. Skipped points return earlier and do not update it.
                if (   (Layer is tl.DRAROVEL_LayerVector) && Layer.smartSizePointsDrawing )
                {
                  Layer.oldMarkerPointX = smX ;
                  Layer.oldMarkerPointY = smY ;
                }

                #endregion draw
            }
            finally
            {
                viewer.Canvas.ReleaseHandles();
            }
        }

        /// <summary>
        /// Both editing-point draws skip hidden, deleted or empty shapes before delegating to the
        /// shared helpers.
        /// </summary>
        public override void DrawEditingPoints(
        )
        {
            if ( (this.IsHidden || this.IsDeleted) || this.IsEmpty)
              return;

            drawEditingPointsWithoutLines() ;
        }

        public override void DrawEditingPointsEx(
        )
        {
            if ( (this.IsHidden || this.IsDeleted) || this.IsEmpty)
              return;

            drawEditingPointsWithLinesEx() ;
        }

        /// <summary>
        /// Measures from the stored point with GisLineLength and reports that same point as the
        /// projection, since a point is its own nearest location.
        /// </summary>
        public override double Distance2Part(
            LorlaRel.NDK.DRAROVEL_Point _ptg ,
            double _prec ,
            int _part ,
            ref LorlaRel.NDK.DRAROVEL_Point _proj
        )
        {
            LorlaRel.NDK.DRAROVEL_Point pt = this.GetPoint(0, 0);
            double sqrDist = tl.__Global.GisLineLength(pt, _ptg);
            _proj = pt;
            return sqrDist;
        }

        /// <summary>
        /// The centroid of a point shape is its projected coordinate.
        /// </summary>
        public override LorlaRel.NDK.DRAROVEL_Point Centroid(
        )
        {
            return this.GetPoint(0, 0);
        }

        /// <summary>
        /// The point is inside when its Euclidean distance from _center does not exceed _range, so
        /// a distance exactly equal to _range counts as inside. An empty shape is never inside.
        /// </summary>
        public override bool IsInsideCircle(
            LorlaRel.NDK.DRAROVEL_Point _center ,
            double _range ,
            LorlaRel.NDK.DRAROVEL_InsideType _itype
        )
        {
            LorlaRel.NDK.DRAROVEL_Point pt ;
            bool result ;

            if (this.IsEmpty)
            {
                return false;
            }

            result = true;

            pt = this.GetPoint(0, 0);
            if (tr.__Global.Sqrt(tr.__Global.Sqr(_center.X - pt.X) + tr.__Global.Sqr(_center.Y - pt.Y)) > _range)
                result = false;

            return result;
        }

        /// <summary>
        /// Tests the first point against the polygon with GisIsPointInsidePolygon. A null or empty
        /// polygon, or an empty point, gives false.
        /// </summary>
        public override bool IsInsidePolygon(
            LorlaRel.NDK.DRAROVEL_ShapePolygon _shape ,
            LorlaRel.NDK.DRAROVEL_InsideType _itype
        )
        {
            bool result ;

            if( ( _shape == null ) || ( this.IsEmpty ) || ( _shape.IsEmpty ) )
            {
                result = false;
                return result ;
            }

            result = tl.__Global.GisIsPointInsidePolygon(GetFirstPoint(), _shape);

              return result ;
        }

        /// <summary>
        /// Decides shared location by the other shape's type. A polygon must contain the point, an
        /// arc must be at distance exactly 0, and a point or any multipoint member in part 0 must
        /// match by GisIsSamePoint. Other types, null or empty shapes give false.
        /// </summary>
        public override bool IsCommonPoint(
            LorlaRel.NDK.DRAROVEL_Shape _shape
        )
        {
            int i;
            int j;
            bool rValue;

            if ((_shape == null) || (IsEmpty) || (_shape.IsEmpty))
              return false;

            rValue = false;

            switch (_shape.ShapeType)
            {
              case LorlaRel.NDK.DRAROVEL_ShapeType.gisShapeTypePolygon:
                if (tl.__Global.GisIsPointInsidePolygon(GetPoint(0, 0), _shape as LorlaRel.NDK.DRAROVEL_ShapePolygon))
                  rValue = true;
                break;

              case LorlaRel.NDK.DRAROVEL_ShapeType.gisShapeTypeArc:
                if (_shape.Distance(GetPoint(0, 0), 0) == 0)
                  rValue = true;
                break;

              case LorlaRel.NDK.DRAROVEL_ShapeType.gisShapeTypePoint:
                if (tl.__Global.GisIsSamePoint(_shape.GetPoint(0, 0), GetPoint(0, 0)))
                  rValue = true;
                break;

              case LorlaRel.NDK.DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                j = _shape.GetPartSize(0);
                for (i = 0; i <= j - 1; i++)
                  if (tl.__Global.GisIsSamePoint(_shape.GetPoint(0, i), GetPoint(0, 0)))
                  {
                    rValue = true;
                    break;
                  }
                break;

              default:
                rValue = false;
                break;
            }
            return rValue;
        }

        /// <summary>
        /// Every export method hands this shape to the matching point-specific global helper, which
        /// produces the text or fills the ref object.
        /// </summary>
        public override string ExportToGML(
        )
        {
            return tl.__Global.GisExportPointToGML(this);
        }

        public override string ExportToEWKT(
        )
        {
            return tl.__Global.GisExportPointToEWKT(this);
        }

        public override void ExportToEWKB(
            ref object _ewkb
        )
        {
            tl.__Global.GisExportPointToEWKB(this, ref _ewkb);
        }

        public override string ExportToWKT(
        )
        {
            return tl.__Global.GisExportPointToWKT(this);
        }

        public override void ExportToWKB(
            ref object _wkb
        )
        {
            tl.__Global.GisExportPointToWKB(this, ref _wkb);
        }

        public override void ExportToGDO(
            ref object _gdo
        )
        {
            tl.__Global.GisExportPointToGDO(this, ref _gdo);
        }

        public override void ExportToVAR(
            ref object _var
        )
        {
            tl.__Global.GisExportPointToVAR(this, ref _var);
        }

        public override string ExportToJSON(
        )
        {
            return tl.__Global.GisExportPointToJSON(this);
        }

        /// <summary>
        /// Returns the shared singleton so all point shapes report the same factory.
        /// </summary>
        public override LorlaRel.NDK.DRAROVEL_Shape.MetaClass GetMetaClass(
        )
        {
            return LorlaRel.NDK.DRAROVEL_ShapePoint.MetaClass.Instance;
        }

        /// <summary>
        /// Converts the stored point to integer screen pixels as trunc((x + offsetX) * zoom) +
        /// shiftX, with Y negated so larger world Y moves up. For example, x=10, offsetX=-5, zoom=2
        /// and shiftX=3 give 13, and y=4, offsetY=10, zoom=2 and shiftY=0 give 12.
        /// </summary>
        private void getScreenPoint(
            double _offsetX, double _zoom, int _shiftX, ref int _x, double _offsetY, int _shiftY, ref int _y
        )
        {
            double v1 ;
            double v2 ;
            double tx ;
            double ty ;
            LorlaRel.NDK.DRAROVEL_Point ptg ;

            v1 = 0 ;
            v2 = 0 ;
            tx = 0 ;
            ty = 0 ;
            // A 3D-backed shape reads through GetPoint3DEx, with Z and M landing in tx and ty,
            // which are then discarded. A 2D shape reads the buffer directly and projects it
            // unless projection is locked.
            if (FShape3D)
            {
              GetPoint3DEx(0, 0, ref v1, ref v2, ref tx, ref ty);
            }
            else
            {
              ptg.X = FPoints.ReadDouble(0);
              ptg.Y = FPoints.ReadDouble(8);

              if ((lockMode < LorlaRel.NDK.DRAROVEL_Lock.gisLockProjection) && (this.Layer != null))
                this.Layer.Project_Ref(ref ptg);

              v1 = ptg.X;
              v2 = ptg.Y;
            }

            // Trunc cuts toward zero rather than rounding, unlike the Round used for the brush
            // origin in Draw, so the two can differ by a pixel for the same coordinate.
            _x = (int)(tr.__Global.Trunc((v1 + _offsetX)*_zoom) + _shiftX);
            _y = (int)(tr.__Global.Trunc((-v2 + _offsetY)*_zoom) + _shiftY);
        }

    }

#pragma warning restore 1591
}
