/*
 * Offers a two-entry combo box in the property grid that maps the device's HierachicalPartialIds
 * flag to a Default entry (true) or a Compatible entry (false). Picking an entry writes the flag
 * back through the ComboBoxItemSelected handler. GetInititalComboBoxItem returns the entry
 * remembered by the last GetComboBoxItems call, or null if that call found no device data.
 */
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Properties;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    [System.ComponentModel.TypeConverter(typeof(VComboBoxPresenterConverter))]
    class VPartialIdentifiersPresenter : VComboBoxPresenter
    {
        #region Members

        VDevice mDevice;
        /// <summary>
        /// Entry matching the device flag at the time the list was built; it is null when the
        /// presented data was not a device with Data.
        /// </summary>
        IComboBoxPresenterItem mInitialItem = null;
        /// <summary>
        /// Entries are compared by reference, and GetComboBoxItems creates new instances on each
        /// call, so only the newest pair matches in IsDefault, Reset and the selection handler.
        /// </summary>
        private VStringPresenterItem mTrueItem;
        private VStringPresenterItem mFalseItem;

        #endregion


        public VPartialIdentifiersPresenter(VDevice device) : base(new VPresentedData(device))
        {
            mDevice = device;

            ComboBoxItemSelected += OnComboBoxItemSelected;
        }

        protected override void Dispose(bool disposing)
        {
            mDevice = null;

            ComboBoxItemSelected -= OnComboBoxItemSelected;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides comparing the flag with its default, this moves the selection to the entry for
        /// the current flag so the combo follows changes made elsewhere. For example, flag false
        /// with the Default entry selected switches the selection to Compatible.
        /// </summary>
        public bool IsDefault()
        {
            bool bIsDefault = mDevice.Data.HierachicalPartialIds == mDevice.Data.DefaultHierachicalPartialIds;

            if (mDevice.Data.HierachicalPartialIds && SelectedItem != mTrueItem)
                SelectedItem = mTrueItem;
            else if (mDevice.Data.HierachicalPartialIds == false && SelectedItem != mFalseItem)
                SelectedItem = mFalseItem;

            return bIsDefault;
        }

        /// <summary>
        /// Selects the entry for the default flag value: Default when the default is true,
        /// Compatible when it is false.
        /// </summary>
        public void Reset()
        {
            SelectedItem = mDevice.Data.DefaultHierachicalPartialIds ? mTrueItem : mFalseItem;
        }

        protected override List<IComboBoxPresenterItem> GetComboBoxItems(VPresentedData data)
        {
            mInitialItem = null;
            var items = new List<IComboBoxPresenterItem>();

            mTrueItem = new VStringPresenterItem(Resources.StrDefault);
            mFalseItem = new VStringPresenterItem(Resources.StrCompatible);
            items.Add(mTrueItem);
            items.Add(mFalseItem);

            VDevice device = data.Data as VDevice;

            if (device != null && device.Data != null)            
                mInitialItem = device.Data.HierachicalPartialIds ? mTrueItem : mFalseItem;            

            return items;
        }

        protected override IComboBoxPresenterItem GetInititalComboBoxItem()
        {
            return mInitialItem;
        }

        /// <summary>
        /// Items that are not string items are ignored. Selecting the Default entry sets the flag
        /// true, and any other string item sets it false.
        /// </summary>
        private void OnComboBoxItemSelected(ComboBoxItemSelectedEventArgs e)
        {
            VStringPresenterItem item = e.SelectedItem as VStringPresenterItem;

            if (item != null)
            {
                mDevice.Data.HierachicalPartialIds = item == mTrueItem;
            }
        }
    }
}
