/*
 * Splits the SOMEIP binding list into an abstract base that adds the plain-interface GetElement
 * and a concrete class known to the class registry. RegisterForSerialization must run before
 * WriteToBinary, because UniqueClassId returns sClassId, which stays null until then and is
 * written ahead of the contents.
 */
using System.Collections.Generic;
namespace ZenraRo.FunctionBus.ApiImpl
{
	#region ListBase

	internal abstract class SOMEIPBindingListBase : SOMEIPBindingObjectBase, FunctionBus.IList<ISOMEIPBinding>, Editing.IEditableList<Editing.ISOMEIPBinding>, ListImplTagForCounting
	{
		protected SOMEIPBindingListBase(BinaryReadArchive archive) : base(archive)
		{
		}

		protected SOMEIPBindingListBase()
		{
		}

		/// <summary>
		/// Reads the same mElements as the editable GetElement, so both views always agree.
		/// </summary>
		ISOMEIPBinding FunctionBus.IList<ISOMEIPBinding>.GetElement(uint index)
		{
			return mElements[(int)index];
		}
 	}
	#endregion

	#region List
	internal class SOMEIPBindingList : SOMEIPBindingListBase, FunctionBus.IList<ISOMEIPBinding>, Editing.IEditableList<Editing.ISOMEIPBinding>
	{
		#region ISerializable Members
		/// <summary>
		/// Assigned only by RegisterForSerialization.
		/// </summary>
		internal static Uuid sClassId = null;
		public SOMEIPBindingList()
		{
		}
		// the following method is generated and is mandatory in order for the deserialization to work 
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        { return new SOMEIPBindingList(archive); }

		protected SOMEIPBindingList (BinaryReadArchive archive):base(archive)
		{
			/* none */
		}
    
		public override Uuid UniqueClassId
		{
			get { return sClassId; }
		}
		#endregion
 		public static SOMEIPBindingList EmptyList
		{
			get { return sEmptyList; }
		}

		internal static void RegisterForSerialization()
		{
			// The registry stores CreateFromBinaryData as the factory for this type name and
			// returns the Uuid later reported by UniqueClassId.
			sClassId = ClassRegistry.Instance.RegisterSerializableClass ("SOMEIPBindingTag::SOMEIPBindingList",CreateFromBinaryData);
		}
		/// <summary>
		/// Built with the public constructor, so it draws its own handle from HandleCreator when
		/// the type is initialised.
		/// </summary>
		internal static SOMEIPBindingList sEmptyList = new SOMEIPBindingList();
	}
	#endregion
}
