/*
 * Shows issues as a HoverListView with an icon column plus item and description columns;
 * AutoSizeColumns assumes the three columns added by the constructor.
 */
namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    using System.Windows.Forms;

    using ZenraRo.SensorConfigurator.Resources.Images;
    using ZenraRo.SensorConfigurator.Resources.Strings;

    internal class ErrorListView : HoverListView
    {
        public ErrorListView()
        {
            // Image order sets the indices: 0 is the warning icon and 1 the error icon.
            this.SmallImageList = new ImageList();
            this.SmallImageList.Images.Add(Images.Warning);
            this.SmallImageList.Images.Add(Images.Error);

            this.Columns.Add(string.Empty);
            this.Columns.Add(LocalizedStrings.IssueColumnItem);
            this.Columns.Add(LocalizedStrings.IssueColumnDescription);
        }

        public void AutoSizeColumns()
        {
            this.Columns[0].Width = 24;
            // A 500-pixel-wide view gives a 99-pixel item column.
            this.Columns[1].Width = (int)(this.Width * 0.2f) - 1;
            // Sized to its longest text, so it may extend past the visible width.
            this.Columns[2].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
        }
    }
}
