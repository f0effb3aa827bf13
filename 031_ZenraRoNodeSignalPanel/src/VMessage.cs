/*
 * Wraps one database frame or PDU together with its signals, receiving nodes and an enabled flag.
 * The constructor takes the name and builds a comma-separated list of transmitting node names;
 * signals and receiving nodes are added later. InitMuxInfo links each signal to the multiplexor
 * signal it depends on. DoEnable forwards an enable request to the helper for the model's channel.
 */
namespace ZenraRo.NodeSignalPanel
{
    using System;
    using System.Collections.Generic;
    using JaldaNex.BasicTypes;

    internal class VMessage : IData
    {
        public delegate void OnMessageEnabledHandler(VMessage message, Boolean enabled);

        public VMessage(Vector.COMdbLib.IFrameOrPDU databaseMessage)
        {
            mSignalList = new VSignalList();
            mRxNodeList = new VRxNodeList();

            mDatabaseMessage = databaseMessage;
            mName = databaseMessage.Name;

            // Each node name is appended with a trailing ", ", and the last two characters are
            // then cut. For nodes A and B the string goes from "A, B, " to "A, B". With no nodes
            // it stays empty, because its length 0 is below 2.
            mTxNodeString = string.Empty;

            foreach (Vector.COMdbLib.INode node in databaseMessage.TxNodes)
            {
                mTxNodeString += node.Name;
                mTxNodeString += ", ";
            }

            if (mTxNodeString.Length >= 2)
            {
                mTxNodeString = mTxNodeString.Remove(mTxNodeString.Length - 2, 2);
            }

            // Messages start enabled, and no event is raised for this initial value.
            mEnabled = true;
        }

        public event OnMessageEnabledHandler OnMessageEnabled;

        /// <summary>
        /// The event fires only on an actual change, so setting the current value again is silent.
        /// </summary>
        public void Enable(Boolean enable)
        {
            if (mEnabled != enable)
            {
                mEnabled = enable;
                if (OnMessageEnabled != null)
                {
                    OnMessageEnabled(this, mEnabled);
                }
            }
        }

        public Boolean IsEnabled()
        {
            return mEnabled;
        }

        // Init Multiplexing Information for all contained signals
        public void InitMuxInfo()
        {
            List<VSignal> muxSignalList = new List<VSignal>(); // List of all muxSignals

            foreach (VSignal signal in SignalList)
            {
                signal.MuxSignal = null;

                if (signal.DatabaseSignal.IsMultiplexor)//It is a muxsignal
                {
                    muxSignalList.Add(signal);
                }
            }

            // iterate all signals
            foreach (VSignal signal in SignalList)
            {
                if (!signal.DatabaseSignal.IsMultiplexor)//It is a signal
                {
                    foreach (VSignal muxSignal in muxSignalList)
                    {
                        if (muxSignal.DatabaseSignal == signal.DatabaseSignal.Multiplexor)
                        {
                            // the right muxsignal is found
                            signal.MuxSignal = muxSignal;
                            break;
                        }
                    }
                }
                signal.InitMuxInfo();
            }
        }

        // ================================================================
        // Member properties
        // ================================================================
        // database message
        public Vector.COMdbLib.IFrameOrPDU DatabaseMessage { get { return mDatabaseMessage; } }
        public String Name { get { return mName; } }
        public string TxNodeString { get { return mTxNodeString; } }
        /// <summary>
        /// Built from the receiving node list's string, which AddRxNode refreshes after each new
        /// node.
        /// </summary>
        public string RxNodeString { get { return mRxNodeList.NodeString; } }
        public VSignalList SignalList { get { return mSignalList; } }

        /// <summary>
        /// Leaves mEnabled unchanged. The helper is called only when the model has a channel
        /// mapping for this message's network; otherwise the request is dropped.
        /// </summary>
        public void DoEnable(INodeSignalPanelHelper nodeSignalPanelHelper, VModel model, Boolean enable)
        {
            JaldaNex.DatabaseUtils.AppChannelMapping appMapping = model.GetAppChannelMapping(mDatabaseMessage.DBNetwork);
            if (appMapping != null)
            {
                nodeSignalPanelHelper.EnableMessage(model.AppChannel, mDatabaseMessage, model.TxECUName, appMapping.BusType, enable);
            }
        }

        // Member management methods
        public void AddSignal(VSignal signal)
        {
            mSignalList.Add(signal);
        }

        /// <summary>
        /// Duplicate nodes are ignored, and the node string is rebuilt only when a node is actually
        /// added.
        /// </summary>
        public void AddRxNode(VRxNode rxNode)
        {
            if (!mRxNodeList.Contains(rxNode))
            {
                mRxNodeList.Add(rxNode);
                mRxNodeList.UpdateNodeString();
            }
        }

        public VRxNodeList GetRxNodes()
        {
            return mRxNodeList;
        }

        // members
        private VSignalList mSignalList;
        private Vector.COMdbLib.IFrameOrPDU mDatabaseMessage;
        private VRxNodeList mRxNodeList;
        private Boolean mEnabled;
        private String mName;
        private string mTxNodeString;
    }
}
