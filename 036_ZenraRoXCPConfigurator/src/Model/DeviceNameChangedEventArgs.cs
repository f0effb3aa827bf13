/*
 * Event data carrying the VDevice whose name change is reported; the device is set once and
 * exposed read-only.
 */
using System;

namespace ZenraRo.XCPConfigurator.Model
{
  class DeviceNameChangedEventArgs : EventArgs
  {
    private VDevice mDevice;

    public DeviceNameChangedEventArgs(VDevice device)
      : base()
    {
      mDevice = device;
    }

    public VDevice Device
    {
      get { return mDevice; }
    }
  }
}
