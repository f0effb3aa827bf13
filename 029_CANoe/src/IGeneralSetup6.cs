/*
 * Another COM interface in the setup chain that redeclares only the getter and setter for the
 * channel count per bus type, matched to the native object by its Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe {
	#region IGeneralSetup6
	[ComImport]
	[Guid("9EE233E3-9DA7-4275-909D-CCC7864FA836")]
	[TypeLibType(4160)]
	public interface IGeneralSetup6 : IGeneralSetup5
	{
	// IGeneralSetup6 members

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		int get_Channels([In, ComAliasName("CANoe.eBusType")] CANoe.eBusType busTypeParam);
		/// <summary>
		/// It uses the same dispatch id as get_Channels, so both form one property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		void set_Channels([In, ComAliasName("CANoe.eBusType")] CANoe.eBusType busTypeParam, [In] int pCount);

	}
	#endregion

}
