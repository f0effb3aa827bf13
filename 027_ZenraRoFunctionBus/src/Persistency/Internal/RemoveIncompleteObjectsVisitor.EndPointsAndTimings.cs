/*
 * Prunes a function bus model of objects whose required references are missing. It is one part of
 * a partial visitor class that walks endpoints, client-server data, semantic data types and
 * timings. Each Visit overload clears the shared data.isObjectIncomplete flag, runs the visit for
 * the parent type, then checks members in a fixed order. References found in data.removedObjects
 * are nulled or dropped from lists, a missing required reference sets the flag and records the
 * member name in data.lastInvalidMember, and contained children are visited in turn. When a child
 * leaves the flag set, the parent removes it, adds it to data.removedObjects, logs a warning
 * ValidationIssue with the current path and clears the flag, while a flag still set on return
 * tells the caller to remove the visited object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;
using ZenraRo.FunctionBus;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal partial class RemoveIncompleteObjectsVisitor : LibraryVisitor
	{
        /// <summary>
        /// Checks a semantic data type. DataType and PhysValueDataType are required,
        /// NumericProperties is optional but visited as a child, and RawValueDataType is only
        /// cleared when it points at a removed object. Returning with the flag set tells the visit
        /// that called this one to drop the data type itself.
        /// </summary>
        public override void Visit(ISemanticDataType node)
        {
            // Cleared first so a flag left by an earlier sibling cannot make this node look
            // incomplete; the base visit below may set it again.
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            // The base checks run before any member here. If they already flagged the node, the
            // member checks are skipped, since the caller will discard the whole object.
            base.Visit((IFBModelObject)node);

            if (data.isObjectIncomplete)
                return;

            // A reference to an object dropped earlier in this pass is cut first, so the null
            // check below treats it the same as a member that was never set.
            if(node.DataType != null && data.removedObjects.Contains(node.DataType))
            {
                node.DataType = null;
            }

            // DataType is required: a missing one marks this object incomplete, and the name
            // recorded here ends up in the warning the caller writes.
            if(node.DataType == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "DataType";
            }

            if (data.isObjectIncomplete)
                return;
            if(node.NumericProperties != null && data.removedObjects.Contains(node.NumericProperties))
            {
                node.NumericProperties = null;
            }

            // NumericProperties is optional, so null is accepted. When present it is visited under
            // its own path segment, so any nested warning names it.
            if(node.NumericProperties != null)
            {
                data.UpdateCurrentPath(node.NumericProperties, "NumericProperties");
                this.PreVisit(node.NumericProperties);
                this.Visit(node.NumericProperties);
                this.PostVisit(node.NumericProperties);

                // The child visit left the flag set, meaning the numeric properties lack a
                // required member. Only that child is removed; this data type stays, because
                // NumericProperties is optional.
                if (data.isObjectIncomplete)
                {
                    var removedObject = node.NumericProperties;
                    node.NumericProperties = null;

                    data.AddRemovedObject(removedObject);

                    // The issue is built before RestoreLastPath, so data.currentObjectPath still
                    // names the removed child rather than its parent.
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.ObjectRemoved,
                        Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                        AffectedElements = new List<IFBModelObject> { removedObject }
                    });

                    // Resetting here keeps the child's failure from being read as this node's
                    // failure by the checks that follow.
                    data.isObjectIncomplete = false;
                }

                // Pairs with UpdateCurrentPath above and runs whether or not the child was
                // removed, so every path push is matched by a restore.
                data.RestoreLastPath();
            }

            if (data.isObjectIncomplete)
                return;

            if(node.PhysValueDataType != null && data.removedObjects.Contains(node.PhysValueDataType))
            {
                node.PhysValueDataType = null;
            }

            // PhysValueDataType is required in the same way as DataType, and it is checked only
            // after DataType has passed.
            if(node.PhysValueDataType == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "PhysValueDataType";
            }

            if (data.isObjectIncomplete)
                return;
            // RawValueDataType is optional and not visited: a removed reference is nulled and a
            // null value is left as is.
            if(node.RawValueDataType != null && data.removedObjects.Contains(node.RawValueDataType))
            {
                node.RawValueDataType = null;
            }
        }

        /// <summary>
        /// Provider-specific info is valid only with a Part, so a removed or missing Part flags the
        /// info object incomplete for its caller.
        /// </summary>
        public override void Visit(IProviderSpecificInfo node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            base.Visit((IFBModelObject)node);

            if (data.isObjectIncomplete)
                return;

            if(node.Part != null && data.removedObjects.Contains(node.Part))
            {
                node.Part = null;
            }

            if(node.Part == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Part";
            }
        }

        /// <summary>
        /// Holds the checks shared by all endpoints and is called by each endpoint subtype's
        /// overload before that subtype checks its own members. CommunicationObject is required.
        /// Participants are references only, so removed ones are dropped silently. AdditionalInfo
        /// items are visited through provider visitors and removed with a warning when incomplete.
        /// ParentFEP is optional.
        /// </summary>
        public override void Visit(IFunctionalEndPoint node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            // Calls the IFunctionBusObject overload on this visitor, so the checks for function
            // bus objects run before the endpoint's own.
            this.Visit((IFunctionBusObject)node);

            if (data.isObjectIncomplete)
                return;

            if(node.CommunicationObject != null && data.removedObjects.Contains(node.CommunicationObject))
            {
                node.CommunicationObject = null;
            }

            // An endpoint whose CommunicationObject was removed earlier in the pass fails here,
            // and its caller then removes the endpoint too.
            if(node.CommunicationObject == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "CommunicationObject";
            }

            if (data.isObjectIncomplete)
                return;
            // Participants are not visited and raise no issue. An entry is dropped only if the
            // object it refers to was already removed elsewhere in the pass.
            var list_Participants = node.Participants;
            if(list_Participants.Size > 0)
            {
                uint i = 0;
                uint index = 0;
                // i advances only past kept entries, because RemoveElement shifts the next entry
                // into slot i. With [A, B, C] where B was removed, A is kept (i=1), B is dropped,
                // and C is then read at i=1; the loop ends at size 2.
                while(i < list_Participants.Size)
                {
                    var element = list_Participants.GetElement(i);
                    if(data.removedObjects.Contains(element))
                        list_Participants.RemoveElement(element);
                    else
                    {
                        i++;
                        index++;
                    }
                }
            }

            if (data.isObjectIncomplete)
                return;
            // Each AdditionalInfo entry is either already removed, and then dropped without a
            // warning, or visited and then kept or removed with a warning.
            var list_AdditionalInfo = node.AdditionalInfo;
            if(list_AdditionalInfo.Size > 0)
            {
                uint i = 0;
                uint index = 0;
                // index labels the path separately from the read position i. It advances for every
                // visited entry, even one removed after its visit, but not for an entry dropped as
                // already removed. For [A, B, C], if B was already removed, C is labelled index 1;
                // if B instead failed its visit, C is labelled index 2.
                while(i < list_AdditionalInfo.Size)
                {
                    var element = list_AdditionalInfo.GetElement(i);
                    if(data.removedObjects.Contains(element))
                        list_AdditionalInfo.RemoveElement(element);
                    else
                    {
                        data.UpdateCurrentPath(element, "AdditionalInfo", index);
                        // A null entry gets a path segment but is not visited.
                        if(null != element)
                        {
                            this.PreVisit(element);

                            // Dispatches by ProviderType to a registered provider visitor. For a
                            // provider type with no registered visitor, only PreVisit and
                            // PostVisit run on the entry.
                            if (this.providerVisitors.ContainsKey(element.ProviderType))
                                this.providerVisitors[element.ProviderType].VisitAdditionalInfoObject(element);

                            this.PostVisit(element);
                        }
                        // The provider visitor reports an incomplete entry through the shared
                        // flag. The entry is recorded as removed so later references to it are
                        // cut, and it is then taken out of the list without advancing i.
                        if(data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);
                            list_AdditionalInfo.RemoveElement(element);

                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Warning,
                                Type = IssueType.ObjectRemoved,
                                Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                                AffectedElements = new List<IFBModelObject> { element }
                            });

                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        // The path is restored only after the issue is written, so the description
                        // names the entry, not the endpoint.
                        data.RestoreLastPath();
                        index++;
                    }
                }
            }

            if (data.isObjectIncomplete)
                return;
            // ParentFEP is optional and not visited; only a reference to a removed endpoint is
            // cleared.
            if(node.ParentFEP != null && data.removedObjects.Contains(node.ParentFEP))
            {
                node.ParentFEP = null;
            }
        }

        /// <summary>
        /// A PDU endpoint first passes the shared endpoint checks, then visits its optional
        /// DataType and its InitialValues list.
        /// </summary>
        public override void Visit(IPDUFEP node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            // If the shared checks flag the node, the return below skips DataType and
            // InitialValues, since the caller will drop the whole endpoint.
            this.Visit((IFunctionalEndPoint)node);

            if (data.isObjectIncomplete)
                return;

            if(node.DataType != null && data.removedObjects.Contains(node.DataType))
            {
                node.DataType = null;
            }

            // DataType is optional here, unlike in the semantic data type itself. An incomplete
            // DataType is removed with a warning and the endpoint stays.
            if(node.DataType != null)
            {
                data.UpdateCurrentPath(node.DataType, "DataType");
                this.PreVisit(node.DataType);
                this.Visit(node.DataType);
                this.PostVisit(node.DataType);

                if (data.isObjectIncomplete)
                {
                    var removedObject = node.DataType;
                    node.DataType = null;

                    data.AddRemovedObject(removedObject);

                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.ObjectRemoved,
                        Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                        AffectedElements = new List<IFBModelObject> { removedObject }
                    });

                    data.isObjectIncomplete = false;
                }

                data.RestoreLastPath();
            }

            if (data.isObjectIncomplete)
                return;
            // InitialValues entries go through this visitor's own Visit overloads rather than
            // provider visitors. They follow the same keep-or-remove loop and index labelling as
            // AdditionalInfo, without the null check.
            var list_InitialValues = node.InitialValues;
            if(list_InitialValues.Size > 0)
            {
                uint i = 0;
                uint index = 0;
                while(i < list_InitialValues.Size)
                {
                    var element = list_InitialValues.GetElement(i);
                    if(data.removedObjects.Contains(element))
                        list_InitialValues.RemoveElement(element);
                    else
                    {
                        data.UpdateCurrentPath(element, "InitialValues", index);
                        this.PreVisit(element);
                        this.Visit(element);
                        this.PostVisit(element);
                        if(data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);
                            list_InitialValues.RemoveElement(element);

                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Warning,
                                Type = IssueType.ObjectRemoved,
                                Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                                AffectedElements = new List<IFBModelObject> { element }
                            });

                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        data.RestoreLastPath();
                        index++;
                    }
                }
            }

            if (data.isObjectIncomplete)
                return;
        }

        /// <summary>
        /// A service endpoint checks no members of its own, so it passes or fails on the shared
        /// endpoint checks alone.
        /// </summary>
        public override void Visit(IServiceFEP node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            this.Visit((IFunctionalEndPoint)node);

            if (data.isObjectIncomplete)
                return;
        }

        /// <summary>
        /// Client-server data needs both endpoints. ClientFEP is checked first, so when both are
        /// missing the warning names only ClientFEP. AdditionalInfo is handled as for endpoints.
        /// </summary>
        public override void Visit(IClientServerModelData node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            base.Visit((IFBModelObject)node);

            if (data.isObjectIncomplete)
                return;

            // An endpoint removed earlier in the pass is cut here and then fails the required
            // check, so the caller removes this client-server data as well.
            if(node.ClientFEP != null && data.removedObjects.Contains(node.ClientFEP))
            {
                node.ClientFEP = null;
            }

            if(node.ClientFEP == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "ClientFEP";
            }

            if (data.isObjectIncomplete)
                return;
            if(node.ServerFEP != null && data.removedObjects.Contains(node.ServerFEP))
            {
                node.ServerFEP = null;
            }

            if(node.ServerFEP == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "ServerFEP";
            }

            if (data.isObjectIncomplete)
                return;
            var list_AdditionalInfo = node.AdditionalInfo;
            if(list_AdditionalInfo.Size > 0)
            {
                uint i = 0;
                uint index = 0;
                while(i < list_AdditionalInfo.Size)
                {
                    var element = list_AdditionalInfo.GetElement(i);
                    if(data.removedObjects.Contains(element))
                        list_AdditionalInfo.RemoveElement(element);
                    else
                    {
                        data.UpdateCurrentPath(element, "AdditionalInfo", index);
                        if(null != element)
                        {
                            this.PreVisit(element);

                            if (this.providerVisitors.ContainsKey(element.ProviderType))
                                this.providerVisitors[element.ProviderType].VisitAdditionalInfoObject(element);

                            this.PostVisit(element);
                        }
                        if(data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);
                            list_AdditionalInfo.RemoveElement(element);

                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Warning,
                                Type = IssueType.ObjectRemoved,
                                Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                                AffectedElements = new List<IFBModelObject> { element }
                            });

                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        data.RestoreLastPath();
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// A field endpoint adds only the InitialValues list to the shared endpoint checks.
        /// Incomplete entries are removed with a warning while the endpoint itself stays.
        /// </summary>
        public override void Visit(IFieldFEP node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            this.Visit((IFunctionalEndPoint)node);

            if (data.isObjectIncomplete)
                return;
            var list_InitialValues = node.InitialValues;
            if(list_InitialValues.Size > 0)
            {
                uint i = 0;
                uint index = 0;
                while(i < list_InitialValues.Size)
                {
                    var element = list_InitialValues.GetElement(i);
                    if(data.removedObjects.Contains(element))
                        list_InitialValues.RemoveElement(element);
                    else
                    {
                        data.UpdateCurrentPath(element, "InitialValues", index);
                        this.PreVisit(element);
                        this.Visit(element);
                        this.PostVisit(element);
                        if(data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);
                            list_InitialValues.RemoveElement(element);

                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Warning,
                                Type = IssueType.ObjectRemoved,
                                Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                                AffectedElements = new List<IFBModelObject> { element }
                            });

                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        data.RestoreLastPath();
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// A signal endpoint follows the same steps as a PDU endpoint: the shared checks, an
        /// optional visited DataType, then InitialValues.
        /// </summary>
        public override void Visit(ISignalFEP node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            this.Visit((IFunctionalEndPoint)node);

            if (data.isObjectIncomplete)
                return;

            if(node.DataType != null && data.removedObjects.Contains(node.DataType))
            {
                node.DataType = null;
            }

            if(node.DataType != null)
            {
                data.UpdateCurrentPath(node.DataType, "DataType");
                this.PreVisit(node.DataType);
                this.Visit(node.DataType);
                this.PostVisit(node.DataType);

                if (data.isObjectIncomplete)
                {
                    var removedObject = node.DataType;
                    node.DataType = null;

                    data.AddRemovedObject(removedObject);

                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.ObjectRemoved,
                        Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                        AffectedElements = new List<IFBModelObject> { removedObject }
                    });

                    data.isObjectIncomplete = false;
                }

                data.RestoreLastPath();
            }

            if (data.isObjectIncomplete)
                return;
            var list_InitialValues = node.InitialValues;
            if(list_InitialValues.Size > 0)
            {
                uint i = 0;
                uint index = 0;
                while(i < list_InitialValues.Size)
                {
                    var element = list_InitialValues.GetElement(i);
                    if(data.removedObjects.Contains(element))
                        list_InitialValues.RemoveElement(element);
                    else
                    {
                        data.UpdateCurrentPath(element, "InitialValues", index);
                        this.PreVisit(element);
                        this.Visit(element);
                        this.PostVisit(element);
                        if(data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);
                            list_InitialValues.RemoveElement(element);

                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Warning,
                                Type = IssueType.ObjectRemoved,
                                Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                                AffectedElements = new List<IFBModelObject> { element }
                            });

                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        data.RestoreLastPath();
                        index++;
                    }
                }
            }

            if (data.isObjectIncomplete)
                return;
        }

        /// <summary>
        /// A function endpoint clears a removed Prototype without requiring one, then visits
        /// InitialDefaultValues with the usual keep-or-remove loop.
        /// </summary>
        public override void Visit(IFunctionFEP node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            this.Visit((IFunctionalEndPoint)node);

            if (data.isObjectIncomplete)
                return;

            if(node.Prototype != null && data.removedObjects.Contains(node.Prototype))
            {
                node.Prototype = null;
            }

            if (data.isObjectIncomplete)
                return;
            var list_InitialDefaultValues = node.InitialDefaultValues;
            if(list_InitialDefaultValues.Size > 0)
            {
                uint i = 0;
                uint index = 0;
                while(i < list_InitialDefaultValues.Size)
                {
                    var element = list_InitialDefaultValues.GetElement(i);
                    if(data.removedObjects.Contains(element))
                        list_InitialDefaultValues.RemoveElement(element);
                    else
                    {
                        data.UpdateCurrentPath(element, "InitialDefaultValues", index);
                        this.PreVisit(element);
                        this.Visit(element);
                        this.PostVisit(element);
                        if(data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);
                            list_InitialDefaultValues.RemoveElement(element);

                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.Warning,
                                Type = IssueType.ObjectRemoved,
                                Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                                AffectedElements = new List<IFBModelObject> { element }
                            });

                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        data.RestoreLastPath();
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Timings add one required member, Namespace. A removed or missing Namespace flags the
        /// timing for removal by its caller, and subtypes that call this overload inherit the
        /// check.
        /// </summary>
        public override void Visit(IAbstractTiming node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            this.Visit((IFunctionBusObject)node);

            if (data.isObjectIncomplete)
                return;

            if(node.Namespace != null && data.removedObjects.Contains(node.Namespace))
            {
                node.Namespace = null;
            }

            if(node.Namespace == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Namespace";
            }
        }

        /// <summary>
        /// A simple timing has no extra members and is judged by the abstract timing checks alone.
        /// </summary>
        public override void Visit(ISimpleTiming node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            this.Visit((IAbstractTiming)node);
        }

        /// <summary>
        /// Timing conditions add no member checks, so only the base model-object visit can flag
        /// them.
        /// </summary>
        public override void Visit(ITimingCondition node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            base.Visit((IFBModelObject)node);
        }

        /// <summary>
        /// Delegates to the timing condition overload, which adds nothing beyond the base checks.
        /// </summary>
        public override void Visit(ITransmissionModeCondition node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            this.Visit((ITimingCondition)node);
        }

        /// <summary>
        /// A time range is checked by the base model-object visit only.
        /// </summary>
        public override void Visit(ITimingTimeRange node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            base.Visit((IFBModelObject)node);
        }

        /// <summary>
        /// A cyclic timing requires both Offset and Period and also visits each of them as a child.
        /// Its checks start from the IFBModelObject base visit.
        /// </summary>
        public override void Visit(ICyclicTiming node)
        {
            data.isObjectIncomplete = false;
            string lastInvalidMember = string.Empty;

            base.Visit((IFBModelObject)node);

            if (data.isObjectIncomplete)
                return;

            if(node.Offset != null && data.removedObjects.Contains(node.Offset))
            {
                node.Offset = null;
            }

            // Offset is visited before the required check, so an incomplete Offset is first
            // removed with its own warning.
            if(node.Offset != null)
            {
                data.UpdateCurrentPath(node.Offset, "Offset");
                this.PreVisit(node.Offset);
                this.Visit(node.Offset);
                this.PostVisit(node.Offset);

                if (data.isObjectIncomplete)
                {
                    var removedObject = node.Offset;
                    node.Offset = null;

                    data.AddRemovedObject(removedObject);

                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.ObjectRemoved,
                        Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                        AffectedElements = new List<IFBModelObject> { removedObject }
                    });

                    data.isObjectIncomplete = false;
                }

                data.RestoreLastPath();
            }

            // This runs after the child handling, so removal cascades. If Offset failed its visit
            // it was nulled above, and now the cyclic timing itself is flagged with "Offset" for
            // its caller to remove. That gives a second warning one level up.
            if(node.Offset == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Offset";
            }

            if (data.isObjectIncomplete)
                return;
            if(node.Period != null && data.removedObjects.Contains(node.Period))
            {
                node.Period = null;
            }

            // Period is reached only when Offset survived, so its visit never runs on a cyclic
            // timing that is already doomed.
            if(node.Period != null)
            {
                data.UpdateCurrentPath(node.Period, "Period");
                this.PreVisit(node.Period);
                this.Visit(node.Period);
                this.PostVisit(node.Period);

                if (data.isObjectIncomplete)
                {
                    var removedObject = node.Period;
                    node.Period = null;

                    data.AddRemovedObject(removedObject);

                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.ObjectRemoved,
                        Description = string.Format("Removed object {0} because its member '{1}' is missing.", data.currentObjectPath, data.lastInvalidMember),
                        AffectedElements = new List<IFBModelObject> { removedObject }
                    });

                    data.isObjectIncomplete = false;
                }

                data.RestoreLastPath();
            }

            // The same cascade applies to Period. Because of the early return above, at most one
            // missing member is named for each cyclic timing.
            if(node.Period == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Period";
            }
        }
	}
}
