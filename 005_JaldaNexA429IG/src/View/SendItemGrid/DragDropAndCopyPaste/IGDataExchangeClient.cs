using System;
using System.Linq;
using System.Windows.Forms;

using JaldaNex.DataExchange;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Controller.DragDropAndCopyPaste;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.View.Presenters;

namespace JaldaNex.A429.IG.View.SendItemGrid.DragDropAndCopyPaste
{
    /// <summary>
    /// Collects words delivered by the data exchange framework into mReceivedData; HandleDropEvent
    /// hands them over and starts a fresh buffer.
    /// </summary>
    class IGDataExchangeClient : IFrameDataExchangeClient
    {
        #region Constructors

        /// <summary>
        /// Create DataExchangeClient using a ConfigurationModel.
        /// </summary>
        /// <param name="model"></param>
        public IGDataExchangeClient(Model.SendItemList.ConfigurationModel model)
        {
            mModel = model;
            // The instance hash code lets a drop be traced to the container that sent it.
            mReceivedData = new IGClipboardDataContainer(this.GetHashCode());
        }
        #endregion

        #region Handling Drop over the Dragtarget
        /// <summary>
        /// Called on a drag and drop or copy/paste operation is finished.
        /// Clipboard context will be resetted.
        /// </summary>
        /// <param name="dropOrPasteEventArgs"></param>
        /// <returns></returns>
        public IGClipboardDataContainer HandleDropEvent(DropOrPasteEventArgs dropOrPasteEventArgs)
        {
            DragEventArgs args = dropOrPasteEventArgs.DragEventArgs;

            if (dropOrPasteEventArgs.DataType == TypeOfInsert.DragNDrop)
            {
                // Unsupported formats are skipped, so the returned container stays empty.
                if (IsSupportedDropFormat(JaldaNex.DataExchange.DragAndDrop.ExtractTransferFormat(args.Data)))
                {
                    JaldaNex.DataExchange.DragAndDrop.Drop(args.Data, this);
                }
            }
            else if (dropOrPasteEventArgs.DataType == TypeOfInsert.Paste)
            {
                //PERF: user clipboard only when necessary
                if (IsSupportedDropFormat(JaldaNex.DataExchange.Clipboard.ExtractTransferFormat()))
                {
                    JaldaNex.DataExchange.Clipboard.Paste(this);
                }
            }

            // return the receive buffer to send it to the Controller instead of resetting it.
            IGClipboardDataContainer retVal = mReceivedData;
            // The fresh buffer uses sender hash 0, not this instance's hash code.
            mReceivedData = new IGClipboardDataContainer(0); // just reset the clipboard
            // The caller now owns the returned items, including any disposable resources.
            return retVal;
        }
        #endregion

        /// <summary>
        /// Queries the databaseAdapter with the data from the symboldata and returns a new Frame.
        /// </summary>
        /// <param name="databaseID"></param>
        /// <returns></returns>
        private DatabaseFrameEntry GetNewDBEntry(DatabaseFrameID databaseID)
        {
            DatabaseFrameEntry NewEntry = null;

            if (databaseID != null)
            {
                // Returns null when the frame is not in the database, so the caller makes no word.
                NewEntry = mModel.GetDBEntryForFrame(databaseID);
            }

            return NewEntry;
        }

        /// <summary>
        /// Creates a ARINC429Word by the data which were given by symData
        /// </summary>
        /// <param name="symData"></param>
        /// <param name="properties"></param>
        /// <returns>A valid ARINC429Word or null when this was not successfull.</returns>
        private ARINC429Word CreateDatabaseEntryForSymbolItem(SymbolSelectionItem symData, A429WordProperties properties)
        {
            ARINC429Word NewListItem = null;
            DatabaseFrameID databaseID = new DatabaseFrameID(symData.DatabaseName, symData.NodeName, symData.MessageName, symData.NetworkName);
            DatabaseFrameEntry NewEntry = GetNewDBEntry(databaseID);

            if (NewEntry != null)
            {
                // Without properties the word keeps the database defaults, including its name.
                if (properties != null)
                {
                    NewListItem = FrameFactory.CreateFrame(NewEntry);
                    NewListItem.SetFrameProperties(properties);
                    NewListItem.Name = NewEntry.GetQualifiedName();
                }
                else
                {
                    NewListItem = FrameFactory.CreateFrame(NewEntry);
                }

                // Without a network name the channel comes from the database; otherwise the
                // network decides.
                ApplicationChannel applicationChannelFromDB = new ApplicationChannel((uint)ApplicationChannel.CHANNEL_WILDCARD, BusType.BUS_NONE);
                if (string.IsNullOrEmpty(symData.NetworkName))
                {
                    applicationChannelFromDB = mModel.DataBaseAdapter.GetApplicationChannel(databaseID);
                }
                else
                {
                    applicationChannelFromDB = CANwinController.GetApplicationChannelForNetworkName(symData.NetworkName);
                }

                // check channel-validity
                bool isValidChannel = ((applicationChannelFromDB.BusType == BusType.BUS_A429) && (applicationChannelFromDB.ChannelNumber <= CANwinController.GetNumberOfA429Channels()));

               // An invalid channel leaves the channel the word already has, from the database or
               // the dropped properties.
               if (isValidChannel)
               {
                   NewListItem.Channel = applicationChannelFromDB;
               }
            }

            return NewListItem;
        }

        /// <summary>
        /// True when this format is supported to be accepted in a drop operation.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static bool IsSupportedDropFormat(int format)
        {
            // The EMPTY and LIST formats are accepted along with the symbolic ones.
            return IsSupportedSymbolicFormat(format)
                || format == TransferFormat.LIST
                || format == TransferFormat.EMPTY;
        }

        /// <summary>
        /// returns true when this format is supported for data received with a drop-operation.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private static bool IsSupportedSymbolicFormat(int format)
        {
            return format == 27
                || format == 0;
        }
        #region IFrameDataExchangeClient implementation
        // This is the IFrameDataExchangeClient implementation of this class

        public void DataProcessingEnded()
        {
            //nothing to do here
        }

        /// <summary>
        /// Clearing here keeps items from an earlier transfer out of this one.
        /// </summary>
        public void DataProcessingStarting()
        {
            // clear all received drag & drop or copy & paste data
            mReceivedData.Items.Clear();
        }

        public int GetDropDataSourceHashCode()
        {
            // The value comes from the current buffer, which can be replaced by
            // ProcessControlData.
            return mReceivedData.SenderHashCode;
        }

        /// <summary>
        /// The whole buffer, including its hash code and items, is swapped for the sent container;
        /// other types are ignored.
        /// </summary>
        public void ProcessControlData(Object controlData)
        {
            if (controlData != null)
            {
                IGClipboardDataContainer receivedDataContainer = controlData as IGClipboardDataContainer;
                if (receivedDataContainer != null)
                {
                    mReceivedData = receivedDataContainer;
                }
            }
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, Object controlData, IntPtr dataValues)
        {
            //not supported
        }

        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, Object controlData, ISignalInfo signalInfo, IntPtr dataValues)
        {
            // now parse the received SymbolicInfo into a real Frame Entry

            // validity of the CL-Data
            if (symbolicData != null
                && symbolicData.BusType == BusType.BUS_A429
                && (symbolicData.ItemType == SymbolItemType.Message || symbolicData.ItemType == SymbolItemType.A429Word))
            {
                // Only database words are accepted here; without frame data, a database miss adds
                // nothing.
                ARINC429Word NewListItem = CreateFrameForSymbolData(symbolicData);

                if (NewListItem != null)
                {
                    // Every received word gets a manual trigger.
                    mReceivedData.Items.Add(new ClipboardSendListItemContainer(new Model.SendItemList.SendListItem(NewListItem, new ManualTrigger(), mModel.SignalGeneratorAccess)));
                }
            }
        }

        /// <summary>
        /// With no symbol data, the word is built only from the frame handle, or from the label for
        /// a raw frame.
        /// </summary>
        public void ProcessFrameData(FrameData frameData, Object controlData, IntPtr dataValues)
        {
            // now parse the received an unknown CAN/A429-frame
            ARINC429Word NewListItem = CreateFrameForSymbolDataAndFrameData(null, frameData);

            if (NewListItem != null)
            {
                mReceivedData.Items.Add(new ClipboardSendListItemContainer(new Model.SendItemList.SendListItem(NewListItem, new ManualTrigger(), mModel.SignalGeneratorAccess)));
            }
        }

        public void ProcessSymbolicInfoWithFrameData(SymbolSelectionItem symbolicData, FrameData frameData, Object controlData, ISignalInfo signalInfo, IntPtr dataValues)
        {
            // This is a combination of the drop of a A429 frame from the database browser
            // plus the information of the channel holding the frame from where it was dragged in the first place.
            // On drop into the channel, we receive a dynamically created frame id dynamically created from frame and bus type.
            // design feature:
            // creating a new database entry is not possible, so try to find the corresponding database entry from database browser info
            // to keep the dropped item as database item

            // validity of the CL-Data
            if (symbolicData != null
                && symbolicData.BusType == BusType.BUS_A429
                && (symbolicData.ItemType == SymbolItemType.Message || symbolicData.ItemType == SymbolItemType.A429Word))
            {
                // If we can cast the received data into our type do not change it again!
                if (controlData != null && controlData is ClipboardSendListItemContainer)
                {
                    // The sent item is added as it is, with no database lookup.
                    mReceivedData.Items.Add(controlData as ClipboardSendListItemContainer);
                }
                else
                {
                    ARINC429Word NewListItem = CreateFrameForSymbolDataAndFrameData(symbolicData, frameData);

                    if (NewListItem != null)
                    {
                        mReceivedData.Items.Add(new ClipboardSendListItemContainer(new Model.SendItemList.SendListItem(NewListItem, new ManualTrigger(), mModel.SignalGeneratorAccess)));
                    }
                }
            }
        }
        #endregion

        private ARINC429Word CreateFrameForSymbolData(SymbolSelectionItem symData)
        {
            ARINC429Word NewListItem = null;

            if (symData != null
                && symData.BusType == BusType.BUS_A429)
            {
                NewListItem = CreateDatabaseEntryForSymbolItem(symData, null);
            }

            return NewListItem;
        }

        /// <summary>
        /// Combines frame (from dropped from database browser) with properties and into one A429Word
        /// </summary>
        /// <param name="symData"></param>
        /// <param name="frameData"></param>
        /// <returns></returns>
        private ARINC429Word CreateFrameForSymbolDataAndFrameData(SymbolSelectionItem symData, FrameData frameData)
        {
            ARINC429Word NewListItem = null;
            A429WordProperties frameDataParams = null;

            // A parser result of null (an unknown handle) yields no word, so the drop adds
            // nothing.
            if (frameData != null)
            {
                // fetch Properties part by using CANFrameDataParser
                frameDataParams = CANFrameDataParser.ParseCANFrameProperties(frameData);

                if (frameDataParams != null)
                {
                    // combine properties with frame data from frame with definition from database browser
                    if (symData != null)
                    {
                        NewListItem = CreateDatabaseEntryForSymbolItem(symData, frameDataParams);
                    }

                    // If the database lookup fails, a word is built from the parsed properties
                    // alone.
                    if (NewListItem == null)
                    {
                        // pseudo database entry
                        NewListItem = FrameFactory.CreateFrame(frameDataParams);
                    }
                }

                // The dropped payload overrides the database payload whenever one is present.
                if (NewListItem != null && frameData.Payload != null)
                {
                    NewListItem.FramePayload = frameData.Payload;
                }
            }
            else
            {
                // create without frame data
                NewListItem = CreateFrameForSymbolData(symData);
            }

            return NewListItem;
        }

        #region Properties

        public bool HasDropData
        {
            get
            {
                return (mReceivedData.Items.Count > 0);
            }
        }

        public CANwinCommunicator CANwinController { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// The model needs to be always up to date, so just keep a reference.
        /// </summary>
        private Model.SendItemList.ConfigurationModel mModel;

        /// <summary>
        /// Contains the received data
        /// </summary>
        private IGClipboardDataContainer mReceivedData;
        #endregion

        /// <summary>
        /// Only received items that were not handed over through HandleDropEvent are disposed.
        /// </summary>
        internal void DisposeData()
        {
            if (mReceivedData != null)
            {
                foreach (var item in mReceivedData.Items)
                {
                    if (item.Item.GetDisposableResource() != null)
                    {
                        item.Item.GetDisposableResource().Dispose();
                    }
                }
            }
        }
    }
}
