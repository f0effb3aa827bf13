// Host stand-in for part 024: a variable of the node program (global, local or parameter; arrays have their elements as
// sub variables). Values are integers the run-time stand-in keeps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZenraRo.Debugger;

namespace HostStart.Debugger024
{
    public class NodeVariable : IVariable
    {
        private readonly NodeProgram mProgram;
        private readonly List<IVariable> mSubVariables = new List<IVariable>();

        public NodeVariable(NodeProgram program, NodeVariable parent, string name, string dataType, string function, bool isParameter, FilePosition position, long initialValue)
        {
            mProgram = program;
            Parent = parent;
            Name = name;
            DataType = dataType;
            Function = function ?? "";
            IsParameter = isParameter;
            Position = position;
            InitialValue = initialValue;
            Id = "NDebugger::VVariableID 1::" + program.Name + "::" + Function + "::" + LongName;
        }

        public NodeVariable Parent { get; private set; }

        public long InitialValue { get; private set; }

        public long Current { get; set; }

        /// <summary>A timer or other object without a numeric value.</summary>
        public bool HasValue
        {
            get { return DataType != "msTimer" && DataType != "timer" && mSubVariables.Count == 0; }
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public string LongName
        {
            get { return Parent != null ? Parent.LongName + Name : Name; }
        }

        public string Value
        {
            get
            {
                if (!HasValue)
                    return "";
                return Current.ToString(CultureInfo.InvariantCulture);
            }
        }

        public string DataType { get; private set; }

        public string Function { get; private set; }

        public string CompilationUnit
        {
            get { return mProgram.Name; }
        }

        public bool IsInScope
        {
            get { return mProgram.IsInScope(this); }
        }

        public bool IsParameter { get; private set; }

        public FilePosition Position { get; private set; }

        public bool HasSubVariables
        {
            get { return mSubVariables.Count > 0; }
        }

        public IList<IVariable> SubVariables
        {
            get { return mSubVariables; }
        }

        public bool Contains(SearchRequest oSearchRequest)
        {
            return oSearchRequest.Matches(Name, Value, Function, CompilationUnit, DataType) || mSubVariables.Any(v => v.Contains(oSearchRequest));
        }

        public event Action Destroying;

        public event Action SubVariablesDestroyed;

        public void AddSubVariable(NodeVariable variable)
        {
            mSubVariables.Add(variable);
        }
    }
}
