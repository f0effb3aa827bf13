/*
 * Concrete NM PDU receiver FEP configuration list with three sources: a public constructor for
 * empty lists, CreateFromBinaryData for archive input, and the shared EmptyList instance.
 * RegisterForSerialization pairs this type's name with that factory and stores the resulting class
 * id.
 */
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal class NMPDUReceiverFEPConfigList : NMPDUReceiverFEPConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMPDUReceiverFEPConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig> // Class
{
	// Constructors.
	// Unserialization Constructor.
	protected NMPDUReceiverFEPConfigList(BinaryReadArchive archive) : base (archive)
	{
	}
	// Standard constructor.
	public NMPDUReceiverFEPConfigList()
	{
	}
	// Empty list singleton
	public static NMPDUReceiverFEPConfigList EmptyList { get { return sEmptyList; } }
	// Implementation.


	public static ISerializable CreateFromBinaryData(BinaryReadArchive archive) {
		return new NMPDUReceiverFEPConfigList(archive);
	}
	/// <summary>
	/// Created during type initialization, when it takes an object handle. It is editable and
	/// shared, so any element added to it reaches every user of EmptyList.
	/// </summary>
	internal static NMPDUReceiverFEPConfigList sEmptyList = new NMPDUReceiverFEPConfigList();
	internal static Uuid sClassId;
	// Must not call other serializable class registers in here!    
	internal static void RegisterForSerialization()
	{
		// Until this runs, sClassId keeps its default, and WriteToBinary would write that default
		// as the class id.
		sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::NMPDUReceiverFEPConfigList", CreateFromBinaryData);
	}
	public override Uuid UniqueClassId { get { return sClassId; } }
}
#endregion generated code
} // Namespace
