/*
 * Registers a block of aliases on a projected coordinate system list. Each alias pairs a text read
 * from StringStore.Reader by numeric offset with an integer id, for ids from 2968 to 3115. The
 * work happens in one private method on the static partial __Global class: it reads only from the
 * string store and changes only the list passed in. All registrations sit behind a single Check
 * call, so the whole block is skipped when that call returns false. Each call passes -1 as its
 * first argument, and the calls run in rising id order.
 */
namespace LorlaRel.NDK
{
    public static partial class  __Global   
    {

        /// <summary>
        /// Takes the list to fill as _cs and returns nothing, so its only effect is through the
        /// AddAlias calls on that list. The 2968 in the name matches the first id registered below.
        /// </summary>
        private static  void AddProjectedCsAliases2968( DRAROVEL_CSProjectedCoordinateSystemList _cs )
        {
            // Check is given 16236, a number apart from the offsets passed to Get. When it returns
            // false the method returns without touching _cs. When it returns true, every line in
            // the block runs in order.
            if ( StringStore.Reader.Check(16236) )
            {
              // Each call reads one text from the store at a fixed offset and links it to an
              // integer id. Both the offsets and the ids rise from line to line, so an entry added
              // later should keep that order to match the rest. For example, this line pairs the
              // text at offset 1601638 with id 2968, and the next pairs offset 1601746 with id
              // 2969.
              _cs.AddAlias( -1, StringStore.Reader.Get(1601638), 2968 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1601746), 2969 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1601790), 2970 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1601832), 2971 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1601868), 2972 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1601906), 2973 );
              // The ids are not contiguous. After 2973 this line jumps to 2975, so no alias for
              // 2974 is added here. Later gaps, such as 2982 to 2987 and 3005 to 3019, leave their
              // skipped ids out in the same way.
              _cs.AddAlias( -1, StringStore.Reader.Get(1601948), 2975 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1601984), 2976 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602024), 2977 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602062), 2978 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602110), 2979 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602172), 2980 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602216), 2981 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602258), 2982 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602314), 2987 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602392), 2988 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602420), 2991 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602490), 2992 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602580), 2993 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602660), 2994 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602760), 2995 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602800), 2996 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602854), 2997 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602894), 2998 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602938), 2999 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1602984), 3000 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603026), 3003 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603068), 3004 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603110), 3005 );
              // From 3019 to 3031 the ids step by two, so each even id in that range gets no alias
              // in this block.
              _cs.AddAlias( -1, StringStore.Reader.Get(1603174), 3019 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603204), 3021 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603234), 3023 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603264), 3025 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603294), 3027 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603324), 3029 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603354), 3031 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603434), 3032 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603536), 3033 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603614), 3034 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603644), 3035 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603676), 3038 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603718), 3039 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603760), 3040 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603802), 3041 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603844), 3042 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603886), 3043 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603928), 3044 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1603970), 3045 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604012), 3046 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604054), 3047 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604096), 3048 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604138), 3049 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604180), 3050 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604222), 3051 );
              // The step between offsets changes from call to call, here 42 from the previous
              // line's 1604222 to 1604264. Each offset therefore has to be written out exactly and
              // cannot be worked out from its neighbour.
              _cs.AddAlias( -1, StringStore.Reader.Get(1604264), 3057 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604310), 3059 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604350), 3060 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604406), 3064 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604452), 3065 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604498), 3066 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604536), 3067 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604574), 3069 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604620), 3070 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604666), 3071 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604722), 3072 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604784), 3073 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604852), 3074 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604914), 3075 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1604986), 3076 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605064), 3077 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605136), 3078 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605202), 3079 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605278), 3080 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605360), 3081 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605442), 3082 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605536), 3083 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605628), 3084 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605732), 3085 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605834), 3086 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605892), 3087 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1605960), 3088 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606040), 3089 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606130), 3090 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606220), 3091 );
              // After 3091 the sequence resumes at 3097, skipping the five ids 3092 to 3096.
              _cs.AddAlias( -1, StringStore.Reader.Get(1606320), 3097 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606366), 3098 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606412), 3099 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606458), 3100 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606504), 3101 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606550), 3102 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606602), 3106 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606656), 3107 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606724), 3108 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606774), 3109 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606850), 3110 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606886), 3111 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1606926), 3112 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1607004), 3113 );
              _cs.AddAlias( -1, StringStore.Reader.Get(1607038), 3114 );
              // The last registration, id 3115, closes the block. Nothing follows it inside the
              // guard, so the method ends once this call returns.
              _cs.AddAlias( -1, StringStore.Reader.Get(1607094), 3115 );
            }
        }
    }
}
