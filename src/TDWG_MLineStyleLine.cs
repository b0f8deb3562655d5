/*
 * Holds one line of a multiline style as plain values: offset, color and ltindex.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Windows.Controls;
	using System.Xml.Serialization;
	using System.Windows;
	using System.Windows.Media.Effects;
	using LorlaRel.NDK;
	using LorlaRel.RTL;


	internal struct TDWG_MLineStyleLine
	{
		internal Double offset;

		internal TDWG_Color color;

		internal UInt32 ltindex;
	}
}
