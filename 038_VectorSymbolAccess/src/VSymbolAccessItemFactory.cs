/*
 * Builds item wrappers for Function Bus model objects: participants, ports, functional end points,
 * parameters, data type fields, semantic data types and data types. The caller picks an overload
 * through the static types and count of its arguments. Each overload first throws
 * ArgumentNullException, naming the parameter, when its model object, name or path argument is
 * null. It then chooses a concrete item class from the member name, the parameter direction, the
 * value entity type, the display style or the data type's tag. Several overloads also derive the
 * item's display name and path, appending a member name or a suffix such as "#Tx" or "#Rx" to the
 * caller's path. The factory holds no state.
 */
using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
   /// <summary>
   /// Factory methods for creating various objects derived from the interface <see cref="IItem"/>.
   /// </summary>
   internal static partial class VSymbolAccessItemFactory
   {
      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusParticipantItem" /> out of a <see cref="IParticipant" />.
      /// </summary>
      /// <param name="participant">Function Bus Participant object</param>
      /// <returns>An object of type <see cref="IFunctionBusParticipantItem"/></returns>
      public static IFunctionBusParticipantItem Create(IParticipant participant)
      {
         // Fails fast with the parameter name before any item is built.
         if (null == participant)
         {
            throw new ArgumentNullException("participant");
         }

         return new VFunctionBusParticipantItem(participant);
      }
      

      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusPortValueEntityItem" /> for the behavior or value member of an array parameter.
      /// </summary>
      /// <param name="arrayDataType">The array data type</param>
      /// <param name="parameter">The parameter</param>
      /// <param name="port">The port</param>
      /// <param name="name">The name</param>
      /// <param name="path">The path</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(IArrayDataType arrayDataType, IParameter parameter, IPort port, String name, String path, VValueEntityType valueEntityType)
      {
        // Checks run in the order array type, port, parameter, name, path. Port is tested before
        // parameter although the signature lists parameter first, so when both are null the
        // exception names port.
        if (null == arrayDataType)
        {
          throw new ArgumentNullException("arrayDataType");
        }

        if (null == port)
        {
          throw new ArgumentNullException("port");
        }

        if (null == parameter)
        {
          throw new ArgumentNullException("parameter");
        }

        if (null == name)
        {
          throw new ArgumentNullException("name");
        }

        if (null == path)
        {
          throw new ArgumentNullException("path");
        }

        // Only the two in/out member names are accepted here. The name selects a behavior item or
        // a value item, and the member name is appended to the path after a dot: path "P" becomes
        // "P." followed by that constant.
        if (name == PathSeparators.cInOutBehaviorMemberName)
        {
          // The item is named with the constant itself, which equals name in this branch.
          return new VFunctionBusBehaviorPortValueEntityItem(arrayDataType, port, parameter, PathSeparators.cInOutBehaviorMemberName, path + "." + PathSeparators.cInOutBehaviorMemberName, valueEntityType);
        }
        else if (name == PathSeparators.cInOutValueMemberName)
        {
          return new VFunctionBusValuePortValueEntityItem(arrayDataType, port, parameter, PathSeparators.cInOutValueMemberName, path + "." + PathSeparators.cInOutValueMemberName, valueEntityType);
        }

        // Any other name ends here. Items for single array elements come from the overload that
        // also takes an index.
        throw new InvalidOperationException("Internal error: Array index not provided.");
      }

      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusPortValueEntityItem" /> for an array element of a parameter.
      /// </summary>
      /// <param name="arrayDataType">The array data type</param>
      /// <param name="parameter">The parameter</param>
      /// <param name="port">The port</param>
      /// <param name="name">The name</param>
      /// <param name="path">The path</param>
      /// <param name="index">The index</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(IArrayDataType arrayDataType, IParameter parameter, IPort port, String name, String path, int index, VValueEntityType valueEntityType)
      {
         // This overload compares no names; it builds an element item for whatever name it is
         // given.
         if (null == arrayDataType)
         {
            throw new ArgumentNullException("arrayDataType");
         }

         if (null == port)
         {
            throw new ArgumentNullException("port");
         }

         if (null == parameter)
         {
            throw new ArgumentNullException("parameter");
         }

         if (null == name)
         {
            throw new ArgumentNullException("name");
         }

         if (null == path)
         {
            throw new ArgumentNullException("path");
         }

         // Name and path pass through unchanged, and index is handed on without a range check.
         return new VFunctionBusArrayPortValueEntityItem(arrayDataType, port, parameter, name, path, index, valueEntityType);
      }

      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusPortValueEntityItem" /> for a composite parameter.
      /// </summary>
      /// <param name="compositeDataType">The composite data type</param>
      /// <param name="parameter">The parameter</param>
      /// <param name="port">The port</param>
      /// <param name="name">The name</param>
      /// <param name="path">The path</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(ICompositeDataType compositeDataType, IParameter parameter, IPort port, String name, String path, VValueEntityType valueEntityType)
      {
        if (null == compositeDataType)
        {
          throw new ArgumentNullException("compositeDataType");
        }

        if (null == port)
        {
          throw new ArgumentNullException("port");
        }

        if (null == parameter)
        {
          throw new ArgumentNullException("parameter");
        }

        if (null == name)
        {
          throw new ArgumentNullException("name");
        }

        if (null == path)
        {
          throw new ArgumentNullException("path");
        }

        // Same in/out member handling as the array overload, but here every other name is
        // accepted.
        if (name == PathSeparators.cInOutBehaviorMemberName)
        {
          return new VFunctionBusBehaviorPortValueEntityItem(compositeDataType, port, parameter, PathSeparators.cInOutBehaviorMemberName, path + "." + PathSeparators.cInOutBehaviorMemberName, valueEntityType);
        }
        else if (name == PathSeparators.cInOutValueMemberName)
        {
          return new VFunctionBusValuePortValueEntityItem(compositeDataType, port, parameter, PathSeparators.cInOutValueMemberName, path + "." + PathSeparators.cInOutValueMemberName, valueEntityType);
        }
        else
        {
          // Ordinary member names give a composite item that keeps the caller's name and path
          // unchanged.
          return new VFunctionBusCompositePortValueEntityItem(compositeDataType, port, parameter, name, path, valueEntityType);
        }     
      }
      
      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusPortValueEntityItem" /> for a simple parameter.
      /// </summary>
      /// <param name="simpleDataType">The simple data type</param>
      /// <param name="parameter">The parameter</param>
      /// <param name="port">The port</param>
      /// <param name="name">The name</param>
      /// <param name="path">The path</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(ISimpleDataType simpleDataType, IParameter parameter, IPort port, String name, String path, VValueEntityType valueEntityType)
      {
        // Checks in the order simple type, port, parameter, name, path, so with several nulls the
        // first in that order is reported.
        if (null == simpleDataType)
        {
          throw new ArgumentNullException("simpleDataType");
        }

        if (null == port)
        {
          throw new ArgumentNullException("port");
        }

        if (null == parameter)
        {
          throw new ArgumentNullException("parameter");
        }

        if (null == name)
        {
          throw new ArgumentNullException("name");
        }

        if (null == path)
        {
          throw new ArgumentNullException("path");
        }

        if (name == PathSeparators.cInOutBehaviorMemberName)
        {
          // The behavior branch joins the path with PathSeparators.cMemberSeparator, while the
          // value branch below joins with a literal dot.
          return new VFunctionBusBehaviorPortValueEntityItem(simpleDataType, port, parameter, PathSeparators.cInOutBehaviorMemberName, path + PathSeparators.cMemberSeparator + PathSeparators.cInOutBehaviorMemberName, valueEntityType);
        }
        else if (name == PathSeparators.cInOutValueMemberName)
        {
          return new VFunctionBusValuePortValueEntityItem(simpleDataType, port, parameter, PathSeparators.cInOutValueMemberName, path + "." + PathSeparators.cInOutValueMemberName, valueEntityType);                   
        }
        else
        {
          // Ordinary member names give a simple item with name and path unchanged.
          return new VFunctionBusSimplePortValueEntityItem(simpleDataType, port, parameter, name, path, valueEntityType);
        }
      }

      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusArrayDataTypeValueEntityItem" />.
      /// </summary>
      /// <param name="arrayDataType">The array data type</param>
      /// <param name="port">The port</param>
      /// <param name="name">The name</param>
      /// <param name="path">The path</param>
      /// <param name="index">The index</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(IArrayDataType arrayDataType, IPort port, String name, String path, int index, VValueEntityType valueEntityType)
      {
         // Unlike the parameter overloads, no parameter is involved; the item is tied to the port
         // only.
         if (null == arrayDataType)
         {
            throw new ArgumentNullException("arrayDataType");
         }

         if (null == port)
         {
            throw new ArgumentNullException("port");
         }

         if (null == name)
         {
            throw new ArgumentNullException("name");
         }

         if (null == path)
         {
            throw new ArgumentNullException("path");
         }

         // index is passed on unchecked, and name and path are kept as given.
         return new VFunctionBusArrayDataTypeValueEntityItem(arrayDataType, port, name, path, index, valueEntityType);
      }

      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusArrayFunctionalEndPointValueEntityItem" />.
      /// </summary>
      /// <param name="arrayDataType">The array data type</param>
      /// <param name="functionalEndPoint">The functional end point</param>
      /// <param name="name">The name</param>
      /// <param name="path">The path</param>
      /// <param name="index">The index</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(IArrayDataType arrayDataType, IFunctionalEndPoint functionalEndPoint, String name, String path, int index, VValueEntityType valueEntityType)
      {
         // Counterpart of the port-based array overload for a functional end point.
         if (null == arrayDataType)
         {
            throw new ArgumentNullException("arrayDataType");
         }

         if (null == functionalEndPoint)
         {
            throw new ArgumentNullException("functionalEndPoint");
         }

         if (null == name)
         {
            throw new ArgumentNullException("name");
         }

         if (null == path)
         {
            throw new ArgumentNullException("path");
         }

         // index is passed on unchecked, and name and path are kept as given.
         return new VFunctionBusArrayFunctionalEndPointValueEntityItem(arrayDataType, functionalEndPoint, name, path, index, valueEntityType);
      }

      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusDataTypeFieldPortValueEntityItem" />.
      /// </summary>
      /// <param name="dataTypeField">The data type field</param>
      /// <param name="port">The port</param>
      /// <param name="name">The name</param>
      /// <param name="path">The path</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(IDataTypeField dataTypeField, IPort port, String name, String path, VValueEntityType valueEntityType)
      {
         // Builds a field item bound to a port; no name is treated specially.
         if (null == dataTypeField)
         {
            throw new ArgumentNullException("dataTypeField");
         }

         if (null == port)
         {
            throw new ArgumentNullException("port");
         }

         if (null == name)
         {
            throw new ArgumentNullException("name");
         }

         if (null == path)
         {
            throw new ArgumentNullException("path");
         }

         return new VFunctionBusDataTypeFieldPortValueEntityItem(dataTypeField, port, name, path, valueEntityType);
      }

      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusDataTypeFieldFunctionalEndPointValueEntityItem" />.
      /// </summary>
      /// <param name="dataTypeField">The data type field</param>
      /// <param name="functionalEndPoint">The functional end point</param>
      /// <param name="name">The name</param>
      /// <param name="path">The path</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(IDataTypeField dataTypeField, IFunctionalEndPoint functionalEndPoint, String name, String path, VValueEntityType valueEntityType)
      {
         // Builds a field item bound to a functional end point; no name is treated specially.
         if (null == dataTypeField)
         {
            throw new ArgumentNullException("dataTypeField");
         }

         if (null == functionalEndPoint)
         {
            throw new ArgumentNullException("functionalEndPoint");
         }

         if (null == name)
         {
            throw new ArgumentNullException("name");
         }

         if (null == path)
         {
            throw new ArgumentNullException("path");
         }

         return new VFunctionBusDataTypeFieldFunctionalEndPointValueEntityItem(dataTypeField, functionalEndPoint, name, path, valueEntityType);
      }

      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusReturnValueValueEntityItem" />.
      /// </summary>
      /// <param name="semanticDataType">The semantic datatype</param>
      /// <param name="port">The port</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(ISemanticDataType semanticDataType, IPort port, VValueEntityType valueEntityType)
      {
         // Takes no name or path, so the return value item receives only the data type, the port
         // and the entity type.
         if (null == semanticDataType)
         {
            throw new ArgumentNullException("semanticDataType");
         }

         if (null == port)
         {
            throw new ArgumentNullException("port");
         }

         return new VFunctionBusReturnValueValueEntityItem(semanticDataType, port, valueEntityType);
      }

      /// <summary>
      /// Factory method for creating a value entity item for a semantic data type.
      /// </summary>
      /// <param name="semanticDataType">The semantic datatype</param>
      /// <param name="port">The port</param>
      /// <param name="name">The name</param>
      /// <param name="path">The path</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(ISemanticDataType semanticDataType, IPort port, String name, String path, VValueEntityType valueEntityType)
      {
        if (null == semanticDataType)
        {
          throw new ArgumentNullException("semanticDataType");
        }

        if (null == port)
        {
          throw new ArgumentNullException("port");
        }

        if (null == name)
        {
          throw new ArgumentNullException("name");
        }

        if (null == path)
        {
          throw new ArgumentNullException("path");
        }

        // Names are compared with string equality, which is ordinal and case-sensitive. Only these
        // exact spellings select the simulator-mode or return-delay items; every other name gives
        // a generic semantic item.
        if (name == "ServerSimulatorMode")
        {
          return new VFunctionBusSimulatorModeValueEntityItem(semanticDataType, port, name, path, valueEntityType);
        }
        else if (name == "ReturnDelay")
        {
          return new VFunctionBusReturnDelayValueEntityItem(semanticDataType, port, name, path, valueEntityType);
        }
        else
        {
          return new VFunctionBusSemanticDataTypeValueEntityItem(semanticDataType, port, name, path, valueEntityType);
        }        
      }

      /// <summary>
      /// Factory method for creating a value entity item for a parameter.
      /// </summary>
      /// <param name="parameter">The parameter</param>
      /// <param name="port">The port</param>
      /// <param name="name">The name</param>
      /// <param name="path">The path</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(IParameter parameter, IPort port, String name, String path, VValueEntityType valueEntityType)
      {
        // Parameter is checked before port here, in signature order.
        if (null == parameter)
        {
          throw new ArgumentNullException("parameter");
        }

        if (null == port)
        {
          throw new ArgumentNullException("port");
        }

        if (null == name)
        {
          throw new ArgumentNullException("name");
        }

        if (null == path)
        {
          throw new ArgumentNullException("path");
        }

        // The split below applies only when both hold: an InOut parameter and the FunctionDefaults
        // entity type. A parameter of any other direction, or another entity type, always gets the
        // plain parameter item with the caller's entity type.
        if ((parameter.Direction == ParameterDirection.InOut) && (valueEntityType == VValueEntityType.FunctionDefaults))
        {
          if (name == PathSeparators.cInOutBehaviorMemberName)
          {
            // Both in/out member names give the plain parameter item. FunctionDefaults is fixed
            // here and equals the argument in this branch.
            return new VFunctionBusParameterValueEntityItem(parameter, port, name, path, VValueEntityType.FunctionDefaults);
          }
          else if (name == PathSeparators.cInOutValueMemberName)
          {
            return new VFunctionBusParameterValueEntityItem(parameter, port, name, path, VValueEntityType.FunctionDefaults);
          }
          else
          {        
            // Any other name on an InOut parameter under FunctionDefaults gives the
            // default-parameter item, e.g. a name that is neither member constant.
            return new VFunctionBusDefaultParameterValueEntityItem(parameter, port, name, path, VValueEntityType.FunctionDefaults);
          }
        }
        else
        {
          return new VFunctionBusParameterValueEntityItem(parameter, port, name, path, valueEntityType);
        }
      }

      /// <summary>
      /// Factory method for creating a subclass of <see cref="IFunctionBusValueEntityItem" /> for a port.
      /// </summary>
      /// <param name="port">The port</param>
      /// <param name="displayStyle">The display style</param>
      /// <param name="path">The path</param>
      /// <param name="parameterDirections">The parameter directions</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(IPort port, VDisplayStyle displayStyle, String path, VParameterDirections parameterDirections, VValueEntityType valueEntityType)
      {
         // Only port and path are checked. displayStyle matters for some entity types and is
         // ignored by the rest.
         if (null == port)
         {
            throw new ArgumentNullException("port");
         }

         if (null == path)
         {
            throw new ArgumentNullException("path");
         }

         // The value entity type selects the item's display name and path suffix. Every branch
         // copies parameterDirections onto the item through an object initializer, which runs
         // after the constructor.
         switch (valueEntityType)
         {
            case VValueEntityType.EventPort:
            {
               // A style without its own case falls to default, which gives the same result as
               // Participant here.
               switch (displayStyle)
               {
                  case VDisplayStyle.CommunicationObject:
                  {                     
                     // The communication-object style names the item "Value" for an embedded
                     // signal. Otherwise it uses the end point on this port's side: SourceFEP for
                     // a source port, TargetFEP for a target port. Example: a target port with a
                     // non-embedded signal and path "P" gets TargetFEP.Name and path "P#Rx".
                     return new VFunctionBusPortValueEntityItem(port, port.IsSourcePort ? (VSymbolAccessUtils.IsEmbeddedSignal(port.CommunicationObject) ? "Value" : port.SourceFEP.Name) : (VSymbolAccessUtils.IsEmbeddedSignal(port.CommunicationObject) ? "Value" : port.TargetFEP.Name), path + "#" + (port.IsSourcePort ? "Tx" : "Rx"), VValueEntityType.EventPort) { ParameterDirections = parameterDirections };
                  }
                  case VDisplayStyle.Participant:
                  {                     
                     // Fixed name "Value"; the Tx or Rx suffix comes from IsSourcePort as in every
                     // event port branch.
                     return new VFunctionBusPortValueEntityItem(port, "Value", path + "#" + (port.IsSourcePort ? "Tx" : "Rx"), VValueEntityType.EventPort) { ParameterDirections = parameterDirections };
                  }
                  default:
                  {                     
                     return new VFunctionBusPortValueEntityItem(port, "Value", path + "#" + (port.IsSourcePort ? "Tx" : "Rx"), VValueEntityType.EventPort) { ParameterDirections = parameterDirections };
                  }
               }               
            }
            case VValueEntityType.PDUPort:
            {
               switch (displayStyle)
               {
                  case VDisplayStyle.CommunicationObject:
                  {                     
                     // Same rule as for event ports, except that IsServicePdu decides when the
                     // name is "Value".
                     return new VFunctionBusPortValueEntityItem(port, port.IsSourcePort ? (VSymbolAccessUtils.IsServicePdu(port.CommunicationObject) ? "Value" : port.SourceFEP.Name) : (VSymbolAccessUtils.IsServicePdu(port.CommunicationObject) ? "Value" : port.TargetFEP.Name), path + "#" + (port.IsSourcePort ? "Tx" : "Rx"), VValueEntityType.PDUPort) { ParameterDirections = parameterDirections };
                  }
                  case VDisplayStyle.Participant:
                  {                     
                     // Participant and unlisted styles use the fixed name "Value" with the Tx or
                     // Rx suffix.
                     return new VFunctionBusPortValueEntityItem(port, "Value", path + "#" + (port.IsSourcePort ? "Tx" : "Rx"), VValueEntityType.PDUPort) { ParameterDirections = parameterDirections };                        
                  }
                  default:
                  {                     
                     return new VFunctionBusPortValueEntityItem(port, "Value", path + "#" + (port.IsSourcePort ? "Tx" : "Rx"), VValueEntityType.PDUPort) { ParameterDirections = parameterDirections };
                  }
               }               
            }
            case VValueEntityType.EventPortConnectionState:
            {
               switch (displayStyle)
               {
                  case VDisplayStyle.CommunicationObject:
                  {                     
                     // Connection state items keep the caller's path without a suffix and pass
                     // valueEntityType through. The communication-object style uses the plain
                     // label.
                     return new VFunctionBusConnectionStateValueEntityItem(port, "Connection State", path, valueEntityType) { ParameterDirections = parameterDirections };
                  }
                  case VDisplayStyle.Participant:
                  {
                     // Other styles add the far end's name in brackets: a source port shows
                     // TargetFEP.Name and a target port shows SourceFEP.Name. A source port whose
                     // target end point is named X gets "Connection State [X]".
                     return new VFunctionBusConnectionStateValueEntityItem(port, "Connection State" + " [" + (port.IsSourcePort ? port.TargetFEP.Name : port.SourceFEP.Name) + "]", path, valueEntityType) { ParameterDirections = parameterDirections };
                  }
                  default:
                  {                     
                     return new VFunctionBusConnectionStateValueEntityItem(port, "Connection State" + " [" + (port.IsSourcePort ? port.TargetFEP.Name : port.SourceFEP.Name) + "]", path, valueEntityType) { ParameterDirections = parameterDirections };
                  }
               }
            }
            case VValueEntityType.SignalGroup:
            {
               // Keeps the caller's path unchanged, unlike SignalGroupPDUPort below, which appends
               // "#SubscriptionState".
               return new VFunctionBusPortValueEntityItem(port, "Subscription State", path, valueEntityType) { ParameterDirections = parameterDirections };
            }
            case VValueEntityType.SignalGroupEventPort:
            {
               // Both branches give the same item: fixed name "Value" and a Tx or Rx suffix. The
               // communication-object style falls to default.
               switch (displayStyle)
               {
                  case VDisplayStyle.Participant:
                  {                     
                     return new VFunctionBusPortValueEntityItem(port, "Value", path + "#" + (port.IsSourcePort ? "Tx" : "Rx"), VValueEntityType.SignalGroupEventPort) { ParameterDirections = parameterDirections };
                  }
                  default:
                  {                     
                     return new VFunctionBusPortValueEntityItem(port, "Value", path + "#" + (port.IsSourcePort ? "Tx" : "Rx"), VValueEntityType.SignalGroupEventPort) { ParameterDirections = parameterDirections };
                  }
               }               
            }
            case VValueEntityType.SignalGroupPDUPort:
            {
               // Named like the signal group item, but with the "#SubscriptionState" suffix and
               // its own entity type.
               return new VFunctionBusPortValueEntityItem(port, "Subscription State", path + "#" + "SubscriptionState", VValueEntityType.SignalGroupPDUPort) { ParameterDirections = parameterDirections };
            }
            
            case VValueEntityType.SynchronousInvocationPort:
            {
               // The call and return items of a synchronous invocation port differ only in name,
               // suffix ("#InParameters" or "#OutParameters") and entity type.
               return new VFunctionBusPortValueEntityItem(port, "Call", path + "#" + "InParameters", VValueEntityType.SynchronousInvocationPort) { ParameterDirections = parameterDirections };
            }
            case VValueEntityType.SynchronousInvocationPortReturn:
            {
               return new VFunctionBusPortValueEntityItem(port, "Return", path + "#" + "OutParameters", VValueEntityType.SynchronousInvocationPortReturn) { ParameterDirections = parameterDirections };
            }
            case VValueEntityType.SynchronousInvocationPortDefaultInvocationElements:
            {
               // The defaults item keeps the caller's path with no suffix.
               return new VFunctionBusPortValueEntityItem(port, "Defaults", path, VValueEntityType.SynchronousInvocationPortDefaultInvocationElements) { ParameterDirections = parameterDirections };
            }
            default:
            {
               // Any other entity type is shown under the port's own name, with the path unchanged
               // and the given entity type.
               return new VFunctionBusPortValueEntityItem(port, port.Name, path, valueEntityType) { ParameterDirections = parameterDirections };
            }
         }
      }

      /// <summary>
      /// Factory method for creating a subclass of <see cref="IFunctionBusValueEntityItem" /> for a functional end point.
      /// </summary>
      /// <param name="functionalEndPoint">The functional end point</param>
      /// <param name="displayStyle">The display style</param>
      /// <param name="path">The path</param>
      /// <param name="valueEntityType">The value entity type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusValueEntityItem Create(IFunctionalEndPoint functionalEndPoint, VDisplayStyle displayStyle, String path, VValueEntityType valueEntityType)
      {
         // Only the end point and path are checked. displayStyle changes the result only for event
         // and PDU end points.
         if (null == functionalEndPoint)
         {
            throw new ArgumentNullException("functionalEndPoint");
         }

         if (null == path)
         {
            throw new ArgumentNullException("path");
         }

         // Unlike the port overload, none of these items receives parameter directions.
         switch (valueEntityType)
         {
            case VValueEntityType.ServiceFEPState:
            {
               // All three styles give the same service-state item with the suffix
               // "#ServiceState".
               switch (displayStyle)
               {
                  case VDisplayStyle.CommunicationObject:
                  {
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, "Service State", path + "#" + "ServiceState", VValueEntityType.ServiceFEPState);
                  }
                  case VDisplayStyle.Participant:
                  {                     
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, "Service State", path + "#" + "ServiceState", VValueEntityType.ServiceFEPState);
                  }
                  default:
                  {                     
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, "Service State", path + "#" + "ServiceState", VValueEntityType.ServiceFEPState);
                  }
               }            
            }
            // EventFEP and PduFEP differ only in the entity type handed on, and their paths always
            // end in "#Tx".
            case VValueEntityType.EventFEP:
            {
               switch (displayStyle)
               {
                  case VDisplayStyle.CommunicationObject:
                  {                     
                     // Only the communication-object style names the item after the end point's
                     // communication object.
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, functionalEndPoint.CommunicationObject.Name, path + "#" + "Tx", VValueEntityType.EventFEP);                        
                  }
                  case VDisplayStyle.Participant:
                  {
                     // Participant and unlisted styles use the fixed label "Provider Value".
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, "Provider Value", path + "#" + "Tx", VValueEntityType.EventFEP);                     
                  }
                  default:
                  {
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, "Provider Value", path + "#" + "Tx", VValueEntityType.EventFEP);                     
                  }
               }               
            }
            case VValueEntityType.PduFEP:
            {
               switch (displayStyle)
               {
                  case VDisplayStyle.CommunicationObject:
                  {                     
                     // Named after the communication object, as in the event branch above.
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, functionalEndPoint.CommunicationObject.Name, path + "#" + "Tx", VValueEntityType.PduFEP);                        
                  }
                  case VDisplayStyle.Participant:
                  {
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, "Provider Value", path + "#" + "Tx", VValueEntityType.PduFEP);                     
                  }
                  default:
                  {
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, "Provider Value", path + "#" + "Tx", VValueEntityType.PduFEP);                     
                  }
               }
            }
            case VValueEntityType.FieldFEP:
            {
               // Field end points have no communication-object case: every style gives "Provider
               // Value" with "#Tx".
               switch (displayStyle)
               {
                  case VDisplayStyle.Participant:
                  {
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, "Provider Value", path + "#" + "Tx", VValueEntityType.FieldFEP);
                  }
                  default:
                  {
                     return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, "Provider Value", path + "#" + "Tx", VValueEntityType.FieldFEP);                     
                  }
               }               
            }

            default:
            {
               // Other entity types use the end point's own name and the unchanged path.
               return new VFunctionBusFunctionalEndPointValueEntityItem(functionalEndPoint, functionalEndPoint.Name, path, valueEntityType);
            }
         }
      }

      /// <summary>
      /// Factory method for creating a subclass of <see cref="IFunctionBusDataTypeItem" />.
      /// </summary>
      /// <param name="dataType">The data type</param>
      /// <returns>The created item</returns>
      public static IFunctionBusDataTypeItem Create(IDataType dataType)
      {
        // Only null is rejected here; tags without a case are rejected by the switch default.
        if (null == dataType)
        {
          throw new ArgumentNullException("dataType");
        }

        // The tag selects both the wrapper class and the interface cast. If the object does not
        // implement the interface its tag names, the explicit cast throws InvalidCastException.
        switch (dataType.TypeTag)
        {
          case DataTypeType.Void:
          {
            return new VFunctionBusVoidDataTypeItem((IVoidDataType)dataType);
          }
          case DataTypeType.Int:
          {
            return new VFunctionBusIntegerDataTypeItem((IIntegerDataType)dataType);
          }
          case DataTypeType.Float:
          {
            // The float item's constructor chain also stores the object as a simple data type, so
            // it can be read through either typed getter.
            return new VFunctionBusFloatDataTypeItem((IFloatDataType)dataType);
          }
          case DataTypeType.String:
          {
            return new VFunctionBusStringDataTypeItem((IStringDataType)dataType);
          }
          case DataTypeType.Array:
          {
            return new VFunctionBusArrayDataTypeItem((IArrayDataType)dataType);
          }
          case DataTypeType.Struct:
          {
            return new VFunctionBusStructDataTypeItem((IStructDataType)dataType);
          }
          case DataTypeType.Union:
          {
            return new VFunctionBusUnionDataTypeItem((IUnionDataType)dataType);
          }
          case DataTypeType.FunctionPrototype:
          {
            return new VFunctionBusFunctionPrototypeItem((IFunctionPrototype)dataType);
          }
          case DataTypeType.Class:
          {
            return new VFunctionBusClassDataTypeItem((IClass)dataType);
          }
       
          default:
          {
            // Tags without a case are rejected with an ArgumentException whose message is this
            // literal text.
            throw new ArgumentException("Argument_InvalidDataType");
          }
        }
      }

      /// <summary>
      /// Factory method for creating a <see cref="VFunctionBusPortItem" />.
      /// </summary>
      /// <param name="port">The port</param>
      /// <param name="displayStyle">The display style</param>
      /// <returns>The created item</returns>
      public static IFunctionBusPortItem Create(IPort port, VDisplayStyle displayStyle)
      {
         // A null port would fail on port.Name below, so it is rejected here with its parameter
         // name.
         if (null == port)
         {
            throw new ArgumentNullException("port");
         }

         // Every display style yields the same port item named port.Name.
         switch (displayStyle)
         {
            case VDisplayStyle.CommunicationObject:
            {
               return new VFunctionBusPortItem(port, port.Name);
            }
            case VDisplayStyle.Participant:
            {
               return new VFunctionBusPortItem(port, port.Name);
            }
            default:
            {
               return new VFunctionBusPortItem(port, port.Name);
            }
         }         
      }

   }

}
