/*
 * Holds a three-level tree of filter data: a group owns a list of filters, and each filter owns a
 * list of conditions. Each level carries an integer ID and flags set at construction. The lists
 * start empty and are handed out as writable IList references, so callers build and change the
 * tree by adding to them directly. Apart from the group name and the condition description, every
 * value is read-only after construction.
 */
using System.Collections.Generic;

namespace JaldaNex.Trace
{
    public class AnalysisFilterGroupData
    {
        int mID;
        string mName;
        bool mEnabled;
        bool mExpanded;
        List<AnalysisFilterData> mFilters;

        public AnalysisFilterGroupData(int id, string name, bool enabled, bool expanded)
        {
            // The list exists from construction on, and Filters returns this same list rather than
            // a copy, so additions made through it change this group.
            mFilters = new List<AnalysisFilterData>();
            mID = id;
            mName = name;
            mEnabled = enabled;
            mExpanded = expanded;
        }

        public int ID { get { return mID; } }
        public string Name { get { return mName; } set { mName = value; } }
        public bool Enabled { get { return mEnabled; } }
        public bool Expanded { get { return mExpanded; } }
        public IList<AnalysisFilterData> Filters { get { return mFilters; } }
    }

    public class AnalysisFilterData
    {
        int mID;
        bool mIsStopFilter;
        bool mEnabled;
        List<AnalysisFilterConditionData> mConditions;

        public AnalysisFilterData(int id, bool isStopFilter, bool enabled)
        {
            // Only set here, so Conditions is never null; conditions are added later through that
            // property.
            mConditions = new List<AnalysisFilterConditionData>();
            mID = id;
            mIsStopFilter = isStopFilter;
            mEnabled = enabled;
        }

        public int ID { get { return mID; } }
        public bool IsStopFilter { get { return mIsStopFilter; } }
        public bool Enabled { get { return mEnabled; } }
        public IList<AnalysisFilterConditionData> Conditions { get { return mConditions; } }
    }
        
    public class AnalysisFilterConditionData
    {
        int mID;
        string mName;
        string mDescription;
        int mImageID;
        bool mUseOverlayIcon;

        public AnalysisFilterConditionData(int id, string name, string description, int imageID, bool useOverlayIcon)
        {
            mID = id;
            mName = name;
            mDescription = description;
            mImageID = imageID;
            mUseOverlayIcon = useOverlayIcon;
        }

        public int ID { get { return mID; } }
        public string Name { get { return mName; } }
        public string Description { get { return mDescription; } set { mDescription = value; } }
        public int ImageID { get { return mImageID; } }
        public bool UseOverlayIcon { get { return mUseOverlayIcon; } }
    }
}
