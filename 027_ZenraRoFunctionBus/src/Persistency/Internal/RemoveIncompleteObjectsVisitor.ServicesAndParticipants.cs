/*
 * Walks a service or participant and prunes what has become incomplete, using the shared `data`
 * state: a flag `isObjectIncomplete`, the name of the missing member, the set of removed objects
 * and a stack-like current object path. A node whose base visit fails, or whose required reference
 * is missing, sets the flag and returns early so its caller can remove it. Child lists are walked
 * in place: entries already in `removedObjects` are dropped, and the rest are visited recursively.
 * A child that comes back incomplete is recorded as removed, dropped from its list and reported as
 * a warning `ValidationIssue`, and then the flag is cleared so the parent survives. Participant
 * lists of references are only pruned, never visited.
 */
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ZenraRo.FunctionBus.Editing;
    using ZenraRo.FunctionBus.Persistency.Helpers;

    internal partial class RemoveIncompleteObjectsVisitor : LibraryVisitor
    {
        #region ICommunicationObjectVisitor Member

        /// <summary>
        /// Checks the base communication-object members first, then requires `Interface`, then
        /// prunes and recurses into `Events`, `Fields`, `Methods`, `PDUs` and
        /// `ClientServerModelData` in that order. On return, `data.isObjectIncomplete` tells the
        /// caller whether this service must itself be removed.
        /// </summary>
        public override void Visit(IService node)
        {
            // Clears any flag left by an earlier sibling, so only this service's own checks can
            // mark it incomplete.
            data.isObjectIncomplete = false;
            string objectPath = String.Empty;

            // Base
            this.Visit((ICommunicationObject)node);

            // The base visit has already set `lastInvalidMember`, so the caller's removal message
            // names that member.
            if (data.isObjectIncomplete)
            {
                return;
            }

            // Interface
            IClass classRef_Interface = node.Interface;

            // An interface that was removed earlier in the pass counts as missing: the reference
            // is cleared on the node so no dangling link stays in the model.
            if (classRef_Interface != null && this.data.removedObjects.Contains(classRef_Interface))
            {
                node.Interface = null;
                classRef_Interface = null;
            }

            // `Interface` is mandatory. Without it, this service is reported to the caller as
            // incomplete and none of its child lists are walked.
            if (classRef_Interface == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Interface";
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // Events
            IEditableObjectList<ISignal> signalList_Events = node.Events;
            if (signalList_Events.Size > 0)
            {
                // `index` is the live position in the list and moves only when an element is kept,
                // because a removal shifts the next element into the same slot. `indexIncremented`
                // counts the elements visited and is used only in the path, so messages keep the
                // position each element had before this loop removed anything. Example: with [A,
                // B, C] and B incomplete, A is reported at 0, B at 1, then C is read from slot 1
                // and reported at 2. The loop ends when `index` reaches the shrunken `Size`.
                uint index = 0, indexIncremented = 0;
                while (index < signalList_Events.Size)
                {
                    ISignal element = signalList_Events.GetElement(index);

                    // Signals removed elsewhere in the pass are dropped without a visit or a
                    // warning. Neither counter advances, so the next element is read from the same
                    // slot.
                    if (this.data.removedObjects.Contains(element))
                    {
                        signalList_Events.RemoveElement(element);
                        continue;
                    }
                    else
                    {
                        // The child's path is pushed before the visit so that nested warnings, and
                        // the warning below, name this element. `RestoreLastPath` pops it only
                        // after the issue text has been built.
                        data.UpdateCurrentPath(element, "Events", indexIncremented);
                        this.PreVisit(element);
                        this.Visit(element);
                        this.PostVisit(element);

                        // The child's own `Visit` reset the flag at its start, so a set flag here
                        // means this signal, not the service, is incomplete.
                        if (data.isObjectIncomplete)
                        {
                            // Recording the signal as removed lets later checks elsewhere in the
                            // pass drop or null any references to it.
                            data.AddRemovedObject(element);

                            signalList_Events.RemoveElement(element);

                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.WARNING,
                                Type = IssueType.INCOMPLETE_OBJECT,
                                Description = "Removed object " + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { element }
                            });

                            // The flag is cleared once the child has been removed. Otherwise the
                            // service would look incomplete and would be removed together with its
                            // child.
                            data.isObjectIncomplete = false;
                            
                        }
                        else
                        {
                            // The slot is advanced only for a kept element. After `RemoveElement`,
                            // the same slot already holds the next one.
                            ++index;                            
                        }
                        data.RestoreLastPath();                        
                        ++indexIncremented;
                    }
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // Fields
            IEditableObjectList<ICOField> fieldList_Fields = node.Fields;
            // Same prune, visit and remove loop as for `Events`, applied to the fields.
            if (fieldList_Fields.Size > 0)
            {
                uint index = 0, indexIncremented = 0;
                while (index < fieldList_Fields.Size)
                {
                    ICOField element = fieldList_Fields.GetElement(index);

                    if (this.data.removedObjects.Contains(element))
                    {
                        fieldList_Fields.RemoveElement(element);
                        continue;
                    }
                    else
                    {
                        data.UpdateCurrentPath(element, "Fields", indexIncremented);
                        this.PreVisit(element);
                        this.Visit(element);
                        this.PostVisit(element);

                        if (data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);

                            fieldList_Fields.RemoveElement(element);

                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.WARNING,
                                Type = IssueType.INCOMPLETE_OBJECT,
                                Description = "Removed object " + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { element }
                            });

                            data.isObjectIncomplete = false;
                            
                        }
                        else
                        {
    
                                ++index;
                            
                        }
                        data.RestoreLastPath();
                        ++indexIncremented;
                    }
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // Methods
            IEditableObjectList<IFunction> functionList_Methods = node.Methods;
            // Same loop for the methods. An incomplete function is removed, and the service stays
            // as long as its own required members are present.
            if (functionList_Methods.Size > 0)
            {
                uint index = 0, indexIncremented = 0;
                while (index < functionList_Methods.Size)
                {
                    IFunction element = functionList_Methods.GetElement(index);

                    if (this.data.removedObjects.Contains(element))
                    {
                        functionList_Methods.RemoveElement(element);
                        continue;
                    }
                    else
                    {
                        data.UpdateCurrentPath(element, "Methods", indexIncremented);
                        this.PreVisit(element);
                        this.Visit(element);
                        this.PostVisit(element);

                        if (data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);

                            functionList_Methods.RemoveElement(element);

                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.WARNING,
                                Type = IssueType.INCOMPLETE_OBJECT,
                                Description = "Removed object " + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { element }
                            });

                            data.isObjectIncomplete = false;
                            
                        }
                        else
                        {
    
                                ++index;
                            
                        }
                        data.RestoreLastPath();
                        ++indexIncremented;
                    }
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // PDUs
            IEditableObjectList<IPDU> pduList_PDUs = node.PDUs;
            // Same loop for the PDUs.
            if (pduList_PDUs.Size > 0)
            {
                uint index = 0, indexIncremented = 0;
                while (index < pduList_PDUs.Size)
                {
                    IPDU element = pduList_PDUs.GetElement(index);

                    if (this.data.removedObjects.Contains(element))
                    {
                        pduList_PDUs.RemoveElement(element);
                        continue;
                    }
                    else
                    {
                        data.UpdateCurrentPath(element, "PDUs", indexIncremented);
                        this.PreVisit(element);
                        this.Visit(element);
                        this.PostVisit(element);

                        if (data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);

                            pduList_PDUs.RemoveElement(element);

                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.WARNING,
                                Type = IssueType.INCOMPLETE_OBJECT,
                                Description = "Removed object " + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { element }
                            });

                            data.isObjectIncomplete = false;
                            
                        }
                        else
                        {
    
                                ++index;
                            
                        }
                        data.RestoreLastPath();
                        ++indexIncremented;
                    }
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // ClientServerModelData
            IEditableList<IClientServerModelData> clientServerModelDataList_ClientServerModelData = node.ClientServerModelData;
            // Same loop for the client/server model data. This list is an `IEditableList` rather
            // than an `IEditableObjectList`, but it is handled the same way.
            if (clientServerModelDataList_ClientServerModelData.Size > 0)
            {
                uint index = 0, indexIncremented = 0;
                while (index < clientServerModelDataList_ClientServerModelData.Size)
                {
                    IClientServerModelData element = clientServerModelDataList_ClientServerModelData.GetElement(index);

                    if (this.data.removedObjects.Contains(element))
                    {
                        clientServerModelDataList_ClientServerModelData.RemoveElement(element);
                        continue;
                    }
                    else
                    {
                        data.UpdateCurrentPath(element, "ClientServerModelData", indexIncremented);
                        this.PreVisit(element);
                        this.Visit(element);
                        this.PostVisit(element);

                        if (data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);

                            clientServerModelDataList_ClientServerModelData.RemoveElement(element);

                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.WARNING,
                                Type = IssueType.INCOMPLETE_OBJECT,
                                Description = "Removed object " + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { element }
                            });

                            data.isObjectIncomplete = false;
                            
                        }
                        else
                        {
    
                                ++index;
                            
                        }
                        data.RestoreLastPath();
                        ++indexIncremented;
                    }
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }
        }

        #endregion

        #region IFunctionBusObjectVisitor Member

        /// <summary>
        /// Checks the base function-bus-object members first. It then prunes `AssignedFEPs` and
        /// `SubParticipants`, clears a removed `Parent`, requires `Namespace`, and visits
        /// `AdditionalInfo` through the matching provider visitor. Of these, only `Namespace` and
        /// the base visit can make the participant itself incomplete.
        /// </summary>
        public override void Visit(IParticipant node)
        {
            // Clears any flag left by an earlier sibling before this participant's own checks run.
            data.isObjectIncomplete = false;
            string objectPath = String.Empty;

            // Base
            this.Visit((IFunctionBusObject)node);

           if (data.isObjectIncomplete)
            {
                return;
            }

            // AssignedFEPs
            IEditableObjectList<IFunctionalEndPoint> functionalEndPointList_AssignedFEPs = node.AssignedFEPs;
            // The assigned endpoints are only filtered: entries already removed are dropped and
            // the rest are kept without a visit. A removal leaves `index` unchanged because the
            // following entry shifts into that slot.
            if (functionalEndPointList_AssignedFEPs.Size > 0)
            {
                uint index = 0, indexIncremented = 0;
                while (index < functionalEndPointList_AssignedFEPs.Size)
                {
                    IFunctionalEndPoint element = functionalEndPointList_AssignedFEPs.GetElement(index);

                    if (this.data.removedObjects.Contains(element))
                    {
                        functionalEndPointList_AssignedFEPs.RemoveElement(element);
                        continue;
                    }
                    else
                    {
                        ++index;
                        ++indexIncremented;
                    }
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // Parent
            IParticipant participantRef_Parent = node.Parent;

            // A removed parent is cleared rather than making the participant incomplete. The
            // participant stays with no parent.
            if (participantRef_Parent != null && this.data.removedObjects.Contains(participantRef_Parent))
            {
                node.Parent = null;
                participantRef_Parent = null;
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // SubParticipants
            IEditableObjectList<IParticipant> participantList_SubParticipants = node.SubParticipants;
            // Sub-participants are only pruned of entries that are already removed, in the same
            // way as `AssignedFEPs`, with no recursive visit here.
            if (participantList_SubParticipants.Size > 0)
            {
                uint index = 0, indexIncremented = 0;
                while (index < participantList_SubParticipants.Size)
                {
                    IParticipant element = participantList_SubParticipants.GetElement(index);

                    if (this.data.removedObjects.Contains(element))
                    {
                        participantList_SubParticipants.RemoveElement(element);
                        continue;
                    }
                    else
                    {
                        ++index;
                        ++indexIncremented;
                    }
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // Namespace
            INamespace namespaceRef_Namespace = node.Namespace;

            // A namespace that was removed earlier is treated as missing, and the reference is
            // cleared on the node.
            if (namespaceRef_Namespace != null && this.data.removedObjects.Contains(namespaceRef_Namespace))
            {
                node.Namespace = null;
                namespaceRef_Namespace = null;
            }

            // `Namespace` is mandatory. Without it, the participant is reported incomplete and
            // `AdditionalInfo` is not processed.
            if (namespaceRef_Namespace == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Namespace";
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // AdditionalInfo
            IEditableList<IProviderSpecificInfo> additionalInfoList_AdditionalInfo = node.AdditionalInfo;
            // Each provider-specific entry goes through the same remove-on-incomplete loop. The
            // difference is that the entry is checked by the provider visitor registered for its
            // `ProviderType`, not by this class.
            if (additionalInfoList_AdditionalInfo.Size > 0)
            {
                uint index = 0, indexIncremented = 0;
                while (index < additionalInfoList_AdditionalInfo.Size)
                {
                    IProviderSpecificInfo element = additionalInfoList_AdditionalInfo.GetElement(index);

                    if (this.data.removedObjects.Contains(element))
                    {
                        additionalInfoList_AdditionalInfo.RemoveElement(element);
                        continue;
                    }
                    else
                    {
                        data.UpdateCurrentPath(element, "AdditionalInfo", indexIncremented);
                        // A null entry still gets a path and a `RestoreLastPath`, but it is not
                        // visited, so it is kept unless the flag is already set.
                        if (element != null)
                        {
                            this.PreVisit(element);

                            // An entry whose provider type has no registered visitor is passed
                            // through unchecked. It can then only be removed if the flag was set
                            // by something else.
                            if (providerVisitors.ContainsKey(element.ProviderType))
                            {
                                 providerVisitors[element.ProviderType].VisitAdditionalInfoObject(element);
                            }

                            this.PostVisit(element);
                        }

                        // The provider visitor signals a missing member through the same shared
                        // flag and `lastInvalidMember`, so its entry is removed and reported like
                        // any other child.
                        if (data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(element);

                            additionalInfoList_AdditionalInfo.RemoveElement(element);

                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.WARNING,
                                Type = IssueType.INCOMPLETE_OBJECT,
                                Description = "Removed object " + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { element }
                            });

                            data.isObjectIncomplete = false;
                            
                        }
                        else
                        {
    
                                ++index;
                            
                        }
                        data.RestoreLastPath();
                        ++indexIncremented;
                    }
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }
        }

        #endregion
    }
}
