/*
 * Checks binding and timing elements of the model as the library visitor reaches them, and appends
 * a ValidationIssue to the visitor's shared issues collection for each rule that fails. Every
 * override calls base.Visit before it runs its own checks. Each issue carries a severity, an issue
 * type, a description built from the element's ObjectName(), and the element it concerns. Many
 * issues also carry AutoFix entries whose Action lambdas capture the element and only change the
 * model when they are invoked later, so they act on the model as it is at that moment. The checks
 * within a method do not exclude one another, so a single element can produce several issues.
 */
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        /// <summary>
        /// Checks one binding for its type, its provider, both of its FEP ends and its
        /// communication object, each check on its own. For example, an External binding whose
        /// Provider is Undefined reaches the default branch of the switch and also the Provider
        /// check below, so it reports two errors.
        /// </summary>
        public override void Visit(IBinding node)
        {
            // Runs before the checks below, so anything base.Visit adds to issues comes ahead of
            // this method's issues for the same node.
            base.Visit(node);

            // An unset type is an Error, and its only offered fix makes the binding Abstract.
            if (node.Type == BindingType.Undefined)
            {
                // The fix below captures impl rather than node, but both refer to the same binding
                // object, so the fix changes the visited binding.
                IBinding impl = node;

                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Incomplete,
                    Description = node.ObjectName() + ": Type not set.",
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            // Runs only when the user applies the fix, not during validation.
                            Action = () => { impl.Type = BindingType.Abstract; },
                            Description = "Set Type of binding to Abstract"
                        }
                    }
                });
            }
            else if (node.Type == BindingType.External)
            {
                // A generic External type is mapped to a concrete binding type by its provider.
                // The two known providers give a deprecation Warning with a fix to the matching
                // specific type, and any other provider gives an Error.
                switch (node.Provider)
                {
                    // A SOME/IP service interface definition implies the SomeIP binding type,
                    // which the fix sets.
                    case DefinitionProvider.SomeIPServiceInterfaceDefinition:
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.Other,
                            Description = node.ObjectName() + ": Type set to external. This is deprecated, use a specific external type instead.",
                            AffectedElements = new List<IFBModelObject> { node },
                            AutoFixes = new List<IAutoFix>
                            {
                                new AutoFix
                                {
                                    // The lambda captures node, so applying the fix later changes
                                    // this binding, whatever its Type is at that time.
                                    Action = () => { node.Type = BindingType.SomeIP; },
                                    Description = "Set Type of binding to SOMEIP"
                                }
                            }
                        });
                        break;

                    // A CAN FD database provider implies the CanFD binding type.
                    case DefinitionProvider.CanFDDatabase:
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.Other,
                            Description = node.ObjectName() + ": Type set to external. This is deprecated, use a specific external type instead.",
                            AffectedElements = new List<IFBModelObject> { node },
                            AutoFixes = new List<IAutoFix>
                            {
                                new AutoFix
                                {
                                    // Sets the specific CanFD type in place of External when the
                                    // fix is applied.
                                    Action = () => { node.Type = BindingType.CanFD; },
                                    Description = "Set Type of binding to CAN FD"
                                }
                            }
                        });
                        break;

                    // Every provider other than the two above lands here, Undefined included, and
                    // it is treated as an Error rather than a deprecation.
                    default:
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.Other,
                            Description = node.ObjectName() + ": Type set to external, but unfitting provider found.",
                            AffectedElements = new List<IFBModelObject> { node },
                            AutoFixes = new List<IAutoFix>
                            {
                                new AutoFix
                                {
                                    // The fallback is Abstract because no specific external type
                                    // matches the provider.
                                    Action = () => { node.Type = BindingType.Abstract; },
                                    Description = "Set Type of binding to Abstract"
                                }
                            }
                        });
                        break;
                }
            }

            // An error is raised only when exactly one end is set. A binding with both SourceFEP
            // and TargetFEP null passes this check and the next one without any issue.
            if (node.SourceFEP == null && node.TargetFEP != null)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Incomplete,
                    Description = node.ObjectName() + ": SourceFEP not set.",
                    AffectedElements = new List<IFBModelObject> { node },
                });
            }

            // The mirror of the previous check: TargetFEP is missing while SourceFEP is set.
            if (node.TargetFEP == null && node.SourceFEP != null)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Incomplete,
                    Description = node.ObjectName() + ": TargetFEP not set.",
                    AffectedElements = new List<IFBModelObject> { node },
                });
            }

            // No fix is offered. The description lists the allowed values through
            // HelperMethods.GetValueRange, so it follows the DefinitionProvider enum as it is
            // defined.
            if (node.Provider == DefinitionProvider.Undefined)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Incomplete,
                    Description = node.ObjectName() + ": Provider does not specify a valid DefinitionProvider type (one of " +
                                  HelperMethods.GetValueRange<FunctionBus.DefinitionProvider>() + ").",
                    AffectedElements = new List<IFBModelObject> { node },
                });
            }

            // A missing CommunicationObject is only a Warning. Whether a fix is offered depends on
            // whether the containing Bindings container has its own CommunicationObject to copy.
            if (node.CommunicationObject == null)
            {
                // node.Bindings is read without a null check, so every visited binding is expected
                // to have a containing container.
                if (node.Bindings.CommunicationObject != null)
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.Plausibility,
                        Description = node.ObjectName() + ": Binding without associated CommunicationObject detected.",
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix
                            {
                                // Copies the container's CommunicationObject as it is when the fix
                                // runs, not as it was during validation.
                                Action = () => { node.CommunicationObject = node.Bindings.CommunicationObject; },
                                Description = "Set the CommunicationObject of the Binding to that of its containing container.",
                            }
                        }
                    });
                }
                else
                {
                    // Nothing can be derived here, so the warning comes without any fix.
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.Plausibility,
                        Description = node.ObjectName() + ": Binding without (derivable) CommunicationObject detected; this is most likely completely ignored.",
                        AffectedElements = new List<IFBModelObject> { node },
                    });
                }
            }

            // The `is` test is false for null too. A PDUMapping binding with no
            // CommunicationObject therefore gets this warning as well as one of the warnings
            // above.
            if (node.Type == BindingType.PDUMapping && !(node.CommunicationObject is ISignal))
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.Plausibility,
                    Description = node.ObjectName() + ": Binding Type PDUMapping only sensible for signals.",
                    AffectedElements = new List<IFBModelObject> { node },
                });
            }
        }

        /// <summary>
        /// Checks a timing's minimum delay against its cycle time. For example, CycleTime 100 with
        /// MinimumDelay 150 warns and offers two fixes: set MinimumDelay to 0, or raise CycleTime
        /// to 150.
        /// </summary>
        public override void Visit(IAbstractTiming timing)
        {
            base.Visit(timing);

            // A CycleTime of zero or less skips the comparison entirely, so a timing with no cycle
            // time is never flagged, whatever its MinimumDelay is.
            if (timing.CycleTime > 0 && timing.MinimumDelay > timing.CycleTime)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.Timing,
                    Description = timing.ObjectName() + ": Minimum delay of the timing is greater than its cycle time",
                    AffectedElements = new List<IFBModelObject> { timing },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            // The second fix reads MinimumDelay only when it runs, so it copies
                            // the delay value current at that time.
                            Action = () => { timing.MinimumDelay = 0; },
                            Description = "Deactivate minimum delay (or, equivalently, lower minimum delay to match cycle time)"
                        },
                        new AutoFix
                        {
                            Action = () => { timing.CycleTime = timing.MinimumDelay; },
                            Description = "Increase cycle time to match minimum delay"
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Adds no checks of its own. Conditions of this kind are checked in the context of their
        /// mapping in Visit(ICOTimingMapping).
        /// </summary>
        public override void Visit(ITransmissionModeCondition timing)
        {
            base.Visit(timing);
        }

        /// <summary>
        /// Checks a time range's tolerances. A negative relative tolerance combined with a non-zero
        /// absolute tolerance fails both checks and produces two warnings.
        /// </summary>
        public override void Visit(ITimingTimeRange timeRange)
        {
            base.Visit(timeRange);

            // Only a negative value is flagged. Zero means the relative tolerance is deactivated.
            if (timeRange.RelativeTolerance < 0)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.Plausibility,
                    Description = timeRange.ObjectName() + string.Format(": Relative tolerance of time range is negative (value is {0})", timeRange.RelativeTolerance),
                    AffectedElements = new List<IFBModelObject> { timeRange },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            // Both fixes read RelativeTolerance when they run. The second fix's
                            // description is formatted now, so with a value of -0.05 it states
                            // 0.05, and applying that fix then sets the value to 0.05.
                            Action = () => { timeRange.RelativeTolerance = 0; },
                            Description = "Deactivate relative tolerance; i.e., set it to 0"
                        },
                        new AutoFix
                        {
                            Action = () => { timeRange.RelativeTolerance = -timeRange.RelativeTolerance; },
                            Description = string.Format("Take absolute value of relative tolerance; i.e., set it to {0}", -timeRange.RelativeTolerance)
                        }
                    }
                });
            }

            // Each tolerance counts as set when it is non-zero, and the two are treated as
            // exclusive. Each fix keeps one tolerance and zeroes the other.
            if ((timeRange.AbsoluteTolerance != 0) && (timeRange.RelativeTolerance != 0))
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.Plausibility,
                    Description = timeRange.ObjectName() + ": Absolute and relative tolerance of a time range mutually exclude each other",
                    AffectedElements = new List<IFBModelObject> { timeRange },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            // Keeps the relative tolerance and clears the absolute one. The next
                            // fix does the reverse.
                            Action = () => { timeRange.AbsoluteTolerance = 0; },
                            Description = "Use specified relative tolerance, deactivate absolute tolerance"
                        },
                        new AutoFix
                        {
                            Action = () => { timeRange.RelativeTolerance = 0; },
                            Description = "Use specified absolute tolerance, deactivate relative tolerance"
                        }
                    }
                });
            }
        }

        /// <summary>
        /// A cyclic timing requires both Offset and Period. Each missing one is its own Error
        /// without a fix, so if both are missing two errors are reported.
        /// </summary>
        public override void Visit(ICyclicTiming timing)
        {
            base.Visit(timing);

            // The Offset check; the Period check follows.
            if (timing.Offset == null)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Incomplete,
                    Description = timing.ObjectName() + ": Cyclic timing must have Offset set",
                    AffectedElements = new List<IFBModelObject> { timing },
                });
            }

            // Checked independently of Offset.
            if (timing.Period == null)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Incomplete,
                    Description = timing.ObjectName() + ": Cyclic timing must have Period set",
                    AffectedElements = new List<IFBModelObject> { timing },
                });
            }
        }

        /// <summary>
        /// Repetitions need a period to be spaced by, so a positive NumberOfRepetitions without a
        /// Period gives a Warning with two fixes. Zero or negative repetitions never trigger it.
        /// </summary>
        public override void Visit(IEventControlledTiming timing)
        {
            base.Visit(timing);

            // A Period without repetitions is not flagged here.
            if (timing.NumberOfRepetitions > 0 && timing.Period == null)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.Incomplete,
                    Description = timing.ObjectName() + ": Event controlled timing must define a period if it has repetitions",
                    AffectedElements = new List<IFBModelObject> { timing },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            // The first fix removes the need for a period by setting the
                            // repetitions to 0.
                            Action = () => { timing.NumberOfRepetitions = 0; },
                            Description = "Disable repetitions; i.e., set the number of repetitions to 0"
                        },
                        new AutoFix
                        {
                            Action = () =>
                            {
                                // The second fix creates a new time range, assigns it as the
                                // Period, and then fills it in through timing.Period.
                                timing.Period = GeneralApiModelFactory.CreateTimingTimeRange();
                                // The fix's description pairs a Value of 10000 with a period of
                                // 10ms.
                                timing.Period.Value = 10000;
                                // Both tolerances are zeroed, so the new range cannot trigger the
                                // tolerance warnings of Visit(ITimingTimeRange).
                                timing.Period.AbsoluteTolerance = 0;
                                timing.Period.RelativeTolerance = 0;
                            },
                            Description = "Add a period of 10ms (with no tolerance)"
                        }
                    }
                });
            }
        }

        /// <summary>
        /// At least one of the two timing kinds must be configured. A mode with both CyclicTiming
        /// and EventControlledTiming set passes this check.
        /// </summary>
        public override void Visit(ITransmissionModeTiming transmissionMode)
        {
            base.Visit(transmissionMode);

            // The error offers no fix, because it cannot pick which kind of timing to create.
            if (transmissionMode.CyclicTiming == null && transmissionMode.EventControlledTiming == null)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Incomplete,
                    Description = transmissionMode.ObjectName() + ": Transmission mode timing must have either a cyclic or an event controlled timing configured",
                    AffectedElements = new List<IFBModelObject> { transmissionMode },
                });
            }
        }

        /// <summary>
        /// Only delegates to the base visitor and adds no PDU-specific checks.
        /// </summary>
        public override void Visit(IPDUTiming timing)
        {
            base.Visit(timing);
        }

        /// <summary>
        /// Checks a CO-timing mapping: it must have a Timing, and each transmission mode condition
        /// must fit the PDU that is the parent's CommunicationObject.
        /// </summary>
        public override void Visit(ICOTimingMapping mapping)
        {
            base.Visit(mapping);

            // A missing Timing is reported without a fix, and the condition checks below still
            // run.
            if (mapping.Timing == null)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Incomplete,
                    Description = mapping.ObjectName() + ": CO-timing-mapping must define a timing",
                    AffectedElements = new List<IFBModelObject> { mapping },
                });
            }

            // Conditions of any other kind are skipped, so only transmission mode conditions can
            // add issues here.
            foreach (var condition in mapping.TimingConditions)
            {
                var transmissionModeCondition = condition as ITransmissionModeCondition;

                if (transmissionModeCondition != null)
                {
                    // The same fix object goes to whichever issue this condition produces. It
                    // removes only the condition captured in this iteration, and only when it is
                    // applied, so the loop does not change TimingConditions while it is
                    // enumerating them.
                    AutoFix autoFix = new AutoFix
                    {
                        Action = () => { mapping.TimingConditions.RemoveElement(condition); },
                        Description = "Remove the erroneous timing condition from the CO-timing-mapping"
                    };

                    // mapping.Parent is dereferenced here, so it must be set for every mapping
                    // that has a transmission mode condition.
                    var pdu = mapping.Parent.CommunicationObject as IPDU;
                    // If the parent's CommunicationObject is not a PDU, every transmission mode
                    // condition on the mapping gets its own Error.
                    if (pdu == null)
                    {
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.Plausibility,
                            Description = mapping.ObjectName() + ": Transmission mode conditions are only allowed for PDUs",
                            AffectedElements = new List<IFBModelObject> { mapping },
                            AutoFixes = new List<IAutoFix> { autoFix },
                        });
                    }
                    else
                    {
                        // The condition names its signal as a string, which is then looked up
                        // among the PDU data type's members.
                        var signalName = transmissionModeCondition.Signal;

                        // A null or empty signal name is an Error.
                        if (string.IsNullOrEmpty(signalName) && pdu != null)
                        {
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Plausibility,
                                Description = mapping.ObjectName() + ": Transmission mode condition must refer to a Signal",
                                AffectedElements = new List<IFBModelObject> { mapping },
                                AutoFixes = new List<IAutoFix> { autoFix },
                            });
                        }
                        else if (pdu != null && pdu.DataType != null && !pdu.DataType.DataType.IsMember(signalName))
                        {
                            // The membership test runs only when the PDU has a DataType. When that
                            // DataType is null, any non-empty signal name is accepted without a
                            // check.
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Warning,
                                Type = IssueType.Timing,
                                Description = mapping.ObjectName() + string.Format(": Signal '{0}' specified in PDU condition must be a field of the PDU '{1}'", signalName, pdu.Path),
                                AffectedElements = new List<IFBModelObject> { mapping },
                                AutoFixes = new List<IAutoFix> { autoFix },
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// At most one of a CO's timings may be active. With more than one active, a Warning offers
        /// two fixes: deactivate all, or keep only the first active one.
        /// </summary>
        public override void Visit(ITimings timings)
        {
            base.Visit(timings);

            // activeBindings is a deferred LINQ query. Count() and the second fix's foreach each
            // run it again against the IsActive values current at that moment.
            var activeBindings = timings.AllTimings.Where(timing => timing.IsActive);
            // Count() walks the whole sequence. Zero or one active timing passes.
            if (activeBindings.Count() > 1)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.Incomplete,
                    Description = timings.ObjectName() + ": At most one timing can be active for a CO",
                    AffectedElements = new List<IFBModelObject> { timings },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            // Deactivates every timing in AllTimings, including ones that are
                            // already inactive.
                            Action = () =>
                            {
                                // Reads AllTimings when the fix runs, so timings added after
                                // validation are deactivated too.
                                foreach (var timing in timings.AllTimings)
                                    timing.IsActive = false;
                            },
                            Description = "De-activate all timings"
                        }
                        ,
                        new AutoFix
                        {
                            Action = () =>
                            {
                                // Keeps the first active timing in AllTimings order. For example,
                                // with A active, B inactive, C active and D active, A stays active
                                // and C and D are deactivated.
                                var first = true;
                                foreach (var timing in activeBindings)
                                {
                                    // The first element the query yields only clears the flag.
                                    // Every later one is deactivated.
                                    if (first) first = false;
                                    else timing.IsActive = false;
                                }
                            },
                            Description = "Leave first active binding active, de-activate all others"
                        }
                    }
                });
            }
        }
    }
}
