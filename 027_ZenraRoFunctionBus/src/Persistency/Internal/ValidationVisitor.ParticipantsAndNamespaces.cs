/*
 * Checks participants and namespaces in the function-bus model while the library visitor walks it,
 * and adds each problem it finds to the shared issues list. The participant check reports a
 * missing provider and breaks any sub-participant cycle that leads back to the visited
 * participant. It also flags children whose Parent is another participant, and repeated
 * participant or endpoint Ids. The namespace check flags subnamespaces with a wrong parent,
 * repeated names among communication objects, subnamespaces and data types, and signal groups
 * defined directly in a namespace. Most issues carry autofix closures that edit the model only
 * when they are run later; the cycle check is the one step that edits the model during validation.
 */
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ZenraRo.FunctionBus.Editing;
    using ZenraRo.FunctionBus.Persistency.Helpers;

    /// <summary>
    /// A visitor for validation.
    /// </summary>
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        /// <summary>
        /// Visits the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IParticipant node)
        {
            base.Visit(node);

            // This only raises a warning and has no autofix; the message lists the allowed values
            // through HelperMethods.GetValueRange.
            if (node.Provider == DefinitionProvider.Unspecified)
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.WrongValue,
                    Description = string.Format("{0}: Provider does not specify a valid DefinitionProvider type (one of {1}).", node.ObjectName(), HelperMethods.GetValueRange<ZenraRo.FunctionBus.DefinitionProvider>()),
                    AffectedElements = new List<IFBModelObject> { node }
                });
            }

            // removalMap is a first-in, first-out queue of (child, containing parent) pairs,
            // walked breadth first; expanded records, by reference, each participant whose
            // children have already been queued.
            var removalMap = new List<KeyValuePair<IParticipant, IParticipant>>();
            var expanded = new List<IParticipant>();
            // The children are copied into the queue first, so removing a link later does not
            // change a collection that is still being enumerated.
            foreach (var child in node.SubParticipants)
            {
                removalMap.Add(new KeyValuePair<IParticipant, IParticipant>(child, node));
            }

            // The loop ends because each participant is expanded at most once, so only a finite
            // number of pairs is ever queued.
            while (removalMap.Count > 0)
            {
                // This is a reference comparison. Only cycles that lead back to node are reported
                // here; other cycles are simply cut off by the expanded list. Example: A contains
                // B and B contains A. Visiting A queues (B,A), B is expanded and (A,B) is queued,
                // then (A,B) matches and A is removed from B.
                if ((Object)removalMap[0].Key == node)
                {
                    // The link is removed right here, not by an autofix, so the list of fixes is
                    // empty.
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.RedundantConfiguration,
                        Description = string.Format("{0}: The participant is recursively contained in itself.", node.ObjectName()),
                        AffectedElements = new List<IFBModelObject>
                        {
                            node,
                            node.Parent
                        },
                        AutoFixes = new List<IAutoFix>() // no autofix
                    });

                    // break the cycle and don't add the children we found to the removeMap again
                    removalMap[0].Value.RemoveSubParticipant(removalMap[0].Key);
                }
                else
                {
                    // Children are queued only when no cycle was found here, so the subtree below
                    // a removed link is not walked again. Each participant is expanded only once.
                    var current = removalMap[0].Key;
                    // The check scans the list by reference, so the cost grows with the square of
                    // the number of participants reached.
                    if (!expanded.Any(p => (Object)p == current))
                    {
                        expanded.Add(current);
                        foreach (var child in current.SubParticipants)
                        {
                            removalMap.Add(new KeyValuePair<IParticipant, IParticipant>(child, current));
                        }
                    }
                }

                // The front pair is dropped only after its children have been queued at the back.
                removalMap.RemoveAt(0);
            }

            // This runs after the cycle step, so a link from node to itself that was removed above
            // no longer appears here.
            foreach (var subNode in node.SubParticipants)
            {
                // Parent is compared by reference. A child listed here whose Parent points at
                // another participant is reported, and the fix removes it from this list, not from
                // the other participant.
                if (subNode.Parent != node)
                {
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.RedundantConfiguration,
                        Description = string.Format("{0}: The participant is contained in a second participant {1} which is not its parent.", subNode.ObjectName(), node.ObjectName()),
                        AffectedElements = new List<IFBModelObject> { node, subNode },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix { Action = () => node.SubParticipants.RemoveElement(subNode), Description = "Removing invalid containment." }
                        }
                    });
                }
            }

            // The query groups by Id, drops the first occurrence of each Id, and groups the rest
            // again, so only the extra copies are left. Example: Ids [x, y, x, x] give one group x
            // holding the second and third x; y gives nothing. The fix removes those two and keeps
            // the first.
            foreach (var group in node.SubParticipants.GroupBy(p => p.Id).SelectMany(g => g.Skip(1)).GroupBy(p => p.Id))
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.RedundantConfiguration,
                    Description = string.Format("{0}: The participant {1} is configured more than once in the parent.", node.ObjectName(), group.First().ObjectName()),
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix { Action = () => {foreach (var p in group) node.SubParticipants.RemoveElement(p); }, Description = "Removing duplicate participants from the parent." }
                    }
                });
            }

            // find duplicates
            foreach (var group in node.AssignedFEPs.GroupBy(fep => fep.Id).SelectMany(g => g.Skip(1)).GroupBy(fep => fep.Id))
            {
                // Assigned endpoints are checked the same way: one issue per repeated Id, and the
                // fix removes every copy except the first.
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.RedundantConfiguration,
                    Description = string.Format("{0}: The endpoint {1} is configured more than once in the participant.", node.ObjectName(), group.First().ObjectName()),
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix> 
                    {
                        new AutoFix { Action = () => {foreach (var fep in group) node.AssignedFEPs.RemoveElement(fep); }, Description = "Removing duplicate endpoints." }
                    }
                });
            }
        }

        /// <summary>
        /// Visits the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(INamespace node)
        {
            base.Visit(node);

            foreach (var subNs in node.Subnamespaces)
            {
                // The reference check catches both a null parent and a different namespace. The
                // message prints "<null>" for a missing parent, and the fix sets the parent
                // instead of removing the subnamespace.
                if (subNs.ParentNamespace != node)
                {
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.InvalidStructure,
                        Description = string.Format("{0}: The parent of the namespace '{1}' is set to '{2}' but should be '{3}'.", 
                           node.ObjectName(), subNs.Path, subNs.ParentNamespace != null ? subNs.ParentNamespace.Path : "<null>", node.Path),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix { Action = () => subNs.ParentNamespace = node, Description = 
                                string.Format("Set the parent namespace of '{0}' to '{1}'.", subNs.Path, node.Path)}
                        }
                    });
                }
            }

            // find duplicate communication object names
            var commGroups = node.CommunicationObjects.Where(x => x.Name != null).GroupBy(x => x.Name);
            // Objects whose Name is null are left out of the grouping, so they are never reported
            // as duplicates.
            foreach (var commGroup in commGroups)
            {
                var groupKey = commGroup.Key;
                // The count is captured here, and the fix's loop bound uses this value, not a
                // count taken later.
                var groupCount = commGroup.Count();

                if (groupCount > 1)
                {
                    // The group members are copied into an indexable list, so the fix later
                    // removes the same objects that were grouped here.
                    var duplicates = new List<ICommunicationObject>();
                    duplicates.AddRange(commGroup.ToList());
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.RedundantConfiguration,
                        Description = string.Format("{0}: The namespace contains {2} communication objects with the same name '{1}'.", node.ObjectName(), groupKey, groupCount),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix 
                            {
                                Action = () => 
                                {
                                    // The loop starts at 1, so the first object in the group is
                                    // kept. Example: three objects named 'X' give groupCount 3,
                                    // and the fix removes duplicates[1] and duplicates[2].
                                    for (int i = 1; i < groupCount; i++)
                                    {
                                        node.CommunicationObjects.RemoveElement(duplicates[i]);
                                    }
                                },
                                Description = "Removing duplicate communication objects."
                            }
                        }
                    });
                }
            }

            // find duplicate namespace names
            var nsGroups = node.Subnamespaces.Where(x => x.Name != null).GroupBy(x => x.Name);
            // Subnamespaces with a null Name are skipped, and only names shared by more than one
            // subnamespace are reported.
            foreach (var nsGroup in nsGroups)
            {
                var groupKey = nsGroup.Key;
                var groupCount = nsGroup.Count();

                if (groupCount > 1)
                {
                    var duplicates = new List<INamespace>();
                    duplicates.AddRange(nsGroup.ToList());
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.RedundantConfiguration,
                        Description = string.Format("{0}: The namespace contains {2} namespaces with the same name '{1}'.", node.ObjectName(), groupKey, groupCount),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix 
                            {
                                Action = () => 
                                {
                                    // As with communication objects, the fix keeps the first
                                    // namespace in the group and removes the rest.
                                    for (int i = 1; i < groupCount; i++)
                                    {
                                        node.Subnamespaces.RemoveElement(duplicates[i]);
                                    }
                                },
                                Description = "Removing duplicate namespaces."
                            }
                        }
                    });
                }
            }

            // find duplicate data type names
            var dtGroups = node.DataTypes.Where(x => x.Name != null).GroupBy(x => x.Name);
            // Data types with a null Name are skipped here, but the signal-group check below still
            // sees them.
            foreach (var dtGroup in dtGroups)
            {
                var groupKey = dtGroup.Key;
                var groupCount = dtGroup.Count();
               
                if (groupCount > 1)
                {
                    var duplicates = new List<IDataType>();
                    duplicates.AddRange(dtGroup.ToList());
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.RedundantConfiguration,
                        Description = string.Format("{0}: The namespace contains {2} data types with the same name '{1}'.", node.ObjectName(), groupKey, groupCount),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix 
                            {
                                Action = () => 
                                {
                                    // The fix keeps duplicates[0] and removes the other data types
                                    // that share this name.
                                    for (int i = 1; i < groupCount; i++)
                                    {
                                        node.DataTypes.RemoveElement(duplicates[i]);
                                    }
                                },
                                Description = "Removing duplicate data types."
                            }
                        }
                    });
                }
            }

            // signal groups can only be created in pdus
            var signalGroups = node.DataTypes.Where(x => x.TypeTag == DataTypeType.SignalGroup);
            // Every data type tagged SignalGroup gets its own issue. A signal group whose name is
            // also repeated is therefore reported by both this check and the name check above.
            foreach (var group in signalGroups)
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.InvalidStructure,
                    Description = node.ObjectName() + ": signal group '" + group.Name + "' can't be defined at namespace-level, it must be defined in a PDU definition.",
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix> 
                    {
                        new AutoFix 
                        {
                            // The fix removes the signal group from the namespace. It does not
                            // move it into any PDU definition.
                            Action = () => node.DataTypes.RemoveElement(group),
                            Description = "Remove invalid signal group."
                        }
                    }
                });
            }
        }
    }
}
