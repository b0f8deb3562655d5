using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Runtime = LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Layer responsible for ECW file format (Enhanced Compression Wavelet).
	/// </summary>
	public partial class DRAROVEL_LayerECW : DRAROVEL_LayerPixel
	{
		#region private

		/// <summary>
		///   State of viewing file.
		/// </summary>
		public struct T_viewState
		{
			/// <summary>
			///   Last first call.
			/// </summary>
			public bool firstCall;
			
			/// <summary>
			///   Last line read.
			/// </summary>
			public int linesRead;
			
			/// <summary>
			///   Lines needed to read.
			/// </summary>
			public int linesNeeded;
			
			/// <summary>
			///   Line length in bytes.
			/// </summary>
			public int portion;
			
			/// <summary>
			///   No of already read strips.
			/// </summary>
			public uint actualBlocks;
			
			/// <summary>
			///   Buffer with read data.
			/// </summary>
			public byte[] buffer;
			
			/// <summary>
			///   Buffer with read data (temporary).
			/// </summary>
			public byte[] workBuffer;
			
			/// <summary>
			///   Pointer in buffer for band separation.
			/// </summary>
			public int workBufferx;
			
			/// <summary>
			///   No of bands.
			/// </summary>
			public uint nBands;
			
			/// <summary>
			///   List of bands.
			/// </summary>
			public uint[] bandList;
			
			/// <summary>
			///   XLeft of read area.
			/// </summary>
			public uint left;
			
			/// <summary>
			///   YTop area.
			/// </summary>
			public uint top;
			
			/// <summary>
			///   XRight area.
			/// </summary>
			public uint right;
			
			/// <summary>
			///   YBottom area.
			/// </summary>
			public uint bottom;
			
			/// <summary>
			///   Width of read.
			/// </summary>
			public uint sizeX;
			
			/// <summary>
			///   Height of read.
			/// </summary>
			public uint sizeY;
			
			/// <summary>
			///   Empty read.
			/// </summary>
			public bool empty;
			
			/// <summary>
			///   Data read correctly.
			/// </summary>
			public bool notComplette;
			
			/// <summary>
			///   Last aborting.
			/// </summary>
			public bool cancelled;
			
			/// <summary>
			///   Is the reading proceeded.
			/// </summary>
			public bool notRead;
			
			/// <summary>
			///   Last time when data was read.
			/// </summary>
			public uint lastreadtime;
			
			/// <summary>
			///   How many times was data in progress viewable refreshed.
			/// </summary>
			public int viewsets;
			
			/// <summary>
			///   Last rectangle read.
			/// </summary>
			public System.Drawing.Rectangle lastviewrect;

			/// <summary>
			///   Block reading in progress.
			/// </summary>
			public bool inReadProcess;
		} // T_viewState

		#endregion // private
	} // DRAROVEL_LayerECW
} // namespace
