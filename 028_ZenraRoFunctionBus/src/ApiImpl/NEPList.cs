/*
 * Concrete NEP list with an empty public constructor, an archive factory for ClassRegistry, and a
 * static EmptyList instance. RegisterForSerialization must run before writing, or UniqueClassId
 * returns the unassigned default.
 */
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal class NEPList : NEPListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INEP>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.INEP> // Class
{
	// Constructors.
	// Unserialization Constructor.
	protected NEPList(BinaryReadArchive archive) : base (archive)
	{
	}
	// Standard constructor.
	public NEPList()
	{
	}
	// Empty list singleton
	public static NEPList EmptyList { get { return sEmptyList; } }
	// Implementation.


	public static ISerializable CreateFromBinaryData(BinaryReadArchive archive) {
		return new NEPList(archive);
	}
	/// <summary>
	/// Built when the type initializes and given a handle then. It is a shared, editable instance,
	/// so elements added through it show up for every EmptyList caller.
	/// </summary>
	internal static NEPList sEmptyList = new NEPList();
	internal static Uuid sClassId;
	// Must not call other serializable class registers in here!    
	internal static void RegisterForSerialization()
	{
		sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::NEPList", CreateFromBinaryData);
	}
	public override Uuid UniqueClassId { get { return sClassId; } }
}
#endregion generated code
} // Namespace
