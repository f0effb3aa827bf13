/*
 * Groups internal interfaces that declare no members. A class takes one on by listing it in its
 * base list, with nothing to implement. Other code can then act on it only by type, for example
 * with is, as or a generic constraint. Being internal, the interfaces are not visible outside this
 * assembly unless it grants friend access.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    // Marker interfaces of the SOME/IP binding implementation classes: they tag the classes of this
    // binding and the kind of each object base; they declare no members.

    internal interface SOMEIPBindingTag
    {
    }

    /// <summary>
    /// tSOMEIPBindingObject and tServiceFEPObject start with a lowercase t. The I-prefixed
    /// interfaces that follow them run in ordinal alphabetical order.
    /// </summary>
    internal interface tSOMEIPBindingObject
    {
    }

    internal interface tServiceFEPObject
    {
    }

    /// <summary>
    /// None of these interfaces extends another, so implementing one never implies implementing any
    /// other; each tag must be listed on its own.
    /// </summary>
    internal interface IAEPCollection
    {
    }

    internal interface IAEPProxyHandleObject
    {
    }

    internal interface IClientFEPConfigHandleObject
    {
    }

    internal interface IDataIdObject
    {
    }

    internal interface IE2EProfileObject
    {
    }

    internal interface IEthernetSegmentCollection
    {
    }

    internal interface IHandledEventElements
    {
    }

    internal interface IHandledEventGroupConfig
    {
    }

    internal interface IHandledEventGroupFieldMember
    {
    }

    internal interface IHandledEventGroupMember
    {
    }

    internal interface IHandledEventGroupPDUMember
    {
    }

    internal interface IHandledFieldElements
    {
    }

    internal interface IHandledMethodElements
    {
    }

    internal interface IHandledPduElements
    {
    }

    internal interface IHandledSecOcProfileElements
    {
    }

    internal interface IIPConfigCollection
    {
    }

    internal interface IMACCollection
    {
    }

    internal interface INEPCollection
    {
    }

    internal interface INMConfigObject
    {
    }

    internal interface INMPDUConfigObject
    {
    }

    internal interface INMPDUReceiverFEPConfigCollection
    {
    }

    internal interface INMPDUSenderFEPConfigHandleObject
    {
    }

    internal interface ISDClientConfigHandleObject
    {
    }

    internal interface ISDServerConfigHandleObject
    {
    }

    internal interface ISecOCConfigObject
    {
    }

    internal interface ISerializationConfigHandleObject
    {
    }

    internal interface IServerFEPConfigHandleObject
    {
    }

    internal interface ISignalPDUConfigObject
    {
    }

    internal interface ISignalPDUReceiverFEPConfigHandleObject
    {
    }

    internal interface ISignalPDUSenderFEPConfigHandleObject
    {
    }

    internal interface ITLVDataTypeFieldConfigHandleObject
    {
    }

    internal interface ITLVMethodConfigHandleObject
    {
    }

    internal interface ITLVStructConfigHandleObject
    {
    }

}
