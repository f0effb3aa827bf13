/*
 * Formats the identifier of any frame seen on a CAN network. The message name is resolved per
 * identifier through the owning network, and that network's display mode picks symbolic, decimal
 * or hex text.
 */
using System;

namespace JaldaNex.StateMonitor.Signals
{
    internal class CANNetworkFrameDescription : CANFrameDescriptionBase
    {
        /// ......................................................
        /// <summary> Returns the display name within the main view. 
        /// </summary>
        /// <param name="val">Value field for display.</param>
        /// <returns>The display name within the main view> </returns>
        public override String GetTextValueForMainView(Value val)
        {
            // Values with no option set yield empty text before any name lookup.
            if (val.Options == Value.ValueFieldOptions.eOptionNone)
                return String.Empty;
            
            // The name is resolved from the full identifier, flag bit included, and only the
            // symbolic branch uses it.
            String txt = mOwner.ResolveMessageName((UInt32)val.Phys);

            switch (this.mOwner.DisplayMode.Mode)
            {
                case ValueDisplayModePresenter.DisplayMode.eSymbolic :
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

        CanNetwork mOwner;

        public CANNetworkFrameDescription(CanNetwork owner)
        {
            mOwner = owner;
        }
    }
}
