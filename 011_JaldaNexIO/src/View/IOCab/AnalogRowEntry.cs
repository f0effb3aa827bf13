/*
 * Row entry for an analog pin that differs from the shared row base only in its analog group
 * label.
 */
using JaldaNex.IO.IOCab;
using JaldaNex.IO.Properties;

namespace JaldaNex.IO.View.IOCab
{
	internal class AnalogRowEntry : AbstractRowEntry
	{
		public AnalogRowEntry (int pin, IIOPin ioPin, IIOCabConfig config)
			: base(pin, ioPin, config)
		{
		}

		//Override group.
		public override string Group
		{
			get { return LocalStrings.Analog; }
		}
	}
}
