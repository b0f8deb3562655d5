using System;
using System.Runtime.InteropServices;
#if WINFOMDE
	#if WPF
		using System.Windows;	
	#else 
		using Microsoft.AspNetCore.Components;
	#endif
#else
	using System.Windows;	
#endif

namespace LorlaRel.NDK.WPF
{

    /// <summary>
    ///  paint event arguments
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_PaintExceptionRoutedEventArgs : RoutedEventArgs
    {
        #region Public constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_exception">
        /// exception
        /// </param>
        public DRAROVEL_PaintExceptionRoutedEventArgs(EGIS_PaintException _exception)
        {
            exception = _exception;
        }

        #endregion

		#region Private fields
		private EGIS_PaintException exception;
		#endregion

		#region Public properties
		/// <summary>
		/// Paint exception.
		/// </summary>
		public EGIS_PaintException Exception
		{
			get { return exception; }
		}
		#endregion
    }
}
