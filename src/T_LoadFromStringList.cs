namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Translations held in a string list of "identifier=translation" lines, handed to
    /// __Global.GisLocalizedStrings through GetLocalizedString. Identifiers without a
    /// translation are written, with the text that stays in use, to the errors file (if one is
    /// given) when the loader is disposed.
    /// </summary>
    internal class T_LoadFromStringList : IDisposable
    {
        private DRAROVEL_StringList FList;
        private string              FErrPath;
        private List<string>        FMissing;

        /// <summary>
        /// Create a loader.
        /// </summary>
        /// <param name="_list">translations, one "identifier=translation" a line</param>
        /// <param name="_errpath">file for missing translations; empty for none</param>
        public T_LoadFromStringList(DRAROVEL_StringList _list, string _errpath)
        {
            FList    = _list;
            FErrPath = _errpath ?? "";
            FMissing = new List<string>();
        }

        /// <summary>
        /// Give the translation of one resource string (see DRAROVEL_GetLocalizedString); a
        /// string without translation keeps its value.
        /// </summary>
        /// <param name="_value">resource string to be translated</param>
        /// <param name="_id">identifier of the resource string</param>
        public void GetLocalizedString(ref string _value, string _id)
        {
            string tr = "";
            if ((FList != null) && !__Global.IsStringEmpty(_id) && (FList.IndexOfName(_id) >= 0))
                tr = FList.get_Values(_id);

            if (!__Global.IsStringEmpty(tr))
                _value = tr;
            else
                FMissing.Add(_id + "=" + _value);
        }

        /// <summary>
        /// Write the missing translations to the errors file.
        /// </summary>
        public void Dispose()
        {
            if ((FMissing.Count > 0) && !__Global.IsStringEmpty(FErrPath))
            {
                try
                {
                    File.WriteAllLines(FErrPath, FMissing.ToArray());
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            FMissing.Clear();
        }
    }
}
