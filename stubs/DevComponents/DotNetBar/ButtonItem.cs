// Stand-in for DevComponents.DotNetBar.ButtonItem (third-party DotNetBar): a button of an ItemPanel.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// OptionGroup is only stored here: checking one item does not uncheck the others of its group,
    /// as DotNetBar does.
    /// </summary>
    public class ButtonItem : BaseItem
    {
        public ButtonItem()
        {
        }

        public ButtonItem(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public Color ForeColor { get; set; } = Color.Empty;
        public eButtonColor ColorTable { get; set; }
        public int ImagePaddingVertical { get; set; }
        public Image Image { get; set; }
        private bool mChecked;

        public bool Checked
        {
            get { return mChecked; }
            set
            {
                if (mChecked != value)
                {
                    mChecked = value;
                    RaiseChanged();
                }
            }
        }
        public string OptionGroup { get; set; } = "";

        public int ImagePaddingHorizontal { get; set; }

        public bool ThemeAware { get; set; }
        public eButtonStyle ButtonStyle { get; set; }

        public bool GlobalItem { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}
