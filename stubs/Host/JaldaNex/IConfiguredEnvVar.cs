// Stand-in for the host's configured environment variable (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured environment variable
    /// </summary>
    public interface IConfiguredEnvVar : IConfiguredValueObject, IConfiguredEvent
    {
        /// <summary>
        /// The environment variable of the database, null while it is not found.
        /// </summary>
        Vector.COMdbLib.IEnvVar EnvVar { get; }
    }
}
