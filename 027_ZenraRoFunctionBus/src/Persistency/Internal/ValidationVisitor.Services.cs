/*
 * Checks one service node of a library model against the interface it names and against itself,
 * and appends a ValidationIssue to the shared issues list for each mismatch it finds. The visitor
 * override first lets the base class visit the node. If the interface is missing or not of
 * interface type, it reports an error and skips the comparison. Otherwise it compares the service
 * with the interface in both directions for four member kinds: methods, PDUs, interface fields
 * against service events, and interface properties against service fields. It then reports
 * duplicate names within methods, events and fields, and ends with the FEP name check. Most issues
 * carry an AutoFix whose action edits the model only when invoked.
 */
#region Using statements

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency.Internal;


#endregion


// ReSharper disable CheckNamespace
namespace ZenraRo.FunctionBus.Persistency.Internal
// ReSharper restore CheckNamespace
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Visits every node of a given library and checks the functional structure.
    /// </summary>
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        #region Public method

        /// <summary>
        /// Visits the given service node in the functional structure and triggers all the tests that are appropriate for
        /// this element type.
        /// </summary>
        /// <param name="node">The service node.</param>
        public override void Visit(IService node)
        {
            // The base visit runs before any check on this node, so whatever it does happens
            // before this node's issues are appended to the list.
            base.Visit(node);
            // A missing interface is an Error and the only interface issue for this node. The
            // member comparisons below are skipped, but the duplicate-name checks and the FEP
            // check after them still run.
            if (node.Interface == null)
            {
                issues.Add(new ValidationIssue
                           {
                               Severity = SeverityLevel.Error,
                               Type = IssueType.NotImplemented,
                               Description = node.ObjectName() + ": Interface is not set.",
                               AffectedElements = new List<IFBModelObject> { node }
                           });
            }
            // Everything inside this block compares the service with its interface, so it is
            // reached only when an interface is assigned.
            if (node.Interface != null)
            {
                // If the assigned type is not ClassType.Interface, the node gets a NotInterface
                // error and none of the eight member comparisons run. An interface with no members
                // of a kind produces no issues for that kind.
                if (node.Interface == null || node.Interface.Type != ClassType.Interface)
                {
                    issues.Add(new ValidationIssue
                               {
                                   Severity = SeverityLevel.Error,
                                   Type = IssueType.NotInterface,
                                   Description = node.ObjectName() + ": data type is not an interface.",
                                   AffectedElements = new List<IFBModelObject> { node }
                               });
                }
                else
                {
                    // Check if methods are implemented correctly.
                    foreach (var interfaceMethod in node.Interface.Methods)
                    {
                        // Only interface methods with a non-null Prototype are checked. A method
                        // without a prototype is never reported as missing and never gets an
                        // auto-fix.
                        if (interfaceMethod.Prototype != null)
                        {
                            // IsMethodImplemented decides how an interface method is matched
                            // against the service's methods. This branch only acts on its false
                            // result, which is reported as Info rather than as an error.
                            if (!IsMethodImplemented(interfaceMethod, node.Methods))
                            {
                                // impl is another reference to the same service node. Both the
                                // issue and the fix action below use it, so the new method is
                                // added to this node.
                                var impl = node;
                                issues.Add(new ValidationIssue
                                           {
                                               Severity = SeverityLevel.Info,
                                               Type = IssueType.NotImplemented,
                                               Description = impl.ObjectName() + ": " + interfaceMethod.ObjectName() +
                                                             " is not implemented.",
                                               AffectedElements = new List<IFBModelObject> { impl },
                                               AutoFixes = new List<IAutoFix>
                                                           {
                                                               new AutoFix
                                                               {
                                                                   // Building the issue does not change the model. The
                                                                   // lambda runs only if the fix is invoked, and it
                                                                   // then works on whatever state node and
                                                                   // interfaceMethod are in at that time.
                                                                   Action = () =>
                                                                            {
                                                                                // The new function takes its Name and Prototype from
                                                                                // the interface method, so a later run of
                                                                                // IsMethodImplemented can match it. Provider is User
                                                                                // and its parent is this service.
                                                                                var newEvent =
                                                                                    GeneralApiModelFactory.CreateFunction()
                                                                                        ;
                                                                                newEvent.Name = interfaceMethod.Name;
                                                                                // The created method gets COCommunicationType.Signal
                                                                                // as a fixed value, and ObjectType Service and
                                                                                // UsageType Both. None of these are copied from the
                                                                                // service or the interface method.
                                                                                newEvent.CommunicationType =
                                                                                    COCommunicationType.Signal;
                                                                                newEvent.ParentCO = impl;
                                                                                newEvent.Provider =
                                                                                    DefinitionProvider.User;
                                                                                newEvent.Prototype =
                                                                                    interfaceMethod.Prototype;
                                                                                newEvent.ObjectType = COType.Service;
                                                                                newEvent.UsageType = COUsageType.Both;
                                                                                // A fresh bindings object is created and pointed
                                                                                // back at the new function. The function and its
                                                                                // bindings therefore refer to each other before the
                                                                                // function is added to the service.
                                                                                newEvent.Bindings =
                                                                                    GeneralApiModelFactory.CreateBindings();
                                                                                // The back-reference is set right after the bindings
                                                                                // are created, so the bindings never point at a
                                                                                // different communication object.
                                                                                newEvent.Bindings.CommunicationObject =
                                                                                    newEvent;
                                                                                // The member path is built only when the service has
                                                                                // a non-empty path. For a service path "S" and a
                                                                                // method named "m" it becomes "S", then
                                                                                // cMemberSeparator, then "m". With an empty service
                                                                                // path, Path is left as the factory set it.
                                                                                if (impl.Path != string.Empty)
                                                                                {
                                                                                    newEvent.Path = impl.Path + PathSeparators.cMemberSeparator +
                                                                                                    newEvent.Name;
                                                                                }
                                                                                // The element is added only after all its
                                                                                // properties, bindings and path are set, so it is
                                                                                // complete when it enters the service's Methods
                                                                                // collection.
                                                                                impl.Methods.AddElement(newEvent);
                                                                            },
                                                                   Description =
                                                                       "Add method '" + interfaceMethod.Name +
                                                                       "'."
                                                               }
                                                           }
                                           });
                            }
                        }
                    }

                    // Check if methods are defined in the interface.
                    foreach (IFunction serviceMethod in node.Methods)
                    {
                        // The reverse check uses the same Prototype filter. A service method
                        // without a prototype is never reported as surplus, which matches the skip
                        // in the forward loop.
                        if (serviceMethod.Prototype != null)
                        {
                            // A service method that IsMethodDefined cannot find among the
                            // interface methods is a Warning, one level above a missing
                            // implementation.
                            if (!IsMethodDefined(serviceMethod, node.Interface.Methods))
                            {
                                issues.Add(new ValidationIssue
                                           {
                                               Severity = SeverityLevel.Warning,
                                               Type = IssueType.NotDefined,
                                               Description = node.ObjectName() + ": " + serviceMethod.ObjectName() +
                                                             " is not defined in the corresponding interface.",
                                               AffectedElements = new List<IFBModelObject> { node },
                                               AutoFixes = new List<IAutoFix>
                                                           {
                                                               new AutoFix
                                                               {
                                                                   // The fix only takes the surplus method out of
                                                                   // node.Methods. Unlike the duplicate-method fix
                                                                   // further down, it does not touch the method's
                                                                   // namespace, FEPs or ports.
                                                                   Action =
                                                                       () =>
                                                                       node.Methods.RemoveElement(serviceMethod),
                                                                   Description = "Remove surplus method"
                                                               }
                                                           }
                                           });
                            }
                        }

                    }

                    
                    // Check if pdus are implemented correctly.
                    foreach (var interfacePDU in node.Interface.PDUs)
                    {
                        // PDUs are compared with no prototype or null filter. Each interface PDU
                        // that IsPDUImplemented rejects produces its own Info issue.
                        if (!IsPDUImplemented(interfacePDU, node.PDUs))
                        {
                            var impl = node;
                            issues.Add(new ValidationIssue
                                       {
                                           Severity = SeverityLevel.Info,
                                           Type = IssueType.NotImplemented,
                                           Description = impl.ObjectName() + ": " + interfacePDU.ObjectName() +
                                                         " is not implemented.",
                                           AffectedElements = new List<IFBModelObject> { impl },
                                           AutoFixes = new List<IAutoFix>
                                                       {
                                                           new AutoFix
                                                           {
                                                               // As with methods, the PDU is built only when the
                                                               // action is invoked. Its Name comes from the
                                                               // interface PDU; CommunicationType, HasDynamicFEPs
                                                               // and IsHidden come from the service itself.
                                                               Action = () =>
                                                                        {
                                                                            var newPDU =
                                                                                GeneralApiModelFactory
                                                                                    .CreatePDU();
                                                                            newPDU.Name = interfacePDU.Name;
                                                                            newPDU.CommunicationType =
                                                                                impl.CommunicationType;
                                                                            newPDU.ParentCO = impl;
                                                                            newPDU.Provider = DefinitionProvider.User;
                                                                            // The PDU's data type is a new semantic data type
                                                                            // object that wraps the interface PDU's definition
                                                                            // rather than reusing an existing wrapper.
                                                                            newPDU.DataType =
                                                                                GeneralApiModelFactory
                                                                                    .CreateSemanticDataType();
                                                                            // The definition is cast to IDataType. If it holds a
                                                                            // value of some other type, the cast throws
                                                                            // InvalidCastException and the PDU is never added.
                                                                            newPDU.DataType.DataType =
                                                                                (IDataType) interfacePDU.Definition;
                                                                            // These flags are copied from the service, while
                                                                            // IsBindingOnly is always false and ObjectType is
                                                                            // PDU. So a generated PDU is never binding-only,
                                                                            // whatever the service's own setting.
                                                                            newPDU.HasDynamicFEPs = impl.HasDynamicFEPs;
                                                                            newPDU.IsBindingOnly = false;
                                                                            newPDU.IsHidden = impl.IsHidden;
                                                                            newPDU.ObjectType = COType.PDU;
                                                                            newPDU.UsageType = COUsageType.Both;
                                                                            newPDU.Bindings =
                                                                                GeneralApiModelFactory
                                                                                    .CreateBindings();
                                                                            newPDU.Bindings.CommunicationObject = newPDU;
                                                                            // Path follows the same rule as for methods: service
                                                                            // path, then member separator, then the PDU name,
                                                                            // and only when the service path is not empty.
                                                                            if (impl.Path != string.Empty)
                                                                            {
                                                                                newPDU.Path =
                                                                                    impl.Path + PathSeparators.cMemberSeparator +
                                                                                    newPDU.Name;
                                                                            }
                                                                            // The PDU goes into the service's PDUs collection
                                                                            // only after its data type, bindings and path are
                                                                            // set.
                                                                            impl.PDUs.AddElement(newPDU);
                                                                        },
                                                               Description =
                                                                   "Add method '" + interfacePDU.Name + "'."
                                                           }
                                                       }
                                       });
                        }
                    }

                    // Check if pdus are defined in the interface.
                    foreach (var servicePDU in node.PDUs)
                    {
                        // Each service PDU that IsPDUDefined cannot find in the interface's PDUs
                        // is a Warning. Its fix removes that one PDU object.
                        if (!IsPDUDefined(servicePDU, node.Interface.PDUs))
                        {
                            issues.Add(new ValidationIssue
                                       {
                                           Severity = SeverityLevel.Warning,
                                           Type = IssueType.NotDefined,
                                           Description = node.ObjectName() + ": " + servicePDU.ObjectName() +
                                                         " is not defined in the corresponding interface.",
                                           AffectedElements = new List<IFBModelObject> { node },
                                           AutoFixes = new List<IAutoFix>
                                                       {
                                                           new AutoFix
                                                           {
                                                               // The fix only removes the PDU from node.PDUs. The
                                                               // PDU object and anything else that refers to it are
                                                               // left as they are.
                                                               Action =
                                                                   () =>
                                                                   node.PDUs.RemoveElement(servicePDU),
                                                               Description = "Remove surplus pdu"
                                                           }
                                                       }
                                       });
                        }

                    }



                    // Check if signals are implemented correctly.
                    foreach (var interfaceSignal in node.Interface.Fields)
                    {
                        // The interface's Fields are matched against the service's Events. A field
                        // declared on the interface is implemented by an event (signal) on the
                        // service, not by a service field.
                        if (!IsSignalImplemented(interfaceSignal, node.Events))
                        {
                            var impl = node;
                            issues.Add(new ValidationIssue
                                       {
                                           Severity = SeverityLevel.Info,
                                           Type = IssueType.NotImplemented,
                                           Description = impl.ObjectName() + ": " + interfaceSignal.ObjectName() +
                                                         " is not implemented.",
                                           AffectedElements = new List<IFBModelObject> { impl },
                                           AutoFixes = new List<IAutoFix>
                                                       {
                                                           new AutoFix
                                                           {
                                                               // The generated signal copies Name, Comment and
                                                               // DataType from the interface field and takes its
                                                               // Namespace from the service. Its communication type
                                                               // is Signal and its object type is Event.
                                                               Action = () =>
                                                                        {
                                                                            var newEvent =
                                                                                GeneralApiModelFactory.CreateSignal();
                                                                            newEvent.Name = interfaceSignal.Name;
                                                                            // Comment is copied for signals only. The method and
                                                                            // PDU fixes above do not carry comments over.
                                                                            newEvent.Comment = interfaceSignal.Comment;
                                                                            newEvent.CommunicationType =
                                                                                COCommunicationType.Signal;
                                                                            newEvent.Provider =
                                                                                DefinitionProvider.User;
                                                                            // DataType is assigned directly from the interface
                                                                            // field, so the signal and the interface field then
                                                                            // hold the same data type reference.
                                                                            newEvent.DataType =
                                                                                interfaceSignal.DataType;
                                                                            newEvent.Namespace = impl.Namespace;
                                                                            newEvent.ObjectType = COType.Event;
                                                                            newEvent.UsageType = COUsageType.Both;
                                                                            newEvent.Bindings =
                                                                                GeneralApiModelFactory.CreateBindings();
                                                                            newEvent.Bindings.CommunicationObject =
                                                                                newEvent;
                                                                            // Same path rule as above: service path, member
                                                                            // separator, then signal name, only when the service
                                                                            // path is not empty.
                                                                            if (impl.Path != string.Empty)
                                                                            {
                                                                                newEvent.Path = impl.Path + PathSeparators.cMemberSeparator +
                                                                                    newEvent.Name;
                                                                            }
                                                                            // The finished signal is added to the service's
                                                                            // Events collection, the same collection the reverse
                                                                            // check below walks.
                                                                            impl.Events.AddElement(newEvent);
                                                                        },
                                                               Description =
                                                                   "Add event '" + interfaceSignal.Name + "'."
                                                           }
                                                       }
                                       });
                        }


                    }

                    // Check if signals are defined in the interface.
                    foreach (ISignal serviceSignal in node.Events)
                    {
                        // Each service event that IsSignalDefined cannot find among the interface
                        // fields is reported as surplus with a Warning.
                        if (!IsSignalDefined(serviceSignal, node.Interface.Fields))
                        {
                            issues.Add(new ValidationIssue
                                       {
                                           Severity = SeverityLevel.Warning,
                                           Type = IssueType.NotDefined,
                                           Description = node.ObjectName() + ": " + serviceSignal.ObjectName() +
                                                         " is not defined in the corresponding interface.",
                                           AffectedElements = new List<IFBModelObject> { node },

                                           AutoFixes = new List<IAutoFix>
                                                       {
                                                           new AutoFix
                                                           {
                                                               // The fix removes only this event from node.Events
                                                               // and changes nothing else on the event.
                                                               Action =
                                                                   () =>
                                                                   node.Events.RemoveElement(serviceSignal),
                                                               Description = "Remove surplus event"
                                                           }
                                                       }
                                       });
                        }

                    }

                    // Check if dataFields are implemented correctly.
                    foreach (var interfaceField in node.Interface.Properties)
                    {
                        // The interface's Properties are matched against the service's Fields. A
                        // missing field is reported as Info.
                        if (!IsFieldImplemented(interfaceField, node.Fields))
                        {
                            issues.Add(new ValidationIssue
                                       {
                                           Severity = SeverityLevel.Info,
                                           Type = IssueType.NotImplemented,
                                           Description = node.ObjectName() + ": " + interfaceField.ObjectName() +
                                                         " is not implemented.",
                                           AffectedElements = new List<IFBModelObject> { node },
                                           AutoFixes = new List<IAutoFix>
                                                       {
                                                           new AutoFix
                                                           {
                                                               // Unlike the other add-fixes, the field is not built
                                                               // inline. ImplementField receives the interface
                                                               // property and the service and does the
                                                               // construction.
                                                               Action = () => ImplementField(interfaceField, node),
                                                               Description =
                                                                   "Add field '" + interfaceField.Name + "'."
                                                           }
                                                       }
                                       });
                        }
                    }

                    // Check if dataFields are defined in the interface.
                    foreach (var serviceField in node.Fields)
                    {
                        // Each service field that IsFieldDefined cannot find among the interface
                        // properties is a Warning. This check runs only when the interface is
                        // valid.
                        if (!IsFieldDefined(serviceField, node.Interface.Properties))
                        {
                            issues.Add(new ValidationIssue
                                       {
                                           Severity = SeverityLevel.Warning,
                                           Type = IssueType.NotDefined,
                                           Description = node.ObjectName() + ": " + serviceField.ObjectName() +
                                                         " is not defined in the corresponding interface.",
                                           AffectedElements = new List<IFBModelObject> { node },
                                           AutoFixes = new List<IAutoFix>
                                                       {
                                                           new AutoFix
                                                           {
                                                               // The fix removes this one field from node.Fields
                                                               // and does nothing else.
                                                               Action =
                                                                   () =>
                                                                   node.Fields.RemoveElement(serviceField),
                                                               Description = "Remove surplus field"
                                                           }
                                                       }
                                       });
                        }
                    }
                }
            }

            // Check for duplicates.
            var duplicateMethodsGroups = from x in node.Methods where x.Name != null group x by x.Name;
            // The duplicate checks run whether or not the interface checks ran. Methods with a
            // null Name are left out of the grouping, so they are never counted as duplicates of
            // each other.
            foreach (IGrouping<string, IFunction> duplicateGroup in duplicateMethodsGroups)
            {
                string methodName = duplicateGroup.Key;
                int numberOfMethods = duplicateGroup.Count();
                // Only groups with two or more members are reported, one issue per repeated name.
                // The format string puts the count in slot 2 and the name in slot 1. For example,
                // three methods named "Get" on a node named "Svc" give "Svc: The communication
                // object contains 3 methods with the same name 'Get'."
                if (numberOfMethods > 1)
                {
                    // The group is copied into a list when the issue is created. The fix then
                    // indexes this snapshot, and removing elements from node.Methods while it runs
                    // does not change the snapshot.
                    var methods = new List<IFunction>();
                    methods.AddRange(duplicateGroup.ToList());
                    issues.Add(new ValidationIssue
                               {
                                   Severity = SeverityLevel.Warning,
                                   Type = IssueType.NotDefined,
                                   Description =
                                       string.Format(
                                           "{0}: The communication object contains {2} methods with the same name '{1}'.",
                                           node.ObjectName(), methodName, numberOfMethods),
                                   AffectedElements = new List<IFBModelObject> { node },
                                   AutoFixes = new List<IAutoFix>
                                               {
                                                   new AutoFix
                                                   {
                                                       // The fix keeps methods[0] and removes each later
                                                       // entry. It first removes the entry from the
                                                       // service, then from its namespace if it has one,
                                                       // and then clears the entry's FEPs and ports.
                                                       Action =
                                                           () =>
                                                           {
                                                               // The loop starts at 1 and runs to the count found
                                                               // at validation time. With numberOfMethods 3 it
                                                               // removes methods[1] and methods[2] and keeps
                                                               // methods[0].
                                                               for (int i = 1; i < numberOfMethods; i++)
                                                               {
                                                                   // Remove from CO
                                                                   node.Methods.RemoveElement(methods[i]);
                                                                   // Remove CO from its namespace
                                                                   if (methods[i].Namespace != null)
                                                                   {
                                                                       // The namespace step runs only when the removed
                                                                       // method has a non-null Namespace, so a method with
                                                                       // no namespace is just taken out of the service.
                                                                       methods[i].Namespace.CommunicationObjects.
                                                                           RemoveElement(methods[i]);
                                                                   }
                                                                   // Remove all Bindings
                                                                   methods[i].SourceFEPs.Clear();
                                                                   // Both source and target FEPs and ports are cleared
                                                                   // on the removed duplicate, so the removed method
                                                                   // keeps none of its FEPs or ports.
                                                                   methods[i].TargetFEPs.Clear();
                                                                   methods[i].SourcePorts.Clear();
                                                                   methods[i].TargetPorts.Clear();
                                                               }
                                                           },
                                                       Description = "Removing duplicate methods."
                                                   }
                                               }
                               });
                    
                }
            }
            
            // Check for duplicates.
            var duplicateSignalsGroups = from x in node.Events where x.Name != null group x by x.Name;
            // Events are grouped by name in the same way. Null-named events are left out and each
            // repeated name yields one Warning.
            foreach (var duplicateGroup in duplicateSignalsGroups)
            {
                string signalName = duplicateGroup.Key;
                int numberOfSignals = duplicateGroup.Count();
                if (numberOfSignals > 1)
                {
                    // The events are copied into a list when the issue is created, so the fix's
                    // indices refer to the group as it was then.
                    var events = new List<ISignal>();
                    events.AddRange(duplicateGroup.ToList());
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.NotDefined,
                        Description =
                            string.Format(
                                "{0}: The communication object contains {2} events with the same name '{1}'.",
                                node.ObjectName(), signalName, numberOfSignals),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                                   {
                                       new AutoFix
                                       {
                                           // Unlike the method fix, this fix only removes the
                                           // extra events from node.Events. Namespace membership,
                                           // FEPs and ports are not touched.
                                           Action =
                                               () =>
                                               {
                                                   // The loop keeps events[0] and removes indices 1
                                                   // through numberOfSignals minus 1. For two events
                                                   // named "Tick", only events[1] is removed.
                                                   for (int i = 1; i < numberOfSignals; i++)
                                                   {
                                                       // Remove from CO
                                                       node.Events.RemoveElement(events[i]);
                                                   }
                                               },
                                           Description = "Removing duplicate events."
                                       }
                                   }
                    });

                }
            }
            
            // Check for duplicates.
            var duplicateDataFieldsGroups = from x in node.Fields where x.Name != null group x by x.Name;
            // Service fields are grouped by name in the same way. The reused variable names
            // signalName and numberOfSignals hold the field name and the field count here.
            foreach (var duplicateGroup in duplicateDataFieldsGroups)
            {
                string signalName = duplicateGroup.Key;
                int numberOfSignals = duplicateGroup.Count();
                if (numberOfSignals > 1)
                {
                    // As with methods and events, the fields are copied into a list so the fix can
                    // index them after the issue is created.
                    var fields = new List<ICOField>();
                    fields.AddRange(duplicateGroup.ToList());
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.NotDefined,
                        Description =
                            string.Format(
                                "{0}: The communication object contains {2} fields with the same name '{1}'.",
                                node.ObjectName(), signalName, numberOfSignals),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                                   {
                                       new AutoFix
                                       {
                                           // The fix only removes the extra fields from
                                           // node.Fields, keeping fields[0].
                                           Action =
                                               () =>
                                               {
                                                   for (int i = 1; i < numberOfSignals; i++)
                                                   {
                                                       // Remove from CO
                                                       node.Fields.RemoveElement(fields[i]);
                                                   }
                                               },
                                           Description = "Removing duplicate fields."
                                       }
                                   }
                    });

                }
            }
            // The FEP name check runs last, after every interface and duplicate check, and on
            // every service node whatever issues were found before.
            CheckUniqueNamesOfFEPs(node);
        }

        #endregion

    }
}
