namespace CANoe
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ITestReport Interface
	/// </summary>
	[Guid("1A19D0B2-6D95-402B-9D50-4E378636471D")]
	[ComImport()]
	[TypeLibType((short)0x1040)]
	public interface ITestReport
	{
		/// <summary>
		/// GenerateReport Method
		/// </summary>
		/// <remarks>
		/// DISPID: 10
		/// </remarks>
		[DispId(10)]
		void GenerateReport();
	}

	/// <summary>
	/// ITestReport2 Interface
	/// </summary>
	[Guid("5ECE511C-1419-4670-BFA9-49AA21F53F26")]
	[ComImport()]
	[TypeLibType((short)0x1040)]
	public interface ITestReport2 : CANoe.ITestReport
	{
		/// <summary>
		/// GenerateReport Method
		/// </summary>
		/// <remarks>
		/// DISPID: 10
		/// </remarks>
		[DispId(10)]
		new void GenerateReport();
	}

	/// <summary>
	/// ITestSetup Interface
	/// </summary>
	[Guid("A715D071-E0FE-4010-9790-E100D69D1287")]
	[ComImport()]
	[TypeLibType((short)0x1040)]
	public interface ITestSetup
	{
		/// <summary>
		/// SaveAll Method
		/// </summary>
		/// <remarks>
		/// DISPID: 4
		/// </remarks>
		[DispId(4)]
		void SaveAll([Optional][In][MarshalAs(UnmanagedType.Struct)] object promptUser);
	}

	/// <summary>
	/// ITestSetupFolder Interface
	/// </summary>
	[Guid("02510C83-7ED1-404A-BB78-00C2B7B7D529")]
	[ComImport()]
	[TypeLibType((short)0x1040)]
	public interface ITestSetupFolder : CANoe.ITestSetupItem
	{
		/// <summary>
		/// ExecuteAll Method
		/// </summary>
		/// <remarks>
		/// DISPID: 7
		/// </remarks>
		[DispId(7)]
		void ExecuteAll();
	}

	/// <summary>
	/// ITestUnitReport Interface
	/// </summary>
	[Guid("8924FA59-9F14-4A3A-818D-FA1D1C2AFE2F")]
	[ComImport()]
	[TypeLibType((short)0x1040)]
	public interface ITestUnitReport
	{
		/// <summary>
		/// Application Property
		/// </summary>
		/// <remarks>
		/// DISPID: 1
		/// </remarks>
		[DispId(1)]
		object Application
		{
			// The getter repeats DispId 1 because late-bound callers reach it by that dispatch id;
			// changing either id breaks the binding to the COM object.
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Parent Property
		/// </summary>
		/// <remarks>
		/// DISPID: 2
		/// </remarks>
		[DispId(2)]
		object Parent
		{
			// Parent is marshalled as IDispatch, so callers get a late-bound object and must cast
			// it to a known interface themselves.
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Enabled Property
		/// </summary>
		/// <remarks>
		/// DISPID: 3
		/// </remarks>
		[DispId(3)]
		bool Enabled
		{
			// No setter is declared, so Enabled can only be read through this interface; the value
			// comes from the COM server on each get.
			[DispId(3)]
			get;
		}
	}
}
