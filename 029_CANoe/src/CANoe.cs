using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe
{
	/// <summary>
	/// Wraps the CANoeServerClass.
	/// </summary>
	[ComImport, Guid("D54CED00-A490-11D2-A3D7-00609768736E"), TypeLibType((short) 2), ClassInterface((short) 0)]
	public class CANoeServerClass : IMeasurement, CANoeServer, ISIM
	{
        /// <summary>
        /// DispId 3 is the dispatch member this call is bound to, and the following run-control
        /// methods use ids 4 to 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Start();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Stop();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Step();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Animate();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Break();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void Reset();

        /// <summary>
        /// The status comes back through the ushort out parameter rather than a return value, so
        /// callers must read result to learn the outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SIMReset(out ushort result);

        /// <summary>
        /// Only Channel is input; the baud rate and the status are both written back through out
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SIMGetBaudrate(out ushort result, out double Baudrate, [In] ushort Channel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SIMGetAnimationFactor(out double animationfactor);

        /// <summary>
        /// Ident, rtr, DLC and Data are passed in both directions, so the server may overwrite what
        /// the caller supplied. Data travels as a VARIANT because of UnmanagedType.Struct on an
        /// object. action, timeInc and Channel are input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SIMRequest(out ushort result, [In, Out] ref uint Ident, [In, Out] ref byte rtr, [In, Out] ref byte DLC, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Data, [In] ushort action, [In] uint timeInc, [In] ushort Channel);
        /// <summary>
        /// Unlike SIMRequest, the identifier, rtr and DLC fields here are output only, while Data
        /// is still passed by ref as a VARIANT and must be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SIMGetState(out ushort result, out uint Ident, out byte rtr, out byte DLC, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Data, [In] uint timeInc, [In] ushort Channel);
    }
	/// <summary>
	/// Wraps the CAPLFunction interface.
	/// </summary>
	[ComImport, TypeLibType((short) 2), Guid("8CCE6465-54AE-11D3-8554-00105A3E017B"), ClassInterface((short) 0)]
	public class CAPLFunctionClass : ICAPLFunction2, CAPLFunction
	{
        /// <summary>
        /// All ten arguments are optional VARIANTs, so callers may supply only as many as the
        /// target function takes. The result also comes back as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Call([In, Optional] [MarshalAs(UnmanagedType.Struct)] object p1, [In, Optional] [MarshalAs(UnmanagedType.Struct)] object p2, [In, Optional] [MarshalAs(UnmanagedType.Struct)] object p3, [In, Optional] [MarshalAs(UnmanagedType.Struct)] object p4, [In, Optional] [MarshalAs(UnmanagedType.Struct)] object p5, [In, Optional] [MarshalAs(UnmanagedType.Struct)] object p6, [In, Optional] [MarshalAs(UnmanagedType.Struct)] object p7, [In, Optional] [MarshalAs(UnmanagedType.Struct)] object p8, [In, Optional] [MarshalAs(UnmanagedType.Struct)] object p9, [In, Optional] [MarshalAs(UnmanagedType.Struct)] object p10);
    }
	/// <summary>
	/// Wraps the ChannelMapping interface.
	/// </summary>
	[ComImport, ClassInterface((short) 0), TypeLibType((short) 2), Guid("5CE8F12F-09B4-4521-A7DC-558557DD2123")]
	public class ChannelMappingClass : IChannelMapping, ChannelMapping
	{
        /// <summary>
        /// Returns the value mapped to src as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern int Get([In] int src);
        /// <summary>
        /// Stores dst as the mapping for src.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Put([In] int src, [In] int dst);
	}
	/// <summary>
	/// Wraps the Configuration class, incl. event related methods.
	/// </summary>
	[ComImport, ComSourceInterfaces("CANoe._IConfigurationEvents\0\0"), Guid("48461814-4502-11D3-8539-00105A3E017B"), ClassInterface((short) 0), TypeLibType((short) 2)]
	public class ConfigurationClass : IConfiguration15, Configuration, _IConfigurationEvents_Event
	{
        /// <summary>
        /// Name is sent as a BSTR, and both arguments may be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void Save([In, Optional, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional] bool promptUser);

        /// <summary>
        /// Unlike Save, the target name and the major and minor numbers are required, while
        /// promptUser stays optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int major, [In] int minor, [In, Optional] bool promptUser);
        /// <summary>
        /// Takes no arguments and returns nothing, so any outcome must be observed through other
        /// members or events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        public virtual extern void CompileAndVerify();
    }
	/// <summary>
	/// Wraps the DatabaseSetup class. No further C#-specific method call wrapper required.
	/// </summary>
	[ComImport, ClassInterface((short) 0), DefaultMember("Databases"), TypeLibType((short) 2), ComSourceInterfaces("CANoe._IDatabaseSetupEvents\0\0"), Guid("9E2F76EF-D239-11D3-85E6-00105A3E017B")]
	public class DatabaseSetupClass : IDatabaseSetup2, DatabaseSetup, _IDatabaseSetupEvents_Event
	{
        /// <summary>
        /// The result string comes back as a BSTR, and clientIsFileOwner is returned as a separate
        /// out flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCODMFiles([In, MarshalAs(UnmanagedType.BStr)] string expectedFormatVersion, out bool clientIsFileOwner);
	}
}
