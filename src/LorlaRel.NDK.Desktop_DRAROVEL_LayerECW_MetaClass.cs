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
		public new partial class MetaClass : DRAROVEL_LayerPixel.MetaClass
		{
			/// <summary>
			///   Singleton.
			/// </summary>
			 internal static readonly DRAROVEL_LayerECW.MetaClass fInstance;

			/// <summary>
			/// Runs once per type, before first use, so exactly one singleton instance ever exists.
			/// </summary>
			static MetaClass()
			{ fInstance = new DRAROVEL_LayerECW.MetaClass(); }
		}
    }
} // namespace
