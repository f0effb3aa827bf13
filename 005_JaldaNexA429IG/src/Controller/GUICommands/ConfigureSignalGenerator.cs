using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using JaldaNex.Miscellaneous.InteractiveGenerator;

using JaldaNex.SignalGenerators;

using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Model.Persistence;
using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Model.Database;

namespace JaldaNex.A429.IG.Controller.GUICommands
{

    /// <summary>
    /// This commands is used to configure or change the signalgenerator of a signal of an item send list.
    /// First of all, this command will open the global signal generator configuration dialogs to let the user specify
    /// the generator. Once the user finishes the dialog session by clicking OK, the command will be executed.
    /// 
    /// Executing the command will add a new or change the current signal generator settings of the signal and sends the new generator
    /// to the runtime part.
    /// 
    /// When this command is canceled by the user, the dialog session will not continue and the configuration of the 
    /// signalgenerator (if any) remains in the state the signalgenerator was before. Also the undo manager will not be involved, 
    /// the guicommand will never show up in the undo menu in this case.
    /// </summary>
    class ConfigureSignalGenerator : GUICommandWithoutDisposable
    {

        /// <summary>
        /// This property is true, when the configuration of the signalgenerator was canceled by the user. In this
        /// case the command should not execute at all.
        /// </summary>
        internal bool ConfigurationCanceled { get; private set; }

        /// <summary>
        /// Contructor for the adding or configuration case. 
        /// </summary>
        /// <param name="itemToChange">The item in the send list for which the signal is configured</param>
        /// <param name="signalToChange">The signal to the frame of which the generator belongs</param>
        /// <param name="canwinCommunicator">The interface to add or delete the signalgenerator</param>
        /// <param name="adapter">Used for the configuration of user defined signalgenerators</param>
        internal ConfigureSignalGenerator(SendListItem itemToChange, FrameSignalBase signalToChange, CANwinCommunicator canwinCommunicator, DatabaseAdapter adapter)
        {
            this.mAffectedItem = itemToChange;
            // Only the name is kept, not the signal object, so each step looks the signal up again
            // on the item's current frame and still finds it after the frame has been rebuilt.
            this.mSignalNameToChange = signalToChange.Name;
            this.mCANwinCommunicator = canwinCommunicator;
            this.mDatabaseAdapter = adapter;
        }

        /// <summary>
        /// Here the signalgenerator is added to the affected signal (if it is not configured, yet) or its settings 
        /// are changed. This method is also responsible for showing the configuration dialogs. After this method, 
        /// the property ConfigurationCanceled should be checked to determine if the user canceled the operation.
        /// 
        /// </summary>
        public override void ExecuteOnModel()
        {
            // Executes twice: once to run the dialogs and again on redo, where the saved new
            // generator is reloaded instead of showing the dialogs.
            FrameSignalBase addSignal = this.mAffectedItem.Frame.GetFrameSignal(this.mSignalNameToChange);

            // save Status and Generator before change, needed for undo
            this.mOldGeneratorStatus = addSignal.ValueGenerator.State;
            // The old state and generator are captured before any change, also on redo, so undo
            // always restores what the signal held just before this execution.
            this.mSerializedOldGenerator = this.mCANwinCommunicator.SerializeForAnlyzPart(addSignal.ValueGenerator);

            // Configuration session 
            // (this is done only when the configurations is not done once to prevent redoing the dialogs
            // when the command is executed twice e.g.
            if (this.mConfigurationDone == false)
            {
                // The dialog changes the generator object already attached to the signal in place,
                // so nothing is reassigned here. On cancel, ConfigurationCanceled stays true and
                // ExecuteOnCommunicator sends nothing.
                this.ConfigurationCanceled = Configure(addSignal.ValueGenerator) == false;
                // Set even when canceled, so a later execution never opens the dialogs again.
                this.mConfigurationDone = true;
                return;
            }

            // no configurationsession needed, restore state after undo
            addSignal.ValueGenerator.DeleteNativeSignalGenerator(); // we dont need it anymore 
            // mSerializedNewGenerator is written only by UndoOnModel, so this branch relies on an
            // undo having run before the redo.
            SignalGeneratorWrapper newGenerator = this.mCANwinCommunicator.LoadGeneratorIntoAnlyzPart(this.mSerializedNewGenerator);
            newGenerator.State = this.mNewGeneratorStatus;
            addSignal.ValueGenerator = newGenerator;
        }


        

        /// <summary>
        /// The signalgenerator is added to the runtime part.
        /// </summary>
        /// <param name="communicator"></param>
        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            // A canceled dialog leaves the runtime part untouched; the model keeps the generator
            // it had before.
            if (this.ConfigurationCanceled)
            {
                return;
            }

            FrameSignalBase addSignal = this.mAffectedItem.Frame.GetFrameSignal(this.mSignalNameToChange);
            ISignalIdentifier signalIdentifier = SignalIdentifierFactory.CreateSignalIdentifier(this.mAffectedItem.Frame, addSignal);
            // The generator is created first and its state is sent afterwards, because the create
            // command carries no state and the runtime generator has to exist before its state can
            // change.
            SendGeneratorToRuntimePart(addSignal.ValueGenerator, signalIdentifier, communicator);

            // when adding/configuring the generator, attention must be paid to restore the status of the generator. this is neccessary when
            // for example an undo of the command is triggered, because the whole generator will be deleted before in runtime.
            SignalGeneratorState generatorState = SignalGeneratorHelper.GetSignalGeneratorStatusForRuntimePart(addSignal.ValueGenerator.State);
            RuntimeCommands.ChangeSignalGeneratorState changeStateCommand =
                        new RuntimeCommands.ChangeSignalGeneratorState(this.mAffectedItem.ItemID, signalIdentifier, generatorState, this.mAffectedItem.IsValid());
            // The item's current validity goes with every runtime command, as for the create
            // command above.
            communicator.ExecuteCommand(changeStateCommand);
        }

        /// <summary>
        /// The siggen is removed again from the signal. Also the configuration is restored, that means the old signalgenerator is loaded.
        /// </summary>
        public override void UndoOnModel()
        {
            // The new generator is serialized before it is deleted, so a redo can rebuild the
            // exact configuration the user entered.
            FrameSignalBase removeSignalGenerator = this.mAffectedItem.Frame.GetFrameSignal(this.mSignalNameToChange);
            
            // save new generator to redo command
            this.mSerializedNewGenerator = this.mCANwinCommunicator.SerializeForAnlyzPart(removeSignalGenerator.ValueGenerator);
            this.mNewGeneratorStatus = removeSignalGenerator.ValueGenerator.State;

            // The native generator is released before the wrapper is replaced, so the replaced
            // generator leaves no native object behind.
            removeSignalGenerator.ValueGenerator.DeleteNativeSignalGenerator();
            // restore old signalgenerator
            this.mOldGenerator = this.mCANwinCommunicator.LoadGeneratorIntoAnlyzPart(this.mSerializedOldGenerator);
            // Loading from the serialized form does not carry the on/off state, so the state saved
            // at execute is set again here.
            this.mOldGenerator.State = this.mOldGeneratorStatus;
            removeSignalGenerator.ValueGenerator = this.mOldGenerator;
        }

        /// <summary>
        /// The signalgenerator is removed from the runtime part again; but only, if there was no old generator (must 
        /// be loaded than); If there is an old generator the command has to be reverted completly.
        /// </summary>
        /// <param name="communicator"></param>
        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            // restore oldgenerator before, so that runtime part has an old generator which is used to create
            // the new generator
            if (this.mOldGenerator == null)
            {
                // The model undo normally has set mOldGenerator already; this path covers a
                // communicator undo that runs without it and rebuilds the generator from the saved
                // string.
                this.mOldGenerator = this.mCANwinCommunicator.LoadGeneratorIntoAnlyzPart(this.mSerializedOldGenerator);
            }

            FrameSignalBase frameSignal = this.mAffectedItem.Frame.GetFrameSignal(this.mSignalNameToChange);

            ISignalIdentifier signalIdentifier = SignalIdentifierFactory.CreateSignalIdentifier(this.mAffectedItem.Frame, frameSignal);
            // undo case, create generator with old signalgenerator
            SendGeneratorToRuntimePart(this.mOldGenerator, signalIdentifier, communicator);

            // when adding/configuring the generator, attention must be paid to restore the status of the generator. this is neccessary when
            // for example an undo of the command is triggered, because the whole generator will be deleted before in runtime.
            SignalGeneratorState generatorState = SignalGeneratorHelper.GetSignalGeneratorStatusForRuntimePart(this.mOldGeneratorStatus);
            // Uses the saved old status, not the current model state, so runtime matches what the
            // signal had before the command.
            RuntimeCommands.ChangeSignalGeneratorState changeStateCommand = new RuntimeCommands.ChangeSignalGeneratorState(this.mAffectedItem.ItemID, signalIdentifier, generatorState, this.mAffectedItem.IsValid());
            communicator.ExecuteCommand(changeStateCommand);
        }

        /// <summary>
        /// Builds the description of the command for the undo menu
        /// </summary>
        /// <returns>A string containing the command description</returns>
        protected override string GetDescription()
        {
            StringBuilder description = new StringBuilder();
            description.Append(Properties.Resources.ChangeOrAddSignalGeneratorCommand);
            description.Append(" ");
            description.Append(this.mSignalNameToChange);
            description.Append(" ");
            description.Append(Properties.Resources.OfFrame);
            description.Append(" ");
            description.Append(this.mAffectedItem.Frame.Name);
            return Util.ToolTipUtils.GetFormattedToolTip(description.ToString());
        }

        /// <summary>
        /// This method serializes the new generator (serialized for runtimepart) for later restore (undo). 
        /// It also sends the new generator to the runtimpart.
        /// </summary>
        /// <param name="generator">The generator to send to the runtime part</param>
        /// <param name="signalIdentifier">The signal on that the generator is added</param>
        /// <param name="communicator">The interface for sendig the signalgenerator to the runtimepart</param>
        private void SendGeneratorToRuntimePart(ISignalGenerator generator, ISignalIdentifier signalIdentifier, CANwinCommunicator communicator)
        {
            string serializedForRuntimePart = communicator.SerializeForRuntimePart(generator);
            // The runtime part gets its own serialization format, different from the one kept for
            // undo in the analyzer part.
            CreateSignalGenerator createCommand = new CreateSignalGenerator(this.mAffectedItem.ItemID, signalIdentifier, serializedForRuntimePart, this.mAffectedItem.IsValid());
            communicator.ExecuteCommand(createCommand);
        }

        /// <summary>
        /// This method configures the signalgenerator, depending on the kind of generator this might mean showing the 
        /// user defined signalgenerator dialog or the communicator object shows the config dialog for other kinds of 
        /// signal generators.
        /// </summary>
        /// <param name="generator">The generator to config</param>
        /// <returns>True when the configuration was done sucessfully, false if the user aborted the configuration</returns>
        private bool Configure(ISignalGenerator generator)
        {
            FrameSignalBase affectedSignal = this.mAffectedItem.Frame.GetFrameSignal(this.mSignalNameToChange);

            // Off, Toggle, Pulse, Counter, LinLowerUpper and PhysicalRamp use the communicator's
            // built-in dialog; UserDefined and Variable need their own forms because they also
            // need symbol and database information. Sine, Ramp, Range and Random use the built-in one too.
            switch (generator.Type)
            {
                    // use self made configuration form. 
                case GeneratorType.UserDefined:
                    {
                        return ConfigureUserDefinedSignalGenerator(generator, this.mAffectedItem, affectedSignal);
                    }
                // an other dialog is used. 
                case GeneratorType.Variable:
                    {
                        return ConfigureVariableSignalGenerator(generator, this.mAffectedItem, affectedSignal);
                    }
                case GeneratorType.Off:
                case GeneratorType.Sine:
                case GeneratorType.Ramp:
                case GeneratorType.Range:
                case GeneratorType.Random:
                case GeneratorType.Toggle:
                case GeneratorType.Pulse:
                case GeneratorType.Counter:
                case GeneratorType.LinLowerUpper:
                case GeneratorType.PhysicalRamp:
                // the communicator object shows the configuration window, other dialog structures are not needed.
                    {
                        return this.mCANwinCommunicator.ConfigureSignalGenerator(generator);
                    }
                default:
                    // Any generator type not listed here fails loudly instead of being treated as
                    // canceled.
                    throw new InvalidOperationException("Cannot configure invalid/unknown signal generator type!");
            }
        }

        /// <summary>
        /// This method configures the variable signal generator, and init its parameters (e.g. timebase, period)
        /// </summary>
        /// <param name="generator">The generator to config</param>
        /// <param name="item">The affected item</param>
        /// <param name="frameSignal">The affected signal</param>
        /// <returns>True, if the user supplied all needed parameters and answered with ok</returns>
        private bool ConfigureVariableSignalGenerator(ISignalGenerator generator, SendListItem item, FrameSignalBase frameSignal)
        {
            // first retrieve the symbol db information from the selected signal in order to let the user select the
            // symbolic name or enter a new symbol. the SymbolDBInfo is just a simple container holding the info
            // object. just fill in the information. all other information fields are just meta information, which
            // is used when the dialog comes up with an already existing variable.
            SymbolDBInfo symbolInfo = frameSignal.CreateSymbolDBInfoForUserDefinedSignalGeneratorDialog();
            
            // overwrite the database cycletime stuff with the value defined in the ig item.
            ReplaceDatabaseCycleTimeWithPeriodDefinedinIG(symbolInfo, item);

            // the view opens up the symbol selection, in which the user can either select an existing symbol or
            // create a new one.
            View.SignalGeneratorConfiguration.SystemVariableConfig configWindow =
                        new JaldaNex.A429.IG.View.SignalGeneratorConfiguration.SystemVariableConfig(generator, symbolInfo, mCANwinCommunicator, mDatabaseAdapter);

            bool showedOK = false;
            // Only OK counts as confirmation; every other result, including closing the window,
            // counts as cancel.
            if (configWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                showedOK = true;
            }

            // The form is disposed on both paths because a form shown with ShowDialog is not
            // disposed automatically when it closes.
            configWindow.Dispose();
            return showedOK;
        }

        /// <summary>
        /// This method configures the user defined signal generator, and init its parameters (e.g. timebase, period)
        /// also retrieves needed informations from can anlyz parts (points)
        /// </summary>
        /// <param name="generator">The generator to config</param>
        /// <param name="item">The affected item</param>
        /// <param name="frameSignal">The affected signal</param>
        /// <returns>True, if the user supplied all needed parameters and answered with ok</returns>
        private bool ConfigureUserDefinedSignalGenerator(ISignalGenerator generator, SendListItem item, FrameSignalBase frameSignal)
        {
            // retrieve the connected points from the serialized state
            UserDefinedConfigInfo userDefInfo = new UserDefinedConfigInfo();
            IList<EditPoint> points = new List<EditPoint>();

            // The initial values of points and userDefInfo are replaced through the out
            // parameters.
            this.mCANwinCommunicator.RetrieveUserDefinedSignalGeneratorData(generator, out points, out userDefInfo);

            // first retrieve the symbol db information from the selected signal in order to let the user select the
            // symbolic name or enter a new symbol. the SymbolDBInfo is just a simple container holding the info
            // object. just fill in the information. all other information fields are just meta information, which
            // is used when the dialog comes up with an already existing variable.
            SymbolDBInfo symbolInfo = frameSignal.CreateSymbolDBInfoForUserDefinedSignalGeneratorDialog();
            
            // overwrite the database cycletime stuff with the value defined in the ig item.
            ReplaceDatabaseCycleTimeWithPeriodDefinedinIG(symbolInfo, item);


            // the view opens up the symbol selection, in which the user can either select an existing symbol or
            // create a new one.
            View.SignalGeneratorConfiguration.UserDefinedConfig configWindow = 
                        new View.SignalGeneratorConfiguration.UserDefinedConfig(generator, this.mCANwinCommunicator);
			
			// set the maximum allowed points here
			configWindow.SetMaximalPointsNumber(this.mCANwinCommunicator.MaximumAllowedPointsForUserDefinedSignalGenerator);
			
            // get the information from database when creating a new signalgenerator, that means use the system
            // variables database
            configWindow.InitializeInfoAndPoints(symbolInfo, userDefInfo, points);
            DialogResult result = configWindow.ShowDialog();
            // The user-defined dialog accepts both OK and Yes as confirmation, unlike the variable
            // dialog.
            if (result == DialogResult.OK || result == DialogResult.Yes)
            {
                // changes of the configuration can only be made via serialization of the new settings with teh anlyz part
                // and replacing the old serialized object with the new one
                this.mCANwinCommunicator.UpdateUserDefinedSignalGenerator(generator, configWindow.GetPoints(), configWindow.GetConfigInfo());
                configWindow.Dispose();
                return true;
            }
            configWindow.Dispose();
            return false;
        }

        private void ReplaceDatabaseCycleTimeWithPeriodDefinedinIG(SymbolDBInfo info, SendListItem item)
        {
            // overwrite the database cycletime stuff with the value defined in the ig item.
            if (item.TriggerCondition.Type == TriggerType.Periodic)
            {
                // Integer division turns milliseconds into whole seconds and then clamps up to 1:
                // a period of 250 ms gives 250/1000 = 0, which becomes 1; 2500 ms gives 2.
                info.CircleTime = (int)Math.Max((((PeriodicTrigger)item.TriggerCondition).PeriodInMilliseconds / 1000), 1);
            }
        }

        /// <summary>
        /// Holds the reference to the old signal generator (for undo) which is overwritten by the new signalgenerator
        /// </summary>
        private SignalGeneratorWrapper mOldGenerator = null;

        /// <summary>
        /// Captured on every execution and set again after reload, because the serialized generator
        /// does not keep this status.
        /// </summary>
        private GeneratorStatus mOldGeneratorStatus;

        /// <summary>
        /// Status of the new generator, saved at undo and set again after reload on redo.
        /// </summary>
        private GeneratorStatus mNewGeneratorStatus;
        
        /// <summary>
        /// Holds the serialized version of the old signal generator (for undo) which is overwritten by the new signalgenerator
        /// This version is serialized for the analyz part
        /// </summary>
        private string mSerializedOldGenerator;

        /// <summary>
        /// Holds the serialized version of the new signal generator (for redo)
        /// This version is serialized for the analyz part
        /// </summary>
        private string mSerializedNewGenerator = null;
        
        /// <summary>
        /// Holds the name of the signal to add the signalgenerator to
        /// </summary> 
        private string mSignalNameToChange;

        /// <summary>
        /// Holds the item to which the signal beloning
        /// </summary>

        private SendListItem mAffectedItem;

        /// <summary>
        /// Holds the object for adding and deleting signalgenerators 
        /// </summary>
        private  CANwinCommunicator mCANwinCommunicator;

        /// <summary>
        /// Keeps redo from opening the dialogs again; see ExecuteOnModel.
        /// </summary>
        private bool mConfigurationDone = false;
        private DatabaseAdapter mDatabaseAdapter;
    }
}
