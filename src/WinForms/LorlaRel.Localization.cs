using System.Collections.Generic;

namespace LorlaRel
{
    /// <summary>
    ///   Texts of the WinForms helpers looked up by key (T_comPort). A key with no text is
    ///   returned as it is.
    /// </summary>
    internal static class Localization
    {
        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            // Message shown when a serial port cannot be opened; the port name follows.
            { "_rtl_comport_failed", "Cannot open the serial port " }
        };

        /// <summary>
        ///   Text of _key.
        /// </summary>
        public static string Get( string _key )
        {
            string txt;
            if ( ( _key != null ) && texts.TryGetValue( _key, out txt ) )
                return txt;
            return _key;
        }
    }
}
