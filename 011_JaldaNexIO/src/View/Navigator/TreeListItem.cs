/*
 * Row record bound to the navigator tree. NavigationTreeItemFactory fills Name, Channel and Mode,
 * and leaves ImageIndex unset.
 */
namespace JaldaNex.IO.View.Navigator
{
    [System.Serializable]
    internal class TreeListItem
    {
        public string Channel { get; set; }
        public int Mode { get; set; }
        public int ImageIndex { get; set; }
        public string Name { get; set; }
    }
}
