// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): the notice of a changed network, kept in memory.
namespace AFDXDataModel.NET
{
    public delegate void SystemChangedEventHandler(ISystem system);
}
