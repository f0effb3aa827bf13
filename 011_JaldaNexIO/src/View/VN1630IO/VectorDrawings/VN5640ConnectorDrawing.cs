/*
 * Supplies the nine-pin connector drawing with per-pin data for the VN5640 layout, in the same way
 * as the VN1630 drawing but using five digital IO entries. Connector pins 1, 2, 3, 4, 5 and 8 map
 * to AnalogPins[0] and DigiIOPins[3], [4], [0], [1], [2] in that order. Pins 6 and 9 are the AGND
 * and DGND references, and pin 7 maps to nothing. ModeToString receives the connector pin number,
 * which lets Function2 read differently on pins 2 and 3 than on pins 4, 5 and 8.
 */
using JaldaNex.IO.Properties;
using JaldaNex.IO.VN1630IO;
using JaldaNex.IO.View.VectorGraphics;

namespace JaldaNex.IO.View.VN1630IO.VectorDrawings
{
    /// <summary>
    /// Connector drawing class for VN5640
    /// </summary>
    class VN5640ConnectorDrawing : VN1630ConnectorDrawingBase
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
            // Pin 7 falls through the switch and gets this object back with nothing assigned here.
            var retVal = new PinDrawingInfo();

            var configType = cfg.ConfigType;
            switch (connectorPinIndex)
            {
                // Used analog pin: AIN
                case 1:
                    {
                        // cfg must provide at least one analog pin and five digital pins, because
                        // indexes up to DigiIOPins[4] are read without a length check.
                        var el = cfg.AnalogPins[0];
                        retVal.IsUsed = true;
                        retVal.Name = el.Name;
                        retVal.Mode = el.Mode;
                        retVal.ModeString = ModeToString(retVal.Mode, connectorPinIndex);
                        // Any mode but Disabled counts as active, and the base then uses the
                        // active paint for the wire, ring and number.
                        retVal.IsActive = retVal.Mode != IOMode.Disabled;
                    }
                    break;

                // Used digital IO pins:
                case 2:
                    {
                        // Connector pins 2 and 3 carry the fourth and fifth digital entries. Under
                        // the standard configuration of a variant other than 3 or 4, these are
                        // DIN2 and DIN3 in Function1, so they show the input text.
                        var el = cfg.DigiIOPins[3];
                        retVal.IsUsed = true;
                        retVal.Name = el.Name;
                        retVal.Mode = el.Mode;
                        retVal.ModeString = ModeToString(retVal.Mode, connectorPinIndex);
                        retVal.IsActive = retVal.Mode != IOMode.Disabled;
                    }
                    break;
                case 3:
                    {
                        var el = cfg.DigiIOPins[4];
                        retVal.IsUsed = true;
                        retVal.Name = el.Name;
                        retVal.Mode = el.Mode;
                        retVal.ModeString = ModeToString(retVal.Mode, connectorPinIndex);
                        retVal.IsActive = retVal.Mode != IOMode.Disabled;
                    }
                    break;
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
                case 8:
                    {
                        // Under the standard configuration of a variant other than 3 or 4,
                        // DigiIOPins[2] is DOUT in Function2, and at connector pin 8 it reads as
                        // IoModeDisplayName_OutputOc.
                        var el = cfg.DigiIOPins[2];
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
                        // Reference pins get only a name; being used and active, they are drawn
                        // with a wire and the active paint in every configuration.
                        retVal.Name = LocalStrings.AGND;
                        retVal.IsUsed = true;
                        retVal.IsActive = true;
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
            switch (mode)
            {
                case IOMode.Disabled:
                    return LocalStrings.IoModeDisplayName_Disabled;
                case IOMode.Function1:
                    return LocalStrings.IoModeDisplayName_Input;
                case IOMode.Function2:
                    // realPinIndex is the connector pin number passed in from GetPinInfoAt, not
                    // the DigiIOPins index. Function2 on DigiIOPins[3] arrives as 2 and yields the
                    // activation-line text, while Function2 on DigiIOPins[0] arrives as 4 and
                    // yields IoModeDisplayName_OutputOc.
                    if(realPinIndex == 2 || realPinIndex == 3)
                    {
                        // Pins 2 and 3 are push-pull outputs
                        return LocalStrings.IoModeDisplayName_OutputPpActivationLine;
                    }
                    return LocalStrings.IoModeDisplayName_OutputOc;
                case IOMode.Function3:
                    // Function3 is mapped here, whereas the VN1630 drawing shows an empty mode
                    // text for it.
                    return LocalStrings.IoModeDisplayName_InOut;
            }
            // Any mode value not listed above yields an empty mode string.
            return string.Empty;
        }

        #endregion

        #region Constructor

        /// <param name="cfg"></param>
        public VN5640ConnectorDrawing(IVN1630IOConfig cfg)
            : base(cfg)
        {
        }

        #endregion
    }
}
