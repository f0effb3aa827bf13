// Stand-in for DevComponents.DotNetBar.BaseItem (third-party DotNetBar): an item with text, sub-items and a Click event.
using System;
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class BaseItem : Component
    {
        private string mText = "";

        public BaseItem()
        {
            SubItems = new SubItemsCollection(this);
        }

        public event EventHandler Click;
        public event EventHandler TextChanged;

        /// <summary>Raised when the look of the item changes (e.g. checked).</summary>
        public event EventHandler Changed;

        public string Name { get; set; } = "";

        public string Text
        {
            get { return mText; }
            set
            {
                mText = value ?? "";
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SubItemsCollection SubItems { get; }

        public object Tag { get; set; }

        protected void RaiseChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
