// Host stand-in for part 024: the host's run-time for one node program, as a plain stand-in. It reads the program's
// CAPL files (variables, event procedures, functions and their statements), and while the measurement runs it executes
// one statement per timer tick (simple assignments, ++/--, += and calls of the program's own functions; other calls do
// nothing): "on start" once, then the other event procedures in turn. It stops at active breakpoints while debugging is
// on, and continues or steps on the debugger's command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ZenraRo.Debugger;
using ZenraRo.TraceAnalysisLib;

namespace HostStart.Debugger024
{
    public class NodeProgram : IProgram, IVariableValues
    {
        private static readonly Regex sDeclaration = new Regex(@"^(int|long|dword|word|byte|char|float|double|int64|qword|msTimer|timer)\s+(\w+)\s*(\[\s*(\d+)\s*\])?\s*(=\s*(.+))?;$");
        private static readonly Regex sParameter = new Regex(@"^(int|long|dword|word|byte|char|float|double|int64|qword)\s+(\w+)$");

        private readonly List<NodeFile> mFiles = new List<NodeFile>();
        private readonly List<NodeHandler> mHandlers = new List<NodeHandler>();
        private readonly List<NodeVariable> mGlobals = new List<NodeVariable>();
        private readonly List<Frame> mStack = new List<Frame>();
        private readonly System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer();
        private ProgramState mState = ProgramState.eStopped;
        private NodeStatement mBreakStatement;
        private int mNextCyclicHandler;
        private bool mSkipBreakpointOnce;

        private class Frame
        {
            public NodeHandler Handler;
            public int Index;
        }

        /// <summary>
        /// Reads the program's files; the first one names the program.
        /// </summary>
        public NodeProgram(string clientName, IEnumerable<string> filePaths)
        {
            Name = clientName;
            int fileId = 1;
            foreach (string path in filePaths)
            {
                var file = new NodeFile(fileId++, path, clientName);
                file.IsVisible = mFiles.Count == 0;
                mFiles.Add(file);
                Parse(file, File.ReadAllLines(path));
            }
            IsDebuggingActive = true;
            mTimer.Interval = 300;
            mTimer.Tick += delegate { Tick(); };
        }

        public event EventHandler<ProgramStateEventArgs> StateChanged;

        public event EventHandler MeasurementRunningChanged;

        public string Name { get; private set; }

        public ProgramState State
        {
            get { return mState; }
        }

        public IStatement CurrentStatement
        {
            get { return mBreakStatement; }
        }

        public bool IsDebuggingActive { get; set; }

        public bool IsSimulationIndependent
        {
            get { return false; }
        }

        public bool IsMeasurementRunning { get; private set; }

        public IVariableValues Variables
        {
            get { return this; }
        }

        /// <summary>The statement executed next; null when no procedure runs.</summary>
        public NodeStatement CurrentNodeStatement
        {
            get
            {
                Frame frame = mStack.LastOrDefault();
                return frame != null && frame.Index < frame.Handler.Statements.Count ? frame.Handler.Statements[frame.Index] : null;
            }
        }

        public IList<NodeFile> Files
        {
            get { return mFiles; }
        }

        public IList<IFile> GetAllFiles()
        {
            return mFiles.Cast<IFile>().ToList();
        }

        public IEnumerable<ICompilationUnit> GetCompilationUnits()
        {
            return new ICompilationUnit[] { new NodeCompilationUnit(Name, mFiles) };
        }

        public RuntimeEnvironment GetRuntimeEnvironment()
        {
            return RuntimeEnvironment.eSimulationNode;
        }

        public IEnumerable<IVariable> GetVariables()
        {
            return mGlobals.Concat(mHandlers.SelectMany(h => h.Locals)).Cast<IVariable>().ToList();
        }

        /// <summary>
        /// The variable a name (with an optional [index]) stands for at the position: a local or parameter
        /// of the procedure there, else a global.
        /// </summary>
        public IEnumerable<IVariable> GetVariables(FilePosition position, string name)
        {
            Match match = Regex.Match(name ?? "", @"^(\w+)\s*(\[\s*(\d+)\s*\])?$");
            if (!match.Success)
                return null;

            NodeHandler handler = mHandlers.FirstOrDefault(h => h.Statements.Count > 0 && h.Statements[0].FileId == position.FileId
                && h.FirstLine <= position.Line + 1 && position.Line + 1 <= h.LastLine);
            NodeVariable variable = (handler != null ? handler.Locals.FirstOrDefault(v => v.Name == match.Groups[1].Value) : null)
                ?? mGlobals.FirstOrDefault(v => v.Name == match.Groups[1].Value);
            if (variable == null)
                return null;
            if (match.Groups[2].Success)
            {
                variable = variable.SubVariables.OfType<NodeVariable>().FirstOrDefault(v => v.Name == "[" + match.Groups[3].Value + "]");
                if (variable == null)
                    return null;
            }
            return new IVariable[] { variable };
        }

        /// <summary>
        /// The values are kept current; nothing needs to be fetched.
        /// </summary>
        public void RequestValueUpdate(IVariable variable)
        {
        }

        public void UpdateRequestedValues()
        {
        }

        public void OpenTestExecutionDialog()
        {
            Console.WriteLine("test execution dialog: {0}", Name);
        }

        #region Measurement and execution

        /// <summary>
        /// The host's measurement start: variables get their start values and "on start" runs.
        /// </summary>
        public void StartMeasurement()
        {
            if (IsMeasurementRunning)
                return;

            foreach (NodeVariable variable in AllVariables())
                variable.Current = variable.InitialValue;
            mStack.Clear();
            mNextCyclicHandler = 0;
            NodeHandler start = mHandlers.FirstOrDefault(h => h.IsStart);
            if (start != null)
                Enter(start);
            IsMeasurementRunning = true;
            MeasurementRunningChanged?.Invoke(this, EventArgs.Empty);
            SetState(ProgramState.eRunning);
            mTimer.Start();
        }

        public void StopMeasurement()
        {
            if (!IsMeasurementRunning)
                return;

            mTimer.Stop();
            mStack.Clear();
            IsMeasurementRunning = false;
            SetState(ProgramState.eStopped);
            MeasurementRunningChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// One timer tick of the running program: stop at an active breakpoint or execute the next statement.
        /// </summary>
        public void Tick()
        {
            if (mState != ProgramState.eRunning)
                return;

            EnsureProcedure();
            NodeBreakpoint breakpoint = BreakpointAtCurrent();
            if (breakpoint != null && !mSkipBreakpointOnce)
            {
                Break(breakpoint.HaltSimulation);
                return;
            }
            mSkipBreakpointOnce = false;
            ExecuteCurrent();
        }

        public void Continue()
        {
            if (!IsMeasurementRunning)
                return;

            mSkipBreakpointOnce = IsAtBreak;
            SetState(ProgramState.eRunning);
            mTimer.Start();
        }

        /// <summary>
        /// Executes the current statement, entering a called function.
        /// </summary>
        public void StepInto()
        {
            if (!IsAtBreak)
                return;

            ProgramState state = mState;
            SetState(ProgramState.eRunning);
            ExecuteCurrent();
            EnsureProcedure();
            SetState(state);
        }

        /// <summary>
        /// Executes the current statement with the whole of a called function, unless a breakpoint in it stops first.
        /// </summary>
        public void StepOver()
        {
            if (!IsAtBreak)
                return;

            ProgramState state = mState;
            SetState(ProgramState.eRunning);
            int depth = mStack.Count;
            ExecuteCurrent();
            for (int i = 0; i < 10000 && mStack.Count > depth; i++)
            {
                NodeBreakpoint breakpoint = BreakpointAtCurrent();
                if (breakpoint != null)
                {
                    state = breakpoint.HaltSimulation ? ProgramState.eBreakTimeout : ProgramState.eBreak;
                    break;
                }
                ExecuteCurrent();
            }
            EnsureProcedure();
            SetState(state);
        }

        internal bool IsInScope(NodeVariable variable)
        {
            while (variable.Parent != null)
                variable = variable.Parent;
            if (!IsMeasurementRunning)
                return false;
            if (variable.Function.Length == 0)
                return true;

            Frame frame = mStack.LastOrDefault();
            return frame != null && frame.Handler.Name == variable.Function;
        }

        private bool IsAtBreak
        {
            get { return mState == ProgramState.eBreak || mState == ProgramState.eBreakTimeout; }
        }

        private NodeBreakpoint BreakpointAtCurrent()
        {
            NodeStatement statement = CurrentNodeStatement;
            return statement != null && IsDebuggingActive ? statement.File.GetActiveBreakpoint(statement) : null;
        }

        private void Break(bool haltSimulation)
        {
            mTimer.Stop();
            SetState(haltSimulation ? ProgramState.eBreakTimeout : ProgramState.eBreak);
        }

        private void SetState(ProgramState state)
        {
            ProgramState old = mState;
            mState = state;
            if (IsAtBreak)
                mBreakStatement = CurrentNodeStatement;
            StateChanged?.Invoke(this, new ProgramStateEventArgs(old));
        }

        /// <summary>
        /// When no procedure runs, the next event procedure (other than "on start") fires.
        /// </summary>
        private void EnsureProcedure()
        {
            while (mStack.Count > 0 && mStack[mStack.Count - 1].Index >= mStack[mStack.Count - 1].Handler.Statements.Count)
                Return();
            if (mStack.Count > 0)
                return;

            List<NodeHandler> cyclic = mHandlers.Where(h => !h.IsStart && h.Name.StartsWith("on ") && h.Statements.Count > 0).ToList();
            if (cyclic.Count == 0)
                return;
            Enter(cyclic[mNextCyclicHandler++ % cyclic.Count]);
        }

        private void Enter(NodeHandler handler)
        {
            foreach (NodeVariable local in handler.Locals)
                local.Current = local.InitialValue;
            mStack.Add(new Frame { Handler = handler });
        }

        private void Return()
        {
            mStack.RemoveAt(mStack.Count - 1);
            if (mStack.Count > 0)
                mStack[mStack.Count - 1].Index++;
        }

        private void ExecuteCurrent()
        {
            EnsureProcedure();
            NodeStatement statement = CurrentNodeStatement;
            if (statement == null)
                return;

            Frame frame = mStack[mStack.Count - 1];
            string text = statement.Text;
            Match match;
            if ((match = Regex.Match(text, @"^(\w+)\s*\((.*)\);$")).Success && mHandlers.Any(h => FunctionName(h) == match.Groups[1].Value))
            {
                NodeHandler function = mHandlers.First(h => FunctionName(h) == match.Groups[1].Value);
                string[] arguments = match.Groups[2].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                long[] values = arguments.Select(a => Evaluate(a, frame)).ToArray();
                Enter(function);
                List<NodeVariable> parameters = function.Locals.Where(v => v.IsParameter).ToList();
                for (int i = 0; i < parameters.Count && i < values.Length; i++)
                    parameters[i].Current = values[i];
                return;
            }

            if ((match = sDeclaration.Match(text)).Success)
            {
                if (match.Groups[6].Success)
                    Assign(frame, match.Groups[2].Value, null, "=", Evaluate(match.Groups[6].Value, frame));
            }
            else if ((match = Regex.Match(text, @"^(\w+)\s*(\[\s*(\w+)\s*\])?\s*(\+\+|--);$")).Success)
            {
                Assign(frame, match.Groups[1].Value, match.Groups[2].Success ? match.Groups[3].Value : null, match.Groups[4].Value == "++" ? "+=" : "-=", 1);
            }
            else if ((match = Regex.Match(text, @"^(\w+)\s*(\[\s*(\w+)\s*\])?\s*([-+*/]?=)\s*(.+);$")).Success)
            {
                Assign(frame, match.Groups[1].Value, match.Groups[2].Success ? match.Groups[3].Value : null, match.Groups[4].Value, Evaluate(match.Groups[5].Value, frame));
            }
            frame.Index++;
            EnsureProcedure();
        }

        private void Assign(Frame frame, string name, string index, string op, long value)
        {
            NodeVariable variable = Resolve(frame, name, index);
            if (variable == null)
                return;

            switch (op)
            {
                case "+=": variable.Current += value; break;
                case "-=": variable.Current -= value; break;
                case "*=": variable.Current *= value; break;
                case "/=": variable.Current = value != 0 ? variable.Current / value : variable.Current; break;
                default: variable.Current = value; break;
            }
        }

        /// <summary>
        /// A sum, difference or product of integers and variables; anything else counts 0.
        /// </summary>
        private long Evaluate(string expression, Frame frame)
        {
            long result = 0;
            char op = '+';
            foreach (Match term in Regex.Matches(expression, @"\s*(0x[0-9a-fA-F]+|\d+|(\w+)\s*(\[\s*(\w+)\s*\])?)\s*([-+*]|$)"))
            {
                if (term.Length == 0)
                    continue;
                long value;
                string text = term.Groups[1].Value;
                if (text.StartsWith("0x"))
                    value = long.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                else if (char.IsDigit(text[0]))
                    value = long.Parse(text, CultureInfo.InvariantCulture);
                else
                {
                    NodeVariable variable = Resolve(frame, term.Groups[2].Value, term.Groups[3].Success ? term.Groups[4].Value : null);
                    value = variable != null ? variable.Current : 0;
                }
                result = op == '+' ? result + value : op == '-' ? result - value : result * value;
                op = term.Groups[5].Value.Length > 0 ? term.Groups[5].Value[0] : '+';
            }
            return result;
        }

        private NodeVariable Resolve(Frame frame, string name, string index)
        {
            NodeVariable variable = frame.Handler.Locals.FirstOrDefault(v => v.Name == name) ?? mGlobals.FirstOrDefault(v => v.Name == name);
            if (variable == null || index == null)
                return variable;

            long position;
            if (!long.TryParse(index, out position))
                position = Evaluate(index, frame);
            return variable.SubVariables.OfType<NodeVariable>().FirstOrDefault(v => v.Name == "[" + position + "]");
        }

        private IEnumerable<NodeVariable> AllVariables()
        {
            foreach (NodeVariable variable in mGlobals.Concat(mHandlers.SelectMany(h => h.Locals)))
            {
                yield return variable;
                foreach (NodeVariable element in variable.SubVariables.OfType<NodeVariable>())
                    yield return element;
            }
        }

        private static string FunctionName(NodeHandler handler)
        {
            Match match = Regex.Match(handler.Name, @"^\w+\s+(\w+)\s*\(");
            return match.Success && !handler.Name.StartsWith("on ") ? match.Groups[1].Value : null;
        }

        #endregion

        #region Reading the files

        private void Parse(NodeFile file, string[] lines)
        {
            int depth = 0;
            string header = null;
            int headerLine = 0;
            string block = null;
            NodeHandler handler = null;
            bool inComment = false;
            for (int i = 0; i < lines.Length; i++)
            {
                int line = i + 1;
                string text = lines[i];
                int comment = text.IndexOf("//", StringComparison.Ordinal);
                string code = (comment >= 0 ? text.Substring(0, comment) : text).Trim();
                if (inComment || code.StartsWith("/*"))
                {
                    inComment = !code.Contains("*/");
                    continue;
                }
                if (depth == 0)
                {
                    if (code.EndsWith("{"))
                    {
                        string name = code.Length > 1 ? code.TrimEnd('{').Trim() : header;
                        int first = code.Length > 1 ? line : headerLine;
                        depth = 1;
                        block = name;
                        if (name != "variables" && name != "includes")
                        {
                            handler = new NodeHandler(name, first, line);
                            mHandlers.Add(handler);
                            AddParameters(file, handler, first);
                        }
                    }
                    else if (code.Length > 0)
                    {
                        header = code;
                        headerLine = line;
                    }
                    continue;
                }

                depth += code.Count(c => c == '{') - code.Count(c => c == '}');
                if (depth <= 0)
                {
                    depth = 0;
                    if (handler != null)
                        handler.LastLine = line;
                    handler = null;
                    block = null;
                    continue;
                }
                if (!code.EndsWith(";"))
                    continue;

                Match declaration = sDeclaration.Match(code);
                if (block == "variables")
                {
                    if (declaration.Success)
                        mGlobals.Add(CreateVariable(file, declaration, "", line, text));
                }
                else if (handler != null)
                {
                    if (declaration.Success)
                        handler.Locals.Add(CreateVariable(file, declaration, handler.Name, line, text));
                    if (!declaration.Success || declaration.Groups[6].Success)
                    {
                        int start = text.Length - text.TrimStart().Length;
                        var statement = new NodeStatement(file, handler, line, start + 1, text.TrimEnd().Length + 1, code);
                        handler.Statements.Add(statement);
                        file.Statements.Add(statement);
                    }
                }
            }
        }

        private void AddParameters(NodeFile file, NodeHandler handler, int line)
        {
            Match signature = Regex.Match(handler.Name, @"^\w+\s+\w+\s*\((.*)\)$");
            if (!signature.Success || handler.Name.StartsWith("on "))
                return;

            foreach (string parameter in signature.Groups[1].Value.Split(','))
            {
                Match match = sParameter.Match(parameter.Trim());
                if (match.Success)
                    handler.Locals.Add(new NodeVariable(this, null, match.Groups[2].Value, match.Groups[1].Value, handler.Name, true, new FilePosition(file.FileId, -1, line - 1, 0), 0));
            }
        }

        private NodeVariable CreateVariable(NodeFile file, Match declaration, string function, int line, string text)
        {
            string type = declaration.Groups[1].Value;
            long initial = 0;
            if (declaration.Groups[6].Success)
                long.TryParse(declaration.Groups[6].Value.Trim(), out initial);
            var position = new FilePosition(file.FileId, -1, line - 1, text.Length - text.TrimStart().Length);
            var variable = new NodeVariable(this, null, declaration.Groups[2].Value, declaration.Groups[3].Success ? type + declaration.Groups[3].Value : type, function, false, position, initial);
            if (declaration.Groups[4].Success)
            {
                int count = int.Parse(declaration.Groups[4].Value, CultureInfo.InvariantCulture);
                for (int i = 0; i < count; i++)
                    variable.AddSubVariable(new NodeVariable(this, variable, "[" + i + "]", type, function, false, position, 0));
            }
            return variable;
        }

        #endregion
    }
}
