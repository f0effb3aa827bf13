// Stand-in for the host's runtime configuration persistence library (namespace JaldaNex.ApplicationCom.RuntimeConfigurationPersistence);
// the parts import the namespace.
namespace JaldaNex.ApplicationCom.RuntimeConfigurationPersistence
{
    internal static class RuntimeConfigurationPersistenceNamespace
    {
    }
}
