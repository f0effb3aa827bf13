// Host stand-in (part 011): the I/O part of a VN16xx/VN56xx/VN88xx/VN7640/VH6501 interface; the pins the variant has.
using System;
using JaldaNex.IO;
using JaldaNex.IO.VN1630IO;

namespace HostStart.IO011
{
    [Serializable]
    public class VN1630IOConfig : IVN1630IOConfig
    {
        /// <summary>
        /// The variants' names, in the order of their VariantId.
        /// </summary>
        private static readonly string[] sNames = new string[]
        {
            "VN1630/40 I/O", "VN0601 I/O", "VN5640 I/O", "VN5610A I/O", "VN8810 I/O", "VN7640 I/O", "VH6501 I/O"
        };

        public VN1630IOConfig(int variant)
        {
            Variant = variant;
            ConfigType = ConfigType.Standard;
            VariantId id = (VariantId)variant;
            bool oneDigitalPin = id == VariantId.VN5610A || id == VariantId.VN8810;
            bool fiveDigitalPins = id == VariantId.VN5600 || id == VariantId.VN7640;
            AnalogPins = Pins.Create("AIO", oneDigitalPin ? 0 : 1);
            DigiIOPins = Pins.Create("DIO", oneDigitalPin ? 1 : (fiveDigitalPins ? 5 : 3));
            TriggerSettings = new VNTriggerSettings();
        }

        public ConfigType ConfigType { get; set; }

        public string Name
        {
            get { return sNames[Variant]; }
        }

        public IIOElement[] AnalogPins { get; private set; }
        public IIOElement[] DigiIOPins { get; private set; }
        public ITriggerSettings TriggerSettings { get; set; }
        public int Variant { get; private set; }

        public object Clone()
        {
            VN1630IOConfig copy = (VN1630IOConfig)MemberwiseClone();
            copy.AnalogPins = Pins.Clone(AnalogPins);
            copy.DigiIOPins = Pins.Clone(DigiIOPins);
            copy.TriggerSettings = (ITriggerSettings)TriggerSettings.Clone();
            return copy;
        }
    }
}
