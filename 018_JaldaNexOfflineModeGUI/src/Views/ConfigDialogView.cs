using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTab;
using JaldaNex.OfflineMode.GUI.Converters;
using JaldaNex.OfflineMode.GUI.Controls;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using JaldaNex.OfflineMode.GUI.Views.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Views
{
    /// <summary>
    /// Configuration dialog window to setup offline mode settings
    /// </summary>
    public class ConfigDialogView : FlickerFreeDialogBaseForm
    {
        /// <summary>
        /// Holds the field value of the <see cref="DataContext"/> property.
        /// </summary>
        private IConfigDialogViewModel mDataContext = null;

        /// <summary>
        /// Holds the value of the <see cref="WasCloseDenied"/> property.
        /// </summary>
        private bool mWasCloseDenied = false;

        /// <summary>
        /// Default ctor of this type.
        /// </summary>
        public ConfigDialogView()
            : base()
        {
            // Set the command name of this dialog.
            DialogCommandName = "Configuration.OfflineMode";            
            // Creates an empty list of embedded view controls.
            EmbeddedViews = new List<Control>();
            // Initialize the automatic generated part of this class
            InitializeComponent();
            // Apply the real shape of Main Layout Table.
            mMainLayoutTable.SizeChanged += (s, e) => SetMainLayoutTableRegionToExcludeSizeGrip();
            // The handler only fires on later size changes, so the region is applied once here for
            // the size set by the designer.
            SetMainLayoutTableRegionToExcludeSizeGrip();
        }

        /// <summary>
        /// Adjust the shape of the Main Layout Table to exclude the area for the size grip at the bottom right.
        /// </summary>
        private void SetMainLayoutTableRegionToExcludeSizeGrip()
        {
            Int32 width = mMainLayoutTable.Width;
            Int32 height = mMainLayoutTable.Height;
            Region region = new Region(new Rectangle(0, 0, width, height));
            // Cuts a 12x12 pixel square out of the bottom right corner so the form's size grip
            // stays visible and draggable; at 400x300 the excluded square spans 388..400 by
            // 288..300.
            region.Exclude(new Rectangle(width - 12, height - 12, 12, 12));
            mMainLayoutTable.Region = region;
        }

        #region Properties

        /// <summary>
        /// The instance that provides the required <see cref="IConfigDialogViewModel"/>, which
        /// condition this view and binds it against the view model.
        /// </summary>
        internal IConfigDialogViewModel DataContext
        {
            get
            {
                return mDataContext;
            }
            set
            {
                // Bindings of the previous view model are dropped before the new one is stored, so
                // no binding keeps writing into the old instance.
                if (mDataContext != null)
                {
                    RemoveDataBindings();
                }

                mDataContext = value;

                // Assigning null only clears bindings; the existing tab pages stay as they are.
                if (value != null)
                {
                    // Tab pages must exist before binding, because the two-way index binding and
                    // the help converter read the tab control's pages.
                    AutoCreateTabPages();
                    EstablishDataBindings();
                }
            }
        }

        /// <summary>
        /// Setting this property true selects automatically the first tab page with view model reporting an error.
        /// </summary>
        public bool WasCloseDenied
        {
            get
            {
                return mWasCloseDenied;
            }

            set
            {
                // Only a change to true triggers the search, so repeated true values from the view
                // model do not reselect a tab the user has left.
                if (mWasCloseDenied != value)
                {
                    mWasCloseDenied = value;
                    if (mWasCloseDenied)
                    {
                        ActivateFirstTabPageWithViewModelReportingError();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the list of embedded view controls: each page of the tab control within this window is
        /// filled with the visual tree of those controls in the same order as in this list.
        /// </summary>
        public IList<Control> EmbeddedViews
        {
            get;
            private set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Auto-creates a corresponding <see cref="XtraTabPage"/> for each embedded view control in the order
        /// documented by <see cref="EmbeddedViews"/>.
        /// </summary>
        /// <remarks>
        /// This method empties the tab page collection at first. The title of each tab page is taken from
        /// the <see cref="ITitledObject.Title"/> property of the corresponding view control if it implements
        /// the <see cref="ITitledObject"/> interface. Each view control is docked in its tab page.
        /// </remarks>
        private void AutoCreateTabPages()
        {
            // Clear all existing tab pages
            mMainTabControl.TabPages.Clear();

            // Views added to EmbeddedViews after a view model was assigned only appear once
            // DataContext is set again.
            foreach (Control embeddedViewControl in EmbeddedViews)
            {
                var titledObject = embeddedViewControl as ITitledObject;
                // A view that does not implement ITitledObject gets a tab with an empty title.
                var title = titledObject != null ? titledObject.Title : string.Empty;

                XtraTabPage tabPage = mMainTabControl.TabPages.Add(title);

                embeddedViewControl.Dock = DockStyle.Fill;
                tabPage.Controls.Add(embeddedViewControl);
            }
        }

        /// <summary>
        /// Clears all data bindings of this view, i.e. the data bindings related to the last view model for this view.
        /// </summary>
        /// <remarks>
        /// See also remarks of the <see cref="EstablishDataBindings"/> method.
        /// </remarks>
        private void RemoveDataBindings()
        {
            DataBindings.Clear();
        }

        /// <summary>
        /// Establishes the data bindings between this view and the given view model.
        /// </summary>
        /// <remarks>
        /// The .NET framework offers no really comfortable way of binding members of a view
        /// model through data bindings to view elements. Because of that this method handles
        /// it on base of the WIN FORMS MVVM.
        /// </remarks>
        private void EstablishDataBindings()
        {
            // bind the property "SelectedTabPageIndex" of the main tab control two-way to the
            // property "ActiveTabPageIndex"
            DataBinding.BindToPropertyPathTwoWay(
                () => mMainTabControl.SelectedTabPageIndex,
                () => DataContext.ActiveTabPageIndex);

            // bind the display flag property of this window to its view model
            DataBinding.BindFormOpenStateToViewModel(this, () => this.DataContext);

            // bind the start position of this view to the according properties of its view model
            StartPosition = (FormStartPosition)(new DialogStartPositionMultiConverter()).Convert(
                new Object[] { DataContext.WindowLeft, DataContext.WindowTop },
                typeof(FormStartPosition),
                null,
                null);

            // bind the initial location of this view to the according properties of its view model
            var dLMC = new DialogLocationMultiConverter();
            // Start position is decided first from the same values; location is only applied when
            // the converter returns a real Point rather than DoNothing.
            Object location = dLMC.Convert(
                                  new Object[] { DataContext.WindowLeft, DataContext.WindowTop },
                                  Location.GetType(),
                                  this,
                                  System.Globalization.CultureInfo.CurrentCulture);
            if ((location != DataBinding.DoNothing) && (location is Point))
            {
                Location = (Point)location;
            }

            // .. and the Location when it changes
            DataBinding.BindToPropertyPathsOneWayToSource(
                () => Location,
                new List<Expression<Func<Object>>>() {
                    () => DataContext.WindowLeft,
                    () => DataContext.WindowTop },
                dLMC,
                () => this);               

            // bind this view's initial size to the according properties of its view model
            var dSMC = new DialogSizeMultiConverter();
            Object size = dSMC.Convert(
                  new Object[] { DataContext.WindowWidth, DataContext.WindowHeight },
                  Size.GetType(),
                  null,
                  System.Globalization.CultureInfo.CurrentCulture);
            // A DoNothing result keeps the size from the designer resources.
            if ((size != DataBinding.DoNothing) && (size is Size))
            {
                Size = (Size)size;
            }

            // .. and its size when it changes
            DataBinding.BindToPropertyPathsOneWayToSource(
                () => Size,
                new List<Expression<Func<Object>>>() {
                    () => DataContext.WindowWidth,
                    () => DataContext.WindowHeight },
                dSMC,
                null);

            // Bind additional properties
            DataBinding.BindToPropertyPathOneWay(() => WasCloseDenied, () => DataContext.WasExitDeniedBecauseOfValidation);

            // bind the buttons "Ok", "Cancel" and "Help" to the corresponding commands
            DataBinding.BindClickToCommand(mOkButton, () => DataContext.CloseAndCommitChangesCommand);
            // The Cancel button also carries DialogResult.Cancel and is the form's CancelButton,
            // so Escape and the click close the dialog in addition to the command.
            DataBinding.BindClickToCommand(mCancelButton, () => DataContext.CloseAndDiscardChangesCommand);
            // The command paramter for help submitted by the help button is the selected tab page via a converted tab page index
            var tabPageToIndexConverter = new TabPageToHelpTopicConverter();
            // The help topic is computed at click time from the tab selected then, not when
            // binding.
            DataBinding.BindClickToCommand(mHelpButton, () => DataContext.ShowOnlineHelpTopicCommand, () => tabPageToIndexConverter.Convert(mMainTabControl.SelectedTabPage, typeof(Int32), null, null));

            // Link the form's HelpRequested event with executing the ShowOnlineHelpTopicCommand.
            HelpRequested += ((s, e) =>
                                     {
                                         // Call SHOW ONLINE HELP TOPIC COMMAND interface - do nothing if function stated as not executable
                                         CommandHelpers.ExecuteCommandIfCanExecuteTrue(DataContext.ShowOnlineHelpTopicCommand,
                                                                                       tabPageToIndexConverter.Convert(mMainTabControl.SelectedTabPage, typeof(Int32), null, null));
                                     });
            }

        /// <summary>
        /// This private method searches for the first tab page containing a controls which context contains
        /// a view model reporting an error and makes that tab page the visible and active one.
        /// </summary>
        /// <remarks>
        /// See also <see cref="ControlContextContainsViewModelReportingError"/>.
        /// </remarks>
        private void ActivateFirstTabPageWithViewModelReportingError()
        {
            // Pages are checked in tab order and the search stops at the first hit; if none
            // reports an error the selection is left unchanged.
            foreach (XtraTabPage tabPage in mMainTabControl.TabPages)
            {
                // Only the first control on each page is checked, which is the docked embedded
                // view added by AutoCreateTabPages.
                if ((tabPage.Controls != null) &&
                    (tabPage.Controls.Count > 0) &&
                    ControlContextContainsViewModelReportingError(tabPage.Controls[0]))
                {
                    mMainTabControl.SelectedTabPage = tabPage;
                    return;
                }
            }
        }

        /// <summary>
        /// Checks if the view model belonging to the given tab control is reporting an error.
        /// </summary>
        /// <remarks>
        /// An error is reported by the view model when the <see cref="System.ComponentModel.IDataErrorInfo.Error"/>
        /// property is not null or empty string.
        /// </remarks>
        /// <param name="control">Control to check.</param>
        /// <returns>True when the <see cref="System.ComponentModel.IDataErrorInfo.Error"/> property of the associated
        /// view model is not null or empty, otherwise false.</returns>
        private Boolean ControlContextContainsViewModelReportingError(Control control)
        {
            // The property is looked up by the name of this class's DataContext member, public or
            // not, so embedded views are expected to expose their view model under that same name.
            PropertyInfo propInfo = control.GetType().GetProperty(
                GeneralUtil.GetMemberName(() => DataContext),
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            if (propInfo != null)
            {
                System.ComponentModel.IDataErrorInfo viewModel = propInfo.GetValue(control, null) as System.ComponentModel.IDataErrorInfo;
                // A view model that does not implement IDataErrorInfo, or reports null or empty
                // Error, counts as error free.
                if ((viewModel != null) && (!string.IsNullOrEmpty(viewModel.Error)))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Component Designer generated code and fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigDialogView));
            this.mMainTabControl = new JaldaNex.OfflineMode.GUI.Controls.NormalizedTabControl();
            this.mMainLayoutTable = new System.Windows.Forms.TableLayoutPanel();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mOkButton = new System.Windows.Forms.Button();
            this.mHelpButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mMainTabControl)).BeginInit();
            this.mMainLayoutTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainTabControl
            // 
            this.mMainLayoutTable.SetColumnSpan(this.mMainTabControl, 3);
            resources.ApplyResources(this.mMainTabControl, "mMainTabControl");
            this.mMainTabControl.Name = "mMainTabControl";
            // 
            // mMainLayoutTable
            // 
            resources.ApplyResources(this.mMainLayoutTable, "mMainLayoutTable");
            this.mMainLayoutTable.BackColor = System.Drawing.Color.Transparent;
            this.mMainLayoutTable.Controls.Add(this.mCancelButton, 1, 1);
            this.mMainLayoutTable.Controls.Add(this.mMainTabControl, 0, 0);
            this.mMainLayoutTable.Controls.Add(this.mOkButton, 0, 1);
            this.mMainLayoutTable.Controls.Add(this.mHelpButton, 2, 1);
            this.mMainLayoutTable.Name = "mMainLayoutTable";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // mOkButton
            // 
            resources.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.UseVisualStyleBackColor = true;
            // 
            // mHelpButton
            // 
            resources.ApplyResources(this.mHelpButton, "mHelpButton");
            this.mHelpButton.Name = "mHelpButton";
            this.mHelpButton.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mMainLayoutTable);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDialogView";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.mMainTabControl)).EndInit();
            this.mMainLayoutTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Tab control holding the embedded views.
        /// </summary>
        private NormalizedTabControl mMainTabControl;
        private TableLayoutPanel mMainLayoutTable;
        private Button mCancelButton;
        private Button mOkButton;
        private Button mHelpButton;

        #endregion
    }
}
