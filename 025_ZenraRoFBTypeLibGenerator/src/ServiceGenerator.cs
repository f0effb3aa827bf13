using System;
using System.Collections.Generic;
using System.IO;
using JaldaNex.TypeLibGenerator;
using Vector.TemplateBasedGenerator;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Utils;

namespace ZenraRo.FBTypeLibGenerator
{
	internal class ServiceGenerator: GeneratorHelper, ISubGenerator
	{
		List<ServiceAccessor> mServices;
		Dictionary<UInt64, InterfaceAccessor> mInterfaces;
		GeneratorContext mContext;
		Dictionary<UInt64, DataTypeGenerator.DataTypeAccessor> mEventDataTypes;
		Dictionary<UInt64, DataTypeGenerator.DataTypeAccessor> mFieldDataTypes;
		bool mFieldSetterWithReturn;
		bool mFieldSetterWithoutReturn;

		/// <summary>
		/// Add a service to be processed by the generator.
		/// This adds the service and all supporting objects as stand-ins for generation.
		/// The processing (generation) occurs upon a request to produce the output file.
		/// </summary>
		/// <param name="service">the model object for a service to be generated</param>
		public void AddService(IService service)
		{
			// Services whose communication type is cSend are skipped entirely: they get no
			// accessor, no interface entry and no name registration, so they add nothing to Effort
			// or to the generated file.
			if (service.CommunicationType == COCommunicationType.cSend)
			{
				return;
			}

			InterfaceAccessor ia = null;
			bool addEventsAndPDUs = false;
			
			// Interfaces are shared by Id across services. Only the first service that introduces
			// an interface fills it with methods, event declarations and PDUs. Later services of
			// the same interface reuse that accessor unchanged.
			if (!mInterfaces.TryGetValue(service.Interface.Id, out ia))
			{
				ia = new InterfaceAccessor(service, mContext);
				mInterfaces.Add(service.Interface.Id, ia);
				// This flag marks that this call created the interface accessor. Later steps use
				// it so the interface is populated exactly once, from this service's model
				// objects.
				addEventsAndPDUs = true;
			}

            ServiceAccessor sa = new ServiceAccessor(service, ia, mContext);

            foreach (IFunction method in service.Methods)
            {
                PrototypeGenerator.PrototypeAccessor pa = CollectPrototype(method, mContext);
                sa.AddMethod(method, pa);
                if (addEventsAndPDUs)
                {
                    // The interface's method list is built from the first service only. It keeps
                    // just the methods whose names also appear on the model interface.
                    ia.AddMethod(method, pa);
                }
            }

			SignalGenerator sigGenerator = mContext.SignalGenerator;
            foreach (ISignal evt in service.Events)
            {
                // A null accessor means the signal generator declined the event. It is then
                // neither registered on the service nor collected as an event data type.
                SignalGenerator.SignalAccessor signalAccessor = sigGenerator.CreateSignalAccessor(evt, sa.Name, ia);
                if (signalAccessor != null)
                {
                    sa.AddEvent(signalAccessor);
					// The data type is keyed by its model Id. When several services share a type,
					// the last accessor seen for that Id wins.
					CollectEventDataType(signalAccessor);
                }
			}

			PDUGenerator pduGenerator = mContext.PDUGenerator;
			foreach (IPDU pdu in service.PDUs)
			{
				PDUGenerator.PDUAccessor pduAccessor = pduGenerator.CreatePDUAccessor(pdu, sa.Name, ia);
				if (pduAccessor != null)
				{
					sa.AddPDU(pduAccessor);
				}
			}

			foreach (ICOField field in service.Fields)
			{
				// CreateFieldAccessor registers the field on the service itself. Only the
				// data-type and setter bookkeeping is done here.
				ServiceAccessor.FieldAccessor fieldAccessor = sa.CreateFieldAccessor(field, sa.Name, ia);
				if (fieldAccessor != null)
				{
					CollectFieldDataType(fieldAccessor);
				}
			}

			// These must run after all events and PDUs were added to the service.
			// InitEventDeclarations and InitPDUs look each interface member up by name on the
			// service and throw a GeneratorException when one is missing.
			if (addEventsAndPDUs)
			{
				ia.InitEventDeclarations(sa);
				ia.InitPDUs(sa);
			}
			mServices.Add(sa);
			// The service name is registered in the shared context after the accessor exists, so
			// later generators see it as taken.
			mContext.AddName(sa.Name);
		}

		private static PrototypeGenerator.PrototypeAccessor CollectPrototype(IFunction method, GeneratorContext context)
		{
			// The prototype is tagged with the path of any one port of the method. Every such path
			// is prefixed "fctport#". A method without ports gets a null path.
			IPort anyPort = GeneratorHelper.GetAnyPort(method);
			string portPath = (anyPort != null) ? ("fctport#" + anyPort.Path) : null;
			return context.PrototypeGenerator.AddPrototype(method.Prototype, context, portPath);
		}

		/// <summary>
		/// This must be called before AddService or Generate, because those use the collections
		/// created here.
		/// </summary>
		public void Initialize(GeneratorContext context)
		{
			mContext = context;
			mServices = new List<ServiceAccessor>();
			mInterfaces = new Dictionary<UInt64, InterfaceAccessor>();
			mFieldDataTypes = new Dictionary<UInt64, DataTypeGenerator.DataTypeAccessor>();
			mEventDataTypes = new Dictionary<UInt64, DataTypeGenerator.DataTypeAccessor>();
		}

		public int Effort
		{
			// The progress budget is one step per interface and one per service, matching the
			// PublishProgress(1) calls in Generate.
			get { return mServices.Count + mInterfaces.Count; }
		}

		public string Generate(IProgressPublisher progressPublisher)
		{
			// With no services no file is written, and callers get null instead of a path.
			if (mServices.Count == 0)
			{
				return null;
			}

			// The output is a temporary file whose name is derived from "svc" and the context id.
			// The caller receives its path and takes over from there.
			string fileName = GeneratorHelper.GetTempFile("svc", mContext.ContextID);
			using (StreamWriter writer = new StreamWriter(fileName))
			{
				progressPublisher.PublishProgress(0, StringResources.ProgressStatusServices);
				TemplateEngine engine = TemplateEngine.CreateFromResource("ZenraRo.FBTypeLibGenerator.Templates.Services.txt");
				// The file order is fixed: the shared internals come first, then every interface,
				// then every service class.
				writer.Write(engine.InstantiateTemplate("ServiceInternals", new object[0]));
				foreach (InterfaceAccessor ia in mInterfaces.Values)
				{
					writer.Write(engine.InstantiateTemplate("ServiceInterfaces", new object[] { ia }));
					progressPublisher.PublishProgress(1, null);
				}
				foreach (ServiceAccessor sa in mServices)
				{
					// Prepare configures prototypes, signals, fields and PDUs with their
					// value-entity paths. It has to run before the template reads the service.
					sa.Prepare();
					writer.Write(engine.InstantiateTemplate("ServiceClasses", new object[] { sa }));
					progressPublisher.PublishProgress(1, null);
				}
			}
			return fileName;
		}

		private void CollectEventDataType(SignalGenerator.SignalAccessor evt)
		{
			// Accessors are deduplicated by the Id of the underlying data type, not by the
			// accessor instance.
			UInt64 id = evt.DataType.SemanticDataType.DataType.Id;
			mEventDataTypes[id] = evt.DataType;
		}

		public IEnumerable<DataTypeGenerator.DataTypeAccessor> EventDataTypes
		{
			get { return mEventDataTypes.Values; }
		}

		private void CollectFieldDataType(ServiceAccessor.FieldAccessor field)
		{
			UInt64 id = field.DataType.SemanticDataType.DataType.Id;
			mFieldDataTypes[id] = field.DataType;
			// HasSetter comes from the interface's field declaration. Field.Setter is read from
			// the model, so the two must agree for this dereference to succeed.
			if (field.HasSetter)
			{
				// A setter whose prototype returns void sets the "without return" flag. Any other
				// result type sets the "with return" flag. Both flags only ever become true.
				if (field.Field.Setter.Prototype.Result.DataType.TypeTag == DataTypeType.cVoid)
				{
					mFieldSetterWithoutReturn = true;
					return;
				}
				mFieldSetterWithReturn = true;
			}
		}

		public IEnumerable<DataTypeGenerator.DataTypeAccessor> FieldDataTypes
		{
			get { return mFieldDataTypes.Values; }
		}

		public bool InconsistentFieldSetters
		{
			// True once the collected fields include at least one void setter and at least one
			// setter that returns a value. Callers can use this to detect mixed setter styles
			// across all services.
			get { return mFieldSetterWithReturn && mFieldSetterWithoutReturn; }
		}

		/// <summary>
		/// A single shared instance with no template engine is used for every service without an
		/// active binding, or whose binding type has no registered block generator. All of its
		/// additions are empty strings.
		/// </summary>
		static IServiceBindingBlockGenerator sFallbackBindingBlockGenerator = new ServiceBindingBlockGeneratorHelper(null);

		/// <summary>
		/// A helper implementation for ServiceBindingBlockGeneratorHelper.
		/// 
		/// This class can optionally be used as the base class for the mandatory implementation, it will:
		///  - provide a valid default implementation so that subclassing developer have to implement only the aspects they need
		///    (provided that a resource path is given to the constructor, or a valid templateEngine is provided)
		///  - store the context provided upon your subclass' Initialize()
		/// </summary>
		public class ServiceBindingBlockGeneratorHelper : IServiceBindingBlockGenerator
		{
			protected TemplateEngine mTemplateEngine;
			protected GeneratorContext mContext;

            /// <summary>
            /// Create a service binding block generator that uses a template engine created from the given resource path.
            /// 
            /// The default implementation uses the Template Engine for code generation.
            /// This functionality is provided by the ServiceGenerator.ServiceBindingBlockGeneratorHelper class.
            /// Using this class is completely optional. However, when you decide to use it, you have
            /// to call the base constructor in your subclass through a constructor that corresponds to the one given
            /// here.
            /// </summary>
            /// <param name="resourcePath">the resource path to find the template resources in the template engine</param>
			public ServiceBindingBlockGeneratorHelper(string resourcePath)
			{
				// there are generators without templates.
				if (resourcePath != null)
				{
					// With a null resource path mTemplateEngine stays null. Subclasses that use
					// the engine must pass a path.
					mTemplateEngine = TemplateEngine.CreateFromResource(resourcePath);
				}
			}

			/// <summary>
			/// Implement the base generator's interface to store the context. Derived classes should call the base initialization method.
			/// </summary>
			/// <param name="context">the generator's context used to collect global elements</param>
			public virtual void Initialize(GeneratorContext context)
			{
				mContext = context;
			}


			/// <summary>
			/// Add code to the service interface. Use this only for things that need to be
			/// added once per service interface (i.e., shared by all service instances)
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string ServiceInterfaceAdditions(ServiceAccessor svc)
			{
				// The default for every addition is the empty string, so the templates can insert
				// it unconditionally.
				return "";
			}

			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this
			/// class represents the consumer side of a service on a single end point, the class contains 
			/// a corresponding set of operations like Invoke(timeout), WaitXYZ or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename> have additional functionality.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string DynamicConsumerFEPAdditions(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.Grouped.GetMS(). 
			/// As this class represents the provider side of a service on a single end point, the class contains 
			/// a corresponding implementation of the service's operations plus the Respond function.
			/// The additions make cInterfaceProvider_<servicename> have additional functionality.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string DynamicProviderFEPAdditions(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>_port, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.GetPort. As this
			/// class represents the consumer side of a service on the port level, the class contains 
			/// a corresponding set of operations like Invoke(targetPath) or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename>_port have additional functionality.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string DynamicConsumerPortAdditions(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.GetPort. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port have additional functionality.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string DynamicProviderPortAdditions(ServiceAccessor svc)
			{
				return "";
			}



            /// <summary>
            /// Add code to the class for a specific consumer end point: cInterfaceConsumer_<servicename>XYZ, for
            /// all source (consumer) end points of the service. It adds static member functions that make use of the types and
            /// functions of the consumer service class, which is returned by a getter like
            /// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this
            /// class represents the consumer side of a service on a single end point, the class contains 
            /// a corresponding set of operations like Invoke(timeout), WaitXYZ or RegisterXYZHandler functions.
            /// The additions make cInterfaceConsumer_<servicename>XYZ have additional functionality.
            /// </summary>
            /// <param name="svc">the model object from which the service interface is generated</param>
            /// <param name="consumer">a definitive description of the consumer object for which the block provides additions</param>
            /// <returns></returns>
            public virtual string ConsumerFEPAdditions(ServiceAccessor svc, ServiceAccessor.EndPointAccessor consumer)
            {
                return "";
            }

            /// <summary>
            /// Add code to the class for a specific provider end point: cInterfaceConsumer_<servicename>XYZ, for
            /// all target (provider) end points of the service. It adds static member functions that make use of the types and
            /// functions of the consumer service class, which is returned by a getter like
            /// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this
            /// class represents the consumer side of a service on a single end point, the class contains 
            /// a corresponding set of operations like Invoke(timeout), WaitXYZ or RegisterXYZHandler functions.
            /// The additions make cInterfaceConsumer_<servicename>XYZ have additional functionality.
            /// </summary>
            /// <param name="svc">the model object from which the service interface is generated</param>
            /// <param name="provider">a definitive description of the provider object for which the block provides additions</param>
            /// <returns></returns>
			public virtual string ProviderFEPAdditions(ServiceAccessor svc, ServiceAccessor.EndPointAccessor provider)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>_port, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.GetPort. 
			/// It adds static member functions that make use of the types and
			/// functions of the consumer service class, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this
			/// class represents the consumer side of a service on a single end point, the class contains 
			/// a corresponding set of operations like Invoke(targetPath) or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename>_port have additional functionality.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <param name="portPair">a definitive description of the port pair object for which the block provides additions</param>
			/// <returns></returns>
			public virtual string ConsumerPortAdditions(ServiceAccessor svc, ServiceAccessor.PortPairMethodAccessor portPair)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.GetPort. 
			/// It adds static member functions that make use of the types and functions of the consumer service class,
			/// which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port have additional functionality.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <param name="portPair">a definitive description of the port pair object for which the block provides additions</param>
			/// <returns></returns>
			public virtual string ProviderPortAdditions(ServiceAccessor svc, ServiceAccessor.PortPairMethodAccessor portPair)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>_port_source, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.SourcePortShortcut, and which is almost identical to 
			/// cInterfaceProvider_<servicename>_port. 
			/// It adds static member functions that make use of the types and functions of the consumer service class,
			/// which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port_source have additional functionality.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <param name="portPair">a definitive description of the port pair object for which the block provides additions</param>
			/// <returns></returns>
			public virtual string ShortcutPortAdditions(ServiceAccessor svc, ServiceAccessor.PortPairMethodAccessor portPair)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class for a specific consumer end point: cInterfaceConsumer_<servicename>XYZ, for
			/// all source (consumer) end points of the service. It adds static member functions that make use of the types and
			/// functions of the consumer service class, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this
			/// class represents the consumer side of a service on a single end point, the class contains 
			/// a corresponding set of operations like Invoke(timeout), WaitXYZ or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename>XYZ have additional functionality.
			/// 
			/// The difference to DynamicConsumerFEPAdditions is that these functions are static.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <param name="consumer">a definitive description of the consumer object for which the block provides additions</param>
			/// <returns></returns>
			public virtual string ConsumerFEPStaticAdditions(ServiceAccessor svc, ServiceAccessor.EndPointAccessor consumer)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class for a specific provider end point: cInterfaceConsumer_<servicename>XYZ, for
			/// all target (provider) end points of the service. It adds static member functions that make use of the types and
			/// functions of the consumer service class, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this
			/// class represents the consumer side of a service on a single end point, the class contains 
			/// a corresponding set of operations like Invoke(timeout), WaitXYZ or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename>XYZ have additional functionality.
			/// 
			/// The difference to ProviderFEPAdditions is that these functions are static.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <param name="provider">a definitive description of the provider object for which the block provides additions</param>
			/// <returns></returns>
			public virtual string ProviderFEPStaticAdditions(ServiceAccessor svc, ServiceAccessor.EndPointAccessor provider)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>_port, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.GetPort. As this
			/// class represents the consumer side of a service on the port level, the class contains 
			/// a corresponding set of operations like Invoke(targetPath) or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename>_port have additional functionality.
			/// 
			/// The difference to DynamicConsumerPortAdditions is that these functions are static.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string ConsumerPortStaticAdditions(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.GetPort. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port have additional functionality.
			/// 
			/// The difference to DynamicProviderPortAdditions is that these functions are static.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string ProviderPortStaticAdditions(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>_port_source, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.SourcePortShortcut, and which is almost identical to 
			/// cInterfaceProvider_<servicename>_port. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port_source have additional functionality.
			/// 
			/// The difference to DynamicProviderPortAdditions is that these functions are static.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string ShortcutPortStaticAdditions(ServiceAccessor svc)
			{
				return "";
			}


			/// <summary>
			/// Add code to the service's shortcut interface, used for making a consumer service callable 
			/// over SourcePortShortcut and a provider service callable over TargetPortShortcut. 
			/// Use this only for things that need to be added once per service interface 
			/// (i.e., shared by all service instances).
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string ConsumerShortcutPortInterfaceAdditions(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// Add code to the service's shortcut interface, used for making a consumer service callable 
			/// over SourcePortShortcut and a provider service callable over TargetPortShortcut. 
			/// Use this only for things that need to be added once per service interface 
			/// (i.e., shared by all service instances).
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string ProviderShortcutPortInterfaceAdditions(ServiceAccessor svc)
			{
				return "";
			}

            /// <summary>
            /// Add code to the cInterfaceConsumer_<servicename>_port interface. 
            /// Use this only for things that need to be added once per service interface 
            /// (i.e., shared by all service instances).
            /// </summary>
            /// <param name="svc">the model object from which the service interface is generated</param>
            /// <returns></returns>
            public virtual string ConsumerPortInterfaceAdditions(ServiceAccessor svc)
            {
                return "";
            }

            /// <summary>
            /// Add code to the cInterfaceProvider_<servicename>_port interface. 
            /// Use this only for things that need to be added once per service interface 
            /// (i.e., shared by all service instances).
            /// </summary>
            /// <param name="svc">the model object from which the service interface is generated</param>
            /// <returns></returns>
			public virtual string ProviderPortInterfaceAdditions(ServiceAccessor svc)
			{
				return "";
			}
            /// <summary>
            /// Add code to the iInterface_<servicename>_ProvidedService_AllPorts interface. 
            /// Use this only for things that need to be added once per service interface 
            /// (i.e., shared by all service instances).
            /// </summary>
            /// <param name="svc">the model object from which the service interface is generated</param>
            /// <returns></returns>
			public virtual string ProviderAllPortInterfaceAdditions(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// Add code to the individual cInterfaceService_<servicename> code extension class. 
			/// This class is a singleton associated with an IService (figuratively speaking, it's like a standard
			/// EventServiceAdapter subclass). When your binding needs internal data on a consumed
			/// service, add the data by giving strings here.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string ServiceConsumerInterfaceAdditions(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// Add code to the individual cInterfaceService_<servicename> code extension class. 
			/// This class is a singleton associated with an IService (figuratively speaking, it's like a standard
			/// EventServiceAdapter subclass). When your binding needs internal data on a provided
			/// service, add the data by giving strings here.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string ServiceProviderInterfaceAdditions(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// Add code to the ZenraRo.FunctionBus.SOMEIPBinding.cSystemContext class. This class is 
			/// a singleton defined for each binding. When your binding needs internal data on the communication
			/// context that wraps your service, you add the data by giving strings here.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string SystemContextClassAdditions(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// Add code to service getters that gives access to the ZenraRo.FunctionBus.SOMEIPBinding.cSystemContext class.
			/// These are getters in cInterfaceService_<serviceName> like Instance and other internal data.
			/// </summary>
			/// <param name="svc">the model object from which the service interface is generated</param>
			/// <returns></returns>
			public virtual string SystemContextAccess(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// This is the static counterpart of SystemContextAccess. By default it adds nothing.
			/// </summary>
			public virtual string SystemContextAccessStatic(ServiceAccessor svc)
			{
				return "";
			}

			/// <summary>
			/// The name of the binding block generator. When binding blocks are selected through settings,
			/// use the name from this property to find the binding block generator. 
			/// If there is no binding block generater for a particular binding type, all methods return
			/// an empty string.
			/// </summary>
			public virtual string Name
			{
				get { return "Generic"; }
			}
		}

        internal class ServiceAccessor : COAccessorBase
        {
			private IService mService;
			private InterfaceAccessor mInterface;
			private IServiceBindingBlockGenerator mBindingBlockGenerator;
			
			private List<EndPointAccessor> mConsumers;
			private List<EndPointAccessor> mProviders;
			private List<MethodAccessor> mMethods = new List<MethodAccessor>();
			private Dictionary<string, SignalGenerator.SignalAccessor> mEvents = new Dictionary<string, SignalGenerator.SignalAccessor>();
			private DynamicPortPairAccessor mDynamicPortPair;
			private List<PortPairAccessor> mMatchedCollectionPorts;
			private List<PortAccessor> mFunctionCollectionPorts;
			private Dictionary<string, FieldAccessor> mFields = new Dictionary<string, FieldAccessor>();
			private Dictionary<string, PDUGenerator.PDUAccessor> mPDUs = new Dictionary<string, PDUGenerator.PDUAccessor>();

			/// <summary>
			/// These identifiers are reserved in the service's naming context, so generated member
			/// names cannot collide with members the templates emit for every service.
			/// </summary>
			private static readonly string[] sServiceContextIdentifiers =
			{
				"ServiceProxy",
				"sInstance",
				"Instance",
				PathSeparators.cClientSideIndicator,
				PathSeparators.cServerSideIndicator,
				"RequestService",
				"ReleaseService",
				"IsServiceRequested",
				"ServiceState",
				"ConnectionState"
			};


            public ServiceAccessor(IService service, InterfaceAccessor ifAccessor, GeneratorContext context): base(service, context)
			{
				mService = service;
				mInterface = ifAccessor;

                AddContextIdentifiers(sServiceContextIdentifiers);
			}
                        
			public void AddMethod(IFunction method, PrototypeGenerator.PrototypeAccessor pa)
			{
				mMethods.Add(new MethodAccessor(method, this, pa, Context, mInterface));
			}

			public void AddEvent(SignalGenerator.SignalAccessor signal)
			{
				// Events are keyed by model name. Adding two events with the same model name
				// throws ArgumentException from Dictionary.Add.
				mEvents.Add(signal.ModelName, signal);
			}

			public void AddPDU(PDUGenerator.PDUAccessor pdu)
			{
				// PDUs are keyed by model name. A duplicate name throws ArgumentException.
				mPDUs.Add(pdu.ModelName, pdu);
			}


			/// <summary>
			/// Set up the method accessors for code generation.
			/// This must be done after the service interface has been made known.
			/// </summary>
			public void Prepare()
			{
				foreach (MethodAccessor mt in mMethods)
				{
					mt.Prepare();
				}
				foreach (SignalGenerator.SignalAccessor signal in this.Events)
				{
					signal.Prepare();
				}
				foreach (FieldAccessor field in this.Fields)
				{
					field.Prepare();
				}
				foreach (PDUGenerator.PDUAccessor pdu in this.PDUs)
				{
					pdu.Prepare();
				}
			}

			/// <summary>
			/// This method finds the binding for the current port and returns it's binding block generator.
			/// </summary>
			public IServiceBindingBlockGenerator BindingBlockGenerator
			{
				get
				{
					if (mBindingBlockGenerator == null)
					{
						// Only successful lookups are cached. While the fallback is returned, the
						// binding is looked up again on every access.
						IBinding binding = CommunicationObject.Bindings.GetActiveCOBinding();
						if (binding == null)
						{
							return ServiceGenerator.sFallbackBindingBlockGenerator;
						}

						// find the generator with the specified name
						// returns null if the name is not known
						IServiceBindingBlockGenerator blockGen = Context.GetBindingBlockGenerator(binding.Type) as IServiceBindingBlockGenerator;
						// An unknown binding type, or a generator that does not implement the
						// service interface, also falls back to the empty defaults.
						if (blockGen == null)
						{
							return ServiceGenerator.sFallbackBindingBlockGenerator;
						}

						mBindingBlockGenerator = blockGen;
					}
					return mBindingBlockGenerator;

				}
			}

			/// <summary>
			/// Add code to the service interface. Use this only for things that need to be
			/// added once per service interface (i.e., shared by all service instances)
			/// </summary>
			public string BBServiceInterfaceAdditions
			{
				get { return BindingBlockGenerator.ServiceInterfaceAdditions(this); }
			}

			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this
			/// class represents the consumer side of a service on a single end point, the class contains 
			/// a corresponding set of operations like Invoke(timeout), WaitXYZ or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename> have additional functionality.
			/// </summary>
			public string BBDynamicConsumerFEPAdditions
			{
				get { return BindingBlockGenerator.DynamicConsumerFEPAdditions(this); }
			}

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.Grouped.GetMS(). 
			/// As this class represents the provider side of a service on a single end point, the class contains 
			/// a corresponding implementation of the service's operations plus the Respond function.
			/// The additions make cInterfaceProvider_<servicename> have additional functionality.
			/// </summary>
			public string BBDynamicProviderFEPAdditions
			{
				get { return BindingBlockGenerator.DynamicProviderFEPAdditions(this); }
			}

			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>_port, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.GetPort. As this
			/// class represents the consumer side of a service on the port level, the class contains 
			/// a corresponding set of operations like Invoke(targetPath) or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename>_port have additional functionality.
			/// </summary>
			public string BBDynamicConsumerPortAdditions
			{
				get { return BindingBlockGenerator.DynamicConsumerPortAdditions(this); }
			}

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.GetPort. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port have additional functionality.
			/// </summary>
			public string BBDynamicProviderPortAdditions
			{
				get { return BindingBlockGenerator.DynamicProviderPortAdditions(this); }
			}

			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>_port, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.GetPort. As this
			/// class represents the consumer side of a service on the port level, the class contains 
			/// a corresponding set of operations like Invoke(targetPath) or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename>_port have additional functionality.
			/// 
			/// The difference to DynamicConsumerPortAdditions is that these functions are static.
			/// </summary>
			public string BBConsumerPortStaticAdditions
			{
				get { return BindingBlockGenerator.ConsumerPortStaticAdditions(this); }
			}

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.GetPort. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port have additional functionality.
			/// 
			/// The difference to DynamicProviderPortAdditions is that these functions are static.
			/// </summary>
			public string BBProviderPortStaticAdditions
			{
				get { return BindingBlockGenerator.ProviderPortStaticAdditions(this); }
			}

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>_port_source, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.SourcePortShortcut, and which is almost identical to 
			/// cInterfaceProvider_<servicename>_port. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port_source have additional functionality.
			/// 
			/// The difference to DynamicProviderPortAdditions is that these functions are static.
			/// </summary>
			public string BBShortcutPortStaticAdditions
			{
				get { return BindingBlockGenerator.ShortcutPortStaticAdditions(this); }
			}


            /// <summary>
            /// Add code to the cInterfaceConsumer_<servicename>_port interface. 
            /// Use this only for things that need to be added once per service interface 
            /// (i.e., shared by all service instances).
            /// </summary>
            public string BBConsumerPortInterfaceAdditions
            {
                get { return BindingBlockGenerator.ConsumerPortInterfaceAdditions(this); }
            }

            /// <summary>
            /// Add code to the cInterfaceProvider_<servicename>_port interface. 
            /// Use this only for things that need to be added once per service interface 
            /// (i.e., shared by all service instances).
            /// </summary>
			public string BBProviderPortInterfaceAdditions
			{
				get { return BindingBlockGenerator.ProviderPortInterfaceAdditions(this); }
			}
            /// <summary>
            /// Add code to the iInterface_<servicename>_ProvidedService_AllPorts interface. 
            /// Use this only for things that need to be added once per service interface 
            /// (i.e., shared by all service instances).
            /// </summary>
			public string BBProviderAllPortInterfaceAdditions
			{
				get { return BindingBlockGenerator.ProviderAllPortInterfaceAdditions(this); }
			}

			/// <summary>
			/// Add code to the service's shortcut interface, used for making a consumer service callable 
			/// over SourcePortShortcut and a provider service callable over TargetPortShortcut. 
			/// Use this only for things that need to be added once per service interface 
			/// (i.e., shared by all service instances).
			/// </summary>
			public string BBConsumerShortcutPortInterfaceAdditions
			{
				get { return BindingBlockGenerator.ConsumerShortcutPortInterfaceAdditions(this); }
			}

			/// <summary>
			/// Add code to the service's shortcut interface, used for making a consumer service callable 
			/// over SourcePortShortcut and a provider service callable over TargetPortShortcut. 
			/// Use this only for things that need to be added once per service interface 
			/// (i.e., shared by all service instances).
			/// </summary>
			public string BBProviderShortcutPortInterfaceAdditions
			{
				get { return BindingBlockGenerator.ProviderShortcutPortInterfaceAdditions(this); }
			}

			/// <summary>
			/// Add code to the individual cInterfaceService_<servicename> code extension class. 
			/// This class is a singleton associated with an IService (figuratively speaking, it's like a standard
			/// EventServiceAdapter or DataServiceAdapter).
			/// </summary>
			public string BBServiceConsumerInterfaceAdditions
			{
				get { return BindingBlockGenerator.ServiceConsumerInterfaceAdditions(this); }
			}

			/// <summary>
			/// Add code to the individual cInterfaceService_<servicename> code extension class. 
			/// This class is a singleton associated with an IService (figuratively speaking, it's like a standard
			/// DataServiceAdapter).
			/// </summary>
			public string BBServiceProviderInterfaceAdditions
			{
				get { return BindingBlockGenerator.ServiceProviderInterfaceAdditions(this); }
			}

			/// <summary>
			/// Add code to the ZenraRo.FunctionBus.SOMEIPBinding.cSystemContext class. This class is 
			/// a singleton defined for each binding.
			/// </summary>
			public string BBSystemContextClassAdditions
			{
				get { return BindingBlockGenerator.SystemContextClassAdditions(this); }
			}

			/// <summary>
			/// Add code to service getters that gives access to the ZenraRo.FunctionBus.SOMEIPBinding.cSystemContext class.
			/// </summary>
			public string BBSystemContextAccess
			{
				get { return BindingBlockGenerator.SystemContextAccess(this); }
			}

			public string BBSystemContextAccessStatic
			{
				get { return BindingBlockGenerator.SystemContextAccessStatic(this); }
			}

            public IService Service
            {
                get { return mService; }
            }
            public InterfaceAccessor Interface
            {
                get { return mInterface; }
            }

			private string GetServiceReference(bool escaped)
			{
				// NamespaceReference comes from the base class. The escaped form escapes only the
				// service name, never the namespace part.
				return NamespaceReference + (escaped ? AccessorHelper.EscapeIdentifier(Name) : Name);
			}

			/// <summary>
			/// The DotNet type name of the encoded data type; namspace name included.
			/// </summary>
			public string ServiceReference
			{
				get { return GetServiceReference(false); }
			}

			public string EscapedServiceReference
			{
				get { return GetServiceReference(true); }
			}

			private string GetInterfaceReference(bool escaped)
			{
				// The "global::" prefix makes the reference independent of the namespace in which
				// the generated code is placed.
				return "global::" + Interface.Namespace + (escaped ? AccessorHelper.EscapeIdentifier(Interface.Name) : Interface.Name);
			}

			/// <summary>
			/// The DotNet type name of the service interface.
			/// </summary>
			public string InterfaceReference
			{
				get { return GetInterfaceReference(false); }
			}

			public string EscapedInterfaceReference
			{
				get { return GetInterfaceReference(true); }
			}
			
			
			/// <summary>
			/// The DotNet type name of the service interface types, used in SignalId generation.
			/// </summary>
			public string InterfaceTypesReference
			{
				// This is the same reference as InterfaceReference with a "_Types" suffix. For
				// example, namespace "NS." and interface "Svc" give "global::NS.Svc_Types".
				get { return "global::" + Interface.Namespace + Interface.Name + "_Types"; }
			}

			public string ConsumerInterfaceReference
			{
				get { return InterfaceReference + "_ServiceConsumer"; }
			}

			public string ProviderInterfaceReference
			{
				get { return InterfaceReference + "_ServiceProvider"; }
			}


			public IEnumerable<MethodAccessor> Methods
			{
				get { return mMethods; }
			}

			public IEnumerable<SignalGenerator.SignalAccessor> Events
			{
				get { return mEvents.Values; }
			}

			public SignalGenerator.SignalAccessor GetEvent(string modelName)
			{
				SignalGenerator.SignalAccessor result = null;
				mEvents.TryGetValue(modelName, out result);
				return result;
			}

			public FieldAccessor CreateFieldAccessor(ICOField field, string parentName, InterfaceAccessor interfaceAccessor)
			{
				// The field's port path carries the prefix "fieldport#". The leaf marker is "#rx#"
				// when the chosen port is a source port and "#tx#" otherwise. Both are null when
				// the field has no port.
				IPort anyPort = GeneratorHelper.GetAnyPort(field);
				string portPath = (anyPort != null) ? ("fieldport#" + anyPort.Path) : null;
				string wayToLeaf = (anyPort != null) ? ((anyPort.IsSourcePort) ? "#rx#" : "#tx#") : null;
				bool readOnly = true;
				IFieldFEP fep;
				// The data type is read-only only if every target end point transmits raw values.
				// One target with a non-raw representation makes it writable. A field with no
				// target end points stays read-only.
				foreach (IFunctionalEndPoint f in field.TargetFEPs)
				{
					fep = f as IFieldFEP;
					if (fep.EffectiveTxValueRepresentation() != ValueRepresentation.cRawValue)
					{
						readOnly = false;
					}
				}

                FieldAccessor fieldAccessor = new FieldAccessor(field, Context, this, parentName, portPath, wayToLeaf, interfaceAccessor);
                
				fieldAccessor.DataType = Context.DataTypeGenerator.CollectDataTypes(Context, field.Property.DataType, portPath, wayToLeaf, readOnly);

				// AddField returns null when the interface has no property of this name.
				// FieldDeclaration is then null, and HasGetter, HasSetter and HasSignal would
				// dereference it.
				FieldDeclarationAccessor fda = interfaceAccessor.AddField(fieldAccessor);
				fieldAccessor.FieldDeclaration = fda;

                if (field.Getter != null)
				{
					PrototypeGenerator.PrototypeAccessor pa = CollectPrototype(field.Getter, Context);
					fieldAccessor.SetGetterFunction(field.Getter, pa);
				}
                if (field.Setter != null)
				{
					PrototypeGenerator.PrototypeAccessor pa = CollectPrototype(field.Setter, Context);
				    fieldAccessor.SetSetterFunction(field.Setter, pa);
				}
				// Fields are keyed by model name. A second field with the same name throws
				// ArgumentException.
				mFields.Add(field.Name, fieldAccessor);

				return fieldAccessor;
			}
			
			public IEnumerable<FieldAccessor> Fields
			{
				get { return mFields.Values; }
			}

			public FieldAccessor GetField(string modelName)
			{
				FieldAccessor result = null;
				mFields.TryGetValue(modelName, out result);
				return result;
			}

			public IEnumerable<PDUGenerator.PDUAccessor> PDUs
			{
				get { return mPDUs.Values; }
			}

			public bool HasPDUs
			{
				get { return (mPDUs.Count > 0); }
			}

			public PDUGenerator.PDUAccessor GetPDU(string modelName)
			{
				PDUGenerator.PDUAccessor result = null;
				mPDUs.TryGetValue(modelName, out result);
				return result;
			}

			public IEnumerable<EndPointAccessor> Consumers
			{
				get
				{
					// Consumers and providers are built once, on first access, from the service's
					// source and target end points. Later model changes are not picked up.
					if (mConsumers == null)
					{
						mConsumers = new List<EndPointAccessor>();
						foreach (IServiceFEP fep in this.Service.SourceFEPs)
						{
							mConsumers.Add(new EndPointAccessor(this, fep, Context));
						}
					}
					return mConsumers;
				}
			}

			public IEnumerable<EndPointAccessor> Providers
			{
				get
				{
					if (mProviders == null)
					{
						mProviders = new List<EndPointAccessor>();
						foreach (IServiceFEP fep in Service.TargetFEPs)
						{
							mProviders.Add(new EndPointAccessor(this, fep, Context));
						}
					}
					return mProviders;
				}
			}

			protected override PortAccessor CreatePortAccessor(IPort port)
			{
				return new ServicePortAccessor(this, port);
			}

			public DynamicPortPairAccessor DynamicPortPair
			{
				get
				{
					if (mDynamicPortPair == null)
					{
						mDynamicPortPair = new DynamicPortPairAccessor(this);
					}
					return mDynamicPortPair;
				}
			}



			public IEnumerable<PortPairAccessor> MatchedCollectionPorts
			{
				get
				{
					if (mMatchedCollectionPorts == null)
					{
						mMatchedCollectionPorts = new List<PortPairAccessor>();
						// Each collection port becomes a pair with no source, because the service
						// side of a collection port is never a concrete port.
						foreach (PortAccessor servicePort in FunctionCollectionPorts)
						{
							// there is no paired port, that's why the service port is passed explicitly.
							// this is OK because we know that only target collection ports are possible, which means that the
							// port is a target port.
							PortPairAccessor ppa = new CollectionPortMethodAccessor(this, null, servicePort);
							mMatchedCollectionPorts.Add(ppa);
						}
					}
					return mMatchedCollectionPorts;
				}
			}

			public IEnumerable<PortAccessor> FunctionCollectionPorts
			{
				get
				{
					if (mFunctionCollectionPorts == null)
					{
						mFunctionCollectionPorts = new List<PortAccessor>();
						// A service without methods has no collection ports, because they are
						// taken from the first method's target ports only.
						if (mMethods.Count > 0)
						{
							MethodAccessor ma = mMethods[0];
							// To find the collection ports that fit with the service port, take the first method,
							// look at its ports, and take those that are collection ports. Collection ports can
							// only be targeted, which means they are target collection ports. Only those are
							// corresponding to the service's port.
							foreach (PortAccessor objAccessor in ma.TargetPorts)
							{
								// Only collection ports with no source end point are kept, meaning
								// target collection ports.
								if (objAccessor.Port.IsCollectionPort && (objAccessor.Port.SourceFEP == null))
								{
									mFunctionCollectionPorts.Add(objAccessor);
								}
							}
						}
					}
					return mFunctionCollectionPorts;
				}
			}

			protected override PortPairAccessor CreatePortPairAccessor(PortAccessor sourcePort, PortAccessor targetPort)
			{
				return new PortPairMethodAccessor(this, sourcePort, targetPort);
			}

            internal class FieldAccessor : COAccessorBase
			{
				ICOField mField;
				ServiceAccessor mParent;
				String mValueEntityPath;
				String mMemberPath;
				DataTypeGenerator.DataTypeAccessor mDataType;
				FieldDeclarationAccessor mFieldDeclaration;
				InterfaceAccessor mInterface;

                Dictionary<string, TargetFEPAccessor> mTargetFEPs;
                Dictionary<string, SourceFEPAccessor> mSourceFEPs;
                
				public FieldAccessor(ICOField field, GeneratorContext context, 
					ServiceAccessor parent, string parentName, 
					string valueEntityPath, string memberPath, InterfaceAccessor ia)
					: base(field, context)
				{
					mField = field;
					mParent = parent;
					ParentName = parentName;
					mValueEntityPath = valueEntityPath;
					mMemberPath = memberPath;
					mInterface = ia;
				}

				public void Prepare()
				{
				    if (this.Setter != null)
				    {
						this.Setter.Prepare();
				    }
				    if (this.Getter != null)
				    {
						this.Getter.Prepare();
				    }
					// Setter and getter are prepared before the data type is configured. The data
					// type uses the proxy name and namespace, which depend on the parent name.
					this.DataType.Configure(mValueEntityPath, mMemberPath, this.ProxyName, this.ProxyNamespace);
				}

				public ICOField Field
				{
					get { return mField; }
				}

				public ServiceAccessor Parent
				{
					get { return mParent; }
				}

				public FieldDeclarationAccessor FieldDeclaration
				{
					get { return mFieldDeclaration; }
					set
					{
						mFieldDeclaration = value;
					}
				}

				public InterfaceAccessor Interface
				{
					get { return mInterface;  }
				}


				public DataTypeGenerator.DataTypeAccessor DataType
				{
					get { return mDataType; }
					set
					{
						mDataType = value;
						// Every assignment adds the value-entity reserved identifiers to the new
						// data type. The data type object may be shared with other fields.
						mDataType.AddContextIdentifiers(SignalGenerator.SignalAccessor.sVEContextIdentifiers);
					}
				}


				public override bool HasModelVE
				{
					get { return true; }
				}

				String mParentName;
				public string ParentName
				{
					get { return mParentName; }
					private set { mParentName = value; }
				}

				public String VEInterfaceName
				{
					get { return "I" + Name + "_ValueEntity"; }
				}

				public String VEInterfaceType
				{
					get { return "global::" + Interface.Namespace + Interface.Name + "_Types.Internal_." + VEInterfaceName; }
				}

				public string ProxyName
				{
					get 
					{ 
						if (!HasParent)
						{
							return Name;
						}
						else
						{
							// For example, parent "Svc" and field "Temp" give the proxy name
							// "Svc_Temp". Without a parent the field name alone is used.
							return ParentName + "_" + Name; 
						}
					}
				}

				public string ProxyNamespace
				{
					get
					{
						if (IsNetworkObject)
						{
							return "NetworkDB." + Namespace;
						}
						else
						{
							return Namespace;
						}
					}
				}

				public bool HasSignal
				{
					get { return FieldDeclaration.Declaration.HasNotification; }
				}
				public ISignal Signal
				{
					get
					{
						return Field.Signal;
					}
				}

				public bool HasGetter
				{
					get { return FieldDeclaration.Declaration.HasGetter; }
				}
				public MethodAccessor Getter
				{
					get;
					private set;
				}
				public void SetGetterFunction(IFunction getter, PrototypeGenerator.PrototypeAccessor proto)
				{
					Getter = new MethodAccessor(getter, Parent, proto, Context, Interface);
				}

				public bool HasSetter
				{
					get { return FieldDeclaration.Declaration.HasSetter; }
				}
				public MethodAccessor Setter
				{
					get;
					private set;
				}
				public void SetSetterFunction(IFunction setter, PrototypeGenerator.PrototypeAccessor proto)
				{
					Setter = new MethodAccessor(setter, Parent, proto, Context, Interface);
				}

				public string BaseClassReference
				{
					// This always assumes the NetworkDB namespace and a parent prefix, regardless
					// of HasParent or IsNetworkObject.
					get { return "global::NetworkDB." + Namespace + "Internal_." + ParentName + "_" + Name; }
				}

				protected override PortAccessor CreatePortAccessor(IPort port)
				{
					return new FieldPortAccessor(this, port);
				}

				protected override bool SourceIsReadWrite
				{
					get { return false; }
				}

				void InitTargetFEPs()
				{
					if (mTargetFEPs == null)
					{
						mTargetFEPs = new Dictionary<string, TargetFEPAccessor>();
						foreach (IFunctionalEndPoint fep in mField.TargetFEPs)
						{
							TargetFEPAccessor fepAccessor = new TargetFEPAccessor(this, fep as IFieldFEP);
							// End points are keyed by name. Two target end points with the same
							// name throw ArgumentException.
							mTargetFEPs.Add(fep.Name, fepAccessor);
						}
					}
				}
				public IEnumerable<TargetFEPAccessor> TargetFEPs
				{
					get
					{
						InitTargetFEPs();
						return mTargetFEPs.Values;
					}
				}

				internal TargetFEPAccessor GetTargetFEPAccessor(string fepModelName)
				{
					InitTargetFEPs();
					// The lookup uses the indexer, so an end-point name unknown to this field
					// throws KeyNotFoundException instead of returning null.
					return mTargetFEPs[fepModelName];
				}

				void InitSourceFEPs()
				{
					if (mSourceFEPs == null)
					{
						mSourceFEPs = new Dictionary<string, SourceFEPAccessor>();
						foreach (IFunctionalEndPoint fep in mField.SourceFEPs)
						{
							SourceFEPAccessor fepAccessor = new SourceFEPAccessor(this, fep as IFieldFEP);
							mSourceFEPs.Add(fep.Name, fepAccessor);
						}
					}
				}
				public IEnumerable<SourceFEPAccessor> SourceFEPs
				{
					get
					{
						InitSourceFEPs();
						return mSourceFEPs.Values;
					}
				}

				internal SourceFEPAccessor GetSourceFEPAccessor(string fepModelName)
				{
					InitSourceFEPs();
					return mSourceFEPs[fepModelName];
				}

				internal class FieldPortAccessor : PortAccessor
				{
					public const string PORT_TYPE = "fieldport";

					private FieldAccessor mParentAccessor;
					private String mServiceName;
					private string mBaseClassReference;
					Dictionary<string, IPort> mSetterPorts;
					Dictionary<string, IPort> mGetterPorts;

					public FieldPortAccessor(FieldAccessor parent, IPort port)
						: base(parent, port, PORT_TYPE)
					{
						mParentAccessor = parent;
						this.mServiceName = parent.ParentName;
					}

					/// <summary>
					/// Only the target (provider) side of a field port can write the value.
					/// </summary>
					public override bool IsReadWrite
					{
						get
						{
							return IsTargetPort;
						}
					}

					public override bool RawTxValues
					{
						get
						{
							// On a non-target port there is no target end point to ask, so raw is
							// reported.
							if (!IsTargetPort)
							{
								return true;
							}
							return (Port.TargetFEP as IFieldFEP).EffectiveTxValueRepresentation() == ValueRepresentation.cRawValue;
						}
					}

					public override bool RawInParams
					{
						get
						{
							if (!IsSourcePort)
							{
								return true;
							}
							return (Port.SourceFEP as IFieldFEP).EffectiveInParamsValueRepresentation() == ValueRepresentation.cRawValue;
						}
					}


					public override bool RawOutParams
					{
						get
						{
							if (!IsTargetPort)
							{
								return true;
							}
							return (Port.TargetFEP as IFieldFEP).EffectiveOutParamsValueRepresentation() == ValueRepresentation.cRawValue;
						}
					}

					public override bool RawDefaultParams
					{
						get
						{
							if (!IsTargetPort)
							{
								return true;
							}
							return (Port.TargetFEP as IFieldFEP).EffectiveDefaultParamsValueRepresentation() == ValueRepresentation.cRawValue;
						}
					}

					public bool RawInParamsSetter
					{
						get
						{
							return HasRawInParams(mParentAccessor.Setter);
						}
					}

					public bool RawInParamsGetter
					{
						get
						{
							return HasRawInParams(mParentAccessor.Getter);
						}
					}

					private bool HasRawInParams(ServiceGenerator.MethodAccessor method)
					{
						// A target port always reports raw in-params. On a source port the answer
						// comes from the method's matching source end point, found by name.
						if (IsTargetPort)
						{
							return true;
						}
						if (method != null)
						{
							IObjectList<IFunctionalEndPoint> feps = method.Method.SourceFEPs.FindElements(Port.SourceFEP.Name);
							// With no same-named end point on the method, or without a method, the
							// result is false, not raw.
							if (feps.Size > 0)
							{
								IFunctionFEP functionFEP = feps.GetElement(0) as IFunctionFEP;
								return functionFEP.EffectiveInParamsValueRepresentation() == ValueRepresentation.cRawValue;
							}
						}
						return false;
					}

					public string BaseClassReference
					{
						get
						{
							if (mBaseClassReference == null)
							{
								// For example, namespace "NS.", service "Svc", field "Temp" and
								// port "P" give "NS.Internal_.Svc_TempImpl_P_ReadWrite" on a
								// target port.
								mBaseClassReference = mParentAccessor.Namespace + "Internal_." + mServiceName 
									+ "_" + mParentAccessor.Name + "Impl_" + Name + ((IsReadWrite) ? ("_ReadWrite") : "_ReadOnly");
							}
							return mBaseClassReference; 
						}
					}


					string PortKey(IPort modelPort)
					{
						// The key pairs the source and target end-point names and uses "all" for a
						// missing side. For example, source "A" with no target gives "A,all".
						// Field ports and method ports match through this key.
						return (modelPort.SourceFEP != null ? modelPort.SourceFEP.Name : "all")
							+ "," + (modelPort.TargetFEP != null ? modelPort.TargetFEP.Name : "all");
					
					}

					Dictionary<string, IPort> CollectMethodPorts(ServiceGenerator.MethodAccessor method)
					{
						Dictionary<string, IPort> result = new Dictionary<string, IPort>();
						if (method != null)
						{
							IObjectList<IPort> ports = (IsSourcePort) ? method.Method.SourcePorts : method.Method.TargetPorts;

							foreach (IPort p in ports)
							{
								// Two method ports with the same end-point pair throw
								// ArgumentException from Dictionary.Add.
								result.Add(PortKey(p), p);
							}
						}
						return result;
					}

					void InitMethodPorts()
					{
						if (mSetterPorts == null)
						{
							// A null accessor yields an empty dictionary, so the port lookups
							// below return null instead of throwing.
							mSetterPorts = CollectMethodPorts(mParentAccessor.Setter);
						}
						if (mGetterPorts == null)
						{
							mGetterPorts = CollectMethodPorts(mParentAccessor.Getter);
						}
					}

					/// <summary>
					/// If the field has a setter, the port of the setter's prototype that corresponds
					/// to the same FEPs as this port. Null otherwise.
					/// </summary>
					public IPort SetterPort
					{
						get
						{
							InitMethodPorts();
							IPort result = null;
							mSetterPorts.TryGetValue(PortKey(Port), out result);
							return result;
						}
					}

					/// <summary>
					/// If the field has a getter, the port of the getter's prototype that corresponds
					/// to the same FEPs as this port. Null otherwise.
					/// </summary>
					public IPort GetterPort
					{
						get
						{
							InitMethodPorts();
							IPort result = null;
							mGetterPorts.TryGetValue(PortKey(Port), out result);
							return result;
						}
					}
				}

				internal class TargetFEPAccessor : AccessorHelper
				{
					public const string PORT_TYPE = "fieldfep";

					IPort mSetterTargetCollectionPort;
					IPort mGetterTargetCollectionPort;
					FieldAccessor mParent;
                    string mBaseClassReference;

					public TargetFEPAccessor(FieldAccessor fieldAccessor, IFieldFEP targetFEP)
						: base(targetFEP.Name, fieldAccessor.mField.Namespace, fieldAccessor.Context, null, null)
					{
						FEP = targetFEP;
						ValueEntityPath = targetFEP.Path;
						// Different collection ports can match one FEP. If dispatching a message to an FEP,
						// eventually it will be the one that is on the other the message comes from.
						mParent = fieldAccessor;
						// When several collection ports match this end point, the first one in the
						// setter's or getter's target-port order is used.
						if (mParent.HasSetter)
						{
							foreach (IPort p in mParent.Field.Setter.TargetPorts)
							{
								// Assumes every collection port of the setter has a target end
								// point, because TargetFEP is dereferenced without a check.
								if (p.IsCollectionPort && p.TargetFEP.Name == FEP.Name)
								{
									mSetterTargetCollectionPort = p;
									break;
								}
							}
						}
						if (mParent.HasGetter)
						{
							foreach (IPort p in mParent.Field.Getter.TargetPorts)
							{
								if (p.IsCollectionPort && p.TargetFEP.Name == FEP.Name)
								{
									mGetterTargetCollectionPort = p;
									break;
								}
							}
						}
					}

					public IFieldFEP FEP { get; private set; }
					public string PortType
					{
						get { return PORT_TYPE; }
					}
					public string ValueEntityPath { get; private set; }
					public string ValueEntityPathString
					{
						// The path is wrapped in double quotes so it can be emitted directly as a
						// string literal. The path itself is not escaped.
						get { return "\"" + ValueEntityPath + "\""; }
					}

					/// <summary>
					/// If the field has a setter, the path of the respective collection port.
					/// Null if the field has no setter, OR if the setter has no collection port that matches
					/// our FEP, which sould not be the case.
					/// </summary>
					public string SetterCollectionPath
					{
						get 
						{ 
							if (mSetterTargetCollectionPort == null)
							{
								return null;
							}
							return mSetterTargetCollectionPort.Path; 
						}
					}

					/// <summary>
					/// If the field has a getter, the path of the respective collection port.
					/// Null if the field has no getter, OR if the getter has no collection port that matches
					/// our FEP, which sould not be the case.
					/// </summary>
					public string GetterCollectionPath
					{
						get 
						{ 
							if (mGetterTargetCollectionPort == null)
							{
								return null;
							}
							return mGetterTargetCollectionPort.Path; 
						}
					}

					public bool RawTxValues
					{
						get
						{
							return FEP.EffectiveTxValueRepresentation() == ValueRepresentation.cRawValue;
						}
					}
					public bool RawInParams
					{
						get
						{
							// In-params do not exist for fields
							return true;
						}
					}
					public bool RawOutParams
					{
						get
						{
							return FEP.EffectiveOutParamsValueRepresentation() == ValueRepresentation.cRawValue;
						}
					}

					public bool RawDefaultParams
					{
						get
						{
							return FEP.EffectiveDefaultParamsValueRepresentation() == ValueRepresentation.cRawValue;
						}
					}

					public string BaseClassReference
					{
						get
						{
							if (mBaseClassReference == null)
							{
								mBaseClassReference = mParent.Namespace + "Internal_." + mParent.ParentName 
									+ "_" + mParent.Name + "Impl_" + Name + "_ReadWrite";
							}
							return mBaseClassReference;
						}
					}

					public MethodAccessor.TargetFEPAccessor SetterFEP
					{
						get
						{
							// Throws when the field has no setter, or when the setter has no
							// target end point with this name.
							return mParent.Setter.GetTargetFEPAccessor(FEP.Name);
						}
					}

					public MethodAccessor.TargetFEPAccessor GetterFEP
					{
						get
						{
							return mParent.Getter.GetTargetFEPAccessor(FEP.Name);
						}
					}

				}

				internal class SourceFEPAccessor : AccessorHelper
				{
					public const string PORT_TYPE = "fieldfep";
					FieldAccessor mParent;

					public SourceFEPAccessor(FieldAccessor fieldAccessor, IFieldFEP sourceFEP)
						: base(sourceFEP.Name, fieldAccessor.mField.Namespace, fieldAccessor.Context, null, null)
					{
						FEP = sourceFEP;
						mParent = fieldAccessor;
					}
					public IFieldFEP FEP { get; private set; }
					public string PortType
					{
						get { return PORT_TYPE; }
					}

					public MethodAccessor.SourceFEPAccessor SetterFEP
					{
						get
						{
							// Throws when the field has no setter, or when the setter has no
							// source end point with this name.
							return mParent.Setter.GetSourceFEPAccessor(FEP.Name);
						}
					}

					public MethodAccessor.SourceFEPAccessor GetterFEP
					{
						get
						{
							return mParent.Getter.GetSourceFEPAccessor(FEP.Name);
						}
					}
				}
			}




            internal class EndPointAccessor : AccessorHelper
            {
				private ServiceAccessor mParent;

				public EndPointAccessor(ServiceAccessor parent, IServiceFEP fep, GeneratorContext context)
					: base(fep.Name, null, context, null, null)
				{
					EndPoint = fep;
					mParent = parent;
				}

                public IServiceFEP EndPoint
				{
					get;
					private set;
				}

				private List<EndPointEventAccessor<SignalGenerator.SignalAccessor.SourceFEPAccessor>> mProviderEvents;
				public IEnumerable<EndPointEventAccessor<SignalGenerator.SignalAccessor.SourceFEPAccessor>> ProviderEvents
				{
					get
					{
						if (mProviderEvents == null)
						{
							mProviderEvents = new List<EndPointEventAccessor<SignalGenerator.SignalAccessor.SourceFEPAccessor>>();
							foreach (SignalGenerator.SignalAccessor signal in mParent.Events)
							{
								// Every event of the service must have a source end point with
								// this end point's name, or the lookup fails.
								SignalGenerator.SignalAccessor.SourceFEPAccessor fepAccessor = signal.GetSourceFEPAccessor(EndPoint.Name);
								mProviderEvents.Add(new EndPointEventAccessor<SignalGenerator.SignalAccessor.SourceFEPAccessor>(signal, fepAccessor, Context));
							}
						}
						return mProviderEvents;
					}
				}

				private List<EndPointEventAccessor<SignalGenerator.SignalAccessor.TargetFEPAccessor>> mConsumerEvents;
				public IEnumerable<EndPointEventAccessor<SignalGenerator.SignalAccessor.TargetFEPAccessor>> ConsumerEvents
				{
					get
					{
						if (mConsumerEvents == null)
						{
							mConsumerEvents = new List<EndPointEventAccessor<SignalGenerator.SignalAccessor.TargetFEPAccessor>>();
							foreach (SignalGenerator.SignalAccessor signal in mParent.Events)
							{
								SignalGenerator.SignalAccessor.TargetFEPAccessor fepAccessor = signal.GetTargetFEPAccessor(EndPoint.Name);
								mConsumerEvents.Add(new EndPointEventAccessor<SignalGenerator.SignalAccessor.TargetFEPAccessor>(signal, fepAccessor, Context));
							}
						}
						return mConsumerEvents;
					}
				}

				private List<EndPointMethodAccessor<MethodAccessor.TargetFEPAccessor>> mProviderMethods;
				public IEnumerable<EndPointMethodAccessor<MethodAccessor.TargetFEPAccessor>> ProviderMethods
				{
					get
					{
						if (mProviderMethods == null)
						{
							mProviderMethods = new List<EndPointMethodAccessor<MethodAccessor.TargetFEPAccessor>>();
							foreach (MethodAccessor method in mParent.Methods)
							{
								// Looks up the method's target end point by this end point's name.
								// The indexer throws when the name is missing.
								MethodAccessor.TargetFEPAccessor fepAccessor = method.GetTargetFEPAccessor(EndPoint.Name);
								mProviderMethods.Add(new EndPointMethodAccessor<MethodAccessor.TargetFEPAccessor>(method, fepAccessor, Context));
							}
						}
						return mProviderMethods;
					}
				}

				private List<EndPointMethodAccessor<MethodAccessor.SourceFEPAccessor>> mConsumerMethods;
				public IEnumerable<EndPointMethodAccessor<MethodAccessor.SourceFEPAccessor>> ConsumerMethods
				{
					get
					{
						if (mConsumerMethods == null)
						{
							mConsumerMethods = new List<EndPointMethodAccessor<MethodAccessor.SourceFEPAccessor>>();
							foreach (MethodAccessor method in mParent.Methods)
							{
								MethodAccessor.SourceFEPAccessor fepAccessor = method.GetSourceFEPAccessor(EndPoint.Name);
								mConsumerMethods.Add(new EndPointMethodAccessor<MethodAccessor.SourceFEPAccessor>(method, fepAccessor, Context));
							}
						}
						return mConsumerMethods;
					}
				}

				private List<EndPointFieldAccessor<FieldAccessor.TargetFEPAccessor>> mProviderFields;
				public IEnumerable<EndPointFieldAccessor<FieldAccessor.TargetFEPAccessor>> ProviderFields
				{
					get
					{
						if (mProviderFields == null)
						{
							mProviderFields = new List<EndPointFieldAccessor<FieldAccessor.TargetFEPAccessor>>();
							foreach (FieldAccessor field in mParent.Fields)
							{
								FieldAccessor.TargetFEPAccessor fepAccessor = field.GetTargetFEPAccessor(EndPoint.Name);
								mProviderFields.Add(new EndPointFieldAccessor<FieldAccessor.TargetFEPAccessor>(field, fepAccessor, Context));
							}
						}
						return mProviderFields;
					}
				}

				private List<EndPointFieldAccessor<FieldAccessor.SourceFEPAccessor>> mConsumerFields;
				public IEnumerable<EndPointFieldAccessor<FieldAccessor.SourceFEPAccessor>> ConsumerFields
				{
					get
					{
						if (mConsumerFields == null)
						{
							mConsumerFields = new List<EndPointFieldAccessor<FieldAccessor.SourceFEPAccessor>>();
							foreach (FieldAccessor field in mParent.Fields)
							{
								FieldAccessor.SourceFEPAccessor fepAccessor = field.GetSourceFEPAccessor(EndPoint.Name);
								mConsumerFields.Add(new EndPointFieldAccessor<FieldAccessor.SourceFEPAccessor>(field, fepAccessor, Context));
							}
						}
						return mConsumerFields;
					}
				}

				private List<EndPointPDUAccessor<PDUGenerator.PDUAccessor.SourceFEPAccessor>> mProviderPDUs;
				public IEnumerable<EndPointPDUAccessor<PDUGenerator.PDUAccessor.SourceFEPAccessor>> ProviderPDUs
				{
					get
					{
						if (mProviderPDUs == null)
						{
							mProviderPDUs = new List<EndPointPDUAccessor<PDUGenerator.PDUAccessor.SourceFEPAccessor>>();
							foreach (PDUGenerator.PDUAccessor pdu in mParent.PDUs)
							{
								PDUGenerator.PDUAccessor.SourceFEPAccessor fepAccessor = pdu.GetSourceFEPAccessor(EndPoint.Name);
								mProviderPDUs.Add(new EndPointPDUAccessor<PDUGenerator.PDUAccessor.SourceFEPAccessor>(pdu, fepAccessor, Context));
							}
						}
						return mProviderPDUs;
					}
				}

				private List<EndPointPDUAccessor<PDUGenerator.PDUAccessor.TargetFEPAccessor>> mConsumerPDUs;
				public IEnumerable<EndPointPDUAccessor<PDUGenerator.PDUAccessor.TargetFEPAccessor>> ConsumerPDUs
				{
					get
					{
						if (mConsumerPDUs == null)
						{
							mConsumerPDUs = new List<EndPointPDUAccessor<PDUGenerator.PDUAccessor.TargetFEPAccessor>>();
							foreach (PDUGenerator.PDUAccessor pdu in mParent.PDUs)
							{
								PDUGenerator.PDUAccessor.TargetFEPAccessor fepAccessor = pdu.GetTargetFEPAccessor(EndPoint.Name);
								mConsumerPDUs.Add(new EndPointPDUAccessor<PDUGenerator.PDUAccessor.TargetFEPAccessor>(pdu, fepAccessor, Context));
							}
						}
						return mConsumerPDUs;
					}
				}

				public bool HasPDUs
				{
					get { return mParent.HasPDUs; }
				}


				public string BBFEPAdditions
				{
					get
					{
						// Source end points are consumers and get consumer additions. Every other
						// end point is treated as a provider.
						if (EndPoint.IsSourceFEP)
						{
							return mParent.BindingBlockGenerator.ConsumerFEPAdditions(mParent, this);
						}
						else
						{
							return mParent.BindingBlockGenerator.ProviderFEPAdditions(mParent, this);
						}
					}
				}

				public string BBStaticFEPAdditions
				{
					get
					{
						if (EndPoint.IsSourceFEP)
						{
							return mParent.BindingBlockGenerator.ConsumerFEPStaticAdditions(mParent, this);
						}
						else
						{
							return mParent.BindingBlockGenerator.ProviderFEPStaticAdditions(mParent, this);
						}
					}
				}
			}

			internal class EndPointEventAccessor<SignalFEPAccessor> : AccessorHelper
			{
				internal EndPointEventAccessor(SignalGenerator.SignalAccessor theEvent, SignalFEPAccessor theEndPoint, GeneratorContext context)
					: base(theEvent.Signal.Name, null, context, null, null)
				{
					Event = theEvent;
					EndPoint = theEndPoint;
				}
				public SignalGenerator.SignalAccessor Event { get; private set; }
				public SignalFEPAccessor EndPoint { get; private set; }
			}

			internal class EndPointMethodAccessor<MethodFEPAccessor> : AccessorHelper
				where MethodFEPAccessor : MethodAccessor.IFEPAccessor
			{
				internal EndPointMethodAccessor(MethodAccessor theMethod, MethodFEPAccessor theEndPoint, GeneratorContext context)
					: base(theMethod.Method.Name, null, context, null, null)
				{
					Method = theMethod;
					EndPoint = theEndPoint;
				}
				public MethodAccessor Method { get; private set; }
				public MethodFEPAccessor EndPoint { get; private set; }

				public string CollectionPortPath
				{
					get
					{
						foreach (IPort p in Method.Method.TargetPorts)
						{
							// Returns the path of the first target port whose end point has the
							// same Id, or null when none matches. Every target port is expected to
							// have a target end point.
							if (p.TargetFEP.Id == EndPoint.FEP.Id)
							{
								return p.Path;
							}
						}
						return null;
					}
				}
			}

			internal class EndPointFieldAccessor<FieldFEPAccessor> : AccessorHelper
			{
				internal EndPointFieldAccessor(FieldAccessor theField, FieldFEPAccessor theEndPoint, GeneratorContext context)
					: base(theField.Field.Name, null, context, null, null)
				{
					Field = theField;
					EndPoint = theEndPoint;
				}
				public FieldAccessor Field { get; private set; }
				public FieldFEPAccessor EndPoint { get; private set; }
			}

			internal class EndPointPDUAccessor<PDUFEPAccessor> : AccessorHelper
			{
				internal EndPointPDUAccessor(PDUGenerator.PDUAccessor thePDU, PDUFEPAccessor theEndPoint, GeneratorContext context)
					: base(thePDU.PDU.Name, null, context, null, null)
				{
					PDU = thePDU;
					EndPoint = theEndPoint;
				}
				public PDUGenerator.PDUAccessor PDU { get; private set; }
				public PDUFEPAccessor EndPoint { get; private set; }
			}

			/// <summary>
			/// This class handles service port objects. It doesn't know what the actual port will be, because
			/// service ports are only part of the client facing interface.
			/// </summary>
			internal class ServicePortAccessor : PortAccessor
			{
				private ServiceAccessor mParentAccessor;
				private string mBaseClassReference;
				private static readonly string[] sServicePortContextIdentifiers =
				{
					PathSeparators.cClientSideIndicator,
					PathSeparators.cServerSideIndicator,
					"all",
					"GetPort"
				};

				public ServicePortAccessor(ServiceAccessor parentAccessor, IPort port) : base(parentAccessor, port, "svcport")
				{
					mParentAccessor = parentAccessor;

					AddContextIdentifiers(sServicePortContextIdentifiers);
				}

				public string BaseClassReference
				{
					get
					{
						if (mBaseClassReference == null)
						{
							mBaseClassReference = ParentAccessor.Namespace + "Internal_." + ParentAccessor.Name
								+ "Impl_" + Name + ((Port.IsSourcePort)?"_Source":"_Target");
						}
						return mBaseClassReference;
					}
				}

				/// <summary>
				/// Service ports never report raw values or parameters.
				/// </summary>
				public override bool RawTxValues
				{
					get { return false; }
				}
				public override bool RawInParams
				{
					get { return false; }
				}
				public override bool RawOutParams
				{
					get { return false;  }
				}
				public override bool RawDefaultParams
				{
					get { return false;  }
				}

				List<EventAccessor> mEvents;
				void InitEvents()
				{
					if (mEvents == null)
					{
						mEvents = new List<EventAccessor>();
						foreach (SignalGenerator.SignalAccessor evt in mParentAccessor.Events)
						{
							mEvents.Add(new EventAccessor(evt, Context, mParentAccessor, Port));
						}
					}
				}

				public IEnumerable<EventAccessor> Events
				{
					get { InitEvents(); return mEvents;  }
				}

				List<PortFieldAccessor> mFields;
				void InitFields()
				{
					if (mFields == null)
					{
                        mFields = new List<PortFieldAccessor>();
                        foreach (ServiceAccessor.FieldAccessor fld in mParentAccessor.Fields)
                        {
							mFields.Add(new PortFieldAccessor(fld, Context, mParentAccessor.Interface, Port));
						}
					}
				}

				public IEnumerable<PortFieldAccessor> Fields
				{
					get { InitFields(); return mFields; }
				}

				List<PDUAccessor> mPDUs;

				void InitPDUs()
				{
					if (mPDUs == null)
					{
						mPDUs = new List<PDUAccessor>();
						foreach (PDUGenerator.PDUAccessor pdu in mParentAccessor.PDUs)
						{
							mPDUs.Add(new PDUAccessor(pdu, Context, mParentAccessor.Interface, Port));
						}
					}
				}

				public IEnumerable<PDUAccessor> PDUs
				{
					get { InitPDUs(); return mPDUs; }
				}

				public class EventAccessor : AccessorHelper
				{
                    public SignalGenerator.SignalAccessor Signal { get; private set; }
					public SignalGenerator.SignalAccessor.SignalPortAccessor Port { get; private set; }
					public ServiceAccessor Service { get; private set; }
					public InterfaceAccessor Interface { get { return Service.Interface; } }

					private static readonly string[] sEventContextIdentifiers =
					{
						"GetPort",
						"Ports",
						"PortCount",
						"GetConsumer",
						"Consumers",
						"ConsumerCount",
						"GetProvider",
						"Providers",
						"ProviderCount",
                        "RequestService",
                        "ReleaseService",
                        "IsServiceRequested",
                        "ServiceState",
                        "ConnectionState"
					};

					public EventAccessor(SignalGenerator.SignalAccessor signalAccessor, GeneratorContext context, 
						ServiceAccessor serviceAccessor, IPort port)
						: base(signalAccessor.Signal.Name, signalAccessor.Signal.Namespace, context, null, null)
						{
							Service = serviceAccessor;
							Signal = signalAccessor;
							// The event's sub-port is resolved against the service port. The
							// boolean differs from the one used for fields.
							Port = signalAccessor.FindSubPort<SignalGenerator.SignalAccessor.SignalPortAccessor>(port, true);

                            AddContextIdentifiers(sEventContextIdentifiers);
						}


				}
				/// <summary>
				/// The FieldAccessor can't know about ports, only the PortFieldAccessor can.
				/// The reason for that is that the same model field is used in either a setter
				/// or a getter. It's the parent's prototype that has ports.
				/// </summary>
				public class PortFieldAccessor : AccessorHelper
				{
					public FieldAccessor Field { get; private set; }
					public ServiceAccessor.FieldAccessor.FieldPortAccessor Port { get; private set; }
					public InterfaceAccessor Interface { get; private set; }

					private static readonly string[] sFieldContextIdentifiers =
					{
						"GetPort",
						"Ports",
						"PortCount",
						"GetConsumer",
						"Consumers",
						"ConsumerCount",
						"GetProvider",
						"Providers",
						"ProviderCount",
                        "RequestService",
                        "ReleaseService",
                        "IsServiceRequested",
                        "ServiceState",
                        "ConnectionState"
					};

					public PortFieldAccessor(ServiceAccessor.FieldAccessor fieldAccessor, GeneratorContext context, 
						InterfaceAccessor interfaceAccessor, IPort port)
						: base(fieldAccessor.Field.Name, fieldAccessor.Field.Namespace, context, null, null)
					{
						Field = fieldAccessor;
						Port = fieldAccessor.FindSubPort<ServiceAccessor.FieldAccessor.FieldPortAccessor>(port, false);
						Interface = interfaceAccessor;
                        AddContextIdentifiers(sFieldContextIdentifiers);
					}


					public bool RawInParamsGetter
					{
						get
						{
							return HasRawInParams(Field.Getter);
						}
					}

					public bool RawInParamsSetter
					{
						get
						{
							return HasRawInParams(Field.Setter);
						}
					}


					private bool HasRawInParams(ServiceGenerator.MethodAccessor method)
					{
						if (Port.IsTargetPort)
						{
							return true;
						}
						if (method != null)
						{
							IObjectList<IFunctionalEndPoint> feps = method.Method.SourceFEPs.FindElements(Port.Port.SourceFEP.Name);
							if (feps.Size > 0)
							{
								IFunctionFEP functionFEP = feps.GetElement(0) as IFunctionFEP;
								return functionFEP.EffectiveInParamsValueRepresentation() == ValueRepresentation.cRawValue;
							}
						}
						return false;
					}

				}


				public class PDUAccessor : AccessorHelper
				{
					public PDUGenerator.PDUAccessor PDU { get; private set; }
					public PDUGenerator.PDUAccessor.PDUPortAccessor Port { get; private set; }
					public InterfaceAccessor Interface { get; private set; }

					private static readonly string[] sPDUContextIdentifiers =
					{
						"GetPort",
						"Ports",
						"PortCount",
						"GetConsumer",
						"Consumers",
						"ConsumerCount",
						"GetProvider",
						"Providers",
						"ProviderCount",
                        "RequestService",
                        "ReleaseService",
                        "IsServiceRequested",
                        "ServiceState",
                        "ConnectionState"
					};

					public PDUAccessor(PDUGenerator.PDUAccessor pduAccessor, GeneratorContext context,
						InterfaceAccessor interfaceAccessor, IPort port)
						: base(pduAccessor.PDU.Name, pduAccessor.PDU.Namespace, context, null, null)
					{
						PDU = pduAccessor;
						Port = pduAccessor.FindSubPort<PDUGenerator.PDUAccessor.PDUPortAccessor>(port, true);
						Interface = interfaceAccessor;
						AddContextIdentifiers(sPDUContextIdentifiers);
					}
				}
			}


			internal class DynamicPortPairAccessor
			{
				public DynamicPortPairAccessor(ServiceAccessor parent)
				{
					mParentAccessor = parent;
				}

				public IEnumerable<DynamicPortPairMethodAccessor> Methods
				{
					get
					{
						if (mMethods == null)
						{
							// The array is sized from the model's method count but filled from the
							// accessor's method list. The two are expected to have the same
							// length.
							mMethods = new DynamicPortPairMethodAccessor[mParentAccessor.Service.Methods.Size];
							int cntr = 0;
                            foreach (ServiceGenerator.MethodAccessor method in mParentAccessor.Methods)
                            {
								mMethods[cntr++] = new DynamicPortPairMethodAccessor(mParentAccessor, method);
							}
						}
						return mMethods;
					}
				}
				private ServiceAccessor mParentAccessor;
				private DynamicPortPairMethodAccessor[] mMethods;
			}

			internal class DynamicPortPairMethodAccessor : AccessorHelper
			{
				private MethodAccessor mMethod;

				public DynamicPortPairMethodAccessor(ServiceAccessor svc, MethodAccessor method)
					: base(method.ModelName, svc.Service.Namespace, svc.Context, null, null)
				{
					mMethod = method;
				}
				public string TargetPath
				{
					get
					{
						// The result is generated source text: a string expression that
						// concatenates the proxy's path at run time with "." and the method name.
						// For example, method "Get" gives "fctport#" +
						// this.ProvidedServiceProxy.Path + ".Get".
						return "\"fctport#\" + this.ProvidedServiceProxy.Path + \"." + mMethod.ModelName + "\"";
					}
				}

				public MethodAccessor Method
				{
					get { return mMethod; }
				}
			}

			internal class PortPairMethodAccessor : PortPairAccessor
			{
				protected ServiceAccessor mService;

				internal PortPairMethodAccessor(ServiceAccessor service, PortAccessor sourcePort, PortAccessor targetPort) : base(sourcePort, targetPort)
				{
					mService = service;
				}

				List<PortMethodAccessor> mMethods;

				public IEnumerable<PortMethodAccessor> Methods
				{
					get
					{
						if (mMethods == null)
						{
							mMethods = new List<PortMethodAccessor>();
							foreach (ServiceGenerator.MethodAccessor method in mService.Methods)
							{
								PortMethodAccessor pma = new PortMethodAccessor(mService, Source, Target, method);
								mMethods.Add(pma);
							}
						}
						return mMethods;
					}
				}

				public string ShortcutSourceInterfaceReference
				{
					get
					{
						if (Source == null)
						{
							return null;
						}
						// For example, service "Svc" gives "ISvc_ConsumedServiceShortcut". It is
						// null when the pair has no source port.
						return string.Format("I{0}_ConsumedServiceShortcut", mService.Name);
					}
				}

				public string ShortcutTargetInterfaceReference
				{
					get
					{
						if (Target == null)
						{
							return null;
						}
						return string.Format("I{0}_ProvidedServiceShortcut", mService.Name);
					}
				}

				public string BBConsumerPortAdditions
				{
					get { return mService.BindingBlockGenerator.ConsumerPortAdditions(mService, this); }
				}
				
				public string BBProviderPortAdditions
				{
					get { return mService.BindingBlockGenerator.ProviderPortAdditions(mService, this); }
				}
				
				public string BBShortcutPortAdditions
				{
					get { return mService.BindingBlockGenerator.ShortcutPortAdditions(mService, this); }
				}
			}

			internal class PortMethodAccessor
			{
				private ServiceAccessor mService;
				public PortAccessor SourcePort { get; private set; }
				public PortAccessor TargetPort { get; private set; }
				public MethodAccessor Method { get; private set; }


				internal PortMethodAccessor(ServiceAccessor service, PortAccessor sourcePort, PortAccessor targetPort, MethodAccessor method)
				{
					SourcePort = sourcePort;
					TargetPort = targetPort;
					Method = method;
					mService = service;
				}

				private string FormatValueEntityPath(IPort port, string vePath)
				{
					// Ports that do not belong to a port object, such as service ports, lack the
					// last path element. It is cut off before the method name is appended. For
					// example, "A.B.C" becomes "A.B" and then "fctport#A.B.Get".
					if (port.CommunicationObject.ObjectType != COType.cPort)
					{
						// remove the last element from the path, because the service port doesn't have it
						vePath = vePath.Remove(vePath.LastIndexOf('.'));
					}

					return "\"fctport#" + vePath + "." + Method.ModelName + "\"";
				}

				public string SourcePath
				{
					get
					{
						if (SourcePort == null)
						{
							// A missing side is emitted as the literal text null in the generated
							// code.
							return "null";
						}
						return FormatValueEntityPath(SourcePort.Port, SourcePort.ValueEntityPath);
					}
				}

				public string TargetPath
				{
					get
					{
						if (TargetPort == null)
						{
							return "null";
						}
						return FormatValueEntityPath(TargetPort.Port, TargetPort.ValueEntityPath);
					}
				}

				string FormatPortName(PortAccessor port)
				{
					return string.Format("{0}_{1}", port.SourceName, port.TargetName);
				}

				public string PortName
				{
					get
					{
						if (SourcePort != null)
						{
							return FormatPortName(SourcePort);
						}
						else if (TargetPort != null)
						{
							return FormatPortName(TargetPort);
						}
						return null;
					}
				}

				public bool RawInParams
				{
					get
					{
						return SourceMethodFEP.EffectiveInParamsValueRepresentation() == ValueRepresentation.cRawValue;
					}
				}
				public bool RawOutParams
				{
					get
					{
						return TargetMethodFEP.EffectiveOutParamsValueRepresentation() == ValueRepresentation.cRawValue;
					}
				}

				public bool RawDefaultParams
				{
					get
					{
						return TargetMethodFEP.EffectiveDefaultParamsValueRepresentation() == ValueRepresentation.cRawValue;
					}
				}

				public IFunctionFEP SourceMethodFEP
				{
					get
					{
						// The end point is found by its index, not by name. This assumes that the
						// port's end-point index and the method's end-point order agree.
						uint index = SourcePort.Port.SourceFEP.FEPIndex;
						return Method.Method.SourceFEPs.GetElement(index) as IFunctionFEP;
					}
				}


				public IFunctionFEP TargetMethodFEP
				{
					get
					{
						uint index = TargetPort.Port.TargetFEP.FEPIndex;
						return Method.Method.TargetFEPs.GetElement(index) as IFunctionFEP;
					}
				}
			}

			private class CollectionPortMethodAccessor : PortPairMethodAccessor
			{
				internal CollectionPortMethodAccessor(ServiceAccessor service, PortAccessor sourcePort, PortAccessor targetPort) 
					: base(service, sourcePort, targetPort)
				{
				}

				/// <summary>
				/// Collection ports only exist at the service's target. The source end of the ports
				/// is a function, but not the service proxy. This getter provides the path of a 
				/// target port in the service (it removes the last element) to make the collection function.
				/// </summary>
				public string ServiceTargetPortPath
				{
					get
					{
						string path = Target.Port.Path;
						// For example, the target path "Fct.Svc.Port" becomes "Fct.Svc". It throws
						// when the path contains no dot.
						return path.Remove(path.LastIndexOf('.'));
					}
				}
			}
		}

		internal class InterfaceAccessor : AccessorHelper
        {
			private IClass mInterface;
			private bool mHasEncodedTypes = false;
			private List<ServiceGenerator.EventDeclarationAccessor> mEventDeclarations;
			private List<ServiceGenerator.PDUAccessor> mPDUs;
			private List<ServiceGenerator.MethodAccessor> mMethods = new List<ServiceGenerator.MethodAccessor>();
			Dictionary<string, FieldDeclarationAccessor> mFields = new Dictionary<string,FieldDeclarationAccessor>();

            public InterfaceAccessor(IService service, GeneratorContext context) : base(service.Interface.Name, service.Interface.Namespace, context, null, null)
            {
                mInterface = service.Interface;
			}

			public bool HasOneWayMethods
			{
				get;
				private set;
			}

			public bool HasEncodedTypes
			{
				get { return mHasEncodedTypes; }
				private set { mHasEncodedTypes = value; }
			}

			public IEnumerable<MethodAccessor> Methods
			{
				get { return mMethods; }
			}

			public void AddMethod(IFunction method, PrototypeGenerator.PrototypeAccessor pa)
			{
				foreach (IMethod mtd in mInterface.Methods)
				{
					// Only methods whose names exist on the model interface are added. The same
					// name appearing twice there would add the method twice.
					if (mtd.Name == method.Name)
					{
						mMethods.Add(new ServiceGenerator.MethodAccessor(method, null, pa, Context, this));
						if (method.Prototype.IsOneWay)
						{
							HasOneWayMethods = true;
						}
						if (pa.ReturnType.HasEncoding)
						{
							HasEncodedTypes = true;
						}
						foreach (PrototypeGenerator.PrototypeAccessor.ParameterData p in pa.Params)
						{
							if (p.HasEncoding)
							{
								HasEncodedTypes = true;
							}
						}
					}
				}
			}

			public IEnumerable<EventDeclarationAccessor> EventDeclarations
			{
				get { 
					// Reading this property prepares every declaration first. It throws when
					// InitEventDeclarations was never called.
					foreach (EventDeclarationAccessor e in mEventDeclarations)
					{
						e.Prepare();
					}
                    return mEventDeclarations; 
				}
			}

			internal void InitEventDeclarations(ServiceAccessor service)
			{
				if (mEventDeclarations == null)
				{
					mEventDeclarations = new List<EventDeclarationAccessor>();
					foreach (IDataTypeField fld in mInterface.Fields)
					{
						SignalGenerator.SignalAccessor evt = service.GetEvent(fld.Name);
						if (evt == null)
						{
							// Every interface field must have a service event of the same model
							// name. Otherwise generation stops here.
							throw new GeneratorException("Internal error: service and interface have inconsistent Event definitions.");
						}
						mEventDeclarations.Add(new EventDeclarationAccessor(fld, Context, evt));
					}
				}
			}

			public IEnumerable<PDUAccessor> PDUs
			{
				get 
				{
					foreach (PDUAccessor e in mPDUs)
					{
						e.Prepare();
					}
					return mPDUs; 
				}
			}

			internal void InitPDUs(ServiceAccessor service)
			{
				if (mPDUs == null)
				{
					mPDUs = new List<PDUAccessor>();
					foreach (IMemberPDU pdu in mInterface.PDUs)
					{
						PDUGenerator.PDUAccessor pduAccessor = service.GetPDU(pdu.Name);
						if (pduAccessor == null)
						{
							throw new GeneratorException("Internal error: service and interface have inconsistent PDU definitions.");
						}
						mPDUs.Add(new PDUAccessor(pdu, Context, pduAccessor));
					}
				}
			}

			public IEnumerable<FieldDeclarationAccessor> Fields
			{
				get
				{
					foreach (FieldDeclarationAccessor f in mFields.Values)
					{
						f.Prepare();
					}
                    return mFields.Values; 
				}
			}

			internal FieldDeclarationAccessor AddField(ServiceAccessor.FieldAccessor fieldAccessor)
			{
				FieldDeclarationAccessor result = null;
				if (!mFields.TryGetValue(fieldAccessor.ModelName, out result))
				{
					// use the name to find the matching element in the interface! the FieldAccessor is
					// per service and therefor not the correct object.
					IDataTypeProperty fldDecl = mInterface.Properties.FindFirstElement(fieldAccessor.ModelName);
					if (fldDecl != null)
					{
						result = new FieldDeclarationAccessor(fldDecl, Context, fieldAccessor);
						mFields.Add(fieldAccessor.ModelName, result);
					}
				}
				return result;
			}
        }

		internal class FieldDeclarationAccessor : AccessorHelper
		{
			ServiceGenerator.ServiceAccessor.FieldAccessor mFieldAccessor;
			public FieldDeclarationAccessor(IDataTypeProperty fieldDecl, GeneratorContext context, ServiceGenerator.ServiceAccessor.FieldAccessor fieldAccessor)
				: base(fieldDecl.Name, null, context, null, null)
			{
				mFieldAccessor = fieldAccessor;
				Declaration = fieldDecl;
			}

			public void Prepare()
			{
				mFieldAccessor.Prepare();
			}

			public IDataTypeProperty Declaration { get; private set; }

			public string VEInterfaceName
			{
				get
				{
                    return mFieldAccessor.VEInterfaceName;
				}
			}
			public DataTypeGenerator.DataTypeAccessor DataType
			{
				get
				{
					return mFieldAccessor.DataType;
				}
			}

			public ServiceGenerator.MethodAccessor Getter { 
				get
				{
					return mFieldAccessor.Getter;
				}
			}

			public ServiceGenerator.MethodAccessor Setter
			{
				get
				{
					return mFieldAccessor.Setter;
				}
			}


		}

		internal class EventDeclarationAccessor : AccessorHelper
		{
			SignalGenerator.SignalAccessor mSignalAccessor;
			public EventDeclarationAccessor(IDataTypeField eventDecl, GeneratorContext context, SignalGenerator.SignalAccessor signalAccessor)
				: base(eventDecl.Name, null, context, null, null)
			{
				mSignalAccessor = signalAccessor;
			}

			public void Prepare()
			{
				mSignalAccessor.Prepare();
			}

			public string VEInterfaceName
			{
				get
				{
					return mSignalAccessor.VEInterfaceName;
				}
			}
			public DataTypeGenerator.DataTypeAccessor DataType
			{
				get
				{
					return mSignalAccessor.DataType;
				}
			}
		}

		internal class PDUAccessor : AccessorHelper
		{
			PDUGenerator.PDUAccessor mPDUAccessor;
			public PDUAccessor(IMemberPDU pdu, GeneratorContext context, PDUGenerator.PDUAccessor pduAccessor)
				: base(pdu.Name, null, context, null, null)
			{
				mPDUAccessor = pduAccessor;
			}

			public void Prepare()
			{
				mPDUAccessor.Prepare();
			}

			public DataTypeGenerator.DataTypeAccessor DataType
			{
				get
				{
					return mPDUAccessor.DataType;
				}
			}
		}
			
		internal class MethodAccessor : COAccessorBase
		{
			public interface IFEPAccessor
			{
				IFunctionFEP FEP { get;  }
			}

			private IFunction mMethod;
			private PrototypeGenerator.PrototypeAccessor mPrototype;
			private string mValueEntityPath;
            Dictionary<string, TargetFEPAccessor> mTargetFEPs;
            Dictionary<string, SourceFEPAccessor> mSourceFEPs;


			private static readonly string[] sMethodContextIdentifiers =
			{
                // From Service.Methods[0].SetProviderImplementation( hSkeleton.Implementation );
                // should go into
                // from myService.SetProviderImplementation( hSkeleton.Implementation );
                // as all methods can be set the same way.
                "SetProviderImplementation", 
                "sInstance",
                "Instance",
                "RequestService",
                "ReleaseService",
                "IsServiceRequested",
                "ServiceState",
                "ConnectionState"
			};

            public MethodAccessor(IFunction method,
				ServiceAccessor parent,
				PrototypeGenerator.PrototypeAccessor pa,
				GeneratorContext context,
				InterfaceAccessor interfaceAccessor) : base(method, context)
            {
				mMethod = method;
				mPrototype = pa;
				// The value-entity path is taken from the prototype at construction time and
				// applied again on every Prepare.
				mValueEntityPath = pa.ValueEntityPath;
				Interface = interfaceAccessor;
				Parent = parent;
                AddContextIdentifiers(sMethodContextIdentifiers);
            }

        
            public void Prepare()
            {
                mPrototype.Configure(mValueEntityPath);
            }

            public IFunction Method
            {
                get { return mMethod; }
            }
			public InterfaceAccessor Interface { get; private set; }

            public PrototypeGenerator.PrototypeAccessor Prototype
			{
				get { return mPrototype; }
			}

			public bool IsOneWay
			{
				get { return mMethod.Prototype.IsOneWay; }
			}
			public bool HasResponse
			{
				get { return !IsOneWay; }
			}
			public ServiceAccessor Parent { get; private set; }
			

			protected override PortAccessor CreatePortAccessor(IPort port)
			{
				return new PortAccessor(this, port, "fctport");
			}

			//
			// the list of SourceFEP/TargetFEPs

			void InitTargetFEPs()
			{
				if (mTargetFEPs == null)
				{
                    mTargetFEPs = new Dictionary<string, TargetFEPAccessor>();
					foreach (IFunctionalEndPoint fep in mMethod.TargetFEPs)
					{
						TargetFEPAccessor fepAccessor = new TargetFEPAccessor(this, fep as IFunctionFEP);
						mTargetFEPs.Add(fep.Name, fepAccessor);
					}
				}
			}
			public IEnumerable<TargetFEPAccessor> TargetFEPs
			{
				get 
				{
					InitTargetFEPs();
					return mTargetFEPs.Values;
				}
			}

			internal TargetFEPAccessor GetTargetFEPAccessor(string fepModelName)
			{
				InitTargetFEPs();
				return mTargetFEPs[fepModelName];
			}

			void InitSourceFEPs()
			{
				if (mSourceFEPs == null)
				{
                    mSourceFEPs = new Dictionary<string, SourceFEPAccessor>();
					foreach (IFunctionalEndPoint fep in mMethod.SourceFEPs)
					{
						SourceFEPAccessor fepAccessor = new SourceFEPAccessor(this, fep as IFunctionFEP);
						mSourceFEPs.Add(fep.Name, fepAccessor);
					}
				}
			}
			public IEnumerable<SourceFEPAccessor> SourceFEPs
			{
				get 
				{
					InitSourceFEPs();
					return mSourceFEPs.Values;
				}
			}

			internal SourceFEPAccessor GetSourceFEPAccessor(string fepModelName)
			{
				InitSourceFEPs();
				return mSourceFEPs[fepModelName];
			}

			internal class TargetFEPAccessor : AccessorHelper, IFEPAccessor
			{
				/// <summary>
				/// The "Provider_" prefix keeps target end-point names apart from the source ones
				/// prefixed "Consumer_" when both share a name.
				/// </summary>
				public TargetFEPAccessor(MethodAccessor methodAccessor, IFunctionFEP targetFEP)
					: base("Provider_" + targetFEP.Name, 
						methodAccessor.Method.Namespace, methodAccessor.Context, null, null)
				{
					FEP = targetFEP;
				}

				public IFunctionFEP FEP { get; private set; }
			}

			internal class SourceFEPAccessor : AccessorHelper, IFEPAccessor
			{
				public SourceFEPAccessor(MethodAccessor methodAccessor, IFunctionFEP sourceFEP)
					: base("Consumer_" + sourceFEP.Name, 
						methodAccessor.Method.Namespace, methodAccessor.Context, null, null)
				{
					FEP = sourceFEP;
				}
				public IFunctionFEP FEP { get; private set; }
			}
		}

        public interface IServiceBindingBlockGenerator : IBindingBlockGenerator
        {
            #region "Binding-specific service additions"

            /// <summary>
			/// Add code to the service interface. Use this only for things that need to be
			/// added once per service interface (i.e., shared by all service instances)
			/// </summary>
			string ServiceInterfaceAdditions(ServiceAccessor svc);

			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this
			/// class represents the consumer side of a service on a single end point, the class contains 
			/// a corresponding set of operations like Invoke(timeout), WaitXYZ or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename> have additional functionality.
			/// </summary>
			string DynamicConsumerFEPAdditions(ServiceAccessor svc);

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.Grouped.GetMS(). 
			/// As this class represents the provider side of a service on a single end point, the class contains 
			/// a corresponding implementation of the service's operations plus the Respond function.
			/// The additions make cInterfaceProvider_<servicename> have additional functionality.
			/// </summary>
			string DynamicProviderFEPAdditions(ServiceAccessor svc);

			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>_port, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.GetPort. As this
			/// class represents the consumer side of a service on the port level, the class contains 
			/// a corresponding set of operations like Invoke(targetPath) or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename>_port have additional functionality.
			/// </summary>
			string DynamicConsumerPortAdditions(ServiceAccessor svc);

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.GetPort. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port have additional functionality.
			/// </summary>
			string DynamicProviderPortAdditions(ServiceAccessor svc);



            /// <summary>
            /// Add code to the class for a specific consumer end point: cInterfaceConsumer_<servicename>XYZ, for
            /// all source (consumer) end points of the service. It adds static member functions that make use of the types and
            /// functions of the consumer service class, which is returned by a getter like
            /// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this
            /// class represents the consumer side of a service on a single end point, the class contains 
            /// a corresponding set of operations like Invoke(timeout), WaitXYZ or RegisterXYZHandler functions.
            /// The additions make cInterfaceConsumer_<servicename>XYZ have additional functionality.
            /// </summary>
            string ConsumerFEPAdditions(ServiceAccessor svc, ServiceAccessor.EndPointAccessor consumer);

            /// <summary>
            /// Add code to the class for a specific provider end point: cInterfaceConsumer_<servicename>XYZ, for
            /// all target (provider) end points of the service. It adds static member functions that make use of the types and
            /// functions of the consumer service class, which is returned by a getter like
            /// XYZService.ProvidedServices.ConsumerService.Grouped.GetFirstMSConsumer(). As this
            /// class represents the consumer side of a service on a single end point, the class contains 
            /// a corresponding set of operations like Invoke(timeout), WaitXYZ or RegisterXYZHandler functions.
            /// The additions make cInterfaceConsumer_<servicename>XYZ have additional functionality.
            /// </summary>
            string ProviderFEPAdditions(ServiceAccessor svc, ServiceAccessor.EndPointAccessor provider);


			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>_port, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.GetPort. As this
			/// class represents the consumer side of a service on the port level, the class contains 
			/// a corresponding set of operations like Invoke(targetPath) or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename>_port have additional functionality.
			/// </summary>
			string ConsumerPortAdditions(ServiceAccessor svc, ServiceAccessor.PortPairMethodAccessor portPair);

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.GetPort. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port have additional functionality.
			/// </summary>
			string ProviderPortAdditions(ServiceAccessor svc, ServiceAccessor.PortPairMethodAccessor portPair);

			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>_port_source, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.SourcePortShortcut, and which is almost identical to 
			/// cInterfaceProvider_<servicename>_port. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port_source have additional functionality.
			/// </summary>
			string ShortcutPortAdditions(ServiceAccessor svc, ServiceAccessor.PortPairMethodAccessor portPair);

			/// <summary>
			/// Add code to the class for a specific consumer end point: cInterfaceConsumer_<servicename>XYZ, for
			/// all source (consumer) end points of the service.
			/// 
			/// The difference to ConsumerFEPAdditions is that these functions are static.
			/// </summary>
			string ConsumerFEPStaticAdditions(ServiceAccessor svc, ServiceAccessor.EndPointAccessor consumer);

			/// <summary>
			/// Add code to the class for a specific provider end point, for
			/// all target (provider) end points of the service.
			/// 
			/// The difference to ProviderFEPAdditions is that these functions are static.
			/// </summary>
			string ProviderFEPStaticAdditions(ServiceAccessor svc, ServiceAccessor.EndPointAccessor provider);

			/// <summary>
			/// Add code to the class cInterfaceConsumer_<servicename>_port, which is returned by a getter like
			/// XYZService.ProvidedServices.ConsumerService.GetPort. As this
			/// class represents the consumer side of a service on the port level, the class contains 
			/// a corresponding set of operations like Invoke(targetPath) or RegisterXYZHandler functions.
			/// The additions make cInterfaceConsumer_<servicename>_port have additional functionality.
			/// 
			/// The difference to DynamicConsumerPortAdditions is that these functions are static.
			/// </summary>
			string ConsumerPortStaticAdditions(ServiceAccessor svc);


			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.GetPort. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port have additional functionality.
			/// 
			/// The difference to DynamicProviderPortAdditions is that these functions are static.
			/// </summary>
			string ProviderPortStaticAdditions(ServiceAccessor svc);


			/// <summary>
			/// Add code to the class cInterfaceProvider_<servicename>_port_source, which is returned by a getter like
			/// XYZService.ProvidedServices.ProviderService.SourcePortShortcut, and which is almost identical to 
			/// cInterfaceProvider_<servicename>_port. As this class represents the provider side of
			/// a service on the port level, the class contains a corresponding set of operations like Respond or 
			/// RegisterXYZHandler functions.
			/// The additions make cInterfaceProvider_<servicename>_port_source have additional functionality.
			/// 
			/// The difference to DynamicProviderPortAdditions is that these functions are static.
			/// </summary>
			string ShortcutPortStaticAdditions(ServiceAccessor svc);


			/// <summary>
			/// Add code to the individual cInterfaceService_<servicename> code extension class
			/// for a consumed service.
			/// </summary>
            string ServiceConsumerInterfaceAdditions(ServiceAccessor svc);

			/// <summary>
			/// Add code to the individual cInterfaceService_<servicename> code extension class. 
			/// This class is a singleton associated with an IService (figuratively speaking, it's like a standard
			/// EventServiceAdapter subclass).
			/// </summary>
			string ServiceProviderInterfaceAdditions(ServiceAccessor svc);

            string ConsumerPortInterfaceAdditions(ServiceAccessor svc);
            string ProviderPortInterfaceAdditions(ServiceAccessor svc);

			string ProviderAllPortInterfaceAdditions(ServiceAccessor svc);

			/// <summary>
			/// Add code to the service's shortcut interface, used for making a consumer service callable 
			/// over SourcePortShortcut and a provider service callable over TargetPortShortcut. 
			/// Use this only for things that need to be added once per service interface 
			/// (i.e., shared by all service instances).
			/// </summary>
			string ConsumerShortcutPortInterfaceAdditions(ServiceAccessor svc);

			/// <summary>
			/// Add code to the service's shortcut interface, used for making a consumer service callable 
			/// over SourcePortShortcut and a provider service callable over TargetPortShortcut. 
			/// Use this only for things that need to be added once per service interface 
			/// (i.e., shared by all service instances).
			/// </summary>
			string ProviderShortcutPortInterfaceAdditions(ServiceAccessor svc);

			/// <summary>
			/// Add code to the ZenraRo.FunctionBus.SOMEIPBinding.cSystemContext class. This class is 
			/// a singleton defined for each binding. When your binding needs internal data on the communication
			/// context that wraps your service, you add the data by giving strings here.
			/// </summary>
			string SystemContextClassAdditions(ServiceAccessor svc);

			/// <summary>
			/// Add code to service getters that gives access to the ZenraRo.FunctionBus.SOMEIPBinding.cSystemContext class.
			/// These are getters in cInterfaceService_<serviceName> like Instance and other internal data.
			/// </summary>
			string SystemContextAccess(ServiceAccessor svc);
			string SystemContextAccessStatic(ServiceAccessor svc);
            #endregion
        }
    }
}
