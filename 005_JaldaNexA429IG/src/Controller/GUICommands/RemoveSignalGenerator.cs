using System.Text;

using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Controller.RuntimeCommands;

using JaldaNex.Miscellaneous.InteractiveGenerator;

using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    /// <summary>
    /// This command remove the signal generator from a signal of the given item. It contains
    /// all mechanisms to resore it, the last generator of the signal is serialized for the anlyz part and
    /// again reloaded and set to the signal later on (model updateund runtime part)
    /// </summary>
    class RemoveSignalGenerator : GUICommandWithoutDisposable
    {
        /// <summary>
        /// The status is captured here, before execute, because the generator is set to null at
        /// execute and would no longer hold it.
        /// </summary>
        internal RemoveSignalGenerator(SendListItem affectedItem, FrameSignalBase affectedSignal, INativeSignalGeneratorAccess access)
        {
            this.mAffectedItem = affectedItem;
            this.mAffectedSignalName = affectedSignal.Name;
            this.mOldGeneratorStatus = affectedSignal.ValueGenerator.State;
            this.mSignalGeneratorAccess = access;
        }

        
        public override void ExecuteOnModel()
        {
            
            FrameSignalBase removeSignalGenerator = this.mAffectedItem.Frame.GetFrameSignal(this.mAffectedSignalName);
            // Serialized before the delete; after the next line nothing is left to read.
            this.mOldGeneratorSerializedForAnlyz = mSignalGeneratorAccess.SerializeForAnlyzPart(removeSignalGenerator.ValueGenerator);
            removeSignalGenerator.ValueGenerator.DeleteNativeSignalGenerator();
            // The signal keeps no generator after this, so nothing else may read ValueGenerator
            // until undo sets it again.
            removeSignalGenerator.ValueGenerator = null;
        }




        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            FrameSignalBase removeSignalGenerator = this.mAffectedItem.Frame.GetFrameSignal(this.mAffectedSignalName);


            ISignalIdentifier signalIdentifier = SignalIdentifierFactory.CreateSignalIdentifier(this.mAffectedItem.Frame, removeSignalGenerator);
            DeleteSignalGenerator deleteCommand = new DeleteSignalGenerator(this.mAffectedItem.ItemID, signalIdentifier, this.mAffectedItem.IsValid());
            communicator.ExecuteCommand(deleteCommand);
            
        }

        public override void UndoOnModel()
        {
            FrameSignalBase undoAddSignalGenerator = this.mAffectedItem.Frame.GetFrameSignal(this.mAffectedSignalName);
            // load the signalgenerator that was removed from this signal while remove operation 
            SignalGeneratorWrapper undoGenerator = mSignalGeneratorAccess.LoadGeneratorIntoAnlyzPart(this.mOldGeneratorSerializedForAnlyz);
            // The serialized form does not carry the status, so the status saved in the
            // constructor is set again.
            undoGenerator.State = mOldGeneratorStatus;

            undoAddSignalGenerator.ValueGenerator = undoGenerator;
        }

        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            FrameSignalBase undoAddSignalGenerator = this.mAffectedItem.Frame.GetFrameSignal(this.mAffectedSignalName);
            ISignalIdentifier signalIdentifier = SignalIdentifierFactory.CreateSignalIdentifier(this.mAffectedItem.Frame, undoAddSignalGenerator);


            // serialize the signalgenerator to send to the runtimepart
            string serializedForRuntimePart = mSignalGeneratorAccess.SerializeForRuntimePart(undoAddSignalGenerator.ValueGenerator);
            // build command to add the signal generator
            CreateSignalGenerator createCommand = new CreateSignalGenerator(this.mAffectedItem.ItemID, signalIdentifier, serializedForRuntimePart, this.mAffectedItem.IsValid());
            communicator.ExecuteCommand(createCommand);

            // when the signalgenerator was turned on in the gui, it has to be restored
            if (mOldGeneratorStatus == GeneratorStatus.On)
            {
                SignalGeneratorState generatorState = SignalGeneratorHelper.GetSignalGeneratorStatusForRuntimePart(this.mOldGeneratorStatus);
                RuntimeCommands.ChangeSignalGeneratorState changeStateCommand =
                        new RuntimeCommands.ChangeSignalGeneratorState(this.mAffectedItem.ItemID, signalIdentifier, generatorState, this.mAffectedItem.IsValid());
                communicator.ExecuteCommand(changeStateCommand);
            }
        }

        protected override string GetDescription()
        {
            StringBuilder description = new StringBuilder();
            description.Append(Properties.Resources.DeleteSignalGeneratorCommand);
            description.Append(" ");
            description.Append(this.mAffectedSignalName);
            description.Append(" ");
            description.Append(Properties.Resources.OfFrame);
            description.Append(" ");
            description.Append(this.mAffectedItem.Frame.Name);
            return Util.ToolTipUtils.GetFormattedToolTip(description.ToString());
        }

        /// <summary>
        /// The Send list item in which the signalgenerators should be added
        /// </summary>
        private SendListItem mAffectedItem;

        private string mAffectedSignalName;
        private string mOldGeneratorSerializedForAnlyz;
        private GeneratorStatus mOldGeneratorStatus;
        
        private INativeSignalGeneratorAccess mSignalGeneratorAccess;
    }
}
