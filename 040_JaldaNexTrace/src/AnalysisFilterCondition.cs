using System;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace JaldaNex.Trace
{
    /// <summary>
    /// Node class for <see cref="AnalysisFilterConditionData"/>. 
    /// Contains the description and image of the filter conditions.
    /// </summary>
    internal class AnalysisFilterCondition : TreeListNode
    {
        private int mConditionID;   // condition "ID"
        private String mCondDescription;
        private int mImageID;   // images ID
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nodeID">the node number</param>
        /// <param name="owner">the treelist node instance</param>
        /// <param name="tag">the node tag</param>
        public AnalysisFilterCondition(int nodeID, TreeListNodes owner, object tag)
            : base(nodeID, owner)
        {
            Tag = tag;
            // -1 marks a node whose condition data has not been set by Initialize yet.
            mConditionID = -1;
            mCondDescription = "";
        }

        /// <summary>
        /// Initialisation
        /// </summary>
        /// <param name="filterConditionData">the filter condition data for common filter</param>
        public void Initialize(AnalysisFilterConditionData filterConditionData)
        {
            SetValue(0, filterConditionData.Name);
            mConditionID = filterConditionData.ID;
            mCondDescription = filterConditionData.Description;
            // The condition's image index is offset by mFilterImageNumber, so condition images sit
            // after that many earlier entries in the shared image list.
            mImageID = filterConditionData.ImageID + AnalysisFilterView.mFilterImageNumber;

            ResetImage(filterConditionData.UseOverlayIcon);
        }

        internal void ResetImage(bool valueFilterConfigured)
        {
            // Starts from the base image on every call, so calling again with false removes an
            // earlier overlay offset.
            ImageIndex = mImageID;
            if (valueFilterConfigured)
            {
                // The overlay variant sits mEventImageNumber entries after the plain image, so
                // this depends on that layout of the image list.
                ImageIndex += AnalysisFilterView.mEventImageNumber;
            }
            // The selected image matches the normal one, so the icon does not change when the node
            // is selected.
            SelectImageIndex = ImageIndex;
        }

        internal int ConditionID
        {
            get { return mConditionID; }
            set { mConditionID = value; }
        }
        internal String CondDescription
        {
            get { return mCondDescription; }
            set { mCondDescription = value; }
        }
    }
}
