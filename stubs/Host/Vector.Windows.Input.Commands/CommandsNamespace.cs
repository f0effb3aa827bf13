// Stand-in for the host library namespace Vector.Windows.Input.Commands; the parts import the namespace.
namespace Vector.Windows.Input.Commands
{
    internal static class CommandsNamespace
    {
    }
}
