/*
 * Completes the partial model classes. PredefinedDataTypesImpl caches integer, float and void
 * types by name and creates each one on first request through GeneralApiModelFactory. Every
 * FunctionBusLibraryImpl makes its own cache in its constructor. The library also filters its
 * namespaces, bindings and provider info by library part, and BindingsImpl picks the active
 * binding that is not a call-return binding. The concrete data type constructors set TypeTag, so a
 * new object reports its kind without further setup, and the encoding base constructor gives every
 * encoding its two bounds.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenraRo.FunctionBus.Editing
{
    /// <summary>
    /// Factory of the predefined data types of a library.
    /// </summary>
    public partial interface IPredefinedDataTypes
    {
        /// <summary>
        /// Calls with equal arguments return the same cached object, as PredefinedDataTypesImpl
        /// shows.
        /// </summary>
        IIntegerDataType GetIntDataType(bool isSigned, uint bitCount);
        IFloatDataType GetFloatDataType(uint bitCount);
        IVoidDataType GetVoidDataType();
    }

    public partial interface IFunctionBusLibrary
    {
        IEnumerable<INamespace> GetAllNamespacesForPart(ZenraRo.FunctionBus.ILibraryPart part);
        IEnumerable<IBinding> GetAllBindingsForPart(ZenraRo.FunctionBus.ILibraryPart part);
        IEnumerable<IProviderSpecificInfo> GetAllProviderInfoForPart(ZenraRo.FunctionBus.ILibraryPart part);
    }

    public partial interface IBindings
    {
        /// <summary>
        /// new hides the read-only IBindings method so that editing callers get an
        /// Editing.IBinding. BindingsImpl serves both with one method.
        /// </summary>
        new IBinding GetActiveCOBinding();
    }
}

namespace ZenraRo.FunctionBus.ApiImpl
{
    using ZenraRo.FunctionBus.Editing;

    public partial class PredefinedDataTypesImpl
    {
        /// <summary>
        /// Keys are type names such as "int8", "uint16", "float", "double" and "void". There is one
        /// object per name, and every caller shares it.
        /// </summary>
        private readonly Dictionary<string, Editing.IDataType> mTypes = new Dictionary<string, Editing.IDataType>();

        /// <summary>
        /// The predefined types a library file may name: the integers of 8 to 64 bits, float, double
        /// and void.
        /// </summary>
        internal IEnumerable<Editing.IDataType> Types
        {
            // Requests every standard type first so the cache holds them all: 4 bit counts times 2
            // signs gives 8 integers, and float, double and void bring it to 11. The returned
            // Values collection is a live view of the dictionary, so other types already cached,
            // such as "int12", appear too.
            get
            {
                foreach (uint bitCount in new uint[] { 8, 16, 32, 64 })
                {
                    GetIntDataType(true, bitCount);
                    GetIntDataType(false, bitCount);
                }
                GetFloatDataType(32);
                GetFloatDataType(64);
                GetVoidDataType();
                return mTypes.Values;
            }
        }

        public Editing.IIntegerDataType GetIntDataType(bool isSigned, uint bitCount)
        {
            // For isSigned false and bitCount 16 the key is "uint16". Any bitCount is accepted, so
            // (true, 12) gives "int12".
            string name = (isSigned ? "int" : "uint") + bitCount;
            Editing.IDataType type;
            if (!mTypes.TryGetValue(name, out type))
            {
                var integer = GeneralApiModelFactory.CreateIntegerDataType();
                integer.Name = name;
                integer.IsSigned = isSigned;
                integer.BitCount = bitCount;
                type = mTypes[name] = integer;
            }
            // Keys built here never equal "float", "double" or "void", so the entry under this
            // name is the integer type stored by this method and the cast matches it.
            return (Editing.IIntegerDataType)type;
        }

        public Editing.IFloatDataType GetFloatDataType(uint bitCount)
        {
            // Every bitCount except 32 maps to "double". The first call for a name fixes its
            // stored BitCount. If GetFloatDataType(16) runs first, a later GetFloatDataType(64)
            // returns that same object with BitCount 16.
            string name = (bitCount == 32 ? "float" : "double");
            Editing.IDataType type;
            if (!mTypes.TryGetValue(name, out type))
            {
                var floating = GeneralApiModelFactory.CreateFloatDataType();
                floating.Name = name;
                floating.BitCount = bitCount;
                type = mTypes[name] = floating;
            }
            return (Editing.IFloatDataType)type;
        }

        public Editing.IVoidDataType GetVoidDataType()
        {
            Editing.IDataType type;
            if (!mTypes.TryGetValue("void", out type))
            {
                var voidType = GeneralApiModelFactory.CreateVoidDataType();
                voidType.Name = "void";
                type = mTypes["void"] = voidType;
            }
            return (Editing.IVoidDataType)type;
        }
    }

    public partial class FunctionBusLibraryImpl
    {
        /// <summary>
        /// Each library starts with its own cache. Assigning another PredefinedDataTypeFactory
        /// later replaces this cache as a whole.
        /// </summary>
        public FunctionBusLibraryImpl()
        {
            PredefinedDataTypeFactory = new PredefinedDataTypesImpl();
        }

        public IEnumerable<Editing.INamespace> GetAllNamespacesForPart(ZenraRo.FunctionBus.ILibraryPart part)
        {
            // Part is compared by reference, a null part selects entries whose Part is null, and
            // null entries are skipped. Where is lazy, so the list is read when the result is
            // enumerated, not when this method returns.
            return Namespaces.Where(n => n != null && n.Part == part);
        }

        public IEnumerable<Editing.IBinding> GetAllBindingsForPart(ZenraRo.FunctionBus.ILibraryPart part)
        {
            return Bindings.Where(b => b != null && b.Part == part);
        }

        public IEnumerable<Editing.IProviderSpecificInfo> GetAllProviderInfoForPart(ZenraRo.FunctionBus.ILibraryPart part)
        {
            return ProviderInfo.Where(p => p != null && p.Part == part);
        }
    }

    public partial class BindingsImpl
    {
        /// <summary>
        /// The active binding of the communication object, not counting call-return bindings.
        /// </summary>
        public Editing.IBinding GetActiveCOBinding()
        {
            // When several bindings are active, the first in AllBindings order wins. When none is
            // active, or all active ones are call-return bindings, the result is null.
            return AllBindings.FirstOrDefault(b => b != null && b.IsActive && !b.IsCallReturnBinding);
        }

        /// <summary>
        /// The read-only interface forwards to the method above, so both views return the same
        /// binding.
        /// </summary>
        ZenraRo.FunctionBus.IBinding ZenraRo.FunctionBus.IBindings.GetActiveCOBinding() { return GetActiveCOBinding(); }
    }

    public partial class IntegerDataTypeImpl { public IntegerDataTypeImpl() { TypeTag = DataTypeType.Integer; } }
    public partial class FloatDataTypeImpl { public FloatDataTypeImpl() { TypeTag = DataTypeType.Float; } }
    public partial class StringDataTypeImpl { public StringDataTypeImpl() { TypeTag = DataTypeType.String; } }
    public partial class VoidDataTypeImpl { public VoidDataTypeImpl() { TypeTag = DataTypeType.Void; } }
    public partial class ArrayDataTypeImpl { public ArrayDataTypeImpl() { TypeTag = DataTypeType.Array; } }
    public partial class MapDataTypeImpl { public MapDataTypeImpl() { TypeTag = DataTypeType.Map; } }
    public partial class StructDataTypeImpl { public StructDataTypeImpl() { TypeTag = DataTypeType.Struct; } }
    public partial class UnionDataTypeImpl { public UnionDataTypeImpl() { TypeTag = DataTypeType.Union; } }
    public partial class ClassImpl { public ClassImpl() { TypeTag = DataTypeType.Class; } }
    public partial class FunctionPrototypeImpl { public FunctionPrototypeImpl() { TypeTag = DataTypeType.FunctionPrototype; } }
    public partial class PDUDefinitionImpl { public PDUDefinitionImpl() { TypeTag = DataTypeType.PDU; } }
    public partial class SignalGroupDefinitionImpl { public SignalGroupDefinitionImpl() { TypeTag = DataTypeType.SignalGroup; } }
}

namespace ZenraRo.FunctionBus.ApiImpl
{
    public abstract partial class EncodingImpl
    {
        /// <summary>
        /// The bounds of a new encoding are empty values.
        /// </summary>
        protected EncodingImpl()
        {
            // A base constructor runs before the body of any derived constructor, so every textual
            // and linear encoding starts with both bounds set to parameterless-constructed Variant
            // values.
            LowerBound = new Variant();
            UpperBound = new Variant();
        }
    }
}

namespace ZenraRo.FunctionBus
{
    public partial interface IBindings
    {
        /// <summary>
        /// The active binding of the communication object.
        /// </summary>
        IBinding GetActiveCOBinding();
    }
}
