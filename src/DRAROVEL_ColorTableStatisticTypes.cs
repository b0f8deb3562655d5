using System;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Structure defining the dataset for each color table entry.
	/// </summary>
	public struct T_colorTable
	{
		/// <summary>
		/// Entry (Color) number.
		/// </summary>
		internal Int32       iColor;
		/// <summary>
		/// The (RGB) color value of an entry.
		/// </summary>
		internal TRGBQuad    oEntry;
	}

	/// <summary>
	/// Structure defining an image statistics dataset.
	/// </summary>
	public struct T_statisticDataset
	{
		/// <summary>
		/// Minimal value of a dataset.
		/// </summary>
		internal double min ;
		/// <summary>
		/// Maximum value of a dataset.
		/// </summary>
		internal double max ;
		/// <summary>
		/// Mean of a dataset.
		/// </summary>
		internal double mean ;
		/// <summary>
		/// Standard deviation of a dataset.
		/// </summary>
		internal double std ;
	}
}
