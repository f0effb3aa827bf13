/*
 * Formats identifiers seen on a CAN frame range. A message name is looked up for each individual
 * identifier through the owning range, rather than using one fixed frame name. Rendering otherwise
 * follows the other CAN descriptions.
 */
using System;

namespace JaldaNex.StateMonitor.Signals
{
    internal class CANFrameRangeDescription : CANFrameDescriptionBase
    {
        /// ......................................................
        /// <summary> Returns the display name within the main view. 
        /// </summary>
        /// <param name="val">Value field for display.</param>
        /// <returns>The display name within the main view> </returns>
        public override String GetTextValueForMainView(Value val)
        {
            if (val.Options == Value.ValueFieldOptions.eOptionNone )
                return String.Empty;

            // The lookup receives the identifier with its extended flag bit still set, and its
            // result feeds the symbolic formatter. The lookup runs in decimal or hex mode too,
            // where the name goes unused.
            String txt = mOwner.ResolveMessageName((UInt32)val.Phys); 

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

        CanFrameRange mOwner;

        public CANFrameRangeDescription(CanFrameRange owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// Returns the same owner lookup that the main-view text uses as its name.
        /// </summary>
        private String GetValueSymbolic(Value val)
        {
            return mOwner.ResolveMessageName((UInt32)val.Phys);
        }
    }
}
