// Stand-in for the host's interactive generator message payload (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IMessagePayload
    {
        byte[] GetPayload();
    }
}
