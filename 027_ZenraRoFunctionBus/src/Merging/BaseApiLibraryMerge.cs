/*
 * Performs a three-way merge of function-bus API library objects, taking an original version, an
 * incoming version and a local version of the same object. MergeIFunctionBusObject first runs the
 * shared base-type step from LibraryMergeImplBase, passing this class's clone routine and the
 * GeneralApiComparer comparison as delegates. If that step cannot settle the object, the method
 * picks a type-specific merge by testing the runtime interface of the original object, in a fixed
 * order. MergePropertiesForIFunctionBusObject merges the Name and Comment properties common to
 * these objects into an already created merged object and folds each outcome into a single result.
 * Both methods are virtual, so a derived class can replace how any object or property set is
 * merged.
 */
namespace ZenraRo.FunctionBus.Merging
{
    using System;
    using System.Collections.Generic;
    using ZenraRo.FunctionBus.Editing;
    using ZenraRo.FunctionBus.Persistency;
    using ZenraRo.FunctionBus.Persistency.Helpers;

    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {
        /// <summary>
        /// Typed view of the base comparer, so methods that exist only on GeneralApiComparer, such
        /// as CompareBaseIFunctionBusObject2, can be passed as delegates without a cast at every
        /// call.
        /// </summary>
        protected GeneralApiComparer mGeneralApiComparer;

        /// <summary>
        /// The action lists, provider map, conflict and validation lists and the two path lookups
        /// are all handed to the base constructor unchanged; this class keeps no separate copy of
        /// them and adds only the typed comparer.
        /// </summary>
        protected BaseApiLibraryMerge(
            List<Action> actions,
            List<Action> laterActions,
            Dictionary<DefinitionProvider, IMerger> providers,
            ComparerBase comparer,
            List<ConflictInfo> conflicts,
            List<IValidationIssue> validationIssues,
            MultiDictionary<string, object> objectsFromPath,
            Dictionary<object, string> pathFromObjects)
            : base(actions, laterActions, providers, comparer, conflicts, validationIssues, objectsFromPath, pathFromObjects)
        {
            // The explicit cast throws InvalidCastException when mBaseComparer holds any comparer
            // that is not a GeneralApiComparer or a subclass of it. A null comparer passes through
            // as null and only fails later, when a comparison delegate is created from it.
            this.mGeneralApiComparer = (GeneralApiComparer)this.mBaseComparer;
        }

        /// <summary>
        /// Returns the merge outcome paired with the merged object. The pair is produced either by
        /// the generic base-type step or by exactly one type-specific merge. The path argument is
        /// passed down unchanged so that nested merges and conflict reports can name where in the
        /// library they are working.
        /// </summary>
        protected virtual Tuple<MergeResult, IFunctionBusObject> MergeIFunctionBusObject(
            string path,
            IFBModelObject parent,
            IFunctionBusObject original,
            IFunctionBusObject incoming,
            IFunctionBusObject local,
            IConflictHandler conflictHandler)
        {
            // The clone and compare delegates let the shared base logic copy and compare objects
            // without knowing their concrete types. The merge result is the only part of the
            // return value that decides how the method goes on.
            Tuple<MergeResult, IFunctionBusObject> baseTypeMergeResult = this.MergeBaseTypes(
                path,
                parent,
                original,
                incoming,
                local,
                this.CloneIFunctionBusObject,
                this.mGeneralApiComparer.CompareBaseIFunctionBusObject2,
                conflictHandler);

            // Only the three values listed below end the merge here. Any other MergeResult value
            // means the base step found differences it could not resolve itself, and control falls
            // into the type dispatch.
            switch (baseTypeMergeResult.Item1)
            {
                // In these cases the base step has either settled the object or found it cannot be
                // merged, so its tuple is passed back untouched and no type-specific merge runs.
                case MergeResult.NothingToMerge:
                case MergeResult.MergeNotPossible:
                case MergeResult.UnAmbiguous:
                    return baseTypeMergeResult;

                // The tests below run in source order and the first match wins, so an object that
                // implements several of these interfaces is merged only by the first one listed.
                // Incoming and local are cast to the same interface as original. A null value
                // casts to null, but a non-null object of another type throws
                // InvalidCastException.
                default:
                    // The type is decided from the original object alone. For example, if original
                    // is an IVoidDataType, MergeIVoidDataType receives all three versions even if
                    // incoming or local were edited into something else, in which case the cast
                    // fails.
                    if (original is IVoidDataType)
                    {
                        var actualResult = this.MergeIVoidDataType(
                            path,
                            parent,
                            (IVoidDataType)original,
                            (IVoidDataType)incoming,
                            (IVoidDataType)local,
                            conflictHandler);

                        // Tuple<T1,T2> is a class and is not covariant. When a type-specific merge
                        // returns a tuple typed on its own interface, it cannot be returned as a
                        // tuple of IFunctionBusObject, so a new tuple with the same two values is
                        // built here. Each branch below follows this same pattern.
                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IIntegerDataType)
                    {
                        var actualResult = this.MergeIIntegerDataType(
                            path,
                            parent,
                            (IIntegerDataType)original,
                            (IIntegerDataType)incoming,
                            (IIntegerDataType)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IFloatDataType)
                    {
                        var actualResult = this.MergeIFloatDataType(
                            path,
                            parent,
                            (IFloatDataType)original,
                            (IFloatDataType)incoming,
                            (IFloatDataType)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IStringDataType)
                    {
                        var actualResult = this.MergeIStringDataType(
                            path,
                            parent,
                            (IStringDataType)original,
                            (IStringDataType)incoming,
                            (IStringDataType)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // Array, map, union and struct data types come after the simple numeric and
                    // string types. Any data type that implements both kinds of interface is
                    // therefore merged as the simpler one.
                    if (original is IArrayDataType)
                    {
                        var actualResult = this.MergeIArrayDataType(
                            path,
                            parent,
                            (IArrayDataType)original,
                            (IArrayDataType)incoming,
                            (IArrayDataType)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IMapDataType)
                    {
                        var actualResult = this.MergeIMapDataType(
                            path,
                            parent,
                            (IMapDataType)original,
                            (IMapDataType)incoming,
                            (IMapDataType)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IUnionDataType)
                    {
                        var actualResult = this.MergeIUnionDataType(
                            path,
                            parent,
                            (IUnionDataType)original,
                            (IUnionDataType)incoming,
                            (IUnionDataType)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IStructDataType)
                    {
                        var actualResult = this.MergeIStructDataType(
                            path,
                            parent,
                            (IStructDataType)original,
                            (IStructDataType)incoming,
                            (IStructDataType)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // Signal group definitions and PDU definitions are tested before the plain
                    // ISignalGroup and IPDU checks further down. Any object that implements both a
                    // definition interface and the plain one goes to the definition merge.
                    if (original is ISignalGroupDefinition)
                    {
                        var actualResult = this.MergeISignalGroupDefinition(
                            path,
                            parent,
                            (ISignalGroupDefinition)original,
                            (ISignalGroupDefinition)incoming,
                            (ISignalGroupDefinition)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IPDUDefinition)
                    {
                        var actualResult = this.MergeIPDUDefinition(
                            path,
                            parent,
                            (IPDUDefinition)original,
                            (IPDUDefinition)incoming,
                            (IPDUDefinition)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // Classes, function prototypes, fields, properties, parameters and methods
                    // follow the data types. Moving one of these tests above a data-type test
                    // changes which merge handles objects implementing both interfaces.
                    if (original is IClass)
                    {
                        var actualResult = this.MergeIClass(
                            path,
                            parent,
                            (IClass)original,
                            (IClass)incoming,
                            (IClass)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IFunctionPrototype)
                    {
                        var actualResult = this.MergeIFunctionPrototype(
                            path,
                            parent,
                            (IFunctionPrototype)original,
                            (IFunctionPrototype)incoming,
                            (IFunctionPrototype)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IDataTypeField)
                    {
                        var actualResult = this.MergeIDataTypeField(
                            path,
                            parent,
                            (IDataTypeField)original,
                            (IDataTypeField)incoming,
                            (IDataTypeField)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IDataTypeProperty)
                    {
                        var actualResult = this.MergeIDataTypeProperty(
                            path,
                            parent,
                            (IDataTypeProperty)original,
                            (IDataTypeProperty)incoming,
                            (IDataTypeProperty)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IParameter)
                    {
                        var actualResult = this.MergeIParameter(
                            path,
                            parent,
                            (IParameter)original,
                            (IParameter)incoming,
                            (IParameter)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IMethod)
                    {
                        var actualResult = this.MergeIMethod(
                            path,
                            parent,
                            (IMethod)original,
                            (IMethod)incoming,
                            (IMethod)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // IMemberPDU is tested well before IPDU. An object implementing both is merged
                    // as a member PDU, not as a PDU.
                    if (original is IMemberPDU)
                    {
                        var actualResult = this.MergeIMemberPDU(
                            path,
                            parent,
                            (IMemberPDU)original,
                            (IMemberPDU)incoming,
                            (IMemberPDU)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // Textual and linear encodings each get their own merge. The order between
                    // these two matters only for an object that implements both interfaces.
                    if (original is ITextualEncodings)
                    {
                        var actualResult = this.MergeITextualEncodings(
                            path,
                            parent,
                            (ITextualEncodings)original,
                            (ITextualEncodings)incoming,
                            (ITextualEncodings)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is ILinearEncodings)
                    {
                        var actualResult = this.MergeILinearEncodings(
                            path,
                            parent,
                            (ILinearEncodings)original,
                            (ILinearEncodings)incoming,
                            (ILinearEncodings)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // The FEP interfaces are tested one after another, PDU first and function
                    // last. Each is checked ahead of the matching plain ISignal, IPDU, IFunction
                    // or IService test further down.
                    if (original is IPDUFEP)
                    {
                        var actualResult = this.MergeIPDUFEP(
                            path,
                            parent,
                            (IPDUFEP)original,
                            (IPDUFEP)incoming,
                            (IPDUFEP)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IServiceFEP)
                    {
                        var actualResult = this.MergeIServiceFEP(
                            path,
                            parent,
                            (IServiceFEP)original,
                            (IServiceFEP)incoming,
                            (IServiceFEP)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IFieldFEP)
                    {
                        var actualResult = this.MergeIFieldFEP(
                            path,
                            parent,
                            (IFieldFEP)original,
                            (IFieldFEP)incoming,
                            (IFieldFEP)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is ISignalFEP)
                    {
                        var actualResult = this.MergeISignalFEP(
                            path,
                            parent,
                            (ISignalFEP)original,
                            (ISignalFEP)incoming,
                            (ISignalFEP)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IFunctionFEP)
                    {
                        var actualResult = this.MergeIFunctionFEP(
                            path,
                            parent,
                            (IFunctionFEP)original,
                            (IFunctionFEP)incoming,
                            (IFunctionFEP)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // Timings come before the PDU, signal and function objects they may belong to.
                    // The simple timing test runs before the PDU timing test.
                    if (original is ISimpleTiming)
                    {
                        var actualResult = this.MergeISimpleTiming(
                            path,
                            parent,
                            (ISimpleTiming)original,
                            (ISimpleTiming)incoming,
                            (ISimpleTiming)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IPDUTiming)
                    {
                        var actualResult = this.MergeIPDUTiming(
                            path,
                            parent,
                            (IPDUTiming)original,
                            (IPDUTiming)incoming,
                            (IPDUTiming)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // Any interface that extends IPDU must stay above this test; otherwise its
                    // objects would be routed here and lose their more specific merge.
                    if (original is IPDU)
                    {
                        var actualResult = this.MergeIPDU(
                            path,
                            parent,
                            (IPDU)original,
                            (IPDU)incoming,
                            (IPDU)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is ISignal)
                    {
                        var actualResult = this.MergeISignal(
                            path,
                            parent,
                            (ISignal)original,
                            (ISignal)incoming,
                            (ISignal)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // IFunction is tested after IFunctionPrototype and IFunctionFEP. Objects
                    // implementing either of those as well have already been handled above and
                    // never reach this branch.
                    if (original is IFunction)
                    {
                        var actualResult = this.MergeIFunction(
                            path,
                            parent,
                            (IFunction)original,
                            (IFunction)incoming,
                            (IFunction)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // Fields, services and ports come after the signal and function checks. Their
                    // relative order matters only for objects implementing more than one of them.
                    if (original is ICOField)
                    {
                        var actualResult = this.MergeICOField(
                            path,
                            parent,
                            (ICOField)original,
                            (ICOField)incoming,
                            (ICOField)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IService)
                    {
                        var actualResult = this.MergeIService(
                            path,
                            parent,
                            (IService)original,
                            (IService)incoming,
                            (IService)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    if (original is IPort)
                    {
                        var actualResult = this.MergeIPort(
                            path,
                            parent,
                            (IPort)original,
                            (IPort)incoming,
                            (IPort)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // ISignalGroup is tested after ISignalGroupDefinition and ISignal. Moving it
                    // higher would take over any object that also implements one of those.
                    if (original is ISignalGroup)
                    {
                        var actualResult = this.MergeISignalGroup(
                            path,
                            parent,
                            (ISignalGroup)original,
                            (ISignalGroup)incoming,
                            (ISignalGroup)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // Participants and namespaces are the last specific tests. An object
                    // implementing one of these and any earlier interface never reaches them.
                    if (original is IParticipant)
                    {
                        var actualResult = this.MergeIParticipant(
                            path,
                            parent,
                            (IParticipant)original,
                            (IParticipant)incoming,
                            (IParticipant)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // INamespace is the final specific interface checked. A namespace is merged
                    // only if none of the earlier interfaces matched the original object.
                    if (original is INamespace)
                    {
                        var actualResult = this.MergeINamespace(
                            path,
                            parent,
                            (INamespace)original,
                            (INamespace)incoming,
                            (INamespace)local,
                            conflictHandler);

                        return new Tuple<MergeResult, IFunctionBusObject>(
                            actualResult.Item1,
                            actualResult.Item2);
                    }

                    // When none of the interfaces match, no type-specific merge exists. The local
                    // version wins and is returned as an unambiguous result. A clone is returned
                    // rather than local itself, so the merged tree does not share that instance
                    // with the local tree.
                    return new Tuple<MergeResult, IFunctionBusObject>(
                        MergeResult.UnAmbiguous,
                        this.CloneIFunctionBusObject(local));
            }
        }

        /// <summary>
        /// Merges the properties shared by every function-bus object into merged, which the caller
        /// must already have created, for example through the clone delegate. It returns the
        /// combined outcome of all property merges. merged is changed in place, and conflicts are
        /// reported through conflictHandler under a path built from the given path.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIFunctionBusObject(
            string path,
            IFBModelObject parent,
            IFunctionBusObject original,
            IFunctionBusObject incoming,
            IFunctionBusObject local,
            IFunctionBusObject merged,
            IConflictHandler conflictHandler)
        {
            // result collects the outcome across all properties, starting from NothingToMerge so
            // that an object with no differing property reports nothing. actResult holds the
            // outcome of one property at a time before it is folded in.
            MergeResult result = MergeResult.NothingToMerge;
            MergeResult actResult = MergeResult.NothingToMerge;

            {
                // A property cannot be passed by ref in C#, so the current value is copied into a
                // local, merged by reference and written back. The braces scope each temporary so
                // the same name can be reused for the next property.
                string tempMerged = merged.Name;
                // The conflict path is the object path plus the property name. For example, path
                // "Lib.Ns1" becomes "Lib.Ns1.Name", which lets a conflict report point at this
                // exact property.
                actResult = this.MergeSimpleProperty(original.Name, incoming.Name, local.Name, ref tempMerged, merged, path + ".Name", conflictHandler);
                // The write-back runs whether or not MergeSimpleProperty changed the value.
                // merged.Name therefore always ends up holding whatever the merge left in the
                // temporary.
                merged.Name = tempMerged;
                // Each property's outcome is combined into the running result by
                // UpdateOverallResult. This is done after every property, so an outcome from Name
                // is not lost when Comment is merged.
                UpdateOverallResult(ref result, actResult);
            }

            // Path is not merged three ways: it is taken from the local version without comparing
            // it to original or incoming. It raises no conflict and leaves result unchanged.
            merged.Path = local.Path;
            {
                // Comment is merged the same way as Name, with its own conflict path such as
                // "Lib.Ns1.Comment" for path "Lib.Ns1".
                string tempMerged = merged.Comment;
                actResult = this.MergeSimpleProperty(original.Comment, incoming.Comment, local.Comment, ref tempMerged, merged, path + ".Comment", conflictHandler);
                merged.Comment = tempMerged;
                UpdateOverallResult(ref result, actResult);
            }

            // The returned value reflects only the Name and Comment merges, because the Path copy
            // does not feed into result.
            return result;
        }
    }
}
