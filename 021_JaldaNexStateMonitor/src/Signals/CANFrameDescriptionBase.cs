/*
 * Holds the shared behaviour of the CAN identifier descriptions. It gives fixed answers to the
 * value-description queries: integer, no limits, no initial value and no symbolic values. It also
 * compares trigger values on the physical value and renders a 32-bit identifier as symbolic,
 * decimal or hex text. Subclasses supply only GetTextValueForMainView, which the marker and string
 * conversions reuse, and they call the static formatters from it.
 */
using System;
using System.Collections.Generic;

using JaldaNex.StateMonitor.Interfaces;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// Implementing base class for CAN related descriptions 
    /// </summary>
    internal abstract class CANFrameDescriptionBase : IValueDescription
    {
        /// <summary>
        /// Bit 31 flags an extended identifier. Masking it off with ~CANIDENTIFIER_ISEXTENDED
        /// leaves the identifier proper, so 0x80000123 becomes 0x123.
        /// </summary>
        private const UInt32 CANIDENTIFIER_ISEXTENDED = 0x80000000;

        public abstract String GetTextValueForMainView(Value val);
        public MinMaxOptions DescriptionOptions
        {
            get { return (MinMaxOptions)0; }
        }
        public double Min
        {
            get { return 0; }
        }
        public double Max
        {
            get { return 0; }
        }
        public bool IsIntegerValue
        {
            get { return true; }
        }
        /// <summary>
        /// Identifiers have no initial value, so both outputs are zeroed and false is returned,
        /// matching HasInitValue.
        /// </summary>
        public bool GetInitialValue(out double initValue, out String initValueText)
        {
            initValue = 0;
            initValueText = String.Empty;
            return false;
        }
        public Value LastValue { get; set; }
        public bool HasInitValue
        {
            get { return false; }
        }
        public bool IsBinary
        {
            get { return false; }
        }


        public SymbolicValue GetSymbolicValue(double value)
        {
            return new SymbolicValue(value, String.Empty);
        }

        public List<SymbolicValue> GetSymbolicValues()
        {
            return new List<SymbolicValue>();
        }

        /// <summary>
        /// Marker text and the string conversion both reuse the main-view text, so one subclass
        /// override changes all three outputs together.
        /// </summary>
        public string GetTextValueForMarker(Value val)
        {
            return GetTextValueForMainView(val);
        }

        public string CovertPhysRawToString(Value val)
        {
            return GetTextValueForMainView(val);
        }

        /// <summary>
        /// v1 is the received value and v2 the previous one. Only their Phys fields are compared,
        /// using exact double equality, against the trigger's LowerLimit and UpperLimit. Conditions
        /// not listed yield false.
        /// </summary>
        public bool MatchesValue(Value v1, Value v2, 
            JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition condition, ValueField value)
        {
            double rec = v1.Phys;
            double last = v2.Phys;

            bool bRet = false;
            switch (condition)
            {
                case JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition.CondEquals:
                    bRet = value.LowerLimit == rec;
                    break;
                case JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition.CondNotEqual:
                    bRet = !(value.LowerLimit == rec);
                    break;
                case JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition.CondSmallerOrEqual:
                    bRet = rec <= value.LowerLimit;
                    break;
                case JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition.CondGreaterOrEqual:
                    bRet = rec >= value.LowerLimit;
                    break;
                case JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition.CondSmaller:
                    bRet = rec < value.LowerLimit;
                    break;
                case JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition.CondGreater:
                    bRet = rec > value.LowerLimit;
                    break;
                case JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition.CondInRange:
                    bRet = value.LowerLimit <= rec && rec <= value.UpperLimit;
                    break;
                case JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition.CondOutOfRange:
                    bRet = rec < value.LowerLimit || rec > value.UpperLimit;
                    break;
                case JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition.CondValueChanged:
                    // Matches one specific transition: the previous value must equal LowerLimit
                    // and the new one UpperLimit. With limits 5 and 7, only a step from 5 to 7
                    // matches.
                    bRet = last == value.LowerLimit && rec == value.UpperLimit;
                    break;
                case JaldaNex.StateMonitor.Trigger.SimpleTriggerCondition.CondAnyValueChanged:
                    // Matches any difference between the previous and received values and ignores
                    // both limits.
                    bRet = !(last == rec);
                    break;
                default:
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// Get the symbolic representation of an CAN identifier
        /// </summary>
        /// <param name="val">The value containg the CAN identifier</param>
        /// <param name="dbName">The database name</param>
        /// <returns>The symbolic identifier text</returns>
        public static String GetSymbolicIdentifier(Value val, String dbName)
        {
            // The identifier travels as a double in Phys and is truncated back to 32 bits before
            // its flag bit is tested.
            UInt32 uiId = (UInt32)val.Phys;
            bool bExt = (uiId & CANIDENTIFIER_ISEXTENDED) != 0;

            if (bExt)
            {
                // Without a name, an extended identifier is shown in both decimal and hex, each
                // with an "x" suffix. For 0x80000123 the text starts "291x (".
                if (String.IsNullOrWhiteSpace(dbName))
                {
                    UInt32 eId = (uiId & ~CANIDENTIFIER_ISEXTENDED);
                    string dec = eId.ToString() + "x";
                    string hex = ValueHelper.GetIdRawHex(eId);
                    return dec + " (" + hex + "x)";
                }
                else
                {
                    UInt32 eId = (uiId & ~CANIDENTIFIER_ISEXTENDED);
                    string hex = ValueHelper.GetIdRawHex(eId);
                    return dbName + " (" + hex + "x)";
                }
            }

            // A standard identifier keeps the name even when it is empty, followed by hex text
            // with no suffix.
            return dbName + " (" + ValueHelper.GetIdRawHex(uiId) + ")";
        }
        public static String GetDecIdentifier(Value val)
        {
            UInt32 uiId = (UInt32)val.Phys;
            return GetDecIdentifier(uiId);
        }
        /// <summary>
        /// Standard identifiers print as plain decimal. Extended ones drop the flag bit and gain an
        /// "x", so 0x80000123 gives "291x" and 0x123 gives "291".
        /// </summary>
        public static String GetDecIdentifier(UInt32 id)
        {
            bool bExt = (id & CANIDENTIFIER_ISEXTENDED) != 0;
            if (bExt)
            {
                UInt32 eId = (id & ~CANIDENTIFIER_ISEXTENDED);
                return eId.ToString() + "x";
            }
            return id.ToString();
        }


        public static String GetHexIdentifier(Value val)
        {
            UInt32 uiId = (UInt32)val.Phys;
            return GetHexIdentifier(uiId);
        }
        /// <summary>
        /// Mirrors GetDecIdentifier but formats through ValueHelper.GetIdRawHex, appending "x" only
        /// for extended identifiers.
        /// </summary>
        public static String GetHexIdentifier(UInt32 id)
        {
            bool bExt = (id & CANIDENTIFIER_ISEXTENDED) != 0;
            if (bExt)
            {
                UInt32 eId = (id & ~CANIDENTIFIER_ISEXTENDED);
                String hex = ValueHelper.GetIdRawHex(eId);
                return hex + "x";
            }
            return ValueHelper.GetIdRawHex(id);
        }

    }
}
