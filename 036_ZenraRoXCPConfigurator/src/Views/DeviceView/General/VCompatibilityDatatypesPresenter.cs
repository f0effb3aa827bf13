/*
 * Presents the device's CompatibilityDatatypes flag as a choice between a default entry and a
 * compatible entry. mTrueItem stands for the flag being false, and mFalseItem for the flag being
 * true. The items and the starting entry come from GetComboBoxItems during base construction.
 * After that, the constructor subscribes the handler that copies each user choice into the model.
 * IsDefault compares against the default and resyncs the selection, and Reset selects the entry
 * matching the default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    [TypeConverter(typeof(VComboBoxPresenterConverter))]
    internal class VCompatibilityDatatypesPresenter : VComboBoxPresenter
    {
        private VDevice mDevice;

        private IComboBoxPresenterItem mInitialItem;
        private VStringPresenterItem mTrueItem;
        private VStringPresenterItem mFalseItem;

        public VCompatibilityDatatypesPresenter(VDevice device)
            : base(new VPresentedData(device))
        {
            mDevice = device;
            // Subscribing after the base constructor means the initial selection does not write
            // the flag back.
            ComboBoxItemSelected += OnComboBoxItemSelected;
        }

        protected override void Dispose(bool disposing)
        {
            mDevice = null;
            ComboBoxItemSelected -= OnComboBoxItemSelected;
            base.Dispose(disposing);
        }

        public bool IsDefault()
        {
            bool stateResult = mDevice.Data.CompatibilityDatatypes == mDevice.Data.DefaultCompatibilityDatatypes;
            // A true flag selects mFalseItem and a false flag selects mTrueItem, so a change made
            // elsewhere shows up here. The selection handler then stores the same flag again.
            if(mDevice.Data.CompatibilityDatatypes && SelectedItem != mFalseItem)
            {
                SelectedItem = mFalseItem;
            }
            else if (!mDevice.Data.CompatibilityDatatypes && SelectedItem != mTrueItem)
            {
                SelectedItem = mTrueItem;
            }
            return stateResult;
        }

        public void Reset()
        {
            // A true default selects mFalseItem, matching the mapping used everywhere else in this
            // class.
            SelectedItem = mDevice.Data.DefaultCompatibilityDatatypes ? (IComboBoxPresenterItem)mFalseItem : mTrueItem;
        }

        protected override List<IComboBoxPresenterItem> GetComboBoxItems(VPresentedData data)
        {
            mInitialItem = null;
            List<IComboBoxPresenterItem> resultCollection = new List<IComboBoxPresenterItem>();
            mTrueItem = new VStringPresenterItem(Resources.StrDefault);
            mFalseItem = new VStringPresenterItem(Resources.StrCompatible);
            resultCollection.Add(mTrueItem);
            resultCollection.Add(mFalseItem);
            // The device is taken from data because mDevice is assigned only after this method has
            // run.
            VDevice device = data.Data as VDevice;
            if ((device != null) && (device.Data != null))
            {
                mInitialItem = device.Data.CompatibilityDatatypes ? (IComboBoxPresenterItem)mFalseItem : mTrueItem;
            }
            return resultCollection;
        }

        protected override IComboBoxPresenterItem GetInititalComboBoxItem()
        {
            return mInitialItem;
        }

        private void OnComboBoxItemSelected(ComboBoxItemSelectedEventArgs e)
        {
            VStringPresenterItem item = e.SelectedItem as VStringPresenterItem;
            if (item != null)
            {
                // Only the mFalseItem instance, compared by reference, sets the flag; any other
                // string item clears it.
                mDevice.Data.CompatibilityDatatypes = ReferenceEquals(item, mFalseItem) ? true : false;
            }
        }
    }
}
