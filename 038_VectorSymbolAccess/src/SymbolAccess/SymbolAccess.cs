/*
 * Declares an interop surface in two parts. The SymbolAccess namespace holds opaque value types:
 * each reserves a fixed block of bytes through StructLayout Size but names only one private field,
 * so managed code can hold, copy and pass these blocks without seeing what is inside them. The
 * Vector.SymbolAccess namespace holds the public contract: enums for bus kinds and database-open
 * results, string constants, and interfaces for filters, items and configurators. Filters expose
 * settable criteria and items expose read-only properties. Configurators open and close databases
 * and are IDisposable, so whoever holds one is responsible for disposing it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace SymbolAccess {

	/// <summary>
	/// Size 8 equals the one long field, so the struct is exactly one 8-byte slot. The field is
	/// private and nothing shown reads it, so the value only has meaning to native code that
	/// receives the struct.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterListFilter {
		private long data;
	}

	/// <summary>
	/// Size 24 reserves three 8-byte slots, but only the first has a managed name; the other 16
	/// bytes can be reached only through the struct's address. UnsafeValueType marks the type as
	/// holding unmanaged data that may be written beyond its declared fields.
	/// </summary>
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct IParameterListItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterListItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterNamespaceFilter {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct IParameterNamespaceItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterNamespaceItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterServerConfigurator {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterStructFilter {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct IParameterStructItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterStructItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterStructListFilter {
		private long data;
	}

	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct IParameterStructListItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IParameterStructListItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IPhysicalNetworkConfigurator {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IPhysicalNetworkFilter {
		private long data;
	}

	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct IPhysicalNetworkItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IPhysicalNetworkItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct IPredefinedEventItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IPredefinedEventItemSet {
		private long data;
	}

	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct IPredefinedSignalItem {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct IPredefinedSignalItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IPredefinedSymbolConfigurator {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IPredefinedSymbolFilter {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct IServiceEventFilter {
		private long data;
	}

	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct IServiceEventItem {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct IServiceEventItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IServiceFieldFilter {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	[UnsafeValueType]
	internal struct IServiceFieldItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IServiceFieldItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IServiceFilter {
		private long data;
	}

	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct IServiceItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IServiceItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IServiceParameterFilter {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	[UnsafeValueType]
	internal struct IServiceParameterItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IServiceParameterItemSet {
		private long data;
	}

	/// <summary>
	/// This is one of only two public structs in this namespace, the other being ISymbolAccess;
	/// every other opaque struct here is internal.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public struct ISignalFilter {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	internal struct ISignalItem {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ISignalItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public struct ISymbolAccess {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ISymbolAccessObserver {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ISymbolAccessUtilities {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ISymbolFilter {
		private long data;
	}

	/// <summary>
	/// This struct carries UnsafeValueType even though its declared size is only the single 8-byte
	/// field.
	/// </summary>
	[UnsafeValueType]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ISymbolItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ISymbolItemSet {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ISysVarConfigurator {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ISysVarFilter {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ISysVarInterfaceFilter {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	internal struct ISysVarInterfaceItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ISysVarInterfaceItemSet {
		private long data;
	}

	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct ISysVarItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ISysVarItemSet {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ISysVarNamespaceFilter {
		private long data;
	}

	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ISysVarNamespaceItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ISysVarNamespaceItemSet {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IValueTableAccess {
		private long data;
	}

	/// <summary>
	/// This struct is another 8-byte block marked UnsafeValueType, unlike the 8-byte filter and set
	/// structs around it, which lack that attribute.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[UnsafeValueType]
	internal struct IValueTableEntry {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct IWaveformFilter {
		private long data;
	}

	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct IWaveformItem {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IWaveformItemSet {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct IWaveformNamespaceFilter {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	[UnsafeValueType]
	internal struct IWaveformNamespaceItem {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct IWaveformNamespaceItemSet {
		private long data;
	}

	/// <summary>
	/// Size 72 gives nine 8-byte slots, and only the first is named. Copying the struct by value
	/// still moves all 72 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 72)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct VCANdelaContext {
		private long data;
	}

	/// <summary>
	/// This 344-byte block is 43 slots of 8 bytes, and the single long covers only the first of
	/// them.
	/// </summary>
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 344)]
	[NativeCppClass]
	internal struct VCANdelaDTCParameterItem {
		private long data;
	}

	/// <summary>
	/// This 360-byte block is 45 slots of 8 bytes. Its layout matches the DTC parameter block's
	/// pattern but is 16 bytes larger.
	/// </summary>
	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 360)]
	internal struct VCANdelaParameterItem {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 128)]
	[UnsafeValueType]
	internal struct VCANdelaVariant {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 72)]
	[UnsafeValueType]
	internal struct VCOMdbLibContext {
		private long data;
	}

	/// <summary>
	/// The 4-byte int field is padded out to the declared 8 bytes, so Marshal.SizeOf reports 8 and
	/// the upper 4 bytes have no managed name.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct VChannel {
		private int data;
	}

	/// <summary>
	/// Size 16 gives two 8-byte slots, only the first of them named.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct VCtrlVarObject {
		private long data;
	}

	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct VMultiplexorValueRange {
		private long data;
	}

	[UnsafeValueType]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 88)]
	internal struct VNodeItem {
		private long data;
	}

	[UnsafeValueType]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 288)]
	internal struct VServiceParameterItem {
		private long data;
	}

	/// <summary>
	/// The four NativeDataBlock structs share an identical 32-byte layout, but they are distinct
	/// types, so one cannot be passed where another is expected.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct NativeDataBlockA {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct NativeDataBlockB {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct NativeDataBlockC {
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct NativeDataBlockD {
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 56)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct VValueTableEntry {
		private long data;
	}

}
namespace Vector.SymbolAccess {
	/// <summary>
	/// Apart from kNotSet (0), each member is a distinct single bit, so OR-ing members never makes
	/// two of them overlap. The enum has no Flags attribute, though, so ToString prints a combined
	/// value as a number.
	/// </summary>
	public enum BusType
	{
		kNotSet,
		kCAN,
		kLIN,
		/// <summary>
		/// The values jump from kLIN = 2 to 4, and from here each member doubles, up to kA429 =
		/// 512.
		/// </summary>
		kFlexRay = 4,
		kMOST = 8,
		kBEAN = 16,
		kJ1708 = 32,
		kEthernet = 64,
		kWlan = 128,
		kAFDX = 256,
		kA429 = 512,
	}

	/// <summary>
	/// The named codes are 0 to 3, then 6 and 10. Values such as 4, 5 or 7 to 9 can still be stored
	/// by casting, and ToString prints them as plain numbers.
	/// </summary>
	public enum CANdelaDatabaseResult
	{
		kOK,
		kFileNotFound,
		kVersionNotSupported,
		kInvalidFileName,
		/// <summary>
		/// The explicit 6 restarts the count, so 4 and 5 have no name.
		/// </summary>
		kFileIsInvalid = 6,
		kUnknownError = 10,
	}

	/// <summary>
	/// These are const fields, so their values are copied into each calling assembly when it is
	/// built; changing them has no effect on callers until those callers are rebuilt.
	/// </summary>
	public static class FunctionBusConstants
	{
		/// contains field separator
		public const string FieldSeparator = "#";
		public const string Tx = "Tx";
		public const string Rx = "Rx";
	}

	/// <summary>
	/// BusType here is typed as VBusType, not as the BusType enum declared in this file.
	/// </summary>
	public interface IBusStatisticSignalItem : ISymbolItem
	{
		VBusType BusType {
			get;
		}

		uint ID {
			get;
		}

		string Parent {
			get;
		}

		string Unit {
			get;
		}

	}

	public interface IC2XFrameItem : IFrameItem
	{
		uint SortOrder {
			get;
		}

	}

	public interface IC2XSignalItem : ISignalItem
	{
		uint SortOrder {
			get;
		}

	}

	public interface ICANdelaClassItem : ISymbolItem
	{
		string ECUQualifier {
			get;
		}

		string ClassQualifier {
			get;
		}

		string ClassName {
			get;
		}

	}

	/// <summary>
	/// Every operation returns an int status. SetManager takes an nint, so a native pointer-sized
	/// handle passes without truncation in both 32- and 64-bit processes.
	/// </summary>
	public interface ICANdelaConfigurator : System.IDisposable
	{
		int SetManager(nint cANdela);
		/// <summary>
		/// This overload selects an ECU, a variant and a language code along with the path; the
		/// one-argument overload below takes only the path.
		/// </summary>
		int OpenDatabase(string path, string ecuQualifier, string variantQualifier, string languageCode);
		int OpenDatabase(string path);
		int CloseDatabase(string path);
		int CloseDatabases();

		/// <summary>
		/// The error code is passed by ref rather than out, so C# requires the caller to assign it
		/// before the call. The overload without it gives no result code.
		/// </summary>
		ICANdelaDatabaseInfo CreateDatabaseInfo(string path, ref CANdelaDatabaseResult errorCode);

		ICANdelaDatabaseInfo CreateDatabaseInfo(string path);
		/// <summary>
		/// ServiceFilter is a plain int with a getter and setter, unlike the enum-typed filter
		/// properties on the other interfaces.
		/// </summary>
		int ServiceFilter {
			get;
			set;
		}

	}

	public interface ICANdelaDTCDataItem : ISymbolItem
	{
		string ECUQualifier {
			get;
		}

		byte ExtendedDataRecordNumber {
			get;
		}

		string DTCDataQualifier {
			get;
		}

		string DTCName {
			get;
		}

	}

	public interface ICANdelaDTCItem : ISymbolItem
	{
		string ECUQualifier {
			get;
		}

		uint Number {
			get;
		}

		string SAENumber {
			get;
		}

	}

	public interface ICANdelaDTCParameterItem : ISymbolItem
	{
		string ECUQualifier {
			get;
		}

		string ParameterQualifier {
			get;
		}

		string ParameterName {
			get;
		}

		string ParameterTypeName {
			get;
		}

		string ParameterUnit {
			get;
		}

		string ParameterSize {
			get;
		}

	}

	/// <summary>
	/// ECUs are read by a flat index. Variant and language lookups take an ECU qualifier plus an
	/// index, so enumerating them is a two-level walk: first over GetECUQualifier, then per
	/// qualifier.
	/// </summary>
	public interface ICANdelaDatabaseInfo : System.IDisposable
	{
		string GetECUQualifier(int index);

		string GetECUName(int index);

		string GetVariantQualifier(string ecuQualifier, int index);

		string GetVariantName(string ecuQualifier, int index);

		string GetLanguageCode(string ecuQualifier, int index);
	}

	public interface ICANdelaECUFilter : ISymbolFilter
	{
		VCANdelaServiceType ServiceType {
			get;
			set;
		}

	}

	public interface ICANdelaECUItem : ISymbolItem
	{
		string ECUQualifier {
			get;
		}

		string VariantQualifier {
			get;
		}

		ICANdelaVariantAccess VariantAccess {
			get;
		}

		/// <summary>
		/// The argument is typed ICANdelaVariant, the same element type that
		/// VariantAccess.CANdelaVariants lists.
		/// </summary>
		void SelectVariant(ICANdelaVariant variant);
	}

	public interface ICANdelaECUVariantFilter : ISymbolFilter
	{
		VCANdelaServiceType ServiceType {
			get;
			set;
		}

	}

	public interface ICANdelaECUVariantItem : ISymbolItem
	{
		string ECUQualifier {
			get;
		}

		string VariantQualifier {
			get;
		}

		/// <summary>
		/// MarshalAs U1 makes the bool cross the native boundary as one byte instead of the default
		/// 4-byte Win32 BOOL.
		/// </summary>
		bool Active {
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

	}

	public interface ICANdelaEnvDataItem : ISymbolItem
	{
		string ECUQualifier {
			get;
		}

	}

	public interface ICANdelaParameterFilter : ISymbolFilter
	{
		VCANdelaPrimitiveType PrimitiveType {
			get;
			set;
		}

		VCANdelaParameterDataType DataType {
			get;
			set;
		}

	}

	public interface ICANdelaParameterItem : ISymbolItem
	{
		string ECUQualifier {
			get;
		}

		string ClassQualifier {
			get;
		}

		string ServiceQualifier {
			get;
		}

		string PrimitiveQualifier {
			get;
		}

		VCANdelaPrimitiveType PrimitiveType {
			get;
		}

		string ParameterQualifier {
			get;
		}

		string ParameterName {
			get;
		}

		string ParameterTypeName {
			get;
		}

		string ParameterUnit {
			get;
		}

		string ParameterSize {
			get;
		}

		VCANdelaParameterDataType DataType {
			get;
		}

	}

	public interface ICANdelaPrimitiveFilter : ISymbolFilter
	{
		VCANdelaPrimitiveType PrimitiveType {
			get;
			set;
		}

	}

	public interface ICANdelaPrimitiveItem : ISymbolItem
	{
		string ECUQualifier {
			get;
		}

		string ClassQualifier {
			get;
		}

		string ServiceQualifier {
			get;
		}

		string PrimitiveQualifier {
			get;
		}

		string PrimitiveName {
			get;
		}

		VCANdelaPrimitiveType PrimitiveType {
			get;
		}

		uint PrimitiveOrder {
			get;
		}

	}

	public interface ICANdelaServiceItem : ISymbolItem
	{
		string ECUQualifier {
			get;
		}

		string ClassQualifier {
			get;
		}

		string ServiceQualifier {
			get;
		}

		string ServiceName {
			get;
		}

	}

	public interface ICANdelaVariant : ISymbolItem
	{
		string VariantQualifier {
			get;
		}

		string VariantName {
			get;
		}

	}

	public interface ICANdelaVariantAccess
	{
		/// <summary>
		/// The variants are exposed as IList, which gives callers indexed access and a Count.
		/// </summary>
		IList<ICANdelaVariant> CANdelaVariants {
			get;
		}

	}

	public interface ICOMdbLibConfigurator : System.IDisposable
	{
		/// <summary>
		/// Unlike ICANdelaConfigurator, the manager is passed as an object rather than an nint
		/// handle.
		/// </summary>
		int SetManager(object dbManager);

		int OpenDatabase(string path, string alias, IList<string> networkNames);

		int OpenDatabase(string path, string alias);

		int CloseDatabase(string path);

		int CloseDatabases();

		/// <summary>
		/// Network names are added and removed per database path. The parameterless
		/// RemoveNetworkNames takes no path.
		/// </summary>
		int AddNetworkName(string path, string networkName);

		int RemoveNetworkName(string path, string networkName);

		int RemoveNetworkNames(string path);

		int RemoveNetworkNames();
	}

	public interface IControlVariableFilter : ISymbolFilter
	{
		VCtrlVarDataType DataType {
			get;
			set;
		}

		/// <summary>
		/// Both the getter and the setter marshal the bool as a single byte, so a native side
		/// reading one byte sees 0 or 1.
		/// </summary>
		bool ValueTableMode {
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

	}

	public interface IControlVariableItem : ISymbolItem
	{
		VCtrlVarDataType DataType {
			get;
		}

		string Namespace {
			get;
		}

		IValueTableAccess ValueTableAccess {
			get;
		}

	}

	public interface IEnvVarFilter : ISymbolFilter
	{
		VEnvVarDataType DataType {
			get;
			set;
		}

		VEnvVarAccessType AccessType {
			get;
			set;
		}

	}

	public interface IEnvVarItem : ISymbolItem
	{
		VBusType BusType {
			get;
		}

		VEnvVarDataType DataType {
			get;
		}

		VEnvVarAccessType AccessType {
			get;
		}

		/// <summary>
		/// The tooltip text is split across two methods; this interface gives no way to fetch both
		/// lines in one call.
		/// </summary>
		string GetTooltipLine1();

		string GetTooltipLine2();

		IValueTableAccess ValueTableAccess {
			get;
		}

		IList<INodeItem> Nodes {
			get;
		}

		/// <summary>
		/// This follows the Try pattern: the bool says whether a minimum exists. C# requires the
		/// implementation to assign value even when it returns false, so value is meaningful only
		/// when the result is true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool TryGetMinValue(out double value);

		[return: MarshalAs(UnmanagedType.U1)]
		bool TryGetMaxValue(out double value);
	}

	public interface IEthernetPDUItem : IPDUItem
	{
		IList<string> EventGroups {
			get;
		}

	}

	public interface IFlexRayFrameItem : IFrameItem
	{
		uint SlotID {
			get;
		}

		uint BaseCycle {
			get;
		}

		/// <summary>
		/// ChannelMask is a uint, so a channel combination travels as bits in one integer rather
		/// than as a list.
		/// </summary>
		uint ChannelMask {
			get;
		}

		uint CycleRepetition {
			get;
		}

	}

	public interface IFlexRayPDUItem : IPDUItem
	{
		IList<IFlexRayFrameItem> FlexRayFrames {
			get;
		}

		/// <summary>
		/// The PDU carries its own ChannelMask next to the list of FlexRay frames it is linked to.
		/// </summary>
		uint ChannelMask {
			get;
		}

	}

	public interface IFrameOrPDUFilter : ISymbolFilter
	{
		/// <summary>
		/// Channel is a ushort, so values run from 0 to 65535.
		/// </summary>
		ushort Channel {
			get;
			set;
		}

		VTransmitDir TransmitDir {
			get;
			set;
		}

		VFrameFormats FrameFormats {
			get;
			set;
		}

		/// <summary>
		/// MarshalAs U1 applies to both directions of this property, as it does for ValueTableMode.
		/// </summary>
		bool ShowSymbolsWithoutTxNode {
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		VLINSlaveResponseMode LINSlaveResponseMode {
			get;
			set;
		}

		uint PDUGroupId {
			get;
			set;
		}

	}

	public interface IFrameOrPDUItem : ISymbolItem
	{
		VBusType BusType {
			get;
		}

		VTransmitDir TransmitDir {
			get;
		}

		/// <summary>
		/// Both a list of transmitting nodes and a single TxNode are exposed. Nothing here states
		/// how TxNode is chosen when the list holds more than one entry.
		/// </summary>
		IList<INodeItem> TxNodes {
			get;
		}

		INodeItem TxNode {
			get;
		}

		uint ByteCount {
			get;
		}

		uint ID {
			get;
		}

		/// <summary>
		/// Unlike IEnvVarItem, the first tooltip line here takes a network and a transmitting-node
		/// name as arguments.
		/// </summary>
		string GetTooltipLine1(string network, string txNode);

		string GetTooltipLine2();

		bool IsIndependentHelperFrameOrPDU {
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		VFrameType FrameType {
			get;
		}

		string LongName {
			get;
		}

		IList<INodeItem> RxNodes {
			get;
		}

		string NetworkName {
			get;
		}

		/// <summary>
		/// ArrayLength is unsigned while ArrayIndex is a signed int, so the index can hold negative
		/// values that the length cannot.
		/// </summary>
		uint ArrayLength {
			get;
		}

		int ArrayIndex {
			get;
		}

		VFrameArrayType FrameArrayType {
			get;
		}

		/// <summary>
		/// These text properties give the node lists as single strings, next to the TxNodes and
		/// RxNodes lists themselves.
		/// </summary>
		string TxNodesText {
			get;
		}

		string RxNodesText {
			get;
		}

	}

}
