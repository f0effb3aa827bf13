/*
 * Removes incomplete signals, functions and communication-object fields from the model during a
 * visitor pass, and reports each removal. Each Visit overload first runs the shared
 * ICommunicationObject check. It then walks its own members in a fixed order: references already
 * recorded as removed are cleared, contained children are visited between PreVisit and PostVisit,
 * and children that come back incomplete are detached, recorded as removed and reported as an
 * error ValidationIssue. The overloads share state through data. isObjectIncomplete carries a
 * nested visit's verdict back to its caller, lastInvalidMember names the member that caused it,
 * and currentObjectPath is pushed with UpdateCurrentPath and popped with RestoreLastPath around
 * each child. When a required member ends up null, the node flags itself incomplete, so its caller
 * one level up removes it in turn and removals cascade upward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency.Helpers;
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal partial class RemoveIncompleteObjectsVisitor : LibraryVisitor
    {
        /// <summary>
        /// Validates a signal: DataType is required and is visited, and InitialValues, PDUMappings
        /// and FEPMappings are filtered in place. If isObjectIncomplete is true on return, the
        /// caller removes this signal.
        /// </summary>
        public override void Visit(ZenraRo.FunctionBus.Editing.ISignal node)
        {
            // Every nested visit shares this flag, so it is cleared first. Otherwise a value left
            // over from an earlier sibling would make this signal look incomplete before any of
            // its members were checked.
            data.isObjectIncomplete = false;
            // Runs the checks common to all communication objects. If they flag the node, its
            // remaining members are skipped, because the caller discards the whole node anyway.
            Visit((ZenraRo.FunctionBus.Editing.ICommunicationObject)node);
            if (data.isObjectIncomplete) return;
            {
                // A DataType that was already removed elsewhere in this pass is detached from the
                // signal here instead of being visited again.
                var tmpValue = node.DataType;
                if ((tmpValue != null) && data.removedObjects.Contains(tmpValue))
                {
                    // Make the containing object invalid.
                    node.DataType = null;
                    tmpValue = null;
                }
                // Only a DataType that is still attached is descended into. A detached one falls
                // straight through to the required-member check below.
                if (tmpValue != null)
                {
                    // Pushes the child onto the path so that any issue raised inside its subtree
                    // names it. RestoreLastPath below pops it whether the child is kept or
                    // removed.
                    data.UpdateCurrentPath(tmpValue, "DataType");
                    PreVisit(tmpValue);
                    Visit(tmpValue);
                    PostVisit(tmpValue);
                    // At this point the flag describes the DataType child, not this signal.
                    // Detaching the child and resetting the flag leaves tmpValue null, which trips
                    // the required-member check below and makes the signal itself incomplete.
                    if (data.isObjectIncomplete)
                    {
                        node.DataType = null;
                        data.AddRemovedObject(((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)));
                        // The issue is built before RestoreLastPath, so currentObjectPath still
                        // names the removed child and lastInvalidMember holds whatever its own
                        // visit set.
                        issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                        tmpValue = null;
                        // The child's flag is cleared so it does not leak into the signal. The
                        // signal's own verdict is then set only by the null check that follows.
                        data.isObjectIncomplete = false;
                    }
                    data.RestoreLastPath();
                }
                // A non-optional target shall be present, so that the object could remain compliant with the model.
                if (tmpValue == null)
                {
                    // Reported to the caller, which removes this signal. For example, a DataType
                    // missing its own required member is removed here, and the signal is then
                    // removed one level up.
                    data.isObjectIncomplete = true;
                    data.lastInvalidMember = "DataType";
                }
            }
            if (data.isObjectIncomplete) return;
            // Check for containment inside List and validate.
            {
                var tmpCollection = node.InitialValues;
                // An empty list skips the whole block and leaves both counters unused.
                if (tmpCollection.Size > 0)
                {
                    // index is the live position in the list and advances only when an element
                    // stays. tmpValidationIndex counts visited elements and appears only in the
                    // path text.
                    uint index = 0;
                    uint tmpValidationIndex = 0;
                    while (index < tmpCollection.Size)
                    {
                        var tmpValue = tmpCollection.GetElement(index);
                        // An element already removed elsewhere is dropped without a visit. Neither
                        // counter advances, because the next element slides into the same index.
                        if (data.removedObjects.Contains(tmpValue))
                        {
                            tmpCollection.RemoveElement(tmpValue);
                        }
                        else
                        {
                            // The list name and the visit count form the path segment, so issues
                            // can point at the element's position among the visited ones.
                            data.UpdateCurrentPath(tmpValue, "InitialValues", tmpValidationIndex);
                            PreVisit(tmpValue);
                            Visit(tmpValue);
                            PostVisit(tmpValue);
                            // A failing element is removed from the list and the flag is reset, so
                            // the signal stays complete. Losing one list element does not
                            // invalidate the signal.
                            if (data.isObjectIncomplete)
                            {
                                data.AddRemovedObject(tmpValue);
                                // index is not advanced after a removal. Example with A, B, C
                                // where B is incomplete: A is kept at index 0; B is visited at
                                // index 1 with path index 1 and removed; C then sits at index 1
                                // and is visited with path index 2.
                                tmpCollection.RemoveElement(tmpValue);
                                issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                                data.isObjectIncomplete = false;
                            }
                            else
                            {
                                // Only a kept element moves the cursor forward, which is why the
                                // loop ends once index reaches the shrinking Size.
                                index++;
                            }
                            // The path is popped for kept and removed elements alike, so every
                            // push is matched by a pop.
                            data.RestoreLastPath();
                            // Counts removed elements too, so later siblings keep their
                            // visit-order number in issue paths.
                            tmpValidationIndex++;
                        }
                    }
                }
            }
            if (data.isObjectIncomplete) return;
            // Check for containment inside List and validate.
            {
                // PDUMappings are filtered with the same rules as InitialValues above.
                var tmpCollection = node.PDUMappings;
                if (tmpCollection.Size > 0)
                {
                    uint index = 0;
                    uint tmpValidationIndex = 0;
                    while (index < tmpCollection.Size)
                    {
                        var tmpValue = tmpCollection.GetElement(index);
                        if (data.removedObjects.Contains(tmpValue))
                        {
                            tmpCollection.RemoveElement(tmpValue);
                        }
                        else
                        {
                            data.UpdateCurrentPath(tmpValue, "PDUMappings", tmpValidationIndex);
                            PreVisit(tmpValue);
                            Visit(tmpValue);
                            PostVisit(tmpValue);
                            if (data.isObjectIncomplete)
                            {
                                data.AddRemovedObject(tmpValue);
                                tmpCollection.RemoveElement(tmpValue);
                                issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                                data.isObjectIncomplete = false;
                            }
                            else
                            {
                                index++;
                            }
                            data.RestoreLastPath();
                            tmpValidationIndex++;
                        }
                    }
                }
            }
            if (data.isObjectIncomplete) return;
            // Check for containment inside List and validate.
            {
                // FEPMappings are filtered the same way. Each list block leaves the flag cleared,
                // so after this last member the signal is incomplete only if the base check or the
                // DataType check failed.
                var tmpCollection = node.FEPMappings;
                if (tmpCollection.Size > 0)
                {
                    uint index = 0;
                    uint tmpValidationIndex = 0;
                    while (index < tmpCollection.Size)
                    {
                        var tmpValue = tmpCollection.GetElement(index);
                        if (data.removedObjects.Contains(tmpValue))
                        {
                            tmpCollection.RemoveElement(tmpValue);
                        }
                        else
                        {
                            data.UpdateCurrentPath(tmpValue, "FEPMappings", tmpValidationIndex);
                            PreVisit(tmpValue);
                            Visit(tmpValue);
                            PostVisit(tmpValue);
                            if (data.isObjectIncomplete)
                            {
                                data.AddRemovedObject(tmpValue);
                                tmpCollection.RemoveElement(tmpValue);
                                issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                                data.isObjectIncomplete = false;
                            }
                            else
                            {
                                index++;
                            }
                            data.RestoreLastPath();
                            tmpValidationIndex++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Validates a function. Prototype and CallReturnBindings are required references that are
        /// checked but not visited. InParamsMapping and OutParamsMapping are optional and are
        /// visited. InitialDefaultValues is filtered like the signal lists.
        /// </summary>
        public override void Visit(ZenraRo.FunctionBus.Editing.IFunction node)
        {
            data.isObjectIncomplete = false;
            Visit((ZenraRo.FunctionBus.Editing.ICommunicationObject)node);
            if (data.isObjectIncomplete) return;
            {
                // Prototype is never descended into. It is cleared only if it was removed
                // elsewhere, and a missing Prototype ends the visit before any list or mapping is
                // touched.
                var tmpValue = node.Prototype;
                if ((tmpValue != null) && data.removedObjects.Contains(tmpValue))
                {
                    // Make the containing object invalid.
                    node.Prototype = null;
                    tmpValue = null;
                }
                // A non-optional target shall be present, so that the object could remain compliant with the model.
                if (tmpValue == null)
                {
                    data.isObjectIncomplete = true;
                    data.lastInvalidMember = "Prototype";
                }
            }
            if (data.isObjectIncomplete) return;
            // Check for containment inside List and validate.
            {
                // Elements that fail are removed from InitialDefaultValues while the function
                // itself stays complete. The counters follow the same rules as the signal lists.
                var tmpCollection = node.InitialDefaultValues;
                if (tmpCollection.Size > 0)
                {
                    uint index = 0;
                    uint tmpValidationIndex = 0;
                    while (index < tmpCollection.Size)
                    {
                        var tmpValue = tmpCollection.GetElement(index);
                        if (data.removedObjects.Contains(tmpValue))
                        {
                            tmpCollection.RemoveElement(tmpValue);
                        }
                        else
                        {
                            data.UpdateCurrentPath(tmpValue, "InitialDefaultValues", tmpValidationIndex);
                            PreVisit(tmpValue);
                            Visit(tmpValue);
                            PostVisit(tmpValue);
                            if (data.isObjectIncomplete)
                            {
                                data.AddRemovedObject(tmpValue);
                                tmpCollection.RemoveElement(tmpValue);
                                issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                                data.isObjectIncomplete = false;
                            }
                            else
                            {
                                index++;
                            }
                            data.RestoreLastPath();
                            tmpValidationIndex++;
                        }
                    }
                }
            }
            if (data.isObjectIncomplete) return;
            {
                // This check comes after the list, so a function lacking CallReturnBindings still
                // has its InitialDefaultValues filtered before it is flagged incomplete.
                var tmpValue = node.CallReturnBindings;
                if ((tmpValue != null) && data.removedObjects.Contains(tmpValue))
                {
                    // Make the containing object invalid.
                    node.CallReturnBindings = null;
                    tmpValue = null;
                }
                // A non-optional target shall be present, so that the object could remain compliant with the model.
                if (tmpValue == null)
                {
                    // Setting the flag here makes the caller remove the whole function. The
                    // optional mappings that follow are then never visited.
                    data.isObjectIncomplete = true;
                    data.lastInvalidMember = "CallReturnBindings";
                }
            }
            if (data.isObjectIncomplete) return;
            {
                var tmpValue = node.InParamsMapping;
                if ((tmpValue != null) && data.removedObjects.Contains(tmpValue))
                {
                    // Make the containing object invalid.
                    node.InParamsMapping = null;
                    tmpValue = null;
                }
                // Optional containment is invalidated when children are invalid.
                if (tmpValue != null)
                {
                    // InParamsMapping is optional, so an incomplete mapping is detached and
                    // reported, and the flag reset keeps the function complete.
                    data.UpdateCurrentPath(tmpValue, "InParamsMapping");
                    PreVisit(tmpValue);
                    Visit(tmpValue);
                    PostVisit(tmpValue);
                    // Here the flag is the mapping's verdict, and lastInvalidMember names the
                    // mapping's missing member in the issue text.
                    if (data.isObjectIncomplete)
                    {
                        node.InParamsMapping = null;
                        data.AddRemovedObject(((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)));
                        issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                        tmpValue = null;
                        data.isObjectIncomplete = false;
                    }
                    data.RestoreLastPath();
                }
            }
            if (data.isObjectIncomplete) return;
            {
                // OutParamsMapping follows the same optional rule. Because it is the last member,
                // the function's own verdict rests only on the earlier required checks.
                var tmpValue = node.OutParamsMapping;
                if ((tmpValue != null) && data.removedObjects.Contains(tmpValue))
                {
                    // Make the containing object invalid.
                    node.OutParamsMapping = null;
                    tmpValue = null;
                }
                // Optional containment is invalidated when children are invalid.
                if (tmpValue != null)
                {
                    data.UpdateCurrentPath(tmpValue, "OutParamsMapping");
                    PreVisit(tmpValue);
                    Visit(tmpValue);
                    PostVisit(tmpValue);
                    if (data.isObjectIncomplete)
                    {
                        node.OutParamsMapping = null;
                        data.AddRemovedObject(((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)));
                        issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                        tmpValue = null;
                        data.isObjectIncomplete = false;
                    }
                    data.RestoreLastPath();
                }
            }
        }
        /// <summary>
        /// Validates a field. Property is a required reference; Signal, Getter and Setter are
        /// optional visited children; InitialValues is filtered last.
        /// </summary>
        public override void Visit(ZenraRo.FunctionBus.Editing.ICOField node)
        {
            data.isObjectIncomplete = false;
            Visit((ZenraRo.FunctionBus.Editing.ICommunicationObject)node);
            if (data.isObjectIncomplete) return;
            {
                // Property is checked only against removals and null, never visited. A missing
                // Property stops the visit before any child is touched.
                var tmpValue = node.Property;
                if ((tmpValue != null) && data.removedObjects.Contains(tmpValue))
                {
                    // Make the containing object invalid.
                    node.Property = null;
                    tmpValue = null;
                }
                // A non-optional target shall be present, so that the object could remain compliant with the model.
                if (tmpValue == null)
                {
                    // Reported upward so the caller removes this field, and its own issue text
                    // names Property as the missing member.
                    data.isObjectIncomplete = true;
                    data.lastInvalidMember = "Property";
                }
            }
            if (data.isObjectIncomplete) return;
            {
                var tmpValue = node.Signal;
                if ((tmpValue != null) && data.removedObjects.Contains(tmpValue))
                {
                    // Make the containing object invalid.
                    node.Signal = null;
                    tmpValue = null;
                }
                // Optional containment is invalidated when children are invalid.
                if (tmpValue != null)
                {
                    // Signal is optional here. A Signal child that comes back incomplete is
                    // detached from the field and reported, while the field remains complete.
                    data.UpdateCurrentPath(tmpValue, "Signal");
                    PreVisit(tmpValue);
                    Visit(tmpValue);
                    PostVisit(tmpValue);
                    if (data.isObjectIncomplete)
                    {
                        // Detaching the child on the node and recording it as removed lets later
                        // removedObjects checks drop any other reference to the same object.
                        node.Signal = null;
                        data.AddRemovedObject(((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)));
                        issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                        tmpValue = null;
                        data.isObjectIncomplete = false;
                    }
                    data.RestoreLastPath();
                }
            }
            if (data.isObjectIncomplete) return;
            {
                // Getter follows the same optional rule as Signal: its failure removes only the
                // Getter, not the field.
                var tmpValue = node.Getter;
                if ((tmpValue != null) && data.removedObjects.Contains(tmpValue))
                {
                    // Make the containing object invalid.
                    node.Getter = null;
                    tmpValue = null;
                }
                // Optional containment is invalidated when children are invalid.
                if (tmpValue != null)
                {
                    data.UpdateCurrentPath(tmpValue, "Getter");
                    PreVisit(tmpValue);
                    Visit(tmpValue);
                    PostVisit(tmpValue);
                    if (data.isObjectIncomplete)
                    {
                        node.Getter = null;
                        data.AddRemovedObject(((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)));
                        issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                        tmpValue = null;
                        data.isObjectIncomplete = false;
                    }
                    data.RestoreLastPath();
                }
            }
            if (data.isObjectIncomplete) return;
            {
                // Setter is handled like Getter. Because it is optional, a null Setter is accepted
                // without raising the flag.
                var tmpValue = node.Setter;
                if ((tmpValue != null) && data.removedObjects.Contains(tmpValue))
                {
                    // Make the containing object invalid.
                    node.Setter = null;
                    tmpValue = null;
                }
                // Optional containment is invalidated when children are invalid.
                if (tmpValue != null)
                {
                    data.UpdateCurrentPath(tmpValue, "Setter");
                    PreVisit(tmpValue);
                    Visit(tmpValue);
                    PostVisit(tmpValue);
                    if (data.isObjectIncomplete)
                    {
                        node.Setter = null;
                        data.AddRemovedObject(((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)));
                        issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                        tmpValue = null;
                        data.isObjectIncomplete = false;
                    }
                    data.RestoreLastPath();
                }
            }
            if (data.isObjectIncomplete) return;
            // Check for containment inside List and validate.
            {
                // The field's InitialValues are filtered last with the same counter rules as the
                // signal lists. A removed element never makes the field incomplete.
                var tmpCollection = node.InitialValues;
                if (tmpCollection.Size > 0)
                {
                    uint index = 0;
                    uint tmpValidationIndex = 0;
                    while (index < tmpCollection.Size)
                    {
                        var tmpValue = tmpCollection.GetElement(index);
                        if (data.removedObjects.Contains(tmpValue))
                        {
                            tmpCollection.RemoveElement(tmpValue);
                        }
                        else
                        {
                            data.UpdateCurrentPath(tmpValue, "InitialValues", tmpValidationIndex);
                            PreVisit(tmpValue);
                            Visit(tmpValue);
                            PostVisit(tmpValue);
                            if (data.isObjectIncomplete)
                            {
                                data.AddRemovedObject(tmpValue);
                                tmpCollection.RemoveElement(tmpValue);
                                issues.Add(new ValidationIssue() { Severity = ZenraRo.FunctionBus.SeverityLevel.Error, Type = ZenraRo.FunctionBus.IssueType.Error, Description = "Removed object " + data.currentObjectPath + " because its member " + "'" + data.lastInvalidMember + "'" + " is missing.", AffectedElements = new List<IFBModelObject>() { ((ZenraRo.FunctionBus.IFBModelObject)(tmpValue)) } });
                                data.isObjectIncomplete = false;
                            }
                            else
                            {
                                index++;
                            }
                            data.RestoreLastPath();
                            tmpValidationIndex++;
                        }
                    }
                }
            }
        }
    }
}
