// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element UdpNmCluster (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IUdpNmCluster : ICommunicationCluster
    {
        AsrInt NmCbvPosition { get; }
        bool NmCbvPositionSpecified { get; }
        bool NmChannelActive { get; }
        bool NmChannelActiveSpecified { get; }
        AsrInt NmChannelId { get; }
        bool NmChannelIdSpecified { get; }
        double NmMessageTimeoutTime { get; }
        bool NmMessageTimeoutTimeSpecified { get; }
        double NmMsgCycleTime { get; }
        bool NmMsgCycleTimeSpecified { get; }
        double NmNetworkTimeout { get; }
        bool NmNetworkTimeoutSpecified { get; }
        AsrInt NmNidPosition { get; }
        bool NmNidPositionSpecified { get; }
        double NmRemoteSleepIndicationTime { get; }
        bool NmRemoteSleepIndicationTimeSpecified { get; }
        double NmRepeatMessageTime { get; }
        bool NmRepeatMessageTimeSpecified { get; }
        double NmWaitBusSleepTime { get; }
        bool NmWaitBusSleepTimeSpecified { get; }
    }
}
