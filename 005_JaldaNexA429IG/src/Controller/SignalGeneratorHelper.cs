/*
 * Turns a send item's signal generator settings into runtime commands.
 * CreateSignalGeneratorConfigurationCommands walks every signal of the item's frame. For each
 * signal that has a value generator, it queues a create command and then a state command, in that
 * order, and writes the chosen state back onto the signal. GetSignalGeneratorStatusForRuntimePart
 * maps the model's generator status to the runtime's state enum.
 */
using System.Collections.Generic;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using GeneratorStatus = JaldaNex.SignalGenerators.GeneratorStatus;
using JaldaNex.A429.IG.Model.SendItemList;

namespace JaldaNex.A429.IG.Controller
{
    internal static class SignalGeneratorHelper
    {
        /// <summary>
        /// A status that matches none of the cases falls through the switch and returns
        /// default(SignalGeneratorState), which is the enum's zero value.
        /// </summary>
        internal static SignalGeneratorState GetSignalGeneratorStatusForRuntimePart(GeneratorStatus status)
        {
            SignalGeneratorState desiredState = default(SignalGeneratorState);
            switch (status)
            {
                case GeneratorStatus.Active:
                    desiredState = SignalGeneratorState.Active;
                    break;
                case GeneratorStatus.Inactive:
                    desiredState = SignalGeneratorState.Inactive;
                    break;
                case GeneratorStatus.Paused:
                    desiredState = SignalGeneratorState.Paused;
                    break;
            }
            return desiredState;
        }

        internal static List<ICommand> CreateSignalGeneratorConfigurationCommands(SendListItem item, CANwinCommunicator canoeCommunicator)
        {
            List<ICommand> commandList = new List<ICommand>();
            
            // If the frame has no database entry, no commands are produced and an empty list is
            // returned, not null.
            if(item.Frame.FrameDBEntry != null) // Frame's DB assignment exists
            { 
                foreach (FrameSignalBase signal in item.Frame.GetAllFrameSignals())
                {
                    AddSignalGeneratorCommandsForSignal(item, signal, canoeCommunicator, ref commandList);
                }
            }
            
            return commandList;
        }

        private static void AddSignalGeneratorCommandsForSignal(SendListItem item, FrameSignalBase signal
            , CANwinCommunicator communicator, ref List<ICommand> commandList)
        {
            if (signal.ValueGenerator != null)
            {
                ISignalIdentifier signalIdentifier = SignalIdentifierFactory.CreateSignalIdentifier(item.Frame, signal);
                commandList.Add(new RuntimeCommands.CreateSignalGenerator(item.ItemID, signalIdentifier, communicator.SerializeForRuntimePart(signal.ValueGenerator), item.IsValid()));
                SignalGeneratorState newState;
                // AutomaticStart decides both the state sent to the runtime and the model's
                // ValueGeneratorState, so the two always agree. The state command is added after
                // the create command and uses the same signal identifier and item validity.
                if (signal.ValueGenerator.AutomaticStart)
                {
                    newState = SignalGeneratorState.Active;
                    signal.ValueGeneratorState = GeneratorStatus.Active;
                }
                else
                {
                    newState = SignalGeneratorState.Inactive;
                    signal.ValueGeneratorState = GeneratorStatus.Inactive;
                }
                commandList.Add(new RuntimeCommands.ChangeSignalGeneratorState(item.ItemID, signalIdentifier, newState, item.IsValid()));
            }
        }
    }
}
