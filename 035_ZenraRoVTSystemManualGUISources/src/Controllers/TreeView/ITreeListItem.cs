/*
 * Declares a tree list entry: two names, an image, an offline flag, and its own and parent IDs,
 * both typed as entries.
 */
using System.Drawing;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.TreeView
{
    public interface ITreeListItem   {
        string DisplayName { get; set; }
        ITreeListItem ID { get; set; }
        Image Image { get; set; }
        bool IsOffline { get; set; }
        string Name { get; set; }
        ITreeListItem ParentID { get; set; }
        void SetImageByIndex(int index);
    }
}
