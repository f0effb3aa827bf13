// Host stand-in for part 024: a breakpoint the run-time keeps on a statement.
using ZenraRo.Debugger;

namespace HostStart.Debugger024
{
    public class NodeBreakpoint : IBreakpoint
    {
        public NodeBreakpoint(NodeStatement statement, bool haltSimulation)
        {
            NodeStatement = statement;
            HaltSimulation = haltSimulation;
            Active = true;
        }

        public NodeStatement NodeStatement { get; private set; }

        public IStatement Statement
        {
            get { return NodeStatement; }
        }

        public bool HaltSimulation { get; set; }

        public bool Active { get; set; }
    }
}
