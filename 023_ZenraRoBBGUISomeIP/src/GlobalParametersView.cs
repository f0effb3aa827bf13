/*
 * Hosts a single property grid that shows and edits a PropertyGridPresenterGlobalParameters
 * object, which the view takes over and disposes along with itself. After the designer layout is
 * built, the constructor restyles the grid, registers the byte-order presenter's editor for its
 * type, selects the presenter and trims the category captions.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.BBGUI.SomeIP.Properties;
using ZenraRo.BBGUI.SomeIP.Views;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.LookAndFeel;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// PropertyGrid for Global Parameters.
    /// Offers propertygrid to view and change the basic global parameters.
    /// </summary>
    internal partial class GlobalParametersView : UserControl
    {
        private PropertyGridPresenterGlobalParameters mPresenter = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public GlobalParametersView(PropertyGridPresenterGlobalParameters presenter)
        {
            // Initialize Data
            InitializeComponent();
            // Runs after InitializeComponent, which creates the grid, and replaces its designer
            // look (Flat) with Style3D; read-only rows and values are given the normal window text
            // colour.
            mPropertyGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            mPropertyGrid.LookAndFeel.UseWindowsXPTheme = true;
            mPropertyGrid.LookAndFeel.Style = LookAndFeelStyle.Style3D;           
            mPropertyGrid.OptionsBehavior.ResizeHeaderPanel = true;
            mPropertyGrid.OptionsBehavior.ResizeRowHeaders = false;
            mPropertyGrid.OptionsBehavior.ResizeRowValues = false;
            mPropertyGrid.Appearance.ReadOnlyRow.ForeColor = System.Drawing.SystemColors.WindowText;
            mPropertyGrid.Appearance.ReadOnlyRecordValue.ForeColor = SystemColors.WindowText;
           
            mPresenter = presenter; 
            SetPresenter();
        }

        /// <summary>
        /// Refresh
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            mPropertyGrid.Refresh();
        }

        /// <summary>
        /// Dispose of managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing">Determines whether to dispose the resources or not.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Fields are nulled after disposal so a second Dispose call skips them; the
                // presenter is disposed here because the view owns it.
                if (mPropertyGrid != null)
                {
                    mPropertyGrid.Dispose();
                    mPropertyGrid = null;
                }
                if (mPresenter != null)
                {
                    mPresenter.Dispose();
                    mPresenter = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets presenters for the grid.
        /// </summary>
        private void SetPresenter()
        {
            // The editor is registered for the ByteOrderPresenter type before the grid is bound to
            // the presenter, so the rows built from it can use that editor.
            mPropertyGrid.DefaultEditors.Add(typeof(Views.Presenter.ByteOrderPresenter), mPresenter.SerializationByteOrder.Editor);
            mPropertyGrid.SelectedObject = mPresenter;

            // Must follow the SelectedObject assignment, since the category rows only exist once
            // the grid is bound.
            AdjustCategoryRowCaptions();
        }

  
        /// <summary>
        /// Removes the first two characters from each category row caption.
        /// </summary>
        private void AdjustCategoryRowCaptions()
        {
            // Walks only the top-level rows; a caption shorter than two characters makes Substring
            // throw, and one of exactly two becomes empty.
            foreach (BaseRow baseRow in mPropertyGrid.Rows)
            {
                CategoryRow categoryRow = baseRow as CategoryRow;
                if (categoryRow != null)
                {
                    categoryRow.Properties.Caption = categoryRow.Properties.Caption.Substring(2);
                }
            }
        }
    }
}
