/*
 * Supplies the nine-pin connector drawing with per-pin data for the VN1630 layout. The base
 * constructor calls GetPinInfoAt once for each connector pin 1 to 9 and uses the returned flags to
 * choose the wire, ring paint and label, so this class only maps pin numbers to config entries and
 * modes to display text. Pins 1, 4, 5 and 8 reflect AnalogPins[0] and DigiIOPins[0..2], pins 6 and
 * 9 are fixed ground references, and pins 2, 3 and 7 map to nothing.
 */
using JaldaNex.IO.Properties;
using JaldaNex.IO.VN1630IO;
using JaldaNex.IO.View.VectorGraphics;

namespace JaldaNex.IO.View.VN1630IO.VectorDrawings
{
    /// <summary>
    /// Connector drawing class for VN1630
    /// </summary>
    class VN1630ConnectorDrawing : VN1630ConnectorDrawingBase
    {
        #region VN1630ConnectorDrawingBase

        /// <summary>
        /// Get pin infromation at index.
        /// </summary>
        /// <param name="connectorPinIndex">Index of the connector pin.</param>
        /// <param name="cfg">VN1630 IO config.</param>
        /// <returns>Drawing information for the pin.</returns>
        protected override PinDrawingInfo GetPinInfoAt(int connectorPinIndex, IVN1630IOConfig cfg)
        {
            // Pins 2, 3 and 7 fall through the switch and get this object back with nothing
            // assigned here.
            var retVal = new PinDrawingInfo();

            switch (connectorPinIndex)
            {
                // Used analog pin: AIN
                case 1:
                    {
                        // cfg must hold at least one analog pin and three digital pins, because
                        // these indexes are read without a length check.
                        var el = cfg.AnalogPins[0];
                        retVal.IsUsed = true;
                        retVal.Name = el.Name;
                        retVal.Mode = el.Mode;
                        retVal.ModeString = ModeToString(retVal.Mode, connectorPinIndex);
                        // Any mode other than Disabled counts as active, and the base then draws
                        // ring, wire and number with the active paint.
                        retVal.IsActive = retVal.Mode != IOMode.Disabled;
                    }
                    break;

                // Used digital IO pins:
                case 4:
                    {
                        var el = cfg.DigiIOPins[0];
                        retVal.IsUsed = true;
                        retVal.Name = el.Name;
                        retVal.Mode = el.Mode;
                        retVal.ModeString = ModeToString(retVal.Mode, connectorPinIndex);
                        retVal.IsActive = retVal.Mode != IOMode.Disabled;
                    }
                    break;
                case 5:
                    {
                        var el = cfg.DigiIOPins[1];
                        retVal.IsUsed = true;
                        retVal.Name = el.Name;
                        retVal.Mode = el.Mode;
                        retVal.ModeString = ModeToString(retVal.Mode, connectorPinIndex);
                        retVal.IsActive = retVal.Mode != IOMode.Disabled;
                    }
                    break;

                // Reference analog pin: AGND
                case 6:
                    {
                        // Ground pins get only a name and no Mode or ModeString; being used and
                        // active, they are drawn with a wire and the active paint in every
                        // configuration.
                        retVal.Name = LocalStrings.AGND;
                        retVal.IsUsed = true;
                        retVal.IsActive = true;
                    }
                    break;

                case 8:
                    {
                        // Under the standard configuration of a variant other than 3 or 4, this
                        // entry is DOUT in Function2, which reads here as the
                        // IoModeDisplayName_OutputOc text.
                        var el = cfg.DigiIOPins[2];
                        retVal.IsUsed = true;
                        retVal.Name = el.Name;
                        retVal.Mode = el.Mode;
                        retVal.ModeString = ModeToString(retVal.Mode, connectorPinIndex);
                        retVal.IsActive = retVal.Mode != IOMode.Disabled;
                    }
                    break;

                // Reference digital pin: DGND
                case 9:
                    {
                        retVal.Name = LocalStrings.DGND;
                        retVal.IsUsed = true;
                        retVal.IsActive = true;
                    }
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Convert the mode to string to be displayed in the connector
        /// </summary>
        /// <param name="mode">IO Mode</param>
        /// <param name="realPinIndex">Real pin index</param>
        /// <returns>String</returns>
        protected override string ModeToString(IOMode mode, int realPinIndex)
        {
            // realPinIndex is not consulted, so each mode reads the same on every pin; for
            // example, Function1 on pin 4 gives IoModeDisplayName_Input.
            switch (mode)
            {
                case IOMode.Disabled:
                    return LocalStrings.IoModeDisplayName_Disabled;
                case IOMode.Function1:
                    return LocalStrings.IoModeDisplayName_Input;
                case IOMode.Function2:
                    return LocalStrings.IoModeDisplayName_OutputOc;
            }
            // Function3 and any other unlisted mode give an empty mode text.
            return string.Empty;
        }

        #endregion

        #region Constructor

        /// <param name="cfg"></param>
        public VN1630ConnectorDrawing(IVN1630IOConfig cfg)
            : base(cfg)
        {
        }

        #endregion
    }
}
