/*
 * One-line extension methods give the importers a uniform call for each edit on the function bus
 * model. Every Change method assigns the named property of its target, and every Add method passes
 * the item to AddElement on the collection of the same name. No method checks its arguments, so a
 * null target fails on the first member access. What AddElement does with duplicates or nulls is
 * left to the collection itself.
 */
namespace ZenraRo.FunctionBus.Editing
{
    /// <summary>
    /// Change and Add calls of the editing model that the importers use: each sets the property or
    /// adds the element to the list of the same name.
    /// </summary>
    public static class EditingExtensions
    {
        /// <summary>
        /// Assigns the value as given; a null value is stored like any other.
        /// </summary>
        public static void ChangeProvider(this IParticipant obj, DefinitionProvider value) { obj.Provider = value; }
        /// <summary>
        /// The FEP goes to AssignedFEPs through its AddElement call; no duplicate check is made
        /// here.
        /// </summary>
        public static void AddAssignedFEP(this IParticipant obj, IFunctionalEndPoint item) { obj.AssignedFEPs.AddElement(item); }
        /// <summary>
        /// ICOField has separate calls for its property, getter, setter and signal; each replaces
        /// only that one reference.
        /// </summary>
        public static void ChangeProperty(this ICOField obj, IDataTypeProperty value) { obj.Property = value; }
        public static void ChangeGetter(this ICOField obj, IFunction value) { obj.Getter = value; }
        public static void ChangeSetter(this ICOField obj, IFunction value) { obj.Setter = value; }
        public static void ChangeSignal(this ICOField obj, ISignal value) { obj.Signal = value; }
        /// <summary>
        /// The has-getter, has-setter and has-notification flags and the prototypes are set
        /// independently; nothing here keeps them consistent with each other.
        /// </summary>
        public static void ChangeDataType(this IDataTypeProperty obj, ISemanticDataType value) { obj.DataType = value; }
        public static void ChangeHasGetter(this IDataTypeProperty obj, bool value) { obj.HasGetter = value; }
        public static void ChangeHasSetter(this IDataTypeProperty obj, bool value) { obj.HasSetter = value; }
        public static void ChangeHasNotification(this IDataTypeProperty obj, bool value) { obj.HasNotification = value; }
        public static void ChangeGetterPrototype(this IDataTypeProperty obj, IFunctionPrototype value) { obj.GetterPrototype = value; }
        public static void ChangeSetterPrototype(this IDataTypeProperty obj, IFunctionPrototype value) { obj.SetterPrototype = value; }
        /// <summary>
        /// Only the property's Parent is set; the property is not added to the parent's own lists
        /// here.
        /// </summary>
        public static void ChangeParent(this IDataTypeProperty obj, ICompositeDataType value) { obj.Parent = value; }
        public static void AddParameter(this IFunctionPrototype obj, IParameter item) { obj.Parameters.AddElement(item); }
        public static void AddInitialDefaultValue(this IFunction obj, IInitialValue item) { obj.InitialDefaultValues.AddElement(item); }
        public static void ChangeIsActive(this IBinding obj, bool value) { obj.IsActive = value; }
        public static void ChangeUsageType(this ICommunicationObject obj, COUsageType value) { obj.UsageType = value; }
        /// <summary>
        /// AddAdditionalInfo is overloaded for communication objects and data type fields; the
        /// target type picks the list.
        /// </summary>
        public static void AddAdditionalInfo(this ICommunicationObject obj, IProviderSpecificInfo item) { obj.AdditionalInfo.AddElement(item); }
        public static void AddSourceFEP(this ICommunicationObject obj, IFunctionalEndPoint item) { obj.SourceFEPs.AddElement(item); }
        public static void AddTargetFEP(this ICommunicationObject obj, IFunctionalEndPoint item) { obj.TargetFEPs.AddElement(item); }
        public static void AddPDU(this IClass obj, IMemberPDU item) { obj.PDUs.AddElement(item); }
        public static void ChangeHasFixedBinaryLayout(this ICompositeDataType obj, bool value) { obj.HasFixedBinaryLayout = value; }
        public static void ChangeHasMotorolaByteOrder(this ICompositeDataType obj, bool value) { obj.HasMotorolaByteOrder = value; }
        public static void ChangeNamespace(this IDataType obj, INamespace value) { obj.Namespace = value; }
        public static void ChangePDU(this ISignalGroup obj, IPDU value) { obj.PDU = value; }
        /// <summary>
        /// AddInitialValue has overloads for signals, PDU, signal and field FEPs and PDUs, each
        /// appending to that target's InitialValues.
        /// </summary>
        public static void AddInitialValue(this ISignal obj, IInitialValue item) { obj.InitialValues.AddElement(item); }
        public static void AddAdditionalInfo(this IDataTypeField obj, IProviderSpecificInfo item) { obj.AdditionalInfo.AddElement(item); }
        public static void AddDiscriminatorValueRange(this IDataTypeField obj, IDiscriminatorValueRange item) { obj.DiscriminatorValueRanges.AddElement(item); }
        public static void AddInitialValue(this IPDUFEP obj, IInitialValue item) { obj.InitialValues.AddElement(item); }
        public static void ChangeDataType(this IPDUFEP obj, ISemanticDataType value) { obj.DataType = value; }
        public static void AddInitialValue(this ISignalFEP obj, IInitialValue item) { obj.InitialValues.AddElement(item); }
        public static void ChangeDataType(this ISignalFEP obj, ISemanticDataType value) { obj.DataType = value; }
        public static void AddInitialValue(this IFieldFEP obj, IInitialValue item) { obj.InitialValues.AddElement(item); }
        public static void ChangeFirstFEP(this IFEPMapping obj, IFunctionalEndPoint value) { obj.FirstFEP = value; }
        public static void ChangeSecondFEP(this IFEPMapping obj, IFunctionalEndPoint value) { obj.SecondFEP = value; }
        public static void ChangeIsActive(this ICOTimingMapping obj, bool value) { obj.IsActive = value; }
        public static void AddInitialValue(this IPDU obj, IInitialValue item) { obj.InitialValues.AddElement(item); }
        public static void AddSignalGroup(this IPDUDefinition obj, ISignalGroupDefinition item) { obj.SignalGroups.AddElement(item); }
        /// <summary>
        /// Setting PDUDefinition does not add the group to the definition's SignalGroups, which
        /// AddSignalGroup handles separately.
        /// </summary>
        public static void ChangePDUDefinition(this ISignalGroupDefinition obj, IPDUDefinition value) { obj.PDUDefinition = value; }
        /// <summary>
        /// Bitcount and RawBitcount are unsigned and set separately.
        /// </summary>
        public static void ChangeBitcount(this ICompositeDataType obj, uint value) { obj.Bitcount = value; }
        public static void ChangeRawBitcount(this ICompositeDataType obj, uint value) { obj.RawBitcount = value; }
        public static void AddToAllTimings(this ITimings obj, ICOTimingMapping item) { obj.AllTimings.AddElement(item); }
        /// <summary>
        /// Unlike ChangeSignal on ICOField, this one stores the signal as a string.
        /// </summary>
        public static void ChangeSignal(this ITransmissionModeCondition obj, string value) { obj.Signal = value; }
        public static void ChangeProviderType(this IProviderSpecificInfo obj, DefinitionProvider value) { obj.ProviderType = value; }
    }
}
