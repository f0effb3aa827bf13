// Stand-in for the host's type-library build framework (JaldaNex.TypeLibGenerator): the .NET setting
// of the host's configuration.
namespace JaldaNex.TypeLibGenerator
{
    /// <summary>
    /// The .NET setting a library is built for; on a server-only setup no library is built.
    /// </summary>
    public enum DotNetVersionType
    {
        dnvDefault,
        dnvServerOnly,
    }
}
