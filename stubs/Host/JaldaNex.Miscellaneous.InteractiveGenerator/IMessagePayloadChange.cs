// Stand-in for the host's interactive generator payload change command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IMessagePayloadChange : IDataChange
    {
        IMessagePayload GetPayload();
    }
}
