/*
 * The newest setup interface here. Its own get_/set_ Channels declarations take a bus type and
 * read or write the channel count for that bus type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe {
	#region IGeneralSetup7
	[ComImport]
	[Guid("C736DD92-342C-43A3-B7F0-C5DA139D0E69")]
	[TypeLibType(4160)]
	public interface IGeneralSetup7 : IGeneralSetup6
	{
	// IGeneralSetup7 members

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		int get_Channels([In, ComAliasName("CANoe.eBusType")] CANoe.eBusType busTypeParam);
		/// <summary>
		/// Argument order matters: busTypeParam comes first, then the new count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		void set_Channels([In, ComAliasName("CANoe.eBusType")] CANoe.eBusType busTypeParam, [In] int pCount);

	}
	#endregion

}
