/*
 * Performs three-way merges of the communication-object part of the function-bus model, combining
 * an original, an incoming and a local version into a new object built by GeneralApiModelFactory.
 * Each Merge method creates the result object and lets its MergePropertiesFor counterpart fill it
 * property by property, folding every partial MergeResult into one overall value through
 * UpdateOverallResult. References to other model objects are not assigned directly: closures are
 * queued in mActions and, later, resolve a path through mObjectsFromPath, so those properties stay
 * unset until the queued actions run. The Clone and CopyPropertiesFor methods deep-copy single
 * versions for the list and property merges, queuing the same deferred actions.
 * MergeICommunicationObject and CloneICommunicationObject dispatch to the concrete subtype's
 * method.
 */
using System;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {
        /// <summary>
        /// Skips the removal and type checks that MergeBaseTypes does for communication objects and
        /// goes straight to the property merge, which reads original, incoming and local without
        /// null checks, so all three versions must be present.
        /// </summary>
        protected virtual Tuple<MergeResult, ICOTimingMapping> MergeICOTimingMapping(string path, IFBModelObject parent, ICOTimingMapping original, ICOTimingMapping incoming, ICOTimingMapping local, IConflictHandler conflictHandler)
        {
            // Starts at Unchanged so that UpdateOverallResult can only raise it with what the
            // property merge reports.
            var mergeResultForObject = MergeResult.Unchanged;

            var resultICOTimingMapping = GeneralApiModelFactory.CreateCOTimingMapping();
            {
                var mergeResults = MergePropertiesForICOTimingMapping(path, parent, original, incoming, local, resultICOTimingMapping, conflictHandler);
                UpdateOverallResult(ref mergeResultForObject, mergeResults);
            }

            return new Tuple<MergeResult, ICOTimingMapping>(mergeResultForObject, resultICOTimingMapping);
        }

        protected virtual MergeResult MergePropertiesForICOTimingMapping(string path, IFBModelObject parent, ICOTimingMapping original, ICOTimingMapping incoming, ICOTimingMapping local, ICOTimingMapping merged, IConflictHandler conflictHandler)
        {
            var overallResult = MergeResult.Unchanged;

            var mergedIsActive = new MergeResult();
            var mergedIsActive2 = merged.IsActive;
            // C# cannot pass a property by ref, so the current value is copied into a local,
            // merged in place there, and written back to merged on the next line.
            mergedIsActive = MergeSimpleProperty(original.IsActive, incoming.IsActive, local.IsActive, ref mergedIsActive2, merged, path + ".IsActive", conflictHandler);
            merged.IsActive = mergedIsActive2;
            UpdateOverallResult(ref overallResult, mergedIsActive);
            // Anything added to this alias lands in the shared mActions bag, so the closure below
            // runs only when that bag is executed, not during this merge.
            var boundPropertiesLinks = mActions;

            // 2 Further properties

            string mergedTimingRef;
            var mergedTiming = new MergeResult();
            // The merged reference comes back as a path string rather than an object, so the
            // target is looked up later against the merged model instead of pointing into one of
            // the three input versions.
            mergedTiming = MergePathReferences<IAbstractTiming>(original.Timing, incoming.Timing, local.Timing, out mergedTimingRef, path + ".Timing", merged, conflictHandler);
            // A null path means the merged result has no timing at all, so the property is cleared
            // immediately and no deferred action is queued.
            if (mergedTimingRef != null)
            {
                boundPropertiesLinks.Add(() =>
                {
                    // The merged mapping is passed as the resolution context, and the label
                    // "Property 'Timing'" tags any issue recorded in mValidationIssues when the
                    // path cannot be resolved.
                    var mergedTimingResolved = mObjectsFromPath.Resolve<IAbstractTiming>(mergedTimingRef, merged, "Property 'Timing'", mValidationIssues);
                    merged.Timing = mergedTimingResolved;
                });
            }
            else
            {
                merged.Timing = null;
            }
            UpdateOverallResult(ref overallResult, mergedTiming);

            var mergedTimingConditions = new MergeResult();
            // The path template keeps "{0}" as a placeholder for the element index; the factory
            // builds the result list, CloneITimingCondition copies elements taken unchanged from
            // one side, the comparer pairs up matching elements, and MergeITimingCondition merges
            // matched triples.
            mergedTimingConditions = MergeSimpleLists<ITimingCondition>(original.TimingConditions, incoming.TimingConditions, local.TimingConditions, merged.TimingConditions, merged, path + ".TimingConditions[{0}]", conflictHandler,  GeneralApiModelFactory.CreateTimingConditionList, CloneITimingCondition, mGeneralApiComparer.CompareBaseITimingCondition2, MergeITimingCondition);
            UpdateOverallResult(ref overallResult, mergedTimingConditions);
            foreach (var mergedTimingConditionsTmp in merged.TimingConditions)
            {
            }

            return overallResult;
        }

        /// <summary>
        /// Returns null for null input; otherwise copies into a fresh factory-made mapping, with
        /// Timing assigned only when mActions runs.
        /// </summary>
        protected ICOTimingMapping CloneICOTimingMapping(ICOTimingMapping obj)
        {
            if (obj == null)
            {
                return null;
            }

            var mergedTimingMapping = GeneralApiModelFactory.CreateCOTimingMapping();
            CopyPropertiesForICOTimingMapping(obj, mergedTimingMapping);
            return mergedTimingMapping;
        }

        protected void CopyPropertiesForICOTimingMapping(ICOTimingMapping source, ICOTimingMapping dest)
        {
            // we need to add the merge actions of this element to the outer bag, otherwise the nested action bags would never be resolved:
            var boundPropertiesLinks = mActions;
            // Scalars are copied at once; only the Timing reference below is deferred.
            dest.IsActive = source.IsActive;
            if (source.Timing != null)
            {
                // The path is read now, while the source timing is at hand, and is resolved later
                // relative to dest, so the copy ends up pointing at whatever object lives at that
                // path, not necessarily at the source instance.
                var elementPath = source.Timing.Path;
                boundPropertiesLinks.Add(() =>
                {
                    var destTimingResolved = mObjectsFromPath.Resolve<IAbstractTiming>(elementPath, dest, "Property 'Timing'", mValidationIssues);
                    dest.Timing =  destTimingResolved;
                });
            }
            else
            {
                dest.Timing = null;
            }
            foreach (var sourceTimingConditions in source.TimingConditions)
            {
                // Each timing condition is cloned, so source and dest share no condition objects.
                dest.TimingConditions.AddElement(CloneITimingCondition(sourceTimingConditions));
            }
            foreach (var destTimingConditionsTmp in dest.TimingConditions)
            {
            }
        }


        /// <summary>
        /// Same shape as MergeICOTimingMapping: a new Timings object from the factory, filled by
        /// the property merge, with the result starting at Unchanged.
        /// </summary>
        protected virtual Tuple<MergeResult, ITimings> MergeITimings(string path, IFBModelObject parent, ITimings original, ITimings incoming, ITimings local, IConflictHandler conflictHandler)
        {
            var mergeResultForObject = MergeResult.Unchanged;

            var resultITimings = GeneralApiModelFactory.CreateTimings();
            {
                var mergeResults = MergePropertiesForITimings(path, parent, original, incoming, local, resultITimings, conflictHandler);
                UpdateOverallResult(ref mergeResultForObject, mergeResults);
            }

            return new Tuple<MergeResult, ITimings>(mergeResultForObject, resultITimings);
        }

        protected virtual MergeResult MergePropertiesForITimings(string path, IFBModelObject parent, ITimings original, ITimings incoming, ITimings local, ITimings merged, IConflictHandler conflictHandler)
        {
            var overallResult = MergeResult.Unchanged;


            // 3 Ordinary lists of base type objects with common merge implementation
            var mergedAllTimings = new MergeResult();
            // Each AllTimings element is paired through CompareBaseICOTimingMapping2 and merged
            // with MergeICOTimingMapping, or cloned with CloneICOTimingMapping when it comes from
            // one side only.
            mergedAllTimings = MergeSimpleLists<ICOTimingMapping>(original.AllTimings, incoming.AllTimings, local.AllTimings, merged.AllTimings, merged, path + ".AllTimings[{0}]", conflictHandler,  GeneralApiModelFactory.CreateCOTimingMappingList, CloneICOTimingMapping, mGeneralApiComparer.CompareBaseICOTimingMapping2, MergeICOTimingMapping);
            UpdateOverallResult(ref overallResult, mergedAllTimings);
            // set the list's parent:
            foreach (var item in merged.AllTimings)
            {
                // Merged and cloned elements are new objects, so their Parent must be pointed at
                // the merged container; null entries in the list are skipped.
                if (item != null)
                {
                    item.Parent = merged;
                }
            }

            return overallResult;
        }

        /// <summary>
        /// Null input gives null, so an absent Timings stays absent in the copy.
        /// </summary>
        protected ITimings CloneITimings(ITimings obj)
        {
            if (obj == null)
            {
                return null;
            }

            var mergedTimings = GeneralApiModelFactory.CreateTimings();
            CopyPropertiesForITimings(obj, mergedTimings);
            return mergedTimings;
        }

        /// <summary>
        /// Clones every mapping into dest and then sets each non-null copy's Parent to dest,
        /// keeping the back-references inside the copied tree.
        /// </summary>
        protected void CopyPropertiesForITimings(ITimings source, ITimings dest)
        {
            foreach (var sourceAllTimings in source.AllTimings)
            {
                dest.AllTimings.AddElement(CloneICOTimingMapping(sourceAllTimings));
            }
            // set the list's parent:
            foreach (var destAllTimings in dest.AllTimings)
            {
                if (destAllTimings != null)
                {
                    destAllTimings.Parent = dest;
                }
            }
        }

        /// <summary>
        /// Returns the tuple from MergeBaseTypes untouched when it reports Unchanged or
        /// Incompatible; any other outcome goes to the merge of the concrete subtype.
        /// </summary>
        protected virtual Tuple<MergeResult, ICommunicationObject> MergeICommunicationObject(string path, IFBModelObject parent, ICommunicationObject original, ICommunicationObject incoming, ICommunicationObject local, IConflictHandler conflictHandler)
        {
            // MergeBaseTypes will check whether object has been removed or deleted, or whether the object types are incompatible:
            var mergeResult = MergeBaseTypes<ICommunicationObject>(path, parent, original, incoming, local, CloneICommunicationObject, mGeneralApiComparer.CompareBaseICommunicationObject2, conflictHandler);
            // Item1 is the MergeResult; Item2 is the object MergeBaseTypes produced.
            switch (mergeResult.Item1)
            {
                case MergeResult.Unchanged:
                case MergeResult.Incompatible:
                    // early exit
                    return mergeResult;
                default:
                    // regard to the derived type: and call again with special type, for which a merge method exists:
                    if (original is IPDU)
                    {
                        // The casts of incoming and local assume they share original's subtype,
                        // which MergeBaseTypes screens before this point.
                        var mergeResults = MergeIPDU(path, parent, (IPDU)original, (IPDU)incoming, (IPDU)local, conflictHandler);
                        return new Tuple<MergeResult, ICommunicationObject>(mergeResults.Item1, mergeResults.Item2);
                    }

                    // The checks run in a fixed order and the first matching interface wins, so an
                    // object implementing more than one of them is merged as the earliest one
                    // listed.
                    if (original is ISignal)
                    {
                        var mergeResults = MergeISignal(path, parent, (ISignal)original, (ISignal)incoming, (ISignal)local, conflictHandler);
                        return new Tuple<MergeResult, ICommunicationObject>(mergeResults.Item1, mergeResults.Item2);
                    }

                    if (original is IFunction)
                    {
                        var mergeResults = MergeIFunction(path, parent, (IFunction)original, (IFunction)incoming, (IFunction)local, conflictHandler);
                        return new Tuple<MergeResult, ICommunicationObject>(mergeResults.Item1, mergeResults.Item2);
                    }

                    if (original is ICOField)
                    {
                        var mergeResults = MergeICOField(path, parent, (ICOField)original, (ICOField)incoming, (ICOField)local, conflictHandler);
                        return new Tuple<MergeResult, ICommunicationObject>(mergeResults.Item1, mergeResults.Item2);
                    }

                    if (original is IService)
                    {
                        var mergeResults = MergeIService(path, parent, (IService)original, (IService)incoming, (IService)local, conflictHandler);
                        return new Tuple<MergeResult, ICommunicationObject>(mergeResults.Item1, mergeResults.Item2);
                    }

                    // An original matching none of the known subtypes is reported as Incompatible,
                    // and a clone of the local version is kept as the result.
                    return new Tuple<MergeResult, ICommunicationObject>(MergeResult.Incompatible, CloneICommunicationObject(local));
            }
        }


        /// <summary>
        /// Merges the inherited IFunctionBusObject properties first, then the scalar, list and
        /// nested properties of the communication object, folding each result into one overall
        /// value.
        /// </summary>
        protected virtual MergeResult MergePropertiesForICommunicationObject(string path, IFBModelObject parent, ICommunicationObject original, ICommunicationObject incoming, ICommunicationObject local, ICommunicationObject merged, IConflictHandler conflictHandler)
        {
            var overallResult = MergeResult.Unchanged;

            // 1 Call the base implementations:
            var mergedBaseClass = new MergeResult();
            mergedBaseClass = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, mergedBaseClass);

            var mergedUsageType = new MergeResult();
            var mergedUsageType2 = merged.UsageType;
            mergedUsageType = MergeSimpleProperty(original.UsageType, incoming.UsageType, local.UsageType, ref mergedUsageType2, merged, path + ".UsageType", conflictHandler);
            merged.UsageType = mergedUsageType2;
            UpdateOverallResult(ref overallResult, mergedUsageType);

            var mergedCommunicationType = new MergeResult();
            var mergedCommunicationType2 = merged.CommunicationType;
            mergedCommunicationType = MergeSimpleProperty(original.CommunicationType, incoming.CommunicationType, local.CommunicationType, ref mergedCommunicationType2, merged, path + ".CommunicationType", conflictHandler);
            merged.CommunicationType = mergedCommunicationType2;
            UpdateOverallResult(ref overallResult, mergedCommunicationType);

            var mergedProvider = new MergeResult();
            var mergedProvider2 = merged.Provider;
            mergedProvider = MergeSimpleProperty(original.Provider, incoming.Provider, local.Provider, ref mergedProvider2, merged, path + ".Provider", conflictHandler);
            merged.Provider = mergedProvider2;
            UpdateOverallResult(ref overallResult, mergedProvider);

            var mergedAdditionalInfo = new MergeResult();
            // Provider-specific entries use their own comparer, clone and merge delegates instead
            // of the base-type ones used for the other lists.
            mergedAdditionalInfo = MergeSimpleLists<IProviderSpecificInfo>(original.AdditionalInfo, incoming.AdditionalInfo, local.AdditionalInfo, merged.AdditionalInfo, merged, path + ".AdditionalInfo[{0}]", conflictHandler,  GeneralApiModelFactory.CreateProviderSpecificInfoList, CloneAdditionalInfoObject, mGeneralApiComparer.CompareAdditionalInfoObjects, MergeAdditionalInfoObjects);
            UpdateOverallResult(ref overallResult, mergedAdditionalInfo);
            foreach (var mergedAdditionalInfoTmp in merged.AdditionalInfo)
            {
            }

            var mergedSourceFEPs = new MergeResult();
            // Unlike MergeSimpleLists, no path template is passed here, so conflicts in this list
            // get no element path built from an index.
            mergedSourceFEPs = MergeLists<IFunctionalEndPoint>(original.SourceFEPs, incoming.SourceFEPs, local.SourceFEPs, merged.SourceFEPs, merged, conflictHandler, GeneralApiModelFactory.CreateFunctionalEndPointList, CloneIFunctionalEndPoint, mGeneralApiComparer.CompareBaseIFunctionalEndPoint, MergeIFunctionalEndPoint);
            UpdateOverallResult(ref overallResult, mergedSourceFEPs);
            // set the list's parent:
            foreach (var item in merged.SourceFEPs)
            {
                if (item != null)
                {
                    // Endpoints in the merged list may be clones or freshly merged objects, so
                    // their CommunicationObject back-reference is reset to the merged object; null
                    // entries are skipped.
                    item.CommunicationObject = merged;
                }
            }

            var mergedTargetFEPs = new MergeResult();
            // Built the same way as SourceFEPs, with the same factory, clone, comparer and element
            // merge.
            mergedTargetFEPs = MergeLists<IFunctionalEndPoint>(original.TargetFEPs, incoming.TargetFEPs, local.TargetFEPs, merged.TargetFEPs, merged, conflictHandler, GeneralApiModelFactory.CreateFunctionalEndPointList, CloneIFunctionalEndPoint, mGeneralApiComparer.CompareBaseIFunctionalEndPoint, MergeIFunctionalEndPoint);
            UpdateOverallResult(ref overallResult, mergedTargetFEPs);
            // set the list's parent:
            foreach (var item in merged.TargetFEPs)
            {
                if (item != null)
                {
                    // Same back-reference reset as for SourceFEPs.
                    item.CommunicationObject = merged;
                }
            }

            var mergedTimings = new MergeResult();
            // The value read here is only there to declare the local; MergeFBProperty overwrites
            // it through its out parameter.
            var mergedTimings2 = merged.Timings;
            // Merges the nested Timings object as a whole, using CloneITimings for one-sided cases
            // and MergeITimings when all three versions have to be combined.
            mergedTimings = MergeFBProperty<ITimings>(original.Timings, incoming.Timings, local.Timings, out mergedTimings2, merged, path + ".Timings", conflictHandler, CloneITimings, mGeneralApiComparer.CompareBaseITimings, MergeITimings);
            merged.Timings = mergedTimings2;
            UpdateOverallResult(ref overallResult, mergedTimings);
            if (merged.Timings != null)
            {
                // A null merged Timings is left as it is; otherwise its back-reference is pointed
                // at the merged object.
                merged.Timings.CommunicationObject = merged;
            }

            var mergedHasDynamicFEPs = new MergeResult();
            var mergedHasDynamicFEPs2 = merged.HasDynamicFEPs;
            mergedHasDynamicFEPs = MergeSimpleProperty(original.HasDynamicFEPs, incoming.HasDynamicFEPs, local.HasDynamicFEPs, ref mergedHasDynamicFEPs2, merged, path + ".HasDynamicFEPs", conflictHandler);
            merged.HasDynamicFEPs = mergedHasDynamicFEPs2;
            UpdateOverallResult(ref overallResult, mergedHasDynamicFEPs);

            var mergedIsHidden = new MergeResult();
            var mergedIsHidden2 = merged.IsHidden;
            mergedIsHidden = MergeSimpleProperty(original.IsHidden, incoming.IsHidden, local.IsHidden, ref mergedIsHidden2, merged, path + ".IsHidden", conflictHandler);
            merged.IsHidden = mergedIsHidden2;
            UpdateOverallResult(ref overallResult, mergedIsHidden);

            return overallResult;
        }

        /// <summary>
        /// Dispatches on the runtime interface in the same order as MergeICommunicationObject; null
        /// input and any type matching none of the five interfaces both give null.
        /// </summary>
        protected ICommunicationObject CloneICommunicationObject(ICommunicationObject obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj is IPDU)
            {
                return CloneIPDU((IPDU)obj);
            }

            if (obj is ISignal)
            {
                return CloneISignal((ISignal)obj);
            }

            if (obj is IFunction)
            {
                return CloneIFunction((IFunction)obj);
            }

            if (obj is ICOField)
            {
                return CloneICOField((ICOField)obj);
            }

            if (obj is IService)
            {
                return CloneIService((IService)obj);
            }


            return null;
        }


        protected void CopyPropertiesForICommunicationObject(ICommunicationObject source, ICommunicationObject dest)
        {
            // Inherited properties are copied first, through the base-type copy.
            CopyPropertiesForIFunctionBusObject(source, dest);
            mLaterActions.Add(() =>
            {
                // Runs only when mLaterActions executes and derives ObjectType from the runtime
                // class name of dest, so that name must match a COType member exactly, or
                // Enum.Parse throws ArgumentException.
                dest.ObjectType = (COType)Enum.Parse(typeof(COType), dest.GetType().Name);

            });
            dest.UsageType = source.UsageType;
            dest.CommunicationType = source.CommunicationType;
            dest.Provider = source.Provider;
            foreach (var sourceAdditionalInfoTmp in source.AdditionalInfo)
            {
                // A null clone is skipped rather than added, so the copied list can be shorter
                // than the source list.
                var destAdditionalInfoLocalErrorTmp = CloneAdditionalInfoObject(sourceAdditionalInfoTmp);
                if (destAdditionalInfoLocalErrorTmp != null)
                {
                    dest.AdditionalInfo.AddElement((IProviderSpecificInfo)destAdditionalInfoLocalErrorTmp);
                }
            }

            foreach (var sourceSourceFEPs in source.SourceFEPs)
            {
                // Each endpoint is deep-cloned, and the loop that follows points every non-null
                // copy's CommunicationObject at dest instead of the source.
                dest.SourceFEPs.AddElement(CloneIFunctionalEndPoint(sourceSourceFEPs));
            }
            // set the list's parent:
            foreach (var destSourceFEPs in dest.SourceFEPs)
            {
                if (destSourceFEPs != null)
                {
                    destSourceFEPs.CommunicationObject = dest;
                }
            }

            foreach (var sourceTargetFEPs in source.TargetFEPs)
            {
                // Same cloning and back-reference handling as for SourceFEPs.
                dest.TargetFEPs.AddElement(CloneIFunctionalEndPoint(sourceTargetFEPs));
            }
            // set the list's parent:
            foreach (var destTargetFEPs in dest.TargetFEPs)
            {
                if (destTargetFEPs != null)
                {
                    destTargetFEPs.CommunicationObject = dest;
                }
            }

            // A null source Timings gives a null copy; otherwise the clone is a new object whose
            // back-reference is reset just below.
            dest.Timings = CloneITimings(source.Timings);
            if (dest.Timings != null)
            {
                dest.Timings.CommunicationObject = dest;
            }

            dest.HasDynamicFEPs = source.HasDynamicFEPs;
            dest.IsHidden = source.IsHidden;
        }


        /// <summary>
        /// Same shape as the other Merge methods here: a new port from the factory, filled by
        /// MergePropertiesForIPort, with no removal or type check beforehand.
        /// </summary>
        protected virtual Tuple<MergeResult, IPort> MergeIPort(string path, IFBModelObject parent, IPort original, IPort incoming, IPort local, IConflictHandler conflictHandler)
        {
            var mergeResultForObject = MergeResult.Unchanged;

            // The port is always created, even when the property merge reports Unchanged, so
            // callers receive a fresh object either way.
            var resultIPort = GeneralApiModelFactory.CreatePort();
            {
                var mergeResults = MergePropertiesForIPort(path, parent, original, incoming, local, resultIPort, conflictHandler);
                UpdateOverallResult(ref mergeResultForObject, mergeResults);
            }


            // Item1 carries the combined MergeResult and Item2 the newly built port.
            return new Tuple<MergeResult, IPort>(mergeResultForObject, resultIPort);
        }
    }
}
