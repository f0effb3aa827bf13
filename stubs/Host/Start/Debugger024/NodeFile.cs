// Host stand-in for part 024: a source file of the node program; it keeps the file's breakpoints and its statements.
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.Debugger;

namespace HostStart.Debugger024
{
    public class NodeFile : IFile
    {
        private readonly List<IBreakpoint> mBreakpoints = new List<IBreakpoint>();

        public NodeFile(int fileId, string filePath, string clientName)
        {
            FileId = fileId;
            FilePath = filePath;
            ClientName = clientName;
            Statements = new List<NodeStatement>();
        }

        public int FileId { get; private set; }

        public string FilePath { get; private set; }

        public string ClientName { get; private set; }

        public bool IsValid
        {
            get { return true; }
        }

        public bool IsVisible { get; set; }

        public List<NodeStatement> Statements { get; private set; }

        /// <summary>The offset the external editor was last asked to open at (-1: never).</summary>
        public int LastEditorOffset { get; private set; } = -1;

        /// <summary>
        /// The host would open its own editor; the stand-in notes the request.
        /// </summary>
        public void OpenEditor(int offset)
        {
            LastEditorOffset = offset;
            Console.WriteLine("editor: {0} at offset {1}", FilePath, offset);
        }

        public IEnumerable<IBreakpoint> GetBreakpoints()
        {
            return new List<IBreakpoint>(mBreakpoints);
        }

        /// <summary>
        /// A breakpoint on the first statement at or after the line within the same procedure; null if there is none.
        /// </summary>
        public IBreakpoint AddBreakpoint(int line, bool haltSimulation)
        {
            NodeStatement statement = Statements.FirstOrDefault(s => s.StartLine >= line && s.Handler.FirstLine <= line);
            if (statement == null)
                return null;

            var breakpoint = new NodeBreakpoint(statement, haltSimulation);
            mBreakpoints.Add(breakpoint);
            return breakpoint;
        }

        public void RemoveBreakpoint(IBreakpoint breakpoint)
        {
            mBreakpoints.Remove(breakpoint);
        }

        /// <summary>The active breakpoint on the statement, or null.</summary>
        public NodeBreakpoint GetActiveBreakpoint(NodeStatement statement)
        {
            return mBreakpoints.OfType<NodeBreakpoint>().FirstOrDefault(b => b.Active && b.NodeStatement == statement);
        }
    }
}
