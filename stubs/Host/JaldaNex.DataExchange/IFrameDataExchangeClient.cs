// Stand-in for the host's data exchange receiver of frames (namespace JaldaNex.DataExchange).
using System;

namespace JaldaNex.DataExchange
{
    public interface IFrameDataExchangeClient : IDataExchangeClient
    {
        void ProcessFrameData(FrameData frameData, object controlData, IntPtr dataValues);

        void ProcessSymbolicInfoWithFrameData(SymbolSelectionItem symbolicData, FrameData frameData, object controlData, ISignalInfo signalInfo, IntPtr dataValues);
    }
}
