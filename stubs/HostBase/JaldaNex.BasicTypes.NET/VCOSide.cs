// Stand-in for the host's basic types library (namespace JaldaNex.BasicTypes.NET): symbol kinds shared by the symbol access API.
namespace JaldaNex.BasicTypes.NET
{
    /// <summary>
    /// The side of a communication object seen from an end point.
    /// </summary>
    public enum VCOSide
    {
        None,
        Source,
        Target,
        Sink,
    }
}
