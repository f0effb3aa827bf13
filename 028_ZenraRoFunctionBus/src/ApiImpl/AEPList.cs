/*
 * Concrete AEP list that can be built empty, rebuilt from an archive through the factory
 * registered with ClassRegistry, or shared as one static empty instance. RegisterForSerialization
 * stores the class id that UniqueClassId later supplies to WriteToBinary.
 */
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal class AEPList : AEPListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IAEP>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IAEP> // Class
{
	// Constructors.
	// Unserialization Constructor.
	protected AEPList(BinaryReadArchive archive) : base (archive)
	{
	}
	// Standard constructor.
	public AEPList()
	{
	}
	// Empty list singleton
	public static AEPList EmptyList { get { return sEmptyList; } }
	// Implementation.


	public static ISerializable CreateFromBinaryData(BinaryReadArchive archive) {
		return new AEPList(archive);
	}
	/// <summary>
	/// This is built during type initialization, so it takes an object handle then. It is an
	/// ordinary editable list, so elements added through it are seen by every caller of EmptyList.
	/// </summary>
	internal static AEPList sEmptyList = new AEPList();
	internal static Uuid sClassId;
	// Must not call other serializable class registers in here!    
	internal static void RegisterForSerialization()
	{
		sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::AEPList", CreateFromBinaryData);
	}
	public override Uuid UniqueClassId { get { return sClassId; } }
}
#endregion generated code
} // Namespace
