// Stand-in for DevComponents.DotNetBar.ItemControl (third-party DotNetBar): the base of item-hosting controls.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// BackgroundStyle, ColorScheme, AntiAlias and FadeEffect are only stored here and never
    /// painted, whereas DotNetBar draws the control with them.
    /// </summary>
    public class ItemControl : ScrollableControl
    {
        public delegate void ItemRemovedEventHandler(object sender, ItemRemovedEventArgs e);

        public event EventHandler ItemAdded;
        public event ItemRemovedEventHandler ItemRemoved;
        public event EventHandler ItemTextChanged;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        public bool AntiAlias { get; set; }
        public bool FadeEffect { get; set; }

        /// <summary>Stored only; the stand-in checks no licence.</summary>
        public string LicenseKey { get; set; }

        protected void OnItemAdded(BaseItem item)
        {
            ItemAdded?.Invoke(item, EventArgs.Empty);
        }

        protected void OnItemRemoved(BaseItem item)
        {
            ItemRemoved?.Invoke(this, new ItemRemovedEventArgs(item));
        }

        protected void OnItemTextChanged(BaseItem item)
        {
            ItemTextChanged?.Invoke(item, EventArgs.Empty);
        }
    }
}
