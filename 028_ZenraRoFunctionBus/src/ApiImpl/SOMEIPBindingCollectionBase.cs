/*
 * Stores SOMEIP bindings in a List and offers size, indexed access, add, remove, clear and
 * enumeration in both editable and plain forms. The archive constructor reads the list and
 * SerializeData writes it, so both must keep one format; a subclass that writes more after calling
 * the base, as with the handle, must read it back in the same order after the base constructor.
 */
using System.Collections.Generic;
namespace ZenraRo.FunctionBus.ApiImpl
{
	internal abstract class SOMEIPBindingCollectionBase : SerializableBase, System.Collections.Generic.IEnumerable<ISOMEIPBinding>, System.Collections.Generic.IEnumerable<Editing.ISOMEIPBinding>
	{
		public virtual uint Size 
		{
			get { return (uint) mElements.Count; }
		}


		/// <summary>
		/// An index above int.MaxValue turns negative in the cast, so it fails the List range check
		/// like any other out-of-range index.
		/// </summary>
		public virtual Editing.ISOMEIPBinding GetElement(uint index)
		{
			return mElements[(int)index];
		}
	
		public virtual void Clear()
		{
			mElements.Clear(); 
		}

		public virtual void AddElement(Editing.ISOMEIPBinding element)
		{
			mElements.Add(element);
		}

		public virtual void RemoveElement(Editing.ISOMEIPBinding element)
		{
			// Only the first equal occurrence is removed, and an element not in the list leaves it
			// unchanged.
			mElements.Remove(element);
		}
		public virtual IEnumerator<Editing.ISOMEIPBinding> GetEnumerator()
		{
			return new EditableSOMEIPBindingEnumerator(this);
		}

		/// <summary>
		/// Constructor required for deserialization.
		/// </summary>
		protected SOMEIPBindingCollectionBase(BinaryReadArchive archive)
		{
			// The archive fills mElements through the ref argument; this constructor allocates no
			// list of its own.
			archive.Get<Editing.ISOMEIPBinding>(ref mElements);
		}

		protected SOMEIPBindingCollectionBase()
		{
			mElements = new List<Editing.ISOMEIPBinding>();
		}
		protected List<Editing.ISOMEIPBinding> mElements;
		#region ISerializable Members
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			archive.Add<Editing.ISOMEIPBinding>(mElements);
		}
		#endregion
		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		System.Collections.Generic.IEnumerator<ISOMEIPBinding> System.Collections.Generic.IEnumerable<ISOMEIPBinding>.GetEnumerator()
		{
			return new SOMEIPBindingEnumerator(this);
		}

		#endregion
	}
}
