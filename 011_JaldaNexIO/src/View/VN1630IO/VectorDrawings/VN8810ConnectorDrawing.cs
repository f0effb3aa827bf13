using JaldaNex.IO.Properties;
using JaldaNex.IO.VN1630IO;
using JaldaNex.IO.View.VectorGraphics;

namespace JaldaNex.IO.View.VN1630IO.VectorDrawings
{
    /// <summary>
    /// Connector drawing class for VN8810
    /// </summary>
    class VN8810ConnectorDrawing : VN1630ConnectorDrawingBase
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
            // Any pin index not handled below returns this default info, which the base class
            // draws as an unused pin with no wire.
            var retVal = new PinDrawingInfo();

            var configType = cfg.ConfigType;
            // The only pin with configuration is 7, which maps to DigiIOPins[0]. Pin 9 is the
            // ground reference, and every other position is left as default.
            switch (connectorPinIndex)
            {
                // Analog pins are not shown, because VN8810 does not have any analog pin

                // Used digital IO pins:
                case 7:
                {
                    // This requires at least one digital IO pin in the configuration, or the
                    // indexer throws.
                    var el = cfg.DigiIOPins[0];
                    retVal.IsUsed = true;
                    retVal.Name = el.Name;
                    retVal.Mode = el.Mode;
                    retVal.ModeString = ModeToString(retVal.Mode, connectorPinIndex);
                    // A ground reference pin leaves Mode at its default value, so it is marked
                    // active explicitly rather than derived from the mode.
                    retVal.IsActive = retVal.Mode != IOMode.Disabled;
                    break;
                }
                // Reference pin DGND
                case 9:
                {
                    retVal.Name = LocalStrings.DGND;
                    retVal.IsUsed = true;
                    retVal.IsActive = true;
                    break;
                }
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
            // No mode Function1 available for VN8810
            switch (mode)
            {
                // Function1 and Function3 fall through to an empty string, so a label with either
                // mode shows no mode text.
                case IOMode.Disabled:
                    return LocalStrings.IoModeDisplayName_Disabled;
                case IOMode.Function2:
                    return LocalStrings.IoModeDisplayName_OutputPpActivationLine;
            }
            return string.Empty;
        }

        #endregion

        #region Constructor

        /// <param name="cfg"></param>
        public VN8810ConnectorDrawing(IVN1630IOConfig cfg)
            : base(cfg)
        {
        }

        #endregion
    }
}
