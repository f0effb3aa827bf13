using System.Runtime.InteropServices;
namespace Vector.SymbolAccess
{
    /// <summary>
    /// Common part of every symbol item: its kind, names and icon.
    /// </summary>
    public interface ISymbolItem : System.IDisposable
    {
        string UniqueKey { get; }
        VSymbolType SymbolType { get; }
        string Name { get; }
        string Comment { get; }
        System.Drawing.Icon Icon { get; }
        System.Type InterfaceType { get; }
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasChildren(VSymbolType type);
        string DisplayName { get; }
        string FullyQualifiedName { get; }
        int DisplayId { get; }
    }
}
