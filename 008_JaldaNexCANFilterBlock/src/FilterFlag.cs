/*
 * Converts a three-state filter flag among FlagType, the display strings "Ignore", "Yes" and "No",
 * and the integers 1, 0 and -1. The Text property goes through ToString and InitFromString, so
 * grid columns can read and write the flag as text.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace JaldaNex.CAN.FilterBlock
{
	/// <summary>
	/// Ignore, Yes, No für die Spaltendarstellung.
	/// </summary>
	internal class FilterFlag
	{
		/// <summary>Gibt eine Auflistung der möglichen Werte zurück.</summary>
		public static string[] GetValues()
		{
			return new string[]{"Ignore", "Yes", "No"};
		}
	
		private FlagType mValue;
		public FlagType Flag
		{
			get { return mValue; }
			set { mValue = value; }
		}
		public string Text
		{
			get { return ToString(); }
			set { InitFromString(value); }
		}
		public FilterFlag(FlagType dir)
		{
			Flag = dir;
		}

		public FilterFlag(int value)
		{
			InitFromInt(value);
		}

		private void InitFromString(string s)
		{
			// Comparison is ordinal and case-sensitive, so "yes" or any unknown text becomes
			// Ignore.
			if (0 == string.CompareOrdinal("Yes", s)) {
				Flag = FlagType.Yes;
			} else if (0 == string.CompareOrdinal("No", s)) {
				Flag = FlagType.No;
			} else {
				Flag = FlagType.Ignore;
			}
		}

		public override string ToString()
		{
			switch (mValue) {
			 case FlagType.Yes:
				return "Yes";

			 case FlagType.No:
				return "No";

			 default:
				return "Ignore";
			}
		}

		/// <summary>
		/// Any integer other than 1 or 0, including the -1 that ToInt returns for Ignore, maps to
		/// Ignore, so ToInt and this method round-trip.
		/// </summary>
		private void InitFromInt(int value)
		{
			switch (value) {
			case 1:
				Flag = FlagType.Yes;
				break;
			case 0:
				Flag = FlagType.No;
				break;
			default:
				Flag = FlagType.Ignore;
				break;
			}
		}

		public int ToInt()
		{
			switch (mValue) {
			case FlagType.Yes:
				return 1;
			case FlagType.No:
				return 0;
			default:
				return -1;
			}
		}
	}
}
