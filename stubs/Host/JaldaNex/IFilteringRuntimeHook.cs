// Stand-in for the host's hook of a filtering block (namespace JaldaNex).
namespace JaldaNex
{
    public interface IFilteringRuntimeHook : IRuntimeHook
    {
        bool BlockStatusChangeableDuringMeasurement { get; }

        bool BlockEnabled { get; set; }

        bool BlockUnconfigured { get; set; }

        IEventConfigurationChecker EventConfigurationChecker { get; }
    }
}
