/*
 * Grid row for a digital pin: it uses AbstractRowEntry for name, mode and validation and adds only
 * the localized Digital group caption.
 */
using JaldaNex.IO.Properties;

namespace JaldaNex.IO.View.VN1630IO
{
    class DigiRowEntry : AbstractRowEntry
    {
        #region Constructor

        public DigiRowEntry(int pin, IIOElement ioElement, JaldaNex.IO.VN1630IO.IVN1630IOConfig config)
            : base(pin, ioElement, config)
        {
        }

        #endregion

        #region IRowEntry Members

        public override string Group
        {
            get { return LocalStrings.Digital; }
        }

        #endregion
    }
}
