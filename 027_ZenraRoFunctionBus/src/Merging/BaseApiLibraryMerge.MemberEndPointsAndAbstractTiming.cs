/*
 * Provides three-way merge and copy routines for function end points (field, signal, function),
 * client/server model data and timing objects in BaseApiLibraryMerge. Each MergeIX creates an
 * empty object from GeneralApiModelFactory and passes it to MergePropertiesForIX. That method
 * merges the inherited base-type properties first, then each of the type's own properties from the
 * original, incoming and local versions, and folds every step's outcome into one MergeResult
 * through UpdateOverallResult. CloneIX and CopyPropertiesForIX copy a single version in the same
 * order, base properties first. References to other model objects are not assigned directly: their
 * access path is captured, and a resolving action is queued on the shared mActions list, so the
 * target gets the reference only when those actions run.
 */
using System;
using System.Collections.Generic;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {
        #region IClientServerModelData

        /// <summary>
        /// Copies one version of the client/server model data into dest without merging. The two
        /// FEP references are carried as paths and resolved later through mActions, the two flags
        /// are plain assignments, and AdditionalInfo entries are cloned and appended after whatever
        /// dest already holds.
        /// </summary>
        protected void CopyPropertiesForIClientServerModelData(IClientServerModelData source, IClientServerModelData dest)
        {
            // Local alias of the shared action list. Actions added here are not run by this
            // method, so the reference properties on dest are not set until the list is executed.
            var delayedAction = mActions;

            // Property 'ClientFEP'
            if (source.ClientFEP != null) // reference must not be null
            {
                // Only the path string is captured, not the source object, so the queued lambda
                // looks the target up relative to dest rather than keeping a reference into the
                // source tree.
                var localClientFEP = source.ClientFEP.Path; // Make a copy of the access path
                delayedAction.Add(() =>
                    {
                        // Resolution is relative to dest and labelled "Property 'ClientFEP'".
                        // Problems are reported into mValidationIssues, and whatever Resolve
                        // returns is assigned to dest as is.
                        var resolvedReference = mObjectsFromPath.Resolve<IServiceFEP>(localClientFEP, dest, "Property 'ClientFEP'", mValidationIssues);
                        dest.ClientFEP = resolvedReference;
                    });
            }
            else
            {
                // A null source reference is applied immediately rather than queued, so dest is
                // cleared even if the deferred actions never run.
                dest.ClientFEP = null;
            }

            // Property 'ServerFEP'
            if (source.ServerFEP != null) // reference must not be null
            {
                // Same deferred pattern as ClientFEP: the path is captured now and resolved
                // against dest once mActions runs.
                var localServerFEP = source.ServerFEP.Path; // Make a copy of the access path
                delayedAction.Add(() =>
                    {
                        var resolvedReference = mObjectsFromPath.Resolve<IServiceFEP>(localServerFEP, dest, "Property 'ServerFEP'", mValidationIssues);
                        dest.ServerFEP = resolvedReference;
                    });
            }
            else
            {
                // Cleared at once, as with ClientFEP, with nothing queued.
                dest.ServerFEP = null;
            }

            // Property 'SDModelActive'
            dest.SDModelActive = source.SDModelActive;

            // Property 'SDModelRequestServiceAtMeasurementStart'
            dest.SDModelRequestServiceAtMeasurementStart = source.SDModelRequestServiceAtMeasurementStart;

            // List 'AdditionalInfo'
            foreach (var item in source.AdditionalInfo)
            {
                // CloneAdditionalInfoObject may yield null, and such entries are dropped. dest can
                // therefore end up with fewer AdditionalInfo items than source.
                var newItem = CloneAdditionalInfoObject(item);
                if (newItem != null)
                {
                    dest.AdditionalInfo.AddElement(newItem);
                }
            }
        }

        #endregion // IClientServerModelData End

        #region IFieldFEP

        /// <summary>
        /// Entry point for merging one field end point. It builds a fresh IFieldFEP, fills it from
        /// the three versions, and returns the combined outcome together with that object. parent
        /// is only passed through to the property merge, and the new object is not attached to it
        /// here.
        /// </summary>
        protected virtual Tuple<MergeResult, IFieldFEP> MergeIFieldFEP(string path, IFBModelObject parent, IFieldFEP original, IFieldFEP incoming, IFieldFEP local, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Clean;
            IFieldFEP merged = GeneralApiModelFactory.CreateFieldFEP();

            var _result = MergeResult.Clean;
            _result = MergePropertiesForIFieldFEP(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref result, _result);

            // The merged object is returned whatever the result value is, so the caller decides
            // from Item1 what to do with Item2.
            return new Tuple<MergeResult, IFieldFEP>(result, merged);
        }

        /// <summary>
        /// Handling of orig/incoming/local version source. 
        /// Use case: Merge.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIFieldFEP(string path, IFBModelObject parent, IFieldFEP original, IFieldFEP incoming, IFieldFEP local, IFieldFEP merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Clean;

            var _result = MergeResult.Clean;
            // Base-type properties of the functional end point are merged first, into the same
            // merged object, so the field-specific properties below are layered on top of them.
            _result = MergePropertiesForIFunctionalEndPoint(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref result, _result);

            #region Property InParamsValueRepresentation
            // Seeds the ref argument with merged's current value, which here is whatever the
            // factory set. MergeSimpleProperty writes the chosen value back through the ref, and
            // the next line stores it on merged.
            var _mergedInParamsValueRepresentation = merged.InParamsValueRepresentation;
            // The path suffix names the property for conflict reporting. For example, path
            // "lib.Fep" becomes "lib.Fep.InParamsValueRepresentation".
            _result = MergeSimpleProperty<ValueRepresentation>(original.InParamsValueRepresentation, incoming.InParamsValueRepresentation, local.InParamsValueRepresentation, ref _mergedInParamsValueRepresentation, (IFBModelObject)merged, path + ".InParamsValueRepresentation", conflictHandler);
            merged.InParamsValueRepresentation = _mergedInParamsValueRepresentation;
            UpdateOverallResult(ref result, _result);
            #endregion

            #region Property OutParamsValueRepresentation
            var _mergedOutParamsValueRepresentation = merged.OutParamsValueRepresentation;
            _result = MergeSimpleProperty<ValueRepresentation>(original.OutParamsValueRepresentation, incoming.OutParamsValueRepresentation, local.OutParamsValueRepresentation, ref _mergedOutParamsValueRepresentation, (IFBModelObject)merged, path + ".OutParamsValueRepresentation", conflictHandler);
            merged.OutParamsValueRepresentation = _mergedOutParamsValueRepresentation;
            UpdateOverallResult(ref result, _result);
            #endregion

            #region Property DefaultParamsValueRepresentation
            var _mergedDefaultParamsValueRepresentation = merged.DefaultParamsValueRepresentation;
            _result = MergeSimpleProperty<ValueRepresentation>(original.DefaultParamsValueRepresentation, incoming.DefaultParamsValueRepresentation, local.DefaultParamsValueRepresentation, ref _mergedDefaultParamsValueRepresentation, (IFBModelObject)merged, path + ".DefaultParamsValueRepresentation", conflictHandler);
            merged.DefaultParamsValueRepresentation = _mergedDefaultParamsValueRepresentation;
            UpdateOverallResult(ref result, _result);
            #endregion

            #region Property TxValueRepresentation
            var _mergedTxValueRepresentation = merged.TxValueRepresentation;
            _result = MergeSimpleProperty<ValueRepresentation>(original.TxValueRepresentation, incoming.TxValueRepresentation, local.TxValueRepresentation, ref _mergedTxValueRepresentation, (IFBModelObject)merged, path + ".TxValueRepresentation", conflictHandler);
            merged.TxValueRepresentation = _mergedTxValueRepresentation;
            UpdateOverallResult(ref result, _result);
            #endregion

            #region SimpleList InitialValues
            // The list merge receives a factory for empty lists, an element cloner, a comparer and
            // a per-element merge. Its output goes straight into merged.InitialValues. The path
            // carries a {0} placeholder for MergeSimpleLists to fill for each element.
            _result = MergeSimpleLists<IInitialValue>(original.InitialValues, incoming.InitialValues, local.InitialValues, merged.InitialValues, merged, path + ".InitialValues[{0}]"
                                    , conflictHandler
                                    , GeneralApiModelFactory.CreateInitialValueList
                                    , CloneIInitialValue
                                    , mGeneralApiComparer.CompareBaseIInitialValue2
                                    , MergeIInitialValue);
            UpdateOverallResult(ref result, _result);
            #endregion

            // Carries the outcome of the base merge, the four value representations and the list,
            // combined step by step by UpdateOverallResult.
            return result;
        }

        /// <summary>
        /// Null in gives null out. Otherwise a new factory instance is filled by
        /// CopyPropertiesForIFieldFEP.
        /// </summary>
        protected IFieldFEP CloneIFieldFEP(IFieldFEP obj)
        {
            if (obj == null)
            {
                return null;
            }
            IFieldFEP e = GeneralApiModelFactory.CreateFieldFEP();
            CopyPropertiesForIFieldFEP(obj, e);
            return e;
        }

        /// <summary>
        /// Order is base end-point properties first, then the four value representations by direct
        /// assignment, then the initial values one by one.
        /// </summary>
        protected void CopyPropertiesForIFieldFEP(IFieldFEP source, IFieldFEP dest)
        {
            // Copy inherited proterties
            CopyPropertiesForIFunctionalEndPoint(source, dest);

            // Property 'InParamsValueRepresentation'
            dest.InParamsValueRepresentation = source.InParamsValueRepresentation;

            // Property 'OutParamsValueRepresentation'
            dest.OutParamsValueRepresentation = source.OutParamsValueRepresentation;

            // Property 'DefaultParamsValueRepresentation'
            dest.DefaultParamsValueRepresentation = source.DefaultParamsValueRepresentation;

            // Property 'TxValueRepresentation'
            dest.TxValueRepresentation = source.TxValueRepresentation;

            // List 'InitialValues'
            foreach (var item in source.InitialValues)
            {
                // Each initial value is passed through CloneIInitialValue and appended in source
                // order, after any entries dest already has.
                dest.InitialValues.AddElement(CloneIInitialValue(item));
            }
        }

        #endregion // IFieldFEP End

        #region ISignalFEP

        /// <summary>
        /// Same shape as MergeIFieldFEP, for signal end points: a fresh factory object, a property
        /// merge, and a tuple of outcome and object.
        /// </summary>
        protected virtual Tuple<MergeResult, ISignalFEP> MergeISignalFEP(string path, IFBModelObject parent, ISignalFEP original, ISignalFEP incoming, ISignalFEP local, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Clean;
            ISignalFEP merged = GeneralApiModelFactory.CreateSignalFEP();

            var _result = MergeResult.Clean;
            _result = MergePropertiesForISignalFEP(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref result, _result);

            return new Tuple<MergeResult, ISignalFEP>(result, merged);
        }

        /// <summary>
        /// Handling of orig/incoming/local version source. 
        /// Use case: Merge.
        /// </summary>
        protected virtual MergeResult MergePropertiesForISignalFEP(string path, IFBModelObject parent, ISignalFEP original, ISignalFEP incoming, ISignalFEP local, ISignalFEP merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Clean;

            var _result = MergeResult.Clean;
            // Base end-point properties are merged before DataType, InitialValues and
            // TxValueRepresentation.
            _result = MergePropertiesForIFunctionalEndPoint(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref result, _result);

            #region Property DataType
            // This read only fixes the variable's type. MergeFBProperty takes the variable as an
            // out argument, so the language requires the callee to overwrite it before use.
            var _mergedDataType = merged.DataType;
            // DataType is an object rather than a simple value. Its merge is therefore given a
            // cloner, a comparer and MergeISemanticDataType to deal with its nested content.
            _result = MergeFBProperty<ISemanticDataType>(original.DataType, incoming.DataType, local.DataType, out _mergedDataType, (IFBModelObject)merged, path + ".DataType", conflictHandler
                                    , CloneISemanticDataType
                                    , mGeneralApiComparer.CompareBaseISemanticDataType
                                    , MergeISemanticDataType);
            merged.DataType = _mergedDataType;
            UpdateOverallResult(ref result, _result);
            #endregion

            #region SimpleList InitialValues
            // Same list merge as for field end points, with the path placeholder filled per
            // element.
            _result = MergeSimpleLists<IInitialValue>(original.InitialValues, incoming.InitialValues, local.InitialValues, merged.InitialValues, merged, path + ".InitialValues[{0}]"
                                    , conflictHandler
                                    , GeneralApiModelFactory.CreateInitialValueList
                                    , CloneIInitialValue
                                    , mGeneralApiComparer.CompareBaseIInitialValue2
                                    , MergeIInitialValue);
            UpdateOverallResult(ref result, _result);
            #endregion

            #region Property TxValueRepresentation
            var _mergedTxValueRepresentation = merged.TxValueRepresentation;
            _result = MergeSimpleProperty<ValueRepresentation>(original.TxValueRepresentation, incoming.TxValueRepresentation, local.TxValueRepresentation, ref _mergedTxValueRepresentation, (IFBModelObject)merged, path + ".TxValueRepresentation", conflictHandler);
            merged.TxValueRepresentation = _mergedTxValueRepresentation;
            UpdateOverallResult(ref result, _result);
            #endregion

            return result;
        }

        /// <summary>
        /// Null in gives null out. Otherwise a new signal end point is filled by
        /// CopyPropertiesForISignalFEP.
        /// </summary>
        protected ISignalFEP CloneISignalFEP(ISignalFEP obj)
        {
            if (obj == null)
            {
                return null;
            }
            ISignalFEP e = GeneralApiModelFactory.CreateSignalFEP();
            CopyPropertiesForISignalFEP(obj, e);
            return e;
        }

        protected void CopyPropertiesForISignalFEP(ISignalFEP source, ISignalFEP dest)
        {
            // Copy inherited proterties
            CopyPropertiesForIFunctionalEndPoint(source, dest);

            // Property 'DataType'
            dest.DataType = CloneISemanticDataType(source.DataType);

            // List 'InitialValues'
            foreach (var item in source.InitialValues)
            {
                dest.InitialValues.AddElement(CloneIInitialValue(item));
            }

            // Property 'TxValueRepresentation'
            dest.TxValueRepresentation = source.TxValueRepresentation;
        }

        #endregion // ISignalFEP End

        #region IFunctionFEP

        /// <summary>
        /// Same shape as the other end-point merges, for function end points with a Prototype
        /// reference.
        /// </summary>
        protected virtual Tuple<MergeResult, IFunctionFEP> MergeIFunctionFEP(string path, IFBModelObject parent, IFunctionFEP original, IFunctionFEP incoming, IFunctionFEP local, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Clean;
            IFunctionFEP merged = GeneralApiModelFactory.CreateFunctionFEP();

            var _result = MergeResult.Clean;
            _result = MergePropertiesForIFunctionFEP(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref result, _result);

            return new Tuple<MergeResult, IFunctionFEP>(result, merged);
        }

        /// <summary>
        /// Handling of orig/incoming/local version source. 
        /// Use case: Merge.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIFunctionFEP(string path, IFBModelObject parent, IFunctionFEP original, IFunctionFEP incoming, IFunctionFEP local, IFunctionFEP merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Clean;
            var _result = MergeResult.Clean;
            // Prototype resolution is queued on the shared mActions list, as in the copy routines.
            var delayedAction = mActions;
            _result = MergePropertiesForIFunctionalEndPoint(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref result, _result);

            #region Property Prototype
            string _mergedPrototypeRef;
            // MergePathReferences works on access paths, not on objects. It yields the chosen path
            // string or null, and the actual reference is resolved later.
            _result = MergePathReferences<IFunctionPrototype>(original.Prototype, incoming.Prototype, local.Prototype, out _mergedPrototypeRef, path + ".Prototype", merged, conflictHandler);
            if (_mergedPrototypeRef == null) // reference must not be null
            {
                // A null merged path clears Prototype immediately. The result from
                // MergePathReferences is still folded in below.
                merged.Prototype = null;
            }
            else
            {
                // Make a copy of the access path
                string _mergedPrototypeRef2 = _mergedPrototypeRef;
                // The lambda captures the copy declared inside this block, so the queued action
                // uses exactly the path chosen by this merge.
                delayedAction.Add(() =>
                    {
                        // Resolution is relative to merged, and problems are recorded in
                        // mValidationIssues under "Property 'Prototype'".
                        var resolvedReference = mObjectsFromPath.Resolve<IFunctionPrototype>(_mergedPrototypeRef2, merged, "Property 'Prototype'", mValidationIssues);
                        merged.Prototype = resolvedReference;
                    });
            }
            // Folded in after the reference handling, whether or not the merged path was null.
            UpdateOverallResult(ref result, _result);
            #endregion

            #region SimpleList InitialDefaultValues
            // Same list merge as InitialValues elsewhere, applied to InitialDefaultValues.
            _result = MergeSimpleLists<IInitialValue>(original.InitialDefaultValues, incoming.InitialDefaultValues, local.InitialDefaultValues, merged.InitialDefaultValues, merged, path + ".InitialDefaultValues[{0}]"
                                    , conflictHandler
                                    , GeneralApiModelFactory.CreateInitialValueList
                                    , CloneIInitialValue
                                    , mGeneralApiComparer.CompareBaseIInitialValue2
                                    , MergeIInitialValue);
            UpdateOverallResult(ref result, _result);
            #endregion

            #region Property InParamsValueRepresentation
            var _mergedInParamsValueRepresentation = merged.InParamsValueRepresentation;
            _result = MergeSimpleProperty<ValueRepresentation>(original.InParamsValueRepresentation, incoming.InParamsValueRepresentation, local.InParamsValueRepresentation, ref _mergedInParamsValueRepresentation, (IFBModelObject)merged, path + ".InParamsValueRepresentation", conflictHandler);
            merged.InParamsValueRepresentation = _mergedInParamsValueRepresentation;
            UpdateOverallResult(ref result, _result);
            #endregion

            #region Property OutParamsValueRepresentation
            var _mergedOutParamsValueRepresentation = merged.OutParamsValueRepresentation;
            _result = MergeSimpleProperty<ValueRepresentation>(original.OutParamsValueRepresentation, incoming.OutParamsValueRepresentation, local.OutParamsValueRepresentation, ref _mergedOutParamsValueRepresentation, (IFBModelObject)merged, path + ".OutParamsValueRepresentation", conflictHandler);
            merged.OutParamsValueRepresentation = _mergedOutParamsValueRepresentation;
            UpdateOverallResult(ref result, _result);
            #endregion

            #region Property DefaultParamsValueRepresentation
            var _mergedDefaultParamsValueRepresentation = merged.DefaultParamsValueRepresentation;
            _result = MergeSimpleProperty<ValueRepresentation>(original.DefaultParamsValueRepresentation, incoming.DefaultParamsValueRepresentation, local.DefaultParamsValueRepresentation, ref _mergedDefaultParamsValueRepresentation, (IFBModelObject)merged, path + ".DefaultParamsValueRepresentation", conflictHandler);
            merged.DefaultParamsValueRepresentation = _mergedDefaultParamsValueRepresentation;
            UpdateOverallResult(ref result, _result);
            #endregion

            return result;
        }

        /// <summary>
        /// Null in gives null out. Otherwise a new function end point is filled by
        /// CopyPropertiesForIFunctionFEP.
        /// </summary>
        protected IFunctionFEP CloneIFunctionFEP(IFunctionFEP obj)
        {
            if (obj == null)
            {
                return null;
            }
            IFunctionFEP e = GeneralApiModelFactory.CreateFunctionFEP();
            CopyPropertiesForIFunctionFEP(obj, e);
            return e;
        }

        protected void CopyPropertiesForIFunctionFEP(IFunctionFEP source, IFunctionFEP dest)
        {
            // Copy inherited proterties
            CopyPropertiesForIFunctionalEndPoint(source, dest);

            // Inherited properties are copied first. Only Prototype is deferred through this list.
            var delayedAction = mActions;

            // Property 'Prototype'
            if (source.Prototype != null) // reference must not be null
            {
                // The path is taken now. The lambda resolves it against dest when mActions runs,
                // and until then dest.Prototype is not set by this method.
                var localPrototype = source.Prototype.Path; // Make a copy of the access path
                delayedAction.Add(() =>
                    {
                        var resolvedReference = mObjectsFromPath.Resolve<IFunctionPrototype>(localPrototype, dest, "Property 'Prototype'", mValidationIssues);
                        dest.Prototype = resolvedReference;
                    });
            }
            else
            {
                // Null is applied at once, so dest never waits on a queued action for an absent
                // prototype.
                dest.Prototype = null;
            }

            // List 'InitialDefaultValues'
            foreach (var item in source.InitialDefaultValues)
            {
                // Each default value is cloned with CloneIInitialValue and appended in source
                // order.
                dest.InitialDefaultValues.AddElement(CloneIInitialValue(item));
            }

            // Property 'InParamsValueRepresentation'
            dest.InParamsValueRepresentation = source.InParamsValueRepresentation;

            // Property 'OutParamsValueRepresentation'
            dest.OutParamsValueRepresentation = source.OutParamsValueRepresentation;

            // Property 'DefaultParamsValueRepresentation'
            dest.DefaultParamsValueRepresentation = source.DefaultParamsValueRepresentation;
        }

        #endregion // IFunctionFEP End

        #region IAbstractTiming

        /// <summary>
        /// Merges abstract timings by first letting MergeBaseTypes judge the three versions as a
        /// whole. It descends into a concrete subtype merge only when that judgement is UseIncoming
        /// or a value not listed in the switch.
        /// </summary>
        protected virtual Tuple<MergeResult, IAbstractTiming> MergeIAbstractTiming(string path, IFBModelObject parent, IAbstractTiming original, IAbstractTiming incoming, IAbstractTiming local, IConflictHandler conflictHandler)
        {
            // Called with the polymorphic cloner and CompareBaseIAbstractTiming2. Item1 says how
            // to proceed, and Item2 holds the object MergeBaseTypes chose.
            var trippleResult = MergeBaseTypes(path, parent, original, incoming, local, CloneIAbstractTiming, mGeneralApiComparer.CompareBaseIAbstractTiming2, conflictHandler);
            switch (trippleResult.Item1)
            {
                // Clean, Error and UseLocal are final: the tuple from MergeBaseTypes is returned
                // unchanged.
                case MergeResult.Clean:
                case MergeResult.Error:
                case MergeResult.UseLocal:
                    return trippleResult;
                // UseIncoming is not returned as is. It and any other value fall through to a full
                // property merge of the concrete subtype.
                case MergeResult.UseIncoming:
                default:
                    // Dispatch uses original's runtime type, checking ISimpleTiming before
                    // IPDUTiming. incoming and local are cast to the same type: a null passes
                    // through the cast, while a non-null object of another type makes the cast
                    // throw InvalidCastException.
                    if (original is ISimpleTiming)
                    {
                        var tuple = MergeISimpleTiming(path, parent, (ISimpleTiming)original, (ISimpleTiming)incoming, (ISimpleTiming)local, conflictHandler);
                        // The tuple is rebuilt because Tuple<MergeResult, ISimpleTiming> is a
                        // class and does not convert to Tuple<MergeResult, IAbstractTiming>.
                        return new Tuple<MergeResult, IAbstractTiming>(tuple.Item1, tuple.Item2);
                    }
                    else if (original is IPDUTiming)
                    {
                        // Same dispatch and re-wrapping for the PDU timing subtype.
                        var tuple = MergeIPDUTiming(path, parent, (IPDUTiming)original, (IPDUTiming)incoming, (IPDUTiming)local, conflictHandler);
                        return new Tuple<MergeResult, IAbstractTiming>(tuple.Item1, tuple.Item2);
                    }
                    // Reached when original is null or of neither known subtype. The result is
                    // Error, with a clone of local returned alongside it.
                    return new Tuple<MergeResult, IAbstractTiming>(MergeResult.Error, CloneIAbstractTiming(local));
            }
        }

        /// <summary>
        /// Shared part of every concrete timing merge. It merges the FunctionBusObject base
        /// properties first, then the three UInt64 timing values.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIAbstractTiming(string path, IFBModelObject parent, IAbstractTiming original, IAbstractTiming incoming, IAbstractTiming local, IAbstractTiming merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Clean;

            var _result = MergeResult.Clean;
            _result = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref result, _result);

            #region Property CycleTime
            var _mergedCycleTime = merged.CycleTime;
            // For example, path "lib.Timing" is reported as "lib.Timing.CycleTime". Being UInt64,
            // the value can never be negative.
            _result = MergeSimpleProperty<UInt64>(original.CycleTime, incoming.CycleTime, local.CycleTime, ref _mergedCycleTime, (IFBModelObject)merged, path + ".CycleTime", conflictHandler);
            merged.CycleTime = _mergedCycleTime;
            UpdateOverallResult(ref result, _result);
            #endregion

            #region Property MinimumDelay
            var _mergedMinimumDelay = merged.MinimumDelay;
            _result = MergeSimpleProperty<UInt64>(original.MinimumDelay, incoming.MinimumDelay, local.MinimumDelay, ref _mergedMinimumDelay, (IFBModelObject)merged, path + ".MinimumDelay", conflictHandler);
            merged.MinimumDelay = _mergedMinimumDelay;
            UpdateOverallResult(ref result, _result);
            #endregion

            #region Property CyclicStartDelay
            var _mergedCyclicStartDelay = merged.CyclicStartDelay;
            _result = MergeSimpleProperty<UInt64>(original.CyclicStartDelay, incoming.CyclicStartDelay, local.CyclicStartDelay, ref _mergedCyclicStartDelay, (IFBModelObject)merged, path + ".CyclicStartDelay", conflictHandler);
            merged.CyclicStartDelay = _mergedCyclicStartDelay;
            UpdateOverallResult(ref result, _result);
            #endregion

            // The combined outcome of the base merge and the three timing values.
            return result;
        }

        /// <summary>
        /// Clones by runtime type, checking ISimpleTiming before IPDUTiming. Any other
        /// implementation yields null, the same as a null input.
        /// </summary>
        protected IAbstractTiming CloneIAbstractTiming(IAbstractTiming obj)
        {
            if (obj == null)
            {
                return null;
            }
            else if (obj is ISimpleTiming)
            {
                return CloneISimpleTiming((ISimpleTiming)obj);
            }
            else if (obj is IPDUTiming)
            {
                return CloneIPDUTiming((IPDUTiming)obj);
            }
            return null;
        }

        /// <summary>
        /// Copies the FunctionBusObject base properties, then the three timing values by plain
        /// assignment.
        /// </summary>
        protected void CopyPropertiesForIAbstractTiming(IAbstractTiming source, IAbstractTiming dest)
        {
            // Copy inherited proterties
            CopyPropertiesForIFunctionBusObject(source, dest);

            // Property 'CycleTime'
            dest.CycleTime = source.CycleTime;

            // Property 'MinimumDelay'
            dest.MinimumDelay = source.MinimumDelay;

            // Property 'CyclicStartDelay'
            dest.CyclicStartDelay = source.CyclicStartDelay;
        }

        #endregion // IAbstractTiming End

        #region ISimpleTiming

        /// <summary>
        /// Same shape as the end-point merges: a fresh factory ISimpleTiming filled by the property
        /// merge and returned with its outcome.
        /// </summary>
        protected virtual Tuple<MergeResult, ISimpleTiming> MergeISimpleTiming(string path, IFBModelObject parent, ISimpleTiming original, ISimpleTiming incoming, ISimpleTiming local, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Clean;
            ISimpleTiming merged = GeneralApiModelFactory.CreateSimpleTiming();

            var _result = MergeResult.Clean;
            _result = MergePropertiesForISimpleTiming(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref result, _result);

            return new Tuple<MergeResult, ISimpleTiming>(result, merged);
        }

        /// <summary>
        /// Handling of orig/incoming/local version source. 
        /// Use case: Merge.
        /// </summary>
        protected virtual MergeResult MergePropertiesForISimpleTiming(string path, IFBModelObject parent, ISimpleTiming original, ISimpleTiming incoming, ISimpleTiming local, ISimpleTiming merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Clean;

            var _result = MergeResult.Clean;
            // The ISimpleTiming merge defines no properties of its own here, so its outcome is
            // exactly that of the abstract-timing merge.
            _result = MergePropertiesForIAbstractTiming(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref result, _result);

            return result;
        }

        /// <summary>
        /// Null in gives null out. Otherwise a new simple timing is filled by
        /// CopyPropertiesForISimpleTiming.
        /// </summary>
        protected ISimpleTiming CloneISimpleTiming(ISimpleTiming obj)
        {
            if (obj == null)
            {
                return null;
            }
            ISimpleTiming e = GeneralApiModelFactory.CreateSimpleTiming();
            CopyPropertiesForISimpleTiming(obj, e);
            return e;
        }
        #endregion // ISimpleTiming End
    }
}
