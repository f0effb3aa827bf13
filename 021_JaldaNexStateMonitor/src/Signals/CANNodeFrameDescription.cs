/*
 * Formats identifiers of frames transmitted by one CAN node. The name comes from the node's
 * database transmit frames, and the owning node's display mode picks symbolic, decimal or hex
 * text.
 */
using System;

namespace JaldaNex.StateMonitor.Signals
{
    internal class CANNodeFrameDescription : CANFrameDescriptionBase
    {
        /// ......................................................
        /// <summary> Returns the display name within the main view. 
        /// </summary>
        /// <param name="val">Value field for display.</param>
        /// <returns>The display name within the main view> </returns>
        public override String GetTextValueForMainView(Value val)
        {
            if (val.Options == Value.ValueFieldOptions.eOptionNone)
                return String.Empty;

            String txt = this.ResolveMessageName(val);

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

        CanEcu mOwner; 

        public CANNodeFrameDescription(CanEcu owner)
        {
            mOwner = owner; 
        }

        /// <summary>
        /// Looks the identifier up among the node's transmitted frames or PDUs. With no database
        /// node or no match, it returns an empty string, and the symbolic text then carries only
        /// the identifier.
        /// </summary>
        private String ResolveMessageName(Value val)
        {
            String name = String.Empty; 
            if (this.mOwner.DBNode != null)
            {
                // The cast keeps the extended flag bit in the identifier passed to
                // GetFrameOrPDUByID.
                COMdbLib.IFrameOrPDU frame = this.mOwner.DBNode.TxFrameOrPDUs.GetFrameOrPDUByID((uint)val.Phys);
                if (frame != null)
                {
                    name = frame.Name;
                }
            }

            return name; 
        }

    }
}
