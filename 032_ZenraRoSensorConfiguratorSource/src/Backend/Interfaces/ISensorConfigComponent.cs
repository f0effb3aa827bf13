/*
 * Opens the configurator window under a native parent handle, using a sensor service.
 */
using System;

namespace ZenraRo.SensorConfigurator.Source.Backend.Interfaces
{
    public interface ISensorConfigComponent
    {
        void ShowWindow(IntPtr hParent, ISensorService service);
    }
}
