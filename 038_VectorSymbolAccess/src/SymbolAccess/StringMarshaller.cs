using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Native ANSI string holder of the symbol access library: its first 8 bytes carry the address of the string
/// (see SymbolAccessHelpers).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct StringMarshaller {
	private long data;
}
