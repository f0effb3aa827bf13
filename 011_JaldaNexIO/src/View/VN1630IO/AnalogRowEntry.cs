/*
 * Grid row for an analog pin: it uses AbstractRowEntry for name, mode and validation and adds only
 * the localized Analog group caption.
 */
using JaldaNex.IO.Properties;

namespace JaldaNex.IO.View.VN1630IO
{
    class AnalogRowEntry : AbstractRowEntry
    {
        #region Constructor

        public AnalogRowEntry(int pin, IIOElement ioElement, JaldaNex.IO.VN1630IO.IVN1630IOConfig config)
            : base(pin, ioElement, config)
        {
        }

        #endregion

        #region IRowEntry Members

        public override string Group
        {
            get { return LocalStrings.Analog; }
        }

        #endregion
    }
}
