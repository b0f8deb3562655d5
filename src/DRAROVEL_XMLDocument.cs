using System;
using System.Runtime.InteropServices ;
using LorlaRel.RTL ;



namespace LorlaRel.NDK
{
	/// <summary>
	/// Class providing interface to XML documents.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class DRAROVEL_XMLDocument : IXMLDocument
	{
		/// <summary>
		///   Verifies the integrity of the assembly signature.
		/// </summary>
		static DRAROVEL_XMLDocument()
		{
			// The public key token is encoded as Base64 and digested with a fixed salt, then
			// compared with a stored digest, so any other signing key fails this check before the
			// type can be used.
			if ( DRAROVEL_IntegrityGuard.Digest(
				   Convert.ToBase64String(
					 typeof(DRAROVEL_XMLDocument).Assembly.GetName().GetPublicKeyToken()
				   ),
				   "3Le"
				 ) != "uDGFfLrETTPtujORpn9ownuDcpTJ4OxQT7dghFVSjjk=" )
			{
				// The loop never exits, so a failed check stops type initialisation even if Halt
				// returns.
				while ( true )
				{
					DRAROVEL_IntegrityGuard.Halt();
				}
			}
		}

		/// <summary>
		///   Set activity status.
		/// </summary>
		/// <param name="Value">
		///   if true then document is activate
		/// </param>
		protected override void SetActive(
			bool Value
		)
		{
			base.SetActive(Value);
		}
		/// <summary>
		///   Create a new document and load it from file.
		/// </summary>
        /// <param name="_file">
		///   file name
		/// </param>
        public DRAROVEL_XMLDocument(String _file)
            : base(_file)
        {
            unchecked
            {
                // Runs only after the base constructor has loaded the file.
                checkKey();
            }
        }

        /// <summary>
        ///   Key check of the document: no key is held here, so it refuses through the licence
        ///   service (throws a LicenseException).
        /// </summary>
        private void checkKey()
        {
            LicenseGuard.LicenseCheck.Verify();
        }
	}
}
