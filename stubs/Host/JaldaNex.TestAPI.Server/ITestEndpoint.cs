// Stands in for the maker's GUI test-automation server (JaldaNex.TestAPI.Server.ITestEndpoint).
namespace JaldaNex.TestAPI.Server
{
    public interface ITestEndpoint
    {
        string Name { get; }
    }
}
