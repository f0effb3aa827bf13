/*
 * Walks a function-bus library model depth first and calls overridable hooks on every object it
 * reaches. Each Visit overload first calls the overload for the node's base interface through an
 * `as` cast, so the call climbs the interface chain up to Visit(IFBModelObject). It then visits
 * the node's children, wrapping each child in PreVisit, Visit and PostVisit. Additional-info
 * objects are not handled by the class's own Visit overloads. They go to the
 * IAdditionalInfoVisitor registered under their ProviderType in providerVisitors. Every
 * IFunctionBusObject is also passed to each registered provider visitor's VisitCoreObject.
 * visitReadOnly decides whether binding objects hanging off communication objects and functions
 * are walked as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    /// <summary>
    /// Default implementation of the ILibraryVisitor - override methods
    /// to implement distinct functionality
    /// </summary>
    class HierarchicalVisitor : ILibraryVisitor
    {
        /// <summary>
        /// Returned by the Library property. Nothing in this class assigns it, so it stays null
        /// unless code outside these lines sets it.
        /// </summary>
        protected ZenraRo.FunctionBus.Editing.IFunctionBusLibrary library;
        /// <summary>
        /// Set only by the constructor and exposed through LibraryPart. It is null when the
        /// optional constructor argument is omitted.
        /// </summary>
        protected ZenraRo.FunctionBus.ILibraryPart part;
        /// <summary>
        /// Holds the same list reference that was passed to the constructor, not a copy, so later
        /// changes to that list are seen here. Nothing in the shown visiting code reads it.
        /// </summary>
        protected List<IAdditionalPersistencyProvider> providers;
        /// <summary>
        /// Maps a DefinitionProvider to the visitor that understands that provider's additional
        /// info. It starts empty, and this class only reads it. Every lookup checks ContainsKey
        /// before using the indexer, so an info object whose provider has no entry gets only its
        /// PreVisit/PostVisit calls and raises no KeyNotFoundException.
        /// </summary>
        protected Dictionary<ZenraRo.FunctionBus.DefinitionProvider, IAdditionalInfoVisitor> providerVisitors;
        /// <summary>
        /// False by default. When it is true, Visit(ICommunicationObject) also walks Bindings and
        /// Visit(IFunction) also walks CallReturnBindings. When it is false, those subtrees get no
        /// hook calls at all.
        /// </summary>
        protected bool visitReadOnly = false;

        /// <summary>
        /// Protected, so only derived visitors can be created. The part argument is optional and
        /// defaults to null.
        /// </summary>
        protected HierarchicalVisitor(List<IAdditionalPersistencyProvider> providers, ZenraRo.FunctionBus.ILibraryPart part = null)
        {
            // The list is stored as given, and a null list is accepted without a check.
            this.providers = providers;
            // Each visitor instance gets its own empty dictionary, so provider registrations are
            // never shared between visitor instances.
            this.providerVisitors = new Dictionary<ZenraRo.FunctionBus.DefinitionProvider, IAdditionalInfoVisitor>();
            this.part = part;
        }

        /// <summary>
        /// This library, which is being visited
        /// </summary>
        public ZenraRo.FunctionBus.Editing.IFunctionBusLibrary Library { get { return library; } }

        /// <summary>
        /// Returns the part handed to the constructor, or null if none was given.
        /// </summary>
        public ZenraRo.FunctionBus.ILibraryPart LibraryPart { get { return part; } }

        /// <summary>
        /// Called first for all objects visited
        /// </summary>
        /// <param name="node">Node that is going to be visited</param>
        public virtual void PreVisit(Object node) { }

        /// <summary>
        /// Called last for all objects visited
        /// </summary>
        /// <param name="node">Node that is being visited</param>
        public virtual void PostVisit(Object node) { }

        #region visiting interface methods

        /// <summary>
        /// This is the top of every upcast chain, and it does nothing here. Overriding it gives one
        /// hook call per Visit chain for every model object reached. If an intermediate overload is
        /// overridden without calling base, the climb stops there, but that overload's own child
        /// visits are lost only if the override replaces them.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.IFBModelObject node)
        {
        }

        /// <summary>
        /// Every node that is an IFunctionBusObject passes through here exactly once per Visit
        /// chain. This holds for data types, fields, parameters, endpoints, communication objects,
        /// namespaces and others.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IFunctionBusObject node)
        {
            // The model-object step runs before any provider visitor. An override of
            // Visit(IFBModelObject) therefore sees each object before any VisitCoreObject call for
            // it.
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            // Provider visitors are called in the dictionary's enumeration order, which Dictionary
            // does not guarantee. Null values in the map are skipped here.
            foreach (var visitor in this.providerVisitors.Values)
            {
                if (visitor != null)
                {
                    visitor.VisitCoreObject(node);
                }
            }
        }

        /// <summary>
        /// IDataType adds no children. It only forwards to the function-bus step, so every data
        /// type ends up there once.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
        }

        /// <summary>
        /// A void type has no children. The chain is IVoidDataType, then IDataType,
        /// IFunctionBusObject and IFBModelObject, so it makes one VisitCoreObject call per
        /// provider.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IVoidDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IDataType);
        }

        /// <summary>
        /// Simple data types add no children, and their overloads exist only so subclasses can act
        /// on them.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ISimpleDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IDataType);
        }

        /// <summary>
        /// For an integer type the climb is IIntegerDataType, ISimpleDataType, IDataType,
        /// IFunctionBusObject and then IFBModelObject. That is four nested calls after this one,
        /// with no child visits.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IIntegerDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ISimpleDataType);
        }

        /// <summary>
        /// Float types follow the same childless chain through ISimpleDataType.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IFloatDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ISimpleDataType);
        }

        /// <summary>
        /// String types follow the same childless chain through ISimpleDataType.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IStringDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ISimpleDataType);
        }

        /// <summary>
        /// An array is first handled as a data type and then visits its element type as a child.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IArrayDataType node)
        {
            // The `as` cast does not change the object. It only makes overload resolution pick the
            // base-interface method at compile time instead of recursing into this one.
            Visit(node as ZenraRo.FunctionBus.Editing.IDataType);
            var p_BaseType = node.BaseType;
            // The overload that handles BaseType is chosen from the property's declared type at
            // compile time, not from the runtime type. A missing element type is skipped together
            // with its PreVisit/PostVisit.
            if (p_BaseType != null) { PreVisit(p_BaseType); Visit(p_BaseType); PostVisit(p_BaseType); }
        }

        /// <summary>
        /// A map visits its own data-type part first, then the key type, then the value type. Each
        /// of the two children is optional.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IMapDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IDataType);
            var p_KeyType = node.KeyType;
            // A null key type is skipped, but the value type is still visited.
            if (p_KeyType != null) { PreVisit(p_KeyType); Visit(p_KeyType); PostVisit(p_KeyType); }
            var p_ValueType = node.ValueType;
            if (p_ValueType != null) { PreVisit(p_ValueType); Visit(p_ValueType); PostVisit(p_ValueType); }
        }

        /// <summary>
        /// A discriminator value range is a plain model object. It skips the function-bus step, so
        /// no VisitCoreObject call is made for it.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IDiscriminatorValueRange node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        /// <summary>
        /// Order for a field: the function-bus step, then its data type, then each discriminator
        /// value range in sequence, then each additional-info entry routed to its provider visitor.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IDataTypeField node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_DataType = node.DataType;
            // A field without a data type still goes on to its ranges and additional info.
            if (p_DataType != null) { PreVisit(p_DataType); Visit(p_DataType); PostVisit(p_DataType); }
            var p_DiscriminatorValueRanges = node.DiscriminatorValueRanges;
            // Any() throws ArgumentNullException on a null sequence, so DiscriminatorValueRanges
            // must be non-null. Single-valued children, by contrast, are null-checked. An empty
            // sequence produces no hook calls.
            if (p_DiscriminatorValueRanges.Any())
            {
                foreach (var p_DiscriminatorValueRange in p_DiscriminatorValueRanges)
                {
                    PreVisit(p_DiscriminatorValueRange); Visit(p_DiscriminatorValueRange); PostVisit(p_DiscriminatorValueRange);
                }
            }

            // Additional info is collected per field and read after the ranges, so provider
            // visitors see it after all nested type and range visits of this field.
            var p_AdditionalInfo = node.AdditionalInfo;
            if (p_AdditionalInfo.Any())
            {
                foreach (var p_AInfo in p_AdditionalInfo)
                {
                    // A null entry is skipped entirely, and neither PreVisit nor PostVisit is
                    // called for it.
                    if (p_AInfo != null)
                    {
                        // PreVisit and PostVisit are called for every non-null info object, even
                        // when no provider visitor handles it. Generic hooks therefore still see
                        // it.
                        PreVisit(p_AInfo);
                        // The info's ProviderType selects the visitor. The class's own Visit
                        // overloads never receive additional-info objects.
                        if (this.providerVisitors.ContainsKey(p_AInfo.ProviderType))
                        {
                            this.providerVisitors[p_AInfo.ProviderType].VisitAdditionalInfoObject(p_AInfo as IFBModelObject);
                        }
                        PostVisit(p_AInfo);
                    }
                }
            }

        }

        /// <summary>
        /// A property is handled as a function-bus object and then visits its optional data type.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IDataTypeProperty node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_DataType = node.DataType;
            if (p_DataType != null) { PreVisit(p_DataType); Visit(p_DataType); PostVisit(p_DataType); }
        }

        /// <summary>
        /// A composite data type visits its data-type part, then each field in the collection's
        /// enumeration order. Unions, structs, classes, PDU definitions and signal group
        /// definitions all reach this method.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ICompositeDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IDataType);
            var p_Fields = node.Fields;
            // Fields must be a non-null sequence, because Any() would throw on null. An empty
            // sequence adds no hook calls.
            if (p_Fields.Any())
            {
                foreach (var p_Field in p_Fields)
                {
                    PreVisit(p_Field); Visit(p_Field); PostVisit(p_Field);
                }
            }
        }

        /// <summary>
        /// A union adds nothing beyond the composite walk of its fields.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IUnionDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ICompositeDataType);
        }

        /// <summary>
        /// A struct adds nothing beyond the composite walk of its fields.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IStructDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ICompositeDataType);
        }

        /// <summary>
        /// A parameter is handled as a function-bus object and then visits its optional data type.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IParameter node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_DataType = node.DataType;
            if (p_DataType != null) { PreVisit(p_DataType); Visit(p_DataType); PostVisit(p_DataType); }
        }

        /// <summary>
        /// A function prototype visits its data-type part, then the result type, then each
        /// parameter in order. A null result is skipped, but the parameters are still visited.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IFunctionPrototype node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IDataType);
            var p_Result = node.Result;
            if (p_Result != null) { PreVisit(p_Result); Visit(p_Result); PostVisit(p_Result); }
            var p_Parameters = node.Parameters;
            if (p_Parameters.Any())
            {
                foreach (var p_Parameter in p_Parameters)
                {
                    PreVisit(p_Parameter); Visit(p_Parameter); PostVisit(p_Parameter);
                }
            }
        }

        /// <summary>
        /// A method gets the function-bus step and then has only its additional-info entries routed
        /// to provider visitors. No other children are walked here.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IMethod node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_AdditionalInfo = node.AdditionalInfo;
            if (p_AdditionalInfo.Any())
            {
                foreach (var p_AInfo in p_AdditionalInfo)
                {
                    if (p_AInfo != null)
                    {
                        // The hooks bracket the provider call, so PreVisit, the provider visitor
                        // and PostVisit run in that order for each entry.
                        PreVisit(p_AInfo);
                        if (this.providerVisitors.ContainsKey(p_AInfo.ProviderType))
                        {
                            this.providerVisitors[p_AInfo.ProviderType].VisitAdditionalInfoObject(p_AInfo as IFBModelObject);
                        }
                        PostVisit(p_AInfo);
                    }
                }
            }
        }

        /// <summary>
        /// A signal group definition adds nothing beyond the composite walk of its fields.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ISignalGroupDefinition node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ICompositeDataType);
        }

        /// <summary>
        /// A PDU definition visits its composite part, including its fields, first, and then each
        /// signal group.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IPDUDefinition node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ICompositeDataType);
            var p_SignalGroups = node.SignalGroups;
            if (p_SignalGroups.Any())
            {
                foreach (var p_SignalGroup in p_SignalGroups)
                {
                    PreVisit(p_SignalGroup); Visit(p_SignalGroup); PostVisit(p_SignalGroup);
                }
            }
        }

        /// <summary>
        /// A member PDU gets the function-bus step and then has its additional-info entries routed
        /// by provider type.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IMemberPDU node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_AdditionalInfo = node.AdditionalInfo;
            if (p_AdditionalInfo.Any())
            {
                foreach (var p_AInfo in p_AdditionalInfo)
                {
                    if (p_AInfo != null)
                    {
                        PreVisit(p_AInfo);
                        if (this.providerVisitors.ContainsKey(p_AInfo.ProviderType))
                        {
                            this.providerVisitors[p_AInfo.ProviderType].VisitAdditionalInfoObject(p_AInfo as IFBModelObject);
                        }
                        PostVisit(p_AInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Order for a class: the composite part, including its fields, then all methods, then
        /// PDUs, then properties. Each group is fully walked before the next one starts.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IClass node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ICompositeDataType);
            var p_Methods = node.Methods;
            if (p_Methods.Any())
            {
                foreach (var p_Method in p_Methods)
                {
                    PreVisit(p_Method); Visit(p_Method); PostVisit(p_Method);
                }
            }
            // PDUs must be non-null, like the other collections read with Any().
            var p_PDUs = node.PDUs;
            if (p_PDUs.Any())
            {
                foreach (var p_PDU in p_PDUs)
                {
                    PreVisit(p_PDU); Visit(p_PDU); PostVisit(p_PDU);
                }
            }
            // Properties come last, after methods and PDUs.
            var p_Properties = node.Properties;
            if (p_Properties.Any())
            {
                foreach (var p_Property in p_Properties)
                {
                    PreVisit(p_Property); Visit(p_Property); PostVisit(p_Property);
                }
            }
        }

        /// <summary>
        /// The encoding base is a plain model object, so no provider visitor sees encodings through
        /// VisitCoreObject.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IEncoding node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        /// <summary>
        /// A textual encoding has no children and climbs through IEncoding to the model-object
        /// step.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ITextualEncoding node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IEncoding);
        }

        /// <summary>
        /// A textual-encodings holder is a function-bus object. It visits each contained encoding
        /// in order.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ITextualEncodings node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_Encodings = node.Encodings;
            if (p_Encodings.Any())
            {
                foreach (var p_Encoding in p_Encodings)
                {
                    PreVisit(p_Encoding); Visit(p_Encoding); PostVisit(p_Encoding);
                }
            }
        }

        /// <summary>
        /// A linear encoding has no children and climbs through IEncoding to the model-object step.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ILinearEncoding node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IEncoding);
        }

        /// <summary>
        /// A linear-encodings holder is a function-bus object. It visits each contained encoding in
        /// order.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ILinearEncodings node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_Encodings = node.Encodings;
            if (p_Encodings.Any())
            {
                foreach (var p_Encoding in p_Encodings)
                {
                    PreVisit(p_Encoding); Visit(p_Encoding); PostVisit(p_Encoding);
                }
            }
        }

        /// <summary>
        /// IEncodings has no children in this walk. It only reaches the model-object step.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IEncodings node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        /// <summary>
        /// A bit-field element is a leaf model object.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IBitFieldElement node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        /// <summary>
        /// Numeric properties visit the raw-to-physical encodings, then the
        /// implementation-to-physical encodings, then each bit-field element. Either encodings
        /// holder may be null, but BitFieldElements must be a non-null sequence.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.INumericProperties node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_RawToPhysEncodings = node.RawToPhysEncodings;
            // If the raw-to-physical holder is null, the method goes straight on to the
            // implementation-to-physical holder.
            if (p_RawToPhysEncodings != null) { PreVisit(p_RawToPhysEncodings); Visit(p_RawToPhysEncodings); PostVisit(p_RawToPhysEncodings); }
            var p_ImplToPhysEncodings = node.ImplToPhysEncodings;
            if (p_ImplToPhysEncodings != null) { PreVisit(p_ImplToPhysEncodings); Visit(p_ImplToPhysEncodings); PostVisit(p_ImplToPhysEncodings); }
            var p_BitFieldElements = node.BitFieldElements;
            if (p_BitFieldElements.Any())
            {
                foreach (var p_BitFieldElement in p_BitFieldElements)
                {
                    PreVisit(p_BitFieldElement); Visit(p_BitFieldElement); PostVisit(p_BitFieldElement);
                }
            }
        }

        /// <summary>
        /// A semantic data type goes straight to the model-object step and does not climb through
        /// IDataType or IFunctionBusObject. It then visits its optional numeric properties.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ISemanticDataType node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_NumericProperties = node.NumericProperties;
            if (p_NumericProperties != null) { PreVisit(p_NumericProperties); Visit(p_NumericProperties); PostVisit(p_NumericProperties); }
        }

        /// <summary>
        /// Provider-specific info is a leaf here. It gets only the model-object step.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IProviderSpecificInfo node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        /// <summary>
        /// The base step for every functional endpoint: the function-bus step, then its
        /// additional-info entries routed by provider type. Each concrete endpoint overload calls
        /// this first.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IFunctionalEndPoint node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_AdditionalInfo = node.AdditionalInfo;
            if (p_AdditionalInfo.Any())
            {
                foreach (var p_AInfo in p_AdditionalInfo)
                {
                    if (p_AInfo != null)
                    {
                        PreVisit(p_AInfo);
                        if (this.providerVisitors.ContainsKey(p_AInfo.ProviderType))
                        {
                            this.providerVisitors[p_AInfo.ProviderType].VisitAdditionalInfoObject(p_AInfo as IFBModelObject);
                        }
                        PostVisit(p_AInfo);
                    }
                }
            }
        }

        /// <summary>
        /// A PDU endpoint runs the endpoint step, then visits its optional data type, then each
        /// initial value.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IPDUFEP node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionalEndPoint);
            var p_DataType = node.DataType;
            if (p_DataType != null) { PreVisit(p_DataType); Visit(p_DataType); PostVisit(p_DataType); }
            // InitialValues must be non-null. An empty sequence simply ends the method after the
            // data type.
            var p_InitialValues = node.InitialValues;
            if (p_InitialValues.Any())
            {
                foreach (var p_InitialValue in p_InitialValues)
                {
                    PreVisit(p_InitialValue); Visit(p_InitialValue); PostVisit(p_InitialValue);
                }
            }
        }

        /// <summary>
        /// A service endpoint adds nothing beyond the common endpoint step.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IServiceFEP node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionalEndPoint);
        }

        /// <summary>
        /// Client-server model data is a plain model object. It gets no VisitCoreObject call, only
        /// its additional-info routing.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IClientServerModelData node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_AdditionalInfo = node.AdditionalInfo;
            if (p_AdditionalInfo.Any())
            {
                foreach (var p_AInfo in p_AdditionalInfo)
                {
                    if (p_AInfo != null)
                    {
                        PreVisit(p_AInfo);
                        if (this.providerVisitors.ContainsKey(p_AInfo.ProviderType))
                        {
                            this.providerVisitors[p_AInfo.ProviderType].VisitAdditionalInfoObject(p_AInfo as IFBModelObject);
                        }
                        PostVisit(p_AInfo);
                    }
                }
            }
        }

        /// <summary>
        /// A field endpoint has no data-type child here. After the endpoint step it visits only its
        /// initial values.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IFieldFEP node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionalEndPoint);
            var p_InitialValues = node.InitialValues;
            if (p_InitialValues.Any())
            {
                foreach (var p_InitialValue in p_InitialValues)
                {
                    PreVisit(p_InitialValue); Visit(p_InitialValue); PostVisit(p_InitialValue);
                }
            }
        }

        /// <summary>
        /// A signal endpoint follows the same pattern as a PDU endpoint: the endpoint step, the
        /// optional data type, then the initial values.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ISignalFEP node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionalEndPoint);
            var p_DataType = node.DataType;
            if (p_DataType != null) { PreVisit(p_DataType); Visit(p_DataType); PostVisit(p_DataType); }
            var p_InitialValues = node.InitialValues;
            if (p_InitialValues.Any())
            {
                foreach (var p_InitialValue in p_InitialValues)
                {
                    PreVisit(p_InitialValue); Visit(p_InitialValue); PostVisit(p_InitialValue);
                }
            }
        }

        /// <summary>
        /// A function endpoint visits initial default values, not initial values, after the
        /// endpoint step.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IFunctionFEP node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionalEndPoint);
            var p_InitialDefaultValues = node.InitialDefaultValues;
            if (p_InitialDefaultValues.Any())
            {
                foreach (var p_InitialDefaultValue in p_InitialDefaultValues)
                {
                    PreVisit(p_InitialDefaultValue); Visit(p_InitialDefaultValue); PostVisit(p_InitialDefaultValue);
                }
            }
        }

        /// <summary>
        /// The timing base is a function-bus object, so each timing reaches VisitCoreObject once.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IAbstractTiming node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
        }

        /// <summary>
        /// A simple timing adds no children.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ISimpleTiming node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IAbstractTiming);
        }

        /// <summary>
        /// A timing condition is a leaf model object.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ITimingCondition node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        /// <summary>
        /// A transmission-mode condition climbs through ITimingCondition to the model-object step.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ITransmissionModeCondition node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ITimingCondition);
        }

        /// <summary>
        /// A timing time range is a leaf model object. It is reached as the offset or period of
        /// cyclic and event-controlled timings.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ITimingTimeRange node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        /// <summary>
        /// A cyclic timing visits its offset first and then its period. Each is optional.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ICyclicTiming node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_Offset = node.Offset;
            if (p_Offset != null) { PreVisit(p_Offset); Visit(p_Offset); PostVisit(p_Offset); }
            var p_Period = node.Period;
            if (p_Period != null) { PreVisit(p_Period); Visit(p_Period); PostVisit(p_Period); }
        }

        /// <summary>
        /// An event-controlled timing has only an optional period.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IEventControlledTiming node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_Period = node.Period;
            if (p_Period != null) { PreVisit(p_Period); Visit(p_Period); PostVisit(p_Period); }
        }

        /// <summary>
        /// A transmission-mode timing visits its cyclic part and then its event-controlled part.
        /// Either may be absent.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ITransmissionModeTiming node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_CyclicTiming = node.CyclicTiming;
            if (p_CyclicTiming != null) { PreVisit(p_CyclicTiming); Visit(p_CyclicTiming); PostVisit(p_CyclicTiming); }
            var p_EventControlledTiming = node.EventControlledTiming;
            if (p_EventControlledTiming != null) { PreVisit(p_EventControlledTiming); Visit(p_EventControlledTiming); PostVisit(p_EventControlledTiming); }
        }

        /// <summary>
        /// A PDU timing runs the common timing step, then the timing for transmission mode true,
        /// then the one for false.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IPDUTiming node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IAbstractTiming);
            var p_TransmissionModeTrueTiming = node.TransmissionModeTrueTiming;
            if (p_TransmissionModeTrueTiming != null) { PreVisit(p_TransmissionModeTrueTiming); Visit(p_TransmissionModeTrueTiming); PostVisit(p_TransmissionModeTrueTiming); }
            var p_TransmissionModeFalseTiming = node.TransmissionModeFalseTiming;
            if (p_TransmissionModeFalseTiming != null) { PreVisit(p_TransmissionModeFalseTiming); Visit(p_TransmissionModeFalseTiming); PostVisit(p_TransmissionModeFalseTiming); }
        }

        /// <summary>
        /// A timing mapping visits each of its timing conditions as transmission-mode conditions.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ICOTimingMapping node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_TimingConditions = node.TimingConditions;
            if (p_TimingConditions.Any())
            {
                foreach (var p_TimingCondition in p_TimingConditions)
                {
                    // The cast selects the ITransmissionModeCondition overload. A condition of any
                    // other type arrives there as null, while PreVisit and PostVisit still receive
                    // the original object.
                    PreVisit(p_TimingCondition); Visit(p_TimingCondition as ZenraRo.FunctionBus.Editing.ITransmissionModeCondition); PostVisit(p_TimingCondition);
                }
            }
        }

        /// <summary>
        /// Visits every entry of AllTimings. The overload used is chosen from the sequence's
        /// declared element type, not from each entry's runtime type.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ITimings node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_AllTimings = node.AllTimings;
            if (p_AllTimings.Any())
            {
                foreach (var p_Timing in p_AllTimings)
                {
                    PreVisit(p_Timing); Visit(p_Timing); PostVisit(p_Timing);
                }
            }
        }

        /// <summary>
        /// Shared walk for services, fields, functions, signals and PDUs. The order is the
        /// function-bus step, additional info, source endpoints, target endpoints, timings, and
        /// finally bindings when visitReadOnly is set.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ICommunicationObject node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_AdditionalInfo = node.AdditionalInfo;
            if (p_AdditionalInfo.Any())
            {
                foreach (var p_AInfo in p_AdditionalInfo)
                {
                    if (p_AInfo != null)
                    {
                        PreVisit(p_AInfo);
                        if (this.providerVisitors.ContainsKey(p_AInfo.ProviderType))
                        {
                            this.providerVisitors[p_AInfo.ProviderType].VisitAdditionalInfoObject(p_AInfo as IFBModelObject);
                        }
                        PostVisit(p_AInfo);
                    }
                }
            }
            // Endpoints are dispatched by an is-chain because the sequence holds a general
            // endpoint type. The first matching test wins, so an object that implements several of
            // these interfaces is visited only through the earliest one. An endpoint matching none
            // of the five is skipped, with no PreVisit or PostVisit.
            var p_SourceFEPs = node.SourceFEPs;
            if (p_SourceFEPs.Any())
            {
                foreach (var p_SourceFEP in p_SourceFEPs)
                {
                    if (p_SourceFEP is ZenraRo.FunctionBus.Editing.IFunctionFEP) { PreVisit(p_SourceFEP); Visit(p_SourceFEP as ZenraRo.FunctionBus.Editing.IFunctionFEP); PostVisit(p_SourceFEP); }
                    else if (p_SourceFEP is ZenraRo.FunctionBus.Editing.ISignalFEP) { PreVisit(p_SourceFEP); Visit(p_SourceFEP as ZenraRo.FunctionBus.Editing.ISignalFEP); PostVisit(p_SourceFEP); }
                    else if (p_SourceFEP is ZenraRo.FunctionBus.Editing.IFieldFEP) { PreVisit(p_SourceFEP); Visit(p_SourceFEP as ZenraRo.FunctionBus.Editing.IFieldFEP); PostVisit(p_SourceFEP); }
                    else if (p_SourceFEP is ZenraRo.FunctionBus.Editing.IServiceFEP) { PreVisit(p_SourceFEP); Visit(p_SourceFEP as ZenraRo.FunctionBus.Editing.IServiceFEP); PostVisit(p_SourceFEP); }
                    else if (p_SourceFEP is ZenraRo.FunctionBus.Editing.IPDUFEP) { PreVisit(p_SourceFEP); Visit(p_SourceFEP as ZenraRo.FunctionBus.Editing.IPDUFEP); PostVisit(p_SourceFEP); }
                }
            }
            // Target endpoints use the same five-way dispatch in the same order as source
            // endpoints.
            var p_TargetFEPs = node.TargetFEPs;
            if (p_TargetFEPs.Any())
            {
                foreach (var p_TargetFEP in p_TargetFEPs)
                {
                    if (p_TargetFEP is ZenraRo.FunctionBus.Editing.IFunctionFEP) { PreVisit(p_TargetFEP); Visit(p_TargetFEP as ZenraRo.FunctionBus.Editing.IFunctionFEP); PostVisit(p_TargetFEP); }
                    else if (p_TargetFEP is ZenraRo.FunctionBus.Editing.ISignalFEP) { PreVisit(p_TargetFEP); Visit(p_TargetFEP as ZenraRo.FunctionBus.Editing.ISignalFEP); PostVisit(p_TargetFEP); }
                    else if (p_TargetFEP is ZenraRo.FunctionBus.Editing.IFieldFEP) { PreVisit(p_TargetFEP); Visit(p_TargetFEP as ZenraRo.FunctionBus.Editing.IFieldFEP); PostVisit(p_TargetFEP); }
                    else if (p_TargetFEP is ZenraRo.FunctionBus.Editing.IServiceFEP) { PreVisit(p_TargetFEP); Visit(p_TargetFEP as ZenraRo.FunctionBus.Editing.IServiceFEP); PostVisit(p_TargetFEP); }
                    else if (p_TargetFEP is ZenraRo.FunctionBus.Editing.IPDUFEP) { PreVisit(p_TargetFEP); Visit(p_TargetFEP as ZenraRo.FunctionBus.Editing.IPDUFEP); PostVisit(p_TargetFEP); }
                }
            }

            // Timings is optional here and is visited after both endpoint lists.
            var p_Timings = node.Timings;

            if (p_Timings != null) { PreVisit(p_Timings); Visit(p_Timings); PostVisit(p_Timings); }
            // Bindings are walked only in read-only mode. In the default mode this subtree gets no
            // hook calls.
            if (this.visitReadOnly)
            {
                var p_Bindings = node.Bindings;
                if (p_Bindings != null) { PreVisit(p_Bindings); Visit(p_Bindings); PostVisit(p_Bindings); }
            }
        }

        /// <summary>
        /// A port is handled as a function-bus object and then visits its optional client-server
        /// model data.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IPort node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_ClientServerModelData = node.ClientServerModelData;
            if (p_ClientServerModelData != null) { PreVisit(p_ClientServerModelData); Visit(p_ClientServerModelData); PostVisit(p_ClientServerModelData); }
        }

        /// <summary>
        /// An editing library part adds no children beyond the function-bus step.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ILibraryPart node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
        }

        /// <summary>
        /// A bindings holder visits every entry of AllBindings in enumeration order.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IBindings node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_AllBindings = node.AllBindings;
            if (p_AllBindings.Any())
            {
                foreach (var p_Binding in p_AllBindings)
                {
                    PreVisit(p_Binding); Visit(p_Binding); PostVisit(p_Binding);
                }
            }
        }

        /// <summary>
        /// A binding carries one additional-info object rather than a sequence. It is routed to its
        /// provider visitor only when it is present.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IBinding node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_AdditionalInfo = node.AdditionalInfo;
            if (p_AdditionalInfo != null)
            {
                if (p_AdditionalInfo != null)
                {
                    PreVisit(p_AdditionalInfo);
                    // An unregistered provider still gets the PreVisit/PostVisit pair but no
                    // provider-specific handling.
                    if (this.providerVisitors.ContainsKey(p_AdditionalInfo.ProviderType))
                    {
                        this.providerVisitors[p_AdditionalInfo.ProviderType].VisitAdditionalInfoObject(p_AdditionalInfo as IFBModelObject);
                    }
                    PostVisit(p_AdditionalInfo);
                }
            }
        }

        /// <summary>
        /// An initial value is a leaf model object. It is reached from endpoints, signals, PDUs and
        /// communication-object fields.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IInitialValue node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        /// <summary>
        /// A signal group adds no children beyond the function-bus step.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ISignalGroup node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
        }

        /// <summary>
        /// A PDU runs the whole communication-object walk first, with its info, endpoints, timings
        /// and, in read-only mode, bindings. It then visits its data type, its initial values and
        /// its signal groups.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IPDU node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ICommunicationObject);
            var p_DataType = node.DataType;
            if (p_DataType != null) { PreVisit(p_DataType); Visit(p_DataType); PostVisit(p_DataType); }
            var p_InitialValues = node.InitialValues;
            if (p_InitialValues.Any())
            {
                foreach (var p_InitialValue in p_InitialValues)
                {
                    PreVisit(p_InitialValue); Visit(p_InitialValue); PostVisit(p_InitialValue);
                }
            }
            // Signal groups come last, so a provider visitor sees all of a PDU's additional info
            // before any of its signal groups.
            var p_SignalGroups = node.SignalGroups;
            if (p_SignalGroups.Any())
            {
                foreach (var p_SignalGroup in p_SignalGroups)
                {
                    PreVisit(p_SignalGroup); Visit(p_SignalGroup); PostVisit(p_SignalGroup);
                }
            }
        }

        /// <summary>
        /// An endpoint mapping is a leaf model object.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IFEPMapping node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        /// <summary>
        /// A PDU mapping routes its additional info first and then visits each endpoint mapping.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ICOPDUMapping node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_AdditionalInfo = node.AdditionalInfo;
            if (p_AdditionalInfo.Any())
            {
                foreach (var p_AInfo in p_AdditionalInfo)
                {
                    if (p_AInfo != null)
                    {
                        PreVisit(p_AInfo);
                        if (this.providerVisitors.ContainsKey(p_AInfo.ProviderType))
                        {
                            this.providerVisitors[p_AInfo.ProviderType].VisitAdditionalInfoObject(p_AInfo as IFBModelObject);
                        }
                        PostVisit(p_AInfo);
                    }
                }
            }
            var p_FEPMappings = node.FEPMappings;
            if (p_FEPMappings.Any())
            {
                foreach (var p_FEPMapping in p_FEPMappings)
                {
                    PreVisit(p_FEPMapping); Visit(p_FEPMapping); PostVisit(p_FEPMapping);
                }
            }
        }

        /// <summary>
        /// A signal runs the communication-object walk, then its data type, initial values, PDU
        /// mappings and endpoint mappings, in that order.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ISignal node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ICommunicationObject);
            var p_DataType = node.DataType;
            if (p_DataType != null) { PreVisit(p_DataType); Visit(p_DataType); PostVisit(p_DataType); }
            var p_InitialValues = node.InitialValues;
            if (p_InitialValues.Any())
            {
                foreach (var p_InitialValue in p_InitialValues)
                {
                    PreVisit(p_InitialValue); Visit(p_InitialValue); PostVisit(p_InitialValue);
                }
            }
            // PDUMappings and FEPMappings must both be non-null sequences, as Any() requires.
            var p_PDUMappings = node.PDUMappings;
            if (p_PDUMappings.Any())
            {
                foreach (var p_PDUMapping in p_PDUMappings)
                {
                    PreVisit(p_PDUMapping); Visit(p_PDUMapping); PostVisit(p_PDUMapping);
                }
            }
            var p_FEPMappings = node.FEPMappings;
            if (p_FEPMappings.Any())
            {
                foreach (var p_FEPMapping in p_FEPMappings)
                {
                    PreVisit(p_FEPMapping); Visit(p_FEPMapping); PostVisit(p_FEPMapping);
                }
            }
        }

        /// <summary>
        /// A function runs the communication-object walk, then its initial default values, then the
        /// in-parameter and out-parameter mappings, then the call-return bindings when
        /// visitReadOnly is set.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IFunction node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ICommunicationObject);
            var p_InitialDefaultValues = node.InitialDefaultValues;
            if (p_InitialDefaultValues.Any())
            {
                foreach (var p_InitialDefaultValue in p_InitialDefaultValues)
                {
                    PreVisit(p_InitialDefaultValue); Visit(p_InitialDefaultValue); PostVisit(p_InitialDefaultValue);
                }
            }
            // A null in-parameter mapping does not stop the visit of the out-parameter mapping.
            var p_InParamsMapping = node.InParamsMapping;
            if (p_InParamsMapping != null) { PreVisit(p_InParamsMapping); Visit(p_InParamsMapping); PostVisit(p_InParamsMapping); }
            var p_OutParamsMapping = node.OutParamsMapping;
            if (p_OutParamsMapping != null) { PreVisit(p_OutParamsMapping); Visit(p_OutParamsMapping); PostVisit(p_OutParamsMapping); }
            // In read-only mode a function can produce two binding visits: Bindings from the
            // communication-object step, and CallReturnBindings here.
            if (this.visitReadOnly)
            {
                var p_CallReturnBindings = node.CallReturnBindings;
                if (p_CallReturnBindings != null) { PreVisit(p_CallReturnBindings); Visit(p_CallReturnBindings); PostVisit(p_CallReturnBindings); }
            }
        }

        /// <summary>
        /// A field object visits its signal, getter and setter, each optional, before its initial
        /// values. This comes after the shared communication-object walk.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.ICOField node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ICommunicationObject);
            var p_Signal = node.Signal;
            if (p_Signal != null) { PreVisit(p_Signal); Visit(p_Signal); PostVisit(p_Signal); }
            var p_Getter = node.Getter;
            if (p_Getter != null) { PreVisit(p_Getter); Visit(p_Getter); PostVisit(p_Getter); }
            var p_Setter = node.Setter;
            if (p_Setter != null) { PreVisit(p_Setter); Visit(p_Setter); PostVisit(p_Setter); }
            var p_InitialValues = node.InitialValues;
            if (p_InitialValues.Any())
            {
                foreach (var p_InitialValue in p_InitialValues)
                {
                    PreVisit(p_InitialValue); Visit(p_InitialValue); PostVisit(p_InitialValue);
                }
            }
        }

        /// <summary>
        /// A service runs the communication-object walk, then events, fields, methods, PDUs and
        /// client-server model data. Each is a sequence that must be non-null.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IService node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.ICommunicationObject);
            var p_Events = node.Events;
            if (p_Events.Any())
            {
                foreach (var p_Event in p_Events)
                {
                    PreVisit(p_Event); Visit(p_Event); PostVisit(p_Event);
                }
            }
            var p_Fields = node.Fields;
            if (p_Fields.Any())
            {
                foreach (var p_Field in p_Fields)
                {
                    PreVisit(p_Field); Visit(p_Field); PostVisit(p_Field);
                }
            }
            var p_Methods = node.Methods;
            if (p_Methods.Any())
            {
                foreach (var p_Method in p_Methods)
                {
                    PreVisit(p_Method); Visit(p_Method); PostVisit(p_Method);
                }
            }
            var p_PDUs = node.PDUs;
            if (p_PDUs.Any())
            {
                foreach (var p_PDU in p_PDUs)
                {
                    PreVisit(p_PDU); Visit(p_PDU); PostVisit(p_PDU);
                }
            }
            // Unlike Port, which holds a single optional ClientServerModelData, a service holds a
            // sequence of them, and each one is visited in turn.
            var p_ClientServerModelData = node.ClientServerModelData;
            if (p_ClientServerModelData.Any())
            {
                foreach (var p_CSModelData in p_ClientServerModelData)
                {
                    PreVisit(p_CSModelData); Visit(p_CSModelData); PostVisit(p_CSModelData);
                }
            }
        }

        /// <summary>
        /// A participant gets the function-bus step and then its additional-info routing.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IParticipant node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            var p_AdditionalInfo = node.AdditionalInfo;
            if (p_AdditionalInfo.Any())
            {
                foreach (var p_AInfo in p_AdditionalInfo)
                {
                    if (p_AInfo != null)
                    {
                        PreVisit(p_AInfo);
                        if (this.providerVisitors.ContainsKey(p_AInfo.ProviderType))
                        {
                            this.providerVisitors[p_AInfo.ProviderType].VisitAdditionalInfoObject(p_AInfo as IFBModelObject);
                        }
                        PostVisit(p_AInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Order for a namespace: communication objects, then subnamespaces, then data types,
        /// timings, linear encodings, textual encodings and participants. Subnamespaces are walked
        /// recursively right away, so a whole nested namespace is finished before the parent's data
        /// types are visited.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.INamespace node)
        {
            Visit(node as ZenraRo.FunctionBus.Editing.IFunctionBusObject);
            // Communication objects are dispatched by an is-chain in the order service, field,
            // function, signal, PDU. The first match wins, and an object matching none of these is
            // skipped without hooks.
            var p_CommunicationObjects = node.CommunicationObjects;
            if (p_CommunicationObjects.Any())
            {
                foreach (var p_CommunicationObject in p_CommunicationObjects)
                {
                    if (p_CommunicationObject is ZenraRo.FunctionBus.Editing.IService) { PreVisit(p_CommunicationObject); Visit(p_CommunicationObject as ZenraRo.FunctionBus.Editing.IService); PostVisit(p_CommunicationObject); }
                    else if (p_CommunicationObject is ZenraRo.FunctionBus.Editing.ICOField) { PreVisit(p_CommunicationObject); Visit(p_CommunicationObject as ZenraRo.FunctionBus.Editing.ICOField); PostVisit(p_CommunicationObject); }
                    else if (p_CommunicationObject is ZenraRo.FunctionBus.Editing.IFunction) { PreVisit(p_CommunicationObject); Visit(p_CommunicationObject as ZenraRo.FunctionBus.Editing.IFunction); PostVisit(p_CommunicationObject); }
                    else if (p_CommunicationObject is ZenraRo.FunctionBus.Editing.ISignal) { PreVisit(p_CommunicationObject); Visit(p_CommunicationObject as ZenraRo.FunctionBus.Editing.ISignal); PostVisit(p_CommunicationObject); }
                    else if (p_CommunicationObject is ZenraRo.FunctionBus.Editing.IPDU) { PreVisit(p_CommunicationObject); Visit(p_CommunicationObject as ZenraRo.FunctionBus.Editing.IPDU); PostVisit(p_CommunicationObject); }
                }
            }
            // The recursion depth equals the namespace nesting depth. There is no cycle check, so
            // the subnamespace graph is assumed to be a tree.
            var p_Subnamespaces = node.Subnamespaces;
            if (p_Subnamespaces.Any())
            {
                foreach (var p_Subnamespace in p_Subnamespaces)
                {
                    PreVisit(p_Subnamespace); Visit(p_Subnamespace); PostVisit(p_Subnamespace);
                }
            }
            // Data types are dispatched by an is-chain. The first matching test wins, so a type
            // that implements several of the listed interfaces is visited only through the
            // earliest one. For example, a struct checks false for prototype, class, PDU
            // definition and signal group definition, then true for IStructDataType. Any data type
            // matching none of the twelve tests gets no hook calls at all.
            var p_DataTypes = node.DataTypes;
            if (p_DataTypes.Any())
            {
                foreach (var p_DataType in p_DataTypes)
                {
                    if (p_DataType is ZenraRo.FunctionBus.Editing.IFunctionPrototype) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IFunctionPrototype); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.IClass) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IClass); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.IPDUDefinition) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IPDUDefinition); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.ISignalGroupDefinition) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.ISignalGroupDefinition); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.IStructDataType) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IStructDataType); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.IUnionDataType) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IUnionDataType); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.IMapDataType) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IMapDataType); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.IArrayDataType) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IArrayDataType); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.IStringDataType) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IStringDataType); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.IFloatDataType) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IFloatDataType); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.IIntegerDataType) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IIntegerDataType); PostVisit(p_DataType); }
                    else if (p_DataType is ZenraRo.FunctionBus.Editing.IVoidDataType) { PreVisit(p_DataType); Visit(p_DataType as ZenraRo.FunctionBus.Editing.IVoidDataType); PostVisit(p_DataType); }
                }
            }
            // Only PDU timings and simple timings are dispatched. A timing of any other type in
            // this sequence is skipped without PreVisit or PostVisit.
            var p_Timings = node.Timings;
            if (p_Timings.Any())
            {
                foreach (var p_Timing in p_Timings)
                {
                    if (p_Timing is ZenraRo.FunctionBus.Editing.IPDUTiming) { PreVisit(p_Timing); Visit(p_Timing as ZenraRo.FunctionBus.Editing.IPDUTiming); PostVisit(p_Timing); }
                    else if (p_Timing is ZenraRo.FunctionBus.Editing.ISimpleTiming) { PreVisit(p_Timing); Visit(p_Timing as ZenraRo.FunctionBus.Editing.ISimpleTiming); PostVisit(p_Timing); }
                }
            }
            // Linear encodings are visited before textual ones. Each entry goes through the
            // overload for the sequence's declared element type.
            var p_LinearEncodings = node.LinearEncodings;
            if (p_LinearEncodings.Any())
            {
                foreach (var p_Encoding in p_LinearEncodings)
                {
                    PreVisit(p_Encoding); Visit(p_Encoding); PostVisit(p_Encoding);
                }
            }
            var p_TextualEncodings = node.TextualEncodings;
            if (p_TextualEncodings.Any())
            {
                foreach (var p_Encoding in p_TextualEncodings)
                {
                    PreVisit(p_Encoding); Visit(p_Encoding); PostVisit(p_Encoding);
                }
            }
            // Participants are the last group, so a subclass that collects data during the walk
            // sees them only after everything else in the namespace.
            var p_Participants = node.Participants;
            if (p_Participants.Any())
            {
                foreach (var p_Participant in p_Participants)
                {
                    PreVisit(p_Participant); Visit(p_Participant); PostVisit(p_Participant);
                }
            }
        }

        /// <summary>
        /// State data types visit up to five optional children in a fixed order: client-side
        /// service, server-side service, server-side connection, client-side event subscription and
        /// server-side event subscription state. A null child is skipped without affecting the
        /// others.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IStateDataTypes node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_ClientSideServiceState = node.ClientSideServiceState;
            if (p_ClientSideServiceState != null) { PreVisit(p_ClientSideServiceState); Visit(p_ClientSideServiceState); PostVisit(p_ClientSideServiceState); }
            var p_ServerSideServiceState = node.ServerSideServiceState;
            if (p_ServerSideServiceState != null) { PreVisit(p_ServerSideServiceState); Visit(p_ServerSideServiceState); PostVisit(p_ServerSideServiceState); }
            var p_ServerSideConnectionState = node.ServerSideConnectionState;
            if (p_ServerSideConnectionState != null) { PreVisit(p_ServerSideConnectionState); Visit(p_ServerSideConnectionState); PostVisit(p_ServerSideConnectionState); }
            var p_ClientSideEventSubscriptionState = node.ClientSideEventSubscriptionState;
            if (p_ClientSideEventSubscriptionState != null) { PreVisit(p_ClientSideEventSubscriptionState); Visit(p_ClientSideEventSubscriptionState); PostVisit(p_ClientSideEventSubscriptionState); }
            var p_ServerSideEventSubscriptionState = node.ServerSideEventSubscriptionState;
            if (p_ServerSideEventSubscriptionState != null) { PreVisit(p_ServerSideEventSubscriptionState); Visit(p_ServerSideEventSubscriptionState); PostVisit(p_ServerSideEventSubscriptionState); }
        }

        /// <summary>
        /// Simulator data types visit up to three optional children in order: simulator mode,
        /// return delay and in-out behaviour.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IVSIMDataTypes node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_SimulatorMode = node.SimulatorMode;
            if (p_SimulatorMode != null) { PreVisit(p_SimulatorMode); Visit(p_SimulatorMode); PostVisit(p_SimulatorMode); }
            var p_ReturnDelay = node.ReturnDelay;
            if (p_ReturnDelay != null) { PreVisit(p_ReturnDelay); Visit(p_ReturnDelay); PostVisit(p_ReturnDelay); }
            var p_InOutBehavior = node.InOutBehavior;
            if (p_InOutBehavior != null) { PreVisit(p_InOutBehavior); Visit(p_InOutBehavior); PostVisit(p_InOutBehavior); }
        }

        /// <summary>
        /// A provider API version is a leaf model object.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IProviderApiVersion node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        /// <summary>
        /// The widest node in this walk. It visits all namespaces, then library-level bindings,
        /// then provider info routed to provider visitors. It does not call PreVisit or PostVisit
        /// on the library itself, so a caller starting here must make those calls if the hooks
        /// should fire for the root.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IFunctionBusLibrary node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
            var p_Namespaces = node.Namespaces;
            if (p_Namespaces.Any())
            {
                foreach (var p_Namespace in p_Namespaces)
                {
                    PreVisit(p_Namespace); Visit(p_Namespace); PostVisit(p_Namespace);
                }
            }
            // Library-level bindings are visited regardless of visitReadOnly. That flag only gates
            // bindings reached through communication objects and functions.
            var p_Bindings = node.Bindings;
            if (p_Bindings.Any())
            {
                foreach (var p_Binding in p_Bindings)
                {
                    PreVisit(p_Binding); Visit(p_Binding); PostVisit(p_Binding);
                }
            }
            // Provider info uses the same routing as additional info: the hooks always run for
            // non-null entries, and the provider call happens only when ProviderType is
            // registered.
            var p_ProviderInfo = node.ProviderInfo;
            if (p_ProviderInfo.Any())
            {
                foreach (var p_AInfo in p_ProviderInfo)
                {
                    if (p_AInfo != null)
                    {
                        PreVisit(p_AInfo);
                        if (this.providerVisitors.ContainsKey(p_AInfo.ProviderType))
                        {
                            this.providerVisitors[p_AInfo.ProviderType].VisitAdditionalInfoObject(p_AInfo as IFBModelObject);
                        }
                        PostVisit(p_AInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Predefined data types are a leaf here, and none of their contents are walked by this
        /// method.
        /// </summary>
        public virtual void Visit(ZenraRo.FunctionBus.Editing.IPredefinedDataTypes node)
        {
            Visit(node as ZenraRo.FunctionBus.IFBModelObject);
        }

        #endregion
    }
}
