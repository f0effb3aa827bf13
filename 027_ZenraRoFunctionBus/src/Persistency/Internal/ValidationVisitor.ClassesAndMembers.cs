using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// The ValidationVisitor visits the Library hierarchy and generates validation issues to inform the user about possible inconsistencies.
    /// </summary>
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        /// <summary>
        /// Visit the class.
        /// </summary>
        /// <remarks>
        /// Generate issues about all invalid aspects of the class like those issues that effect the mapping.
        /// </remarks>
        public override void Visit(IClass node)
        {
            // The base visit runs before the checks, so issues from nested elements come ahead of
            // this class's own issues in the list.
            base.Visit(node);
            
            // As the elements of the IEnumerable<IDataTypeField> ("node.Fields") can't be modified directly
            // we need to use a wrapper instance to modify the list.
            IEditableObjectList<IDataTypeField> fieldImpl = node.Fields;

            // The loop only records issues; fields are removed later by the auto-fix, so the
            // collection is not changed while it is being enumerated.
            foreach (var field in node.Fields)
            {
                bool fieldIsNotValid = false;

                switch (((field.DataType != null) && (field.DataType.DataType != null)) ? field.DataType.DataType.TypeTag : DataTypeType.Undefined)
                {
                    // Data type "Method"
                    case DataTypeType.Method:           
                        // A field of type Method is accepted only inside a record class; in any
                        // other class type it is flagged.
                        fieldIsNotValid = node.Type != ClassType.Record;
                        break;
                    // Data type "Class" or data type "?".
                    case DataTypeType.Class:
                    case DataTypeType.Undefined:
                        // Class-typed fields and fields whose type is still undefined are always
                        // flagged, whatever the class type.
                        fieldIsNotValid = true;
                        break;
                    // Data type list
                    case DataTypeType.List:         
                        // A list field is flagged when its type reports a fixed binary layout; a
                        // list without one is accepted.
                        fieldIsNotValid = field.DataType.DataType.HasFixedBinaryLayout;
                        break;
                }

                // Types not named in the switch leave the flag false, so fields of those types are
                // never reported here.
                if (fieldIsNotValid)
                {
                    // One issue is raised per invalid field, each with its own fix that removes
                    // only that field.
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.InvalidTypeDefinition,
                        Description = string.Format("{0}: invalid data type for field {1}", node.ObjectName(), field.Name),
                        AffectedElements = new List<IFBModelObject> { node, field },
                        AutoFixes = new List<IAutoFix> { 
                            new AutoFix
                            {
                                // Remove element from list.
                                Action = delegate { fieldImpl.RemoveElement(field); },
                                Description = "Remove the invalid field"                        
                            }
                        }
                    });
                }
            }

            // Methods without a name are never grouped, so any number of unnamed methods raises no
            // duplicate issue.
            var methodsByName = node.Methods.Where(x => x.Name != null).GroupBy(x => x.Name);
            foreach (var group in methodsByName)
            {
                string name = group.Key;
                int count = group.Count();
                // A name that occurs once forms a group of one and is not reported.
                if (count > 1)
                {
                    // Save list as closure for lambda expression.
                    var duplicateMethods = new List<IMethod>();
                    // The group is copied into a list when the issue is created, so the fix
                    // removes these exact methods even if node.Methods changes before the user
                    // applies it.
                    duplicateMethods.AddRange(group.ToList());

                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.DuplicateObject,
                        Description = string.Format("{0}: The communication object contains {2} methods with the same name '{1}'.", node.ObjectName(), name, count),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix> {
                            new AutoFix
                            {
                                // Remove element from list.
                                Action = delegate
                                {
                                    // The group keeps the library's order, so index 0 is the first
                                    // method with this name and stays; only the later ones are
                                    // removed. With three duplicates, count is 3 and elements 1
                                    // and 2 go.
                                    for (int i = 1; i < count; i++)
                                    {
                                        node.Methods.RemoveElement(duplicateMethods[i]);
                                    }
                                },
                                Description = "Removing duplicate methods."
                            }
                        }
                    });
                }
            }

            // Unnamed PDUs are skipped, so they never count as duplicates of each other.
            var methods = node.PDUs.Where(x => x.Name != null).GroupBy(x => x.Name);
            foreach (var group in methods)
            {
                string name = group.Key;
                int count = group.Count();
                if (count > 1)
                {
                    // Save list as closure for lambda expression.
                    var pdus = new List<IMemberPDU>();
                    // The copy fixes the set of PDUs to remove at the time the issue is raised,
                    // not when the fix runs.
                    pdus.AddRange(group.ToList());

                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.DuplicateObject,
                        Description = string.Format("{0}: The communication object contains {2} PDUs with the same name '{1}'.", node.ObjectName(), name, count),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix> {
                            new AutoFix
                            {
                                // Remove element from list.
                                Action = delegate
                                {
                                    // As with the methods, the first PDU of the group is kept and
                                    // every later PDU with the same name is removed.
                                    for (int i = 1; i < count; i++)
                                    {
                                        node.PDUs.RemoveElement(pdus[i]);
                                    }
                                },
                                Description = "Removing duplicate PDUs."
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Visit the method.
        /// </summary>
        /// <remarks>
        /// Generate issues about all invalid aspects of the method like those issues that effect the mapping.
        /// </remarks>
        public override void Visit(IMethod node)
        {
            base.Visit(node);

            // Check of the class is set.
            if (node.Class == null)
            {
                // A missing class only raises a warning and offers no auto-fix, because there is
                // nothing to remove automatically.
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.NotInitalized,
                    Description = string.Format("{0}: Class is not set.", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject> { node }
                });
            }

            // Check of the prototype is set.
            if (node.Prototype == null)
            {
                // The prototype check is separate from the class check, so a method missing both
                // gets two warnings.
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.NotInitalized,
                    Description = string.Format("{0}: Prototype is not set.", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject> { node }
                });
            }
        }

        /// <summary>
        /// Visit the PDU.
        /// </summary>
        /// <remarks>
        /// Generate issues about all invalid aspects of the PDU like those issues that effect the mapping.
        /// </remarks>
        public override void Visit(IMemberPDU node)
        {
            base.Visit(node);

            // Check of the class is set.
            if (node.Class == null)
            {
                // Like methods, a PDU without a class only gets a warning without a fix.
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.NotInitalized,
                    Description = string.Format("{0}: Class is not set.", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject> { node }
                });
            }

            // Check of the definition is set.
            if (node.Definition == null)
            {
                // A PDU missing both its class and its definition raises two separate warnings.
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.NotInitalized,
                    Description = string.Format("{0}: Definition is not set.", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject> { node }
                });
            }
        }
    }
}
