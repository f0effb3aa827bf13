namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;
    
	internal abstract class SecOcProfileElementsBase : ZenraRo.FunctionBus.ApiImpl.SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.ISecOCProfile>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.ISecOCProfile>
	{		
		// IList.GetSize
		public virtual System.UInt32 Size
		{
		    get { return (System.UInt32)mElements.Count; }
		}
		//  IList<ISecOCProfile>.GetElement
        public virtual ZenraRo.FunctionBus.Editing.ISecOCProfile GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
		public virtual void Clear()
		{
		    mElements.Clear();
		}
		public virtual void AddElement(ZenraRo.FunctionBus.Editing.ISecOCProfile element)
		{
		    mElements.Add (element);
		}
		public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.ISecOCProfile element)
		{
		    mElements.Remove (element);
		}

        // General methods
        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.ISecOCProfile> GetEnumerator()
        {
            return new EditingSecOcProfileEnumerator(this);
        }


        // constructors
		protected SecOcProfileElementsBase(ZenraRo.FunctionBus.BinaryReadArchive archive) 
		{
			archive.Get(ref mElements);
		}

		protected SecOcProfileElementsBase() 
		{
			mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.ISecOCProfile>();
        }
		// member variables
		protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.ISecOCProfile> mElements;
		
		// serializing
        protected override void SerializeData(BinaryWriteArchive archive)
        {
		    archive.Add (mElements);
		}
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.ISecOCProfile> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.ISecOCProfile>.GetEnumerator()
        {
            return new SecOcProfileEnumerator(this);
        }
    }
	
}
