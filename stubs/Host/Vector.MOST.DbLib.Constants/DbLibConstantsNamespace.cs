// Stand-in for the maker's MOST database library constants (namespace Vector.MOST.DbLib.Constants); the parts import the namespace.
namespace Vector.MOST.DbLib.Constants
{
    internal static class DbLibConstantsNamespace
    {
    }
}
