// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): a virtual link, kept in memory.
namespace AFDXDataModel.NET
{
    public interface IVirtualLink
    {
        CVirtualLinkID Identifier { get; }

        string Name { get; }
    }
}
