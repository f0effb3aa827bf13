// Stand-in for the host's application versions (namespace JaldaNex.Serialization), under the name the callers use.
namespace JaldaNex.Serialization
{
    public enum CanalyzerVersion : short
    {
        Version_5_0 = 50
    }
}
