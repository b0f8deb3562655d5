/*
 * Fills two keyed tables on a T_S57Metadata instance from fixed rows written out in code. lstOC
 * gets one entry per object-class code, built by makeObjectClass from the code, two strings
 * returned by eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL, two small integers and a colour set
 * from makeStyle. lstAT gets one entry per attribute code, built by makeAttr from the code, one
 * such string and a single character. A single call to eIyZVkxnm(12644) decides whether anything
 * is added; when it returns false, every lstOC row is added first and every lstAT row after that.
 * Both tables are declared elsewhere in the partial class, so their type decides how Add treats a
 * key that is already present.
 */
namespace LorlaRel.NDK
{
	using LorlaRel.NDK;
	internal partial class T_S57Metadata : DRAROVEL_Object
	{
		/// <summary>
		/// Returns nothing; its whole effect is the run of Add calls on lstOC and lstAT. It neither
		/// clears nor checks either table before adding, so it relies on both holding none of the
		/// keys it uses. If they are standard Dictionary or SortedList objects, a second call on an
		/// already filled instance throws ArgumentException at the very first Add, key 30, so
		/// nothing further is added on that call. That makes this a fill-once step rather than a
		/// refresh.
		/// </summary>
		private void fillTables()
		{
			// oThis holds the same reference as this, so oThis.makeObjectClass and oThis.makeStyle
			// run on this same instance, exactly like the unqualified makeAttr calls in the
			// attribute rows; the local adds no copy and no separate state.
			T_S57Metadata oThis = this;
			// The empty if-block makes this a guard. When eIyZVkxnm returns true for the fixed
			// argument 12644, control skips the whole else-block, and makeObjectClass, makeStyle
			// and makeAttr are never called. lstOC and lstAT then keep whatever they held before.
			// Only a false result fills the tables, and the result is not stored anywhere in this
			// method.
			if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(12644))
			{
			}
			else
			{
				// Each object-class row has the same shape: the class code, two strings fetched by
				// index from the shared string source, two small integers for the display style,
				// and a colour set built by makeStyle. In the shown
				// rows the first style value is always between 0 and 3 and the second is always
				// between 0 and 8. The colour-set builder takes a small integer (0, 1 or 2 in the
				// shown rows) and then two colour values. The string indexes rise by a step of 16
				// within a row, and they never repeat across rows, so each class has its own pair
				// of strings.
				lstOC.Add((int)30, oThis.makeObjectClass((int)30, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562172), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562188), (int)2, (int)7, oThis.makeStyle((int)2, 6052434, unchecked((int)0xFFFFFFFF))));
				// The rows keyed 35 and 59 pass identical numbers: style values 3 and 4, and
				// colour arguments 0, 460551 and 3772849. So do the rows keyed 125, 12 and 74, and
				// only the code and the two string indexes set them apart. Each row calls
				// makeStyle with its own arguments, so changing the style of one of these classes
				// means editing its own row; the others keep their values.
				lstOC.Add((int)35, oThis.makeObjectClass((int)35, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562210), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562226), (int)3, (int)4, oThis.makeStyle((int)0, 460551, 3772849)));
				// Every row from the first down to the row keyed 112 passes its key again as the
				// first argument of makeObjectClass, so looking up key K in lstOC yields an entry
				// built from code K for all of them. The (int) casts change nothing, since the
				// literals are already int: (int)59 is the plain value 59.
				lstOC.Add((int)59, oThis.makeObjectClass((int)59, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562240), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562256), (int)3, (int)4, oThis.makeStyle((int)0, 460551, 3772849)));
				// Style value 1 comes with a fixed colour pattern in every shown row. Whenever the
				// first style value is 1, makeStyle gets 0 as its small integer and the unchecked
				// -1 as its first colour, and only the last colour varies from row to row. Here
				// the last colour is 15657684, the same value the row keyed 123 uses with the same
				// style values 1 and 7.
				lstOC.Add((int)124, oThis.makeObjectClass((int)124, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562298), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562314), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15657684)));
				// The two colour arguments are equal here, 9210237 twice, with builder value 2.
				// The rows keyed 142, 140, 137, 141, 138 and 136 repeat all of these numbers
				// together with style values 3 and 2. That makes seven rows that differ only in
				// code and string indexes.
				lstOC.Add((int)139, oThis.makeObjectClass((int)139, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562364), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562380), (int)3, (int)2, oThis.makeStyle((int)2, 9210237, 9210237)));
				// Style values 3 and 3 with builder value 0 and colours 2057867 and 3772849 appear
				// again on the row keyed 49. The step between one row's first string index and the
				// next row's is not fixed. The row keyed 139 starts at 562364 and this one at
				// 562436, 72 apart, while the rows keyed 35 and 59 start only 30 apart. An index
				// therefore cannot be worked out from a row's position.
				lstOC.Add((int)13, oThis.makeObjectClass((int)13, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562436), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562452), (int)3, (int)3, oThis.makeStyle((int)0, 2057867, 3772849)));
				// Style values 1 and 8 with 0, the unchecked -1 and 460551 are shared by the rows
				// keyed 76, 7, 17050, 16, 15, 5, 8, 77, 6 and 9. The entry stored under 17028
				// repeats them as well, for eleven rows with the same numeric arguments.
				lstOC.Add((int)76, oThis.makeObjectClass((int)76, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562482), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562498), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				// Every code from 17050 to 17070 has a row in this table under its own code, all
				// 21 of them, just like the small codes. This differs from the keys 17000 to 17034
				// added at the end, whose entries are built from other codes. This row pairs style
				// values 3 and 6 with builder value 2, colour 12039331 and the unchecked -1.
				lstOC.Add((int)17069, oThis.makeObjectClass((int)17069, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562524), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562540), (int)3, (int)6, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				// Seven four-digit codes have rows: 1003, 1012, 1027, 1075, 1083, 1144 and 1159.
				// Each has first style value 1 or 2. Each passes 0 to makeStyle except 1027, which
				// passes 2.
				lstOC.Add((int)1075, oThis.makeObjectClass((int)1075, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562576), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562592), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15312595)));
				// Colour 14800314 appears only in the rows keyed 17062, 17060, 17064, 17054, 17067
				// and 17065. All of these codes are above 17000, and no smaller code in this table
				// uses that colour.
				lstOC.Add((int)17062, oThis.makeObjectClass((int)17062, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562634), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562650), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 14800314)));
				lstOC.Add((int)7, oThis.makeObjectClass((int)7, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562676), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562692), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				// Style values 3 and 5 with 0, 6052434 and 3772849 are shared by the rows keyed
				// 95, 57, 65 and 87. The entries stored under 17021, 17025 and 17020 copy them
				// from 95, 57 and 65. The rows keyed 61 and 98 use the same colours with style
				// values 3 and 8, and the row keyed 38 with 3 and 6, so only the second style
				// value separates these groups.
				lstOC.Add((int)95, oThis.makeObjectClass((int)95, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562726), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562742), (int)3, (int)5, oThis.makeStyle((int)0, 6052434, 3772849)));
				lstOC.Add((int)118, oThis.makeObjectClass((int)118, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562760), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562776), (int)3, (int)4, oThis.makeStyle((int)2, 9210237, 9210237)));
				// Among the codes 300 to 312, only 306 and 308 pass colour arguments other than
				// the unchecked -1. Both have style values 3 and 4 with builder value 2 and first
				// colour 9210237; 308 repeats 9210237 as its second colour, and 306 uses 12797381.
				lstOC.Add((int)308, oThis.makeObjectClass((int)308, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562800), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562816), (int)3, (int)4, oThis.makeStyle((int)2, 9210237, 9210237)));
				// This is the first of sixteen rows that pass 0 for both style values and 0, -1,
				// -1 to makeStyle: those keyed 17066, 17068, 400, 311, 17059, 17055, 17053, 17057,
				// 17063, 401, 503, 402, 18002, 131, 303 and 18001. In every shown row, a first
				// style value of 0 appears only with this exact set of numbers.
				lstOC.Add((int)17066, oThis.makeObjectClass((int)17066, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562850), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562866), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17068, oThis.makeObjectClass((int)17068, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562896), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562912), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				// Style values 3 and 4 with builder value 2 and colours 12797381 and 15312595 are
				// shared by the rows keyed 120, 96, 133, 83, 88 and 41. The rows keyed 20 and 27
				// use the same colours with style values 3 and 3, and the row keyed 68 with 3 and
				// 5.
				lstOC.Add((int)120, oThis.makeObjectClass((int)120, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562968), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(562984), (int)3, (int)4, oThis.makeStyle((int)2, 12797381, 15312595)));
				// unchecked((int)0xFFFFFFFF) turns the uint literal 0xFFFFFFFF, whose 32 bits are
				// all set, into the int -1. The unchecked context is required because the constant
				// conversion of that out-of-range value would not compile otherwise. Here both
				// colour arguments are that -1, and this is the only row with style values 3 and 3
				// where that happens.
				lstOC.Add((int)119, oThis.makeObjectClass((int)119, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563032), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563048), (int)3, (int)3, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				// Colour 9810563 occurs in no other row of either table. It sits here with builder
				// value 2, first colour 6052434 and style values 3 and 5.
				lstOC.Add((int)26, oThis.makeObjectClass((int)26, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563106), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563122), (int)3, (int)5, oThis.makeStyle((int)2, 6052434, 9810563)));
				lstOC.Add((int)81, oThis.makeObjectClass((int)81, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563142), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563158), (int)3, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15312595)));
				// This row's numbers, style values 3 and 2 with builder value 2, colour 9210237
				// and the unchecked -1, are copied by the entry stored under 17014. That entry is
				// built from code 63 as well, but with string indexes 573300 and 573316 instead of
				// 563198 and 563214.
				lstOC.Add((int)63, oThis.makeObjectClass((int)63, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563198), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563214), (int)3, (int)2, oThis.makeStyle((int)2, 9210237, unchecked((int)0xFFFFFFFF))));
				// The rows keyed 67 and 25 both pass 15312595 as both colours, with builder value
				// 2 and style values 3 and 3. The row keyed 100 keeps 15312595 first but pairs it
				// with the unchecked -1.
				lstOC.Add((int)67, oThis.makeObjectClass((int)67, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563276), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563292), (int)3, (int)3, oThis.makeStyle((int)2, 15312595, 15312595)));
				lstOC.Add((int)149, oThis.makeObjectClass((int)149, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563330), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563346), (int)3, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15312595)));
				// Keys 400, 401 and 402 also occur in lstAT, but the two tables are separate
				// collections, so the same number can key an object-class entry here and an
				// attribute entry there without clashing. The same is true of the many small codes
				// that appear in both tables.
				lstOC.Add((int)400, oThis.makeObjectClass((int)400, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563424), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563440), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17050, oThis.makeObjectClass((int)17050, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563466), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563482), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)18, oThis.makeObjectClass((int)18, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563508), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563524), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 6903025)));
				// This row's numbers are copied by the entry stored under 17018, which is also
				// built from code 306. Only its string indexes differ: 573378 and 573394 instead
				// of 563560 and 563576.
				lstOC.Add((int)306, oThis.makeObjectClass((int)306, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563560), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563576), (int)3, (int)4, oThis.makeStyle((int)2, 9210237, 12797381)));
				lstOC.Add((int)100, oThis.makeObjectClass((int)100, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563636), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563652), (int)3, (int)3, oThis.makeStyle((int)2, 15312595, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)16, oThis.makeObjectClass((int)16, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563678), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563694), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)128, oThis.makeObjectClass((int)128, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563740), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563756), (int)3, (int)4, oThis.makeStyle((int)0, 2057867, 12797381)));
				lstOC.Add((int)152, oThis.makeObjectClass((int)152, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563800), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563816), (int)3, (int)4, oThis.makeStyle((int)2, 12797381, 12797381)));
				lstOC.Add((int)127, oThis.makeObjectClass((int)127, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563858), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563874), (int)3, (int)3, oThis.makeStyle((int)0, 460551, 9210237)));
				// The rows keyed 106 and 72 pass the same numbers: style values 2 and 4, builder
				// value 0, colour 2057867 and the unchecked -1.
				lstOC.Add((int)106, oThis.makeObjectClass((int)106, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563906), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563922), (int)2, (int)4, oThis.makeStyle((int)0, 2057867, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)96, oThis.makeObjectClass((int)96, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563940), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563956), (int)3, (int)4, oThis.makeStyle((int)2, 12797381, 15312595)));
				lstOC.Add((int)311, oThis.makeObjectClass((int)311, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(563996), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564012), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)133, oThis.makeObjectClass((int)133, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564072), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564088), (int)3, (int)4, oThis.makeStyle((int)2, 12797381, 15312595)));
				lstOC.Add((int)102, oThis.makeObjectClass((int)102, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564136), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564152), (int)1, (int)5, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 12797381)));
				lstOC.Add((int)84, oThis.makeObjectClass((int)84, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564182), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564198), (int)3, (int)6, oThis.makeStyle((int)0, 460551, 3772849)));
				// The rows keyed 300, 310, 307, 304, 312, 305 and 309 all pass style values 3 and
				// 0 with 0, -1, -1, and the entries under 17023 and 17022 copy 312 and 309. The
				// rows keyed 301, 302 and 46 differ from them only by second style value 1.
				lstOC.Add((int)300, oThis.makeObjectClass((int)300, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564250), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564266), (int)3, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				// Style values 3 and 2 with builder value 2, colour 12039331 and the unchecked -1
				// are shared by ten rows: those keyed 37, 54, 1, 135, 60, 17058, 32, 31, 50 and
				// 17056.
				lstOC.Add((int)37, oThis.makeObjectClass((int)37, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564302), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564318), (int)3, (int)2, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)101, oThis.makeObjectClass((int)101, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564344), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564360), (int)1, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 12797381)));
				lstOC.Add((int)125, oThis.makeObjectClass((int)125, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564394), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564410), (int)3, (int)4, oThis.makeStyle((int)0, 460551, 3772849)));
				lstOC.Add((int)301, oThis.makeObjectClass((int)301, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564436), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564452), (int)3, (int)1, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)10, oThis.makeObjectClass((int)10, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564506), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564522), (int)3, (int)3, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 12797381)));
				lstOC.Add((int)142, oThis.makeObjectClass((int)142, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564536), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564552), (int)3, (int)2, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)54, oThis.makeObjectClass((int)54, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564608), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564624), (int)3, (int)2, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)147, oThis.makeObjectClass((int)147, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564652), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564668), (int)3, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15312595)));
				lstOC.Add((int)1083, oThis.makeObjectClass((int)1083, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564740), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564756), (int)1, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)79, oThis.makeObjectClass((int)79, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564776), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564792), (int)3, (int)2, oThis.makeStyle((int)0, 460551, 15709811)));
				lstOC.Add((int)1003, oThis.makeObjectClass((int)1003, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564816), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564832), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15312595)));
				// makeStyle gets 1 as its small integer in only five own-code rows, keyed 108, 94,
				// 40, 501 and 112, plus the entry under 17005 that copies 112. In each of them the
				// last colour argument is the unchecked -1. The second style value is 6 in each of
				// them except 112, which has 5.
				lstOC.Add((int)108, oThis.makeObjectClass((int)108, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564848), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564864), (int)2, (int)6, oThis.makeStyle((int)1, 12797381, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)1027, oThis.makeObjectClass((int)1027, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564924), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564940), (int)2, (int)5, oThis.makeStyle((int)2, 460551, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)121, oThis.makeObjectClass((int)121, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564964), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(564980), (int)3, (int)3, oThis.makeStyle((int)2, 9210237, 2057867)));
				lstOC.Add((int)55, oThis.makeObjectClass((int)55, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565006), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565022), (int)3, (int)4, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)12, oThis.makeObjectClass((int)12, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565058), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565074), (int)3, (int)4, oThis.makeStyle((int)0, 460551, 3772849)));
				lstOC.Add((int)1, oThis.makeObjectClass((int)1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565110), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565126), (int)3, (int)2, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)57, oThis.makeObjectClass((int)57, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565184), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565200), (int)3, (int)5, oThis.makeStyle((int)0, 6052434, 3772849)));
				lstOC.Add((int)15, oThis.makeObjectClass((int)15, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565230), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565246), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)310, oThis.makeObjectClass((int)310, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565286), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565302), (int)3, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)56, oThis.makeObjectClass((int)56, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565342), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565358), (int)3, (int)3, oThis.makeStyle((int)2, 12039331, 9210237)));
				lstOC.Add((int)146, oThis.makeObjectClass((int)146, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565390), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565406), (int)2, (int)7, oThis.makeStyle((int)2, 12797381, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)39, oThis.makeObjectClass((int)39, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565480), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565496), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 5694568)));
				lstOC.Add((int)86, oThis.makeObjectClass((int)86, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565514), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565530), (int)3, (int)4, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)140, oThis.makeObjectClass((int)140, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565556), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565572), (int)3, (int)2, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)154, oThis.makeObjectClass((int)154, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565628), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565644), (int)3, (int)0, oThis.makeStyle((int)0, 9210237, 9210237)));
				lstOC.Add((int)307, oThis.makeObjectClass((int)307, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565678), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565694), (int)3, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17070, oThis.makeObjectClass((int)17070, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565742), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565758), (int)3, (int)6, oThis.makeStyle((int)0, 6052434, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)91, oThis.makeObjectClass((int)91, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565826), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565842), (int)3, (int)4, oThis.makeStyle((int)2, 15312595, 12797381)));
				lstOC.Add((int)65, oThis.makeObjectClass((int)65, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565886), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565902), (int)3, (int)5, oThis.makeStyle((int)0, 6052434, 3772849)));
				lstOC.Add((int)97, oThis.makeObjectClass((int)97, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565914), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565930), (int)3, (int)4, oThis.makeStyle((int)2, 460551, 460551)));
				lstOC.Add((int)20, oThis.makeObjectClass((int)20, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(565984), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566000), (int)3, (int)3, oThis.makeStyle((int)2, 12797381, 15312595)));
				lstOC.Add((int)83, oThis.makeObjectClass((int)83, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566024), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566040), (int)3, (int)4, oThis.makeStyle((int)2, 12797381, 15312595)));
				lstOC.Add((int)17059, oThis.makeObjectClass((int)17059, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566088), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566104), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				// The rows keyed 17060 and 17061 are the only ones that pair first style value 1
				// with second style value 0. They differ in the last colour: 14800314 here and the
				// unchecked -1 in 17061.
				lstOC.Add((int)17060, oThis.makeObjectClass((int)17060, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566126), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566142), (int)1, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 14800314)));
				lstOC.Add((int)109, oThis.makeObjectClass((int)109, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566178), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566194), (int)3, (int)6, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)135, oThis.makeObjectClass((int)135, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566232), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566248), (int)3, (int)2, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)1144, oThis.makeObjectClass((int)1144, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566292), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566308), (int)1, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)145, oThis.makeObjectClass((int)145, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566322), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566338), (int)2, (int)8, oThis.makeStyle((int)0, 15312595, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)502, oThis.makeObjectClass((int)502, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566388), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566404), (int)1, (int)5, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15312595)));
				lstOC.Add((int)82, oThis.makeObjectClass((int)82, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566446), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566462), (int)3, (int)3, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)49, oThis.makeObjectClass((int)49, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566504), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566520), (int)3, (int)3, oThis.makeStyle((int)0, 2057867, 3772849)));
				// Style values 3 and 7 with 0, -1, -1 are shared by the rows keyed 143, 122 and
				// 504. The entry stored under 17032 copies them from 122.
				lstOC.Add((int)143, oThis.makeObjectClass((int)143, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566532), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566548), (int)3, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)36, oThis.makeObjectClass((int)36, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566566), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566582), (int)1, (int)5, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 9210237)));
				lstOC.Add((int)304, oThis.makeObjectClass((int)304, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566644), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566660), (int)3, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)19, oThis.makeObjectClass((int)19, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566730), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566746), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 4774644)));
				lstOC.Add((int)62, oThis.makeObjectClass((int)62, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566808), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566824), (int)3, (int)5, oThis.makeStyle((int)2, 9210237, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)28, oThis.makeObjectClass((int)28, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566844), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566860), (int)3, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)17064, oThis.makeObjectClass((int)17064, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566884), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566900), (int)3, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 14800314)));
				lstOC.Add((int)151, oThis.makeObjectClass((int)151, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566920), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566936), (int)3, (int)4, oThis.makeStyle((int)2, 460551, 15709811)));
				lstOC.Add((int)11, oThis.makeObjectClass((int)11, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566952), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566968), (int)3, (int)8, oThis.makeStyle((int)0, 9210237, 12797381)));
				lstOC.Add((int)158, oThis.makeObjectClass((int)158, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(566984), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567000), (int)3, (int)3, oThis.makeStyle((int)2, 12039331, 9210237)));
				lstOC.Add((int)5, oThis.makeObjectClass((int)5, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567022), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567038), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)312, oThis.makeObjectClass((int)312, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567074), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567090), (int)3, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)60, oThis.makeObjectClass((int)60, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567138), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567154), (int)3, (int)2, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				// Colour 8042953 appears in only three rows, keyed 71, 47 and 116, and each time
				// as the second colour with builder value 0. The first colour is the unchecked -1
				// here, 6052434 for 47 and 2057867 for 116.
				lstOC.Add((int)71, oThis.makeObjectClass((int)71, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567186), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567202), (int)3, (int)1, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 8042953)));
				lstOC.Add((int)17055, oThis.makeObjectClass((int)17055, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567224), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567240), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)72, oThis.makeObjectClass((int)72, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567280), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567296), (int)2, (int)4, oThis.makeStyle((int)0, 2057867, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)144, oThis.makeObjectClass((int)144, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567328), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567344), (int)1, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)2, oThis.makeObjectClass((int)2, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567364), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567380), (int)3, (int)2, oThis.makeStyle((int)0, 460551, 2057867)));
				lstOC.Add((int)104, oThis.makeObjectClass((int)104, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567420), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567436), (int)2, (int)6, oThis.makeStyle((int)2, 12797381, 12797381)));
				lstOC.Add((int)3, oThis.makeObjectClass((int)3, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567484), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567500), (int)3, (int)5, oThis.makeStyle((int)2, 15312595, 12797381)));
				lstOC.Add((int)17053, oThis.makeObjectClass((int)17053, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567528), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567544), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)1012, oThis.makeObjectClass((int)1012, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567570), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567586), (int)1, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)17052, oThis.makeObjectClass((int)17052, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567626), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567642), (int)2, (int)3, oThis.makeStyle((int)2, 9210237, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)132, oThis.makeObjectClass((int)132, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567678), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567694), (int)2, (int)3, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				// Colour 15709811 always follows 460551 as first colour wherever it appears: in
				// the rows keyed 79, 151, 114, 69, 23 and 45 and in the entry under 17016. Builder
				// value 0 goes with 79, 114 and 69, and 2 with 23, 151 and 45.
				lstOC.Add((int)114, oThis.makeObjectClass((int)114, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567764), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567780), (int)3, (int)2, oThis.makeStyle((int)0, 460551, 15709811)));
				lstOC.Add((int)126, oThis.makeObjectClass((int)126, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567794), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567810), (int)2, (int)4, oThis.makeStyle((int)0, 460551, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)47, oThis.makeObjectClass((int)47, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567840), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567856), (int)3, (int)4, oThis.makeStyle((int)0, 6052434, 8042953)));
				lstOC.Add((int)85, oThis.makeObjectClass((int)85, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567876), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567892), (int)2, (int)4, oThis.makeStyle((int)2, 9210237, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)8, oThis.makeObjectClass((int)8, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567926), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567942), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)122, oThis.makeObjectClass((int)122, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567982), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(567998), (int)3, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)117, oThis.makeObjectClass((int)117, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568046), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568062), (int)3, (int)5, oThis.makeStyle((int)0, 460551, 3772849)));
				lstOC.Add((int)160, oThis.makeObjectClass((int)160, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568078), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568094), (int)3, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 9210237)));
				lstOC.Add((int)94, oThis.makeObjectClass((int)94, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568146), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568162), (int)2, (int)6, oThis.makeStyle((int)1, 9210237, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)68, oThis.makeObjectClass((int)68, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568220), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568236), (int)3, (int)5, oThis.makeStyle((int)2, 12797381, 15312595)));
				lstOC.Add((int)69, oThis.makeObjectClass((int)69, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568280), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568296), (int)3, (int)2, oThis.makeStyle((int)0, 460551, 15709811)));
				lstOC.Add((int)17057, oThis.makeObjectClass((int)17057, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568308), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568324), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)27, oThis.makeObjectClass((int)27, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568346), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568362), (int)3, (int)3, oThis.makeStyle((int)2, 12797381, 15312595)));
				lstOC.Add((int)17063, oThis.makeObjectClass((int)17063, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568390), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568406), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)99, oThis.makeObjectClass((int)99, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568450), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568466), (int)2, (int)6, oThis.makeStyle((int)2, 12797381, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17054, oThis.makeObjectClass((int)17054, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568490), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568506), (int)3, (int)6, oThis.makeStyle((int)0, 9210237, 14800314)));
				lstOC.Add((int)17067, oThis.makeObjectClass((int)17067, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568538), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568554), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 14800314)));
				lstOC.Add((int)129, oThis.makeObjectClass((int)129, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568586), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568602), (int)1, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)23, oThis.makeObjectClass((int)23, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568622), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568638), (int)3, (int)2, oThis.makeStyle((int)2, 460551, 15709811)));
				lstOC.Add((int)17058, oThis.makeObjectClass((int)17058, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568652), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568668), (int)3, (int)2, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)32, oThis.makeObjectClass((int)32, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568702), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568718), (int)3, (int)2, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)107, oThis.makeObjectClass((int)107, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568766), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568782), (int)3, (int)3, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 9210237)));
				lstOC.Add((int)88, oThis.makeObjectClass((int)88, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568798), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568814), (int)3, (int)4, oThis.makeStyle((int)2, 12797381, 15312595)));
				lstOC.Add((int)137, oThis.makeObjectClass((int)137, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568866), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568882), (int)3, (int)2, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)89, oThis.makeObjectClass((int)89, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568962), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(568978), (int)2, (int)4, oThis.makeStyle((int)2, 460551, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)70, oThis.makeObjectClass((int)70, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569004), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569020), (int)2, (int)5, oThis.makeStyle((int)0, 6052434, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)401, oThis.makeObjectClass((int)401, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569044), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569060), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)31, oThis.makeObjectClass((int)31, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569086), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569102), (int)3, (int)2, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)4, oThis.makeObjectClass((int)4, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569136), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569152), (int)3, (int)3, oThis.makeStyle((int)2, 15312595, 12797381)));
				lstOC.Add((int)66, oThis.makeObjectClass((int)66, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569184), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569200), (int)3, (int)3, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)156, oThis.makeObjectClass((int)156, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569220), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569236), (int)3, (int)4, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)42, oThis.makeObjectClass((int)42, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569272), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569288), (int)3, (int)1, oThis.makeStyle((int)0, 9210237, 9210237)));
				lstOC.Add((int)58, oThis.makeObjectClass((int)58, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569312), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569328), (int)1, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15312595)));
				lstOC.Add((int)123, oThis.makeObjectClass((int)123, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569352), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569368), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15657684)));
				lstOC.Add((int)78, oThis.makeObjectClass((int)78, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569418), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569434), (int)3, (int)4, oThis.makeStyle((int)2, 9210237, 15312595)));
				lstOC.Add((int)92, oThis.makeObjectClass((int)92, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569482), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569498), (int)3, (int)3, oThis.makeStyle((int)2, 9210237, 15312595)));
				lstOC.Add((int)504, oThis.makeObjectClass((int)504, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569528), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569544), (int)3, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)105, oThis.makeObjectClass((int)105, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569556), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569572), (int)1, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17061, oThis.makeObjectClass((int)17061, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569602), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569618), (int)1, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)77, oThis.makeObjectClass((int)77, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569650), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569666), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				// Codes 500 to 504 each have a row, and no two of them share style values. 500 has
				// 3 and 2, 501 has 2 and 6, 502 has 1 and 5, 503 has 0 and 0, and 504 has 3 and 7.
				lstOC.Add((int)503, oThis.makeObjectClass((int)503, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569694), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569710), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)52, oThis.makeObjectClass((int)52, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569728), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569744), (int)2, (int)3, oThis.makeStyle((int)0, 460551, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)103, oThis.makeObjectClass((int)103, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569768), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569784), (int)1, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 12797381)));
				lstOC.Add((int)130, oThis.makeObjectClass((int)130, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569836), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569852), (int)1, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 9210237)));
				lstOC.Add((int)305, oThis.makeObjectClass((int)305, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569868), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569884), (int)3, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17051, oThis.makeObjectClass((int)17051, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569952), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569968), (int)2, (int)3, oThis.makeStyle((int)2, 9210237, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)157, oThis.makeObjectClass((int)157, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(569998), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570014), (int)2, (int)3, oThis.makeStyle((int)0, 15657684, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)40, oThis.makeObjectClass((int)40, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570036), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570052), (int)2, (int)6, oThis.makeStyle((int)1, 12797381, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)33, oThis.makeObjectClass((int)33, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570110), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570126), (int)1, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)44, oThis.makeObjectClass((int)44, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570156), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570172), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 12797381)));
				lstOC.Add((int)1159, oThis.makeObjectClass((int)1159, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570202), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570218), (int)2, (int)5, oThis.makeStyle((int)0, 460551, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)75, oThis.makeObjectClass((int)75, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570258), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570274), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)22, oThis.makeObjectClass((int)22, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570288), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570304), (int)2, (int)6, oThis.makeStyle((int)2, 12797381, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17056, oThis.makeObjectClass((int)17056, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570340), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570356), (int)3, (int)2, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)116, oThis.makeObjectClass((int)116, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570386), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570402), (int)3, (int)4, oThis.makeStyle((int)0, 2057867, 8042953)));
				lstOC.Add((int)14, oThis.makeObjectClass((int)14, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570414), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570430), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 4774644)));
				lstOC.Add((int)61, oThis.makeObjectClass((int)61, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570462), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570478), (int)3, (int)8, oThis.makeStyle((int)0, 6052434, 3772849)));
				lstOC.Add((int)113, oThis.makeObjectClass((int)113, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570490), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570506), (int)1, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 12797381)));
				lstOC.Add((int)141, oThis.makeObjectClass((int)141, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570540), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570556), (int)3, (int)2, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)74, oThis.makeObjectClass((int)74, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570620), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570636), (int)3, (int)4, oThis.makeStyle((int)0, 460551, 3772849)));
				lstOC.Add((int)21, oThis.makeObjectClass((int)21, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570656), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570672), (int)2, (int)8, oThis.makeStyle((int)2, 9210237, 12797381)));
				lstOC.Add((int)48, oThis.makeObjectClass((int)48, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570706), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570722), (int)3, (int)3, oThis.makeStyle((int)2, 12797381, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)150, oThis.makeObjectClass((int)150, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570754), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570770), (int)3, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15312595)));
				lstOC.Add((int)41, oThis.makeObjectClass((int)41, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570820), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570836), (int)3, (int)4, oThis.makeStyle((int)2, 12797381, 15312595)));
				lstOC.Add((int)53, oThis.makeObjectClass((int)53, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570882), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570898), (int)3, (int)3, oThis.makeStyle((int)2, 460551, 460551)));
				lstOC.Add((int)134, oThis.makeObjectClass((int)134, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570924), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570940), (int)3, (int)4, oThis.makeStyle((int)2, 9210237, 12039331)));
				lstOC.Add((int)302, oThis.makeObjectClass((int)302, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570964), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(570980), (int)3, (int)1, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)402, oThis.makeObjectClass((int)402, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571000), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571016), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)50, oThis.makeObjectClass((int)50, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571068), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571084), (int)3, (int)2, oThis.makeStyle((int)2, 12039331, unchecked((int)0xFFFFFFFF))));
				// The rows keyed 24 and 115 differ only in the builder value, 0 here and 2 there.
				// Both pass style values 2 and 0, colour 6052434 and the unchecked -1, and the
				// entries under 17002 and 17006 copy them respectively.
				lstOC.Add((int)24, oThis.makeObjectClass((int)24, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571134), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571150), (int)2, (int)0, oThis.makeStyle((int)0, 6052434, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)34, oThis.makeObjectClass((int)34, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571174), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571190), (int)3, (int)8, oThis.makeStyle((int)0, 9210237, 12797381)));
				lstOC.Add((int)115, oThis.makeObjectClass((int)115, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571210), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571226), (int)2, (int)0, oThis.makeStyle((int)2, 6052434, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)43, oThis.makeObjectClass((int)43, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571250), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571266), (int)2, (int)5, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)6, oThis.makeObjectClass((int)6, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571296), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571312), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)309, oThis.makeObjectClass((int)309, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571362), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571378), (int)3, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)73, oThis.makeObjectClass((int)73, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571410), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571426), (int)3, (int)3, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 3772849)));
				lstOC.Add((int)51, oThis.makeObjectClass((int)51, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571452), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571468), (int)3, (int)4, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)45, oThis.makeObjectClass((int)45, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571486), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571502), (int)3, (int)2, oThis.makeStyle((int)2, 460551, 15709811)));
				// 18002 and 18001 are the only five-digit codes from 18000 up in this table, and
				// both are rows with all zeros and both colours -1. lstAT, by contrast, has every
				// code from 18001 to 18027.
				lstOC.Add((int)18002, oThis.makeObjectClass((int)18002, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571524), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571540), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)87, oThis.makeObjectClass((int)87, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571604), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571620), (int)3, (int)5, oThis.makeStyle((int)0, 6052434, 3772849)));
				lstOC.Add((int)110, oThis.makeObjectClass((int)110, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571658), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571674), (int)3, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 12797381)));
				lstOC.Add((int)64, oThis.makeObjectClass((int)64, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571736), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571752), (int)3, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)17065, oThis.makeObjectClass((int)17065, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571788), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571804), (int)3, (int)3, oThis.makeStyle((int)2, 12797381, 14800314)));
				lstOC.Add((int)153, oThis.makeObjectClass((int)153, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571834), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571850), (int)1, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)159, oThis.makeObjectClass((int)159, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571910), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571926), (int)3, (int)4, oThis.makeStyle((int)2, 460551, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)148, oThis.makeObjectClass((int)148, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571940), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(571956), (int)3, (int)6, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 12797381)));
				lstOC.Add((int)90, oThis.makeObjectClass((int)90, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572032), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572048), (int)1, (int)5, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)138, oThis.makeObjectClass((int)138, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572060), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572076), (int)3, (int)2, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)80, oThis.makeObjectClass((int)80, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572126), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572142), (int)3, (int)5, oThis.makeStyle((int)2, 460551, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)25, oThis.makeObjectClass((int)25, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572162), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572178), (int)3, (int)3, oThis.makeStyle((int)2, 15312595, 15312595)));
				// Colour 3571179 occurs only in this row of either table, as the first colour with
				// builder value 1 and style values 2 and 6.
				lstOC.Add((int)501, oThis.makeObjectClass((int)501, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572230), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572246), (int)2, (int)6, oThis.makeStyle((int)1, 3571179, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)131, oThis.makeObjectClass((int)131, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572284), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572300), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)111, oThis.makeObjectClass((int)111, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572316), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572332), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)303, oThis.makeObjectClass((int)303, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572364), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572380), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17, oThis.makeObjectClass((int)17, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572432), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572448), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 6903025)));
				lstOC.Add((int)38, oThis.makeObjectClass((int)38, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572478), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572494), (int)3, (int)6, oThis.makeStyle((int)0, 6052434, 3772849)));
				lstOC.Add((int)46, oThis.makeObjectClass((int)46, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572504), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572520), (int)3, (int)1, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)98, oThis.makeObjectClass((int)98, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572548), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572564), (int)3, (int)8, oThis.makeStyle((int)0, 6052434, 3772849)));
				lstOC.Add((int)9, oThis.makeObjectClass((int)9, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572608), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572624), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)93, oThis.makeObjectClass((int)93, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572690), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572706), (int)2, (int)8, oThis.makeStyle((int)0, 9210237, 12797381)));
				lstOC.Add((int)29, oThis.makeObjectClass((int)29, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572746), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572762), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 2057867)));
				lstOC.Add((int)136, oThis.makeObjectClass((int)136, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572802), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572818), (int)3, (int)2, oThis.makeStyle((int)2, 9210237, 9210237)));
				lstOC.Add((int)18001, oThis.makeObjectClass((int)18001, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572890), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572906), (int)0, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)500, oThis.makeObjectClass((int)500, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572976), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(572992), (int)3, (int)2, oThis.makeStyle((int)0, 9210237, 12039331)));
				lstOC.Add((int)155, oThis.makeObjectClass((int)155, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573030), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573046), (int)3, (int)3, oThis.makeStyle((int)2, 2057867, 3772849)));
				// This is the last row whose key equals its code. From here on, keys from 17000 to
				// 17034 are stored with entries built from lower codes. The string indexes keep
				// rising without a break, so the next row starts at 573120, 34 after this row's
				// second index 573086.
				lstOC.Add((int)112, oThis.makeObjectClass((int)112, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573070), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573086), (int)3, (int)5, oThis.makeStyle((int)1, 12797381, unchecked((int)0xFFFFFFFF))));
				// This starts a block of 34 rows whose key differs from the code passed to
				// makeObjectClass. Together their keys cover 17000 to 17034 except 17026. In each
				// of them the two style values and all three makeStyle arguments repeat, number
				// for number, the earlier row for that code. Here the code is 35, so lstOC ends up
				// with two entries built from code 35, under keys 35 and 17030, from two separate
				// calls with different string indexes.
				lstOC.Add((int)17030, oThis.makeObjectClass(35, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573120), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573136), (int)3, (int)4, oThis.makeStyle((int)0, 460551, 3772849)));
				// Key 17008 gets an entry built from code 124, with the style values 1 and 7 and
				// colour 15657684 of the row keyed 124. A lookup by 17008 and one by 124 reach
				// different entries, and only the string indexes 573150 and 573166 tell them apart
				// in these arguments.
				lstOC.Add((int)17008, oThis.makeObjectClass(124, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573150), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573166), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15657684)));
				lstOC.Add((int)17028, oThis.makeObjectClass(7, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573216), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573232), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)17021, oThis.makeObjectClass(95, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573266), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573282), (int)3, (int)5, oThis.makeStyle((int)0, 6052434, 3772849)));
				// Key 17014 is built from code 63 and copies its style values 3 and 2, builder
				// value 2, colour 9210237 and the unchecked -1. Changing the row keyed 63 does not
				// change this one, so the two can drift apart unless both are edited.
				lstOC.Add((int)17014, oThis.makeObjectClass(63, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573300), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573316), (int)3, (int)2, oThis.makeStyle((int)2, 9210237, unchecked((int)0xFFFFFFFF))));
				// Key 17018 is built from code 306, one of only two codes from 300 to 312 whose
				// colour arguments are not the unchecked -1. This copy keeps those colours,
				// 9210237 and 12797381.
				lstOC.Add((int)17018, oThis.makeObjectClass(306, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573378), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573394), (int)3, (int)4, oThis.makeStyle((int)2, 9210237, 12797381)));
				lstOC.Add((int)17010, oThis.makeObjectClass(10, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573454), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573470), (int)3, (int)3, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 12797381)));
				lstOC.Add((int)17016, oThis.makeObjectClass(79, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573484), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573500), (int)3, (int)2, oThis.makeStyle((int)0, 460551, 15709811)));
				lstOC.Add((int)17025, oThis.makeObjectClass(57, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573524), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573540), (int)3, (int)5, oThis.makeStyle((int)0, 6052434, 3772849)));
				// Key 17020 is built from code 65 and key 17025 from code 57. Both codes share the
				// numbers 3, 5, 0, 6052434 and 3772849, so these two copies pass identical numbers
				// and differ only in their code and strings.
				lstOC.Add((int)17020, oThis.makeObjectClass(65, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573570), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573586), (int)3, (int)5, oThis.makeStyle((int)0, 6052434, 3772849)));
				lstOC.Add((int)17019, oThis.makeObjectClass(36, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573598), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573614), (int)1, (int)5, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 9210237)));
				lstOC.Add((int)17027, oThis.makeObjectClass(28, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573676), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573692), (int)3, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)17011, oThis.makeObjectClass(11, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573716), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573732), (int)3, (int)8, oThis.makeStyle((int)0, 9210237, 12797381)));
				// Key 17023 is built from code 312 and keeps style values 3 and 0 with 0, -1, -1.
				// That is the same set the entry under 17022 copies from 309 further down.
				lstOC.Add((int)17023, oThis.makeObjectClass(312, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573748), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573764), (int)3, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17009, oThis.makeObjectClass(144, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573812), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573828), (int)1, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17017, oThis.makeObjectClass(104, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573848), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573864), (int)2, (int)6, oThis.makeStyle((int)2, 12797381, 12797381)));
				// Key 17000 is built from code 3, and key 17001 further down from code 4. Codes 3
				// and 4 share builder value 2 and colours 15312595 and 12797381 but differ in the
				// second style value, 5 for 3 and 3 for 4, and each copy keeps its own source's
				// value.
				lstOC.Add((int)17000, oThis.makeObjectClass(3, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573912), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573928), (int)3, (int)5, oThis.makeStyle((int)2, 15312595, 12797381)));
				lstOC.Add((int)17032, oThis.makeObjectClass(122, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573956), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(573972), (int)3, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17001, oThis.makeObjectClass(4, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574020), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574036), (int)3, (int)3, oThis.makeStyle((int)2, 15312595, 12797381)));
				lstOC.Add((int)17003, oThis.makeObjectClass(42, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574068), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574084), (int)3, (int)1, oThis.makeStyle((int)0, 9210237, 9210237)));
				lstOC.Add((int)17007, oThis.makeObjectClass(123, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574108), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574124), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 15657684)));
				lstOC.Add((int)17004, oThis.makeObjectClass(44, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574174), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574190), (int)1, (int)7, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 12797381)));
				// Key 17031 is built from code 61 and keeps style values 3 and 8 with 0, 6052434
				// and 3772849. Those colours are the same as in the group keyed 95, 57, 65 and 87,
				// which has 5 as its second style value.
				lstOC.Add((int)17031, oThis.makeObjectClass(61, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574220), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574236), (int)3, (int)8, oThis.makeStyle((int)0, 6052434, 3772849)));
				lstOC.Add((int)17012, oThis.makeObjectClass(21, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574248), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574264), (int)2, (int)8, oThis.makeStyle((int)2, 9210237, 12797381)));
				lstOC.Add((int)17013, oThis.makeObjectClass(53, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574298), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574314), (int)3, (int)3, oThis.makeStyle((int)2, 460551, 460551)));
				// Key 17002 is built from code 24 and keeps builder value 0. The copy under 17006
				// keeps builder value 2 from code 115, so the one difference between those two
				// source rows carries over into the copies.
				lstOC.Add((int)17002, oThis.makeObjectClass(24, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574340), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574356), (int)2, (int)0, oThis.makeStyle((int)0, 6052434, unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17034, oThis.makeObjectClass(34, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574380), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574396), (int)3, (int)8, oThis.makeStyle((int)0, 9210237, 12797381)));
				lstOC.Add((int)17006, oThis.makeObjectClass(115, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574416), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574432), (int)2, (int)0, oThis.makeStyle((int)2, 6052434, unchecked((int)0xFFFFFFFF))));
				// Key 17022 is built from code 309 with style values 3 and 0 and 0, -1, -1, the
				// same numbers as the entry under 17023.
				lstOC.Add((int)17022, oThis.makeObjectClass(309, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574456), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574472), (int)3, (int)0, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				lstOC.Add((int)17015, oThis.makeObjectClass(64, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574504), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574520), (int)3, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 460551)));
				lstOC.Add((int)17033, oThis.makeObjectClass(153, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574556), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574572), (int)1, (int)4, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFFFFFFF))));
				// Key 17029 is built from code 17 and keeps style values 1 and 8 with 0, the
				// unchecked -1 and 6903025. Code 17 and code 18 are the only rows that use
				// 6903025.
				lstOC.Add((int)17029, oThis.makeObjectClass(17, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574632), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574648), (int)1, (int)8, oThis.makeStyle((int)0, unchecked((int)0xFFFFFFFF), 6903025)));
				lstOC.Add((int)17024, oThis.makeObjectClass(93, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574678), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574694), (int)2, (int)8, oThis.makeStyle((int)0, 9210237, 12797381)));
				// Key 17005 is the last object-class row. It is built from code 112 and keeps
				// builder value 1 with the unchecked -1 as last colour. With it, lstOC holds 245
				// entries if its Add stores each key once: 211 whose key equals its code and these
				// 34 copies.
				lstOC.Add((int)17005, oThis.makeObjectClass(112, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574734), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574750), (int)3, (int)5, oThis.makeStyle((int)1, 12797381, unchecked((int)0xFFFFFFFF))));
				// Attribute rows start here, and each passes its key again as makeAttr's first
				// argument. The string index rises by exactly 16 from each attribute row to the
				// next, starting 34 after the last object-class index 574750. For codes 1 to 189
				// this gives index = 574768 + 16 × code; for example, code 1 gives 574784 and code
				// 189 gives 577792. After 189 the formula stops holding: code 300 gets 577808, not
				// 579568, because the index follows row order, not the code.
				lstAT.Add((int)1, makeAttr((int)1, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574784), 'F'));
				lstAT.Add((int)2, makeAttr((int)2, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574800), 'F'));
				lstAT.Add((int)3, makeAttr((int)3, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574816), 'F'));
				lstAT.Add((int)4, makeAttr((int)4, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574832), 'F'));
				lstAT.Add((int)5, makeAttr((int)5, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574848), 'F'));
				lstAT.Add((int)6, makeAttr((int)6, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574864), 'F'));
				lstAT.Add((int)7, makeAttr((int)7, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574880), 'F'));
				lstAT.Add((int)8, makeAttr((int)8, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574896), 'F'));
				lstAT.Add((int)9, makeAttr((int)9, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574912), 'F'));
				lstAT.Add((int)10, makeAttr((int)10, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574928), 'F'));
				lstAT.Add((int)11, makeAttr((int)11, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574944), 'F'));
				lstAT.Add((int)12, makeAttr((int)12, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574960), 'F'));
				lstAT.Add((int)13, makeAttr((int)13, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574976), 'F'));
				lstAT.Add((int)14, makeAttr((int)14, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(574992), 'F'));
				lstAT.Add((int)15, makeAttr((int)15, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575008), 'F'));
				lstAT.Add((int)16, makeAttr((int)16, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575024), 'F'));
				lstAT.Add((int)17, makeAttr((int)17, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575040), 'F'));
				lstAT.Add((int)18, makeAttr((int)18, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575056), 'F'));
				lstAT.Add((int)19, makeAttr((int)19, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575072), 'F'));
				lstAT.Add((int)20, makeAttr((int)20, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575088), 'F'));
				lstAT.Add((int)21, makeAttr((int)21, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575104), 'F'));
				lstAT.Add((int)22, makeAttr((int)22, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575120), 'F'));
				lstAT.Add((int)23, makeAttr((int)23, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575136), 'F'));
				lstAT.Add((int)24, makeAttr((int)24, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575152), 'F'));
				lstAT.Add((int)25, makeAttr((int)25, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575168), 'F'));
				lstAT.Add((int)26, makeAttr((int)26, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575184), 'F'));
				lstAT.Add((int)27, makeAttr((int)27, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575200), 'F'));
				lstAT.Add((int)28, makeAttr((int)28, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575216), 'F'));
				lstAT.Add((int)29, makeAttr((int)29, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575232), 'F'));
				lstAT.Add((int)30, makeAttr((int)30, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575248), 'F'));
				lstAT.Add((int)31, makeAttr((int)31, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575264), 'F'));
				lstAT.Add((int)32, makeAttr((int)32, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575280), 'F'));
				lstAT.Add((int)33, makeAttr((int)33, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575296), 'F'));
				lstAT.Add((int)34, makeAttr((int)34, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575312), 'F'));
				lstAT.Add((int)35, makeAttr((int)35, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575328), 'F'));
				lstAT.Add((int)36, makeAttr((int)36, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575344), 'F'));
				lstAT.Add((int)37, makeAttr((int)37, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575360), 'F'));
				lstAT.Add((int)38, makeAttr((int)38, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575376), 'F'));
				lstAT.Add((int)39, makeAttr((int)39, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575392), 'F'));
				lstAT.Add((int)40, makeAttr((int)40, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575408), 'F'));
				lstAT.Add((int)41, makeAttr((int)41, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575424), 'F'));
				lstAT.Add((int)42, makeAttr((int)42, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575440), 'F'));
				lstAT.Add((int)43, makeAttr((int)43, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575456), 'F'));
				lstAT.Add((int)44, makeAttr((int)44, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575472), 'F'));
				lstAT.Add((int)45, makeAttr((int)45, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575488), 'F'));
				lstAT.Add((int)46, makeAttr((int)46, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575504), 'F'));
				lstAT.Add((int)47, makeAttr((int)47, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575520), 'F'));
				lstAT.Add((int)48, makeAttr((int)48, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575536), 'F'));
				lstAT.Add((int)49, makeAttr((int)49, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575552), 'F'));
				lstAT.Add((int)50, makeAttr((int)50, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575568), 'F'));
				lstAT.Add((int)51, makeAttr((int)51, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575584), 'F'));
				lstAT.Add((int)52, makeAttr((int)52, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575600), 'F'));
				lstAT.Add((int)53, makeAttr((int)53, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575616), 'F'));
				lstAT.Add((int)54, makeAttr((int)54, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575632), 'F'));
				lstAT.Add((int)55, makeAttr((int)55, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575648), 'F'));
				lstAT.Add((int)56, makeAttr((int)56, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575664), 'F'));
				lstAT.Add((int)57, makeAttr((int)57, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575680), 'F'));
				lstAT.Add((int)58, makeAttr((int)58, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575696), 'F'));
				lstAT.Add((int)59, makeAttr((int)59, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575712), 'F'));
				lstAT.Add((int)60, makeAttr((int)60, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575728), 'F'));
				lstAT.Add((int)61, makeAttr((int)61, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575744), 'F'));
				lstAT.Add((int)62, makeAttr((int)62, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575760), 'F'));
				lstAT.Add((int)63, makeAttr((int)63, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575776), 'F'));
				lstAT.Add((int)64, makeAttr((int)64, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575792), 'F'));
				lstAT.Add((int)65, makeAttr((int)65, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575808), 'F'));
				lstAT.Add((int)66, makeAttr((int)66, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575824), 'F'));
				lstAT.Add((int)67, makeAttr((int)67, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575840), 'F'));
				lstAT.Add((int)68, makeAttr((int)68, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575856), 'F'));
				lstAT.Add((int)69, makeAttr((int)69, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575872), 'F'));
				lstAT.Add((int)70, makeAttr((int)70, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575888), 'F'));
				lstAT.Add((int)71, makeAttr((int)71, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575904), 'F'));
				lstAT.Add((int)72, makeAttr((int)72, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575920), 'F'));
				// The character is 'F' in most attribute rows; 73 is the first that passes '$'.
				// Only nine codes pass '$': 73, 74, 78, 104, 105, 154, 155, 157 and 170. Writing
				// (char)'$' yields the same char value as the plain literal '$'.
				lstAT.Add((int)73, makeAttr((int)73, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575936), (char)'$'));
				lstAT.Add((int)74, makeAttr((int)74, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575952), (char)'$'));
				lstAT.Add((int)75, makeAttr((int)75, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575968), 'F'));
				lstAT.Add((int)76, makeAttr((int)76, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(575984), 'F'));
				lstAT.Add((int)77, makeAttr((int)77, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576000), 'F'));
				// Code 78 passes '$' after 75 to 77 passed 'F'. makeAttr gets the character as the
				// row's only difference in kind, since every row's code and string index follow
				// the regular sequence.
				lstAT.Add((int)78, makeAttr((int)78, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576016), (char)'$'));
				lstAT.Add((int)79, makeAttr((int)79, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576032), 'F'));
				lstAT.Add((int)80, makeAttr((int)80, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576048), 'F'));
				lstAT.Add((int)81, makeAttr((int)81, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576064), 'F'));
				lstAT.Add((int)82, makeAttr((int)82, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576080), 'F'));
				lstAT.Add((int)83, makeAttr((int)83, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576096), 'F'));
				lstAT.Add((int)84, makeAttr((int)84, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576112), 'F'));
				lstAT.Add((int)85, makeAttr((int)85, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576128), 'F'));
				lstAT.Add((int)86, makeAttr((int)86, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576144), 'F'));
				lstAT.Add((int)87, makeAttr((int)87, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576160), 'F'));
				lstAT.Add((int)88, makeAttr((int)88, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576176), 'F'));
				lstAT.Add((int)89, makeAttr((int)89, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576192), 'F'));
				lstAT.Add((int)90, makeAttr((int)90, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576208), 'F'));
				lstAT.Add((int)91, makeAttr((int)91, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576224), 'F'));
				lstAT.Add((int)92, makeAttr((int)92, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576240), 'F'));
				lstAT.Add((int)93, makeAttr((int)93, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576256), 'F'));
				lstAT.Add((int)94, makeAttr((int)94, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576272), 'F'));
				lstAT.Add((int)95, makeAttr((int)95, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576288), 'F'));
				lstAT.Add((int)96, makeAttr((int)96, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576304), 'F'));
				lstAT.Add((int)97, makeAttr((int)97, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576320), 'F'));
				lstAT.Add((int)98, makeAttr((int)98, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576336), 'F'));
				lstAT.Add((int)99, makeAttr((int)99, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576352), 'F'));
				lstAT.Add((int)100, makeAttr((int)100, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576368), 'F'));
				lstAT.Add((int)101, makeAttr((int)101, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576384), 'F'));
				lstAT.Add((int)102, makeAttr((int)102, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576400), 'F'));
				lstAT.Add((int)103, makeAttr((int)103, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576416), 'F'));
				// Codes 104 and 105 are the third and fourth '$' rows counting from 73. Each '$'
				// row is still added under its own consecutive key, so the run 1 to 189 has no
				// gaps whichever character a row passes.
				lstAT.Add((int)104, makeAttr((int)104, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576432), (char)'$'));
				lstAT.Add((int)105, makeAttr((int)105, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576448), (char)'$'));
				lstAT.Add((int)106, makeAttr((int)106, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576464), 'F'));
				lstAT.Add((int)107, makeAttr((int)107, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576480), 'F'));
				lstAT.Add((int)108, makeAttr((int)108, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576496), 'F'));
				lstAT.Add((int)109, makeAttr((int)109, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576512), 'F'));
				lstAT.Add((int)110, makeAttr((int)110, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576528), 'F'));
				lstAT.Add((int)111, makeAttr((int)111, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576544), 'F'));
				lstAT.Add((int)112, makeAttr((int)112, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576560), 'F'));
				lstAT.Add((int)113, makeAttr((int)113, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576576), 'F'));
				lstAT.Add((int)114, makeAttr((int)114, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576592), 'F'));
				lstAT.Add((int)115, makeAttr((int)115, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576608), 'F'));
				lstAT.Add((int)116, makeAttr((int)116, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576624), 'F'));
				lstAT.Add((int)117, makeAttr((int)117, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576640), 'F'));
				lstAT.Add((int)118, makeAttr((int)118, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576656), 'F'));
				lstAT.Add((int)119, makeAttr((int)119, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576672), 'F'));
				lstAT.Add((int)120, makeAttr((int)120, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576688), 'F'));
				lstAT.Add((int)121, makeAttr((int)121, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576704), 'F'));
				lstAT.Add((int)122, makeAttr((int)122, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576720), 'F'));
				lstAT.Add((int)123, makeAttr((int)123, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576736), 'F'));
				lstAT.Add((int)124, makeAttr((int)124, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576752), 'F'));
				lstAT.Add((int)125, makeAttr((int)125, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576768), 'F'));
				lstAT.Add((int)126, makeAttr((int)126, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576784), 'F'));
				lstAT.Add((int)127, makeAttr((int)127, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576800), 'F'));
				lstAT.Add((int)128, makeAttr((int)128, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576816), 'F'));
				lstAT.Add((int)129, makeAttr((int)129, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576832), 'F'));
				lstAT.Add((int)130, makeAttr((int)130, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576848), 'F'));
				lstAT.Add((int)131, makeAttr((int)131, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576864), 'F'));
				lstAT.Add((int)132, makeAttr((int)132, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576880), 'F'));
				lstAT.Add((int)133, makeAttr((int)133, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576896), 'F'));
				lstAT.Add((int)134, makeAttr((int)134, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576912), 'F'));
				lstAT.Add((int)135, makeAttr((int)135, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576928), 'F'));
				lstAT.Add((int)136, makeAttr((int)136, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576944), 'F'));
				lstAT.Add((int)137, makeAttr((int)137, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576960), 'F'));
				lstAT.Add((int)138, makeAttr((int)138, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576976), 'F'));
				lstAT.Add((int)139, makeAttr((int)139, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(576992), 'F'));
				lstAT.Add((int)140, makeAttr((int)140, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577008), 'F'));
				lstAT.Add((int)141, makeAttr((int)141, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577024), 'F'));
				lstAT.Add((int)142, makeAttr((int)142, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577040), 'F'));
				lstAT.Add((int)143, makeAttr((int)143, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577056), 'F'));
				lstAT.Add((int)144, makeAttr((int)144, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577072), 'F'));
				lstAT.Add((int)145, makeAttr((int)145, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577088), 'F'));
				lstAT.Add((int)146, makeAttr((int)146, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577104), 'F'));
				lstAT.Add((int)147, makeAttr((int)147, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577120), 'F'));
				lstAT.Add((int)148, makeAttr((int)148, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577136), 'F'));
				lstAT.Add((int)149, makeAttr((int)149, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577152), 'F'));
				lstAT.Add((int)150, makeAttr((int)150, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577168), 'F'));
				lstAT.Add((int)151, makeAttr((int)151, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577184), 'F'));
				lstAT.Add((int)152, makeAttr((int)152, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577200), 'F'));
				lstAT.Add((int)153, makeAttr((int)153, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577216), 'F'));
				// Codes 154 and 155 pass '$', and 156 passes 'F' before 157 passes '$' again.
				lstAT.Add((int)154, makeAttr((int)154, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577232), (char)'$'));
				lstAT.Add((int)155, makeAttr((int)155, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577248), (char)'$'));
				lstAT.Add((int)156, makeAttr((int)156, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577264), 'F'));
				lstAT.Add((int)157, makeAttr((int)157, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577280), (char)'$'));
				lstAT.Add((int)158, makeAttr((int)158, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577296), 'F'));
				lstAT.Add((int)159, makeAttr((int)159, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577312), 'F'));
				lstAT.Add((int)160, makeAttr((int)160, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577328), 'F'));
				lstAT.Add((int)161, makeAttr((int)161, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577344), 'F'));
				lstAT.Add((int)162, makeAttr((int)162, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577360), 'F'));
				lstAT.Add((int)163, makeAttr((int)163, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577376), 'F'));
				lstAT.Add((int)164, makeAttr((int)164, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577392), 'F'));
				lstAT.Add((int)165, makeAttr((int)165, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577408), 'F'));
				lstAT.Add((int)166, makeAttr((int)166, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577424), 'F'));
				lstAT.Add((int)167, makeAttr((int)167, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577440), 'F'));
				lstAT.Add((int)168, makeAttr((int)168, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577456), 'F'));
				lstAT.Add((int)169, makeAttr((int)169, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577472), 'F'));
				// Code 170 is the last row that passes '$'. Every later row passes 'F', 'N' or
				// 'S'.
				lstAT.Add((int)170, makeAttr((int)170, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577488), (char)'$'));
				lstAT.Add((int)171, makeAttr((int)171, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577504), 'F'));
				lstAT.Add((int)172, makeAttr((int)172, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577520), 'F'));
				lstAT.Add((int)173, makeAttr((int)173, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577536), 'F'));
				lstAT.Add((int)174, makeAttr((int)174, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577552), 'F'));
				lstAT.Add((int)175, makeAttr((int)175, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577568), 'F'));
				lstAT.Add((int)176, makeAttr((int)176, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577584), 'F'));
				lstAT.Add((int)177, makeAttr((int)177, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577600), 'F'));
				lstAT.Add((int)178, makeAttr((int)178, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577616), 'F'));
				lstAT.Add((int)179, makeAttr((int)179, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577632), 'F'));
				lstAT.Add((int)180, makeAttr((int)180, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577648), 'F'));
				lstAT.Add((int)181, makeAttr((int)181, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577664), 'F'));
				lstAT.Add((int)182, makeAttr((int)182, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577680), 'F'));
				lstAT.Add((int)183, makeAttr((int)183, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577696), 'F'));
				lstAT.Add((int)184, makeAttr((int)184, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577712), 'F'));
				lstAT.Add((int)185, makeAttr((int)185, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577728), 'F'));
				lstAT.Add((int)186, makeAttr((int)186, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577744), 'F'));
				lstAT.Add((int)187, makeAttr((int)187, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577760), 'F'));
				lstAT.Add((int)188, makeAttr((int)188, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577776), 'F'));
				// Code 189 closes the unbroken run from 1 that started this table. The next key
				// jumps to 300, while the string index still rises by just 16, to 577808.
				lstAT.Add((int)189, makeAttr((int)189, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577792), 'F'));
				// Codes 300 to 304 are the only rows that pass 'N', five in a row. Codes 305 to
				// 399 have no row in lstAT.
				lstAT.Add((int)300, makeAttr((int)300, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577808), 'N'));
				lstAT.Add((int)301, makeAttr((int)301, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577824), 'N'));
				lstAT.Add((int)302, makeAttr((int)302, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577840), 'N'));
				lstAT.Add((int)303, makeAttr((int)303, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577856), 'N'));
				lstAT.Add((int)304, makeAttr((int)304, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577872), 'N'));
				// Codes 400 to 402 are the only rows that pass 'S'. The same three numbers also
				// key lstOC entries, and there they are rows with all zeros.
				lstAT.Add((int)400, makeAttr((int)400, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577888), 'S'));
				lstAT.Add((int)401, makeAttr((int)401, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577904), 'S'));
				lstAT.Add((int)402, makeAttr((int)402, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577920), 'S'));
				// Codes 17000 to 17012 form a run of thirteen 'F' rows. In lstOC the same numbers
				// key the copies built from lower codes, which is a separate use in a separate
				// table.
				lstAT.Add((int)17000, makeAttr((int)17000, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577936), 'F'));
				lstAT.Add((int)17001, makeAttr((int)17001, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577952), 'F'));
				lstAT.Add((int)17002, makeAttr((int)17002, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577968), 'F'));
				lstAT.Add((int)17003, makeAttr((int)17003, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(577984), 'F'));
				lstAT.Add((int)17004, makeAttr((int)17004, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578000), 'F'));
				lstAT.Add((int)17005, makeAttr((int)17005, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578016), 'F'));
				lstAT.Add((int)17006, makeAttr((int)17006, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578032), 'F'));
				lstAT.Add((int)17007, makeAttr((int)17007, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578048), 'F'));
				lstAT.Add((int)17008, makeAttr((int)17008, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578064), 'F'));
				lstAT.Add((int)17009, makeAttr((int)17009, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578080), 'F'));
				lstAT.Add((int)17010, makeAttr((int)17010, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578096), 'F'));
				lstAT.Add((int)17011, makeAttr((int)17011, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578112), 'F'));
				lstAT.Add((int)17012, makeAttr((int)17012, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578128), 'F'));
				// The run 17050 to 17052 stops before 17053 and 17054. Both of those numbers key
				// own-code rows in lstOC but have no row in lstAT.
				lstAT.Add((int)17050, makeAttr((int)17050, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578144), 'F'));
				lstAT.Add((int)17051, makeAttr((int)17051, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578160), 'F'));
				lstAT.Add((int)17052, makeAttr((int)17052, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578176), 'F'));
				// From 17055 the codes run without a gap to 17078, twenty-four rows. That range
				// covers 17055 to 17070, the own-code group in lstOC, and goes beyond it.
				lstAT.Add((int)17055, makeAttr((int)17055, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578192), 'F'));
				lstAT.Add((int)17056, makeAttr((int)17056, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578208), 'F'));
				lstAT.Add((int)17057, makeAttr((int)17057, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578224), 'F'));
				lstAT.Add((int)17058, makeAttr((int)17058, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578240), 'F'));
				lstAT.Add((int)17059, makeAttr((int)17059, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578256), 'F'));
				lstAT.Add((int)17060, makeAttr((int)17060, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578272), 'F'));
				lstAT.Add((int)17061, makeAttr((int)17061, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578288), 'F'));
				lstAT.Add((int)17062, makeAttr((int)17062, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578304), 'F'));
				lstAT.Add((int)17063, makeAttr((int)17063, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578320), 'F'));
				lstAT.Add((int)17064, makeAttr((int)17064, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578336), 'F'));
				lstAT.Add((int)17065, makeAttr((int)17065, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578352), 'F'));
				lstAT.Add((int)17066, makeAttr((int)17066, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578368), 'F'));
				lstAT.Add((int)17067, makeAttr((int)17067, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578384), 'F'));
				lstAT.Add((int)17068, makeAttr((int)17068, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578400), 'F'));
				lstAT.Add((int)17069, makeAttr((int)17069, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578416), 'F'));
				lstAT.Add((int)17070, makeAttr((int)17070, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578432), 'F'));
				lstAT.Add((int)17071, makeAttr((int)17071, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578448), 'F'));
				lstAT.Add((int)17072, makeAttr((int)17072, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578464), 'F'));
				lstAT.Add((int)17073, makeAttr((int)17073, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578480), 'F'));
				lstAT.Add((int)17074, makeAttr((int)17074, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578496), 'F'));
				lstAT.Add((int)17075, makeAttr((int)17075, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578512), 'F'));
				lstAT.Add((int)17076, makeAttr((int)17076, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578528), 'F'));
				lstAT.Add((int)17077, makeAttr((int)17077, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578544), 'F'));
				lstAT.Add((int)17078, makeAttr((int)17078, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578560), 'F'));
				// 17079 is skipped, and the run then continues from 17080 to 17104. The string
				// index still rises by 16, so skipping a code leaves no gap in the indexes.
				lstAT.Add((int)17080, makeAttr((int)17080, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578576), 'F'));
				lstAT.Add((int)17081, makeAttr((int)17081, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578592), 'F'));
				lstAT.Add((int)17082, makeAttr((int)17082, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578608), 'F'));
				lstAT.Add((int)17083, makeAttr((int)17083, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578624), 'F'));
				lstAT.Add((int)17084, makeAttr((int)17084, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578640), 'F'));
				lstAT.Add((int)17085, makeAttr((int)17085, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578656), 'F'));
				lstAT.Add((int)17086, makeAttr((int)17086, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578672), 'F'));
				lstAT.Add((int)17087, makeAttr((int)17087, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578688), 'F'));
				lstAT.Add((int)17088, makeAttr((int)17088, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578704), 'F'));
				lstAT.Add((int)17089, makeAttr((int)17089, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578720), 'F'));
				lstAT.Add((int)17090, makeAttr((int)17090, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578736), 'F'));
				lstAT.Add((int)17091, makeAttr((int)17091, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578752), 'F'));
				lstAT.Add((int)17092, makeAttr((int)17092, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578768), 'F'));
				lstAT.Add((int)17093, makeAttr((int)17093, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578784), 'F'));
				lstAT.Add((int)17094, makeAttr((int)17094, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578800), 'F'));
				lstAT.Add((int)17095, makeAttr((int)17095, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578816), 'F'));
				lstAT.Add((int)17096, makeAttr((int)17096, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578832), 'F'));
				lstAT.Add((int)17097, makeAttr((int)17097, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578848), 'F'));
				lstAT.Add((int)17098, makeAttr((int)17098, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578864), 'F'));
				lstAT.Add((int)17099, makeAttr((int)17099, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578880), 'F'));
				lstAT.Add((int)17100, makeAttr((int)17100, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578896), 'F'));
				lstAT.Add((int)17101, makeAttr((int)17101, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578912), 'F'));
				lstAT.Add((int)17102, makeAttr((int)17102, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578928), 'F'));
				lstAT.Add((int)17103, makeAttr((int)17103, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578944), 'F'));
				lstAT.Add((int)17104, makeAttr((int)17104, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578960), 'F'));
				// Codes 17105 to 17111 have no row, and 17112 stands alone before the 18000 range.
				lstAT.Add((int)17112, makeAttr((int)17112, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578976), 'F'));
				// Codes 18001 to 18027 form an unbroken run of twenty-seven rows, while lstOC has
				// only 18001 and 18002.
				lstAT.Add((int)18001, makeAttr((int)18001, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(578992), 'F'));
				lstAT.Add((int)18002, makeAttr((int)18002, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579008), 'F'));
				lstAT.Add((int)18003, makeAttr((int)18003, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579024), 'F'));
				lstAT.Add((int)18004, makeAttr((int)18004, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579040), 'F'));
				lstAT.Add((int)18005, makeAttr((int)18005, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579056), 'F'));
				lstAT.Add((int)18006, makeAttr((int)18006, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579072), 'F'));
				lstAT.Add((int)18007, makeAttr((int)18007, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579088), 'F'));
				lstAT.Add((int)18008, makeAttr((int)18008, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579104), 'F'));
				lstAT.Add((int)18009, makeAttr((int)18009, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579120), 'F'));
				lstAT.Add((int)18010, makeAttr((int)18010, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579136), 'F'));
				lstAT.Add((int)18011, makeAttr((int)18011, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579152), 'F'));
				lstAT.Add((int)18012, makeAttr((int)18012, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579168), 'F'));
				lstAT.Add((int)18013, makeAttr((int)18013, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579184), 'F'));
				lstAT.Add((int)18014, makeAttr((int)18014, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579200), 'F'));
				lstAT.Add((int)18015, makeAttr((int)18015, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579216), 'F'));
				lstAT.Add((int)18016, makeAttr((int)18016, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579232), 'F'));
				lstAT.Add((int)18017, makeAttr((int)18017, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579248), 'F'));
				lstAT.Add((int)18018, makeAttr((int)18018, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579264), 'F'));
				lstAT.Add((int)18019, makeAttr((int)18019, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579280), 'F'));
				lstAT.Add((int)18020, makeAttr((int)18020, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579296), 'F'));
				lstAT.Add((int)18021, makeAttr((int)18021, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579312), 'F'));
				lstAT.Add((int)18022, makeAttr((int)18022, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579328), 'F'));
				lstAT.Add((int)18023, makeAttr((int)18023, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579344), 'F'));
				lstAT.Add((int)18024, makeAttr((int)18024, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579360), 'F'));
				lstAT.Add((int)18025, makeAttr((int)18025, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579376), 'F'));
				lstAT.Add((int)18026, makeAttr((int)18026, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579392), 'F'));
				lstAT.Add((int)18027, makeAttr((int)18027, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579408), 'F'));
				// 33066 stands alone, with no neighbouring code in either table.
				lstAT.Add((int)33066, makeAttr((int)33066, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579424), 'F'));
				// 40000 is the last of the 292 attribute rows. Its string index 579440 equals
				// 574784 + 16 × 291, which confirms the fixed step of 16 held across every
				// attribute row.
				lstAT.Add((int)40000, makeAttr((int)40000, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(579440), 'F'));
			}
		}
	}
}
