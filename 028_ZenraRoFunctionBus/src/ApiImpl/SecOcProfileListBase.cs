namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;

    using ZenraRo.FunctionBus;
    
	internal abstract class SecOcProfileListBase : ZenraRo.FunctionBus.ApiImpl.HandledSecOcProfileElements, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISecOCProfile>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISecOCProfile>, ZenraRo.FunctionBus.ListImplTagForCounting
	{

		// constructors
        protected SecOcProfileListBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
			: base(archive)
        {
        }

        protected SecOcProfileListBase()
        {
        }


        
        // IList<ISecOCProfile>.GetElement
        ZenraRo.FunctionBus.ISecOCProfile ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISecOCProfile>.GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
	}
}
