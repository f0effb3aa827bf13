// Stand-in for the host's symbol item kinds of a selection record (namespace JaldaNex); members are the ones the parts name.
namespace JaldaNex
{
    /// <summary>
    /// The kind of symbol a <see cref="SymbolSelectionItem"/> stands for.
    /// </summary>
    public enum SymbolItemType
    {
        None = 0,
        Network,
        Node,
        Message,
        PDU,
        Signal,
        EnvVar,
        SysVar,
        Namespace,
        FunctionalEndPoint,
        Port,
        kFunctionBusNamespace,
        kFunctionBusCommunicationObject,
        kFunctionBusDataType,
        kFunctionBusParameter,
        kFunctionBusSemanticDataType,
        kFunctionBusFunctionalEndPoint,
        kFunctionBusPort,
        kFunctionBusParticipant,
        SymbolItemType_Message = Message,
        sitSignal = Signal,
        sitEnvVar = EnvVar,
        sitXCP = 100,
        sitArrayframe = 101,
        sitFBVE_Method = 102,
        sitFBVE_NonMethod = 103,
        SymbolItemTypeSignal = Signal,
        SymbolItemTypeEnvVar = EnvVar,
        SymbolItemTypeSysvar = SysVar,
        SymbolItemTypeFbInterface = 104,
        SymbolItemTypeFbUserVariable = 105,
        itySignal = Signal,
        itySysVar = SysVar,
        Frame = Message,
        itySymbolicValue = 110,
        itySignal_SomeIp_ServiceSignal = 111,
        SomeIPServiceParameter = 112,
        MessageFrame = Message,
        ECU = Node,
        SystemVariable = SysVar,
        SITNode = Node,
        SITMessage = Message,
        SITFlxRayPDU = PDU,
        SITSignal = Signal,
    }
}
