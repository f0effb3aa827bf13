/*
 * Keeps a deep copy of the offline configuration model for the configuration dialog, and later
 * writes the dialog's edits back or reports whether there are any. The model is fetched through
 * the getter on every call, so each call works on whatever model the getter returns at that
 * moment. A caller first takes a copy with CreateSynchronizedDuplicate. It then checks
 * HasDuplicateRelevantChanges, calls CommitDuplicate to write the copied settings into the model,
 * and finally calls RemoveDuplicateSynchronization. Time objects and channel mappings are copied
 * rather than shared, so later edits to the duplicate never reach the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// Makes a copy of the data model for the configuration dialog and writes the settings of the
    /// copy back into the model when the dialog is committed.
    /// </summary>
    internal class DataModelDuplicationService : IDuplicationService<IOfflineConfigDataModel>
    {
        public DataModelDuplicationService(Func<IOfflineConfigDataModel> dataModelGetter, ITimeObjectFactory timeObjectFactory)
        {
            // Both dependencies are checked here, so every method can call them without null
            // checks.
            if (dataModelGetter == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dataModelGetter));
            }

            if (timeObjectFactory == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => timeObjectFactory));
            }

            mDataModelGetter = dataModelGetter;
            mTimeObjectFactory = timeObjectFactory;
        }

        public IOfflineConfigDataModel CreateSynchronizedDuplicate()
        {
            // The whole model is deep-cloned, so edits in the dialog leave the live model
            // untouched until CommitDuplicate runs.
            IOfflineConfigDataModel duplicate = mDataModelGetter().DeepClone();
            mDuplicates.Add(duplicate);
            return duplicate;
        }

        public bool RemoveDuplicateSynchronization(IOfflineConfigDataModel duplicateData)
        {
            // Returns false when the duplicate was never handed out by this service or was already
            // removed.
            return mDuplicates.Remove(duplicateData);
        }

        /// <summary>
        /// Writes the settings of the duplicate (merge mode, time range, channel mappings, break
        /// settings, skip flag) into the model; the sources stay those of the model.
        /// </summary>
        public void CommitDuplicate(IOfflineConfigDataModel duplicateData)
        {
            IOfflineConfigDataModel dataModel = mDataModelGetter();
            dataModel.OfflineSourceMergeMode = duplicateData.OfflineSourceMergeMode;
            dataModel.TimeRangeMode = duplicateData.TimeRangeMode;
            dataModel.BreakOnCondition = duplicateData.BreakOnCondition;
            dataModel.BreakpointOffset = duplicateData.BreakpointOffset;
            dataModel.BreakpointOffsetMode = duplicateData.BreakpointOffsetMode;
            dataModel.RootGroup.SkipTimeUpToFirstEvent = duplicateData.RootGroup.SkipTimeUpToFirstEvent;
            dataModel.RootGroup.MergeMode = duplicateData.RootGroup.MergeMode;
            // CopyTime builds a new time object through the factory, so the model and the
            // duplicate never share a mutable start or end; a null time stays null.
            dataModel.TimeRange.Start = CopyTime(duplicateData.TimeRange.Start);
            dataModel.TimeRange.End = CopyTime(duplicateData.TimeRange.End);
            // The model's mappings are cleared and refilled with deep clones. The model ends up
            // with exactly the duplicate's mappings in the same order, and none of them is an
            // object the duplicate still holds.
            dataModel.ChannelMappings.Clear();
            foreach (IChannelMapping mapping in duplicateData.ChannelMappings)
            {
                dataModel.ChannelMappings.Add(mapping.DeepClone());
            }
        }

        public bool HasDuplicateRelevantChanges(IOfflineConfigDataModel duplicateData)
        {
            IOfflineConfigDataModel dataModel = mDataModelGetter();
            // Short-circuits on the first differing setting. Mappings are compared as ordered
            // sequences of Describe keys, so the same two mappings in swapped order still count as
            // a change.
            return dataModel.OfflineSourceMergeMode != duplicateData.OfflineSourceMergeMode
                   || dataModel.TimeRangeMode != duplicateData.TimeRangeMode
                   || dataModel.BreakOnCondition != duplicateData.BreakOnCondition
                   || dataModel.BreakpointOffset != duplicateData.BreakpointOffset
                   || dataModel.BreakpointOffsetMode != duplicateData.BreakpointOffsetMode
                   || dataModel.RootGroup.SkipTimeUpToFirstEvent != duplicateData.RootGroup.SkipTimeUpToFirstEvent
                   || !SameTime(dataModel.TimeRange.Start, duplicateData.TimeRange.Start)
                   || !SameTime(dataModel.TimeRange.End, duplicateData.TimeRange.End)
                   || !dataModel.ChannelMappings.Select(Describe).SequenceEqual(duplicateData.ChannelMappings.Select(Describe));
        }

        private ITimeObject CopyTime(ITimeObject time)
        {
            return time != null ? mTimeObjectFactory.CreateTimeObject(time.Time, time.Mode) : null;
        }

        private static bool SameTime(ITimeObject first, ITimeObject second)
        {
            // Two null times are equal, while a null and a non-null time differ.
            if (first == null || second == null)
            {
                return first == null && second == null;
            }

            // Compares by value, so two distinct objects with the same ticks and mode are equal.
            return first.Time == second.Time && first.Mode == second.Mode;
        }

        private static string Describe(IChannelMapping mapping)
        {
            // Builds a key such as "CAN/1/2" from bus type, source channel and destination
            // channel; only these three values take part in the comparison.
            return mapping.BusType + "/" + mapping.SourceChannel + "/" + mapping.DestinationChannel;
        }

        private readonly Func<IOfflineConfigDataModel> mDataModelGetter;
        private readonly ITimeObjectFactory mTimeObjectFactory;
        /// <summary>
        /// Each entry is added when a duplicate is created and dropped by
        /// RemoveDuplicateSynchronization.
        /// </summary>
        private readonly List<IOfflineConfigDataModel> mDuplicates = new List<IOfflineConfigDataModel>();
    }
}
