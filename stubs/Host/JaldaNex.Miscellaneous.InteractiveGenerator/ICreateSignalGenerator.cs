// Stand-in for the host's interactive generator create-generator command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface ICreateSignalGenerator : ISignalCommandBase
    {
        string SerializedGenerator { get; }
    }
}
