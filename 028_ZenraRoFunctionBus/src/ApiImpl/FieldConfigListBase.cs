namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;

    using ZenraRo.FunctionBus;
    
	internal abstract class FieldConfigListBase : ZenraRo.FunctionBus.ApiImpl.HandledFieldElements, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IFieldConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IFieldConfig>, ZenraRo.FunctionBus.ListImplTagForCounting
	{

		// constructors
        protected FieldConfigListBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
			: base(archive)
        {
        }

        protected FieldConfigListBase()
        {
        }


        
        // IList<IFieldConfig>.GetElement
        ZenraRo.FunctionBus.IFieldConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IFieldConfig>.GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
	}
}
