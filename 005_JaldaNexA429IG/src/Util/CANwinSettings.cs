/*
 * Carries two CANwin display settings as EventArgs: hexadecimal number format and the A429 channel
 * count. Both are fixed at construction and can be read only inside the assembly.
 */
using System;

namespace JaldaNex.A429.IG.Util
{

    public class CANWinSettings : EventArgs
    {
        internal CANWinSettings(bool useHexadecimalFormat, uint numberOfA429Channels) 
        {
            this.UseHexadecimalFormat = useHexadecimalFormat;
            this.NumberOfA429Channels = numberOfA429Channels;
        }

        internal bool UseHexadecimalFormat { get; private set; }

        internal uint NumberOfA429Channels { get; private set; }
    }
}
