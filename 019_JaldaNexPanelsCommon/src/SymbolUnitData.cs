/*
 * Groups unit settings for a symbol: three flags stored exactly as given and a unit string that
 * starts empty rather than null. Nothing here ties the flags to each other or to the unit text, so
 * callers keep them consistent themselves.
 */
namespace JaldaNex.Panels.Common
{
    public class SymbolUnitData
    {
        private bool mNeedsUnit;
        private bool mUnitSet;
        private bool mIsUnitFix;
        private string mUnit;

        public SymbolUnitData()
        {
            mUnit = "";
        }

        public bool NeedsUnit
        {
            get { return mNeedsUnit; }
            set { mNeedsUnit = value; }
        }

        public bool UnitSet
        {
            get { return mUnitSet; }
            set { mUnitSet = value; }
        }

        public bool IsUnitFix
        {
            get { return mIsUnitFix; }
            set { mIsUnitFix = value; }
        }

        public string Unit
        {
            get { return mUnit; }
            set { mUnit = value; }
        }
    }
}
