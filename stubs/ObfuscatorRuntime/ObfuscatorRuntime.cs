// Stand-in for the runtime of the obfuscator that the first commit was built with (outside code
// that cannot be had). It decodes nothing: a hidden text comes back as a placeholder made from its
// number alone. The branch guards answer as the comments beside their callers say lets the guarded
// code run. The assembly check computes an honest SHA-256 digest and its failure path throws.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace eRcOvOehnaOwWvffFI
{
    public static class eFWJQUKe0nZ4I7fibS
    {
        // Guards whose guarded code runs when they answer true; every other guard answers false.
        private static readonly HashSet<int> guardsOpenOnTrue = new HashSet<int> {
            324, 328, 348, 352, 356, 372, 376, 1508, 1512, 2680, 2692, 3040, 3044, 3052,
            3056, 3172, 3176, 3180, 3184, 4760, 4764, 4784, 6148, 6184, 6192, 6264, 6268, 6272,
            6276, 7312, 8376, 8380, 8384, 8388, 8396, 8632, 8644, 8648, 8652, 9036, 9048, 9052,
            9060, 9428, 9456, 9460, 9468, 9472, 9476, 9480, 9484, 9680, 9688, 9692, 9696, 9760,
            9784, 9788, 9792, 10148, 10152, 10168, 10172, 10180, 10184, 10468, 10476, 10488, 10492, 10516,
            10528, 10536, 10872, 10876, 11084, 11104, 11108, 11112, 11132, 11888, 11892, 11896, 13240, 14208,
            15620, 15636, 15684, 15700, 15704, 15724, 15732, 15740, 15776, 15800, 15876, 15892, 15896, 15976,
            15984, 16024, 16228, 16232, 16236, 16256, 16260, 16300, 16304, 16424, 16440, 16448, 16500, 16504,
        };

        /// <summary>Hidden text number <paramref name="_id"/>: a placeholder, never the text.</summary>
        public static string eRBOVaylL(int _id)
        {
            return "<" + _id.ToString(System.Globalization.CultureInfo.InvariantCulture) + ">";
        }

        /// <summary>Branch guard number <paramref name="_id"/>.</summary>
        public static bool eIyZVkxnm(int _id)
        {
            return guardsOpenOnTrue.Contains(_id);
        }

        /// <summary>Digest of a public key token and a salt (Base64 of SHA-256).</summary>
        public static string eCJXyQmvT(string _token, string _salt)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes((_token ?? "") + (_salt ?? ""))));
        }

        /// <summary>Failure path of the assembly check.</summary>
        public static void ce4DmfsmSrOT856tDgfrkMb()
        {
            throw new InvalidOperationException("Assembly verification failed: this build is not signed with the maker's key.");
        }
    }
}

namespace eB5H6EOjMBqW3SU7iM
{
    public static class eRUKE9oZtd5xlEE9Xg
    {
        /// <summary>
        /// Type of a metadata token of the maker's build. Such tokens name nothing in this build,
        /// so the lookup finds no type (an empty handle, which Type.GetTypeFromHandle turns into
        /// null). Where the code names the class, the call is mended to typeof in place.
        /// </summary>
        public static RuntimeTypeHandle e53w34m968awCm9P85taUZe(int _token)
        {
            return default(RuntimeTypeHandle);
        }
    }
}

namespace ejPcHDdlodh07NoeFn
{
    public static class eRcFPtYr3upGjy7X7U
    {
        /// <summary>Initialiser with no effect of its own.</summary>
        public static void SLV0fFIsptsZtjvFft17()
        {
        }
    }
}

/// <summary>Table of hidden texts and flags used by some alias lists (same numbers as above).</summary>
public static class EncodedStrings
{
    public static readonly EncodedStringTable Table = new EncodedStringTable();

    public static string Get(int _id) { return Table.Get(_id); }

    public static string Decode(int _id) { return Table.Get(_id); }

    public static bool IsSet(int _id) { return Table.GetFlag(_id); }
}

public sealed class EncodedStringTable
{
    public string Get(int _id) { return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(_id); }

    public string GetString(int _id) { return Get(_id); }

    public bool GetFlag(int _id) { return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(_id); }

    public bool IsDisabled(int _id) { return GetFlag(_id); }
}
