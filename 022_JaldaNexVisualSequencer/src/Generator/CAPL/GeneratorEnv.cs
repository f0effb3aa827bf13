/*
 * Collects everything one sequence's CAPL generation needs, both to look up and to share: the
 * component and sequence, bus-specific registries and deduplicated code fragments. Step workers
 * fill these through the Register methods, keyed by name. Each registry entry gathers every
 * StepWorkerInfo filed under the same name, so later generation can emit one handler, timer or
 * message variable per name and call each registered delegate. Output goes through a single
 * StreamWriter. CreateFile must run before Write, WriteLine or CloseFile, because the writer stays
 * null until then.
 */
namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using JaldaNex.VisualSequencer.Model;
    using JaldaNex.VisualSequencer.Syntax;
    using JaldaNex.VisualSequencerServices;
    using System.Text;

    /// <summary>
    /// Container class for all global sequence generation parameter
    /// </summary>
    internal class GeneratorEnv : IDisposable
    {
        /// <summary>
        /// Disposes only the writer; mWriter is assigned only by CreateFile, so disposing before a
        /// file was created does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.mWriter != null)
            {
                this.mWriter.Dispose();
            }
        }

        #region Construction

        /// <summary>
        /// Stores only the component and sequence; every registry starts empty and no output file
        /// is open yet.
        /// </summary>
        public GeneratorEnv(VisualSequencerComponent component, Sequence sequence)
        {
            this.mComponent = component;
            this.mSequence = sequence;
        }

        #endregion

        #region Internal Properties

        internal Sequence Sequence
        {
            get
            {
                return this.mSequence;
            }
        }

        internal VisualSequencerComponent Component
        {
            get
            {
                return this.mComponent;
            }
        }

        /// <summary>
        /// Read live from the component on each access rather than cached, so it always reflects
        /// the component's current Syntax.
        /// </summary>
        internal JaldaNex.VisualSequencer.Syntax.Syntax Syntax
        {
            get
            {
                return this.mComponent.Syntax;
            }
        }

        /// <summary>
        /// Registries like this one map a name to the StepWorkerInfo entries filed under it, in
        /// registration order; the getters hand out the live dictionaries, so callers can read or
        /// modify them directly.
        /// </summary>
        internal Dictionary<string, List<StepWorkerInfo>> SignalTimers
        {
            get
            {
                return this.mSignalTimers;
            }
        }

        /// <summary>
        /// Item1 is the channel number given with the first registration of a name and Item2 the
        /// StepWorkerInfo list; LinMessages and A429Messages use the same shape.
        /// </summary>
        internal Dictionary<string, Tuple<uint, List<StepWorkerInfo>>> CanMessages
        {
            get
            {
                return this.mCanMessages;
            }
        }

        internal Dictionary<string, List<StepWorkerInfo>> CanRawMessages
        {
            get
            {
                return this.mCanRawMessages;
            }
        }

        internal Dictionary<string, List<StepWorkerInfo>> CanMessageHandlers
        {
            get
            {
                return this.mCanMessageHandlers;
            }
        }

        internal Dictionary<string, List<StepWorkerInfo>> A429RawMessages
        {
            get
            {
                return this.mA429RawMessages;
            }
        }

        internal Dictionary<string, Tuple<uint, List<StepWorkerInfo>>> A429Messages
        {
            get
            {
                return this.mA429Messages;
            }
        }

        internal Dictionary<string, List<StepWorkerInfo>> A429MessageHandlers
        {
            get
            {
                return this.mA429MessageHandlers;
            }
        }

        internal Dictionary<string, List<StepWorkerInfo>> A429MessageTimers
        {
            get
            {
                return this.mA429MessageTimers;
            }
        }

        internal Dictionary<string, Tuple<uint, List<StepWorkerInfo>>> LinMessages
        {
            get
            {
                return this.mLinMessages;
            }
        }

        internal Dictionary<string, List<StepWorkerInfo>> LinMessageHandlers
        {
            get
            {
                return this.mLinMessageHandlers;
            }
        }

        internal Dictionary<string, List<StepWorkerInfo>> CanMessageTimers
        {
            get
            {
                return this.mCanMessageTimers;
            }
        }

        internal Dictionary<string, List<StepWorkerInfo>> LinMessageTimers
        {
            get
            {
                return this.mLinMessageTimers;
            }
        }

        /// <summary>
        /// Keyed by the name StepWorker.MakeGlobalGmlanMsgVarName builds from namespace and source
        /// id; the tuple holds channel, namespace, source id and the StepWorkerInfo list.
        /// </summary>
        internal Dictionary<string, Tuple<uint, string, int, List<StepWorkerInfo>>> GmlanMessages
        {
            get
            {
                return this.mGmlanMessages;
            }
        }

        internal Dictionary<string, List<StepWorkerInfo>> GmlanMessageHandlers
        {
            get
            {
                return this.mGmlanMessageHandlers;
            }
        }


        internal Dictionary<string, List<StepWorkerInfo>> SetObjectFunctions
        {
            get
            {
                return this.mSetObjectFunctions;
            }
        }

        internal Dictionary<string, List<StepWorkerInfo>> ChangeHandlers
        {
            get
            {
                return this.mChangeHandlers;
            }
        }

        /// <summary>
        /// Plain strings kept unique by exact match, in first-registration order; filled only
        /// through RegisterChangeHandlerLine.
        /// </summary>
        internal List<string> ChangeHandlerLines
        {
            get
            {
                return this.mChangeHandlerLines;
            }
        }

        internal List<string> GlobalVariableDeclarations
        {
            get
            {
                return this.mGlobalVariableDeclarations;
            }
        }

        /// <summary>
        /// Delegates run later to emit global functions; unlike the string lists, adding the same
        /// delegate twice keeps both entries.
        /// </summary>
        internal List<WriteDelegate> GlobalFunctionDefinitions
        {
            get
            {
                return this.mGlobalFunctionDefinitions;
            }
        }

        /// <summary>
        /// Statements for the generated initialization, filled here by RegisterBusContext, each
        /// already indented by two spaces.
        /// </summary>
        internal List<string> MainInitStatements
        {
            get
            {
                return this.mMainInitStatements;
            }
        }

        #endregion

        #region Central place to control code generation for space, comments, and debugging

        /// <summary>
        /// Fixed to false regardless of sequence settings, so anything gated on it is constant for
        /// all generated code.
        /// </summary>
        internal bool CaplComments
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Fixed to true regardless of sequence settings.
        /// </summary>
        internal bool OptimizationForCompiler
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Enable other functions depending on context

        /// <summary>
        /// True only when the sequence runs in RT mode and also has the signal layer enabled; in
        /// any other mode the flag is ignored.
        /// </summary>
        internal bool UseIL
        {
            get
            {
                return this.Sequence.ExecMode == ISequenceStub.ExecMode.RT && this.Sequence.UseSignalLayer;
            }
        }

        /// <summary>
        /// The logging switches below share this rule: outside RT mode they all report false,
        /// whatever the sequence's own LogToFile and LogToWrite flags say.
        /// </summary>
        internal bool LogToFile
        {
            get
            {
                return this.Sequence.ExecMode == ISequenceStub.ExecMode.RT && this.Sequence.LogToFile;
            }
        }

        internal bool LogToWrite
        {
            get
            {
                return this.Sequence.ExecMode == ISequenceStub.ExecMode.RT && this.Sequence.LogToWrite;
            }
        }

        internal bool LogToWriteOrFile
        {
            get
            {
                return this.Sequence.ExecMode == ISequenceStub.ExecMode.RT && (this.Sequence.LogToWrite || this.Sequence.LogToFile);
            }
        }

        /// <summary>
        /// WriteWindowAvailable and BusyLoopSurveillance are true in every mode except Replay,
        /// while ResetOnStopMandatory is true only in Replay, so the first two always have the
        /// opposite value of the third.
        /// </summary>
        internal bool WriteWindowAvailable
        {
            get
            {
                return this.Sequence.ExecMode != ISequenceStub.ExecMode.Replay;
            }
        }

        internal bool ResetOnStopMandatory
        {
            get
            {
                return this.Sequence.ExecMode == ISequenceStub.ExecMode.Replay;
            }
        }

        internal bool BusyLoopSurveillance
        {
            get
            {
                return this.Sequence.ExecMode != ISequenceStub.ExecMode.Replay;
            }
        }
        #endregion


        #region Internal Methods
        /// <summary>
        /// The Register methods for the dictionaries follow one pattern: the first call for a name
        /// creates its entry, every call appends info, and identical infos are not merged.
        /// </summary>
        internal void RegisterSignalTimer(string name, StepWorkerInfo info)
        {
            // Creating the list on first use lets the indexer below rely on the key existing, so
            // it can never throw KeyNotFoundException.
            if (!this.mSignalTimers.ContainsKey(name))
            {
                this.mSignalTimers.Add(name, new List<StepWorkerInfo>());
            }

            this.mSignalTimers[name].Add(info);
        }

        /// <summary>
        /// Only the channel number of the first registration for a name is stored; later calls with
        /// a different channel append their info but leave Item1 unchanged.
        /// </summary>
        internal void RegisterCanMessage(string name, uint channelNumber, StepWorkerInfo info)
        {
            if (!this.mCanMessages.ContainsKey(name))
            {
                this.mCanMessages.Add(name, new Tuple<uint, List<StepWorkerInfo>>(channelNumber, new List<StepWorkerInfo>()));
            }

            this.mCanMessages[name].Item2.Add(info);
        }

        /// <summary>
        /// Two registrations with the same namespace and source id share one entry even if their
        /// channels differ; the first channel is kept.
        /// </summary>
        internal void RegisterGmlanMessage(string msgNamespace, int sourceId, uint channelNumber, StepWorkerInfo info)
        {
            string key = StepWorker.MakeGlobalGmlanMsgVarName(msgNamespace, sourceId);


            if (!this.mGmlanMessages.ContainsKey(key))
            {
                this.mGmlanMessages.Add(key, new Tuple<uint, string, int, List<StepWorkerInfo>>(channelNumber, msgNamespace, sourceId,new List<StepWorkerInfo>()));
            }

            this.mGmlanMessages[key].Item4.Add(info);
        }

        internal void RegisterCanRawMessage(string name, StepWorkerInfo info)
        {
            if (!this.mCanRawMessages.ContainsKey(name))
            {
                this.mCanRawMessages.Add(name, new List<StepWorkerInfo>());
            }

            this.mCanRawMessages[name].Add(info);
        }

        internal void RegisterA429RawMessage(string name, StepWorkerInfo info)
        {
            if (!this.mA429RawMessages.ContainsKey(name))
            {
                this.mA429RawMessages.Add(name, new List<StepWorkerInfo>());
            }

            this.mA429RawMessages[name].Add(info);
        }

        internal void RegisterA429Message(string name, uint channelNumber, StepWorkerInfo info)
        {
            if (!this.mA429Messages.ContainsKey(name))
            {
                this.mA429Messages.Add(name, new Tuple<uint, List<StepWorkerInfo>>(channelNumber, new List<StepWorkerInfo>()));
            }

            this.mA429Messages[name].Item2.Add(info);
        }

        internal void RegisterCanMessageHandler(string name, StepWorkerInfo info)
        {
            if (!this.mCanMessageHandlers.ContainsKey(name))
            {
                this.mCanMessageHandlers.Add(name, new List<StepWorkerInfo>());
            }

            this.mCanMessageHandlers[name].Add(info);
        }

        internal void RegisterGmlanMessageHandler(string name, StepWorkerInfo info)
        {
            if (!this.mGmlanMessageHandlers.ContainsKey(name))
            {
                this.mGmlanMessageHandlers.Add(name, new List<StepWorkerInfo>());
            }

            this.mGmlanMessageHandlers[name].Add(info);
        }

        internal void RegisterA429MessageHandler(string name, StepWorkerInfo info)
        {
            if (!this.mA429MessageHandlers.ContainsKey(name))
            {
                this.mA429MessageHandlers.Add(name, new List<StepWorkerInfo>());
            }

            this.mA429MessageHandlers[name].Add(info);
        }

        internal void RegisterCanMessageTimer(string name, StepWorkerInfo info)
        {
            if (!this.mCanMessageTimers.ContainsKey(name))
            {
                this.mCanMessageTimers.Add(name, new List<StepWorkerInfo>());
            }

            this.mCanMessageTimers[name].Add(info);
        }

        internal void RegisterA429MessageTimer(string name, StepWorkerInfo info)
        {
            if (!this.mA429MessageTimers.ContainsKey(name))
            {
                this.mA429MessageTimers.Add(name, new List<StepWorkerInfo>());
            }

            this.mA429MessageTimers[name].Add(info);
        }

        internal void RegisterLinMessage(string name, uint channelNumber, StepWorkerInfo info)
        {
            if (!this.mLinMessages.ContainsKey(name))
            {
                this.mLinMessages.Add(name, new Tuple<uint, List<StepWorkerInfo>>(channelNumber, new List<StepWorkerInfo>()));
            }

            this.mLinMessages[name].Item2.Add(info);
        }

        internal void RegisterLinMessageHandler(string name, StepWorkerInfo info)
        {
            if (!this.mLinMessageHandlers.ContainsKey(name))
            {
                this.mLinMessageHandlers.Add(name, new List<StepWorkerInfo>());
            }

            this.mLinMessageHandlers[name].Add(info);
        }

        internal void RegisterLinMessageTimer(string name, StepWorkerInfo info)
        {
            if (!this.mLinMessageTimers.ContainsKey(name))
            {
                this.mLinMessageTimers.Add(name, new List<StepWorkerInfo>());
            }

            this.mLinMessageTimers[name].Add(info);
        }

        internal void RegisterSetObjectFunction(string name, StepWorkerInfo info)
        {
            if (!this.mSetObjectFunctions.ContainsKey(name))
            {
                this.mSetObjectFunctions.Add(name, new List<StepWorkerInfo>());
            }

            this.mSetObjectFunctions[name].Add(info);
        }

        internal void RegisterChangeHandler(string name, StepWorkerInfo info)
        {
            if (!this.mChangeHandlers.ContainsKey(name))
            {
                this.mChangeHandlers.Add(name, new List<StepWorkerInfo>());
            }

            this.mChangeHandlers[name].Add(info);
        }

        /// <summary>
        /// Deduplication uses a linear Contains on exact text, so lines differing only in
        /// whitespace are kept separately.
        /// </summary>
        internal void RegisterChangeHandlerLine(string line)
        {
            if (!this.mChangeHandlerLines.Contains(line))
            {
                this.mChangeHandlerLines.Add(line);
            }
        }

        /// <summary>
        /// Same exact-text deduplication as for change handler lines; a declaration registered
        /// twice appears once, at its first position.
        /// </summary>
        internal void RegisterGlobalVariableDeclariation(string declarationString)
        {
            if (!this.mGlobalVariableDeclarations.Contains(declarationString))
            {
                this.mGlobalVariableDeclarations.Add(declarationString);
            }
        }

        /// <summary>
        /// Returns the generated variable name for a LIN channel and registers its declaration and
        /// initialization once, so repeated calls for the same channel add nothing new. Example:
        /// channel 2 gives "busContext_LIN_2", declared as "dword busContext_LIN_2=0;" and
        /// initialized with 2 | 0x50000 = 327682.
        /// </summary>
        internal string RegisterBusContext(string channelString)
        {
            ushort linChannel;
            // Any string GetLinChannel does not accept skips the whole block and ends in the
            // exception below, so non-LIN channels cannot get a bus context.
            if (Utils.GetLinChannel(channelString, out linChannel))
            {
                string ret = "busContext_LIN_" + linChannel;
                string strVarDecl = "dword " + ret + "=0;";
                if (!this.mGlobalVariableDeclarations.Contains(strVarDecl))
                {
                    this.mGlobalVariableDeclarations.Add(strVarDecl);
                }

                // The widening to uint has to come first, because the OR sets bits above the
                // 16-bit range of the ushort channel.
                uint ch = (uint)linChannel;
                ch |= 0x50000;
                string strVarInit = string.Format("  {0} = {1};", ret, ch);
                if (!this.mMainInitStatements.Contains(strVarInit))
                {
                    this.mMainInitStatements.Add(strVarInit);
                }

                return ret;
            }

            // Nothing has been registered at this point, so a failed call leaves the declaration
            // and init lists unchanged.
            throw new GeneratorException(string.Format("could not convert get channel from string \"{0}\"", channelString));
        }

        /// <summary>
        /// No duplicate check: each call adds one more delegate to run.
        /// </summary>
        internal void RegisterGlobalFunctionDefinition(WriteDelegate dele)
        {
            this.mGlobalFunctionDefinitions.Add(dele);
        }
        #endregion

        #region File Accessors
        /// <summary>
        /// Returns false instead of throwing on any failure while deleting or opening, and on
        /// failure mWriter is not replaced. The writer truncates the file and uses the platform's
        /// default encoding.
        /// </summary>
        internal bool CreateFile(string path)
        {
            try
            {
                // Deleting first means a file that cannot be removed, for example because it is
                // locked, makes the method return false before any writer is created.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                this.mWriter = new StreamWriter(path, false, Encoding.Default);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires a successful CreateFile first; mWriter is not set back to null, so Dispose
        /// later disposes the same writer again.
        /// </summary>
        internal void CloseFile()
        {
            this.mWriter.Close();
        }

        /// <summary>
        /// Copies the stream line by line through WriteLine, so every line ends with the writer's
        /// newline regardless of the source's line endings. Disposing the StreamReader also closes
        /// the passed stream, so callers cannot reuse it afterwards.
        /// </summary>
        internal void Write(System.IO.Stream strm)
        {
            using (StreamReader reader = new StreamReader(strm))
            {
                while (!reader.EndOfStream)
                {
                    this.WriteLine(reader.ReadLine());
                }
            }
        }

        /// <summary>
        /// Writes text without a line ending, so the next Write or WriteLine continues on the same
        /// line.
        /// </summary>
        internal void Write(string text)
        {
            this.mWriter.Write(text);
        }

        internal void WriteLine(string text)
        {
            this.mWriter.WriteLine(text);
        }
        #endregion

        #region Fields
        /// <summary>
        /// All registries are readonly and created with the instance, so they are never null and
        /// live exactly as long as this object.
        /// </summary>
        private readonly Dictionary<string, List<StepWorkerInfo>> mSignalTimers = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, Tuple<uint, List<StepWorkerInfo>>> mCanMessages = new Dictionary<string, Tuple<uint, List<StepWorkerInfo>>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mCanRawMessages = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mCanMessageHandlers = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mA429RawMessages = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, Tuple<uint, List<StepWorkerInfo>>> mA429Messages = new Dictionary<string, Tuple<uint, List<StepWorkerInfo>>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mA429MessageHandlers = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mA429MessageTimers = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, Tuple<uint, List<StepWorkerInfo>>> mLinMessages = new Dictionary<string, Tuple<uint, List<StepWorkerInfo>>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mLinMessageHandlers = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mCanMessageTimers = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mLinMessageTimers = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, Tuple<uint,string,int, List<StepWorkerInfo>>> mGmlanMessages = new Dictionary<string, Tuple<uint, string, int, List<StepWorkerInfo>>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mGmlanMessageHandlers = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mSetObjectFunctions = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly Dictionary<string, List<StepWorkerInfo>> mChangeHandlers = new Dictionary<string, List<StepWorkerInfo>>();
        private readonly List<string> mChangeHandlerLines = new List<string>();
        private readonly List<string> mGlobalVariableDeclarations = new List<string>();
        private readonly List<WriteDelegate> mGlobalFunctionDefinitions = new List<WriteDelegate>();
        private readonly List<string> mMainInitStatements = new List<string>();
        private readonly VisualSequencerComponent mComponent;
        private readonly Sequence mSequence;
        /// <summary>
        /// The only mutable field: null until CreateFile succeeds, and the only resource Dispose
        /// releases.
        /// </summary>
        private StreamWriter mWriter;
        #endregion
    }
}
