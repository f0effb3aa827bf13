
/*
 * Supplies a property with a display name and group but no content: Name and Value always read as
 * empty strings, and any assigned value is discarded.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// An empty string property
    /// </summary>
    internal class FilterPropertyEmptyText : FilterProperty
    {
        public FilterPropertyEmptyText(string group, string displayName)
        {
            mDisplayName    = displayName;
            mGroup          = group;
        }

        public override string Name
        {
            get { return string.Empty; }
        }

        public override string Value
        {
            get { return string.Empty; }
            set {  }
        }
    }
}
