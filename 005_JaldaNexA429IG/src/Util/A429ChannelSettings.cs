/*
 * Holds the settings of one ARINC 429 channel. A new instance defaults to hardware parity, a gap
 * of 4.5 and a baud rate of 100000.
 */
using JaldaNex.A429.IG.Model;

namespace JaldaNex.A429.IG.Util
{
    internal class A429ChannelSettings
    {
        public A429ChannelSettings()
        {
            Parity = A429Parity.Hardware;
            Gap = 4.5;
            Baudrate = 100000;
        }

        public bool TxChannel { get; set; }
        public bool ChannelActive { get; set; }
        public A429Parity Parity { get; set; }
        public double Gap { get; set; }
        public uint Baudrate { get; set; }       
    }
}
