// Stand-in for the maker's popup list library (namespace Vector.PopupList.Editors): the value of a popup list editor,
// the typed text and the list item picked, if any.
using Vector.PopupList.Data;

namespace Vector.PopupList.Editors
{
    public class PopupListEditValue
    {
        public PopupListEditValue()
            : this(string.Empty)
        {
        }

        public PopupListEditValue(string text)
        {
            Text = text;
        }

        public PopupListEditValue(PopupListItem item)
        {
            Item = item;
            Text = item == null ? string.Empty : item.Text;
        }

        public string Text { get; private set; }

        public PopupListItem Item { get; private set; }

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// A value with its own text and the list item it stands for.
        /// </summary>
        public PopupListEditValue(string text, PopupListItem item)
        {
            Text = text ?? string.Empty;
            Item = item;
        }
    }
}
