/*
 * Concrete IP configuration list with a public empty constructor and an archive factory. It also
 * has a static EmptyList instance. RegisterForSerialization links this type's name to
 * CreateFromBinaryData and keeps the returned id for writing.
 */
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal class IPConfigList : IPConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IIPConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IIPConfig> // Class
{
	// Constructors.
	// Unserialization Constructor.
	protected IPConfigList(BinaryReadArchive archive) : base (archive)
	{
	}
	// Standard constructor.
	public IPConfigList()
	{
	}
	// Empty list singleton
	public static IPConfigList EmptyList { get { return sEmptyList; } }
	// Implementation.


	public static ISerializable CreateFromBinaryData(BinaryReadArchive archive) {
		return new IPConfigList(archive);
	}
	/// <summary>
	/// Initialized with the type and given a handle then. The instance is shared and still
	/// editable, so changes through it reach every holder of EmptyList.
	/// </summary>
	internal static IPConfigList sEmptyList = new IPConfigList();
	internal static Uuid sClassId;
	// Must not call other serializable class registers in here!    
	internal static void RegisterForSerialization()
	{
		sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::IPConfigList", CreateFromBinaryData);
	}
	public override Uuid UniqueClassId { get { return sClassId; } }
}
#endregion generated code
} // Namespace
