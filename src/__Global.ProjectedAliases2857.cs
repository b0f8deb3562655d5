/*
 * Registers a block of aliases on a projected coordinate system list that the caller passes in,
 * for integer codes from 2857 through 2967 with some gaps. Each alias name is read from
 * ProtectedStrings.Store at a fixed offset, and the offsets rise with each call. The whole block
 * is gated by one Store.Enabled check, so either every alias here is added or none is. The list is
 * changed in place and nothing is returned, so the caller must keep the list it passed to see the
 * new entries.
 */
namespace LorlaRel.NDK
{
	public static partial class __Global
	{

		/// <summary>
		/// Add EPSG code aliases to the list.
		/// </summary>
		/// <param name="_cs">
		/// list of projected coordinate systems
		/// </param>
		static void __constr1(
			 DRAROVEL_CSProjectedCoordinateSystemList  _cs
		)
		{
					// When Store.Enabled(16232) is false, the method returns without touching _cs,
					// so the list keeps only the entries it already had. Any new alias that
					// belongs to this gated group must go inside this block, or it will be added
					// even when the group is disabled.
					if ( ProtectedStrings.Store.Enabled( 16232 ) )
					{
						// Every call follows the same pattern: -1 as the first argument, a string
						// read from the store as the alias name, and the integer code it maps to.
						// Here the string at offset 1591828 is tied to code 2857. A new alias
						// needs both a store offset and a code, and the offset must hold the
						// intended string, because the name is only read at run time.
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1591828 ), 2857 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1591940 ), 2858 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1592052 ), 2859 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1592156 ), 2860 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1592264 ), 2861 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1592368 ), 2862 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1592466 ), 2863 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1592580 ), 2864 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1592694 ), 2865 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1592792 ), 2866 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1592918 ), 2867 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1593036 ), 2868 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1593160 ), 2869 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1593278 ), 2870 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1593386 ), 2871 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1593496 ), 2872 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1593608 ), 2873 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1593718 ), 2874 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1593826 ), 2875 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1593936 ), 2876 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1594048 ), 2877 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1594164 ), 2878 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1594276 ), 2879 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1594382 ), 2880 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1594482 ), 2881 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1594590 ), 2882 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1594698 ), 2883 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1594808 ), 2884 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1594916 ), 2885 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1595024 ), 2886 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1595128 ), 2887 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1595238 ), 2888 );
						// The codes jump from 2888 to 2891, so 2889 and 2890 get no alias from
						// this method. Adding them would need their own store offsets placed in
						// this sequence.
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1595342 ), 2891 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1595454 ), 2892 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1595566 ), 2893 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1595666 ), 2894 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1595794 ), 2895 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1595918 ), 2896 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1596040 ), 2897 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1596166 ), 2898 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1596288 ), 2899 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1596404 ), 2900 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1596520 ), 2901 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1596628 ), 2902 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1596742 ), 2903 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1596862 ), 2904 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1596976 ), 2905 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1597086 ), 2906 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1597202 ), 2907 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1597312 ), 2908 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1597436 ), 2909 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1597566 ), 2910 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1597696 ), 2911 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1597808 ), 2912 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1597920 ), 2913 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1598038 ), 2914 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1598156 ), 2915 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1598258 ), 2916 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1598364 ), 2917 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1598486 ), 2918 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1598596 ), 2919 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1598718 ), 2920 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1598824 ), 2921 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1598938 ), 2922 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1599056 ), 2923 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1599170 ), 2924 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1599282 ), 2925 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1599394 ), 2926 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1599510 ), 2927 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1599626 ), 2928 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1599740 ), 2929 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1599858 ), 2930 );
						// Code 2931 is skipped here, so the run goes from 2930 straight to 2932.
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1599972 ), 2932 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600032 ), 2933 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600088 ), 2934 );
						// The codes jump from 2934 to 2942, so nothing in the range 2935 through
						// 2941 is registered in this block.
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600146 ), 2942 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600208 ), 2943 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600278 ), 2944 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600332 ), 2945 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600374 ), 2946 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600416 ), 2947 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600458 ), 2948 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600500 ), 2949 );
						// This entry takes its code from the constant PG_UUID rather than a
						// literal, so the code it registers follows that constant's value.
						// Changing PG_UUID also changes which code this alias name maps to.
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600542 ), PG_UUID );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600584 ), 2951 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600626 ), 2952 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600670 ), 2953 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600756 ), 2954 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600828 ), 2955 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600884 ), 2956 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600940 ), 2957 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1600996 ), 2958 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1601052 ), 2959 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1601108 ), 2960 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1601164 ), 2961 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1601220 ), 2962 );
						// Code 2963 is skipped, so the sequence moves from 2962 to 2964.
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1601276 ), 2964 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1601334 ), 2965 );
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1601432 ), 2966 );
						// This is the last alias in the block, with offset 1601530 mapped to code
						// 2967. Any aliases for higher codes would follow here inside the same
						// Enabled check, keeping the rising order of codes and offsets used
						// throughout.
						_cs.AddAlias( -1, ProtectedStrings.Store.Read( 1601530 ), 2967 );
					}
		}
	}
}
