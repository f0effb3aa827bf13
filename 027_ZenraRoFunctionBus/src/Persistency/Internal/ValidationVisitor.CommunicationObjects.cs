/*
 * Checks communication objects and their functional end points while the library is visited, and
 * fills in missing bindings along the way. Each problem is added to the shared issues list with a
 * severity, a type, the affected elements and, where a single correction exists, an auto-fix
 * closure that changes the model only when it is invoked later. The checks cover object type
 * against the node's interface, usage type, parent, provider versus namespace, duplicate FEP
 * indices and FEP kinds. A separate overload marks end points in the destroy state as being in the
 * tool.
 */
namespace ZenraRo.FunctionBus.Persistency.Internal {
    using System.Collections.Generic;
    using System.Linq;

    using ZenraRo.FunctionBus.Editing;
    using ZenraRo.FunctionBus.Persistency.Helpers;

    internal sealed partial class ValidationVisitor : LibraryVisitor {

        /// <summary>
        /// The base visit runs before any check. The checks run in a fixed order, but none depends
        /// on another's fixes, because auto-fixes are deferred.
        /// </summary>
        public override void Visit(ICommunicationObject node) {
            base.Visit(node);
            // A missing Bindings object is created here without reporting an issue. It is linked
            // back to the node, so the node always has bindings once it has been visited.
            if (node.Bindings == null) {
                node.Bindings = GeneralApiModelFactory.CreateBindings();
                node.Bindings.CommunicationObject = node;
            }
            // Check CO type
            {
                // The expected type comes from the first matching interface in this chain. If the
                // node implements none of them, the expectation stays undefined, and the node
                // passes only if its ObjectType is also undefined.
                COType ExpectedCOtype = COType.undefined;
                if (node is ISignal) ExpectedCOtype = COType.signal;
                else if (node is IService) ExpectedCOtype = COType.service;
                else if (node is IPDU) ExpectedCOtype = COType.PDU;
                else if (node is IFunction) ExpectedCOtype = COType.function;
                else if (node is ICOField) ExpectedCOtype = COType.field;
                // A mismatch is a warning rather than an error. The auto-fix trusts the runtime
                // interface over the stored ObjectType.
                if (node.ObjectType != ExpectedCOtype) {
                    this.issues.Add(new ValidationIssue() {
                        Severity = SeverityLevel.warning,
                        Type = IssueType.schema_not_respected,
                        Description = node.ObjectName() + string.Format(": ObjectType specified as '{0}', but '{1}' expected.", node.ObjectType.ToString(), ExpectedCOtype.ToString()),
                        AffectedElements = new List<IFBModelObject>() { node },
                        AutoFixes = new List<IAutoFix>() {
                            new AutoFix() {
                                // The lambda captures the block-local expected type, so applying
                                // the fix later still writes the value computed here.
                                Action = () => node.ObjectType = ExpectedCOtype,
                                Description = string.Format("Set the ObjectType to '{0}' as expected.", ExpectedCOtype.ToString())
                            }
                        }
                    });
                }
            }
            // Check usagetype
            // UsageType root is only allowed for signals.
            if (node.UsageType == COUsageType.root && !(node is ISignal)) {
                // The auto-fix moves a non-signal node from root usage to access usage.
                this.issues.Add(new ValidationIssue() {
                    Severity = SeverityLevel.warning,
                    Type = IssueType.semantic_violation,
                    Description = node.ObjectName() + ": SemanticLevel only allowed for signals.",
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>() {
                            new AutoFix() {
                            Action = () => node.UsageType = COUsageType.access,
                            Description = string.Format("Set the UsageType to '{0}' as expected.", COUsageType.access.ToString())
                        }
                    }
                });
            }
            // ParentCO must be set for COs of UsageType subobject, and only for those.
            if (node.UsageType == COUsageType.subobject && node.ParentCO == null) {
                // No auto-fix is offered here, since no parent can be chosen automatically.
                this.issues.Add(new ValidationIssue() {
                    Severity = SeverityLevel.warning,
                    Type = IssueType.schema_not_respected,
                    Description = node.ObjectName() + string.Format(": ParentCO must be set for COs of UsageType '{0}'.", node.UsageType.ToString()),
                    AffectedElements = new List<IFBModelObject>() { node }
                });
            } else if (node.UsageType != COUsageType.subobject && node.ParentCO != null) {
                // The reverse case, a parent on a node that is not a subobject, is fixable by
                // clearing ParentCO.
                this.issues.Add(new ValidationIssue() {
                    Severity = SeverityLevel.warning,
                    Type = IssueType.schema_not_respected,
                    Description = node.ObjectName() + string.Format(": ParentCO should only be set for COs of UsageType '{1}', this CO has UsageType '{0}'.", node.UsageType.ToString(), COUsageType.subobject.ToString()),
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>() {
                        new AutoFix() {
                            Action = () => node.ParentCO = null,
                            Description = "Unset the ParentCO of the CO."
                        }
                    }
                });
            }

    #region Check provider
            //If namespace is set and provider is undefined ==> report invalid provider.
            if (node.Namespace != null && node.Provider == DefinitionProvider.undefined) {
                // A local copy of the node reference is captured by the auto-fix closure below.
                var impl = node;
                this.issues.Add(new ValidationIssue() {
                    Severity = SeverityLevel.warning,
                    Type = IssueType.schema_not_respected,
                    Description = node.ObjectName() + ": Provider does not specify a valid DefinitionProvider type (one of " + HelperMethods.GetValueRange<ZenraRo.FunctionBus.DefinitionProvider>() + ").",
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>() {
                        new AutoFix(){
                            Action = () => impl.Provider = DefinitionProvider.undefined, Description = "Reset provider to undefined for this CommunicationObject."
                        }
                    }});
            }
            //If namespace is empty and provider != undefined ==> set provider to undefined.
            else if (node.Namespace == null && node.Provider != DefinitionProvider.undefined) {
                // The other provider case: with no namespace, any defined provider is reported,
                // and the fix resets it to undefined.
                var impl = node;
                this.issues.Add(new ValidationIssue() {
                    Severity = SeverityLevel.warning,
                    Type = IssueType.schema_not_respected,
                    Description = node.ObjectName() + ": Providers are not permitted for a non-toplevel CommunicationObject.",
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>() {
                        new AutoFix() {
                            Action = () => impl.Provider = DefinitionProvider.undefined,
                            Description = "Unset provider for this non-toplevel CommunicationObject."
                        }
                    }});
            }
    #endregion

            // Check uniqueness of FEPIndex for source FEPs.
            {
                // GroupBy keeps source order inside each group, and Skip(1) drops the first FEP of
                // every index group. Only the second and later holders of an index are reported.
                // For indices a=0, b=0, c=2, only b is reported. The grouped list is materialised,
                // so Any and the loop below see the same groups.
                var repeatedFeps = node.SourceFEPs.ToEnumerable().GroupBy(p => p.FEPIndex).ToList().SelectMany(x => x.Skip(1));
                // The used list holds each distinct index once. It grows inside the loop, so no
                // two duplicates are offered the same replacement.
                if (repeatedFeps.Any()) {
                    // Get already used indices.
                    var used = node.SourceFEPs.ToEnumerable().GroupBy(p => p.FEPIndex).Select(g => g.Key).ToList();
                    // If repeated, find some unused index and make available for auto fix.
                    foreach (var sourceFEPWithDuplicateIndex in repeatedFeps) {
                        // This is the first FEP holding the same index, which is the one kept. It
                        // is named in the message and listed as a second affected element.
                        var fep1 = node.SourceFEPs.ToEnumerable().First(p => p.FEPIndex == sourceFEPWithDuplicateIndex.FEPIndex);
                        // The offered index is the first value from the helper range that is not
                        // yet in used. Except rescans the range from its start for every
                        // duplicate. With used = {0, 2}, any value other than 0 or 2 may be
                        // picked, depending on the range's order.
                        var unusedIndex = HelperMethods.Range(uint.MinValue, uint.MaxValue).Except(used).FirstOrDefault();
                        // Recording the chosen index here stops the next duplicate in this loop
                        // from being offered the same number.
                        used.Add(unusedIndex);
                        // A copy of the loop variable is made for the closure, so each fix targets
                        // its own FEP.
                        var impl = sourceFEPWithDuplicateIndex;
                        // Duplicate indices are errors, while most other checks here raise
                        // warnings.
                        this.issues.Add(new ValidationIssue() {
                            Severity = SeverityLevel.error,
                            Type = IssueType.model_inconsistency,
                            Description = node.ObjectName() + ": SourceFEP uses FEPIndex " + sourceFEPWithDuplicateIndex.FEPIndex + " already defined by " + fep1.ObjectName() + ".",
                            AffectedElements = new List<IFBModelObject>() { sourceFEPWithDuplicateIndex, fep1 },
                            AutoFixes = new List<IAutoFix>() {
                                new AutoFix() {
                                    Action = () => impl.FEPIndex = unusedIndex,
                                    Description = "Assign the lowest previously unused number '" + unusedIndex + "' to FEPIndex.",}
                            }});
                    }
                }
            }
            // Check type of FEP (same type as CO)
            {
                // The FEP kind is compared with the stored ObjectType, not with the interface
                // checked above. A node whose ObjectType is wrong or undefined can therefore flag
                // every FEP it has.
                System.Action<ZenraRo.FunctionBus.IFunctionalEndPoint> f = (fep) => {
                    var feptypecoherent = true;
                    switch(node.ObjectType) {
                        case COType.field:
                            feptypecoherent = fep is IFieldFEP;
                            break;
                        case COType.function:
                            feptypecoherent = fep is IFunctionFEP;
                            break;
                        case COType.PDU:
                            feptypecoherent = fep is IPDUFEP;
                            break;
                        case COType.service:
                            feptypecoherent = fep is IServiceFEP;
                            break;
                        case COType.signal:
                            feptypecoherent = fep is ISignalFEP;
                            break;
                        // An undefined or unlisted ObjectType matches no FEP kind, so every FEP of
                        // such a node is reported.
                        default:
                            feptypecoherent = false;
                            break;
                    }
                    // These are warnings with no auto-fix, and both the node and the FEP are
                    // listed as affected.
                    if (!feptypecoherent) {
                        this.issues.Add(new ValidationIssue() {
                                Severity = SeverityLevel.warning,
                                Type = IssueType.model_inconsistency,
                                Description = fep.ObjectName() + ": Type of FEP must fit to the type of the communication object.",
                                AffectedElements = new List<IFBModelObject>() { node, fep },
                            });
                    }
                };
                // Source FEPs are iterated directly here, whereas the duplicate check above goes
                // through ToEnumerable.
                foreach (var fep in node.SourceFEPs) {
                    f(fep);
                }
            }
            {
                // Check uniqueness of FEPIndex for target FEPs.
                var repeatedFeps = node.TargetFEPs.ToEnumerable().GroupBy(p => p.FEPIndex).ToList().SelectMany(x => x.Skip(1));
                // This repeats the source-FEP duplicate logic on TargetFEPs, with its own used
                // list. The same index may legitimately appear once among source FEPs and once
                // among target FEPs.
                if (repeatedFeps.Any()) {
                    // Get already used indices.
                    var used = node.TargetFEPs.ToEnumerable().GroupBy(p => p.FEPIndex).Select(g => g.Key).ToList();
                    // If repeated, find some unused index and make available for auto fix.
                    foreach (var targetFEPWithDuplicateIndex in repeatedFeps) {
                        // The first target FEP with the same index is the kept one and is reported
                        // alongside the duplicate.
                        var fep1 = node.TargetFEPs.ToEnumerable().First(p => p.FEPIndex == targetFEPWithDuplicateIndex.FEPIndex);
                        // Replacement indices are drawn only from indices unused among target
                        // FEPs.
                        var unusedIndex = HelperMethods.Range(uint.MinValue, uint.MaxValue).Except(used).FirstOrDefault();
                        used.Add(unusedIndex);
                        // A per-iteration copy is captured so each auto-fix changes only its own
                        // target FEP.
                        var impl = targetFEPWithDuplicateIndex;
                        this.issues.Add(new ValidationIssue() {
                            Severity = SeverityLevel.error,
                            Type = IssueType.model_inconsistency,
                            Description = node.ObjectName() + ": TargetFEP uses FEPIndex " + targetFEPWithDuplicateIndex.FEPIndex + " already defined by " + fep1.ObjectName() + ".",
                            AffectedElements = new List<IFBModelObject>() { targetFEPWithDuplicateIndex, fep1 },
                            AutoFixes = new List<IAutoFix>() {
                                new AutoFix() {
                                    Action = () => impl.FEPIndex = unusedIndex,
                                    Description = "Assign the lowest previously unused number '" + unusedIndex + "' to FEPIndex.",
                                }
                            }
                        });
                    }
                }

                // Check type of FEP (same type as CO)
                System.Action<ZenraRo.FunctionBus.IFunctionalEndPoint> f = (fep) => {
                    // This kind check is the same as the source-FEP one, declared again for target
                    // FEPs.
                    var feptypecoherent = true;
                    switch (node.ObjectType) {
                        case COType.field:
                            feptypecoherent = fep is IFieldFEP;
                            break;
                        case COType.function:
                            feptypecoherent = fep is IFunctionFEP;
                            break;
                        case COType.PDU:
                            feptypecoherent = fep is IPDUFEP;
                            break;
                        case COType.service:
                            feptypecoherent = fep is IServiceFEP;
                            break;
                        case COType.signal:
                            feptypecoherent = fep is ISignalFEP;
                            break;
                        default:
                            feptypecoherent = false;
                            break;
                    }
                    // A mismatch adds a warning naming both the communication object and the FEP.
                    if (!feptypecoherent) {
                        this.issues.Add(new ValidationIssue() {
                                Severity = SeverityLevel.warning,
                                Type = IssueType.model_inconsistency,
                                Description = fep.ObjectName() + ": Type of FEP must fit to the type of the communication object.",
                                AffectedElements = new List<IFBModelObject>() { node, fep },
                            });
                    }
                };
                // Every target FEP is checked, including FEPs already reported above for a
                // duplicate index.
                foreach (var fep in node.TargetFEPs) {
                    f(fep);
                }
            }
        }
        /// <summary>
        /// This overload runs the base visit and then adjusts one flag, without adding any issue.
        /// </summary>
        public override void Visit(IFunctionalEndPoint node) {
            base.Visit(node);
            // Only FEPs in the destroy state whose IsInTool is false are changed, and the flag is
            // only ever set to true here, never cleared.
            if (node.State == FEPState.destroy && node.IsInTool == false) {
                node.IsInTool = true;
            }
        }
    }
}
