/*
 * Grid row for the PWM pin: it uses AbstractRowEntry for name, mode and validation and adds only
 * the localized PWM group caption.
 */
using JaldaNex.IO.Properties;

namespace JaldaNex.IO.View.VN1630IO
{
    class PWMRowEntry : AbstractRowEntry
    {
        #region Constructor

        public PWMRowEntry(int pin, IIOElement ioElement, JaldaNex.IO.VN1630IO.IVN1630IOConfig config)
            : base(pin, ioElement, config)
        {
        }

        #endregion

        #region IRowEntry Members

        public override string Group
        {
            get { return LocalStrings.PWM; }
        }

        #endregion
    }
}
