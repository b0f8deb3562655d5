/*
 * Holds six double statistics, filled back to back from a stream as minimum, maximum, mean,
 * median, mode and standard deviation.
 */
namespace LorlaRel.NDK
{
	internal struct DRAROVEL_FileIMG_Esta_Statistics
	{
		#region Private declaration

		/* statistics, minimum
        */
		internal double minimum;

		/* statistics, maximum
        */
		internal double maximum;

		/* statistics, mean
        */
		internal double mean;

		/* statistics, median
        */
		internal double median;

		/* statistics, mode
        */
		internal double mode;

		/* statistics, standard deviation
        */
		internal double stddev;

		#endregion Private declaration

		#region Public methods

		/// <summary>
		/// Reads each field as 8 bytes in declaration order and returns the sum of the Read
		/// results, which is 48 when every call returns 8.
		/// </summary>
		internal int Read( DRAROVEL_BaseStream _stream )
		{
			int rsize = 0;

			// The field order here must match the stream's layout.
			rsize  = _stream.Read( ref minimum, 8 );
			rsize += _stream.Read( ref maximum, 8 );
			rsize += _stream.Read( ref mean, 8 );
			rsize += _stream.Read( ref median, 8 );
			rsize += _stream.Read( ref mode, 8 );
			rsize += _stream.Read( ref stddev, 8 );

			return rsize;
		}

		#endregion Public methods
	}
}
