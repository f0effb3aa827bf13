/*
 * Decides whether two function-bus model objects are structurally equal, for use by the merging
 * code. Each interface has a public four-argument Compare method that settles nulls and reads or
 * writes the result cache inherited from ComparerBase. Its private DoCompare runs the comparer of
 * the base interface with caching off, then checks its own members in a fixed order and stops at
 * the first mismatch. CompareBase and CompareBase2 are the entry points; for interfaces with
 * sub-kinds, CompareBase2 requires identical runtime classes and hands off to the most specific
 * comparer. In shallow mode referenced objects are matched only by path or name, while deep mode
 * also compares their members.
 */
namespace ZenraRo.FunctionBus.Merging
{
	using System.Collections.Generic;
	using ZenraRo.FunctionBus.Editing;
	using System.Linq;
	using System.Text;
	using ZenraRo.FunctionBus.Persistency;

	/// <summary>
	/// Declares no fields of its own. Apart from its two arguments, a comparison reads only the
	/// result cache and the list, path and name helpers reached through ComparerBase, so a result
	/// stored by one call can serve later calls on the same instance. Every private comparer
	/// returns false at the first member that differs, so members after a mismatch are never read;
	/// to find a difference sooner, put cheaper checks earlier.
	/// </summary>
	public class GeneralApiComparer : ComparerBase
	{
        /// <summary>
        /// The provider-to-merger map goes unchanged to ComparerBase, and no method in this class
        /// reads it.
        /// </summary>
        public GeneralApiComparer(Dictionary<DefinitionProvider, IMerger> providerMergers)
            : base(providerMergers)
        {
        }

        #region IFunctionBusObject

        /// <summary>
        /// Every interface below repeats this wrapper. Two nulls are equal and a single null is
        /// unequal. The cache is read before DoCompare and written after it only when deepCompare
        /// and checkCache are both true, so a shallow call never touches the cache, and a call with
        /// checkCache false always computes afresh and stores nothing. Example: (null, null) gives
        /// true, (a, null) gives false, and a deep cached call whose pair already has false stored
        /// returns false without reading Name.
        /// </summary>
        public bool CompareIFunctionBusObject(IFunctionBusObject first, IFunctionBusObject second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            // Assigned only by TryGetCachedValue and read only when that call reports a hit; on a
            // miss its content is ignored.
            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            // DoCompare is reached only with both arguments non-null, which is why none of the
            // private comparers null-checks its arguments before reading members.
            var result = DoCompareIFunctionBusObject(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    // The entry is written after DoCompare returns, so it holds the full verdict
                    // for this pair. Derived comparers call this wrapper with checkCache false,
                    // which keeps their partial, base-level verdict from being read or stored for
                    // the same pair of objects.
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Root of every object chain in this class. Only Name and Comment are compared, each with
        /// !=, and deepCompare plays no part. Two objects with equal names and comments but
        /// different other members pass here and fail later in a derived DoCompare.
        /// </summary>
        private bool DoCompareIFunctionBusObject(IFunctionBusObject first, IFunctionBusObject second, bool deepCompare)
        {
            if (first.Name != second.Name)
            {
                return false;
            }

            if (first.Comment != second.Comment)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always deep, because it passes true for deepCompare, so referenced objects are followed
        /// member by member. Call CompareBaseIFunctionBusObject2 with false for a shallow
        /// comparison.
        /// </summary>
        public bool CompareBaseIFunctionBusObject(IFunctionBusObject first, IFunctionBusObject second)
        {
            return CompareBaseIFunctionBusObject2(first, second, true);
        }

        /// <summary>
        /// Entry point for an object of unknown kind. After the null checks and the exact-class
        /// check, it uses the comparer of the first listed interface that the object implements,
        /// with checkCache true. Order decides the outcome. A class that implements both
        /// IStructDataType and IClass takes the IStructDataType branch, so its Methods, PDUs and
        /// Properties are never compared through this method.
        /// </summary>
        public bool CompareBaseIFunctionBusObject2(IFunctionBusObject first, IFunctionBusObject second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            // The runtime classes must be identical. Two different classes that both implement
            // IPort return false here before any member is read, although CompareIPort called
            // directly would compare their members. Because the classes match, every cast of
            // second below succeeds once first passes its test.
            if (first.GetType() != second.GetType())
            {
                return false;
            }

            // Data-type kinds come first, in the same order CompareBaseIDataType2 uses, so both
            // dispatchers give the same answer for data types.
            if (first is IVoidDataType)
            {
                return CompareIVoidDataType((IVoidDataType)first, (IVoidDataType)second, deepCompare, true);
            }

            if (first is IIntegerDataType)
            {
                return CompareIIntegerDataType((IIntegerDataType)first, (IIntegerDataType)second, deepCompare, true);
            }

            if (first is IFloatDataType)
            {
                return CompareIFloatDataType((IFloatDataType)first, (IFloatDataType)second, deepCompare, true);
            }

            if (first is IStringDataType)
            {
                return CompareIStringDataType((IStringDataType)first, (IStringDataType)second, deepCompare, true);
            }

            if (first is IArrayDataType)
            {
                return CompareIArrayDataType((IArrayDataType)first, (IArrayDataType)second, deepCompare, true);
            }

            if (first is IMapDataType)
            {
                return CompareIMapDataType((IMapDataType)first, (IMapDataType)second, deepCompare, true);
            }

            if (first is IUnionDataType)
            {
                return CompareIUnionDataType((IUnionDataType)first, (IUnionDataType)second, deepCompare, true);
            }

            if (first is IStructDataType)
            {
                return CompareIStructDataType((IStructDataType)first, (IStructDataType)second, deepCompare, true);
            }

            if (first is ISignalGroupDefinition)
            {
                return CompareISignalGroupDefinition((ISignalGroupDefinition)first, (ISignalGroupDefinition)second, deepCompare, true);
            }

            if (first is IPDUDefinition)
            {
                return CompareIPDUDefinition((IPDUDefinition)first, (IPDUDefinition)second, deepCompare, true);
            }

            if (first is IClass)
            {
                return CompareIClass((IClass)first, (IClass)second, deepCompare, true);
            }

            if (first is IFunctionPrototype)
            {
                return CompareIFunctionPrototype((IFunctionPrototype)first, (IFunctionPrototype)second, deepCompare, true);
            }

            // The branches from here on cover objects that are not data types: members, encodings
            // containers, end points, timings, communication objects, ports, library parts, signal
            // groups, participants and namespaces.
            if (first is IDataTypeField)
            {
                return CompareIDataTypeField((IDataTypeField)first, (IDataTypeField)second, deepCompare, true);
            }

            if (first is IDataTypeProperty)
            {
                return CompareIDataTypeProperty((IDataTypeProperty)first, (IDataTypeProperty)second, deepCompare, true);
            }

            if (first is IParameter)
            {
                return CompareIParameter((IParameter)first, (IParameter)second, deepCompare, true);
            }

            if (first is IMethod)
            {
                return CompareIMethod((IMethod)first, (IMethod)second, deepCompare, true);
            }

            if (first is IMemberPDU)
            {
                return CompareIMemberPDU((IMemberPDU)first, (IMemberPDU)second, deepCompare, true);
            }

            if (first is ITextualEncodings)
            {
                return CompareITextualEncodings((ITextualEncodings)first, (ITextualEncodings)second, deepCompare, true);
            }

            if (first is ILinearEncodings)
            {
                return CompareILinearEncodings((ILinearEncodings)first, (ILinearEncodings)second, deepCompare, true);
            }

            // End-point kinds are tested in the same order as in CompareBaseIFunctionalEndPoint2.
            if (first is IPDUFEP)
            {
                return CompareIPDUFEP((IPDUFEP)first, (IPDUFEP)second, deepCompare, true);
            }

            if (first is IServiceFEP)
            {
                return CompareIServiceFEP((IServiceFEP)first, (IServiceFEP)second, deepCompare, true);
            }

            if (first is IFieldFEP)
            {
                return CompareIFieldFEP((IFieldFEP)first, (IFieldFEP)second, deepCompare, true);
            }

            if (first is ISignalFEP)
            {
                return CompareISignalFEP((ISignalFEP)first, (ISignalFEP)second, deepCompare, true);
            }

            if (first is IFunctionFEP)
            {
                return CompareIFunctionFEP((IFunctionFEP)first, (IFunctionFEP)second, deepCompare, true);
            }

            // Timing kinds and then communication kinds follow the orders used in
            // CompareBaseIAbstractTiming2 and CompareBaseICommunicationObject2.
            if (first is ISimpleTiming)
            {
                return CompareISimpleTiming((ISimpleTiming)first, (ISimpleTiming)second, deepCompare, true);
            }

            if (first is IPDUTiming)
            {
                return CompareIPDUTiming((IPDUTiming)first, (IPDUTiming)second, deepCompare, true);
            }

            if (first is IPDU)
            {
                return CompareIPDU((IPDU)first, (IPDU)second, deepCompare, true);
            }

            if (first is ISignal)
            {
                return CompareISignal((ISignal)first, (ISignal)second, deepCompare, true);
            }

            if (first is IFunction)
            {
                return CompareIFunction((IFunction)first, (IFunction)second, deepCompare, true);
            }

            if (first is ICOField)
            {
                return CompareICOField((ICOField)first, (ICOField)second, deepCompare, true);
            }

            if (first is IService)
            {
                return CompareIService((IService)first, (IService)second, deepCompare, true);
            }

            if (first is IPort)
            {
                return CompareIPort((IPort)first, (IPort)second, deepCompare, true);
            }

            if (first is ILibraryPart)
            {
                return CompareILibraryPart((ILibraryPart)first, (ILibraryPart)second, deepCompare, true);
            }

            if (first is ISignalGroup)
            {
                return CompareISignalGroup((ISignalGroup)first, (ISignalGroup)second, deepCompare, true);
            }

            if (first is IParticipant)
            {
                return CompareIParticipant((IParticipant)first, (IParticipant)second, deepCompare, true);
            }

            if (first is INamespace)
            {
                return CompareINamespace((INamespace)first, (INamespace)second, deepCompare, true);
            }

            // Reached when the class implements none of the listed interfaces. Such objects
            // compare unequal, even when both arguments are the same instance, because no member
            // comparison is ever attempted.
            return false;
        }
        #endregion

        #region IDataType

        /// <summary>
        /// The data-type layer shared by the void, simple, array, map, composite and prototype
        /// comparers, which call it with checkCache false. A caller that wants a cached comparison
        /// of this layer alone passes true.
        /// </summary>
        public bool CompareIDataType(IDataType first, IDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Second layer of every data-type chain: the Name and Comment check, then the two layout
        /// flags. Example: comparing two IIntegerDataType values runs this step, then BitCount in
        /// DoCompareISimpleDataType, then IsSigned, and stops at the first difference.
        /// </summary>
        private bool DoCompareIDataType(IDataType first, IDataType second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.HasFixedBinaryLayout != second.HasFixedBinaryLayout)
            {
                return false;
            }

            if (first.HasMotorolaByteOrder != second.HasMotorolaByteOrder)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always deep. ISemanticDataType uses it for DataType and RawValueDataType once their
        /// paths have matched, so in deep mode the referenced type is dispatched on its runtime
        /// kind.
        /// </summary>
        public bool CompareBaseIDataType(IDataType first, IDataType second)
        {
            return CompareBaseIDataType2(first, second, true);
        }

        /// <summary>
        /// Dispatcher for data types of unknown kind, and the per-element comparer for
        /// INamespace.DataTypes. A null entry matches only a null entry, and a data type of a kind
        /// not listed here returns false even when both sides share a class.
        /// </summary>
        public bool CompareBaseIDataType2(IDataType first, IDataType second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            if (first.GetType() != second.GetType())
            {
                return false;
            }

            if (first is IVoidDataType)
            {
                return CompareIVoidDataType((IVoidDataType)first, (IVoidDataType)second, deepCompare, true);
            }

            if (first is IIntegerDataType)
            {
                return CompareIIntegerDataType((IIntegerDataType)first, (IIntegerDataType)second, deepCompare, true);
            }

            if (first is IFloatDataType)
            {
                return CompareIFloatDataType((IFloatDataType)first, (IFloatDataType)second, deepCompare, true);
            }

            if (first is IStringDataType)
            {
                return CompareIStringDataType((IStringDataType)first, (IStringDataType)second, deepCompare, true);
            }

            if (first is IArrayDataType)
            {
                return CompareIArrayDataType((IArrayDataType)first, (IArrayDataType)second, deepCompare, true);
            }

            if (first is IMapDataType)
            {
                return CompareIMapDataType((IMapDataType)first, (IMapDataType)second, deepCompare, true);
            }

            if (first is IUnionDataType)
            {
                return CompareIUnionDataType((IUnionDataType)first, (IUnionDataType)second, deepCompare, true);
            }

            if (first is IStructDataType)
            {
                return CompareIStructDataType((IStructDataType)first, (IStructDataType)second, deepCompare, true);
            }

            if (first is ISignalGroupDefinition)
            {
                return CompareISignalGroupDefinition((ISignalGroupDefinition)first, (ISignalGroupDefinition)second, deepCompare, true);
            }

            if (first is IPDUDefinition)
            {
                return CompareIPDUDefinition((IPDUDefinition)first, (IPDUDefinition)second, deepCompare, true);
            }

            if (first is IClass)
            {
                return CompareIClass((IClass)first, (IClass)second, deepCompare, true);
            }

            if (first is IFunctionPrototype)
            {
                return CompareIFunctionPrototype((IFunctionPrototype)first, (IFunctionPrototype)second, deepCompare, true);
            }

            return false;
        }
        #endregion

        #region IVoidDataType

        /// <summary>
        /// Leaf comparer for void types, reached from both dispatchers and from
        /// CompareBaseIVoidDataType2.
        /// </summary>
        public bool CompareIVoidDataType(IVoidDataType first, IVoidDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIVoidDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Void types add no member of their own. Two of them are equal exactly when Name, Comment
        /// and the two layout flags agree.
        /// </summary>
        private bool DoCompareIVoidDataType(IVoidDataType first, IVoidDataType second, bool deepCompare)
        {
            if (!CompareIDataType(first, second, deepCompare, false))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIVoidDataType(IVoidDataType first, IVoidDataType second)
        {
            return CompareBaseIVoidDataType2(first, second, true);
        }

        /// <summary>
        /// Leaf forwarding without a class check. Two different classes implementing IVoidDataType
        /// can compare equal here, while CompareBaseIDataType2 would reject them at GetType before
        /// reading any member.
        /// </summary>
        public bool CompareBaseIVoidDataType2(IVoidDataType first, IVoidDataType second, bool deepCompare)
        {
            return CompareIVoidDataType(first, second, deepCompare, true);
        }
        #endregion

        #region ISimpleDataType

        /// <summary>
        /// The layer shared by integer, float and string types. Their DoCompare methods call it
        /// with checkCache false.
        /// </summary>
        public bool CompareISimpleDataType(ISimpleDataType first, ISimpleDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareISimpleDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds BitCount to the data-type layer. Example: an 8-bit and a 16-bit type with equal
        /// names, comments and layout flags fail here.
        /// </summary>
        private bool DoCompareISimpleDataType(ISimpleDataType first, ISimpleDataType second, bool deepCompare)
        {
            if (!CompareIDataType(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.BitCount != second.BitCount)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseISimpleDataType(ISimpleDataType first, ISimpleDataType second)
        {
            return CompareBaseISimpleDataType2(first, second, true);
        }

        /// <summary>
        /// Dispatcher over the three simple kinds only. A simple type of any other kind returns
        /// false after the class check, even when both sides share a class.
        /// </summary>
        public bool CompareBaseISimpleDataType2(ISimpleDataType first, ISimpleDataType second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            if (first.GetType() != second.GetType())
            {
                return false;
            }

            if (first is IIntegerDataType)
            {
                return CompareIIntegerDataType((IIntegerDataType)first, (IIntegerDataType)second, deepCompare, true);
            }

            if (first is IFloatDataType)
            {
                return CompareIFloatDataType((IFloatDataType)first, (IFloatDataType)second, deepCompare, true);
            }

            if (first is IStringDataType)
            {
                return CompareIStringDataType((IStringDataType)first, (IStringDataType)second, deepCompare, true);
            }

            return false;
        }
        #endregion

        #region IIntegerDataType

        /// <summary>
        /// Cached integer comparison, reached from all three dispatchers that list IIntegerDataType
        /// and from its own CompareBase forms.
        /// </summary>
        public bool CompareIIntegerDataType(IIntegerDataType first, IIntegerDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIIntegerDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The full chain is name and comment, layout flags, BitCount, then IsSigned. Example: two
        /// 16-bit integer types with the same name, one signed and one unsigned, pass every earlier
        /// check and fail only at this last one.
        /// </summary>
        private bool DoCompareIIntegerDataType(IIntegerDataType first, IIntegerDataType second, bool deepCompare)
        {
            if (!CompareISimpleDataType(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.IsSigned != second.IsSigned)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIIntegerDataType(IIntegerDataType first, IIntegerDataType second)
        {
            return CompareBaseIIntegerDataType2(first, second, true);
        }

        public bool CompareBaseIIntegerDataType2(IIntegerDataType first, IIntegerDataType second, bool deepCompare)
        {
            return CompareIIntegerDataType(first, second, deepCompare, true);
        }
        #endregion

        #region IFloatDataType

        public bool CompareIFloatDataType(IFloatDataType first, IFloatDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIFloatDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Float types carry no member beyond BitCount. Two of them with the same width, name,
        /// comment and layout flags are equal.
        /// </summary>
        private bool DoCompareIFloatDataType(IFloatDataType first, IFloatDataType second, bool deepCompare)
        {
            if (!CompareISimpleDataType(first, second, deepCompare, false))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIFloatDataType(IFloatDataType first, IFloatDataType second)
        {
            return CompareBaseIFloatDataType2(first, second, true);
        }

        public bool CompareBaseIFloatDataType2(IFloatDataType first, IFloatDataType second, bool deepCompare)
        {
            return CompareIFloatDataType(first, second, deepCompare, true);
        }
        #endregion

        #region IStringDataType

        public bool CompareIStringDataType(IStringDataType first, IStringDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIStringDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// After the simple layer, Encoding and then MaxLength must match, both with !=. Two string
        /// types that differ only in MaxLength get through every other check and fail at the last
        /// one.
        /// </summary>
        private bool DoCompareIStringDataType(IStringDataType first, IStringDataType second, bool deepCompare)
        {
            if (!CompareISimpleDataType(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.Encoding != second.Encoding)
            {
                return false;
            }

            if (first.MaxLength != second.MaxLength)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIStringDataType(IStringDataType first, IStringDataType second)
        {
            return CompareBaseIStringDataType2(first, second, true);
        }

        public bool CompareBaseIStringDataType2(IStringDataType first, IStringDataType second, bool deepCompare)
        {
            return CompareIStringDataType(first, second, deepCompare, true);
        }
        #endregion

        #region IArrayDataType

        public bool CompareIArrayDataType(IArrayDataType first, IArrayDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIArrayDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// BaseType goes through CompareBaseISemanticDataType, which always compares deeply and
        /// uses the cache, even when this call is shallow. The length limits come last, MaxLength
        /// before MinLength, so a mismatch in a limit is found only after the element type has been
        /// compared in full.
        /// </summary>
        private bool DoCompareIArrayDataType(IArrayDataType first, IArrayDataType second, bool deepCompare)
        {
            if (!CompareIDataType(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.BaseType, second.BaseType))
            {
                return false;
            }

            if (first.MaxLength != second.MaxLength)
            {
                return false;
            }

            if (first.MinLength != second.MinLength)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIArrayDataType(IArrayDataType first, IArrayDataType second)
        {
            return CompareBaseIArrayDataType2(first, second, true);
        }

        public bool CompareBaseIArrayDataType2(IArrayDataType first, IArrayDataType second, bool deepCompare)
        {
            return CompareIArrayDataType(first, second, deepCompare, true);
        }
        #endregion

        #region IMapDataType

        public bool CompareIMapDataType(IMapDataType first, IMapDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIMapDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// KeyType and then ValueType are each compared deeply regardless of deepCompare. The two
        /// capacities follow, so a map that differs only in MaximumCapacity has already paid for
        /// both type comparisons before it fails.
        /// </summary>
        private bool DoCompareIMapDataType(IMapDataType first, IMapDataType second, bool deepCompare)
        {
            if (!CompareIDataType(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.KeyType, second.KeyType))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.ValueType, second.ValueType))
            {
                return false;
            }

            if (first.InitialCapacity != second.InitialCapacity)
            {
                return false;
            }

            if (first.MaximumCapacity != second.MaximumCapacity)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIMapDataType(IMapDataType first, IMapDataType second)
        {
            return CompareBaseIMapDataType2(first, second, true);
        }

        public bool CompareBaseIMapDataType2(IMapDataType first, IMapDataType second, bool deepCompare)
        {
            return CompareIMapDataType(first, second, deepCompare, true);
        }
        #endregion

#region IDiscriminatorValueRange

/// <summary>
/// A standalone record with no base layer. The wrapper caches it like the others, although its own
/// comparison never reads deepCompare.
/// </summary>
public bool CompareIDiscriminatorValueRange(IDiscriminatorValueRange first, IDiscriminatorValueRange second, bool deepCompare, bool checkCache)
{
    if (first == null)
    {
        return second == null;
    }

    if (second == null)
    {
        return false;
    }

    bool value;
    if (deepCompare)
    {
        if (checkCache && TryGetCachedValue(first, second, out value))
        {
            return value;
        }
    }

    var result = DoCompareIDiscriminatorValueRange(first, second, deepCompare);

    if (deepCompare)
    {
        if (checkCache)
        {
            AddCacheValue(first, second, result);
        }
    }

    return result;
}

/// <summary>
/// A range matches only when both bounds are equal under !=. Example: [0,3] against [0,4] passes
/// LowerBound and fails at UpperBound.
/// </summary>
private bool DoCompareIDiscriminatorValueRange(IDiscriminatorValueRange first, IDiscriminatorValueRange second, bool deepCompare)
{
    if (first.LowerBound != second.LowerBound) {
      return false;
    }

    if (first.UpperBound != second.UpperBound) {
      return false;
    }

    return true;
}

public bool CompareBaseIDiscriminatorValueRange(IDiscriminatorValueRange first, IDiscriminatorValueRange second)
{
    return CompareBaseIDiscriminatorValueRange2(first, second, true);
}

/// <summary>
/// Used as the per-element comparer for IDataTypeField.DiscriminatorValueRanges.
/// </summary>
public bool CompareBaseIDiscriminatorValueRange2(IDiscriminatorValueRange first, IDiscriminatorValueRange second, bool deepCompare)
{
    return CompareIDiscriminatorValueRange(first, second, deepCompare, true);
}
        #endregion

        #region IDataTypeField

        /// <summary>
        /// Reached from the object dispatcher, from the Fields lists of composite types through
        /// CompareBaseIDataTypeField2, and through CompareBaseIDataTypeField for discriminators and
        /// for PDU mapping fields.
        /// </summary>
        public bool CompareIDataTypeField(IDataTypeField first, IDataTypeField second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIDataTypeField(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Order: name and comment, DataType (always deep), RelativeBitOffset, IsOptional, the
        /// discriminator, the value ranges, then additional info. The discriminator is itself a
        /// field. It is first matched by Name through CompareNames and the selector obj =&gt;
        /// obj.Name, so a shallow comparison looks no further into it.
        /// </summary>
        private bool DoCompareIDataTypeField(IDataTypeField first, IDataTypeField second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            // CompareBaseISemanticDataType passes true for deepCompare, so the field's type is
            // compared member by member even in a shallow field comparison, and the comparison
            // goes through the cache.
            if (!CompareBaseISemanticDataType(first.DataType, second.DataType))
            {
                return false;
            }

            if (first.RelativeBitOffset != second.RelativeBitOffset)
            {
                return false;
            }

            if (first.IsOptional != second.IsOptional)
            {
                return false;
            }

            if (!CompareNames(first.Discriminator, second.Discriminator, obj => obj.Name))
            {
                return false;
            }

            // In deep mode the discriminator is compared through CompareBaseIDataTypeField, which
            // re-enters CompareIDataTypeField with deep and cache on. A discriminator that has a
            // discriminator of its own is followed down that chain as well.
            if (deepCompare && !CompareBaseIDataTypeField(first.Discriminator, second.Discriminator))
            {
                return false;
            }

            if (!CompareLists(first.DiscriminatorValueRanges, second.DiscriminatorValueRanges, CompareBaseIDiscriminatorValueRange2))
            {
                return false;
            }

            // Additional info is compared as a list, using CompareAdditionalInfoObjects from
            // ComparerBase for each element. The other comparers that list AdditionalInfo do the
            // same.
            if (!CompareLists(first.AdditionalInfo, second.AdditionalInfo, CompareAdditionalInfoObjects))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIDataTypeField(IDataTypeField first, IDataTypeField second)
        {
            return CompareBaseIDataTypeField2(first, second, true);
        }

        public bool CompareBaseIDataTypeField2(IDataTypeField first, IDataTypeField second, bool deepCompare)
        {
            return CompareIDataTypeField(first, second, deepCompare, true);
        }
        #endregion

        #region IDataTypeProperty

        public bool CompareIDataTypeProperty(IDataTypeProperty first, IDataTypeProperty second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIDataTypeProperty(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// After name, comment and DataType, the getter, setter and notification flags are checked.
        /// Each prototype is then matched by path and compared member by member only in deep mode.
        /// Example: two properties whose getter prototypes have the same path but different
        /// parameter lists are equal when shallow and unequal when deep.
        /// </summary>
        private bool DoCompareIDataTypeProperty(IDataTypeProperty first, IDataTypeProperty second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.DataType, second.DataType))
            {
                return false;
            }

            if (first.HasGetter != second.HasGetter)
            {
                return false;
            }

            if (first.HasSetter != second.HasSetter)
            {
                return false;
            }

            if (first.HasNotification != second.HasNotification)
            {
                return false;
            }

            if (!ComparePaths(first.GetterPrototype, second.GetterPrototype))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIFunctionPrototype(first.GetterPrototype, second.GetterPrototype))
            {
                return false;
            }

            if (!ComparePaths(first.SetterPrototype, second.SetterPrototype))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIFunctionPrototype(first.SetterPrototype, second.SetterPrototype))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always deep. Class comparison reaches properties through CompareBaseIDataTypeProperty2
        /// instead, which keeps the caller's depth setting.
        /// </summary>
        public bool CompareBaseIDataTypeProperty(IDataTypeProperty first, IDataTypeProperty second)
        {
            return CompareBaseIDataTypeProperty2(first, second, true);
        }

        public bool CompareBaseIDataTypeProperty2(IDataTypeProperty first, IDataTypeProperty second, bool deepCompare)
        {
            return CompareIDataTypeProperty(first, second, deepCompare, true);
        }
        #endregion

        #region ICompositeDataType

        /// <summary>
        /// The layer shared by unions, structs, signal-group definitions, PDU definitions and
        /// classes. Each of them calls it with checkCache false.
        /// </summary>
        public bool CompareICompositeDataType(ICompositeDataType first, ICompositeDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareICompositeDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Fields are compared as a list before the two bit counts. A mismatch in Bitcount or
        /// RawBitcount is therefore found only after every field pair has matched, including each
        /// field's deep DataType comparison.
        /// </summary>
        private bool DoCompareICompositeDataType(ICompositeDataType first, ICompositeDataType second, bool deepCompare)
        {
            if (!CompareIDataType(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareLists(first.Fields, second.Fields, CompareBaseIDataTypeField2))
            {
                return false;
            }
            
            if (first.Bitcount != second.Bitcount)
            {
                return false;
            }

            if (first.RawBitcount != second.RawBitcount)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseICompositeDataType(ICompositeDataType first, ICompositeDataType second)
        {
            return CompareBaseICompositeDataType2(first, second, true);
        }

        /// <summary>
        /// Dispatcher over the five composite kinds. The classes must match exactly before any
        /// member is read, and a composite of some other kind returns false.
        /// </summary>
        public bool CompareBaseICompositeDataType2(ICompositeDataType first, ICompositeDataType second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            if (first.GetType() != second.GetType())
            {
                return false;
            }

            if (first is IUnionDataType)
            {
                return CompareIUnionDataType((IUnionDataType)first, (IUnionDataType)second, deepCompare, true);
            }

            if (first is IStructDataType)
            {
                return CompareIStructDataType((IStructDataType)first, (IStructDataType)second, deepCompare, true);
            }

            if (first is ISignalGroupDefinition)
            {
                return CompareISignalGroupDefinition((ISignalGroupDefinition)first, (ISignalGroupDefinition)second, deepCompare, true);
            }

            if (first is IPDUDefinition)
            {
                return CompareIPDUDefinition((IPDUDefinition)first, (IPDUDefinition)second, deepCompare, true);
            }

            if (first is IClass)
            {
                return CompareIClass((IClass)first, (IClass)second, deepCompare, true);
            }

            return false;
        }
        #endregion

        #region IUnionDataType

        /// <summary>
        /// Cached union comparison. All member checks happen in the composite layer it calls.
        /// </summary>
        public bool CompareIUnionDataType(IUnionDataType first, IUnionDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }


            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIUnionDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Unions add nothing to the composite layer. A union and a struct with identical fields
        /// can be told apart only by the GetType check in the dispatchers; calling
        /// CompareICompositeDataType on them directly would not distinguish them.
        /// </summary>
        private bool DoCompareIUnionDataType(IUnionDataType first, IUnionDataType second, bool deepCompare)
        {
            if (!CompareICompositeDataType(first, second, deepCompare, false))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIUnionDataType(IUnionDataType first, IUnionDataType second)
        {
            return CompareBaseIUnionDataType2(first, second, true);
        }

        public bool CompareBaseIUnionDataType2(IUnionDataType first, IUnionDataType second, bool deepCompare)
        {
            return CompareIUnionDataType(first, second, deepCompare, true);
        }
        #endregion

        #region IStructDataType

        public bool CompareIStructDataType(IStructDataType first, IStructDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIStructDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// A struct comparison is exactly the composite comparison. The unions note explains how
        /// the two kinds are kept apart.
        /// </summary>
        private bool DoCompareIStructDataType(IStructDataType first, IStructDataType second, bool deepCompare)
        {
            if (!CompareICompositeDataType(first, second, deepCompare, false))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIStructDataType(IStructDataType first, IStructDataType second)
        {
            return CompareBaseIStructDataType2(first, second, true);
        }

        public bool CompareBaseIStructDataType2(IStructDataType first, IStructDataType second, bool deepCompare)
        {
            return CompareIStructDataType(first, second, deepCompare, true);
        }
        #endregion

        #region IParameter

        /// <summary>
        /// Reached mainly as the per-element comparer for IFunctionPrototype.Parameters through
        /// CompareBaseIParameter2, and from the object dispatcher.
        /// </summary>
        public bool CompareIParameter(IParameter first, IParameter second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIParameter(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Order: name and comment, DataType (always deep and cached), IsOptional, then Direction.
        /// Here deepCompare affects only whether the outer wrapper uses the cache.
        /// </summary>
        private bool DoCompareIParameter(IParameter first, IParameter second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.DataType, second.DataType))
            {
                return false;
            }

            if (first.IsOptional != second.IsOptional)
            {
                return false;
            }

            if (first.Direction != second.Direction)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIParameter(IParameter first, IParameter second)
        {
            return CompareBaseIParameter2(first, second, true);
        }

        public bool CompareBaseIParameter2(IParameter first, IParameter second, bool deepCompare)
        {
            return CompareIParameter(first, second, deepCompare, true);
        }
        #endregion

        #region IFunctionPrototype

        public bool CompareIFunctionPrototype(IFunctionPrototype first, IFunctionPrototype second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIFunctionPrototype(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Prototypes are data types, so the data-type layer runs first. Then come the Result type
        /// compared deeply, the Parameters list compared by CompareBaseIParameter2, and IsOneWay
        /// last. Example: two prototypes with matching parameters but different one-way flags fail
        /// only at the end.
        /// </summary>
        private bool DoCompareIFunctionPrototype(IFunctionPrototype first, IFunctionPrototype second, bool deepCompare)
        {
            if (!CompareIDataType(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.Result, second.Result))
            {
                return false;
            }

            if (!CompareLists(first.Parameters, second.Parameters, CompareBaseIParameter2))
            {
                return false;
            }

            if (first.IsOneWay != second.IsOneWay)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always deep. Methods, properties, function end points and functions call it after the
        /// prototype paths have matched, so it runs only when the caller is itself deep.
        /// </summary>
        public bool CompareBaseIFunctionPrototype(IFunctionPrototype first, IFunctionPrototype second)
        {
            return CompareBaseIFunctionPrototype2(first, second, true);
        }

        public bool CompareBaseIFunctionPrototype2(IFunctionPrototype first, IFunctionPrototype second, bool deepCompare)
        {
            return CompareIFunctionPrototype(first, second, deepCompare, true);
        }
        #endregion

        #region IMethod

        public bool CompareIMethod(IMethod first, IMethod second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIMethod(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Name and comment, then the prototype path. The prototype's members are compared only in
        /// deep mode, and the additional info list comes last.
        /// </summary>
        private bool DoCompareIMethod(IMethod first, IMethod second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!ComparePaths(first.Prototype, second.Prototype))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIFunctionPrototype(first.Prototype, second.Prototype))
            {
                return false;
            }

            if (!CompareLists(first.AdditionalInfo, second.AdditionalInfo, CompareAdditionalInfoObjects))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always deep. Class comparison reaches methods through CompareBaseIMethod2, which keeps
        /// the caller's depth setting.
        /// </summary>
        public bool CompareBaseIMethod(IMethod first, IMethod second)
        {
            return CompareBaseIMethod2(first, second, true);
        }

        public bool CompareBaseIMethod2(IMethod first, IMethod second, bool deepCompare)
        {
            return CompareIMethod(first, second, deepCompare, true);
        }
        #endregion

        #region ISignalGroupDefinition

        public bool CompareISignalGroupDefinition(ISignalGroupDefinition first, ISignalGroupDefinition second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareISignalGroupDefinition(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Signal-group definitions add nothing to the composite layer. Their fields and bit counts
        /// decide the result.
        /// </summary>
        private bool DoCompareISignalGroupDefinition(ISignalGroupDefinition first, ISignalGroupDefinition second, bool deepCompare)
        {
            if (!CompareICompositeDataType(first, second, deepCompare, false))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseISignalGroupDefinition(ISignalGroupDefinition first, ISignalGroupDefinition second)
        {
            return CompareBaseISignalGroupDefinition2(first, second, true);
        }

        public bool CompareBaseISignalGroupDefinition2(ISignalGroupDefinition first, ISignalGroupDefinition second, bool deepCompare)
        {
            return CompareISignalGroupDefinition(first, second, deepCompare, true);
        }
        #endregion

        #region IPDUDefinition

        public bool CompareIPDUDefinition(IPDUDefinition first, IPDUDefinition second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIPDUDefinition(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// On top of the composite layer, the SignalGroups list is compared, one element at a time,
        /// with CompareBaseISignalGroupDefinition2.
        /// </summary>
        private bool DoCompareIPDUDefinition(IPDUDefinition first, IPDUDefinition second, bool deepCompare)
        {
            if (!CompareICompositeDataType(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareLists(first.SignalGroups, second.SignalGroups, CompareBaseISignalGroupDefinition2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIPDUDefinition(IPDUDefinition first, IPDUDefinition second)
        {
            return CompareBaseIPDUDefinition2(first, second, true);
        }

        public bool CompareBaseIPDUDefinition2(IPDUDefinition first, IPDUDefinition second, bool deepCompare)
        {
            return CompareIPDUDefinition(first, second, deepCompare, true);
        }
        #endregion

        #region IMemberPDU

        public bool CompareIMemberPDU(IMemberPDU first, IMemberPDU second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIMemberPDU(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The Definition reference is matched by path. Only in deep mode is it compared as a PDU
        /// definition, including its fields and signal-group definitions.
        /// </summary>
        private bool DoCompareIMemberPDU(IMemberPDU first, IMemberPDU second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!ComparePaths(first.Definition, second.Definition))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIPDUDefinition(first.Definition, second.Definition))
            {
                return false;
            }

            if (!CompareLists(first.AdditionalInfo, second.AdditionalInfo, CompareAdditionalInfoObjects))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIMemberPDU(IMemberPDU first, IMemberPDU second)
        {
            return CompareBaseIMemberPDU2(first, second, true);
        }

        public bool CompareBaseIMemberPDU2(IMemberPDU first, IMemberPDU second, bool deepCompare)
        {
            return CompareIMemberPDU(first, second, deepCompare, true);
        }
        #endregion

        #region IClass

        public bool CompareIClass(IClass first, IClass second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIClass(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// After the composite layer, Type is compared with !=. Then the Methods, PDUs and
        /// Properties lists follow, each with its own per-element comparer.
        /// </summary>
        private bool DoCompareIClass(IClass first, IClass second, bool deepCompare)
        {
            if (!CompareICompositeDataType(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.Type != second.Type)
            {
                return false;
            }

            if (!CompareLists(first.Methods, second.Methods, CompareBaseIMethod2))
            {
                return false;
            }

            if (!CompareLists(first.PDUs, second.PDUs, CompareBaseIMemberPDU2))
            {
                return false;
            }

            if (!CompareLists(first.Properties, second.Properties, CompareBaseIDataTypeProperty2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIClass(IClass first, IClass second)
        {
            return CompareBaseIClass2(first, second, true);
        }

        public bool CompareBaseIClass2(IClass first, IClass second, bool deepCompare)
        {
            return CompareIClass(first, second, deepCompare, true);
        }
        #endregion

        #region IEncoding

        /// <summary>
        /// The layer shared by textual and linear encoding entries. These entries have no Name
        /// check; only their bounds are compared here.
        /// </summary>
        public bool CompareIEncoding(IEncoding first, IEncoding second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIEncoding(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Each bound is optional. Two null bounds pass, a null first bound against a set second
        /// bound fails, and a set first bound is checked with its own Equals against the second.
        /// Example: equal lower bounds with upper bounds null and 10 fail at the upper-bound null
        /// test.
        /// </summary>
        private bool DoCompareIEncoding(IEncoding first, IEncoding second, bool deepCompare)
        {
            if ((first.LowerBound == null) && (second.LowerBound != null))
            {
                return false;
            }
            if (first.LowerBound != null && !first.LowerBound.Equals(second.LowerBound)) {
                return false;
            }

            if ((first.UpperBound == null) && (second.UpperBound != null))
            {
                return false;
            }
            if (first.UpperBound != null && !first.UpperBound.Equals(second.UpperBound)) {
                return false;
            }

            return true;
        }

        public bool CompareBaseIEncoding(IEncoding first, IEncoding second)
        {
            return CompareBaseIEncoding2(first, second, true);
        }

        /// <summary>
        /// Dispatcher over the two kinds of encoding entry. It never reaches the ITextualEncodings
        /// or ILinearEncodings containers.
        /// </summary>
        public bool CompareBaseIEncoding2(IEncoding first, IEncoding second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            if (first.GetType() != second.GetType())
            {
                return false;
            }

            if (first is ITextualEncoding)
            {
                return CompareITextualEncoding((ITextualEncoding)first, (ITextualEncoding)second, deepCompare, true);
            }

            if (first is ILinearEncoding)
            {
                return CompareILinearEncoding((ILinearEncoding)first, (ILinearEncoding)second, deepCompare, true);
            }

            return false;
        }
        #endregion

        #region ITextualEncoding

        public bool CompareITextualEncoding(ITextualEncoding first, ITextualEncoding second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareITextualEncoding(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Bounds are always compared, but TextualValue and DisplayValue only in deep mode.
        /// Example: two entries with the same bounds but different texts are equal when shallow and
        /// unequal when deep.
        /// </summary>
        private bool DoCompareITextualEncoding(ITextualEncoding first, ITextualEncoding second, bool deepCompare)
        {
            if (!CompareIEncoding(first, second, deepCompare, false))
            {
                return false;
            }

            if (deepCompare && first.TextualValue != second.TextualValue)
            {
                return false;
            }

            if (deepCompare && first.DisplayValue != second.DisplayValue)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseITextualEncoding(ITextualEncoding first, ITextualEncoding second)
        {
            return CompareBaseITextualEncoding2(first, second, true);
        }

        public bool CompareBaseITextualEncoding2(ITextualEncoding first, ITextualEncoding second, bool deepCompare)
        {
            return CompareITextualEncoding(first, second, deepCompare, true);
        }

        /// <summary>
        /// The container of textual entries. It is an IFunctionBusObject, so unlike its entries it
        /// has a Name and Comment check.
        /// </summary>
        public bool CompareITextualEncodings(ITextualEncodings first, ITextualEncodings second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareITextualEncodings(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Name and comment, then every entry through CompareBaseITextualEncoding2. The depth and
        /// caching of the entries are left to that comparer.
        /// </summary>
        private bool DoCompareITextualEncodings(ITextualEncodings first, ITextualEncodings second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareLists(first.Encodings, second.Encodings, CompareBaseITextualEncoding2))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always deep. IEncodings uses it once the textual container paths have matched.
        /// </summary>
        public bool CompareBaseITextualEncodings(ITextualEncodings first, ITextualEncodings second)
        {
            return CompareBaseITextualEncodings2(first, second, true);
        }

        public bool CompareBaseITextualEncodings2(ITextualEncodings first, ITextualEncodings second, bool deepCompare)
        {
            return CompareITextualEncodings(first, second, deepCompare, true);
        }
        #endregion

        #region ILinearEncoding

        public bool CompareILinearEncoding(ILinearEncoding first, ILinearEncoding second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareILinearEncoding(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Bounds are always compared; Factor, Offset and Unit only in deep mode, each with !=.
        /// Example: entries with equal bounds and factors 0.1 and 0.2 are equal when shallow and
        /// unequal when deep.
        /// </summary>
        private bool DoCompareILinearEncoding(ILinearEncoding first, ILinearEncoding second, bool deepCompare)
        {
            if (!CompareIEncoding(first, second, deepCompare, false))
            {
                return false;
            }

            if (deepCompare && first.Factor != second.Factor)
            {
                return false;
            }

            if (deepCompare && first.Offset != second.Offset)
            {
                return false;
            }

            if (deepCompare && first.Unit != second.Unit)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseILinearEncoding(ILinearEncoding first, ILinearEncoding second)
        {
            return CompareBaseILinearEncoding2(first, second, true);
        }

        public bool CompareBaseILinearEncoding2(ILinearEncoding first, ILinearEncoding second, bool deepCompare)
        {
            return CompareILinearEncoding(first, second, deepCompare, true);
        }

        /// <summary>
        /// The container of linear entries. It follows the same rules as the textual container.
        /// </summary>
        public bool CompareILinearEncodings(ILinearEncodings first, ILinearEncodings second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareILinearEncodings(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Name and comment, then every entry through CompareBaseILinearEncoding2.
        /// </summary>
        private bool DoCompareILinearEncodings(ILinearEncodings first, ILinearEncodings second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareLists(first.Encodings, second.Encodings, CompareBaseILinearEncoding2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseILinearEncodings(ILinearEncodings first, ILinearEncodings second)
        {
            return CompareBaseILinearEncodings2(first, second, true);
        }

        public bool CompareBaseILinearEncodings2(ILinearEncodings first, ILinearEncodings second, bool deepCompare)
        {
            return CompareILinearEncodings(first, second, deepCompare, true);
        }

        /// <summary>
        /// The pair of encoding containers held by numeric properties. DoCompareINumericProperties
        /// reaches it with deep and cache on.
        /// </summary>
        public bool CompareIEncodings(IEncodings first, IEncodings second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIEncodings(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// No name check. Each container's path must match first, and only in deep mode are its
        /// entries compared. The linear container is checked before the textual one.
        /// </summary>
        private bool DoCompareIEncodings(IEncodings first, IEncodings second, bool deepCompare)
        {
            if (!ComparePaths(first.LinearEncodings, second.LinearEncodings))
            {
                return false;
            }

            if (deepCompare && !CompareBaseILinearEncodings(first.LinearEncodings, second.LinearEncodings))
            {
                return false;
            }

            if (!ComparePaths(first.TextualEncodings, second.TextualEncodings))
            {
                return false;
            }

            if (deepCompare && !CompareBaseITextualEncodings(first.TextualEncodings, second.TextualEncodings))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIEncodings(IEncodings first, IEncodings second)
        {
            return CompareBaseIEncodings2(first, second, true);
        }

        public bool CompareBaseIEncodings2(IEncodings first, IEncodings second, bool deepCompare)
        {
            return CompareIEncodings(first, second, deepCompare, true);
        }
        #endregion

        #region IBitFieldElement

        public bool CompareIBitFieldElement(IBitFieldElement first, IBitFieldElement second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIBitFieldElement(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// A standalone element. Its four members are compared with != in the order TextualValue,
        /// DisplayValue, Value, Mask. deepCompare only decides caching in the wrapper.
        /// </summary>
        private bool DoCompareIBitFieldElement(IBitFieldElement first, IBitFieldElement second, bool deepCompare)
        {
            if (first.TextualValue != second.TextualValue)
            {
                return false;
            }

            if (first.DisplayValue != second.DisplayValue)
            {
                return false;
            }

            if (first.Value != second.Value)
            {
                return false;
            }

            if (first.Mask != second.Mask)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIBitFieldElement(IBitFieldElement first, IBitFieldElement second)
        {
            return CompareBaseIBitFieldElement2(first, second, true);
        }

        public bool CompareBaseIBitFieldElement2(IBitFieldElement first, IBitFieldElement second, bool deepCompare)
        {
            return CompareIBitFieldElement(first, second, deepCompare, true);
        }
        #endregion

        #region INumericProperties

        /// <summary>
        /// Numeric properties are reached only through CompareBaseINumericProperties from the
        /// semantic-type comparer, so in practice this wrapper always runs deep and cached.
        /// </summary>
        public bool CompareINumericProperties(INumericProperties first, INumericProperties second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareINumericProperties(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// MinValue and MaxValue follow the same optional-bound rule as the encoding bounds. Then
        /// come IsBoolean, both encoding pairs (always deep), and the bit-field element list.
        /// Example: equal ranges with IsBoolean true against false fail before any encoding is
        /// read.
        /// </summary>
        private bool DoCompareINumericProperties(INumericProperties first, INumericProperties second, bool deepCompare)
        {
            if ((first.MinValue == null) && (second.MinValue != null))
            {
                return false;
            }
            if (first.MinValue != null && !first.MinValue.Equals(second.MinValue)) {
                return false;
            }

            if ((first.MaxValue == null) && (second.MaxValue != null))
            {
                return false;
            }
            if (first.MaxValue != null && !first.MaxValue.Equals(second.MaxValue)) {
                return false;
            }

            if (first.IsBoolean != second.IsBoolean)
            {
                return false;
            }

            if (!CompareBaseIEncodings(first.RawToPhysEncodings, second.RawToPhysEncodings))
            {
                return false;
            }

            if (!CompareBaseIEncodings(first.ImplToPhysEncodings, second.ImplToPhysEncodings))
            {
                return false;
            }

            if (!CompareLists(first.BitFieldElements, second.BitFieldElements, CompareBaseIBitFieldElement2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseINumericProperties(INumericProperties first, INumericProperties second)
        {
            return CompareBaseINumericProperties2(first, second, true);
        }

        public bool CompareBaseINumericProperties2(INumericProperties first, INumericProperties second, bool deepCompare)
        {
            return CompareINumericProperties(first, second, deepCompare, true);
        }
        #endregion

        #region ISemanticDataType

        /// <summary>
        /// Nearly every DataType, KeyType, ValueType, Result and state member in this class arrives
        /// here through CompareBaseISemanticDataType, which always passes deep and cache on.
        /// Repeated comparisons of the same pair therefore go through the cache.
        /// </summary>
        public bool CompareISemanticDataType(ISemanticDataType first, ISemanticDataType second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareISemanticDataType(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// No name check. The referenced DataType is matched by path and, in deep mode, by its
        /// members. NumericProperties is always compared deeply, and RawValueDataType is handled
        /// like DataType. Example: two semantic types pointing at integer types with the same path
        /// that differ in IsSigned are equal when shallow and unequal when deep.
        /// </summary>
        private bool DoCompareISemanticDataType(ISemanticDataType first, ISemanticDataType second, bool deepCompare)
        {
            if (!ComparePaths(first.DataType, second.DataType))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIDataType(first.DataType, second.DataType))
            {
                return false;
            }

            if (!CompareBaseINumericProperties(first.NumericProperties, second.NumericProperties))
            {
                return false;
            }

            if (!ComparePaths(first.RawValueDataType, second.RawValueDataType))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIDataType(first.RawValueDataType, second.RawValueDataType))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseISemanticDataType(ISemanticDataType first, ISemanticDataType second)
        {
            return CompareBaseISemanticDataType2(first, second, true);
        }

        public bool CompareBaseISemanticDataType2(ISemanticDataType first, ISemanticDataType second, bool deepCompare)
        {
            return CompareISemanticDataType(first, second, deepCompare, true);
        }
        #endregion

        #region IProviderSpecificInfo

        public bool CompareIProviderSpecificInfo(IProviderSpecificInfo first, IProviderSpecificInfo second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }


            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIProviderSpecificInfo(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Compares ProviderType and then Creator with !=. No other member is read.
        /// </summary>
        private bool DoCompareIProviderSpecificInfo(IProviderSpecificInfo first, IProviderSpecificInfo second, bool deepCompare)
        {
            if (first.ProviderType != second.ProviderType)
            {
                return false;
            }

            if (first.Creator != second.Creator)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIProviderSpecificInfo(IProviderSpecificInfo first, IProviderSpecificInfo second)
        {
            return CompareBaseIProviderSpecificInfo2(first, second, true);
        }

        public bool CompareBaseIProviderSpecificInfo2(IProviderSpecificInfo first, IProviderSpecificInfo second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            if (first.GetType() != second.GetType())
            {
                return false;
            }

            return false;
        }
        #endregion

        #region IFunctionalEndPoint

        /// <summary>
        /// The layer shared by the five end-point kinds. Each of them calls it with checkCache
        /// false.
        /// </summary>
        public bool CompareIFunctionalEndPoint(IFunctionalEndPoint first, IFunctionalEndPoint second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIFunctionalEndPoint(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Order: name and comment, State, additional info, Provider, IsInTool, then IsActive.
        /// Example: two end points that differ only in IsActive pass every earlier check, including
        /// the additional info list, and fail last.
        /// </summary>
        private bool DoCompareIFunctionalEndPoint(IFunctionalEndPoint first, IFunctionalEndPoint second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.State != second.State)
            {
                return false;
            }

            if (!CompareLists(first.AdditionalInfo, second.AdditionalInfo, CompareAdditionalInfoObjects))
            {
                return false;
            }

            if (first.Provider != second.Provider)
            {
                return false;
            }

            if (first.IsInTool != second.IsInTool)
            {
                return false;
            }

            if (first.IsActive != second.IsActive)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIFunctionalEndPoint(IFunctionalEndPoint first, IFunctionalEndPoint second)
        {
            return CompareBaseIFunctionalEndPoint2(first, second, true);
        }

        /// <summary>
        /// Dispatcher for end points of unknown kind. It compares elements of SourceFEPs,
        /// TargetFEPs and AssignedFEPs, and, through its two-argument form, the end points of
        /// bindings and of end-point mappings.
        /// </summary>
        public bool CompareBaseIFunctionalEndPoint2(IFunctionalEndPoint first, IFunctionalEndPoint second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            if (first.GetType() != second.GetType())
            {
                return false;
            }

            if (first is IPDUFEP)
            {
                return CompareIPDUFEP((IPDUFEP)first, (IPDUFEP)second, deepCompare, true);
            }

            if (first is IServiceFEP)
            {
                return CompareIServiceFEP((IServiceFEP)first, (IServiceFEP)second, deepCompare, true);
            }

            if (first is IFieldFEP)
            {
                return CompareIFieldFEP((IFieldFEP)first, (IFieldFEP)second, deepCompare, true);
            }

            if (first is ISignalFEP)
            {
                return CompareISignalFEP((ISignalFEP)first, (ISignalFEP)second, deepCompare, true);
            }

            if (first is IFunctionFEP)
            {
                return CompareIFunctionFEP((IFunctionFEP)first, (IFunctionFEP)second, deepCompare, true);
            }

            return false;
        }
        #endregion

        #region IPDUFEP

        public bool CompareIPDUFEP(IPDUFEP first, IPDUFEP second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIPDUFEP(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// On top of the end-point layer it adds DataType (always deep),
        /// SignalTxValueRepresentation and the InitialValues list.
        /// </summary>
        private bool DoCompareIPDUFEP(IPDUFEP first, IPDUFEP second, bool deepCompare)
        {
            if (!CompareIFunctionalEndPoint(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.DataType, second.DataType))
            {
                return false;
            }

            if (first.SignalTxValueRepresentation != second.SignalTxValueRepresentation)
            {
                return false;
            }

            if (!CompareLists(first.InitialValues, second.InitialValues, CompareBaseIInitialValue2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIPDUFEP(IPDUFEP first, IPDUFEP second)
        {
            return CompareBaseIPDUFEP2(first, second, true);
        }

        public bool CompareBaseIPDUFEP2(IPDUFEP first, IPDUFEP second, bool deepCompare)
        {
            return CompareIPDUFEP(first, second, deepCompare, true);
        }
        #endregion

        #region IServiceFEP

        public bool CompareIServiceFEP(IServiceFEP first, IServiceFEP second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIServiceFEP(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds four value-representation settings and three SDModel flags, all compared with !=.
        /// No referenced object is followed, so depth matters here only through caching.
        /// </summary>
        private bool DoCompareIServiceFEP(IServiceFEP first, IServiceFEP second, bool deepCompare)
        {
            if (!CompareIFunctionalEndPoint(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.InParamsValueRepresentation != second.InParamsValueRepresentation)
            {
                return false;
            }

            if (first.OutParamsValueRepresentation != second.OutParamsValueRepresentation)
            {
                return false;
            }

            if (first.DefaultParamsValueRepresentation != second.DefaultParamsValueRepresentation)
            {
                return false;
            }

            if (first.TxValueRepresentation != second.TxValueRepresentation)
            {
                return false;
            }

            if (first.SDModelActive != second.SDModelActive)
            {
                return false;
            }

            if (first.SDModelProvideServiceAtMeasurementStart != second.SDModelProvideServiceAtMeasurementStart)
            {
                return false;
            }

            if (first.InheritSDModelParameters != second.InheritSDModelParameters)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIServiceFEP(IServiceFEP first, IServiceFEP second)
        {
            return CompareBaseIServiceFEP2(first, second, true);
        }

        public bool CompareBaseIServiceFEP2(IServiceFEP first, IServiceFEP second, bool deepCompare)
        {
            return CompareIServiceFEP(first, second, deepCompare, true);
        }
        #endregion

        #region IClientServerModelData

        /// <summary>
        /// Reached from ports through CompareBaseIClientServerModelData and from the
        /// ClientServerModelData list of a service through CompareBaseIClientServerModelData2.
        /// </summary>
        public bool CompareIClientServerModelData(IClientServerModelData first, IClientServerModelData second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIClientServerModelData(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// No name check. The client end point and then the server end point are matched by path,
        /// and each is followed only in deep mode through CompareBaseIServiceFEP. Then come the two
        /// SDModel flags and the additional info list.
        /// </summary>
        private bool DoCompareIClientServerModelData(IClientServerModelData first, IClientServerModelData second, bool deepCompare)
        {
            if (!ComparePaths(first.ClientFEP, second.ClientFEP))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIServiceFEP(first.ClientFEP, second.ClientFEP))
            {
                return false;
            }

            if (!ComparePaths(first.ServerFEP, second.ServerFEP))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIServiceFEP(first.ServerFEP, second.ServerFEP))
            {
                return false;
            }

            if (first.SDModelActive != second.SDModelActive)
            {
                return false;
            }

            if (first.SDModelRequestServiceAtMeasurementStart != second.SDModelRequestServiceAtMeasurementStart)
            {
                return false;
            }

            if (!CompareLists(first.AdditionalInfo, second.AdditionalInfo, CompareAdditionalInfoObjects))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIClientServerModelData(IClientServerModelData first, IClientServerModelData second)
        {
            return CompareBaseIClientServerModelData2(first, second, true);
        }

        public bool CompareBaseIClientServerModelData2(IClientServerModelData first, IClientServerModelData second, bool deepCompare)
        {
            return CompareIClientServerModelData(first, second, deepCompare, true);
        }
        #endregion

        #region IFieldFEP

        public bool CompareIFieldFEP(IFieldFEP first, IFieldFEP second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIFieldFEP(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The same four representations as a service end point, without the SDModel flags,
        /// followed by the InitialValues list.
        /// </summary>
        private bool DoCompareIFieldFEP(IFieldFEP first, IFieldFEP second, bool deepCompare)
        {
            if (!CompareIFunctionalEndPoint(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.InParamsValueRepresentation != second.InParamsValueRepresentation)
            {
                return false;
            }

            if (first.OutParamsValueRepresentation != second.OutParamsValueRepresentation)
            {
                return false;
            }

            if (first.DefaultParamsValueRepresentation != second.DefaultParamsValueRepresentation)
            {
                return false;
            }

            if (first.TxValueRepresentation != second.TxValueRepresentation)
            {
                return false;
            }

            if (!CompareLists(first.InitialValues, second.InitialValues, CompareBaseIInitialValue2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIFieldFEP(IFieldFEP first, IFieldFEP second)
        {
            return CompareBaseIFieldFEP2(first, second, true);
        }

        public bool CompareBaseIFieldFEP2(IFieldFEP first, IFieldFEP second, bool deepCompare)
        {
            return CompareIFieldFEP(first, second, deepCompare, true);
        }
        #endregion

        #region ISignalFEP

        public bool CompareISignalFEP(ISignalFEP first, ISignalFEP second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareISignalFEP(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// DataType is always compared deeply. InitialValues is checked before
        /// TxValueRepresentation, so a representation mismatch is found only after the list has
        /// matched.
        /// </summary>
        private bool DoCompareISignalFEP(ISignalFEP first, ISignalFEP second, bool deepCompare)
        {
            if (!CompareIFunctionalEndPoint(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.DataType, second.DataType))
            {
                return false;
            }

            if (!CompareLists(first.InitialValues, second.InitialValues, CompareBaseIInitialValue2))
            {
                return false;
            }

            if (first.TxValueRepresentation != second.TxValueRepresentation)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseISignalFEP(ISignalFEP first, ISignalFEP second)
        {
            return CompareBaseISignalFEP2(first, second, true);
        }

        public bool CompareBaseISignalFEP2(ISignalFEP first, ISignalFEP second, bool deepCompare)
        {
            return CompareISignalFEP(first, second, deepCompare, true);
        }
        #endregion

        #region IFunctionFEP

        public bool CompareIFunctionFEP(IFunctionFEP first, IFunctionFEP second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIFunctionFEP(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The prototype is matched by path and followed only in deep mode. InitialDefaultValues
        /// and three parameter representations follow; a function end point has no
        /// TxValueRepresentation check.
        /// </summary>
        private bool DoCompareIFunctionFEP(IFunctionFEP first, IFunctionFEP second, bool deepCompare)
        {
            if (!CompareIFunctionalEndPoint(first, second, deepCompare, false))
            {
                return false;
            }

            if (!ComparePaths(first.Prototype, second.Prototype))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIFunctionPrototype(first.Prototype, second.Prototype))
            {
                return false;
            }

            if (!CompareLists(first.InitialDefaultValues, second.InitialDefaultValues, CompareBaseIInitialValue2))
            {
                return false;
            }

            if (first.InParamsValueRepresentation != second.InParamsValueRepresentation)
            {
                return false;
            }

            if (first.OutParamsValueRepresentation != second.OutParamsValueRepresentation)
            {
                return false;
            }

            if (first.DefaultParamsValueRepresentation != second.DefaultParamsValueRepresentation)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIFunctionFEP(IFunctionFEP first, IFunctionFEP second)
        {
            return CompareBaseIFunctionFEP2(first, second, true);
        }

        public bool CompareBaseIFunctionFEP2(IFunctionFEP first, IFunctionFEP second, bool deepCompare)
        {
            return CompareIFunctionFEP(first, second, deepCompare, true);
        }
        #endregion

        #region IAbstractTiming

        /// <summary>
        /// The layer shared by simple and PDU timings.
        /// </summary>
        public bool CompareIAbstractTiming(IAbstractTiming first, IAbstractTiming second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIAbstractTiming(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// After name and comment, three timing values are compared with !=: CycleTime,
        /// MinimumDelay, then CyclicStartDelay.
        /// </summary>
        private bool DoCompareIAbstractTiming(IAbstractTiming first, IAbstractTiming second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.CycleTime != second.CycleTime)
            {
                return false;
            }

            if (first.MinimumDelay != second.MinimumDelay)
            {
                return false;
            }

            if (first.CyclicStartDelay != second.CyclicStartDelay)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIAbstractTiming(IAbstractTiming first, IAbstractTiming second)
        {
            return CompareBaseIAbstractTiming2(first, second, true);
        }

        /// <summary>
        /// Dispatcher over the two timing kinds. It compares elements of INamespace.Timings and,
        /// through CompareBaseIAbstractTiming, the Timing of a timing mapping.
        /// </summary>
        public bool CompareBaseIAbstractTiming2(IAbstractTiming first, IAbstractTiming second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            if (first.GetType() != second.GetType())
            {
                return false;
            }

            if (first is ISimpleTiming)
            {
                return CompareISimpleTiming((ISimpleTiming)first, (ISimpleTiming)second, deepCompare, true);
            }

            if (first is IPDUTiming)
            {
                return CompareIPDUTiming((IPDUTiming)first, (IPDUTiming)second, deepCompare, true);
            }

            return false;
        }
        #endregion

        #region ISimpleTiming

        public bool CompareISimpleTiming(ISimpleTiming first, ISimpleTiming second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareISimpleTiming(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Simple timings add nothing beyond the abstract timing layer.
        /// </summary>
        private bool DoCompareISimpleTiming(ISimpleTiming first, ISimpleTiming second, bool deepCompare)
        {
            if (!CompareIAbstractTiming(first, second, deepCompare, false))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseISimpleTiming(ISimpleTiming first, ISimpleTiming second)
        {
            return CompareBaseISimpleTiming2(first, second, true);
        }

        public bool CompareBaseISimpleTiming2(ISimpleTiming first, ISimpleTiming second, bool deepCompare)
        {
            return CompareISimpleTiming(first, second, deepCompare, true);
        }
        #endregion

        #region ITimingCondition

        public bool CompareITimingCondition(ITimingCondition first, ITimingCondition second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareITimingCondition(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Reports every non-null pair as equal. Two conditions can differ only through the null
        /// checks in the wrapper and the class check in CompareBaseITimingCondition2.
        /// </summary>
        private bool DoCompareITimingCondition(ITimingCondition first, ITimingCondition second, bool deepCompare)
        {
            return true;
        }

        public bool CompareBaseITimingCondition(ITimingCondition first, ITimingCondition second)
        {
            return CompareBaseITimingCondition2(first, second, true);
        }

        /// <summary>
        /// Only ITransmissionModeCondition is dispatched. Any other condition class returns false
        /// once both sides are non-null and share a class.
        /// </summary>
        public bool CompareBaseITimingCondition2(ITimingCondition first, ITimingCondition second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            if (first.GetType() != second.GetType())
            {
                return false;
            }

            if (first is ITransmissionModeCondition)
            {
                return CompareITransmissionModeCondition((ITransmissionModeCondition)first, (ITransmissionModeCondition)second, deepCompare, true);
            }

            return false;
        }
        #endregion

        #region ITransmissionModeCondition

        public bool CompareITransmissionModeCondition(ITransmissionModeCondition first, ITransmissionModeCondition second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }


            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareITransmissionModeCondition(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The base layer adds nothing beyond the null handling already done, so the result rests
        /// on the members compared after it with !=, starting with Signal and DataFilterType.
        /// </summary>
        private bool DoCompareITransmissionModeCondition(ITransmissionModeCondition first, ITransmissionModeCondition second, bool deepCompare)
        {
            if (!CompareITimingCondition(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.Signal != second.Signal)
            {
                return false;
            }

            if (first.DataFilterType != second.DataFilterType)
            {
                return false;
            }

            if (first.Mask != second.Mask)
            {
                return false;
            }

            if (first.Max != second.Max)
            {
                return false;
            }

            if (first.Min != second.Min)
            {
                return false;
            }

            if (first.Offset != second.Offset)
            {
                return false;
            }

            if (first.Period != second.Period)
            {
                return false;
            }

            if (first.X != second.X)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseITransmissionModeCondition(ITransmissionModeCondition first, ITransmissionModeCondition second)
        {
            return CompareBaseITransmissionModeCondition2(first, second, true);
        }

        public bool CompareBaseITransmissionModeCondition2(ITransmissionModeCondition first, ITransmissionModeCondition second, bool deepCompare)
        {
            return CompareITransmissionModeCondition(first, second, deepCompare, true);
        }
        #endregion

        #region ITimingTimeRange

        /// <summary>
        /// Reached through CompareBaseITimingTimeRange from cyclic and event-controlled timings,
        /// with deep and cache on.
        /// </summary>
        public bool CompareITimingTimeRange(ITimingTimeRange first, ITimingTimeRange second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareITimingTimeRange(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// A standalone record. AbsoluteTolerance, RelativeTolerance and Value are compared in that
        /// order with !=.
        /// </summary>
        private bool DoCompareITimingTimeRange(ITimingTimeRange first, ITimingTimeRange second, bool deepCompare)
        {
            if (first.AbsoluteTolerance != second.AbsoluteTolerance)
            {
                return false;
            }

            if (first.RelativeTolerance != second.RelativeTolerance)
            {
                return false;
            }

            if (first.Value != second.Value)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseITimingTimeRange(ITimingTimeRange first, ITimingTimeRange second)
        {
            return CompareBaseITimingTimeRange2(first, second, true);
        }

        public bool CompareBaseITimingTimeRange2(ITimingTimeRange first, ITimingTimeRange second, bool deepCompare)
        {
            return CompareITimingTimeRange(first, second, deepCompare, true);
        }
        #endregion

        #region ICyclicTiming

        public bool CompareICyclicTiming(ICyclicTiming first, ICyclicTiming second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareICyclicTiming(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The Offset range is compared before the Period range, each in full. A null range matches
        /// only another null range.
        /// </summary>
        private bool DoCompareICyclicTiming(ICyclicTiming first, ICyclicTiming second, bool deepCompare)
        {
            if (!CompareBaseITimingTimeRange(first.Offset, second.Offset))
            {
                return false;
            }

            if (!CompareBaseITimingTimeRange(first.Period, second.Period))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseICyclicTiming(ICyclicTiming first, ICyclicTiming second)
        {
            return CompareBaseICyclicTiming2(first, second, true);
        }

        public bool CompareBaseICyclicTiming2(ICyclicTiming first, ICyclicTiming second, bool deepCompare)
        {
            return CompareICyclicTiming(first, second, deepCompare, true);
        }
        #endregion

        #region IEventControlledTiming

        public bool CompareIEventControlledTiming(IEventControlledTiming first, IEventControlledTiming second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIEventControlledTiming(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// NumberOfRepetitions is checked before the Period range, so a mismatch in the count skips
        /// the range comparison entirely.
        /// </summary>
        private bool DoCompareIEventControlledTiming(IEventControlledTiming first, IEventControlledTiming second, bool deepCompare)
        {
            if (first.NumberOfRepetitions != second.NumberOfRepetitions)
            {
                return false;
            }

            if (!CompareBaseITimingTimeRange(first.Period, second.Period))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIEventControlledTiming(IEventControlledTiming first, IEventControlledTiming second)
        {
            return CompareBaseIEventControlledTiming2(first, second, true);
        }

        public bool CompareBaseIEventControlledTiming2(IEventControlledTiming first, IEventControlledTiming second, bool deepCompare)
        {
            return CompareIEventControlledTiming(first, second, deepCompare, true);
        }
        #endregion

        #region ITransmissionModeTiming

        public bool CompareITransmissionModeTiming(ITransmissionModeTiming first, ITransmissionModeTiming second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareITransmissionModeTiming(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The cyclic part and then the event-controlled part are each compared in full. Either
        /// part may be null, as long as it is null on both sides.
        /// </summary>
        private bool DoCompareITransmissionModeTiming(ITransmissionModeTiming first, ITransmissionModeTiming second, bool deepCompare)
        {
            if (!CompareBaseICyclicTiming(first.CyclicTiming, second.CyclicTiming))
            {
                return false;
            }

            if (!CompareBaseIEventControlledTiming(first.EventControlledTiming, second.EventControlledTiming))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseITransmissionModeTiming(ITransmissionModeTiming first, ITransmissionModeTiming second)
        {
            return CompareBaseITransmissionModeTiming2(first, second, true);
        }

        public bool CompareBaseITransmissionModeTiming2(ITransmissionModeTiming first, ITransmissionModeTiming second, bool deepCompare)
        {
            return CompareITransmissionModeTiming(first, second, deepCompare, true);
        }
        #endregion

        #region IPDUTiming

        public bool CompareIPDUTiming(IPDUTiming first, IPDUTiming second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIPDUTiming(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// After the abstract layer, the timing for transmission mode true is compared before the
        /// timing for mode false, both in full regardless of depth.
        /// </summary>
        private bool DoCompareIPDUTiming(IPDUTiming first, IPDUTiming second, bool deepCompare)
        {
            if (!CompareIAbstractTiming(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseITransmissionModeTiming(first.TransmissionModeTrueTiming, second.TransmissionModeTrueTiming))
            {
                return false;
            }

            if (!CompareBaseITransmissionModeTiming(first.TransmissionModeFalseTiming, second.TransmissionModeFalseTiming))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIPDUTiming(IPDUTiming first, IPDUTiming second)
        {
            return CompareBaseIPDUTiming2(first, second, true);
        }

        public bool CompareBaseIPDUTiming2(IPDUTiming first, IPDUTiming second, bool deepCompare)
        {
            return CompareIPDUTiming(first, second, deepCompare, true);
        }
        #endregion

        #region ICOTimingMapping

        public bool CompareICOTimingMapping(ICOTimingMapping first, ICOTimingMapping second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareICOTimingMapping(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// No name check. IsActive comes first, then the Timing by path, followed deeply only in
        /// deep mode through the timing dispatcher, which also requires matching timing classes.
        /// The conditions list comes last.
        /// </summary>
        private bool DoCompareICOTimingMapping(ICOTimingMapping first, ICOTimingMapping second, bool deepCompare)
        {
            if (first.IsActive != second.IsActive)
            {
                return false;
            }

            if (!ComparePaths(first.Timing, second.Timing))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIAbstractTiming(first.Timing, second.Timing))
            {
                return false;
            }

            if (!CompareLists(first.TimingConditions, second.TimingConditions, CompareBaseITimingCondition2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseICOTimingMapping(ICOTimingMapping first, ICOTimingMapping second)
        {
            return CompareBaseICOTimingMapping2(first, second, true);
        }

        public bool CompareBaseICOTimingMapping2(ICOTimingMapping first, ICOTimingMapping second, bool deepCompare)
        {
            return CompareICOTimingMapping(first, second, deepCompare, true);
        }
        #endregion

        #region ITimings

        public bool CompareITimings(ITimings first, ITimings second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareITimings(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Two timing sets are equal exactly when their AllTimings lists match under
        /// CompareBaseICOTimingMapping2.
        /// </summary>
        private bool DoCompareITimings(ITimings first, ITimings second, bool deepCompare)
        {
            if (!CompareLists(first.AllTimings, second.AllTimings, CompareBaseICOTimingMapping2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseITimings(ITimings first, ITimings second)
        {
            return CompareBaseITimings2(first, second, true);
        }

        public bool CompareBaseITimings2(ITimings first, ITimings second, bool deepCompare)
        {
            return CompareITimings(first, second, deepCompare, true);
        }
        #endregion

        #region ICommunicationObject

        public bool CompareICommunicationObject(ICommunicationObject first, ICommunicationObject second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareICommunicationObject(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The layer shared by PDUs, signals, functions, fields and services. After name and
        /// comment it compares UsageType, CommunicationType, Provider, additional info, the source
        /// and target end-point lists, Timings (always deep), then HasDynamicFEPs and IsHidden.
        /// </summary>
        private bool DoCompareICommunicationObject(ICommunicationObject first, ICommunicationObject second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.UsageType != second.UsageType)
            {
                return false;
            }

            if (first.CommunicationType != second.CommunicationType)
            {
                return false;
            }

            if (first.Provider != second.Provider)
            {
                return false;
            }

            if (!CompareLists(first.AdditionalInfo, second.AdditionalInfo, CompareAdditionalInfoObjects))
            {
                return false;
            }

            if (!CompareLists(first.SourceFEPs, second.SourceFEPs, CompareBaseIFunctionalEndPoint2))
            {
                return false;
            }

            if (!CompareLists(first.TargetFEPs, second.TargetFEPs, CompareBaseIFunctionalEndPoint2))
            {
                return false;
            }

            if (!CompareBaseITimings(first.Timings, second.Timings))
            {
                return false;
            }

            if (first.HasDynamicFEPs != second.HasDynamicFEPs)
            {
                return false;
            }

            if (first.IsHidden != second.IsHidden)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseICommunicationObject(ICommunicationObject first, ICommunicationObject second)
        {
            return CompareBaseICommunicationObject2(first, second, true);
        }

        /// <summary>
        /// Dispatcher over the five communication kinds. It compares elements of
        /// INamespace.CommunicationObjects and, through CompareBaseICommunicationObject, the object
        /// a binding refers to.
        /// </summary>
        public bool CompareBaseICommunicationObject2(ICommunicationObject first, ICommunicationObject second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            if (first.GetType() != second.GetType())
            {
                return false;
            }

            if (first is IPDU)
            {
                return CompareIPDU((IPDU)first, (IPDU)second, deepCompare, true);
            }

            if (first is ISignal)
            {
                return CompareISignal((ISignal)first, (ISignal)second, deepCompare, true);
            }

            if (first is IFunction)
            {
                return CompareIFunction((IFunction)first, (IFunction)second, deepCompare, true);
            }

            if (first is ICOField)
            {
                return CompareICOField((ICOField)first, (ICOField)second, deepCompare, true);
            }

            if (first is IService)
            {
                return CompareIService((IService)first, (IService)second, deepCompare, true);
            }

            return false;
        }
        #endregion

        #region IPort

        public bool CompareIPort(IPort first, IPort second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIPort(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The port index and three flags are compared with !=. The client-server model data is
        /// then compared in full, even when this call is shallow.
        /// </summary>
        private bool DoCompareIPort(IPort first, IPort second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.PortIndex != second.PortIndex)
            {
                return false;
            }

            if (first.IsCollectionPort != second.IsCollectionPort)
            {
                return false;
            }

            if (first.IsSourcePort != second.IsSourcePort)
            {
                return false;
            }

            if (first.HasValueEntity != second.HasValueEntity)
            {
                return false;
            }

            if (!CompareBaseIClientServerModelData(first.ClientServerModelData, second.ClientServerModelData))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIPort(IPort first, IPort second)
        {
            return CompareBaseIPort2(first, second, true);
        }

        public bool CompareBaseIPort2(IPort first, IPort second, bool deepCompare)
        {
            return CompareIPort(first, second, deepCompare, true);
        }
        #endregion

        #region ILibraryPart

        public bool CompareILibraryPart(ILibraryPart first, ILibraryPart second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareILibraryPart(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// After name and comment, six members are compared with != in order, from FilePath to
        /// OriginSourceID. No referenced object is followed.
        /// </summary>
        private bool DoCompareILibraryPart(ILibraryPart first, ILibraryPart second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (first.FilePath != second.FilePath)
            {
                return false;
            }

            if (first.PartContent != second.PartContent)
            {
                return false;
            }

            if (first.Version != second.Version)
            {
                return false;
            }

            if (first.ProviderType != second.ProviderType)
            {
                return false;
            }

            if (first.SkipValidation != second.SkipValidation)
            {
                return false;
            }

            if (first.OriginSourceID != second.OriginSourceID)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseILibraryPart(ILibraryPart first, ILibraryPart second)
        {
            return CompareBaseILibraryPart2(first, second, true);
        }

        public bool CompareBaseILibraryPart2(ILibraryPart first, ILibraryPart second, bool deepCompare)
        {
            return CompareILibraryPart(first, second, deepCompare, true);
        }
        #endregion

        #region IBindings

        public bool CompareIBindings(IBindings first, IBindings second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIBindings(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Two binding sets are equal exactly when their AllBindings lists match under
        /// CompareBaseIBinding2.
        /// </summary>
        private bool DoCompareIBindings(IBindings first, IBindings second, bool deepCompare)
        {
            if (!CompareLists(first.AllBindings, second.AllBindings, CompareBaseIBinding2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIBindings(IBindings first, IBindings second)
        {
            return CompareBaseIBindings2(first, second, true);
        }

        public bool CompareBaseIBindings2(IBindings first, IBindings second, bool deepCompare)
        {
            return CompareIBindings(first, second, deepCompare, true);
        }
        #endregion

        #region IBinding

        public bool CompareIBinding(IBinding first, IBinding second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIBinding(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Provider, the end points' members, AdditionalInfo and IsActive count only in deep mode.
        /// Shallow mode keeps Type, both end-point names, the communication object's path and
        /// IsCallReturnBinding. Example: two bindings that match in all of those but where one is
        /// inactive are equal when shallow and unequal when deep.
        /// </summary>
        private bool DoCompareIBinding(IBinding first, IBinding second, bool deepCompare)
        {
            if (deepCompare && first.Provider != second.Provider)
            {
                return false;
            }

            if (first.Type != second.Type)
            {
                return false;
            }

            if (!CompareNames(first.SourceFEP, second.SourceFEP, obj => obj.Name))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIFunctionalEndPoint(first.SourceFEP, second.SourceFEP))
            {
                return false;
            }

            if (!CompareNames(first.TargetFEP, second.TargetFEP, obj => obj.Name))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIFunctionalEndPoint(first.TargetFEP, second.TargetFEP))
            {
                return false;
            }

            // Here AdditionalInfo is a single value, not a list, and it is passed directly to
            // CompareAdditionalInfoObjects together with deepCompare.
            if (deepCompare && !CompareAdditionalInfoObjects(first.AdditionalInfo, second.AdditionalInfo, deepCompare))
            {
                return false;
            }

            if (deepCompare && first.IsActive != second.IsActive)
            {
                return false;
            }

            if (!ComparePaths(first.CommunicationObject, second.CommunicationObject))
            {
                return false;
            }

            if (deepCompare && !CompareBaseICommunicationObject(first.CommunicationObject, second.CommunicationObject))
            {
                return false;
            }

            if (first.IsCallReturnBinding != second.IsCallReturnBinding)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIBinding(IBinding first, IBinding second)
        {
            return CompareBaseIBinding2(first, second, true);
        }

        public bool CompareBaseIBinding2(IBinding first, IBinding second, bool deepCompare)
        {
            return CompareIBinding(first, second, deepCompare, true);
        }
        #endregion

        #region IInitialValue

        public bool CompareIInitialValue(IInitialValue first, IInitialValue second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIInitialValue(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// MemberPath is always compared. Value is compared only in deep mode, using the
        /// optional-value rule of the encoding bounds: two nulls pass, and a null first value
        /// against a set second value fails.
        /// </summary>
        private bool DoCompareIInitialValue(IInitialValue first, IInitialValue second, bool deepCompare)
        {
            if (first.MemberPath != second.MemberPath)
            {
                return false;
            }

            if (deepCompare)
            {
                if ((first.Value == null) && (second.Value != null))
                {
                    return false;
                }
                if (first.Value != null && !first.Value.Equals(second.Value)) {
                    return false;
                }
            }

            return true;
        }

        public bool CompareBaseIInitialValue(IInitialValue first, IInitialValue second)
        {
            return CompareBaseIInitialValue2(first, second, true);
        }

        public bool CompareBaseIInitialValue2(IInitialValue first, IInitialValue second, bool deepCompare)
        {
            return CompareIInitialValue(first, second, deepCompare, true);
        }
        #endregion

        #region ISignalGroup

        public bool CompareISignalGroup(ISignalGroup first, ISignalGroup second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareISignalGroup(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Signal groups are matched on name and comment alone.
        /// </summary>
        private bool DoCompareISignalGroup(ISignalGroup first, ISignalGroup second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseISignalGroup(ISignalGroup first, ISignalGroup second)
        {
            return CompareBaseISignalGroup2(first, second, true);
        }

        public bool CompareBaseISignalGroup2(ISignalGroup first, ISignalGroup second, bool deepCompare)
        {
            return CompareISignalGroup(first, second, deepCompare, true);
        }
        #endregion

        #region IPDU

        public bool CompareIPDU(IPDU first, IPDU second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIPDU(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// After the communication layer: DataType (always deep), IsBindingOnly,
        /// SignalTxValueRepresentation, InitialValues, then SignalGroups, each group compared by
        /// name and comment.
        /// </summary>
        private bool DoCompareIPDU(IPDU first, IPDU second, bool deepCompare)
        {
            if (!CompareICommunicationObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.DataType, second.DataType))
            {
                return false;
            }

            if (first.IsBindingOnly != second.IsBindingOnly)
            {
                return false;
            }

            if (first.SignalTxValueRepresentation != second.SignalTxValueRepresentation)
            {
                return false;
            }

            if (!CompareLists(first.InitialValues, second.InitialValues, CompareBaseIInitialValue2))
            {
                return false;
            }

            if (!CompareLists(first.SignalGroups, second.SignalGroups, CompareBaseISignalGroup2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIPDU(IPDU first, IPDU second)
        {
            return CompareBaseIPDU2(first, second, true);
        }

        public bool CompareBaseIPDU2(IPDU first, IPDU second, bool deepCompare)
        {
            return CompareIPDU(first, second, deepCompare, true);
        }
        #endregion

        #region IFEPMapping

        public bool CompareIFEPMapping(IFEPMapping first, IFEPMapping second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIFEPMapping(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// No name check. Each end point is matched by path and followed through the end-point
        /// dispatcher only in deep mode, the first end point before the second.
        /// </summary>
        private bool DoCompareIFEPMapping(IFEPMapping first, IFEPMapping second, bool deepCompare)
        {
            if (!ComparePaths(first.FirstFEP, second.FirstFEP))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIFunctionalEndPoint(first.FirstFEP, second.FirstFEP))
            {
                return false;
            }

            if (!ComparePaths(first.SecondFEP, second.SecondFEP))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIFunctionalEndPoint(first.SecondFEP, second.SecondFEP))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIFEPMapping(IFEPMapping first, IFEPMapping second)
        {
            return CompareBaseIFEPMapping2(first, second, true);
        }

        public bool CompareBaseIFEPMapping2(IFEPMapping first, IFEPMapping second, bool deepCompare)
        {
            return CompareIFEPMapping(first, second, deepCompare, true);
        }
        #endregion

        #region ICOPDUMapping

        public bool CompareICOPDUMapping(ICOPDUMapping first, ICOPDUMapping second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareICOPDUMapping(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The PDU by path, and by its members in deep mode. Then Provider and additional info, the
        /// DataTypeField by path and by its members in deep mode, and finally the FEPMappings list.
        /// </summary>
        private bool DoCompareICOPDUMapping(ICOPDUMapping first, ICOPDUMapping second, bool deepCompare)
        {
            if (!ComparePaths(first.PDU, second.PDU))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIPDU(first.PDU, second.PDU))
            {
                return false;
            }

            if (first.Provider != second.Provider)
            {
                return false;
            }

            if (!CompareLists(first.AdditionalInfo, second.AdditionalInfo, CompareAdditionalInfoObjects))
            {
                return false;
            }

            if (!ComparePaths(first.DataTypeField, second.DataTypeField))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIDataTypeField(first.DataTypeField, second.DataTypeField))
            {
                return false;
            }

            if (!CompareLists(first.FEPMappings, second.FEPMappings, CompareBaseIFEPMapping2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseICOPDUMapping(ICOPDUMapping first, ICOPDUMapping second)
        {
            return CompareBaseICOPDUMapping2(first, second, true);
        }

        public bool CompareBaseICOPDUMapping2(ICOPDUMapping first, ICOPDUMapping second, bool deepCompare)
        {
            return CompareICOPDUMapping(first, second, deepCompare, true);
        }
        #endregion

        #region ISignal

        public bool CompareISignal(ISignal first, ISignal second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareISignal(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// After the communication layer: DataType (always deep), InitialValues, PDUMappings,
        /// TxValueRepresentation, then FEPMappings.
        /// </summary>
        private bool DoCompareISignal(ISignal first, ISignal second, bool deepCompare)
        {
            if (!CompareICommunicationObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.DataType, second.DataType))
            {
                return false;
            }

            if (!CompareLists(first.InitialValues, second.InitialValues, CompareBaseIInitialValue2))
            {
                return false;
            }

            if (!CompareLists(first.PDUMappings, second.PDUMappings, CompareBaseICOPDUMapping2))
            {
                return false;
            }

            if (first.TxValueRepresentation != second.TxValueRepresentation)
            {
                return false;
            }

            if (!CompareLists(first.FEPMappings, second.FEPMappings, CompareBaseIFEPMapping2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseISignal(ISignal first, ISignal second)
        {
            return CompareBaseISignal2(first, second, true);
        }

        public bool CompareBaseISignal2(ISignal first, ISignal second, bool deepCompare)
        {
            return CompareISignal(first, second, deepCompare, true);
        }
        #endregion

        #region IFunction

        public bool CompareIFunction(IFunction first, IFunction second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIFunction(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The prototype by path, with its members only in deep mode. Then InitialDefaultValues,
        /// both parameter mappings compared in full even when shallow, and three representations.
        /// </summary>
        private bool DoCompareIFunction(IFunction first, IFunction second, bool deepCompare)
        {
            if (!CompareICommunicationObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!ComparePaths(first.Prototype, second.Prototype))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIFunctionPrototype(first.Prototype, second.Prototype))
            {
                return false;
            }

            if (!CompareLists(first.InitialDefaultValues, second.InitialDefaultValues, CompareBaseIInitialValue2))
            {
                return false;
            }

            if (!CompareBaseICOPDUMapping(first.InParamsMapping, second.InParamsMapping))
            {
                return false;
            }

            if (!CompareBaseICOPDUMapping(first.OutParamsMapping, second.OutParamsMapping))
            {
                return false;
            }

            if (first.InParamsValueRepresentation != second.InParamsValueRepresentation)
            {
                return false;
            }

            if (first.OutParamsValueRepresentation != second.OutParamsValueRepresentation)
            {
                return false;
            }

            if (first.DefaultParamsValueRepresentation != second.DefaultParamsValueRepresentation)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIFunction(IFunction first, IFunction second)
        {
            return CompareBaseIFunction2(first, second, true);
        }

        public bool CompareBaseIFunction2(IFunction first, IFunction second, bool deepCompare)
        {
            return CompareIFunction(first, second, deepCompare, true);
        }
        #endregion

        #region ICOField

        public bool CompareICOField(ICOField first, ICOField second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareICOField(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Signal, Getter and Setter are each compared in full regardless of deepCompare, with no
        /// path step first. Four representations and InitialValues follow.
        /// </summary>
        private bool DoCompareICOField(ICOField first, ICOField second, bool deepCompare)
        {
            if (!CompareICommunicationObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareBaseISignal(first.Signal, second.Signal))
            {
                return false;
            }

            if (!CompareBaseIFunction(first.Getter, second.Getter))
            {
                return false;
            }

            if (!CompareBaseIFunction(first.Setter, second.Setter))
            {
                return false;
            }

            if (first.InParamsValueRepresentation != second.InParamsValueRepresentation)
            {
                return false;
            }

            if (first.OutParamsValueRepresentation != second.OutParamsValueRepresentation)
            {
                return false;
            }

            if (first.DefaultParamsValueRepresentation != second.DefaultParamsValueRepresentation)
            {
                return false;
            }

            if (first.TxValueRepresentation != second.TxValueRepresentation)
            {
                return false;
            }

            if (!CompareLists(first.InitialValues, second.InitialValues, CompareBaseIInitialValue2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseICOField(ICOField first, ICOField second)
        {
            return CompareBaseICOField2(first, second, true);
        }

        public bool CompareBaseICOField2(ICOField first, ICOField second, bool deepCompare)
        {
            return CompareICOField(first, second, deepCompare, true);
        }
        #endregion

        #region IService

        public bool CompareIService(IService first, IService second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIService(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// The Interface class by path, followed only in deep mode. Then the events, fields,
        /// methods and PDUs lists, four representations, the client-server model data list and four
        /// SD flags, in that order.
        /// </summary>
        private bool DoCompareIService(IService first, IService second, bool deepCompare)
        {
            if (!CompareICommunicationObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!ComparePaths(first.Interface, second.Interface))
            {
                return false;
            }

            if (deepCompare && !CompareBaseIClass(first.Interface, second.Interface))
            {
                return false;
            }

            if (!CompareLists(first.Events, second.Events, CompareBaseISignal2))
            {
                return false;
            }

            if (!CompareLists(first.Fields, second.Fields, CompareBaseICOField2))
            {
                return false;
            }

            if (!CompareLists(first.Methods, second.Methods, CompareBaseIFunction2))
            {
                return false;
            }

            if (!CompareLists(first.PDUs, second.PDUs, CompareBaseIPDU2))
            {
                return false;
            }

            if (first.InParamsValueRepresentation != second.InParamsValueRepresentation)
            {
                return false;
            }

            if (first.OutParamsValueRepresentation != second.OutParamsValueRepresentation)
            {
                return false;
            }

            if (first.DefaultParamsValueRepresentation != second.DefaultParamsValueRepresentation)
            {
                return false;
            }

            if (first.TxValueRepresentation != second.TxValueRepresentation)
            {
                return false;
            }

            if (!CompareLists(first.ClientServerModelData, second.ClientServerModelData, CompareBaseIClientServerModelData2))
            {
                return false;
            }

            if (first.SDServerModelsActive != second.SDServerModelsActive)
            {
                return false;
            }

            if (first.SDServerModelsProvideServiceAtMeasurementStart != second.SDServerModelsProvideServiceAtMeasurementStart)
            {
                return false;
            }

            if (first.SDClientServerModelsActive != second.SDClientServerModelsActive)
            {
                return false;
            }

            if (first.SDClientServerModelsRequestServiceAtMeasurementStart != second.SDClientServerModelsRequestServiceAtMeasurementStart)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIService(IService first, IService second)
        {
            return CompareBaseIService2(first, second, true);
        }

        public bool CompareBaseIService2(IService first, IService second, bool deepCompare)
        {
            return CompareIService(first, second, deepCompare, true);
        }
        #endregion

        #region IParticipant

        public bool CompareIParticipant(IParticipant first, IParticipant second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIParticipant(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// AssignedFEPs and SubParticipants are first compared as path lists, and only in deep mode
        /// are their elements also compared member by member. Sub-participants re-enter this
        /// comparer through CompareBaseIParticipant2, so a deep comparison walks the whole
        /// sub-participant tree.
        /// </summary>
        private bool DoCompareIParticipant(IParticipant first, IParticipant second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!ComparePathLists(first.AssignedFEPs, second.AssignedFEPs))
            {
                return false;
            }

            if (deepCompare && !CompareLists(first.AssignedFEPs, second.AssignedFEPs, CompareBaseIFunctionalEndPoint2))
            {
                return false;
            }

            if (!ComparePathLists(first.SubParticipants, second.SubParticipants))
            {
                return false;
            }

            if (deepCompare && !CompareLists(first.SubParticipants, second.SubParticipants, CompareBaseIParticipant2))
            {
                return false;
            }

            if (first.Provider != second.Provider)
            {
                return false;
            }

            if (!CompareLists(first.AdditionalInfo, second.AdditionalInfo, CompareAdditionalInfoObjects))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIParticipant(IParticipant first, IParticipant second)
        {
            return CompareBaseIParticipant2(first, second, true);
        }

        public bool CompareBaseIParticipant2(IParticipant first, IParticipant second, bool deepCompare)
        {
            return CompareIParticipant(first, second, deepCompare, true);
        }
        #endregion

        #region INamespace

        public bool CompareINamespace(INamespace first, INamespace second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareINamespace(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Recurses over Subnamespaces through CompareBaseINamespace2. The lists are checked in
        /// order: communication objects, subnamespaces, data types, timings, linear and textual
        /// encoding containers; then IsHidden and participants.
        /// </summary>
        private bool DoCompareINamespace(INamespace first, INamespace second, bool deepCompare)
        {
            if (!CompareIFunctionBusObject(first, second, deepCompare, false))
            {
                return false;
            }

            if (!CompareLists(first.CommunicationObjects, second.CommunicationObjects, CompareBaseICommunicationObject2))
            {
                return false;
            }

            if (!CompareLists(first.Subnamespaces, second.Subnamespaces, CompareBaseINamespace2))
            {
                return false;
            }

            if (!CompareLists(first.DataTypes, second.DataTypes, CompareBaseIDataType2))
            {
                return false;
            }

            if (!CompareLists(first.Timings, second.Timings, CompareBaseIAbstractTiming2))
            {
                return false;
            }

            if (!CompareLists(first.LinearEncodings, second.LinearEncodings, CompareBaseILinearEncodings2))
            {
                return false;
            }

            if (!CompareLists(first.TextualEncodings, second.TextualEncodings, CompareBaseITextualEncodings2))
            {
                return false;
            }

            if (first.IsHidden != second.IsHidden)
            {
                return false;
            }

            if (!CompareLists(first.Participants, second.Participants, CompareBaseIParticipant2))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseINamespace(INamespace first, INamespace second)
        {
            return CompareBaseINamespace2(first, second, true);
        }

        public bool CompareBaseINamespace2(INamespace first, INamespace second, bool deepCompare)
        {
            return CompareINamespace(first, second, deepCompare, true);
        }
        #endregion

        #region IStateDataTypes

        public bool CompareIStateDataTypes(IStateDataTypes first, IStateDataTypes second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIStateDataTypes(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Five semantic types are compared in full, ClientSideServiceState first, and the first
        /// mismatch ends the comparison.
        /// </summary>
        private bool DoCompareIStateDataTypes(IStateDataTypes first, IStateDataTypes second, bool deepCompare)
        {
            if (!CompareBaseISemanticDataType(first.ClientSideServiceState, second.ClientSideServiceState))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.ServerSideServiceState, second.ServerSideServiceState))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.ServerSideConnectionState, second.ServerSideConnectionState))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.ClientSideEventSubscriptionState, second.ClientSideEventSubscriptionState))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.ServerSideEventSubscriptionState, second.ServerSideEventSubscriptionState))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIStateDataTypes(IStateDataTypes first, IStateDataTypes second)
        {
            return CompareBaseIStateDataTypes2(first, second, true);
        }

        public bool CompareBaseIStateDataTypes2(IStateDataTypes first, IStateDataTypes second, bool deepCompare)
        {
            return CompareIStateDataTypes(first, second, deepCompare, true);
        }
        #endregion

        #region IVSIMDataTypes

        public bool CompareIVSIMDataTypes(IVSIMDataTypes first, IVSIMDataTypes second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }


            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIVSIMDataTypes(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Three semantic types are compared in full, in the order SimulatorMode, ReturnDelay,
        /// InOutBehavior.
        /// </summary>
        private bool DoCompareIVSIMDataTypes(IVSIMDataTypes first, IVSIMDataTypes second, bool deepCompare)
        {
            if (!CompareBaseISemanticDataType(first.SimulatorMode, second.SimulatorMode))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.ReturnDelay, second.ReturnDelay))
            {
                return false;
            }

            if (!CompareBaseISemanticDataType(first.InOutBehavior, second.InOutBehavior))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIVSIMDataTypes(IVSIMDataTypes first, IVSIMDataTypes second)
        {
            return CompareBaseIVSIMDataTypes2(first, second, true);
        }

        public bool CompareBaseIVSIMDataTypes2(IVSIMDataTypes first, IVSIMDataTypes second, bool deepCompare)
        {
            return CompareIVSIMDataTypes(first, second, deepCompare, true);
        }
        #endregion

        #region IProviderApiVersion

        public bool CompareIProviderApiVersion(IProviderApiVersion first, IProviderApiVersion second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIProviderApiVersion(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Provider and ApiVersion are compared with !=. No other member is read.
        /// </summary>
        private bool DoCompareIProviderApiVersion(IProviderApiVersion first, IProviderApiVersion second, bool deepCompare)
        {
            if (first.Provider != second.Provider)
            {
                return false;
            }

            if (first.ApiVersion != second.ApiVersion)
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIProviderApiVersion(IProviderApiVersion first, IProviderApiVersion second)
        {
            return CompareBaseIProviderApiVersion2(first, second, true);
        }

        public bool CompareBaseIProviderApiVersion2(IProviderApiVersion first, IProviderApiVersion second, bool deepCompare)
        {
            return CompareIProviderApiVersion(first, second, deepCompare, true);
        }
        #endregion

        #region IFunctionBusLibrary

        public bool CompareIFunctionBusLibrary(IFunctionBusLibrary first, IFunctionBusLibrary second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIFunctionBusLibrary(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Top level, with no name check. The Namespaces list recurses through each namespace's
        /// contents, then come the Bindings list and ProviderInfo, compared through
        /// CompareAdditionalInfoObjects.
        /// </summary>
        private bool DoCompareIFunctionBusLibrary(IFunctionBusLibrary first, IFunctionBusLibrary second, bool deepCompare)
        {
            if (!CompareLists(first.Namespaces, second.Namespaces, CompareBaseINamespace2))
            {
                return false;
            }

            if (!CompareLists(first.Bindings, second.Bindings, CompareBaseIBinding2))
            {
                return false;
            }

            if (!CompareLists(first.ProviderInfo, second.ProviderInfo, CompareAdditionalInfoObjects))
            {
                return false;
            }

            return true;
        }

        public bool CompareBaseIFunctionBusLibrary(IFunctionBusLibrary first, IFunctionBusLibrary second)
        {
            return CompareBaseIFunctionBusLibrary2(first, second, true);
        }

        public bool CompareBaseIFunctionBusLibrary2(IFunctionBusLibrary first, IFunctionBusLibrary second, bool deepCompare)
        {
            return CompareIFunctionBusLibrary(first, second, deepCompare, true);
        }
        #endregion

        #region IPredefinedDataTypes

        public bool CompareIPredefinedDataTypes(IPredefinedDataTypes first, IPredefinedDataTypes second, bool deepCompare, bool checkCache)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            bool value;
            if (deepCompare)
            {
                if (checkCache && TryGetCachedValue(first, second, out value))
                {
                    return value;
                }
            }

            var result = DoCompareIPredefinedDataTypes(first, second, deepCompare);

            if (deepCompare)
            {
                if (checkCache)
                {
                    AddCacheValue(first, second, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Every non-null pair counts as equal. Only a null against a non-null differs.
        /// </summary>
        private bool DoCompareIPredefinedDataTypes(IPredefinedDataTypes first, IPredefinedDataTypes second, bool deepCompare)
        {
            return true;
        }

        public bool CompareBaseIPredefinedDataTypes(IPredefinedDataTypes first, IPredefinedDataTypes second)
        {
            return CompareBaseIPredefinedDataTypes2(first, second, true);
        }

        public bool CompareBaseIPredefinedDataTypes2(IPredefinedDataTypes first, IPredefinedDataTypes second, bool deepCompare)
        {
            return CompareIPredefinedDataTypes(first, second, deepCompare, true);
        }
        #endregion
    }
}
