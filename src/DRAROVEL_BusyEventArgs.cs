namespace LorlaRel.NDK
{
	using System;
	using System.Windows.Forms ;
    using System.Media;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

	/// <summary>
	/// <para>
	/// Arguments of a busy (progress) event.
	/// </para>
	/// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_BusyEventArgs : EventArgs, IDisposable
	{
        private int pos ;
        private int endPos ;
        private bool abort ;

		/// <summary>
		/// <para>
		/// Create instance.
		/// </para>
		/// </summary>
		/// <param name="_pos">
		/// position of progress indicator
		/// </param>
		/// <param name="_end">
		/// ending position of progress indicator
		/// </param>
		public DRAROVEL_BusyEventArgs(
			int _pos  ,
			int _end
		)
		{
			// A new event starts with Abort false unless the three-argument constructor is used.
			pos = _pos ;
			endPos = _end ;
			abort = false ;
		}

		/// <summary>
		/// <para>
		/// Create instance.
		/// </para>
		/// </summary>
		/// <param name="_pos">
		/// position of progress indicator
		/// </param>
		/// <param name="_end">
		/// ending position of progress indicator
		/// </param>
		/// <param name="_abort">
		/// true if abort process; false otherwise
		/// </param>
		public DRAROVEL_BusyEventArgs(
			int _pos  ,
			int _end  ,
			bool _abort
		)
		{
			pos = _pos ;
			endPos = _end ;
			abort = _abort ;
		}
        #region Properties
    
		/// <summary>
		/// <para>
		/// Position of progress indicator.
		/// </para>
		/// </summary>
		public int Pos { 
			 get {
			  return pos ;
			 }
		}
		/// <summary>
		/// <para>
		/// End position.
		/// </para>
		/// </summary>
		public int EndPos { 
			 get {
			  return endPos ;
			 }
		}
		/// <summary>
		/// <para>
		/// True if abort current process.
		/// </para>
		/// </summary>
		public bool Abort { 
			 get {
			  return abort ;
			 }
			 // Abort is the only writable member, so a handler can set it and the code raising the
			 // event can read it back after the call.
			 set {
			  abort = value ;
			 }
		}
        #endregion  // Properties

        /// <summary>
        /// The arguments hold only values, so disposing them (at the end of a using block) has
        /// nothing to release.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize( this ) ;
        }
    }
}
