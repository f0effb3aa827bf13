using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
   /// <summary>
   /// The rest of VSymbolAccessItemFactory: items for communication objects and functional end points.
   /// </summary>
   internal static partial class VSymbolAccessItemFactory
   {
      /// <summary>
      /// Creates the item of a communication object seen with the given role and side; the item class follows the
      /// kind of the object.
      /// </summary>
      public static IFunctionBusCommunicationObjectItem Create(ICommunicationObject communicationObject, VCORole role, VCOSide side)
      {
         if (null == communicationObject)
         {
            throw new ArgumentNullException("communicationObject");
         }

         if (communicationObject is ISignal)
            return new VFunctionBusSignalCommunicationObjectItem((ISignal)communicationObject, role, side);
         if (communicationObject is IPDU)
            return new VFunctionBusPDUCommunicationObjectItem((IPDU)communicationObject, role, side);
         if (communicationObject is IFunction)
            return new VFunctionBusFunctionCommunicationObjectItem((IFunction)communicationObject, role, side);
         if (communicationObject is ICOField)
            return new VFunctionBusFieldCommunicationObjectItem((ICOField)communicationObject, role, side);
         if (communicationObject is IService)
            return new VFunctionBusServiceCommunicationObjectItem((IService)communicationObject, role, side);
         throw new ArgumentException("InvalidArgumentType");
      }

      /// <summary>
      /// Creates the item of a communication object that is mapped into another one (a PDU, field or service);
      /// the item class follows the kind of the object.
      /// </summary>
      public static IFunctionBusMappedCommunicationObjectItem Create(ICommunicationObject communicationObject, VSymbolType symbolType)
      {
         if (null == communicationObject)
         {
            throw new ArgumentNullException("communicationObject");
         }

         if (communicationObject is ISignal)
            return new VFunctionBusMappedSignalCommunicationObjectItem((ISignal)communicationObject);
         if (communicationObject is IPDU)
            return new VFunctionBusMappedPDUCommunicationObjectItem((IPDU)communicationObject);
         if (communicationObject is IFunction)
            return new VFunctionBusMappedFunctionCommunicationObjectItem((IFunction)communicationObject);
         if (communicationObject is ICOField)
            return new VFunctionBusMappedFieldCommunicationObjectItem((ICOField)communicationObject);
         if (communicationObject is IService)
            return new VFunctionBusMappedServiceCommunicationObjectItem((IService)communicationObject);
         throw new ArgumentException("InvalidArgumentType");
      }

      /// <summary>
      /// Creates the item of a communication object mapped into a PDU, from its mapping record.
      /// </summary>
      public static IFunctionBusMappedCommunicationObjectItem Create(ICOPDUMapping mapping)
      {
         if (null == mapping)
         {
            throw new ArgumentNullException("mapping");
         }

         return Create(mapping.CommunicationObject, VSymbolType.kNone);
      }

      /// <summary>
      /// Creates the item of a functional end point; the item class follows the kind of the end point.
      /// </summary>
      public static IFunctionBusFunctionalEndPointItem Create(IFunctionalEndPoint functionalEndPoint)
      {
         if (null == functionalEndPoint)
         {
            throw new ArgumentNullException("functionalEndPoint");
         }

         if (functionalEndPoint is ISignalFEP)
            return new VFunctionBusSignalFunctionalEndPointItem((ISignalFEP)functionalEndPoint);
         if (functionalEndPoint is IPDUFEP)
            return new VFunctionBusPDUFunctionalEndPointItem((IPDUFEP)functionalEndPoint);
         if (functionalEndPoint is IFunctionFEP)
            return new VFunctionBusFunctionFunctionalEndPointItem((IFunctionFEP)functionalEndPoint);
         if (functionalEndPoint is IFieldFEP)
            return new VFunctionBusFieldFunctionalEndPointItem((IFieldFEP)functionalEndPoint);
         if (functionalEndPoint is IServiceFEP)
            return new VFunctionBusServiceFunctionalEndPointItem((IServiceFEP)functionalEndPoint);
         return new VFunctionBusFunctionalEndPointItem(functionalEndPoint);
      }
   }
}
