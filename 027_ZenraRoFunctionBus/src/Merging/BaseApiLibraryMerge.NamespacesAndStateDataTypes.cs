/*
 * Three-way merge and cloning for namespace, state-data-type and VSIM data-type model objects,
 * taking original, incoming and local versions and building a merged result. Each merge step
 * returns a MergeResult, which UpdateOverallResult folds into one overall value that the method
 * returns. Child lists go through MergeLists, which is given a list factory, an element cloner, a
 * comparer and a per-element merge delegate. After each list is merged or copied, every non-null
 * child's back-reference is set to the owning merged or copied object. Part references are never
 * carried over as they are: a present part becomes mTargetPart.
 */
using System;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {
        /// <summary>
        /// Fills a merged namespace that the caller has already created. The order is fixed: the
        /// shared function-bus properties first, then Part, then the six child lists, then
        /// IsHidden, and Participants last.
        /// </summary>
        protected virtual MergeResult MergePropertiesForINamespace(string path, IFBModelObject parent, INamespace original, INamespace incoming, INamespace local, INamespace merged, IConflictHandler conflictHandler)
        {
            // Starts at 0, and every step's r is folded into it, so one conflicting property is
            // enough to affect the returned value.
            MergeResult overallResult = 0;

            MergeResult r = 0;
            // Properties common to all function-bus objects are merged from the same three
            // versions before anything specific to namespaces.
            r = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, r);
            // Part is not merged three-way and adds nothing to overallResult. If any version has a
            // part, the merged one gets mTargetPart, otherwise null. For example, original null,
            // incoming null and local set gives mTargetPart.
            merged.Part = (original.Part != null || incoming.Part != null || local.Part != null) ? mTargetPart : null;
            // The lambda lets MergeLists create a fresh communication-object list when it needs
            // one. CloneICommunicationObject, the base comparer and MergeICommunicationObject
            // supply the per-element behaviour.
            r = MergeLists<ICommunicationObject>(original.CommunicationObjects, incoming.CommunicationObjects, local.CommunicationObjects, merged.CommunicationObjects, merged, conflictHandler, () => GeneralApiModelFactory.CreateCommunicationObjectList(), CloneICommunicationObject, mGeneralApiComparer.CompareBaseICommunicationObject, MergeICommunicationObject);
            UpdateOverallResult(ref overallResult, r);
            // Merged or cloned elements may still point at a source namespace, so each non-null
            // element is re-pointed at merged. Null entries are left as they are.
            foreach (ICommunicationObject item in merged.CommunicationObjects)
            {
                if (item != null)
                {
                    item.Namespace = merged;
                }
            }
            // Subnamespaces merge recursively through MergeINamespace. Their link to the owner is
            // ParentNamespace, not Namespace as for the other child kinds.
            r = MergeLists<INamespace>(original.Subnamespaces, incoming.Subnamespaces, local.Subnamespaces, merged.Subnamespaces, merged, conflictHandler, () => GeneralApiModelFactory.CreateNamespaceList(), CloneINamespace, mGeneralApiComparer.CompareBaseINamespace, MergeINamespace);
            UpdateOverallResult(ref overallResult, r);
            foreach (INamespace item in merged.Subnamespaces)
            {
                if (item != null)
                {
                    item.ParentNamespace = merged;
                }
            }
            // Data types, timings, linear encodings and textual encodings below all follow the
            // same merge-then-reparent pattern, each with its own factory, cloner, comparer and
            // merge delegate.
            r = MergeLists<IDataType>(original.DataTypes, incoming.DataTypes, local.DataTypes, merged.DataTypes, merged, conflictHandler, () => GeneralApiModelFactory.CreateDataTypeList(), CloneIDataType, mGeneralApiComparer.CompareBaseIDataType, MergeIDataType);
            UpdateOverallResult(ref overallResult, r);
            foreach (IDataType item in merged.DataTypes)
            {
                if (item != null)
                {
                    item.Namespace = merged;
                }
            }
            r = MergeLists<IAbstractTiming>(original.Timings, incoming.Timings, local.Timings, merged.Timings, merged, conflictHandler, () => GeneralApiModelFactory.CreateAbstractTimingList(), CloneIAbstractTiming, mGeneralApiComparer.CompareBaseIAbstractTiming, MergeIAbstractTiming);
            UpdateOverallResult(ref overallResult, r);
            foreach (IAbstractTiming item in merged.Timings)
            {
                if (item != null)
                {
                    item.Namespace = merged;
                }
            }
            r = MergeLists<ILinearEncodings>(original.LinearEncodings, incoming.LinearEncodings, local.LinearEncodings, merged.LinearEncodings, merged, conflictHandler, () => GeneralApiModelFactory.CreateLinearEncodingsList(), CloneILinearEncodings, mGeneralApiComparer.CompareBaseILinearEncodings, MergeILinearEncodings);
            UpdateOverallResult(ref overallResult, r);
            foreach (ILinearEncodings item in merged.LinearEncodings)
            {
                if (item != null)
                {
                    item.Namespace = merged;
                }
            }
            r = MergeLists<ITextualEncodings>(original.TextualEncodings, incoming.TextualEncodings, local.TextualEncodings, merged.TextualEncodings, merged, conflictHandler, () => GeneralApiModelFactory.CreateTextualEncodingsList(), CloneITextualEncodings, mGeneralApiComparer.CompareBaseITextualEncodings, MergeITextualEncodings);
            UpdateOverallResult(ref overallResult, r);
            foreach (ITextualEncodings item in merged.TextualEncodings)
            {
                if (item != null)
                {
                    item.Namespace = merged;
                }
            }
            {
                // A property can't be passed by ref in C#, so IsHidden goes through a local that
                // is written back after the merge.
                bool mergedIsHidden = merged.IsHidden;
                // The path gets ".IsHidden" appended so the conflict handler can tell which
                // property a conflict belongs to.
                r = MergeSimpleProperty<bool>(original.IsHidden, incoming.IsHidden, local.IsHidden, ref mergedIsHidden, merged, path + ".IsHidden", conflictHandler);
                merged.IsHidden = mergedIsHidden;
                UpdateOverallResult(ref overallResult, r);
                // Participants are merged after IsHidden and re-pointed at merged in the same way
                // as the other lists.
                r = MergeLists<IParticipant>(original.Participants, incoming.Participants, local.Participants, merged.Participants, merged, conflictHandler, () => GeneralApiModelFactory.CreateParticipantList(), CloneIParticipant, mGeneralApiComparer.CompareBaseIParticipant, MergeIParticipant);
                UpdateOverallResult(ref overallResult, r);
                foreach (IParticipant item in merged.Participants)
                {
                    if (item != null)
                    {
                        item.Namespace = merged;
                    }
                }
            }

            return overallResult;
        }

        /// <summary>
        /// A null input gives null. Otherwise a new namespace comes from GeneralApiModelFactory and
        /// is filled by a deep copy of obj.
        /// </summary>
        protected INamespace CloneINamespace(INamespace obj)
        {
            if (obj == null)
            {
                return null;
            }

            INamespace merged = GeneralApiModelFactory.CreateNamespace();
            CopyPropertiesForINamespace(obj, merged);
            return merged;
        }

        /// <summary>
        /// Deep-copies source into dest by cloning every child and appending it. The dest lists are
        /// not cleared first, so anything already in them stays ahead of the copies.
        /// </summary>
        protected void CopyPropertiesForINamespace(INamespace source, INamespace dest)
        {
            CopyPropertiesForIFunctionBusObject(source, dest);
            // The same Part rule as in the merge, with only one source: a present part becomes
            // mTargetPart, and a missing one stays null.
            dest.Part = (source.Part != null) ? mTargetPart : null;
            foreach (ICommunicationObject item in source.CommunicationObjects)
            {
                // CloneICommunicationObject may return null for a null item, and that null is
                // still appended, which keeps the list the same length as the source.
                dest.CommunicationObjects.AddElement(CloneICommunicationObject(item));
            }
            // This loop runs over dest, not source, so the back-references are set on the clones.
            // Null entries are skipped.
            foreach (ICommunicationObject item in dest.CommunicationObjects)
            {
                if (item != null)
                {
                    item.Namespace = dest;
                }
            }
            foreach (INamespace item in source.Subnamespaces)
            {
                // CloneINamespace calls this method, so a whole subtree of namespaces is copied
                // recursively.
                dest.Subnamespaces.AddElement(CloneINamespace(item));
            }
            // A cloned subnamespace is linked to dest through ParentNamespace, mirroring the
            // merge.
            foreach (INamespace item in dest.Subnamespaces)
            {
                if (item != null)
                {
                    item.ParentNamespace = dest;
                }
            }
            foreach (IDataType item in source.DataTypes)
            {
                dest.DataTypes.AddElement(CloneIDataType(item));
            }
            foreach (IDataType item in dest.DataTypes)
            {
                if (item != null)
                {
                    item.Namespace = dest;
                }
            }
            foreach (IAbstractTiming item in source.Timings)
            {
                dest.Timings.AddElement(CloneIAbstractTiming(item));
            }
            foreach (IAbstractTiming item in dest.Timings)
            {
                if (item != null)
                {
                    item.Namespace = dest;
                }
            }
            foreach (ILinearEncodings item in source.LinearEncodings)
            {
                dest.LinearEncodings.AddElement(CloneILinearEncodings(item));
            }
            foreach (ILinearEncodings item in dest.LinearEncodings)
            {
                if (item != null)
                {
                    item.Namespace = dest;
                }
            }
            foreach (ITextualEncodings item in source.TextualEncodings)
            {
                dest.TextualEncodings.AddElement(CloneITextualEncodings(item));
            }
            foreach (ITextualEncodings item in dest.TextualEncodings)
            {
                if (item != null)
                {
                    item.Namespace = dest;
                }
            }
            // IsHidden is a plain value and is copied directly, with no cloning.
            dest.IsHidden = source.IsHidden;
            foreach (IParticipant item in source.Participants)
            {
                dest.Participants.AddElement(CloneIParticipant(item));
            }
            foreach (IParticipant item in dest.Participants)
            {
                if (item != null)
                {
                    item.Namespace = dest;
                }
            }
        }

        /// <summary>
        /// Unlike the namespace merge, this method creates the merged object itself from the
        /// factory. It returns that object together with the combined result.
        /// </summary>
        protected virtual Tuple<MergeResult, IStateDataTypes> MergeIStateDataTypes(string path, IFBModelObject parent, IStateDataTypes original, IStateDataTypes incoming, IStateDataTypes local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;
            IStateDataTypes merged = GeneralApiModelFactory.CreateStateDataTypes();

            MergeResult r = 0;
            r = MergePropertiesForIStateDataTypes(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, r);

            return Tuple.Create(overallResult, merged);
        }

        /// <summary>
        /// Merges five semantic-data-type slots one after another. Each slot uses MergeFBProperty
        /// with the same cloner, comparer and per-object merge delegate.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIStateDataTypes(string path, IFBModelObject parent, IStateDataTypes original, IStateDataTypes incoming, IStateDataTypes local, IStateDataTypes merged, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;

            MergeResult r = 0;
            // The current value is read only to initialise the local. Because it is passed as out,
            // MergeFBProperty must assign it before returning, so the value read here is replaced.
            ISemanticDataType mergedClientSideServiceState = merged.ClientSideServiceState;
            // The property name is appended to path so conflicts in the five slots can be told
            // apart.
            r = MergeFBProperty<ISemanticDataType>(original.ClientSideServiceState, incoming.ClientSideServiceState, local.ClientSideServiceState, out mergedClientSideServiceState, merged, path + ".ClientSideServiceState", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
            // Properties can't be out arguments, so the merged slot value is written back through
            // the local.
            merged.ClientSideServiceState = mergedClientSideServiceState;
            UpdateOverallResult(ref overallResult, r);

            ISemanticDataType mergedServerSideServiceState = merged.ServerSideServiceState;
            // Same steps for the server-side service state.
            r = MergeFBProperty<ISemanticDataType>(original.ServerSideServiceState, incoming.ServerSideServiceState, local.ServerSideServiceState, out mergedServerSideServiceState, merged, path + ".ServerSideServiceState", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
            merged.ServerSideServiceState = mergedServerSideServiceState;
            UpdateOverallResult(ref overallResult, r);

            ISemanticDataType mergedServerSideConnectionState = merged.ServerSideConnectionState;
            // Same steps for the server-side connection state.
            r = MergeFBProperty<ISemanticDataType>(original.ServerSideConnectionState, incoming.ServerSideConnectionState, local.ServerSideConnectionState, out mergedServerSideConnectionState, merged, path + ".ServerSideConnectionState", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
            merged.ServerSideConnectionState = mergedServerSideConnectionState;
            UpdateOverallResult(ref overallResult, r);

            ISemanticDataType mergedClientSideEventSubscriptionState = merged.ClientSideEventSubscriptionState;
            // Same steps for the client-side event subscription state.
            r = MergeFBProperty<ISemanticDataType>(original.ClientSideEventSubscriptionState, incoming.ClientSideEventSubscriptionState, local.ClientSideEventSubscriptionState, out mergedClientSideEventSubscriptionState, merged, path + ".ClientSideEventSubscriptionState", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
            merged.ClientSideEventSubscriptionState = mergedClientSideEventSubscriptionState;
            UpdateOverallResult(ref overallResult, r);

            ISemanticDataType mergedServerSideEventSubscriptionState = merged.ServerSideEventSubscriptionState;
            // Same steps for the server-side event subscription state, the last of the five slots.
            r = MergeFBProperty<ISemanticDataType>(original.ServerSideEventSubscriptionState, incoming.ServerSideEventSubscriptionState, local.ServerSideEventSubscriptionState, out mergedServerSideEventSubscriptionState, merged, path + ".ServerSideEventSubscriptionState", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
            merged.ServerSideEventSubscriptionState = mergedServerSideEventSubscriptionState;
            UpdateOverallResult(ref overallResult, r);

            // Combined result of the five slot merges.
            return overallResult;
        }

        /// <summary>
        /// A null input gives null. Otherwise a factory-made object is filled by
        /// CopyPropertiesForIStateDataTypes.
        /// </summary>
        protected IStateDataTypes CloneIStateDataTypes(IStateDataTypes obj)
        {
            if (obj == null)
            {
                return null;
            }

            IStateDataTypes merged = GeneralApiModelFactory.CreateStateDataTypes();
            CopyPropertiesForIStateDataTypes(obj, merged);
            return merged;
        }

        /// <summary>
        /// Each of the five slots is set to CloneISemanticDataType of the source slot. Unlike the
        /// namespace copy, there is no base-property copy and no back-reference step.
        /// </summary>
        protected void CopyPropertiesForIStateDataTypes(IStateDataTypes source, IStateDataTypes dest)
        {
            dest.ClientSideServiceState = CloneISemanticDataType(source.ClientSideServiceState);
            dest.ServerSideServiceState = CloneISemanticDataType(source.ServerSideServiceState);
            dest.ServerSideConnectionState = CloneISemanticDataType(source.ServerSideConnectionState);
            dest.ClientSideEventSubscriptionState = CloneISemanticDataType(source.ClientSideEventSubscriptionState);
            dest.ServerSideEventSubscriptionState = CloneISemanticDataType(source.ServerSideEventSubscriptionState);
        }

        /// <summary>
        /// Same shape as MergeIStateDataTypes. A fresh VSIM data-types object comes from the
        /// factory, MergePropertiesForIVSIMDataTypes fills it, and the result is paired with it.
        /// </summary>
        protected virtual Tuple<MergeResult, IVSIMDataTypes> MergeIVSIMDataTypes(string path, IFBModelObject parent, IVSIMDataTypes original, IVSIMDataTypes incoming, IVSIMDataTypes local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;
            IVSIMDataTypes merged = GeneralApiModelFactory.CreateVSIMDataTypes();

            MergeResult r = 0;
            r = MergePropertiesForIVSIMDataTypes(path, parent, original, incoming, local, merged, conflictHandler);
            // The single step's result is folded into overallResult, which started at 0, before
            // the tuple is built.
            UpdateOverallResult(ref overallResult, r);

            return Tuple.Create(overallResult, merged);
        }
    }
}
