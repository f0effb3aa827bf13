namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;
    
	internal abstract class EventElementsBase : ZenraRo.FunctionBus.ApiImpl.SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IEventConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IEventConfig>
	{		
		// IList.GetSize
		public virtual System.UInt32 Size
		{
		    get { return (System.UInt32)mElements.Count; }
		}
		//  IList<IEventConfig>.GetElement
        public virtual ZenraRo.FunctionBus.Editing.IEventConfig GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
		public virtual void Clear()
		{
		    mElements.Clear();
		}
		public virtual void AddElement(ZenraRo.FunctionBus.Editing.IEventConfig element)
		{
		    mElements.Add (element);
		}
		public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IEventConfig element)
		{
		    mElements.Remove (element);
		}

        // General methods
        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IEventConfig> GetEnumerator()
        {
            return new EditingEventConfigEnumerator(this);
        }


        // constructors
		protected EventElementsBase(ZenraRo.FunctionBus.BinaryReadArchive archive) 
		{
			archive.Get(ref mElements);
		}

		protected EventElementsBase() 
		{
			mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IEventConfig>();
        }
		// member variables
		protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IEventConfig> mElements;
		
		// serializing
        protected override void SerializeData(BinaryWriteArchive archive)
        {
		    archive.Add (mElements);
		}
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IEventConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IEventConfig>.GetEnumerator()
        {
            return new EventConfigEnumerator(this);
        }
    }
	
}
