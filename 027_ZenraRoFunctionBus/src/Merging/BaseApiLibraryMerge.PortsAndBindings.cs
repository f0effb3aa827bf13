/*
 * Performs a three-way merge of ports, library parts, bindings, initial values, signal groups and
 * PDUs, combining an original (common base), an incoming and a local version into a newly created
 * merged object, and supplies copy helpers for the same types. Each MergeX method gets an empty
 * object from GeneralApiModelFactory, fills it through MergePropertiesForX and returns the
 * combined MergeResult with it. MergePropertiesForX first merges the properties inherited from
 * IFunctionBusObject where the type has them, then each of its own properties, folding every
 * partial result into one total. References from bindings to endpoints and communication objects
 * are not set directly: they are queued as closures on the shared lists mLaterActions or mActions
 * and only take effect once those lists are run, with lookup failures recorded in
 * mValidationIssues rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    partial class BaseApiLibraryMerge
    {
        #region Base-API protected methods

        #region IPort

        /// <summary>
        /// Merges a port by delegating the inherited IFunctionBusObject properties first, then the
        /// four scalar port properties, then the nested client/server data; merged must already
        /// exist, and the returned value combines all partial results through UpdateOverallResult.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIPort(string path, IFBModelObject parent, IPort original, IPort incoming, IPort local, IPort merged, IConflictHandler conflictHandler)
        {
            // Starts from Unchanged so that a port whose versions agree on every property reports
            // Unchanged; each changed or conflicting property raises the total through
            // UpdateOverallResult.
            var totalResult = MergeResult.Unchanged;
            var currentResult = totalResult;

            // invoke operation from any parent class
            currentResult = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref totalResult, currentResult);

            // merge properties
            var PortIndex = merged.PortIndex;
            // MergeSimpleProperty takes the merged value by ref so it can overwrite it with the
            // chosen value, and the local copy is written back on the next line because properties
            // cannot be passed by ref. The property name is appended to the path, e.g. a path of
            // Ports[2] becomes Ports[2].PortIndex, and that label is passed along with the
            // conflict handler.
            currentResult = MergeSimpleProperty(original.PortIndex, incoming.PortIndex, local.PortIndex, ref PortIndex, merged, path + ".PortIndex", conflictHandler);
            merged.PortIndex = PortIndex;
            UpdateOverallResult(ref totalResult, currentResult);

            var IsCollectionPort = merged.IsCollectionPort;
            currentResult = MergeSimpleProperty(original.IsCollectionPort, incoming.IsCollectionPort, local.IsCollectionPort, ref IsCollectionPort, merged, path + ".IsCollectionPort", conflictHandler);
            merged.IsCollectionPort = IsCollectionPort;
            UpdateOverallResult(ref totalResult, currentResult);

            var IsSourcePort = merged.IsSourcePort;
            currentResult = MergeSimpleProperty(original.IsSourcePort, incoming.IsSourcePort, local.IsSourcePort, ref IsSourcePort, merged, path + ".IsSourcePort", conflictHandler);
            merged.IsSourcePort = IsSourcePort;
            UpdateOverallResult(ref totalResult, currentResult);

            var HasValueEntity = merged.HasValueEntity;
            currentResult = MergeSimpleProperty(original.HasValueEntity, incoming.HasValueEntity, local.HasValueEntity, ref HasValueEntity, merged, path + ".HasValueEntity", conflictHandler);
            merged.HasValueEntity = HasValueEntity;
            UpdateOverallResult(ref totalResult, currentResult);

            var ClientServerModelData = merged.ClientServerModelData;
            // ClientServerModelData is a nested object, so it goes through MergeFBProperty with
            // clone, compare and merge delegates for that type; because the parameter is out, the
            // value read from merged on the previous line is discarded and replaced.
            currentResult = MergeFBProperty(original.ClientServerModelData, incoming.ClientServerModelData, local.ClientServerModelData, out ClientServerModelData, merged, path + ".ClientServerModelData", conflictHandler, CloneIClientServerModelData, mGeneralApiComparer.CompareBaseIClientServerModelData, MergeIClientServerModelData);
            merged.ClientServerModelData = ClientServerModelData;
            UpdateOverallResult(ref totalResult, currentResult);

            return totalResult;
        }

        /// <summary>
        /// Returns null for a null input; otherwise builds a fresh port from the factory and fills
        /// it field by field, so the result is a different object from obj.
        /// </summary>
        protected IPort CloneIPort(IPort obj)
        {
            if (null == obj) return null;

            var copy = GeneralApiModelFactory.CreatePort();

            CopyPropertiesForIPort(obj, copy);

            return copy;
        }

        /// <summary>
        /// Copies the inherited IFunctionBusObject properties first, then the port's own; the
        /// nested ClientServerModelData goes through CloneIClientServerModelData instead of being
        /// assigned directly like the scalars.
        /// </summary>
        protected void CopyPropertiesForIPort(IPort source, IPort dest)
        {
            CopyPropertiesForIFunctionBusObject(source,dest);
            dest.PortIndex = source.PortIndex;
            dest.IsCollectionPort = source.IsCollectionPort;
            dest.IsSourcePort = source.IsSourcePort;
            dest.HasValueEntity = source.HasValueEntity;
            dest.ClientServerModelData = CloneIClientServerModelData(source.ClientServerModelData);
        }
        #endregion

        #region ILibraryPart

        /// <summary>
        /// Merges a library part's inherited properties and then six scalar properties, all with
        /// the same ref-and-write-back pattern through MergeSimpleProperty; there is no nested
        /// object here, so no delegates are needed.
        /// </summary>
        protected virtual MergeResult MergePropertiesForILibraryPart(string path, IFBModelObject parent, ILibraryPart original, ILibraryPart incoming, ILibraryPart local, ILibraryPart merged, IConflictHandler conflictHandler)
        {
            var totalResult = MergeResult.Unchanged;
            var currentResult = totalResult;

            // invoke operation from any parent class
            currentResult = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref totalResult, currentResult);

            // merge properties
            var FilePath = merged.FilePath;
            currentResult = MergeSimpleProperty(original.FilePath, incoming.FilePath, local.FilePath, ref FilePath, merged, path + ".FilePath", conflictHandler);
            merged.FilePath = FilePath;
            UpdateOverallResult(ref totalResult, currentResult);

            var PartContent = merged.PartContent;
            currentResult = MergeSimpleProperty(original.PartContent, incoming.PartContent, local.PartContent, ref PartContent, merged, path + ".PartContent", conflictHandler);
            merged.PartContent = PartContent;
            UpdateOverallResult(ref totalResult, currentResult);

            var Version = merged.Version;
            currentResult = MergeSimpleProperty(original.Version, incoming.Version, local.Version, ref Version, merged, path + ".Version", conflictHandler);
            merged.Version = Version;
            UpdateOverallResult(ref totalResult, currentResult);

            var ProviderType = merged.ProviderType;
            currentResult = MergeSimpleProperty(original.ProviderType, incoming.ProviderType, local.ProviderType, ref ProviderType, merged, path + ".ProviderType", conflictHandler);
            merged.ProviderType = ProviderType;
            UpdateOverallResult(ref totalResult, currentResult);

            var SkipValidation = merged.SkipValidation;
            currentResult = MergeSimpleProperty(original.SkipValidation, incoming.SkipValidation, local.SkipValidation, ref SkipValidation, merged, path + ".SkipValidation", conflictHandler);
            merged.SkipValidation = SkipValidation;
            UpdateOverallResult(ref totalResult, currentResult);

            var OriginSourceID = merged.OriginSourceID;
            currentResult = MergeSimpleProperty(original.OriginSourceID, incoming.OriginSourceID, local.OriginSourceID, ref OriginSourceID, merged, path + ".OriginSourceID", conflictHandler);
            merged.OriginSourceID = OriginSourceID;
            UpdateOverallResult(ref totalResult, currentResult);

            return totalResult;
        }

        /// <summary>
        /// Assigns the inherited properties and then each scalar directly; dest must already exist,
        /// since this method creates nothing.
        /// </summary>
        protected void CopyPropertiesForILibraryPart(ILibraryPart source, ILibraryPart dest)
        {
            CopyPropertiesForIFunctionBusObject(source,dest);
            dest.FilePath = source.FilePath;
            dest.PartContent = source.PartContent;
            dest.Version = source.Version;
            dest.ProviderType = source.ProviderType;
            dest.SkipValidation = source.SkipValidation;
            dest.OriginSourceID = source.OriginSourceID;
        }
        #endregion

        #region IBindings

        /// <summary>
        /// Creates an empty bindings container from the factory, lets MergePropertiesForIBindings
        /// fill it and returns the total result paired with the new object, the same tuple shape as
        /// MergeIBinding, which is handed to the list merge below.
        /// </summary>
        protected virtual Tuple<MergeResult, IBindings> MergeIBindings(string path, IFBModelObject parent, IBindings original, IBindings incoming, IBindings local, IConflictHandler conflictHandler)
        {
            var totalResult = MergeResult.Unchanged;

            var merged = GeneralApiModelFactory.CreateBindings();
            var currentResult = MergeResult.Unchanged;
            currentResult = MergePropertiesForIBindings(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref totalResult, currentResult);
            return new Tuple<MergeResult, IBindings>(totalResult, merged);
        }

        protected virtual MergeResult MergePropertiesForIBindings(string path, IFBModelObject parent, IBindings original, IBindings incoming, IBindings local, IBindings merged, IConflictHandler conflictHandler)
        {
            var totalResult = MergeResult.Unchanged;
            var currentResult = totalResult;

            // The binding list is merged as a list of nested objects: the list factory,
            // CloneIBinding, a comparer that pairs up entries across the three versions and
            // MergeIBinding for paired entries are all passed in. The path is handed over with an
            // unfilled {0} placeholder, unlike the finished paths used for single properties.
            currentResult = MergeSimpleLists(original.AllBindings, incoming.AllBindings, local.AllBindings, merged.AllBindings, merged, path + ".AllBindings[{0}]", conflictHandler, GeneralApiModelFactory.CreateBindingList, CloneIBinding, mGeneralApiComparer.CompareBaseIBinding2, MergeIBinding);
            UpdateOverallResult(ref totalResult, currentResult);

            // Points each merged binding back at its new container; the deferred endpoint lookups
            // queued by MergePropertiesForIBinding go through
            // binding.Bindings.CommunicationObject, so without this back-pointer they would fall
            // back to the binding's own CommunicationObject or search an empty sequence. Null
            // entries are skipped.
            foreach (var obj in merged.AllBindings)
            {
                if (null != obj)
                {
                    obj.Bindings = merged;
                }
            }
            return totalResult;
        }

        /// <summary>
        /// Returns null for null; otherwise a new container whose bindings are clones of the
        /// source's bindings.
        /// </summary>
        protected IBindings CloneIBindings(IBindings obj)
        {
            if (null == obj) return null;

            var copy = GeneralApiModelFactory.CreateBindings();

            CopyPropertiesForIBindings(obj, copy);

            return copy;
        }

        protected void CopyPropertiesForIBindings(IBindings source, IBindings dest)
        {
            // Clones and adds each source binding; CloneIBinding returns null for a null entry,
            // which is why the following loop checks for null before setting the back-pointer.
            foreach (var obj in source.AllBindings)
            {
                dest.AllBindings.AddElement(CloneIBinding(obj));
            }
            // The back-pointer is set in a separate pass over dest, so the clones refer to the new
            // container, not the source's, by the time their queued endpoint lookups run.
            foreach (var obj in dest.AllBindings)
            {
                if (null != obj)
                {
                    obj.Bindings = dest;
                }
            }
        }
        #endregion

        #region IBinding

        /// <summary>
        /// Creates an empty binding and fills it through MergePropertiesForIBinding; this is the
        /// merge delegate passed to MergeSimpleLists for bindings.
        /// </summary>
        protected virtual Tuple<MergeResult, IBinding> MergeIBinding(string path, IFBModelObject parent, IBinding original, IBinding incoming, IBinding local, IConflictHandler conflictHandler)
        {
            var totalResult = MergeResult.Unchanged;

            var merged = GeneralApiModelFactory.CreateBinding();
            var currentResult = MergeResult.Unchanged;
            currentResult = MergePropertiesForIBinding(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref totalResult, currentResult);
            return new Tuple<MergeResult, IBinding>(totalResult, merged);
        }

        /// <summary>
        /// Merges a binding. Scalars are settled at once, but the endpoint and communication object
        /// references are merged as names or paths and resolved by queued closures that look the
        /// targets up in the merged model when those queues run.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIBinding(string path, IFBModelObject parent, IBinding original, IBinding incoming, IBinding local, IBinding merged, IConflictHandler conflictHandler)
        {
            var totalResult = MergeResult.Unchanged;
            var currentResult = totalResult;

            // The part is not merged by value: if any of the three versions has a part, the merged
            // binding gets mTargetPart, otherwise null; e.g. original and local null but incoming
            // set still yields mTargetPart.
            merged.Part = (original.Part != null || incoming.Part != null || local.Part != null) ? mTargetPart : null;
            var Provider = merged.Provider;
            currentResult = MergeSimpleProperty(original.Provider, incoming.Provider, local.Provider, ref Provider, merged, path + ".Provider", conflictHandler);
            merged.Provider = Provider;
            UpdateOverallResult(ref totalResult, currentResult);

            var Type = merged.Type;
            currentResult = MergeSimpleProperty(original.Type, incoming.Type, local.Type, ref Type, merged, path + ".Type", conflictHandler);
            merged.Type = Type;
            UpdateOverallResult(ref totalResult, currentResult);

            string mergedSourceFEPRef;
            var laterActions = mLaterActions;
            // MergeNameReferences reduces the three endpoint references to a single name; a null
            // name means the merged binding has no source endpoint, and the else branch clears it
            // immediately instead of queuing anything.
            currentResult = MergeNameReferences(original.SourceFEP, incoming.SourceFEP, local.SourceFEP, out mergedSourceFEPRef, path + ".SourceFEP", merged, conflictHandler);
            if (null != mergedSourceFEPRef)
            {
                // Runs later: takes the communication object from the owning container if Bindings
                // is set, else the binding's own CommunicationObject, and picks the first
                // SourceFEP with exactly that name. If none matches and the name is not blank, an
                // error-level ModelConsistencyIssue is recorded and SourceFEP is left as it was; a
                // blank name with no match sets SourceFEP to null. With neither owner set, the
                // search runs over an empty sequence.
                laterActions.Add(() => { var findMergedElement = (null != merged.Bindings || null != merged.CommunicationObject ? (null != merged.Bindings ? merged.Bindings.CommunicationObject : merged.CommunicationObject).SourceFEPs : Enumerable.Empty<IFunctionalEndPoint>()).FirstOrDefault(e => e.Name == mergedSourceFEPRef); if (null == findMergedElement && !string.IsNullOrWhiteSpace(mergedSourceFEPRef)) {mValidationIssues.Add(new ValidationIssue(){Severity = SeverityLevel.Error, Type = IssueType.ModelConsistencyIssue, Description = merged.GetType().Name + ": Property 'SourceFEP' cannot be resolved from name-    edreference '" + mergedSourceFEPRef + "', referenced object not defined.", AffectedElements = new List<IFBModelObject>(){merged}});return;} merged.SourceFEP = findMergedElement; });
            }
            else
            {
                merged.SourceFEP = null;
            }
            UpdateOverallResult(ref totalResult, currentResult);

            string mergedTargetFEPRef;
            var laterActions2 = mLaterActions;
            // Same scheme as SourceFEP, but the queued closure searches TargetFEPs; both closures
            // go on mLaterActions.
            currentResult = MergeNameReferences(original.TargetFEP, incoming.TargetFEP, local.TargetFEP, out mergedTargetFEPRef, path + ".TargetFEP", merged, conflictHandler);
            if (null != mergedTargetFEPRef)
            {
                laterActions2.Add(() => { var findMergedElement = (null != merged.Bindings || null != merged.CommunicationObject ? (null != merged.Bindings ? merged.Bindings.CommunicationObject : merged.CommunicationObject).TargetFEPs : Enumerable.Empty<IFunctionalEndPoint>()).FirstOrDefault(e => e.Name == mergedTargetFEPRef); if (null == findMergedElement && !string.IsNullOrWhiteSpace(mergedTargetFEPRef)) {mValidationIssues.Add(new ValidationIssue(){Severity = SeverityLevel.Error, Type = IssueType.ModelConsistencyIssue, Description = merged.GetType().Name + ": Property 'TargetFEP' cannot be resolved from name-    edreference '" + mergedTargetFEPRef + "', referenced object not defined.", AffectedElements = new List<IFBModelObject>(){merged}});return;} merged.TargetFEP = findMergedElement; });
            }
            else
            {
                merged.TargetFEP = null;
            }
            UpdateOverallResult(ref totalResult, currentResult);

            // MergeAdditionalInfoObjects returns the result and the merged object as a tuple, so
            // Item2 is stored on the binding and Item1 folded into the total.
            var AdditionalInfo = MergeAdditionalInfoObjects(path + ".AdditionalInfo", merged, original.AdditionalInfo, incoming.AdditionalInfo, local.AdditionalInfo, conflictHandler);
            merged.AdditionalInfo = AdditionalInfo.Item2;
            UpdateOverallResult(ref totalResult, AdditionalInfo.Item1);

            var IsActive = merged.IsActive;
            currentResult = MergeSimpleProperty(original.IsActive, incoming.IsActive, local.IsActive, ref IsActive, merged, path + ".IsActive", conflictHandler);
            merged.IsActive = IsActive;
            UpdateOverallResult(ref totalResult, currentResult);

            string mergedCommunicationObjectRef;
            var laterActions3 = mActions;
            // The communication object is referenced by path, not by name, and its resolver goes
            // on mActions rather than mLaterActions. The endpoint closures above read
            // merged.CommunicationObject when Bindings is null, so that fallback only sees a value
            // if the mActions entries have run before the mLaterActions entries.
            currentResult = MergePathReferences(original.CommunicationObject, incoming.CommunicationObject, local.CommunicationObject, out mergedCommunicationObjectRef, path + ".CommunicationObject", merged, conflictHandler);
            if (null != mergedCommunicationObjectRef)
            {
                // mObjectsFromPath.Resolve receives the path, the binding, a label and
                // mValidationIssues, and its return value is assigned unconditionally, unlike the
                // endpoint closures, which return early on a miss.
                laterActions3.Add(() => { var findMergedElement = mObjectsFromPath.Resolve<ICommunicationObject>(mergedCommunicationObjectRef, merged, "Property 'CommunicationObject'", mValidationIssues); merged.CommunicationObject = findMergedElement; });
            }
            else
            {
                merged.CommunicationObject = null;
            }
            UpdateOverallResult(ref totalResult, currentResult);

            var IsCallReturnBinding = merged.IsCallReturnBinding;
            currentResult = MergeSimpleProperty(original.IsCallReturnBinding, incoming.IsCallReturnBinding, local.IsCallReturnBinding, ref IsCallReturnBinding, merged, path + ".IsCallReturnBinding", conflictHandler);
            merged.IsCallReturnBinding = IsCallReturnBinding;
            UpdateOverallResult(ref totalResult, currentResult);

            return totalResult;
        }

        /// <summary>
        /// Returns null for null input; otherwise a fresh binding filled by
        /// CopyPropertiesForIBinding, whose references are only set once the queued actions run.
        /// </summary>
        protected IBinding CloneIBinding(IBinding obj)
        {
            if (null == obj) return null;

            var copy = GeneralApiModelFactory.CreateBinding();

            CopyPropertiesForIBinding(obj, copy);

            return copy;
        }

        protected void CopyPropertiesForIBinding(IBinding source, IBinding dest)
        {
            // As in the merge, any part collapses to mTargetPart, so a cloned binding belongs to
            // the target part whichever part owned the source.
            dest.Part = (source.Part != null) ? mTargetPart : null;
            dest.Provider = source.Provider;
            dest.Type = source.Type;
            var dest_laterActions = mLaterActions;
            if (null != source.SourceFEP)
            {
                // The endpoint's name is read now and captured, so the later lookup searches by
                // the name the source had at clone time and binds to the endpoint of that name
                // reachable from dest, not to the source's endpoint object.
                var elementName = source.SourceFEP.Name;
                // Same lookup as in the merge: the owning container's communication object first,
                // else dest's own, then the first SourceFEP with a matching name; an unresolved
                // non-blank name yields an error issue and leaves SourceFEP as it was.
                dest_laterActions.Add(() => { var findMergedElement = (null != dest.Bindings || null != dest.CommunicationObject ? (null != dest.Bindings ? dest.Bindings.CommunicationObject : dest.CommunicationObject).SourceFEPs : Enumerable.Empty<IFunctionalEndPoint>()).FirstOrDefault(e => e.Name == elementName); if (null == findMergedElement && !string.IsNullOrWhiteSpace(elementName)) {mValidationIssues.Add(new ValidationIssue(){Severity = SeverityLevel.Error, Type = IssueType.ModelConsistencyIssue, Description = dest.GetType().Name + ": Property 'SourceFEP' cannot be resolved from name-based reference '" + elementName + "', referenced object not defined.", AffectedElements = new List<IFBModelObject>(){dest}});return;} dest.SourceFEP = findMergedElement; });
            }
            else
            {
                dest.SourceFEP = null;
            }
            var dest_laterActions2 = mLaterActions;
            if (null != source.TargetFEP)
            {
                // Captured by name for the same reason as SourceFEP; the queued lookup searches
                // TargetFEPs instead.
                var elementName = source.TargetFEP.Name;
                dest_laterActions2.Add(() => { var findMergedElement = (null != dest.Bindings || null != dest.CommunicationObject ? (null != dest.Bindings ? dest.Bindings.CommunicationObject : dest.CommunicationObject).TargetFEPs : Enumerable.Empty<IFunctionalEndPoint>()).FirstOrDefault(e => e.Name == elementName); if (null == findMergedElement && !string.IsNullOrWhiteSpace(elementName)) {mValidationIssues.Add(new ValidationIssue(){Severity = SeverityLevel.Error, Type = IssueType.ModelConsistencyIssue, Description = dest.GetType().Name + ": Property 'TargetFEP' cannot be resolved from name-based reference '" + elementName + "', referenced object not defined.", AffectedElements = new List<IFBModelObject>(){dest}});return;} dest.TargetFEP = findMergedElement; });
            }
            else
            {
                dest.TargetFEP = null;
            }
            dest.AdditionalInfo = CloneAdditionalInfoObject(source.AdditionalInfo);
            dest.IsActive = source.IsActive;
            var dest_actions = mActions;
            if (null != source.CommunicationObject)
            {
                // The communication object is captured by its path and re-resolved through
                // mActions, so the clone points to whatever object sits at that path when the
                // action runs rather than to the source's instance.
                var elementPath = source.CommunicationObject.Path;
                dest_actions.Add(() => { var findMergedElement = mObjectsFromPath.Resolve<ICommunicationObject>(elementPath, dest, "Property 'CommunicationObject'", mValidationIssues); dest.CommunicationObject = findMergedElement; });
            }
            else
            {
                dest.CommunicationObject = null;
            }
            dest.IsCallReturnBinding = source.IsCallReturnBinding;
        }
        #endregion

        #region IInitialValue

        /// <summary>
        /// Creates an empty initial value and fills it through MergePropertiesForIInitialValue,
        /// returning the total result with it.
        /// </summary>
        protected virtual Tuple<MergeResult, IInitialValue> MergeIInitialValue(string path, IFBModelObject parent, IInitialValue original, IInitialValue incoming, IInitialValue local, IConflictHandler conflictHandler)
        {
            var totalResult = MergeResult.Unchanged;

            var merged = GeneralApiModelFactory.CreateInitialValue();
            var currentResult = MergeResult.Unchanged;
            currentResult = MergePropertiesForIInitialValue(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref totalResult, currentResult);
            return new Tuple<MergeResult, IInitialValue>(totalResult, merged);
        }

        /// <summary>
        /// An initial value has no inherited properties to merge, only MemberPath and Value, each
        /// through MergeSimpleProperty.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIInitialValue(string path, IFBModelObject parent, IInitialValue original, IInitialValue incoming, IInitialValue local, IInitialValue merged, IConflictHandler conflictHandler)
        {
            var totalResult = MergeResult.Unchanged;
            var currentResult = totalResult;

            var MemberPath = merged.MemberPath;
            currentResult = MergeSimpleProperty(original.MemberPath, incoming.MemberPath, local.MemberPath, ref MemberPath, merged, path + ".MemberPath", conflictHandler);
            merged.MemberPath = MemberPath;
            UpdateOverallResult(ref totalResult, currentResult);

            var Value = merged.Value;
            currentResult = MergeSimpleProperty(original.Value, incoming.Value, local.Value, ref Value, merged, path + ".Value", conflictHandler);
            merged.Value = Value;
            UpdateOverallResult(ref totalResult, currentResult);

            return totalResult;
        }

        protected IInitialValue CloneIInitialValue(IInitialValue obj)
        {
            if (null == obj) return null;

            var copy = GeneralApiModelFactory.CreateInitialValue();

            CopyPropertiesForIInitialValue(obj, copy);

            return copy;
        }

        protected void CopyPropertiesForIInitialValue(IInitialValue source, IInitialValue dest)
        {
            dest.MemberPath = source.MemberPath;
            // Value gets a new Variant built from the source value rather than the source's own
            // instance.
            dest.Value = new Variant(source.Value);
        }
        #endregion

        #region ISignalGroup

        /// <summary>
        /// Creates an empty signal group and fills it through MergePropertiesForISignalGroup.
        /// </summary>
        protected virtual Tuple<MergeResult, ISignalGroup> MergeISignalGroup(string path, IFBModelObject parent, ISignalGroup original, ISignalGroup incoming, ISignalGroup local, IConflictHandler conflictHandler)
        {
            var totalResult = MergeResult.Unchanged;

            var merged = GeneralApiModelFactory.CreateSignalGroup();
            var currentResult = MergeResult.Unchanged;
            currentResult = MergePropertiesForISignalGroup(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref totalResult, currentResult);
            return new Tuple<MergeResult, ISignalGroup>(totalResult, merged);
        }

        /// <summary>
        /// A signal group adds no properties of its own, so its result is just that of the
        /// inherited IFunctionBusObject merge.
        /// </summary>
        protected virtual MergeResult MergePropertiesForISignalGroup(string path, IFBModelObject parent, ISignalGroup original, ISignalGroup incoming, ISignalGroup local, ISignalGroup merged, IConflictHandler conflictHandler)
        {
            var totalResult = MergeResult.Unchanged;
            var currentResult = totalResult;

            // invoke operation from any parent class
            currentResult = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref totalResult, currentResult);

            return totalResult;
        }

        protected ISignalGroup CloneISignalGroup(ISignalGroup obj)
        {
            if (null == obj) return null;

            var copy = GeneralApiModelFactory.CreateSignalGroup();

            CopyPropertiesForISignalGroup(obj, copy);

            return copy;
        }

        /// <summary>
        /// Only the inherited IFunctionBusObject properties are copied, matching the merge.
        /// </summary>
        protected void CopyPropertiesForISignalGroup(ISignalGroup source, ISignalGroup dest)
        {
            CopyPropertiesForIFunctionBusObject(source,dest);
        }
        #endregion

        #region IPDU

        /// <summary>
        /// Same pattern as the other MergeX methods: a fresh PDU from the factory, filled through
        /// MergePropertiesForIPDU and returned with the total result.
        /// </summary>
        protected virtual Tuple<MergeResult, IPDU> MergeIPDU(string path, IFBModelObject parent, IPDU original, IPDU incoming, IPDU local, IConflictHandler conflictHandler)
        {
            var totalResult = MergeResult.Unchanged;

            // create copy of the final model instance
            var merged = GeneralApiModelFactory.CreatePDU();
            var currentResult = MergeResult.Unchanged;
            currentResult = MergePropertiesForIPDU(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref totalResult, currentResult);
            return new Tuple<MergeResult, IPDU>(totalResult, merged);
        }
        #endregion
        #endregion
    }
}
