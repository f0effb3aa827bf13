/*
 * Builds and keeps the panel's in-memory model for one application channel: messages, their
 * signals and the nodes that receive them, all read from the database through a DBLibManager.
 * LoadData empties the three lists and refills them in one of two ways. In node context it loads
 * the Tx frames or PDUs of the transmitting node named by TxECUName. In bus context it loads the
 * Rx frames or PDUs of each activated node in the node-selection list. Message enable state is
 * kept in step with the main application's NodeSignalPanelHelper through per-channel callbacks,
 * which are removed before each reload and registered again for each new message. Changes to the
 * node selection trigger a reload, and changes to the signal list, to message enable state and to
 * the global options are passed on as this model's own events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.COMdbLib;

namespace ZenraRo.NodeSignalPanel
{
    internal class VModel
    {
        #region Delegates

        //Delegates
        public delegate void OnDataLoadedHandler();

        public delegate void OnGlobalOptionsChangedHandler();

        public delegate void OnMessageEnabledHandler(VMessage message, bool enabled);

        public delegate void OnSignalsChangedHandler();

        #endregion

        #region Attributes

        //Events
        public event OnMessageEnabledHandler OnMessageEnabled;

        public event OnDataLoadedHandler OnDataLoaded;

        public event OnSignalsChangedHandler OnSignalsChanged;

        public event OnGlobalOptionsChangedHandler OnGlobalOptionsChanged;

        /// <summary>
        /// Makes Dispose run its cleanup at most once.
        /// </summary>
        private bool mDisposed;

        /// <summary>
        /// Channel number; values of zero or below make InitNodeSelectionList and
        /// LoadNodeContextData skip all loading.
        /// </summary>
        private int mAppChannel;

        private string mDatabaseName;

        private string mTxECUName;

        private List<String> mRxECUInitialList;

        /// <summary>
        /// Chooses the loader in LoadData: true loads from the node-selection list (bus context),
        /// false loads from the transmitting node (node context).
        /// </summary>
        private bool mBusContext;

        private JaldaNex.BusType mBusType;

        private JaldaNex.DatabaseUtils.DBLibManager mDbManager;

        private VRxNodeList mAllRxNodes;

        private VMessageList mAllMessages;

        private VSignalList mAllSignals;

        private JaldaNex.IApplication mApplication;

        private VMainApplication mMainApplication;

        /// <summary>
        /// Set again by each load. In node context it comes from the chosen network. In bus context
        /// it starts as true and is AND-ed over the networks of the activated nodes. If node
        /// context finds no network, it keeps its previous value.
        /// </summary>
        private bool mIsPduDatabase;

        private VNodeSelectionList mNodeSelectionList;

        #endregion

        #region Constructors

        /// <summary>
        /// Only copies settings and wires up events; no messages or signals exist until LoadData
        /// runs, directly or through a node-selection change.
        /// </summary>
        public VModel(JaldaNex.Database.IDatabase database, VMainApplication app)
        {
            mMainApplication = app;
            mApplication = VMainApplication.Application;
            mAppChannel = app.AppChannel;
            mDatabaseName = app.DatabaseName;
            mTxECUName = app.TxECUName;
            // Copies the list, so later changes to the application's list do not reach this model.
            mRxECUInitialList = new List<string>(app.RxECUInitialList);
            mBusContext = app.BusContext;
            mBusType = app.BusType;
            mAllRxNodes = new VRxNodeList();
            mAllMessages = new VMessageList();
            mAllSignals = new VSignalList();
            mAllSignals.OnSignalsChanged += new VSignalList.OnSignalsChangedHandler(AllTxSignals_OnSignalsChanged);
            mNodeSelectionList = new VNodeSelectionList();
            // From here on, any call to InvokeOnNodeSelectionListChanged reloads every list
            // through LoadData.
            mNodeSelectionList.OnNodeSelectionListChanged += new VNodeSelectionList.OnNodeSelectionListChangedHandler(NodeSelectionList_OnNodeSelectionListChanged);
            mIsPduDatabase = false;
            mDbManager = new JaldaNex.DatabaseUtils.DBLibManager(database);
        }

        #endregion

        #region Destructors

        /// <summary>
        /// A repeated call returns at once. After the first call mDbManager is null, so the loaders
        /// and InitNodeSelectionList no longer do any work.
        /// </summary>
        public void Dispose()
        {
            if (mDisposed)
                return;

            foreach (VMessage message in mAllMessages)
            {
                message.OnMessageEnabled -= new VMessage.OnMessageEnabledHandler(Message_OnMessageEnabled);
            }

            if (mMainApplication != null && mMainApplication.NodeSignalPanelHelper != null)
            {
                // The channel callback is removed before the helper is disposed and cleared on the
                // main application, so the helper does not keep a reference to this model.
                mMainApplication.NodeSignalPanelHelper.RemoveOnMessageEnabledHandler(mAppChannel, RaiseOnMessageEnabled);
                mMainApplication.NodeSignalPanelHelper.Dispose();
                mMainApplication.NodeSignalPanelHelper = null;
            }

            if (mDbManager != null)
            {
                mDbManager.Dispose();
                mDbManager = null;
            }

            mDisposed = true;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Only resets state on the loaded objects: every message is enabled again and every
        /// signal's Pending flag is cleared. Nothing is reloaded.
        /// </summary>
        public void OnMeasurementStopped()
        {
            // Reset messages to enabled state.

            foreach (VMessage message in mAllMessages)
            {
                message.Enable(true);
            }

            foreach (VSignal signal in mAllSignals)
            {
                signal.Pending = false;
            }
        }

        private void AllTxSignals_OnSignalsChanged()
        {
            if (OnSignalsChanged != null)
                OnSignalsChanged();
        }

        /// <summary>
        /// Builds the channel key from the current AppChannel and BusType and asks the application
        /// configuration for that channel's network name.
        /// </summary>
        public string GetCANoeNetworkName()
        {
            var appChannel = new JaldaNex.ApplicationChannel((uint)AppChannel, BusType);
            return mApplication.Configuration.GetNetworkName(appChannel);
        }

        #endregion

        #region Properties

        public VNodeSelectionList NodeSelectionList
        {
            get { return mNodeSelectionList; }
        }
        public VSignalList SignalList
        {
            get { return mAllSignals; }
        }

        public VRxNodeList RxNodeList
        {
            get { return mAllRxNodes; }
        }

        public VMessageList MessageList
        {
            get { return mAllMessages; }
        }

        /// <summary>
        /// Like the other setters here, this only stores the value; call LoadData afterwards for it
        /// to take effect.
        /// </summary>
        public int AppChannel
        {
            get { return mAppChannel; }
            set { mAppChannel = value; }
        }

        public JaldaNex.BusType BusType
        {
            get { return mBusType; }
            set { mBusType = value; }
        }

        /// <summary>
        /// In node context, the network whose name equals this value is preferred when the Tx
        /// messages are loaded.
        /// </summary>
        public string DatabaseName
        {
            get { return mDatabaseName; }
            set { mDatabaseName = value; }
        }

        /// <summary>
        /// In node context, names the node whose Tx frames or PDUs are loaded. It is also used to
        /// find a network when no network name matches DatabaseName.
        /// </summary>
        public string TxECUName
        {
            get { return mTxECUName; }
            set { mTxECUName = value; }
        }

        /// <summary>
        /// Returns the stored list reference itself, so changes made through it change the model's
        /// list.
        /// </summary>
        public List<String> RxECUInitialSelection
        {
            get { return mRxECUInitialList; }
            set { mRxECUInitialList = value; }
        }

        public bool BusContext
        {
            get { return mBusContext; }
            set { mBusContext = value; }
        }

        public bool IsPduDatabase
        {
            get { return mIsPduDatabase; }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// A sender that is not an IGlobalOptions is ignored and raises no event. Otherwise the hex
        /// display flag is applied to every loaded signal before subscribers are told. Signals
        /// created later read the flag from mApplication.Options.
        /// </summary>
        public void OnOptionsChanged(object sender, EventArgs e)
        {
            JaldaNex.IGlobalOptions globalOptions = sender as JaldaNex.IGlobalOptions;
            if (globalOptions != null)
            {
                foreach (VSignal signal in mAllSignals)
                {
                    signal.SetHex(globalOptions.HexadecimalNumberDisplay);
                }
                if (OnGlobalOptionsChanged != null)
                    OnGlobalOptionsChanged();
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Rebuilds the selection from every node of every network on the channel. A node is marked
        /// selected when its name is in persistentList, and a null list selects none. Outside bus
        /// context, or without a manager or a positive channel, the list is left empty. This method
        /// raises no change event, so no reload happens.
        /// </summary>
        public void InitNodeSelectionList(List<string> persistentList)
        {
            mNodeSelectionList.Clear();

            if (BusContext && mDbManager != null && AppChannel > 0)
            {
                var appChannel = new JaldaNex.ApplicationChannel((uint)AppChannel, BusType);
                var networks = mDbManager.GetAllNetworksForAppChannel(appChannel);
                if (networks != null)
                {
                    foreach (var network in networks)
                    {
                        foreach (INode node in network.Nodes)
                        {
                            var selected = persistentList != null && persistentList.Contains(node.Name);
                            mNodeSelectionList.Add(new VNodeSelection(node, selected));
                        }
                    }
                }
            }
        }

        #endregion

        #region Private methods

        private void NodeSelectionList_OnNodeSelectionListChanged()
        {
            LoadData();
        }

        /// <summary>
        /// Callback registered with the helper. It enables or disables every loaded message whose
        /// database object is the same reference as dbMessage; if none matches, nothing happens.
        /// </summary>
        private void RaiseOnMessageEnabled(IFrameOrPDU dbMessage, bool enable)
        {
            foreach (VMessage message in mAllMessages)
            {
                if (message.DatabaseMessage == dbMessage)
                {
                    message.Enable(enable);
                }
            }
        }

        /// <summary>
        /// A null network counts as not PDU-based.
        /// </summary>
        private bool IsPDUDatabase(IDBNetwork network)
        {
            return network != null && network.Database.SupportsPDUModel;
        }

        /// <summary>
        /// Picks one network on the channel: first one whose name equals DatabaseName, and failing
        /// that the first one that has a node named TxECUName. If neither exists, nothing is
        /// loaded.
        /// </summary>
        private void LoadNodeContextData()
        {
            if (!BusContext && mDbManager != null)
            {
                if (mAppChannel > 0)
                {
                    // Removes the callbacks registered by an earlier load before new ones are
                    // added, so a reload does not register them twice.
                    mMainApplication.NodeSignalPanelHelper.RemoveOnMessageEnabledHandler(mAppChannel, RaiseOnMessageEnabled);

                    var appChannel = new JaldaNex.ApplicationChannel((uint)mAppChannel, BusType);
                    var networks = mDbManager.GetAllNetworksForAppChannel(appChannel);
                    IDBNetwork network = null;
                    if (networks != null)
                    {
                        foreach (IDBNetwork dbNetwork in networks)
                        {
                            var networkName = mDbManager.GetNetworkName(dbNetwork);
                            if (networkName == this.DatabaseName)
                            {
                                network = dbNetwork;
                                break;
                            }
                        }
                    }
                    // Fallback search, used only when no network name matched.
                    if (network == null && networks != null)
                    {
                        foreach (IDBNetwork dbNetwork in networks)
                        {
                            var node = dbNetwork.Nodes.GetNodeByName(mTxECUName);
                            if (node != null)
                            {
                                network = dbNetwork;
                                break;
                            }
                        }
                    }

                    if (network != null)
                    {
                        {
                            // The bus type from the channel mapping is passed to every signal
                            // created for this network.
                            var mapping = GetAppChannelMapping(network);
                            var busType = mapping.BusType;
                            mIsPduDatabase = IsPDUDatabase(network);
                            var node = network.Nodes.GetNodeByName(mTxECUName);
                            if (node != null)
                            {
                                foreach (IFrameOrPDU msg in node.TxFrameOrPDUs)
                                {
                                    if (IsMessageValid(msg))
                                    {
                                        var txMessage = new VMessage(msg);
                                        mAllMessages.Add(txMessage);
                                        // Takes the enable state from the helper, so a reload
                                        // keeps whatever enable state the helper reports for the
                                        // channel.
                                        txMessage.Enable(mMainApplication.NodeSignalPanelHelper.IsMessageEnabled(mAppChannel, txMessage.DatabaseMessage));
                                        mMainApplication.NodeSignalPanelHelper.AddOnMessageEnabledHandler(mAppChannel, new NodeSignalPanel.OnMessageEnabledHandler(RaiseOnMessageEnabled), txMessage.DatabaseMessage);

                                        //create all Txsignals
                                        foreach (IMappedSignal signal in msg.MappedSignals)
                                        {
                                            if (IsSignalValid(signal))
                                            {
                                                var txSignal = new VSignal(signal, txMessage, busType, mApplication.Options.HexadecimalNumberDisplay);
                                                txMessage.AddSignal(txSignal);
                                                mAllSignals.Add(txSignal);

                                                //create all RxNodes
                                                foreach (INode rxNode in signal.FrameOrPDU.RxNodes)
                                                {
                                                    // Reuses a VRxNode by reference match on its
                                                    // database node. For example, a frame with 2 valid
                                                    // signals and Rx nodes A and B ends with A and B
                                                    // once each in mAllRxNodes, each holding both
                                                    // signals, and AddRxNode is called 4 times on the
                                                    // message.
                                                    VRxNode newRxNode = mAllRxNodes.Find(findNode => findNode.DatabaseNode == rxNode);
                                                    if (newRxNode != null)
                                                    {
                                                        newRxNode.AddSignal(txSignal);
                                                    }
                                                    else
                                                    {
                                                        //Add new RxNode
                                                        newRxNode = new VRxNode(rxNode);
                                                        newRxNode.AddSignal(txSignal);
                                                        mAllRxNodes.Add(newRxNode);
                                                    }
                                                    txSignal.TxMessage.AddRxNode(newRxNode);
                                                }
                                            }
                                        }
                                        // Runs only after every valid signal has been added to the
                                        // message.
                                        txMessage.InitMuxInfo();
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each activated node that has Rx signals gets a new VRxNode. A frame already created for
        /// an earlier node is reused, so its signals are created only once and shared.
        /// </summary>
        private void LoadBusContextData()
        {
            if (BusContext && mDbManager != null)
            {
                mMainApplication.NodeSignalPanelHelper.RemoveOnMessageEnabledHandler(mAppChannel, RaiseOnMessageEnabled);
                // Starts as true and is AND-ed with each activated node's network. With no
                // qualifying node it stays true.
                mIsPduDatabase = true;

                foreach (VNodeSelection nodeSelection in mNodeSelectionList)
                {
                    // A node that is activated but has no Rx signals is skipped entirely.
                    if (nodeSelection.Activated && nodeSelection.Node.RxSignals.Count > 0)
                    {
                        INode dbNode = nodeSelection.Node;
                        IDBNetwork network = dbNode.DBNetwork;
                        var mapping = GetAppChannelMapping(network);
                        var busType = mapping.BusType;
                        mIsPduDatabase = mIsPduDatabase && IsPDUDatabase(network);
                        VRxNode rxNode = new VRxNode(dbNode);
                        mAllRxNodes.Add(rxNode);

                        foreach (IFrameOrPDU frameorpdu in dbNode.RxFrameOrPDUs)
                        {
                            if (IsMessageValid(frameorpdu))
                            {
                                {
                                    // Reference match on the database frame. For example, if nodes
                                    // A and B both receive frame F with signals s1 and s2, A
                                    // creates F, s1 and s2, and B only links itself to F and adds
                                    // s1 and s2 to its own list.
                                    VMessage message = mAllMessages.Find(findMessage => findMessage.DatabaseMessage == frameorpdu);
                                    if (message != null)
                                    {
                                        message.AddRxNode(rxNode);
                                        foreach (VSignal signal in message.SignalList)
                                        {
                                            rxNode.AddSignal(signal);
                                        }
                                    }
                                    else
                                    {
                                        //Create new VMessage and add it to the list of all messages
                                        message = new VMessage(frameorpdu);
                                        message.AddRxNode(rxNode);
                                        mAllMessages.Add(message);
                                        // Enable state comes from the helper, the same way as in
                                        // node context.
                                        message.Enable(mMainApplication.NodeSignalPanelHelper.IsMessageEnabled(mAppChannel, message.DatabaseMessage));
                                        mMainApplication.NodeSignalPanelHelper.AddOnMessageEnabledHandler(mAppChannel, new NodeSignalPanel.OnMessageEnabledHandler(RaiseOnMessageEnabled), message.DatabaseMessage);

                                        foreach (IMappedSignal signal in frameorpdu.MappedSignals)
                                        {
                                            if (IsSignalValid(signal))
                                            {
                                                var newSignal = new VSignal(signal, message, busType, mApplication.Options.HexadecimalNumberDisplay);
                                                message.AddSignal(newSignal);
                                                rxNode.AddSignal(newSignal);
                                                mAllSignals.Add(newSignal);
                                            }
                                        }

                                        // Runs only after every valid signal has been added to the
                                        // new message.
                                        message.InitMuxInfo();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handlers are detached from the old messages before the lists are cleared. They are
        /// attached to the new messages only after loading, so the Enable calls made during loading
        /// raise no OnMessageEnabled. OnDataLoaded is raised last, once all three lists are
        /// complete.
        /// </summary>
        public void LoadData()
        {
            foreach (VMessage message in mAllMessages)
            {
                // Detaching works with a new delegate instance because delegates compare equal
                // when they have the same target and method.
                message.OnMessageEnabled -= new VMessage.OnMessageEnabledHandler(Message_OnMessageEnabled);
            }

            mAllMessages.Clear();
            mAllRxNodes.Clear();
            mAllSignals.Clear();
            if (BusContext)
            {
                LoadBusContextData();
            }
            else
            {
                LoadNodeContextData();
            }

            foreach (VMessage message in mAllMessages)
            {
                message.OnMessageEnabled += new VMessage.OnMessageEnabledHandler(Message_OnMessageEnabled);
            }

            if (OnDataLoaded != null)
                OnDataLoaded();
        }

        private void Message_OnMessageEnabled(VMessage message, bool enabled)
        {
            if (OnMessageEnabled != null)
                OnMessageEnabled(message, enabled);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Rejects signals longer than 64 bits, and signals that extend past the frame's bit
        /// length. For example, an Intel signal starting at bit 60 with 8 bits in a CAN frame with
        /// DLC 8 gives 68 &gt; 64 and is rejected. A Motorola signal starting at bit 7 is reflected
        /// to bit 0, and 0 + 8 ≤ 64 is valid.
        /// </summary>
        private bool IsSignalValid(IMappedSignal signal)
        {
            if (signal.Signal.Bitcount > 64)
            {
                return false;
            }

            int startBit = (int)signal.Startbit;

            if (signal.IsMotorola)
            {
                // Motorola start bits are mirrored within their byte before the range check.
                startBit = Reflect((int)signal.Startbit);
            }

            if (startBit + signal.Signal.Bitcount > GetBitLength(signal.FrameOrPDU))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rejects frames or PDUs with no mapped signals, LIN diagnostic frames, CAN frames with a
        /// nonzero DiagRequest, DiagResponse or DiagState attribute, and FlexRay frames or PDUs
        /// with any of the eight listed service types. Every other type is accepted.
        /// </summary>
        private bool IsMessageValid(IFrameOrPDU message)
        {
            if (message.MappedSignals.Count == 0)
            {
                return false;
            }

            if (message is ILINFrame)
            {
                ILINFrame linFrame = (ILINFrame)message;

                if (linFrame.IsDiagnostic)
                {
                    return false;
                }
            }
            else if (message is ICANFrame)
            {
                ICANFrame canFrame = (ICANFrame)message;

                // One variable serves all three attribute reads, but it is tested only when a read
                // succeeds, so a missing attribute never rejects the frame.
                double value = 0;

                AttributeResult result = canFrame.Attributes.GetNumberValue("DiagRequest", ref value);

                if (result == AttributeResult.Success)
                {
                    if (value != 0)
                    {
                        return false;
                    }
                }

                result = canFrame.Attributes.GetNumberValue("DiagResponse", ref value);

                if (result == AttributeResult.Success)
                {
                    if (value != 0)
                    {
                        return false;
                    }
                }

                result = canFrame.Attributes.GetNumberValue("DiagState", ref value);

                if (result == AttributeResult.Success)
                {
                    if (value != 0)
                    {
                        return false;
                    }
                }
            }
            else if (message is IFlexRayFrame)
            {
                IFlexRayFrame flexrayFrame = (IFlexRayFrame)message;

                if (flexrayFrame.ServiceType == FlexRayServiceType.FR_serv_MTS_A || flexrayFrame.ServiceType == FlexRayServiceType.FR_serv_MTS_B || flexrayFrame.ServiceType == FlexRayServiceType.FR_serv_NM_message || flexrayFrame.ServiceType == FlexRayServiceType.FR_serv_static_message || flexrayFrame.ServiceType == FlexRayServiceType.FR_serv_TT_sync || flexrayFrame.ServiceType == FlexRayServiceType.FR_serv_TT_vfb_ev_message || flexrayFrame.ServiceType == FlexRayServiceType.FR_serv_TT_vfb_stat_message || flexrayFrame.ServiceType == FlexRayServiceType.FR_serv_VFB_NM_message)
                {
                    return false;
                }
            }
            else if (message is IFlexRayPDU)
            {
                IFlexRayPDU flexrayPDU = (IFlexRayPDU)message;

                if (flexrayPDU.ServiceType == FlexRayServiceType.FR_serv_MTS_A || flexrayPDU.ServiceType == FlexRayServiceType.FR_serv_MTS_B || flexrayPDU.ServiceType == FlexRayServiceType.FR_serv_NM_message || flexrayPDU.ServiceType == FlexRayServiceType.FR_serv_static_message || flexrayPDU.ServiceType == FlexRayServiceType.FR_serv_TT_sync || flexrayPDU.ServiceType == FlexRayServiceType.FR_serv_TT_vfb_ev_message || flexrayPDU.ServiceType == FlexRayServiceType.FR_serv_TT_vfb_stat_message || flexrayPDU.ServiceType == FlexRayServiceType.FR_serv_VFB_NM_message)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Keeps the byte index and maps bit b in that byte to 7 - b. For example, 10 is byte 1 bit
        /// 2 and becomes 8 + 5 = 13.
        /// </summary>
        private int Reflect(int position)
        {
            return 8 * (position / 8) + 7 - position % 8;
        }

        /// <summary>
        /// Length in bits. CAN frames use DLC times 8, for example DLC 8 gives 64. The other types
        /// use Bytecount times 8.
        /// </summary>
        private int GetBitLength(IFrameOrPDU message)
        {
            if (message is ICANFrame)
            {
                var storage = (ICANFrame)message;

                // further access to the CANFrame
                return storage.DLC * 8;
            }
            else if (message is ILINFrame)
            {
                var storage = (ILINFrame)message;

                // further access to the LINFrame
                return (int)(storage.Bytecount * 8);
            }
            else if (message is IFlexRayFrame)
            {
                var storage = (IFlexRayFrame)message;

                // further access to the FlexRayFrame
                return (int)(storage.Bytecount * 8);
            }
            else if (message is IFlexRayPDU)
            {
                var storage = (IFlexRayPDU)message;

                // further access to the FlexRayPDU
                return (int)(storage.Bytecount * 8);
            }

            return (int)(message.Bytecount * 8);
        }

        #endregion

        #region db info access methods

        /// <summary>
        /// Null after Dispose.
        /// </summary>
        public JaldaNex.DatabaseUtils.DBLibManager DbManager
        {
            get { return mDbManager; }
        }

        //returns the application channel mapping of the given network
        public JaldaNex.DatabaseUtils.AppChannelMapping GetAppChannelMapping(IDBNetwork network)
        {
            // one parameter is NULL - return NULL
            if (network == null || mDbManager == null)
            {
                // Returns null without asking the manager when either the network or the manager
                // is missing.
                return null;
            }
            else
            {
                return DbManager.GetAppChannelMapping(network);

            }
        }

        #endregion
    }
}
