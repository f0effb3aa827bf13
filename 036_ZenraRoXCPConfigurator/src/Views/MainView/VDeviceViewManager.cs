/*
 * Creates a property-grid view for each device, together with a presenter chosen by the device's
 * XcpType, and stores the view in a dictionary keyed by device. Each presenter's DatabaseReplaced
 * is relayed through this class's own event, so callers subscribe only once. RemoveDeviceView
 * unsubscribes that relay and disposes the view. Dispose does this for every device. The concrete
 * view types do not share an accessor, so the grid, presenter and reset are reached by testing
 * each type in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Views.DeviceView;

namespace ZenraRo.XCPConfigurator.Views.MainView
{
    /// <summary>
    /// Keeps one settings view (property grid) per device, made for the device's protocol and transport.
    /// </summary>
    internal class VDeviceViewManager : IDisposable
    {
        public delegate void DatabaseReplacedHandler(VDevice device, string newAbsoluteDatabaseFileName);

        /// <summary>
        /// The user chose another A2L file for a device in its view.
        /// </summary>
        public event DatabaseReplacedHandler DatabaseReplaced;

        /// <summary>
        /// The dictionary owns the views: removal disposes them.
        /// </summary>
        private Dictionary<VDevice, Control> mDeviceViews = new Dictionary<VDevice, Control>();

        public Dictionary<VDevice, Control> DeviceViewDictionary
        {
            get { return mDeviceViews; }
        }

        public int Count
        {
            get { return mDeviceViews.Count; }
        }

        /// <summary>
        /// Makes the view of a device: CCP, or XCP on CAN, Ethernet, FlexRay or LIN.
        /// </summary>
        public Control CreateDeviceView(VDevice device)
        {
            Control view;
            VPropertyGridPresenter presenter;
            // The default branch covers XCP on CAN and any type not listed.
            switch (device.XcpType)
            {
                case XcpType.CcpOnCan:
                    VPropertyGridPresenterCCP ccp = new VPropertyGridPresenterCCP(device);
                    presenter = ccp;
                    view = new VPropertyGridCCP(ccp);
                    break;
                case XcpType.XcpOnEthernet:
                    VPropertyGridPresenterEthernet ethernet = new VPropertyGridPresenterEthernet(device);
                    presenter = ethernet;
                    view = new VPropertyGridEthernet(ethernet);
                    break;
                case XcpType.XcpOnFlexRay:
                    VPropertyGridPresenterFlexRay flexRay = new VPropertyGridPresenterFlexRay(device);
                    presenter = flexRay;
                    view = new VPropertyGridFlexRay(flexRay);
                    break;
                case XcpType.XcpOnLin:
                    VPropertyGridPresenterLIN lin = new VPropertyGridPresenterLIN(device);
                    presenter = lin;
                    view = new VPropertyGridLIN(lin);
                    break;
                default:
                    VPropertyGridPresenterCAN can = new VPropertyGridPresenterCAN(device);
                    presenter = can;
                    view = new VPropertyGridCAN(can);
                    break;
            }
            // This subscription is undone in RemoveDeviceView. Without that, a removed presenter
            // would still reach this manager.
            presenter.DatabaseReplaced += Presenter_DatabaseReplaced;
            view.Dock = DockStyle.Fill;
            // Assigning by key replaces any view already stored for the device.
            mDeviceViews[device] = view;
            return view;
        }

        public Control GetDeviceView(VDevice device)
        {
            Control view;
            // TryGetValue leaves view null for an unknown device, so callers must check for null.
            mDeviceViews.TryGetValue(device, out view);
            return view;
        }

        public bool RemoveDeviceView(VDevice device)
        {
            Control view = GetDeviceView(device);
            if (view == null)
            {
                return false;
            }
            // This is null for a view of none of the known types; the view is then removed without
            // unsubscribing.
            VPropertyGridPresenter presenter = GetPresenter(view);
            if (presenter != null)
            {
                presenter.DatabaseReplaced -= Presenter_DatabaseReplaced;
            }
            mDeviceViews.Remove(device);
            view.Dispose();
            return true;
        }

        /// <summary>
        /// The property grid of the view at the index, in the order the views were made.
        /// </summary>
        public PropertyGridControl GetControl(int index)
        {
            if (index < 0 || index >= mDeviceViews.Count)
            {
                return null;
            }
            // ElementAt walks the dictionary's values from the start on each call.
            Control view = mDeviceViews.Values.ElementAt(index);
            if (view is VPropertyGridCAN) return ((VPropertyGridCAN)view).PropertyGridControl;
            if (view is VPropertyGridCCP) return ((VPropertyGridCCP)view).PropertyGridControl;
            if (view is VPropertyGridEthernet) return ((VPropertyGridEthernet)view).PropertyGridControl;
            if (view is VPropertyGridFlexRay) return ((VPropertyGridFlexRay)view).PropertyGridControl;
            if (view is VPropertyGridLIN) return ((VPropertyGridLIN)view).PropertyGridControl;
            return null;
        }

        /// <summary>
        /// Sets the device's settings back to the A2L's.
        /// </summary>
        public void Reset(VDevice device)
        {
            // With no view for the device, no branch matches and nothing is reset.
            Control view = GetDeviceView(device);
            if (view is VPropertyGridCAN) ((VPropertyGridCAN)view).Reset();
            else if (view is VPropertyGridCCP) ((VPropertyGridCCP)view).Reset();
            else if (view is VPropertyGridEthernet) ((VPropertyGridEthernet)view).Reset();
            else if (view is VPropertyGridFlexRay) ((VPropertyGridFlexRay)view).Reset();
            else if (view is VPropertyGridLIN) ((VPropertyGridLIN)view).Reset();
        }

        public void Refresh()
        {
            foreach (Control view in mDeviceViews.Values)
            {
                view.Refresh();
            }
        }

        private static VPropertyGridPresenter GetPresenter(Control view)
        {
            if (view is VPropertyGridCAN) return ((VPropertyGridCAN)view).Presenter;
            if (view is VPropertyGridCCP) return ((VPropertyGridCCP)view).Presenter;
            if (view is VPropertyGridEthernet) return ((VPropertyGridEthernet)view).Presenter;
            if (view is VPropertyGridFlexRay) return ((VPropertyGridFlexRay)view).Presenter;
            if (view is VPropertyGridLIN) return ((VPropertyGridLIN)view).Presenter;
            return null;
        }

        private void Presenter_DatabaseReplaced(VDevice device, string newAbsoluteDatabaseFileName)
        {
            if (DatabaseReplaced != null)
            {
                // Passes the presenter's arguments on unchanged. With no subscriber the change is
                // dropped.
                DatabaseReplaced(device, newAbsoluteDatabaseFileName);
            }
        }

        public void Dispose()
        {
            // The keys are copied first, because RemoveDeviceView removes entries and changing a
            // dictionary while enumerating it throws.
            foreach (VDevice device in mDeviceViews.Keys.ToList())
            {
                RemoveDeviceView(device);
            }
        }
    }
}
