/*
 * Walks a namespace and a state data types object, pruning every child found incomplete and
 * reporting each removal as a ValidationIssue in issues. Each Visit overload clears the shared
 * data.isObjectIncomplete flag on entry and leaves it set, with data.lastInvalidMember naming the
 * missing member, when a required member is absent; the calling loop reads the flag right after
 * PostVisit. A flagged child is recorded with AddRemovedObject, cut from its container and the
 * flag cleared, so that later checks against data.removedObjects drop any other reference to it.
 * Before each child visit UpdateCurrentPath pushes a path segment that RestoreLastPath pops
 * afterwards, which lets issue descriptions name the removed object's full path. A namespace only
 * shrinks when children are removed, while a state data types object becomes incomplete itself
 * when any of its five members is lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// A mutating visitor responsible for identifying incomplete objects,
    /// and removing them from the library,
    /// </summary>
    /// <remarks>
    /// The visitor will output a ValidationIssue for each removed object.
    /// </remarks>
    internal partial class RemoveIncompleteObjectsVisitor : LibraryVisitor
    {
        /// <summary>
        /// Overrides HierarchicalVisitor.Visit(INamespace node), 
        /// to verify all members of the namespace object are not null.
        /// </summary>
        /// <param name="node">The visited INamespace object.</param>
        public override void Visit(INamespace node)
        {
            // Clearing on entry means a flag left by an earlier sibling or child cannot mark this
            // namespace; the caller reads the flag as soon as this method returns to decide
            // whether to drop the namespace.
            data.isObjectIncomplete = false; // Reset this flag for each visit node.

            // Runs the checks common to function bus objects first; when they set the flag and
            // lastInvalidMember, none of the members below are visited and the caller removes the
            // whole namespace.
            Visit(node as IFunctionBusObject);
            // If the object is incomplete, don't continue visiting its subnodes.
            if (data.isObjectIncomplete) return;

            // A part already in removedObjects is only detached; the part itself is not visited
            // from the namespace in either case.
            ILibraryPart mylibrarypart = node.Part;
            if (mylibrarypart != null && data.removedObjects.Contains(mylibrarypart))
            { // If the library part will be erased, erase its content.
                node.Part = null;
                mylibrarypart = null;
            }

            if (data.isObjectIncomplete) return;

            IEditableObjectList<ICommunicationObject> commObjects;
            commObjects = node.CommunicationObjects;
            if (commObjects.Size > 0)
            {
                // i indexes the live list and p numbers the visited children for the path label. i
                // only advances when the child is kept; after RemoveElement the same index is read
                // again, where the next element is expected to sit. Example with [A, B, C] and B
                // incomplete: A is labelled 0 (i=1, p=1), B is labelled 1 and removed (i stays 1,
                // p=2), C now at i=1 is labelled 2, then i=2 equals Size 2 and the loop ends.
                // Every list loop below follows this scheme.
                for (uint i = ((uint)0), p = ((uint)0); i < commObjects.Size;)
                {
                    ICommunicationObject commObject = commObjects.GetElement(i);
                    // A child already marked removed by an earlier visit is dropped unvisited,
                    // with neither i nor p advanced, so the next child is read at the same index
                    // and reuses this label number.
                    if (data.removedObjects.Contains(commObject))
                    { // If the communication object will be erased, erase its reference in namespace.
                        commObjects.RemoveElement(commObject);
                    }
                    else
                    {
                        // Must come before the visit so that issues raised inside it, and the one
                        // raised below, carry the child's full path; RestoreLastPath at the end of
                        // this branch undoes it.
                        data.UpdateCurrentPath(commObject, "CommunicationObjects", p);
                        
                        // Only the first matching interface test is taken, so for an object
                        // implementing several of them the order of the tests decides which Visit
                        // overload runs. A communication object matching none of the five gets no
                        // visit, the flag stays cleared and the object is kept.
                        if (commObject is IService)
                        {
                            PreVisit(commObject);
                            Visit(commObject as IService);
                            PostVisit(commObject);
                        }
                        else if (commObject is ICOField)
                        {
                            PreVisit(commObject);
                            Visit(commObject as ICOField);
                            PostVisit(commObject);
                        }
                        else if (commObject is IFunction)
                        {
                            PreVisit(commObject);
                            Visit(commObject as IFunction);
                            PostVisit(commObject);
                        }
                        else if (commObject is ISignal)
                        {
                            PreVisit(commObject);
                            Visit(commObject as ISignal);
                            PostVisit(commObject);
                        }
                        else if (commObject is IPDU)
                        {
                            PreVisit(commObject);
                            Visit(commObject as IPDU);
                            PostVisit(commObject);
                        }

                        // Losing a communication object does not make the namespace incomplete;
                        // the child is just cut from the list and recorded, so later
                        // removedObjects checks elsewhere in the walk drop their references to it.
                        if (data.isObjectIncomplete)
                        { // If the communication object is incomplete, erase it and its reference.
                            data.AddRemovedObject(commObject);
                            commObjects.RemoveElement(commObject);
                            // Built before RestoreLastPath, so currentObjectPath still ends at the
                            // removed child, and lastInvalidMember holds the name set by the
                            // child's own visit.
                            issues.Add(new ValidationIssue
                            {   
                                Severity = SeverityLevel.VD_INFO,
                                Type = IssueType.VI_ERROR,
                                Description = "Removed object " 
                                    + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { commObject }
                            });
                            // Without this reset the next sibling would be judged by a stale flag,
                            // and the guard after this loop would end the namespace visit early.
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        
                        // Pops the segment pushed before the visit in both the kept and the
                        // removed outcome, so the next sibling's path is built on the namespace
                        // path again; p advances in both outcomes.
                        data.RestoreLastPath();
                        p++;
                    }
                }
            }

            if (data.isObjectIncomplete) return;

            IEditableObjectList<INamespace> subNamespaces;
            // Subnamespaces, data types, timings, linear encodings, textual encodings and
            // participants are each walked with the same loop, one list after another in this
            // order.
            subNamespaces = node.Subnamespaces;
            if (subNamespaces.Size > 0)
            {
                for (uint i = ((uint)0), p = ((uint)0); i < subNamespaces.Size;)
                {
                    INamespace subNamespace = subNamespaces.GetElement(i);
                    if (data.removedObjects.Contains(subNamespace))
                    { // If the subnamespace will be erased, erase its reference in namespace.
                        subNamespaces.RemoveElement(subNamespace);
                    }
                    else
                    {
                        data.UpdateCurrentPath(subNamespace, "Subnamespaces", p);
                        PreVisit(subNamespace);
                        // Re-enters this same override, so the walk recurses depth first; the
                        // nested call can only leave the flag set when the subnamespace fails its
                        // own base checks, because failures of its children are cleared inside
                        // that call.
                        Visit(subNamespace);
                        PostVisit(subNamespace);

                        // Only the subnamespace itself goes to AddRemovedObject and gets an issue
                        // here, named by the path segment pushed for it above.
                        if (data.isObjectIncomplete)
                        { // If the subnamespace is incomplete, erase it and its reference.
                            data.AddRemovedObject(subNamespace);
                            subNamespaces.RemoveElement(subNamespace);
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.VD_INFO,
                                Type = IssueType.VI_ERROR,
                                Description = "Removed object "
                                    + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { subNamespace }
                            });
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        
                        data.RestoreLastPath();
                        p++;
                    }
                }
            }

            if (data.isObjectIncomplete) return;

            IEditableObjectList<IDataType> dataTypes;
            // Data types removed here end up in removedObjects before later lists are walked, so
            // any later removedObjects check in the walk treats them as gone.
            dataTypes = node.DataTypes;
            if (dataTypes.Size > 0)
            {
                for (uint i = ((uint)0), p = ((uint)0); i < dataTypes.Size;)
                {
                    IDataType datatype = dataTypes.GetElement(i);
                    if (data.removedObjects.Contains(datatype))
                    { // If the datatype will be erased, erase its reference in namespace.
                        dataTypes.RemoveElement(datatype);
                    }
                    else
                    {
                        data.UpdateCurrentPath(datatype, "DataTypes", p);
                        
                        // Twelve data type kinds are tested in this fixed order and only the first
                        // match is visited; a data type matching none of them is kept without a
                        // visit.
                        if (datatype is IFunctionPrototype)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IFunctionPrototype);
                            PostVisit(datatype);
                        }
                        else if (datatype is IClass)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IClass);
                            PostVisit(datatype);
                        }
                        else if (datatype is IPDUDefinition)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IPDUDefinition);
                            PostVisit(datatype);
                        }
                        else if (datatype is ISignalGroupDefinition)
                        {
                            PreVisit(datatype);
                            Visit(datatype as ISignalGroupDefinition);
                            PostVisit(datatype);
                        }
                        else if (datatype is IStructDataType)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IStructDataType);
                            PostVisit(datatype);
                        }
                        else if (datatype is IUnionDataType)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IUnionDataType);
                            PostVisit(datatype);
                        }
                        else if (datatype is IMapDataType)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IMapDataType);
                            PostVisit(datatype);
                        }
                        else if (datatype is IArrayDataType)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IArrayDataType);
                            PostVisit(datatype);
                        }
                        else if (datatype is IStringDataType)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IStringDataType);
                            PostVisit(datatype);
                        }
                        else if (datatype is IFloatDataType)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IFloatDataType);
                            PostVisit(datatype);
                        }
                        else if (datatype is IIntegerDataType)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IIntegerDataType);
                            PostVisit(datatype);
                        }
                        else if (datatype is IVoidDataType)
                        {
                            PreVisit(datatype);
                            Visit(datatype as IVoidDataType);
                            PostVisit(datatype);
                        }
                        
                        // Same removal steps as for communication objects: record, cut from the
                        // list, report with the path still pointing at the data type, then clear
                        // the flag.
                        if (data.isObjectIncomplete)
                        { // If the datatype is incomplete, erase it and its reference.
                            data.AddRemovedObject(datatype);
                            dataTypes.RemoveElement(datatype);
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.VD_INFO,
                                Type = IssueType.VI_ERROR,
                                Description = "Removed object "
                                    + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { datatype }
                            });
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }

                        data.RestoreLastPath();
                        p++;
                    }
                }
            }

            if (data.isObjectIncomplete) return;

            IEditableObjectList<IAbstractTiming> timings;
            // Timings run only after all data types are handled, so removals among data types are
            // already in removedObjects when timings are visited.
            timings = node.Timings;
            if (timings.Size > 0)
            {
                for (uint i = ((uint)0), p = ((uint)0); i < timings.Size;)
                {
                    IAbstractTiming timing = timings.GetElement(i);
                    if (data.removedObjects.Contains(timing))
                    { // If the timing will be erased, erase its reference in namespace.
                        timings.RemoveElement(timing);
                    }
                    else
                    {
                        data.UpdateCurrentPath(timing, "Timings", p);
                        
                        // IPDUTiming is tested before ISimpleTiming; a timing matching neither is
                        // kept without a visit.
                        if (timing is IPDUTiming)
                        {
                            PreVisit(timing);
                            Visit(timing as IPDUTiming);
                            PostVisit(timing);
                        }
                        else if (timing is ISimpleTiming)
                        {
                            PreVisit(timing);
                            Visit(timing as ISimpleTiming);
                            PostVisit(timing);
                        }

                        // A removed timing is reported under the Timings path segment with its
                        // label number p, as for the other lists.
                        if (data.isObjectIncomplete)
                        { // If the timing is incomplete, erase it and its reference.
                            data.AddRemovedObject(timing);
                            timings.RemoveElement(timing);
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.VD_INFO,
                                Type = IssueType.VI_ERROR,
                                Description = "Removed object "
                                    + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { timing }
                            });
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        
                        data.RestoreLastPath();
                        p++;
                    }
                }
            }

            if (data.isObjectIncomplete) return;

            IEditableObjectList<ILinearEncodings> linearEncs;
            linearEncs = node.LinearEncodings;
            if (linearEncs.Size > 0)
            {
                for (uint i = ((uint)0), p = ((uint)0); i < linearEncs.Size;)
                {
                    ILinearEncodings linearEnc = linearEncs.GetElement(i);
                    if (data.removedObjects.Contains(linearEnc))
                    { // If the linear encoding will be erased, erase its reference in namespace.
                        linearEncs.RemoveElement(linearEnc);
                    }
                    else
                    {
                        data.UpdateCurrentPath(linearEnc, "LinearEncodings", p);
                        PreVisit(linearEnc);
                        // No type dispatch is needed for encodings; the call binds to the overload
                        // for the list's element type.
                        Visit(linearEnc);
                        PostVisit(linearEnc);

                        // Same removal steps as above; the namespace stays valid and only this
                        // list shrinks.
                        if (data.isObjectIncomplete)
                        { // If the linear encoding is incomplete, erase it and its reference.
                            data.AddRemovedObject(linearEnc);
                            linearEncs.RemoveElement(linearEnc);
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.VD_INFO,
                                Type = IssueType.VI_ERROR,
                                Description = "Removed object "
                                    + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { linearEnc }
                            });
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        
                        data.RestoreLastPath();
                        p++;
                    }
                }
            }

            if (data.isObjectIncomplete) return;

            IEditableObjectList<ITextualEncodings> textualEncs;
            textualEncs = node.TextualEncodings;
            if (textualEncs.Size > 0)
            {
                for (uint i = ((uint)0), p = ((uint)0); i < textualEncs.Size;)
                {
                    ITextualEncodings textualEnc = textualEncs.GetElement(i);
                    if (data.removedObjects.Contains(textualEnc))
                    { // If the textual encoding will be erased, erase its reference in namespace.
                        textualEncs.RemoveElement(textualEnc);
                    }
                    else
                    {
                        data.UpdateCurrentPath(textualEnc, "TextualEncodings", p);
                        PreVisit(textualEnc);
                        // Binds to the textual encodings overload by the element type, as for
                        // linear encodings above.
                        Visit(textualEnc);
                        PostVisit(textualEnc);

                        if (data.isObjectIncomplete)
                        { // If the textual encoding is incomplete, erase it and its reference.
                            data.AddRemovedObject(textualEnc);
                            textualEncs.RemoveElement(textualEnc);
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.VD_INFO,
                                Type = IssueType.VI_ERROR,
                                Description = "Removed object "
                                    + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { textualEnc }
                            });
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        
                        data.RestoreLastPath();
                        p++;
                    }
                }
            }

            if (data.isObjectIncomplete) return;

            IEditableObjectList<IParticipant> participants;
            participants = node.Participants;
            if (participants.Size > 0)
            {
                for (uint i = ((uint)0), p = ((uint)0); i < participants.Size;)
                {
                    IParticipant participant = participants.GetElement(i);
                    if (data.removedObjects.Contains(participant))
                    { // If the participant will be erased, erase its reference in namespace.
                        participants.RemoveElement(participant);
                    }
                    else
                    {
                        data.UpdateCurrentPath(participant, "Participants", p);
                        PreVisit(participant);
                        // Participants are visited last among the lists, after every other list of
                        // this namespace has been pruned.
                        Visit(participant);
                        PostVisit(participant);

                        // Same removal steps as above; the issue names the participant by its
                        // Participants path segment and label p.
                        if (data.isObjectIncomplete)
                        { // If the participant is incomplete, erase it and its reference.
                            data.AddRemovedObject(participant);
                            participants.RemoveElement(participant);
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.VD_INFO,
                                Type = IssueType.VI_ERROR,
                                Description = "Removed object "
                                    + data.currentObjectPath
                                    + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { participant }
                            });
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            i++;
                        }
                        
                        data.RestoreLastPath();
                        p++;
                    }
                }
            }

            if (data.isObjectIncomplete) return;

            // The parent link is only checked, never visited, so the walk does not climb back up
            // the tree; it is cleared when the parent is marked removed so this namespace keeps no
            // reference to it.
            INamespace parentNamespace = node.ParentNamespace;
            if (parentNamespace != null)
            { // If the parent namespace will be erased, erase its reference in namespace.
                if (data.removedObjects.Contains(parentNamespace))
                {
                    node.ParentNamespace = null; 
                    parentNamespace = null;
                }
            }
        }

        /// <summary>
        /// Overrides HierarchicalVisitor.Visit(IStateDataTypes node), 
        /// to verify all members of the state data types object are not null.
        /// </summary>
        /// <param name="node">The visited IStateDataTypes object.</param>
        public override void Visit(IStateDataTypes node)
        {
            // Cleared on entry so the result belongs to this node alone; the caller reads it after
            // PostVisit to decide whether the state data types object survives.
            data.isObjectIncomplete = false; // Reset this flag for each visit node.

            ((HierarchicalVisitor)this).Visit(node as IFBModelObject);
            // If the object is incomplete, don't continue visiting its subnodes.
            if (data.isObjectIncomplete) return;

            // Five members follow, all treated alike and all mandatory: one already marked removed
            // is detached, a present one is visited under its own path segment and detached if
            // incomplete, and one that ends up null marks this node incomplete. Unlike namespace
            // lists, losing a member here invalidates the parent rather than just dropping the
            // child.
            ISemanticDataType clientsideSST;
            clientsideSST = node.ClientSideServiceState;

            if (clientsideSST != null)
            {
                // An already removed data type is detached without a visit, a path update or an
                // issue of its own; the null check below then fails this node.
                if (data.removedObjects.Contains(clientsideSST))
                { // If the datatype will be erased, erase its references in the state data types.
                    node.ClientSideServiceState = null;
                    clientsideSST = null;
                }
                else
                {
                    // Single references take no index, unlike list children, so the path segment
                    // is just the member name.
                    data.UpdateCurrentPath(clientsideSST, "ClientSideServiceState");
                    PreVisit(clientsideSST);
                    Visit(clientsideSST);
                    PostVisit(clientsideSST);

                    // The reference is cleared while the local still holds the object, so
                    // AffectedElements names the removed data type; the local is nulled only after
                    // the issue is added.
                    if (data.isObjectIncomplete)
                     { // If the datatype is incomplete, erase it and its references.
                        node.ClientSideServiceState = null;
                        data.AddRemovedObject(clientsideSST);
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.VD_INFO,
                            Type = IssueType.VI_ERROR,
                            Description = "Removed object "
                                + data.currentObjectPath
                                + " because its member '" + data.lastInvalidMember + "' is missing.",
                            AffectedElements = new List<IFBModelObject>() { clientsideSST }
                        });
                        clientsideSST = null;
                        // Clearing the flag is not the last word: the local is now null, so the
                        // check below sets the flag again with this member's name, and the caller
                        // removes this state data types object too.
                        data.isObjectIncomplete = false;
                    }

                    // Popped before the null check, so the path is back at the state data types
                    // object when the caller builds its own removal issue.
                    data.RestoreLastPath();
                }
            }

            // Catches three cases: the member was null on arrival, was already marked removed, or
            // was removed just above. Example: a ClientSideServiceState already in removedObjects
            // is set to null, skipped, and here sets the flag with lastInvalidMember
            // "ClientSideServiceState".
            if (clientsideSST == null)
            { // If the datatype is a mandatory field, the parent obj becomes invalid.
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "ClientSideServiceState";
            }

            // Once a member is missing the rest are not visited, so when the base checks pass
            // lastInvalidMember names the first missing member in the order the five are checked.
            if (data.isObjectIncomplete) return;

            ISemanticDataType serversideSST;
            serversideSST = node.ServerSideServiceState;

            if (serversideSST != null)
            {
                // If this member is the same object already removed through
                // ClientSideServiceState, this check catches it, and no second issue is raised for
                // it.
                if (data.removedObjects.Contains(serversideSST))
                { // If the datatype will be erased, erase its references in the state data types.
                    node.ServerSideServiceState = null;
                    serversideSST = null;
                }
                else
                {
                    // Same steps as for ClientSideServiceState: visit under its own path segment,
                    // then detach and report the data type if its visit set the flag.
                    data.UpdateCurrentPath(serversideSST, "ServerSideServiceState");
                    PreVisit(serversideSST);
                    Visit(serversideSST);
                    PostVisit(serversideSST);

                    if (data.isObjectIncomplete)
                     { // If the datatype is incomplete, erase it and its references.
                        node.ServerSideServiceState = null;
                        data.AddRemovedObject(serversideSST);
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.VD_INFO,
                            Type = IssueType.VI_ERROR,
                            Description = "Removed object "
                                + data.currentObjectPath
                                + " because its member '" + data.lastInvalidMember + "' is missing.",
                            AffectedElements = new List<IFBModelObject>() { serversideSST }
                        });
                        serversideSST = null;
                        data.isObjectIncomplete = false;
                    }

                    // Restored in both outcomes so the path is back at the state data types object
                    // before the next member pushes its own segment.
                    data.RestoreLastPath();
                }
            }

            // A missing ServerSideServiceState fails the node in the same way, with this member's
            // name reported.
            if (serversideSST == null)
            { // If the datatype is a mandatory field, the parent obj becomes invalid.
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "ServerSideServiceState";
            }

            if (data.isObjectIncomplete) return;

            ISemanticDataType serversideCST;
            serversideCST = node.ServerSideConnectionState;

            if (serversideCST != null)
            {
                if (data.removedObjects.Contains(serversideCST))
                { // If the datatype will be erased, erase its references in the state data types.
                    node.ServerSideConnectionState = null;
                    serversideCST = null;
                }
                else
                {
                    // Visited under its own segment only when present and not already marked
                    // removed, as for the two service state members before it.
                    data.UpdateCurrentPath(serversideCST, "ServerSideConnectionState");
                    PreVisit(serversideCST);
                    Visit(serversideCST);
                    PostVisit(serversideCST);

                    if (data.isObjectIncomplete)
                     { // If the datatype is incomplete, erase it and its references.
                        node.ServerSideConnectionState = null;
                        data.AddRemovedObject(serversideCST);
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.VD_INFO,
                            Type = IssueType.VI_ERROR,
                            Description = "Removed object "
                                + data.currentObjectPath
                                + " because its member '" + data.lastInvalidMember + "' is missing.",
                            AffectedElements = new List<IFBModelObject>() { serversideCST }
                        });
                        serversideCST = null;
                        data.isObjectIncomplete = false;
                    }
                    // Restored in both outcomes before the null check, matching the other members.
                    data.RestoreLastPath();
                }
            }

            // A missing ServerSideConnectionState fails the node, and the two event subscription
            // members are then left unvisited.
            if (serversideCST == null)
            { // If the datatype is a mandatory field, the parent obj becomes invalid.
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "ServerSideConnectionState";
            }

            if (data.isObjectIncomplete) return;

            ISemanticDataType clientsideESST;
            clientsideESST = node.ClientSideEventSubscriptionState;

            if (clientsideESST != null)
            {
                if (data.removedObjects.Contains(clientsideESST))
                { // If the datatype will be erased, erase its references in the state data types.
                    node.ClientSideEventSubscriptionState = null;
                    clientsideESST = null;
                }
                else
                {
                    // Same visit and detach steps as the members above, now for the client side
                    // event subscription state.
                    data.UpdateCurrentPath(clientsideESST, "ClientSideEventSubscriptionState");
                    PreVisit(clientsideESST);
                    Visit(clientsideESST);
                    PostVisit(clientsideESST);

                    if (data.isObjectIncomplete)
                     { // If the datatype is incomplete, erase it and its references.
                        node.ClientSideEventSubscriptionState = null;
                        data.AddRemovedObject(clientsideESST);
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.VD_INFO,
                            Type = IssueType.VI_ERROR,
                            Description = "Removed object "
                                + data.currentObjectPath
                                + " because its member '" + data.lastInvalidMember + "' is missing.",
                            AffectedElements = new List<IFBModelObject>() { clientsideESST }
                        });
                        clientsideESST = null;
                        data.isObjectIncomplete = false;
                    }

                    data.RestoreLastPath();
                }
            }

            // A missing ClientSideEventSubscriptionState fails the node and skips the last member.
            if (clientsideESST == null)
            { // If the datatype is a mandatory field, the parent obj becomes invalid.
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "ClientSideEventSubscriptionState";
            }

            if (data.isObjectIncomplete) return;

            ISemanticDataType serversideESST;
            serversideESST = node.ServerSideEventSubscriptionState;

            if (serversideESST != null)
            {
                if (data.removedObjects.Contains(serversideESST))
                { // If the datatype will be erased, erase its references in the state data types.
                    node.ServerSideEventSubscriptionState = null;
                    serversideESST = null;
                }
                else
                {
                    // Last of the five members, handled like the others.
                    data.UpdateCurrentPath(serversideESST, "ServerSideEventSubscriptionState");
                    PreVisit(serversideESST);
                    Visit(serversideESST);
                    PostVisit(serversideESST);

                    if (data.isObjectIncomplete)
                     { // If the datatype is incomplete, erase it and its references.
                        node.ServerSideEventSubscriptionState = null;
                        data.AddRemovedObject(serversideESST);
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.VD_INFO,
                            Type = IssueType.VI_ERROR,
                            Description = "Removed object "
                                + data.currentObjectPath
                                + " because its member '" + data.lastInvalidMember + "' is missing.",
                            AffectedElements = new List<IFBModelObject>() { serversideESST }
                        });
                        serversideESST = null;
                        data.isObjectIncomplete = false;
                    }

                    data.RestoreLastPath();
                }
            }

            // No guard follows the last member: the flag set here is simply left for the caller to
            // read after this method returns.
            if (serversideESST == null)
            { // If the datatype is a mandatory field, the parent obj becomes invalid.
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "ServerSideEventSubscriptionState";
            }
        }
    }
    
}
