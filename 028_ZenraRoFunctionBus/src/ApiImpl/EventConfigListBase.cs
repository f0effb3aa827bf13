namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;

    using ZenraRo.FunctionBus;
    
	internal abstract class EventConfigListBase : ZenraRo.FunctionBus.ApiImpl.HandledEventElements, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IEventConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IEventConfig>, ZenraRo.FunctionBus.ListImplTagForCounting
	{

		// constructors
        protected EventConfigListBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
			: base(archive)
        {
        }

        protected EventConfigListBase()
        {
        }


        
        // IList<IEventConfig>.GetElement
        ZenraRo.FunctionBus.IEventConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IEventConfig>.GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
	}
}
