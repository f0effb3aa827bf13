/*
 * Wraps one database signal mapped into a transmitted message. A VSignalValue holds the value and
 * does its conversion and formatting, while enable state and receiver nodes come from the owning
 * VMessage. Every raw, physical or symbolic value setter, and Reset, updates the value object and
 * then raises OnSignalChanged with this signal. For multiplexing, MuxSignal must first be given
 * the wrapper of this signal's database multiplexor. InitMuxInfo then builds the subframe data
 * that SubframeName reads.
 */
namespace ZenraRo.NodeSignalPanel
{
    using System;
    using System.Collections.Generic;
    using JaldaNex;
    using Vector.COMdbLib;

    internal class VSignal : IData
    {
        public delegate void OnSignalChangedHandler(VSignal signal);

        /// <summary>
        /// Backing delegate for OnSignalChanged. The value setters and Reset invoke it directly
        /// after checking it for null.
        /// </summary>
        private OnSignalChangedHandler OnSignalChangedEvent;
        private IMappedSignal mDatabaseSignal;
        private VMessage mTxMessage;
        private string mName;
        string mLength;
        private VSignalValue mSignalValue;
        private string mTxMessageName;
        private string mUnit;
        private VSignal mMuxSignal;
        private string mSubframeName;
        private VMuxInfoList mMuxInfoList;
        private string mTxNodeString;
        private bool mPending;
        BusType mBusType;
        bool mHex;

        public event OnSignalChangedHandler OnSignalChanged
        {
            // Compare-exchange loop: it combines the handler into the current delegate and swaps
            // only if the field is unchanged, otherwise it retries with the newer value, so
            // concurrent subscribe and unsubscribe calls do not lose handlers.
            add
            {
                OnSignalChangedHandler target = OnSignalChangedEvent;
                OnSignalChangedHandler handler;

                do
                {
                    handler = target;
                    OnSignalChangedHandler handler3 = (OnSignalChangedHandler)Delegate.Combine(handler, value);
                    target = System.Threading.Interlocked.CompareExchange(ref OnSignalChangedEvent, handler3, handler);
                } while (target != handler);
            }
            remove
            {
                OnSignalChangedHandler target = OnSignalChangedEvent;
                OnSignalChangedHandler handler;

                do
                {
                    handler = target;
                    OnSignalChangedHandler handler3 = (OnSignalChangedHandler)Delegate.Remove(handler, value);
                    target = System.Threading.Interlocked.CompareExchange(ref OnSignalChangedEvent, handler3, handler);
                } while (target != handler);
            }
        }

        /// <summary>
        /// mSignalValue is created before SetHex because SetHex forwards to it. Name, message name,
        /// unit and bit count are captured once here, so Length is the bit count as a string.
        /// </summary>
        public VSignal(IMappedSignal databaseSignal, VMessage txMessage, BusType busType, bool hex)
        {
            mSignalValue = new VSignalValue(databaseSignal);
            SetHex(hex);
            mBusType = busType;
            mDatabaseSignal = databaseSignal;
            mTxMessage = txMessage;
            mName = mDatabaseSignal.Signal.Name;
            mTxMessageName = mTxMessage.Name;
            mUnit = mDatabaseSignal.Signal.GetHeuristicalUnit();
            mLength = mDatabaseSignal.Signal.Bitcount.ToString();
            mMuxSignal = null;
            mSubframeName = string.Empty;
            mMuxInfoList = new VMuxInfoList();

            // Builds a comma-separated list of the message's transmitter names. For nodes A and B
            // the loop yields "A, B, " and the trailing two characters are removed to give "A, B".
            // With no nodes the string stays empty and the length check skips Remove.
            mTxNodeString = string.Empty;
            foreach (INode txNode in mTxMessage.DatabaseMessage.TxNodes)
            {
                mTxNodeString += txNode.Name;
                mTxNodeString += ", ";
            }
            if (mTxNodeString.Length >= 2)
            {
                mTxNodeString = mTxNodeString.Remove(mTxNodeString.Length - 2, 2);
            }
            mPending = false;
        }

        public void Enable(bool enable)
        {
            mTxMessage.Enable(enable);
        }

        public bool IsEnabled()
        {
            return mTxMessage.IsEnabled();
        }

        public void SetHex(bool hex)
        {
            mHex = hex;
            mSignalValue.SetHex(hex);
        }

        public string TxNodeString
        {
            get { return mTxNodeString; }
        }

        public IMappedSignal DatabaseSignal
        {
            get { return mDatabaseSignal; }
        }

        public bool IsMultiplexor()
        {
            return mDatabaseSignal.IsMultiplexor;
        }

        public bool HasMultiplexor()
        {
            return (mMuxSignal != null);
        }

        /// <summary>
        /// A message with exactly one transmitter returns it whatever name is passed. Otherwise the
        /// node is looked up by name. Returns null when there is no database signal.
        /// </summary>
        public INode GetUniqueTxNode(string txNodeName)
        {
            if (mDatabaseSignal != null)
            {
                    if (mDatabaseSignal.FrameOrPDU.TxNodes.Count == 1)
                    {
                        return mDatabaseSignal.FrameOrPDU.TxNodes[0];
                    }
                    else
                    {
                        return mDatabaseSignal.FrameOrPDU.TxNodes.GetNodeByName(txNodeName);
                    }
            }
            return null;
        }

        public void Reset()
        {
            mSignalValue.Reset();
            if (OnSignalChangedEvent != null)
            {
                OnSignalChangedEvent(this);
            }
        }

        /// <summary>
        /// Call after MuxSignal is set, because the multiplexed-signal branch depends on
        /// mMuxSignal. Clearing first keeps repeated calls from adding to old results.
        /// </summary>
        public void InitMuxInfo()
        {
            mSubframeName = string.Empty;
            mMuxInfoList.Clear();
            if (mDatabaseSignal.IsMultiplexor)
            {
                // A multiplexor scans every mapped signal of its frame or PDU and collects their
                // value ranges. Each entry is keyed by subframe name, or by lower bound as text
                // when unnamed, so an unnamed range 3..3 gets key "3". The Contains checks skip
                // repeated keys, so the first range with a given key is the one kept.
                foreach (IMappedSignal signal in mDatabaseSignal.FrameOrPDU.MappedSignals)
                {
                    foreach (IMultiplexorValueRange range in signal.MultiplexorValueRanges)
                    {
                        if (string.IsNullOrEmpty(range.SubFrameName))
                        {
                            if (!mMuxInfoList.Contains(range.LowerBound.ToString()))
                            {
                                mMuxInfoList.Add(new VMuxInfo(range.LowerBound.ToString(), range.LowerBound, range.UpperBound));
                            }
                        }
                        else if (!mMuxInfoList.Contains(range.SubFrameName))
                        {
                            mMuxInfoList.Add(new VMuxInfo(range.SubFrameName, range.LowerBound, range.UpperBound));
                        }
                    }
                }
            }
            else if (mMuxSignal != null)
            {
                // A multiplexed signal takes its subframe name from its first value range only.
                // With no ranges the name stays empty.
                if (mDatabaseSignal.MultiplexorValueRanges.Count > 0)
                {
                    if (string.IsNullOrEmpty(mDatabaseSignal.MultiplexorValueRanges[0].SubFrameName))
                    {
                        mSubframeName = mDatabaseSignal.MultiplexorValueRanges[0].LowerBound.ToString();
                    }
                    else
                    {
                        mSubframeName = mDatabaseSignal.MultiplexorValueRanges[0].SubFrameName;
                    }
                }
            }
        }

        public string SubframeName
        {
            get
            {
                // For a multiplexor, the subframe follows the current raw value, converted to
                // UInt32 and looked up in the mux list. Other signals return the name fixed by
                // InitMuxInfo.
                if (mDatabaseSignal.IsMultiplexor)
                {
                    return mMuxInfoList.GetSubframe(System.Convert.ToUInt32(mSignalValue.GetRawValue()));
                }
                return mSubframeName;
            }
        }

        public VSignal MuxSignal
        {
            get
            {
                return mMuxSignal;
            }
            set
            {
                // Clears first, then accepts the value only when it wraps the same database object
                // as this signal's Multiplexor. Any other signal, or null, leaves MuxSignal null.
                mMuxSignal = null;
                if (value != null && value.mDatabaseSignal == mDatabaseSignal.Multiplexor)
                {
                    mMuxSignal = value;
                }
            }
        }

        public string Multiplexor
        {
            get
            {
                // A multiplexor reports its own name. A multiplexed signal reports its mux
                // signal's name, and an unmultiplexed one reports an empty string.
                if (mDatabaseSignal.IsMultiplexor)
                {
                    return mName;
                }
                else if (MuxSignal != null)
                {
                    return MuxSignal.Name;
                }
                return string.Empty;
            }
        }

        public string Name
        {
            get { return mName; }
        }

        public string RawValueString
        {
            get { return mSignalValue.GetRawValueString(); }
            set
            {
                // The event is raised after the value is stored, so handlers read the new value.
                // It fires on every assignment, whether or not the value changed. ValidateRawValue
                // is a separate call.
                mSignalValue.SetRawValue(value);
                if (OnSignalChangedEvent != null)
                {
                    OnSignalChangedEvent(this);
                }
            }
        }

        public double PhysValue
        {
            get { return mSignalValue.GetPhysValue(); }
            set
            {
                // The cast makes the call bind to the SetPhysValue overload that takes object,
                // while PhysValueString passes the string.
                mSignalValue.SetPhysValue((object)value);
                if (OnSignalChangedEvent != null)
                {
                    OnSignalChangedEvent(this);
                }
            }
        }

        public string PhysValueString
        {
            get { return mSignalValue.GetPhysValueString(); }
            set
            {
                mSignalValue.SetPhysValue(value);
                if (OnSignalChangedEvent != null)
                {
                    OnSignalChangedEvent(this);
                }
            }
        }

        public bool ValidatePhysValue(string value)
        {
            return mSignalValue.ValidatePhysValue(value);
        }

        public VMessage TxMessage
        {
            get { return mTxMessage; }
        }

        public string RxNodeString
        {
            get
            {
                // Read from the message on every access, unlike TxNodeString, which is cached at
                // construction.
                return mTxMessage.GetRxNodes().NodeString;
            }
        }

        public string TxMessageName
        {
            get { return mTxMessageName; }
        }

        public string Unit
        {
            get { return mUnit; }
        }

        public string Length
        {
            get { return mLength; }
        }

        public bool ValidateRawValue(string value)
        {
            return mSignalValue.ValidateRawValue(value);
        }

        public VTextualEncodingList GetSymbolicValues()
        {
            return mSignalValue.GetSymbolicValues();
        }

        public VTextualEncoding GetSymbolicValue()
        {
            return mSignalValue.GetSymbolicValue();
        }

        public void SetSymbolicValue(VTextualEncoding value)
        {
            mSignalValue.SetSymbolicValue(value);
            if (OnSignalChangedEvent != null)
            {
                OnSignalChangedEvent(this);
            }
        }

        /// <summary>
        /// Set to false in the constructor. Apart from that, this class only stores it for callers.
        /// </summary>
        public bool Pending
        {
            get { return mPending; }
            set { mPending = value; }
        }
    }
}
