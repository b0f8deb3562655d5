namespace LorlaRel.NDK
{

	/*
		Symbol for Line.
	*/

	/// <summary>
	///   Symbol for Line.
	/// </summary>
	public class DRAROVEL_SymbolLine : LorlaRel.NDK.DRAROVEL_SymbolAbstract
	{
		protected internal override int getSize()
		{
			// Size is the configured symbol size rounded to an integer.
			return (int)LorlaRel.RTL.__Global.Round(symSize);
		}

		protected internal override int getRealWidth()
		{
			// Drawing extent is fixed at one unit in each direction.
			return 1;
		}

		protected internal override int getRealHeight()
		{
			return 1;
		}

		protected override void doDestroy()
		{
			base.doDestroy();
		}
		
		/// <summary>
		/// Line symbol of a dash pattern such as "&lt;10 5 2 5&gt;": the numbers between '&lt;' and
		/// '&gt;' (separated by blanks or commas) become arStyle, positive values in twips and
		/// negative values in multiples of the line size (see __Global.drawLine_Continues).
		/// </summary>
		public DRAROVEL_SymbolLine(string _name)
		: base()
		{
			FName = _name;
			FIsFileBased = false;
			// A line has no height of its own, so Prepare keeps the given size.
			symHeight = 1;

			string text = _name ?? "";
			int open = text.IndexOf('<');
			if (open < 0)
				return;
			int close = text.IndexOf('>', open + 1);
			if (close < 0)
				close = text.Length;
			string pattern = text.Substring(open + 1, close - open - 1);
			foreach (string item in pattern.Split(new char[] { ' ', ',', '\t' }, System.StringSplitOptions.RemoveEmptyEntries))
				parseCommandString(item);
		}

		public override void Draw(int _x, int _y)
		{}

		private void parseCommandString(string a)
		{
			if (__Global.IsStringEmpty(a))
			{
				return; 
			}
			// The array is grown by one before parsing; a null arStyle counts as length 0, so the
			// first entry starts a new array.
			LorlaRel.RTL.__Global.SetLength(ref arStyle, (arStyle==null?0:arStyle.Length) + 1);
			try
			{ 
				// StrToInt failure is caught and stored as 0, so unparsable text is treated like a
				// zero entry.
				arStyle[(arStyle==null?0:arStyle.Length) - 1] = LorlaRel.RTL.__Global.StrToInt(a);
			} 
			catch (System.Exception)
			{ 
				arStyle[(arStyle==null?0:arStyle.Length) - 1] = 0;
			}
			// Zero entries, parsed or from failed parsing, are removed again, so arStyle never
			// keeps a zero.
			if (arStyle[(arStyle==null?0:arStyle.Length) - 1] == 0)
			{ 
				LorlaRel.RTL.__Global.SetLength(ref arStyle, (arStyle==null?0:arStyle.Length) - 1);
			}
		}
		
		internal int[] arStyle;
	
	}

	/*
		Local structures.
	*/
	internal struct T_LineEntry
	{
		// internal structure which identify line segment
		internal sbyte tp;
		internal double w;
		internal double w2;
		internal double secant;
		internal double angle;
	}

	internal struct T_Command
	{
		 // internal structure
		 internal short Token;
		 internal int Value;
	}
}
