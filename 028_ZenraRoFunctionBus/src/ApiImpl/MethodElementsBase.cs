namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;
    
	internal abstract class MethodElementsBase : ZenraRo.FunctionBus.ApiImpl.SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IMethodConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IMethodConfig>
	{		
		// IList.GetSize
		public virtual System.UInt32 Size
		{
		    get { return (System.UInt32)mElements.Count; }
		}
		//  IList<IMethodConfig>.GetElement
        public virtual ZenraRo.FunctionBus.Editing.IMethodConfig GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
		public virtual void Clear()
		{
		    mElements.Clear();
		}
		public virtual void AddElement(ZenraRo.FunctionBus.Editing.IMethodConfig element)
		{
		    mElements.Add (element);
		}
		public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IMethodConfig element)
		{
		    mElements.Remove (element);
		}

        // General methods
        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IMethodConfig> GetEnumerator()
        {
            return new MethodEditingConfigEnumerator(this);
        }


        // constructors
		protected MethodElementsBase(ZenraRo.FunctionBus.BinaryReadArchive archive) 
		{
			archive.Get(ref mElements);
		}

		protected MethodElementsBase() 
		{
			mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IMethodConfig>();
        }
		// member variables
		protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IMethodConfig> mElements;
		
		// serializing
        protected override void SerializeData(BinaryWriteArchive archive)
        {
		    archive.Add (mElements);
		}
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IMethodConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IMethodConfig>.GetEnumerator()
        {
            return new MethodConfigEnumerator(this);
        }
    }
	
}
