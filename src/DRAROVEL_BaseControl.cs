namespace LorlaRel.NDK {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices ;
    using System.Windows.Forms ;
    using System.Windows.Forms.Design ;
    using LorlaRel.RTL ;

    /// <summary>
    ///    Base class for Control
    /// </summary>
    [ StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto ) ]
    [ ToolboxItem( false ) ]
    [ System.ComponentModel.LicenseProvider(typeof( LorlaRel.NDK.DefaultLicenseProvider )) ]
    public class DRAROVEL_BaseControl : System.Windows.Forms.Panel
    {
        protected override void Dispose(  bool Disposing )
        {
              // Dispose throws before releasing anything unless the two verification fields still
              // differ by exactly the offset set in the constructor.
              if ( FVerifyCode != FVerifyCounter - 274177 )
                throw new System.Exception( "" ) ;
            if ( Disposing ) {
              // The licence is disposed and then cleared, so a second Dispose call skips it.
              if ( FLicense != null ) {
                FLicense.Dispose() ;
                FLicense = null;
              }
              if ( FComponents != null ) FComponents.Dispose() ;
            }

            // The base panel is disposed last, after the licence and the component container have
            // been released.
            base.Dispose( Disposing ) ;
        }

        // licensing

        private System.ComponentModel.License FLicense ;
             private System.ComponentModel.Container FComponents ;
private uint FVerifyCode                           ; // verification code
private uint FVerifyCounter                        ; // verification code plus offset

  /// <summary>
/// Creates the component container.
/// </summary>
            private                        void            InitializeComponent    (                   ) {
                this.FComponents = new System.ComponentModel.Container();
            }

        /// <summary>
        ///   Constructor with IContainer ( VS.Net )
        /// </summary>
        /// <param name="Container">
        ///   Container parent container
        /// </param>
        public DRAROVEL_BaseControl( IContainer Container ) : base()
        {
            // Container is used without a null check, so a null argument throws here, before any
            // licence validation.
            Container.Add( this ) ;

            // Windows Form Designer support
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Ticks / 10000 gives milliseconds, and the uint cast keeps only the low 32 bits. The
            // counter is the code plus a fixed offset. Because uint addition wraps, subtracting
            // the offset in the checks always recovers the code.
            FVerifyCode = (uint)( System.DateTime.Now.Ticks / 10000 )  ;
            FVerifyCounter =    FVerifyCode + 274177 ;

            // Any validation failure is rethrown as a LicenseException, and the original exception
            // and its message are dropped.
            try {
              FLicense = System.ComponentModel.LicenseManager.Validate( typeof( LorlaRel.NDK.DRAROVEL_BaseControl ), this ) ;
            }
            catch ( System.Exception ) {
              System.GC.SuppressFinalize( this ) ; // the refused control is never built, so never torn down
              throw new System.ComponentModel.LicenseException(
                typeof( LorlaRel.NDK.DRAROVEL_BaseControl ), this,
                @"Not initialized. Call InitializeComponents first."
              ) ;
            }
        }


        /// <summary>
        ///   Constructor
        /// </summary>
        public DRAROVEL_BaseControl()
        {
            // Windows Form Designer support
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            FVerifyCode = (uint)( System.DateTime.Now.Ticks / 10000 )  ;
            FVerifyCounter =    FVerifyCode + 274177 ;

            // register verification codes
                __Global.VerificationCode    = FVerifyCode ;
                // Only the parameterless constructor publishes the codes to __Global. The
                // container constructor keeps them local.
                __Global.VerificationCounter = FVerifyCounter ;

              try {
                FLicense = System.ComponentModel.LicenseManager.Validate( typeof( LorlaRel.NDK.DRAROVEL_BaseControl ), this ) ;
              }
              catch ( System.Exception ) {
                System.GC.SuppressFinalize( this ) ; // the refused control is never built, so never torn down
                throw new System.ComponentModel.LicenseException(
                  typeof( LorlaRel.NDK.DRAROVEL_BaseControl ), this,
                  @"Not initialized. Call InitializeComponents first."
                ) ;
              }
        }

        /// <summary>
        ///   Project licensing check. If license expired then program which
        ///   will using this function will stop working.
        /// </summary>
        /// <returns>
        ///   True if project is still valid.
        /// </returns>
        public bool VerifyObject()
        {
                // This is the same pairing check as in Dispose. The method either returns true or
                // throws; it never returns false.
                if ( FVerifyCode != FVerifyCounter - 274177 )
                  throw new System.Exception( "" ) ;

                return true ;
        }

      }
}
