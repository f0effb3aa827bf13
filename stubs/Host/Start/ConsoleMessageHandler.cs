// Host stand-in: the host's message handler for type-library generators
// (JaldaNex.TypeLibGenerator.IMessageHandler), printing each message to the console.
using System;
using JaldaNex.TypeLibGenerator;

namespace HostStart
{
    /// <summary>
    /// Prints the generator's messages.
    /// </summary>
    public class ConsoleMessageHandler : IMessageHandler
    {
        public void HandleMessage(string message)
        {
            Console.WriteLine("  " + message);
        }
    }
}
