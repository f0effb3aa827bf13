
/*
 * Three-way merging and cloning of the data-type part of a function-bus model, as one part of the
 * partial BaseApiLibraryMerge class. The Clone dispatchers test an object's runtime type against a
 * fixed list of interfaces and forward to a typed Clone method, which creates a fresh object
 * through GeneralApiModelFactory and fills it through a chain of CopyPropertiesFor methods that
 * runs from the most basic interface up to the concrete one. Merging of an abstract type first
 * calls MergeBaseTypes with a clone function and a comparer, and only a Merged outcome goes on to
 * a typed Merge method. Each typed Merge method creates an empty object and fills it through a
 * matching chain of MergePropertiesFor methods. Each step merges one property with
 * MergeSimpleProperty and folds its outcome into a running overall result with
 * UpdateOverallResult.
 */
namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {

        /// <summary>
        /// Clones any model object by finding its concrete kind. The tests run in order and the
        /// first match wins, so an object that implements several listed interfaces is cloned by
        /// the earliest one. The data-type kinds come first, followed by members, encodings, FEPs,
        /// timings, runtime elements and namespaces.
        /// </summary>
        protected IFunctionBusObject CloneIFunctionBusObject(IFunctionBusObject obj)
        {
            // A null input gives null, so callers can clone optional references without checking
            // them first.
            if (obj == null) return null;
            else if (obj is IVoidDataType) return CloneIVoidDataType((IVoidDataType)obj);
            else if (obj is IIntegerDataType) return CloneIIntegerDataType((IIntegerDataType)obj);
            else if (obj is IFloatDataType) return CloneIFloatDataType((IFloatDataType)obj);
            else if (obj is IStringDataType) return CloneIStringDataType((IStringDataType)obj);
            else if (obj is IArrayDataType) return CloneIArrayDataType((IArrayDataType)obj);
            else if (obj is IMapDataType) return CloneIMapDataType((IMapDataType)obj);
            else if (obj is IUnionDataType) return CloneIUnionDataType((IUnionDataType)obj);
            else if (obj is IStructDataType) return CloneIStructDataType((IStructDataType)obj);
            else if (obj is ISignalGroupDefinition) return CloneISignalGroupDefinition((ISignalGroupDefinition)obj);
            else if (obj is IPDUDefinition) return CloneIPDUDefinition((IPDUDefinition)obj);
            else if (obj is IClass) return CloneIClass((IClass)obj);
            else if (obj is IFunctionPrototype) return CloneIFunctionPrototype((IFunctionPrototype)obj);
            else if (obj is IDataTypeField) return CloneIDataTypeField((IDataTypeField)obj);
            else if (obj is IDataTypeProperty) return CloneIDataTypeProperty((IDataTypeProperty)obj);
            else if (obj is IParameter) return CloneIParameter((IParameter)obj);
            else if (obj is IMethod) return CloneIMethod((IMethod)obj);
            else if (obj is IMemberPDU) return CloneIMemberPDU((IMemberPDU)obj);
            else if (obj is ITextualEncodings) return CloneITextualEncodings((ITextualEncodings)obj);
            else if (obj is ILinearEncodings) return CloneILinearEncodings((ILinearEncodings)obj);
            else if (obj is IPDUFEP) return CloneIPDUFEP((IPDUFEP)obj);
            else if (obj is IServiceFEP) return CloneIServiceFEP((IServiceFEP)obj);
            else if (obj is IFieldFEP) return CloneIFieldFEP((IFieldFEP)obj);
            else if (obj is ISignalFEP) return CloneISignalFEP((ISignalFEP)obj);
            else if (obj is IFunctionFEP) return CloneIFunctionFEP((IFunctionFEP)obj);
            else if (obj is ISimpleTiming) return CloneISimpleTiming((ISimpleTiming)obj);
            else if (obj is IPDUTiming) return CloneIPDUTiming((IPDUTiming)obj);
            else if (obj is IPDU) return CloneIPDU((IPDU)obj);
            else if (obj is ISignal) return CloneISignal((ISignal)obj);
            else if (obj is IFunction) return CloneIFunction((IFunction)obj);
            else if (obj is ICOField) return CloneICOField((ICOField)obj);
            else if (obj is IService) return CloneIService((IService)obj);
            else if (obj is IPort) return CloneIPort((IPort)obj);
            else if (obj is ISignalGroup) return CloneISignalGroup((ISignalGroup)obj);
            else if (obj is IParticipant) return CloneIParticipant((IParticipant)obj);
            else if (obj is INamespace) return CloneINamespace((INamespace)obj);

            // Reached only when no listed interface matched, so an unknown kind also gives null,
            // the same result as a null input.
            return null;
        }

        /// <summary>
        /// Base of every copy chain. Only the name, path and comment are copied here. Each derived
        /// CopyPropertiesFor method calls its parent first and then adds its own fields.
        /// </summary>
        protected void CopyPropertiesForIFunctionBusObject(IFunctionBusObject source, IFunctionBusObject dest)
        {
            dest.Name = source.Name;
            dest.Path = source.Path;
            dest.Comment = source.Comment;
        }

        /// <summary>
        /// Merges three versions of a data type of any kind. MergeBaseTypes receives CloneIDataType
        /// and the comparer so it can settle cases at the level of the whole object. After that,
        /// only the concrete interface of original decides which typed merge runs.
        /// </summary>
        protected virtual System.Tuple<MergeResult, IDataType> MergeIDataType(string path, IFBModelObject parent, IDataType original, IDataType incoming, IDataType local, IConflictHandler conflictHandler)
        {
            System.Tuple<MergeResult, IDataType> resultTuple = MergeBaseTypes(path, parent, original, incoming, local, CloneIDataType, mGeneralApiComparer.CompareBaseIDataType2, conflictHandler);
            // Any outcome other than Merged already carries its final object from MergeBaseTypes.
            // Only Merged needs the per-property merge below.
            if (resultTuple.Item1 != MergeResult.Merged) return resultTuple;
            else
            {
                // The branch is chosen from original alone. The direct casts of incoming and local
                // require them to implement the same interface, and a cast of a different kind
                // throws. For example, if original is an IIntegerDataType, MergeIIntegerDataType
                // builds a new integer type, and its typed tuple is rewrapped as a tuple over
                // IDataType.
                if(original is IVoidDataType)
                {
                    System.Tuple<MergeResult, IVoidDataType> typedResult = MergeIVoidDataType(path, parent, (IVoidDataType)original,(IVoidDataType)incoming, (IVoidDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IIntegerDataType)
                {
                    System.Tuple<MergeResult, IIntegerDataType> typedResult = MergeIIntegerDataType(path, parent, (IIntegerDataType)original,(IIntegerDataType)incoming, (IIntegerDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IFloatDataType)
                {
                    System.Tuple<MergeResult, IFloatDataType> typedResult = MergeIFloatDataType(path, parent, (IFloatDataType)original,(IFloatDataType)incoming, (IFloatDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IStringDataType)
                {
                    System.Tuple<MergeResult, IStringDataType> typedResult = MergeIStringDataType(path, parent, (IStringDataType)original,(IStringDataType)incoming, (IStringDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IArrayDataType)
                {
                    System.Tuple<MergeResult, IArrayDataType> typedResult = MergeIArrayDataType(path, parent, (IArrayDataType)original,(IArrayDataType)incoming, (IArrayDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IMapDataType)
                {
                    System.Tuple<MergeResult, IMapDataType> typedResult = MergeIMapDataType(path, parent, (IMapDataType)original,(IMapDataType)incoming, (IMapDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IUnionDataType)
                {
                    System.Tuple<MergeResult, IUnionDataType> typedResult = MergeIUnionDataType(path, parent, (IUnionDataType)original,(IUnionDataType)incoming, (IUnionDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IStructDataType)
                {
                    System.Tuple<MergeResult, IStructDataType> typedResult = MergeIStructDataType(path, parent, (IStructDataType)original,(IStructDataType)incoming, (IStructDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is ISignalGroupDefinition)
                {
                    System.Tuple<MergeResult, ISignalGroupDefinition> typedResult = MergeISignalGroupDefinition(path, parent, (ISignalGroupDefinition)original,(ISignalGroupDefinition)incoming, (ISignalGroupDefinition)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IPDUDefinition)
                {
                    System.Tuple<MergeResult, IPDUDefinition> typedResult = MergeIPDUDefinition(path, parent, (IPDUDefinition)original,(IPDUDefinition)incoming, (IPDUDefinition)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IClass)
                {
                    System.Tuple<MergeResult, IClass> typedResult = MergeIClass(path, parent, (IClass)original,(IClass)incoming, (IClass)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IFunctionPrototype)
                {
                    System.Tuple<MergeResult, IFunctionPrototype> typedResult = MergeIFunctionPrototype(path, parent, (IFunctionPrototype)original,(IFunctionPrototype)incoming, (IFunctionPrototype)local, conflictHandler);
                    return new System.Tuple<MergeResult, IDataType>(typedResult.Item1, typedResult.Item2);
                }
                // When original matches none of the listed kinds, no property merge takes place.
                // The result is reported as UsedLocalVersion and carries a clone of local, so the
                // returned object never shares its identity with the input.
                return new System.Tuple<MergeResult, IDataType>(MergeResult.UsedLocalVersion, CloneIDataType(local));
            }
        }

        /// <summary>
        /// Merges the properties shared by all data types into merged, which the caller has already
        /// created. The result starts at NoChaneNeeded and is updated after each property, so it
        /// reflects the outcome of every step.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIDataType(string path, IFBModelObject parent, IDataType original, IDataType incoming, IDataType local, IDataType merged, IConflictHandler conflictHandler)
        {
            var overallMergeResult = MergeResult.NoChaneNeeded;
            MergeResult mergeResult = MergeResult.NoChaneNeeded;

            // The inherited name, path and comment are merged first, so each level of the
            // hierarchy handles only the properties it adds.
            mergeResult = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallMergeResult, mergeResult);

            
            // A property cannot be passed by ref, so its current value is read into a local.
            // MergeSimpleProperty then writes its chosen value into that local. The property path
            // is extended for this property, so a path of "Lib.Speed" becomes
            // "Lib.Speed.HasFixedBinaryLayout".
            bool mergedHasFixedBinaryLayout = merged.HasFixedBinaryLayout;
            mergeResult = MergeSimpleProperty(original.HasFixedBinaryLayout, incoming.HasFixedBinaryLayout, local.HasFixedBinaryLayout, ref mergedHasFixedBinaryLayout, merged, path + ".HasFixedBinaryLayout", conflictHandler);
            // Without this write-back, the value chosen by the merge would stay in the local and
            // be lost.
            merged.HasFixedBinaryLayout = mergedHasFixedBinaryLayout;
            UpdateOverallResult(ref overallMergeResult, mergeResult);
            
            // The same read, merge and write-back pattern is used for the byte-order flag, with
            // its own extended path.
            bool mergedHasMotorolaByteOrder = merged.HasMotorolaByteOrder;
            mergeResult = MergeSimpleProperty(original.HasMotorolaByteOrder, incoming.HasMotorolaByteOrder, local.HasMotorolaByteOrder, ref mergedHasMotorolaByteOrder, merged, path + ".HasMotorolaByteOrder", conflictHandler);
            merged.HasMotorolaByteOrder = mergedHasMotorolaByteOrder;
            UpdateOverallResult(ref overallMergeResult, mergeResult);
            


            return overallMergeResult;
        }

        /// <summary>
        /// The data-type subset of CloneIFunctionBusObject, in the same order. MergeIDataType
        /// passes it to MergeBaseTypes as the clone function, and it also supplies the clone in the
        /// fallback. Null input and unlisted kinds both give null.
        /// </summary>
        protected IDataType CloneIDataType(IDataType obj)
        {
            if (obj == null) return null;
            else if (obj is IVoidDataType) return CloneIVoidDataType((IVoidDataType)obj);
            else if (obj is IIntegerDataType) return CloneIIntegerDataType((IIntegerDataType)obj);
            else if (obj is IFloatDataType) return CloneIFloatDataType((IFloatDataType)obj);
            else if (obj is IStringDataType) return CloneIStringDataType((IStringDataType)obj);
            else if (obj is IArrayDataType) return CloneIArrayDataType((IArrayDataType)obj);
            else if (obj is IMapDataType) return CloneIMapDataType((IMapDataType)obj);
            else if (obj is IUnionDataType) return CloneIUnionDataType((IUnionDataType)obj);
            else if (obj is IStructDataType) return CloneIStructDataType((IStructDataType)obj);
            else if (obj is ISignalGroupDefinition) return CloneISignalGroupDefinition((ISignalGroupDefinition)obj);
            else if (obj is IPDUDefinition) return CloneIPDUDefinition((IPDUDefinition)obj);
            else if (obj is IClass) return CloneIClass((IClass)obj);
            else if (obj is IFunctionPrototype) return CloneIFunctionPrototype((IFunctionPrototype)obj);

            return null;
        }

        /// <summary>
        /// Copies the base properties through the function-bus-object step, then the two layout
        /// flags. Concrete data-type copies reach this method through their own parent chain.
        /// </summary>
        protected void CopyPropertiesForIDataType(IDataType source, IDataType dest)
        {
            CopyPropertiesForIFunctionBusObject(source, dest);
            dest.HasFixedBinaryLayout = source.HasFixedBinaryLayout;
            dest.HasMotorolaByteOrder = source.HasMotorolaByteOrder;
        }

        /// <summary>
        /// The merged object is always a new empty void type from the factory, never a clone of one
        /// input. Every value it holds comes from the property merge, and the returned result is
        /// that merge's outcome.
        /// </summary>
        protected virtual System.Tuple<MergeResult, IVoidDataType> MergeIVoidDataType(string path, IFBModelObject parent, IVoidDataType original, IVoidDataType incoming, IVoidDataType local, IConflictHandler conflictHandler)
        {
            MergeResult overallMergeResult = MergeResult.NoChaneNeeded;
            var merged = GeneralApiModelFactory.CreateVoidDataType();
            MergeResult mergedResult = MergeResult.NoChaneNeeded;

            mergedResult = MergePropertiesForIVoidDataType(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallMergeResult, mergedResult);

            return new System.Tuple<MergeResult, IVoidDataType>(overallMergeResult, merged);
        }
        /// <summary>
        /// A void type adds no properties of its own, so its outcome is exactly the outcome of the
        /// IDataType property merge.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIVoidDataType(string path, IFBModelObject parent, IVoidDataType original, IVoidDataType incoming, IVoidDataType local, IVoidDataType merged, IConflictHandler conflictHandler)
        {
            var overallMergeResult = MergeResult.NoChaneNeeded;
            MergeResult mergeResult = MergeResult.NoChaneNeeded;

            mergeResult = MergePropertiesForIDataType(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallMergeResult, mergeResult);
            


            
            return overallMergeResult;
        }

        /// <summary>
        /// Builds a fresh void type and fills it through the copy chain. Null input gives null.
        /// </summary>
        protected IVoidDataType CloneIVoidDataType(IVoidDataType obj)
        {
            if (obj == null) return null;
            var newObj = GeneralApiModelFactory.CreateVoidDataType();
            CopyPropertiesForIVoidDataType(obj, newObj);
            return newObj;
        }

        /// <summary>
        /// Only the inherited data-type properties exist to copy for a void type.
        /// </summary>
        protected void CopyPropertiesForIVoidDataType(IVoidDataType source, IVoidDataType dest)
        {
            CopyPropertiesForIDataType(source, dest);
            
        }

        /// <summary>
        /// Works like MergeIDataType, restricted to the simple kinds: integer, float and string. It
        /// passes CloneISimpleDataType and the simple-type comparer to MergeBaseTypes, and only a
        /// Merged outcome reaches the typed merges.
        /// </summary>
        protected virtual System.Tuple<MergeResult, ISimpleDataType> MergeISimpleDataType(string path, IFBModelObject parent, ISimpleDataType original, ISimpleDataType incoming, ISimpleDataType local, IConflictHandler conflictHandler)
        {
            System.Tuple<MergeResult, ISimpleDataType> resultTuple = MergeBaseTypes(path, parent, original, incoming, local, CloneISimpleDataType, mGeneralApiComparer.CompareBaseISimpleDataType2, conflictHandler);
            if (resultTuple.Item1 != MergeResult.Merged) return resultTuple;
            else
            {
                // As in MergeIDataType, original picks the branch, and incoming and local must
                // share its concrete interface for the casts to succeed.
                if(original is IIntegerDataType)
                {
                    System.Tuple<MergeResult, IIntegerDataType> typedResult = MergeIIntegerDataType(path, parent, (IIntegerDataType)original,(IIntegerDataType)incoming, (IIntegerDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, ISimpleDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IFloatDataType)
                {
                    System.Tuple<MergeResult, IFloatDataType> typedResult = MergeIFloatDataType(path, parent, (IFloatDataType)original,(IFloatDataType)incoming, (IFloatDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, ISimpleDataType>(typedResult.Item1, typedResult.Item2);
                }
                if(original is IStringDataType)
                {
                    System.Tuple<MergeResult, IStringDataType> typedResult = MergeIStringDataType(path, parent, (IStringDataType)original,(IStringDataType)incoming, (IStringDataType)local, conflictHandler);
                    return new System.Tuple<MergeResult, ISimpleDataType>(typedResult.Item1, typedResult.Item2);
                }
                // The fallback for a simple type of an unlisted kind: local is cloned and reported
                // as UsedLocalVersion.
                return new System.Tuple<MergeResult, ISimpleDataType>(MergeResult.UsedLocalVersion, CloneISimpleDataType(local));
            }
        }

        /// <summary>
        /// Adds BitCount to the merge of the shared data-type properties. The overall result
        /// includes the outcomes of both steps.
        /// </summary>
        protected virtual MergeResult MergePropertiesForISimpleDataType(string path, IFBModelObject parent, ISimpleDataType original, ISimpleDataType incoming, ISimpleDataType local, ISimpleDataType merged, IConflictHandler conflictHandler)
        {
            var overallMergeResult = MergeResult.NoChaneNeeded;
            MergeResult mergeResult = MergeResult.NoChaneNeeded;

            mergeResult = MergePropertiesForIDataType(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallMergeResult, mergeResult);

            
            // BitCount is a uint, so the merged value cannot be negative. It follows the same
            // read, merge and write-back pattern, with ".BitCount" appended to the path.
            uint mergedBitCount = merged.BitCount;
            mergeResult = MergeSimpleProperty(original.BitCount, incoming.BitCount, local.BitCount, ref mergedBitCount, merged, path + ".BitCount", conflictHandler);
            merged.BitCount = mergedBitCount;
            UpdateOverallResult(ref overallMergeResult, mergeResult);
            


            return overallMergeResult;
        }

        /// <summary>
        /// Clones the three simple kinds in the same order used elsewhere. Any other kind, like
        /// null, gives null.
        /// </summary>
        protected ISimpleDataType CloneISimpleDataType(ISimpleDataType obj)
        {
            if (obj == null) return null;
            else if (obj is IIntegerDataType) return CloneIIntegerDataType((IIntegerDataType)obj);
            else if (obj is IFloatDataType) return CloneIFloatDataType((IFloatDataType)obj);
            else if (obj is IStringDataType) return CloneIStringDataType((IStringDataType)obj);

            return null;
        }

        /// <summary>
        /// BitCount is copied only after the inherited data-type properties. This matches the order
        /// used in the property merge.
        /// </summary>
        protected void CopyPropertiesForISimpleDataType(ISimpleDataType source, ISimpleDataType dest)
        {
            CopyPropertiesForIDataType(source, dest);
            dest.BitCount = source.BitCount;
        }

        /// <summary>
        /// Creates an empty integer type from the factory and fills it through
        /// MergePropertiesForIIntegerDataType. The pair returned holds the overall outcome and the
        /// new object.
        /// </summary>
        protected virtual System.Tuple<MergeResult, IIntegerDataType> MergeIIntegerDataType(string path, IFBModelObject parent, IIntegerDataType original, IIntegerDataType incoming, IIntegerDataType local, IConflictHandler conflictHandler)
        {
            MergeResult overallMergeResult = MergeResult.NoChaneNeeded;
            var merged = GeneralApiModelFactory.CreateIntegerDataType();
            MergeResult mergedResult = MergeResult.NoChaneNeeded;

            mergedResult = MergePropertiesForIIntegerDataType(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallMergeResult, mergedResult);

            return new System.Tuple<MergeResult, IIntegerDataType>(overallMergeResult, merged);
        }
    }
}
