/*
 * Describes predefined filters as groups of filters. Each filter may carry its own list of sub
 * filters, so the tree can nest below the group level. Groups create their filter list empty,
 * while a filter keeps the sub filter list reference that its caller passes in.
 */
using System.Collections.Generic;

namespace JaldaNex.Trace
{
    public class PredefFilterGroupData
    {
        int mID;
        string mName;
        bool mExpanded;
        IList<PredefFilterData> mFilters;

        public PredefFilterGroupData(int id, string name, bool expanded)
        {
            mID = id;
            mName = name;
            mExpanded = expanded;
            mFilters = new List<PredefFilterData>();
        }

        public int ID { get { return mID; } }
        public string Name { get { return mName; } }
        public bool Expanded { get { return mExpanded; } }
        public IList<PredefFilterData> Filters { get { return mFilters; } }
    }

    public class PredefFilterData
    {
        int mID;
        bool mShowEvents;
        bool mHasCfgPage;
        string mName;
        List<PredefFilterData> mSubFilters;
        
        public PredefFilterData(int id, string name, bool showEvents, List<PredefFilterData> subFilters, bool hasCfgPage)
        {
            mID = id;
            mName = name;
            mShowEvents = showEvents;
            mHasCfgPage = hasCfgPage;
            // Stored as passed, so it may be null, and SubFilters can then return null.
            mSubFilters = subFilters;
        }

        public int ID { get { return mID; } }
        public bool ShowEvents { get { return mShowEvents; } set { mShowEvents = value; } }
        public bool HasCfgPage { get { return mHasCfgPage; } }
        public string Name { get { return mName; } }
        /// <summary>
        /// False for a null list as well as for an empty one, so check this before reading
        /// SubFilters.
        /// </summary>
        public bool HasSubFilters { get { return (mSubFilters != null && mSubFilters.Count > 0); } }
        public IList<PredefFilterData> SubFilters { get { return mSubFilters; } }
    }
}
