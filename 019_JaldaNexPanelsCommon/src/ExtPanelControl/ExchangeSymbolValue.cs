/*
 * Adapts a SymbolValueDatas object to IExchangeSymbolValue so that a plugin panel control can read
 * and write a symbol's current value. The data is attached after construction through the
 * write-only SymbolValueDatas property. Until then, getters return defaults and setters do
 * nothing. Each setter writes into SymbolCurrentValue and, only when the value actually differs,
 * asks the ISendHost passed to the constructor to send it. Changes arriving from the other side
 * are announced through OnValueChanged, which raises ValueChanged so subscribers can read the new
 * value back.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using JaldaNex.Panels.Design;
using Vector.PanelControlPlugin;

namespace JaldaNex.Panels.Common.ExtPanelControl
{
    /// <summary>
    /// Holds no value of its own: every member reads or writes through mSymbolValueDatas, so
    /// attaching or replacing that object changes what all members see at once.
    /// </summary>
    class ExchangeSymbolValue : IExchangeSymbolValue
    {
        public event EventHandler ValueChanged;
        /// <summary>
        /// Replacing the data rebinds every getter and setter without raising ValueChanged or
        /// sending anything.
        /// </summary>
        internal SymbolValueDatas SymbolValueDatas
        {
            set { this.mSymbolValueDatas = value; }
        }

        SymbolValueDatas mSymbolValueDatas;
        ISendHost mSendHost;
        /// <summary>
        /// The host is stored without a null check; it is only used when a setter changes a value
        /// on attached data.
        /// </summary>
        internal ExchangeSymbolValue(ISendHost sendHost)
        {
            this.mSendHost = sendHost;
        }

        #region IExchangeSymbolValue 成员

        public ExchangeSymbolDataType SymbolDataType
        {
            get { 
                if (this.mSymbolValueDatas == null)
                {
                    return ExchangeSymbolDataType.Invalid;
                }
                // Maps each SymbolDataTypes member to the ExchangeSymbolDataType of the same name;
                // any other value yields Invalid, just as having no data does.
                switch (this.mSymbolValueDatas.SymbolDataType)
                { 
                    case SymbolDataTypes.Long:
                        return ExchangeSymbolDataType.Long;
                    case SymbolDataTypes.LongLong:
                        return ExchangeSymbolDataType.LongLong;
                    case SymbolDataTypes.Double:
                        return ExchangeSymbolDataType.Double;
                    case SymbolDataTypes.ByteArray:
                        return ExchangeSymbolDataType.ByteArray;
                    case SymbolDataTypes.String:
                        return ExchangeSymbolDataType.String;
                    case SymbolDataTypes.LongArray:
                        return ExchangeSymbolDataType.LongArray;
                    case SymbolDataTypes.DoubleArray:
                        return ExchangeSymbolDataType.DoubleArray;
                    default:
                        return ExchangeSymbolDataType.Invalid;
                }
            }
        }

        public double DoubleValue
        {
            get { 
                if (this.mSymbolValueDatas == null)
                {
                    return 0.0;
                }
                return this.mSymbolValueDatas.SymbolCurrentValue.DoubleValue;
            }
            set
            {
                // With no data, nothing is stored. With an equal value, for example setting 1.5
                // when 1.5 is current, SendValue is skipped, so repeated writes of the same value
                // cause no sends.
                if(this.mSymbolValueDatas!=null)
                if (this.mSymbolValueDatas.SymbolCurrentValue.DoubleValue != value)
                {
                    this.mSymbolValueDatas.SymbolCurrentValue.DoubleValue = value;
                    mSendHost.SendValue();
                }
            }
        }

        public long LongValue
        {
            get {
                if (this.mSymbolValueDatas == null)
                {
                    return 0;
                }
                return this.mSymbolValueDatas.SymbolCurrentValue.LongValue;
            }
            set { 
                if(this.mSymbolValueDatas!=null)
                if (this.mSymbolValueDatas.SymbolCurrentValue.LongValue != value)
                {
                    this.mSymbolValueDatas.SymbolCurrentValue.LongValue = value;
                    mSendHost.SendValue();
                }
            }
        }

        public byte[] ByteArray
        {
            get { 
                if (this.mSymbolValueDatas == null)
                {
                    // A new empty array is created on each call while no data is attached, so
                    // callers get an empty array rather than null in that case.
                    return new byte[0];
                }
                return this.mSymbolValueDatas.SymbolCurrentValue.ByteArray;
            }
            set {

                if(this.mSymbolValueDatas!=null)
                if (this.mSymbolValueDatas.SymbolCurrentValue.ByteArray != value)
                {
                    this.mSymbolValueDatas.SymbolCurrentValue.ByteArray = value;
                    mSendHost.SendValue();
                }                
            }
        }

        public double[] DoubleArray
        {
            get
            {
                if (this.mSymbolValueDatas == null)
                {
                    return new double[0];
                }
                return this.mSymbolValueDatas.SymbolCurrentValue.DoubleArray;
            }
            set
            {
                if(this.mSymbolValueDatas!=null)
                if (this.mSymbolValueDatas.SymbolCurrentValue.DoubleArray != value)
                {
                    this.mSymbolValueDatas.SymbolCurrentValue.DoubleArray = value;
                    mSendHost.SendValue();
                }
            }
        }

        public int[] LongArray
        {
            get {
                if (this.mSymbolValueDatas == null)
                {
                    return new int[0];
                }
                return this.mSymbolValueDatas.SymbolCurrentValue.LongArray;
            }
            set {
                if(this.mSymbolValueDatas!=null)
                if (this.mSymbolValueDatas.SymbolCurrentValue.LongArray != value)
                {
                    this.mSymbolValueDatas.SymbolCurrentValue.LongArray = value;
                    mSendHost.SendValue();
                }
            }
        }

        public string StringValue
        {
            get
            {
                if (this.mSymbolValueDatas == null)
                {
                    return "";
                }
                return this.mSymbolValueDatas.SymbolCurrentValue.StringValue;
            }
            set
            {
                if(this.mSymbolValueDatas!=null)
                if (this.mSymbolValueDatas.SymbolCurrentValue.StringValue != value)
                {
                    this.mSymbolValueDatas.SymbolCurrentValue.StringValue = value;
                    mSendHost.SendValue();
                }
            }
        }

        #endregion

        /// <summary>
        /// Handlers get a null sender and null event args. Exceptions from handlers are caught and
        /// discarded, so the caller never sees them, but handlers after a throwing one in the
        /// delegate list are not invoked.
        /// </summary>
        internal void OnValueChanged()
        {
            try
            {
                if (ValueChanged != null)
                {
                    this.ValueChanged(null,null);
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
