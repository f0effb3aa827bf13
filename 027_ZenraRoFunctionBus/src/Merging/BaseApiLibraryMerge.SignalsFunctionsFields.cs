/*
 * Performs three-way merging and deep copying of signals, functions and fields of the model. Each
 * MergePropertiesFor method first merges the shared communication-object properties, then merges
 * each remaining property from the original, incoming and local versions into the merged object,
 * folding every per-property outcome into one MergeResult through UpdateOverallResult. Nested
 * objects go through MergeFBProperty or MergeSimpleLists with clone, compare and merge delegates,
 * so a field's Signal, Getter and Setter reuse the signal and function logic here. A function's
 * Prototype is not assigned directly: an action queued in mActions later resolves it by path
 * through mObjectsFromPath and reports problems into mValidationIssues.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Implements merging of IEditingModels
    /// </summary>
    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {

        /// <summary>
        /// Merges every ISignal property into the caller-supplied merged object and returns the
        /// combined outcome; the inherited communication-object properties come first, then
        /// DataType, initial values, PDU mappings, transmit value representation and FEP mappings.
        /// </summary>
        protected virtual MergeResult MergePropertiesForISignal(string path, IFBModelObject parent,
            ISignal original, ISignal incoming, ISignal local, ISignal merged, IConflictHandler conflictHandler)
        {
            // The overall result starts as Identical and is changed only by folding in each
            // property's result through UpdateOverallResult.
            var result = MergeResult.Identical;
            var singleResult = MergeResult.Identical;
            
            singleResult = this.MergePropertiesForICommunicationObject(path, parent, original, incoming, local, merged, conflictHandler);
            this.UpdateOverallResult(ref result, singleResult);
            // MergeFBProperty writes this variable through an out parameter, so its starting value
            // is not read; a C# property can't be passed as out, hence the temporary and the
            // write-back on the next line but one.
            var mergedDataType = merged.DataType;
            // The path gets a ".DataType" suffix so conflicts are reported against this property;
            // the three delegates let MergeFBProperty clone a side taken whole, compare the
            // versions, and recurse into MergeISemanticDataType when both sides changed.
            singleResult = this.MergeFBProperty<ISemanticDataType>(original.DataType, incoming.DataType, local.DataType, out mergedDataType, merged, path + ".DataType", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
            merged.DataType = mergedDataType;
            this.UpdateOverallResult(ref result, singleResult);
            // Lists are merged in place into merged.InitialValues; the "{0}" in the path is a
            // format placeholder that gives each element its own path in conflict reports, and the
            // factory delegate supplies list instances when one is needed.
            singleResult = this.MergeSimpleLists<IInitialValue>(original.InitialValues, incoming.InitialValues, local.InitialValues, merged.InitialValues, merged, path + ".InitialValues[{0}]", conflictHandler, GeneralApiModelFactory.CreateInitialValueList, CloneIInitialValue, mGeneralApiComparer.CompareBaseIInitialValue2, MergeIInitialValue);
            this.UpdateOverallResult(ref result, singleResult);
            singleResult = this.MergeSimpleLists<ICOPDUMapping>(original.PDUMappings, incoming.PDUMappings, local.PDUMappings, merged.PDUMappings, merged, path + ".PDUMappings[{0}]", conflictHandler, GeneralApiModelFactory.CreateCOPDUMappingList, CloneICOPDUMapping, mGeneralApiComparer.CompareBaseICOPDUMapping2, MergeICOPDUMapping);
            this.UpdateOverallResult(ref result, singleResult);
            // Mapping elements in the merged list may come from another version, so each non-null
            // one has its CommunicationObject back-reference pointed at the merged signal; null
            // entries are skipped.
            foreach (var o in merged.PDUMappings)
            {
                if (o != null)
                {
                    o.CommunicationObject = merged;
                }
            }
            var mergedTxValueRepresentation = merged.TxValueRepresentation;
            // Unlike MergeFBProperty this takes a ref, so the merged object's current value is
            // passed in and may be kept or replaced by the three-way comparison.
            singleResult = this.MergeSimpleProperty<ValueRepresentation>(original.TxValueRepresentation, incoming.TxValueRepresentation, local.TxValueRepresentation, ref mergedTxValueRepresentation, merged, path + ".TxValueRepresentation", conflictHandler);
            merged.TxValueRepresentation = mergedTxValueRepresentation;
            this.UpdateOverallResult(ref result, singleResult);
            singleResult = this.MergeSimpleLists<IFEPMapping>(original.FEPMappings, incoming.FEPMappings, local.FEPMappings, merged.FEPMappings, merged, path + ".FEPMappings[{0}]", conflictHandler, GeneralApiModelFactory.CreateFEPMappingList, CloneIFEPMapping, mGeneralApiComparer.CompareBaseIFEPMapping2, MergeIFEPMapping);
            this.UpdateOverallResult(ref result, singleResult);
            return result;
        }

        /// <summary>
        /// Returns null for null input, which lets callers clone optional properties such as a
        /// field's Signal without a check of their own.
        /// </summary>
        protected ISignal CloneISignal(ISignal obj)
        {
            if (obj == null)
            {
                return null;
            }
            var ret = GeneralApiModelFactory.CreateSignal();
            CopyPropertiesForISignal(obj, ret);
            return ret;
        }

        /// <summary>
        /// Deep-copies every ISignal property from source into dest: nested objects and list
        /// elements are cloned, while the value representation is assigned directly.
        /// </summary>
        protected void CopyPropertiesForISignal(ISignal source, ISignal dest)
        {
            CopyPropertiesForICommunicationObject(source, dest);
            dest.DataType = CloneISemanticDataType(source.DataType);
            // Elements are appended with AddElement, so they are added after anything dest's lists
            // already hold; the list is never cleared here.
            foreach (var e in source.InitialValues)
                dest.InitialValues.AddElement(CloneIInitialValue(e));
            foreach (var e in source.PDUMappings)
                dest.PDUMappings.AddElement(CloneICOPDUMapping(e));
            // Runs after the mappings are cloned so each non-null copy refers back to dest rather
            // than to whatever its CommunicationObject was before.
            foreach (var o in dest.PDUMappings)
            {
                if (o != null)
                {
                    o.CommunicationObject = dest;
                }
            }
            dest.TxValueRepresentation = source.TxValueRepresentation;
            foreach (var e in source.FEPMappings)
                dest.FEPMappings.AddElement(CloneIFEPMapping(e));
        }

        /// <summary>
        /// Creates a fresh function, fills it through MergePropertiesForIFunction and returns the
        /// outcome with it; this tuple shape is what MergeFBProperty expects from its merge
        /// delegate, as used for a field's Getter and Setter.
        /// </summary>
        protected virtual Tuple<MergeResult, IFunction> MergeIFunction(string path, IFBModelObject parent, IFunction original, IFunction incoming, IFunction local, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Identical;
            var merged = GeneralApiModelFactory.CreateFunction();
            var singleResult = MergeResult.Identical;
            singleResult = MergePropertiesForIFunction(path, parent, original, incoming, local, merged, conflictHandler);
            this.UpdateOverallResult(ref result, singleResult);
            return new Tuple<MergeResult, IFunction>(result, merged);
        }

        /// <summary>
        /// Merges every IFunction property into merged; Prototype is merged as a path reference and
        /// bound later, while the two parameter mappings and three value representations are merged
        /// directly.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIFunction(string path, IFBModelObject parent,
            IFunction original, IFunction incoming, IFunction local, IFunction merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Identical;
            var singleResult = MergeResult.Identical;
            
            singleResult = this.MergePropertiesForICommunicationObject(path, parent, original, incoming, local, merged, conflictHandler);
            this.UpdateOverallResult(ref result, singleResult);

            // Copied to a local before the lambda is queued, so the lambda below captures only
            // locals and merged.
            var mActions = this.mActions;
            {
                string mergedPrototypeRef = null;
                // The prototype is compared by its path string rather than as an object; a null
                // merged path means the merged function has no prototype, which is assigned at
                // once.
                singleResult = this.MergePathReferences<IFunctionPrototype>(original.Prototype, incoming.Prototype, local.Prototype, out mergedPrototypeRef, path + ".Prototype", merged, conflictHandler);
                if (mergedPrototypeRef == null)
                {
                    merged.Prototype = null;
                }
                else
                {
                    // Binding is deferred: the queued action captures mergedPrototypeRef and
                    // merged, and when it runs Resolve looks the path up in mObjectsFromPath,
                    // naming "Property 'Prototype'" in any issue it adds to mValidationIssues.
                    mActions.Add(() =>
                                     {
                                         IFunctionPrototype objectToSetAfterResolution = mObjectsFromPath.Resolve<IFunctionPrototype>(mergedPrototypeRef, merged, "Property 'Prototype'", mValidationIssues);
                                         merged.Prototype = objectToSetAfterResolution;
                                     });
                }
            }
            this.UpdateOverallResult(ref result, singleResult);
            singleResult = this.MergeSimpleLists<IInitialValue>(original.InitialDefaultValues, incoming.InitialDefaultValues, local.InitialDefaultValues, merged.InitialDefaultValues, merged, path + ".InitialDefaultValues[{0}]", conflictHandler, GeneralApiModelFactory.CreateInitialValueList, CloneIInitialValue, mGeneralApiComparer.CompareBaseIInitialValue2, MergeIInitialValue);
            this.UpdateOverallResult(ref result, singleResult);
            var mergedInParamsMapping = merged.InParamsMapping;
            // A single optional mapping, so MergeFBProperty with CompareBaseICOPDUMapping is used
            // here where signals use the list merge with CompareBaseICOPDUMapping2.
            singleResult = this.MergeFBProperty<ICOPDUMapping>(original.InParamsMapping, incoming.InParamsMapping, local.InParamsMapping, out mergedInParamsMapping, merged, path + ".InParamsMapping", conflictHandler, CloneICOPDUMapping, mGeneralApiComparer.CompareBaseICOPDUMapping, MergeICOPDUMapping);
            merged.InParamsMapping = mergedInParamsMapping;
            this.UpdateOverallResult(ref result, singleResult);
            // Only a non-null merged mapping gets its back-reference set; a mapping deleted in the
            // merge leaves nothing to update.
            if (merged.InParamsMapping != null)
            {
                merged.InParamsMapping.CommunicationObject = merged;
            }
            var mergedOutParamsMapping = merged.OutParamsMapping;
            singleResult = this.MergeFBProperty<ICOPDUMapping>(original.OutParamsMapping, incoming.OutParamsMapping, local.OutParamsMapping, out mergedOutParamsMapping, merged, path + ".OutParamsMapping", conflictHandler, CloneICOPDUMapping, mGeneralApiComparer.CompareBaseICOPDUMapping, MergeICOPDUMapping);
            merged.OutParamsMapping = mergedOutParamsMapping;
            this.UpdateOverallResult(ref result, singleResult);
            if (merged.OutParamsMapping != null)
            {
                merged.OutParamsMapping.CommunicationObject = merged;
            }
            // The in, out and default value representations are three independent values, each
            // merged and written back on its own, so a conflict in one does not affect the others.
            var mergedInParamsValueRepresentation = merged.InParamsValueRepresentation;
            singleResult = this.MergeSimpleProperty<ValueRepresentation>(original.InParamsValueRepresentation, incoming.InParamsValueRepresentation, local.InParamsValueRepresentation, ref mergedInParamsValueRepresentation, merged, path + ".InParamsValueRepresentation", conflictHandler);
            merged.InParamsValueRepresentation = mergedInParamsValueRepresentation;
            this.UpdateOverallResult(ref result, singleResult);
            var mergedOutParamsValueRepresentation = merged.OutParamsValueRepresentation;
            singleResult = this.MergeSimpleProperty<ValueRepresentation>(original.OutParamsValueRepresentation, incoming.OutParamsValueRepresentation, local.OutParamsValueRepresentation, ref mergedOutParamsValueRepresentation, merged, path + ".OutParamsValueRepresentation", conflictHandler);
            merged.OutParamsValueRepresentation = mergedOutParamsValueRepresentation;
            this.UpdateOverallResult(ref result, singleResult);
            var mergedDefaultParamsValueRepresentation = merged.DefaultParamsValueRepresentation;
            singleResult = this.MergeSimpleProperty<ValueRepresentation>(original.DefaultParamsValueRepresentation, incoming.DefaultParamsValueRepresentation, local.DefaultParamsValueRepresentation, ref mergedDefaultParamsValueRepresentation, merged, path + ".DefaultParamsValueRepresentation", conflictHandler);
            merged.DefaultParamsValueRepresentation = mergedDefaultParamsValueRepresentation;
            this.UpdateOverallResult(ref result, singleResult);
            return result;
        }

        /// <summary>
        /// Same null handling as CloneISignal; used as the clone delegate for a field's Getter and
        /// Setter.
        /// </summary>
        protected IFunction CloneIFunction(IFunction obj)
        {
            if (obj == null)
            {
                return null;
            }
            var ret = GeneralApiModelFactory.CreateFunction();
            CopyPropertiesForIFunction(obj, ret);
            return ret;
        }

        /// <summary>
        /// Copies every IFunction property into dest; all are set immediately except Prototype,
        /// which waits on a queued resolution action.
        /// </summary>
        protected void CopyPropertiesForIFunction(IFunction source, IFunction dest)
        {
            CopyPropertiesForICommunicationObject(source, dest);

            var mActions = this.mActions;
            if (source.Prototype == null)
            {
                dest.Prototype = null;
            }
            else
            {
                // The source prototype's path is read now and captured, so the action later
                // assigns dest whatever object mObjectsFromPath resolves for that path at run
                // time, instead of the source's instance.
                var elementPath = source.Prototype.Path;                            
                mActions.Add(() =>
                                 {
                                     IFunctionPrototype objectToSetAfterResolution = mObjectsFromPath.Resolve<IFunctionPrototype>(elementPath, dest, "Property 'Prototype'", mValidationIssues);
                                     dest.Prototype = objectToSetAfterResolution;
                                 });
            }
            foreach (var e in source.InitialDefaultValues)
                dest.InitialDefaultValues.AddElement(CloneIInitialValue(e));
            // Cloning a null mapping yields null, so the null checks that follow also cover a
            // source with no mapping.
            dest.InParamsMapping = CloneICOPDUMapping(source.InParamsMapping);
            if (dest.InParamsMapping != null)
            {
                dest.InParamsMapping.CommunicationObject = dest;
            }
            dest.OutParamsMapping = CloneICOPDUMapping(source.OutParamsMapping);
            if (dest.OutParamsMapping != null)
            {
                dest.OutParamsMapping.CommunicationObject = dest;
            }
            dest.InParamsValueRepresentation = source.InParamsValueRepresentation;
            dest.OutParamsValueRepresentation = source.OutParamsValueRepresentation;
            dest.DefaultParamsValueRepresentation = source.DefaultParamsValueRepresentation;
        }

        /// <summary>
        /// Builds a new field through MergePropertiesForICOField and returns it with the combined
        /// outcome, matching the tuple shape of MergeIFunction.
        /// </summary>
        protected virtual Tuple<MergeResult, ICOField> MergeICOField(string path, IFBModelObject parent, ICOField original, ICOField incoming, ICOField local, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Identical;
            var merged = GeneralApiModelFactory.CreateCOField();
            var singleResult = MergeResult.Identical;
            singleResult = MergePropertiesForICOField(path, parent, original, incoming, local, merged, conflictHandler);
            this.UpdateOverallResult(ref result, singleResult);
            return new Tuple<MergeResult, ICOField>(result, merged);
        }

        /// <summary>
        /// Merges every ICOField property into merged: the nested Signal, Getter and Setter
        /// objects, four value representations and the initial-value list, after the shared
        /// communication-object properties.
        /// </summary>
        protected virtual MergeResult MergePropertiesForICOField(string path, IFBModelObject parent,
            ICOField original, ICOField incoming, ICOField local, ICOField merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Identical;
            var singleResult = MergeResult.Identical;
            
            singleResult = this.MergePropertiesForICommunicationObject(path, parent, original, incoming, local, merged, conflictHandler);
            this.UpdateOverallResult(ref result, singleResult);
            var mergedSignal = merged.Signal;
            // A field's Signal is merged as a whole object; when both sides changed it
            // MergeISignal handles the nested properties, which in turn reach the signal logic
            // above.
            singleResult = this.MergeFBProperty<ISignal>(original.Signal, incoming.Signal, local.Signal, out mergedSignal, merged, path + ".Signal", conflictHandler, CloneISignal, mGeneralApiComparer.CompareBaseISignal, MergeISignal);
            merged.Signal = mergedSignal;
            this.UpdateOverallResult(ref result, singleResult);
            var mergedGetter = merged.Getter;
            // Getter and Setter use identical clone, compare and merge delegates and differ only
            // in property and path, so each gets its own conflict report and its own deferred
            // prototype resolution.
            singleResult = this.MergeFBProperty<IFunction>(original.Getter, incoming.Getter, local.Getter, out mergedGetter, merged, path + ".Getter", conflictHandler, CloneIFunction, mGeneralApiComparer.CompareBaseIFunction, MergeIFunction);
            merged.Getter = mergedGetter;
            this.UpdateOverallResult(ref result, singleResult);
            var mergedSetter = merged.Setter;
            singleResult = this.MergeFBProperty<IFunction>(original.Setter, incoming.Setter, local.Setter, out mergedSetter, merged, path + ".Setter", conflictHandler, CloneIFunction, mGeneralApiComparer.CompareBaseIFunction, MergeIFunction);
            merged.Setter = mergedSetter;
            this.UpdateOverallResult(ref result, singleResult);
            var mergedInParamsValueRepresentation = merged.InParamsValueRepresentation;
            singleResult = this.MergeSimpleProperty<ValueRepresentation>(original.InParamsValueRepresentation, incoming.InParamsValueRepresentation, local.InParamsValueRepresentation, ref mergedInParamsValueRepresentation, merged, path + ".InParamsValueRepresentation", conflictHandler);
            merged.InParamsValueRepresentation = mergedInParamsValueRepresentation;
            this.UpdateOverallResult(ref result, singleResult);
            var mergedOutParamsValueRepresentation = merged.OutParamsValueRepresentation;
            singleResult = this.MergeSimpleProperty<ValueRepresentation>(original.OutParamsValueRepresentation, incoming.OutParamsValueRepresentation, local.OutParamsValueRepresentation, ref mergedOutParamsValueRepresentation, merged, path + ".OutParamsValueRepresentation", conflictHandler);
            merged.OutParamsValueRepresentation = mergedOutParamsValueRepresentation;
            this.UpdateOverallResult(ref result, singleResult);
            var mergedDefaultParamsValueRepresentation = merged.DefaultParamsValueRepresentation;
            singleResult = this.MergeSimpleProperty<ValueRepresentation>(original.DefaultParamsValueRepresentation, incoming.DefaultParamsValueRepresentation, local.DefaultParamsValueRepresentation, ref mergedDefaultParamsValueRepresentation, merged, path + ".DefaultParamsValueRepresentation", conflictHandler);
            merged.DefaultParamsValueRepresentation = mergedDefaultParamsValueRepresentation;
            this.UpdateOverallResult(ref result, singleResult);
            // Fields carry the transmit value representation as well as the three parameter ones,
            // so all four are merged here one after another.
            var mergedTxValueRepresentation = merged.TxValueRepresentation;
            singleResult = this.MergeSimpleProperty<ValueRepresentation>(original.TxValueRepresentation, incoming.TxValueRepresentation, local.TxValueRepresentation, ref mergedTxValueRepresentation, merged, path + ".TxValueRepresentation", conflictHandler);
            merged.TxValueRepresentation = mergedTxValueRepresentation;
            this.UpdateOverallResult(ref result, singleResult);
            singleResult = this.MergeSimpleLists<IInitialValue>(original.InitialValues, incoming.InitialValues, local.InitialValues, merged.InitialValues, merged, path + ".InitialValues[{0}]", conflictHandler, GeneralApiModelFactory.CreateInitialValueList, CloneIInitialValue, mGeneralApiComparer.CompareBaseIInitialValue2, MergeIInitialValue);
            this.UpdateOverallResult(ref result, singleResult);
            return result;
        }

        /// <summary>
        /// Returns null for null input, otherwise a fresh field filled by
        /// CopyPropertiesForICOField.
        /// </summary>
        protected ICOField CloneICOField(ICOField obj)
        {
            if (obj == null)
            {
                return null;
            }
            var ret = GeneralApiModelFactory.CreateCOField();
            CopyPropertiesForICOField(obj, ret);
            return ret;
        }

        /// <summary>
        /// Deep-copies a field: Signal, Getter and Setter are cloned through the methods above, so
        /// any Getter or Setter prototype is again resolved later through a queued action rather
        /// than copied.
        /// </summary>
        protected void CopyPropertiesForICOField(ICOField source, ICOField dest)
        {
            CopyPropertiesForICommunicationObject(source, dest);
            dest.Signal = CloneISignal(source.Signal);
            dest.Getter = CloneIFunction(source.Getter);
            dest.Setter = CloneIFunction(source.Setter);
            dest.InParamsValueRepresentation = source.InParamsValueRepresentation;
            dest.OutParamsValueRepresentation = source.OutParamsValueRepresentation;
            dest.DefaultParamsValueRepresentation = source.DefaultParamsValueRepresentation;
            dest.TxValueRepresentation = source.TxValueRepresentation;
            // Initial values are cloned one by one and appended, as in CopyPropertiesForISignal,
            // so dest and source never share element instances.
            foreach (var e in source.InitialValues)
                dest.InitialValues.AddElement(CloneIInitialValue(e));
        }

    }
}
