/*
 * Holds three flags for one context menu entry, all false until set.
 */
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class ContextMenuInfoNet
    {
        public bool mIsVisible = false;
        public bool mIsEnabled = false;
        public bool mShowShortCut = false;
    }
}
