/*
 * Validates two kinds of function-bus model objects and records problems in the visitor's shared
 * issues list: mappings of a communication object onto a PDU, and initial values attached to
 * signals, functions and PDUs. Visit(ICOPDUMapping) checks the mapped object kind, the PDU, the
 * name, the provider and each FEP mapping. VisitInitialValues passes each initial value with its
 * owning communication object to VisitInitialValue. That method first works out the data type and
 * remaining member path from the owner's kind, then resolves the path and checks the value's type
 * and its allowed ranges. Some issues carry auto-fix lambdas, which change the model only when
 * they are run later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
        /// <summary>
        /// Visits all nodes below a given node and collects all validation issues found.
        /// </summary>
        internal sealed partial class ValidationVisitor 
            : LibraryVisitor
        {
            #region Implementation of IFunctionBusVisitor

            /// <summary>
            /// Checks one PDU mapping, adding at most one issue per rule plus one warning per bad
            /// FEP mapping. Every issue names only this mapping as the affected element.
            /// </summary>
            public override void Visit(Editing.ICOPDUMapping node)
            {
                base.Visit(node);

                // CommunicationObject may be null. Only the kind check and the name check are
                // skipped then; the FEP checks below still compare against it.
                if (node.CommunicationObject != null)
                {
                    // Signal and Function pass silently. Every other COType, including any value
                    // added to the enum later, is reported as an error.
                    switch (node.CommunicationObject.ObjectType)
                    {
                        case COType.Signal:
                        case COType.Function:
                            break;
                        default:
                            issues.Add(new ValidationIssue
                                           {
                                               Severity = SeverityLevel.Error,
                                               Type = IssueType.Inconsistency,
                                               Description = node.ObjectName() + ": only signals and functions can be mapped to a PDU",
                                               AffectedElements = new List<IFBModelObject> { node }
                                           });
                            break;
                    }

                }

                // A missing PDU is an error, but the checks below still run. A SecondFEP whose
                // object is null therefore compares equal to the null PDU.
                if (node.PDU == null)
                {
                    issues.Add(new ValidationIssue
                                  {
                                      Severity = SeverityLevel.Error,
                                      Type = IssueType.Inconsistency,
                                      Description = node.ObjectName() + ": PDU must be set.",
                                      AffectedElements = new List<IFBModelObject> { node }
                                  });
                }
                

                //names should be identical
                if (node.CommunicationObject != null && node.Name != node.CommunicationObject.Name)
                {
                    // Only a warning, because a different name does not break the mapping. The
                    // auto-fix copies the signal's name onto the mapping.
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.Inconsistency,
                        Description = node.ObjectName() + ": Name of the mapping object of a signal onto a PDU should be the same as that of the mapped signal.",
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                                    {
                                        new AutoFix
                                        {
                                            // The lambda reads CommunicationObject.Name when the
                                            // fix runs, not when the issue is created, so it uses
                                            // whatever name the object has by then.
                                            Action = () => node.Name = node.CommunicationObject.Name,
                                            Description = "Set the Name of the mapping object to that of the mapped signal."
                                        }
                                    }
                    });
                }

                // The message lists the allowed enum values using HelperMethods.GetValueRange, so
                // the text stays in step with the DefinitionProvider enum.
                if (node.Provider == DefinitionProvider.Invalid)
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Inconsistency,
                        Description = node.ObjectName() + ": Provider does not specify a valid DefinitionProvider type (one of " + HelperMethods.GetValueRange<DefinitionProvider>() + ").",
                        AffectedElements = new List<IFBModelObject> { node },
                    });
                }

                // Each FEP mapping is judged on its own. All its failed conditions collapse into
                // one valid flag, so at most one warning is added per mapping.
                foreach (Editing.IFEPMapping mapping in node.FEPMappings)
                {
                    Boolean valid = true;

                    // The first FEP must exist and belong to the object that is mapped onto the
                    // PDU.
                    if (mapping.FirstFEP == null || mapping.FirstFEP.CommunicationObject != node.CommunicationObject)
                    {
                        valid = false;
                    }
                    // The second FEP must exist and belong to the PDU itself, which gives the pair
                    // a signal-or-function side and a PDU side.
                    if (mapping.SecondFEP == null || mapping.SecondFEP.CommunicationObject != node.PDU)
                    {
                        valid = false;
                    }
                    // Both FEPs must point the same way: both source or both sink. The check runs
                    // only when both FEPs exist, since the null cases were already caught above.
                    if (mapping.FirstFEP != null && mapping.SecondFEP != null && mapping.FirstFEP.IsSourceFEP != mapping.SecondFEP.IsSourceFEP)
                    {
                        valid = false;
                    }
                    // Data types are compared only when the first FEP is a signal FEP. Function
                    // FEP mappings are checked only for existence, owner and direction.
                    if (mapping.FirstFEP != null && mapping.FirstFEP is ISignalFEP)
                    {
                        // signal FEP is allowed to have a signal mapping type subtype in its associated data type
                        ISemanticDataType dataType = ((ISignalFEP)mapping.FirstFEP).DataType ??
                                                   (mapping.FirstFEP.CommunicationObject != null && mapping.FirstFEP.CommunicationObject is ISignal
                                                        ? ((ISignal)mapping.FirstFEP.CommunicationObject).DataType
                                                        : null);
                        // When a raw value type is set it takes priority over the semantic type's
                        // DataType. For example, a semantic type with raw type R and data type D
                        // yields R.
                        IDataType signalFepObjectType = dataType != null ? (dataType.RawValueDataType != null ? dataType.RawValueDataType : dataType.DataType) : null;
                        Editing.ISemanticDataType dataTypeField = node.DataTypeField != null ? node.DataTypeField.DataType : null;
                        Editing.IDataType mappingType = dataTypeField != null ? (dataTypeField.RawValueDataType != null ? dataTypeField.RawValueDataType : dataTypeField.DataType) : null;
                        // The types are compared by reference, because these are interface types.
                        // If either side cannot be resolved, for example because the mapping has
                        // no DataTypeField, the mapping is also invalid.
                        if (signalFepObjectType == null || mappingType == null ||
                            signalFepObjectType != mappingType)
                        {
                            // if a signal FEP is mapped, data types must either be equal, or the signal mapping has a more simple data type, which must be equal to that of the FEP
                            valid = false;
                        }
                    }

                    // The issue is a warning of type Incompatibility. Its auto-fix removes just
                    // this mapping from FEPMappings.
                    if (!valid)
                    {
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.Incompatibility,
                            Description = node.ObjectName() + ": Contains an invalid FEP mapping (FEPs not set, of wrong objects, inconsistent direction or data type)",
                            AffectedElements = new List<IFBModelObject> { node },
                            AutoFixes = new List<IAutoFix>
                                        {
                                            new AutoFix
                                            {
                                                // C# gives each foreach iteration a fresh variable,
                                                // so each captured lambda removes its own mapping
                                                // rather than the last one in the loop.
                                                Action = () => node.FEPMappings.RemoveElement(mapping),
                                                Description = "Remove the invalid mapping."
                                            }
                                        }
                        });
                    }
                }
            }

            /// <summary>
            /// Validates one initial value against its owner, parentCO, which is dereferenced at
            /// once and so must not be null. It stops early on an unresolvable inout path or a
            /// value of the wrong type. Otherwise it continues through all the range checks.
            /// </summary>
            private void VisitInitialValue(Editing.IInitialValue node, ICommunicationObject parentCO)
            {
                // This changes the model as a side effect: a null Value is replaced by an empty
                // Variant, so later code can read Value.ValueType without null checks.
                if(node.Value == null)
                {
                    node.Value = new Variant();
                }

                // For a signal, the full MemberPath is resolved against the signal's own type. For
                // every other owner the path starts empty until the function or PDU branch sets
                // it.
                var asSignal = (parentCO.ObjectType == COType.Signal) ? parentCO as Editing.ISignal : null;
                var asFunction = (Editing.IFunction)null;
                var asParameter = (Editing.IParameter)null;

                Editing.IDataType objectDataType = (asSignal != null && asSignal.DataType != null) ? asSignal.DataType.DataType : null;
                String memberPath = asSignal != null ? node.MemberPath : String.Empty;
                String objectPath = asSignal != null ? asSignal.Path : null;

                // For functions the first path segment names what is being initialized: an out or
                // inout parameter, the return value, the return delay or the simulator mode. The
                // rest of the path is resolved inside that target's type.
                if(parentCO.ObjectType == COType.Function)
                {
                    asFunction = parentCO as Editing.IFunction;
                    if (asFunction != null)
                    {
                        objectPath = asFunction.Path;

                        var isValid = true;

                        // The value is rejected if any IFunctionFEP among the function's source
                        // FEPs lists it among its InitialDefaultValues.
                        if (asFunction.SourceFEPs.OfType<Editing.IFunctionFEP>().Any(p => p.InitialDefaultValues != null && p.InitialDefaultValues.Contains(node)))
                        {
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Inconsistency,
                                Description = node.ObjectName() + ": Function '" + objectPath + "' possesses an InitialDefaultValue for a client FEP. Default values can only be given to server FEPs or the function itself.",
                                AffectedElements = new List<IFBModelObject> { node }
                            });
                            // Once isValid is false the path parsing below is skipped, so
                            // objectDataType stays null and no type or range checks follow for
                            // this value.
                            isValid = false;
                        }

                        // first check that member path exists and refers to an OUT parameter
                        if (String.IsNullOrEmpty(node.MemberPath))
                        {
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Inconsistency,
                                Description = node.ObjectName() + ": Function '" + objectPath + "' possesses an InitialDefaultValue missing its parameter name",
                                AffectedElements = new List<IFBModelObject> { node }
                            });
                            isValid = false;
                        }
                        // At this point MemberPath is known to be non-empty, so the IndexOfAny and
                        // Substring calls below have text to work on.
                        if (isValid)
                        {
                            var root = node.MemberPath;
                            memberPath = string.Empty;
                            // The root ends at the first '.' or '['. A dot is dropped but a
                            // bracket is kept. For example, "p.x[2]" gives root "p" and path
                            // "x[2]", "p[3].a" gives root "p" and path "[3].a", and "p" gives root
                            // "p" and an empty path.
                            int dotIndex = node.MemberPath.IndexOfAny(new[]{'.', '['});
                            if (dotIndex != -1)
                            {
                                root = node.MemberPath.Substring(0, dotIndex);
                                memberPath = node.MemberPath.Substring(node.MemberPath[dotIndex] == '[' ? dotIndex : dotIndex+1);
                            }

                            // Any root that is not one of the three reserved names must be a
                            // parameter of the function's prototype. Without a prototype nothing
                            // is resolved and no issue is raised.
                            if (root != PathSeparators.cReturnValueMemberName && root != PathSeparators.cReturnDelayMemberName
                                && root != PredefinedEncodings.cVSIMSimulatorMode)
                            {
                                if (asFunction.Prototype != null)
                                {
                                    asParameter = asFunction.Prototype.Parameters.FindFirstElement(root);
                                    // Trailing underscores are trimmed one at a time until a
                                    // parameter matches. For example, "speed__" tries "speed__",
                                    // then "speed_", then "speed".
                                    while (asParameter == null && root.EndsWith("_"))
                                    {
                                        // Handle cases here, where the object name possibly has to be cut off due to the restrictions posed by
                                        // older products.
                                        root = root.Substring(0, root.Length - 1);
                                        asParameter = asFunction.Prototype.Parameters.FindFirstElement(root);
                                    }

                                    // A missing parameter and an In parameter give the same error.
                                    // Only out and inout parameters can carry a default.
                                    if (asParameter == null || asParameter.Direction == ParameterDirection.In)
                                    {
                                        issues.Add(new ValidationIssue
                                        {
                                            Severity = SeverityLevel.Error,
                                            Type = IssueType.Inconsistency,
                                            Description = node.ObjectName() + ": Function '" + objectPath + "' possesses an InitialDefaultValue with a name which is not an out parameter of the function",
                                            AffectedElements = new List<IFBModelObject> { node }
                                        });
                                    }
                                    else
                                    {
                                        // resolve data type
                                        objectDataType = asParameter.DataType.DataType;
                                    }
                                }
                            }
                            else if (root == PathSeparators.cReturnValueMemberName)
                            {
                                if (asFunction.Prototype != null)
                                {
                                    // A void return value gets a warning and leaves objectDataType
                                    // null, so no further checks run for this value.
                                    if (asFunction.Prototype.Result.DataType.TypeTag == DataTypeType.Void)
                                    {
                                        // if function type void, set initial value doesn't make sense
                                        issues.Add(new ValidationIssue
                                        {
                                            Severity = SeverityLevel.Warning,
                                            Type = IssueType.Inconsistency,
                                            Description = node.ObjectName() + ": Function '" + objectPath + "' possesses an InitialDefaultValue for its return value, but returns void",
                                            AffectedElements = new List<IFBModelObject> { node }
                                        });
                                    }
                                    else
                                    {
                                        // Unlike the parameter case, Result.DataType is used
                                        // directly here as the type to resolve against.
                                        objectDataType = asFunction.Prototype.Result.DataType;
                                    }
                                }
                            }
                            else if (root == PathSeparators.cReturnDelayMemberName)
                            {
                                if (asFunction.Prototype != null)
                                {
                                    // A one-way function has no return, so it gets a warning and
                                    // its type stays unresolved. Otherwise the delay is typed with
                                    // a predefined integer type from the library's factory.
                                    if (asFunction.Prototype.IsOneWay)
                                    {
                                        // if function is one-way, set initial return delay doesn't make sense
                                        issues.Add(new ValidationIssue
                                        {
                                            Severity = SeverityLevel.Warning,
                                            Type = IssueType.Inconsistency,
                                            Description = node.ObjectName() + ": Function '" + objectPath + "' possesses an InitialDefaultValue for its return delay, but has no return",
                                            AffectedElements = new List<IFBModelObject> { node }
                                        });
                                    }
                                    else
                                    {
                                        objectDataType = library.PredefinedDataTypeFactory.GetIntDataType(false, 64);
                                    }
                                }
                            }
                            else if (root == PredefinedEncodings.cVSIMSimulatorMode)
                            {
                                // A simulator-mode default is typed with the library's predefined
                                // SimulatorMode data type.
                                objectDataType = library.VSIMDataTypes.SimulatorMode.DataType;
                            }
                        }
                    }
                }
                // This branch runs only for PDU owners. The signal and function branches have
                // already set objectDataType for their own kinds.
                if (objectDataType == null && parentCO.ObjectType == COType.Pdu)
                {
                    var asPdu = parentCO as Editing.IPDU;
                    objectDataType = (asPdu != null && asPdu.DataType != null) ? asPdu.DataType.DataType : null;
                    memberPath = asPdu != null ? node.MemberPath : String.Empty;
                    objectPath = asPdu != null ? asPdu.Path : null;
                }

                // Without a resolved data type no type or range checks are possible, so such
                // values pass silently at this point.
                if (objectDataType != null)
                {
                    var hasInOutBehavior = false;
                    IDataType resolvedType = null;
                    ZenraRo.FunctionBus.IArrayDataType arrayObjectDataType = null;

                    // For an inout parameter the remaining path must select either its behavior
                    // part or its value part. The value prefix is stripped, and what is left is
                    // resolved inside the parameter's type.
                    if (asParameter != null && asParameter.Direction == ParameterDirection.InOut)
                    {
                        if (memberPath == PathSeparators.cInOutBehaviorMemberName)
                        {
                            resolvedType = Library.VSIMDataTypes.InOutBehavior.DataType;
                        }
                        else if (memberPath.StartsWith(PathSeparators.cInOutValueMemberName))
                        {
                            memberPath = memberPath.Substring(PathSeparators.cInOutValueMemberName.Length);
                        }
                        else
                        {
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Inconsistency,
                                Description = node.ObjectName() + ": '" + objectPath + "' possesses an InitialValue whose MemberPath '" + node.MemberPath + "' cannot be resolved; for inout parameters, the member path must either be '"
                                 + PathSeparators.cInOutBehaviorMemberName + "' or start with '" + PathSeparators.cInOutValueMemberName + "'.",
                                AffectedElements = new List<IFBModelObject> { node }
                            });
                            // The return skips every later check, so an unresolvable inout path
                            // yields only this single issue.
                            return;
                        }
                    }

                    if (resolvedType == null)
                    {
                        // AccessField walks the member path through the type. It also reports,
                        // through hasInOutBehavior, whether the path crossed inout behavior, and
                        // through arrayObjectDataType, the array that holds a trailing element. An
                        // empty path is expected to resolve to the type itself.
                        resolvedType = (IDataType)objectDataType.AccessField(memberPath, Library, ref hasInOutBehavior,
                                                                      out arrayObjectDataType);
                    }
                    
                    // An unresolved path is recorded, but the method goes on. Later checks guard
                    // against a null resolvedType where they use it.
                    if (resolvedType == null)
                    {
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.Inconsistency,
                            Description = node.ObjectName() + ": '" + objectPath + "' possesses an InitialValue whose MemberPath '" + node.MemberPath + "' cannot be resolved within the object's DataType.",
                            AffectedElements = new List<IFBModelObject> { node }
                        });
                    }
                    // A simple type has no members, so any leftover path is an error. Inout
                    // parameters are exempt because their path was already handled above.
                    if ((objectDataType is ISimpleDataType))
                    {
                        if (asParameter == null || asParameter.Direction != ParameterDirection.InOut)
                        {
                            if (!String.IsNullOrEmpty(memberPath))
                            {
                                // The node is copied into a local of the editing interface, and
                                // the auto-fix lambda captures that local to clear MemberPath.
                                Editing.IInitialValue impl = node;
                                issues.Add(new ValidationIssue
                                               {
                                                   Severity = SeverityLevel.Error,
                                                   Type = IssueType.Inconsistency,
                                                   Description = node.ObjectName() + ": '" + objectPath + "' possesses an InitialValue whose MemberPath is '" + node.MemberPath + "' but cannot be resolved, because the object's DataType is a simple data type.",
                                                   AffectedElements = new List<IFBModelObject> { node },
                                                   AutoFixes = new List<IAutoFix>( )
                                                               {
                                                                   new AutoFix()
                                                                   {
                                                                         Action = () => impl.MemberPath = string.Empty,
                                                                         Description = "Set MemberPath to empty."
                                                                   }
                                                               }
                                               });
                            }
                        }
                    }
                    // The value's variant type is checked against the resolved member type. On a
                    // mismatch the method reports it and returns, which skips the range checks.
                    if (resolvedType != null && 
                        node.Value != null &&
                        !resolvedType.MatchesType(node.Value.ValueType, node.Value))
                    {
                        // One exception is tolerated: an Error variant is not reported when the
                        // path crossed inout behavior.
                        if (!hasInOutBehavior || node.Value.ValueType != VariantType.Error)
                        {
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Inconsistency,
                                Description = node.ObjectName() + ": '" + objectPath + "' possesses an InitialValue whose Value does not match the object's DataType '" + resolvedType.Path + "'.",
                                AffectedElements = new List<IFBModelObject> { node }
                            });
                            return;
                        }
                    }

                    // The behavior value must fall within the InOutBehavior type's textual
                    // encodings. Integer variants are cast to UInt32, and any other variant type
                    // keeps UInt32.MaxValue.
                    if (asParameter != null && asParameter.Direction == ParameterDirection.InOut && memberPath == PathSeparators.cInOutBehaviorMemberName)
                    {
                        var initialValue = UInt32.MaxValue;
                        switch(node.Value.ValueType)
                        {
                            case VariantType.Int32:
                                // In the default unchecked context the cast wraps. For example, an
                                // Int32 of -1 becomes 4294967295, which fails the range test
                                // below.
                                initialValue = (UInt32)(node.Value.Int32Value);
                                break;
                            case VariantType.Int64:
                                initialValue = (UInt32)(node.Value.Int64Value);
                                break;
                            case VariantType.UInt32:
                                initialValue = (UInt32)(node.Value.UInt32Value);
                                break;
                            case VariantType.UInt64:
                                initialValue = (UInt32)(node.Value.UInt64Value);
                                break;
                        }

                        // The test is strictly greater than Size, so every value from 0 to Size is
                        // accepted, matching the range shown in the message.
                        if (initialValue > Library.VSIMDataTypes.InOutBehavior.NumericProperties.ImplToPhysEncodings.TextualEncodings.Encodings.Size)
                        {
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Inconsistency,
                                Description = node.ObjectName() + ": '" + objectPath + "' possesses an InitialValue for '" + node.MemberPath + "' but it is not in the valid allowed range [0, " + Library.VSIMDataTypes.InOutBehavior.NumericProperties.ImplToPhysEncodings.TextualEncodings.Encodings.Size + "].",
                                AffectedElements = new List<IFBModelObject> { node }
                            });
                        }
                    }
                    else if (memberPath == PredefinedEncodings.cVSIMSimulatorMode)
                    {
                        // Simulator-mode values are converted and bounded in the same way as inout
                        // behavior, using the SimulatorMode encodings as the limit.
                        var modeInitialValue = UInt32.MaxValue;
                        switch (node.Value.ValueType)
                        {
                            case VariantType.Int32:
                                modeInitialValue = (UInt32)(node.Value.Int32Value);
                                break;
                            case VariantType.Int64:
                                // Int64 and UInt64 values are truncated to their low 32 bits
                                // before the comparison, so a large value can land inside the
                                // range.
                                modeInitialValue = (UInt32)(node.Value.Int64Value);
                                break;
                            case VariantType.UInt32:
                                modeInitialValue = (UInt32)(node.Value.UInt32Value);
                                break;
                            case VariantType.UInt64:
                                modeInitialValue = (UInt32)(node.Value.UInt64Value);
                                break;
                        }

                        // Values up to and including Size pass this test; anything above it,
                        // including the MaxValue default, is reported.
                        if (modeInitialValue > Library.VSIMDataTypes.SimulatorMode.NumericProperties.ImplToPhysEncodings.TextualEncodings.Encodings.Size)
                        {
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Inconsistency,
                                Description = node.ObjectName() + ": '" + objectPath + "' possesses an InitialValue for '" + node.MemberPath + "' but it is not in the valid allowed range [0, " + Library.VSIMDataTypes.SimulatorMode.NumericProperties.ImplToPhysEncodings.TextualEncodings.Encodings.Size + "].",
                                AffectedElements = new List<IFBModelObject> { node }
                            });
                        }
                        else if (modeInitialValue == Library.VSIMDataTypes.SimulatorMode.NumericProperties.ImplToPhysEncodings.TextualEncodings.Encodings.First(e => e.TextualValue == "AutoField").LowerBound.UInt32Value
                            && ((asFunction == null || asFunction.ParentCO == null || asFunction.ParentCO.ObjectType != COType.FunctionType)))
                        {
                            // The AutoField mode is matched by the lower bound of its encoding. It
                            // is allowed only when the function's parent is a FunctionType, so for
                            // a signal or PDU owner, where asFunction is null, it is always an
                            // error.
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Inconsistency,
                                Description = node.ObjectName() + ": '" + objectPath + "' possesses an InitialValue for '" + node.MemberPath + "' with a value of 'AutoField' which is only allowed for field getters / setters." ,
                                AffectedElements = new List<IFBModelObject> { node }
                            });
                        }
                    }
                    else if (arrayObjectDataType != null && memberPath.EndsWith(".Length"))
                    {
                        // An array length must be a UInt32 variant. Any other integer type is
                        // reported even if its value would fit.
                        if (node.Value.ValueType != VariantType.UInt32)
                        {
                            issues.Add(new ValidationIssue
                                            {
                                                Severity = SeverityLevel.Error,
                                                Type = IssueType.Inconsistency,
                                                Description = node.ObjectName() + ": '" + objectPath + "' possesses an InitialValue whose Value does not match the object's DataType '" + resolvedType.Path + "'.",
                                                AffectedElements = new List<IFBModelObject> { node }
                                            });
                        }
                        else if (node.Value.UInt32Value > arrayObjectDataType.MaxLength || node.Value.UInt32Value < arrayObjectDataType.MinLength)
                        {
                            // The length must lie within the array's inclusive bounds. For
                            // example, with MinLength 1 and MaxLength 8, a value of 9 or 0 is
                            // reported and 5 passes.
                            issues.Add(new ValidationIssue
                                            {
                                                Severity = SeverityLevel.Error,
                                                Type = IssueType.Inconsistency,
                                                Description = node.ObjectName() + ": '" + objectPath + "' possesses an InitialValue array length designation whose Value is out of range.",
                                                AffectedElements = new List<IFBModelObject> { node }
                                            });

                        }
                    }
                    
                }

            }

            /// <summary>
            /// Visits the initial values in list order, all with the same owner, so their issues
            /// appear in the list in that order.
            /// </summary>
            private void VisitInitialValues(IEditableList<Editing.IInitialValue> initialValues, Editing.ICommunicationObject parentCO)
            {
                foreach (Editing.IInitialValue initialValue in initialValues)
                {
                   VisitInitialValue(initialValue, parentCO);
                }
            }
            #endregion
        }
}
