/*
 * Validates one signal of a function-bus model and records each problem it finds as a
 * ValidationIssue in the visitor's shared issue list. Most issues carry AutoFix actions: closures
 * over the signal, and sometimes over a mapping or binding, that run only when a fix is applied
 * and not during validation. Visit runs the base visit first and then checks, in order: object
 * type, data type and raw data type, the link between usage type, communication type and PDU
 * binding, initial values, PDU mappings and FEP mappings. IsSignalDefined supports the PDU mapping
 * check by testing whether a mapping's field belongs to the PDU definition's field list.
 */
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        /// <summary>
        /// Every check runs on each visit, so one signal can add several issues at once. Nothing
        /// stops early except the data type block, which is skipped when DataType is null.
        /// </summary>
        public override void Visit(ISignal node)
        {
            // Runs the base visitor's handling before this override adds any signal-specific
            // issues.
            base.Visit(node);

            // A node reached through this signal visit must report COType.Signal. Any other value
            // is an error whose fix just overwrites the type.
            if (node.ObjectType != COType.Signal)
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Reference,
                    Description = node.ObjectName() + ": Wrong ObjectType for CO of type signal.",
                    AffectedElements = new List<IFBModelObject>(new[] { node }),
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        { 
                            // The lambda captures the node and runs only when the fix is applied,
                            // so validation itself never changes the model.
                            Action =    () =>
                                        {
                                            node.ObjectType = COType.Signal;
                                        },
                            Description = "Set ObjectType to Signal",
                        },
                    }
                });
            }

            // A missing DataType is only a warning with no fix, and the else branch is skipped
            // because every check in it dereferences node.DataType.
            if (node.DataType == null)
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.MissingDefault,
                    Description = node.ObjectName() + ": DataType is missing.",
                    AffectedElements = new List<IFBModelObject>(new[] { node }),
                });
            }
            else
            {
                // Struct, Union and PDU are always rejected, Unknown only when it has a fixed
                // binary layout, and Enum only for non-physical signals. Every other tag passes
                // without an issue.
                switch (node.DataType.DataType.TypeTag)
                {
                    case DataTypeType.Struct:
                    case DataTypeType.Union:
                    case DataTypeType.PDU:
                        // All three rejected composite tags share one error and one fix.
                        this.issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.DataTypes,
                            Description = node.ObjectName() + ": Data Type '" + node.DataType.DataType.TypeTag + "' is not allowed for signals.",
                            AffectedElements = new List<IFBModelObject>(new[] { node }),
                            AutoFixes = new List<IAutoFix>
                            {
                                new AutoFix
                                {
                                    Action =    () =>
                                                {
                                                    // GetIntDataType(true, 8) gives the type the fix
                                                    // description calls SInt8, and it replaces the inner
                                                    // DataType object rather than the signal's DataType
                                                    // wrapper.
                                                    node.DataType.DataType = Library.PredefinedDataTypeFactory.GetIntDataType(true, 8);
                                                },
                                    Description = "Set Data Type to SInt8",
                                },
                            }
                        });
                        break;
                    case DataTypeType.Unknown:
                        // An Unknown type without a fixed binary layout adds nothing. One with
                        // such a layout gets a warning rather than an error, with the same SInt8
                        // fix.
                        if (node.DataType.DataType.HasFixedBinaryLayout)
                        {
                            this.issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Warning,
                                Type = IssueType.DataTypes,
                                Description = node.ObjectName() + ": unions with fixed binary layout can't be used as data type for signals.",
                                AffectedElements = new List<IFBModelObject>(new[] { node }),
                                AutoFixes = new List<IAutoFix>
                                {
                                    new AutoFix
                                    {
                                        Action =    () =>
                                                    {
                                                        node.DataType.DataType = Library.PredefinedDataTypeFactory.GetIntDataType(true, 8);
                                                    },
                                        Description = "Set Data Type to SInt8",
                                    },
                                }
                            });
                        }
                        break;
                    case DataTypeType.Enum:
                        // okay for physical signals, but not semantic
                        if (node.UsageType != COUsageType.Physical)
                        {
                            // Enums pass for signals with Physical usage. Semantic signals, and
                            // any other usage value, get this error.
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.DataTypes,
                                Description = node.ObjectName() + ": Data Type '" + node.DataType.DataType.TypeTag + "' is not allowed for signals.",
                                AffectedElements = new List<IFBModelObject>(new[] { node }),
                                AutoFixes = new List<IAutoFix>
                                {
                                    new AutoFix
                                    {
                                        Action =    () =>
                                                    {
                                                        node.DataType.DataType = Library.PredefinedDataTypeFactory.GetIntDataType(true, 8);
                                                    },
                                        Description = "Set Data Type to SInt8",
                                    },
                                }
                            });
                        }
                        break;
                }

                // The raw value type is optional. When it is set, it cannot be Enum, Struct, Union
                // or PDU, and any other tag adds no issue.
                if (node.DataType.RawValueDataType != null)
                {
                    switch (node.DataType.RawValueDataType.TypeTag)
                    {
                        case DataTypeType.Enum:
                        case DataTypeType.Struct:
                        case DataTypeType.Union:
                        case DataTypeType.PDU:
                            {
                                this.issues.Add(new ValidationIssue
                                {
                                    Severity = SeverityLevel.Error,
                                    Type = IssueType.DataTypes,
                                    Description = node.ObjectName() + ": Raw Data Type '" + node.DataType.RawValueDataType.TypeTag + "' is not allowed for signals.",
                                    AffectedElements = new List<IFBModelObject>(new[] { node }),
                                    AutoFixes = new List<IAutoFix>
                                    {
                                        new AutoFix
                                        {
                                            Action =    () =>
                                                        {
                                                            // The fix removes the raw type, and also clears the
                                                            // raw-to-physical encodings whenever numeric
                                                            // properties exist.
                                                            node.DataType.RawValueDataType = null;
                                                            if (node.DataType.NumericProperties != null)
                                                            {
                                                                node.DataType.NumericProperties.RawToPhysEncodings = null;
                                                            }
                                                        },
                                            Description = "Remove Raw Data Type",
                                        },
                                    }
                                });
                                break;
                            }
                    }
                }
            }


            // check for binding related issues
            var activeBinding = node.Bindings.GetActiveCOBinding();
            // Only an active PDUMapping binding matters here. A signal with no active binding
            // skips this block.
            if (activeBinding != null && activeBinding.Type == BindingType.PDUMapping)
            {
                //isSemanticSignal == true => communication type always set to broadcast
                if (node.UsageType != COUsageType.Semantic)
                {
                    // The fix sets both usage and communication type, so once applied it also
                    // satisfies the broadcast rule checked further down.
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.DataTypes,
                        Description = node.ObjectName() + ": signals bound to PDUMapping must have semantic usage and broadcast communication type",
                        AffectedElements = new List<IFBModelObject>(new[] { node }),
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix
                            { 
                                Action =    () =>
                                            {
                                                node.UsageType = COUsageType.Semantic;
                                                node.CommunicationType = COCommunicationType.Broadcast;
                                            },
                                Description = "Set the properties as expected",
                            },
                        }
                    });
                }
            }

            // Semantic usage and an active PDUMapping binding must go together. The block above
            // covers one direction and this block covers the other.
            if (node.UsageType == COUsageType.Semantic)
            {
                // A semantic signal with an active PDU binding still gets this error if its
                // communication type is not Broadcast.
                if (node.CommunicationType != COCommunicationType.Broadcast)
                {
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.DataTypes,
                        Description = node.ObjectName() + ": Semantic signals must have broadcast communication type",
                        AffectedElements = new List<IFBModelObject>(new[] { node }),
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix
                            {
                                Action = () =>
                                            {
                                                node.CommunicationType = COCommunicationType.Broadcast;
                                            },
                                Description = string.Format("Set the CommunicationType to '{0}' as expected.", COCommunicationType.Broadcast.ToString()),
                            },
                        }
                                    });
                }

                // This is true both when there is no active binding and when the active binding is
                // of another type. Both cases get the same error and fix.
                if (activeBinding == null || activeBinding.Type != BindingType.PDUMapping)
                {
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.DataTypes,
                        Description = node.ObjectName() + ": Semantic signals must have PDU binding",
                        AffectedElements = new List<IFBModelObject>(new[] { node }),
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix
                            {
                                Action =    () =>
                                            {
                                                // The fix builds an active PDUMapping binding from
                                                // the persistency provider, links it to the signal
                                                // and its binding collection, and adds it to all
                                                // bindings.
                                                var newBinding = GeneralApiModelFactory.CreateBinding();
                                                newBinding.Bindings = node.Bindings;
                                                newBinding.CommunicationObject = node;
                                                newBinding.IsActive = true;
                                                newBinding.Provider = DefinitionProvider.Persistency;
                                                newBinding.Type = BindingType.PDUMapping;
                                                node.Bindings.AddToAllBindings(newBinding);

                                                // The binding captured at validation time is
                                                // deactivated after the new one is added, so
                                                // afterwards only the new binding is active.
                                                if (activeBinding != null)
                                                {
                                                    ((Editing.IBinding)activeBinding).IsActive = false;
                                                }
                                            },
                                Description = string.Format("Set the Binding to a PDU binding"),
                            },
                        }
                    });
                }
            }

            // InitialValue checks
            if (node.InitialValues != null)
            {
                // Groups initial values by MemberPath and keeps only groups of two or more. For
                // example, three values for path "a" and one for "b" give a single warning for "a"
                // with a count of 3, listing those three values.
                var initialValueDuplicates = node.InitialValues.ToEnumerable()
                                                               .GroupBy(v => v.MemberPath)
                                                               .Where(g => g.Count() > 1);
                // Each duplicate path gets one warning and no automatic fix, since the code cannot
                // tell which value should be kept.
                foreach (var duplicate in initialValueDuplicates)
                {
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.MissingDefault,
                        Description = node.ObjectName() + ": Signal defines " + duplicate.Count() + " InitialValues for MemberPath '" + duplicate.Key + "', but only one is allowed.",
                        AffectedElements = duplicate.ToList<IFBModelObject>()
                    });
                }

                // also visit each InitialValue
                VisitInitialValues(node.InitialValues, node);
            }

            // check signals which are mapped to pdus for correct definition
            // i.e. a MappingOption with missing MemberPath or any mandatory Mapping-specific value is missing
            if (activeBinding != null && activeBinding.Type == BindingType.PDUMapping && node.PDUMappings.Count() <= 0)
            {
                // An active PDUMapping binding with an empty PDUMappings list is an error without
                // a fix.
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Reference,
                    Description = node.ObjectName() + ": No mappings to PDU defined even though active binding type is PDUMapping.",
                    AffectedElements = new List<IFBModelObject>(new[] { node })
                });
            }

            // Checks that each mapping points at a field that exists in the definition of the
            // mapping's PDU.
            foreach (var mapping in node.PDUMappings)
            {
                var pdu = mapping.PDU;

                // A mapping whose PDU, PDU data type or inner data type is null is skipped here
                // without an issue.
                if (pdu != null && pdu.DataType != null && pdu.DataType.DataType != null)
                {
                    // When the PDU's type is not an IPDUDefinition, the cast gives null and the
                    // field check does not run.
                    var definition = pdu.DataType.DataType as IPDUDefinition;
                    // IsSignalDefined is also false when the mapping has no DataTypeField, so such
                    // mappings are reported too.
                    if (definition != null && !IsSignalDefined(node, mapping, definition.Fields))
                    {
                        var affectedSignal = node;
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.MissingDefault,
                            Description = affectedSignal.ObjectName() + ": doesn't have a corresponding signal definition in its PDUDefinition.",
                            AffectedElements = new List<IFBModelObject>(new IFBModelObject[] { node, mapping }),
                        });
                    }
                }
            }

            // The first mapping decides whether this signal's mappings count as global or service,
            // and every later mapping is compared against it.
            if(node.PDUMappings.Size >0)
            {
                var firstMapping = node.PDUMappings.GetElement(0);
                // A mapping whose PDU is not set counts as not global here.
                var pdu = firstMapping.PDU;
                // A PDU counts as global only when its parent CO exists and has ObjectType Global.
                var global = (pdu != null && pdu.ParentCO != null && pdu.ParentCO.ObjectType == COType.Global);
                // The index is unsigned and starts at 1. For example, with global, service and
                // global mappings, only the second is reported, because each mapping is compared
                // with the first and not with its neighbour.
                for (uint i = 1; i < node.PDUMappings.Size; i++)
                {
                    var mapping = node.PDUMappings.GetElement(i);
                    pdu = mapping.PDU;
                    var globalPdu = (pdu != null && pdu.ParentCO != null && pdu.ParentCO.ObjectType == COType.Global);
                    // The mismatching mapping itself is listed as affected, and its fix removes
                    // that mapping rather than the first one.
                    if (global != globalPdu)
                    {
                        this.issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.DataTypes,
                            Description = node.ObjectName() + ": all mappings must be to global PDUs or all mappings must be to service PDUs.",
                            AffectedElements = new List<IFBModelObject>(new IFBModelObject[] { node, mapping }),
                            AutoFixes = new List<IAutoFix>
                            {
                                new AutoFix
                                {
                                    // The removal runs only when the fix is applied, using the
                                    // mapping captured in this iteration.
                                    Action =    () =>
                                                {
                                                    node.PDUMappings.RemoveElement(mapping);
                                                },
                                    Description = "Remove invalid mapping.",
                                },
                            }
                        });
                    }
                }
            }

            // Each FEP mapping starts out valid, and each failed condition below marks it invalid.
            // All of them are reported through one combined message.
            foreach (var mapping in node.FEPMappings)
            {
                var isValidFEPMapping = true;
                // The first FEP must exist and belong to this signal.
                if (mapping.FirstFEP == null || mapping.FirstFEP.CommunicationObject != node)
                {
                    isValidFEPMapping = false;
                }

                // The second FEP must exist and point to a communication object of type Signal.
                if (mapping.SecondFEP == null || mapping.SecondFEP.CommunicationObject == null || mapping.SecondFEP.CommunicationObject.ObjectType != COType.Signal)
                {
                    isValidFEPMapping = false;
                }

                // When both FEPs exist, they must agree on IsSourceFEP, meaning both are source
                // FEPs or neither is.
                if (mapping.FirstFEP != null && mapping.SecondFEP != null && mapping.FirstFEP.IsSourceFEP != mapping.SecondFEP.IsSourceFEP)
                {
                    isValidFEPMapping = false;
                }

                // if we have a second signal, make sure the data types fit
                if (mapping.SecondFEP != null && mapping.SecondFEP.CommunicationObject != null && mapping.SecondFEP.CommunicationObject is ISignal && ((ISignal) mapping.SecondFEP.CommunicationObject).DataType != node.DataType)
                {
                    // This only applies when the second FEP's object is an ISignal, and it
                    // compares the two signals' DataType values with !=.
                    isValidFEPMapping = false;
                }

                // One issue is added for each invalid mapping. It names only the signal as
                // affected, but its fix removes that specific mapping.
                if (!isValidFEPMapping)
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.DataTypes,
                        Description = node.ObjectName() + ": Contains an invalid FEP mapping (FEPs not set, of wrong objects, inconsistent direction or data type)",
                        AffectedElements = new List<IFBModelObject>(new[] { node }),
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix
                            {
                                // The captured mapping is removed from the signal's FEPMappings
                                // when the fix runs.
                                Action =    () =>
                                            {
                                                node.FEPMappings.RemoveElement(mapping);
                                            },
                                Description = "Remove the invalid mapping.",
                            },
                        }
                    });
                }
            }

            // check that all fep names are unique
            CheckUniqueNamesOfFEPs(node);
        }

        /// <summary>
        /// The signal parameter is not read. The result depends only on the mapping's DataTypeField
        /// and the given definition list.
        /// </summary>
        private bool IsSignalDefined(ISignal signal, ICOPDUMapping mapping, IEditableObjectList<IDataTypeField> signalDefinitions)
        {
            // A null field is checked first and gives false without searching the list. Otherwise
            // the result is whether the list contains that field object.
            return mapping.DataTypeField != null && signalDefinitions.Contains(mapping.DataTypeField);
        }
    }
}
