/*
 * Turns imported ARINC 429 word definitions into send list items and adds them to the model as one
 * undoable command. ExecuteOnModel first checks every word that names a DBC against the database
 * adapter and asks the user to confirm if any labels are missing. It then builds, for each word, a
 * trigger, the word properties, a four-byte payload and, where a database entry exists, the stored
 * signal settings. The created items are collected in mInitializedItems, which
 * ExecuteOnCommunicator, both undo methods, GetDescription and DataBaseChanged read, so until
 * ExecuteOnModel has run those methods find an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.Persistence;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Persistency;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.SendItemGrid.DragDropAndCopyPaste;
using JaldaNex.SignalGenerators;
using ZenraRo;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    /// <summary>
    ///     Command to add items based on imported data to a send item list.
    /// </summary>
    internal class ImportAndAppendItems : GUICommandWithDisposable
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ImportAndAppendItems" /> class.
        /// </summary>
        /// <param name="importedData">Data to import into the send item list.</param>
        /// <param name="firstItemPosition">Position number of the first item list in the send list.</param>
        /// <param name="itemPositionSteps">Steps to increment the position number between each inserted item.</param>
        /// <param name="model">The model in which to store the items.</param>
        public ImportAndAppendItems(A429IGWordDefinitions importedData, decimal firstItemPosition,
            decimal itemPositionSteps, ConfigurationModel model)
        {
            // The constructor only stores its arguments; all item creation happens in
            // ExecuteOnModel.
            mImportedData = importedData;
            mInitializedItems = new List<SendListItem>();
            mModel = model;
            mFirstItemPosition = firstItemPosition;
            mItemPositionStep = itemPositionSteps;
        }

        /// <summary>
        ///     Executes the action specified by this command on the model.
        /// </summary>
        public override void ExecuteOnModel()
        {
            ThrowDisposedExceptionIfNecessary();
            // Position numbers advance by the step for each word, e.g. first position 10 and step
            // 5 give 10, 15, 20.
            var currentPosition = mFirstItemPosition;

            // Maps a channel number to the distinct DBC names whose labels were not found on that
            // channel; it is used only to build the warning text.
            Dictionary<byte, List<String>> wordsInFalseDB = new Dictionary<byte, List<String>>();

            if (mImportedData.A429IGWordSequence.Any())
            {
                foreach (var word in mImportedData.A429IGWordSequence)
                {
                    // Words without a DBC name are not checked, because no database entry is
                    // expected for them.
                    if (String.IsNullOrWhiteSpace(word.DBCName))
                            continue;

                    var appChannel = new ApplicationChannel(word.Channel, BusType.Bus_A429);
                    // A null result means the current database holds no entry for this label on
                    // this channel.
                    var frameEntry = mModel.DataBaseAdapter.GetCOMdbLibEntryForChannelAndFrameID(appChannel, word.Label);
                    if (frameEntry == null)
                    {
                        List<String> DBCsWithIssue;
                        // The list for a channel is created the first time that channel reports a
                        // missing label.
                        if (!wordsInFalseDB.TryGetValue(word.Channel, out DBCsWithIssue))
                        {
                            DBCsWithIssue = new List<string>();
                            wordsInFalseDB[word.Channel] = DBCsWithIssue;
                        }

                        // Each DBC name is listed once per channel, e.g. three words of the same
                        // DBC missing on channel 1 yield one entry.
                        if (!DBCsWithIssue.Contains(word.DBCName))
                        {
                            DBCsWithIssue.Add(word.DBCName);
                        }
                    }

                }
            }

            if (wordsInFalseDB.Count > 0)
            {
                String msg = string.Empty;
                // The message gets one line per channel that has missing labels.
                foreach (var v in wordsInFalseDB)
                {
                    msg += String.Format(Resources.FormatDBCsMissingOnChannel, v.Key, string.Join(", ", v.Value));
                    msg += Environment.NewLine;
                }

                // Any answer other than OK returns before items are created, so mInitializedItems
                // stays empty and the communicator and undo methods then do nothing.
                if (MessageBox.Show(String.Format(Resources.FormatImportDBCsMissingInConfig, msg), "ARINC429 IG", MessageBoxButtons.OKCancel) !=
                    DialogResult.OK)
                    return;
            }

            // Every word becomes an item, including those whose database entry was missing; those
            // are built without a database binding in the else branch below.
            foreach (var word in mImportedData.A429IGWordSequence)
            {

                TriggerConditionBase trigger;
                // A cycle time of zero means the word is sent on a key press; otherwise it is sent
                // periodically with the cycle time as the period in milliseconds.
                if (word.CycleTime == 0)
                {
                    trigger = new ManualTrigger
                    {
                        IsActive = true,
                        KeyCode = word.TriggerKeyCode,
                        TriggerKey = word.TriggerKey,
                    };
                }
                else
                {
                    trigger = new PeriodicTrigger
                    {
                        IsActive = true,
                        PeriodInMilliseconds = word.CycleTime

                    };
                }

                var channel = new ApplicationChannel(word.Channel, BusType.Bus_A429);
                var properties = new A429WordProperties()
                {
                    UseChannelDefaults = word.UseChnSettings,
                    Channel = channel,
                    Label = word.Label,
                    Name = word.Name,
                    UserComment = word.Comment,
                    SSMTypeRaw = (RawSSMType)word.SSMTypeRaw,
                    SDITypeRaw = (RawSDIType)word.SDITypeRaw,
                };
                // The gap time is copied only when the import marks it as specified; otherwise the
                // value A429WordProperties starts with is kept.
                if (word.GapBitTimesSpecified)
                    properties.GapTime = word.GapBitTimes;

                // Default, Undefined and any unlisted mode all map to hardware parity.
                switch (word.ParityMode)
                {
                    case A429ParityCalcMode.Even:
                        properties.Parity = A429Parity.Even;
                        break;
                    case A429ParityCalcMode.Odd:
                        properties.Parity = A429Parity.Odd;
                        break;
                    case A429ParityCalcMode.Disabled:
                        properties.Parity = A429Parity.Disabled;
                        break;
                    case A429ParityCalcMode.Default:
                    case A429ParityCalcMode.Undefined:
                    default:
                        properties.Parity = A429Parity.Hardware;
                        break;
                }

                ARINC429Word arincWord = null;
                // Byte 0 always holds the label, cut to its low 8 bits by the cast. Three imported
                // bytes fill bytes 1 to 3, e.g. label 0x31 with {0xAA, 0xBB, 0xCC} gives {0x31,
                // 0xAA, 0xBB, 0xCC}. With four imported bytes the first one is dropped in favour
                // of the label. Any other length leaves bytes 1 to 3 at zero.
                byte[] payload = new byte[4];
                payload[0] = (byte) properties.Label;
                if (word.Payload.Length == 3)
                {
                    payload[1] = word.Payload[0];
                    payload[2] = word.Payload[1];
                    payload[3] = word.Payload[2];
                }
                else if (word.Payload.Length == 4)
                {
                    payload[1] = word.Payload[1];
                    payload[2] = word.Payload[2];
                    payload[3] = word.Payload[3];
                }

                // This lookup, with the same channel and label as the check above, decides whether
                // the word is bound to the database.
                var frameEntry = mModel.DataBaseAdapter.GetCOMdbLibEntryForChannelAndFrameID(channel, word.Label);
                if (frameEntry != null)
                {
                    arincWord = new ARINC429Word(properties, null, payload);
                    // Binding the word to its database entry is what makes its database signals
                    // available for the settings applied below.
                    mModel.UpdateFrameDatabaseEntry(arincWord, uint.MaxValue, properties.Label, channel);

                    // Stored signal settings are applied only when the import has signals and the
                    // bound word has database signals; imported signals whose name does not match
                    // are skipped.
                    if ((word.A429Signals.Count > 0) && (arincWord.HasDBSignals))
                    {
                        foreach(A429SignalDef signalDef in word.A429Signals)
                        {
                            FrameSignalBase signal = arincWord.GetFrameSignal(signalDef.Name);
                            if (signal != null)
                            {
                                if (!string.IsNullOrEmpty(signalDef.ValueGen))
                                {
                                    // A value generator is loaded only when one is named, while
                                    // the generator state and the start flag are always copied.
                                    signal.ValueGenerator = mModel.SignalGeneratorAccess.LoadGeneratorIntoAnlyzPart(signalDef.ValueGen);
                                }

                                signal.ValueGeneratorState = (GeneratorStatus)signalDef.ValueGenState;
                                signal.StartAtMeasurementStart = signalDef.StartValueGenAtMeasStart;

                                // Step sizes and the last raw value are set only when present, so
                                // missing fields leave the signal's existing values.
                                if (!string.IsNullOrEmpty(signalDef.RawStepSize))
                                {
                                    signal.SetRawStepSize(signalDef.RawStepSize, false);
                                }

                                if (!string.IsNullOrEmpty(signalDef.PhysStepSize))
                                {
                                    signal.SetPhysicalStepSize(signalDef.PhysStepSize);
                                }

                                if (!string.IsNullOrEmpty(signalDef.LastRawValue))
                                {
                                    signal.SetLastRawValue(signalDef.LastRawValue);
                                }
                            }
                        }
                    }

                }
                else
                {
                    arincWord = new ARINC429Word(properties, null, payload);
                }

                

                // Each item is given the current position, which then moves on by one step.
                var itemToAdd = new SendListItem(arincWord, trigger, mModel.SignalGeneratorAccess)
                {
                    PositionInList = currentPosition,
                };

                currentPosition += mItemPositionStep;
                mInitializedItems.Add(itemToAdd);

                // Each item's resource is registered with the model as soon as the item is
                // created.
                mModel.AddDisposableResource(itemToAdd.GetDisposableResource());
            }

            // All items are added to the model in one call, in import order.
            mModel.AddMultipleItems(mInitializedItems);
            // The resources are now held by the model, so the command's own list is emptied;
            // UndoOnModel fills it again.
            ResourcesToDispose.Clear();
        }

        /// <summary>
        ///     Executes the action specified by this command on the CANwinCommunicator.
        /// </summary>
        /// <param name="communicator">References a valid CANwinCommunicator.</param>
        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            ThrowDisposedExceptionIfNecessary();
            var commandList = new List<JaldaNex.Miscellaneous.InteractiveGenerator.ICommand>();
            // For each item the add command comes before that item's trigger and signal generator
            // commands, and the whole list is sent as one batch.
            foreach (var item in mInitializedItems)
            {
                var addWordCommand =
                    AddFrameCommandFactory.GetAddCommandForFrame(item.Frame, item.ItemID, item.IsValid());
                commandList.Add(addWordCommand);

                var triggerCommand = ChangeTriggerType.GetRuntimeCommandToAddTriggerCondition(item.TriggerCondition, item);
                commandList.Add(triggerCommand);

                var signalGeneratorCommands = SignalGeneratorHelper.CreateSignalGeneratorConfigurationCommands(item, communicator);
                commandList.AddRange(signalGeneratorCommands);
            }

            communicator.ExecuteMultipleCommands(commandList);
        }

        /// <summary>
        ///     Undoes the action specified by this command on the model.
        /// </summary>
        public override void UndoOnModel()
        {
            // After the items leave the model, their non-null resources go back into
            // ResourcesToDispose, so the command holds them again.
            mModel.RemoveMultipleItems(mInitializedItems);
            foreach (var addedItem in mInitializedItems)
            {
                var itemResource = addedItem.GetDisposableResource();
                if (itemResource != null)
                {
                    ResourcesToDispose.Add(itemResource);
                }
            }
        }

        /// <summary>
        ///     Undoes the action specified by this command on the CANwinCommunicator.
        /// </summary>
        /// <param name="communicator">References a valid CANwinCommunicator.</param>
        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            // One remove command per created item is built and sent in a single batch.
            var commandList = new List<JaldaNex.Miscellaneous.InteractiveGenerator.ICommand>();
            foreach (var item in mInitializedItems)
            {
                var removeCommand = new RemoveItem(item.ItemID, item.IsValid());
                commandList.Add(removeCommand);
            }

            communicator.ExecuteMultipleCommands(commandList);
        }

        /// <summary>
        ///     Returns an HTML formatted description of the command (used as a tooltip text with
        ///     undo and redo buttons).
        /// </summary>
        /// <returns>HTML formatted description of the command.</returns>
        public override string GetDescription()
        {
            var desc = new System.Text.StringBuilder();
            // The description starts with an empty line, followed by one formatted line per
            // created item.
            desc.AppendLine("");
            foreach (var item in mInitializedItems)
            {
                desc.AppendLine(ToolTipUtils.GetFormattedToolTip(Resources.AddFrameCommand + " \"" + item.Frame.Name + "\""));
            }

            return desc.ToString();
        }

        /// <summary>
        ///     Updates all frame objects with the new database.
        /// </summary>
        /// <param name="dbAdapter">Holds the database access object if an database is used. Otherwise the object is null.</param>
        public override void DataBaseChanged(DatabaseAdapter dbAdapter)
        {
            // Each created item is rebound to the new database; the adapter is null when no
            // database is used.
            foreach (var listitem in mInitializedItems)
            {
                listitem.UpdateDBConnection(dbAdapter);
            }
        }

        /// <summary>
        /// The imported definitions are read only by ExecuteOnModel.
        /// </summary>
        private A429IGWordDefinitions mImportedData;
        /// <summary>
        /// ExecuteOnModel fills this list, and every other method works on it.
        /// </summary>
        private readonly IList<SendListItem> mInitializedItems;
        private readonly ConfigurationModel mModel;
        private readonly decimal mFirstItemPosition;
        private readonly decimal mItemPositionStep;
    }
}
