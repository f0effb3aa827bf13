/*
 * Carries a VDevice as event data; the constructor stores it and the Device property only reads it
 * back.
 */
using System;
using ZenraRo.XCPConfigurator.Model;


namespace ZenraRo.XCPConfigurator.Application
{
    internal class DeviceRemovedEventArgs : EventArgs
    {
        private VDevice mDevice;

        public DeviceRemovedEventArgs(VDevice device)
        {
            this.mDevice = device;
        }

        public VDevice Device
        {
            get { return this.mDevice; }
        }
    }
}
