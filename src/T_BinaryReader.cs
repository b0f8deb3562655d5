namespace LorlaRel.NDK
{
    using System.IO;
    using System.Text;

    /// <summary>
    ///   Reader of the typed values of DRAROVEL_BaseStream. Values are little-endian, and a char
    ///   is one UTF-16 code unit of two bytes, as in the files the kernel reads. Disposing the
    ///   reader disposes the stream it reads; that stream disposes the reader in turn, so a
    ///   second Dispose does nothing.
    /// </summary>
    internal class T_BinaryReader : BinaryReader
    {
        private bool FDisposed ;

        public T_BinaryReader( Stream _stream ) : base( _stream, Encoding.Unicode )
        {
        }

        protected override void Dispose( bool _disposing )
        {
            if ( FDisposed )
                return ;
            FDisposed = true ;
            base.Dispose( _disposing ) ;
        }
    }

    /// <summary>
    ///   Writer of the typed values of DRAROVEL_BaseStream, the counterpart of T_BinaryReader.
    /// </summary>
    internal class T_BinaryWriter : BinaryWriter
    {
        private bool FDisposed ;

        public T_BinaryWriter( Stream _stream ) : base( _stream, Encoding.Unicode )
        {
        }

        protected override void Dispose( bool _disposing )
        {
            if ( FDisposed )
                return ;
            FDisposed = true ;
            base.Dispose( _disposing ) ;
        }
    }
}
