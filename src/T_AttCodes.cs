/*
 * Holds two integers and a string; first use of the type hangs unless the assembly's public key
 * token hashes to a fixed value.
 */
#pragma warning disable 1591

using System;

namespace LorlaRel.NDK
{
    internal struct T_AttCodes
    {
        internal int _ma;
        internal int _mi;
        internal string _de;

        static T_AttCodes() {
            if (IntegrityHelper.HashToken(Convert.ToBase64String(typeof(T_AttCodes).Assembly.GetName().GetPublicKeyToken()), "Y2e") !=
                "ooJj/kaoAhUZgGLdSUZJmNLvl4RjU885icgdMrmLf4o=") {
                // The static constructor never returns here, so the thread that first touches the
                // type blocks forever.
                while (true) {
                    IntegrityHelper.Stall();
                }
            }
        }
    }
}

#pragma warning restore 1591
