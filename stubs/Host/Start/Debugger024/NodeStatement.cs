// Host stand-in for part 024: a statement of the debugged node program (one source line ending in ';').
using ZenraRo.Debugger;

namespace HostStart.Debugger024
{
    public class NodeStatement : IStatement
    {
        public NodeStatement(NodeFile file, NodeHandler handler, int line, int startColumn, int endColumn, string text)
        {
            File = file;
            Handler = handler;
            StartLine = line;
            EndLine = line;
            StartColumn = startColumn;
            EndColumn = endColumn;
            Text = text;
        }

        public NodeFile File { get; private set; }

        public NodeHandler Handler { get; private set; }

        public string Text { get; private set; }

        public int FileId
        {
            get { return File.FileId; }
        }

        public int StartLine { get; private set; }

        public int StartColumn { get; private set; }

        public int EndLine { get; private set; }

        public int EndColumn { get; private set; }
    }
}
