/*
 * Registers 100 name aliases for EPSG numeric codes on a projected coordinate system list supplied
 * by the caller. Each alias is spelled EPSG_, then the code, then _E, and points at that same
 * code. The single method does nothing unless a runtime check on the value 16304 passes; when it
 * does, the method adds every alias in one pass in ascending code order. No state is kept here, so
 * all effects land on the list argument.
 */
namespace LorlaRel.NDK {
    using System.Diagnostics.CodeAnalysis;

    public static partial class __Global {
        #region REGISTER
        
        /// <summary>
        /// Declared without an access modifier, so it is private and only other parts of the
        /// partial __Global class can call it. While the gate below is closed, the argument is
        /// never read, and the call has no effect.
        /// </summary>
        static void RegisterStandardProjection( 
            DRAROVEL_CSProjectedCoordinateSystemList _cs ) {
            // All registration sits behind this one check. When it returns false, the list is left
            // exactly as it was passed in, and none of the aliases below are added.
            if ( ProtectionRuntime.IsEnabled( 16304 ) ) {
            // Each call passes -1 first, then a name built from the code, then the code itself.
            // For example, 32115 yields the name EPSG_32115_E. When adding lines, keep the number
            // inside the name equal to the third argument, since every call here pairs them that
            // way.
            _cs.AddAlias( -1, "EPSG_32115_E", 32115 );
            _cs.AddAlias( -1, "EPSG_32116_E", 32116 );
            _cs.AddAlias( -1, "EPSG_32117_E", 32117 );
            _cs.AddAlias( -1, "EPSG_32118_E", 32118 );
            _cs.AddAlias( -1, "EPSG_32119_E", 32119 );
            _cs.AddAlias( -1, "EPSG_32120_E", 32120 );
            _cs.AddAlias( -1, "EPSG_32121_E", 32121 );
            _cs.AddAlias( -1, "EPSG_32122_E", 32122 );
            _cs.AddAlias( -1, "EPSG_32123_E", 32123 );
            _cs.AddAlias( -1, "EPSG_32124_E", 32124 );
            _cs.AddAlias( -1, "EPSG_32125_E", 32125 );
            _cs.AddAlias( -1, "EPSG_32126_E", 32126 );
            _cs.AddAlias( -1, "EPSG_32127_E", 32127 );
            _cs.AddAlias( -1, "EPSG_32128_E", 32128 );
            _cs.AddAlias( -1, "EPSG_32129_E", 32129 );
            _cs.AddAlias( -1, "EPSG_32130_E", 32130 );
            // The run steps from 32130 to 32133 here, so 32131 and 32132 get no alias from this
            // method.
            _cs.AddAlias( -1, "EPSG_32133_E", 32133 );
            _cs.AddAlias( -1, "EPSG_32134_E", 32134 );
            _cs.AddAlias( -1, "EPSG_32135_E", 32135 );
            _cs.AddAlias( -1, "EPSG_32136_E", 32136 );
            _cs.AddAlias( -1, "EPSG_32137_E", 32137 );
            _cs.AddAlias( -1, "EPSG_32138_E", 32138 );
            _cs.AddAlias( -1, "EPSG_32139_E", 32139 );
            _cs.AddAlias( -1, "EPSG_32140_E", 32140 );
            _cs.AddAlias( -1, "EPSG_32141_E", 32141 );
            _cs.AddAlias( -1, "EPSG_32142_E", 32142 );
            _cs.AddAlias( -1, "EPSG_32143_E", 32143 );
            _cs.AddAlias( -1, "EPSG_32144_E", 32144 );
            _cs.AddAlias( -1, "EPSG_32145_E", 32145 );
            _cs.AddAlias( -1, "EPSG_32146_E", 32146 );
            _cs.AddAlias( -1, "EPSG_32147_E", 32147 );
            _cs.AddAlias( -1, "EPSG_32148_E", 32148 );
            _cs.AddAlias( -1, "EPSG_32149_E", 32149 );
            _cs.AddAlias( -1, "EPSG_32150_E", 32150 );
            _cs.AddAlias( -1, "EPSG_32151_E", 32151 );
            _cs.AddAlias( -1, "EPSG_32152_E", 32152 );
            _cs.AddAlias( -1, "EPSG_32153_E", 32153 );
            _cs.AddAlias( -1, "EPSG_32154_E", 32154 );
            _cs.AddAlias( -1, "EPSG_32155_E", 32155 );
            _cs.AddAlias( -1, "EPSG_32156_E", 32156 );
            _cs.AddAlias( -1, "EPSG_32157_E", 32157 );
            _cs.AddAlias( -1, "EPSG_32158_E", 32158 );
            // 32159 and 32160 are skipped before this line, so this alias stands alone between two
            // gaps.
            _cs.AddAlias( -1, "EPSG_32161_E", 32161 );
            // 32162 and 32163 are also skipped, and the run picks up again for four codes ending
            // at 32167.
            _cs.AddAlias( -1, "EPSG_32164_E", 32164 );
            _cs.AddAlias( -1, "EPSG_32165_E", 32165 );
            _cs.AddAlias( -1, "EPSG_32166_E", 32166 );
            _cs.AddAlias( -1, "EPSG_32167_E", 32167 );
            // This follows the largest gap in the list, since nothing from 32168 through 32179 is
            // registered. From here, codes run without gaps up to 32199.
            _cs.AddAlias( -1, "EPSG_32180_E", 32180 );
            _cs.AddAlias( -1, "EPSG_32181_E", 32181 );
            _cs.AddAlias( -1, "EPSG_32182_E", 32182 );
            _cs.AddAlias( -1, "EPSG_32183_E", 32183 );
            _cs.AddAlias( -1, "EPSG_32184_E", 32184 );
            _cs.AddAlias( -1, "EPSG_32185_E", 32185 );
            _cs.AddAlias( -1, "EPSG_32186_E", 32186 );
            _cs.AddAlias( -1, "EPSG_32187_E", 32187 );
            _cs.AddAlias( -1, "EPSG_32188_E", 32188 );
            _cs.AddAlias( -1, "EPSG_32189_E", 32189 );
            _cs.AddAlias( -1, "EPSG_32190_E", 32190 );
            _cs.AddAlias( -1, "EPSG_32191_E", 32191 );
            _cs.AddAlias( -1, "EPSG_32192_E", 32192 );
            _cs.AddAlias( -1, "EPSG_32193_E", 32193 );
            _cs.AddAlias( -1, "EPSG_32194_E", 32194 );
            _cs.AddAlias( -1, "EPSG_32195_E", 32195 );
            _cs.AddAlias( -1, "EPSG_32196_E", 32196 );
            _cs.AddAlias( -1, "EPSG_32197_E", 32197 );
            _cs.AddAlias( -1, "EPSG_32198_E", 32198 );
            _cs.AddAlias( -1, "EPSG_32199_E", 32199 );
            // 32200 is skipped. The run resumes at 32201 and continues without gaps to the end of
            // the method.
            _cs.AddAlias( -1, "EPSG_32201_E", 32201 );
            _cs.AddAlias( -1, "EPSG_32202_E", 32202 );
            _cs.AddAlias( -1, "EPSG_32203_E", 32203 );
            _cs.AddAlias( -1, "EPSG_32204_E", 32204 );
            _cs.AddAlias( -1, "EPSG_32205_E", 32205 );
            _cs.AddAlias( -1, "EPSG_32206_E", 32206 );
            _cs.AddAlias( -1, "EPSG_32207_E", 32207 );
            _cs.AddAlias( -1, "EPSG_32208_E", 32208 );
            _cs.AddAlias( -1, "EPSG_32209_E", 32209 );
            _cs.AddAlias( -1, "EPSG_32210_E", 32210 );
            _cs.AddAlias( -1, "EPSG_32211_E", 32211 );
            _cs.AddAlias( -1, "EPSG_32212_E", 32212 );
            _cs.AddAlias( -1, "EPSG_32213_E", 32213 );
            _cs.AddAlias( -1, "EPSG_32214_E", 32214 );
            _cs.AddAlias( -1, "EPSG_32215_E", 32215 );
            _cs.AddAlias( -1, "EPSG_32216_E", 32216 );
            _cs.AddAlias( -1, "EPSG_32217_E", 32217 );
            _cs.AddAlias( -1, "EPSG_32218_E", 32218 );
            _cs.AddAlias( -1, "EPSG_32219_E", 32219 );
            _cs.AddAlias( -1, "EPSG_32220_E", 32220 );
            _cs.AddAlias( -1, "EPSG_32221_E", 32221 );
            _cs.AddAlias( -1, "EPSG_32222_E", 32222 );
            _cs.AddAlias( -1, "EPSG_32223_E", 32223 );
            _cs.AddAlias( -1, "EPSG_32224_E", 32224 );
            _cs.AddAlias( -1, "EPSG_32225_E", 32225 );
            _cs.AddAlias( -1, "EPSG_32226_E", 32226 );
            _cs.AddAlias( -1, "EPSG_32227_E", 32227 );
            _cs.AddAlias( -1, "EPSG_32228_E", 32228 );
            _cs.AddAlias( -1, "EPSG_32229_E", 32229 );
            _cs.AddAlias( -1, "EPSG_32230_E", 32230 );
            _cs.AddAlias( -1, "EPSG_32231_E", 32231 );
            _cs.AddAlias( -1, "EPSG_32232_E", 32232 );
            // This is the last alias added. 32233 is the highest code the method registers, and
            // 32115 is the lowest, so any code outside that range needs its alias registered
            // elsewhere.
            _cs.AddAlias( -1, "EPSG_32233_E", 32233 );
            }
        }
        #endregion

    }

}
