/*
 * A property-grid combo box that edits an enumerated extended setting of a device. The list and
 * its initial entry come only from the first extended setting, and only when that setting is a
 * collection. Picking an entry sets that collection's index and marks the project dirty. Refresh,
 * IsDefault and Reset go through every extended setting. Reset ends by calling Refresh, so the
 * shown entry matches the restored values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    [TypeConverter(typeof(VComboBoxPresenterConverter))]
    internal class VParameterListPresenter : VComboBoxPresenter
    {
        #region PRIVATE_MEMBERS
        /// <summary>
        /// Device whose extended settings are read and changed. Dispose sets it to null.
        /// </summary>
        private VDevice mDevice;
        private IComboBoxPresenterItem mInitialItem;
        #endregion

        public VParameterListPresenter(VDevice device)
            : base(new VPresentedData(device))
        {
            mDevice = device;
            ComboBoxItemSelected += new ComboBoxItemSelectedHandler(OnComboBoxItemSelected);
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is detached here as well, so no selection event reaches a device that
            // has been cleared.
            mDevice = null;
            ComboBoxItemSelected -= new ComboBoxItemSelectedHandler(OnComboBoxItemSelected);

            base.Dispose(disposing);
        }

        /// <summary>
        /// refreshs combobox, if profile or device data has been changed 
        /// </summary>
        public void Refresh()
        {
            // The first collection found decides the shown item, matching the listed entries.
            foreach (IXcpExtSettings xs in mDevice.Data.ExtendedSettings)
            {
                if (xs is Model.VXcpExtSettingsCollection)
                {
                    Model.VXcpExtSettingsCollection xces = (Model.VXcpExtSettingsCollection)xs;
                    // Shows the entry for the collection's current Index. The text has to equal
                    // one of the listed entries, which are built from the same ToString values.
                    SelectedItem = new VStringPresenterItem(xces.Enumerations[xces.Index].ToString());
                    break;
                }
            }
        }

        /// <summary>
        /// Returns false at the first collection or numerical setting that is not at its default.
        /// Other setting kinds are ignored, and an empty list gives true.
        /// </summary>
        public bool IsDefault()
        {
            foreach (IXcpExtSettings xs in mDevice.Data.ExtendedSettings)
            {
                if (xs is Model.VXcpExtSettingsCollection)
                {
                    Model.VXcpExtSettingsCollection collection = (Model.VXcpExtSettingsCollection)xs;                    
                    if (!collection.IsDefault()) return false;
                    else continue;
                }
                if (xs is Model.VXcpExtSettingsNumerical)
                {
                    Model.VXcpExtSettingsNumerical numerical = (Model.VXcpExtSettingsNumerical)xs;
                    if (!numerical.IsDefault()) return false;
                }
            }
            return true;
        }

        public void Reset()
        {
            // Collection and numerical settings are reset here, as IsDefault checks both.
            foreach (IXcpExtSettings xs in mDevice.Data.ExtendedSettings)
            {
                if (xs is Model.VXcpExtSettingsCollection)
                {
                    Model.VXcpExtSettingsCollection collection = (Model.VXcpExtSettingsCollection)xs;
                    collection.Reset();
                    // The project is marked changed once per setting reset, even if it already
                    // held its default.
                    VCallbackProvider.Instance.SetDirty();
                }
                if (xs is Model.VXcpExtSettingsNumerical)
                {
                    Model.VXcpExtSettingsNumerical numerical = (Model.VXcpExtSettingsNumerical)xs;
                    numerical.Reset();
                    VCallbackProvider.Instance.SetDirty();
                }
            }
            // Without this call the combo box would keep showing the value from before the reset.
            Refresh();
        }
        
        // this event is triggered after setting the Initial Values of the combobox contents
        protected override List<IComboBoxPresenterItem> GetComboBoxItems(VPresentedData data)
        {
            mInitialItem = null;
            List<IComboBoxPresenterItem> items = new List<IComboBoxPresenterItem>();
            VDevice device = data.Data as VDevice;

            // Only the first extended setting is listed. If the device is null, has no settings,
            // or its first setting is not a collection, the list is empty and there is no initial
            // entry.
            if (device != null && device.Data.ExtendedSettings.Count >= 1)
            {
                IXcpExtSettings xs = device.Data.ExtendedSettings[0];

                if (xs is Model.VXcpExtSettingsCollection)
                {
                    Model.VXcpExtSettingsCollection col = (Model.VXcpExtSettingsCollection)xs;
                    // The initial entry is the default value, not the current Index. Example:
                    // entries A, B and C with DefaultIndex 1 give the list A, B, C with B as
                    // initial.
                    mInitialItem = new VStringPresenterItem(col.Enumerations[col.DefaultIndex].ToString());
                    foreach (VEnum e in col.Enumerations)
                    {
                        items.Add(new VStringPresenterItem(e.ToString()));
                    }
                }
            }
            return items;
        }

        // this event is triggered after setting the Initial Values of the combobox contents
        protected override IComboBoxPresenterItem GetInititalComboBoxItem()
        {
            return mInitialItem;
        }

        // this event is triggered on selecting a new item in the Combo Box
        // use the selected item to set the new value for the profile below
        void OnComboBoxItemSelected(ComboBoxItemSelectedEventArgs e)
        {
            VStringPresenterItem item = e.SelectedItem as VStringPresenterItem;
            if (item != null)
            {
                if (mDevice.Data.ExtendedSettings.Count >= 1)
                {
                    IXcpExtSettings xs = mDevice.Data.ExtendedSettings[0];
                    if (xs is Model.VXcpExtSettingsCollection)
                    {
                        Model.VXcpExtSettingsCollection col = (Model.VXcpExtSettingsCollection)xs;
                        foreach (VEnum en in col.Enumerations)
                        {
                            // Entries are matched by their text. If two entries share a text, the
                            // last one wins. Index takes the enum's own Index value, not its
                            // position in the list.
                            if (item.ToString() == en.ToString())
                            {
                                col.Index = en.Index;
                            }
                        }
                    }
                }
                // The project is marked dirty for any string entry, even if no enumeration
                // matched.
                VCallbackProvider.Instance.SetDirty();
            }
        }
    }
}
