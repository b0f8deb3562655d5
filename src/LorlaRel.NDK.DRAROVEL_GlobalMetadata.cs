namespace LorlaRel.NDK
{
	/// <summary>
	///   Names of the process-wide settings of __Global.GisMetadata() that the layers read.
	/// </summary>
	public static class DRAROVEL_GlobalMetadata
	{
		/// <summary>
		///   Buffer size (a whole number) that the ECW layer gives the ECW library for remote
		///   images; not set: the library's default.
		/// </summary>
		public const string ECW_BUFFER_SIZE_DEFAULT = "ECW_BUFFER_SIZE_DEFAULT";
	}
}
