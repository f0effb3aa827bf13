/*
 * Keeps an ordered list of server-config elements typed by the editing interface and exposes it
 * through both the editing and the non-editing enumerable interfaces. AddElement and the archive
 * constructor put elements in; RemoveElement and Clear take them out. SerializeData emits the list
 * in the form the archive constructor reads back, and subclasses write their own fields after it.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using ZenraRo.FunctionBus.Editing;                     // For: ZenraRo.FunctionBus.Editing.ISDServerConfig
    using ZenraRo.FunctionBus;                             // For: ZenraRo.FunctionBus.ISDServerConfig

    abstract internal class SDServerConfigCollectionBase : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.ISDServerConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.ISDServerConfig>
    {
        public virtual uint Size
        {
            get
            {
                // Count is never negative, so the cast keeps the value; three elements give Size
                // 3.
                return (uint) mElements.Count;
            }
        }
        
        public virtual ZenraRo.FunctionBus.Editing.ISDServerConfig GetElement( uint index )
        {
            // The unchecked cast makes an index above int.MaxValue negative; that index, like any
            // index of Size or more, throws ArgumentOutOfRangeException.
            return mElements[(int)index];
        }
        
        public virtual void Clear()
        {
            mElements.Clear();
        }
        
        public virtual void AddElement( ZenraRo.FunctionBus.Editing.ISDServerConfig element )
        {
            mElements.Add( element );
        }

        public virtual void RemoveElement( ZenraRo.FunctionBus.Editing.ISDServerConfig element )
        {
            // Only the first equal element goes; if there is none, nothing changes.
            mElements.Remove( element );
        }

        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.ISDServerConfig> GetEnumerator()
        {
            return new EditingSdServerConfigEnumerator(this);
        }
        
        protected SDServerConfigCollectionBase(BinaryReadArchive archive)
        {
            // The base constructor runs first, so the elements are read before any subclass field,
            // in the order SerializeData wrote them.
            archive.Get<ZenraRo.FunctionBus.Editing.ISDServerConfig>(ref mElements);
        }
        
        protected SDServerConfigCollectionBase()
        {
            mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.ISDServerConfig>();
        }

        // attention: the elements have to be of a serializable type

        protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.ISDServerConfig> mElements;
        // Serializes the members. Used by derived classes.
        protected override void SerializeData( BinaryWriteArchive archive )
        {
            archive.Add<ZenraRo.FunctionBus.Editing.ISDServerConfig>( mElements );
        }
        // Explicit interface implementation methods:

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Calls the virtual GetEnumerator, so non-generic enumeration follows any override.
            return GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.ISDServerConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.ISDServerConfig>.GetEnumerator()
        {
            return new SdServerConfigEnumerator(this);
        }
    }
}
