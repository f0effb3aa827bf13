/*
 * Presents a device's database file and its Ethernet stack choice as editable values in a
 * DevExpress vertical property grid. VDatabasePresenter supplies a button-only editor that shows
 * the lowercased database path, shortened to fit the value cell. When its button is clicked, it
 * asks the user for A2L files and raises DatabaseReplaced with the first one, leaving the
 * replacement to the subscriber. VEthernetStackPresenter builds combo box items from the stack
 * provider's list and keeps VNetworkSettingsIP.Stack and the selected item in step in both
 * directions. It raises RefreshRequired when the stack list reloads or the stack changes.
 */
using System;
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.ViewInfo;
using DevExpress.Utils;
using Vector.Common;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Views.Utility;
using ZenraRo.XCPConfigurator.Views.CustomControls;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    /// <summary>
    /// Holds one device and one button editor; the text the grid shows comes from ToString, so the
    /// device must keep a database while the editor is displayed.
    /// </summary>
    internal class VDatabasePresenter : IEditorHolder, IDisposable
    {
        public delegate void DatabaseReplacedHandler(VDevice device, string newAbsoluteDatabaseFileName);

        private VDevice mDevice;

        private RepositoryItemButtonEdit mButtonEditor;

        public event DatabaseReplacedHandler DatabaseReplaced;

        public VDatabasePresenter(VDevice device)
        {
            mDevice = device;

            mButtonEditor = new RepositoryItemButtonEdit();
            // Hiding the text box leaves only the button and the custom display text, so the path
            // cannot be typed in and only changes through the file dialog.
            mButtonEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            mButtonEditor.ButtonClick += new ButtonPressedEventHandler(mButtonEditor_ButtonClick);
            mButtonEditor.CustomDisplayText += new CustomDisplayTextEventHandler(mButtonEditor_CustomDisplayText);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Clears the device reference, then detaches the click handler before disposing the
        /// editor; ToString must not be called afterwards because it dereferences mDevice.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            mDevice = null;

            if (mButtonEditor != null)
            {
                mButtonEditor.ButtonClick -= new ButtonPressedEventHandler(mButtonEditor_ButtonClick);
                mButtonEditor.Dispose();
                mButtonEditor = null;
            }
        }

        /// <summary>
        /// Fits the path to the available width: inside a vertical grid that has rows, it uses the
        /// first row's value area width and the grid font, otherwise the sender's own display width
        /// and font; both go to PathUtil.GetShortenedPath with the same fixed trailing arguments.
        /// </summary>
        private void mButtonEditor_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            Control senderControl = sender as Control;

            if (senderControl != null)
            {
                int maxWidthInPixel = 0;

                VGridControlBase gridControl = VGridControlHelper.Instance.GetGridControlFromControl(senderControl);
                // If the grid has rows but the first row's info is null, the display text is left
                // unchanged; a first row that is not an EditorRowViewInfo makes the cast throw.
                if (gridControl != null && gridControl.ViewInfo.RowsViewInfo.Count > 0)
                {
                    // Only row 0 is measured, so the shortened text assumes this value's cell is
                    // as wide as the first row's value cell.
                    EditorRowViewInfo rowInfo = (EditorRowViewInfo)gridControl.ViewInfo.RowsViewInfo[0];
                    if (rowInfo != null)
                    {
                        maxWidthInPixel = rowInfo.ValuesRect.Width;

                        e.DisplayText = PathUtil.GetShortenedPath(this.ToString(), gridControl.Font, maxWidthInPixel, false, 30);
                    }
                }
                else
                {
                    maxWidthInPixel = senderControl.DisplayRectangle.Width;

                    e.DisplayText = PathUtil.GetShortenedPath(this.ToString(), senderControl.Font, maxWidthInPixel, false, 30);
                }
            }
        }

        /// <summary>
        /// An empty selection or no subscriber does nothing; with several files chosen, only the
        /// first is passed on, and the device itself is not changed here.
        /// </summary>
        private void mButtonEditor_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string[] files = XcpUtilities.GetA2LFilesFromUser(true);
            if (files.Length > 0 && DatabaseReplaced != null)
            {
                DatabaseReplaced(mDevice, files[0]);
            }
        }

        #region IEditorHolder Members

        public RepositoryItem Editor
        {
            get
            {
                return mButtonEditor;
            }
        }

        /// <summary>
        /// Returns the lowercased absolute file name, which is both the grid value text and the
        /// input to the shortening in CustomDisplayText; it throws if the device, database or file
        /// name is null.
        /// </summary>
        public override string ToString()
        {
            return mDevice.Database.AbsoluteFileName.ToLower();
        }

        #endregion
    }

    /// <summary>
    /// Wraps one stack so the combo box both shows and returns the stack's name.
    /// </summary>
    internal class VEthernetStackIPresenterItem : IComboBoxPresenterItem
    {
        private ZenraRo.XCPConfigurator.Application.VEthernetStack mStack;

        public VEthernetStackIPresenterItem(ZenraRo.XCPConfigurator.Application.VEthernetStack stack)
        {
            mStack = stack;
        }

        public ZenraRo.XCPConfigurator.Application.VEthernetStack Stack
        {
            get
            {
                return mStack;
            }
        }

        #region IComboBoxPresenterItem Member

        public string GetValue()
        {
            return ToString();
        }

        #endregion

        public override string ToString()
        {
            return mStack.Name;
        }
    }

    [System.ComponentModel.TypeConverter(typeof(VComboBoxPresenterConverter))]
    internal class VEthernetStackPresenter : VComboBoxPresenter
    {
        public delegate void RefreshRequiredHandler();
        public event RefreshRequiredHandler RefreshRequired;

        private VNetworkSettingsIP mSettings;

        private VEthernetStackIPresenterItem mInitialItem;

        /// <summary>
        /// Subscribing to both settings events and to the base selection event makes changes flow
        /// either way: a user pick writes settings.Stack, and a settings change moves the
        /// selection.
        /// </summary>
        public VEthernetStackPresenter(VNetworkSettingsIP settings)
            : base(new VPresentedData(settings))
        {
            mSettings = settings;
            mSettings.EthernetStackListLoaded += new VNetworkSettingsIP.EthernetStackListLoadedHandler(OnEthernetStackListLoaded);
            mSettings.StackChanged += new VNetworkSettingsIP.StackChangedHandler(OnStackChanged);
            ComboBoxItemSelected += new ComboBoxItemSelectedHandler(OnComboBoxItemSelected);
        }

        protected override void Dispose(bool disposing)
        {
            if (mSettings != null)
            {
                mSettings.EthernetStackListLoaded -= new VNetworkSettingsIP.EthernetStackListLoadedHandler(OnEthernetStackListLoaded);
                mSettings.StackChanged -= new VNetworkSettingsIP.StackChangedHandler(OnStackChanged);
                mSettings = null;
            }

            ComboBoxItemSelected -= new ComboBoxItemSelectedHandler(OnComboBoxItemSelected);

            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilding the items from the same settings can reassign settings.Stack through
        /// GetComboBoxItems before the view is asked to redraw.
        /// </summary>
        private void OnEthernetStackListLoaded()
        {
            Initialize(new VPresentedData(mSettings));

            if (RefreshRequired != null)
            {
                RefreshRequired();
            }
        }

        /// <summary>
        /// Reselects only when nothing is selected or the selection holds a different stack; if no
        /// item's stack equals the new one, the old selection stays. RefreshRequired is raised in
        /// every case.
        /// </summary>
        private void OnStackChanged(ZenraRo.XCPConfigurator.Application.VEthernetStack stack)
        {
            VEthernetStackIPresenterItem selectedItem = GetSelectedStack();

            if (selectedItem == null || (selectedItem != null && !stack.Equals(selectedItem.Stack)))
            {
                foreach(VEthernetStackIPresenterItem item in mEditor.Items)
                {
                    if (item.Stack.Equals(stack))
                    {
                        SelectedItem = item;
                        break;
                    }
                }
            }

            if (RefreshRequired != null)
            {
                RefreshRequired();
            }
        }

        /// <summary>
        /// Returns null when nothing is selected; a selected item of another type makes the cast
        /// throw.
        /// </summary>
        public VEthernetStackIPresenterItem GetSelectedStack()
        {
            if (SelectedItem == null)
            {
                return null;
            }
            return (VEthernetStackIPresenterItem)SelectedItem;
        }

        /// <summary>
        /// Resets mInitialItem, then adds one item per provider stack in provider order; the first
        /// one equal to settings.Stack becomes the initial item and its instance is written back.
        /// Example: for the list [A, B] with a stack absent from it, A becomes initial and
        /// settings.Stack is set to A. An empty list yields no items, a null initial item, and an
        /// unchanged settings.Stack.
        /// </summary>
        protected override List<IComboBoxPresenterItem> GetComboBoxItems(VPresentedData data)
        {
            mInitialItem = null;

            List<IComboBoxPresenterItem> items = new List<IComboBoxPresenterItem>();

            VNetworkSettingsIP settings = data.Data as VNetworkSettingsIP;

            if (settings != null)
            {
                // add stacks
                foreach (ZenraRo.XCPConfigurator.Application.VEthernetStack stack in ZenraRo.XCPConfigurator.Application.VEthernetStackProvider.Instance.StackList)
                {
                    VEthernetStackIPresenterItem item = new VEthernetStackIPresenterItem(stack);
                    items.Add(item);

                    if (mInitialItem == null && item.Stack.Equals(settings.Stack))
                    {
                        mInitialItem = item;
                        settings.Stack = item.Stack;
                    }
                }

                // set initial value
                if (mInitialItem == null && items.Count > 0)
                {
                    VEthernetStackIPresenterItem item = items[0] as VEthernetStackIPresenterItem;

                    mInitialItem = item;

                    settings.Stack = item.Stack;
                }

            }
            return items;
        }

        protected override IComboBoxPresenterItem GetInititalComboBoxItem()
        {
            return mInitialItem;
        }

        /// <summary>
        /// Writes the user's choice back to the settings; items of any other type are ignored.
        /// </summary>
        private void OnComboBoxItemSelected(ComboBoxItemSelectedEventArgs e)
        {
            VEthernetStackIPresenterItem selectedItem = e.SelectedItem as VEthernetStackIPresenterItem;

            if (selectedItem != null)
            {
                mSettings.Stack = selectedItem.Stack;
            }
        }
    }
}
