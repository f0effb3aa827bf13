// Stand-in for one start value handed to the host's start-value service (namespace JaldaNex.StartValuesService).

namespace JaldaNex.StartValuesService
{
    public interface IStartValue
    {
        IConfiguredValueObject ConfiguredValueObject { get; }
    }
}
