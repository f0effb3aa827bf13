/*
 * Declares a family of opaque value types that carry no behaviour and serve only as distinct type
 * identities with a fixed native size. Every struct follows one pattern: sequential layout, an
 * explicit size of 8 bytes, the NativeCppClass marker and a single private long field. The types
 * share no state and call nothing, so code that uses them depends only on their names and their
 * uniform 8-byte size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace SymbolAccess {

	/// <summary>
	/// Opaque handles of the native symbol access library that the managed items and configurators point to, beside
	/// the ones in SymbolAccess.cs. The native library is not here: the managed halves keep their data in memory and
	/// these pointers stay null.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IC2XFrameItem {
		/// <summary>
		/// The one long fills exactly the 8 bytes that Size declares, so the field and the layout
		/// agree. The field is private and has no accessors, so managed code can neither read nor
		/// change a handle's contents.
		/// </summary>
		private long data;
	}

	/// <summary>
	/// Each following struct repeats this attribute pair unchanged. If the size or layout of one is
	/// changed alone, it stops matching the others, which are otherwise interchangeable in shape.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IC2XSignalItem {
		/// <summary>
		/// Same single 8-byte field as the first handle. Adding a field here would conflict with
		/// the declared Size of 8.
		/// </summary>
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaClassItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaConfigurator {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaDTCDataItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaDTCItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaDTCParameterItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaDatabaseInfo {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaECUItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaECUVariantItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaEnvDataItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaParameterItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaPrimitiveItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaServiceItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaVariant {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICANdelaVariantAccess {
		private long data;
	}

	/// <summary>
	/// Configurator handles have the same shape as item handles. Only the type name tells them
	/// apart.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICOMdbLibConfigurator {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IControlVariableItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IControlVariableNamespaceItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IEnvVarItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IEthernetPDUItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IFlexRayFrameItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IFlexRayPDUItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IFrameItem {
		private long data;
	}

	/// <summary>
	/// Despite its name, this type holds no bounds of its own. It is the same opaque 8-byte field
	/// as every other handle.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IMultiplexorValueRange {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct INetworkItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct INodeItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IPDUGroupItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IPDUItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IFunctionBusConfigurator {
		private long data;
	}

	/// <summary>
	/// The proxy type is declared with the same opaque shape as the handles, so it holds no managed
	/// state either.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct VSymbolAccessProxy {
		/// <summary>
		/// As with every struct here, assigning a value copies all 8 bytes. Two copies are then
		/// independent values with no shared identity.
		/// </summary>
		private long data;
	}
}
