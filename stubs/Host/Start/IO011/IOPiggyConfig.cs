// Host stand-in (part 011): an IOpiggy device's configuration: 8 digital pins, a PWM pin, 4 analog pins and their settings.
using System;
using JaldaNex.IO;
using JaldaNex.IO.IOPiggy;

namespace HostStart.IO011
{
    [Serializable]
    public class IOPiggyConfig : IIOPiggyConfig
    {
        public IOPiggyConfig()
        {
            ConfigType = ConfigType.Standard;
            DigiIOPins = Pins.Create("DIO", 8);
            AnalogPins = Pins.Create("AIO", 4);
            PWMPin = new IOPin("PWM", IOMode.Function1);
            DigiSettings = new PiggyDigiSettings();
            PWMSettings = new PiggyPWMSettings();
            TriggerSettings = new PiggyTriggerSettings();
        }

        public ConfigType ConfigType { get; set; }

        public string Name
        {
            get { return "IOpiggy"; }
        }

        public IIOElement[] AnalogPins { get; private set; }
        public IIOElement[] DigiIOPins { get; private set; }
        public IDigiSettings DigiSettings { get; set; }
        public IIOElement PWMPin { get; private set; }
        public IPWMSettings PWMSettings { get; set; }
        public ITriggerSettings TriggerSettings { get; set; }

        public string[] GetProtectedSysVarNames()
        {
            return Pins.ProtectedNames;
        }

        public object Clone()
        {
            IOPiggyConfig copy = (IOPiggyConfig)MemberwiseClone();
            copy.AnalogPins = Pins.Clone(AnalogPins);
            copy.DigiIOPins = Pins.Clone(DigiIOPins);
            copy.PWMPin = (IIOElement)PWMPin.Clone();
            copy.DigiSettings = (IDigiSettings)DigiSettings.Clone();
            copy.PWMSettings = (IPWMSettings)PWMSettings.Clone();
            copy.TriggerSettings = (ITriggerSettings)TriggerSettings.Clone();
            return copy;
        }
    }
}
