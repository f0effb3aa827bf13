/*
 * Converts communication-object enums into the V-prefixed symbol-access enums, and classifies
 * communication objects, bindings and functional endpoints. Most predicates test an object's
 * ObjectType and UsageType and its parent's ObjectType. Composite checks such as IsEmbeddedSignal,
 * IsEmbeddedFunction and HasReversedCommunicationRoles OR several of those tests together.
 * HasReversedCommunicationRoles then decides whether GetFEPRole, GetFEPRoles and IsSourceFEP swap
 * the roles an endpoint would get from its own IsSourceFEP flag. The class holds no state, and its
 * boolean results are marshalled as single-byte values when they cross to unmanaged code.
 */
namespace Vector.SymbolAccess
{
    using System.Linq;
    using System.Runtime.InteropServices;
    using JaldaNex.BasicTypes;
    using ZenraRo.FunctionBus;

    internal static partial class VSymbolAccessUtils
    {
        /// <summary>
        /// Each listed kind maps to the same-named VVE value, except FunctionPrototype, which
        /// becomes Function; any unlisted value falls through to None.
        /// </summary>
        public static VVEDataType TranslateDataType(DataTypeType value)
        {
            switch (value)
            {
                case DataTypeType.Void: return VVEDataType.Void;
                case DataTypeType.Integer: return VVEDataType.Integer;
                case DataTypeType.Float: return VVEDataType.Float;
                case DataTypeType.String: return VVEDataType.String;
                case DataTypeType.Array: return VVEDataType.Array;
                case DataTypeType.Struct: return VVEDataType.Struct;
                case DataTypeType.Union: return VVEDataType.Union;
                case DataTypeType.FunctionPrototype: return VVEDataType.Function;
                case DataTypeType.Class: return VVEDataType.Class;
                case DataTypeType.PDU: return VVEDataType.PDU;
                default: return VVEDataType.None;
            }
        }

        /// <summary>
        /// Any direction other than In, Out or InOut gives None.
        /// </summary>
        public static VParameterDirections Translate(ParameterDirection value)
        {
            switch (value)
            {
                case ParameterDirection.In: return VParameterDirections.In;
                case ParameterDirection.Out: return VParameterDirections.Out;
                case ParameterDirection.InOut: return VParameterDirections.InOut;
                default: return VParameterDirections.None;
            }
        }

        /// <summary>
        /// A service event is a Runtime-usage Signal whose parent is a Service. Short-circuiting
        /// makes a null item or a null parent give false before ParentCO is read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsServiceEvent(ICommunicationObject item)
        {
            return (item != null) && (item.ObjectType == COType.Signal) &&
                (item.UsageType == COUsageType.Runtime) && (item.ParentCO != null) &&
                (item.ParentCO.ObjectType == COType.Service);
        }

        /// <summary>
        /// Same test as IsServiceEvent, except that the parent must be a Field rather than a
        /// Service.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsFieldNotification(ICommunicationObject item)
        {
            return (item != null) && (item.ObjectType == COType.Signal) &&
                (item.UsageType == COUsageType.Runtime) && (item.ParentCO != null) &&
                (item.ParentCO.ObjectType == COType.Field);
        }

        /// <summary>
        /// True for a signal nested under either a service or a field, combining the two
        /// parent-type checks above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsEmbeddedSignal(ICommunicationObject item)
        {
            if (item == null)
                return false;

            if (IsServiceEvent(item))
                return true;

            if (IsFieldNotification(item))
                return true;

            return false;
        }

        /// <summary>
        /// Both the ObjectType check and the ISignal cast must pass: an object reporting Signal
        /// that does not implement ISignal gives false. Only Test-usage signals with
        /// OnlineDataExchange communication qualify.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsSemanticSignal(ICommunicationObject item)
        {
            if (item == null)
                return false;

            if (item.ObjectType != COType.Signal) // access to other CO types not supported
                return false;

            ISignal signalKnown = item as ISignal;
            if (signalKnown == null)
                return false;

            return ((signalKnown.CommunicationType == COCommunicationType.OnlineDataExchange) && signalKnown.UsageType == COUsageType.Test);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsMappedSemanticSignal(ICommunicationObject item)
        {
            if (item == null)
                return false;

            // All five conditions must hold: a service-oriented Signal whose active CO binding
            // exists and is of type ServicePDU. A null Bindings stops evaluation before
            // GetActiveCOBinding is called.
            if (item.ObjectType == COType.Signal                       // access to only signal
                    && item.IsServiceOriented                          // service oriented signal
                    && (item.Bindings != null)
                    && (item.Bindings.GetActiveCOBinding() != null)
                    && (item.Bindings.GetActiveCOBinding().Type == BindingType.ServicePDU)
               )
            {
                return true;
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsMappedToServicePDU(ICommunicationObject item)
        {
            if (item == null)
                return false;

            if (item.ObjectType != COType.Signal) // access to other CO types not supported
                return false;

            ISignal signal = item as ISignal;
            if (signal == null)
                return false;

            // Picks the first active binding in AllBindings rather than calling
            // GetActiveCOBinding. A null Bindings on a signal gives false, as in
            // GetActiveBindingType.
            if (signal.Bindings == null)
                return false;

            IBinding activeBinding = signal.Bindings.AllBindings.FirstOrDefault(IsActiveBinding);
            if (activeBinding == null)
                return false;

            if (activeBinding.Type != BindingType.ServicePDU)
                return false;

            // Only the first entry of PDUMappings is inspected; any later mappings are ignored.
            // For example, if the first mapping's PDU is Runtime and its parent is a Service, the
            // result is true even when other mappings point elsewhere.
            ICOPDUMapping oldestMapping = signal.PDUMappings.FirstOrDefault();
            if (oldestMapping == null)
                return false;

            if (oldestMapping.PDU == null)
                return false;

            return (oldestMapping.PDU.UsageType == COUsageType.Runtime) && (oldestMapping.PDU.ParentCO != null) && (oldestMapping.PDU.ParentCO.ObjectType == COType.Service);
        }

        /// <summary>
        /// A service PDU is a Runtime-usage PDU object whose parent is a Service.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsServicePdu(ICommunicationObject item)
        {
            if (item == null)
                return false;

            return (item != null) && (item.ObjectType == COType.PDU) &&
                (item.UsageType == COUsageType.Runtime) && (item.ParentCO != null) &&
                (item.ParentCO.ObjectType == COType.Service);
        }

        /// <summary>
        /// A Runtime-usage Field whose parent is a Service.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsServiceField(ICommunicationObject item)
        {
            if (item == null)
                return false;

            return (item != null) && (item.ObjectType == COType.Field) &&
                (item.UsageType == COUsageType.Runtime) && (item.ParentCO != null) &&
                (item.ParentCO.ObjectType == COType.Service);
        }

        /// <summary>
        /// A Runtime-usage Function whose parent is a Service.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsServiceFunction(ICommunicationObject item)
        {
            if (item == null)
                return false;

            return (item != null) && (item.ObjectType == COType.Function) &&
                (item.UsageType == COUsageType.Runtime) && (item.ParentCO != null) &&
                (item.ParentCO.ObjectType == COType.Service);
        }

        /// <summary>
        /// A Runtime-usage Function whose parent is a Field, the function counterpart of
        /// IsFieldNotification.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsFieldFunction(ICommunicationObject item)
        {
            if (item == null)
                return false;

            return (item != null) && (item.ObjectType == COType.Function) &&
                (item.UsageType == COUsageType.Runtime) && (item.ParentCO != null) &&
                (item.ParentCO.ObjectType == COType.Field);
        }

        /// <summary>
        /// True for a function nested under a service or a field, mirroring IsEmbeddedSignal.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsEmbeddedFunction(ICommunicationObject item)
        {
            if (item == null)
                return false;

            if (IsServiceFunction(item))
                return true;

            if (IsFieldFunction(item))
                return true;

            return false;
        }

        /// <summary>
        /// An object is top-level when it has no parent and is not bound through a ServicePDU. A
        /// parentless signal whose active binding is ServicePDU therefore gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsTopLevelCO(ICommunicationObject item)
        {
            if (item == null)
                return false;

            if (item.ParentCO != null)
                return false;

            if (GetActiveBindingType(item) == BindingType.ServicePDU)
                return false;

            return true;
        }

        /// <summary>
        /// Callers must pass a non-null item; only Bindings and the active binding are
        /// null-checked. Missing bindings give BindingType.Undefined.
        /// </summary>
        public static BindingType GetActiveBindingType(ICommunicationObject item)
        {
            // Each missing step, a null Bindings or no active binding, yields Undefined instead of
            // throwing.
            if (item.Bindings == null)
                return BindingType.Undefined;

            IBinding binding = item.Bindings.GetActiveCOBinding();
            if (binding == null)
                return BindingType.Undefined;

            return binding.Type;
        }

        /// <summary>
        /// The result is true if any one of the five checks holds. Each check is free of side
        /// effects, so their order only decides which one is evaluated first. Service events, field
        /// notifications, service PDUs and signals mapped onto service PDUs all count as reversed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool HasReversedCommunicationRoles(ICommunicationObject item)
        {
            if (item == null)
                return false;

            if (IsServiceEvent(item))
                return true;

            if (IsFieldNotification(item))
                return true;

            if (IsServicePdu(item))
                return true;

            if (IsMappedSemanticSignal(item))
                return true;

            if (IsMappedToServicePDU(item))
                return true;

            return false;
        }

        /// <summary>
        /// A source port resolves to its SourceFEP and any other port to its TargetFEP. A null
        /// endpoint then yields None through the overload below.
        /// </summary>
        public static VFEPRole GetFEPRole(IPort item)
        {
            if (item == null)
                return VFEPRole.None;

            IFunctionalEndPoint fep = item.IsSourcePort ? item.SourceFEP : item.TargetFEP;
            return GetFEPRole(fep);
        }

        /// <summary>
        /// Without reversal, a service-oriented target endpoint is ServerOrPublisher and a source
        /// endpoint is ClientOrSubscriber; reversal swaps the two. Non-service-oriented objects use
        /// the PublisherOrServer and SubscriberOrClient pair in the same way. Example: a service
        /// event is reversed, so its source endpoint gives ServerOrPublisher. CommunicationObject
        /// is read on every branch, so the endpoint must carry one.
        /// </summary>
        public static VFEPRole GetFEPRole(IFunctionalEndPoint item)
        {
            if (item == null)
                return VFEPRole.None;

            if (HasReversedCommunicationRoles(item.CommunicationObject))
            {
                if (item.CommunicationObject.IsServiceOriented)
                {
                    return (!item.IsSourceFEP) ? VFEPRole.ClientOrSubscriber : VFEPRole.ServerOrPublisher;
                }
                else
                {
                    return (!item.IsSourceFEP) ? VFEPRole.SubscriberOrClient : VFEPRole.PublisherOrServer;
                }
            }
            else
            {
                if (item.CommunicationObject.IsServiceOriented)
                {
                    return (!item.IsSourceFEP) ? VFEPRole.ServerOrPublisher : VFEPRole.ClientOrSubscriber;
                }
                else
                {
                    return (!item.IsSourceFEP) ? VFEPRole.PublisherOrServer : VFEPRole.SubscriberOrClient;
                }
            }
        }

        /// <summary>
        /// Both the plain PDU signal kind and its FEP variant count as PDU signals.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsPDUSignal(VValueEntityType valueEntityType)
        {
            return (valueEntityType == VValueEntityType.PduSignal) ||
                (valueEntityType == VValueEntityType.PduFEPSignal);
        }

        /// <summary>
        /// Uses the same decision table as GetFEPRole but returns single roles: for example, an
        /// unreversed non-service-oriented target endpoint gives Publisher.
        /// </summary>
        public static VFEPRoles GetFEPRoles(IFunctionalEndPoint item)
        {
            if (item == null)
                return VFEPRoles.None;

            if (HasReversedCommunicationRoles(item.CommunicationObject))
            {
                if (item.CommunicationObject.IsServiceOriented)
                {
                    return (!item.IsSourceFEP) ? VFEPRoles.Client : VFEPRoles.Server;
                }
                else
                {
                    return (!item.IsSourceFEP) ? VFEPRoles.Subscriber : VFEPRoles.Publisher;
                }
            }
            else
            {
                if (item.CommunicationObject.IsServiceOriented)
                {
                    return (!item.IsSourceFEP) ? VFEPRoles.Server : VFEPRoles.Client;
                }
                else
                {
                    return (!item.IsSourceFEP) ? VFEPRoles.Publisher : VFEPRoles.Subscriber;
                }
            }
        }

        /// <summary>
        /// The side comes straight from IsSourceFEP with no role reversal, unlike IsSourceFEP
        /// below.
        /// </summary>
        public static VFEPSide GetFEPSide(IFunctionalEndPoint item)
        {
            if (item == null)
                return VFEPSide.None;

            return (!item.IsSourceFEP) ? VFEPSide.Target : VFEPSide.Source;
        }

        public static VFEPSides GetFEPSides(IFunctionalEndPoint item)
        {
            if (item == null)
                return VFEPSides.None;

            return (!item.IsSourceFEP) ? VFEPSides.Target : VFEPSides.Source;
        }

        /// <summary>
        /// Also used as the predicate in IsMappedToServicePDU, where it picks the first active
        /// binding out of AllBindings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsActiveBinding(IBinding item)
        {
            if (item == null)
                return false;

            return item.IsActive;
        }

        /// <summary>
        /// Variant 1 is the field itself. Variant 2 is any Runtime-usage child of a field, such as
        /// a field notification or field function; a child with another usage type does not count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsFieldOriented(ICommunicationObject item)
        {
            if (item == null)
                return false;

            return (item.ObjectType == COType.Field) || // variant 1
                ((item.UsageType == COUsageType.Runtime) && (item.ParentCO != null) && // variant 2
                (item.ParentCO.ObjectType == COType.Field));
        }

        /// <summary>
        /// The XOR flips the raw flag for reversed objects. A source endpoint that is not reversed
        /// gives true, a reversed source gives false, and a reversed target gives true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsSourceFEP(IFunctionalEndPoint item)
        {
            if (item == null)
                return false;

            return item.IsSourceFEP ^ HasReversedCommunicationRoles(item.CommunicationObject);
        }
    }
}
