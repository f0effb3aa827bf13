// Stand-in for the analysis-local filter of the host's symbol access (namespace JaldaNex.SystemVariables).

namespace JaldaNex.SystemVariables
{
    public enum SysVarAnlyzLocalModes
    {
        Local_Analysis_AllowedSimulationNotRunning,
    }
}
