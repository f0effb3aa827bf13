// Host stand-in for part 024: an event procedure or function of the node program with its statements and locals.
using System.Collections.Generic;

namespace HostStart.Debugger024
{
    public class NodeHandler
    {
        public NodeHandler(string name, int firstLine, int lastLine)
        {
            Name = name;
            FirstLine = firstLine;
            LastLine = lastLine;
            Statements = new List<NodeStatement>();
            Locals = new List<NodeVariable>();
        }

        /// <summary>The header, e.g. "on timer tCycle" or "void Accumulate(int value)".</summary>
        public string Name { get; private set; }

        /// <summary>1-based lines of the header and of the closing brace.</summary>
        public int FirstLine { get; private set; }

        public int LastLine { get; set; }

        public List<NodeStatement> Statements { get; private set; }

        public List<NodeVariable> Locals { get; private set; }

        public bool IsStart
        {
            get { return Name.Trim() == "on start"; }
        }
    }
}
