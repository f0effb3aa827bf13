// Host stand-in: the write window; keeps and prints the messages.
using System;
using System.Collections.Generic;
using JaldaNex;

namespace HostStart.Lin
{
    /// <summary>
    /// The host's message window.
    /// </summary>
    public class HostWriteWindow : IWriteWindow
    {
        public HostWriteWindow()
        {
            Lines = new List<string>();
        }

        public List<string> Lines { get; private set; }

        public void Write(int level, int messageId, string[] arguments)
        {
            string line = string.Format("[{0}] message {1}: {2}", level, messageId, string.Join(", ", arguments));
            Lines.Add(line);
            Console.WriteLine("Write: {0}", line);
        }

        public void Write(uint messageType, uint messageId, string[] arguments)
        {
            Write((int)messageType, (int)messageId, arguments);
        }

        public void Write(IWriteWindow.EDisplayVerboseLevel level, IWriteWindow.ESink sink, IWriteWindow.ESeverity severity, string text, object source)
        {
            Lines.Add(text);
            Console.WriteLine("Write: [{0}] {1}", severity, text);
        }

        public void Write(IWriteWindow.EDisplayVerboseLevel verboseLevel, IWriteWindow.ESink sink, IWriteWindow.ESeverity severity, string text, string source)
        {
            string line = string.Format("[{0}] {1}", severity, text);
            Lines.Add(line);
            Console.WriteLine("Write: {0}", line);
        }

        public void Write(IWriteWindow.EDisplayVerboseLevel verboseLevel, IWriteWindow.ESink sink, IWriteWindow.ESeverity severity, string text)
        {
            Write(verboseLevel, sink, severity, text, (string)null);
        }
    }
}
