/*
 * Turns a visual sequence model into a CAPL program and writes it to a text file. Generate builds
 * one step worker per non-empty, active step. Each worker first registers its global objects in a
 * shared GeneratorEnv. The generator then writes the CAPL sections in a fixed order: the variables
 * block, the timer, message, set-object and change handlers, the global functions, the key
 * handler, AllSteps, MainBegin, MainEnd, the logging helpers, the helper functions, Main, and
 * finally an embedded helper resource. The step workers and the private Generate* methods all
 * write through that one GeneratorEnv. The registration pass runs before any section is written
 * because the later sections iterate the env's message, timer and handler collections. Any
 * exception is shown in a message box and turned into a false result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencerServices;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    /// <summary>
    /// Implementation of the generation of CAPL scripts.
    /// </summary>
    internal class GeneratorCAPL : IGenerator
    {
        #region Constants

        /// <summary>
        /// Name of the command "Set Raw A429 Word" to implement the specialization
        /// </summary>
        public const string CmdSetRawA429Word = "Set Raw A429 Word";

        #endregion

        /// <summary>
        /// Dispose any resources used by the GeneratorCAPL.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Generates the CAPL sequence to a file.
        /// </summary>
        /// <param name="component">Visual Sequencer component.</param>
        /// <param name="sequence">Visual Sequence model data.</param>
        /// <param name="path">Target file to write to.</param>
        /// <returns>true if successful, otherwise false.</returns>
        public bool Generate(VisualSequencerComponent component, Sequence sequence, string path)
        {
            // Both catch blocks below show the exception text in a message box and return false,
            // so a caller only ever sees the boolean and never an exception from generation.
            try
            {
                // The using block disposes the environment on every exit path, including the early
                // return when the file cannot be created and any exception caught further down.
                using (var genEnv = new GeneratorEnv(component, sequence))
                {
                    // Open file, write head
                    if (!genEnv.CreateFile(path))
                    {
                        // A failed file creation returns false without a message box; only
                        // exceptions get shown to the user.
                        return false;
                    }

                    // step workers
                    var numberOfSteps = 0U;
                    // Holds every created worker in step order. The per-step passes (registration,
                    // variables, main body, main end) iterate this list.
                    var stepWorkerList = new List<IStepWorker>();
                    // Keeps only the first worker seen for each command name, so per-command
                    // common definitions are written once no matter how many steps use that
                    // command.
                    var stepWorkerMap = new Dictionary<string, IStepWorker>();

                    // create step workers
                    foreach (var step in genEnv.Sequence.Steps)
                    {
                        // The counter advances before the empty and active checks, so each
                        // worker's number equals its step's 1-based position in the full sequence.
                        // For steps [empty, Wait, inactive Set, Check], Wait gets 2 and Check gets
                        // 4. These numbers later become the case labels in the generated handlers.
                        ++numberOfSteps;
                        // Empty steps get no worker and emit no CAPL code, but they still use up a
                        // step number.
                        if (!step.IsEmpty)
                        {
                            // Stays null when the step is inactive, which is how inactive steps
                            // are skipped below.
                            IStepWorker stepWorker = null;

                            // Inactive steps keep a null worker, so they add nothing to the list
                            // or the map.
                            if (step.Active)
                            {
                                // The match on the command text is an exact, case-sensitive string
                                // comparison. A command spelled differently from every label falls
                                // through to the default worker.
                                switch(step.Command)
                                {
                                    case "Break":
                                        stepWorker = new StepWorkerCAPLBreak(genEnv, numberOfSteps, step);
                                        break;
                                    case "Check":
                                        stepWorker = new StepWorkerCAPLCheck(genEnv, numberOfSteps, step);
                                        break;
                                    case "Comment":
                                        stepWorker = new StepWorkerCAPLComment(genEnv, numberOfSteps, step);
                                        break;
                                    case "Else":
                                        stepWorker = new StepWorkerCAPLElse(genEnv, numberOfSteps, step);
                                        break;
                                    case "Else If":
                                        stepWorker = new StepWorkerCAPLElseIf(genEnv, numberOfSteps, step);
                                        break;
                                    case "End If":
                                        stepWorker = new StepWorkerCAPLEndIf(genEnv, numberOfSteps, step);
                                        break;
                                    case "Exit":
                                        stepWorker = new StepWorkerCAPLExit(genEnv, numberOfSteps, step);
                                        break;
                                    case "If":
                                        stepWorker = new StepWorkerCAPLIf(genEnv, numberOfSteps, step);
                                        break;
                                    case "Map":
                                        stepWorker = new StepWorkerCAPLMap(genEnv, numberOfSteps, step);
                                        break;
                                    case "Repeat":
                                        stepWorker = new StepWorkerCAPLRepeat(genEnv, numberOfSteps, step);
                                        break;
                                    case "Repeat End":
                                        stepWorker = new StepWorkerCAPLRepeatEnd(genEnv, numberOfSteps, step);
                                        break;
                                    case "Replay":
                                        stepWorker = new StepWorkerCAPLReplay(genEnv, numberOfSteps, step);
                                        break;
                                    case "Control Replay Block":
                                        stepWorker = new StepWorkerCAPLReplayBlock(genEnv, numberOfSteps, step);
                                        break;
                                    case "Send CAN Frame":
                                        stepWorker = new StepWorkerCAPLSendCanFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "Send CAN Raw Frame":
                                        stepWorker = new StepWorkerCAPLSendCanRawFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "Send CAN Error Frame":
                                        stepWorker = new StepWorkerCAPLSendCanErrorFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "Send LIN Frame":
                                        stepWorker = new StepWorkerCAPLSendLinFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "LIN Control Scheduler":
                                        stepWorker = new StepWorkerCAPLSetLinScheduler(genEnv, numberOfSteps, step);
                                        break;
                                    case "LIN Send Sleep":
                                        stepWorker = new StepWorkerCAPLLinSendSleep(genEnv, numberOfSteps, step);
                                        break;
                                    case "LIN Send Wakeup":
                                        stepWorker = new StepWorkerCAPLLinSendWakeup(genEnv, numberOfSteps, step);
                                        break;
                                    case "Set":
                                        stepWorker = new StepWorkerCAPLSet(genEnv, numberOfSteps, step);
                                        break;
                                    case "Set CAN Raw Frame":
                                        stepWorker = new StepWorkerCAPLSetCanRawFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "Set CAN Cyclic Frame":
                                        stepWorker = new StepWorkerCAPLSetCanCyclicFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "Set CAN Cyclic Raw Frame":
                                        stepWorker = new StepWorkerCAPLSetCanCyclicRawFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "Set LIN Resp":
                                        stepWorker = new StepWorkerCAPLSetLinResp(genEnv, numberOfSteps, step);
                                        break;
                                    case "Wait":
                                        stepWorker = new StepWorkerCAPLWait(genEnv, numberOfSteps, step);
                                        break;
                                    case "Wait For":
                                        stepWorker = new StepWorkerCAPLWaitFor(genEnv, numberOfSteps, step);
                                        break;
                                    case "Wait For Key":
                                        stepWorker = new StepWorkerCAPLWaitForKey(genEnv, numberOfSteps, step);
                                        break;
                                    case "Wait For CAN Frame":
                                        stepWorker = new StepWorkerCAPLWaitForCanFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "Wait For CAN Raw Frame":
                                        stepWorker = new StepWorkerCAPLWaitForCanRawFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "Wait For LIN Frame":
                                        stepWorker = new StepWorkerCAPLWaitForLinFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "Write":
                                        stepWorker = new StepWorkerCAPLWrite(genEnv, numberOfSteps, step);
                                        break;
                                    case "Write Text":
                                        stepWorker = new StepWorkerCAPLWriteText(genEnv, numberOfSteps, step);
                                        break;
                                    case "Send Raw A429 Word":
                                        stepWorker = new StepWorkerCAPLSendA429RawMessage(genEnv, numberOfSteps, step);
                                        break;
                                    case "Send A429 Word":
                                        stepWorker = new StepWorkerCAPLSendA429Message(genEnv, numberOfSteps, step);
                                        break;
                                    case "Wait For Raw A429 Word":
                                        stepWorker = new StepWorkerCAPLWaitForA429RawMessage(genEnv, numberOfSteps, step);
                                        break;
                                    case "Set Raw Cyclic A429 Word":
                                        stepWorker = new StepWorkerCAPLSetA429CyclicRawMessage(genEnv, numberOfSteps, step);
                                        break;
                                    case "Set Cyclic A429 Word":
                                        stepWorker = new StepWorkerCAPLSetA429CyclicMessage(genEnv, numberOfSteps, step);
                                        break;
                                    // This case uses the class constant instead of a literal, so
                                    // it matches whatever text CmdSetRawA429Word holds.
                                    case CmdSetRawA429Word:
                                        stepWorker = new StepWorkerCAPLSetA429RawMessage(genEnv, numberOfSteps, step);
                                        break;
                                    case "Wait For A429 Word":
                                        stepWorker = new StepWorkerCAPLWaitForA429Message(genEnv, numberOfSteps, step);
                                        break;
                                    case "Send GMLAN Frame":
                                        stepWorker = new StepWorkerCAPLSendGmlanFrame(genEnv, numberOfSteps, step);
                                        break;
                                    case "Wait For GMLAN Frame":
                                        stepWorker = new StepWorkerCAPLWaitForGmlanFrame(genEnv, numberOfSteps, step);
                                        break;
                                    default:
                                        // Any command name not listed above, including an empty or
                                        // misspelled one, gets the default worker instead of
                                        // failing generation.
                                        stepWorker = new StepWorkerCAPLDefault(genEnv, numberOfSteps, step);
                                        break;
                                }
                            }

                            // In this loop stepWorker is null only for inactive steps, because
                            // every active step reaches a switch branch.
                            if (stepWorker != null)
                            {
                                stepWorkerList.Add(stepWorker);
                                // When the same command appears in several steps, the first step's
                                // worker represents that command in stepWorkerMap; later
                                // duplicates are left out of the map but stay in the list.
                                if (!stepWorkerMap.ContainsKey(step.Command))
                                {
                                    stepWorkerMap[step.Command] = stepWorker;
                                }
                            }
                        }
                    }


                    // Every worker registers before the variables block is written, so the env's
                    // message, timer, handler and declaration collections are complete when the
                    // code below iterates them.
                    foreach (var stepWorker in stepWorkerList)
                    {
                        // give the step worker the chance to register global objects
                        stepWorker.RegisterGlobalObjects();
                    }

                    // write sequence variables
                    genEnv.WriteLine("variables");
                    // Opens the CAPL variables section. Every declaration up to the matching
                    // closing brace further down must be written inside it.
                    genEnv.WriteLine("{");
                    genEnv.WriteLine("  // common definitions");
                    // gStepNumber is the selector for the generated message handlers, which switch
                    // on it to run only the code of the currently executing step.
                    genEnv.WriteLine("  long gStepNumber;");
                    // gStopRequest is checked at the top of every generated timer and message
                    // handler; a nonzero value makes the handler return at once.
                    genEnv.WriteLine("  long gStopRequest;");
                    // gWritePage is declared only when a write window exists; Main assigns it
                    // under the same condition.
                    if (genEnv.WriteWindowAvailable)
                    {
                        genEnv.WriteLine("  dword gWritePage;");
                    }

                    // gRepeatCnt is declared unconditionally for use inside loops in the step
                    // bodies.
                    genEnv.WriteLine("  long gRepeatCnt; // inside loops");
                    // Read into a local so it can be clipped before it is emitted as a CAPL
                    // constant.
                    var numberOfRepetitions = genEnv.Sequence.NumberOfRepetitions;

                    // CAPL only supports 32-bit signed int range, i.e. max. 2147483647 number of repetitions
                    // clip at this value if larger
                    if (numberOfRepetitions > Int32.MaxValue)
                    {
                        // Clips to the signed 32-bit maximum. For example, a requested 3000000000
                        // repetitions becomes 2147483647, while 500 passes through unchanged.
                        numberOfRepetitions = (uint)Int32.MaxValue;
                    }

                    // kNumberOfRepetitions is the upper bound of the while loop in the generated
                    // Main.
                    genEnv.WriteLine("  dword kNumberOfRepetitions = " + numberOfRepetitions + ";");

                    // The write buffers are declared only when output goes to the write window or
                    // a file. The DoubleToString helpers further down are emitted under the same
                    // LogToWriteOrFile condition.
                    if (genEnv.LogToWriteOrFile)
                    {
                        genEnv.WriteLine("  dword gLogFileHandle;");
                        genEnv.WriteLine("  char gWB[2048]; // write buffer for string formatting before writing to log");
                        genEnv.WriteLine("  char gWB2[2048];");
                        genEnv.WriteLine("  char gWBDateTime[200];");
                    }
                    // kWaitStep is emitted as a fixed 250.
                    genEnv.WriteLine("  const long kWaitStep = 250;");
                    genEnv.WriteLine("  long  gWaitForKeyActive;");
                    // These three hold the last status sent to the sequencer. Main seeds them with
                    // -12345 and the text "X" so that the first real report always differs from
                    // the stored values.
                    genEnv.WriteLine("  long  gLastReportedStep;");
                    genEnv.WriteLine("  long  gLastReportedStatus;");
                    genEnv.WriteLine("  char  gLastReportedText[2048];");
                    genEnv.WriteLine("");
                    genEnv.WriteLine("  // commands for step execution");
                    // Numbering of the step commands in the generated program; the meanings are
                    // given in the emitted comments.
                    genEnv.WriteLine("  const long kCommandNone   = 0;");
                    genEnv.WriteLine("  const long kCommandStart  = 1;  // perform step");
                    genEnv.WriteLine("  const long kCommandStop   = 2;  // abort step and sequence");
                    genEnv.WriteLine("  const long kCommandPause  = 3;  // breakpoint; halt before step");
                    genEnv.WriteLine("  // status of step/sequence");
                    // Status values used by the generated code. AllSteps returns kStatusStarted
                    // (1) on normal completion and kStatusError (0) when SequenceInit returns 0.
                    // Main repeats AllSteps only while it returns kStatusStarted.
                    genEnv.WriteLine("  const long kStatusError   = 0;");
                    genEnv.WriteLine("  const long kStatusStarted = 1;");
                    genEnv.WriteLine("  const long kStatusStopped = 2;");
                    genEnv.WriteLine("  const long kStatusPaused  = 3;");
                    genEnv.WriteLine("");
                    genEnv.WriteLine("  // unique handle of the sequence");
                    // The sequence handle is baked in as a literal, so the generated file is tied
                    // to the handle this model had at generation time.
                    genEnv.WriteLine("  dword gSequenceHandle = " + genEnv.Sequence.Handle + ";");
                    genEnv.WriteLine("");

                    // Iterates the per-command map, so each distinct command writes its common
                    // variables exactly once.
                    foreach (var stepWorker in stepWorkerMap.Values)
                    {
                        // give the step worker the chance to write common global variable definitions
                        stepWorker.WriteSectionVariablesCommon();
                    }

                    genEnv.WriteLine("");

                    // Iterates the full list, so each step can declare its own variables, in step
                    // order.
                    foreach (var stepWorker in stepWorkerList)
                    {
                        // give the step worker the chance to write global variable definitions
                        stepWorker.WriteSectionVariables();
                    }

                    genEnv.WriteLine("");

                    genEnv.WriteLine("  // global messages");

                    // Each key serves both as the CAPL message type name and, via
                    // MakeGlobalMsgVarName, as the source of the variable name. CAN and raw CAN
                    // entries both become plain "message" declarations.
                    foreach (var key in genEnv.CanMessages.Keys)
                    {
                        genEnv.WriteLine("" + "  message " + key + " " + StepWorker.MakeGlobalMsgVarName(key) + ";");
                    }

                    foreach (var key in genEnv.CanRawMessages.Keys)
                    {
                        genEnv.WriteLine("" + "  message " + key + " " + StepWorker.MakeGlobalMsgVarName(key) + ";");
                    }

                    // LIN entries use the linMessage type; otherwise they follow the same pattern
                    // as the CAN declarations above.
                    foreach (var key in genEnv.LinMessages.Keys)
                    {
                        genEnv.WriteLine("" + "  linMessage " + key + " " + StepWorker.MakeGlobalMsgVarName(key) + ";");
                    }

                    // Raw and decoded A429 entries both produce a429word variables built from the
                    // key in the same way.
                    foreach (var key in genEnv.A429RawMessages.Keys)
                    {
                        genEnv.WriteLine("" + "  a429word " + key + " " + StepWorker.MakeGlobalMsgVarName(key) + ";");
                    }

                    foreach (var key in genEnv.A429Messages.Keys)
                    {
                        genEnv.WriteLine("" + "  a429word " + key + " " + StepWorker.MakeGlobalMsgVarName(key) + ";");
                    }

                    // For GMLAN the key itself is the variable name. Item2 gives the declared type
                    // and Item3 the SA value placed in the initializer. Item1 is used only in
                    // MainBegin, as the channel.
                    foreach (var key in genEnv.GmlanMessages.Keys)
                    {
                        genEnv.WriteLine(
                            "" + "  gmlanMessage " + genEnv.GmlanMessages[key].Item2
                            + " " + key + " = {SA=" + genEnv.GmlanMessages[key].Item3 + "};");
                    }

                    genEnv.WriteLine("");
                    genEnv.WriteLine("  // message timers");

                    // Each message timer contributes two declarations, an msTimer and a long owner
                    // variable, both named from the same key.
                    foreach (var kvp in genEnv.CanMessageTimers)
                    {
                        GenerateTimerDefinition(genEnv, StepWorker.MakeGlobalMsgTimerVarName(kvp.Key), StepWorker.MakeGlobalMsgTimerOwnerStepVarName(kvp.Key));
                    }

                    foreach (var kvp in genEnv.LinMessageTimers)
                    {
                        GenerateTimerDefinition(genEnv, StepWorker.MakeGlobalMsgTimerVarName(kvp.Key), StepWorker.MakeGlobalMsgTimerOwnerStepVarName(kvp.Key));
                    }

                    foreach (var kvp in genEnv.A429MessageTimers)
                    {
                        GenerateTimerDefinition(genEnv, StepWorker.MakeGlobalMsgTimerVarName(kvp.Key), StepWorker.MakeGlobalMsgTimerOwnerStepVarName(kvp.Key));
                    }

                    genEnv.WriteLine("");
                    genEnv.WriteLine("  // signal timers");

                    // Signal timers follow the same two-declaration pattern but use the
                    // signal-specific name builders, so their names do not collide with message
                    // timer names.
                    foreach (var kvp in genEnv.SignalTimers)
                    {
                        GenerateTimerDefinition(genEnv, StepWorker.MakeGlobalSigTimerVarName(kvp.Key), StepWorker.MakeGlobalSigTimerOwnerStepVarName(kvp.Key));
                    }

                    genEnv.WriteLine("");
                    genEnv.WriteLine("  // global variables");

                    // Each collected declaration gets a two-space indent inside the variables
                    // block.
                    foreach (var line in genEnv.GlobalVariableDeclarations)
                    {
                        genEnv.WriteLine("  " + line);
                    }

                    genEnv.WriteLine("");
                    // Closes the variables section; everything written after this is a function or
                    // an event handler.
                    genEnv.WriteLine("}");
                    genEnv.WriteLine("");

                    // write timer and message handler definitions
                    foreach (var kvp in genEnv.CanMessageTimers)
                    {
                        // One "on timer" handler per timer key. The value is the list of step
                        // infos whose code is dispatched by the timer's owner variable.
                        GenerateTimerHandlerDefinition(genEnv, StepWorker.MakeGlobalMsgTimerVarName(kvp.Key), StepWorker.MakeGlobalMsgTimerOwnerStepVarName(kvp.Key), kvp.Value);
                    }
                    foreach (var kvp in genEnv.LinMessageTimers)
                    {
                        GenerateTimerHandlerDefinition(genEnv, StepWorker.MakeGlobalMsgTimerVarName(kvp.Key), StepWorker.MakeGlobalMsgTimerOwnerStepVarName(kvp.Key), kvp.Value);
                    }
                    foreach (var kvp in genEnv.A429MessageTimers)
                    {
                        GenerateTimerHandlerDefinition(genEnv, StepWorker.MakeGlobalMsgTimerVarName(kvp.Key), StepWorker.MakeGlobalMsgTimerOwnerStepVarName(kvp.Key), kvp.Value);
                    }
                    foreach (var kvp in genEnv.SignalTimers)
                    {
                        GenerateTimerHandlerDefinition(genEnv, StepWorker.MakeGlobalSigTimerVarName(kvp.Key), StepWorker.MakeGlobalSigTimerOwnerStepVarName(kvp.Key), kvp.Value);
                    }

                    // One CAPL event handler per message name. Each dispatches on gStepNumber so
                    // that only the current step's reaction runs.
                    foreach (var kvp in genEnv.CanMessageHandlers)
                    {
                        GenerateMessageHandlerDefinition(genEnv, "message", kvp.Key, kvp.Value);
                    }
                    foreach (var kvp in genEnv.GmlanMessageHandlers)
                    {
                        GenerateMessageHandlerDefinition(genEnv, "gmlanMessage", kvp.Key, kvp.Value);
                    }
                    foreach (var kvp in genEnv.LinMessageHandlers)
                    {
                        GenerateMessageHandlerDefinition(genEnv, "linMessage", kvp.Key, kvp.Value);
                    }
                    foreach (var kvp in genEnv.A429MessageHandlers)
                    {
                        GenerateMessageHandlerDefinition(genEnv, "a429word", kvp.Key, kvp.Value);
                    }
                    // Each entry becomes a void function that switches on its own owner-step
                    // global.
                    foreach (var kvp in genEnv.SetObjectFunctions)
                    {
                        GenerateSetObjectFunctionDefinition(genEnv, kvp.Key, kvp.Value);
                    }
                    // Change handlers run every contributing step's code in sequence, without a
                    // switch on the step number.
                    foreach (var kvp in genEnv.ChangeHandlers)
                    {
                        GenerateChangeHandlerDefinition(genEnv, kvp.Key, kvp.Value);
                    }
                    foreach (var fctDef in genEnv.GlobalFunctionDefinitions)
                    {
                        // These delegates write whole function definitions directly into the
                        // output at this point.
                        fctDef();
                    }

                    // write global key event handler
                    GenerateKeyHandlerDefinition(genEnv);

                    // write AllSteps() function with step commands
                    genEnv.WriteLine("long AllSteps()");
                    // AllSteps holds the straight-line body of one pass through the sequence and
                    // returns a status that Main uses to decide whether to repeat.
                    genEnv.WriteLine("{");

                    // The local r is declared for use by the step bodies written below.
                    genEnv.WriteLine("  long r;");

                    genEnv.WriteLine("  // global variables");

                    // These statements are written verbatim with no added indentation, unlike the
                    // global declarations, so each entry must carry its own indent.
                    foreach (var line in genEnv.MainInitStatements)
                    {
                        genEnv.WriteLine("" + line);
                    }

                    genEnv.WriteLine("");

                    // With this option the step bodies are wrapped in brace blocks that are closed
                    // and reopened periodically, splitting AllSteps into smaller scopes.
                    if (genEnv.OptimizationForCompiler)
                    {
                        genEnv.WriteLine("  {");
                    }

                    // Counts the top-level steps since the last split.
                    long countSteps = 0;
                    // Tracks how deeply the current step sits inside block commands; workers
                    // adjust it by reference.
                    long nestingLevel = 0;

                    // Runs before any step body; a zero result ends AllSteps with kStatusError,
                    // which also ends Main's repetition loop.
                    genEnv.WriteLine("  if(0 == SequenceInit())");
                    genEnv.WriteLine("    return kStatusError;");
                    genEnv.WriteLine("");
                    // Writes the execution code of every step in step order, so the CAPL runs the
                    // steps in the order they appear in the sequence.
                    foreach (var stepWorker in stepWorkerList)
                    {
                        // give the step worker the chance to write the execution body into main
                        stepWorker.WriteSectionMainBody();

                        // The nesting level is updated after the body is written, so the split
                        // check below sees the level after this step. Splits therefore happen only
                        // between steps that leave the code at top level.
                        if (genEnv.OptimizationForCompiler)
                        {
                            // if code for next step worker could be within the nesting level (if any)
                            // parse next step, split if step is not within active block anymore and has been blocked before
                            stepWorker.ModifyNestingLevel(ref nestingLevel);

                            // Steps inside an If or Repeat block never cause a split and are not
                            // counted, so a block opened in one scope is always closed in the same
                            // scope.
                            if (nestingLevel == 0) // split at top-level only
                            {
                                // Trace: the counter starts at 0 and the check runs after each
                                // body. The first split comes after the 22nd top-level step and
                                // later splits after every further 21, because the step that
                                // triggers a split is counted into the new block.
                                if (countSteps > 20) // at least 20 steps to avoid very short blocks, arbitrary choice
                                {
                                    // split block structure
                                    countSteps = 0;
                                    genEnv.WriteLine("  }");
                                    genEnv.WriteLine("  {");
                                }
                                // Counts this top-level step toward the next split.
                                ++countSteps;
                            }
                        }
                    }
                    // Closes whichever block is still open; every opening brace written above gets
                    // exactly one closing brace.
                    if (genEnv.OptimizationForCompiler)
                    {
                        genEnv.WriteLine("  }");
                    }

                    genEnv.WriteLine("");

                    // if the sequence has been started to run indefinitely do not execute step past the last step
                    if (genEnv.Sequence.RunUntilMeasurementStop)
                    {
                        // in debug mode report the position behind the last step as started
                        if (genEnv.Sequence.DebugMode)
                        {
                            // Reports the position just past the last step as started. With 5
                            // steps the generated call reports step 6, marking that all steps are
                            // done while the sequence keeps running.
                            genEnv.WriteLine("  VisualSequencerReportStatusIfChanged(" + (genEnv.Sequence.Steps.Count + 1) + ", kStatusStarted, \"\");");
                        }

                        // sanity check: wait maximum for int32 (~25 days) to avoid running into CAPL abort 
                        // due to busy-waiting for too long (runs out of time for executing other basic processes)
                        genEnv.WriteLine("  if(2==DoWaitDebug(" + Int32.MaxValue + "))");
                        // A result of 2 from DoWaitDebug makes AllSteps return 2, which equals
                        // kStatusStopped, so Main's while loop ends instead of repeating.
                        genEnv.WriteLine("    return 2;");
                        genEnv.WriteLine("");
                    }

                    // Normal completion returns kStatusStarted so that Main runs another pass
                    // until the repetition limit is reached.
                    genEnv.WriteLine("  return kStatusStarted;");

                    genEnv.WriteLine("}");
                    genEnv.WriteLine("");

                    // write 'main' function
                    genEnv.WriteLine("void MainBegin()");
                    // MainBegin is called once from Main before the repetition loop. It sets
                    // message channels and opens the log file.
                    genEnv.WriteLine("{");

                    // need to (re-)init the message channels of the message objects
                    foreach (var kvp in genEnv.CanMessages)
                    {
                        // Sets the channel of each global CAN message object from Item1 of its
                        // entry.
                        var objectVar = StepWorker.MakeGlobalMsgVarName(kvp.Key);
                        genEnv.WriteLine("  " + objectVar + ".MsgChannel = " + kvp.Value.Item1 + ";");
                    }
                    foreach (var kvp in genEnv.GmlanMessages)
                    {
                        var objectVar = kvp.Key;
                        // GMLAN objects are addressed by the key directly, matching how they were
                        // declared in the variables block.
                        genEnv.WriteLine("  " + objectVar + ".MsgChannel = " + kvp.Value.Item1 + ";");
                    }
                    foreach (var kvp in genEnv.A429Messages)
                    {
                        var objectVar = StepWorker.MakeGlobalMsgVarName(kvp.Key);
                        genEnv.WriteLine("  " + objectVar + ".MsgChannel = " + kvp.Value.Item1 + ";");
                    }
                    foreach (var kvp in genEnv.LinMessages)
                    {
                        var objectVar = StepWorker.MakeGlobalMsgVarName(kvp.Key);
                        genEnv.WriteLine("  " + objectVar + ".MsgChannel = " + kvp.Value.Item1 + ";");
                    }

                    // A rooted log path is split into a directory, passed to setWritePath, and a
                    // bare file name for openFileWrite; a relative path is passed through
                    // unchanged.
                    if (genEnv.LogToFile)
                    {
                        string logfilename;
                        if (Path.IsPathRooted(genEnv.Sequence.LogFile))
                        {
                            // Combining the root with the directory name yields the full
                            // directory. For C:\logs\run.csv the root is C:\ and the directory
                            // name is C:\logs, so the result is C:\logs.
                            var directory = Path.Combine(Path.GetPathRoot(genEnv.Sequence.LogFile) ?? string.Empty, Path.GetDirectoryName(genEnv.Sequence.LogFile) ?? string.Empty);
                            // Doubles backslashes because the text is emitted inside a CAPL string
                            // literal: C:\logs becomes C:\\logs.
                            directory = directory.Replace(@"\", @"\\");
                            genEnv.WriteLine("  setWritePath(\"" + directory + "\");");
                            logfilename = Path.GetFileName(genEnv.Sequence.LogFile);
                        }
                        else
                        {
                            logfilename = genEnv.Sequence.LogFile;
                        }
                        // Path.GetFileName returns null for a null path, and a null LogFile can
                        // also arrive through the relative branch. Either way the name becomes
                        // empty instead of failing on Replace.
                        if (logfilename == null)
                        {
                            logfilename = string.Empty;
                        }
                        // The file name is escaped the same way as the directory before being
                        // embedded in the generated CAPL string.
                        logfilename = logfilename.Replace(@"\", @"\\");
                        genEnv.WriteLine("  gLogFileHandle = openFileWrite(\"" + logfilename + "\", 0);");
                        // A zero handle means the open failed. The generated code then prints an
                        // error naming the sequence and file, and the later file writes are
                        // skipped by their own zero checks.
                        genEnv.WriteLine("  if(0 == gLogFileHandle)");
                        genEnv.WriteLine("    WriteLineEx(gWritePage, 3, \"Visual Sequence '" + genEnv.Sequence.Name + "': Unable to open log file '" + logfilename + "'\");");
                    }

                    genEnv.WriteLine("");
                    genEnv.WriteLine("}");
                    genEnv.WriteLine("");

                    // write MainEnd function
                    genEnv.WriteLine("void MainEnd()");
                    // MainEnd runs once after Main's loop ends, whether through completion, a
                    // stop, an error status or the busy-loop break.
                    genEnv.WriteLine("{");

                    // Each step first writes its own cleanup code, before the generic message
                    // resets and timer cancellations below.
                    foreach (var stepWorker in stepWorkerList)
                    {
                        stepWorker.WriteSectionMainEnd();
                    }

                    genEnv.WriteLine("");
                    // Resets the message objects to a neutral state so a later run does not start
                    // with data left from this one.
                    if (genEnv.ResetOnStopMandatory)
                    {
                        // need to reset the message channels
                        foreach (var key in genEnv.CanMessages.Keys)
                        {
                            var varMsg = StepWorker.MakeGlobalMsgVarName(key);
                            // CAN messages get their DLC restored from the message type's own
                            // definition and their first eight data bytes cleared through
                            // qword(0).
                            genEnv.WriteLine("  " + varMsg + ".DLC = " + key + ".DLC;");
                            genEnv.WriteLine("  " + varMsg + ".qword(0) = 0;");
                        }
                        foreach (var key in genEnv.CanRawMessages.Keys)
                        {
                            var varMsg = StepWorker.MakeGlobalMsgVarName(key);
                            // Raw CAN messages have no defined length, so their DLC is set to 0
                            // and the first eight bytes are cleared.
                            genEnv.WriteLine("  " + varMsg + ".DLC = 0;");
                            genEnv.WriteLine("  " + varMsg + ".qword(0) = 0;");
                        }
                        foreach (var key in genEnv.A429Messages.Keys)
                        {
                            var varMsg = StepWorker.MakeGlobalMsgVarName(key);
                            // For A429 words, bytes 1 to 3 are zeroed and byte 0 is left as it is.
                            genEnv.WriteLine("  " + varMsg + ".byte(1) = 0;");
                            genEnv.WriteLine("  " + varMsg + ".byte(2) = 0;");
                            genEnv.WriteLine("  " + varMsg + ".byte(3) = 0;");
                        }
                        foreach (var key in genEnv.A429RawMessages.Keys)
                        {
                            var varMsg = StepWorker.MakeGlobalMsgVarName(key);
                            // Raw A429 words are cleared the same way as the decoded ones above.
                            genEnv.WriteLine("  " + varMsg + ".byte(1) = 0;");
                            genEnv.WriteLine("  " + varMsg + ".byte(2) = 0;");
                            genEnv.WriteLine("  " + varMsg + ".byte(3) = 0;");
                        }
                        // no channel reset for GMLAN messages as these are fixed in size and channel

                        genEnv.WriteLine("");
                    }

                    // stop timers running
                    genEnv.WriteLine("  // stop all timers");
                    // Every message and signal timer is cancelled so no "on timer" handler fires
                    // after the sequence ends; the owner variables are left unchanged.
                    foreach (var key in genEnv.CanMessageTimers.Keys)
                    {
                        var varTimer = StepWorker.MakeGlobalMsgTimerVarName(key);
                        genEnv.WriteLine("  cancelTimer(" + varTimer + ");");
                    }
                    foreach (var key in genEnv.LinMessageTimers.Keys)
                    {
                        var varTimer = StepWorker.MakeGlobalMsgTimerVarName(key);
                        genEnv.WriteLine("  cancelTimer(" + varTimer + ");");
                    }
                    foreach (var key in genEnv.A429MessageTimers.Keys)
                    {
                        var varTimer = StepWorker.MakeGlobalMsgTimerVarName(key);
                        genEnv.WriteLine("  cancelTimer(" + varTimer + ");");
                    }
                    foreach (var key in genEnv.SignalTimers.Keys)
                    {
                        var varTimer = StepWorker.MakeGlobalSigTimerVarName(key);
                        genEnv.WriteLine("  cancelTimer(" + varTimer + ");");
                    }

                    genEnv.WriteLine("");

                    // The file is closed only when the open in MainBegin succeeded, mirroring the
                    // zero check there.
                    if (genEnv.LogToFile)
                    {
                        genEnv.WriteLine("  if(0 != gLogFileHandle)");
                        genEnv.WriteLine("    fileClose(gLogFileHandle);");
                    }

                    genEnv.WriteLine("");
                    genEnv.WriteLine("}");
                    genEnv.WriteLine("");

                    // write DoubleToString and CurrentTimeToStringInS for logging
                    if (genEnv.LogToWriteOrFile)
                    {
                        // The precision comes from the sequence settings. With CSVDecimalPlaces 3
                        // the format becomes "%.3f", so 1.5 is written as 1.500.
                        genEnv.WriteLine("DoubleToString(char buf[], double v)");
                        genEnv.WriteLine("{");
                        genEnv.WriteLine("  snprintf(buf, elcount(buf), \"%." + genEnv.Sequence.CSVDecimalPlaces + "f\", v);");
                        genEnv.WriteLine("}");
                        genEnv.WriteLine("");
                        genEnv.WriteLine("DoubleToStringReplaceDecSep(char buf[], double v)");
                        genEnv.WriteLine("{");
                        genEnv.WriteLine("  DoubleToString(buf, v);");
                        // The separator replacement is generated only for a non-dot symbol. With
                        // "," the value 1.500 becomes 1,500; with "." the function just formats.
                        if (genEnv.Sequence.CSVDecimalSymbol != ".")
                        {
                            genEnv.WriteLine("    str_replace(buf, \".\", \"" + genEnv.Sequence.CSVDecimalSymbol + "\");");
                        }

                        genEnv.WriteLine("}");
                        genEnv.WriteLine("");
                        genEnv.WriteLine("CurrentTimeToStringInS(char buf[])");
                        genEnv.WriteLine("{");
                        // Converts the nanosecond clock to seconds with six decimals. For example
                        // 1234567890 ns gives 1.234568.
                        genEnv.WriteLine("  snprintf(buf, elcount(buf), \"%8.6f\", timenowns() / 1.0e9);");
                        genEnv.WriteLine("}");
                        genEnv.WriteLine("");
                        genEnv.WriteLine("CurrentTimeToStringInSReplaceDecSep(char buf[])");
                        genEnv.WriteLine("{");
                        genEnv.WriteLine("  CurrentTimeToStringInS(buf);");
                        // Uses the same separator rule as the number helper, so time stamps and
                        // values in the log share one decimal symbol.
                        if (genEnv.Sequence.CSVDecimalSymbol != ".")
                        {
                            genEnv.WriteLine("  str_replace(buf, \".\", \"" + genEnv.Sequence.CSVDecimalSymbol + "\");");
                        }

                        genEnv.WriteLine("}");
                        genEnv.WriteLine("");
                    }

                    // The helper functions are written before Main, after the logging helpers they
                    // may call.
                    GenerateHelper(genEnv);

                    // Main is written last among the generated functions; the embedded helper
                    // resource is appended after it.
                    GenerateMain(genEnv);

                    // copy the helper code from the embedded resource file to the generated code
                    genEnv.Write(Assembly.GetAssembly(GetType()).GetManifestResourceStream("JaldaNex.VisualSequencer.Resources.GeneratorCAPLHelper.txt"));

                    // close the file
                    genEnv.CloseFile();
                }

            }
            catch (GeneratorException ex)
            {
                // A GeneratorException is handled exactly like any other exception: its full text
                // is shown and false is returned.
                MessageBox.Show(ex.ToString(), "Visual Sequencer Error");
                return false;
            }
            catch (Exception ex)
            {
                // Catches everything else as well, including I/O failures and errors from the step
                // workers, so Generate never throws.
                MessageBox.Show(ex.ToString(), "Visual Sequencer Error");
                return false;
            }

            // Reached only when every section, including the embedded helper text, was written and
            // the file was closed.
            return true;
        }

        /// <summary>
        /// Writes the main function in the CAPL program.
        /// </summary>
        /// <param name="env"></param>
        private void GenerateMain(GeneratorEnv env)
        {

            // Main resets the run state, calls MainBegin, runs AllSteps repeatedly, reports the
            // stop and calls MainEnd.
            env.WriteLine("void Main()");
            env.WriteLine("{");
            env.WriteLine("  long result;");
            env.WriteLine("  dword repetitions;");
            // These locals and the checks inside the loop are emitted only when busy-loop
            // surveillance is enabled.
            if (env.BusyLoopSurveillance)
            {
                env.WriteLine("  int64 timeLoopPrev;");
                env.WriteLine("  int64 timeLoopNow;");
                env.WriteLine("  dword cntTimeEqual;");
                env.WriteLine("  timeLoopNow = 0LL;");
                env.WriteLine("  cntTimeEqual = 0LL;");
            }
            env.WriteLine("  gStopRequest = 0;");
            // The -12345 values mark "nothing reported yet", so the first status report is never
            // suppressed as unchanged.
            env.WriteLine("  gLastReportedStep = -12345;");
            env.WriteLine("  gLastReportedStatus = -12345;");
            // Seeds the stored text with "X" so that a first report with empty text still counts
            // as a change.
            env.WriteLine("  gLastReportedText[0] = 'X'; gLastReportedText[1] = 0;");
            if (env.WriteWindowAvailable)
            {
                env.WriteLine("  // get write window handle");
                // The write page handle is fetched before MainBegin, which may use it to report a
                // failed log file open.
                env.WriteLine("  gWritePage = VisualSequencerGetProperty(gSequenceHandle, 0, 1);");
            }
            // MainBegin runs once, before the first pass, not once per repetition.
            env.WriteLine("  MainBegin();");
            env.WriteLine("  // do a loop (if periodic replay of the sequence)");
            env.WriteLine("  result = kStatusStarted;");
            env.WriteLine("  repetitions = 0;");
            // The loop repeats while AllSteps returns kStatusStarted and the repetition count is
            // below the limit. With kNumberOfRepetitions 3 there are at most three passes; with 0
            // AllSteps never runs.
            env.WriteLine("  while((result == kStatusStarted) && (repetitions < kNumberOfRepetitions))");
            env.WriteLine("  {");
            env.WriteLine("    result = AllSteps();");
            // The counter rises by 1 for each pass in which the clock did not advance since the
            // previous pass and falls by 1 for each pass in which it did. Reaching 100 ends the
            // loop, so 100 consecutive passes with no elapsed time stop the replay.
            if (env.BusyLoopSurveillance)
            {
                env.WriteLine("    timeLoopNow = timeNowInt64();");
                env.WriteLine("    if(timeLoopNow > timeLoopPrev)");
                env.WriteLine("    {");
                env.WriteLine("      if(cntTimeEqual > 0)");
                env.WriteLine("        --cntTimeEqual;");
                env.WriteLine("    }");
                env.WriteLine("    else");
                env.WriteLine("    {");
                env.WriteLine("      ++cntTimeEqual;");
                env.WriteLine("      if(cntTimeEqual >= 100)");
                env.WriteLine("      {");
                env.WriteLine("          // busy loop detected");
                if (env.WriteWindowAvailable)
                {
                    // The warning is emitted only when a write window exists; the break below is
                    // emitted either way.
                    env.WriteLine("        writeLineEx(gWritePage, 3, \"Busy loop caused by periodically replayed sequence terminated after %d repetitions! Please insert commands with waiting time > 0 ms.\", repetitions);");
                }
                env.WriteLine("        break;");
                env.WriteLine("      }");
                env.WriteLine("    }");
                env.WriteLine("    timeLoopPrev = timeLoopNow;");
            }
            env.WriteLine("    ++repetitions;");
            env.WriteLine("  }");
            env.WriteLine("  ");
            // Reports the last step number with kStatusStopped once the loop has ended for any
            // reason.
            env.WriteLine("  VisualSequencerReportStatusIfChanged(gStepNumber, kStatusStopped, \"\");");
            // MainEnd follows the final report so that step cleanup, message resets, timer
            // cancellation and file closing run after every kind of loop exit.
            env.WriteLine("  MainEnd();");
            env.WriteLine("}");
        }

        /// <summary>
        /// Writes the declarations for a timer and its owner variable.
        /// </summary>
        /// <param name="env">Current generation environment.</param>
        /// <param name="timerName">Name of the timer (transport message).</param>
        /// <param name="timerOwnerVarName">Name of the timer owner variable (for signal timers: global signal name).</param>
        private void GenerateTimerDefinition(
            GeneratorEnv env,
            string timerName,
            string timerOwnerVarName)
        {
            // Called only while the variables section is open, so both declarations land inside
            // it. The owner variable records which step currently owns the timer.
            env.WriteLine("  msTimer " + timerName + ";");
            env.WriteLine("  long    " + timerOwnerVarName + ";");
        }

        /// <summary>
        /// Writes the on timer definition.
        /// </summary>
        /// <param name="env">Current generation environment.</param>
        /// <param name="timerName">Name of the timer (transport message).</param>
        /// <param name="timerOwnerVarName">Name of the timer owner variable (for signal timers: global signal name).</param>
        /// <param name="infoList">List of StepWorkerInfos containing the on timer functionality</param>
        private void GenerateTimerHandlerDefinition(
            GeneratorEnv env,
            string timerName,
            string timerOwnerVarName,
            IEnumerable<StepWorkerInfo> infoList)
        {
            // When the timer fires, the generated handler does nothing if a stop was requested.
            // Otherwise it runs the code of the step whose number is stored in the owner variable.
            env.WriteLine("on timer " + timerName);
            env.WriteLine("{");
            env.WriteLine("  if(gStopRequest != 0)");
            env.WriteLine("    return;");
            env.WriteLine("  // function to be executed depending on the timer owner");
            env.WriteLine("  switch(" + timerOwnerVarName + ")");
            env.WriteLine("  {");
            foreach (var info in infoList)
            {
                // Infos without a delegate get no case label, so expiries owned by those steps
                // fall into the empty default branch.
                if (info.WriteDelegate != null)
                {
                    // The case label is the worker's step number, the same 1-based position
                    // assigned in Generate, which keeps the labels unique.
                    env.WriteLine("    case " + info.StepWorker.StepNumber + ":");
                    env.WriteLine("    {");

                    // The delegate writes its code between the case label and the break emitted
                    // around it.
                    info.WriteDelegate();

                    env.WriteLine("      break;");
                    env.WriteLine("    }");
                }
            }
            env.WriteLine("    default:");
            env.WriteLine("      break;");
            env.WriteLine("  }");
            env.WriteLine("}");
            env.WriteLine("");
        }

        /// <summary>
        /// Writes the declarations for a CAPL message handler definition.
        /// </summary>
        /// <param name="env"></param>
        /// <param name="msgType"></param>
        /// <param name="msgName"></param>
        /// <param name="infoList"></param>
        private void GenerateMessageHandlerDefinition(
            GeneratorEnv env,
            string msgType,
            string msgName,
            List<StepWorkerInfo> infoList)
        {
            // The handler header combines the CAPL event type and the message name.
            env.WriteLine("on " + msgType + " " + msgName);
            env.WriteLine("{");

            // Only the first info's object detail decides the channel filter. An empty list would
            // throw here, which Generate then reports as a failure.
            if (msgType == "linMessage")
            {
                // filter incoming responses by application channel
                var stepInfo = infoList[0];
                var appChns = env.Component.GetApplicationChannels(stepInfo.StepWorker.Step.ObjectDetail);
                var filter = "";
                if (appChns.Count > 0)
                {
                    foreach (var appChn in appChns)
                    {
                        if (appChn.BusType == BusType.Bus_LIN)
                        {
                            var ccchn = appChn.ChannelNumber;
                            // A wildcard channel is treated as channel 1 in the filter.
                            if (ccchn == ApplicationChannel.CHANNEL_WILDCARD)
                            {
                                ccchn = 1U;
                            }
                            if (!string.IsNullOrEmpty(filter))
                            {
                                filter += " && ";
                            }
                            // Conditions are joined with &&. For LIN channels 1 and 2 the result
                            // is "this.MsgChannel != 1 && this.MsgChannel != 2", so a frame is
                            // ignored unless it arrives on one of the configured channels.
                            filter += string.Format("this.MsgChannel != {0}", ccchn);
                        }
                    }
                }
                // Without any LIN application channel no filter is emitted, and frames from all
                // channels reach the step code.
                if (!string.IsNullOrEmpty(filter))
                {
                    env.WriteLine(string.Format("  if ({0})", filter));
                    env.WriteLine("  {");
                    env.WriteLine("    return;");
                    env.WriteLine("  }");
                    env.WriteLine("");
                }
            }

            env.WriteLine("  if(gStopRequest != 0)");
            env.WriteLine("    return;");
            env.WriteLine("  ");
            env.WriteLine("  // function to be executed depending on the step");
            // Switching on gStepNumber makes the message react only while its step is the one
            // currently executing; in all other steps the default branch does nothing.
            env.WriteLine("  switch(gStepNumber)");
            env.WriteLine("  {");
            foreach (var info in infoList)
            {
                if (info.WriteDelegate != null)
                {
                    env.WriteLine("    case " + info.StepWorker.StepNumber + ":");
                    env.WriteLine("    {");

                    info.WriteDelegate();

                    env.WriteLine("      break;");
                    env.WriteLine("    }");
                }
            }
            env.WriteLine("    default:");
            env.WriteLine("      break;");
            env.WriteLine("  }");
            env.WriteLine("}");
            env.WriteLine("");
        }

        /// <summary>
        /// Generates a function that replaces expression text variables and optionally writes text to a window.
        /// </summary>
        /// <param name="env"></param>
        /// <param name="name"></param>
        /// <param name="infoList"></param>
        private void GenerateSetObjectFunctionDefinition(
            GeneratorEnv env,
            string name,
            IEnumerable<StepWorkerInfo> infoList)
        {
            // Produces a parameterless void function named after the key, dispatching on an
            // owner-step global.
            env.WriteLine("void " + name + "()");
            env.WriteLine("{");

            env.WriteLine("  // function to be executed depending on the function owner");
            // The selector is the global gOwnerStep_ followed by the function name, which the
            // variables block has to declare for the generated program to compile.
            env.WriteLine("  switch(gOwnerStep_" + name + ")");
            env.WriteLine("  {");
            foreach (var info in infoList)
            {
                // As in the other dispatchers, only infos that have a delegate get a case.
                if (info.WriteDelegate != null)
                {
                    env.WriteLine("    case " + info.StepWorker.StepNumber + ":");
                    env.WriteLine("    {");

                    info.WriteDelegate();

                    env.WriteLine("      break;");
                    env.WriteLine("    }");
                }
            }
            env.WriteLine("    default:");
            env.WriteLine("      break;");
            env.WriteLine("  }");
            env.WriteLine("}");
            env.WriteLine("");
        }

        /// <summary>
        /// Generates a change handler that executes all step workers.
        /// </summary>
        /// <param name="env"></param>
        /// <param name="name"></param>
        /// <param name="infoList"></param>
        private void GenerateChangeHandlerDefinition(
            GeneratorEnv env,
            string name,
            IEnumerable<StepWorkerInfo> infoList)
        {
            // The name is written verbatim as the whole handler header, so it must already be a
            // complete CAPL event header.
            env.WriteLine(name);
            env.WriteLine("{");

            // ChangeHandlerLines is shared across handlers and is cleared first, so lines
            // collected for an earlier handler do not appear in this one.
            env.ChangeHandlerLines.Clear();

            // The delegates here are expected to append to ChangeHandlerLines; the collected lines
            // are written afterwards in one block between the braces.
            foreach (var info in infoList)
            {
                if (info.WriteDelegate != null)
                {
                    info.WriteDelegate();
                }
            }

            // Every contributing step's lines end up in one handler body with no switch on the
            // step number, so all of them run on each change.
            foreach (var line in env.ChangeHandlerLines)
            {
                env.WriteLine(line);
            }

            env.WriteLine("}");
            env.WriteLine("");
        }


        /// <summary>
        /// Writes code for a global key event handler (if required).
        /// </summary>
        /// <param name="env">Current generation environment</param>
        private void GenerateKeyHandlerDefinition(GeneratorEnv env)
        {
            // With no key configured, no key handler is generated at all.
            if (string.IsNullOrEmpty(env.Sequence.WaitForKeyKey))
            {
                return;
            }

            string key;
            // A single character is quoted as a CAPL character literal, so a becomes 'a'. A longer
            // name such as F1 is written bare.
            if (env.Sequence.WaitForKeyKey.Length == 1)
            {
                key = "'" + env.Sequence.WaitForKeyKey + "'";
            }
            else
            {
                key = env.Sequence.WaitForKeyKey;
            }

            env.WriteLine("on " + "key " + key);
            env.WriteLine("{");

            env.WriteLine("  int64 lasttime = 0xFFFFFFFFFFFFFFFFLL;");
            // The generated handler signals the key press with a text event only while a
            // wait-for-key step is active and only when the current time differs from the time
            // recorded in lasttime.
            env.WriteLine("  if((gWaitForKeyActive == 1) && (lasttime != timeNowInt64()))");
            env.WriteLine("  {");
            env.WriteLine("    TestSupplyTextEvent(\"TE\");");
            env.WriteLine("  }");

            // Records the handling time in lasttime for the comparison above.
            env.WriteLine("  lasttime = timeNowInt64();");
            env.WriteLine("}");
            env.WriteLine("");
        }

        /// <summary>
        /// Generates the helper code based on the current sequence configuration.
        /// </summary>
        /// <param name="env">Current generation environment</param>
        private void GenerateHelper(GeneratorEnv env)
        {
            // The generated function picks the sequencer query by execution mode: the
            // AtomicBlockStepwise mode uses the non-debug query, every other mode uses the debug
            // variant.
            env.WriteLine("long InternalGetPreStepCommandDebug()");
            env.WriteLine("{");
            env.WriteLine(env.Sequence.ExecMode ==
                          ISequenceStub.ExecMode.AtomicBlockStepwise
                              ? "  return VisualSequencerGetPreStepCommand(gSequenceHandle, gStepNumber);"
                              : "  return VisualSequencerGetPreStepCommandDebug(gSequenceHandle, gStepNumber);");
            env.WriteLine("}");
            env.WriteLine("");

            // Emitted only when logging goes to the write window; it prints the shared buffer gWB
            // to the write page.
            if (env.LogToWrite)
            {
                env.WriteLine("void WriteBufferToWrite()");
                env.WriteLine("{");
                env.WriteLine("  writeLineEx(gWritePage, 0, gWB);");
                env.WriteLine("}");
                env.WriteLine("");
            }
            // Emitted only when logging to a file. Writing is skipped when the log file failed to
            // open, and each buffer write is followed by a separate newline.
            if (env.LogToFile)
            {
                env.WriteLine("void WriteBufferToFile()");
                env.WriteLine("{");
                env.WriteLine("  if(0 != gLogFileHandle)");
                env.WriteLine("  {");
                env.WriteLine("    filePutString(gWB, elcount(gWB), gLogFileHandle);");
                env.WriteLine("    filePutString(\"\\n\", elcount(gWB), gLogFileHandle);");
                env.WriteLine("  }");
                env.WriteLine("}");
                env.WriteLine("");
            }
        }
    }
}
