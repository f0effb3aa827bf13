/*
 * Builds drag-and-drop payloads from selected signal, message or receiving-node rows and passes
 * them to the data exchange drag call. For each row, a drag method looks up three things: the
 * database network name, the model's network name and the app channel mapping. It fills one
 * SymbolSelectionItem per row, adds the items to an exchange data list and starts the drag. GetId
 * and GetSymbolItemType choose each item's numeric identifier and kind from the database frame or
 * PDU, and they treat FlexRay differently from other buses. The static drag flag is the only
 * shared state, and it is raised just for the span of the drag call.
 */
namespace ZenraRo.NodeSignalPanel
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Windows.Forms;
    using JaldaNex;
    using JaldaNex.DatabaseUtils;
    using JaldaNex.DataExchange;
    using ZenraRo;
    using Vector.COMdbLib;

    #endregion

    internal static class VDataExchangeServer
    {
        #region Private Fields

        /// <summary>
        /// Shared by all three drag methods: set true right before DragAndDrop.DragDataList and
        /// false after it returns, so it reads true only while a drag started here is inside that
        /// call.
        /// </summary>
        private static bool mDragInProgress;

        #endregion

        #region Internal Properties

        /// <summary>
        /// Read-only view of the flag; nothing outside this class can change it.
        /// </summary>
        internal static bool DragInProgress
        {
            get { return mDragInProgress; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Packs a FlexRay frame's slot, base cycle, cycle repetition and channel mask into one int
        /// by OR-ing each value at its bit offset: slot as given, base cycle from bit 16, channel
        /// mask from bit 22, repetition from bit 24. Example: slot 5, base cycle 1, mask 1,
        /// repetition 4 gives 5 | 65536 | 4194304 | 67108864 = 71368709.
        /// </summary>
        private static int CreateFrameIdentifier(int slotId, int baseCycle, int cycleRep, int channelMask)
        {
            int frameId = 0;

            frameId = slotId;

            // Base cycle : 8 Bit will be shifted to bits 16-23
            int baseCyc = baseCycle << 16;
            frameId = frameId | baseCyc;

            // Channel mask : 3 bit will be shifted to bits 22-24
            int cm = channelMask << 22;
            frameId = frameId | cm;

            // Cycle rep : 8 bit will be shifted to bits 24-31
            int cr = cycleRep << 24;
            frameId = frameId | cr;

            return frameId;
        }

        /// <summary>
        /// Returns the identifier put into a drag item. On FlexRay a PDU keeps its own ID and a
        /// frame gets the packed value from CreateFrameIdentifier. Any other bus, including the 255
        /// fallback, returns the object's ID cast to int. PDU is tested before frame, so an object
        /// implementing both counts as a PDU.
        /// </summary>
        private static int GetId(IFrameOrPDU frameOrPDU, BusType busType)
        {
            if (busType == BusType.BusType_FlexRay)
            {
                IFlexRayPDU flexRayPdu = frameOrPDU as IFlexRayPDU;
                if (flexRayPdu != null)
                {
                    return (int)flexRayPdu.ID;
                }

                IFlexRayFrame flexRayFrame = frameOrPDU as IFlexRayFrame;
                if (flexRayFrame != null)
                {
                    return CreateFrameIdentifier(flexRayFrame.SlotID, flexRayFrame.BaseCycle, flexRayFrame.CycleRepetition, (int)flexRayFrame.ChannelMask);
                }
            }

            return (int)frameOrPDU.ID;
        }

        /// <summary>
        /// Only a FlexRay PDU is tagged SITFlxRayPDU; FlexRay frames and every other bus give
        /// SITMessage.
        /// </summary>
        private static SymbolItemType GetSymbolItemType(IFrameOrPDU frameOrPDU, BusType busType)
        {
            if (busType == BusType.BusType_FlexRay)
            {
                IFlexRayPDU flexRayPdu = frameOrPDU as IFlexRayPDU;
                if (flexRayPdu != null)
                {
                    return SymbolItemType.SITFlxRayPDU;
                }
            }

            return SymbolItemType.SITMessage;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Drags the given signals as signal items. Returns without doing anything when the model,
        /// its database manager or the row list is null, or when the list is empty.
        /// </summary>
        internal static void DragSignalData(List<VSignal> dataRows, VModel model)
        {
            if (model == null ||
                model.DbManager == null ||
                dataRows == null ||
                dataRows.Count == 0 ||
                model == null)
            {
                return;
            }

            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();

            foreach (VSignal signal in dataRows)
            {
                // The database name comes from the network of the signal's own frame or PDU, while
                // the ID below comes from the transmitting message's database message.
                string databaseName = model.DbManager.GetNetworkName(signal.DatabaseSignal.FrameOrPDU.DBNetwork);
                string networkName = model.GetCANoeNetworkName();
                AppChannelMapping mapping = model.GetAppChannelMapping(signal.DatabaseSignal.FrameOrPDU.DBNetwork);
                // With no mapping for the network the bus type is 255, which GetId and
                // GetSymbolItemType treat as non-FlexRay, so the plain ID is used.
                BusType busType = mapping != null ? mapping.BusType : (BusType)255;

                SymbolSelectionItem item = new SymbolSelectionItem();
                item.BusType = busType;
                item.ID = GetId(signal.TxMessage.DatabaseMessage, mapping != null ? mapping.BusType : (BusType)255);
                item.ItemType = SymbolItemType.SITSignal;
                item.SignalName = signal.Name;
                item.NodeName = model.TxECUName;
                item.DatabaseName = databaseName;
                // Chained assignment: NetworkName and EnvVarName both receive the model's network
                // name.
                item.NetworkName = item.EnvVarName = networkName;
                item.MessageName = signal.TxMessage.Name;

                items.Add(item);
            }

            if (items.Count > 0)
            {
                IExchangeDataList dataList = DataExchangeFactory.CreateExchangeDataList();
                foreach (SymbolSelectionItem item in items)
                {
                    dataList.AddSymbolicData(item, null);
                }

                // The flag brackets the drag call so DragInProgress can be observed while
                // DragDataList runs.
                mDragInProgress = true;
                DragAndDrop.DragDataList(dataList);
                mDragInProgress = false;
            }
        }

        /// <summary>
        /// Same flow as DragSignalData, but each message becomes an item with an empty signal name.
        /// Its kind comes from GetSymbolItemType, so FlexRay PDUs are tagged as PDUs instead of
        /// messages.
        /// </summary>
        internal static void DragMessageData(List<VMessage> dataRows, VModel model)
        {
            if (model == null ||
                model.DbManager == null ||
                dataRows == null ||
                dataRows.Count == 0 ||
                model == null)
            {
                return;
            }

            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();

            foreach (VMessage message in dataRows)
            {
                string databaseName = model.DbManager.GetNetworkName(message.DatabaseMessage.DBNetwork);
                string networkName = model.GetCANoeNetworkName();
                AppChannelMapping mapping = model.GetAppChannelMapping(message.DatabaseMessage.DBNetwork);
                BusType busType = mapping != null ? mapping.BusType : (BusType)255; // undefined

                SymbolSelectionItem item = new SymbolSelectionItem();
                item.BusType = busType;
                // Both the ID and the item kind come from the message's own database message,
                // unlike the signal case, which uses the transmitting message.
                item.ID = GetId(message.DatabaseMessage, mapping != null ? mapping.BusType : (BusType)255);
                item.ItemType = GetSymbolItemType(message.DatabaseMessage, mapping != null ? mapping.BusType : (BusType)255);
                item.SignalName = string.Empty;
                item.NodeName = model.TxECUName;
                item.DatabaseName = databaseName;
                item.NetworkName = item.EnvVarName = networkName;
                item.MessageName = message.Name;

                items.Add(item);
            }

            if (items.Count > 0)
            {
                IExchangeDataList dataList = DataExchangeFactory.CreateExchangeDataList();
                foreach (SymbolSelectionItem item in items)
                {
                    dataList.AddSymbolicData(item, null);
                }

                mDragInProgress = true;
                DragAndDrop.DragDataList(dataList);
                mDragInProgress = false;
            }
        }

        /// <summary>
        /// Drags receiving nodes as SITNode items. ID and MessageName are not assigned here, so
        /// they keep the defaults SymbolSelectionItem starts with. NodeName is the row's own name
        /// rather than the model's TxECUName.
        /// </summary>
        internal static void DragNodeData(List<VRxNode> dataRows, VModel model)
        {
            if (model == null ||
                model.DbManager == null ||
                dataRows == null ||
                dataRows.Count == 0 ||
                model == null)
            {
                return;
            }

            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();

            foreach (VRxNode node in dataRows)
            {
                string databaseName = model.DbManager.GetNetworkName(node.DatabaseNode.DBNetwork);
                string networkName = model.GetCANoeNetworkName();
                AppChannelMapping mapping = model.GetAppChannelMapping(node.DatabaseNode.DBNetwork);
                BusType busType = mapping != null ? mapping.BusType : (BusType)255; // undefined

                SymbolSelectionItem item = new SymbolSelectionItem();
                item.BusType = busType;
                item.ItemType = SymbolItemType.SITNode;
                item.SignalName = string.Empty;
                item.NodeName = node.Name;
                item.DatabaseName = databaseName;
                item.NetworkName = item.EnvVarName = networkName;

                items.Add(item);
            }

            if (items.Count > 0)
            {
                IExchangeDataList dataList = DataExchangeFactory.CreateExchangeDataList();
                foreach (SymbolSelectionItem item in items)
                {
                    dataList.AddSymbolicData(item, null);
                }

                mDragInProgress = true;
                DragAndDrop.DragDataList(dataList);
                mDragInProgress = false;
            }
        }
        #endregion

    }
}
