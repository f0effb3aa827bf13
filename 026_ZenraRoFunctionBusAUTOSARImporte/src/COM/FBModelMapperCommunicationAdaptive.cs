/*
 * Builds function-bus classes, services, functions, fields, event signals and functional end
 * points from the SOME/IP service deployments of an adaptive AUTOSAR model, then hands them to a
 * SOME/IP binding mapper. There are two entry points. One groups services per Ethernet physical
 * channel, found through the communication connectors on each channel. The other gathers every
 * adaptive service instance in the models and groups services per SOME/IP service interface
 * deployment. Both first map the binding's global context, then build services while filling
 * lookup dictionaries that link the created objects back to their deployments and instances. Those
 * dictionaries are passed to the binding mapper, so services must be built before the binding
 * context is mapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenTool_CsDataServerDomAsr4.Iface;
using ZenraRo.FunctionBus.AUTOSARImporter.Common;
using ZenraRo.FunctionBus.AUTOSARImporter.Interface;

namespace ZenraRo.FunctionBus.AUTOSARImporter.COM
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Adaptive-platform variant of the communication mapper; the factory, library, converter,
    /// model list and layer it uses come from the base class.
    /// </summary>
    internal class FBModelMapperCommunicationAdaptive : FBModelMapperCommunicationBase
    {
        /// <summary>
        /// Wraps the single AUTOSAR model in a one-element list, so the loops over mAsrModels in
        /// this class see exactly this model.
        /// </summary>
        public FBModelMapperCommunicationAdaptive(IFunctionBusLibrary fbLibrary, FBModelFactory modelFactory, FBDataTypeConverter dataTypeConverter, IAUTOSAR asrModel, ImportResult result) :
            base(fbLibrary, modelFactory, dataTypeConverter, new List<IAUTOSAR> { asrModel }, result) { }

        /// <summary>
        /// Channel-based import: services are created per physical channel, and each group of
        /// channels is bound in its own cluster context.
        /// </summary>
        internal void BuildFBModelFromAdaptiveCommunicationChannelBased(INamespace nsDataTypes, INamespace nsDataObjects, ILibraryPart part, ImportParameters importParams)
        {
            // Each entry's value is a list of Ethernet physical channels, and its key is passed on
            // as the cluster for the binding step.
            var eths = InitImportObjectsAndNamespaces(nsDataTypes, nsDataObjects, part, importParams);
            var mapper = new FBModelMapperSomeIpBindingAdaptive(mFBLibrary, mModelFactory, mAsrModels);

            // The global binding context is mapped once, before any per-entry services exist.
            mapper.MapSomeIpBindingGlobalContext(part);

            foreach (var kvp in eths)
            {
                Dictionary<IFunction, ISomeipMethodDeployment> methodMapping;
                Dictionary<ISignal, ISomeipEventDeployment> eventMapping;
                Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping;
                Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping;
                Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance> fepToDsServiceMapping;
                // Every entry gets its own fresh set of out dictionaries, so lookups from one
                // entry never leak into another entry's binding call.
                var serviceLookup = MapServicesChannelBased(kvp.Value, nsDataTypes, nsDataObjects, out methodMapping, out eventMapping, out fieldNotifierMapping, out fieldMapping, out fepToDsServiceMapping);
                if (importParams.CreateDummyServiceFEPs)
                {
                    // The per-channel dictionaries are flattened, so dummy FEPs are completed for
                    // every service on every channel of this entry.
                    CompleteServiceFEPs(serviceLookup.Values.SelectMany(dict => dict.Values));
                }

                // Receives the services and all five lookups built just above; the SD port and the
                // unbound-AEP flag come straight from the import parameters.
                mapper.MapSomeIpBindingClusterContext(kvp.Key, kvp.Value, serviceLookup, methodMapping, eventMapping, fieldNotifierMapping, fieldMapping, fepToDsServiceMapping,
                    importParams.SdAepPort, importParams.ImportUnboundAEPs);
            }
        }

        /// <summary>
        /// Service-interface-based import: one service per SOME/IP service interface deployment
        /// across all loaded models, bound in a single call instead of once per cluster.
        /// </summary>
        internal void BuildFBModelFromAdaptiveCommunicationServiceInterfaceBased(INamespace nsDataTypes, INamespace nsDataObjects, ILibraryPart part, ImportParameters importParams)
        {
            // The returned channel groups are not needed here; the call is kept for the
            // initialisation it performs before mapping.
            InitImportObjectsAndNamespaces(nsDataTypes, nsDataObjects, part, importParams);
            var mapper = new FBModelMapperSomeIpBindingAdaptive(mFBLibrary, mModelFactory, mAsrModels);

            mapper.MapSomeIpBindingGlobalContext(part);

            Dictionary<IFunction, ISomeipMethodDeployment> methodMapping;
            Dictionary<ISignal, ISomeipEventDeployment> eventMapping;
            Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping;
            Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping;
            Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance> fepToDsServiceMapping;
            // Services and their types are placed in the factory's root COM namespaces, not in the
            // nsDataTypes and nsDataObjects arguments.
            var serviceLookup = MapServicesServiceInterfaceBased(mModelFactory.RootNsDataTypesCOM, mModelFactory.RootNsDataObjectsCOM, out methodMapping, out eventMapping, out fieldNotifierMapping, out fieldMapping, out fepToDsServiceMapping);
            if (importParams.CreateDummyServiceFEPs)
            {
                // The lookup is flat here, so its values are the services themselves.
                CompleteServiceFEPs(serviceLookup.Values);
            }
            mapper.MapSomeIpBindingServiceInterfaceContext(serviceLookup, methodMapping, eventMapping, fieldNotifierMapping, fieldMapping, fepToDsServiceMapping,
                    importParams.SdAepPort, importParams.ImportUnboundAEPs, mAsrModels);
        }

        /// <summary>
        /// Walks each channel's connectors to the service-to-machine mappings that reference them,
        /// and creates one service per deployment per channel. Only channels that yield at least
        /// one resolvable deployment get a key in the result. The out dictionaries accumulate
        /// across all channels.
        /// </summary>
        private Dictionary<IPhysicalChannel, Dictionary<ISomeipServiceInterfaceDeployment, IService>> MapServicesChannelBased(List<IEthernetPhysicalChannel> channels, INamespace nsRootDataTypes, INamespace nsRootDataObjects,
            out Dictionary<IFunction, ISomeipMethodDeployment> functionMapping, out Dictionary<ISignal, ISomeipEventDeployment> eventMapping, out Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping, out Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping, out Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance> fepToDsServiceMapping)
        {
            var serviceMapping = new Dictionary<IPhysicalChannel, Dictionary<ISomeipServiceInterfaceDeployment, IService>>();
            eventMapping = new Dictionary<ISignal, ISomeipEventDeployment>();
            fieldNotifierMapping = new Dictionary<ISomeipEventDeployment, ISignal>();
            functionMapping = new Dictionary<IFunction, ISomeipMethodDeployment>();
            fepToDsServiceMapping = new Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance>();
            fieldMapping = new Dictionary<ICOField, ISomeipFieldDeployment>();

            foreach (var channel in channels)
            {
                // These caches are reset for every channel. If one service interface is deployed
                // on two channels, two separate classes are created. Their member mappings are
                // also kept per channel.
                var alreadyMappedServiceInterfaces = new Dictionary<IServiceInterface, IClass>();
                var methodMapping = new Dictionary<IClientServerOperation, IMethod>();
                var eventMappingClass = new Dictionary<IVariableDataPrototype, IDataTypeField>();
                var classFieldMapping = new Dictionary<IField, IDataTypeProperty>();

                foreach (var cc in channel.CommConnectorList)
                {
                    // Connectors whose link does not resolve are skipped without error.
                    var connector = ModelUtils.ResolveLink<ICommunicationConnector>(cc.CommunicationConnector);
                    if (connector == null)
                    {
                        continue;
                    }

                    foreach (var linked in connector.ReferencedFromList)
                    {
                        // Only references owned by a service-instance-to-machine mapping that
                        // names a service instance are used; any other referrer is ignored.
                        if (linked.Owner is IServiceInstanceToMachineMapping smap && smap.ServiceInstanceSpecified)
                        {
                            var dsService = ModelUtils.ResolveLink<IAdaptivePlatformServiceInstance>(smap.ServiceInstance);
                            if (dsService == null || !dsService.ServiceInterfaceSpecified)
                            {
                                continue;
                            }

                            var dsServiceInterface = ModelUtils.ResolveLink<ISomeipServiceInterfaceDeployment>(dsService.ServiceInterface);
                            if (dsServiceInterface == null)
                            {
                                continue;
                            }

                            // The inner dictionary is created lazily, so channels without usable
                            // services never appear in the result.
                            if (!serviceMapping.ContainsKey(channel))
                            {
                                serviceMapping[channel] = new Dictionary<ISomeipServiceInterfaceDeployment, IService>();
                            }

                            // Several instances of the same deployment on one channel share one
                            // service, but each of them still gets its own FEP below.
                            if (!serviceMapping[channel].TryGetValue(dsServiceInterface, out var service))
                            {
                                var fbClass = CreateOrGetClass(dsServiceInterface, alreadyMappedServiceInterfaces, methodMapping, eventMappingClass, classFieldMapping, nsRootDataTypes);
                                service = CreateService(fbClass, dsServiceInterface, methodMapping, eventMappingClass, classFieldMapping, eventMapping, fieldNotifierMapping, fieldMapping, functionMapping, nsRootDataObjects);
                                serviceMapping[channel].Add(dsServiceInterface, service);
                            }

                            // A required SOME/IP instance is flagged to MapFEP as the required
                            // side; any other instance kind is treated as provided.
                            var fep = MapFEP<IMachine, IServiceFEP>(connector, service, dsService is IRequiredSomeipServiceInstance);
                            if (fep != null)
                            {
                                // Dictionary.Add throws if the same FEP object is returned twice,
                                // so each FEP must map to exactly one service instance.
                                fepToDsServiceMapping.Add(fep, dsService);
                            }
                        }
                    }
                }
            }

            return serviceMapping;
        }

        /// <summary>
        /// Gathers every adaptive platform service instance, creates one service per distinct
        /// deployment, then creates FEPs from each instance's machine mappings.
        /// </summary>
        private Dictionary<ISomeipServiceInterfaceDeployment, IService> MapServicesServiceInterfaceBased(INamespace nsTypes, INamespace nsObjects,
            out Dictionary<IFunction, ISomeipMethodDeployment> functionMapping, out Dictionary<ISignal, ISomeipEventDeployment> eventMapping, out Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping, out Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping, out Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance> fepToDsServiceMapping)
        {
            var serviceMapping = new Dictionary<ISomeipServiceInterfaceDeployment, IService>();
            eventMapping = new Dictionary<ISignal, ISomeipEventDeployment>();
            fieldNotifierMapping = new Dictionary<ISomeipEventDeployment, ISignal>();
            functionMapping = new Dictionary<IFunction, ISomeipMethodDeployment>();
            fieldMapping = new Dictionary<ICOField, ISomeipFieldDeployment>();
            fepToDsServiceMapping = new Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance>();

            var dsServices = new List<IAdaptivePlatformServiceInstance>();
            foreach (var asrModel in mAsrModels)
            {
                // The same list is filled across all models, so instances from every model are
                // collected together.
                ModelUtils.FindElementsRecursive(asrModel.ArPackageList, ref dsServices);
            }
            // Distinct uses the instances' default equality, so repeated references to the same
            // instance object count only once.
            dsServices = dsServices.Distinct().ToList();

            // These caches are shared by all instances. Two deployments of the same service
            // interface therefore reuse one class, unlike the per-channel variant.
            var alreadyMappedServiceInterfaces = new Dictionary<IServiceInterface, IClass>();
            var methodMapping = new Dictionary<IClientServerOperation, IMethod>();
            var eventMappingClass = new Dictionary<IVariableDataPrototype, IDataTypeField>();
            var classFieldMapping = new Dictionary<IField, IDataTypeProperty>();

            foreach (var dsService in dsServices)
            {
                // Instances without a service interface reference cannot be typed, so they are
                // skipped.
                if (!dsService.ServiceInterfaceSpecified)
                {
                    continue;
                }

                var dsServiceInterface = ModelUtils.ResolveLink<ISomeipServiceInterfaceDeployment>(dsService.ServiceInterface);
                if (dsServiceInterface == null)
                {
                    continue;
                }

                // The service is created on the first instance of a deployment; later instances
                // reuse it and only add FEPs.
                if (!serviceMapping.TryGetValue(dsServiceInterface, out var service))
                {
                    var fbClass = CreateOrGetClass(dsServiceInterface, alreadyMappedServiceInterfaces, methodMapping, eventMappingClass, classFieldMapping, nsTypes);
                    service = CreateService(fbClass, dsServiceInterface, methodMapping, eventMappingClass, classFieldMapping, eventMapping, fieldNotifierMapping, fieldMapping, functionMapping, nsObjects);
                    serviceMapping.Add(dsServiceInterface, service);
                }

                // FEPs come from the reverse references of the instance: each machine mapping with
                // a resolvable connector yields at most one FEP.
                foreach (var linked in dsService.ReferencedFromList)
                {
                    if (linked.Owner is IServiceInstanceToMachineMapping smap && smap.CommunicationConnectorSpecified)
                    {
                        var connector = ModelUtils.ResolveLink<ICommunicationConnector>(smap.CommunicationConnector);
                        if (connector != null)
                        {
                            var fep = MapFEP<IMachine, IServiceFEP>(connector, service, dsService is IRequiredSomeipServiceInstance);
                            if (fep != null)
                            {
                                fepToDsServiceMapping.Add(fep, dsService);
                            }
                        }
                    }
                }
            }

            return serviceMapping;
        }

        /// <summary>
        /// Returns the class that models a deployment's service interface. When the interface
        /// resolves, it is built once from the interface's methods, fields and events and then
        /// cached. Otherwise a new class is built from the deployment's method and event
        /// deployments on every call.
        /// </summary>
        private IClass CreateOrGetClass(IServiceInterfaceDeployment someIpServiceInterface, Dictionary<IServiceInterface, IClass> alreadyMappedServiceInterfaces,
            Dictionary<IClientServerOperation, IMethod> methodMapping, Dictionary<IVariableDataPrototype, IDataTypeField> eventMapping, Dictionary<IField, IDataTypeProperty> classFieldMapping, INamespace nsTypes)
        {
            IClass fbClass = null;
            // A resolvable interface takes the cached, complete path; a missing link falls back to
            // the deployment's own lists.
            var dsServiceInterface = ModelUtils.ResolveLink<IServiceInterface>(someIpServiceInterface.ServiceInterface);
            if (dsServiceInterface != null)
            {
                // On a cache hit, the member mappings were already added when the class was first
                // built, so nothing is added again.
                if (alreadyMappedServiceInterfaces.ContainsKey(dsServiceInterface))
                {
                    fbClass = alreadyMappedServiceInterfaces[dsServiceInterface];
                }
                else
                {
                    // The interface's short name is made unique among the types in nsTypes, so
                    // equal short names from different interfaces do not collide.
                    fbClass = mModelFactory.CreateClass(mModelFactory.CreateUniqueNameInFBObjectList(dsServiceInterface.ShortName, nsTypes.DataTypes), nsTypes);
                    foreach (var dsMethod in dsServiceInterface.MethodList)
                    {
                        // add new class method
                        var method = MapClassMethod(dsMethod, fbClass, nsTypes);
                        methodMapping.Add(dsMethod, method);
                    }
                    foreach (var dsField in dsServiceInterface.FieldList)
                    {
                        // The converter is tried first for a complex type; if it returns null, the
                        // field's base type info is wrapped in a semantic data type in the root
                        // COM types namespace.
                        var fieldType = mDataTypeConverter.GetType(ModelUtils.ResolveLink<IAutosarDataType>(dsField.Type), mModelFactory, mModelFactory.RootNsDataTypesCOM, false);
                        if (fieldType == null)
                        {
                            fieldType = mDataTypeConverter.CreateSemanticDataType(mModelFactory.MapBaseType(ModelUtils.GetBaseTypeInfo(dsField), true, mModelFactory.RootNsDataTypesCOM), null);
                        }

                        string fieldName = mModelFactory.CreateUniqueNameInFBObjectList(dsField.ShortName, fbClass.Properties);

                        // Each flag is true only when the attribute is both specified and true; an
                        // unspecified attribute counts as false.
                        bool classHasNotifier = dsField.HasNotifierSpecified && dsField.HasNotifier;
                        bool classHasGetter = dsField.HasGetterSpecified && dsField.HasGetter;
                        bool classHasSetter = dsField.HasSetterSpecified && dsField.HasSetter;
                        var fbClassField = mModelFactory.CreateDataTypeProperty(fbClass, fieldName, fieldType, classHasNotifier, classHasGetter, classHasSetter);
                        classFieldMapping.Add(dsField, fbClassField);
                    }
                    foreach (var dsEvent in dsServiceInterface.EventList)
                    {
                        var eventField = MapClassEvent(dsEvent, fbClass);
                        eventMapping.Add(dsEvent, eventField);
                    }
                    // The class is cached only after all its members are mapped, so a cache hit
                    // always returns a fully populated class.
                    alreadyMappedServiceInterfaces.Add(dsServiceInterface, fbClass);
                }
            }
            else
            {
                // The fallback class takes the deployment's short name plus "_class". For example,
                // "Radar" becomes "Radar_class", made unique among the namespace's types. This
                // branch maps methods and events only.
                string classname = mModelFactory.CreateUniqueNameInFBObjectList(someIpServiceInterface.ShortName + "_class", nsTypes.DataTypes);
                fbClass = mModelFactory.CreateClass(classname, nsTypes);
                foreach (var dsMethodDeployment in someIpServiceInterface.MethodDeploymentList)
                {
                    // add new class method
                    var dsMethod = ModelUtils.ResolveLink<IClientServerOperation>(dsMethodDeployment.Method);
                    // Method and event deployments whose links do not resolve are left out of the
                    // class.
                    if (dsMethod != null)
                    {
                        var method = MapClassMethod(dsMethod, fbClass, nsTypes);
                        methodMapping.Add(dsMethod, method);
                    }
                }
                foreach (var dsEventDeployment in someIpServiceInterface.EventDeploymentList)
                {
                    var dsEvent = ModelUtils.ResolveLink<IVariableDataPrototype>(dsEventDeployment.Event);
                    if (dsEvent != null)
                    {
                        var eventField = MapClassEvent(dsEvent, fbClass);
                        eventMapping.Add(dsEvent, eventField);
                    }
                }
            }

            return fbClass;
        }

        /// <summary>
        /// Creates the service for a deployment and adds a function, a field or an event signal for
        /// each deployed member whose class counterpart is found in the given mappings. It records
        /// each created object against its deployment in the out lookups. The service is named
        /// after the resolved interface, or after the deployment when the interface does not
        /// resolve.
        /// </summary>
        private IService CreateService(IClass fbClass, IServiceInterfaceDeployment someIpServiceInterface, Dictionary<IClientServerOperation, IMethod> methodMapping,
            Dictionary<IVariableDataPrototype, IDataTypeField> classEventMapping, Dictionary<IField, IDataTypeProperty> classFieldMapping,
            Dictionary<ISignal, ISomeipEventDeployment> eventMapping, Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping, Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping,
            Dictionary<IFunction, ISomeipMethodDeployment> functionMapping, INamespace nsChannelObjects)
        {
            var dsServiceInterface = ModelUtils.ResolveLink<IServiceInterface>(someIpServiceInterface.ServiceInterface);
            var serviceName = dsServiceInterface == null ? someIpServiceInterface.ShortName : dsServiceInterface.ShortName;

            // The name is made unique among the communication objects of the target namespace.
            var serviceNameUnique = mModelFactory.CreateUniqueNameInFBObjectList(serviceName, nsChannelObjects.CommunicationObjects);
            var service = mModelFactory.CreateService(fbClass, serviceNameUnique, ModelUtils.GetDesc(someIpServiceInterface), nsChannelObjects, someIpServiceInterface.AsrPath, mLayer);

            foreach (var deploy in someIpServiceInterface.MethodDeploymentList)
            {
                // The cast assumes that every method deployment here is a SOME/IP one; any other
                // kind throws InvalidCastException.
                var someIpMethodDeploy = (ISomeipMethodDeployment)deploy;
                var dsMethod = ModelUtils.ResolveLink<IClientServerOperation>(someIpMethodDeploy.Method);
                // Only operations that CreateOrGetClass turned into class methods get a service
                // function; other deployments are dropped.
                if (dsMethod != null && methodMapping.TryGetValue(dsMethod, out var fbClassMethod))
                {
                    // Function names come from the deployment's short name and are made unique
                    // among the service's methods.
                    string funcName = mModelFactory.CreateUniqueNameInFBObjectList(someIpMethodDeploy.ShortName, service.Methods);
                    var function = mModelFactory.CreateServiceFunction(service, fbClassMethod.Prototype, funcName, ModelUtils.GetDesc(someIpMethodDeploy), nsChannelObjects, someIpMethodDeploy.AsrPath, mLayer);
                    functionMapping.Add(function, someIpMethodDeploy);
                }
            }

            foreach (var deploy in someIpServiceInterface.FieldDeploymentList)
            {
                var someIpFieldDeploy = (ISomeipFieldDeployment)deploy;
                var dsField = ModelUtils.ResolveLink<IField>(someIpFieldDeploy.Field);
                if (dsField != null && classFieldMapping.TryGetValue(dsField, out var fbClassProperty))
                {
                    var field = mModelFactory.MapField(ModelUtils.GetDesc(someIpFieldDeploy), service, fbClassProperty, someIpFieldDeploy.AsrPath, mLayer);

                    // A notifier is recorded only when the deployment names one and the mapped
                    // field actually produced a signal.
                    if (someIpFieldDeploy.NotifierSpecified && field.Signal != null)
                    {
                        fieldNotifierMapping.Add(someIpFieldDeploy.Notifier, field.Signal);
                    }

                    // Dictionary.Add throws if the same field object is returned twice.
                    fieldMapping.Add(field, someIpFieldDeploy);
                }
            }

            foreach (var deploy in someIpServiceInterface.EventDeploymentList)
            {
                var someIpEventDeploy = (ISomeipEventDeployment)deploy;
                // Event deployments that name no event are ignored.
                if (someIpEventDeploy.EventSpecified)
                {
                    var dsEvent = ModelUtils.ResolveLink<IVariableDataPrototype>(someIpEventDeploy.Event);
                    if (dsEvent != null && classEventMapping.TryGetValue(dsEvent, out var fbClassField))
                    {
                        // The signal takes its name and data type from the class field, not from
                        // the deployment; the deployment supplies only the description and the
                        // AUTOSAR path.
                        var signal = mModelFactory.CreateEventSignal(fbClassField.Name, ModelUtils.GetDesc(someIpEventDeploy), fbClassField.DataType, null, service, someIpEventDeploy.AsrPath, mLayer);

                        eventMapping.Add(signal, someIpEventDeploy);
                        // The signal is recorded for the binding step before it is attached to the
                        // service.
                        service.AddEvent(signal);
                    }
                }
            }

            return service;
        }

        /// <summary>
        /// Adds a field to the class that carries an event's data type, and returns it so that
        /// event deployments can be matched to it later.
        /// </summary>
        private IDataTypeField MapClassEvent(IVariableDataPrototype dsEvent, IClass fbClass)
        {
            var dataType = mDataTypeConverter.GetType(ModelUtils.ResolveLink<IAutosarDataType>(dsEvent.Type), mModelFactory, mModelFactory.RootNsDataTypesCOM, false);
            if (dataType == null) // is not a complex type but a primitive type
            {
                dataType = mDataTypeConverter.CreateSemanticDataType(mModelFactory.MapBaseType(ModelUtils.GetBaseTypeInfo(dsEvent), true, mModelFactory.RootNsDataTypesCOM), null);
            }

            // The field keeps the event's short name as it is, without the unique-name step used
            // for methods and properties.
            var field = GeneralApiModelFactory.CreateDataTypeField();
            field.Name = dsEvent.ShortName;
            field.Comment = ModelUtils.GetDesc(dsEvent);
            field.DataType = dataType;
            fbClass.AddField(field);

            return field;
        }

        /// <summary>
        /// Creates a class method for an operation, typed by a new function prototype that returns
        /// void and uses the parameters built by MapMethodParameters.
        /// </summary>
        private IMethod MapClassMethod(IClientServerOperation dsMethod, IClass fbClass, INamespace nsTypes)
        {
            var signature = MapMethodParameters(dsMethod);

            // The method name is made unique within the class's methods; the prototype name is
            // derived from that unique name.
            string methodName = mModelFactory.CreateUniqueNameInFBObjectList(dsMethod.ShortName, fbClass.Methods);
            // For example, a method "Get" gets the prototype "Get_prototype", which is made unique
            // again among the namespace's types.
            string prototypeName = mModelFactory.CreateUniqueNameInFBObjectList(methodName + "_prototype", nsTypes.DataTypes);
            var prototype = mModelFactory.CreateFunctionPrototype(prototypeName, mFBLibrary.PredefinedDataTypeFactory.GetVoidDataType(), nsTypes, true, signature);
            var method = mModelFactory.CreateClassMethod(fbClass, methodName, prototype);

            return method;
        }
    }
}
