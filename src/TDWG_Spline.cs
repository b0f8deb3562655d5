/*
 * Reads a spline from a drawing stream and hands its data to a shared drawing routine as a 3D
 * shape. ReadObject reads a scenario code first, then either fit data or knot and control data
 * depending on it. After that it reads any knots and control points the counts call for.
 * BuildShape passes all of these arrays with their counts to drawSpline, between the shape lock
 * and unlock. A nested MetaClass keeps one shared instance that reports the type and creates new
 * splines.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// TDWG_Spline class.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TDWG_Spline : TDWG_Object
    {
        /// <summary>
        /// Selects the field block that ReadObject reads: 2 for fit data, 1 for flags, tolerances
        /// and counts.
        /// </summary>
        private UInt32 splineScenario;
        private UInt32 splineDegree;
        private double fitTolerance;
        private TDWG_3D beginTangent;
        private TDWG_3D endTangent;
        private byte rational;
        private byte closed;
        private byte periodic;
        /// <summary>
        /// Read only in scenario 1, and passed to fld4BD for every control point.
        /// </summary>
        private byte weighted;
        private double knotTolerance;
        private double controlTolerance;
        /// <summary>
        /// knotCount and controlPointCount are set only in scenario 1. For other scenarios they
        /// keep their prior value, which is zero on a new object, so no knots or control points are
        /// read.
        /// </summary>
        private UInt32 knotCount;
        private TDWG_3D[] fitPoints;
        private UInt32 fitPointCount;
        private double[] knots;
        private UInt32 controlPointCount;
        private TDWG_4D[] controlPoints;

        public TDWG_Spline(TDWG_ObjectSuperType _superType) : base(_superType)
        {
        }

        public override void ReadObject()
        {
            readObjectHeader(   ) ;

            rdr.fldBS(  ref splineScenario ) ;
            rdr.fldBS(  ref splineDegree ) ;
            if( (splineScenario == 2) )
            {
                rdr.fldBD ( ref fitTolerance ) ;
                rdr.fld3BD( ref beginTangent ) ;
                rdr.fld3BD( ref endTangent ) ;

                rdr.fldBS( ref  fitPointCount) ;
                // SetLength sizes the array to the count before the loop fills each slot. A zero
                // count leaves fitPoints as it was.
                if( (fitPointCount > 0) )
                {
                    LorlaRel.RTL.__Global.SetLength ( ref fitPoints, 
                        (int)fitPointCount) ;
                    int stopFitPoint;int lastFitPoint;lastFitPoint = (int) (fitPointCount - 1) ;
                    int I = 0 ;
                    // Guarded because the do-while runs its body once before testing the stop
                    // value.
                    if( I<=lastFitPoint )
                    {
                        stopFitPoint = lastFitPoint + 1;
                        do{
                            rdr.fld3BD( ref fitPoints[ I ] ) ;
                            I = I + 1 ;
                            }while(!( I == stopFitPoint ) );
                    }
                }
            }
            if( (splineScenario == 1) )
            {
                rdr.fldB( ref rational ) ;
                rdr.fldB( ref closed ) ;
                rdr.fldB( ref periodic ) ;
                rdr.fldBD ( ref knotTolerance ) ;
                rdr.fldBD ( ref controlTolerance ) ;
                rdr.fldBL ( ref knotCount ) ;
                rdr.fldBL ( ref controlPointCount ) ;
                // weighted comes after both counts in the stream, yet it must be read before the
                // control points below, which take it as an argument.
                rdr.fldB( ref weighted  ) ;
            }
            // Knots and control points are read outside the scenario blocks, right after them, and
            // depend only on the counts.
            if( (knotCount > 0) )
            {
                LorlaRel.RTL.__Global.SetLength ( ref knots, 
                    (int)knotCount) ;
                int stopKnot;int lastKnot;lastKnot = (int) (knotCount - 1) ;
                int I = 0 ;
                if( I<=lastKnot )
                {
                    stopKnot = lastKnot + 1;
                    do{
                        rdr.fldBD ( ref knots[ I ] ) ;
                        I = I + 1 ;
                        }while(!( I == stopKnot ) );
                }
            }
            if( (controlPointCount > 0) )
            {
                LorlaRel.RTL.__Global.SetLength ( ref controlPoints, 
                    (int)controlPointCount) ;
                int stopControlPoint;int lastControlPoint;lastControlPoint = (int) (controlPointCount - 1) ;
                int I = 0 ;
                if( I<=lastControlPoint )
                {
                    stopControlPoint = lastControlPoint + 1;
                    do{
                        // Each control point is read as a 4D value, with the weighted flag given
                        // to fld4BD alongside it.
                        rdr.fld4BD( ref controlPoints[ I ], weighted ) ;
                        I = I + 1 ;
                        }while(!( I == stopControlPoint ) );
                }
            }

            readObjectTail()  ;
        }
		
        public override void BuildShape()
        {
            createShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
            // A fixed (0,0,1) direction is used as the transform, since no extrusion is read for
            // splines.
            setTransform( __Global.DWG3D(0, 0, 1) );

            shp.Lock( DRAROVEL_Lock.gisLockProjection  );
            shp.AddPart ();

            // drawSpline receives both the fit data and the control data with their counts. Arrays
            // that the scenario did not read stay at their default.
            drawSpline (controlPoints, controlPointCount, fitPoints, fitPointCount,	knots,	knotCount);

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
                get { return typeof(TDWG_Spline); }
            }
            
			static MetaClass() {
               fInstance = new MetaClass() ;
            }


			/// <summary>
			/// Creates a new object of this type.
			/// </summary>
			///
            public override object  @new (TDWG_ObjectSuperType _superType)  {return new TDWG_Spline  (_superType) ;}


        }

		#endregion Public Standard Methods

    }
}
