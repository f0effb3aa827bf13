using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// Allows the user to show and hide individual columns on the 
    /// <see cref="JaldaNex.CAN.FilterBlock.FilterBlockComponent" />
    /// control.
    /// </summary>   
    /// <remarks>
    /// This class was split into a declaration for the C# compiler (this file) and a
    /// machine-generated InitializeComponent method containing the WinForms designer
    /// settings (located in ColumnConfigurationWindow.Designer.cs at
    /// compile-time)
    /// </remarks>
    /// <threadsafety static="true" instance="false" />
    /// <version number="1.0.0" date="2006-03-29">Created</version>
    internal partial class ColumnConfigurationWindow : Form
    {
        private FilterBlockComponent mComponent;
        private IConfigurableColumnView mView;
        private FilterSchemaType mDefaultSchema;
        private List<IConfiguredColumn> mColumns = new List<IConfiguredColumn>();
        private ReadOnlyCollection<FilterSchemaType> mSupportedSchemas = new
            ReadOnlyCollection<FilterSchemaType>(new FilterSchemaType[] { });
        
        /// <summary>
        /// Normal Constructor
        /// </summary>
        /// <param name="component">The
        /// <see cref="JaldaNex.CAN.FilterBlock.FilterBlockComponent" />
        /// whose columns are configured.</param>
        /// <param name="view">The view that provides the columns, their
        /// descriptions and the supported schemas.</param>
        /// <version number="1.0.0" date="2006-03-29">Created</version>
        internal ColumnConfigurationWindow(FilterBlockComponent component, IConfigurableColumnView view)
        {
            InitializeComponent();

            this.mComponent = component;
            this.mView = view;

            // The list view items are added in this same order, and the OK handler pairs them with
            // these columns by index.
            mColumns = mView.GetColumns();
            mView.GetSchemas(out mDefaultSchema, out mSupportedSchemas);

            // A default schema missing from the supported list falls back to CAN, so the Set
            // Defaults button still has a schema to apply.
            if (!mSupportedSchemas.Contains(mDefaultSchema))
            {
                mDefaultSchema = FilterSchemaType.CAN;                    
            }

            foreach(IConfiguredColumn controlInfo in mColumns)
            {
                string text, desc;
                text = "";
                desc = "";

                mView.GetColumnInfo(controlInfo.Type, out text, out desc);

                ListViewItem item = new ListViewItem(text);
                // ApplySchemaSelection casts this tag back to FilterColType to test membership in
                // a schema.
                item.Tag = controlInfo.Type;
                item.Checked = controlInfo.Visible;
                item.SubItems.Add(desc);

                this.mListView.Items.Add(item);
            }
            
            // A width of -1 sizes each column to its longest item, so this must come after the
            // items are added.
            mListView.Columns[0].Width = -1;
            mListView.Columns[1].Width = -1;

            List<DevComponents.DotNetBar.BaseItem> items = new
                List<DevComponents.DotNetBar.BaseItem>();

            foreach(FilterSchemaType schema in mSupportedSchemas)
            {
                string buttonText = "";
                ReadOnlyCollection<FilterColType> temp;
                mView.GetSchemaInfo(schema, out buttonText, out temp);

                DevComponents.DotNetBar.ButtonItem button = new
                    DevComponents.DotNetBar.ButtonItem();
                button.GlobalItem = false;
                button.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
                button.ThemeAware = true;
                button.Text = buttonText;
                // buttonItem_Click casts this tag back to FilterSchemaType to choose the schema to
                // apply.
                button.Tag = schema;
                button.Click += new EventHandler(buttonItem_Click);
                items.Add(button);
            }

            this.mButtonSetDefaults.SubItems.AddRange(items.ToArray());
        }

        private void mButtonCancel_Click(object sender, EventArgs e)
        {
            foreach (DevComponents.DotNetBar.ButtonItem item in
                this.mButtonSetDefaults.SubItems)
            {
                // Removes the handlers that the constructor attached to each schema menu item.
                item.Click -= new EventHandler(this.buttonItem_Click);
            }
        }

        private void mButtonOK_Click(object sender, EventArgs e)
        {
            foreach (DevComponents.DotNetBar.ButtonItem item in
                this.mButtonSetDefaults.SubItems)
            {
                item.Click -= new EventHandler(this.buttonItem_Click);
            }

            if (!ValidateChildren())
            {
                // None keeps the modal dialog open, so no column visibility is written back.
                this.DialogResult = DialogResult.None;

                return;
            }

            // The mListView and mColumns collection contain the
            // columns in the same order. A user modifcation of the column
            // order (e.g. by dragging them) could mess this up, therefore
            // it's crucial that these two lists remain unmodified!

            int i;

            // Bounded by both counts, so entries beyond the shorter list keep their current
            // visibility.
            for (i = 0; i < mListView.Items.Count && i < mColumns.Count; i++)
            {
                mColumns[i].Visible = mListView.Items[i].Checked;
            }

            // The OK button sets no DialogResult in the designer, so it is set here once the
            // values are stored.
            this.DialogResult = DialogResult.OK;
        }

        private void mListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // Widths below 50 are clamped, and the resize is cancelled so the column does not
            // shrink further.
            if (e.NewWidth < 50)
            {
                e.NewWidth = 50;
                e.Cancel = true;
            }
        }

        private void mButtonSetDefaults_Click(object sender, EventArgs e)
        {
            ApplySchemaSelection(this.mDefaultSchema);
        }

        private void buttonItem_Click(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem buttonItem = sender as DevComponents.DotNetBar.ButtonItem;

            // Senders that are not DotNetBar menu items are ignored.
            if (null == buttonItem)
            {
                return;
            }

            FilterSchemaType schema = (FilterSchemaType)buttonItem.Tag;
            ApplySchemaSelection(schema);
        }

        private void ApplySchemaSelection(FilterSchemaType schema)
        {
            string buttonText = "";
            ReadOnlyCollection<FilterColType> filterCols;
            mView.GetSchemaInfo(schema, out buttonText, out filterCols);

            foreach (ListViewItem item in this.mListView.Items)
            {
                // Only the checkboxes change here: columns outside the schema are unchecked, and
                // nothing is applied until OK.
                item.Checked = filterCols.Contains((FilterColType)item.Tag);
            }
        }

        #region Dispose
        /// <summary>
        /// Dispose
        /// </summary>
        /// <version number="1.0.0" date="2006-03-22">Created</version>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
