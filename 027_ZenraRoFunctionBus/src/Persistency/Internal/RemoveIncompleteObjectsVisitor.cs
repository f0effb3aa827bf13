/*
 * Prunes incomplete objects from a function-bus library model. A visitor walks each data type,
 * field, property, parameter and prototype, and an object that lacks a required reference sets a
 * flag in a shared data object. The parent that referred to it then detaches it, adds it to the
 * removed set and logs a Completeness error. Incompleteness climbs upward, because a parent whose
 * required reference was cut becomes incomplete in turn. VisitLibrary repeats whole passes,
 * running a LibraryCompleter after each pass that removed something, until a pass removes nothing
 * new. Provider-specific visitors share the same data object and are called for core objects and
 * for additional-info entries.
 */
using System;
using System.Collections.Generic;
#region FunctionBusLibrary
#endregion
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal partial class RemoveIncompleteObjectsVisitor : LibraryVisitor
    {
        /// <summary>
        /// Caller-owned list that collects the removal issues. The same list is passed to the
        /// provider visitors and to each LibraryCompleter, so they all append to one report.
        /// </summary>
        private List<IValidationIssue> issues;
        /// <summary>
        /// Shared walk state read by every Visit overload: the incomplete flag, the name of the
        /// last missing member, the set of removed objects and the current object path used in
        /// issue text. The same instance is handed to each provider visitor in the constructor.
        /// </summary>
        private RemoveIncompleteObjectsData data;

        /// <summary>
        /// The base receives null as its second argument. The provider visitors are then set here,
        /// one per ProviderType, each built for the validity-and-consistency phase.
        /// </summary>
        public RemoveIncompleteObjectsVisitor(List<IAdditionalPersistencyProvider> providers, List<IValidationIssue> issues)
            : base(providers, null)
        {
            this.issues = issues;
            data = new RemoveIncompleteObjectsData();

            // override the visitors with the specific implementation
            foreach (IAdditionalPersistencyProvider provider in providers)
            {
                IAdditionalInfoVisitor providerVisitor = provider.CreateVisitor(this, VisitPhase.VisitValidityAndConsistency, issues);
                // Because each provider visitor gets this same data object, it works on the flag
                // and removed set that this class checks after VisitCoreObject and
                // VisitAdditionalInfoObject.
                providerVisitor.SetVisitorSpecificData(data);
                // Indexer assignment replaces any existing entry for this provider type rather
                // than adding a second visitor for it.
                providerVisitors[provider.ProviderType] = providerVisitor;
            }
        }

        public void VisitLibrary(IFunctionBusLibrary node)
        {
            // The removed set is cleared only here, so each call starts fresh and the set grows
            // across the passes of one call.
            data.removedObjects.Clear();
            bool removed = true;

            // One pass is not always enough. An object can be removed after another object that
            // refers to it has already been visited, and that reference is only found and cleared
            // on a later pass. The loop ends after a pass that adds nothing to the removed set.
            while (removed)
            {
                int numRemoved = data.removedObjects.Count;
                this.Visit(node);
                // A pass counts as productive only if the removed set grew. For example, 3 entries
                // before the pass and 5 after means another pass, while 5 and 5 ends the loop.
                removed = data.removedObjects.Count > numRemoved;
                if (removed)
                {
                    // The completer runs after a productive pass and before the next one, so the
                    // next pass works on the library as the completer left it.
                    LibraryCompleter completer = new LibraryCompleter(node, providers, issues);
                    completer.CompleteLibrary();
                }
            }
        }

        /// <summary>
        /// Common check for every function-bus object. The flag is reset first so that a verdict
        /// left by a sibling or child cannot carry over. The provider visitors are consulted only
        /// if the flag is still clear after the base model-object visit.
        /// </summary>
        public override void Visit(IFunctionBusObject node)
        {
            data.isObjectIncomplete = false;

            base.Visit((IFBModelObject)node);

            if (data.isObjectIncomplete)
            {
                return;
            }

            // Null entries are skipped, so a provider whose visitor is null adds no check to core
            // objects.
            foreach (IAdditionalInfoVisitor visitor in providerVisitors.Values)
            {
                if (visitor != null)
                {
                    visitor.VisitCoreObject(node);
                }
            }
        }

        /// <summary>
        /// A data type needs a namespace that has not been removed. On failure the flag is set and
        /// lastInvalidMember names the member, and the referring parent quotes that name in its
        /// issue text.
        /// </summary>
        public override void Visit(IDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((IFunctionBusObject)node);

            if (data.isObjectIncomplete)
            {
                return;
            }

            var nspace = node.Namespace;
            if (nspace != null)
            {
                // A namespace removed earlier in this call is cleared from the node here, and the
                // null check below then marks the type incomplete.
                if (data.removedObjects.Contains(nspace))
                {
                    node.Namespace = null;
                    nspace = null;
                }
            }
            if (nspace == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Namespace";
            }
        }

        /// <summary>
        /// Each subtype overload resets the flag and delegates up its chain without adding checks
        /// of its own. For example, integer goes to simple, then to data type, then to function-bus
        /// object, so the namespace rule applies to all of them.
        /// </summary>
        public override void Visit(IVoidDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((IDataType)node);
        }

        public override void Visit(ISimpleDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((IDataType)node);
        }

        /// <summary>
        /// Integer, float and string types are judged only by the simple-type path: the
        /// function-bus object checks plus the namespace.
        /// </summary>
        public override void Visit(IIntegerDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((ISimpleDataType)node);
        }

        public override void Visit(IFloatDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((ISimpleDataType)node);
        }

        public override void Visit(IStringDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((ISimpleDataType)node);
        }

        /// <summary>
        /// An array needs a base type. The base type is visited recursively under the path segment
        /// 'BaseType'. If it turns out incomplete, it is detached, added to the removed set and
        /// reported, and the array itself then becomes incomplete because its BaseType is now null.
        /// </summary>
        public override void Visit(IArrayDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((IDataType)node);

            if (data.isObjectIncomplete)
            {
                return;
            }

            var baseType = node.BaseType;
            if (baseType != null)
            {
                // This base type was already removed in this call, so only the reference is
                // dropped. It is neither visited nor reported again through this reference.
                if (data.removedObjects.Contains(baseType))
                {
                    node.BaseType = null;
                    baseType = null;
                }
            }
            if (baseType != null)
            {
                // The path is pushed before descending so that issues raised inside the child, and
                // the one raised here, name the child's position. RestoreLastPath pops it again
                // after the child is done.
                data.UpdateCurrentPath(baseType, "BaseType");

                this.PreVisit(baseType);
                this.Visit(baseType);
                this.PostVisit(baseType);

                if (data.isObjectIncomplete)
                {
                    node.BaseType = null;
                    data.AddRemovedObject(baseType);
                    // The message is built before RestoreLastPath and before this node sets its
                    // own member. It therefore names the child's path and the member the child was
                    // missing.
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Completeness,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject>() { baseType }
                    });
                    baseType = null;
                    // The flag is reset so that the child's verdict does not stand as this
                    // array's. The null check below then decides the array's own state.
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }
            // This is how removal propagates. For example, if the base type is a map with no key
            // type, the map is removed above, this array is flagged with 'BaseType', and whatever
            // refers to the array removes it in turn.
            if (baseType == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "BaseType";
            }
        }

        /// <summary>
        /// A map needs both a key type and a value type, each handled with the same
        /// detach-and-report steps used for array base types. The key is checked first, and a
        /// missing key returns before the value type is examined, so lastInvalidMember then names
        /// only 'KeyType'.
        /// </summary>
        public override void Visit(IMapDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((IDataType)node);

            if (data.isObjectIncomplete)
            {
                return;
            }

            var keyType = node.KeyType;
            if (keyType != null)
            {
                if (data.removedObjects.Contains(keyType))
                {
                    node.KeyType = null;
                    keyType = null;
                }
            }
            if (keyType != null)
            {
                data.UpdateCurrentPath(keyType, "KeyType");

                this.PreVisit(keyType);
                this.Visit(keyType);
                this.PostVisit(keyType);

                if (data.isObjectIncomplete)
                {
                    node.KeyType = null;
                    data.AddRemovedObject(keyType);
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Completeness,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject>() { keyType }
                    });
                    keyType = null;
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }
            if (keyType == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "KeyType";
            }

            // Stop here if the key check failed, so that the value type is neither visited nor
            // cleared.
            if (data.isObjectIncomplete)
            {
                return;
            }

            // Same steps as for the key, applied to the value type and recorded under the path
            // segment 'ValueType'.
            var valueType = node.ValueType;
            if (valueType != null)
            {
                if (data.removedObjects.Contains(valueType))
                {
                    node.ValueType = null;
                    valueType = null;
                }
            }
            if (valueType != null)
            {
                data.UpdateCurrentPath(valueType, "ValueType");

                this.PreVisit(valueType);
                this.Visit(valueType);
                this.PostVisit(valueType);

                if (data.isObjectIncomplete)
                {
                    node.ValueType = null;
                    data.AddRemovedObject(valueType);
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Completeness,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject>() { valueType }
                    });
                    valueType = null;
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }
            if (valueType == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "ValueType";
            }
        }

        /// <summary>
        /// Value ranges get only the base model-object visit, with no provider visitors and no
        /// required members of their own.
        /// </summary>
        public override void Visit(IDiscriminatorValueRange node)
        {
            data.isObjectIncomplete = false;

            base.Visit((IFBModelObject)node);
        }

        /// <summary>
        /// A field requires a DataType and a Parent, allows a Discriminator, and then has its value
        /// ranges and additional-info entries pruned. Only a missing DataType or Parent makes the
        /// field itself incomplete.
        /// </summary>
        public override void Visit(IDataTypeField node)
        {
            data.isObjectIncomplete = false;

            this.Visit((IFunctionBusObject)node);

            if (data.isObjectIncomplete)
            {
                return;
            }

            var dataType = node.DataType;
            if (dataType != null)
            {
                if (data.removedObjects.Contains(dataType))
                {
                    node.DataType = null;
                    dataType = null;
                }
            }
            if (dataType != null)
            {
                data.UpdateCurrentPath(dataType, "DataType");

                this.PreVisit(dataType);
                this.Visit(dataType);
                this.PostVisit(dataType);

                if (data.isObjectIncomplete)
                {
                    node.DataType = null;
                    data.AddRemovedObject(dataType);
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Completeness,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject>() { dataType }
                    });
                    dataType = null;
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }
            if (dataType == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "DataType";
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // The parent is only compared against the removed set and is not visited, so this
            // check never recurses back up into the containing type.
            var parent = node.Parent;
            if (parent != null)
            {
                if (data.removedObjects.Contains(parent))
                {
                    node.Parent = null;
                    parent = null;
                }
            }
            if (parent == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Parent";
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // The discriminator is optional. A removed one is cleared, but the field stays
            // complete and the discriminator is not visited here.
            var discriminator = node.Discriminator;
            if (discriminator != null)
            {
                if (data.removedObjects.Contains(discriminator))
                {
                    node.Discriminator = null;
                    discriminator = null;
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }


            var discriminatorValueRanges = node.DiscriminatorValueRanges;
            if (discriminatorValueRanges.Size > 0)
            {
                // currentCount is the live position in the shrinking list, and index counts
                // visited entries for the path. For example, with ranges [A, B, C] where B is
                // incomplete: A is kept (count 1, index 1), B is removed (count stays 1, index 2),
                // and C, now at position 1, is reported as index 2.
                uint currentCount = 0;
                uint index = 0;
                while (currentCount < discriminatorValueRanges.Size)
                {
                    var discriminatorValueRange = discriminatorValueRanges.GetElement(currentCount);
                    if (data.removedObjects.Contains(discriminatorValueRange))
                    {
                        // Removing an entry that was already removed shifts the next one into
                        // position currentCount, so neither counter advances here.
                        discriminatorValueRanges.RemoveElement(discriminatorValueRange);
                    }
                    else
                    {

                        data.UpdateCurrentPath(discriminatorValueRange, "DiscriminatorValueRanges", index);

                        this.PreVisit(discriminatorValueRange);
                        this.Visit(discriminatorValueRange);
                        this.PostVisit(discriminatorValueRange);

                        if (data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(discriminatorValueRange);
                            discriminatorValueRanges.RemoveElement(discriminatorValueRange);
                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Completeness,
                                Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { discriminatorValueRange }
                            });
                            // A bad range is dropped from the list, but the field stays complete.
                            // Losing list entries never makes the owner incomplete.
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            currentCount++;
                        }
                        data.RestoreLastPath();
                        index++;
                    }
                }
            }
            if (data.isObjectIncomplete)
            {
                return;
            }

            var additionalInfo = node.AdditionalInfo;
            if (additionalInfo.Size > 0)
            {
                uint currentCount = 0;
                uint index = 0;
                while (currentCount < additionalInfo.Size)
                {
                    var info = additionalInfo.GetElement(currentCount);
                    if (data.removedObjects.Contains(info))
                    {
                        additionalInfo.RemoveElement(info);
                    }
                    else
                    {

                        data.UpdateCurrentPath(info, "AdditionalInfo", index);

                        // Null entries are not visited, and since the flag is clear at this point
                        // they are kept. An entry whose ProviderType has no registered visitor
                        // only gets PreVisit and PostVisit.
                        if (info != null)
                        {
                            this.PreVisit(info);
                            if (providerVisitors.ContainsKey(info.ProviderType))
                            {
                                providerVisitors[info.ProviderType].VisitAdditionalInfoObject(info);
                            }
                            this.PostVisit(info);
                        }

                        // The verdict is read from the shared data object, which the provider
                        // visitor was given in the constructor.
                        if (data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(info);
                            additionalInfo.RemoveElement(info);
                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Completeness,
                                Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { info }
                            });
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            currentCount++;
                        }
                        data.RestoreLastPath();
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// A property requires a DataType and a Parent. The getter and setter prototypes are
        /// optional references that are only checked against the removed set.
        /// </summary>
        public override void Visit(IDataTypeProperty node)
        {
            data.isObjectIncomplete = false;

            this.Visit((IFunctionBusObject)node);

            if (data.isObjectIncomplete)
            {
                return;
            }

            var dataType = node.DataType;
            if (dataType != null)
            {
                if (data.removedObjects.Contains(dataType))
                {
                    node.DataType = null;
                    dataType = null;
                }
            }
            if (dataType != null)
            {
                data.UpdateCurrentPath(dataType, "DataType");

                this.PreVisit(dataType);
                this.Visit(dataType);
                this.PostVisit(dataType);

                if (data.isObjectIncomplete)
                {
                    node.DataType = null;
                    data.AddRemovedObject(dataType);
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Completeness,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject>() { dataType }
                    });
                    dataType = null;
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }
            if (dataType == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "DataType";
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // A removed getter or setter prototype is cleared, but neither prototype is visited
            // here, and a missing one does not make the property incomplete.
            var getterProto = node.GetterPrototype;
            if (getterProto != null)
            {
                if (data.removedObjects.Contains(getterProto))
                {
                    node.GetterPrototype = null;
                    getterProto = null;
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            var setterProto = node.SetterPrototype;
            if (setterProto != null)
            {
                if (data.removedObjects.Contains(setterProto))
                {
                    node.SetterPrototype = null;
                    setterProto = null;
                }
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            // Like a field's parent, the property's parent is not visited. A parent that was
            // removed leaves the property without one, which marks it incomplete.
            var parent = node.Parent;
            if (parent != null)
            {
                if (data.removedObjects.Contains(parent))
                {
                    node.Parent = null;
                    parent = null;
                }
            }
            if (parent == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Parent";
            }
        }

        /// <summary>
        /// A composite is pruned field by field. It has no minimum field count, so it stays
        /// complete here even if every field is removed.
        /// </summary>
        public override void Visit(ICompositeDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((IDataType)node);

            if (data.isObjectIncomplete)
            {
                return;
            }

            var fields = node.Fields;
            if (fields.Size > 0)
            {
                uint currentCount = 0;
                uint index = 0;
                // Size is re-read on each turn because removals shrink the list. currentCount only
                // advances past fields that are kept.
                while (currentCount < fields.Size)
                {
                    var field = fields.GetElement(currentCount);
                    if (data.removedObjects.Contains(field))
                    {
                        fields.RemoveElement(field);
                    }
                    else {

                        data.UpdateCurrentPath(field, "Fields", index);

                        this.PreVisit(field);
                        this.Visit(field);
                        this.PostVisit(field);

                        // An incomplete field is added to the removed set before it leaves the
                        // list. Later passes and other references can then recognise it and drop
                        // it without visiting it again.
                        if (data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(field);
                            fields.RemoveElement(field);
                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Completeness,
                                Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { field }
                            });
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            currentCount++;
                        }
                        data.RestoreLastPath();
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Unions and structs share the composite rules and add nothing of their own.
        /// </summary>
        public override void Visit(IUnionDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((ICompositeDataType)node);
        }

        public override void Visit(IStructDataType node)
        {
            data.isObjectIncomplete = false;

            this.Visit((ICompositeDataType)node);
        }

        /// <summary>
        /// A parameter is complete only if its DataType exists, has not been removed and is itself
        /// complete after a recursive visit.
        /// </summary>
        public override void Visit(IParameter node)
        {
            data.isObjectIncomplete = false;

            this.Visit((IFunctionBusObject)node);

            if (data.isObjectIncomplete)
            {
                return;
            }

            var dataType = node.DataType;
            if (dataType != null)
            {
                if (data.removedObjects.Contains(dataType))
                {
                    node.DataType = null;
                    dataType = null;
                }
            }
            if (dataType != null)
            {
                data.UpdateCurrentPath(dataType, "DataType");

                this.PreVisit(dataType);
                this.Visit(dataType);
                this.PostVisit(dataType);

                if (data.isObjectIncomplete)
                {
                    node.DataType = null;
                    data.AddRemovedObject(dataType);
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Completeness,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject>() { dataType }
                    });
                    dataType = null;
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }
            if (dataType == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "DataType";
            }
        }

        /// <summary>
        /// A function prototype is itself a data type, so it needs a namespace too. Beyond that it
        /// needs a Result, and its parameters are pruned like composite fields.
        /// </summary>
        public override void Visit(IFunctionPrototype node)
        {
            data.isObjectIncomplete = false;

            this.Visit((IDataType)node);

            if (data.isObjectIncomplete)
            {
                return;
            }

            var result = node.Result;
            if (result != null)
            {
                if (data.removedObjects.Contains(result))
                {
                    node.Result = null;
                    result = null;
                }
            }
            if (result != null)
            {
                data.UpdateCurrentPath(result, "Result");

                this.PreVisit(result);
                this.Visit(result);
                this.PostVisit(result);

                if (data.isObjectIncomplete)
                {
                    node.Result = null;
                    data.AddRemovedObject(result);
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Completeness,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject>() { result }
                    });
                    result = null;
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }
            if (result == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "Result";
            }

            if (data.isObjectIncomplete)
            {
                return;
            }

            var parameters = node.Parameters;
            if (parameters.Size > 0)
            {
                uint currentCount = 0;
                uint index = 0;
                // An incomplete parameter is removed from the list without making the prototype
                // incomplete. Its issue names the parameter's path, using index as counted in the
                // field loop above.
                while (currentCount < parameters.Size)
                {
                    var parameter = parameters.GetElement(currentCount);
                    if (data.removedObjects.Contains(parameter))
                    {
                        parameters.RemoveElement(parameter);
                    }
                    else
                    {

                        data.UpdateCurrentPath(parameter, "Parameters", index);

                        this.PreVisit(parameter);
                        this.Visit(parameter);
                        this.PostVisit(parameter);

                        if (data.isObjectIncomplete)
                        {
                            data.AddRemovedObject(parameter);
                            parameters.RemoveElement(parameter);
                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.Error,
                                Type = IssueType.Completeness,
                                Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                                AffectedElements = new List<IFBModelObject>() { parameter }
                            });
                            data.isObjectIncomplete = false;
                        }
                        else
                        {
                            currentCount++;
                        }
                        data.RestoreLastPath();
                        index++;
                    }
                }
            }
        }
    }
}
