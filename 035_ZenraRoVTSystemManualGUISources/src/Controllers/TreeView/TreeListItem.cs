/*
 * Describes one tree list row through ITreeListItem: a name, a display name, a status image chosen
 * by number, and links to itself and its parent.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews;


namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.TreeView
{
    public class TreeListItem
        : ITreeListItem
    {
        public TreeListItem(string name, string displayName, int image, ITreeListItem parent, bool isOffline = false)
        {
            Name = name;
            DisplayName = displayName;
            SetImageByIndex(image);

            // The item is its own ID, so identity is by object reference and a child's ParentID is
            // the parent object itself; a null parent is stored as given.
            ID = this;
            ParentID = parent;
            IsOffline = isOffline;
        }

        /// <summary>
        /// Maps 1 to 5 onto the cached images, so 4 gives StartValEnabledModified; 0, negative
        /// values and anything above 5 fall back to StartValNone.
        /// </summary>
        public void SetImageByIndex(int index)
        {
            switch (index)
            {
                case 1:
                    Image = TreeListImageCache.StartValDisabled;
                    break;
                case 2:
                    Image = TreeListImageCache.StartValEnabled;
                    break;
                case 3:
                    Image = TreeListImageCache.StartValDisabledModified;
                    break;
                case 4:
                    Image = TreeListImageCache.StartValEnabledModified;
                    break;
                case 5:
                    Image = TreeListImageCache.StartValEmpty;
                    break;
                default:
                    Image = TreeListImageCache.StartValNone;
                    break;
            }
        }

        #region ITreeListItem Members

        public ITreeListItem ID { get; set; }
        public ITreeListItem ParentID { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public Image Image { get; set; }
        public bool IsOffline { get; set; }

        #endregion
    }
}
