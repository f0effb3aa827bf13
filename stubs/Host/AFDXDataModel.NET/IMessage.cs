// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): a message, kept in memory.
namespace AFDXDataModel.NET
{
    public interface IMessage
    {
        string Name { get; }

        CMessageID Identifier { get; }

        IVirtualLink VirtualLink { get; }

        long SrcIP { get; }

        long DBCIdentifier { get; }
    }
}
