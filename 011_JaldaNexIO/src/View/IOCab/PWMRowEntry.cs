/*
 * Row entry for the PWM pin; it changes only the group label reported by the shared row base.
 */
using JaldaNex.IO.IOCab;

namespace JaldaNex.IO.View.IOCab
{
	internal class PWMRowEntry : AbstractRowEntry
	{
		public PWMRowEntry (int pin, IIOPin ioPin, IIOCabConfig config)
			: base(pin, ioPin, config)
		{
		}

		//Override group.
		public override string Group
		{
			get { return Properties.LocalStrings.PWM; }
		}
	}
}
