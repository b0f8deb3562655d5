namespace LorlaRel.NDK
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Class which provides merging to the vector layer.
    /// </summary>
    [SuppressMessage( "Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses" )]
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class DRAROVEL_LayerVectorMergeHelper : DRAROVEL_LayerVector
    {
        /// <summary>
        /// Importing the target's structure keeps this buffer's fields matching the target so the
        /// merge carries attribute values over.
        /// </summary>
        protected void setLayer( DRAROVEL_LayerVector _layer )
        {
            layer = _layer;
            ImportStructure( layer ) ;
        }
        #region Public

            /// <summary>
            /// Destroy the class object.
            /// </summary>
            protected override void doDestroy()
            {
                // Pending buffered shapes are flushed before teardown so shapes not yet committed
                // are not lost.
                SaveData();
                base.doDestroy();
            }

            /// <summary>
            /// Standard constructor.
            /// </summary>
            public DRAROVEL_LayerVectorMergeHelper()
            {
                // Default batch size; no target layer is set, so SaveData only clears the buffer
                // until Layer is assigned.
                threshold = 100;
                layer     = null;
            }

            /// <summary>
            /// Standard constructor
            /// </summary>
            /// <param name="_layer">
            /// Layer where the data should be merged.
            /// </param>
            /// <param name="_threshold">
            /// Number of shape to be written into the cache before to run SaveData.
            /// </param>
            public DRAROVEL_LayerVectorMergeHelper(DRAROVEL_LayerVector _layer,
                                               int              _threshold
                                              )
            {
                threshold=_threshold;
                layer     = _layer;
                ImportStructure( layer ) ;
            }

            /// <summary>
            ///  Check if shape cache is full and if yes, shapes are merged
            ///  into the attached layer.
            /// </summary>
            public void Commit()
            {
                // Call after each added shape; with threshold 100, the merge runs once the buffer
                // holds 100 shapes and the buffer is then emptied. A threshold of zero or less
                // merges on every call.
                if (this.Items.Count>=threshold)
                    SaveData();
            }

            /// <summary>
            /// See <see cref="DRAROVEL_LayerVector.SaveData">DRAROVEL_LayerVector.SaveData</see>.
            /// </summary>
            public override void SaveData()
            {
                // Merges all buffered shapes over the whole world extent with no shape type
                // filter.
                if (layer!=null)
                  layer.MergeLayer(this, __Global.GisWholeWorld() , DRAROVEL_ShapeType.gisShapeTypeUnknown , "" , false , false );

                // The buffer is cleared even when no target layer is set, so shapes added without
                // a target are dropped.
                RevertShapes();
            }
        #endregion Public

        #region Properties

            /// <summary>
            /// Layer where data should be merged.
            /// </summary>
            public DRAROVEL_LayerVector Layer
            {
                get {return layer;}
                // Setting a layer also imports its structure into this buffer.
                set {setLayer( value );}
            }

            /// <summary>
            /// Number of shape to be written into the cache before to run SaveData.
            /// </summary>
            public int Threshold
            {
                get {return threshold;}
                // A new value only takes effect on the next Commit; shapes already buffered are
                // not flushed by this setter.
                set {threshold=value;}
            }

            public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
            {
                return MetaClass.Instance;
            }

            /// <summary>
            /// Metaclass lets the layer framework create this helper by type without naming the
            /// constructor directly.
            /// </summary>
            public class MetaClass : DRAROVEL_LayerVector.MetaClass
            {
                internal static readonly MetaClass fInstance = new MetaClass();


                public static MetaClass Instance
                {
                    get
                    {
                        return fInstance;
                    }
                }

                public override Type ActualType
                {
                    get
                    {
                        return typeof(DRAROVEL_LayerVectorMergeHelper);
                    }
                }

                public override Object @new()
                {
                    // The parameterless form yields a helper with no target layer and a threshold
                    // of 100.
                    return new DRAROVEL_LayerVectorMergeHelper();
                }

                public Object @new(DRAROVEL_LayerVector _layer, int _threshold)
                {
                    return new DRAROVEL_LayerVectorMergeHelper(_layer, _threshold);
                }


            }
        #endregion Properties

        #region Private
            private int threshold;
            private DRAROVEL_LayerVector layer;
        #endregion Private. Users should not use those things!
    }
}
