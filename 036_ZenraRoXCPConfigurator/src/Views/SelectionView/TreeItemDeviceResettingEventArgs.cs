/*
 * Carries the device to handlers of a resetting event. The reference is fixed in the constructor
 * and only read afterwards.
 */
using System;
using ZenraRo.XCPConfigurator.Model;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    class TreeItemDeviceResettingEventArgs : EventArgs
    {
        VDevice mDevice;

        public TreeItemDeviceResettingEventArgs(VDevice device)
        {
            mDevice = device;
        }

        public VDevice Device
        {
            get { return mDevice; }
        }            
    }
}
