// Stand-in for the obfuscator runtime under the other names its calls were given in the first
// commit (one runtime, many disguises). Each hidden-text getter answers like eRBOVaylL (a
// placeholder made from the number alone), each numbered branch guard like eIyZVkxnm, each digest
// like eCJXyQmvT and each failure path like ce4DmfsmSrOT856tDgfrkMb. The two guards named as
// licence checks (ProtectionHelper.Guard.IsLicensed, LicenseHandler.TestUrl) always refuse.
using O = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS;

/// <summary>
/// Most classes here hand each call on to a member of O: text getters by number go to O.eRBOVaylL,
/// boolean guards by number to O.eIyZVkxnm, two-string digests to O.eCJXyQmvT, failure calls to
/// O.ce4DmfsmSrOT856tDgfrkMb, and initialisers to SLV0fFIsptsZtjvFft17. Several classes reach the
/// same member under different names, so a caller's choice of class changes nothing. Only
/// IsLicensed, TestUrl, registrationRequired, SafeDecrypter.Decrypt and
/// DRAROVEL_Cache.verifySQLGeometry answer with their own fixed result rather than forwarding.
/// </summary>
public static class ResourceStrings
{
    public static class Decoder
    {
        public static string GetString(int _id) { return O.eRBOVaylL(_id); }
        public static bool ShouldSkip(int _id) { return O.eIyZVkxnm(_id); }
    }
    public static class Table
    {
        public static string Get(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsFeatureEnabled(int _id) { return O.eIyZVkxnm(_id); }
        public static bool Check(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class StringTable
{
    public static string Get(int _id) { return O.eRBOVaylL(_id); }
    public static string eRBOVaylL(int _id) { return O.eRBOVaylL(_id); }
    public static bool eIyZVkxnm(int _id) { return O.eIyZVkxnm(_id); }
    public static bool IsExcluded(int _id) { return O.eIyZVkxnm(_id); }
    public static bool IsSuppressed(int _id) { return O.eIyZVkxnm(_id); }
    public static class Decoder
    {
        public static string GetString(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsSkipped(int _id) { return O.eIyZVkxnm(_id); }
        public static bool IsEnabled(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class StringVault
{
    public static string Get(int _id) { return O.eRBOVaylL(_id); }
    public static bool IsReady(int _id) { return O.eIyZVkxnm(_id); }
    public static class Decoder
    {
        public static string GetString(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsDisabled(int _id) { return O.eIyZVkxnm(_id); }
    }
    public static class Entries
    {
        public static string Get(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsBlocked(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class StringStore
{
    public static class Table
    {
        public static string Get(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsSkipped(int _id) { return O.eIyZVkxnm(_id); }
    }
    public static class Decoder
    {
        public static string Get(int _id) { return O.eRBOVaylL(_id); }
        public static bool Check(int _id) { return O.eIyZVkxnm(_id); }
    }
    public static class Reader
    {
        public static string Get(int _id) { return O.eRBOVaylL(_id); }
        public static bool Check(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class ProtectedStrings
{
    public static class Store
    {
        public static string Read(int _id) { return O.eRBOVaylL(_id); }
        public static bool Enabled(int _id) { return O.eIyZVkxnm(_id); }
    }
    public static class Decoder
    {
        public static string GetString(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsReady(int _id) { return O.eIyZVkxnm(_id); }
    }
    public static class Instance
    {
        public static string Get(int _id) { return O.eRBOVaylL(_id); }
    }
}

public static class SecureStrings
{
    public static string Get(int _id) { return O.eRBOVaylL(_id); }
    public static bool Enabled(int _id) { return O.eIyZVkxnm(_id); }
    public static class Store
    {
        public static string Get(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsSet(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class StringResources
{
    public static class Decoder
    {
        public static string GetString(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsInactive(int _id) { return O.eIyZVkxnm(_id); }
    }
    public static class Table
    {
        public static string GetString(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsSuppressed(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class StringProtector
{
    public static class Strings
    {
        public static string Get(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsSkipped(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class SourceProtection
{
    public static string DecryptString(int _id) { return O.eRBOVaylL(_id); }
    public static bool IsDisabled(int _id) { return O.eIyZVkxnm(_id); }
}

public static class ProtectionRuntime
{
    public static bool IsEnabled(int _id) { return O.eIyZVkxnm(_id); }
    public static class Guard
    {
        public static string GetString(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsActive(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class Protector
{
    public static class Runtime
    {
        public static string GetString(int _id) { return O.eRBOVaylL(_id); }
        public static bool IsBlocked(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class RunSecurity
{
    public static class Instance
    {
        public static string GetString(int _id) { return O.eRBOVaylL(_id); }
        public static bool Verify(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class RuntimeGuard
{
    public static bool IsActive(int _id) { return O.eIyZVkxnm(_id); }
    public static bool IsBuggy(int _id) { return O.eIyZVkxnm(_id); }
    public static string HashToken(string _token, string _salt) { return O.eCJXyQmvT(_token, _salt); }
    public static void Trap() { O.ce4DmfsmSrOT856tDgfrkMb(); }
    public static class Default
    {
        public static bool IsActive(int _id) { return O.eIyZVkxnm(_id); }
        public static bool ShouldSkip(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class CodeGuard
{
    public static class Current
    {
        public static bool IsSet(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class RuntimeFlags
{
    public static class Values
    {
        public static bool IsSet(int _id) { return O.eIyZVkxnm(_id); }
    }
}

public static class Protection
{
    public static class Guard
    {
        public static bool Probe(int _id) { return O.eIyZVkxnm(_id); }
        public static string Digest(string _token, string _salt) { return O.eCJXyQmvT(_token, _salt); }
        public static void Fail() { O.ce4DmfsmSrOT856tDgfrkMb(); }
    }
}

public static class NDKChecker
{
    public static bool Check(int _id) { return O.eIyZVkxnm(_id); }
    public static string ComputeHash(string _token, string _salt) { return O.eCJXyQmvT(_token, _salt); }
    public static void Destroy() { O.ce4DmfsmSrOT856tDgfrkMb(); }
}

public static class MessageProvider
{
    public static bool Assert(int _id) { return O.eIyZVkxnm(_id); }
}

public static class __SecurityEnabler
{
    public static bool securityEnabled(int _id) { return O.eIyZVkxnm(_id); }
}

public static class vlf
{
    public static bool Counter(int _id) { return O.eIyZVkxnm(_id); }
}

public static class Global
{
    public static bool isVerified(int _id) { return O.eIyZVkxnm(_id); }
}

public static class ProtectionHelper
{
    public static class Guard
    {
        /// <summary>Named as a licence check: always refuses.</summary>
        public static bool IsLicensed(int _id) { return false; }
        public static string Transform(string _token, string _salt) { return O.eCJXyQmvT(_token, _salt); }
        public static void Halt() { O.ce4DmfsmSrOT856tDgfrkMb(); }
    }
}

public static class LicenseHandler
{
    /// <summary>Named as a licence check: always refuses.</summary>
    public static bool TestUrl(int _id) { return false; }
}

public static class IntegrityHelper
{
    public static string HashToken(string _token, string _salt) { return O.eCJXyQmvT(_token, _salt); }
    public static void Stall() { O.ce4DmfsmSrOT856tDgfrkMb(); }
}

/// <summary>Named as a registration (licence) check: registration is always still required.</summary>
public static class RegistrationInfo
{
    public static bool registrationRequired { get { return true; } }
}

public static class DRAROVEL_IntegrityGuard
{
    public static string Digest(string _token, string _salt) { return O.eCJXyQmvT(_token, _salt); }
    public static void Halt() { O.ce4DmfsmSrOT856tDgfrkMb(); }
}

public static class RuntimeSupport
{
    public static class Startup
    {
        /// <summary>Initialiser with no effect of its own.</summary>
        public static void Ensure() { ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17(); }
    }
}

public static class NDKRuntime
{
    /// <summary>Initialiser with no effect of its own.</summary>
    public static void Initialize() { ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17(); }
}

public static class RuntimeHelper
{
    public static class Startup
    {
        /// <summary>Initialiser with no effect of its own.</summary>
        public static void Initialize() { ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17(); }
    }
}

/// <summary>Decoder of hidden texts: decodes nothing, the text stays as it was given.</summary>
public static class SafeDecrypter
{
    public static string Decrypt(string _hidden) { return _hidden; }
}

/// <summary>Holder of a hidden reference value: gives a placeholder, never the value.</summary>
public static class DRAROVEL_Cache
{
    public static string verifySQLGeometry() { return "<verifySQLGeometry>"; }
}
