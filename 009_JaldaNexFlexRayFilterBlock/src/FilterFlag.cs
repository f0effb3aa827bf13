/*
 * Represents one filter bit that must be 1, must be 0, or is unspecified, and converts it between
 * FlagType, the text symbols "1", "0" and "*", and the integer codes 1, 0 and -1. Parsing from
 * text or from an int turns anything unrecognised into Uknown. Uknown prints as "*" and converts
 * to -1.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FilterFlag
    {
        public static string[] GetValues()
        {
            return (new string[] { "*", "1", "0" });
        }

        private FlagType mValue;
        public FlagType Flag
        {
            get
            {
                return this.mValue;
            }
            set
            {
                this.mValue = value;
            }
        }

        public string Text
        {
            get
            {
                return this.ToString();
            }
            set
            {
                this.InitFromString(value);
            }
        }

        public FilterFlag(FlagType dir)
        {
            this.Flag = dir;
        }

        public FilterFlag(int value)
        {
            this.InitFromInt(value);
        }

        /// <summary>
        /// The match is exact and ordinal on "1" and "0"; "*", a digit padded with whitespace, an
        /// empty string or null all yield Uknown.
        /// </summary>
        private void InitFromString(string s)
        {
            if (0 == string.CompareOrdinal("1", s))
            {
                this.Flag = FlagType.Set;
            }
            else if (0 == string.CompareOrdinal("0", s))
            {
                this.Flag = FlagType.NotSet;
            }
            else
                this.Flag = FlagType.Uknown;
        }

        /// <summary>
        /// Codes other than 1 and 0, for example -1 or 2, become Uknown, so new
        /// FilterFlag(2).ToInt() returns -1.
        /// </summary>
        private void InitFromInt(int value)
        {
            switch (value)
            {
                case 1:
                    this.Flag = FlagType.Set;
                    break;
                case 0:
                    this.Flag = FlagType.NotSet;
                    break;
                default:
                    this.Flag = FlagType.Uknown;
                    break;
            }
        }

        /// <summary>
        /// These symbols are the same as the ones GetValues returns, so each of "*", "1" and "0"
        /// comes back unchanged after a round trip through the Text setter.
        /// </summary>
        public override string ToString()
        {
            switch (this.mValue)
            {
                case FlagType.Set:
                    return ("1");
                case FlagType.NotSet:
                    return ("0");
                default:
                    return ("*");
            }
        }

        public int ToInt()
        {
            switch (this.mValue)
            {
                case FlagType.Set:
                    return 1;
                case FlagType.NotSet:
                    return 0;
                default:
                    return -1;
            }
        }
    }
}
