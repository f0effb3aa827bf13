using System;
using System.Security.Cryptography;
namespace ZenraRo.FunctionBus.ApiImpl
{
	/// <summary>
	/// A list of bindings contained in the bus simulation
	/// </summary>
	internal abstract class SOMEIPBindingObjectBase : SOMEIPBindingCollectionBase, ISerializable, tSOMEIPBindingObject, IFunctionObjectBase
	{
		public abstract Uuid UniqueClassId
		{
			get;
		}
		public virtual UInt64 Handle
		{
			get { return mHandle; }
		}
 		public virtual void WriteToBinary(BinaryWriteArchive archive)
		{
			PreSerialization(archive);
			// Written first so the reader can select the factory for the derived class before
			// reading its data.
			archive.Add(UniqueClassId); // static derived class id needs to be added before the contents
			SerializeData(archive);
			PostSerialization(archive);
		}
		/// <summary>
		/// The PostDeserialization-method is called when the object is deserialized.
		/// </summary>
		public virtual void PostDeserialization()
		{
		}
		/// <summary>
		/// Default object implementations do not use any methods with implementation 
        /// object caches, this method is supposed to return false in favour of a performance increase.
        /// Only the function bus objects that access implementation objects need to be overwriting 
        /// this method to <c>return true</c>.
		/// </summary>
		/// <returns>false to avoid disposing/creation of implementation objects.</returns>
		public virtual bool HasImplCache()
		{
			return false;
		}
		/// <summary>
		/// Dummy function to be overridden by FEPs that access implementation object caches.
		/// </summary>
		public virtual void RefillImplCache()
		{

		}
		#region Construction/Destruction
       /// <summary>
        /// Constructor required for deserialization.
        /// </summary>
        /// <param name="archive">Read archive, </param>
		protected SOMEIPBindingObjectBase(BinaryReadArchive archive)
            : base(archive)
		{
			// The handle follows the elements in the archive, so it is read only after the base
			// constructor has read them.
			archive.Get(ref mHandle); 
		}
		protected SOMEIPBindingObjectBase()
		{
			// Each new list gets a fresh handle; deserialized lists keep the one from the archive.
			mHandle = HandleCreator.CreateObjectHandle();
		}
		#endregion
        #region ISerializable Members

        protected override void SerializeData(BinaryWriteArchive archive)
        {
            base.SerializeData(archive);

			// Must stay after the base data to match the read order.
			archive.Add(mHandle);
 
            
        }

        #endregion
		#region IFunctionBusObject Members
		private readonly UInt64 mHandle;
		#endregion
		protected virtual void PreSerialization(BinaryWriteArchive archive)	
		{
		}
		protected virtual void PostSerialization(BinaryWriteArchive archive)
		{
		}
	}
}
