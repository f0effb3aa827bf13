/*
 * Checks and repairs the match between service members and interface members while validating a
 * function-bus library. The Is...Implemented and Is...Defined predicates pair up methods, PDUs,
 * signals and fields. Methods must share a name and a prototype Id, PDUs a name and a definition
 * Id, and signals and fields only a name. ImplementField builds a derived provider field from an
 * interface property and then hangs a getter, setter or notification signal beneath it. The
 * library-level Visit refreshes derived data first, then flags top-level namespaces that carry a
 * parent, and only then hands the node to the base visitor.
 */
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ZenraRo.FunctionBus.ApiImpl;
    using ZenraRo.FunctionBus.Editing;
    using ZenraRo.FunctionBus.Persistency.Helpers;

    /// <summary>
    /// This visitor traverses the library in order to find and fix structural errors.
    /// </summary>
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        #region Validation logic

        /// <summary>
        /// Determines whether the given interface contains an equivalent method of a service's method.
        /// </summary>
        private bool IsMethodDefined(IFunction serviceMethod, IEditableObjectList<IMethod> interfaceMethods)
        {
            // Linear scan that stops at the first match. For example, a service method "Get" with
            // prototype Id 5 matches an interface method "Get" with Id 5, but not one with Id 6 or
            // one whose name differs.
            foreach (var interfaceMethod in interfaceMethods)
            {
                // The null checks come before the Id comparison so a missing prototype is simply a
                // non-match instead of a dereference. As a result, a method with no prototype is
                // never found and the call returns false.
                if (serviceMethod.Prototype != null && interfaceMethod.Prototype != null
                    && serviceMethod.Prototype.Id == interfaceMethod.Prototype.Id
                    && serviceMethod.Name == interfaceMethod.Name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the given service contains an equivalent method of an interface's method.
        /// </summary>
        private bool IsMethodImplemented(IMethod interfaceMethod, IEditableObjectList<IFunction> serviceMethods)
        {
            // This mirrors IsMethodDefined with the roles swapped and uses the same match rule.
            // For any single pair of methods, both checks therefore agree on whether the two are
            // equivalent.
            foreach (var serviceMethod in serviceMethods)
            {
                if (interfaceMethod.Prototype != null && serviceMethod.Prototype != null
                    && interfaceMethod.Prototype.Id == serviceMethod.Prototype.Id
                    && interfaceMethod.Name == serviceMethod.Name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the given service contains an paramter which is equivalent to an interfaces parameter.
        /// </summary>
        private bool IsPDUImplemented(IMemberPDU interfacePDU, IEditableObjectList<IPDU> servicePDUs)
        {
            // An interface PDU without a definition has no Id to compare, so it counts as
            // unimplemented before the service list is even scanned.
            if (interfacePDU.Definition == null)
            {
                return false;
            }

            foreach (var servicePDU in servicePDUs)
            {
                // The service PDU's type is reached through two DataType levels. Only when the
                // inner one is an IPDUDefinition can the PDU match, so PDUs typed with anything
                // else are skipped.
                if (servicePDU.DataType != null && servicePDU.DataType.DataType != null)
                {
                    var type = servicePDU.DataType.DataType as IPDUDefinition;
                    if (type != null)
                    {
                        // A match needs both the same definition Id and the same name. Two PDUs of
                        // the same definition under different names therefore do not match.
                        if (type.Id == interfacePDU.Definition.Id && servicePDU.Name == interfacePDU.Name)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the given interface contains an equivalent parameter of a services parameter.
        /// </summary>
        private bool IsPDUDefined(IPDU servicePDU, IEditableObjectList<IMemberPDU> interfacePDUs)
        {
            // This applies the same criteria as IsPDUImplemented from the service side. If the
            // service PDU's type is missing or is not a PDU definition, the method returns false
            // without looking at the interface list at all.
            if (servicePDU.DataType != null && servicePDU.DataType.DataType != null)
            {
                var pDUDefinition = servicePDU.DataType.DataType as IPDUDefinition;
                if (pDUDefinition != null)
                {
                    foreach (var interfacePDU in interfacePDUs)
                    {
                        if (interfacePDU.Definition != null && pDUDefinition.Id == interfacePDU.Definition.Id
                             && servicePDU.Name == interfacePDU.Name)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the given service defines a signal which is equivalent to an interface's signal.
        /// </summary>
        private bool IsSignalImplemented(IDataTypeField interfaceSignal, IEditableObjectList<ISignal> serviceSignals)
        {
            // Signals are matched by name alone, with no check of data type. A service signal with
            // the right name but a different type still counts as implemented.
            foreach (var serviceSignal in serviceSignals)
            {
                if (interfaceSignal.Name == serviceSignal.Name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the given interface contains an equivalent signal of a service's signal.
        /// </summary>
        private bool IsSignalDefined(ISignal serviceSignal, IEditableObjectList<IDataTypeField> interfaceSignals)
        {
            // This is the same name-only comparison, run from the service signal's side.
            foreach (var interfaceSignal in interfaceSignals)
            {
                if (serviceSignal.Name == interfaceSignal.Name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the given service contains an fields which is equivalent to an interface's field.
        /// </summary>
        private bool IsFieldImplemented(IDataTypeProperty interfaceField, IEditableObjectList<ICOField> serviceFields)
        {
            // Comparing FirstOrDefault to null here amounts to asking whether any service field
            // has the interface field's name. Types and accessors are not compared.
            return serviceFields.FirstOrDefault(f => f.Name == interfaceField.Name) != null;
        }

        /// <summary>
        /// Determines whether the given interface contains an equivalent field of a services field.
        /// </summary>
        private bool IsFieldDefined(ICOField field, IEditableObjectList<IDataTypeProperty> interfaceFields)
        {
            // This is the name-only counterpart for a service field looked up among the
            // interface's properties.
            return interfaceFields.FirstOrDefault(f => f.Name == field.Name) != null;
        }

        /// <summary>
        /// Adds an field in a service and all its derivates that is equivalent to the fields of an interface.
        /// </summary>
        private void ImplementField(IDataTypeProperty interfaceField, IService service)
        {
            // The new field takes HasDynamicFEPs, IsHidden and Namespace from the service and is
            // marked as a derived provider. Its path is the service path, then the member
            // separator, then the property name.
            var serviceField = GeneralApiModelFactory.CreateCOField();
            serviceField.CommunicationType = COCommunicationType.Broadcast;
            serviceField.HasDynamicFEPs = service.HasDynamicFEPs;
            serviceField.IsHidden = service.IsHidden;
            serviceField.Name = interfaceField.Name;
            serviceField.Namespace = service.Namespace;
            serviceField.ObjectType = COType.Field;
            serviceField.ParentCO = service;
            serviceField.Path = service.Path + PathSeparators.cMemberSeparator + interfaceField.Name;
            serviceField.Property = interfaceField;
            serviceField.UsageType = COUsageType.Provider;
            serviceField.Provider = DefinitionProvider.Derived;
            // The field is attached to its service and given inherited FEPs before any accessor
            // exists. ImplementGetter, ImplementSetter and ImplementNotification copy Path,
            // Namespace, IsHidden and HasDynamicFEPs from this field, so those values must already
            // be set when they run.
            service.Fields.AddElement(serviceField);
            ModelCompletion.InheritFEPs(serviceField);

            // A getter is created only when the property both declares one and supplies a getter
            // prototype. If the flag is set but the prototype is null, no getter is built at all.
            if (interfaceField.HasGetter && interfaceField.GetterPrototype != null)
            {
                this.ImplementGetter(interfaceField, serviceField);
            }

            // The setter follows the same rule: the HasSetter flag alone is not enough without a
            // SetterPrototype.
            if (interfaceField.HasSetter && interfaceField.SetterPrototype != null)
            {
                this.ImplementSetter(interfaceField, serviceField);
            }

            // A notification depends only on the flag, because it needs no prototype; its data
            // type comes straight from the property.
            if (interfaceField.HasNotification)
            {
                this.ImplementNotification(interfaceField, serviceField);
            }
        }

        /// <summary>
        /// Implements an getter in the given service field.
        /// </summary>
        private void ImplementGetter(IDataTypeProperty interfaceField, ICOField coField)
        {
            // The getter gets the fixed getter name, and its path is the field path plus the
            // member separator plus that name. Its prototype is the interface property's getter
            // prototype, which is what the method-matching checks compare by Id.
            var serviceGetter = GeneralApiModelFactory.CreateFunction();
            serviceGetter.CommunicationType = COCommunicationType.Broadcast;
            serviceGetter.HasDynamicFEPs = coField.HasDynamicFEPs;
            serviceGetter.IsHidden = coField.IsHidden;
            serviceGetter.Name = PathSeparators.cFieldGetterName;
            serviceGetter.Namespace = coField.Namespace;
            serviceGetter.ObjectType = COType.Method;
            serviceGetter.ParentCO = coField;
            serviceGetter.Path = coField.Path + PathSeparators.cMemberSeparator + serviceGetter.Name;
            serviceGetter.Prototype = interfaceField.GetterPrototype;
            serviceGetter.Provider = DefinitionProvider.Derived;
            serviceGetter.UsageType = COUsageType.Provider;
            coField.Getter = serviceGetter;
            ModelCompletion.InheritFEPs(serviceGetter);
        }

        /// <summary>
        /// Implements an setter in the given service field.
        /// </summary>
        private void ImplementSetter(IDataTypeProperty interfaceField, ICOField coField)
        {
            // The setter is built the same way as the getter, using the fixed setter name and the
            // interface's setter prototype, and is assigned to the field's Setter slot.
            var serviceSetter = GeneralApiModelFactory.CreateFunction();
            serviceSetter.CommunicationType = COCommunicationType.Broadcast;
            serviceSetter.HasDynamicFEPs = coField.HasDynamicFEPs;
            serviceSetter.IsHidden = coField.IsHidden;
            serviceSetter.Name = PathSeparators.cFieldSetterName;
            serviceSetter.Namespace = coField.Namespace;
            serviceSetter.ObjectType = COType.Method;
            serviceSetter.ParentCO = coField;
            serviceSetter.Path = coField.Path + PathSeparators.cMemberSeparator + serviceSetter.Name;
            serviceSetter.Prototype = interfaceField.SetterPrototype;
            serviceSetter.Provider = DefinitionProvider.Derived;
            serviceSetter.UsageType = COUsageType.Provider;
            coField.Setter = serviceSetter;
            ModelCompletion.InheritFEPs(serviceSetter);
        }

        /// <summary>
        /// Implements an notification signal in the given service field.
        /// </summary>
        private void ImplementNotification(IDataTypeProperty interfaceField, ICOField coField)
        {
            // The notification is a signal rather than a function. It carries the property's
            // DataType instead of a prototype and is stored in the field's Signal slot.
            var serviceNotification = GeneralApiModelFactory.CreateSignal();
            serviceNotification.CommunicationType = COCommunicationType.Broadcast;
            serviceNotification.DataType = interfaceField.DataType;
            serviceNotification.HasDynamicFEPs = coField.HasDynamicFEPs;
            serviceNotification.IsHidden = coField.IsHidden;
            serviceNotification.Name = PathSeparators.cFieldNotificationName;
            serviceNotification.Namespace = coField.Namespace;
            serviceNotification.ObjectType = COType.Signal;
            serviceNotification.ParentCO = coField;
            serviceNotification.Path = coField.Path + PathSeparators.cMemberSeparator + serviceNotification.Name;
            serviceNotification.Provider = DefinitionProvider.Derived;
            serviceNotification.UsageType = COUsageType.Provider;
            coField.Signal = serviceNotification;
            ModelCompletion.InheritFEPs(serviceNotification);
        }
        #endregion

        /// <summary>
        /// Runs once for the library root. The update pass has to finish before any checking
        /// begins, so that later comparisons see refreshed derived objects.
        /// </summary>
        public override void Visit(IFunctionBusLibrary node)
        {
            this.library = node;

            // Update all objects downstream of the library, so that we have the latest data.
            new UpdateDerivablesVisitor(this.providers, this.issues, this.objectFromPath, this.pathFromObject, null).Visit(
                this.library);

            // the parent namespace of a namespace must be set to null
            foreach (var subNs in node.Namespaces)
            {
                // Namespaces listed directly under the library must have a null parent. Each one
                // that has a parent adds a warning, with the library itself as the affected
                // element.
                if (subNs.ParentNamespace != null)
                {
                    this.issues.Add(
                        new ValidationIssue
                            {
                                Severity = SeverityLevel.Warning,
                                Type = IssueType.ImplementationError,
                                Description = string.Format(
                                    "{0}: The parent of the namespace '{1}' is set to '{2}' but should be '{3}'.",
                                    node.ObjectName(),
                                    subNs.Path,
                                    subNs.ParentNamespace != null ? subNs.ParentNamespace.Path : "<null>",
                                    "<null>"),
                                AffectedElements = new List<IFBModelObject> { node },
                                AutoFixes = new List<IAutoFix>
                                                {
                                                    new AutoFix
                                                        {
                                                            // The lambda captures the current namespace from the
                                                            // loop, so each auto-fix clears the parent of its
                                                            // own namespace only. Nothing is changed during
                                                            // validation; the fix runs only when it is applied.
                                                            Action = () => subNs.ParentNamespace = null,
                                                            Description =
                                                                string.Format(
                                                                    "Set the parent namespace of '{0}' to '{1}'.",
                                                                    subNs.Path,
                                                                    "<null>")
                                                        }
                                                }
                            });
                }
            }

            // The node goes to the base visitor only after the update pass and the namespace check
            // have both run.
            base.Visit(node);
        }
    }
}
