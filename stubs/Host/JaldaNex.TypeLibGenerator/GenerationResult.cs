// Stand-in for the host's type-library build framework (JaldaNex.TypeLibGenerator): what a
// generation run produced.
namespace JaldaNex.TypeLibGenerator
{
    /// <summary>
    /// The outcome of a generation run.
    /// </summary>
    public enum GenerationResult
    {
        grNewLibraries,
        grLibrariesNotRequired,
    }
}
