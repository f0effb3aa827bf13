namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;
    
	internal abstract class FieldElementsBase : ZenraRo.FunctionBus.ApiImpl.SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IFieldConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IFieldConfig>
	{		
		// IList.GetSize
		public virtual System.UInt32 Size
		{
		    get { return (System.UInt32)mElements.Count; }
		}
		//  IList<IFieldConfig>.GetElement
        public virtual ZenraRo.FunctionBus.Editing.IFieldConfig GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
		public virtual void Clear()
		{
		    mElements.Clear();
		}
		public virtual void AddElement(ZenraRo.FunctionBus.Editing.IFieldConfig element)
		{
		    mElements.Add (element);
		}
		public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IFieldConfig element)
		{
		    mElements.Remove (element);
		}

        // General methods
        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IFieldConfig> GetEnumerator()
        {
            return new EditingFieldConfigEnumerator(this);
        }


        // constructors
		protected FieldElementsBase(ZenraRo.FunctionBus.BinaryReadArchive archive) 
		{
			archive.Get(ref mElements);
		}

		protected FieldElementsBase() 
		{
			mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IFieldConfig>();
        }
		// member variables
		protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IFieldConfig> mElements;
		
		// serializing
        protected override void SerializeData(BinaryWriteArchive archive)
        {
		    archive.Add (mElements);
		}
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IFieldConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IFieldConfig>.GetEnumerator()
        {
            return new FieldConfigEnumerator(this);
        }
    }
	
}
