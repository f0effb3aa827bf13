using JaldaNex.SignalGenerators;

namespace ZenraRo.SignalGenerators.Model
{
    /// <summary>
    /// The values of the GeneratorState column: the run status of a generator, or not found.
    /// They are the values of <see cref="GeneratorState"/> and <see cref="GeneratorStatus"/>.
    /// </summary>
    internal static class SignalGeneratorState
    {
        internal const int Inactive = (int)GeneratorState.GeneratorState_Stopped;
        internal const int Running = (int)GeneratorState.GeneratorState_Running;
        internal const int Paused = (int)GeneratorState.GeneratorState_Paused;
        internal const int NotFound = (int)GeneratorState.GeneratorState_Invalid;
    }
}
