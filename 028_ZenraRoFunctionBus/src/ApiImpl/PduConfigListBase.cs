namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;

    using ZenraRo.FunctionBus;
    
	internal abstract class PduConfigListBase : ZenraRo.FunctionBus.ApiImpl.HandledPduElements, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IPDUConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IPDUConfig>, ZenraRo.FunctionBus.ListImplTagForCounting
	{

		// constructors
        protected PduConfigListBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
			: base(archive)
        {
        }

        protected PduConfigListBase()
        {
        }


        
        // IList<IPDUConfig>.GetElement
        ZenraRo.FunctionBus.IPDUConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IPDUConfig>.GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
	}
}
