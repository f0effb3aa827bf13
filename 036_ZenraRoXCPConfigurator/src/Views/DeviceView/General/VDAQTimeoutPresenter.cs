/*
 * Presents the DAQ timeout of a device as an editable combo box in a property grid. The list
 * offers 0, 1000, the device default, 5000 and 10000. Typed integers also become timeout items.
 * Selecting a timeout item writes its value to the device data and marks the configuration dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using DevExpress.XtraEditors.Controls;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    [TypeConverter(typeof(VComboBoxPresenterConverter))]
    internal class VDaqTimeoutPresenter : VComboBoxPresenter
    {
        #region Private Members

        private VDevice mDevice = null;
        private IComboBoxPresenterItem mInitialItem = null;

        #endregion

        #region Constructors and Destructor

        public VDaqTimeoutPresenter(VDevice device)
            : base(new VPresentedData(device))
        {
            mDevice = device;
            ComboBoxItemSelected += OnComboBoxItemSelected;
            (mEditor as DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit).TextEditStyle = TextEditStyles.Standard;
            mEditor.AutoComplete = false;
        }

        protected override void Dispose(bool disposing)
        {
            mDevice = null;
            // The handler is detached before base disposal so the presenter no longer writes to
            // the device.
            ComboBoxItemSelected -= OnComboBoxItemSelected;
            base.Dispose(disposing);
        }


        #endregion

        #region Methods

        public void Refresh()
        {
            SelectedItem = new VStringDAQTimeoutPresenterItem(mDevice.Data.DaqTimeout);
        }

        public bool IsDefault()
        {
            return mDevice.Data.DaqTimeout == mDevice.Data.DefaultDaqTimeout;
        }

        public void Reset()
        {
            SelectedItem = new VStringDAQTimeoutPresenterItem(mDevice.Data.DefaultDaqTimeout);
        }
        #endregion

        #region Overrides

        protected override List<IComboBoxPresenterItem> GetComboBoxItems(VPresentedData data)
        {
            // Cleared first so that a call without a VDevice leaves no stale initial item.
            mInitialItem = null;

            List<IComboBoxPresenterItem> items = new List<IComboBoxPresenterItem>();

            items.Add(new VStringDAQTimeoutPresenterItem(0));
            items.Add(new VStringDAQTimeoutPresenterItem(1000));

            VDevice device = data.Data as VDevice;
            if (device != null)
            {
                // The default is placed between 1000 and 5000 whatever its value, and it is kept
                // as the initial selection. For example, a default of 2000 gives 0, 1000, 2000,
                // 5000, 10000.
                mInitialItem = new VStringDAQTimeoutPresenterItem(device.Data.DefaultDaqTimeout);
                items.Add(mInitialItem);
            }

            items.Add(new VStringDAQTimeoutPresenterItem(5000));
            items.Add(new VStringDAQTimeoutPresenterItem(10000));

            return items;
        }


        protected override IComboBoxPresenterItem GetInititalComboBoxItem()
        {
            // Returns the default item recorded by the last GetComboBoxItems call, or null if that
            // call found no VDevice or has not run.
            return mInitialItem;
        }

        public override void SetValue(string value)
        {
            int number = 0;

            // Example: "3000" becomes a timeout item of 3000. "abc" becomes a plain string item,
            // which OnComboBoxItemSelected does not write to the device.
            if( Int32.TryParse(value, out number) )
            {
                SelectedItem = new VStringDAQTimeoutPresenterItem(number);
                return;
            }

            SelectedItem = new VStringPresenterItem(value);
        }
        #endregion

        #region Implementation

        private void OnComboBoxItemSelected(ComboBoxItemSelectedEventArgs e)
        {
            VStringDAQTimeoutPresenterItem selectedItem = e.SelectedItem as VStringDAQTimeoutPresenterItem;
            // Only items of type VStringDAQTimeoutPresenterItem update the device and mark it
            // dirty.
            if (selectedItem != null)
            {
                mDevice.Data.DaqTimeout = selectedItem.ItemValue;
                Application.VCallbackProvider.Instance.SetDirty();
            }
        }

        #endregion


    }
}
