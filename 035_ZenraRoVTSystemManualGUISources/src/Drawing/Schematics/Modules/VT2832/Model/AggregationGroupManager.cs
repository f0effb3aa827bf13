/*
 * Finds, for one matrix switch, the switches that share an aggregation group with it. It keeps
 * references to the caller's group list and switch array (indexed [column, row]), so later changes
 * to either are seen.
 */
using System.Collections.Generic;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model.Switches;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model
{
    class AggregationGroupManager
    {
        private readonly List<AggregationGroup> mGroups;
        private readonly Switch[,] mSwitches;

        public AggregationGroupManager(List<AggregationGroup> aggregationGroups, Switch[,] switches)
        {
            mGroups = aggregationGroups;
            mSwitches = switches;
        }

        /// <summary>
        /// For a Rows group that contains the switch's row, this adds the switches in the same
        /// column across the whole row range. A Columns group does the same along the row. For
        /// example, Rows 2..3 and a switch at column 5, row 3 give [5,2] and [5,3]. The switch
        /// itself is included, a switch in no group gives an empty list, and overlapping groups add
        /// duplicates.
        /// </summary>
        public List<Switch> GetAssociatedSwitches(Switch sw)
        {
            var switchList = new List<Switch>();
            foreach (var ag in mGroups)
            {
                if (ag.AggregationType == AggregationGroup.AggregationTypes.Rows)
                {
                    if (sw.Row >= ag.FromIndex && sw.Row <= ag.ToIndex)
                    {
                        for (var i = ag.FromIndex; i <= ag.ToIndex; i++)
                        {
                            switchList.Add(mSwitches[sw.Column, i]);
                        }
                    }
                }
                else
                {
                    if (sw.Column >= ag.FromIndex && sw.Column <= ag.ToIndex)
                    {
                        for (var i = ag.FromIndex; i <= ag.ToIndex; i++)
                        {
                            switchList.Add(mSwitches[i, sw.Row]);
                        }
                    }
                }
            }

            return switchList;
        }
    }
}
