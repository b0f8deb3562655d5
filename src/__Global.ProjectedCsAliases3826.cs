/*
 * Registers alias names for projected coordinate systems in a coordinate system list. A static
 * table pairs a numeric string id with a coordinate system code. The single method checks the
 * resource string table first, then resolves each id to its alias name and adds that name under
 * the paired code. Row order in the table sets the order in which aliases are added.
 */
using System.Xml.XPath;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using Microsoft.Win32;
using AMS = LorlaRel.NDK;
using LorlaRel.NDK;
namespace LorlaRel.NDK {
using System.Security;

    public static partial class __Global {

        // pairs of { encoded alias name id, coordinate system code }
        private static readonly int[,] projectedAliases = {
            { 1651784, 3826 }, { 1651824, 3827 }, { 1651864, 3828 }, { 1651904, 3829 },
            { 1651956, 3832 }, { 1652002, 3833 }, { 1652068, 3834 }, { 1652134, 3835 },
            { 1652200, 3836 }, { 1652266, 3837 }, { 1652350, 3838 }, { 1652434, 3839 },
            { 1652518, PS_ENDCAP_MASK }, { 1652604, 3841 }, { 1652688, 3844 }, { 1652750, 3851 },
            { 1652824, 3854 }, { 1652868, 3857 }, { 1652948, 3873 }, { 1652986, 3874 },
            { 1653024, 3875 }, { 1653062, 3876 }, { 1653100, 3877 }, { 1653138, 3878 },
            { 1653176, 3879 }, { 1653214, 3880 }, { 1653252, 3881 }, { 1653290, 3882 },
            { 1653328, 3883 }, { 1653366, 3884 }, { 1653404, 3885 }, { 1653442, 3893 },
            { 1653498, 3907 }, { 1653538, 3908 }, { 1653578, 3909 }, { 1653618, 3910 },
            { 1653658, 3942 }, { 1653688, 3943 }, { 1653718, 3944 }, { 1653748, 3945 },
            { 1653778, 3946 }, { 1653808, 3947 }, { 1653838, 3948 }, { 1653868, 3949 },
            { 1653898, 3950 }, { 1653928, 3968 }, { 1653982, GIS_DGNLT_SECONDARY }, { 1654046, 3970 },
            { 1654118, 3973 }, { 1654170, 3974 }, { 1654222, 3976 }, { 1654322, 3978 },
            { 1654384, 3979 }, { 1654456, 3991 }, { 1654548, 3992 }, { 1654664, 3994 },
            { 1654708, 3995 }, { 1654782, 3996 }, { 1654854, 3997 }, { 1654904, 4037 },
            { 1654940, 4038 }, { 1654976, 4093 }, { 1655010, 4094 }, { 1655044, MAXMAXCODE },
            { 1655078, 4096 }, { 1655112, 4217 }, { 1655158, 4399 }, { 1655204, 4400 },
            { 1655250, 4401 }, { 1655294, 4402 }, { 1655338, 4403 }, { 1655382, 4404 },
            { 1655426, 4405 }, { 1655470, 4406 }, { 1655514, 4407 }, { 1655558, 4408 },
            { 1655602, 4409 }, { 1655646, 4410 }, { 1655692, 4411 }, { 1655738, 4412 },
            { 1655784, 4413 }, { 1655830, 4414 }, { 1655888, 4417 }, { 1655972, 4418 },
            { 1656018, 4419 }, { 1656064, 4420 }, { 1656110, 4421 }, { 1656154, 4422 },
            { 1656198, 4423 }, { 1656242, 4424 }, { 1656286, 4425 }, { 1656330, 4426 },
            { 1656374, 4427 }, { 1656418, 4428 }, { 1656462, 4429 }, { 1656506, 4430 },
            { 1656552, 4431 }, { 1656598, 4432 }, { 1656644, 4433 }, { 1656690, 4434 }
        };

        /// <summary>
        /// Adds one alias per table row to _cs. It adds nothing when the resource string table
        /// check fails, so the list can be left without these aliases and no error is raised.
        /// </summary>
        private static void AddProjectedCsAliases3826(DRAROVEL_CSProjectedCoordinateSystemList _cs) {
            // The check on id 16260 gates the whole batch, so no Get call is made unless it
            // succeeds.
            if (!ResourceStrings.Table.Check(16260))
                return;

            // GetLength(0) counts the table's rows, 100 pairs here, so new rows are picked up
            // without changing this loop.
            for (int i = 0; i < projectedAliases.GetLength(0); i++) {
                // Column 0 holds the string id. For example, row 0 looks up 1651784 to obtain the
                // alias name that is registered for code 3826.
                string aliasName = ResourceStrings.Table.Get(projectedAliases[i, 0]);
                // Column 1 is the target code. The first argument is -1 for every alias this
                // method adds.
                _cs.AddAlias(-1, aliasName, projectedAliases[i, 1]);
            }
        }
    }
}//NameSpace LorlaRel.NDK
