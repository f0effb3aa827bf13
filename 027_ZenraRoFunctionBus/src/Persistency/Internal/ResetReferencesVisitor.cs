/*
 * Walks a loaded function-bus library and queues re-link work instead of changing references on
 * the spot. VisitLibrary empties the caller's Actions and LaterActions lists, then enters the
 * typed Visit overloads. Each overload first calls the overload for its base interface and then
 * handles its own members. Child objects are descended into between PreVisit and PostVisit calls.
 * For a reference property, the current target's Path is captured and a closure is appended that
 * later resolves that path through ObjectsFromPath and assigns the result back. Provider visitors
 * share the same data bundle, and this class never invokes the queued closures itself.
 */
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using ZenraRo.FunctionBus.Editing;
    using ZenraRo.FunctionBus.Persistency.Helpers;

    /// <summary>
    /// Visitor for the ResetReferences phase. Its only own state is the data bundle below; the
    /// providerVisitors map and the PreVisit/PostVisit hooks come from LibraryVisitor.
    /// </summary>
    internal class ResetReferencesVisitor : LibraryVisitor
    {
        #region Data members

        /// <summary>
        /// Holds the lists and path map passed to the constructor. The same instance is handed to
        /// every provider visitor, so core and provider visitors append to the same queues and
        /// resolve against the same ObjectsFromPath map.
        /// </summary>
        private ResetReferencesData data;

        #endregion

        #region Construction

        /// <summary>
        /// Passes null as the second base argument and creates one provider visitor per provider.
        /// If two providers report the same ProviderType, the indexer assignment at the end of the
        /// loop replaces the earlier visitor, so only the last one created for that type is kept
        /// and called.
        /// </summary>
        public ResetReferencesVisitor( List<IAdditionalPersistencyProvider> providers,
                                       List<IValidationIssue> issues,
                                       List<Action> actions,
                                       List<Action> laterActions,
                                       MultiDictionary<string, Object> objectsFromPath )
                  : base( providers, null )
        {
            // The bundle must exist before the provider loop, because each provider visitor
            // receives it at once through SetVisitorSpecificData. If it were created after the
            // loop, the provider visitors would be handed the field's default null.
            data = new ResetReferencesData();
            data.Issues = issues;
            data.Actions = actions;
            data.LaterActions = laterActions;
            data.ObjectsFromPath = objectsFromPath;

            // Each provider builds its visitor bound to this visitor, to the ResetReferences phase
            // and to the shared issues list, so issues from both sides end up in one place.
            foreach( var provider in providers )
            {
                var visitor = provider.CreateVisitor( this, VisitPhase.ResetReferences, issues );
                visitor.SetVisitorSpecificData( data );
                // Keyed by ProviderType so that the additional-info loops in the Visit overloads
                // can route each entry to the visitor of the provider it belongs to.
                providerVisitors[provider.ProviderType] = visitor;
            }
        }

        #endregion

        #region Visitor pattern overrides

        /// <summary>
        /// Entry point for one pass. Clearing both queues first means a visitor reused on a second
        /// library does not replay closures queued for the first. Only the queues are cleared; the
        /// Issues list keeps whatever the caller put in it.
        /// </summary>
        public void VisitLibrary( IFunctionBusLibrary node )
        {
            data.Actions.Clear();
            data.LaterActions.Clear();

            // Because node is statically typed as IFunctionBusLibrary, this resolves to the
            // library overload near the end of the class, which starts the descent into namespaces
            // and bindings.
            Visit( node );
        }

        /// <summary>
        /// Common hook for function-bus objects. The base model-object handling runs first, then
        /// every non-null provider visitor sees the same object through VisitCoreObject. Overloads
        /// that chain straight to IFBModelObject, such as encodings, timings, bindings and initial
        /// values, do not pass through this overload.
        /// </summary>
        public override void Visit( IFunctionBusObject node )
        {
            // Inherited IFBModelObject handling; every chain of upcasts in this class ends with
            // this call.
            Visit( node as IFBModelObject );

            foreach( var providerVisitor in providerVisitors.Values )
            {
                // A null entry in providerVisitors is skipped rather than called, so a missing
                // visitor does not stop the notification of the others.
                if( providerVisitor != null )
                {
                    providerVisitor.VisitCoreObject( node );
                }
            }

            return;
        }

        /// <summary>
        /// Data types get only the common object handling here. Their Namespace is neither walked
        /// nor re-linked by this visitor.
        /// </summary>
        public override void Visit( IDataType node )
        {
            Visit( node as IFunctionBusObject );
            var item_Namespace = node.Namespace;

            return;
        }

        /// <summary>
        /// The void type has no members of its own to handle and goes straight to the data-type
        /// chain.
        /// </summary>
        public override void Visit( IVoidDataType node )
        {
            Visit( node as IDataType );
        }

        public override void Visit( ISimpleDataType node )
        {
            Visit( node as IDataType );
        }

        /// <summary>
        /// Integer, float and string types add no members here. They reach IDataType through the
        /// ISimpleDataType overload, and from there the common object hook.
        /// </summary>
        public override void Visit( IIntegerDataType node )
        {
            Visit( node as ISimpleDataType );
        }

        public override void Visit( IFloatDataType node )
        {
            Visit( node as ISimpleDataType );
        }

        public override void Visit( IStringDataType node )
        {
            Visit( node as ISimpleDataType );
        }

        /// <summary>
        /// BaseType is walked as a child rather than re-linked by path, so the property keeps the
        /// object it holds now. Only references found inside that object are queued.
        /// </summary>
        public override void Visit( IArrayDataType node )
        {
            Visit( node as IDataType );
            var node_BaseType = node.BaseType;

            // A null base type is skipped. Every child visit in this class is bracketed by
            // PreVisit and PostVisit on the same object, so the base class sees entries and exits
            // in pairs.
            if( node_BaseType != null )
            {
                PreVisit( node_BaseType );
                Visit( node_BaseType );
                PostVisit( node_BaseType );
            }

            return;
        }

        /// <summary>
        /// Key and value types are each walked as children, key first. Either may be null without
        /// affecting the other. Their queued actions appear in that order, key type's before value
        /// type's.
        /// </summary>
        public override void Visit( IMapDataType node )
        {
            Visit( node as IDataType );
            var node_KeyType = node.KeyType;

            if( node_KeyType != null )
            {
                PreVisit( node_KeyType );
                Visit( node_KeyType );
                PostVisit( node_KeyType );
            }

            var node_ValueType = node.ValueType;

            if( node_ValueType != null )
            {
                PreVisit( node_ValueType );
                Visit( node_ValueType );
                PostVisit( node_ValueType );
            }

            return;
        }

        /// <summary>
        /// A discriminator value range carries no references, so only the model-object handling
        /// applies.
        /// </summary>
        public override void Visit( IDiscriminatorValueRange node )
        {
            Visit( node as IFBModelObject );
        }

        /// <summary>
        /// The field's DataType is walked as a child, its discriminator value ranges are visited
        /// one by one, and each additional-info entry is routed to its provider. Parent and
        /// Discriminator are not re-linked by this visitor.
        /// </summary>
        public override void Visit( IDataTypeField node )
        {
            Visit( node as IFunctionBusObject );
            var node_DataType = node.DataType;

            if( node_DataType != null )
            {
                PreVisit( node_DataType );
                Visit( node_DataType );
                PostVisit( node_DataType );
            }

            var node_Parent = node.Parent;
            var node_Discriminator = node.Discriminator;
            var node_DiscriminatorValueRanges = node.DiscriminatorValueRanges;

            // The index is a uint running from 0 to Size-1, so a Size of 0 skips the loop. Null
            // elements are passed over with no PreVisit or PostVisit.
            for( uint i = 0; i < node_DiscriminatorValueRanges.Size; i++ )
            {
                var item = node_DiscriminatorValueRanges.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_AdditionalInfo = node.AdditionalInfo;

            // Additional-info entries come after the discriminator ranges, so provider visitors
            // see this field's ranges before its provider data.
            for( uint j = 0; j < node_AdditionalInfo.Size; j++ )
            {
                var addip = node_AdditionalInfo.GetElement( j );

                // Each entry is bracketed by PreVisit and PostVisit whether or not a provider
                // visitor exists for its ProviderType. Only a matching visitor gets
                // VisitAdditionalInfoObject, so an entry for an unregistered provider is entered
                // and left but otherwise untouched.
                if( ( addip != null ) && ( addip != null ) )
                {
                    PreVisit( addip );

                    // The lookup is guarded, so entries whose provider type was not registered in
                    // the constructor are skipped instead of being indexed.
                    if( providerVisitors.ContainsKey( addip.ProviderType ) )
                    {
                        providerVisitors[addip.ProviderType].VisitAdditionalInfoObject( addip );
                    }

                    PostVisit( addip );
                }
            }

            return;
        }

        /// <summary>
        /// DataType is treated as a child and walked in place. GetterPrototype and SetterPrototype
        /// are references: for each one that is set, its current path is stored and an action is
        /// queued that resolves the path to an IFunctionPrototype and writes the result back.
        /// </summary>
        public override void Visit( IDataTypeProperty node )
        {
            Visit( node as IFunctionBusObject );
            var node_DataType = node.DataType;

            if( node_DataType != null )
            {
                PreVisit( node_DataType );
                Visit( node_DataType );
                PostVisit( node_DataType );
            }

            var node_GetterPrototype = node.GetterPrototype;

            if( node_GetterPrototype != null )
            {
                // The path is read now and captured as a string. The action therefore looks up the
                // object that was referenced at visit time, even if the property changes before
                // the action runs. The lambda also captures node, so the write goes to this same
                // property object.
                var GetterPrototypePath = node_GetterPrototype.Path;
                // Resolve receives the path, the owning node, a label naming the property and the
                // shared Issues list. Its return value is assigned without a null check, so a
                // lookup that yields null leaves GetterPrototype null after the action runs.
                data.Actions.Add(() => { IFunctionPrototype newValue = data.ObjectsFromPath.Resolve<IFunctionPrototype>( GetterPrototypePath, node, "Property 'GetterPrototype'", data.Issues ); node.GetterPrototype = newValue;  } );
            }

            var node_SetterPrototype = node.SetterPrototype;

            // A null SetterPrototype queues nothing, so the property is left as it is when the
            // actions run. The getter action, if any, is always queued ahead of the setter action.
            if( node_SetterPrototype != null )
            {
                var SetterPrototypePath = node_SetterPrototype.Path;
                data.Actions.Add(() => { IFunctionPrototype newValue = data.ObjectsFromPath.Resolve<IFunctionPrototype>( SetterPrototypePath, node, "Property 'SetterPrototype'", data.Issues ); node.SetterPrototype = newValue;  } );
            }

            var node_Parent = node.Parent;

            return;
        }

        /// <summary>
        /// Fields are visited in index order, each as a child. Struct, union, class, PDU-definition
        /// and signal-group-definition overloads all chain here, so they share this loop before
        /// handling their own members.
        /// </summary>
        public override void Visit( ICompositeDataType node )
        {
            Visit( node as IDataType );
            var node_Fields = node.Fields;

            for( uint i = 0; i < node_Fields.Size; i++ )
            {
                var item = node_Fields.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Unions add nothing beyond the composite fields loop.
        /// </summary>
        public override void Visit( IUnionDataType node )
        {
            Visit( node as ICompositeDataType );
        }

        /// <summary>
        /// Structs add nothing beyond the composite fields loop.
        /// </summary>
        public override void Visit( IStructDataType node )
        {
            Visit( node as ICompositeDataType );
        }

        /// <summary>
        /// A parameter's DataType is walked as a child after the common object hook. The parameter
        /// has no re-linked references of its own.
        /// </summary>
        public override void Visit( IParameter node )
        {
            Visit( node as IFunctionBusObject );
            var node_DataType = node.DataType;

            if( node_DataType != null )
            {
                PreVisit( node_DataType );
                Visit( node_DataType );
                PostVisit( node_DataType );
            }

            return;
        }

        /// <summary>
        /// The result is walked first, then the parameters in order, each as a child. Their queued
        /// actions keep that order.
        /// </summary>
        public override void Visit( IFunctionPrototype node )
        {
            Visit( node as IDataType );
            var node_Result = node.Result;

            if( node_Result != null )
            {
                PreVisit( node_Result );
                Visit( node_Result );
                PostVisit( node_Result );
            }

            var node_Parameters = node.Parameters;

            // For a prototype with a result and two parameters, the visit order is result,
            // parameter 0, parameter 1. A null parameter slot is skipped without shifting the
            // others.
            for( uint i = 0; i < node_Parameters.Size; i++ )
            {
                var item = node_Parameters.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// A method's Prototype is a reference and is re-linked by path to an IFunctionPrototype.
        /// The owning Class is left alone, and the additional-info entries are routed to providers
        /// after the action is queued.
        /// </summary>
        public override void Visit( IMethod node )
        {
            Visit( node as IFunctionBusObject );
            var node_Class = node.Class;
            var node_Prototype = node.Prototype;

            if( node_Prototype != null )
            {
                var PrototypePath = node_Prototype.Path;
                data.Actions.Add(() => { IFunctionPrototype newValue = data.ObjectsFromPath.Resolve<IFunctionPrototype>( PrototypePath, node, "Property 'Prototype'", data.Issues ); node.Prototype = newValue;  } );
            }

            var node_AdditionalInfo = node.AdditionalInfo;

            for( uint i = 0; i < node_AdditionalInfo.Size; i++ )
            {
                var addip = node_AdditionalInfo.GetElement( i );

                if( ( addip != null ) && ( addip != null ) )
                {
                    PreVisit( addip );

                    if( providerVisitors.ContainsKey( addip.ProviderType ) )
                    {
                        providerVisitors[addip.ProviderType].VisitAdditionalInfoObject( addip );
                    }

                    PostVisit( addip );
                }
            }

            return;
        }

        /// <summary>
        /// Beyond its composite fields, a signal-group definition contributes nothing. Its
        /// PDUDefinition is neither walked nor re-linked here.
        /// </summary>
        public override void Visit( ISignalGroupDefinition node )
        {
            Visit( node as ICompositeDataType );
            var node_PDUDefinition = node.PDUDefinition;

            return;
        }

        /// <summary>
        /// After the definition's own composite fields, each signal group it lists is walked as a
        /// child in index order.
        /// </summary>
        public override void Visit( IPDUDefinition node )
        {
            Visit( node as ICompositeDataType );
            var node_SignalGroups = node.SignalGroups;

            for( uint i = 0; i < node_SignalGroups.Size; i++ )
            {
                var item = node_SignalGroups.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Definition is re-linked by path to an IPDUDefinition. Class is not touched, and
        /// additional info is routed afterwards exactly as for methods.
        /// </summary>
        public override void Visit( IMemberPDU node )
        {
            Visit( node as IFunctionBusObject );
            var node_Class = node.Class;
            var node_Definition = node.Definition;

            if( node_Definition != null )
            {
                var DefinitionPath = node_Definition.Path;
                data.Actions.Add(() => { IPDUDefinition newValue = data.ObjectsFromPath.Resolve<IPDUDefinition>( DefinitionPath, node, "Property 'Definition'", data.Issues ); node.Definition = newValue;  } );
            }

            var node_AdditionalInfo = node.AdditionalInfo;

            for( uint i = 0; i < node_AdditionalInfo.Size; i++ )
            {
                var addip = node_AdditionalInfo.GetElement( i );

                if( ( addip != null ) && ( addip != null ) )
                {
                    PreVisit( addip );

                    if( providerVisitors.ContainsKey( addip.ProviderType ) )
                    {
                        providerVisitors[addip.ProviderType].VisitAdditionalInfoObject( addip );
                    }

                    PostVisit( addip );
                }
            }

            return;
        }

        /// <summary>
        /// Inherited fields come first, then methods, PDUs and properties. This fixes the order in
        /// which their actions are appended: for a class with one method and one property, the
        /// method's Prototype action is queued before the property's getter and setter actions.
        /// </summary>
        public override void Visit( IClass node )
        {
            Visit( node as ICompositeDataType );
            var node_Methods = node.Methods;

            for( uint i = 0; i < node_Methods.Size; i++ )
            {
                var item = node_Methods.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_PDUs = node.PDUs;

            for( uint j = 0; j < node_PDUs.Size; j++ )
            {
                var item = node_PDUs.GetElement( j );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            // Properties are walked last, so their getter and setter re-links follow those of
            // every method and member PDU of the same class.
            var node_Properties = node.Properties;

            for( uint k = 0; k < node_Properties.Size; k++ )
            {
                var item = node_Properties.GetElement( k );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Encodings and their textual and linear variants carry no references and get only the
        /// model-object handling.
        /// </summary>
        public override void Visit( IEncoding node )
        {
            Visit( node as IFBModelObject );
        }

        public override void Visit( ITextualEncoding node )
        {
            Visit( node as IEncoding );
        }

        /// <summary>
        /// A textual-encodings table walks its encodings in index order. Its Namespace is not
        /// re-linked.
        /// </summary>
        public override void Visit( ITextualEncodings node )
        {
            Visit( node as IFunctionBusObject );
            var node_Namespace = node.Namespace;
            var node_Encodings = node.Encodings;

            for( uint i = 0; i < node_Encodings.Size; i++ )
            {
                var item = node_Encodings.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        public override void Visit( ILinearEncoding node )
        {
            Visit( node as IEncoding );
        }

        /// <summary>
        /// A linear-encodings table walks its encodings in index order, the same way as the textual
        /// table above.
        /// </summary>
        public override void Visit( ILinearEncodings node )
        {
            Visit( node as IFunctionBusObject );
            var node_Namespace = node.Namespace;
            var node_Encodings = node.Encodings;

            for( uint i = 0; i < node_Encodings.Size; i++ )
            {
                var item = node_Encodings.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Both encoding tables are references here, not children. Each one that is set is
        /// re-linked by path to ILinearEncodings or ITextualEncodings, linear first. Tables listed
        /// in a namespace are walked by the INamespace overload.
        /// </summary>
        public override void Visit( IEncodings node )
        {
            Visit( node as IFBModelObject );
            var node_LinearEncodings = node.LinearEncodings;

            if( node_LinearEncodings != null )
            {
                var LinearEncodingsPath = node_LinearEncodings.Path;
                data.Actions.Add(() => { ILinearEncodings newValue = data.ObjectsFromPath.Resolve<ILinearEncodings>( LinearEncodingsPath, node, "Property 'LinearEncoding'", data.Issues ); node.LinearEncodings = newValue;  } );
            }

            var node_TextualEncodings = node.TextualEncodings;

            if( node_TextualEncodings != null )
            {
                var TextualEncodingsPath = node_TextualEncodings.Path;
                data.Actions.Add(() => { ITextualEncodings newValue = data.ObjectsFromPath.Resolve<ITextualEncodings>( TextualEncodingsPath, node, "Property 'TextualEncoding'", data.Issues ); node.TextualEncodings = newValue;  } );
            }

            return;
        }

        /// <summary>
        /// Bit-field elements have no references and get only the model-object handling.
        /// </summary>
        public override void Visit( IBitFieldElement node )
        {
            Visit( node as IFBModelObject );
        }

        /// <summary>
        /// Raw-to-physical encodings, then implementation-to-physical encodings, then bit-field
        /// elements are walked as children in that order. Numeric properties reach here only as a
        /// child of a semantic data type in this class.
        /// </summary>
        public override void Visit( INumericProperties node )
        {
            Visit( node as IFBModelObject );
            var node_RawToPhysEncodings = node.RawToPhysEncodings;

            if( node_RawToPhysEncodings != null )
            {
                PreVisit( node_RawToPhysEncodings );
                Visit( node_RawToPhysEncodings );
                PostVisit( node_RawToPhysEncodings );
            }

            var node_ImplToPhysEncodings = node.ImplToPhysEncodings;

            if( node_ImplToPhysEncodings != null )
            {
                PreVisit( node_ImplToPhysEncodings );
                Visit( node_ImplToPhysEncodings );
                PostVisit( node_ImplToPhysEncodings );
            }

            var node_BitFieldElements = node.BitFieldElements;

            for( uint i = 0; i < node_BitFieldElements.Size; i++ )
            {
                var item = node_BitFieldElements.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// DataType and RawValueDataType are re-linked by path to IDataType, while
        /// NumericProperties sits between them and is walked as a child. Any actions queued inside
        /// NumericProperties therefore land between the DataType action and the RawValueDataType
        /// action. PhysValueDataType is not re-linked here.
        /// </summary>
        public override void Visit( ISemanticDataType node )
        {
            Visit( node as IFBModelObject );
            var node_DataType = node.DataType;

            if( node_DataType != null )
            {
                var DataTypePath = node_DataType.Path;
                data.Actions.Add(() => { IDataType newValue = data.ObjectsFromPath.Resolve<IDataType>( DataTypePath, node, "Property 'DataType'", data.Issues ); node.DataType = newValue;  } );
            }

            var node_NumericProperties = node.NumericProperties;

            if( node_NumericProperties != null )
            {
                PreVisit( node_NumericProperties );
                Visit( node_NumericProperties );
                PostVisit( node_NumericProperties );
            }

            var node_PhysValueDataType = node.PhysValueDataType;
            var node_RawValueDataType = node.RawValueDataType;

            if( node_RawValueDataType != null )
            {
                var RawValueDataTypePath = node_RawValueDataType.Path;
                data.Actions.Add(() => { IDataType newValue = data.ObjectsFromPath.Resolve<IDataType>( RawValueDataTypePath, node, "Property 'RawValueDataType'", data.Issues ); node.RawValueDataType = newValue;  } );
            }

            return;
        }

        /// <summary>
        /// Provider-specific info gets only the model-object handling. Its Part is left untouched.
        /// </summary>
        public override void Visit( IProviderSpecificInfo node )
        {
            Visit( node as IFBModelObject );
            var node_Part = node.Part;

            return;
        }

        /// <summary>
        /// Shared handling for every FEP kind: the common object hook, then routing of additional
        /// info. CommunicationObject, Participants and ParentFEP are neither walked nor re-linked,
        /// so the FEP keeps those links as they are.
        /// </summary>
        public override void Visit( IFunctionalEndPoint node )
        {
            Visit( node as IFunctionBusObject );
            var node_CommunicationObject = node.CommunicationObject;
            var node_Participants = node.Participants;

            for( uint i = 0; i < node_Participants.Size; i++ )
            {
                var item = node_Participants.GetElement( i );
            }

            var node_AdditionalInfo = node.AdditionalInfo;

            for( uint j = 0; j < node_AdditionalInfo.Size; j++ )
            {
                var addip = node_AdditionalInfo.GetElement( j );

                if( ( addip != null ) && ( addip != null ) )
                {
                    PreVisit( addip );

                    if( providerVisitors.ContainsKey( addip.ProviderType ) )
                    {
                        providerVisitors[addip.ProviderType].VisitAdditionalInfoObject( addip );
                    }

                    PostVisit( addip );
                }
            }

            var node_ParentFEP = node.ParentFEP;

            return;
        }

        /// <summary>
        /// After the shared FEP handling, the PDU FEP walks its DataType as a child and then its
        /// initial values in order.
        /// </summary>
        public override void Visit( IPDUFEP node )
        {
            Visit( node as IFunctionalEndPoint );
            var node_DataType = node.DataType;

            if( node_DataType != null )
            {
                PreVisit( node_DataType );
                Visit( node_DataType );
                PostVisit( node_DataType );
            }

            var node_InitialValues = node.InitialValues;

            for( uint i = 0; i < node_InitialValues.Size; i++ )
            {
                var item = node_InitialValues.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Service FEPs contribute only the shared FEP handling.
        /// </summary>
        public override void Visit( IServiceFEP node )
        {
            Visit( node as IFunctionalEndPoint );
        }

        /// <summary>
        /// ClientFEP and ServerFEP are both re-linked by path as IServiceFEP, client first, then
        /// additional info is routed. A null end queues nothing and is left null.
        /// </summary>
        public override void Visit( IClientServerModelData node )
        {
            Visit( node as IFBModelObject );
            var node_ClientFEP = node.ClientFEP;

            if( node_ClientFEP != null )
            {
                var ClientFEPPath = node_ClientFEP.Path;
                data.Actions.Add(() => { IServiceFEP newValue = data.ObjectsFromPath.Resolve<IServiceFEP>( ClientFEPPath, node, "Property 'ClientFEP'", data.Issues ); node.ClientFEP = newValue;  } );
            }

            var node_ServerFEP = node.ServerFEP;

            if( node_ServerFEP != null )
            {
                var ServerFEPPath = node_ServerFEP.Path;
                data.Actions.Add(() => { IServiceFEP newValue = data.ObjectsFromPath.Resolve<IServiceFEP>( ServerFEPPath, node, "Property 'ServerFEP'", data.Issues ); node.ServerFEP = newValue;  } );
            }

            var node_AdditionalInfo = node.AdditionalInfo;

            for( uint i = 0; i < node_AdditionalInfo.Size; i++ )
            {
                var addip = node_AdditionalInfo.GetElement( i );

                if( ( addip != null ) && ( addip != null ) )
                {
                    PreVisit( addip );

                    if( providerVisitors.ContainsKey( addip.ProviderType ) )
                    {
                        providerVisitors[addip.ProviderType].VisitAdditionalInfoObject( addip );
                    }

                    PostVisit( addip );
                }
            }

            return;
        }

        /// <summary>
        /// Field FEPs walk only their initial values after the shared FEP handling.
        /// </summary>
        public override void Visit( IFieldFEP node )
        {
            Visit( node as IFunctionalEndPoint );
            var node_InitialValues = node.InitialValues;

            for( uint i = 0; i < node_InitialValues.Size; i++ )
            {
                var item = node_InitialValues.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Signal FEPs walk their DataType as a child, then their initial values, mirroring the PDU
        /// FEP.
        /// </summary>
        public override void Visit( ISignalFEP node )
        {
            Visit( node as IFunctionalEndPoint );
            var node_DataType = node.DataType;

            if( node_DataType != null )
            {
                PreVisit( node_DataType );
                Visit( node_DataType );
                PostVisit( node_DataType );
            }

            var node_InitialValues = node.InitialValues;

            for( uint i = 0; i < node_InitialValues.Size; i++ )
            {
                var item = node_InitialValues.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Prototype is re-linked by path to an IFunctionPrototype. This kind walks
        /// InitialDefaultValues rather than InitialValues.
        /// </summary>
        public override void Visit( IFunctionFEP node )
        {
            Visit( node as IFunctionalEndPoint );
            var node_Prototype = node.Prototype;

            if( node_Prototype != null )
            {
                var PrototypePath = node_Prototype.Path;
                data.Actions.Add(() => { IFunctionPrototype newValue = data.ObjectsFromPath.Resolve<IFunctionPrototype>( PrototypePath, node, "Property 'Prototype'", data.Issues ); node.Prototype = newValue;  } );
            }

            var node_InitialDefaultValues = node.InitialDefaultValues;

            for( uint i = 0; i < node_InitialDefaultValues.Size; i++ )
            {
                var item = node_InitialDefaultValues.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Abstract timings get the common object hook. Their Namespace is not re-linked.
        /// </summary>
        public override void Visit( IAbstractTiming node )
        {
            Visit( node as IFunctionBusObject );
            var node_Namespace = node.Namespace;

            return;
        }

        /// <summary>
        /// Simple timings add nothing beyond the abstract-timing handling.
        /// </summary>
        public override void Visit( ISimpleTiming node )
        {
            Visit( node as IAbstractTiming );
        }

        /// <summary>
        /// Timing conditions, transmission-mode conditions and time ranges carry no references and
        /// get only the model-object handling.
        /// </summary>
        public override void Visit( ITimingCondition node )
        {
            Visit( node as IFBModelObject );
        }

        public override void Visit( ITransmissionModeCondition node )
        {
            Visit( node as ITimingCondition );
        }

        public override void Visit( ITimingTimeRange node )
        {
            Visit( node as IFBModelObject );
        }

        /// <summary>
        /// Offset and Period are walked as children, Offset first.
        /// </summary>
        public override void Visit( ICyclicTiming node )
        {
            Visit( node as IFBModelObject );
            var node_Offset = node.Offset;

            if( node_Offset != null )
            {
                PreVisit( node_Offset );
                Visit( node_Offset );
                PostVisit( node_Offset );
            }

            var node_Period = node.Period;

            if( node_Period != null )
            {
                PreVisit( node_Period );
                Visit( node_Period );
                PostVisit( node_Period );
            }

            return;
        }

        /// <summary>
        /// Event-controlled timing has only an optional Period to walk.
        /// </summary>
        public override void Visit( IEventControlledTiming node )
        {
            Visit( node as IFBModelObject );
            var node_Period = node.Period;

            if( node_Period != null )
            {
                PreVisit( node_Period );
                Visit( node_Period );
                PostVisit( node_Period );
            }

            return;
        }

        /// <summary>
        /// The cyclic part is walked before the event-controlled part; either may be null.
        /// </summary>
        public override void Visit( ITransmissionModeTiming node )
        {
            Visit( node as IFBModelObject );
            var node_CyclicTiming = node.CyclicTiming;

            if( node_CyclicTiming != null )
            {
                PreVisit( node_CyclicTiming );
                Visit( node_CyclicTiming );
                PostVisit( node_CyclicTiming );
            }

            var node_EventControlledTiming = node.EventControlledTiming;

            if( node_EventControlledTiming != null )
            {
                PreVisit( node_EventControlledTiming );
                Visit( node_EventControlledTiming );
                PostVisit( node_EventControlledTiming );
            }

            return;
        }

        /// <summary>
        /// The timing used when the transmission mode is true is walked before the one for false.
        /// Both come after the abstract-timing handling.
        /// </summary>
        public override void Visit( IPDUTiming node )
        {
            Visit( node as IAbstractTiming );
            var node_TransmissionModeTrueTiming = node.TransmissionModeTrueTiming;

            if( node_TransmissionModeTrueTiming != null )
            {
                PreVisit( node_TransmissionModeTrueTiming );
                Visit( node_TransmissionModeTrueTiming );
                PostVisit( node_TransmissionModeTrueTiming );
            }

            var node_TransmissionModeFalseTiming = node.TransmissionModeFalseTiming;

            if( node_TransmissionModeFalseTiming != null )
            {
                PreVisit( node_TransmissionModeFalseTiming );
                Visit( node_TransmissionModeFalseTiming );
                PostVisit( node_TransmissionModeFalseTiming );
            }

            return;
        }

        /// <summary>
        /// Timing is a reference and is re-linked by path to an IAbstractTiming. Parent is left
        /// alone, and each timing condition is then walked.
        /// </summary>
        public override void Visit( ICOTimingMapping node )
        {
            Visit( node as IFBModelObject );
            var node_Timing = node.Timing;

            if( node_Timing != null )
            {
                var TimingPath = node_Timing.Path;
                data.Actions.Add(() => { IAbstractTiming newValue = data.ObjectsFromPath.Resolve<IAbstractTiming>( TimingPath, node, "Property 'Timing'", data.Issues ); node.Timing = newValue;  } );
            }

            var node_Parent = node.Parent;
            var node_TimingConditions = node.TimingConditions;

            for( uint i = 0; i < node_TimingConditions.Size; i++ )
            {
                var item = node_TimingConditions.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    // The cast selects the ITransmissionModeCondition overload for every
                    // condition, whatever the element's declared type.
                    Visit( item as ITransmissionModeCondition );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// All timings of the set are walked as children. The owning CommunicationObject is not
        /// re-linked.
        /// </summary>
        public override void Visit( ITimings node )
        {
            Visit( node as IFBModelObject );
            var node_CommunicationObject = node.CommunicationObject;
            var node_AllTimings = node.AllTimings;

            for( uint i = 0; i < node_AllTimings.Size; i++ )
            {
                var item = node_AllTimings.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Base handling for every communication-object kind: the common object hook, additional
        /// info, then source FEPs, target FEPs and the Timings object. Bindings, source and target
        /// ports, and ParentCO are neither walked nor re-linked here.
        /// </summary>
        public override void Visit( ICommunicationObject node )
        {
            Visit( node as IFunctionBusObject );
            var node_Namespace = node.Namespace;
            var node_AdditionalInfo = node.AdditionalInfo;

            for( uint i = 0; i < node_AdditionalInfo.Size; i++ )
            {
                var addip = node_AdditionalInfo.GetElement( i );

                if( ( addip != null ) && ( addip != null ) )
                {
                    PreVisit( addip );

                    if( providerVisitors.ContainsKey( addip.ProviderType ) )
                    {
                        providerVisitors[addip.ProviderType].VisitAdditionalInfoObject( addip );
                    }

                    PostVisit( addip );
                }
            }

            var node_SourceFEPs = node.SourceFEPs;

            // Each FEP is dispatched on its runtime interface, tested in the order function,
            // signal, field, service, PDU. The first match wins, so an object implementing two of
            // these is visited only as the earlier one. An element matching none of the five is
            // skipped with no PreVisit or PostVisit.
            for( uint j = 0; j < node_SourceFEPs.Size; j++ )
            {
                var item = node_SourceFEPs.GetElement( j );

                if( item != null )
                {
                    if( item is IFunctionFEP )
                    {
                        PreVisit( item );
                        Visit( item as IFunctionFEP );
                        PostVisit( item );
                    }
                    else if( item is ISignalFEP )
                    {
                        PreVisit( item );
                        Visit( item as ISignalFEP );
                        PostVisit( item );
                    }
                    else if( item is IFieldFEP )
                    {
                        PreVisit( item );
                        Visit( item as IFieldFEP );
                        PostVisit( item );
                    }
                    else if( item is IServiceFEP )
                    {
                        PreVisit( item );
                        Visit( item as IServiceFEP );
                        PostVisit( item );
                    }
                    else if( item is IPDUFEP )
                    {
                        PreVisit( item );
                        Visit( item as IPDUFEP );
                        PostVisit( item );
                    }
                }
            }

            var node_TargetFEPs = node.TargetFEPs;

            // Target FEPs use the same dispatch as source FEPs. An FEP listed as both source and
            // target of this object is visited twice, and its actions are queued twice.
            for( uint j = 0; j < node_TargetFEPs.Size; j++ )
            {
                var item = node_TargetFEPs.GetElement( j );

                if( item != null )
                {
                    if( item is IFunctionFEP )
                    {
                        PreVisit( item );
                        Visit( item as IFunctionFEP );
                        PostVisit( item );
                    }
                    else if( item is ISignalFEP )
                    {
                        PreVisit( item );
                        Visit( item as ISignalFEP );
                        PostVisit( item );
                    }
                    else if( item is IFieldFEP )
                    {
                        PreVisit( item );
                        Visit( item as IFieldFEP );
                        PostVisit( item );
                    }
                    else if( item is IServiceFEP )
                    {
                        PreVisit( item );
                        Visit( item as IServiceFEP );
                        PostVisit( item );
                    }
                    else if( item is IPDUFEP )
                    {
                        PreVisit( item );
                        Visit( item as IPDUFEP );
                        PostVisit( item );
                    }
                }
            }

            var node_Bindings = node.Bindings;
            var node_Timings = node.Timings;

            // The timings object, when present, is walked after all FEPs, so its nested actions
            // follow theirs.
            if( node_Timings != null )
            {
                PreVisit( node_Timings );
                Visit( node_Timings );
                PostVisit( node_Timings );
            }

            var node_SourcePorts = node.SourcePorts;

            for( uint k = 0; k < node_SourcePorts.Size; k++ )
            {
                var item = node_SourcePorts.GetElement( k );
            }

            var node_TargetPorts = node.TargetPorts;

            for( uint l = 0; l < node_TargetPorts.Size; l++ )
            {
                var item = node_TargetPorts.GetElement( l );
            }

            var node_ParentCO = node.ParentCO;

            return;
        }

        /// <summary>
        /// Only ClientServerModelData is walked for a port. The communication object, both FEP ends
        /// and the opposite port are left as they are.
        /// </summary>
        public override void Visit( IPort node )
        {
            Visit( node as IFunctionBusObject );
            var node_CommunicationObject = node.CommunicationObject;
            var node_SourceFEP = node.SourceFEP;
            var node_TargetFEP = node.TargetFEP;
            var node_OppositePort = node.OppositePort;
            var node_ClientServerModelData = node.ClientServerModelData;

            if( node_ClientServerModelData != null )
            {
                PreVisit( node_ClientServerModelData );
                Visit( node_ClientServerModelData );
                PostVisit( node_ClientServerModelData );
            }

            return;
        }

        /// <summary>
        /// Library parts get only the common object hook.
        /// </summary>
        public override void Visit( ILibraryPart node )
        {
            Visit( node as IFunctionBusObject );
        }

        /// <summary>
        /// Each binding in the set is walked as a child in index order.
        /// </summary>
        public override void Visit( IBindings node )
        {
            Visit( node as IFBModelObject );
            var node_CommunicationObject = node.CommunicationObject;
            var node_AllBindings = node.AllBindings;

            for( uint i = 0; i < node_AllBindings.Size; i++ )
            {
                var item = node_AllBindings.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// A binding holds a single AdditionalInfo object rather than a collection, and it is
        /// routed to its provider in the same way. CommunicationObject is then re-linked by path to
        /// ICommunicationObject. Part, SourceFEP and TargetFEP are left alone.
        /// </summary>
        public override void Visit( IBinding node )
        {
            Visit( node as IFBModelObject );
            var node_Bindings = node.Bindings;
            var node_Part = node.Part;
            var node_SourceFEP = node.SourceFEP;
            var node_TargetFEP = node.TargetFEP;
            var node_AdditionalInfo = node.AdditionalInfo;

            if( ( node_AdditionalInfo != null ) && ( node_AdditionalInfo != null ) )
            {
                PreVisit( node_AdditionalInfo );

                if( providerVisitors.ContainsKey( node_AdditionalInfo.ProviderType ) )
                {
                    providerVisitors[node_AdditionalInfo.ProviderType].VisitAdditionalInfoObject( node_AdditionalInfo );
                }

                PostVisit( node_AdditionalInfo );
            }

            var node_CommunicationObject = node.CommunicationObject;

            if( node_CommunicationObject != null )
            {
                var CommunicationObjectPath = node_CommunicationObject.Path;
                data.Actions.Add(() => { ICommunicationObject newValue = data.ObjectsFromPath.Resolve<ICommunicationObject>( CommunicationObjectPath, node, "Property 'CommunicationObject'", data.Issues ); node.CommunicationObject = newValue;  } );
            }

            return;
        }

        /// <summary>
        /// Initial values carry no references and get only the model-object handling.
        /// </summary>
        public override void Visit( IInitialValue node )
        {
            Visit( node as IFBModelObject );
        }

        /// <summary>
        /// Signal groups get the common object hook only. Definition and PDU are neither walked nor
        /// re-linked.
        /// </summary>
        public override void Visit( ISignalGroup node )
        {
            Visit( node as IFunctionBusObject );
            var node_Definition = node.Definition;
            var node_PDU = node.PDU;

            return;
        }

        /// <summary>
        /// After the communication-object handling, DataType is walked, then initial values and
        /// signal groups in order. MappedCOs are not visited.
        /// </summary>
        public override void Visit( IPDU node )
        {
            Visit( node as ICommunicationObject );
            var node_DataType = node.DataType;

            if( node_DataType != null )
            {
                PreVisit( node_DataType );
                Visit( node_DataType );
                PostVisit( node_DataType );
            }

            var node_MappedCOs = node.MappedCOs;

            for( uint i = 0; i < node_MappedCOs.Size; i++ )
            {
                var item = node_MappedCOs.GetElement( i );
            }

            var node_InitialValues = node.InitialValues;

            for( uint j = 0; j < node_InitialValues.Size; j++ )
            {
                var item = node_InitialValues.GetElement( j );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_SignalGroups = node.SignalGroups;

            for( uint k = 0; k < node_SignalGroups.Size; k++ )
            {
                var item = node_SignalGroups.GetElement( k );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Both FEP ends are queued on LaterActions, not Actions, so they form a batch separate
        /// from every other re-link in this pass. A caller that runs Actions before LaterActions
        /// gets these ends resolved after all other references.
        /// </summary>
        public override void Visit( IFEPMapping node )
        {
            Visit( node as IFBModelObject );
            var node_FirstFEP = node.FirstFEP;

            if( node_FirstFEP != null )
            {
                var FirstFEPPath = node_FirstFEP.Path;
                // The end is requested as the common IFunctionalEndPoint type, not as a specific
                // FEP kind, before being written back to FirstFEP.
                data.LaterActions.Add(() => { IFunctionalEndPoint newValue = data.ObjectsFromPath.Resolve<IFunctionalEndPoint>( FirstFEPPath, node, "Property 'FirstFEP'", data.Issues ); node.FirstFEP = newValue;  } );
            }

            var node_SecondFEP = node.SecondFEP;

            if( node_SecondFEP != null )
            {
                var SecondFEPPath = node_SecondFEP.Path;
                data.LaterActions.Add(() => { IFunctionalEndPoint newValue = data.ObjectsFromPath.Resolve<IFunctionalEndPoint>( SecondFEPPath, node, "Property 'SecondFEP'", data.Issues ); node.SecondFEP = newValue;  } );
            }

            return;
        }

        /// <summary>
        /// PDU is re-linked first, then additional info is routed, then DataTypeField is re-linked,
        /// and finally the FEP mappings are walked. The ends of those FEP mappings go to
        /// LaterActions rather than Actions.
        /// </summary>
        public override void Visit( ICOPDUMapping node )
        {
            Visit( node as IFBModelObject );
            var node_CommunicationObject = node.CommunicationObject;
            var node_PDU = node.PDU;

            if( node_PDU != null )
            {
                var PDUPath = node_PDU.Path;
                data.Actions.Add(() => { IPDU newValue = data.ObjectsFromPath.Resolve<IPDU>( PDUPath, node, "Property 'PDU'", data.Issues ); node.PDU = newValue;  } );
            }

            var node_AdditionalInfo = node.AdditionalInfo;

            for( uint i = 0; i < node_AdditionalInfo.Size; i++ )
            {
                var addip = node_AdditionalInfo.GetElement( i );

                if( ( addip != null ) && ( addip != null ) )
                {
                    PreVisit( addip );

                    if( providerVisitors.ContainsKey( addip.ProviderType ) )
                    {
                        providerVisitors[addip.ProviderType].VisitAdditionalInfoObject( addip );
                    }

                    PostVisit( addip );
                }
            }

            var node_DataTypeField = node.DataTypeField;

            if( node_DataTypeField != null )
            {
                var DataTypeFieldPath = node_DataTypeField.Path;
                data.Actions.Add(() => { IDataTypeField newValue = data.ObjectsFromPath.Resolve<IDataTypeField>( DataTypeFieldPath, node, "Property 'DataTypeField'", data.Issues ); node.DataTypeField = newValue;  } );
            }

            var node_FEPMappings = node.FEPMappings;

            for( uint i = 0; i < node_FEPMappings.Size; i++ )
            {
                var item = node_FEPMappings.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// After the communication-object handling, a signal walks its DataType, initial values,
        /// PDU mappings and FEP mappings in that order. Each mapping visit queues its own re-links.
        /// </summary>
        public override void Visit( ISignal node )
        {
            Visit( node as ICommunicationObject );
            var node_DataType = node.DataType;

            if( node_DataType != null )
            {
                PreVisit( node_DataType );
                Visit( node_DataType );
                PostVisit( node_DataType );
            }

            var node_InitialValues = node.InitialValues;

            for( uint i = 0; i < node_InitialValues.Size; i++ )
            {
                var item = node_InitialValues.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_PDUMappings = node.PDUMappings;

            for( uint i = 0; i < node_PDUMappings.Size; i++ )
            {
                var item = node_PDUMappings.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_FEPMappings = node.FEPMappings;

            for( uint j = 0; j < node_FEPMappings.Size; j++ )
            {
                var item = node_FEPMappings.GetElement( j );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Prototype is re-linked by path before the initial default values and the in and out
        /// parameter mappings are walked. CallReturnBindings are not touched.
        /// </summary>
        public override void Visit( IFunction node )
        {
            Visit( node as ICommunicationObject );
            var node_Prototype = node.Prototype;

            if( node_Prototype != null )
            {
                var PrototypePath = node_Prototype.Path;
                data.Actions.Add(() => { IFunctionPrototype newValue = data.ObjectsFromPath.Resolve<IFunctionPrototype>( PrototypePath, node, "Property 'Prototype'", data.Issues ); node.Prototype = newValue;  } );
            }

            var node_InitialDefaultValues = node.InitialDefaultValues;

            for( uint i = 0; i < node_InitialDefaultValues.Size; i++ )
            {
                var item = node_InitialDefaultValues.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_CallReturnBindings = node.CallReturnBindings;
            var node_InParamsMapping = node.InParamsMapping;

            if( node_InParamsMapping != null )
            {
                PreVisit( node_InParamsMapping );
                Visit( node_InParamsMapping );
                PostVisit( node_InParamsMapping );
            }

            var node_OutParamsMapping = node.OutParamsMapping;

            if( node_OutParamsMapping != null )
            {
                PreVisit( node_OutParamsMapping );
                Visit( node_OutParamsMapping );
                PostVisit( node_OutParamsMapping );
            }

            return;
        }

        /// <summary>
        /// Signal, Getter and Setter are walked as children in that order, followed by the initial
        /// values. Property is neither walked nor re-linked.
        /// </summary>
        public override void Visit( ICOField node )
        {
            Visit( node as ICommunicationObject );
            var node_Property = node.Property;
            var node_Signal = node.Signal;

            if( node_Signal != null )
            {
                PreVisit( node_Signal );
                Visit( node_Signal );
                PostVisit( node_Signal );
            }

            var node_Getter = node.Getter;

            if( node_Getter != null )
            {
                PreVisit( node_Getter );
                Visit( node_Getter );
                PostVisit( node_Getter );
            }

            var node_Setter = node.Setter;

            if( node_Setter != null )
            {
                PreVisit( node_Setter );
                Visit( node_Setter );
                PostVisit( node_Setter );
            }

            var node_InitialValues = node.InitialValues;

            for( uint i = 0; i < node_InitialValues.Size; i++ )
            {
                var item = node_InitialValues.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Interface is re-linked by path to an IClass. Then events, fields, methods, PDUs and
        /// client-server model data are walked in that order, so the Interface action comes before
        /// any nested action of the service.
        /// </summary>
        public override void Visit( IService node )
        {
            Visit( node as ICommunicationObject );
            var node_Interface = node.Interface;

            if( node_Interface != null )
            {
                var InterfacePath = node_Interface.Path;
                data.Actions.Add(() => { IClass newValue = data.ObjectsFromPath.Resolve<IClass>( InterfacePath, node, "Property 'Interface'", data.Issues ); node.Interface = newValue;  } );
            }

            var node_Events = node.Events;

            for( uint i = 0; i < node_Events.Size; i++ )
            {
                var item = node_Events.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_Fields = node.Fields;

            for( uint j = 0; j < node_Fields.Size; j++ )
            {
                var item = node_Fields.GetElement( j );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_Methods = node.Methods;

            for( uint k = 0; k < node_Methods.Size; k++ )
            {
                var item = node_Methods.GetElement( k );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_PDUs = node.PDUs;

            for( uint l = 0; l < node_PDUs.Size; l++ )
            {
                var item = node_PDUs.GetElement( l );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_ClientServerModelData = node.ClientServerModelData;

            // Here ClientServerModelData is a collection, unlike the single object held by a port;
            // each element is walked as its own child.
            for( uint m = 0; m < node_ClientServerModelData.Size; m++ )
            {
                var item = node_ClientServerModelData.GetElement( m );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            return;
        }

        /// <summary>
        /// Both participant collections are rebuilt rather than patched in place, and additional
        /// info is routed at the end. Parent and Namespace are not re-linked.
        /// </summary>
        public override void Visit( IParticipant node )
        {
            Visit( node as IFunctionBusObject );
            var node_AssignedFEPs = node.AssignedFEPs;
            // Paths are copied into a plain list at visit time, so the queued action does not
            // depend on what AssignedFEPs contains when it runs.
            List<string> AssignedFEPsPaths = new List<string>();

            for( uint i = 0; i < node_AssignedFEPs.Size; i++ )
            {
                var item = node_AssignedFEPs.GetElement( i );

                if( item != null )
                {
                    AssignedFEPsPaths.Add( item.Path );
                }
            }

            // The action clears the collection, resolves each saved path in order and adds only
            // non-null results. For example, FEPs with paths A, B and C where B resolves to null
            // end up as [A, C]. A participant with no FEPs still queues this action, which leaves
            // the collection empty.
            data.Actions.Add(() =>
            {
               node.AssignedFEPs.Clear();

               foreach( var path in AssignedFEPsPaths )
               {
                  var item = data.ObjectsFromPath.Resolve<IFunctionalEndPoint>( path, node, "Property 'AssignedFEP'", data.Issues );

                  if( item != null )
                  {
                      node.AssignedFEPs.AddElement( item );
                  }
               }
            });

            var node_Parent = node.Parent;
            var node_SubParticipants = node.SubParticipants;
            List<string> SubParticipantsPaths = new List<string>();

            for( uint i = 0; i < node_SubParticipants.Size; i++ )
            {
                var item = node_SubParticipants.GetElement( i );

                if( item != null )
                {
                    SubParticipantsPaths.Add( item.Path );
                }
            }

            // Sub-participants are rebuilt the same way, resolved as IParticipant. This action is
            // queued after the assigned-FEP action of the same participant.
            data.Actions.Add(() =>
            {
               node.SubParticipants.Clear();

               foreach( var path in SubParticipantsPaths )
               {
                  var item = data.ObjectsFromPath.Resolve<IParticipant>( path, node, "Property 'SubParticipant'", data.Issues );

                  if( item != null )
                  {
                      node.SubParticipants.AddElement( item );
                  }
               }
            });

            var node_Namespace = node.Namespace;
            var node_AdditionalInfo = node.AdditionalInfo;

            for( uint i = 0; i < node_AdditionalInfo.Size; i++ )
            {
                var addip = node_AdditionalInfo.GetElement( i );

                if( ( addip != null ) && ( addip != null ) )
                {
                    PreVisit( addip );

                    if( providerVisitors.ContainsKey( addip.ProviderType ) )
                    {
                        providerVisitors[addip.ProviderType].VisitAdditionalInfoObject( addip );
                    }

                    PostVisit( addip );
                }
            }

            return;
        }

        /// <summary>
        /// A namespace walks its communication objects, subnamespaces, data types, timings, linear
        /// and textual encoding tables, and participants in that order. Part and ParentNamespace
        /// are not re-linked.
        /// </summary>
        public override void Visit( INamespace node )
        {
            Visit( node as IFunctionBusObject );
            var node_Part = node.Part;
            var node_CommunicationObjects = node.CommunicationObjects;

            for( uint i = 0; i < node_CommunicationObjects.Size; i++ )
            {
                var item = node_CommunicationObjects.GetElement( i );

                if( item != null )
                {
                    // Dispatch order is service, field, function, signal, PDU. The first matching
                    // interface decides which overload runs, and an object matching none of them
                    // is skipped entirely.
                    if( item is IService )
                    {
                        PreVisit( item );
                        Visit( item as IService );
                        PostVisit( item );
                    }
                    else if( item is ICOField )
                    {
                        PreVisit( item );
                        Visit( item as ICOField );
                        PostVisit( item );
                    }
                    else if( item is IFunction )
                    {
                        PreVisit( item );
                        Visit( item as IFunction );
                        PostVisit( item );
                    }
                    else if( item is ISignal )
                    {
                        PreVisit( item );
                        Visit( item as ISignal );
                        PostVisit( item );
                    }
                    else if( item is IPDU )
                    {
                        PreVisit( item );
                        Visit( item as IPDU );
                        PostVisit( item );
                    }
                }
            }

            var node_Subnamespaces = node.Subnamespaces;

            // Subnamespaces are walked recursively through this same overload. The recursion goes
            // as deep as the namespaces are nested, and each subnamespace's actions come before
            // this namespace's data-type actions.
            for( uint i = 0; i < node_Subnamespaces.Size; i++ )
            {
                var item = node_Subnamespaces.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_DataTypes = node.DataTypes;

            for( uint i = 0; i < node_DataTypes.Size; i++ )
            {
                var item = node_DataTypes.GetElement( i );

                if( item != null )
                {
                    // Twelve kinds are tested in this order: function prototype, class, PDU
                    // definition, signal group definition, struct, union, map, array, string,
                    // float, integer, void. The first match wins, so an object that is both an
                    // IClass and an IStructDataType gets only the class handling. A type matching
                    // none is skipped.
                    if( item is IFunctionPrototype )
                    {
                        PreVisit( item );
                        Visit( item as IFunctionPrototype );
                        PostVisit( item );
                    }
                    else if( item is IClass )
                    {
                        PreVisit( item );
                        Visit( item as IClass );
                        PostVisit( item );
                    }
                    else if( item is IPDUDefinition )
                    {
                        PreVisit( item );
                        Visit( item as IPDUDefinition );
                        PostVisit( item );
                    }
                    else if( item is ISignalGroupDefinition )
                    {
                        PreVisit( item );
                        Visit( item as ISignalGroupDefinition );
                        PostVisit( item );
                    }
                    else if( item is IStructDataType )
                    {
                        PreVisit( item );
                        Visit( item as IStructDataType );
                        PostVisit( item );
                    }
                    else if( item is IUnionDataType )
                    {
                        PreVisit( item );
                        Visit( item as IUnionDataType );
                        PostVisit( item );
                    }
                    else if( item is IMapDataType )
                    {
                        PreVisit( item );
                        Visit( item as IMapDataType );
                        PostVisit( item );
                    }
                    else if( item is IArrayDataType )
                    {
                        PreVisit( item );
                        Visit( item as IArrayDataType );
                        PostVisit( item );
                    }
                    else if( item is IStringDataType )
                    {
                        PreVisit( item );
                        Visit( item as IStringDataType );
                        PostVisit( item );
                    }
                    else if( item is IFloatDataType )
                    {
                        PreVisit( item );
                        Visit( item as IFloatDataType );
                        PostVisit( item );
                    }
                    else if( item is IIntegerDataType )
                    {
                        PreVisit( item );
                        Visit( item as IIntegerDataType );
                        PostVisit( item );
                    }
                    else if( item is IVoidDataType )
                    {
                        PreVisit( item );
                        Visit( item as IVoidDataType );
                        PostVisit( item );
                    }
                }
            }

            var node_Timings = node.Timings;

            for( uint i = 0; i < node_Timings.Size; i++ )
            {
                var item = node_Timings.GetElement( i );

                if( item != null )
                {
                    // A PDU timing is tested before a simple timing, so an object of both kinds is
                    // visited only as a PDU timing. Other timing kinds are skipped.
                    if( item is IPDUTiming )
                    {
                        PreVisit( item );
                        Visit( item as IPDUTiming );
                        PostVisit( item );
                    }
                    else if( item is ISimpleTiming )
                    {
                        PreVisit( item );
                        Visit( item as ISimpleTiming );
                        PostVisit( item );
                    }
                }
            }

            var node_LinearEncodings = node.LinearEncodings;

            for( uint i = 0; i < node_LinearEncodings.Size; i++ )
            {
                var item = node_LinearEncodings.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_TextualEncodings = node.TextualEncodings;

            for( uint i = 0; i < node_TextualEncodings.Size; i++ )
            {
                var item = node_TextualEncodings.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_Participants = node.Participants;

            // Participants are walked last, so their rebuild actions follow every other action
            // queued for this namespace.
            for( uint i = 0; i < node_Participants.Size; i++ )
            {
                var item = node_Participants.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_ParentNamespace = node.ParentNamespace;

            return;
        }

        /// <summary>
        /// The five service and subscription state types are walked as children in the order
        /// listed; any of them may be null and is then skipped.
        /// </summary>
        public override void Visit( IStateDataTypes node )
        {
            Visit( node as IFBModelObject );
            var node_ClientSideServiceState = node.ClientSideServiceState;

            if( node_ClientSideServiceState != null )
            {
                PreVisit( node_ClientSideServiceState );
                Visit( node_ClientSideServiceState );
                PostVisit( node_ClientSideServiceState );
            }

            var node_ServerSideServiceState = node.ServerSideServiceState;

            if( node_ServerSideServiceState != null )
            {
                PreVisit( node_ServerSideServiceState );
                Visit( node_ServerSideServiceState );
                PostVisit( node_ServerSideServiceState );
            }

            var node_ServerSideConnectionState = node.ServerSideConnectionState;

            if( node_ServerSideConnectionState != null )
            {
                PreVisit( node_ServerSideConnectionState );
                Visit( node_ServerSideConnectionState );
                PostVisit( node_ServerSideConnectionState );
            }

            var node_ClientSideEventSubscriptionState = node.ClientSideEventSubscriptionState;

            if( node_ClientSideEventSubscriptionState != null )
            {
                PreVisit( node_ClientSideEventSubscriptionState );
                Visit( node_ClientSideEventSubscriptionState );
                PostVisit( node_ClientSideEventSubscriptionState );
            }

            var node_ServerSideEventSubscriptionState = node.ServerSideEventSubscriptionState;

            if( node_ServerSideEventSubscriptionState != null )
            {
                PreVisit( node_ServerSideEventSubscriptionState );
                Visit( node_ServerSideEventSubscriptionState );
                PostVisit( node_ServerSideEventSubscriptionState );
            }

            return;
        }

        /// <summary>
        /// Simulator mode, return delay and in/out behavior are walked as children, in that order.
        /// </summary>
        public override void Visit( IVSIMDataTypes node )
        {
            Visit( node as IFBModelObject );
            var node_SimulatorMode = node.SimulatorMode;

            if( node_SimulatorMode != null )
            {
                PreVisit( node_SimulatorMode );
                Visit( node_SimulatorMode );
                PostVisit( node_SimulatorMode );
            }

            var node_ReturnDelay = node.ReturnDelay;

            if( node_ReturnDelay != null )
            {
                PreVisit( node_ReturnDelay );
                Visit( node_ReturnDelay );
                PostVisit( node_ReturnDelay );
            }

            var node_InOutBehavior = node.InOutBehavior;

            if( node_InOutBehavior != null )
            {
                PreVisit( node_InOutBehavior );
                Visit( node_InOutBehavior );
                PostVisit( node_InOutBehavior );
            }

            return;
        }

        /// <summary>
        /// Provider API versions carry no references and get only the model-object handling.
        /// </summary>
        public override void Visit( IProviderApiVersion node )
        {
            Visit( node as IFBModelObject );
        }

        /// <summary>
        /// At library level, only Namespaces and Bindings have their items walked, and ProviderInfo
        /// entries are routed to providers. Communication objects, data types, timings, encodings
        /// and participants are reached through the INamespace overload, which walks each
        /// namespace's own collections.
        /// </summary>
        public override void Visit( IFunctionBusLibrary node )
        {
            Visit( node as IFBModelObject );
            var node_Participants = node.Participants;

            for( uint i = 0; i < node_Participants.Size; i++ )
            {
                var item = node_Participants.GetElement( i );
            }

            var node_Namespaces = node.Namespaces;

            // Namespaces are walked in index order, so all re-links from namespace 0 are queued
            // before any from namespace 1.
            for( uint i = 0; i < node_Namespaces.Size; i++ )
            {
                var item = node_Namespaces.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_CommunicationObjects = node.CommunicationObjects;

            for( uint i = 0; i < node_CommunicationObjects.Size; i++ )
            {
                var item = node_CommunicationObjects.GetElement( i );
            }

            var node_AllNamespaces = node.AllNamespaces;

            for( uint i = 0; i < node_AllNamespaces.Size; i++ )
            {
                var item = node_AllNamespaces.GetElement( i );
            }

            var node_DataTypes = node.DataTypes;

            for( uint i = 0; i < node_DataTypes.Size; i++ )
            {
                var item = node_DataTypes.GetElement( i );
            }

            var node_Timings = node.Timings;

            for( uint i = 0; i < node_Timings.Size; i++ )
            {
                var item = node_Timings.GetElement( i );
            }

            var node_Ports = node.Ports;

            for( uint i = 0; i < node_Ports.Size; i++ )
            {
                var item = node_Ports.GetElement( i );
            }

            var node_FunctionalEndPoints = node.FunctionalEndPoints;

            for( uint i = 0; i < node_FunctionalEndPoints.Size; i++ )
            {
                var item = node_FunctionalEndPoints.GetElement( i );
            }

            var node_Bindings = node.Bindings;

            // Library bindings are walked after every namespace. Their CommunicationObject
            // re-links follow all namespace actions in the queue.
            for( uint i = 0; i < node_Bindings.Size; i++ )
            {
                var item = node_Bindings.GetElement( i );

                if( item != null )
                {
                    PreVisit( item );
                    Visit( item );
                    PostVisit( item );
                }
            }

            var node_TextualEncodings = node.TextualEncodings;

            for( uint i = 0; i < node_TextualEncodings.Size; i++ )
            {
                var item = node_TextualEncodings.GetElement( i );
            }

            var node_LinearEncodings = node.LinearEncodings;

            for( uint i = 0; i < node_LinearEncodings.Size; i++ )
            {
                var item = node_LinearEncodings.GetElement( i );
            }

            var node_ProviderInfo = node.ProviderInfo;

            // Provider info is routed like additional info: bracketed by PreVisit and PostVisit,
            // and passed on only when a provider visitor for its ProviderType was registered.
            for( uint j = 0; j < node_ProviderInfo.Size; j++ )
            {
                var addip = node_ProviderInfo.GetElement( j );

                if( ( addip != null ) && ( addip != null ) )
                {
                    PreVisit( addip );

                    if( providerVisitors.ContainsKey( addip.ProviderType ) )
                    {
                        providerVisitors[addip.ProviderType].VisitAdditionalInfoObject( addip );
                    }

                    PostVisit( addip );
                }
            }

            var node_Parts = node.Parts;

            for( uint i = 0; i < node_Parts.Size; i++ )
            {
                var item = node_Parts.GetElement( i );
            }

            var node_PredefinedDataTypeFactory = node.PredefinedDataTypeFactory;
            var node_StateDataTypes = node.StateDataTypes;
            var node_VSIMDataTypes = node.VSIMDataTypes;

            return;
        }

        /// <summary>
        /// Predefined data types get only the model-object handling.
        /// </summary>
        public override void Visit( IPredefinedDataTypes node )
        {
            Visit( node as IFBModelObject );
        }

        #endregion
    }
}
