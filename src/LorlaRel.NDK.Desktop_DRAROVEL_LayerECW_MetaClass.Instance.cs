using System;
using System.Windows.Forms;
using Runtime = LorlaRel.RTL;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Layer responsible for ECW file format (Enhanced Compression Wavelet).
	/// </summary>
	public partial class DRAROVEL_LayerECW : DRAROVEL_LayerPixel
	{
		/// <summary>
		///   Metaclass for binding.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]  
		public new partial class MetaClass : DRAROVEL_LayerPixel.MetaClass
		{
			/// <summary>
			///   Instance.
			/// </summary>
			public static MetaClass Instance
			{
				// Never null: the static constructor assigns fInstance before any static member is
				// first read.
				get
				{ return fInstance; }
			}

			/// <summary>
			///   Return actual object type.
			/// </summary>
			public override Type ActualType
			{
				get
				{
					// Reports the ECW layer type instead of the inherited pixel-layer type.
					return typeof(DRAROVEL_LayerECW);
				}
			}
			
			/// <summary>
			///   Create new layer.
			/// </summary>
			/// <returns>
			///   New layer.
			/// </returns>
			public override object @new()
			{
				// Each call gives a separate layer.
				return new DRAROVEL_LayerECW();
			}
		}
	} // DRAROVEL_LayerECW

} // namespace
