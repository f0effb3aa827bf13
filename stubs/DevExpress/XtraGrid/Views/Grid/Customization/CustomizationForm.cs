// Stand-in for DevExpress.XtraGrid.Views.Grid.Customization.CustomizationForm (third-party DevExpress): the column
// chooser, a window that lists the view's hidden columns; a double click on one shows it again.
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;

namespace DevExpress.XtraGrid.Views.Grid.Customization
{
    public class CustomizationForm : Form
    {
        private readonly ListBox mList = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Caption" };

        public CustomizationForm(GridView view)
        {
            View = view;
            Text = GridLocalizer.Active.GetLocalizedString(GridStringId.MenuCustomizationFormCaption);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            Size = new System.Drawing.Size(200, 250);
            Controls.Add(mList);
            VisibleChanged += delegate { FillList(); };
            Activated += delegate { FillList(); };
            mList.DoubleClick += delegate
            {
                if (mList.SelectedItem is GridColumn column)
                {
                    column.Visible = true;
                    FillList();
                }
            };
        }

        public GridView View { get; }

        private void FillList()
        {
            mList.Items.Clear();
            foreach (GridColumn column in View.Columns)
            {
                if (!column.Visible && column.OptionsColumn.ShowInCustomizationForm)
                {
                    mList.Items.Add(column);
                }
            }
        }
    }
}
