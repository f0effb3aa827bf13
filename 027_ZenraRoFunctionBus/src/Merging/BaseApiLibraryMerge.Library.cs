/*
 * Performs three-way merges of library model objects, taking an original, an incoming and a local
 * version and writing the outcome into a separate merged object. Each MergePropertiesFor method
 * merges one property at a time through a shared helper that is given clone, compare and merge
 * delegates. It builds a dotted path for the property, stores the helper's output on the merged
 * object and folds each per-property result into one overall MergeResult. The Clone and
 * CopyPropertiesFor methods build copies through GeneralApiModelFactory, and the library-level
 * merge reaches the namespace, binding and provider-info merges through delegates.
 */
using System;
using ZenraRo.FunctionBus.Persistency;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {
        /// <summary>
        /// Starts from Unchanged and merges SimulatorMode, ReturnDelay and InOutBehavior
        /// independently. Each block has its own scope so the out variable temp can be declared
        /// again, and the combined outcome is whatever UpdateOverallResult leaves in result after
        /// all three.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIVSIMDataTypes(string path, IFBModelObject parent, IVSIMDataTypes original, IVSIMDataTypes incoming, IVSIMDataTypes local, IVSIMDataTypes merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Unchanged;
            var tempResult = MergeResult.Unchanged;

            {
                ISemanticDataType temp;
                // The path passed down grows by the property name, so a parent path of "Types"
                // becomes "Types.SimulatorMode". CloneISemanticDataType, the comparer and
                // MergeISemanticDataType are handed over for the nested values.
                tempResult = MergeFBProperty(original.SimulatorMode, incoming.SimulatorMode, local.SimulatorMode, out temp, merged, path + ".SimulatorMode", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
                // The out value is assigned back unconditionally, so merged.SimulatorMode is
                // replaced even when the helper reports no change.
                merged.SimulatorMode = temp;
                UpdateOverallResult(ref result, tempResult);
            }
            {
                ISemanticDataType temp;
                tempResult = MergeFBProperty(original.ReturnDelay, incoming.ReturnDelay, local.ReturnDelay, out temp, merged, path + ".ReturnDelay", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
                merged.ReturnDelay = temp;
                UpdateOverallResult(ref result, tempResult);
            }
            {
                ISemanticDataType temp;
                tempResult = MergeFBProperty(original.InOutBehavior, incoming.InOutBehavior, local.InOutBehavior, out temp, merged, path + ".InOutBehavior", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
                merged.InOutBehavior = temp;
                UpdateOverallResult(ref result, tempResult);
            }
            return result;
        }

        /// <summary>
        /// Returns null for null input; otherwise returns a fresh factory object whose three
        /// semantic-type properties are filled by CopyPropertiesForIVSIMDataTypes.
        /// </summary>
        protected IVSIMDataTypes CloneIVSIMDataTypes(IVSIMDataTypes obj)
        {
            if (obj == null)
            {
                return null;
            }
            var result = GeneralApiModelFactory.CreateVSIMDataTypes();
            CopyPropertiesForIVSIMDataTypes(obj, result);
            return result;
        }

        /// <summary>
        /// dest must be non-null. Each property gets the result of CloneISemanticDataType rather
        /// than the source's reference.
        /// </summary>
        protected void CopyPropertiesForIVSIMDataTypes(IVSIMDataTypes source, IVSIMDataTypes dest)
        {
            dest.SimulatorMode = CloneISemanticDataType(source.SimulatorMode);
            dest.ReturnDelay = CloneISemanticDataType(source.ReturnDelay);
            dest.InOutBehavior = CloneISemanticDataType(source.InOutBehavior);
        }

        /// <summary>
        /// Unlike the MergePropertiesFor methods, this one creates the merged object itself from
        /// the factory, fills it through MergePropertiesForIProviderApiVersion and returns it
        /// together with the result, so the tuple's object is never null.
        /// </summary>
        protected virtual Tuple<MergeResult, IProviderApiVersion> MergeIProviderApiVersion(string path, IFBModelObject parent, IProviderApiVersion original, IProviderApiVersion incoming, IProviderApiVersion local, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Unchanged;
            var merged = GeneralApiModelFactory.CreateProviderApiVersion();
            var tempResult = MergeResult.Unchanged;
            tempResult = MergePropertiesForIProviderApiVersion(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref result, tempResult);
            return new Tuple<MergeResult, IProviderApiVersion>(result, merged);
        }

        protected virtual MergeResult MergePropertiesForIProviderApiVersion(string path, IFBModelObject parent, IProviderApiVersion original, IProviderApiVersion incoming, IProviderApiVersion local, IProviderApiVersion merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Unchanged;
            var tempResult = MergeResult.Unchanged;
            {
                // temp is seeded with the merged object's current Provider and passed by ref, so
                // MergeSimpleProperty can keep it or overwrite it; the value is written back
                // either way.
                var temp = merged.Provider;
                tempResult = MergeSimpleProperty(original.Provider, incoming.Provider, local.Provider, ref temp, merged, path + ".Provider", conflictHandler);
                merged.Provider = temp;
                UpdateOverallResult(ref result, tempResult);
            }
            {
                var temp = merged.ApiVersion;
                tempResult = MergeSimpleProperty(original.ApiVersion, incoming.ApiVersion, local.ApiVersion, ref temp, merged, path + ".ApiVersion", conflictHandler);
                merged.ApiVersion = temp;
                UpdateOverallResult(ref result, tempResult);
            }
            return result;
        }

        /// <summary>
        /// Returns null for null input, otherwise a new factory object carrying the same Provider
        /// and ApiVersion.
        /// </summary>
        protected IProviderApiVersion CloneIProviderApiVersion(IProviderApiVersion obj)
        {
            if (obj == null)
            {
                return null;
            }
            var result = GeneralApiModelFactory.CreateProviderApiVersion();
            CopyPropertiesForIProviderApiVersion(obj, result);
            return result;
        }

        protected void CopyPropertiesForIProviderApiVersion(IProviderApiVersion source, IProviderApiVersion dest)
        {
            // Provider and ApiVersion are assigned directly, with no clone call, unlike the
            // semantic-type properties of IVSIMDataTypes.
            dest.Provider = source.Provider;
            dest.ApiVersion = source.ApiVersion;
        }

        /// <summary>
        /// Merges the library's three collections in turn (Namespaces, Bindings and ProviderInfo)
        /// into the lists merged already holds, passing list factories and per-element clone,
        /// compare and merge delegates.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIFunctionBusLibrary(string path, IFBModelObject parent, IFunctionBusLibrary original, IFunctionBusLibrary incoming, IFunctionBusLibrary local, IFunctionBusLibrary merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Unchanged;
            var tempResult = MergeResult.Unchanged;

            // Namespaces go through MergeLists, which receives no path; the other two collections
            // use MergeSimpleLists with a path pattern.
            tempResult = MergeLists(original.Namespaces, incoming.Namespaces, local.Namespaces, merged.Namespaces, merged, conflictHandler, GeneralApiModelFactory.CreateNamespaceList, CloneINamespace, mGeneralApiComparer.CompareBaseINamespace, MergeINamespace);
            UpdateOverallResult(ref result, tempResult);

            // The pattern keeps a {0} placeholder, so with an empty library path it reads
            // ".Bindings[{0}]". Bindings are compared with CompareBaseIBinding2 and merged through
            // the virtual MergeIBinding, which LibraryMerger overrides.
            tempResult = MergeSimpleLists(original.Bindings, incoming.Bindings, local.Bindings, merged.Bindings, merged, path + ".Bindings[{0}]", conflictHandler, GeneralApiModelFactory.CreateBindingList, CloneIBinding, mGeneralApiComparer.CompareBaseIBinding2, MergeIBinding);
            UpdateOverallResult(ref result, tempResult);

            // Provider-specific entries are compared by CompareAdditionalInfoObjects, which defers
            // to the merger registered for each entry's provider type.
            tempResult = MergeSimpleLists(original.ProviderInfo, incoming.ProviderInfo, local.ProviderInfo, merged.ProviderInfo, merged, path + ".ProviderInfo[{0}]", conflictHandler, GeneralApiModelFactory.CreateProviderSpecificInfoList, CloneAdditionalInfoObject, mGeneralApiComparer.CompareAdditionalInfoObjects, MergeAdditionalInfoObjects);
            UpdateOverallResult(ref result, tempResult);
            return result;
        }

        /// <summary>
        /// Appends clones to dest's lists without clearing them first, so a non-empty dest keeps
        /// its existing elements.
        /// </summary>
        protected void CopyPropertiesForIFunctionBusLibrary(IFunctionBusLibrary source, IFunctionBusLibrary dest)
        {
            foreach (var element in source.Namespaces)
            {
                dest.Namespaces.AddElement(CloneINamespace(element));
            }

            foreach (var element in source.Bindings)
            {
                dest.Bindings.AddElement(CloneIBinding(element));
            }

            foreach (var element in source.ProviderInfo)
            {
                // Clones that come back null are skipped, so dest.ProviderInfo can end up shorter
                // than source.ProviderInfo.
                var clone = CloneAdditionalInfoObject(element);
                if (clone != null)
                {
                    dest.ProviderInfo.AddElement(clone);
                }
            }
        }

        /// <summary>
        /// No properties are merged at this level, so the result is always Unchanged; because the
        /// method is virtual, a subclass can supply a real merge.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIPredefinedDataTypes(string path, IFBModelObject parent, IPredefinedDataTypes original, IPredefinedDataTypes incoming, IPredefinedDataTypes local, IPredefinedDataTypes merged, IConflictHandler conflictHandler)
        {
            return MergeResult.Unchanged;
        }

        /// <summary>
        /// Nothing is copied for this type.
        /// </summary>
        protected void CopyPropertiesForIPredefinedDataTypes(IPredefinedDataTypes source, IPredefinedDataTypes dest)
        {
        }
    }
}
