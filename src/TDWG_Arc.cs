/*
 * Reads a circular arc from a drawing stream and turns it into a 3D polyline shape. ReadObject
 * fills the center, radius, thickness, extrusion and the two angles between the shared header and
 * tail reads. BuildShape then uses those fields to emit an exact start point, one point per whole
 * degree in between, and an exact end point. Every point is passed through the transform set from
 * the extrusion. A nested MetaClass holds one shared instance that reports the type and creates
 * new arcs.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// TDWG_Arc class.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TDWG_Arc : TDWG_Object
    {
        private TDWG_3D arcCenter;
        private double arcRadius;
        private double arcThickness;
        /// <summary>
        /// Start and end angles are in radians, as BuildShape converts them with 180/π. When the
        /// start is greater than the end, the arc is drawn through zero.
        /// </summary>
        private double arcStartAngle;
        private double arcEndAngle;
        /// <summary>
        /// The extrusion direction is given to setTransform, so every point built in BuildShape
        /// goes through transformPtg with it.
        /// </summary>
        private TDWG_3D arcExtrusion;

        public TDWG_Arc(TDWG_ObjectSuperType _superType) : base(_superType)
        {
        }

        public override void ReadObject()
        {
            readObjectHeader();

            // Fields are read in the stream's fixed order. Each rdr call takes the next field, so
            // swapping any two would misread the later fields and the tail.
            rdr.fld3BD(ref arcCenter);
            rdr.fldBD(ref arcRadius);
            rdr.fldBT(ref arcThickness);
            rdr.fldBE(ref arcExtrusion);
            rdr.fldBD(ref arcStartAngle);
            rdr.fldBD(ref arcEndAngle);

            readObjectTail();
        }
		
        public override void BuildShape()
        {
            createShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
            // The transform is set before any point is added, so the transformPtg calls below
            // apply the extrusion.
            setTransform( arcExtrusion );

            shp.Lock( DRAROVEL_Lock.gisLockProjection  );
            shp.AddPart ();

            int    I ;
            double N ;
            double startRad ;
            double endRad ;
            TDWG_3D P1 ;
            int startAngle ;
            int sweepAngle ;

            // Only one 2π is added or removed, which brings values in (-2π, 4π) into [0, 2π]. For
            // example, -0.5 becomes about 5.78.
            if( (arcStartAngle < 0) )
                startRad =  arcStartAngle + __Global.TWOPI ;
            else if( (arcStartAngle > __Global.TWOPI) )
                startRad =  arcStartAngle - __Global.TWOPI ;
            else
                startRad =  arcStartAngle ;
            if( (arcEndAngle < 0) )
                endRad =  arcEndAngle + __Global.TWOPI ;
            else if( (arcEndAngle > __Global.TWOPI) )
                endRad =  arcEndAngle - __Global.TWOPI ;
            else
                endRad =  arcEndAngle ;

            // Both ends are rounded to whole degrees to drive the integer steps. sweepAngle holds
            // the rounded end angle, not a span.
            startAngle =  (int)LorlaRel.RTL.__Global.Round (startRad * 180 / Math.PI) ;
            sweepAngle =  (int)LorlaRel.RTL.__Global.Round (endRad * 180 / Math.PI) ;
            // In this branch the start is not past the end, so the points run upward without
            // crossing zero.
            if( (startRad <= endRad) )
            {
                N =  startRad ;
                P1 =  __Global.DWG3D (arcCenter.x  +  arcRadius * (double)Math.Cos (N),  arcCenter.y  +  arcRadius * (double)Math.Sin (N),  arcCenter.z) ;
                shp.AddPoint3D ( transformPtg( P1 ) );
                I =  1 ;
                int stopStep;int lastStep;lastStep = sweepAngle - startAngle ;
                if( I<=lastStep )
                {
                    stopStep = lastStep + 1;
                    do{
                        N =  (startAngle + I) * Math.PI / 180 ;
                        P1 =  __Global.DWG3D (arcCenter.x  +  arcRadius * (double)Math.Cos (N),  arcCenter.y  +  arcRadius * (double)Math.Sin (N),  arcCenter.z) ;
                        shp.AddPoint3D ( transformPtg( P1 ) );
                        I = I + 1 ;
                        }while(!( I == stopStep ) );
                }
                N =  endRad ;
                P1 =  __Global.DWG3D (arcCenter.x  +  arcRadius * (double)Math.Cos (N),  arcCenter.y  +  arcRadius * (double)Math.Sin (N),  arcCenter.z) ;
                shp.AddPoint3D ( transformPtg( P1 ) );
            }
            else
            {
                N =  startRad ;
                P1 =  __Global.DWG3D (arcCenter.x  +  arcRadius * (double)Math.Cos (N),  arcCenter.y  +  arcRadius * (double)Math.Sin (N),  arcCenter.z) ;
                shp.AddPoint3D ( transformPtg( P1 ) );
                I =  1 ;
                // This branch handles an arc that wraps through zero. For 350° to 20°, this first
                // loop adds points from 351° to 359°.
                int stopStepBeforeZero;int lastStepBeforeZero;lastStepBeforeZero = 360 - startAngle - 1 ;
                if( I<=lastStepBeforeZero )
                {
                    stopStepBeforeZero = lastStepBeforeZero + 1;
                    do{
                        N =  (startAngle + I) * Math.PI / 180 ;
                        P1 =  __Global.DWG3D (arcCenter.x  +  arcRadius * (double)Math.Cos (N),  arcCenter.y  +  arcRadius * (double)Math.Sin (N),  arcCenter.z) ;
                        shp.AddPoint3D ( transformPtg( P1 ) );
                        I = I + 1 ;
                        }while(!( I == stopStepBeforeZero ) );
                }
                I =  360 - startAngle + 1 ;
                int stopStepAfterZero;int lastStepAfterZero;lastStepAfterZero = 360 - startAngle + sweepAngle ;
                if( I<=lastStepAfterZero )
                {
                    stopStepAfterZero = lastStepAfterZero + 1;
                    do{
                        N =  (I - (360 - startAngle)) * Math.PI / 180 ;
                        P1 =  __Global.DWG3D (arcCenter.x  +  arcRadius * (double)Math.Cos (N),  arcCenter.y  +  arcRadius * (double)Math.Sin (N),  arcCenter.z) ;
                        shp.AddPoint3D ( transformPtg( P1 ) );
                        I = I + 1 ;
                        }while(!( I == stopStepAfterZero ) );
                }
                // The exact end angle is added last, so the polyline ends on the true endpoint
                // rather than on the rounded degree.
                N =  endRad ;
                P1 =  __Global.DWG3D (arcCenter.x  +  arcRadius * (double)Math.Cos (N),  arcCenter.y  +  arcRadius * (double)Math.Sin (N),  arcCenter.z) ;
                shp.AddPoint3D ( transformPtg( P1 ) );
            }

            // Unlock pairs with the Lock above and runs before base.BuildShape finishes the shape.
            shp.Unlock(   ) ;
            base.BuildShape()  ;
        }

        public override TDWG_Object.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        
		#region Public Standard Methods
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		new public class MetaClass : TDWG_Object.MetaClass
		{
			/// <summary>
			/// Standard MetaClass instance.
			/// </summary>
			///
			internal static readonly MetaClass fInstance;

            /// <summary>
			/// A standard constructor.
			/// </summary>
			///
            public MetaClass() : base() {
            }

            /// <summary>
			/// Instance of MetaClass
			/// </summary>
			public static MetaClass Instance {
                get { return fInstance; }
            }

            /// <summary>
			/// An actual type of the object. Must be overriden in
			/// object's MetaClass.
			/// </summary>
			public override Type ActualType{
                get { return typeof(TDWG_Arc); }
            }
            
			static MetaClass() {
               fInstance = new MetaClass() ;
            }

			/// <summary>
			/// Creates a new object of this type.
			/// </summary>
			///
            public override object  @new (TDWG_ObjectSuperType _superType)  {return new TDWG_Arc  (_superType) ;}

        }

		#endregion Public Standard Methods

    }
}
