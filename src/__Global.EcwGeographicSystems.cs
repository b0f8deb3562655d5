/*
 * Fills a geographic coordinate system map supplied by the caller with a fixed list of entries.
 * Each entry is a numeric code, a name read from StringProtector.Strings by index, a second string
 * and two numbers. The method adds only to the map it is given and keeps no state of its own. A
 * flag read from the same string table can make it return before adding anything.
 */
namespace LorlaRel.NDK
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public static partial class __Global
    {

        /// <summary>
        /// Entries are added in the order written. The same code is passed more than once under
        /// different names, as with 0x10ca on two consecutive calls, so one code here can stand for
        /// several names.
        /// </summary>
        private static void AddGeographicCoordinateSystems(T_gcsMap _cs)
        {
            // When the table reports index 15652 as skipped, the method returns at once and adds
            // no entries to _cs.
            if (StringProtector.Strings.IsSkipped(15652))
            {
                return;
            }
            // Most calls pass an empty second string and 0.0 for both numbers, so they add only a
            // code and a name.
            _cs.Add(0x129d, StringProtector.Strings.Get(0xca14a), "", 0.0, 0.0);
            _cs.Add(0xfc3, StringProtector.Strings.Get(0xca15e), "", 0.0, 0.0);
            _cs.Add(0xfd4, StringProtector.Strings.Get(0xca16e), "", 0.0, 0.0);
            _cs.Add(0x10c8, StringProtector.Strings.Get(0xca180), "", 0.0, 0.0);
            _cs.Add(0x10c9, StringProtector.Strings.Get(0xca18e), "", 0.0, 0.0);
            _cs.Add(0x12ca, StringProtector.Strings.Get(0xca1a0), "", 0.0, 0.0);
            _cs.Add(0x10ca, StringProtector.Strings.Get(0xca1b4), "", 0.0, 0.0);
            _cs.Add(0x10ca, StringProtector.Strings.Get(0xca1c8), "", 0.0, 0.0);
            _cs.Add(0x10cb, StringProtector.Strings.Get(0xca1dc), "", 0.0, 0.0);
            _cs.Add(0x10cc, StringProtector.Strings.Get(0xca1e8), "", 0.0, 0.0);
            _cs.Add(0x10cd, StringProtector.Strings.Get(0xca1f4), "", 0.0, 0.0);
            _cs.Add(0x10cf, StringProtector.Strings.Get(0xca202), "", 0.0, 0.0);
            _cs.Add(0xfa2, StringProtector.Strings.Get(0xca214), "", 0.0, 0.0);
            _cs.Add(0xfa1, StringProtector.Strings.Get(0xca228), "", 0.0, 0.0);
            _cs.Add(0xfa3, StringProtector.Strings.Get(0xca238), "", 0.0, 0.0);
            _cs.Add(0xfa5, StringProtector.Strings.Get(0xca246), "", 0.0, 0.0);
            _cs.Add(0xfa4, StringProtector.Strings.Get(0xca25a), "", 0.0, 0.0);
            _cs.Add(0xfa7, StringProtector.Strings.Get(0xca26a), "", 0.0, 0.0);
            _cs.Add(0xfa8, StringProtector.Strings.Get(0xca27e), "", 0.0, 0.0);
            _cs.Add(0xfa8, StringProtector.Strings.Get(0xca292), "", 0.0, 0.0);
            _cs.Add(0xfab, StringProtector.Strings.Get(0xca2a6), "", 0.0, 0.0);
            _cs.Add(0xfac, StringProtector.Strings.Get(0xca2ba), "", 0.0, 0.0);
            _cs.Add(0xfad, StringProtector.Strings.Get(0xca2ce), "", 0.0, 0.0);
            _cs.Add(0xfaf, StringProtector.Strings.Get(0xca2e2), "", 0.0, 0.0);
            _cs.Add(0xfb0, StringProtector.Strings.Get(0xca2f6), "", 0.0, 0.0);
            _cs.Add(0xfc4, StringProtector.Strings.Get(0xca306), "", 0.0, 0.0);
            _cs.Add(0xfb3, StringProtector.Strings.Get(0xca318), "", 0.0, 0.0);
            // Here the code is -1 and the entry carries its own second name and two nonzero
            // numbers, 6378388.0 and 296.9592625, instead of the zero pair passed with the other
            // codes.
            _cs.Add(-1, StringProtector.Strings.Get(0xca32a), StringProtector.Strings.Get(0xca33e), 6378388.0, 296.9592625);
            _cs.Add(0xfb4, StringProtector.Strings.Get(0xca352), "", 0.0, 0.0);
            _cs.Add(0xfb6, StringProtector.Strings.Get(0xca362), "", 0.0, 0.0);
            _cs.Add(0xfa3, StringProtector.Strings.Get(0xca374), "", 0.0, 0.0);
            _cs.Add(0xfb8, StringProtector.Strings.Get(0xca386), "", 0.0, 0.0);
            _cs.Add(0xfcb, StringProtector.Strings.Get(0xca39a), "", 0.0, 0.0);
            _cs.Add(0xfb9, StringProtector.Strings.Get(0xca3ae), "", 0.0, 0.0);
            _cs.Add(0xfc3, StringProtector.Strings.Get(0xca3c0), "", 0.0, 0.0);
            _cs.Add(0x10e4, StringProtector.Strings.Get(0xca3d4), "", 0.0, 0.0);
            _cs.Add(0xfcb, StringProtector.Strings.Get(0xca3e6), "", 0.0, 0.0);
            // This entry takes its code from the GIS_EPSG_WGS84 constant rather than from a hex
            // literal.
            _cs.Add(GIS_EPSG_WGS84, StringProtector.Strings.Get(0xca3fa), "", 0.0, 0.0);
            _cs.Add(0x1202, StringProtector.Strings.Get(0xca408), "", 0.0, 0.0);
            _cs.Add(0xfb6, StringProtector.Strings.Get(0xca418), "", 0.0, 0.0);
            _cs.Add(0x10d6, StringProtector.Strings.Get(0xca428), "", 0.0, 0.0);
            // This second -1 entry passes 6051920.0 as its first number but 0.0 as its last, so
            // the two numbers are not always both set or both zero.
            _cs.Add(-1, StringProtector.Strings.Get(0xca43c), StringProtector.Strings.Get(0xca44a), 6051920.0, 0.0);
        }
    }
}
