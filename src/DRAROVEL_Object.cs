namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Root of the kernel classes that own resources. A subclass releases what it owns in an
    ///   override of doDestroy and then calls base.doDestroy. Dispose (also reached through
    ///   __Global.FreeObject) runs doDestroy once; a second Dispose does nothing.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_BaseObject : IDisposable
    {
        /// <summary>
        ///   Set once doDestroy has run, so that it never runs twice.
        /// </summary>
        private bool FDestroyed ;

        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_BaseObject()
        {
        }

        /// <summary>
        ///   Release the owned resources. Overrides free their own objects and then call the
        ///   inherited doDestroy.
        /// </summary>
        protected virtual void doDestroy()
        {
        }

        /// <summary>
        ///   Destroy the object (Delphi Free); the same as Dispose.
        /// </summary>
        public void Free()
        {
            Dispose() ;
        }

        /// <summary>
        ///   Release the owned resources by calling doDestroy once.
        /// </summary>
        public void Dispose()
        {
            if ( FDestroyed )
                return ;
            FDestroyed = true ;
            doDestroy() ;
            GC.SuppressFinalize( this ) ;
        }
    }

    /// <summary>
    ///   Base object with the full .NET dispose pattern: besides Dispose, an object that was never
    ///   disposed is released by the finalizer. doDestroy runs only on an explicit Dispose (the
    ///   owned managed objects may already be finalized when the finalizer runs); Dispose(bool)
    ///   is the hook for unmanaged resources that must be released in both cases.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_BaseObjectDisposable : IDisposable
    {
        /// <summary>
        ///   Set once the object has been disposed.
        /// </summary>
        private bool FDisposed ;

        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_BaseObjectDisposable()
        {
        }

        /// <summary>
        ///   Finalizer; releases only what Dispose(false) releases.
        /// </summary>
        ~DRAROVEL_BaseObjectDisposable()
        {
            Dispose( false ) ;
        }

        /// <summary>
        ///   Release the owned resources. Overrides free their own objects and then call the
        ///   inherited doDestroy.
        /// </summary>
        protected virtual void doDestroy()
        {
        }

        /// <summary>
        ///   Release resources.
        /// </summary>
        /// <param name="_disposing">
        ///   true on an explicit Dispose, false from the finalizer
        /// </param>
        protected virtual void Dispose( bool _disposing )
        {
            if ( FDisposed )
                return ;
            FDisposed = true ;
            if ( _disposing )
                doDestroy() ;
        }

        /// <summary>
        ///   Destroy the object (Delphi Free); the same as Dispose.
        /// </summary>
        public void Free()
        {
            Dispose() ;
        }

        /// <summary>
        ///   Release the owned resources.
        /// </summary>
        public void Dispose()
        {
            Dispose( true ) ;
            GC.SuppressFinalize( this ) ;
        }
    }

    /// <summary>
    ///   Common ancestor of the kernel objects; see DRAROVEL_BaseObject for the destroy pattern.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_Object : DRAROVEL_BaseObject
    {
        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_Object() : base()
        {
        }
    }

    /// <summary>
    ///   Common ancestor of the kernel objects that hold resources which must be released even
    ///   when the owner forgets to dispose them; see DRAROVEL_BaseObjectDisposable.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_ObjectDisposable : DRAROVEL_BaseObjectDisposable
    {
        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_ObjectDisposable() : base()
        {
        }
    }
}
