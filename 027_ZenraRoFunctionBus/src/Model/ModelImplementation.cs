// Function Bus core model, written by tools/gen_model.py from tools/model.spec.
namespace ZenraRo.FunctionBus.ApiImpl
{
    public abstract partial class FBModelObjectImpl : ZenraRo.FunctionBus.IFBModelObject
    {
        /// <summary>
        /// Id is a stored ulong and is not assigned or checked here, so keeping it unique is up to
        /// the code that sets it.
        /// </summary>
        public virtual ulong Id { get; set; }
        /// <summary>
        /// Path is a stored string, not computed from Name or Namespace. The Name setter here
        /// leaves it unchanged.
        /// </summary>
        public virtual string Path { get; set; }
    }

    public partial class FunctionBusObjectImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IFunctionBusObject
    {
        /// <summary>
        /// PredefinedDataTypesImpl sets Name to its cache key, for example "int32", so that key and
        /// name match.
        /// </summary>
        public virtual string Name { get; set; }
        public virtual string Comment { get; set; }
        public ZenraRo.FunctionBus.Editing.INamespace Namespace { get; set; }
        /// <summary>
        /// Callers holding the read-only interface reach this explicit getter, which returns the
        /// editing property. There is therefore one stored reference, and the read-only side has no
        /// setter. Every reference and list property below follows this same pairing.
        /// </summary>
        ZenraRo.FunctionBus.INamespace ZenraRo.FunctionBus.IFunctionBusObject.Namespace { get { return Namespace; } }
        /// <summary>
        /// IsHidden defaults to false.
        /// </summary>
        public virtual bool IsHidden { get; set; }
    }

    public abstract partial class DataTypeImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IDataType
    {
        /// <summary>
        /// Each concrete data type constructor sets this tag. A subclass that does not set it
        /// reports Undefined (0), and the tag stays settable afterwards, so a later assignment can
        /// make it disagree with the class.
        /// </summary>
        public virtual DataTypeType TypeTag { get; set; }
        /// <summary>
        /// Both layout flags default to false. Neither is derived from the type's contents here.
        /// </summary>
        public virtual bool HasFixedBinaryLayout { get; set; }
        public virtual bool HasMotorolaByteOrder { get; set; }
    }

    public partial class VoidDataTypeImpl : DataTypeImpl, ZenraRo.FunctionBus.Editing.IVoidDataType
    {
    }

    public abstract partial class SimpleDataTypeImpl : DataTypeImpl, ZenraRo.FunctionBus.Editing.ISimpleDataType
    {
        /// <summary>
        /// Integer, float and string types share this base. The predefined factory sets 8, 16, 32
        /// or 64 for integers and the requested count for floats.
        /// </summary>
        public virtual uint BitCount { get; set; }
    }

    public partial class IntegerDataTypeImpl : SimpleDataTypeImpl, ZenraRo.FunctionBus.Editing.IIntegerDataType
    {
        /// <summary>
        /// Defaults to false, so an integer created without setting it counts as unsigned.
        /// GetIntDataType always sets it explicitly.
        /// </summary>
        public virtual bool IsSigned { get; set; }
    }

    public partial class FloatDataTypeImpl : SimpleDataTypeImpl, ZenraRo.FunctionBus.Editing.IFloatDataType
    {
    }

    public partial class StringDataTypeImpl : SimpleDataTypeImpl, ZenraRo.FunctionBus.Editing.IStringDataType
    {
        /// <summary>
        /// Encoding defaults to StringEncoding.Undefined and MaxLength to 0.
        /// </summary>
        public virtual StringEncoding Encoding { get; set; }
        public virtual uint MaxLength { get; set; }
    }

    public partial class ArrayDataTypeImpl : DataTypeImpl, ZenraRo.FunctionBus.Editing.IArrayDataType
    {
        /// <summary>
        /// The element type is the semantic wrapper, which in turn points at a plain data type
        /// through its own DataType property.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType BaseType { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IArrayDataType.BaseType { get { return BaseType; } }
        /// <summary>
        /// MinLength, MaxLength and HasFixedLength are independent stored values. Setting one does
        /// not change the others.
        /// </summary>
        public virtual uint MaxLength { get; set; }
        public virtual uint MinLength { get; set; }
        public virtual bool HasFixedLength { get; set; }
    }

    public partial class MapDataTypeImpl : DataTypeImpl, ZenraRo.FunctionBus.Editing.IMapDataType
    {
        /// <summary>
        /// Key and value types use the semantic wrapper, as array elements do.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType KeyType { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IMapDataType.KeyType { get { return KeyType; } }
        public ZenraRo.FunctionBus.Editing.ISemanticDataType ValueType { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IMapDataType.ValueType { get { return ValueType; } }
        /// <summary>
        /// Both capacities are stored uint values and default to 0.
        /// </summary>
        public virtual uint InitialCapacity { get; set; }
        public virtual uint MaximumCapacity { get; set; }
    }

    public partial class DiscriminatorValueRangeImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IDiscriminatorValueRange
    {
        /// <summary>
        /// Both bounds are ulong, so a range cannot hold negative discriminator values.
        /// </summary>
        public virtual ulong LowerBound { get; set; }
        public virtual ulong UpperBound { get; set; }
    }

    public partial class DataTypeFieldImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IDataTypeField
    {
        /// <summary>
        /// The field's type is held through the semantic wrapper. ChangeDataType below assigns this
        /// same property.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType DataType { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IDataTypeField.DataType { get { return DataType; } }
        /// <summary>
        /// Parent refers back to the composite type the field belongs to, and is null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ICompositeDataType Parent { get; set; }
        ZenraRo.FunctionBus.ICompositeDataType ZenraRo.FunctionBus.IDataTypeField.Parent { get { return Parent; } }
        /// <summary>
        /// Discriminator points at another field of the same interface. The ranges in
        /// DiscriminatorValueRanges are kept next to it, each with ulong bounds.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IDataTypeField Discriminator { get; set; }
        ZenraRo.FunctionBus.IDataTypeField ZenraRo.FunctionBus.IDataTypeField.Discriminator { get { return Discriminator; } }
        /// <summary>
        /// The list field is assigned once by its initializer and the property has no setter, so a
        /// newly built object never returns null here. Editing and read-only callers get the same
        /// list instance under different interfaces, so an element added through one is visible
        /// through the other.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDiscriminatorValueRange> mDiscriminatorValueRanges = new EditableObjectList<ZenraRo.FunctionBus.Editing.IDiscriminatorValueRange>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDiscriminatorValueRange> DiscriminatorValueRanges { get { return mDiscriminatorValueRanges; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDiscriminatorValueRange> ZenraRo.FunctionBus.IDataTypeField.DiscriminatorValueRanges { get { return mDiscriminatorValueRanges; } }
        /// <summary>
        /// IsOptional, IsProperty and IsDelimiter are independent flags, all false by default.
        /// </summary>
        public virtual bool IsOptional { get; set; }
        public virtual bool IsProperty { get; set; }
        public virtual bool IsDelimiter { get; set; }
        /// <summary>
        /// RelativeBitOffset, Bitcount and RawBitcount are stored, not computed from DataType.
        /// Changing DataType leaves them as they were.
        /// </summary>
        public virtual uint RelativeBitOffset { get; set; }
        public virtual uint Bitcount { get; set; }
        public virtual uint RawBitcount { get; set; }
        /// <summary>
        /// Provider-specific data attached to this field. Each entry is an IProviderSpecificInfo
        /// with its own provider type, creator and part.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> mAdditionalInfo = new EditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> AdditionalInfo { get { return mAdditionalInfo; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IProviderSpecificInfo> ZenraRo.FunctionBus.IDataTypeField.AdditionalInfo { get { return mAdditionalInfo; } }
        /// <summary>
        /// MappedCOs lists communication objects linked to this field. PDUs and signals keep their
        /// own mapping lists, and nothing in this class keeps the two sides in step.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICommunicationObject> mMappedCOs = new EditableObjectList<ZenraRo.FunctionBus.Editing.ICommunicationObject>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICommunicationObject> MappedCOs { get { return mMappedCOs; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ICommunicationObject> ZenraRo.FunctionBus.IDataTypeField.MappedCOs { get { return mMappedCOs; } }
        /// <summary>
        /// Has the same effect as assigning DataType directly.
        /// </summary>
        public void ChangeDataType(ZenraRo.FunctionBus.Editing.ISemanticDataType value) { DataType = value; }
    }

    public partial class DataTypePropertyImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IDataTypeProperty
    {
        /// <summary>
        /// Mirrors the data type and parent links of DataTypeFieldImpl, and adds a Class
        /// back-reference and accessor data.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType DataType { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IDataTypeProperty.DataType { get { return DataType; } }
        public ZenraRo.FunctionBus.Editing.ICompositeDataType Parent { get; set; }
        ZenraRo.FunctionBus.ICompositeDataType ZenraRo.FunctionBus.IDataTypeProperty.Parent { get { return Parent; } }
        public ZenraRo.FunctionBus.Editing.IClass Class { get; set; }
        ZenraRo.FunctionBus.IClass ZenraRo.FunctionBus.IDataTypeProperty.Class { get { return Class; } }
        /// <summary>
        /// HasGetter, HasSetter and HasNotification are separate from GetterPrototype and
        /// SetterPrototype. Setting a flag neither creates nor clears a prototype, so the two can
        /// disagree.
        /// </summary>
        public virtual bool HasGetter { get; set; }
        public virtual bool HasSetter { get; set; }
        public virtual bool HasNotification { get; set; }
        public ZenraRo.FunctionBus.Editing.IFunctionPrototype GetterPrototype { get; set; }
        ZenraRo.FunctionBus.IFunctionPrototype ZenraRo.FunctionBus.IDataTypeProperty.GetterPrototype { get { return GetterPrototype; } }
        public ZenraRo.FunctionBus.Editing.IFunctionPrototype SetterPrototype { get; set; }
        ZenraRo.FunctionBus.IFunctionPrototype ZenraRo.FunctionBus.IDataTypeProperty.SetterPrototype { get { return SetterPrototype; } }
    }

    public abstract partial class CompositeDataTypeImpl : DataTypeImpl, ZenraRo.FunctionBus.Editing.ICompositeDataType
    {
        /// <summary>
        /// Structs, unions, classes, PDU definitions and signal group definitions all derive from
        /// this class and share this Fields list.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField> mFields = new EditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField> Fields { get { return mFields; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDataTypeField> ZenraRo.FunctionBus.ICompositeDataType.Fields { get { return mFields; } }
        /// <summary>
        /// The four size values are stored independently. Bytecount is not derived from Bitcount
        /// here, so changing one leaves the others unchanged.
        /// </summary>
        public virtual uint Bytecount { get; set; }
        public virtual uint RawBytecount { get; set; }
        public virtual uint Bitcount { get; set; }
        public virtual uint RawBitcount { get; set; }
        /// <summary>
        /// Appends through the list's AddElement and writes to Fields only, never to the Elements
        /// lists of the PDU and signal group definitions.
        /// </summary>
        public void AddField(ZenraRo.FunctionBus.Editing.IDataTypeField item) { Fields.AddElement(item); }
    }

    public partial class UnionDataTypeImpl : CompositeDataTypeImpl, ZenraRo.FunctionBus.Editing.IUnionDataType
    {
    }

    public partial class StructDataTypeImpl : CompositeDataTypeImpl, ZenraRo.FunctionBus.Editing.IStructDataType
    {
    }

    public partial class ParameterImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IParameter
    {
        /// <summary>
        /// Direction defaults to ParameterDirection.In (0), and IsOptional defaults to false.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType DataType { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IParameter.DataType { get { return DataType; } }
        public virtual ParameterDirection Direction { get; set; }
        public virtual bool IsOptional { get; set; }
    }

    public partial class FunctionPrototypeImpl : DataTypeImpl, ZenraRo.FunctionBus.Editing.IFunctionPrototype
    {
        /// <summary>
        /// Result is held through the semantic wrapper and is null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType Result { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IFunctionPrototype.Result { get { return Result; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IParameter> mParameters = new EditableObjectList<ZenraRo.FunctionBus.Editing.IParameter>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IParameter> Parameters { get { return mParameters; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IParameter> ZenraRo.FunctionBus.IFunctionPrototype.Parameters { get { return mParameters; } }
        /// <summary>
        /// IsOneWay is a stored flag and is not checked against Result or Parameters here.
        /// </summary>
        public virtual bool IsOneWay { get; set; }
    }

    public partial class MethodImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IMethod
    {
        /// <summary>
        /// Class and Prototype are plain references, both null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IClass Class { get; set; }
        ZenraRo.FunctionBus.IClass ZenraRo.FunctionBus.IMethod.Class { get { return Class; } }
        public ZenraRo.FunctionBus.Editing.IFunctionPrototype Prototype { get; set; }
        ZenraRo.FunctionBus.IFunctionPrototype ZenraRo.FunctionBus.IMethod.Prototype { get { return Prototype; } }
        /// <summary>
        /// Provider-specific data for this method, with the same list pattern as the other
        /// AdditionalInfo lists.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> mAdditionalInfo = new EditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> AdditionalInfo { get { return mAdditionalInfo; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IProviderSpecificInfo> ZenraRo.FunctionBus.IMethod.AdditionalInfo { get { return mAdditionalInfo; } }
    }

    public partial class SignalGroupDefinitionImpl : CompositeDataTypeImpl, ZenraRo.FunctionBus.Editing.ISignalGroupDefinition
    {
        /// <summary>
        /// Back-reference to the PDU definition. This class also inherits Fields from
        /// CompositeDataTypeImpl, so Elements here and the inherited Fields are two separate lists,
        /// and AddField fills only Fields.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IPDUDefinition PDUDefinition { get; set; }
        ZenraRo.FunctionBus.IPDUDefinition ZenraRo.FunctionBus.ISignalGroupDefinition.PDUDefinition { get { return PDUDefinition; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField> mElements = new EditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField> Elements { get { return mElements; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDataTypeField> ZenraRo.FunctionBus.ISignalGroupDefinition.Elements { get { return mElements; } }
    }

    public partial class PDUDefinitionImpl : CompositeDataTypeImpl, ZenraRo.FunctionBus.Editing.IPDUDefinition
    {
        /// <summary>
        /// Like the signal group definition, it keeps its own Elements list beside the inherited
        /// Fields, plus the list of signal group definitions it holds.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ISignalGroupDefinition> mSignalGroups = new EditableObjectList<ZenraRo.FunctionBus.Editing.ISignalGroupDefinition>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ISignalGroupDefinition> SignalGroups { get { return mSignalGroups; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalGroupDefinition> ZenraRo.FunctionBus.IPDUDefinition.SignalGroups { get { return mSignalGroups; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField> mElements = new EditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField> Elements { get { return mElements; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDataTypeField> ZenraRo.FunctionBus.IPDUDefinition.Elements { get { return mElements; } }
    }

    public partial class MemberPDUImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IMemberPDU
    {
        /// <summary>
        /// Class is the owning class and Definition is the IPDUDefinition it uses. ChangeClass and
        /// ChangeDefinition below have the same effect as these setters.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IClass Class { get; set; }
        ZenraRo.FunctionBus.IClass ZenraRo.FunctionBus.IMemberPDU.Class { get { return Class; } }
        public ZenraRo.FunctionBus.Editing.IPDUDefinition Definition { get; set; }
        ZenraRo.FunctionBus.IPDUDefinition ZenraRo.FunctionBus.IMemberPDU.Definition { get { return Definition; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> mAdditionalInfo = new EditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> AdditionalInfo { get { return mAdditionalInfo; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IProviderSpecificInfo> ZenraRo.FunctionBus.IMemberPDU.AdditionalInfo { get { return mAdditionalInfo; } }
        public void ChangeClass(ZenraRo.FunctionBus.Editing.IClass value) { Class = value; }
        public void ChangeDefinition(ZenraRo.FunctionBus.Editing.IPDUDefinition value) { Definition = value; }
    }

    public partial class ClassImpl : CompositeDataTypeImpl, ZenraRo.FunctionBus.Editing.IClass
    {
        /// <summary>
        /// Type defaults to ClassType.Interface (0), not ClassTypeNormal.
        /// </summary>
        public virtual ClassType Type { get; set; }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IMethod> mMethods = new EditableObjectList<ZenraRo.FunctionBus.Editing.IMethod>();
        /// <summary>
        /// Holds IMethod objects, each of which names a class and a prototype. AddMethod below
        /// appends to this list.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IMethod> Methods { get { return mMethods; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IMethod> ZenraRo.FunctionBus.IClass.Methods { get { return mMethods; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IMemberPDU> mPDUs = new EditableObjectList<ZenraRo.FunctionBus.Editing.IMemberPDU>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IMemberPDU> PDUs { get { return mPDUs; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IMemberPDU> ZenraRo.FunctionBus.IClass.PDUs { get { return mPDUs; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeProperty> mProperties = new EditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeProperty>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeProperty> Properties { get { return mProperties; } }
        /// <summary>
        /// The read-only view of Properties is an IObjectList, while Methods and PDUs are shown as
        /// IList.
        /// </summary>
        ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IDataTypeProperty> ZenraRo.FunctionBus.IClass.Properties { get { return mProperties; } }
        public void AddMethod(ZenraRo.FunctionBus.Editing.IMethod item) { Methods.AddElement(item); }
        /// <summary>
        /// AddPropertie appends to Properties through AddElement, the same as calling AddElement on
        /// the list.
        /// </summary>
        public void AddPropertie(ZenraRo.FunctionBus.Editing.IDataTypeProperty item) { Properties.AddElement(item); }
    }

    public abstract partial class EncodingImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IEncoding
    {
        /// <summary>
        /// The protected constructor of this class assigns both bounds, and these setters can
        /// replace them later.
        /// </summary>
        public virtual Variant LowerBound { get; set; }
        public virtual Variant UpperBound { get; set; }
    }

    public partial class TextualEncodingImpl : EncodingImpl, ZenraRo.FunctionBus.Editing.ITextualEncoding
    {
        /// <summary>
        /// TextualValue and DisplayValue are separate strings. Neither is derived from the other.
        /// </summary>
        public virtual string TextualValue { get; set; }
        public virtual string DisplayValue { get; set; }
    }

    public partial class TextualEncodingsImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.ITextualEncodings
    {
        /// <summary>
        /// A named collection of textual encodings. Entries are added through AddEncoding or
        /// through the list itself.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ITextualEncoding> mEncodings = new EditableObjectList<ZenraRo.FunctionBus.Editing.ITextualEncoding>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ITextualEncoding> Encodings { get { return mEncodings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ITextualEncoding> ZenraRo.FunctionBus.ITextualEncodings.Encodings { get { return mEncodings; } }
        public void AddEncoding(ZenraRo.FunctionBus.Editing.ITextualEncoding item) { Encodings.AddElement(item); }
    }

    public partial class LinearEncodingImpl : EncodingImpl, ZenraRo.FunctionBus.Editing.ILinearEncoding
    {
        /// <summary>
        /// Factor, Offset and Unit are stored as given. Factor stays 0.0 until set.
        /// </summary>
        public virtual double Factor { get; set; }
        public virtual double Offset { get; set; }
        public virtual string Unit { get; set; }
    }

    public partial class LinearEncodingsImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.ILinearEncodings
    {
        /// <summary>
        /// The same collection pattern as TextualEncodingsImpl, applied to linear encodings.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ILinearEncoding> mEncodings = new EditableObjectList<ZenraRo.FunctionBus.Editing.ILinearEncoding>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ILinearEncoding> Encodings { get { return mEncodings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ILinearEncoding> ZenraRo.FunctionBus.ILinearEncodings.Encodings { get { return mEncodings; } }
        public void AddEncoding(ZenraRo.FunctionBus.Editing.ILinearEncoding item) { Encodings.AddElement(item); }
    }

    public partial class EncodingsImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IEncodings
    {
        /// <summary>
        /// Holds one linear and one textual collection by reference. Either can be null.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ILinearEncodings LinearEncodings { get; set; }
        ZenraRo.FunctionBus.ILinearEncodings ZenraRo.FunctionBus.IEncodings.LinearEncodings { get { return LinearEncodings; } }
        public ZenraRo.FunctionBus.Editing.ITextualEncodings TextualEncodings { get; set; }
        ZenraRo.FunctionBus.ITextualEncodings ZenraRo.FunctionBus.IEncodings.TextualEncodings { get { return TextualEncodings; } }
    }

    public partial class BitFieldElementImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IBitFieldElement
    {
        /// <summary>
        /// Value and Mask are ulong, and the two strings sit beside them as in TextualEncodingImpl.
        /// </summary>
        public virtual ulong Value { get; set; }
        public virtual ulong Mask { get; set; }
        public virtual string TextualValue { get; set; }
        public virtual string DisplayValue { get; set; }
    }

    public partial class NumericPropertiesImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.INumericProperties
    {
        /// <summary>
        /// MinValue and MaxValue are Variant properties. IsBoolean is a separate flag, false by
        /// default.
        /// </summary>
        public virtual Variant MinValue { get; set; }
        public virtual Variant MaxValue { get; set; }
        public virtual bool IsBoolean { get; set; }
        /// <summary>
        /// RawToPhysEncodings and ImplToPhysEncodings are independent references. They can share
        /// one IEncodings object, or either can be null.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IEncodings RawToPhysEncodings { get; set; }
        ZenraRo.FunctionBus.IEncodings ZenraRo.FunctionBus.INumericProperties.RawToPhysEncodings { get { return RawToPhysEncodings; } }
        public ZenraRo.FunctionBus.Editing.IEncodings ImplToPhysEncodings { get; set; }
        ZenraRo.FunctionBus.IEncodings ZenraRo.FunctionBus.INumericProperties.ImplToPhysEncodings { get { return ImplToPhysEncodings; } }
        /// <summary>
        /// Each bit field element holds a ulong value, a ulong mask and two strings.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IBitFieldElement> mBitFieldElements = new EditableObjectList<ZenraRo.FunctionBus.Editing.IBitFieldElement>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IBitFieldElement> BitFieldElements { get { return mBitFieldElements; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IBitFieldElement> ZenraRo.FunctionBus.INumericProperties.BitFieldElements { get { return mBitFieldElements; } }
    }

    public partial class SemanticDataTypeImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.ISemanticDataType
    {
        /// <summary>
        /// DataType, RawValueDataType and PhysValueDataType are three independent references to
        /// data types. Nothing here keeps them in step with each other or with NumericProperties.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IDataType DataType { get; set; }
        ZenraRo.FunctionBus.IDataType ZenraRo.FunctionBus.ISemanticDataType.DataType { get { return DataType; } }
        public ZenraRo.FunctionBus.Editing.IDataType RawValueDataType { get; set; }
        ZenraRo.FunctionBus.IDataType ZenraRo.FunctionBus.ISemanticDataType.RawValueDataType { get { return RawValueDataType; } }
        public ZenraRo.FunctionBus.Editing.IDataType PhysValueDataType { get; set; }
        ZenraRo.FunctionBus.IDataType ZenraRo.FunctionBus.ISemanticDataType.PhysValueDataType { get { return PhysValueDataType; } }
        public ZenraRo.FunctionBus.Editing.INumericProperties NumericProperties { get; set; }
        ZenraRo.FunctionBus.INumericProperties ZenraRo.FunctionBus.ISemanticDataType.NumericProperties { get { return NumericProperties; } }
        /// <summary>
        /// ChangeDataType and ChangeRawValueDataType have the same effect as their setters.
        /// PhysValueDataType has no Change method here and is set through its property.
        /// </summary>
        public void ChangeDataType(ZenraRo.FunctionBus.Editing.IDataType value) { DataType = value; }
        public void ChangeRawValueDataType(ZenraRo.FunctionBus.Editing.IDataType value) { RawValueDataType = value; }
    }

    public abstract partial class ProviderSpecificInfoImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IProviderSpecificInfo
    {
        /// <summary>
        /// ProviderType and Creator are separate DefinitionProvider values, both None by default.
        /// Part is what FunctionBusLibraryImpl.GetAllProviderInfoForPart compares by reference.
        /// </summary>
        public virtual DefinitionProvider ProviderType { get; set; }
        public virtual DefinitionProvider Creator { get; set; }
        public ZenraRo.FunctionBus.Editing.ILibraryPart Part { get; set; }
        ZenraRo.FunctionBus.ILibraryPart ZenraRo.FunctionBus.IProviderSpecificInfo.Part { get { return Part; } }
    }

    public abstract partial class FunctionalEndPointImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IFunctionalEndPoint
    {
        /// <summary>
        /// Links the end point to its communication object. The object's SourceFEPs and TargetFEPs
        /// are separate lists, so setting this property does not add the end point to them.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ICommunicationObject CommunicationObject { get; set; }
        ZenraRo.FunctionBus.ICommunicationObject ZenraRo.FunctionBus.IFunctionalEndPoint.CommunicationObject { get { return CommunicationObject; } }
        /// <summary>
        /// State defaults to FEPState.None. ChangeState below assigns it in the same way.
        /// </summary>
        public virtual FEPState State { get; set; }
        public virtual DefinitionProvider Provider { get; set; }
        /// <summary>
        /// IsInTool, IsActive and IsSourceFEP default to false, and FEPIndex defaults to 0.
        /// IsSourceFEP is not checked against the communication object's source list.
        /// </summary>
        public virtual bool IsInTool { get; set; }
        public virtual bool IsActive { get; set; }
        public virtual bool IsSourceFEP { get; set; }
        public virtual uint FEPIndex { get; set; }
        /// <summary>
        /// ParentFEP refers to another end point of the same base type and is null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IFunctionalEndPoint ParentFEP { get; set; }
        ZenraRo.FunctionBus.IFunctionalEndPoint ZenraRo.FunctionBus.IFunctionalEndPoint.ParentFEP { get { return ParentFEP; } }
        /// <summary>
        /// Participants of this end point. A participant's AssignedFEPs is a separate list on the
        /// other side, and adding here does not touch it.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant> mParticipants = new EditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant> Participants { get { return mParticipants; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IParticipant> ZenraRo.FunctionBus.IFunctionalEndPoint.Participants { get { return mParticipants; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> mAdditionalInfo = new EditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> AdditionalInfo { get { return mAdditionalInfo; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IProviderSpecificInfo> ZenraRo.FunctionBus.IFunctionalEndPoint.AdditionalInfo { get { return mAdditionalInfo; } }
        /// <summary>
        /// AddParticipant and AddAdditionalInfo append through the lists' AddElement.
        /// </summary>
        public void AddParticipant(ZenraRo.FunctionBus.Editing.IParticipant item) { Participants.AddElement(item); }
        public void AddAdditionalInfo(ZenraRo.FunctionBus.Editing.IProviderSpecificInfo item) { AdditionalInfo.AddElement(item); }
        public void ChangeState(FEPState value) { State = value; }
    }

    public partial class PDUFEPImpl : FunctionalEndPointImpl, ZenraRo.FunctionBus.Editing.IPDUFEP
    {
        /// <summary>
        /// The PDU end point's data type, held through the semantic wrapper.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType DataType { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IPDUFEP.DataType { get { return DataType; } }
        /// <summary>
        /// The declared and effective values are separate properties.
        /// FEPExtensions.EffectiveSignalTxValueRepresentation returns the effective one unless it
        /// is DoNotCare, and falls back to this declared one.
        /// </summary>
        public virtual ValueRepresentation SignalTxValueRepresentation { get; set; }
        public virtual ValueRepresentation EffectiveSignalTxValueRepresentation { get; set; }
        /// <summary>
        /// Each initial value pairs a member path string with a Variant value.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> mInitialValues = new EditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> InitialValues { get { return mInitialValues; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IInitialValue> ZenraRo.FunctionBus.IPDUFEP.InitialValues { get { return mInitialValues; } }
    }

    public partial class ServiceFEPImpl : FunctionalEndPointImpl, ZenraRo.FunctionBus.Editing.IServiceFEP
    {
        /// <summary>
        /// Service end points store only the declared representations, and all four start as
        /// DoNotCare.
        /// </summary>
        public virtual ValueRepresentation InParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation OutParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation TxValueRepresentation { get; set; }
        /// <summary>
        /// The SDModel flags default to false. InheritSDModelParameters is a separate flag and does
        /// not change the other two here.
        /// </summary>
        public virtual bool SDModelActive { get; set; }
        public virtual bool SDModelProvideServiceAtMeasurementStart { get; set; }
        public virtual bool InheritSDModelParameters { get; set; }
    }

    public partial class ClientServerModelDataImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IClientServerModelData
    {
        /// <summary>
        /// The client and server sides are both service end points, held by reference and null
        /// until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IServiceFEP ClientFEP { get; set; }
        ZenraRo.FunctionBus.IServiceFEP ZenraRo.FunctionBus.IClientServerModelData.ClientFEP { get { return ClientFEP; } }
        public ZenraRo.FunctionBus.Editing.IServiceFEP ServerFEP { get; set; }
        ZenraRo.FunctionBus.IServiceFEP ZenraRo.FunctionBus.IClientServerModelData.ServerFEP { get { return ServerFEP; } }
        /// <summary>
        /// These flags belong to the client-server pair and are separate from each ServiceFEPImpl's
        /// own SDModelActive.
        /// </summary>
        public virtual bool SDModelActive { get; set; }
        public virtual bool SDModelRequestServiceAtMeasurementStart { get; set; }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> mAdditionalInfo = new EditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> AdditionalInfo { get { return mAdditionalInfo; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IProviderSpecificInfo> ZenraRo.FunctionBus.IClientServerModelData.AdditionalInfo { get { return mAdditionalInfo; } }
    }

    public partial class FieldFEPImpl : FunctionalEndPointImpl, ZenraRo.FunctionBus.Editing.IFieldFEP
    {
        /// <summary>
        /// Each declared value here has an effective counterpart below. FEPExtensions prefers the
        /// effective value and falls back to the declared one when the effective value is
        /// DoNotCare. Example: InParams declared Raw with effective DoNotCare resolves to Raw.
        /// </summary>
        public virtual ValueRepresentation InParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation OutParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation TxValueRepresentation { get; set; }
        /// <summary>
        /// The effective values are stored, not computed here. They stay DoNotCare until some code
        /// assigns them, and until then the declared values decide.
        /// </summary>
        public virtual ValueRepresentation EffectiveInParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation EffectiveOutParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation EffectiveDefaultParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation EffectiveTxValueRepresentation { get; set; }
        /// <summary>
        /// Initial values for the field, each a member path with a Variant.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> mInitialValues = new EditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> InitialValues { get { return mInitialValues; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IInitialValue> ZenraRo.FunctionBus.IFieldFEP.InitialValues { get { return mInitialValues; } }
    }

    public partial class SignalFEPImpl : FunctionalEndPointImpl, ZenraRo.FunctionBus.Editing.ISignalFEP
    {
        /// <summary>
        /// Like the field end point, but with only the Tx pair. The data type is held through the
        /// semantic wrapper.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType DataType { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.ISignalFEP.DataType { get { return DataType; } }
        public virtual ValueRepresentation TxValueRepresentation { get; set; }
        /// <summary>
        /// FEPExtensions.EffectiveTxValueRepresentation(ISignalFEP) reads this first and falls back
        /// to TxValueRepresentation above.
        /// </summary>
        public virtual ValueRepresentation EffectiveTxValueRepresentation { get; set; }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> mInitialValues = new EditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> InitialValues { get { return mInitialValues; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IInitialValue> ZenraRo.FunctionBus.ISignalFEP.InitialValues { get { return mInitialValues; } }
    }

    public partial class FunctionFEPImpl : FunctionalEndPointImpl, ZenraRo.FunctionBus.Editing.IFunctionFEP
    {
        /// <summary>
        /// Prototype references the function prototype. The three declared and effective pairs are
        /// resolved by FEPExtensions in the same way as for field end points.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IFunctionPrototype Prototype { get; set; }
        ZenraRo.FunctionBus.IFunctionPrototype ZenraRo.FunctionBus.IFunctionFEP.Prototype { get { return Prototype; } }
        public virtual ValueRepresentation InParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation OutParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation EffectiveInParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation EffectiveOutParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation EffectiveDefaultParamsValueRepresentation { get; set; }
        /// <summary>
        /// Function end points name their initial value list InitialDefaultValues, while field and
        /// signal end points use InitialValues.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> mInitialDefaultValues = new EditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> InitialDefaultValues { get { return mInitialDefaultValues; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IInitialValue> ZenraRo.FunctionBus.IFunctionFEP.InitialDefaultValues { get { return mInitialDefaultValues; } }
    }

    public abstract partial class AbstractTimingImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IAbstractTiming
    {
        /// <summary>
        /// CycleTime, MinimumDelay and CyclicStartDelay are ulong values, all 0 by default. No unit
        /// is fixed here.
        /// </summary>
        public virtual ulong CycleTime { get; set; }
        public virtual ulong MinimumDelay { get; set; }
        public virtual ulong CyclicStartDelay { get; set; }
    }

    public partial class SimpleTimingImpl : AbstractTimingImpl, ZenraRo.FunctionBus.Editing.ISimpleTiming
    {
    }

    public abstract partial class TimingConditionImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.ITimingCondition
    {
    }

    public partial class TransmissionModeConditionImpl : TimingConditionImpl, ZenraRo.FunctionBus.Editing.ITransmissionModeCondition
    {
        /// <summary>
        /// Signal holds a name as a string, not a reference to an ISignal, so renaming a signal
        /// does not update it.
        /// </summary>
        public virtual string Signal { get; set; }
        /// <summary>
        /// DataFilterType defaults to MaskedEquals (0). Mask, Max, Min and X are signed long, while
        /// Offset and Period are ulong.
        /// </summary>
        public virtual DataFilterTypeEnum DataFilterType { get; set; }
        public virtual long Mask { get; set; }
        public virtual long Max { get; set; }
        public virtual long Min { get; set; }
        public virtual ulong Offset { get; set; }
        public virtual ulong Period { get; set; }
        public virtual long X { get; set; }
    }

    public partial class TimingTimeRangeImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.ITimingTimeRange
    {
        /// <summary>
        /// A time value with an absolute ulong tolerance and a relative double tolerance, all 0 by
        /// default.
        /// </summary>
        public virtual ulong Value { get; set; }
        public virtual ulong AbsoluteTolerance { get; set; }
        public virtual double RelativeTolerance { get; set; }
    }

    public partial class CyclicTimingImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.ICyclicTiming
    {
        /// <summary>
        /// Offset and Period refer to TimingTimeRange objects, whereas AbstractTimingImpl stores
        /// its times as scalar values.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ITimingTimeRange Offset { get; set; }
        ZenraRo.FunctionBus.ITimingTimeRange ZenraRo.FunctionBus.ICyclicTiming.Offset { get { return Offset; } }
        public ZenraRo.FunctionBus.Editing.ITimingTimeRange Period { get; set; }
        ZenraRo.FunctionBus.ITimingTimeRange ZenraRo.FunctionBus.ICyclicTiming.Period { get { return Period; } }
    }

    public partial class EventControlledTimingImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IEventControlledTiming
    {
        /// <summary>
        /// Period refers to a time range object and is null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ITimingTimeRange Period { get; set; }
        ZenraRo.FunctionBus.ITimingTimeRange ZenraRo.FunctionBus.IEventControlledTiming.Period { get { return Period; } }
        /// <summary>
        /// NumberOfRepetitions is a uint that defaults to 0.
        /// </summary>
        public virtual uint NumberOfRepetitions { get; set; }
    }

    public partial class TransmissionModeTimingImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.ITransmissionModeTiming
    {
        /// <summary>
        /// Either timing can be null. Both are held by reference.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ICyclicTiming CyclicTiming { get; set; }
        ZenraRo.FunctionBus.ICyclicTiming ZenraRo.FunctionBus.ITransmissionModeTiming.CyclicTiming { get { return CyclicTiming; } }
        public ZenraRo.FunctionBus.Editing.IEventControlledTiming EventControlledTiming { get; set; }
        ZenraRo.FunctionBus.IEventControlledTiming ZenraRo.FunctionBus.ITransmissionModeTiming.EventControlledTiming { get { return EventControlledTiming; } }
    }

    public partial class PDUTimingImpl : AbstractTimingImpl, ZenraRo.FunctionBus.Editing.IPDUTiming
    {
        /// <summary>
        /// Adds two transmission mode timings to the inherited cycle time and delays. The True and
        /// False timings are stored separately and can refer to the same object.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ITransmissionModeTiming TransmissionModeTrueTiming { get; set; }
        ZenraRo.FunctionBus.ITransmissionModeTiming ZenraRo.FunctionBus.IPDUTiming.TransmissionModeTrueTiming { get { return TransmissionModeTrueTiming; } }
        public ZenraRo.FunctionBus.Editing.ITransmissionModeTiming TransmissionModeFalseTiming { get; set; }
        ZenraRo.FunctionBus.ITransmissionModeTiming ZenraRo.FunctionBus.IPDUTiming.TransmissionModeFalseTiming { get { return TransmissionModeFalseTiming; } }
    }

    public partial class COTimingMappingImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.ICOTimingMapping
    {
        /// <summary>
        /// Parent refers back to the ITimings object whose AllTimings lists this mapping. Timing is
        /// the timing object being mapped.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ITimings Parent { get; set; }
        ZenraRo.FunctionBus.ITimings ZenraRo.FunctionBus.ICOTimingMapping.Parent { get { return Parent; } }
        public ZenraRo.FunctionBus.Editing.IAbstractTiming Timing { get; set; }
        ZenraRo.FunctionBus.IAbstractTiming ZenraRo.FunctionBus.ICOTimingMapping.Timing { get { return Timing; } }
        /// <summary>
        /// IsActive is a stored flag. Nothing here clears it on the other mappings of the same
        /// Timings, so several can be active at once.
        /// </summary>
        public virtual bool IsActive { get; set; }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ITimingCondition> mTimingConditions = new EditableObjectList<ZenraRo.FunctionBus.Editing.ITimingCondition>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ITimingCondition> TimingConditions { get { return mTimingConditions; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ITimingCondition> ZenraRo.FunctionBus.ICOTimingMapping.TimingConditions { get { return mTimingConditions; } }
        /// <summary>
        /// Appends to TimingConditions through AddElement.
        /// </summary>
        public void AddTimingCondition(ZenraRo.FunctionBus.Editing.ITimingCondition item) { TimingConditions.AddElement(item); }
    }

    public partial class TimingsImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.ITimings
    {
        /// <summary>
        /// Back-reference to the communication object, plus all of its timing mappings.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ICommunicationObject CommunicationObject { get; set; }
        ZenraRo.FunctionBus.ICommunicationObject ZenraRo.FunctionBus.ITimings.CommunicationObject { get { return CommunicationObject; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICOTimingMapping> mAllTimings = new EditableObjectList<ZenraRo.FunctionBus.Editing.ICOTimingMapping>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICOTimingMapping> AllTimings { get { return mAllTimings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ICOTimingMapping> ZenraRo.FunctionBus.ITimings.AllTimings { get { return mAllTimings; } }
    }

    public abstract partial class CommunicationObjectImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.ICommunicationObject
    {
        /// <summary>
        /// UsageType defaults to TransmitOnly (0), CommunicationType to none, Provider to None and
        /// ObjectType to undefined. ObjectType is stored and is not set by the concrete subclasses
        /// here, so a new signal or PDU still reports undefined.
        /// </summary>
        public virtual COUsageType UsageType { get; set; }
        public virtual COCommunicationType CommunicationType { get; set; }
        public virtual DefinitionProvider Provider { get; set; }
        public virtual bool HasDynamicFEPs { get; set; }
        public virtual COType ObjectType { get; set; }
        /// <summary>
        /// ParentCO refers to another communication object and is null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ICommunicationObject ParentCO { get; set; }
        ZenraRo.FunctionBus.ICommunicationObject ZenraRo.FunctionBus.ICommunicationObject.ParentCO { get { return ParentCO; } }
        /// <summary>
        /// IsServiceOriented and HasDynamicFEPs are stored flags, both false by default.
        /// </summary>
        public virtual bool IsServiceOriented { get; set; }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> mAdditionalInfo = new EditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> AdditionalInfo { get { return mAdditionalInfo; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IProviderSpecificInfo> ZenraRo.FunctionBus.ICommunicationObject.AdditionalInfo { get { return mAdditionalInfo; } }
        /// <summary>
        /// Source and target end points are kept in separate lists. Their read-only view is
        /// IObjectList rather than IList.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint> mSourceFEPs = new EditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint> SourceFEPs { get { return mSourceFEPs; } }
        ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IFunctionalEndPoint> ZenraRo.FunctionBus.ICommunicationObject.SourceFEPs { get { return mSourceFEPs; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint> mTargetFEPs = new EditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint> TargetFEPs { get { return mTargetFEPs; } }
        ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IFunctionalEndPoint> ZenraRo.FunctionBus.ICommunicationObject.TargetFEPs { get { return mTargetFEPs; } }
        /// <summary>
        /// Timings and Bindings are single child objects, each with its own back-reference to a
        /// communication object.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ITimings Timings { get; set; }
        ZenraRo.FunctionBus.ITimings ZenraRo.FunctionBus.ICommunicationObject.Timings { get { return Timings; } }
        /// <summary>
        /// Calling GetActiveCOBinding on this object returns the first active binding that is not a
        /// call-return binding, or null.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IBindings Bindings { get; set; }
        ZenraRo.FunctionBus.IBindings ZenraRo.FunctionBus.ICommunicationObject.Bindings { get { return Bindings; } }
        /// <summary>
        /// Source and target ports, exposed in the same way as the end point lists.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IPort> mSourcePorts = new EditableObjectList<ZenraRo.FunctionBus.Editing.IPort>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IPort> SourcePorts { get { return mSourcePorts; } }
        ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IPort> ZenraRo.FunctionBus.ICommunicationObject.SourcePorts { get { return mSourcePorts; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IPort> mTargetPorts = new EditableObjectList<ZenraRo.FunctionBus.Editing.IPort>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IPort> TargetPorts { get { return mTargetPorts; } }
        ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IPort> ZenraRo.FunctionBus.ICommunicationObject.TargetPorts { get { return mTargetPorts; } }
    }

    public partial class PortImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IPort
    {
        /// <summary>
        /// PortIndex defaults to 0, and IsCollectionPort, IsSourcePort and HasValueEntity default
        /// to false.
        /// </summary>
        public virtual uint PortIndex { get; set; }
        public virtual bool IsCollectionPort { get; set; }
        public virtual bool IsSourcePort { get; set; }
        public virtual bool HasValueEntity { get; set; }
        /// <summary>
        /// Optional link to client-server data, null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IClientServerModelData ClientServerModelData { get; set; }
        ZenraRo.FunctionBus.IClientServerModelData ZenraRo.FunctionBus.IPort.ClientServerModelData { get { return ClientServerModelData; } }
        public ZenraRo.FunctionBus.Editing.ICommunicationObject CommunicationObject { get; set; }
        ZenraRo.FunctionBus.ICommunicationObject ZenraRo.FunctionBus.IPort.CommunicationObject { get { return CommunicationObject; } }
        /// <summary>
        /// SourceFEP and TargetFEP are plain references. Setting them does not update the
        /// SourceFEPs or TargetFEPs lists of the communication object.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IFunctionalEndPoint SourceFEP { get; set; }
        ZenraRo.FunctionBus.IFunctionalEndPoint ZenraRo.FunctionBus.IPort.SourceFEP { get { return SourceFEP; } }
        public ZenraRo.FunctionBus.Editing.IFunctionalEndPoint TargetFEP { get; set; }
        ZenraRo.FunctionBus.IFunctionalEndPoint ZenraRo.FunctionBus.IPort.TargetFEP { get { return TargetFEP; } }
        /// <summary>
        /// The setter only stores this reference. The other port's OppositePort is not set back, so
        /// pairing two ports takes one assignment on each side.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IPort OppositePort { get; set; }
        ZenraRo.FunctionBus.IPort ZenraRo.FunctionBus.IPort.OppositePort { get { return OppositePort; } }
        /// <summary>
        /// ProviderType defaults to DefinitionProvider.None.
        /// </summary>
        public virtual DefinitionProvider ProviderType { get; set; }
    }

    public partial class LibraryPartImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.ILibraryPart
    {
        /// <summary>
        /// FilePath and PartContent are stored strings. Version is a uint, and SkipValidation
        /// defaults to false.
        /// </summary>
        public virtual string FilePath { get; set; }
        public virtual string PartContent { get; set; }
        public virtual uint Version { get; set; }
        public virtual DefinitionProvider ProviderType { get; set; }
        public virtual bool SkipValidation { get; set; }
        /// <summary>
        /// OriginSourceID is a stored string.
        /// </summary>
        public virtual string OriginSourceID { get; set; }
    }

    public partial class BindingsImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IBindings
    {
        /// <summary>
        /// The communication object that owns this set of bindings.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ICommunicationObject CommunicationObject { get; set; }
        ZenraRo.FunctionBus.ICommunicationObject ZenraRo.FunctionBus.IBindings.CommunicationObject { get { return CommunicationObject; } }
        /// <summary>
        /// List order matters: when several bindings are active, GetActiveCOBinding returns the
        /// first non call-return one in this order.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IBinding> mAllBindings = new EditableObjectList<ZenraRo.FunctionBus.Editing.IBinding>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IBinding> AllBindings { get { return mAllBindings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IBinding> ZenraRo.FunctionBus.IBindings.AllBindings { get { return mAllBindings; } }
        /// <summary>
        /// Appends to AllBindings through AddElement. The binding's own Bindings back-reference is
        /// not set here.
        /// </summary>
        public void AddToAllBindings(ZenraRo.FunctionBus.Editing.IBinding item) { AllBindings.AddElement(item); }
    }

    public partial class BindingImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IBinding
    {
        /// <summary>
        /// Back-reference to the IBindings that holds this binding, plus links to its communication
        /// object and part.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IBindings Bindings { get; set; }
        ZenraRo.FunctionBus.IBindings ZenraRo.FunctionBus.IBinding.Bindings { get { return Bindings; } }
        public ZenraRo.FunctionBus.Editing.ICommunicationObject CommunicationObject { get; set; }
        ZenraRo.FunctionBus.ICommunicationObject ZenraRo.FunctionBus.IBinding.CommunicationObject { get { return CommunicationObject; } }
        /// <summary>
        /// Part is what FunctionBusLibraryImpl.GetAllBindingsForPart compares by reference.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ILibraryPart Part { get; set; }
        ZenraRo.FunctionBus.ILibraryPart ZenraRo.FunctionBus.IBinding.Part { get { return Part; } }
        public virtual DefinitionProvider Provider { get; set; }
        /// <summary>
        /// Provider defaults to None, and Type to BindingType.Undefined.
        /// </summary>
        public virtual BindingType Type { get; set; }
        public ZenraRo.FunctionBus.Editing.IFunctionalEndPoint SourceFEP { get; set; }
        ZenraRo.FunctionBus.IFunctionalEndPoint ZenraRo.FunctionBus.IBinding.SourceFEP { get { return SourceFEP; } }
        public ZenraRo.FunctionBus.Editing.IFunctionalEndPoint TargetFEP { get; set; }
        ZenraRo.FunctionBus.IFunctionalEndPoint ZenraRo.FunctionBus.IBinding.TargetFEP { get { return TargetFEP; } }
        /// <summary>
        /// GetActiveCOBinding selects bindings whose IsActive is true and whose IsCallReturnBinding
        /// is false. Both flags default to false, so a new binding is not active until IsActive is
        /// set.
        /// </summary>
        public virtual bool IsActive { get; set; }
        public virtual bool IsCallReturnBinding { get; set; }
        /// <summary>
        /// A binding holds a single provider-specific info, whereas most classes here hold a list.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IProviderSpecificInfo AdditionalInfo { get; set; }
        ZenraRo.FunctionBus.IProviderSpecificInfo ZenraRo.FunctionBus.IBinding.AdditionalInfo { get { return AdditionalInfo; } }
    }

    public partial class InitialValueImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IInitialValue
    {
        /// <summary>
        /// MemberPath is a string, not a reference to a field. Value is a Variant.
        /// </summary>
        public virtual string MemberPath { get; set; }
        public virtual Variant Value { get; set; }
    }

    public partial class SignalGroupImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.ISignalGroup
    {
        /// <summary>
        /// PDU is the owning PDU and Definition is the signal group definition. DataType is a plain
        /// IDataType, not a semantic wrapper.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IPDU PDU { get; set; }
        ZenraRo.FunctionBus.IPDU ZenraRo.FunctionBus.ISignalGroup.PDU { get { return PDU; } }
        public ZenraRo.FunctionBus.Editing.ISignalGroupDefinition Definition { get; set; }
        ZenraRo.FunctionBus.ISignalGroupDefinition ZenraRo.FunctionBus.ISignalGroup.Definition { get { return Definition; } }
        public ZenraRo.FunctionBus.Editing.IDataType DataType { get; set; }
        ZenraRo.FunctionBus.IDataType ZenraRo.FunctionBus.ISignalGroup.DataType { get { return DataType; } }
        /// <summary>
        /// Has the same effect as assigning Definition.
        /// </summary>
        public void ChangeDefinition(ZenraRo.FunctionBus.Editing.ISignalGroupDefinition value) { Definition = value; }
    }

    public partial class PDUImpl : CommunicationObjectImpl, ZenraRo.FunctionBus.Editing.IPDU
    {
        /// <summary>
        /// DataType is held through the semantic wrapper. IsBindingOnly defaults to false.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType DataType { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IPDU.DataType { get { return DataType; } }
        public virtual bool IsBindingOnly { get; set; }
        /// <summary>
        /// Declared and effective Signal Tx representations.
        /// FEPExtensions.EffectiveSignalTxValueRepresentation(IPDU) prefers the effective one
        /// unless it is DoNotCare.
        /// </summary>
        public virtual ValueRepresentation SignalTxValueRepresentation { get; set; }
        public virtual ValueRepresentation EffectiveSignalTxValueRepresentation { get; set; }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> mInitialValues = new EditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> InitialValues { get { return mInitialValues; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IInitialValue> ZenraRo.FunctionBus.IPDU.InitialValues { get { return mInitialValues; } }
        /// <summary>
        /// Signal groups of this PDU. Each one refers back through its own PDU property, which
        /// AddSignalGroup does not set here.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ISignalGroup> mSignalGroups = new EditableObjectList<ZenraRo.FunctionBus.Editing.ISignalGroup>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ISignalGroup> SignalGroups { get { return mSignalGroups; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalGroup> ZenraRo.FunctionBus.IPDU.SignalGroups { get { return mSignalGroups; } }
        /// <summary>
        /// Each entry is a COPDUMapping that points at a communication object and a data type
        /// field. A signal keeps its own PDUMappings list, and the two lists are not kept in step
        /// here.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICOPDUMapping> mMappedCOs = new EditableObjectList<ZenraRo.FunctionBus.Editing.ICOPDUMapping>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICOPDUMapping> MappedCOs { get { return mMappedCOs; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ICOPDUMapping> ZenraRo.FunctionBus.IPDU.MappedCOs { get { return mMappedCOs; } }
        /// <summary>
        /// These Elements are separate from the Elements of any PDU definition.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField> mElements = new EditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataTypeField> Elements { get { return mElements; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDataTypeField> ZenraRo.FunctionBus.IPDU.Elements { get { return mElements; } }
        public void AddSignalGroup(ZenraRo.FunctionBus.Editing.ISignalGroup item) { SignalGroups.AddElement(item); }
        public void AddMappedCO(ZenraRo.FunctionBus.Editing.ICOPDUMapping item) { MappedCOs.AddElement(item); }
        /// <summary>
        /// AdditionalInfo is inherited from CommunicationObjectImpl, and this method appends to it.
        /// </summary>
        public void AddAdditionalInfo(ZenraRo.FunctionBus.Editing.IProviderSpecificInfo item) { AdditionalInfo.AddElement(item); }
    }

    public partial class FEPMappingImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IFEPMapping
    {
        /// <summary>
        /// A pair of end point references, both null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IFunctionalEndPoint FirstFEP { get; set; }
        ZenraRo.FunctionBus.IFunctionalEndPoint ZenraRo.FunctionBus.IFEPMapping.FirstFEP { get { return FirstFEP; } }
        public ZenraRo.FunctionBus.Editing.IFunctionalEndPoint SecondFEP { get; set; }
        ZenraRo.FunctionBus.IFunctionalEndPoint ZenraRo.FunctionBus.IFEPMapping.SecondFEP { get { return SecondFEP; } }
    }

    public partial class COPDUMappingImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.ICOPDUMapping
    {
        /// <summary>
        /// Links a communication object, a PDU and a data type field. FEPMappings holds end point
        /// pairs under this mapping.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ICommunicationObject CommunicationObject { get; set; }
        ZenraRo.FunctionBus.ICommunicationObject ZenraRo.FunctionBus.ICOPDUMapping.CommunicationObject { get { return CommunicationObject; } }
        public ZenraRo.FunctionBus.Editing.IPDU PDU { get; set; }
        ZenraRo.FunctionBus.IPDU ZenraRo.FunctionBus.ICOPDUMapping.PDU { get { return PDU; } }
        public ZenraRo.FunctionBus.Editing.IDataTypeField DataTypeField { get; set; }
        ZenraRo.FunctionBus.IDataTypeField ZenraRo.FunctionBus.ICOPDUMapping.DataTypeField { get { return DataTypeField; } }
        /// <summary>
        /// Provider defaults to DefinitionProvider.None.
        /// </summary>
        public virtual DefinitionProvider Provider { get; set; }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> mAdditionalInfo = new EditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> AdditionalInfo { get { return mAdditionalInfo; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IProviderSpecificInfo> ZenraRo.FunctionBus.ICOPDUMapping.AdditionalInfo { get { return mAdditionalInfo; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFEPMapping> mFEPMappings = new EditableObjectList<ZenraRo.FunctionBus.Editing.IFEPMapping>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFEPMapping> FEPMappings { get { return mFEPMappings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IFEPMapping> ZenraRo.FunctionBus.ICOPDUMapping.FEPMappings { get { return mFEPMappings; } }
        public void AddFEPMapping(ZenraRo.FunctionBus.Editing.IFEPMapping item) { FEPMappings.AddElement(item); }
    }

    public partial class SignalImpl : CommunicationObjectImpl, ZenraRo.FunctionBus.Editing.ISignal
    {
        /// <summary>
        /// DataType is held through the semantic wrapper. The signal stores only the declared
        /// TxValueRepresentation, with no effective counterpart.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType DataType { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.ISignal.DataType { get { return DataType; } }
        public virtual ValueRepresentation TxValueRepresentation { get; set; }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> mInitialValues = new EditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> InitialValues { get { return mInitialValues; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IInitialValue> ZenraRo.FunctionBus.ISignal.InitialValues { get { return mInitialValues; } }
        /// <summary>
        /// PDUMappings and FEPMappings are separate lists. AddPDUMapping writes only to
        /// PDUMappings.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICOPDUMapping> mPDUMappings = new EditableObjectList<ZenraRo.FunctionBus.Editing.ICOPDUMapping>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICOPDUMapping> PDUMappings { get { return mPDUMappings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ICOPDUMapping> ZenraRo.FunctionBus.ISignal.PDUMappings { get { return mPDUMappings; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFEPMapping> mFEPMappings = new EditableObjectList<ZenraRo.FunctionBus.Editing.IFEPMapping>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFEPMapping> FEPMappings { get { return mFEPMappings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IFEPMapping> ZenraRo.FunctionBus.ISignal.FEPMappings { get { return mFEPMappings; } }
        public void AddPDUMapping(ZenraRo.FunctionBus.Editing.ICOPDUMapping item) { PDUMappings.AddElement(item); }
    }

    public partial class FunctionImpl : CommunicationObjectImpl, ZenraRo.FunctionBus.Editing.IFunction
    {
        /// <summary>
        /// Prototype references the function prototype and is null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IFunctionPrototype Prototype { get; set; }
        ZenraRo.FunctionBus.IFunctionPrototype ZenraRo.FunctionBus.IFunction.Prototype { get { return Prototype; } }
        /// <summary>
        /// Three declared representations, all DoNotCare by default. The communication object has
        /// no effective counterparts.
        /// </summary>
        public virtual ValueRepresentation InParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation OutParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> mInitialDefaultValues = new EditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> InitialDefaultValues { get { return mInitialDefaultValues; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IInitialValue> ZenraRo.FunctionBus.IFunction.InitialDefaultValues { get { return mInitialDefaultValues; } }
        /// <summary>
        /// CallReturnBindings is a separate IBindings object from the inherited Bindings. Its
        /// GetActiveCOBinding still skips call-return bindings, so if every active entry is flagged
        /// IsCallReturnBinding, the call returns null.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IBindings CallReturnBindings { get; set; }
        ZenraRo.FunctionBus.IBindings ZenraRo.FunctionBus.IFunction.CallReturnBindings { get { return CallReturnBindings; } }
        /// <summary>
        /// The in and out parameter mappings are single COPDUMapping references, null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ICOPDUMapping InParamsMapping { get; set; }
        ZenraRo.FunctionBus.ICOPDUMapping ZenraRo.FunctionBus.IFunction.InParamsMapping { get { return InParamsMapping; } }
        public ZenraRo.FunctionBus.Editing.ICOPDUMapping OutParamsMapping { get; set; }
        ZenraRo.FunctionBus.ICOPDUMapping ZenraRo.FunctionBus.IFunction.OutParamsMapping { get { return OutParamsMapping; } }
    }

    public partial class COFieldImpl : CommunicationObjectImpl, ZenraRo.FunctionBus.Editing.ICOField
    {
        /// <summary>
        /// Property references an IDataTypeProperty. Its HasGetter and HasSetter flags are not
        /// checked against Getter and Setter here.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IDataTypeProperty Property { get; set; }
        ZenraRo.FunctionBus.IDataTypeProperty ZenraRo.FunctionBus.ICOField.Property { get { return Property; } }
        public virtual ValueRepresentation InParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation OutParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation TxValueRepresentation { get; set; }
        /// <summary>
        /// Signal, Getter and Setter refer to other communication objects and are null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISignal Signal { get; set; }
        ZenraRo.FunctionBus.ISignal ZenraRo.FunctionBus.ICOField.Signal { get { return Signal; } }
        public ZenraRo.FunctionBus.Editing.IFunction Getter { get; set; }
        ZenraRo.FunctionBus.IFunction ZenraRo.FunctionBus.ICOField.Getter { get { return Getter; } }
        public ZenraRo.FunctionBus.Editing.IFunction Setter { get; set; }
        ZenraRo.FunctionBus.IFunction ZenraRo.FunctionBus.ICOField.Setter { get { return Setter; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> mInitialValues = new EditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IInitialValue> InitialValues { get { return mInitialValues; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IInitialValue> ZenraRo.FunctionBus.ICOField.InitialValues { get { return mInitialValues; } }
    }

    public partial class ServiceImpl : CommunicationObjectImpl, ZenraRo.FunctionBus.Editing.IService
    {
        /// <summary>
        /// Interface references an IClass and is null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IClass Interface { get; set; }
        ZenraRo.FunctionBus.IClass ZenraRo.FunctionBus.IService.Interface { get { return Interface; } }
        public virtual ValueRepresentation InParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation OutParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        public virtual ValueRepresentation TxValueRepresentation { get; set; }
        /// <summary>
        /// These four flags are separate from the SDModel flags on ServiceFEPImpl and
        /// ClientServerModelDataImpl, and all default to false.
        /// </summary>
        public virtual bool SDServerModelsActive { get; set; }
        public virtual bool SDServerModelsProvideServiceAtMeasurementStart { get; set; }
        public virtual bool SDClientServerModelsActive { get; set; }
        public virtual bool SDClientServerModelsRequestServiceAtMeasurementStart { get; set; }
        /// <summary>
        /// Events holds ISignal objects, which are communication objects in their own right.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ISignal> mEvents = new EditableObjectList<ZenraRo.FunctionBus.Editing.ISignal>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ISignal> Events { get { return mEvents; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignal> ZenraRo.FunctionBus.IService.Events { get { return mEvents; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICOField> mFields = new EditableObjectList<ZenraRo.FunctionBus.Editing.ICOField>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICOField> Fields { get { return mFields; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ICOField> ZenraRo.FunctionBus.IService.Fields { get { return mFields; } }
        /// <summary>
        /// Methods here holds IFunction communication objects, while ClassImpl.Methods holds
        /// IMethod. The two lists are not linked.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFunction> mMethods = new EditableObjectList<ZenraRo.FunctionBus.Editing.IFunction>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFunction> Methods { get { return mMethods; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IFunction> ZenraRo.FunctionBus.IService.Methods { get { return mMethods; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IPDU> mPDUs = new EditableObjectList<ZenraRo.FunctionBus.Editing.IPDU>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IPDU> PDUs { get { return mPDUs; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IPDU> ZenraRo.FunctionBus.IService.PDUs { get { return mPDUs; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IClientServerModelData> mClientServerModelData = new EditableObjectList<ZenraRo.FunctionBus.Editing.IClientServerModelData>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IClientServerModelData> ClientServerModelData { get { return mClientServerModelData; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IClientServerModelData> ZenraRo.FunctionBus.IService.ClientServerModelData { get { return mClientServerModelData; } }
        /// <summary>
        /// Each Add method appends to its own list through AddElement.
        /// </summary>
        public void AddEvent(ZenraRo.FunctionBus.Editing.ISignal item) { Events.AddElement(item); }
        public void AddField(ZenraRo.FunctionBus.Editing.ICOField item) { Fields.AddElement(item); }
        public void AddMethod(ZenraRo.FunctionBus.Editing.IFunction item) { Methods.AddElement(item); }
        public void AddPDU(ZenraRo.FunctionBus.Editing.IPDU item) { PDUs.AddElement(item); }
    }

    public partial class ParticipantImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IParticipant
    {
        /// <summary>
        /// Parent and ParentNamespace are independent references. A participant can have either
        /// one, both or neither.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IParticipant Parent { get; set; }
        ZenraRo.FunctionBus.IParticipant ZenraRo.FunctionBus.IParticipant.Parent { get { return Parent; } }
        public ZenraRo.FunctionBus.Editing.INamespace ParentNamespace { get; set; }
        ZenraRo.FunctionBus.INamespace ZenraRo.FunctionBus.IParticipant.ParentNamespace { get { return ParentNamespace; } }
        public virtual DefinitionProvider Provider { get; set; }
        /// <summary>
        /// IsUsableInAPIs defaults to false, and Provider to None.
        /// </summary>
        public virtual bool IsUsableInAPIs { get; set; }
        /// <summary>
        /// AssignedFEPs is separate from FunctionalEndPointImpl.Participants on the end point side,
        /// so each side has to be updated on its own.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint> mAssignedFEPs = new EditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint> AssignedFEPs { get { return mAssignedFEPs; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IFunctionalEndPoint> ZenraRo.FunctionBus.IParticipant.AssignedFEPs { get { return mAssignedFEPs; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant> mSubParticipants = new EditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant> SubParticipants { get { return mSubParticipants; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IParticipant> ZenraRo.FunctionBus.IParticipant.SubParticipants { get { return mSubParticipants; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> mAdditionalInfo = new EditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> AdditionalInfo { get { return mAdditionalInfo; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IProviderSpecificInfo> ZenraRo.FunctionBus.IParticipant.AdditionalInfo { get { return mAdditionalInfo; } }
        /// <summary>
        /// Calls RemoveElement on SubParticipants and does not itself change the removed
        /// participant's Parent.
        /// </summary>
        public void RemoveSubParticipant(ZenraRo.FunctionBus.Editing.IParticipant item) { SubParticipants.RemoveElement(item); }
    }

    public partial class NamespaceImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.INamespace
    {
        /// <summary>
        /// Part is what FunctionBusLibraryImpl.GetAllNamespacesForPart compares by reference.
        /// ChangePart below assigns it.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ILibraryPart Part { get; set; }
        ZenraRo.FunctionBus.ILibraryPart ZenraRo.FunctionBus.INamespace.Part { get { return Part; } }
        /// <summary>
        /// ParentNamespace is a plain reference, null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.INamespace ParentNamespace { get; set; }
        ZenraRo.FunctionBus.INamespace ZenraRo.FunctionBus.INamespace.ParentNamespace { get { return ParentNamespace; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICommunicationObject> mCommunicationObjects = new EditableObjectList<ZenraRo.FunctionBus.Editing.ICommunicationObject>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICommunicationObject> CommunicationObjects { get { return mCommunicationObjects; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ICommunicationObject> ZenraRo.FunctionBus.INamespace.CommunicationObjects { get { return mCommunicationObjects; } }
        /// <summary>
        /// Holds child namespaces. AddSubnamespace does not set the child's ParentNamespace here.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.INamespace> mSubnamespaces = new EditableObjectList<ZenraRo.FunctionBus.Editing.INamespace>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.INamespace> Subnamespaces { get { return mSubnamespaces; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INamespace> ZenraRo.FunctionBus.INamespace.Subnamespaces { get { return mSubnamespaces; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataType> mDataTypes = new EditableObjectList<ZenraRo.FunctionBus.Editing.IDataType>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataType> DataTypes { get { return mDataTypes; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDataType> ZenraRo.FunctionBus.INamespace.DataTypes { get { return mDataTypes; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IAbstractTiming> mTimings = new EditableObjectList<ZenraRo.FunctionBus.Editing.IAbstractTiming>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IAbstractTiming> Timings { get { return mTimings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IAbstractTiming> ZenraRo.FunctionBus.INamespace.Timings { get { return mTimings; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ILinearEncodings> mLinearEncodings = new EditableObjectList<ZenraRo.FunctionBus.Editing.ILinearEncodings>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ILinearEncodings> LinearEncodings { get { return mLinearEncodings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ILinearEncodings> ZenraRo.FunctionBus.INamespace.LinearEncodings { get { return mLinearEncodings; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ITextualEncodings> mTextualEncodings = new EditableObjectList<ZenraRo.FunctionBus.Editing.ITextualEncodings>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ITextualEncodings> TextualEncodings { get { return mTextualEncodings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ITextualEncodings> ZenraRo.FunctionBus.INamespace.TextualEncodings { get { return mTextualEncodings; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant> mParticipants = new EditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant> Participants { get { return mParticipants; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IParticipant> ZenraRo.FunctionBus.INamespace.Participants { get { return mParticipants; } }
        /// <summary>
        /// The Add methods cover communication objects, data types, participants, subnamespaces and
        /// timings. Encodings are added through their lists directly.
        /// </summary>
        public void AddCommunicationObject(ZenraRo.FunctionBus.Editing.ICommunicationObject item) { CommunicationObjects.AddElement(item); }
        public void AddDataType(ZenraRo.FunctionBus.Editing.IDataType item) { DataTypes.AddElement(item); }
        public void AddParticipant(ZenraRo.FunctionBus.Editing.IParticipant item) { Participants.AddElement(item); }
        public void AddSubnamespace(ZenraRo.FunctionBus.Editing.INamespace item) { Subnamespaces.AddElement(item); }
        public void AddTiming(ZenraRo.FunctionBus.Editing.IAbstractTiming item) { Timings.AddElement(item); }
        public void ChangePart(ZenraRo.FunctionBus.Editing.ILibraryPart value) { Part = value; }
    }

    public partial class StateDataTypesImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IStateDataTypes
    {
        /// <summary>
        /// Five semantic data types for service, connection and subscription states, each null
        /// until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType ClientSideServiceState { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IStateDataTypes.ClientSideServiceState { get { return ClientSideServiceState; } }
        public ZenraRo.FunctionBus.Editing.ISemanticDataType ServerSideServiceState { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IStateDataTypes.ServerSideServiceState { get { return ServerSideServiceState; } }
        public ZenraRo.FunctionBus.Editing.ISemanticDataType ServerSideConnectionState { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IStateDataTypes.ServerSideConnectionState { get { return ServerSideConnectionState; } }
        public ZenraRo.FunctionBus.Editing.ISemanticDataType ClientSideEventSubscriptionState { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IStateDataTypes.ClientSideEventSubscriptionState { get { return ClientSideEventSubscriptionState; } }
        public ZenraRo.FunctionBus.Editing.ISemanticDataType ServerSideEventSubscriptionState { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IStateDataTypes.ServerSideEventSubscriptionState { get { return ServerSideEventSubscriptionState; } }
    }

    public partial class VSIMDataTypesImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IVSIMDataTypes
    {
        /// <summary>
        /// Three semantic data types, each null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.ISemanticDataType SimulatorMode { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IVSIMDataTypes.SimulatorMode { get { return SimulatorMode; } }
        public ZenraRo.FunctionBus.Editing.ISemanticDataType ReturnDelay { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IVSIMDataTypes.ReturnDelay { get { return ReturnDelay; } }
        public ZenraRo.FunctionBus.Editing.ISemanticDataType InOutBehavior { get; set; }
        ZenraRo.FunctionBus.ISemanticDataType ZenraRo.FunctionBus.IVSIMDataTypes.InOutBehavior { get { return InOutBehavior; } }
    }

    public partial class ProviderApiVersionImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IProviderApiVersion
    {
        /// <summary>
        /// Pairs a provider with a uint API version. Provider defaults to None and ApiVersion to 0.
        /// </summary>
        public virtual DefinitionProvider Provider { get; set; }
        public virtual uint ApiVersion { get; set; }
    }

    public partial class PredefinedDataTypesImpl : FunctionBusObjectImpl, ZenraRo.FunctionBus.Editing.IPredefinedDataTypes
    {
    }

    public partial class FunctionBusLibraryImpl : FBModelObjectImpl, ZenraRo.FunctionBus.Editing.IFunctionBusLibrary
    {
        /// <summary>
        /// Version is a uint and defaults to 0.
        /// </summary>
        public virtual uint Version { get; set; }
        /// <summary>
        /// Namespaces is the list that GetAllNamespacesForPart filters. AllNamespaces further down
        /// is a separate list, so a namespace held only there is not found by part.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.INamespace> mNamespaces = new EditableObjectList<ZenraRo.FunctionBus.Editing.INamespace>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.INamespace> Namespaces { get { return mNamespaces; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INamespace> ZenraRo.FunctionBus.IFunctionBusLibrary.Namespaces { get { return mNamespaces; } }
        /// <summary>
        /// Bindings is the list that GetAllBindingsForPart filters.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IBinding> mBindings = new EditableObjectList<ZenraRo.FunctionBus.Editing.IBinding>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IBinding> Bindings { get { return mBindings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IBinding> ZenraRo.FunctionBus.IFunctionBusLibrary.Bindings { get { return mBindings; } }
        /// <summary>
        /// ProviderInfo is the list that GetAllProviderInfoForPart filters. AddProviderInfo and
        /// RemoveProviderInfo change it.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> mProviderInfo = new EditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IProviderSpecificInfo> ProviderInfo { get { return mProviderInfo; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IProviderSpecificInfo> ZenraRo.FunctionBus.IFunctionBusLibrary.ProviderInfo { get { return mProviderInfo; } }
        /// <summary>
        /// The library parts. The part filters compare entries against these objects by reference.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ILibraryPart> mParts = new EditableObjectList<ZenraRo.FunctionBus.Editing.ILibraryPart>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ILibraryPart> Parts { get { return mParts; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ILibraryPart> ZenraRo.FunctionBus.IFunctionBusLibrary.Parts { get { return mParts; } }
        /// <summary>
        /// StateDataTypes and VSIMDataTypes are single child objects, null until set.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IStateDataTypes StateDataTypes { get; set; }
        ZenraRo.FunctionBus.IStateDataTypes ZenraRo.FunctionBus.IFunctionBusLibrary.StateDataTypes { get { return StateDataTypes; } }
        public ZenraRo.FunctionBus.Editing.IVSIMDataTypes VSIMDataTypes { get; set; }
        ZenraRo.FunctionBus.IVSIMDataTypes ZenraRo.FunctionBus.IFunctionBusLibrary.VSIMDataTypes { get { return VSIMDataTypes; } }
        /// <summary>
        /// The constructor of this class assigns a new PredefinedDataTypesImpl here. Assigning
        /// another factory replaces the whole cache of predefined types.
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IPredefinedDataTypes PredefinedDataTypeFactory { get; set; }
        ZenraRo.FunctionBus.IPredefinedDataTypes ZenraRo.FunctionBus.IFunctionBusLibrary.PredefinedDataTypeFactory { get { return PredefinedDataTypeFactory; } }
        public void AddNamespace(ZenraRo.FunctionBus.Editing.INamespace item) { Namespaces.AddElement(item); }
        public void AddProviderInfo(ZenraRo.FunctionBus.Editing.IProviderSpecificInfo item) { ProviderInfo.AddElement(item); }
        /// <summary>
        /// CommunicationObjects, AllNamespaces, DataTypes, Timings, Ports, FunctionalEndPoints, the
        /// encoding lists and Participants are flat lists of their own. Nothing in this class fills
        /// them from the namespaces, so the code that edits the model must keep them in step.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICommunicationObject> mCommunicationObjects = new EditableObjectList<ZenraRo.FunctionBus.Editing.ICommunicationObject>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ICommunicationObject> CommunicationObjects { get { return mCommunicationObjects; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ICommunicationObject> ZenraRo.FunctionBus.IFunctionBusLibrary.CommunicationObjects { get { return mCommunicationObjects; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.INamespace> mAllNamespaces = new EditableObjectList<ZenraRo.FunctionBus.Editing.INamespace>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.INamespace> AllNamespaces { get { return mAllNamespaces; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INamespace> ZenraRo.FunctionBus.IFunctionBusLibrary.AllNamespaces { get { return mAllNamespaces; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataType> mDataTypes = new EditableObjectList<ZenraRo.FunctionBus.Editing.IDataType>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IDataType> DataTypes { get { return mDataTypes; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDataType> ZenraRo.FunctionBus.IFunctionBusLibrary.DataTypes { get { return mDataTypes; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IAbstractTiming> mTimings = new EditableObjectList<ZenraRo.FunctionBus.Editing.IAbstractTiming>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IAbstractTiming> Timings { get { return mTimings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IAbstractTiming> ZenraRo.FunctionBus.IFunctionBusLibrary.Timings { get { return mTimings; } }
        /// <summary>
        /// Ports and FunctionalEndPoints are shown to read-only callers as IObjectList, not IList.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IPort> mPorts = new EditableObjectList<ZenraRo.FunctionBus.Editing.IPort>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IPort> Ports { get { return mPorts; } }
        ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IPort> ZenraRo.FunctionBus.IFunctionBusLibrary.Ports { get { return mPorts; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint> mFunctionalEndPoints = new EditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IFunctionalEndPoint> FunctionalEndPoints { get { return mFunctionalEndPoints; } }
        ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IFunctionalEndPoint> ZenraRo.FunctionBus.IFunctionBusLibrary.FunctionalEndPoints { get { return mFunctionalEndPoints; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ITextualEncodings> mTextualEncodings = new EditableObjectList<ZenraRo.FunctionBus.Editing.ITextualEncodings>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ITextualEncodings> TextualEncodings { get { return mTextualEncodings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ITextualEncodings> ZenraRo.FunctionBus.IFunctionBusLibrary.TextualEncodings { get { return mTextualEncodings; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ILinearEncodings> mLinearEncodings = new EditableObjectList<ZenraRo.FunctionBus.Editing.ILinearEncodings>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.ILinearEncodings> LinearEncodings { get { return mLinearEncodings; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ILinearEncodings> ZenraRo.FunctionBus.IFunctionBusLibrary.LinearEncodings { get { return mLinearEncodings; } }
        private ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant> mParticipants = new EditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant>();
        public ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IParticipant> Participants { get { return mParticipants; } }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IParticipant> ZenraRo.FunctionBus.IFunctionBusLibrary.Participants { get { return mParticipants; } }
        /// <summary>
        /// OpenInfoString and IsLibraryEmpty are stored values. IsLibraryEmpty is not computed from
        /// the lists, so a library that holds namespaces can still report true until the flag is
        /// set.
        /// </summary>
        public virtual string OpenInfoString { get; set; }
        public virtual bool IsLibraryEmpty { get; set; }
        /// <summary>
        /// Calls RemoveElement on ProviderInfo. The removed entry's Part is left unchanged.
        /// </summary>
        public void RemoveProviderInfo(ZenraRo.FunctionBus.Editing.IProviderSpecificInfo item) { ProviderInfo.RemoveElement(item); }
    }

}
