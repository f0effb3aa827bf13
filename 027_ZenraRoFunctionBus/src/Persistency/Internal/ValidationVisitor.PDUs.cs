/*
 * Checks PDU definitions, PDU instances and FEP mappings in an editable function bus model and
 * adds a ValidationIssue to the shared issues list for each rule that is broken. Each Visit
 * override first calls the base visitor, then runs its own checks. Many issues carry AutoFix
 * actions; these are closures over the visited nodes and change the model only when someone
 * invokes them later. Definition-level checks cover byte count, signal groups and their signals.
 * Instance-level checks cover data types, initial values, mapped communication objects and whether
 * the PDU's signal groups mirror those of its definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        /// <summary>
        /// Validates a PDU definition: whether its byte count fits its layout flag, and, for each
        /// signal group, its name, layout and the signals it references.
        /// </summary>
        public override void Visit(IPDUDefinition node)
        {
            // The base visitor runs before the definition-specific checks below.
            base.Visit(node);

            //check stuff related to the node's root attributes/properties

            if(node.Bytecount > 0 && !node.HasFixedBinaryLayout)
            {
                // A positive Bytecount only matters for a fixed layout. For example, Bytecount 8
                // with HasFixedBinaryLayout false gives this warning, and the fix resets Bytecount
                // to 0 instead of turning the fixed layout on.
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.InvalidTypeName,
                    Description = $@"{node.ObjectName()}: Bytecount value > 0 is ignored because HasFixedLength is set to false.",
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            Action = () => node.Bytecount = 0,
                            Description = "Leave HasFixedLength false and set Bytecount to 0."
                        }
                    }
                });
            }

            //check stuff wrt signal groups
            foreach (var signalGroup in node.SignalGroups)
            {
                // Group and signal names are compared with ordinal string equality, so "Speed" and
                // "speed" do not clash. When a name clashes, the group's layout and signal checks
                // in the else branch are skipped.
                if (node.Fields.FirstOrDefault(f => f.Name == signalGroup.Name) != null)
                {
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.InvalidName,
                        Description = $@"{ node.ObjectName()}: signal group can't be named '{signalGroup.ObjectName()}' because the PDU already has a signal with that name.",
                        AffectedElements = new List<IFBModelObject>() { node },
                        AutoFixes = new List<IAutoFix>()
                        {
                            new AutoFix()
                            {
                                // The removal runs only when the fix is applied, not while
                                // SignalGroups is being enumerated here.
                                Action = ()=>node.SignalGroups.RemoveElement(signalGroup),
                                Description = "Remove the signal group."
                            }
                        }
                    });
                }
                else
                {
                    // Only a fixed-layout PDU makes demands on its groups. A variable-layout PDU
                    // accepts groups of either kind.
                    if(!signalGroup.HasFixedBinaryLayout && node.HasFixedBinaryLayout)
                    {
                        issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.InvalidName,
                            Description = $@"{ node.ObjectName()}: signal group '{signalGroup.ObjectName()}' must have a fixed binary layout since the PDU has a fixed binary layout.",
                            AffectedElements = new List<IFBModelObject>() { node },
                            AutoFixes = new List<IAutoFix>()
                            {
                                new AutoFix()
                                {
                                    Action = ()=>
                                    {
                                        signalGroup.HasFixedBinaryLayout = true;
                                        // After the flag is set, the visitor runs again on the
                                        // group so that any checks that depend on a fixed layout
                                        // are applied to it. Issues found there are added to the
                                        // same issues list.
                                        this.Visit(signalGroup);
                                    },
                                    Description = "Set fixed binary layout to true."
                                }
                            }
                        });
                    }

                    //check if the signal group refers to signals contained in the PDU,
                    //with equal data types
                    foreach(var signal in signalGroup.Fields)
                    {
                        // Each group member is matched to a PDU signal by name alone. Its data
                        // type is compared afterwards.
                        var pduSignal = node.Fields.FirstOrDefault(s => s.Name == signal.Name);
                        // A reference to a signal the PDU does not contain is an error with an
                        // empty fix list, so no automatic repair is offered.
                        if(pduSignal == null)
                        {
                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.InvalidTypeName,
                                Description = $@"{ node.ObjectName()}: signal group '{signalGroup.ObjectName()}' references a signal '{signal.Name}' which is not contained in the PDU.",
                                AffectedElements = new List<IFBModelObject>() { node },
                                AutoFixes = new List<IAutoFix>()
                                {
                                }
                            });
                        }
                        else
                        {
                            // The signal exists under the same name but its type differs by
                            // IsEqualType. This is also reported without a fix.
                            if (!pduSignal.DataType.IsEqualType(signal.DataType))
                            {
                                issues.Add(new ValidationIssue()
                                {
                                    Severity = SeverityLevel.Error,
                                    Type = IssueType.InvalidTypeName,
                                    Description = $@"{ node.ObjectName()}: signal group '{signalGroup.ObjectName()}' references a signal '{signal.Name}', but the PDU signal has a different data type.",
                                    AffectedElements = new List<IFBModelObject>() { node },
                                    AutoFixes = new List<IAutoFix>()
                                    {
                                    }
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates a PDU instance against its definition. The checks cover data type settings,
        /// duplicate initial values, the kind, communication type and layout of each mapped object,
        /// and whether the signal groups match the definition's in both directions.
        /// </summary>
        public override void Visit(IPDU node)
        {
            // The base visitor runs before the instance checks.
            base.Visit(node);

            //rule: the type of a PDU must be defined inside the PDUDefinition 
            var definition = node.DataType?.DataType as IPDUDefinition;
            // A null here means either that node.DataType is null or that its DataType is not an
            // IPDUDefinition.
            if(definition == null)
            {
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.InvalidTypeName,
                    Description = $@"{node.ObjectName()}: PDU doesn't have a PDUDefinition.",
                    AffectedElements = new List<IFBModelObject>() { node },
                });
                // Every later rule dereferences node.DataType or definition, so validation of this
                // PDU stops after this error.
                return;
            }

            //rule: RawValueDataType must be null for PDU element
            if (node.DataType.RawValueDataType != null)
            {
                // The fix clears the raw type on the PDU's data type object, which is the element
                // this issue names as affected.
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.InvalidName,
                    Description = $@"{node.ObjectName()}: RawValueDataType not meaningful for a PDU and should thus be null.",
                    AffectedElements = new List<IFBModelObject>() { node.DataType },
                    AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            Action = ()=>node.DataType.RawValueDataType = null,
                            Description = "Set RawValueDataType to null."
                        }
                    }
                });
            }

            //rule: PhysValueDataType and DataType of the PDU element must be the same
            if ((node.DataType.PhysValueDataType != node.DataType.DataType))
            {
                // The check uses != rather than IsEqualType. The fix copies DataType into
                // PhysValueDataType so the two fields hold the same value.
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.InvalidName,
                    Description = $@"{node.ObjectName()}: PhysValueDataType of a PDU should equal its implementation DataType.",
                    AffectedElements = new List<IFBModelObject>() { node.DataType },
                    AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            Action = ()=>node.DataType.PhysValueDataType = node.DataType.DataType,
                            Description = "Set PhysValueDataType of the PDU to its implementation DataType."
                        }
                    }
                });
            }

            //rule: if InitialValues is defined, it must not have duplicates in entries
            if (node.InitialValues != null)
            {
                // Entries are grouped by MemberPath and only groups with more than one entry are
                // kept. For example, three entries with MemberPath "A.B" produce one group with
                // Count 3.
                var groupsWithDuplicatedItems = node.InitialValues
                    .ToEnumerable()
                    .GroupBy(v => v.MemberPath)
                    .Where(g => g.Count() > 1);
                // Each duplicated path gives one error that lists every duplicate entry as
                // affected.
                foreach (var group in groupsWithDuplicatedItems)
                {
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.InvalidTypeName,
                        Description = $@"{node.ObjectName()}: PDU defines {group.Count()} InitialValues for MemberPath '{group.Key}', but only one is allowed.",
                        AffectedElements = group.ToList<IFBModelObject>()
                    });
                }

                // The initial values are still visited when duplicates were found.
                VisitInitialValues(node.InitialValues, node);
            }

            // Local helper shared by two rules. It removes the mapping from the signal's
            // PDUMappings, when the object is a signal, and from this PDU's MappedCOs, so neither
            // side keeps a dangling reference.
            AutoFix AutoFixRemoveMapping(ICOPDUMapping mapping) => new AutoFix()
            {
                Action = () =>
                {
                    (mapping.CommunicationObject as Editing.ISignal)?.PDUMappings.RemoveElement(mapping);
                    node.MappedCOs.RemoveElement(mapping);
                },
                Description = "Remove the problematic mapping."
            };

            //rule: mapped signals to this PDU must have the same CommunicationType as this PDU if it is binding-only,
            //otherwise COCommunicationType.Bus
            foreach (var mapping in node.MappedCOs)
            {
                // Only Editing.ISignal objects may be mapped. Any other communication object gets
                // an error and a removal fix.
                if (!(mapping.CommunicationObject is Editing.ISignal))
                {
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.InvalidMapping,
                        Description = $@"{mapping.CommunicationObject.ObjectName()}" + string.Format(": Currently only signals can be mapped to PDUs; got a CO of type '{0}'.", mapping.CommunicationObject.ObjectType.ToString()),
                        AffectedElements = new List<IFBModelObject>() { node, mapping.CommunicationObject },
                        AutoFixes = new List<IAutoFix>()
                        {
                            AutoFixRemoveMapping(mapping)
                        }
                    });
                    // Skips the communication type and layout checks for a mapping whose object is
                    // not a signal.
                    continue;
                }

                // A binding-only PDU requires its own CommunicationType on every mapped signal.
                // Any other PDU requires Bus. For example, a PDU that is not binding-only and has
                // a signal of any other type gets this warning.
                var neededCommunicationType = node.IsBindingOnly ? node.CommunicationType : COCommunicationType.Bus;
                if (mapping.CommunicationObject.CommunicationType != neededCommunicationType)
                {
                    // The message reads the PDU path and type through mapping.PDU, while the fix
                    // writes the needed type to the signal.
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.InvalidMapping,
                        Description = $@"{mapping.CommunicationObject.ObjectName()}" + string.Format(": CommunicationType of PDU '{0}' ({2}) and mapped signal '{1}' ({3}) do not match.", mapping.PDU.Path, mapping.CommunicationObject.Path, mapping.PDU.CommunicationType.ToString(), mapping.CommunicationObject.CommunicationType.ToString()),
                        AffectedElements = new List<IFBModelObject>() { node, mapping.CommunicationObject },
                        AutoFixes = new List<IAutoFix>()
                        {
                            new AutoFix()
                            {
                                // neededCommunicationType is a local declared inside the loop
                                // body, so each fix keeps the value computed for its own mapping.
                                Action = () => mapping.CommunicationObject.CommunicationType = neededCommunicationType,
                                Description = string.Format("Set communication type of mapped signal to {0}", neededCommunicationType)
                            }
                        }
                    });
                }
                // The null check below guards the layout rule against objects that this cast does
                // not match.
                var communicationObject = mapping.CommunicationObject as ISignal;
                // A variable-length signal is only a problem when the PDU's definition has a fixed
                // binary layout.
                if (definition.HasFixedBinaryLayout && communicationObject != null)
                {
                    var dataType = communicationObject.DataType;
                    // The raw value type is checked when one is set. Otherwise the signal's
                    // implementation DataType is checked.
                    var rawDataType = dataType.RawValueDataType != null ? dataType.RawValueDataType : dataType.DataType;
                    if (!rawDataType.HasFixedBinaryLayout)
                    {
                        // The error offers the shared removal fix. Changing the signal's type is
                        // not offered.
                        issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.InvalidName,
                            Description = $@"{mapping.CommunicationObject.ObjectName()}: cannot be mapped to {node.ObjectName()} because data type length is variable but PDU has fixed binary layout.",
                            AffectedElements = new List<IFBModelObject>() { node, mapping.CommunicationObject },
                            AutoFixes = new List<IAutoFix>() {
                                AutoFixRemoveMapping(mapping)
                            }
                        });
                    }
                }
            }
            
            //rule: the existence of all signal group definitions must be mirrored in the PDU itself by
            //a similarly named element in SignalGroups,
            //and vice versa the PDU may not contain surplus SignalGroup elements
            foreach (var groupDef in definition.SignalGroups)
            {
                // Definition groups are matched to instance groups by name only.
                var groupInstance = node.SignalGroups.FirstOrDefault(g => g.Name == groupDef.Name);
                if(groupInstance == null)
                {
                    // A missing group is reported only as Info, and the fix creates it.
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Info,
                        Type = IssueType.InvalidTypeName,
                        Description = $@"{node.ObjectName()}: signal group '{groupDef.Name}' is not contained in the PDU.",
                        AffectedElements = new List<IFBModelObject>() { node },
                        AutoFixes = new List<IAutoFix>()
                        {
                            new AutoFix()
                            {
                                Action = () =>
                                {
                                    // The new group is linked both ways, to its definition and to
                                    // this PDU. Its Path extends the PDU's path, so "Net.Pdu1"
                                    // plus group "Status" becomes "Net.Pdu1.Status".
                                    var newGroup = GeneralApiModelFactory.CreateSignalGroup();
                                    newGroup.Name = groupDef.Name;
                                    newGroup.Definition = groupDef;
                                    newGroup.Path = node.Path + "." + groupDef.Name;
                                    newGroup.PDU = node;
                                    node.SignalGroups.AddElement(newGroup);
                                },
                                Description = "Add signal group to the PDU"
                            }
                        }
                    });
                }
            }

            // The reverse direction: surplus groups are found by a null Definition, not by looking
            // up their names in the definition.
            foreach(var signalGroup in node.SignalGroups)
            {
                if(signalGroup.Definition == null)
                {
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.InvalidMapping,
                        Description = $@"{node.ObjectName()}: signal group '{signalGroup.ObjectName()}' is not contained in the PDU definition.",
                        AffectedElements = new List<IFBModelObject>() { node },
                        AutoFixes = new List<IAutoFix>()
                        {
                            new AutoFix()
                            {
                                Action = () =>
                                {
                                    // The fix removes the surplus group from the PDU and does not
                                    // add a matching definition.
                                    node.SignalGroups.RemoveElement(signalGroup);
                                },
                                Description = "Remove surplus signal group"
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Returns the first mapping whose DataTypeField is the same reference as interfaceSignal,
        /// or null if there is none.
        /// </summary>
        private ICOPDUMapping GetMapping(IDataTypeField interfaceSignal, IEditableList<ICOPDUMapping> pduMappings, uint offset, uint index)
        {
            return pduMappings.FirstOrDefault((ICOPDUMapping mapping) =>
            {
                return mapping.DataTypeField == interfaceSignal;
            });
        }

        /// <summary>
        /// Reports an FEP mapping whose FirstFEP or SecondFEP is null.
        /// </summary>
        public override void Visit(IFEPMapping node)
        {
            base.Visit(node);
            // One error covers the case where either FEP is null or both are. No fix is offered.
            if(node.FirstFEP == null || node.SecondFEP == null)
            {
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.InvalidTypeName,
                    Description = $@"{node.ObjectName()}: both FEPs must be defined in a FEP mapping",
                    AffectedElements = new List<IFBModelObject>() { node },
                });
            }
        }
    }
}
