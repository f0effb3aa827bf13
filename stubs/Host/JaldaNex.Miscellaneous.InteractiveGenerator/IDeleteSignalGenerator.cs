// Stand-in for the host's interactive generator delete-generator command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IDeleteSignalGenerator : ISignalCommandBase
    {
    }
}
