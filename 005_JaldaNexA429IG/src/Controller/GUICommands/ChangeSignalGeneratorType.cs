/*
 * Replaces the value generator of one signal in a send list item with a default generator of a
 * chosen type, as an undoable command. The model step serializes any existing generator for the
 * analysis part, deletes its native generator and installs a new default one created through the
 * communicator held from construction. Undo deletes the current generator and reloads the
 * serialized one if there was one. The communicator steps read the generator back from the model,
 * so they send whatever the matching model step left there: CreateSignalGenerator with
 * runtime-serialized text, or DeleteSignalGenerator when undo leaves no generator.
 */
using System;
using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    internal class ChangeSignalGeneratorType : GUICommandWithoutDisposable
    {
        private GeneratorType mNewGeneratorType;

        private string mSerializedOldAnlyzGenerator;
        private string mSignalNameToChange;
        private SendListItem mAffectedItem;
        /// <summary>
        /// Used for the model-side work of serializing, loading and creating generators, while the
        /// communicator passed to the Execute and Undo hooks carries the runtime commands.
        /// </summary>
        private CANwinCommunicator mCANwinCommunicator;

        #region Constructors
        internal ChangeSignalGeneratorType(SendListItem itemToChange, FrameSignalBase signalToChange, GeneratorType newGeneratorType, CANwinCommunicator canwinCommunicator)
        {
            // Rejected at construction, so no command requesting an undefined generator type can
            // be built.
            if (newGeneratorType == GeneratorType.UndefinedValue)
            {
                throw new ArgumentException("Cannot create undefined signal generator!");
            }

            mAffectedItem = itemToChange;
            mSignalNameToChange = signalToChange.Name;
            mNewGeneratorType = newGeneratorType;
            mCANwinCommunicator = canwinCommunicator;
        }
        #endregion
        public override void ExecuteOnModel()
        {
            FrameSignalBase signalToChange = mAffectedItem.Frame.GetFrameSignal(mSignalNameToChange);

            // The old generator is serialized before its native generator is deleted. On a signal
            // without one, the field keeps its earlier value, which is null the first time and
            // makes undo leave the signal without a generator. Each execution overwrites the saved
            // text, so a redo after undo saves the reloaded generator again.
            if (signalToChange.ValueGenerator != null)
            {
                mSerializedOldAnlyzGenerator = mCANwinCommunicator.SerializeForAnlyzPart(signalToChange.ValueGenerator);
                signalToChange.ValueGenerator.DeleteNativeSignalGenerator();
                signalToChange.ValueGenerator = null;
            }

            signalToChange.ValueGenerator = CreateDefaultSignalGenerator(mNewGeneratorType);
        }

        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            SendGeneratorToRuntimePart(mAffectedItem.Frame.GetFrameSignal(mSignalNameToChange).ValueGenerator, communicator);
        }

        public override void UndoOnModel()
        {
            FrameSignalBase signalToChange = mAffectedItem.Frame.GetFrameSignal(mSignalNameToChange);

            if (signalToChange.ValueGenerator != null)
            {
                signalToChange.ValueGenerator.DeleteNativeSignalGenerator();
                signalToChange.ValueGenerator = null;
            }

            if (mSerializedOldAnlyzGenerator != null)
            {
                signalToChange.ValueGenerator = mCANwinCommunicator.LoadGeneratorIntoAnlyzPart(mSerializedOldAnlyzGenerator);
            }
            else
            {
                signalToChange.ValueGenerator = null;
            }
        }

        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            FrameSignalBase affectedSignal = mAffectedItem.Frame.GetFrameSignal(mSignalNameToChange);

            // A null generator here means the signal had none before execution, so the runtime
            // part is told to delete the generator that execution created.
            if (affectedSignal.ValueGenerator != null)
            {
                SendGeneratorToRuntimePart(affectedSignal.ValueGenerator, communicator);
            }
            else
            {
                ISignalIdentifier signalID = SignalIdentifierFactory.CreateSignalIdentifier(mAffectedItem.Frame, affectedSignal);
                DeleteSignalGenerator delCommand = new DeleteSignalGenerator(mAffectedItem.ItemID, signalID, mAffectedItem.IsValid());
                communicator.ExecuteCommand(delCommand);
            }
        }

        protected override string GetDescription()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(Resources.ChangeOrAddSignalGeneratorCommand);
            builder.Append(" ");
            builder.Append(mSignalNameToChange);
            builder.Append(" ");
            builder.Append(Resources.OfFrame);
            builder.Append(" ");
            builder.Append(mAffectedItem.Frame.Name);

            return ToolTipUtils.GetFormattedToolTip(builder.ToString());
        }

        private void SendGeneratorToRuntimePart(ISignalGenerator generator, CANwinCommunicator communicator)
        {
            FrameSignalBase signalInFrame = mAffectedItem.Frame.GetFrameSignal(mSignalNameToChange);
            ISignalIdentifier signalIdentifier = SignalIdentifierFactory.CreateSignalIdentifier(mAffectedItem.Frame, signalInFrame);
            string serializedGenerator = communicator.SerializeForRuntimePart(generator);

            CreateSignalGenerator createCommand = new CreateSignalGenerator(mAffectedItem.ItemID, signalIdentifier, serializedGenerator, mAffectedItem.IsValid());
            communicator.ExecuteCommand(createCommand);
        }

        /// <summary>
        /// Builds the signal identifier from the frame and signal and asks the stored communicator
        /// for a default generator for that signal, which it returns as a SignalGeneratorWrapper.
        /// </summary>
        private SignalGeneratorWrapper CreateDefaultSignalGenerator(GeneratorType type)
        {
            FrameSignalBase signalInFrame = mAffectedItem.Frame.GetFrameSignal(mSignalNameToChange);
            ISignalIdentifier selectedSignal = SignalIdentifierFactory.CreateSignalIdentifier(mAffectedItem.Frame, signalInFrame);

            return mCANwinCommunicator.CreateDefaultSignalGenerator(selectedSignal, mNewGeneratorType);
        }
    }
}
