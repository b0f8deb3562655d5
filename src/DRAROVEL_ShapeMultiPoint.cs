/*
 * Clips a multipoint shape to a rectangular extent and provides the factory for creating
 * multipoints without naming the class. The 2D and 3D clip methods follow the same path. They test
 * the extent relation, build a locked copy that carries this shape's fields and params, fill it
 * from part 0 point by point, and then unlock it or free it. getSmartSize reads the marker size
 * either from a named attribute field or from the marker params. The MetaClass keeps one shared
 * instance that GetMetaClass in the companion partial returns.
 */
using System;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_ShapeMultiPoint: DRAROVEL_Shape
    {
        #region "class methods"
        protected internal override int getSmartSize() {
            int res = 0;
            DRAROVEL_ParamsMarker pm = Params.Marker ;

            // A non-empty SmartSizeField takes priority over pm.SmartSize. The field value is
            // converted through a string, so a value of 12.0 or text such as "abc" makes StrToInt
            // throw, and the catch turns that into size 0 rather than letting it propagate.
            if (!string.IsNullOrEmpty(pm.SmartSizeField))
            {
                try
                {
                    res = LorlaRel.RTL.__Global.StrToInt(__Global.VarToString(GetField(pm.SmartSizeField)));
                    return res;
                }
                catch(Exception) {
                    return 0;
                }
            }
            else
                return pm.SmartSize ;
        }

        /// <summary>
        /// A multipoint keeps all its points in a single part, so every part starts at offset 0.
        /// </summary>
        protected internal override int getPartOffset( int _part ) {
            return 0;
        }

        protected internal override void setPoint( int _part, int _pos, DRAROVEL_Point _ptg ) {
        }

        protected internal override void setPoint3D( int _part, int _pos, DRAROVEL_Point3D _ptg ) {
        }

        protected internal override DRAROVEL_Shape getIntersectInternal( DRAROVEL_Extent _extent, // Extent against which Shape clipping should take place
                                                                   bool        _lockInternal2// if true use gisLockInternal2 for Shape to be
                                                                                            // created; otherwise use gisLockInternal
                                             )
        {
            DRAROVEL_Shape res = null;
            DRAROVEL_Point ptg;

            res = null;

            // The full-inside case needs no per-point test, so every point of part 0 is copied
            // unchanged.
            if ( IsInsideExtent( _extent, DRAROVEL_InsideType.gisInsideTypeFull ) )
            {
                res = new DRAROVEL_ShapeMultiPoint( null, null, false, Uid, Layer );
                __Global.copy_Fields ( this, res ) ;
                __Global.copy_Params ( this, res ) ;
                // The lock is set before any point is added because AddPoint reprojects only while
                // lockMode is below gisLockProjection and grows the extent only at gisLockNone.
                if ( _lockInternal2 )
                    res.Lock ( DRAROVEL_Lock.gisLockInternal2 );
                else
                    res.Lock( DRAROVEL_Lock.gisLockInternal ) ;
                // AddPart comes first because it resets the point counter that AddPoint later
                // increments.
                res.AddPart();
                for ( int i = 0; i <= GetPartSize(0) - 1; i ++ ){
                    res.AddPoint( GetPoint( 0, i ) );
                }
                res.Unlock() ;
                return res;
            }
            else if ( IsInsideExtent( _extent, DRAROVEL_InsideType.gisInsideTypePartial  ) )
            {
                res = new DRAROVEL_ShapeMultiPoint( null, null, false, Uid, Layer );
                __Global.copy_Fields ( this, res ) ;
                __Global.copy_Params ( this, res ) ;
                if ( _lockInternal2 )
                    res.Lock ( DRAROVEL_Lock.gisLockInternal2 );
                else
                    res.Lock( DRAROVEL_Lock.gisLockInternal ) ;
                res.AddPart();
                for ( int i = 0; i <= GetPartSize(0) - 1; i ++ )
                {
                    ptg = GetPoint( 0, i );
                    // The bounds are inclusive. For an extent of 0..10 on both axes, (10,0) and
                    // (5,5) are kept and (12,3) is dropped.
                    if ( (ptg.X <= _extent.XMax) && ( ptg.X >= _extent.XMin ) &&
                         (ptg.Y <= _extent.YMax) && ( ptg.Y >= _extent.YMin) )
                    {
                        res.AddPoint( ptg );
                    }
                }
                // When no point survived, the new shape is freed and whatever FreeObject leaves in
                // obj is returned in place of an empty shape.
                if ( !res.IsEmpty)
                {
                    res.Unlock();
                    return res;
                }
                else
                {
                    object obj = res;
                    __Global.FreeObject( ref obj );
                    res = (DRAROVEL_Shape)obj;
                    return res;
                }
            }

            return res;
        }
        /// <summary>
        /// Mirrors getIntersectInternal. The copy is created with this shape's Dimension, so Z and
        /// M survive through AddPoint3D.
        /// </summary>
        protected internal override DRAROVEL_Shape getIntersectInternal3D( DRAROVEL_Extent _extent, // Extent against which Shape clipping should take place
                                                                     bool        _lockInternal2// if true use gisLockInternal2 for Shape to be
                                                                                                // created; otherwise use gisLockInternal
                                             )
        {
            DRAROVEL_Shape res = null;
            DRAROVEL_Point3D ptg;

            res = null;

            if ( IsInsideExtent( _extent, DRAROVEL_InsideType.gisInsideTypeFull ) )
            {
                res = new DRAROVEL_ShapeMultiPoint( null, null, false, Uid, Layer, Dimension);
                __Global.copy_Fields ( this, res ) ;
                __Global.copy_Params ( this, res ) ;
                if ( _lockInternal2 )
                    res.Lock ( DRAROVEL_Lock.gisLockInternal2 );
                else
                    res.Lock( DRAROVEL_Lock.gisLockInternal ) ;
                res.AddPart();
                for ( int i = 0; i <= GetPartSize(0) - 1; i ++ ){
                    res.AddPoint3D( GetPoint3D( 0, i ) );
                }
                res.Unlock() ;
                return res;
            }
            else if ( IsInsideExtent( _extent, DRAROVEL_InsideType.gisInsideTypePartial  ) )
            {
                res = new DRAROVEL_ShapeMultiPoint( null, null, false, Uid, Layer, Dimension);
                __Global.copy_Fields ( this, res ) ;
                __Global.copy_Params ( this, res ) ;
                if ( _lockInternal2 )
                    res.Lock ( DRAROVEL_Lock.gisLockInternal2 );
                else
                    res.Lock( DRAROVEL_Lock.gisLockInternal ) ;
                res.AddPart();
                for ( int i = 0; i <= GetPartSize(0) - 1; i ++ )
                {
                    ptg = GetPoint3D( 0, i );
                    // Only X and Y are tested, so Z and M never cause a point to be dropped.
                    if ( (ptg.X <= _extent.XMax) && ( ptg.X >= _extent.XMin ) &&
                         (ptg.Y <= _extent.YMax) && ( ptg.Y >= _extent.YMin) )
                    {
                        res.AddPoint3D( ptg );
                    }
                }
                if ( !res.IsEmpty)
                {
                    res.Unlock();
                    return res;
                }
                else
                {
                    object obj = res;
                    __Global.FreeObject( ref obj );
                    res = (DRAROVEL_Shape)obj;
                    return res;
                }
            }

            return res;
        }
        #endregion

        #region METACLASS
          /// <summary>
          /// Factory that lets shapes of this type be created through the shared DRAROVEL_Shape
          /// metaclass without naming the concrete class.
          /// </summary>
          public class MetaClass: DRAROVEL_Shape.MetaClass{
              /// <summary>
              /// Factory registered for multipoint shapes. The shared fInstance is what
              /// GetMetaClass returns, so callers can create instances through the base metaclass.
              /// </summary>
              public MetaClass(){
                }

              internal static readonly MetaClass fInstance = new MetaClass();

              public static MetaClass Instance { get { return fInstance; } }

              public override Type ActualType { get { return typeof(DRAROVEL_ShapeMultiPoint) ; } }

              public object @new(){
                  return new DRAROVEL_ShapeMultiPoint ();
              }

              /// <summary>
              /// Plain overload for the five-argument form. It leaves the dimension to the
              /// five-argument constructor, which passes gisDimensionTypeUnknown.
              /// </summary>
              public object @new(DRAROVEL_Shape _source , DRAROVEL_Bytes _ptr , bool _mapped , int _uid , DRAROVEL_LayerVector _layer){
                  return new DRAROVEL_ShapeMultiPoint ( _source , _ptr , _mapped , _uid , _layer );
              }
              public override object @new(DRAROVEL_Shape _source , DRAROVEL_Bytes _ptr , bool _mapped , 
                                                               int _uid , DRAROVEL_LayerVector _layer ,
                                                               DRAROVEL_DimensionType _dim )
              {
                  return new DRAROVEL_ShapeMultiPoint ( _source , _ptr , _mapped ,
                                                                 _uid , _layer , _dim ) ;
              }

              public override object @new(DRAROVEL_DimensionType _dim )
              {
                  return new DRAROVEL_ShapeMultiPoint ( _dim );
              }
          }
        #endregion META CLASS
     }

}
