/*
 * Concrete MAC list that can be made empty, rebuilt from an archive by the registered factory, or
 * taken from the shared EmptyList. The id stored by RegisterForSerialization is what WriteToBinary
 * emits as the class id.
 */
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal class MACList : MACListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IMAC>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IMAC> // Class
{
	// Constructors.
	// Unserialization Constructor.
	protected MACList(BinaryReadArchive archive) : base (archive)
	{
	}
	// Standard constructor.
	public MACList()
	{
	}
	// Empty list singleton
	public static MACList EmptyList { get { return sEmptyList; } }
	// Implementation.


	public static ISerializable CreateFromBinaryData(BinaryReadArchive archive) {
		return new MACList(archive);
	}
	/// <summary>
	/// Created during type initialization, which gives it a handle. Being shared and editable, any
	/// element added to it becomes visible through EmptyList everywhere.
	/// </summary>
	internal static MACList sEmptyList = new MACList();
	internal static Uuid sClassId;
	// Must not call other serializable class registers in here!    
	internal static void RegisterForSerialization()
	{
		sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::MACList", CreateFromBinaryData);
	}
	public override Uuid UniqueClassId { get { return sClassId; } }
}
#endregion generated code
} // Namespace
