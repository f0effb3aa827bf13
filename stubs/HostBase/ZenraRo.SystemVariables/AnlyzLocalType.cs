// Stand-in for the host's system variables (namespace ZenraRo.SystemVariables): whether a variable is local to the
// analysis side.
namespace ZenraRo.SystemVariables
{
    public enum AnlyzLocalType
    {
        eNotAnlyzLocal,
        eAnlyzLocal,
        Anlyz = eAnlyzLocal,
        AnlyzOnly = eAnlyzLocal,
    }
}
