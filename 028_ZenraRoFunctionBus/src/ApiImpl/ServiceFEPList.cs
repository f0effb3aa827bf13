/*
 * A concrete indexed list of service FEPs that can be serialized once RegisterForSerialization has
 * set its class id. IndexedObjectList also creates instances of it to hold the per-name sub-lists,
 * and EmptyList hands out one shared instance.
 */
using System.Collections;
using System.Collections.Generic;

using ZenraRo.FunctionBus.ApiImpl;

using tSOMEIPServiceFEPVectorList = System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IServiceFEP>;

namespace ZenraRo.FunctionBus.ApiImpl
{
    internal class ServiceFEPList : IndexedObjectList, IObjectList<IServiceFEP>, Editing.IEditableObjectList<Editing.IServiceFEP>
    {
        #region ISerializable Members
        /// <summary>
        /// Stays null until RegisterForSerialization runs, and UniqueClassId returns it unchanged.
        /// </summary>
        internal static Uuid sClassId = null;
        public ServiceFEPList()
        {
        }
		// the following method is generated and is mandatory in order for deserialization to work 
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        { return new ServiceFEPList(archive); }

		/// <summary>
		/// All reading happens in the base constructors, which load the element list and then the
		/// handle.
		/// </summary>
		protected ServiceFEPList (BinaryReadArchive archive)
			:base(archive){ /* none */ }
        
        public override Uuid UniqueClassId
        {
            get { return sClassId; }
        }

        #endregion
        public static ServiceFEPList EmptyList
        {
            get { return sEmptyList; }
        }
        internal static void RegisterForSerialization()
        {
            // Registers CreateFromBinaryData as the factory for this type name, and the returned
            // Uuid becomes sClassId.
            sClassId = ClassRegistry.Instance.RegisterSerializableClass ("SOMEIPBindingTag::ServiceFEPList",CreateFromBinaryData);
        }
        /// <summary>
        /// A single instance shared by every EmptyList caller, given its own handle when the type
        /// is initialised.
        /// </summary>
        internal static ServiceFEPList sEmptyList = new ServiceFEPList();
    }
}
