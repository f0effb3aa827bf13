using JaldaNex.SignalGenerators;

namespace ZenraRo.SignalGenerators.Model
{
    /// <summary>
    /// The generator types that open a managed configuration dialog.
    /// </summary>
    internal enum TypeOfGenerator
    {
        tgUserDefined = GeneratorType.UserDefined,
        tgLogfileReplay = GeneratorType.Replay,
    }
}
