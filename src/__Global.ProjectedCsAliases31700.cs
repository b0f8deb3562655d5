namespace LorlaRel.NDK
{
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    public static partial class __Global
    {
        #region .ctor
        #endregion
        #region fields

#if !JAVA
#endif
        #endregion

        #region methods
        private static void AddProjectedCsAliases31700( DRAROVEL_CSProjectedCoordinateSystemList _cs )
        {

            #if !SILVERLIGHT
            if ( SecureStrings.Enabled( 16300 ) )
            {
                _cs.AddAlias( -1, SecureStrings.Get( 1709938 ), 31700 );
                _cs.AddAlias( -1, SecureStrings.Get( 1709960 ), 31986 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710002 ), 31987 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710044 ), 31988 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710086 ), 31989 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710128 ), 31990 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710170 ), 31991 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710212 ), 31992 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710254 ), 31993 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710296 ), 31994 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710338 ), 31995 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710380 ), 31996 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710422 ), 31997 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710464 ), 31998 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710506 ), 31999 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710548 ), 32000 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710590 ), 32001 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710680 ), 32002 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710774 ), 32003 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710864 ), 32005 );
                _cs.AddAlias( -1, SecureStrings.Get( 1710956 ), 32006 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711048 ), 32007 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711134 ), 32008 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711226 ), 32009 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711312 ), 32010 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711402 ), 32011 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711486 ), 32012 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711580 ), 32013 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711680 ), 32014 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711774 ), 32015 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711864 ), 32016 );
                _cs.AddAlias( -1, SecureStrings.Get( 1711960 ), 32017 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712050 ), 32018 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712154 ), 32019 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712246 ), 32020 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712346 ), 32021 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712446 ), 32022 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712530 ), 32023 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712614 ), 32024 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712706 ), 32025 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712798 ), 32026 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712886 ), 32027 );
                _cs.AddAlias( -1, SecureStrings.Get( 1712974 ), 32028 );
                _cs.AddAlias( -1, SecureStrings.Get( 1713074 ), 32029 );
                _cs.AddAlias( -1, SecureStrings.Get( 1713174 ), 32030 );
                _cs.AddAlias( -1, SecureStrings.Get( 1713262 ), 32031 );
                _cs.AddAlias( -1, SecureStrings.Get( 1713366 ), 32033 );
                _cs.AddAlias( -1, SecureStrings.Get( 1713470 ), 32034 );
                _cs.AddAlias( -1, SecureStrings.Get( 1713570 ), 32035 );
                _cs.AddAlias( -1, SecureStrings.Get( 1713670 ), 32036 );
                _cs.AddAlias( -1, SecureStrings.Get( 1713752 ), 32037 );
                _cs.AddAlias( -1, SecureStrings.Get( 1713838 ), 32038 );
                _cs.AddAlias( -1, SecureStrings.Get( 1713940 ), 32039 );
                _cs.AddAlias( -1, SecureStrings.Get( 1714030 ), 32040 );
                _cs.AddAlias( -1, SecureStrings.Get( 1714132 ), 32041 );
                _cs.AddAlias( -1, SecureStrings.Get( 1714218 ), 32042 );
                _cs.AddAlias( -1, SecureStrings.Get( 1714302 ), 32043 );
                _cs.AddAlias( -1, SecureStrings.Get( 1714390 ), 32044 );
                _cs.AddAlias( -1, SecureStrings.Get( 1714474 ), 32045 );
                _cs.AddAlias( -1, SecureStrings.Get( 1714552 ), 32046 );
                _cs.AddAlias( -1, SecureStrings.Get( 1714644 ), GIS_DGNLT_ASSOC_ID );
                _cs.AddAlias( -1, SecureStrings.Get( 1714736 ), 32048 );
                _cs.AddAlias( -1, SecureStrings.Get( 1714832 ), 32049 );
                _cs.AddAlias( -1, SecureStrings.Get( 1714928 ), 32050 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715030 ), 32051 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715132 ), 32052 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715226 ), 32053 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715324 ), 32054 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715418 ), 32055 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715506 ), 32056 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715610 ), 32057 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715714 ), 32058 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715802 ), 32061 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715854 ), 32062 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715902 ), 32064 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715948 ), 32065 );
                _cs.AddAlias( -1, SecureStrings.Get( 1715994 ), 32066 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716040 ), 32067 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716086 ), 32074 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716132 ), 32075 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716178 ), 32076 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716224 ), 32077 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716270 ), 32081 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716302 ), 32082 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716334 ), 32083 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716366 ), 32084 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716398 ), 32085 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716430 ), 32086 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716462 ), 32098 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716512 ), 32099 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716612 ), 32100 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716690 ), 32104 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716770 ), 32107 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716856 ), 32108 );
                _cs.AddAlias( -1, SecureStrings.Get( 1716948 ), 32109 );
                _cs.AddAlias( -1, SecureStrings.Get( 1717034 ), 32110 );
                _cs.AddAlias( -1, SecureStrings.Get( 1717124 ), 32111 );
                _cs.AddAlias( -1, SecureStrings.Get( 1717208 ), 32112 );
                _cs.AddAlias( -1, SecureStrings.Get( 1717302 ), 32113 );
                _cs.AddAlias( -1, SecureStrings.Get( 1717402 ), 32114 );
            }
            #endif
        }
        #endregion
    }
}
