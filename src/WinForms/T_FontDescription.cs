/*
 * Wraps a System.Drawing.FontFamily and reports which styles that family supports, along with a
 * starting style to use when building a font from it. Each property asks the family again on every
 * read, and nothing is cached. ToString gives the family name.
 */
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK.WinForms
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_FontDescription
    {
        private System.Drawing.FontFamily fFamily;

        protected bool getBold()
        {
            return fFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold);
        }

        protected bool getItalic()
        {
            return fFamily.IsStyleAvailable(System.Drawing.FontStyle.Italic);
        }

        protected bool getUnderline()
        {
            return fFamily.IsStyleAvailable(System.Drawing.FontStyle.Underline);
        }

        protected bool getStrikeout()
        {
            return fFamily.IsStyleAvailable(System.Drawing.FontStyle.Strikeout);
        }

        /// <summary>
        /// The family is stored as given, without a null check, and every member dereferences it.
        /// </summary>
        public T_FontDescription(System.Drawing.FontFamily _family)
        {
            fFamily = _family;
        }

        /// <summary>
        /// Regular is tried first, then Bold, then Italic, and the first supported style is
        /// returned. If none of the three is supported, Regular is still returned.
        /// </summary>
        public System.Drawing.FontStyle GetMinStyle()
        {
            System.Drawing.FontStyle res;
            if (fFamily.IsStyleAvailable(System.Drawing.FontStyle.Regular))
                res = System.Drawing.FontStyle.Regular;
            else if (fFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                res = System.Drawing.FontStyle.Bold;
            else if (fFamily.IsStyleAvailable(System.Drawing.FontStyle.Italic))
                res = System.Drawing.FontStyle.Italic;
            else
                res = System.Drawing.FontStyle.Regular;
            return res;
        }

        public override string ToString()
        {
            return fFamily.Name;
        }

        /// <summary>
        /// These flags report what the family can render, not the style of a particular font.
        /// </summary>
        public bool Bold
        {
            get { return getBold(); }
        }
        public bool Italic
        {
            get { return getItalic(); }
        }
        public bool Underline
        {
            get { return getUnderline(); }
        }
        public bool Strikeout
        {
            get { return getStrikeout(); }
        }
        public System.Drawing.FontFamily FontFamily
        {
            get { return (fFamily); }
        }
    }
}
