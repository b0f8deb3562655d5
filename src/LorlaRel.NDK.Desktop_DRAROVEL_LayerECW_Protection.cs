namespace LorlaRel.NDK
{
	/// <summary>
	///   Layer responsible for ECW file format (Enhanced Compression Wavelet).
	/// </summary>
	public partial class DRAROVEL_LayerECW : DRAROVEL_LayerPixel
	{
		/// <summary>
		///   True when the layer may not be set up, read or put asleep (the first test of
		///   setUp, getAsyncState and Dormant). A protection of the licensed editions: it stays in
		///   force, and this build holds no licence, so the layer is protected.
		/// </summary>
		private bool IsProtected()
		{
			return true;
		}
	}
}
