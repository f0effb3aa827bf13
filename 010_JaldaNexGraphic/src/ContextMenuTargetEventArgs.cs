/*
 * Event data for a context menu request. The mouse location is fixed at construction, and a target
 * can be assigned afterwards.
 */
using System;

namespace JaldaNex.Graphic
{
    public class ContextMenuTargetEventArgs : EventArgs
    {
        private ContextMenuTarget mTarget;
        private System.Drawing.Point mLocation;

        public ContextMenuTargetEventArgs(System.Drawing.Point location)
        {
            mLocation = location;
        }

        /// <summary>
        /// The constructor does not set this, so it keeps its type's default until a handler
        /// assigns it.
        /// </summary>
        public ContextMenuTarget Target
        {
            set
            {
                mTarget = value;
            }
            get
            {
                return mTarget;
            }
        }

        public System.Drawing.Point Location
        {
            get
            {
                return mLocation;
            }
        }
    }

}
