/*
 * Contract for loading and closing system variable definition files against a manager given
 * through either SetManager overload, each call returning an int result.
 */
namespace Vector.SymbolAccess
{
    /// <summary>
    /// Loads and closes system variable definitions.
    /// </summary>
    public interface ISysVarConfigurator : System.IDisposable
    {
        int SetManager(ZenraRo.SystemVariables.ISystemVariablesManager svManager);
        int SetManager(ZenraRo.SystemVariables.ISystemVariables svManager);
        int OpenDatabase(string path);
        int CloseDatabase(string path);
        int CloseDatabases();
    }
}
