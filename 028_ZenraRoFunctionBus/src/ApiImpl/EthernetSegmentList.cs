/*
 * Concrete Ethernet segment list with three sources: a public constructor for empty lists,
 * CreateFromBinaryData for archive data, and the EmptyList singleton. RegisterForSerialization
 * records the class id under which this type is written and the factory that rebuilds it.
 */
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal class EthernetSegmentList : EthernetSegmentListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IEthernetSegment>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IEthernetSegment> // Class
{
	// Constructors.
	// Unserialization Constructor.
	protected EthernetSegmentList(BinaryReadArchive archive) : base (archive)
	{
	}
	// Standard constructor.
	public EthernetSegmentList()
	{
	}
	// Empty list singleton
	public static EthernetSegmentList EmptyList { get { return sEmptyList; } }
	// Implementation.


	public static ISerializable CreateFromBinaryData(BinaryReadArchive archive) {
		return new EthernetSegmentList(archive);
	}
	/// <summary>
	/// Created when the type initializes, and it takes a handle at that moment. It is editable and
	/// shared, so a segment added here appears for every user of EmptyList.
	/// </summary>
	internal static EthernetSegmentList sEmptyList = new EthernetSegmentList();
	internal static Uuid sClassId;
	// Must not call other serializable class registers in here!    
	internal static void RegisterForSerialization()
	{
		// Until this runs, sClassId holds its default value, and UniqueClassId returns that
		// default.
		sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::EthernetSegmentList", CreateFromBinaryData);
	}
	public override Uuid UniqueClassId { get { return sClassId; } }
}
#endregion generated code
} // Namespace
