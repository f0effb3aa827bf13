// Host stand-in: the runtime object of one visual sequence. It keeps the generated file, the breakpoints, the
// application channels and the last command, and reports the run state a command leads to; it executes nothing.
using System;
using System.Collections.Generic;
using JaldaNex;
using JaldaNex.VisualSequencerServices;

namespace HostStart.VisualSequencer022
{
    /// <summary>
    /// Keeps what the visual sequencer hands to the host.
    /// </summary>
    public class SequenceStub : ISequenceStub
    {
        public SequenceStub(uint handle)
        {
            Handle = handle;
            Name = "Sequence " + handle;
            ExecutionMode = ISequenceStub.ExecMode.Timer;
            NumberOfRepetitions = 1;
        }

        public event ISequenceStub.StatusEventHandler StatusChanged;
        public event EventHandler SequenceConfigChanged;
        public event EventHandler PreStart;
        public event EventHandler GenerateRequest;

        public uint Handle { get; private set; }
        public string Name { get; set; }
        public bool IsValid { get; set; }
        public bool IsActive { get { return true; } }
        public string ImportFile { get; set; }
        public ISequenceStub.ExecMode ExecutionMode { get; set; }
        public uint NumberOfRepetitions { get; set; }
        public bool StartOnMeasurementStart { get; set; }

        public string GeneratedFile { get; private set; }
        public string GenerateError { get; private set; }
        public List<int> Breakpoints { get; private set; }
        public List<ApplicationChannel> ApplicationChannels { get; private set; }
        public ISequenceStub.Command LastCommand { get; private set; }

        public void SetGeneratedFile(string fileName, string errorText)
        {
            GeneratedFile = fileName;
            GenerateError = errorText;
        }

        public void SetBreakpoints(List<int> breakpoints)
        {
            Breakpoints = breakpoints;
        }

        public void SetApplicationChannelList(List<ApplicationChannel> applicationChannels)
        {
            ApplicationChannels = applicationChannels;
        }

        /// <summary>
        /// A start asks for the script first (as the host does), then the stub reports the new run state; a start whose
        /// script was refused (no file) stays stopped.
        /// </summary>
        public void SetCommand(ISequenceStub.Command command)
        {
            LastCommand = command;
            ISequenceStub.Status status = ISequenceStub.Status.Stopped;
            if (command == ISequenceStub.Command.StartRun || command == ISequenceStub.Command.StartStepwise)
            {
                if (PreStart != null)
                {
                    PreStart(this, EventArgs.Empty);
                }
                if (GenerateRequest != null)
                {
                    GenerateRequest(this, EventArgs.Empty);
                }
                if (!string.IsNullOrEmpty(GeneratedFile))
                {
                    status = command == ISequenceStub.Command.StartRun ? ISequenceStub.Status.Running : ISequenceStub.Status.Paused;
                }
            }
            else if (command == ISequenceStub.Command.Pause)
            {
                status = ISequenceStub.Status.Paused;
            }
            if (StatusChanged != null)
            {
                StatusChanged(this, 0, status, string.Empty);
            }
        }

        /// <summary>
        /// Tells the sequence that the host changed its settings.
        /// </summary>
        public void RaiseSequenceConfigChanged()
        {
            if (SequenceConfigChanged != null)
            {
                SequenceConfigChanged(this, EventArgs.Empty);
            }
        }
    }
}
