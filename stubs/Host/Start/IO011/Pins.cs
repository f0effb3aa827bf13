// Host stand-in (part 011): creates and copies the pin lists of the device configurations.
using System;
using JaldaNex.IO;

namespace HostStart.IO011
{
    public static class Pins
    {
        /// <summary>
        /// The system variable names the host keeps for itself in a device's namespace.
        /// </summary>
        public static readonly string[] ProtectedNames = new string[] { "Config", "Version" };

        /// <summary>
        /// count pins named prefix0, prefix1, ..., each in its first function.
        /// </summary>
        public static IOPin[] Create(string prefix, int count)
        {
            IOPin[] pins = new IOPin[count];
            for (int i = 0; i < count; i++)
            {
                pins[i] = new IOPin(prefix + i, IOMode.Function1);
            }
            return pins;
        }

        public static T[] Clone<T>(T[] pins) where T : ICloneable
        {
            T[] copy = new T[pins.Length];
            for (int i = 0; i < pins.Length; i++)
            {
                copy[i] = (T)pins[i].Clone();
            }
            return copy;
        }
    }
}
