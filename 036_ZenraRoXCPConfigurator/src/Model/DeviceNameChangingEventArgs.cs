/*
 * Event data for a pending rename: carries the device and the proposed name, and, as
 * CancelEventArgs, a Cancel flag a handler can set.
 */
using System;
using System.ComponentModel;

namespace ZenraRo.XCPConfigurator.Model
{
  class DeviceNameChangingEventArgs : CancelEventArgs
  {
    private VDevice mDevice;
    private String mName;

    public DeviceNameChangingEventArgs(VDevice device, String name)
      : base()
    {
      mDevice = device;
      mName = name;
    }

    public VDevice Device
    {
      get { return mDevice; }
    }

    public String Name
    {
      get { return mName; }
    }
  }
}
