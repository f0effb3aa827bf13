// Stand-in for the host's application service that hands the AFDX interactive generator its runtime
// (namespace JaldaNex.AFDX).
namespace JaldaNex.AFDX
{
    /// <summary>
    /// The application's AFDX runtime that sends the packets of the interactive generator.
    /// </summary>
    public interface IAFDXIGApplication
    {
        AFDXIGRuntime IGRuntime { get; }
    }
}
