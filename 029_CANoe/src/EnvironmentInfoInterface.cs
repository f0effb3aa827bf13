/*
 * Declares two COM interfaces. Casting a COM object to either one makes the runtime query it by
 * Guid and forward each call to the native implementation.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe {
	#region IEnvironmentInfo
	/// <summary>
	/// GetInfo returns a VARIANT, which arrives here as a boxed object.
	/// </summary>
	[ComImport]
	[Guid("28978A10-8FA3-11D4-86C5-00105A3E017B")]
	[TypeLibType(4160)]
	public interface IEnvironmentInfo
	{
	// IEnvironmentInfo members

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetInfo();

	}
	#endregion

	#region IFDXControl
	[ComImport]
	[Guid("8ED3F7CC-8617-43F7-BC5F-4B8B81FE301B")]
	[TypeLibType(4160)]
	public interface IFDXControl
	{
	// IFDXControl members

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string WriteEditorConfig();

	}
	#endregion

}
