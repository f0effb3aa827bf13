/*
 * Performs a three-way merge of timing model objects, combining an original base version with
 * incoming and local versions into a newly built merged object. It also deep-copies those objects.
 * The types nest: a PDU timing holds two transmission-mode timings, each of those holds a cyclic
 * timing and an event-controlled timing, and those hold time ranges. For each type, the Merge
 * method creates an empty object from GeneralApiModelFactory and passes it to the matching
 * MergePropertiesFor method. That method merges scalar properties with MergeSimpleProperty and
 * nested objects with MergeFBProperty, then folds every per-property result into one overall
 * MergeResult through UpdateOverallResult. The Clone and CopyPropertiesFor methods follow the same
 * nesting, so a clone never shares nested timing objects with its source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Partial implementation of merging two libraries that are each derived from a common base library
    /// </summary>
    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {                
        #region ISimpleTiming

        /// <summary>
        /// ISimpleTiming adds no properties of its own here, so copying it means copying only the
        /// IAbstractTiming-level properties.
        /// </summary>
        protected void CopyPropertiesForISimpleTiming(ISimpleTiming source, ISimpleTiming dest)
        {
            CopyPropertiesForIAbstractTiming(source, dest);
        }

        #endregion

        #region ITimingCondition

        /// <summary>
        /// Tries the generic base-type merge first, using CloneITimingCondition and the general
        /// comparer as delegates. The type-specific merge runs only when that result is not one of
        /// the three resolved outcomes.
        /// </summary>
        protected virtual Tuple<MergeResult, ITimingCondition> MergeITimingCondition(string path, IFBModelObject parent,
            ITimingCondition original, ITimingCondition incoming, ITimingCondition local, IConflictHandler conflictHandler)
        {
            var result = MergeBaseTypes(path, parent, original, incoming, local,
                                  CloneITimingCondition,
                                  mGeneralApiComparer.CompareBaseITimingCondition2,
                                  conflictHandler);
            // The three resolved outcomes return the base-type result unchanged.
            // UnresolvedConflicts, and any other enum value through default, fall through to the
            // type-specific handling.
            switch (result.Item1)
            {
                case MergeResult.ChangedIncomingToMerged:
                case MergeResult.ChangedLocalToMerged:
                case MergeResult.NoChangeOrConflictsResolved:
                    return result;
                case MergeResult.UnresolvedConflicts:
                default:
                    // use Selector to determine type of ITimingCondition -> TransmissionModeCondition
                    if (original is ITransmissionModeCondition)
                    {
                        // The runtime type of original selects the concrete merge. The direct
                        // casts require incoming and local to be ITransmissionModeCondition as
                        // well. MergePropertiesForITransmissionModeCondition reads their
                        // properties, so all three must be non-null.
                        var result2 = MergeITransmissionModeCondition(path, parent, (ITransmissionModeCondition)original,
                                   (ITransmissionModeCondition)incoming, (ITransmissionModeCondition)local, conflictHandler);
                        // Tuple<T1,T2> is a class and is not covariant, so the result is rebuilt
                        // with ITimingCondition as its second type instead of being returned as
                        // is.
                        return new Tuple<MergeResult, ITimingCondition>(result2.Item1, result2.Item2);
                    }
                    // When original is not a transmission-mode condition, local is taken as the
                    // result and reported as ChangedIncomingToMerged. CloneITimingCondition yields
                    // null for any type other than ITransmissionModeCondition, so the merged value
                    // can be null here.
                    return new Tuple<MergeResult, ITimingCondition>(MergeResult.ChangedIncomingToMerged, CloneITimingCondition(local));
            }
        }

        /// <summary>
        /// ITimingCondition declares no mergeable properties at this level, so this always reports
        /// NoChangeOrConflictsResolved. It is virtual and is called first from
        /// MergePropertiesForITransmissionModeCondition, so an override can add base-level
        /// properties to every condition merge.
        /// </summary>
        protected virtual MergeResult MergePropertiesForITimingCondition(string path, IFBModelObject parent,
            ITimingCondition original, ITimingCondition incoming, ITimingCondition local, ITimingCondition merged,
            IConflictHandler conflictHandler)
        {
            return MergeResult.NoChangeOrConflictsResolved;
        }

        /// <summary>
        /// Dispatches on the runtime type. A null input returns null, and any implementation other
        /// than ITransmissionModeCondition also returns null.
        /// </summary>
        protected ITimingCondition CloneITimingCondition(ITimingCondition obj)
        {
            if (obj == null)
                return null;

            if (obj is ITransmissionModeCondition)
            {
                return CloneITransmissionModeCondition((ITransmissionModeCondition)obj);
            }
            return null;
        }

        /// <summary>
        /// Empty because ITimingCondition has no properties to copy. It is still called from the
        /// derived copy method so the inheritance chain is walked the same way as for the other
        /// types.
        /// </summary>
        protected void CopyPropertiesForITimingCondition(ITimingCondition source, ITimingCondition dest)
        {
        }

        #endregion

        #region ITransmissionModeCondition

        /// <summary>
        /// The merged object always starts as a fresh factory instance and is never one of the
        /// three inputs. The overall result starts at NoChangeOrConflictsResolved and is combined
        /// with the single result from the property merge.
        /// </summary>
        protected virtual Tuple<MergeResult, ITransmissionModeCondition> MergeITransmissionModeCondition(string path, IFBModelObject parent,
            ITransmissionModeCondition original, ITransmissionModeCondition incoming, ITransmissionModeCondition local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;
            var merged = GeneralApiModelFactory.CreateTransmissionModeCondition();
            MergeResult result = MergeResult.NoChangeOrConflictsResolved;
            result = MergePropertiesForITransmissionModeCondition(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, ITransmissionModeCondition>(overallResult, merged);
        }

        /// <summary>
        /// Properties are merged in a fixed order: the base-level properties first, then Signal,
        /// DataFilterType, Mask, Max, Min, Offset, Period and X. Each result is folded into
        /// overallResult, so one conflicting property affects the value returned for the whole
        /// object.
        /// </summary>
        protected virtual MergeResult MergePropertiesForITransmissionModeCondition(string path, IFBModelObject parent,
            ITransmissionModeCondition original, ITransmissionModeCondition incoming, ITransmissionModeCondition local, ITransmissionModeCondition merged,
            IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;

            MergeResult result = MergeResult.NoChangeOrConflictsResolved;

            result = MergePropertiesForITimingCondition(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            {
                // Each property sits in its own block so the name value can be reused with a
                // different type. The value starts from the fresh merged object, goes to
                // MergeSimpleProperty by ref, and whatever it holds afterwards is written back.
                string value = merged.Signal;
                // The property path is the parent path plus ".Signal". For example, path "cond"
                // becomes "cond.Signal", which identifies this property to the conflict handler.
                result = MergeSimpleProperty<string>(original.Signal, incoming.Signal, local.Signal, ref value, merged, path + ".Signal", conflictHandler);
                merged.Signal = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                // DataFilterType is an enum, so it is merged the same way as the numeric
                // properties, by value.
                DataFilterTypeEnum value = merged.DataFilterType;
                result = MergeSimpleProperty<DataFilterTypeEnum>(original.DataFilterType, incoming.DataFilterType, local.DataFilterType, ref value, merged, path + ".DataFilterType", conflictHandler);
                merged.DataFilterType = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                // Mask, Max, Min and X are merged as long, while Offset and Period below are
                // merged as ulong.
                long value = merged.Mask;
                result = MergeSimpleProperty<long>(original.Mask, incoming.Mask, local.Mask, ref value, merged, path + ".Mask", conflictHandler);
                merged.Mask = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                long value = merged.Max;
                result = MergeSimpleProperty<long>(original.Max, incoming.Max, local.Max, ref value, merged, path + ".Max", conflictHandler);
                merged.Max = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                long value = merged.Min;
                result = MergeSimpleProperty<long>(original.Min, incoming.Min, local.Min, ref value, merged, path + ".Min", conflictHandler);
                merged.Min = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                ulong value = merged.Offset;
                result = MergeSimpleProperty<ulong>(original.Offset, incoming.Offset, local.Offset, ref value, merged, path + ".Offset", conflictHandler);
                merged.Offset = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                ulong value = merged.Period;
                result = MergeSimpleProperty<ulong>(original.Period, incoming.Period, local.Period, ref value, merged, path + ".Period", conflictHandler);
                merged.Period = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                long value = merged.X;
                result = MergeSimpleProperty<long>(original.X, incoming.X, local.X, ref value, merged, path + ".X", conflictHandler);
                merged.X = value;
                UpdateOverallResult(ref overallResult, result);
            }

            return overallResult;
        }

        /// <summary>
        /// Builds a new factory instance and copies every property into it. A null input gives null
        /// instead of an empty object.
        /// </summary>
        protected ITransmissionModeCondition CloneITransmissionModeCondition(ITransmissionModeCondition obj)
        {
            if (obj == null)
                return null;
            var newObj = GeneralApiModelFactory.CreateTransmissionModeCondition();
            CopyPropertiesForITransmissionModeCondition(obj, newObj);
            return newObj;
        }

        /// <summary>
        /// Every property here is a value type or a string, and strings are immutable, so plain
        /// assignment gives a copy that shares no mutable state with the source.
        /// </summary>
        protected void CopyPropertiesForITransmissionModeCondition(ITransmissionModeCondition source, ITransmissionModeCondition dest)
        {
            CopyPropertiesForITimingCondition(source, dest);

            dest.Signal = source.Signal;
            dest.DataFilterType = source.DataFilterType;
            dest.Mask = source.Mask;
            dest.Max = source.Max;
            dest.Min = source.Min;
            dest.Offset = source.Offset;
            dest.Period = source.Period;
            dest.X = source.X;
        }

        #endregion
        #region ITimingTimeRange

        /// <summary>
        /// Besides being called directly, this method is passed as the merge delegate to
        /// MergeFBProperty wherever an ITimingTimeRange is nested: the cyclic Offset and Period and
        /// the event-controlled Period.
        /// </summary>
        protected virtual Tuple<MergeResult, ITimingTimeRange> MergeITimingTimeRange(string path, IFBModelObject parent,
            ITimingTimeRange original, ITimingTimeRange incoming, ITimingTimeRange local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;
            var merged = GeneralApiModelFactory.CreateTimingTimeRange();
            MergeResult result = MergeResult.NoChangeOrConflictsResolved;
            result = MergePropertiesForITimingTimeRange(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, ITimingTimeRange>(overallResult, merged);
        }

        /// <summary>
        /// Merges the three scalar fields of a time range: AbsoluteTolerance, RelativeTolerance and
        /// Value. Each goes through MergeSimpleProperty, and every result is folded into one
        /// outcome.
        /// </summary>
        protected virtual MergeResult MergePropertiesForITimingTimeRange(string path, IFBModelObject parent,
            ITimingTimeRange original, ITimingTimeRange incoming, ITimingTimeRange local, ITimingTimeRange merged,
            IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;

            MergeResult result = MergeResult.NoChangeOrConflictsResolved;

            {
                ulong value = merged.AbsoluteTolerance;
                result = MergeSimpleProperty<ulong>(original.AbsoluteTolerance, incoming.AbsoluteTolerance, local.AbsoluteTolerance, ref value, merged, path + ".AbsoluteTolerance", conflictHandler);
                merged.AbsoluteTolerance = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                // RelativeTolerance is the only double in this file. How equal values are detected
                // is left to MergeSimpleProperty.
                double value = merged.RelativeTolerance;
                result = MergeSimpleProperty<double>(original.RelativeTolerance, incoming.RelativeTolerance, local.RelativeTolerance, ref value, merged, path + ".RelativeTolerance", conflictHandler);
                merged.RelativeTolerance = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                ulong value = merged.Value;
                result = MergeSimpleProperty<ulong>(original.Value, incoming.Value, local.Value, ref value, merged, path + ".Value", conflictHandler);
                merged.Value = value;
                UpdateOverallResult(ref overallResult, result);
            }

            return overallResult;
        }

        /// <summary>
        /// Used both for deep copies and as the clone delegate for MergeFBProperty. Null maps to
        /// null.
        /// </summary>
        protected ITimingTimeRange CloneITimingTimeRange(ITimingTimeRange obj)
        {
            if (obj == null)
                return null;
            var newObj = GeneralApiModelFactory.CreateTimingTimeRange();
            CopyPropertiesForITimingTimeRange(obj, newObj);
            return newObj;
        }

        /// <summary>
        /// Copies the three value-type fields directly, since a time range holds no nested objects.
        /// </summary>
        protected void CopyPropertiesForITimingTimeRange(ITimingTimeRange source, ITimingTimeRange dest)
        {
            dest.AbsoluteTolerance = source.AbsoluteTolerance;
            dest.RelativeTolerance = source.RelativeTolerance;
            dest.Value = source.Value;
        }

        #endregion
        #region ICyclicTiming

        /// <summary>
        /// Builds a fresh cyclic timing from the factory and fills its two nested time ranges
        /// through MergePropertiesForICyclicTiming.
        /// </summary>
        protected virtual Tuple<MergeResult, ICyclicTiming> MergeICyclicTiming(string path, IFBModelObject parent,
            ICyclicTiming original, ICyclicTiming incoming, ICyclicTiming local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;
            var merged = GeneralApiModelFactory.CreateCyclicTiming();
            MergeResult result = MergeResult.NoChangeOrConflictsResolved;
            result = MergePropertiesForICyclicTiming(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, ICyclicTiming>(overallResult, merged);
        }

        protected virtual MergeResult MergePropertiesForICyclicTiming(string path, IFBModelObject parent,
            ICyclicTiming original, ICyclicTiming incoming, ICyclicTiming local, ICyclicTiming merged,
            IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;

            MergeResult result = MergeResult.NoChangeOrConflictsResolved;

            {
                // The value read from merged here is not passed to the call: an out parameter must
                // be assigned by MergeFBProperty before it returns, so only its result reaches
                // merged.Offset.
                ITimingTimeRange value = merged.Offset;
                // Nested objects use MergeFBProperty. It receives the clone, compare and recursive
                // merge delegates for ITimingTimeRange, so a change deep inside the range is
                // merged field by field through MergeITimingTimeRange.
                result = MergeFBProperty<ITimingTimeRange>(original.Offset, incoming.Offset, local.Offset, out value, merged, path + ".Offset",
                    conflictHandler, CloneITimingTimeRange, mGeneralApiComparer.CompareBaseITimingTimeRange, MergeITimingTimeRange);
                merged.Offset = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                ITimingTimeRange value = merged.Period;
                // Period is merged with the same three delegates as Offset, under the path suffix
                // ".Period".
                result = MergeFBProperty<ITimingTimeRange>(original.Period, incoming.Period, local.Period, out value, merged, path + ".Period",
                    conflictHandler, CloneITimingTimeRange, mGeneralApiComparer.CompareBaseITimingTimeRange, MergeITimingTimeRange);
                merged.Period = value;
                UpdateOverallResult(ref overallResult, result);
            }

            return overallResult;
        }

        /// <summary>
        /// Creates a new cyclic timing and deep-copies its nested ranges into it. Null maps to
        /// null.
        /// </summary>
        protected ICyclicTiming CloneICyclicTiming(ICyclicTiming obj)
        {
            if (obj == null)
                return null;
            var newObj = GeneralApiModelFactory.CreateCyclicTiming();
            CopyPropertiesForICyclicTiming(obj, newObj);
            return newObj;
        }

        /// <summary>
        /// Nested ranges are cloned instead of assigned, so editing the copy's Offset or Period
        /// never changes the source. A null range stays null.
        /// </summary>
        protected void CopyPropertiesForICyclicTiming(ICyclicTiming source, ICyclicTiming dest)
        {
            dest.Offset = CloneITimingTimeRange(source.Offset);
            dest.Period = CloneITimingTimeRange(source.Period);
        }

        #endregion
        #region IEventControlledTiming

        /// <summary>
        /// Same pattern as the other Merge methods: the merged instance comes from
        /// CreateEventControlledTiming, and its properties are filled by the virtual properties
        /// method.
        /// </summary>
        protected virtual Tuple<MergeResult, IEventControlledTiming> MergeIEventControlledTiming(string path, IFBModelObject parent,
            IEventControlledTiming original, IEventControlledTiming incoming, IEventControlledTiming local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;
            var merged = GeneralApiModelFactory.CreateEventControlledTiming();
            MergeResult result = MergeResult.NoChangeOrConflictsResolved;
            result = MergePropertiesForIEventControlledTiming(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, IEventControlledTiming>(overallResult, merged);
        }

        /// <summary>
        /// Mixes both kinds of merge: the scalar repetition count goes through MergeSimpleProperty
        /// and the nested Period goes through MergeFBProperty.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIEventControlledTiming(string path, IFBModelObject parent,
            IEventControlledTiming original, IEventControlledTiming incoming, IEventControlledTiming local, IEventControlledTiming merged,
            IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;

            MergeResult result = MergeResult.NoChangeOrConflictsResolved;

            {
                // NumberOfRepetitions is a uint, so it is merged by value like the other simple
                // properties.
                uint value = merged.NumberOfRepetitions;
                result = MergeSimpleProperty<uint>(original.NumberOfRepetitions, incoming.NumberOfRepetitions, local.NumberOfRepetitions, ref value, merged, path + ".NumberOfRepetitions", conflictHandler);
                merged.NumberOfRepetitions = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                ITimingTimeRange value = merged.Period;
                result = MergeFBProperty<ITimingTimeRange>(original.Period, incoming.Period, local.Period, out value, merged, path + ".Period",
                    conflictHandler, CloneITimingTimeRange, mGeneralApiComparer.CompareBaseITimingTimeRange, MergeITimingTimeRange);
                merged.Period = value;
                UpdateOverallResult(ref overallResult, result);
            }

            return overallResult;
        }

        /// <summary>
        /// Creates a new event-controlled timing and copies its fields into it. Null maps to null.
        /// </summary>
        protected IEventControlledTiming CloneIEventControlledTiming(IEventControlledTiming obj)
        {
            if (obj == null)
                return null;
            var newObj = GeneralApiModelFactory.CreateEventControlledTiming();
            CopyPropertiesForIEventControlledTiming(obj, newObj);
            return newObj;
        }

        /// <summary>
        /// The repetition count is copied by value, while Period is cloned through
        /// CloneITimingTimeRange so the copy owns its own range.
        /// </summary>
        protected void CopyPropertiesForIEventControlledTiming(IEventControlledTiming source, IEventControlledTiming dest)
        {
            dest.NumberOfRepetitions = source.NumberOfRepetitions;
            dest.Period = CloneITimingTimeRange(source.Period);
        }

        #endregion
        #region ITransmissionModeTiming

        /// <summary>
        /// Merges one transmission-mode timing into a fresh factory instance. This is also the
        /// delegate that IPDUTiming uses for both its true and its false timings.
        /// </summary>
        protected virtual Tuple<MergeResult, ITransmissionModeTiming> MergeITransmissionModeTiming(string path, IFBModelObject parent,
            ITransmissionModeTiming original, ITransmissionModeTiming incoming, ITransmissionModeTiming local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;
            var merged = GeneralApiModelFactory.CreateTransmissionModeTiming();
            MergeResult result = MergeResult.NoChangeOrConflictsResolved;
            result = MergePropertiesForITransmissionModeTiming(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, ITransmissionModeTiming>(overallResult, merged);
        }

        /// <summary>
        /// Each of the two nested timings is merged with its own clone, compare and merge
        /// delegates. This call sits two levels above the time-range merges.
        /// </summary>
        protected virtual MergeResult MergePropertiesForITransmissionModeTiming(string path, IFBModelObject parent,
            ITransmissionModeTiming original, ITransmissionModeTiming incoming, ITransmissionModeTiming local, ITransmissionModeTiming merged,
            IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;

            MergeResult result = MergeResult.NoChangeOrConflictsResolved;

            {
                ICyclicTiming value = merged.CyclicTiming;
                // The cyclic branch recurses through MergeICyclicTiming and then
                // MergeITimingTimeRange, so its path grows in steps, for example path +
                // ".CyclicTiming" + ".Offset".
                result = MergeFBProperty<ICyclicTiming>(original.CyclicTiming, incoming.CyclicTiming, local.CyclicTiming, out value, merged, path + ".CyclicTiming",
                    conflictHandler, CloneICyclicTiming, mGeneralApiComparer.CompareBaseICyclicTiming, MergeICyclicTiming);
                merged.CyclicTiming = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                IEventControlledTiming value = merged.EventControlledTiming;
                // The event-controlled branch uses the same nested-property merge with the
                // event-controlled clone, comparer and merge delegates.
                result = MergeFBProperty<IEventControlledTiming>(original.EventControlledTiming, incoming.EventControlledTiming, local.EventControlledTiming, out value, merged, path + ".EventControlledTiming",
                    conflictHandler, CloneIEventControlledTiming, mGeneralApiComparer.CompareBaseIEventControlledTiming, MergeIEventControlledTiming);
                merged.EventControlledTiming = value;
                UpdateOverallResult(ref overallResult, result);
            }

            return overallResult;
        }

        /// <summary>
        /// Creates a new transmission-mode timing and deep-copies its nested timings into it. Null
        /// maps to null.
        /// </summary>
        protected ITransmissionModeTiming CloneITransmissionModeTiming(ITransmissionModeTiming obj)
        {
            if (obj == null)
                return null;
            var newObj = GeneralApiModelFactory.CreateTransmissionModeTiming();
            CopyPropertiesForITransmissionModeTiming(obj, newObj);
            return newObj;
        }

        /// <summary>
        /// Both nested timings are cloned recursively, so the copy shares no cyclic or
        /// event-controlled object, and no range inside them, with the source.
        /// </summary>
        protected void CopyPropertiesForITransmissionModeTiming(ITransmissionModeTiming source, ITransmissionModeTiming dest)
        {
            dest.CyclicTiming = CloneICyclicTiming(source.CyclicTiming);
            dest.EventControlledTiming = CloneIEventControlledTiming(source.EventControlledTiming);
        }

        #endregion
        #region IPDUTiming

        /// <summary>
        /// Top of the nesting in this file: it merges a whole PDU timing into a fresh factory
        /// instance and returns the merged object together with the combined outcome.
        /// </summary>
        protected virtual Tuple<MergeResult, IPDUTiming> MergeIPDUTiming(string path, IFBModelObject parent,
            IPDUTiming original, IPDUTiming incoming, IPDUTiming local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;
            var merged = GeneralApiModelFactory.CreatePDUTiming();
            MergeResult result = MergeResult.NoChangeOrConflictsResolved;
            result = MergePropertiesForIPDUTiming(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, IPDUTiming>(overallResult, merged);
        }

        /// <summary>
        /// The inherited IAbstractTiming properties are merged first through
        /// MergePropertiesForIAbstractTiming, then the two transmission-mode timings. Every step
        /// feeds the same overallResult.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIPDUTiming(string path, IFBModelObject parent,
            IPDUTiming original, IPDUTiming incoming, IPDUTiming local, IPDUTiming merged,
            IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.NoChangeOrConflictsResolved;

            MergeResult result = MergeResult.NoChangeOrConflictsResolved;

            result = MergePropertiesForIAbstractTiming(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            {
                ITransmissionModeTiming value = merged.TransmissionModeTrueTiming;
                // The true and false timings are separate properties of the same type. Each is
                // merged independently under its own path suffix, so a conflict in one does not
                // stop the other from being merged.
                result = MergeFBProperty<ITransmissionModeTiming>(original.TransmissionModeTrueTiming, incoming.TransmissionModeTrueTiming, local.TransmissionModeTrueTiming, out value, merged, path + ".TransmissionModeTrueTiming",
                    conflictHandler, CloneITransmissionModeTiming, mGeneralApiComparer.CompareBaseITransmissionModeTiming, MergeITransmissionModeTiming);
                merged.TransmissionModeTrueTiming = value;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                ITransmissionModeTiming value = merged.TransmissionModeFalseTiming;
                result = MergeFBProperty<ITransmissionModeTiming>(original.TransmissionModeFalseTiming, incoming.TransmissionModeFalseTiming, local.TransmissionModeFalseTiming, out value, merged, path + ".TransmissionModeFalseTiming",
                    conflictHandler, CloneITransmissionModeTiming, mGeneralApiComparer.CompareBaseITransmissionModeTiming, MergeITransmissionModeTiming);
                merged.TransmissionModeFalseTiming = value;
                UpdateOverallResult(ref overallResult, result);
            }

            return overallResult;
        }

        /// <summary>
        /// Creates a new PDU timing from the factory and deep-copies every level of it. Null maps
        /// to null.
        /// </summary>
        protected IPDUTiming CloneIPDUTiming(IPDUTiming obj)
        {
            if (obj == null)
                return null;
            var newObj = GeneralApiModelFactory.CreatePDUTiming();
            CopyPropertiesForIPDUTiming(obj, newObj);
            return newObj;
        }

        /// <summary>
        /// Copies the abstract-timing properties first, then clones both transmission-mode timings,
        /// which in turn clone their cyclic and event-controlled timings and their ranges.
        /// </summary>
        protected void CopyPropertiesForIPDUTiming(IPDUTiming source, IPDUTiming dest)
        {
            CopyPropertiesForIAbstractTiming(source, dest);

            dest.TransmissionModeTrueTiming = CloneITransmissionModeTiming(source.TransmissionModeTrueTiming);
            dest.TransmissionModeFalseTiming = CloneITransmissionModeTiming(source.TransmissionModeFalseTiming);
        }

        #endregion
    }
}
