// Stand-in for the host library namespace Vector.INotifyPropertyChangedExtensions; the parts import the namespace.
namespace Vector.INotifyPropertyChangedExtensions
{
    internal static class INotifyPropertyChangedExtensionsNamespace
    {
    }
}
