namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
	using System.Collections.Generic;

    using ZenraRo.FunctionBus;
    
	internal abstract class ServiceConfigListBase : ZenraRo.FunctionBus.ApiImpl.HandledObject, ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IServiceConfig>, ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IServiceConfig>
	{		
		private System.Collections.Generic.Dictionary<System.String, ServiceConfigList> mElementsByName;
		private System.Collections.Generic.Dictionary<System.UInt64, ZenraRo.FunctionBus.Editing.IServiceConfig> mElementsById;
		private System.Collections.Generic.Dictionary<System.String, ZenraRo.FunctionBus.Editing.IServiceConfig> mElementsByPath;
		
		//  IEditableObjectList.AddElement
		public override void AddElement(ZenraRo.FunctionBus.Editing.IServiceConfig element)
		{
   		    base.AddElement(element);      
		    mElementsById = null;
		    mElementsByPath = null;
		    mElementsByName = null;
		}
		//  IEditableList.Clear
		public override void Clear()
		{
		    base.Clear();
		    mElementsById = null;
		    mElementsByPath = null;
		    mElementsByName = null;
		}
		//  IEditableList.RemoveElement
		public override void RemoveElement(ZenraRo.FunctionBus.Editing.IServiceConfig element)
		{
            base.RemoveElement(element);
		    mElementsById = null;
		    mElementsByPath = null;
		    mElementsByName = null;
		}
		//  IObjectList.FindElement (String)
		public virtual ZenraRo.FunctionBus.Editing.IServiceConfig FindElement(System.String path)
		{
            lock(mLockObject)
            {
                if (mElementsByPath == null)
		        {
		            CreateElementsByPath();
		        }
            }
		    
		    ZenraRo.FunctionBus.Editing.IServiceConfig element = null;
		    mElementsByPath.TryGetValue (path, out element);
		    
		    return element;
		}
		//  IObjectList.FindElement (UInt64)
		public virtual ZenraRo.FunctionBus.Editing.IServiceConfig FindElement(System.UInt64 elementId)
		{
            lock(mLockObject)
            {
                if (mElementsById == null)
                {
                    CreateElementsById();
                }
            }

          
            ZenraRo.FunctionBus.Editing.IServiceConfig element = null;
		    mElementsById.TryGetValue (elementId, out element);
		    
		    return element;
		}

        // IObjectList.FindElements
        public virtual ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.Editing.IServiceConfig> FindElements(String name)
        {
            lock(mLockObject)
            {
                if (mElementsByName == null)
                {
                    mElementsByName = new System.Collections.Generic.Dictionary<System.String, ServiceConfigList>();
                }

                if (!mElementsByName.ContainsKey(name))
                {
                    CreateSubListForName(name);
                }
            }

            return mElementsByName[name];
        }

        // IObjectList.FindFirstElement
        public virtual ZenraRo.FunctionBus.Editing.IServiceConfig FindFirstElement(String name)
        {
            var list = this.FindElements(name);
            return list.Size > 0 ? list.GetElement(0) : null;
        }

		// constructors
        protected ServiceConfigListBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
			: base(archive)
        {
            mLockObject = new object();
        }

        private object mLockObject;
        protected ServiceConfigListBase()
        {
            mLockObject = new object();
        }


        
        // IObjectList<IServiceConfig> members
        ZenraRo.FunctionBus.IServiceConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IServiceConfig>.GetElement(System.UInt32 index)
        {
            return mElements[(int)(index)];
        }
        ZenraRo.FunctionBus.IServiceConfig ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IServiceConfig>.FindElement(System.String path)
        {
            return FindElement(path);
        }
        ZenraRo.FunctionBus.IServiceConfig ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IServiceConfig>.FindElement(System.UInt64 elementId)
        {
            return FindElement(elementId);
        }
        
        ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IServiceConfig> ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IServiceConfig>.FindElements(System.String name)
        {
            FindElements(name);
            return mElementsByName[name];
        }
        
        ZenraRo.FunctionBus.IServiceConfig ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IServiceConfig>.FindFirstElement(System.String name)
        {
            return FindFirstElement(name);
        }

        // operations
		private ServiceConfigList CreateSubListForName(String name)
        {
            ServiceConfigList lList = new ServiceConfigList();

            foreach (ZenraRo.FunctionBus.Editing.IServiceConfig config in mElements)
            {
              if (config.Name == name)
              {
                lList.AddElement (config);
              }
            }

            mElementsByName [name] = lList;
            return lList;
        }
        
        private void CreateElementsById()
        {
            mElementsById = new System.Collections.Generic.Dictionary<System.UInt64, ZenraRo.FunctionBus.Editing.IServiceConfig>();
            for (int i = 0; i < mElements.Count; ++i)
            {
               mElementsById[mElements[i].Id] = mElements[i];
            }
        }

        private void CreateElementsByPath()
        {
            mElementsByPath = new System.Collections.Generic.Dictionary<System.String, ZenraRo.FunctionBus.Editing.IServiceConfig>();
            for (int i = 0; i < mElements.Count; ++i)
            {
               mElementsByPath[mElements[i].Path] = mElements[i];
            }
        }
	}
}
