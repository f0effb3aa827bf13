/*
 * Restates the bus-type channel accessors for IGeneralSetup4, so a caller holding an
 * IGeneralSetup5 reference reaches them through this interface rather than a base one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe {
	#region IGeneralSetup5
	[ComImport]
	[Guid("0A3615F3-7CBE-46DB-A7B4-B856D64FCE8C")]
	[TypeLibType(4160)]
	public interface IGeneralSetup5 : IGeneralSetup4
	{
	// IGeneralSetup5 members

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		int get_Channels([In, ComAliasName("CANoe.eBusType")] CANoe.eBusType busTypeParam);
		/// <summary>
		/// Keep set_Channels after get_Channels, because declaration order sets the vtable slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		void set_Channels([In, ComAliasName("CANoe.eBusType")] CANoe.eBusType busTypeParam, [In] int pCount);

	}
	#endregion

}
