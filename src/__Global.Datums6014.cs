/*
 * Registers a fixed group of numbered entries, each with a text taken from ResourceStrings.Table,
 * into a DRAROVEL_CSDatumList, but only when feature 15620 is enabled. Add places an entry with
 * its number, its text, a second number and a fourth value. AddAlias then attaches an extra text
 * to an entry number already added, passing -1 as its first argument. The calls run in a fixed
 * sequence, so each alias follows the Add of the number it names.
 */
using System.Windows.Forms;

namespace LorlaRel.NDK {
	public static partial class __Global {
		/// <summary>
		/// Works only by calling methods on the list passed in and returns nothing; when the
		/// feature check fails it makes no call on _cs at all.
		/// </summary>
		private static void AddDatumGroup(DRAROVEL_CSDatumList _cs) {
			// The whole body sits behind this single check, so the group is added either in full
			// or not at all; no entry is tested on its own.
			if (ResourceStrings.Table.IsFeatureEnabled(15620)) {
				// Entry numbers rise through the method but skip some values; for example, 6017
				// and 6023 are never added here. In this first run the third argument is the entry
				// number plus 1000 (6014 gives 7014) and the fourth is 0.
				_cs.Add(6014, ResourceStrings.Table.Get(787614), 7014, 0);
				_cs.Add(6015, ResourceStrings.Table.Get(787724), 7015, 0);
				_cs.Add(6016, ResourceStrings.Table.Get(787850), 7016, 0);
				_cs.Add(6018, ResourceStrings.Table.Get(787976), 7018, 0);
				_cs.Add(6019, ResourceStrings.Table.Get(788088), 7019, 0);
				_cs.Add(6020, ResourceStrings.Table.Get(788174), 7020, 0);
				_cs.Add(6021, ResourceStrings.Table.Get(788268), 7021, 0);
				_cs.Add(6022, ResourceStrings.Table.Get(788374), 7022, 0);
				_cs.Add(6024, ResourceStrings.Table.Get(788480), 7024, 0);
				_cs.Add(6025, ResourceStrings.Table.Get(788580), 7025, 0);
				_cs.Add(6027, ResourceStrings.Table.Get(788662), 7027, 0);
				_cs.Add(6028, ResourceStrings.Table.Get(788756), 7028, 0);
				_cs.Add(6029, ResourceStrings.Table.Get(788848), 7029, 0);
				_cs.Add(6030, ResourceStrings.Table.Get(788938), 7030, 0);
				_cs.Add(6031, ResourceStrings.Table.Get(789020), 7031, 0);
				_cs.Add(6032, ResourceStrings.Table.Get(789104), 7032, 0);
				_cs.Add(6033, ResourceStrings.Table.Get(789186), 7033, 0);
				_cs.Add(6034, ResourceStrings.Table.Get(789268), 7034, 0);
				_cs.Add(6035, ResourceStrings.Table.Get(789360), 7035, 0);
				_cs.Add(6036, ResourceStrings.Table.Get(789440), 7036, 0);
				_cs.Add(6041, ResourceStrings.Table.Get(789526), 7041, 0);
				_cs.Add(6042, ResourceStrings.Table.Get(789658), 7042, 0);
				_cs.Add(6043, ResourceStrings.Table.Get(789774), 7043, 0);
				_cs.Add(6044, ResourceStrings.Table.Get(789856), 7044, 0);
				_cs.Add(6045, ResourceStrings.Table.Get(789982), 7045, 0);
				// Here the plus-1000 pattern breaks: 6047 is paired with 7048, and 6053 and 6054
				// below take 7057 and 7058.
				_cs.Add(6047, ResourceStrings.Table.Get(790108), 7048, 0);
				_cs.Add(6052, ResourceStrings.Table.Get(790206), 7052, 0);
				_cs.Add(6053, ResourceStrings.Table.Get(790310), 7057, 0);
				_cs.Add(6054, ResourceStrings.Table.Get(790428), 7058, 0);
				// This is the first nonzero fourth argument in the method. From 6120 onward most
				// entries carry one, while others such as 6128 and 6129 pass 0.
				_cs.Add(6055, ResourceStrings.Table.Get(790520), 7059, 15973);
				// From this entry on, the third argument is no longer tied to the entry number:
				// 6120 takes 7004, and values such as 7004, 7019 and 7022 recur across many
				// entries.
				_cs.Add(6120, ResourceStrings.Table.Get(790578), 7004, 0);
				_cs.Add(6121, ResourceStrings.Table.Get(790592), 7019, 1272);
				// Each AddAlias comes right after the Add of the entry it names, here 6121, and
				// every alias call passes the same -1 first argument.
				_cs.AddAlias(-1, ResourceStrings.Table.Get(790668), 6121);
				_cs.Add(6122, ResourceStrings.Table.Get(790684), 7041, 0);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(790750), 6122);
				_cs.Add(6123, ResourceStrings.Table.Get(790764), 7022, 10098);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(790840), 6123);
				_cs.Add(6124, ResourceStrings.Table.Get(790850), 7004, 1895);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(790908), 6124);
				_cs.Add(6125, ResourceStrings.Table.Get(790920), 7004, 1282);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(790938), 6125);
				_cs.Add(6126, ResourceStrings.Table.Get(790976), 7019, 1283);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(791022), 6126);
				_cs.Add(6127, ResourceStrings.Table.Get(791050), 7008, 1684);
				_cs.Add(6128, ResourceStrings.Table.Get(791062), 7008, 0);
				_cs.Add(6129, ResourceStrings.Table.Get(791084), 7008, 0);
				_cs.Add(6130, ResourceStrings.Table.Get(791112), 7030, 1302);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(791142), 6130);
				_cs.Add(6131, ResourceStrings.Table.Get(791158), 7015, 1542);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(791184), 6131);
				_cs.Add(6132, ResourceStrings.Table.Get(791224), 7012, 1513);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(791260), 6132);
				_cs.Add(6133, ResourceStrings.Table.Get(791272), 7019, 1331);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(791300), 6133);
				_cs.Add(6134, ResourceStrings.Table.Get(791314), 7012, 1439);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(791360), 6134);
				_cs.Add(6135, ResourceStrings.Table.Get(791374), 7008, 15824);
				_cs.Add(6136, ResourceStrings.Table.Get(791402), 7008, 0);
				_cs.Add(6137, ResourceStrings.Table.Get(791442), 7008, 0);
				_cs.Add(6138, ResourceStrings.Table.Get(791474), 7008, 0);
				_cs.Add(6139, ResourceStrings.Table.Get(791510), 7008, 1893);
				_cs.Add(6140, ResourceStrings.Table.Get(791536), 7019, 1842);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(791618), 6140);
				_cs.Add(6141, ResourceStrings.Table.Get(791642), 7019, 1073);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(791658), 6141);
				// An entry can take more than one alias; 6141 gets two in a row, and 6152 below
				// gets five.
				_cs.AddAlias(-1, ResourceStrings.Table.Get(791696), 6141);
				_cs.Add(6142, ResourceStrings.Table.Get(791706), 7012, 1469);
				_cs.Add(6143, ResourceStrings.Table.Get(791734), 7012, 1470);
				_cs.Add(6144, ResourceStrings.Table.Get(791762), 7015, 1155);
				_cs.Add(6145, ResourceStrings.Table.Get(791794), 7044, 1247);
				_cs.Add(6146, ResourceStrings.Table.Get(791826), 7045, 1156);
				_cs.Add(6147, ResourceStrings.Table.Get(791858), 7024, 1544);
				_cs.Add(6148, ResourceStrings.Table.Get(791882), 7030, 1505);
				_cs.Add(6149, ResourceStrings.Table.Get(791918), 7004, 1646);
				_cs.Add(6150, ResourceStrings.Table.Get(791934), 7004, 1647);
				_cs.Add(6151, ResourceStrings.Table.Get(791952), 7019, 1511);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792032), 6151);
				_cs.Add(6152, ResourceStrings.Table.Get(792050), 7019, 1580);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792128), 6152);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792152), 6152);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792230), 6152);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792254), 6152);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792310), 6152);
				_cs.Add(6153, ResourceStrings.Table.Get(792386), 7022, 1512);
				_cs.Add(6154, ResourceStrings.Table.Get(792410), 7022, 1141);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792462), 6154);
				_cs.Add(6155, ResourceStrings.Table.Get(792484), 7011, 1518);
				_cs.Add(6156, ResourceStrings.Table.Get(792510), 7004, 1622);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792610), 6156);
				_cs.Add(6157, ResourceStrings.Table.Get(792626), 7007, 0);
				_cs.Add(6158, ResourceStrings.Table.Get(792654), 7022, 1555);
				_cs.Add(6159, ResourceStrings.Table.Get(792684), 7022, 1859);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792740), 6159);
				_cs.Add(6160, ResourceStrings.Table.Get(792754), 7022, 0);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792788), 6160);
				_cs.Add(6161, ResourceStrings.Table.Get(792812), 7022, 15845);
				_cs.Add(6162, ResourceStrings.Table.Get(792852), 7004, 5191);
				_cs.Add(6163, ResourceStrings.Table.Get(792890), 7030, 1540);
				_cs.AddAlias(-1, ResourceStrings.Table.Get(792966), 6163);
				// The last entry added, 6164, has no alias; after it the method ends without any
				// other work on _cs.
				_cs.Add(6164, ResourceStrings.Table.Get(792982), 7024, 1682);
			}
		}
	}
}
