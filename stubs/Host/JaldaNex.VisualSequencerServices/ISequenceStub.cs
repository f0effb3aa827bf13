// Stand-in for the host's sequence runtime object (namespace JaldaNex.VisualSequencerServices): it takes
// the generated script, breakpoints and run commands of one visual sequence and reports its status.
using System;
using System.Collections.Generic;

namespace JaldaNex.VisualSequencerServices
{
    /// <summary>
    /// The host's side of one visual sequence.
    /// </summary>
    public interface ISequenceStub
    {
        /// <summary>
        /// How the host executes the generated script.
        /// </summary>
        public enum ExecMode
        {
            Normal = 0,
            Standard = Normal,
            Timer = 1,
            RT = 2,
            OnBoard = 3,
            Onboard = OnBoard,
            Replay = 4,
            Debug = 5,
            AtomicBlockStepwise = 6
        }

        /// <summary>
        /// Run commands.
        /// </summary>
        public enum Command
        {
            StartRun,
            StartStepwise,
            Pause,
            Stop
        }

        /// <summary>
        /// Run states the host reports.
        /// </summary>
        public enum Status
        {
            Stopped,
            Running,
            Paused
        }

        /// <summary>
        /// Reports a change of the run state.
        /// </summary>
        public delegate void StatusEventHandler(ISequenceStub sequence, int step, Status status, string text);

        event StatusEventHandler StatusChanged;

        event EventHandler SequenceConfigChanged;

        event EventHandler PreStart;

        event EventHandler GenerateRequest;

        uint Handle { get; }

        string Name { get; }

        bool IsValid { get; set; }

        bool IsActive { get; }

        string ImportFile { get; }

        ExecMode ExecutionMode { get; set; }

        uint NumberOfRepetitions { get; set; }

        bool StartOnMeasurementStart { get; set; }

        void SetGeneratedFile(string fileName, string errorText);

        void SetBreakpoints(List<int> breakpoints);

        void SetCommand(Command command);

        void SetApplicationChannelList(List<ApplicationChannel> applicationChannels);
    }
}
