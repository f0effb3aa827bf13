namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;
    
	internal abstract class PduElementsBase : ZenraRo.FunctionBus.ApiImpl.SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IPDUConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IPDUConfig>
	{		
		// IList.GetSize
		public virtual System.UInt32 Size
		{
		    get { return (System.UInt32)mElements.Count; }
		}
		//  IList<IPDUConfig>.GetElement
        public virtual ZenraRo.FunctionBus.Editing.IPDUConfig GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
		public virtual void Clear()
		{
		    mElements.Clear();
		}
		public virtual void AddElement(ZenraRo.FunctionBus.Editing.IPDUConfig element)
		{
		    mElements.Add (element);
		}
		public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IPDUConfig element)
		{
		    mElements.Remove (element);
		}

        // General methods
        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IPDUConfig> GetEnumerator()
        {
            return new EditingPduConfigEnumerator(this);
        }


        // constructors
		protected PduElementsBase(ZenraRo.FunctionBus.BinaryReadArchive archive) 
		{
			archive.Get(ref mElements);
		}

		protected PduElementsBase() 
		{
			mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IPDUConfig>();
        }
		// member variables
		protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IPDUConfig> mElements;
		
		// serializing
        protected override void SerializeData(BinaryWriteArchive archive)
        {
		    archive.Add (mElements);
		}
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IPDUConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IPDUConfig>.GetEnumerator()
        {
            return new PduConfigEnumerator(this);
        }
    }
	
}
