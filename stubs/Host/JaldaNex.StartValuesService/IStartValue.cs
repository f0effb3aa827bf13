// Stand-in for one start value handed to the host's start-value service (namespace JaldaNex.StartValuesService).

namespace JaldaNex.StartValuesService
{
    public interface IStartValue
    {
        IConfiguredValueObject ConfiguredValueObject { get; }

        /// <summary>
        /// The value to write, in the raw representation of the symbol.
        /// </summary>
        object RawValue { get; }

        /// <summary>
        /// True when the value is written.
        /// </summary>
        bool Active { get; }
    }
}
