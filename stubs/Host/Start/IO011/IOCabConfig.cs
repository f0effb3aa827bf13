// Host stand-in (part 011): an IOcab device's configuration: 8 digital pins, a PWM pin, 4 analog pins and their settings.
using System;
using JaldaNex.IO;
using JaldaNex.IO.IOCab;

namespace HostStart.IO011
{
    [Serializable]
    public class IOCabConfig : IIOCabConfig
    {
        public IOCabConfig()
        {
            ConfigType = ConfigType.Standard;
            DigiIOPins = Pins.Create("DIO", 8);
            AnalogPins = Pins.Create("AIO", 4);
            PWMPin = new IOPin("PWM", IOMode.Function1);
            AnalogTriggerSettings = new CabAnalogTriggerSettings();
            CaptureSettings = new CabCaptureSettings();
            CyclicSettings = new CabCyclicSettings();
            DigitalTriggerSettings = new CabDigitalTriggerSettings();
            PWMSettings = new CabPWMSettings();
            RangeSettings = new CabRangeSettings();
        }

        public ConfigType ConfigType { get; set; }

        public string Name
        {
            get { return "IOcab"; }
        }

        public IIOPin[] AnalogPins { get; private set; }
        public IAnalogTriggerSettings AnalogTriggerSettings { get; set; }
        public ICaptureSettings CaptureSettings { get; set; }
        public ICyclicSettings CyclicSettings { get; set; }
        public IIOPin[] DigiIOPins { get; private set; }
        public IDigitalTriggerSettings DigitalTriggerSettings { get; set; }
        public IIOPin PWMPin { get; private set; }
        public IPWMSettings PWMSettings { get; set; }
        public IRangeSettings RangeSettings { get; set; }

        /// <summary>
        /// The names the host keeps for the device's own system variables.
        /// </summary>
        public string[] GetProtectedSysVarNames()
        {
            return Pins.ProtectedNames;
        }

        public object Clone()
        {
            IOCabConfig copy = (IOCabConfig)MemberwiseClone();
            copy.AnalogPins = Pins.Clone(AnalogPins);
            copy.DigiIOPins = Pins.Clone(DigiIOPins);
            copy.PWMPin = (IIOPin)PWMPin.Clone();
            copy.AnalogTriggerSettings = (IAnalogTriggerSettings)AnalogTriggerSettings.Clone();
            copy.CaptureSettings = (ICaptureSettings)CaptureSettings.Clone();
            copy.CyclicSettings = (ICyclicSettings)CyclicSettings.Clone();
            copy.DigitalTriggerSettings = (IDigitalTriggerSettings)DigitalTriggerSettings.Clone();
            copy.PWMSettings = (IPWMSettings)PWMSettings.Clone();
            copy.RangeSettings = (IRangeSettings)RangeSettings.Clone();
            return copy;
        }
    }
}
