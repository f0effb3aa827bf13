using System;
using System.Collections.Generic;
using ZenraRo.TraceAnalysisLib;

namespace ZenraRo.Debugger
{
    /// <summary>
    /// The program being debugged (a node program or test module) as the host's run-time hands it
    /// to the debugger: its files, compilation units, variables, state and run/step commands.
    /// </summary>
    public interface IProgram
    {
        string Name { get; }

        ProgramState State { get; }

        /// <summary>
        /// The statement the program stopped at last; it stays when the program runs on or stops, so the
        /// window can clear its marker there (HideCurrentStatement); null before the first break.
        /// </summary>
        IStatement CurrentStatement { get; }

        bool IsDebuggingActive { get; set; }

        /// <summary>
        /// True when the program can break without halting the simulation.
        /// </summary>
        bool IsSimulationIndependent { get; }

        bool IsMeasurementRunning { get; }

        IVariableValues Variables { get; }

        IList<IFile> GetAllFiles();

        IEnumerable<ICompilationUnit> GetCompilationUnits();

        RuntimeEnvironment GetRuntimeEnvironment();

        /// <summary>
        /// The top-level variables (globals and the locals of the current function).
        /// </summary>
        IEnumerable<IVariable> GetVariables();

        /// <summary>
        /// The variables a name stands for at a source position; null when the name is unknown there.
        /// </summary>
        IEnumerable<IVariable> GetVariables(FilePosition position, string name);

        void Continue();

        void StepInto();

        void StepOver();

        void OpenTestExecutionDialog();

        /// <summary>
        /// Raised when State or CurrentStatement changed; carries the state before the change.
        /// </summary>
        event EventHandler<ProgramStateEventArgs> StateChanged;

        event EventHandler MeasurementRunningChanged;
    }
}
