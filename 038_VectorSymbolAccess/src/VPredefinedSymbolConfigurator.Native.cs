/*
 * Keeps four separate lists of predefined symbols as VNativeItem entries: PDU signals, frame
 * signals, events and bus statistic signals. Each public adder passes its list and a symbol type
 * to the shared Add. Add checks the name, drops any entry with the same ID and appends a new item,
 * so an ID is unique within one list but may repeat across lists. Removal is by ID, and clearing
 * empties one list; every method returns 0 or E_FAIL.
 */
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VPredefinedSymbolConfigurator: the predefined symbols of each kind are kept in
    /// memory, by ID.
    /// </summary>
    internal partial class VPredefinedSymbolConfigurator
    {
        private const int S_OK = 0;
        /// <summary>
        /// unchecked is required because the literal exceeds int.MaxValue; the bits are kept as a
        /// negative int.
        /// </summary>
        private const int E_FAIL = unchecked((int)0x80004005);

        /// <summary>
        /// Each list is handed out live through its property, so callers can change it without
        /// going through Add.
        /// </summary>
        private readonly List<VNativeItem> mPredefinedPDUSignals = new List<VNativeItem>();
        private readonly List<VNativeItem> mPredefinedFrameSignals = new List<VNativeItem>();
        private readonly List<VNativeItem> mPredefinedEvents = new List<VNativeItem>();
        private readonly List<VNativeItem> mBusStatisticSignals = new List<VNativeItem>();

        /// <summary>
        /// The registered PredefinedPDUSignals.
        /// </summary>
        internal IList<VNativeItem> PredefinedPDUSignals
        {
            get { return mPredefinedPDUSignals; }
        }

        public virtual int AddPredefinedPDUSignal(uint id, string name, BusType busType, uint channel, bool needsMessage, string parent, string desc, string unit)
        {
            // PDU and frame signals share the kPredefinedSignal symbol type; only the list they
            // land in tells them apart.
            return Add(mPredefinedPDUSignals, VSymbolType.kPredefinedSignal, id, name, busType, channel, needsMessage, parent, desc, unit);
        }

        public virtual int RemovePredefinedPDUSignal(uint id)
        {
            // Removes every entry with this ID and returns E_FAIL only when none matched.
            return mPredefinedPDUSignals.RemoveAll(i => i.Get<uint>("ID") == id) > 0 ? S_OK : E_FAIL;
        }

        public virtual int ClearPredefinedPDUSignals()
        {
            // Always returns S_OK, also when the list was already empty.
            mPredefinedPDUSignals.Clear();
            return S_OK;
        }

        /// <summary>
        /// The registered PredefinedFrameSignals.
        /// </summary>
        internal IList<VNativeItem> PredefinedFrameSignals
        {
            get { return mPredefinedFrameSignals; }
        }

        public virtual int AddPredefinedFrameSignal(uint id, string name, BusType busType, uint channel, bool needsMessage, string parent, string desc, string unit)
        {
            return Add(mPredefinedFrameSignals, VSymbolType.kPredefinedSignal, id, name, busType, channel, needsMessage, parent, desc, unit);
        }

        public virtual int RemovePredefinedFrameSignal(uint id)
        {
            return mPredefinedFrameSignals.RemoveAll(i => i.Get<uint>("ID") == id) > 0 ? S_OK : E_FAIL;
        }

        public virtual int ClearPredefinedFrameSignals()
        {
            mPredefinedFrameSignals.Clear();
            return S_OK;
        }

        /// <summary>
        /// The registered PredefinedEvents.
        /// </summary>
        internal IList<VNativeItem> PredefinedEvents
        {
            get { return mPredefinedEvents; }
        }

        public virtual int AddPredefinedEvent(uint id, string name, BusType busType, uint channel, bool needsMessage, string parent, string desc, string unit)
        {
            return Add(mPredefinedEvents, VSymbolType.kPredefinedEvent, id, name, busType, channel, needsMessage, parent, desc, unit);
        }

        public virtual int RemovePredefinedEvent(uint id)
        {
            return mPredefinedEvents.RemoveAll(i => i.Get<uint>("ID") == id) > 0 ? S_OK : E_FAIL;
        }

        public virtual int ClearPredefinedEvents()
        {
            mPredefinedEvents.Clear();
            return S_OK;
        }

        /// <summary>
        /// The registered BusStatisticSignals.
        /// </summary>
        internal IList<VNativeItem> BusStatisticSignals
        {
            get { return mBusStatisticSignals; }
        }

        public virtual int AddBusStatisticSignal(uint id, string name, BusType busType, uint channel, bool needsMessage, string parent, string desc, string unit)
        {
            return Add(mBusStatisticSignals, VSymbolType.kBusStatisticSignal, id, name, busType, channel, needsMessage, parent, desc, unit);
        }

        public virtual int RemoveBusStatisticSignal(uint id)
        {
            return mBusStatisticSignals.RemoveAll(i => i.Get<uint>("ID") == id) > 0 ? S_OK : E_FAIL;
        }

        public virtual int ClearBusStatisticSignals()
        {
            mBusStatisticSignals.Clear();
            return S_OK;
        }

        private static int Add(List<VNativeItem> items, VSymbolType symbolType, uint id, string name, BusType busType, uint channel, bool needsMessage, string parent, string desc, string unit)
        {
            // A null or empty name is rejected before the list is touched, so an existing entry
            // with the same ID stays in place.
            if (string.IsNullOrEmpty(name))
            {
                return E_FAIL;
            }
            // Replacing by ID keeps one entry per ID in this list; adding ID 5 again swaps the old
            // item for the new one.
            items.RemoveAll(i => i.Get<uint>("ID") == id);
            // The third argument joins parent and name with two colons: parent Net1 and name Speed
            // give Net1::Speed, while a null or empty parent gives just Speed.
            VNativeItem item = new VNativeItem(symbolType, name, string.IsNullOrEmpty(parent) ? name : parent + "::" + name);
            item["ID"] = id;
            // Converts between the two enums by numeric value, so their members must keep the same
            // numbers.
            item["BusType"] = (VBusType)(int)busType;
            item["Channel"] = channel;
            item["NeedsMessage"] = needsMessage;
            item["Parent"] = parent;
            // A null description becomes an empty string, while Parent and Unit are stored as
            // passed, null included.
            item["Comment"] = desc ?? string.Empty;
            item["Unit"] = unit;
            items.Add(item);
            return S_OK;
        }
    }
}
