// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): a virtual link, kept in memory.
namespace AFDXDataModel.NET
{
    public class VirtualLink : IVirtualLink
    {
        public VirtualLink(ushort identifier, string name)
        {
            Identifier = new CVirtualLinkID(identifier);
            Name = name;
        }

        public CVirtualLinkID Identifier { get; private set; }

        public string Name { get; private set; }
    }
}
