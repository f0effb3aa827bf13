/*
 * Saves and restores the main view splitter: whether it is expanded and its split position.
 * GetObjectData reads the live splitter when the chain from parent through SplitPanelControl to
 * Splitter is complete, and otherwise writes the fields. The deserialization constructor fills
 * those fields, and Apply pushes them to a parent control.
 */
using System;
using System.Runtime.Serialization;
using ZenraRo.XCPConfigurator.Views.MainView;
using JaldaNex.Serialization;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace ZenraRo.XCPConfigurator.Persistency
{
    [Serializable]
    [Versionable(1, 0, 0)]
    class VMainViewPersistency : ISerializable
    {
        #region private members

        private VMainControl mParentControl;

        private bool mSplitterExpanded;

        /// <summary>
        /// -1 means no position is stored; Apply then leaves the position as it is.
        /// </summary>
        private int mSplitterPosition;
        
        #endregion
        #region ctor 

        public VMainViewPersistency(VMainControl parentControl)
        {
            mParentControl = parentControl;
            mSplitterExpanded = true;
            mSplitterPosition = -1;
        }

        #endregion

        #region protected ctor

        /// <summary>
        /// Both keys are required; GetValue throws SerializationException if either is missing.
        /// </summary>
        protected VMainViewPersistency(SerializationInfo info, StreamingContext context)
        {
            mParentControl = null;
            mSplitterExpanded = true;
            mSplitterPosition = -1;

            SerializationVersion
                sourceVersion =
                (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            
            mSplitterExpanded = (bool) info.GetValue("Splitter_Expanded", typeof(bool));
            mSplitterPosition = (int) info.GetValue("Splitter_SplitPosition", typeof(int));
        }

        #endregion

        #region ISerializable Member

        /// <summary>
        /// Each value falls back to its field when any link in parent, SplitPanelControl or
        /// Splitter is null.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Splitter_Expanded", 
                ((mParentControl != null) &&
                (mParentControl.SplitPanelControl != null) &&
                (mParentControl.SplitPanelControl.Splitter != null)) ?
                mParentControl.SplitPanelControl.Splitter.Expanded : mSplitterExpanded);

            info.AddValue("Splitter_SplitPosition",
                ((mParentControl != null) &&
                (mParentControl.SplitPanelControl != null) &&
                (mParentControl.SplitPanelControl.Splitter != null)) ?
                mParentControl.SplitPanelControl.Splitter.SplitPosition : mSplitterPosition);
        }

        /// <summary>
        /// The parent, its SplitPanelControl and its Splitter must all be non-null. A collapsed
        /// state skips the position entirely.
        /// </summary>
        public void Apply(VMainControl parentControl)
        {
            mParentControl = parentControl;
            if (!mSplitterExpanded)
            {
                mParentControl.SplitPanelControl.Splitter.Expanded = false;
            }
            else
            {
                mParentControl.SplitPanelControl.Splitter.Expanded = true;
                if (mSplitterPosition != -1)
                {
                    // The splitter is hidden and shown again, and only then is the position
                    // assigned, after Expanded has been set to true.
                    mParentControl.SplitPanelControl.Splitter.Visible = false;
                    mParentControl.SplitPanelControl.Splitter.Visible = true;
                    mParentControl.SplitPanelControl.Splitter.SplitPosition = mSplitterPosition;
                }
            }
        }

        #endregion
    }
}
