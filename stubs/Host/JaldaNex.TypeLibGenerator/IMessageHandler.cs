// Stand-in for the host's type-library build framework (JaldaNex.TypeLibGenerator): the receiver of
// the messages a generator reports while it builds a library.
namespace JaldaNex.TypeLibGenerator
{
    /// <summary>
    /// Receives the messages of a type-library generator.
    /// </summary>
    public interface IMessageHandler
    {
        /// <summary>
        /// Reports one message (a compiler warning, for instance).
        /// </summary>
        void HandleMessage(string message);
    }
}
