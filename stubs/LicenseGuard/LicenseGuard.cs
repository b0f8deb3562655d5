// Stand-in for the licence services that the kernel calls (a licence server that cannot be had
// here). Every service refuses: Verify throws, IsExpired answers true. No key opens them.
using System;
using System.ComponentModel;

namespace LicenseGuard
{
    /// <summary>Licence check run by every drawing device: always refuses.</summary>
    public static class LicenseCheck
    {
        public static void Verify()
        {
            throw new LicenseException(typeof(LicenseCheck), null, "No licence: the licence service refused.");
        }
    }
}

/// <summary>Licence expiry check of the legend form: every licence counts as expired.</summary>
public static class LicenseTicks
{
    public static bool IsExpired(int _feature)
    {
        return true;
    }
}

/// <summary>Licence registration of single layer classes: no licence can be registered here.</summary>
public static class DRAROVEL_LicenseProvider
{
    public static void SetDRAROVEL_LayerGPX()
    {
        throw new LicenseException(typeof(DRAROVEL_LicenseProvider), null, "No licence: the licence service refused the GPX layer.");
    }
}

/// <summary>Key gate of the TIGER readers: no key is held, so it always answers false.</summary>
public static class GisCommon
{
    public static bool getCommonKey()
    {
        return false;
    }
}
