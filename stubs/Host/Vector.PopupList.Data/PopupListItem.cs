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

        public virtual PopupListItem Clone()
        {
            return (PopupListItem)MemberwiseClone();
        }
    }
}
