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
			LorlaRel.RTL.__Global.SetLength(ref arStyle, (((System.Array)arStyle)==null?0:((System.Array)arStyle).Length) + 1);
			try
			{ 
				// StrToInt failure is caught and stored as 0, so unparsable text is treated like a
				// zero entry.
				arStyle[(((System.Array)arStyle)==null?0:((System.Array)arStyle).Length) - 1] = LorlaRel.RTL.__Global.StrToInt(a);
			} 
			catch (System.Exception)
			{ 
				arStyle[(((System.Array)arStyle)==null?0:((System.Array)arStyle).Length) - 1] = 0;
			}
			// Zero entries, parsed or from failed parsing, are removed again, so arStyle never
			// keeps a zero.
			if (arStyle[(((System.Array)arStyle)==null?0:((System.Array)arStyle).Length) - 1] == 0)
			{ 
				LorlaRel.RTL.__Global.SetLength(ref arStyle, (((System.Array)arStyle)==null?0:((System.Array)arStyle).Length) - 1);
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
