/*
 * Formats the identifier of one configured CAN frame for display. It picks symbolic, decimal or
 * hexadecimal text from the owning frame's current display mode and hands the formatting to the
 * static helpers of the base class.
 */
using System;

namespace JaldaNex.StateMonitor.Signals
{
    /// ......................................................
    /// <summary> Implements the monitoring of CAN frames 
    /// </summary>
    internal class CANFrameDescription : CANFrameDescriptionBase
    {
        public override String GetTextValueForMainView(Value val)
        {
            // Values with no option set produce empty text before the owner is consulted.
            if (val.Options == Value.ValueFieldOptions.eOptionNone)
                return String.Empty;

            String txt = String.Empty;
            // The frame name is used only when the configured frame has a database connection.
            // Otherwise an empty name goes to the symbolic formatter, so only identifier text
            // appears.
            if (mOwner.ConfiguredFrame.HasDBConnection)
            {
                txt = mOwner.ConfiguredFrame.Name;
            }

            switch (this.mOwner.DisplayMode.Mode)
            {
                case ValueDisplayModePresenter.DisplayMode.eSymbolic:
                    {
                        return GetSymbolicIdentifier(val, txt); 
                    }
                case ValueDisplayModePresenter.DisplayMode.eRawDec:
                    {
                        return GetDecIdentifier(val); 
                    }
                case ValueDisplayModePresenter.DisplayMode.eRawHex:
                    {
                        return GetHexIdentifier(val); 
                    }
                default:
                    break;
            }

            return String.Empty; 
        }


        CanFrame mOwner; 
        public CANFrameDescription(CanFrame owner)
        {
            mOwner = owner; 
        }
    }
}
