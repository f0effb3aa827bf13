/*
 * Offers a two-entry choice between CCP 2.0 and 2.1 that is bound to the device's XcpVersion. The
 * base constructor calls GetComboBoxItems, which builds both items and picks the starting one from
 * the device. Only after that does this constructor store the device and subscribe its selection
 * handler. A user choice writes the version back and marks the document dirty. IsDefault also
 * realigns the selection with the model, and Reset selects the default entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    [TypeConverter(typeof(VComboBoxPresenterConverter))]
    internal class VCcpVersionPresenter : VComboBoxPresenter
    {
        private VDevice mDevice;

        private IComboBoxPresenterItem mInitialItem;
        private VStringPresenterItem mVersion20Item;
        private VStringPresenterItem mVersion21Item;

        public VCcpVersionPresenter(VDevice device)
            : base(new VPresentedData(device))
        {
            mDevice = device;
            // Subscribing only now means the initial selection made during base construction
            // writes nothing back to the device.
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
            bool stateResult = mDevice.Data.XcpVersion == mDevice.Data.DefaultXcpVersion;
            // This also pulls the selection back in line when XcpVersion changed elsewhere;
            // through the selection handler, the same version is written back and SetDirty is
            // called. Any version other than the two CCP ones leaves the selection unchanged.
            if ((mDevice.Data.XcpVersion == Public.XcpVersion.Ccp_2_0) && SelectedItem != mVersion20Item)
            {
                SelectedItem = mVersion20Item;
            }
            else if ((mDevice.Data.XcpVersion == Public.XcpVersion.Ccp_2_1) && SelectedItem != mVersion21Item)
            {
                SelectedItem = mVersion21Item;
            }
            return stateResult;
        }

        public void Reset()
        {
            // Any default other than Ccp_2_0 maps to the 2.1 item. SetDirty is called here as well
            // because, if that item is already selected, the setter raises no event and the
            // handler never runs.
            SelectedItem = mDevice.Data.DefaultXcpVersion == Public.XcpVersion.Ccp_2_0 ? (IComboBoxPresenterItem)mVersion20Item : mVersion21Item;
            Application.VCallbackProvider.Instance.SetDirty();
        }

        protected override List<IComboBoxPresenterItem> GetComboBoxItems(VPresentedData data)
        {
            mInitialItem = null;
            List<IComboBoxPresenterItem> resultCollection = new List<IComboBoxPresenterItem>();
            mVersion20Item = new VStringPresenterItem("Version 2.0");
            mVersion21Item = new VStringPresenterItem("Version 2.1");
            resultCollection.Add(mVersion20Item);
            resultCollection.Add(mVersion21Item);
            // The device is read from data, because mDevice is still unset while the base
            // constructor runs this.
            VDevice device = data.Data as VDevice;
            if ((device != null) && (device.Data != null))
            {
                // Any version other than Ccp_2_0 starts on 2.1; a null device or null Data leaves
                // no initial item.
                mInitialItem = device.Data.XcpVersion == Public.XcpVersion.Ccp_2_0 ? (IComboBoxPresenterItem)mVersion20Item : mVersion21Item;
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
                // Items are compared by reference, so only the mVersion20Item instance yields 2.0;
                // any other string item yields 2.1.
                mDevice.Data.XcpVersion = ReferenceEquals(item, mVersion20Item) ? XcpVersion.Ccp_2_0 : XcpVersion.Ccp_2_1;
                Application.VCallbackProvider.Instance.SetDirty();
            }
        }
    }
}
