using System;

namespace ZenraRo.XCPConfigurator.SysVar
{
    /// <summary>
    /// The configurator as a client of the host's system variables: its client handle and the definition batches.
    /// </summary>
    internal class VSysVarManager
    {
        /// <summary>
        /// Groups definitions so the host announces them once.
        /// </summary>
        internal class VDefinitionBatch
        {
            private int mDepth;

            public bool InBatch
            {
                get { return mDepth > 0; }
            }

            public void StartDefinitionBatch()
            {
                mDepth++;
            }

            public void StopDefinitionBatch()
            {
                if (mDepth > 0)
                {
                    mDepth--;
                }
            }
        }

        private static VSysVarManager sInstance;
        private object mClientHandle;
        private VDefinitionBatch mManager;

        private VSysVarManager()
        {
            mClientHandle = "XCP";
            mManager = new VDefinitionBatch();
        }

        public static VSysVarManager Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new VSysVarManager();
                }
                return sInstance;
            }
        }

        public object ClientHandle
        {
            get { return mClientHandle; }
        }

        public VDefinitionBatch Manager
        {
            get { return mManager; }
        }
    }
}
