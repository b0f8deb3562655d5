namespace LorlaRel.NDK
{
    using System ;
    using System.Runtime.InteropServices ;
#if NETFX_30 || NETFX_40 || NETFX_45 || NETFX_46 || NETFX_47 || NETFX_48 || NETFX_50 || NETFX_60
    using System.Diagnostics.CodeAnalysis;
#endif

    /// <summary>
    /// LayerSqlGmSdoOci class is a background class for the DRAROVEL_LayerSqlGmSdoOci <see cref="LorlaRel.NDK.DRAROVEL_LayerSqlGmSdoOci"/>.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public  class DRAROVEL_LayerSqlGmSdoOci
        : DRAROVEL_LayerSqlGmSdoAbstract
    {

        #region Constructors

        /// <summary>
        /// Layer constructor.
        /// </summary>
        public DRAROVEL_LayerSqlGmSdoOci(
        )
          : base()
        {
            oGisDb = new DRAROVEL_DbOci();
        }

        #endregion Constructors

        #region Public

        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
        )
        {
          return MetaClass.Instance;
        }

#region MetaClass
    /// <summary>
    /// Meta class for DRAROVEL_LayerSqlGmSdoOci
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public  class MetaClass
        : DRAROVEL_LayerSqlGmSdoAbstract.MetaClass
    {
        internal static readonly MetaClass fInstance
             = new MetaClass()
             ;

        /// <summary>
        /// Public constructor.
        /// </summary>
        public MetaClass(
        )
            : base()
        {
        }

        /// <summary>
        /// Shared meta class instance.
        /// </summary>
        public static new MetaClass Instance
        {
            get
            {
                return fInstance;
            }
        }

        /// <inheritdoc/>
        public override System.Type ActualType
        {
          get
          {
              return typeof (DRAROVEL_LayerSqlGmSdoOci);
          }
        }

        /// <inheritdoc/>
        public override object @new(
        )
        {
            return new DRAROVEL_LayerSqlGmSdoOci();
        }
    }
#endregion

        #endregion Public
    }

}
