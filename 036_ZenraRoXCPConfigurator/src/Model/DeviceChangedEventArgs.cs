/*
 * Event data that carries the single VDevice the raised change concerns, set once at construction.
 */
using System;

namespace ZenraRo.XCPConfigurator.Model
{
  class DeviceChangedEventArgs : EventArgs
  {
    private VDevice mDevice;

    public DeviceChangedEventArgs(VDevice device)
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
