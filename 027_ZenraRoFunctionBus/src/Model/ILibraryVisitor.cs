// Function Bus core model: the visitor contract the library visitors implement.
namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// Visits the objects of a library, one overload per model interface.
    /// </summary>
    public interface ILibraryVisitor
    {
        /// <summary>
        /// The parameter is typed object, so one method serves every kind of node. An implementer
        /// must cast the node to reach any model member.
        /// </summary>
        void PreVisit(object node);
        /// <summary>
        /// Like PreVisit, this takes object and is not tied to any model interface.
        /// </summary>
        void PostVisit(object node);
        /// <summary>
        /// Overloads are chosen at compile time from the argument's static type, not its run-time
        /// type. A node held as Editing.IDataType reaches the IDataType overload even when it is an
        /// integer type. This is the only overload that takes a read-only interface; all the others
        /// take Editing interfaces.
        /// </summary>
        void Visit(ZenraRo.FunctionBus.IFBModelObject node);
        void Visit(ZenraRo.FunctionBus.Editing.IFunctionBusObject node);
        /// <summary>
        /// The data type overloads run from the general IDataType to each concrete kind. To reach
        /// the most specific handler, the caller must pass the node under its most specific static
        /// type.
        /// </summary>
        void Visit(ZenraRo.FunctionBus.Editing.IDataType node);
        void Visit(ZenraRo.FunctionBus.Editing.IVoidDataType node);
        void Visit(ZenraRo.FunctionBus.Editing.ISimpleDataType node);
        void Visit(ZenraRo.FunctionBus.Editing.IIntegerDataType node);
        void Visit(ZenraRo.FunctionBus.Editing.IFloatDataType node);
        void Visit(ZenraRo.FunctionBus.Editing.IStringDataType node);
        void Visit(ZenraRo.FunctionBus.Editing.IArrayDataType node);
        void Visit(ZenraRo.FunctionBus.Editing.IMapDataType node);
        /// <summary>
        /// Range, field and property overloads serve composite types. IDataTypeField also covers
        /// the Elements of PDUs, PDU definitions and signal group definitions, which are held as
        /// IDataTypeField lists.
        /// </summary>
        void Visit(ZenraRo.FunctionBus.Editing.IDiscriminatorValueRange node);
        void Visit(ZenraRo.FunctionBus.Editing.IDataTypeField node);
        void Visit(ZenraRo.FunctionBus.Editing.IDataTypeProperty node);
        void Visit(ZenraRo.FunctionBus.Editing.ICompositeDataType node);
        void Visit(ZenraRo.FunctionBus.Editing.IUnionDataType node);
        void Visit(ZenraRo.FunctionBus.Editing.IStructDataType node);
        /// <summary>
        /// Parameter, prototype and method overloads: an IMethod links a class to a function
        /// prototype.
        /// </summary>
        void Visit(ZenraRo.FunctionBus.Editing.IParameter node);
        void Visit(ZenraRo.FunctionBus.Editing.IFunctionPrototype node);
        void Visit(ZenraRo.FunctionBus.Editing.IMethod node);
        void Visit(ZenraRo.FunctionBus.Editing.ISignalGroupDefinition node);
        void Visit(ZenraRo.FunctionBus.Editing.IPDUDefinition node);
        void Visit(ZenraRo.FunctionBus.Editing.IMemberPDU node);
        void Visit(ZenraRo.FunctionBus.Editing.IClass node);
        /// <summary>
        /// Encoding overloads: the textual and linear encoding classes derive from one encoding
        /// base, and IEncodings holds one collection of each kind.
        /// </summary>
        void Visit(ZenraRo.FunctionBus.Editing.IEncoding node);
        void Visit(ZenraRo.FunctionBus.Editing.ITextualEncoding node);
        void Visit(ZenraRo.FunctionBus.Editing.ITextualEncodings node);
        void Visit(ZenraRo.FunctionBus.Editing.ILinearEncoding node);
        void Visit(ZenraRo.FunctionBus.Editing.ILinearEncodings node);
        void Visit(ZenraRo.FunctionBus.Editing.IEncodings node);
        void Visit(ZenraRo.FunctionBus.Editing.IBitFieldElement node);
        void Visit(ZenraRo.FunctionBus.Editing.INumericProperties node);
        void Visit(ZenraRo.FunctionBus.Editing.ISemanticDataType node);
        void Visit(ZenraRo.FunctionBus.Editing.IProviderSpecificInfo node);
        /// <summary>
        /// End point overloads, with the base interface first and then each kind of end point.
        /// </summary>
        void Visit(ZenraRo.FunctionBus.Editing.IFunctionalEndPoint node);
        void Visit(ZenraRo.FunctionBus.Editing.IPDUFEP node);
        void Visit(ZenraRo.FunctionBus.Editing.IServiceFEP node);
        void Visit(ZenraRo.FunctionBus.Editing.IClientServerModelData node);
        void Visit(ZenraRo.FunctionBus.Editing.IFieldFEP node);
        void Visit(ZenraRo.FunctionBus.Editing.ISignalFEP node);
        void Visit(ZenraRo.FunctionBus.Editing.IFunctionFEP node);
        /// <summary>
        /// Timing overloads: the scalar timings, the conditions, the time ranges and the mappings
        /// that tie timings to communication objects.
        /// </summary>
        void Visit(ZenraRo.FunctionBus.Editing.IAbstractTiming node);
        void Visit(ZenraRo.FunctionBus.Editing.ISimpleTiming node);
        void Visit(ZenraRo.FunctionBus.Editing.ITimingCondition node);
        void Visit(ZenraRo.FunctionBus.Editing.ITransmissionModeCondition node);
        void Visit(ZenraRo.FunctionBus.Editing.ITimingTimeRange node);
        void Visit(ZenraRo.FunctionBus.Editing.ICyclicTiming node);
        void Visit(ZenraRo.FunctionBus.Editing.IEventControlledTiming node);
        void Visit(ZenraRo.FunctionBus.Editing.ITransmissionModeTiming node);
        void Visit(ZenraRo.FunctionBus.Editing.IPDUTiming node);
        void Visit(ZenraRo.FunctionBus.Editing.ICOTimingMapping node);
        void Visit(ZenraRo.FunctionBus.Editing.ITimings node);
        /// <summary>
        /// The classes behind IPDU, ISignal, IFunction, ICOField and IService below all derive from
        /// CommunicationObjectImpl. A node held under this base type binds to this overload.
        /// </summary>
        void Visit(ZenraRo.FunctionBus.Editing.ICommunicationObject node);
        void Visit(ZenraRo.FunctionBus.Editing.IPort node);
        void Visit(ZenraRo.FunctionBus.Editing.ILibraryPart node);
        void Visit(ZenraRo.FunctionBus.Editing.IBindings node);
        void Visit(ZenraRo.FunctionBus.Editing.IBinding node);
        void Visit(ZenraRo.FunctionBus.Editing.IInitialValue node);
        void Visit(ZenraRo.FunctionBus.Editing.ISignalGroup node);
        void Visit(ZenraRo.FunctionBus.Editing.IPDU node);
        void Visit(ZenraRo.FunctionBus.Editing.IFEPMapping node);
        void Visit(ZenraRo.FunctionBus.Editing.ICOPDUMapping node);
        void Visit(ZenraRo.FunctionBus.Editing.ISignal node);
        void Visit(ZenraRo.FunctionBus.Editing.IFunction node);
        void Visit(ZenraRo.FunctionBus.Editing.ICOField node);
        void Visit(ZenraRo.FunctionBus.Editing.IService node);
        void Visit(ZenraRo.FunctionBus.Editing.IParticipant node);
        /// <summary>
        /// A namespace node holds communication objects, data types, timings, encodings,
        /// participants and subnamespaces.
        /// </summary>
        void Visit(ZenraRo.FunctionBus.Editing.INamespace node);
        void Visit(ZenraRo.FunctionBus.Editing.IStateDataTypes node);
        void Visit(ZenraRo.FunctionBus.Editing.IVSIMDataTypes node);
        void Visit(ZenraRo.FunctionBus.Editing.IProviderApiVersion node);
        /// <summary>
        /// The library root. IPredefinedDataTypes below is its factory of shared integer, float and
        /// void types.
        /// </summary>
        void Visit(ZenraRo.FunctionBus.Editing.IFunctionBusLibrary node);
        void Visit(ZenraRo.FunctionBus.Editing.IPredefinedDataTypes node);
    }
}
