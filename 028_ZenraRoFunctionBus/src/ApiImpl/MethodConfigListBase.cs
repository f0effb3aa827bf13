namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;

    using ZenraRo.FunctionBus;
    
	internal abstract class MethodConfigListBase : ZenraRo.FunctionBus.ApiImpl.HandledMethodElements, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IMethodConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IMethodConfig>, ZenraRo.FunctionBus.ListImplTagForCounting
	{

		// constructors
        protected MethodConfigListBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
			: base(archive)
        {
        }

        protected MethodConfigListBase()
        {
        }


        
        // IList<IMethodConfig>.GetElement
        ZenraRo.FunctionBus.IMethodConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IMethodConfig>.GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
	}
}
