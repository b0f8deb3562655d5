/*
 * Fills the command list of an abstract layer class by reading strings from StringVault. The work
 * happens in one override, prepareCommandList, which runs in three stages. First it checks that
 * StringVault reports ready for key 7312 and stops if not. Then it sizes the list with
 * initializeCommandList(253) and writes numbered slots, each from its own vault key. Last, it
 * calls addNamedCommands and then finalizeCommandList, in that order. No string content appears in
 * the code; each slot holds whatever StringVault.Get returns for its key.
 */
namespace LorlaRel.NDK {
    public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract {
    /// <summary>
    /// The result is the filled FSQLCommands array rather than a return value. When the vault is
    /// ready, the steps always run in this order: initialize, assign numbered slots, add named
    /// commands, finalize. Every assignment is a separate statement with a literal slot index and a
    /// literal key. No slot index appears twice, so each slot is written at most once. If no Get
    /// call throws, the final contents do not depend on the order of the statements.
    /// </summary>
    protected override void prepareCommandList() {
      // When StringVault is not ready for key 7312, the method returns before
      // initializeCommandList runs. In that case none of the later calls happen, including
      // finalizeCommandList, and FSQLCommands keeps whatever it held before the call.
      if ( !StringVault.IsReady( 7312 ) ) return;
    // initializeCommandList must run before any FSQLCommands index is written, because the
    // assignments depend on the array it prepares. Slot 0 gets the first and lowest key, 392198.
    // Through the whole method, the keys rise strictly with statement order, even where the slot
    // indices do not.
    initializeCommandList( 253 ); FSQLCommands[0] = StringVault.Get( 392198 );
                                                                  FSQLCommands[1] =
                                                                  StringVault.Get( 392982 );
                                                                  FSQLCommands[2] =
                                                                  StringVault.Get( 393262 );
                                                                  FSQLCommands[3] =
                                                                  StringVault.Get( 394180 );
                                                                  FSQLCommands[4] =
                                                                  StringVault.Get( 394394 );
                                                                  FSQLCommands[5] =
                                                                  StringVault.Get( 395576 );
                                                                  FSQLCommands[6] =
                                                                  StringVault.Get( 395672 );
                                                                  FSQLCommands[7] =
                                                                  StringVault.Get( 395824 );
                                                                  FSQLCommands[8] =
                                                                  StringVault.Get( 395982 );
                                                                  FSQLCommands[9] =
                                                                  StringVault.Get( 396460 );
                                                                  FSQLCommands[10] =
                                                                  StringVault.Get( 397022 );
                                                                  FSQLCommands[11] =
                                                                  StringVault.Get( 397444 );
                                                                  FSQLCommands[12] =
                                                                  StringVault.Get( 399080 );
                                                                  FSQLCommands[13] =
                                                                  StringVault.Get( 400478 );
                                                                  FSQLCommands[14] =
                                                                  StringVault.Get( 401934 );
                                                                  FSQLCommands[15] =
                                                                  StringVault.Get( 402636 );
                                                                  FSQLCommands[16] =
                                                                  StringVault.Get( 403326 );
                                                                  FSQLCommands[17] =
                                                                  StringVault.Get( 404050 );
                                                                  FSQLCommands[18] =
                                                                  StringVault.Get( 404436 );
                                                                  FSQLCommands[19] =
                                                                  StringVault.Get( 404712 );
                                                                  FSQLCommands[20] =
                                                                  StringVault.Get( 404742 );
                                                                  FSQLCommands[21] =
                                                                  StringVault.Get( 404784 );
                                                                  FSQLCommands[22] =
                                                                  StringVault.Get( 404952 );
                                                                  FSQLCommands[23] =
                                                                  StringVault.Get( 405252 );
                                                                  FSQLCommands[24] =
                                                                  StringVault.Get( 405374 );
                                                                  FSQLCommands[25] =
                                                                  StringVault.Get( 405576 );
                                                                  FSQLCommands[26] =
                                                                  StringVault.Get( 405958 );
                                                                  FSQLCommands[27] =
                                                                  StringVault.Get( 406294 );
                                                                  FSQLCommands[28] =
                                                                  StringVault.Get( 406436 );
                                                                  FSQLCommands[29] =
                                                                  StringVault.Get( 406700 );
                                                                  FSQLCommands[30] =
                                                                  StringVault.Get( 406932 );
                                                                  FSQLCommands[31] =
                                                                  StringVault.Get( 407296 );
                                                                  FSQLCommands[32] =
                                                                  StringVault.Get( 407646 );
                                                                  FSQLCommands[33] =
                                                                  StringVault.Get( 407750 );
                                                                  FSQLCommands[34] =
                                                                  StringVault.Get( 407846 );
                                                                  // Slot 36 is written before slot 35. Because keys
                                                                  // follow statement order and not slot order, slot 36
                                                                  // reads key 407946 while slot 35 reads the larger
                                                                  // key 408046. If these statements are moved into
                                                                  // slot order, each slot must keep its own key.
                                                                  FSQLCommands[36] =
                                                                  StringVault.Get( 407946 );
                                                                  // Slot 35 is filled here, one statement after slot
                                                                  // 36. If the Get for slot 36 throws, slot 35 is
                                                                  // never reached.
                                                                  FSQLCommands[35] =
                                                                  StringVault.Get( 408046 );
                                                                  FSQLCommands[37] =
                                                                  StringVault.Get( 408146 );
                                                                  FSQLCommands[38] =
                                                                  StringVault.Get( 408246 );
                                                                  FSQLCommands[39] =
                                                                  StringVault.Get( 408922 );
                                                                  FSQLCommands[40] =
                                                                  StringVault.Get( 409142 );
                                                                  FSQLCommands[41] =
                                                                  StringVault.Get( 409332 );
                                                                  FSQLCommands[42] =
                                                                  StringVault.Get( 409480 );
                                                                  FSQLCommands[43] =
                                                                  StringVault.Get( 409618 );
                                                                  FSQLCommands[44] =
                                                                  StringVault.Get( 409774 );
                                                                  FSQLCommands[45] =
                                                                  StringVault.Get( 409974 );
                                                                  FSQLCommands[46] =
                                                                  StringVault.Get( 410112 );
                                                                  FSQLCommands[47] =
                                                                  StringVault.Get( 410252 );
                                                                  FSQLCommands[48] =
                                                                  StringVault.Get( 410360 );
                                                                  FSQLCommands[49] =
                                                                  StringVault.Get( 410468 );
                                                                  FSQLCommands[50] =
                                                                  StringVault.Get( 410562 );
                                                                  FSQLCommands[51] =
                                                                  StringVault.Get( 410598 );
                                                                  FSQLCommands[52] =
                                                                  StringVault.Get( 410654 );
                                                                  FSQLCommands[53] =
                                                                  StringVault.Get( 410708 );
                                                                  FSQLCommands[54] =
                                                                  StringVault.Get( 410824 );
                                                                  FSQLCommands[55] =
                                                                  StringVault.Get( 411020 );
                                                                  FSQLCommands[56] =
                                                                  StringVault.Get( 411428 );
                                                                  FSQLCommands[57] =
                                                                  StringVault.Get( 411848 );
                                                                  FSQLCommands[58] =
                                                                  StringVault.Get( 412208 );
                                                                  // Slot 60 is written before slot 59. Slot 60 takes
                                                                  // key 412732 and slot 59 takes key 413482. Any
                                                                  // reordering has to keep those pairs together.
                                                                  FSQLCommands[60] =
                                                                  StringVault.Get( 412732 );
                                                                  // Slot 59 comes after slot 60 here, so a throw from
                                                                  // the slot 60 lookup leaves slot 59 unset as well.
                                                                  FSQLCommands[59] =
                                                                  StringVault.Get( 413482 );
                                                                  FSQLCommands[61] =
                                                                  StringVault.Get( 414204 );
                                                                  FSQLCommands[62] =
                                                                  StringVault.Get( 414630 );
                                                                  FSQLCommands[63] =
                                                                  StringVault.Get( 415070 );
                                                                  FSQLCommands[64] =
                                                                  StringVault.Get( 415450 );
                                                                  // Slot 66 is written ahead of slot 65. Slot 66 reads
                                                                  // key 415992 and slot 65 reads key 416760, the next
                                                                  // key in sequence.
                                                                  FSQLCommands[66] =
                                                                  StringVault.Get( 415992 );
                                                                  // Slot 65 follows slot 66, and slot 67 resumes
                                                                  // ascending order with key 417500.
                                                                  FSQLCommands[65] =
                                                                  StringVault.Get( 416760 );
                                                                  FSQLCommands[67] =
                                                                  StringVault.Get( 417500 );
                                                                  FSQLCommands[68] =
                                                                  StringVault.Get( 417590 );
                                                                  FSQLCommands[69] =
                                                                  StringVault.Get( 417826 );
                                                                  FSQLCommands[70] =
                                                                  StringVault.Get( 418162 );
                                                                  FSQLCommands[71] =
                                                                  StringVault.Get( 418274 );
                                                                  FSQLCommands[72] =
                                                                  StringVault.Get( 418532 );
                                                                  FSQLCommands[73] =
                                                                  StringVault.Get( 418882 );
                                                                  FSQLCommands[74] =
                                                                  StringVault.Get( 418974 );
                                                                  FSQLCommands[75] =
                                                                  StringVault.Get( 419048 );
                                                                  FSQLCommands[76] =
                                                                  StringVault.Get( 419154 );
                                                                  FSQLCommands[77] =
                                                                  StringVault.Get( 419246 );
                                                                  FSQLCommands[78] =
                                                                  StringVault.Get( 419534 );
                                                                  FSQLCommands[79] =
                                                                  StringVault.Get( 419808 );
                                                                  FSQLCommands[80] =
                                                                  StringVault.Get( 420116 );
                                                                  FSQLCommands[81] =
                                                                  StringVault.Get( 420412 );
                                                                  FSQLCommands[82] =
                                                                  StringVault.Get( 420606 );
                                                                  FSQLCommands[83] =
                                                                  StringVault.Get( 420806 );
                                                                  FSQLCommands[84] =
                                                                  StringVault.Get( 420948 );
                                                                  FSQLCommands[85] =
                                                                  StringVault.Get( 421096 );
                                                                  FSQLCommands[86] =
                                                                  StringVault.Get( 421152 );
                                                                  FSQLCommands[87] =
                                                                  StringVault.Get( 421184 );
                                                                  FSQLCommands[88] =
                                                                  StringVault.Get( 421356 );
                                                                  FSQLCommands[89] =
                                                                  StringVault.Get( 421566 );
                                                                  FSQLCommands[90] =
                                                                  StringVault.Get( 421734 );
                                                                  FSQLCommands[91] =
                                                                  StringVault.Get( 421918 );
                                                                  FSQLCommands[92] =
                                                                  StringVault.Get( 422110 );
                                                                  FSQLCommands[93] =
                                                                  StringVault.Get( 422412 );
                                                                  FSQLCommands[94] =
                                                                  StringVault.Get( 422692 );
                                                                  FSQLCommands[95] =
                                                                  StringVault.Get( 422852 );
                                                                  FSQLCommands[96] =
                                                                  StringVault.Get( 423014 );
                                                                  FSQLCommands[97] =
                                                                  StringVault.Get( 423130 );
                                                                  // After slot 97, the run jumps to slots 118 through
                                                                  // 122, using keys 423274 to 424376. Slots 98 through
                                                                  // 117 are filled only afterwards. A throw inside
                                                                  // this block would leave all of slots 98 to 117
                                                                  // unwritten.
                                                                  FSQLCommands[118] =
                                                                  StringVault.Get( 423274 );
                                                                  FSQLCommands[119] =
                                                                  StringVault.Get( 423474 );
                                                                  FSQLCommands[120] =
                                                                  StringVault.Get( 423600 );
                                                                  FSQLCommands[121] =
                                                                  StringVault.Get( 423978 );
                                                                  FSQLCommands[122] =
                                                                  StringVault.Get( 424376 );
                                                                  // Slots 98 through 117 are filled here, after slots
                                                                  // 118 to 122, starting with key 424452. Their keys
                                                                  // are therefore all larger than those of the
                                                                  // higher-numbered slots 118 to 122.
                                                                  FSQLCommands[98] =
                                                                  StringVault.Get( 424452 );
                                                                  FSQLCommands[99] =
                                                                  StringVault.Get( 424672 );
                                                                  FSQLCommands[100] =
                                                                  StringVault.Get( 425010 );
                                                                  FSQLCommands[101] =
                                                                  StringVault.Get( 425408 );
                                                                  FSQLCommands[102] =
                                                                  StringVault.Get( 425640 );
                                                                  FSQLCommands[103] =
                                                                  StringVault.Get( 425916 );
                                                                  FSQLCommands[104] =
                                                                  StringVault.Get( 426194 );
                                                                  FSQLCommands[105] =
                                                                  StringVault.Get( 426418 );
                                                                  FSQLCommands[106] =
                                                                  StringVault.Get( 426478 );
                                                                  FSQLCommands[107] =
                                                                  StringVault.Get( 426544 );
                                                                  FSQLCommands[108] =
                                                                  StringVault.Get( 426612 );
                                                                  FSQLCommands[109] =
                                                                  StringVault.Get( 427038 );
                                                                  FSQLCommands[110] =
                                                                  StringVault.Get( 427624 );
                                                                  FSQLCommands[111] =
                                                                  StringVault.Get( 428308 );
                                                                  FSQLCommands[112] =
                                                                  StringVault.Get( 428492 );
                                                                  FSQLCommands[113] =
                                                                  StringVault.Get( 429040 );
                                                                  FSQLCommands[114] =
                                                                  StringVault.Get( 429216 );
                                                                  FSQLCommands[115] =
                                                                  StringVault.Get( 429414 );
                                                                  FSQLCommands[116] =
                                                                  StringVault.Get( 429642 );
                                                                  FSQLCommands[117] =
                                                                  StringVault.Get( 429866 );
                                                                  // Slot 123 follows slot 117, so slots 98 through 136
                                                                  // form a continuous run from here on. Slots 118 to
                                                                  // 122 were already filled above.
                                                                  FSQLCommands[123] =
                                                                  StringVault.Get( 430308 );
                                                                  FSQLCommands[124] =
                                                                  StringVault.Get( 430614 );
                                                                  FSQLCommands[125] =
                                                                  StringVault.Get( 430948 );
                                                                  FSQLCommands[126] =
                                                                  StringVault.Get( 431080 );
                                                                  FSQLCommands[127] =
                                                                  StringVault.Get( 431226 );
                                                                  FSQLCommands[128] =
                                                                  StringVault.Get( 431642 );
                                                                  FSQLCommands[129] =
                                                                  StringVault.Get( 432090 );
                                                                  FSQLCommands[130] =
                                                                  StringVault.Get( 432314 );
                                                                  FSQLCommands[131] =
                                                                  StringVault.Get( 432558 );
                                                                  FSQLCommands[132] =
                                                                  StringVault.Get( 433030 );
                                                                  FSQLCommands[133] =
                                                                  StringVault.Get( 433540 );
                                                                  FSQLCommands[134] =
                                                                  StringVault.Get( 433598 );
                                                                  FSQLCommands[135] =
                                                                  StringVault.Get( 433664 );
                                                                  FSQLCommands[136] =
                                                                  StringVault.Get( 433736 );
                                                                  FSQLCommands[138] =
                                                                  StringVault.Get( 433780 );
                                                                  FSQLCommands[139] =
                                                                  StringVault.Get( 433854 );
                                                                  FSQLCommands[140] =
                                                                  StringVault.Get( 433982 );
                                                                  FSQLCommands[141] =
                                                                  StringVault.Get( 434052 );
                                                                  FSQLCommands[142] =
                                                                  StringVault.Get( 434144 );
                                                                  FSQLCommands[143] =
                                                                  StringVault.Get( 434222 );
                                                                  FSQLCommands[144] =
                                                                  StringVault.Get( 434344 );
                                                                  FSQLCommands[145] =
                                                                  StringVault.Get( 434408 );
                                                                  FSQLCommands[146] =
                                                                  StringVault.Get( 434478 );
                                                                  FSQLCommands[147] =
                                                                  StringVault.Get( 434548 );
                                                                  FSQLCommands[148] =
                                                                  StringVault.Get( 434632 );
                                                                  FSQLCommands[149] =
                                                                  StringVault.Get( 434674 );
                                                                  FSQLCommands[150] =
                                                                  StringVault.Get( 434688 );
                                                                  FSQLCommands[151] =
                                                                  StringVault.Get( 434734 );
                                                                  FSQLCommands[152] =
                                                                  StringVault.Get( 434910 );
                                                                  // Slot 154 uses key 435032. The next statement
                                                                  // writes slot 204 before slot 155 is filled.
                                                                  FSQLCommands[154] =
                                                                  StringVault.Get( 435032 );
                                                                  // Slot 204 is written well ahead of its neighbours
                                                                  // 203 and 205. It takes key 435072, which sits
                                                                  // between the keys of slots 154 and 155. It is the
                                                                  // only slot above 192 that is filled before slot
                                                                  // 188.
                                                                  FSQLCommands[204] =
                                                                  StringVault.Get( 435072 );
                                                                  // Slot 155 resumes the ascending run with key
                                                                  // 435098, right after the out-of-place write to slot
                                                                  // 204.
                                                                  FSQLCommands[155] =
                                                                  StringVault.Get( 435098 );
                                                                  FSQLCommands[157] =
                                                                  StringVault.Get( 435146 );
                                                                  FSQLCommands[158] =
                                                                  StringVault.Get( 435208 );
                                                                  FSQLCommands[159] =
                                                                  StringVault.Get( 435280 );
                                                                  FSQLCommands[160] =
                                                                  StringVault.Get( 435334 );
                                                                  FSQLCommands[161] =
                                                                  StringVault.Get( 435350 );
                                                                  FSQLCommands[162] =
                                                                  StringVault.Get( 435366 );
                                                                  FSQLCommands[163] =
                                                                  StringVault.Get( 435388 );
                                                                  FSQLCommands[164] =
                                                                  StringVault.Get( 435410 );
                                                                  FSQLCommands[165] =
                                                                  StringVault.Get( 435432 );
                                                                  FSQLCommands[166] =
                                                                  StringVault.Get( 435454 );
                                                                  FSQLCommands[167] =
                                                                  StringVault.Get( 435476 );
                                                                  FSQLCommands[168] =
                                                                  StringVault.Get( 435498 );
                                                                  FSQLCommands[169] =
                                                                  StringVault.Get( 435532 );
                                                                  FSQLCommands[170] =
                                                                  StringVault.Get( 435566 );
                                                                  FSQLCommands[171] =
                                                                  StringVault.Get( 435608 );
                                                                  FSQLCommands[172] =
                                                                  StringVault.Get( 435636 );
                                                                  FSQLCommands[173] =
                                                                  StringVault.Get( 435674 );
                                                                  FSQLCommands[174] =
                                                                  StringVault.Get( 435706 );
                                                                  FSQLCommands[175] =
                                                                  StringVault.Get( 435726 );
                                                                  FSQLCommands[176] =
                                                                  StringVault.Get( 435748 );
                                                                  FSQLCommands[177] =
                                                                  StringVault.Get( 435788 );
                                                                  FSQLCommands[178] =
                                                                  StringVault.Get( 435820 );
                                                                  FSQLCommands[179] =
                                                                  StringVault.Get( 435840 );
                                                                  FSQLCommands[180] =
                                                                  StringVault.Get( 435860 );
                                                                  FSQLCommands[181] =
                                                                  StringVault.Get( 435880 );
                                                                  FSQLCommands[182] =
                                                                  StringVault.Get( 435900 );
                                                                  FSQLCommands[183] =
                                                                  StringVault.Get( 435920 );
                                                                  FSQLCommands[184] =
                                                                  StringVault.Get( 435940 );
                                                                  FSQLCommands[185] =
                                                                  StringVault.Get( 435960 );
                                                                  FSQLCommands[186] =
                                                                  StringVault.Get( 435980 );
                                                                  FSQLCommands[187] =
                                                                  StringVault.Get( 436002 );
                                                                  FSQLCommands[189] =
                                                                  StringVault.Get( 436038 );
                                                                  FSQLCommands[190] =
                                                                  StringVault.Get( 436076 );
                                                                  FSQLCommands[191] =
                                                                  StringVault.Get( 436120 );
                                                                  FSQLCommands[192] =
                                                                  StringVault.Get( 436176 );
                                                                  // Slot 188 is written only after slots 189 through
                                                                  // 192. It reads key 436232, while slot 189 read
                                                                  // 436038. The statement order here is 187, 189, 190,
                                                                  // 191, 192 and then 188.
                                                                  FSQLCommands[188] =
                                                                  StringVault.Get( 436232 );
                                                                  // From here, slots 205 through 243 are filled in
                                                                  // ascending order with keys 436264 to 437270. This
                                                                  // happens before slots 193 through 203, which follow
                                                                  // below.
                                                                  FSQLCommands[205] =
                                                                  StringVault.Get( 436264 );
                                                                  FSQLCommands[206] =
                                                                  StringVault.Get( 436294 );
                                                                  FSQLCommands[207] =
                                                                  StringVault.Get( 436324 );
                                                                  FSQLCommands[208] =
                                                                  StringVault.Get( 436336 );
                                                                  FSQLCommands[209] =
                                                                  StringVault.Get( 436360 );
                                                                  FSQLCommands[210] =
                                                                  StringVault.Get( 436372 );
                                                                  FSQLCommands[211] =
                                                                  StringVault.Get( 436400 );
                                                                  FSQLCommands[212] =
                                                                  StringVault.Get( 436430 );
                                                                  FSQLCommands[213] =
                                                                  StringVault.Get( 436452 );
                                                                  FSQLCommands[214] =
                                                                  StringVault.Get( 436496 );
                                                                  FSQLCommands[215] =
                                                                  StringVault.Get( 436518 );
                                                                  FSQLCommands[216] =
                                                                  StringVault.Get( 436534 );
                                                                  FSQLCommands[217] =
                                                                  StringVault.Get( 436552 );
                                                                  FSQLCommands[218] =
                                                                  StringVault.Get( 436576 );
                                                                  FSQLCommands[219] =
                                                                  StringVault.Get( 436594 );
                                                                  FSQLCommands[220] =
                                                                  StringVault.Get( 436618 );
                                                                  FSQLCommands[221] =
                                                                  StringVault.Get( 436646 );
                                                                  FSQLCommands[222] =
                                                                  StringVault.Get( 436670 );
                                                                  FSQLCommands[223] =
                                                                  StringVault.Get( 436690 );
                                                                  FSQLCommands[224] =
                                                                  StringVault.Get( 436708 );
                                                                  FSQLCommands[225] =
                                                                  StringVault.Get( 436726 );
                                                                  FSQLCommands[226] =
                                                                  StringVault.Get( 436750 );
                                                                  FSQLCommands[227] =
                                                                  StringVault.Get( 436774 );
                                                                  FSQLCommands[228] =
                                                                  StringVault.Get( 436798 );
                                                                  FSQLCommands[229] =
                                                                  StringVault.Get( 436822 );
                                                                  FSQLCommands[230] =
                                                                  StringVault.Get( 436846 );
                                                                  FSQLCommands[231] =
                                                                  StringVault.Get( 436870 );
                                                                  FSQLCommands[232] =
                                                                  StringVault.Get( 436894 );
                                                                  FSQLCommands[233] =
                                                                  StringVault.Get( 436918 );
                                                                  FSQLCommands[234] =
                                                                  StringVault.Get( 436944 );
                                                                  FSQLCommands[235] =
                                                                  StringVault.Get( 436968 );
                                                                  FSQLCommands[236] =
                                                                  StringVault.Get( 436992 );
                                                                  FSQLCommands[237] =
                                                                  StringVault.Get( 437030 );
                                                                  FSQLCommands[238] =
                                                                  StringVault.Get( 437066 );
                                                                  FSQLCommands[239] =
                                                                  StringVault.Get( 437102 );
                                                                  FSQLCommands[240] =
                                                                  StringVault.Get( 437126 );
                                                                  FSQLCommands[241] =
                                                                  StringVault.Get( 437168 );
                                                                  FSQLCommands[242] =
                                                                  StringVault.Get( 437232 );
                                                                  FSQLCommands[243] =
                                                                  StringVault.Get( 437270 );
                                                                  // Slots 193 through 203 are filled only after slot
                                                                  // 243, with keys 437372 to 437810. A throw anywhere
                                                                  // in the run from 205 to 243 therefore leaves these
                                                                  // eleven slots unwritten.
                                                                  FSQLCommands[193] =
                                                                  StringVault.Get( 437372 );
                                                                  FSQLCommands[194] =
                                                                  StringVault.Get( 437418 );
                                                                  FSQLCommands[195] =
                                                                  StringVault.Get( 437470 );
                                                                  FSQLCommands[196] =
                                                                  StringVault.Get( 437526 );
                                                                  FSQLCommands[197] =
                                                                  StringVault.Get( 437580 );
                                                                  FSQLCommands[198] =
                                                                  StringVault.Get( 437640 );
                                                                  FSQLCommands[199] =
                                                                  StringVault.Get( 437676 );
                                                                  FSQLCommands[200] =
                                                                  StringVault.Get( 437712 );
                                                                  FSQLCommands[201] =
                                                                  StringVault.Get( 437746 );
                                                                  FSQLCommands[202] =
                                                                  StringVault.Get( 437774 );
                                                                  FSQLCommands[203] =
                                                                  StringVault.Get( 437810 );
                                                                  // The last run fills slots 244 through 253 in
                                                                  // ascending order, starting with key 437846.
                                                                  FSQLCommands[244] =
                                                                  StringVault.Get( 437846 );
                                                                  FSQLCommands[245] =
                                                                  StringVault.Get( 437902 );
                                                                  FSQLCommands[246] =
                                                                  StringVault.Get( 437972 );
                                                                  FSQLCommands[247] =
                                                                  StringVault.Get( 438092 );
                                                                  FSQLCommands[248] =
                                                                  StringVault.Get( 438398 );
                                                                  FSQLCommands[249] =
                                                                  StringVault.Get( 438718 );
                                                                  FSQLCommands[250] =
                                                                  StringVault.Get( 439008 );
                                                                  FSQLCommands[251] =
                                                                  StringVault.Get( 439120 );
                                                                  FSQLCommands[252] =
                                                                  StringVault.Get( 439442 );
                                                                  // Slot 253 is the highest index written here and
                                                                  // reads the largest key, 439614. It is the final
                                                                  // StringVault.Get in the method. Control reaches the
                                                                  // named-command step only if this lookup returns
                                                                  // normally.
                                                                  FSQLCommands[253] =
                                                                  StringVault.Get( 439614 );
                                                                  // finalizeCommandList runs only after every
                                                                  // assignment above has completed. If any
                                                                  // StringVault.Get call throws, the exception leaves
                                                                  // the method before this line runs. The list is then
                                                                  // initialized and partly filled, but never
                                                                  // finalized.
                                                                  // The named commands take the slots after 253.
                                                                  addNamedCommands();
                                                                  // finalizeCommandList is the last call, after
                                                                  // addNamedCommands. Both the numbered entries and
                                                                  // the named entries are in place when it runs. It is
                                                                  // reached only on the path where the vault was ready
                                                                  // and no earlier call threw.
                                                                  finalizeCommandList();
                                                                  }
                                                                  }
                                                                  }
