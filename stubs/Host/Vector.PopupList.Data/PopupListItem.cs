// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): one entry of a popup list.
namespace Vector.PopupList.Data
{
    public class PopupListItem
    {
        public PopupListItem(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    
        public PopupListItem(string text, int imageIndex)
            : this(text)
        {
            ImageIndex = imageIndex;
        }

        public PopupListItem(string text, int imageIndex, bool isInstantFilter, string tokenCategory)
            : this(text, imageIndex)
        {
            IsInstantFilter = isInstantFilter;
            TokenCategory = tokenCategory;
        }

        public int ImageIndex { get; private set; }

        public bool IsInstantFilter { get; private set; }

        public string TokenCategory { get; private set; }

        /// <summary>
        /// True while the list hides the entry.
        /// </summary>
        public bool IsFiltered { get; set; }

        public virtual PopupListItem Clone()
        {
            return (PopupListItem)MemberwiseClone();
        }

        /// <summary>
        /// The name of the entry (its text).
        /// </summary>
        public string Name
        {
            get { return Text; }
        }
    }
}
