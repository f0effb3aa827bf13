/*
 * Redeclares the channel-count accessors of IGeneralSetup3. These declarations hide the inherited
 * ones, so calls made through this type use this interface's Guid and vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe {
	#region IGeneralSetup4
	[ComImport]
	[Guid("307C84DA-3D82-4B89-8463-07002865E321")]
	[TypeLibType(4160)]
	public interface IGeneralSetup4 : IGeneralSetup3
	{
	// IGeneralSetup4 members

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		int get_Channels([In, ComAliasName("CANoe.eBusType")] CANoe.eBusType busTypeParam);
		/// <summary>
		/// pCount is the channel count to store for busTypeParam.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		void set_Channels([In, ComAliasName("CANoe.eBusType")] CANoe.eBusType busTypeParam, [In] int pCount);

	}
	#endregion

}
