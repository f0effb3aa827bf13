/*
 * Adds a channel count per bus type to IGeneralSetup2 as a get_/set_ accessor pair, which C#
 * callers invoke as plain methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe {
	#region IGeneralSetup3
	[ComImport]
	[Guid("631B6EF2-9569-4CEB-B4CA-9F904931746E")]
	[TypeLibType(4160)]
	public interface IGeneralSetup3 : IGeneralSetup2
	{
	// IGeneralSetup3 members

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		int get_Channels([In, ComAliasName("CANoe.eBusType")] CANoe.eBusType busTypeParam);
		/// <summary>
		/// Because it shares DispId 6 with the getter, late-bound clients see one indexed property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		void set_Channels([In, ComAliasName("CANoe.eBusType")] CANoe.eBusType busTypeParam, [In] int pCount);

	}
	#endregion

}
