namespace LorlaRel.NDK
{
    using System;
    using System.Xml.Serialization;

    using LorlaRel.RTL;
    using System.Windows.Controls;
    /// <summary>
    /// One run of text or a horizontal rule, with its measured sizes and font metrics.
    /// </summary>
    internal class T_htmlText : DRAROVEL_ObjectDisposable
    {
        internal DRAROVEL_GDI oCanvas = null;
        internal DRAROVEL_Font oFont = null;
        internal string sText = null;
        internal TSize iSize = new TSize();
        internal TSize iSizeNoTrail = new TSize();
        internal Char tmBreakChar = ' ';
        internal int tmHeight = 0;
        internal int tmAscent = 0;
        internal bool bHorzLine = false;
        internal bool bNewLine = false;
        internal bool bSpace = false;
        internal bool bPathEnabled = false;

        /// <summary>
        /// The element owns its font and frees it here, so a font assigned to oFont must not be
        /// freed or reused elsewhere.
        /// </summary>
        override protected void doDestroy()
        {
            object fontObj = oFont;
            __Global.FreeObject(ref fontObj);
            oFont = (DRAROVEL_Font)fontObj;

            base.doDestroy();
        }
    }
}
