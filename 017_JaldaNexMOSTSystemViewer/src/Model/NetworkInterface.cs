using JaldaNex.MOST.SystemViewer.GUI;
using Vector.MOST.DbLib.Classes;
using Vector.MOST.DbLib.Constants;

namespace JaldaNex.MOST.SystemViewer.Model
{
    /// <summary>
    /// This class represents a network interface of the device.
    /// It provides all information of the device, which is shown
    /// in the system viewer report panel.
    /// </summary>
    internal class NetworkInterface
    {
        #region Members
        private INetworkInterface mNetworkInterface;
        private SystemViewer mSystemViewer = null;
        #endregion // Members

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the NetworkInterface class with all relevant information of the device.
        /// </summary>
        public NetworkInterface(INetworkInterface networkInterface, uint channel, SystemViewer viewer)
        {
            // Each setting is read once here, so the properties show the state at construction
            // time.
            mNetworkInterface = networkInterface;
            Channel = channel;
            mSystemViewer = viewer;
            TimingMode timing = new TimingMode();
            // When a read fails, a fixed fallback value is used so the object is still fully
            // initialised.
            if (mNetworkInterface.GetTimingMode(ref timing))
            {
                TimingMode = timing;
            }
            else
            {
                // Should never be executed!
                TimingMode = TimingMode.ExtMcmTiming;
            }
           
            BypassMode bypass = new BypassMode();
            if (mNetworkInterface.GetAllBypass(ref bypass))
            {
                AllBypass = bypass;
            }
            else
            {
                // Should never be executed!
                AllBypass = BypassMode.AllBypassSettingsByDb;
            }
            
            bool ctrlSpy;
            if (mNetworkInterface.GetSpyCtrl(out ctrlSpy))
            {
                CtrlSpy = ctrlSpy;
            }
            else
            {
                // Should never be executed!
                CtrlSpy = false;
            }

            uint nodeAddress;
            if (mNetworkInterface.GetNodeAdr(out nodeAddress))
            {
                NodeAddress = nodeAddress;
            }
            else
            {
                // Should never be executed!
                NodeAddress = 65535u;
            }

            uint groupAddress;
            if (mNetworkInterface.GetGroupAdr(out groupAddress))
            {
                GroupAddress = groupAddress;
            }
            else
            {
                // Should never be executed!
                GroupAddress = 65535u;
            }

            // Positions stay unknown and the node index stays at -1 until the node is identified;
            // StableState stays false until then.
            PreviousNodePosition = 65535u;
            NodePosition = 65535u;
            NodeIndex = -1;
            StableState = false;

            // The subscription keeps this object referenced by the interface; call ReleaseHandlers
            // when it is discarded.
            InitHandlers();
        }

        /// <summary>
        /// This function initializes all handler of the system viewer
        /// </summary>
        private void InitHandlers()
        {
            mNetworkInterface.TxLightChanged += new TxLightEventHandler(OnTxLightChanged);
        }
        #endregion // Constructor

        #region Handler
        /// <summary>
        /// This function releases all handlers of the system viewer.
        /// </summary>
        public void ReleaseHandlers()
        {
            // Removing works with a new delegate instance because delegates compare equal by
            // target and method.
            mNetworkInterface.TxLightChanged -= new TxLightEventHandler(OnTxLightChanged);
        }

        /// <summary>
        /// This function is called when the tx-light mode has been changed,
        /// as there is nothing to do, it is currently an empty function.
        /// </summary>
        private void OnTxLightChanged(object sender, uint mode)
        {
        }
        #endregion // Handler

        #region properties
        /// <summary>
        /// This property returns/sets the channel, which corresponds to this interface.
        /// </summary>
        public uint Channel { get; set; }
        /// <summary>
        /// This property returns/sets the timing mode, which is been used by the device.
        /// This mode can't be changed during the measurement!
        /// </summary>
        public TimingMode TimingMode { get; set; }
        /// <summary>
        /// This property returns/sets the current bypass state which is been used by the device.
        /// </summary>
        public BypassMode AllBypass { get; set; }
        /// <summary>
        /// This property returns/sets if the control spy mode is enabled/disabled.
        /// </summary>
        public bool CtrlSpy { get; set; }
        /// <summary>
        /// This property returns/sets if node address of the device.
        /// </summary>
        public uint NodeAddress { get; set; }
        /// <summary>
        /// This property returns/sets the MAC address of the first device.
        /// </summary>
        public long NodeMacAddress { get; set; }
        /// <summary>
        /// This property returns/sets the group address of the device.
        /// </summary>
        public uint GroupAddress { get; set; }
        /// <summary>
        /// This property returns/sets the previous node position.
        /// Only relevant for devices with valid node addresses!
        /// </summary>
        public uint PreviousNodePosition { get; set; }
        /// <summary>
        /// This property returns/sets the new node position.
        /// Only relevant for devices with valid node addresses!
        /// </summary>
        public uint NodePosition { get; set; }
        /// <summary>
        /// This property returns/sets the node index in the database.
        /// Only relevant for devices with valid node addresses!
        /// </summary>
        public int NodeIndex { get; set; }
        /// <summary>
        /// This property is set when the device could be unambiguously identified.
        /// </summary>
        public bool StableState { get; set; }
        #endregion // properties
    }
}
