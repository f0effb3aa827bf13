/*
 * Managed wrappers for three COM classes: a test unit, its report, and a view synchronization
 * object. Each class is marked ComImport and has no bodies; every extern InternalCall member is
 * forwarded by the runtime to the underlying COM object. Strings cross as BSTR, loosely typed
 * values as VARIANT, and object references as IDispatch or interface pointers. The report and view
 * synchronization classes also expose event interfaces, which the runtime connects to the COM
 * source interfaces named in ComSourceInterfaces.
 */
namespace CANoe
{

	/// <summary>
	/// ClassInterface value 0 means no class interface is generated, so callers reach members
	/// through the listed interfaces or the public virtual methods. TypeLibType value 2 marks the
	/// class as creatable.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport()]
	[global::System.Runtime.InteropServices.Guid("B59ED397-7804-4fbb-95C1-87FF759E760F")]
	[global::System.Runtime.InteropServices.TypeLibType((short)(2))]
	[global::System.Runtime.InteropServices.ClassInterface((short)(0))]
	public class TestUnitClass : ITestUnit3, TestUnit, ITestUnit, ITestTreeElement2
	{
		/// <summary>
		/// The name is sent as a BSTR and the result comes back as a VARIANT, so the managed type
		/// of the returned object depends on what the COM side stores under that name.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(11)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetVariant([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
		/// <summary>
		/// The value is marshalled as a VARIANT, so it must be a type COM can carry in one, such as
		/// a number, string, bool or COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(12)]
		public virtual extern void SetVariant([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object val);
		/// <summary>
		/// Both this public method and the explicit ITestTreeElement2.ContainsId below forward to
		/// COM. Callers holding the class type, or an interface not mapped explicitly, land here.
		/// Callers holding ITestTreeElement2 reach the explicit one.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(19)]
		public virtual extern bool ContainsId([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
		/// <summary>
		/// These read-only members are explicit implementations, so they are reachable only after
		/// casting to ITestUnit. Application and Parent come back as IDispatch, meaning callers get
		/// late-bound objects.
		/// </summary>
		extern object ITestUnit.Application
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		extern object ITestUnit.Parent
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		extern bool ITestUnit.Enabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		extern string ITestUnit.Name
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// The COM integer is surfaced as the eVerdictState enum with no range check, so values
		/// outside the named members can still arrive.
		/// </summary>
		[global::System.Runtime.InteropServices.ComAliasName("CANoe.eVerdictState")]
		extern eVerdictState ITestUnit.Verdict
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.ComAliasName("CANoe.eVerdictState")]
			get;
		}
		extern ITestUnitReport ITestUnit.Report
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// An explicit implementation, so it is used only through an ITestTreeElement2 reference.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern bool ITestTreeElement2.ContainsId([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
	}

	/// <summary>
	/// The ComSourceInterfaces string ends in a double null, which terminates the list of source
	/// interfaces. Adding a handler through _ITestUnitReportEvents_Event subscribes to the COM
	/// connection point for _ITestUnitReportEvents.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport()]
	[global::System.Runtime.InteropServices.Guid("C0A2A4FC-26B3-431E-BA90-3D725012FB04")]
	[global::System.Runtime.InteropServices.TypeLibType((short)(2))]
	[global::System.Runtime.InteropServices.ClassInterface((short)(0))]
	[global::System.Runtime.InteropServices.ComSourceInterfaces("CANoe._ITestUnitReportEvents\0\0")]
	public class TestUnitReportClass : ITestUnitReport3, TestUnitReport, _ITestUnitReportEvents_Event, ITestUnitReport
	{
		extern object ITestUnitReport.Application
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		extern object ITestUnitReport.Parent
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		extern bool ITestUnitReport.Enabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
	}

	/// <summary>
	/// Events raised through _IViewSynchronizationEvents reach managed handlers added via
	/// _IViewSynchronizationEvents_Event.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport()]
	[global::System.Runtime.InteropServices.Guid("6F214176-B587-49D1-826F-0776E127F1CA")]
	[global::System.Runtime.InteropServices.TypeLibType((short)(2))]
	[global::System.Runtime.InteropServices.ClassInterface((short)(0))]
	[global::System.Runtime.InteropServices.ComSourceInterfaces("CANoe._IViewSynchronizationEvents\0\0")]
	public class ViewSynchronizationClass : IViewSynchronization2, ViewSynchronization, _IViewSynchronizationEvents_Event
	{
		/// <summary>
		/// The time arrives as two signed 32-bit ints, timeHigh and time, and both are passed by
		/// value. DispId 4 is the identifier that late-bound callers use to invoke this method.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(4)]
		public virtual extern void SetTime([global::System.Runtime.InteropServices.In] int timeHigh, [global::System.Runtime.InteropServices.In] int time);
		/// <summary>
		/// Same parameter shape as SetTime, but a separate COM method with DispId 5. Late-bound
		/// callers choose between the two by name or id.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(5)]
		public virtual extern void SetTimeNS([global::System.Runtime.InteropServices.In] int timeHigh, [global::System.Runtime.InteropServices.In] int time);
	}
}
