// Host stand-in: the host's symbol access (part 038). The host creates it once, opens its database file through
// COMdbLibConfigurator.OpenDatabase and hands it its system variables through SysVarConfigurator; the parts get it
// (or its read-only view, AsReadOnly) as IApplication.SymbolAccess.
using System.IO;
using ZenraRo.SystemVariables;

namespace HostStart
{
    /// <summary>
    /// Creates the host's symbol access over a database file and system variables.
    /// </summary>
    public static class SymbolAccessHost
    {
        /// <summary>
        /// Creates the symbol access; databasePath (optional) is opened under alias, systemVariables (optional) is
        /// handed to its system variable configurator.
        /// </summary>
        public static Vector.SymbolAccess.SymbolAccess Create(string databasePath, string alias, ISystemVariablesManager systemVariables)
        {
            var symbolAccess = new Vector.SymbolAccess.SymbolAccess();
            if (!string.IsNullOrEmpty(databasePath))
            {
                if (symbolAccess.COMdbLibConfigurator.OpenDatabase(databasePath, alias ?? Path.GetFileNameWithoutExtension(databasePath)) != 0)
                {
                    symbolAccess.Dispose();
                    throw new FileNotFoundException("The database file could not be opened.", databasePath);
                }
            }
            if (systemVariables != null)
            {
                symbolAccess.SysVarConfigurator.SetManager(systemVariables);
            }
            return symbolAccess;
        }
    }
}
