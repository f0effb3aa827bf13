// Host stand-in for part 024: the compiled node program (its files compile without errors and warnings).
using System.Collections.Generic;
using System.Linq;
using ZenraRo.Debugger;

namespace HostStart.Debugger024
{
    public class NodeCompilationUnit : ICompilationUnit
    {
        private readonly List<NodeFile> mFiles;

        public NodeCompilationUnit(string name, List<NodeFile> files)
        {
            Name = name;
            mFiles = files;
        }

        public string Name { get; private set; }

        public bool CanBeCompiled
        {
            get { return true; }
        }

        public IEnumerable<int> FileIds
        {
            get { return mFiles.Select(f => f.FileId); }
        }

        public IEnumerable<string> GetWarningMessages()
        {
            return new string[0];
        }
    }
}
