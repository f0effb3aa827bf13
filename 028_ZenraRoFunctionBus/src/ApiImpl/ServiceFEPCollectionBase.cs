/*
 * Stores service FEPs in a List and offers size, indexed access, add, remove, clear and
 * enumeration in both editable and plain forms. IndexedObjectList overrides add, remove and clear
 * to drop its lookup caches after calling these. The archive constructor and SerializeData must
 * read and write the list in the same format.
 */
using System.Collections.Generic;
namespace ZenraRo.FunctionBus.ApiImpl
{
	internal abstract class ServiceFEPCollectionBase : SerializableBase, System.Collections.Generic.IEnumerable<IServiceFEP>, System.Collections.Generic.IEnumerable<Editing.IServiceFEP>
	{
		public virtual uint Size 
		{
			get { return (uint) mElements.Count; }
		}


		/// <summary>
		/// An index above int.MaxValue turns negative in the cast and fails the List range check.
		/// </summary>
		public virtual Editing.IServiceFEP GetElement(uint index)
		{
			return mElements[(int)index];
		}
	
		public virtual void Clear()
		{
			mElements.Clear(); 
		}

		public virtual void AddElement(Editing.IServiceFEP element)
		{
			mElements.Add(element);
		}

		/// <summary>
		/// Removes only the first equal occurrence; a missing element is ignored.
		/// </summary>
		public virtual void RemoveElement(Editing.IServiceFEP element)
		{
			mElements.Remove(element);
		}
		public virtual IEnumerator<Editing.IServiceFEP> GetEnumerator()
		{
			return new EditableServiceFEPEnumerator(this);
		}

		/// <summary>
		/// Constructor required for deserialization.
		/// </summary>
		protected ServiceFEPCollectionBase(BinaryReadArchive archive)
		{
			// The archive assigns mElements through the ref argument, so the list comes from the
			// data rather than being allocated here.
			archive.Get<Editing.IServiceFEP>(ref mElements);
		}

		protected ServiceFEPCollectionBase()
		{
			mElements = new List<Editing.IServiceFEP>();
		}
		protected List<Editing.IServiceFEP> mElements;
		#region ISerializable Members
		/// <summary>
		/// Subclasses call this first and then append their own fields, such as the handle, so the
		/// element list always comes first in the archive.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			archive.Add<Editing.IServiceFEP>(mElements);
		}
		#endregion
		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		System.Collections.Generic.IEnumerator<IServiceFEP> System.Collections.Generic.IEnumerable<IServiceFEP>.GetEnumerator()
		{
			return new ServiceFEPEnumerator(this);
		}

		#endregion
	}
}
