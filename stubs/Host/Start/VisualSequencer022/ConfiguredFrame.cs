// Host stand-in: the configured event of a database frame (message symbol) on a network; the frame's database
// object is not loaded here.
using System;
using JaldaNex;

namespace HostStart.VisualSequencer022
{
    [Serializable]
    public class ConfiguredFrame : IConfiguredFrameOrPDU
    {
        private readonly SymbolSelectionItem mSymbol;

        public ConfiguredFrame(SymbolSelectionItem symbol)
        {
            mSymbol = symbol;
        }

        public SymbolSelectionItem GetSymbolicData()
        {
            return mSymbol;
        }

        public Vector.COMdbLib.IFrameOrPDU GetFrameOrPDU()
        {
            return null;
        }

        public string NetworkName
        {
            get { return mSymbol.NetworkName; }
        }

        public void Dispose()
        {
        }
    }
}
