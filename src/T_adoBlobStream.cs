/*
 * Exposes one field of an ADO recordset's current record as a read-only stream. Each Read fetches
 * the field's whole value again and copies bytes from a tracked position. Seek moves that
 * position, measuring End from the field's ActualSize. Write throws, and Eof always returns false,
 * so callers find the end when Read returns 0.
 */
using System; 
using System.IO;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;
using LorlaRel.NDK;

#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 0219

namespace LorlaRel.NDK
{
    /// <summary>
    /// Read-only stream over a blob field of an ADO recordset.
    /// </summary>
    [StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_adoBlobStream : 
        DRAROVEL_Stream
    {
        #region private
            #region internals

                /// <summary>
                /// Column name looked up on every Read and Seek.
                /// </summary>
                private string      OBJECT_NAME ;
                /// <summary>
                /// Supplies the bytes from its current record; moving it changes what Read returns
                /// but keeps the position.
                /// </summary>
                private ADODB.Recordset  RECORDSET  ;
                /// <summary>
                /// Byte offset into the field value, starting at 0.
                /// </summary>
                private int         streamPosition  ;

            #endregion // internals
        #endregion private

    #region public
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_rs">recordset object</param>
        /// <param name="_field">blob field</param>
        public T_adoBlobStream(
            ADODB.Recordset _rs,
            string _field
        )
			:base()
        {
            OBJECT_NAME = _field ;
            RECORDSET = _rs ;
        }

        /// <inheritdoc/>
        public override int Read(
            byte[] _buffer,
            int _offset,
            int _count
        )
        {
            byte[] buf ;
            Object chunk = LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0, _count - 1 },
                                      (int)VarEnum.VT_R8 ) ;
            // The full value is re-read on every call.
            chunk = RECORDSET.Fields[ OBJECT_NAME ].Value ;
            buf = chunk as byte[] ;
            // A non-byte[] value or a position at or past the end returns 0.
            if ( ( buf == null ) || ( streamPosition >= buf.Length ) )
              return 0 ;
            // Example: a 10-byte value, position 8 and count 4 copy 2 bytes.
            int cnt = Math.Min( buf.Length - streamPosition, _count ) ;
            Buffer.BlockCopy( buf, streamPosition, _buffer, _offset, cnt ) ;
            streamPosition += cnt ;

            return cnt ;
        }

        /// <inheritdoc/>
        public override void Write(
            byte[] _buffer,
            int _offset,
            int _count
        )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ) ) ;
        }

        /// <inheritdoc/>
        public override long Seek(
            long _offset,
            SeekOrigin _origin
        )
        {
            switch (_origin)
			{
			case SeekOrigin.Begin:
				// The offset is cast to int without a range check.
				streamPosition = (int)_offset;
				break;

			case SeekOrigin.Current:
				streamPosition += (int)_offset;
				break;

			case SeekOrigin.End:
				// Example: ActualSize 10 and offset -2 give position 8.
				streamPosition = RECORDSET.Fields[ OBJECT_NAME ].ActualSize + (int)_offset;
				break;
			}
            return streamPosition ;
        }

        /// <inheritdoc/>
        public override bool Eof()
        {
            return false ;
        }

    #endregion public

}
}
