/*
 * Registers a fixed batch of aliases on a projected coordinate system list that the caller passes
 * in. One private static method does all the work. A single guard call decides whether anything
 * happens at all. Each of the 100 lines inside then gets a string from the same lookup helper and
 * passes it to AddAlias, together with a leading -1 and a fixed integer. The class keeps no state
 * here, and the list argument is the only thing changed. The ge alias lets the parameter type be
 * written in its short form.
 */
using ge = LorlaRel.NDK;


namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		#region Static Methods

		/// <summary>
		/// Nothing is returned; the caller sees the result only through the entries added to _cs.
		/// The list is used without a null check. So a null list throws once the guard passes,
		/// while a null list with the guard false returns quietly. The integer arguments run in
		/// ascending order from 3690 to 3825, but not every value in that range gets an entry.
		/// </summary>
		private static void AddProjectedCsAliases(ge.DRAROVEL_CSProjectedCoordinateSystemList _cs)
		{
			// The guard is evaluated once per call, with a fixed argument. If it returns false,
			// the list is left exactly as it was. If it returns true, all 100 entries are added in
			// order with no early exit. A failure inside one AddAlias call would leave the entries
			// before it already in the list.
			if (global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16256))
			{
				// The -1 first argument is the same on every line of the batch. The middle
				// argument is the string the helper returns for an integer key. The last is the
				// integer the alias is tied to. For example, this line pairs the string at key
				// 1644192 with 3690.
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1644192), 3690);
				// Lookup keys rise line by line (1644192, 1644318, 1644432, ...). A reused or
				// mistyped key would pass the same string for two different integers, and this
				// method does not check for that.
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1644318), 3691);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1644432), 3692);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1644558), 3693);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1644678), 3694);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1644798), 3695);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1644914), 3696);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1645042), 3697);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1645154), 3698);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1645278), 3699);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1645390), 3700);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1645514), 3701);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1645578), 3702);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1645684), 3703);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1645806), 3704);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1645928), 3705);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646034), 3706);
				// Here the keys advance by 64 and then 62, while the first lines advanced by 126
				// and 114. Because the step changes from line to line, a new key cannot be worked
				// out by adding a fixed amount to its neighbour.
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646098), 3707);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646162), 3708);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646224), 3709);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646286), 3710);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646348), 3711);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646410), 3712);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646472), 3713);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646534), 3714);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646596), 3715);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646658), 3716);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646720), 3717);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646784), 3718);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646848), 3719);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646912), 3720);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1646976), 3721);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647040), 3722);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647104), 3723);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647168), 3724);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647232), 3725);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647296), 3726);
				// The integers jump from 3726 to 3728, so this method registers nothing for 3727.
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647360), 3728);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647474), 3729);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647588), 3730);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647706), 3731);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647834), 3732);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1647962), 3733);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648080), 3734);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648174), 3735);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648268), 3736);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648366), 3737);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648480), 3738);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648594), 3739);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648692), 3740);
				// From here the keys advance by a steady 56 for several lines (1648692, 1648748,
				// 1648804, ...), the most regular stretch in the batch.
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648748), 3741);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648804), 3742);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648860), 3743);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648916), 3744);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1648972), 3745);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649028), 3746);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649084), 3747);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649140), 3748);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649196), 3749);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649252), 3750);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649306), 3751);
				// Another single skip: 3751 is followed by 3753, so 3752 gets no entry.
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649360), 3753);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649464), 3754);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649568), 3755);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649676), 3756);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649800), 3757);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1649924), 3758);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650032), 3759);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650122), 3760);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650222), 3761);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650278), 3762);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650342), 3763);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650392), 3764);
				// The integers become sparser from this line on. 3764 jumps to 3770, and smaller
				// jumps follow: 3773 to 3775, and 3777 to 3779.
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650460), 3770);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650516), 3771);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650552), 3772);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650588), 3773);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650624), 3775);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650660), 3776);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650696), 3777);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650732), 3779);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650778), 3780);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650824), 3781);
				// Beyond 3781 the gaps widen: 3785, 3788, then 3793 to 3797. An entry for a
				// missing value has to be placed between its neighbours to keep the ascending
				// order.
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650870), 3785);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650916), 3788);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1650988), 3789);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651058), 3790);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651132), 3791);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651196), 3793);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651266), 3797);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651310), 3798);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651354), 3799);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651408), 3800);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651444), 3801);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651480), 3802);
				// 3802 jumps straight to 3812, a gap of ten values in which nothing is registered.
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651526), 3812);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651566), 3814);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651616), 3815);
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651676), 3816);
				// This is the last entry, 3825, after 3816. Nothing in this method sorts or
				// validates the order of its entries. The ascending sequence holds only as long as
				// new lines are placed to keep it.
				_cs.AddAlias(-1, global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1651744), 3825);
			}
		}

		#endregion Static Methods
	}
}
