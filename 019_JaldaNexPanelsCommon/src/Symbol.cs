/*
 * Describes one panel symbol: its type, update mode, key name, flags and index, plus three
 * separate value-data sets for physical, raw and implementation values. Both constructors create
 * the three value sets and the unit data first, so those properties are never null. The
 * configuration constructor then copies type, update type, read-only flag, index and key name; the
 * parameterless one leaves UpdateType at Spontaneous, KeyName null and Index 0. Assigning
 * UpdateType raises UpdateTypeChanged for subscribers.
 */
using System;

namespace JaldaNex.Panels.Common
{
    public class Symbol
    {
        private SymbolTypes mSymbolType;
        private UpdateType mUpdateType = UpdateType.Spontaneous;
        private String mKeyName;
        /// <summary>
        /// Opaque native handle that starts as IntPtr.Zero; this class only stores and returns it
        /// and neither allocates nor releases it.
        /// </summary>
        private IntPtr mpNativeProxy = IntPtr.Zero;
        private bool mIsInitialValue;
        private bool mReadOnly;
        private int mIndex;
        private SymbolUnitData mUnitData;
        private bool mValueNotSetIndicator;
        private bool mHasDynamicToolTip;

        /// <summary>
        /// Each set is given this symbol, and each creates its own SymbolCurrentValue, so values
        /// can be traced back to their owning symbol.
        /// </summary>
        private SymbolValueDatas mSymbolPhysValue, mSymbolRawValue, mSymbolImplValue;

        public event EventHandler UpdateTypeChanged;

        public Symbol()
        {
            mSymbolPhysValue = new SymbolValueDatas(this);
            mSymbolRawValue = new SymbolValueDatas(this);
            mSymbolImplValue = new SymbolValueDatas(this);
            mUnitData = new SymbolUnitData();
        }

        public Symbol(SymbolConfiguration symbConfig)
        {
            mSymbolPhysValue = new SymbolValueDatas(this);
            mSymbolRawValue = new SymbolValueDatas(this);
            mSymbolImplValue = new SymbolValueDatas(this);
            mUnitData = new SymbolUnitData();

            mSymbolType = symbConfig.SymbolType;
            mUpdateType = symbConfig.UpdateType;
            mReadOnly = symbConfig.ReadOnly;
            mIndex = symbConfig.Index;
            mKeyName = symbConfig.KeyName;
        }

        public SymbolTypes SymbolType
        {
            get { return mSymbolType; }
            set { mSymbolType = value;}
        }

        public String KeyName
        {
            get { return mKeyName; }
        }

        public UpdateType UpdateType
        {
            get { return mUpdateType; }
            // The event fires on every assignment, even when the new value equals the old one.
            set { mUpdateType = value;
                // The null check avoids invoking the event when nobody has subscribed.
                if (UpdateTypeChanged != null)
                    UpdateTypeChanged(this, new EventArgs());
            }
            
        }

        public IntPtr NativeProxy
        {
            get { return mpNativeProxy; }
            set { mpNativeProxy = value; }
        }

        public bool IsInitialValue
        {
            get { return mIsInitialValue; }
            set { mIsInitialValue = value; }
        }

        public bool ReadOnly
        {
            get { return mReadOnly; }
            set { mReadOnly = value; }
        }

        public int Index
        {
            get { return mIndex; }
        }

        public SymbolUnitData UnitData
        {
            get { return mUnitData; }
        }

        public bool ValueNotSetIndicator
        {
            get { return mValueNotSetIndicator; }
            set { mValueNotSetIndicator = value; }
        }

        public bool HasDynamicToolTip
        {
            get { return mHasDynamicToolTip; }
            set { mHasDynamicToolTip = value; }
        }

        public SymbolValueDatas PhysValue
        {
            get { return mSymbolPhysValue; }
        }

        public SymbolValueDatas RawValue
        {
            get { return mSymbolRawValue; }
        }

        public SymbolValueDatas ImplValue
        {
            get { return mSymbolImplValue; }
        }
    }
}
