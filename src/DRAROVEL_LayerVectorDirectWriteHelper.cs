namespace LorlaRel.NDK
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Class which provides fast direct writing into
    /// vector layer file. Import of data
    /// is much faster by using this class. Users should be
    /// aware that creating an empty layer file with SetCSByEPSG
    /// method or by using another layers InitializeDirectWrite
    ///  of another layer. To repair any missuses the layer should be reopened
    /// </summary>
    [SuppressMessage( "Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses" )]
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class DRAROVEL_LayerVectorDirectWriteHelper
    {

        #region Public

            /// <summary>
            /// Standard constructor.
            /// </summary>
            /// <param name="_layer">
            /// Layer where the data should be written.
            /// </param>
            public DRAROVEL_LayerVectorDirectWriteHelper(DRAROVEL_LayerVector _layer)
            {
                // No direct-write state is set up here; Build must be called before AddShape and
                // Close after the last shape.
                layer = _layer;
            }

            /// <summary>
            /// Add new shape using direct mode of track functionality on the layer.
            /// </summary>
            /// <param name="_shape">
            /// shape to be added
            /// </param>
            public void AddShape( DRAROVEL_Shape _shape )
            {
                // Writes straight to the file without buffering; Build must already have prepared
                // the file header.
                Layer.WriteShapeDirect( _shape ) ;
            }

            /// <summary>
            /// Initialize layer file header to be prepared for fast writing. Usually
            /// it is equivalent to create empty layer using SetCSByEPSG and open it.
            /// By using this method is is not necessary to recreate the layer.
            /// </summary>
            /// <param name="_path">
            /// directory or file path
            /// </param>
            /// <param name="_extent">
            /// extent of layer.
            /// Must match with size defined by the file type,
            /// because no check will be performed on process to avoid loosing
            /// any performance.
            /// </param>
            /// <param name="_type">
            /// shape type
            /// </param>
            /// <param name="_dim">
            /// dimension type
            /// </param>
            public void Build(String _path,
                            DRAROVEL_Extent     _extent,
                            DRAROVEL_ShapeType  _type,
                            DRAROVEL_DimensionType _dim
                           )
            {
                // The extent is not checked against the file type, so a mismatched extent goes
                // straight into the header.
                Layer.InitializeDirectWrite( _path, _extent, _type, _dim ) ;
            }

            /// <summary>
            /// Finalize direct writing into the layer file.
            /// </summary>
            public void Close()
            {
                // Completes the file started by Build; shapes written after this call are outside
                // the finished file.
                Layer.FinalizeDirectWrite() ;
            }
        #endregion Public

        #region Properties

            /// <summary>
            /// Assigned vector layer attached to this class.
            /// </summary>
            public DRAROVEL_LayerVector  Layer          { get{ return layer; } }

        #endregion Properties

        #region Private
            DRAROVEL_LayerVector layer ;
        #endregion Private  // Users should not use those things!
    }
}
