/*
 * Wraps an unmanaged pointer to a native IListElementId behind the managed interface of the same
 * name.
 */
using System;
using TFS.MixedModeUtils;

namespace Vector.TFS.MixedModeUtils
{
    class ListElementId : IListElementId, IDisposable
    {
        /// <summary>
        /// The pointer is stored as given; Dispose(bool) is empty, so the object it points to is
        /// not released here.
        /// </summary>
        private unsafe global::TFS.MixedModeUtils.IListElementId* mNativeObject;
        public unsafe ListElementId(global::TFS.MixedModeUtils.IListElementId* nativeObject)
        {
            this.mNativeObject = nativeObject; 
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

    } // ListElementId
} // Vector.TFS.MixedModeUtils
