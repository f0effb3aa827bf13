/*
 * Prunes a loaded function-bus model of objects that have lost a required reference. It covers
 * ports, library parts, bindings, initial values, signal groups, PDUs and the mappings between
 * communication objects, PDUs and functional end points. Each Visit overload first runs the
 * overload for its base interface and then nulls every reference whose target is already in
 * data.removedObjects. When a required reference is null it flags the object through
 * data.isObjectIncomplete and data.lastInvalidMember, and it recurses into the objects it holds. A
 * parent that sees a child come back flagged detaches it, records it in removedObjects, adds a
 * Warning ValidationIssue naming the child's path and missing member, and clears the flag before
 * going on. Child paths are pushed with data.UpdateCurrentPath and popped with
 * data.RestoreLastPath, so the two calls stay paired around every child visit.
 */
using System;
using System.Collections.Generic;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal partial class RemoveIncompleteObjectsVisitor : LibraryVisitor
    {
        /// <summary>
        /// This contract holds for every overload here: when the method returns with
        /// data.isObjectIncomplete set, the caller removes this object, and data.lastInvalidMember
        /// names the member that caused it. Of the port's own members, only CommunicationObject is
        /// required.
        /// </summary>
        public override void Visit(IPort node)
        {
            // The flag is shared across the whole traversal and may still hold the outcome of the
            // previously visited object, so it is reset first.
            data.isObjectIncomplete = false;
            // This checks the members inherited from IFunctionBusObject. If they already make the
            // port incomplete, the specific members are not examined, and lastInvalidMember keeps
            // the inherited member's name.
            Visit((IFunctionBusObject)node);
            if (data.isObjectIncomplete)
            {
                return;
            }
            ICommunicationObject communicationObject = node.CommunicationObject;
            // A reference to an object removed earlier in the traversal counts as missing. The
            // reference is cleared on the node and the local is set to null, so the
            // required-member test below fires.
            if (communicationObject != null && data.removedObjects.Contains(communicationObject))
            {
                node.CommunicationObject = null;
                communicationObject = null;
            }
            if (communicationObject == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "CommunicationObject";
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            // SourceFEP, TargetFEP and OppositePort are optional: a removed target is cleared from
            // the port, but a null value does not flag it.
            IFunctionalEndPoint sourceFEP = node.SourceFEP;
            if (sourceFEP != null && data.removedObjects.Contains(sourceFEP))
            {
                node.SourceFEP = null;
                sourceFEP = null;
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            IFunctionalEndPoint targetFEP = node.TargetFEP;
            if (targetFEP != null && data.removedObjects.Contains(targetFEP))
            {
                node.TargetFEP = null;
                targetFEP = null;
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            IPort oppositePort = node.OppositePort;
            if (oppositePort != null && data.removedObjects.Contains(oppositePort))
            {
                node.OppositePort = null;
                oppositePort = null;
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            // ClientServerModelData is optional and held by the port, so it is visited recursively
            // rather than only checked against removedObjects.
            IClientServerModelData clientServerModelData = node.ClientServerModelData;
            if (clientServerModelData != null && data.removedObjects.Contains(clientServerModelData))
            {
                node.ClientServerModelData = null;
                clientServerModelData = null;
            }
            if (clientServerModelData != null)
            {
                // The path is pushed before the child visit so that a removal message built below
                // reports the child's own location.
                data.UpdateCurrentPath(clientServerModelData, "ClientServerModelData");
                PreVisit(clientServerModelData);
                Visit(clientServerModelData);
                PostVisit(clientServerModelData);
                // The child's Visit reset and then possibly set the shared flag, so a set flag
                // here means the child is incomplete, not the port.
                if (data.isObjectIncomplete)
                {
                    node.ClientServerModelData = null;
                    // Adding the child to removedObjects makes every later reference check in this
                    // traversal clear pointers to it as well.
                    data.AddRemovedObject(clientServerModelData);
                    // The description is built while the child's path is still current, which is
                    // why it comes before RestoreLastPath. lastInvalidMember here holds the member
                    // the child was missing, not one of the port's.
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.InvalidReference,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject> { clientServerModelData }
                    });
                    clientServerModelData = null;
                    // Clearing the flag keeps the port valid, so dropping an optional child does
                    // not propagate upward.
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }
        }

        /// <summary>
        /// Library parts have no members of their own to check, so only the inherited
        /// IFunctionBusObject checks decide whether they are incomplete.
        /// </summary>
        public override void Visit(ILibraryPart node)
        {
            data.isObjectIncomplete = false;
            Visit((IFunctionBusObject)node);
        }

        /// <summary>
        /// A bindings container needs its CommunicationObject. Its AllBindings list is then pruned,
        /// and each remaining binding is visited where it sits in the list.
        /// </summary>
        public override void Visit(IBindings node)
        {
            data.isObjectIncomplete = false;
            // The base checks here are the IFBModelObject ones, while ports go through
            // IFunctionBusObject.
            Visit((IFBModelObject)node);
            if (data.isObjectIncomplete)
            {
                return;
            }
            ICommunicationObject communicationObject = node.CommunicationObject;
            if (communicationObject != null && data.removedObjects.Contains(communicationObject))
            {
                node.CommunicationObject = null;
                communicationObject = null;
            }
            if (communicationObject == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "CommunicationObject";
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            IEditableList<IBinding> allBindings = node.AllBindings;
            if (allBindings.Size > 0)
            {
                uint listIndex = 0u;
                uint pathIndex = 0u;
                // The read index advances only when the element stays; after a RemoveElement the
                // next element has moved into the same slot, so incrementing would skip it. pathIndex
                // counts every element seen and keeps paths in their loaded positions, e.g. with
                // bindings A, B, C where B is removed, C is still reported as AllBindings[2] while
                // being read from index 1.
                while (listIndex < allBindings.Size)
                {
                    IBinding element = allBindings.GetElement(listIndex);
                    // Bindings that are already in removedObjects are dropped without a visit or
                    // an issue of their own, and pathIndex is not advanced for them either.
                    if (data.removedObjects.Contains(element))
                    {
                        allBindings.RemoveElement(element);
                        continue;
                    }
                    // The path is set only for bindings that are actually visited, so the issue
                    // text below carries the binding's position in AllBindings.
                    data.UpdateCurrentPath(element, "AllBindings", pathIndex);
                    PreVisit(element);
                    Visit(element);
                    PostVisit(element);
                    // A flagged binding is recorded and then removed from the list. listIndex
                    // stays put so that the element which shifted into its slot is read next.
                    if (data.isObjectIncomplete)
                    {
                        data.AddRemovedObject(element);
                        allBindings.RemoveElement(element);
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.InvalidReference,
                            Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                            AffectedElements = new List<IFBModelObject> { element }
                        });
                        data.isObjectIncomplete = false;
                    }
                    else
                    {
                        listIndex++;
                    }
                    // RestoreLastPath runs on both branches, so the path stack stays balanced
                    // whether or not the binding was removed.
                    data.RestoreLastPath();
                    pathIndex++;
                }
            }
        }

        /// <summary>
        /// A binding is incomplete when any of Bindings, Part or CommunicationObject is null or
        /// removed. CommunicationObject is checked last, after AdditionalInfo has been visited, so
        /// its failure is reported only when everything before it passed.
        /// </summary>
        public override void Visit(IBinding node)
        {
            data.isObjectIncomplete = false;
            Visit((IFBModelObject)node);
            if (data.isObjectIncomplete)
            {
                return;
            }
            // Bindings refers back to the container; a binding whose container was removed is
            // flagged with 'Bindings'.
            IBindings bindings = node.Bindings;
            if (bindings != null && data.removedObjects.Contains(bindings))
            {
                node.Bindings = null;
                bindings = null;
            }
            if (bindings == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Bindings";
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            ILibraryPart part = node.Part;
            if (part != null && data.removedObjects.Contains(part))
            {
                node.Part = null;
                part = null;
            }
            if (part == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Part";
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            // Source and target end points are optional for a binding, as for a port: only a
            // removed target is cleared.
            IFunctionalEndPoint sourceFEP = node.SourceFEP;
            if (sourceFEP != null && data.removedObjects.Contains(sourceFEP))
            {
                node.SourceFEP = null;
                sourceFEP = null;
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            IFunctionalEndPoint targetFEP = node.TargetFEP;
            if (targetFEP != null && data.removedObjects.Contains(targetFEP))
            {
                node.TargetFEP = null;
                targetFEP = null;
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            // AdditionalInfo is an optional child of the binding whose content check depends on
            // its ProviderType.
            IProviderSpecificInfo additionalInfo = node.AdditionalInfo;
            if (additionalInfo != null && data.removedObjects.Contains(additionalInfo))
            {
                node.AdditionalInfo = null;
                additionalInfo = null;
            }
            if (additionalInfo != null)
            {
                data.UpdateCurrentPath(additionalInfo, "AdditionalInfo");
                if (additionalInfo != null)
                {
                    PreVisit(additionalInfo);
                    // Only provider types registered in providerVisitors get their content
                    // checked. For any other type, the info object is not inspected beyond
                    // PreVisit and PostVisit.
                    if (providerVisitors.ContainsKey(additionalInfo.ProviderType))
                    {
                        providerVisitors[additionalInfo.ProviderType].VisitAdditionalInfoObject(additionalInfo);
                    }

                    PostVisit(additionalInfo);
                }
                // A flag set while visiting the info object drops only the info object, not the
                // binding, because the flag is cleared below.
                if (data.isObjectIncomplete)
                {
                    node.AdditionalInfo = null;
                    data.AddRemovedObject(additionalInfo);
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.InvalidReference,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject> { additionalInfo }
                    });
                    additionalInfo = null;
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            // Unlike AdditionalInfo, a missing CommunicationObject does flag the binding, and that
            // flag is left set for the caller.
            ICommunicationObject communicationObject = node.CommunicationObject;
            if (communicationObject != null && data.removedObjects.Contains(communicationObject))
            {
                node.CommunicationObject = null;
                communicationObject = null;
            }
            if (communicationObject == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "CommunicationObject";
            }
        }

        /// <summary>
        /// Initial values are judged only by their IFBModelObject base checks.
        /// </summary>
        public override void Visit(IInitialValue node)
        {
            data.isObjectIncomplete = false;
            Visit((IFBModelObject)node);
        }

        /// <summary>
        /// A signal group needs both its Definition and its PDU. Either one being null or already
        /// removed flags it, with Definition checked first.
        /// </summary>
        public override void Visit(ISignalGroup node)
        {
            data.isObjectIncomplete = false;
            Visit((IFunctionBusObject)node);
            if (data.isObjectIncomplete)
            {
                return;
            }
            ISignalGroupDefinition definition = node.Definition;
            if (definition != null && data.removedObjects.Contains(definition))
            {
                node.Definition = null;
                definition = null;
            }
            if (definition == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Definition";
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            // When the PDU has been removed, this clears the reference and flags the group, so
            // whoever visits it drops it too.
            IPDU pDU = node.PDU;
            if (pDU != null && data.removedObjects.Contains(pDU))
            {
                node.PDU = null;
                pDU = null;
            }
            if (pDU == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "PDU";
            }
        }

        /// <summary>
        /// PDUs first pass the ICommunicationObject checks and then require a DataType. After that,
        /// the method prunes MappedCOs and visits InitialValues and SignalGroups, removing any
        /// child that comes back incomplete.
        /// </summary>
        public override void Visit(IPDU node)
        {
            data.isObjectIncomplete = false;
            Visit((ICommunicationObject)node);
            if (data.isObjectIncomplete)
            {
                return;
            }
            ISemanticDataType dataType = node.DataType;
            if (dataType != null && data.removedObjects.Contains(dataType))
            {
                node.DataType = null;
                dataType = null;
            }
            if (dataType != null)
            {
                data.UpdateCurrentPath(dataType, "DataType");
                PreVisit(dataType);
                Visit(dataType);
                PostVisit(dataType);
                if (data.isObjectIncomplete)
                {
                    node.DataType = null;
                    data.AddRemovedObject(dataType);
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.InvalidReference,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject> { dataType }
                    });
                    dataType = null;
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }
            // DataType is both held and required. When its own visit fails it is removed with a
            // warning and the flag is cleared, but dataType is then null here, so the PDU is
            // flagged too. For example, a DataType missing member X yields one warning naming X,
            // and the PDU's caller then removes the PDU with 'DataType' as the missing member.
            if (dataType == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "DataType";
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            IEditableList<ICOPDUMapping> mappedCOs = node.MappedCOs;
            // MappedCOs entries are dropped only when already in removedObjects. The mappings
            // themselves are not visited here, so the index advances for every kept entry and no
            // issue is added.
            if (mappedCOs.Size > 0)
            {
                uint listIndex = 0u;
                while (listIndex < mappedCOs.Size)
                {
                    ICOPDUMapping element = mappedCOs.GetElement(listIndex);
                    if (data.removedObjects.Contains(element))
                    {
                        mappedCOs.RemoveElement(element);
                        continue;
                    }
                    listIndex++;
                }
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            IEditableList<IInitialValue> initialValues = node.InitialValues;
            if (initialValues.Size > 0)
            {
                uint listIndex = 0u;
                uint pathIndex = 0u;
                // This uses the same in-place removal as the bindings loop: listIndex moves only
                // past kept elements, while pathIndex advances for each visited one.
                while (listIndex < initialValues.Size)
                {
                    IInitialValue element = initialValues.GetElement(listIndex);
                    if (data.removedObjects.Contains(element))
                    {
                        initialValues.RemoveElement(element);
                        continue;
                    }
                    data.UpdateCurrentPath(element, "InitialValues", pathIndex);
                    PreVisit(element);
                    Visit(element);
                    PostVisit(element);
                    // An initial value can be flagged only by its base checks, since
                    // Visit(IInitialValue) checks nothing else.
                    if (data.isObjectIncomplete)
                    {
                        data.AddRemovedObject(element);
                        initialValues.RemoveElement(element);
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.InvalidReference,
                            Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                            AffectedElements = new List<IFBModelObject> { element }
                        });
                        data.isObjectIncomplete = false;
                    }
                    else
                    {
                        listIndex++;
                    }
                    data.RestoreLastPath();
                    pathIndex++;
                }
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            IEditableObjectList<ISignalGroup> signalGroups = node.SignalGroups;
            if (signalGroups.Size > 0)
            {
                uint listIndex = 0u;
                uint pathIndex = 0u;
                // Each signal group is visited through Visit(ISignalGroup), which flags it when
                // its Definition or PDU is missing, and is then removed from this list.
                while (listIndex < signalGroups.Size)
                {
                    ISignalGroup element = signalGroups.GetElement(listIndex);
                    if (data.removedObjects.Contains(element))
                    {
                        signalGroups.RemoveElement(element);
                        continue;
                    }
                    data.UpdateCurrentPath(element, "SignalGroups", pathIndex);
                    PreVisit(element);
                    Visit(element);
                    PostVisit(element);
                    // A flagged signal group is recorded in removedObjects before it leaves the
                    // list, so later reference checks in this traversal that still point at it
                    // clear that reference.
                    if (data.isObjectIncomplete)
                    {
                        data.AddRemovedObject(element);
                        signalGroups.RemoveElement(element);
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.InvalidReference,
                            Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                            AffectedElements = new List<IFBModelObject> { element }
                        });
                        data.isObjectIncomplete = false;
                    }
                    else
                    {
                        listIndex++;
                    }
                    data.RestoreLastPath();
                    pathIndex++;
                }
            }
        }

        /// <summary>
        /// An FEP mapping is incomplete when either end point is null or already removed. FirstFEP
        /// is checked first, so when both are missing, lastInvalidMember names FirstFEP.
        /// </summary>
        public override void Visit(IFEPMapping node)
        {
            data.isObjectIncomplete = false;
            Visit((IFBModelObject)node);
            if (data.isObjectIncomplete)
            {
                return;
            }
            IFunctionalEndPoint firstFEP = node.FirstFEP;
            if (firstFEP != null && data.removedObjects.Contains(firstFEP))
            {
                node.FirstFEP = null;
                firstFEP = null;
            }
            if (firstFEP == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "FirstFEP";
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            IFunctionalEndPoint secondFEP = node.SecondFEP;
            if (secondFEP != null && data.removedObjects.Contains(secondFEP))
            {
                node.SecondFEP = null;
                secondFEP = null;
            }
            if (secondFEP == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "SecondFEP";
            }
        }

        /// <summary>
        /// A CO-PDU mapping requires CommunicationObject, PDU and DataTypeField, checked in that
        /// order, with the AdditionalInfo list visited between PDU and DataTypeField. Its
        /// FEPMappings are visited last.
        /// </summary>
        public override void Visit(ICOPDUMapping node)
        {
            data.isObjectIncomplete = false;
            Visit((IFBModelObject)node);
            if (data.isObjectIncomplete)
            {
                return;
            }
            ICommunicationObject communicationObject = node.CommunicationObject;
            if (communicationObject != null && data.removedObjects.Contains(communicationObject))
            {
                node.CommunicationObject = null;
                communicationObject = null;
            }
            if (communicationObject == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "CommunicationObject";
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            IPDU pDU = node.PDU;
            if (pDU != null && data.removedObjects.Contains(pDU))
            {
                node.PDU = null;
                pDU = null;
            }
            if (pDU == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "PDU";
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            IEditableList<IProviderSpecificInfo> additionalInfo = node.AdditionalInfo;
            if (additionalInfo.Size > 0)
            {
                uint listIndex = 0u;
                uint pathIndex = 0u;
                while (listIndex < additionalInfo.Size)
                {
                    // Each info element is handed to the visitor registered for its ProviderType,
                    // as for a binding's single AdditionalInfo. A flagged element, however, is
                    // removed from the list instead of being nulled out.
                    IProviderSpecificInfo element = additionalInfo.GetElement(listIndex);
                    if (data.removedObjects.Contains(element))
                    {
                        additionalInfo.RemoveElement(element);
                        continue;
                    }
                    data.UpdateCurrentPath(element, "AdditionalInfo", pathIndex);
                    // The null test skips the provider dispatch for an empty slot, which also
                    // avoids reading ProviderType from null.
                    if (element != null)
                    {
                        PreVisit(element);
                        if (providerVisitors.ContainsKey(element.ProviderType))
                        {
                            providerVisitors[element.ProviderType].VisitAdditionalInfoObject(element);
                        }

                        PostVisit(element);
                    }
                    if (data.isObjectIncomplete)
                    {
                        data.AddRemovedObject(element);
                        additionalInfo.RemoveElement(element);
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.InvalidReference,
                            Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                            AffectedElements = new List<IFBModelObject> { element }
                        });
                        data.isObjectIncomplete = false;
                    }
                    else
                    {
                        listIndex++;
                    }
                    data.RestoreLastPath();
                    pathIndex++;
                }
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            // DataTypeField is checked only after the AdditionalInfo list has been pruned. A
            // mapping missing it therefore still has its info list cleaned before it is flagged.
            IDataTypeField dataTypeField = node.DataTypeField;
            if (dataTypeField != null && data.removedObjects.Contains(dataTypeField))
            {
                node.DataTypeField = null;
                dataTypeField = null;
            }
            if (dataTypeField == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "DataTypeField";
            }
            if (data.isObjectIncomplete)
            {
                return;
            }
            // Each FEP mapping is visited through Visit(IFEPMapping) and removed from this list
            // when either of its end points is missing, using the same index scheme as the other
            // lists.
            IEditableList<IFEPMapping> fEPMappings = node.FEPMappings;
            if (fEPMappings.Size > 0)
            {
                uint listIndex = 0u;
                uint pathIndex = 0u;
                while (listIndex < fEPMappings.Size)
                {
                    IFEPMapping element = fEPMappings.GetElement(listIndex);
                    if (data.removedObjects.Contains(element))
                    {
                        fEPMappings.RemoveElement(element);
                        continue;
                    }
                    data.UpdateCurrentPath(element, "FEPMappings", pathIndex);
                    PreVisit(element);
                    Visit(element);
                    PostVisit(element);
                    if (data.isObjectIncomplete)
                    {
                        data.AddRemovedObject(element);
                        fEPMappings.RemoveElement(element);
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.InvalidReference,
                            Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                            AffectedElements = new List<IFBModelObject> { element }
                        });
                        data.isObjectIncomplete = false;
                    }
                    else
                    {
                        listIndex++;
                    }
                    data.RestoreLastPath();
                    pathIndex++;
                }
            }
        }
    }
}
