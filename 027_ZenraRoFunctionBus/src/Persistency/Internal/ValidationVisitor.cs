/*
 * Checks a function bus library model while it is visited and appends ValidationIssue entries to a
 * list the caller supplies. Many issues carry AutoFix delegates that change the model only when
 * they are invoked. The constructor registers each provider's validation-phase visitor so that it
 * writes to the same issue list. Each Visit override calls base.Visit and then runs its own
 * checks. Naming checks read and extend objectFromPath, a map keyed by path; the only direct model
 * change made during a visit is turning a null Comment into an empty string.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using ZenraRo.FunctionBus.Persistency.Helpers;
   
#endregion

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Validation Visitor Class
    /// </summary>
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        /// <summary>
        /// List owned by the caller and shared with every provider visitor; checks here only append
        /// to it and never remove entries.
        /// </summary>
        private List<IValidationIssue> issues;

        /// <summary>
        /// Map keyed by path that is read to find a node's parent and to test whether a generated
        /// path is already taken; generated paths are added to it so that later nameless nodes
        /// cannot reuse them.
        /// </summary>
        private MultiDictionary<string, Object> objectFromPath;
        private Dictionary<Object, string> pathFromObject;

        private IFunctionBusLibraryManager libraryManager;

        /// <summary>
        /// Constructs a new Validation Visitor.
        /// </summary>
        /// <param name="providers">Additional persistency providers whose visitors take part in the validation.</param>
        /// <param name="issues">List that receives the validation issues found.</param>
        public ValidationVisitor(List<IAdditionalPersistencyProvider> providers, List<IValidationIssue> issues) : base(providers, null)
        {
            objectFromPath = new MultiDictionary<string, object>();
            pathFromObject = new Dictionary<object, string>();
            this.issues = issues;
            
            // Visitors are stored by ProviderType through the indexer, so if two providers report
            // the same ProviderType, the later one replaces the earlier.
            foreach (IAdditionalPersistencyProvider provider in providers)
            {
                providerVisitors[provider.ProviderType] = provider.CreateVisitor(this, VisitPhase.Validation, issues);
            }

            libraryManager = DataModelComponent.LibraryManager;

        }

        /// <summary>
        /// Visits the specified model object.
        /// </summary>
        /// <param name="node">Node to visit.</param>
        override public void Visit(Editing.IFunctionBusObject node)
        {
            base.Visit(node);

            // The three branches exclude each other. A nameless node with an empty Path falls
            // through to the identifier check. A node whose parent path is in objectFromPath gets
            // the duplicate check but not the identifier check.
            if (string.IsNullOrWhiteSpace(node.Name) && (!string.IsNullOrEmpty(node.Path)))
            {
                Editing.IFunctionBusObject fbObject = node;
                // These locals are declared inside this block, so the AutoFix closure of each
                // issue captures its own name, path and object.
                String name = null, path = null;

                int index = 1;
                
                // find a unique name to use
                do
                {
                    // The prefix is the runtime class name, not the interface type, so nodes of
                    // different classes get different prefixes.
                    string nodeTypeName = node.GetType().Name;
                    name = string.Format("{0}{1}", nodeTypeName, index++);
                    // Path is non-empty in this branch, so the separator is always inserted. For a
                    // node of class Foo whose first candidate "Foo1" path is taken, the loop moves
                    // on to "Foo2", and so on, until a path is free.
                    path = node.Path + (((node.Path.Length > 0) ? node.PathSeparator() : "") + name);
                }
                while (objectFromPath.ContainsKey(path));

                // The path is reserved now, before the fix runs, so that another nameless sibling
                // visited later gets a different number.
                objectFromPath.Add(path, node);

                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Value,
                    Description = String.Format("{0}: Name is missing.", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            // When invoked, the fix sets both the name and the path to the values
                            // chosen above; it does not check the map again.
                            Action = delegate { fbObject.Name = name; fbObject.Path = path; },
                            Description = String.Format("Name object '{0}'", name)
                        }
                    }
                });
            }
            // name must be unique
            else if (!string.IsNullOrEmpty(node.Path) && objectFromPath.ContainsKey(node.Path.Parent()))
            {
                // The as-cast yields null when the stored object is not an INamespace, and then no
                // duplicate check happens.
                var parent = objectFromPath[node.Path.Parent()] as ZenraRo.FunctionBus.INamespace;

                if (parent != null && parent.CommunicationObjects != null)
                {

                    // Grouping by name and then keeping the group whose key equals node.Name
                    // amounts to picking every communication object with the same name. Excluding
                    // the node itself means a name used once produces nothing. With two siblings
                    // named "Speed", each is reported along with the other.
                    var allObjectsWithThisName = parent.CommunicationObjects.ToEnumerable().GroupBy(o => o.Name).
                        Where(g => g.Key == node.Name).
                        SelectMany(g => g).
                        Where(e => e != node);

                    // The query is lazy: Count enumerates it here, and the Concat/ToList below
                    // enumerate it again to build the affected list.
                    if (allObjectsWithThisName.Count() > 0)
                    {
                        // issue duplicate name
                        issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.NameDuplicate,
                            Description = String.Format("{0}: Name is not a unique identifier", node.ObjectName()),
                            AffectedElements = new IFBModelObject[] { node }.Concat(allObjectsWithThisName).ToList()
                        });
                    }
                }

            }
            else if (!(node.Name.IsValidIdentifier()))
            {
                // This is reached only for a node that was not handled by the missing-name branch
                // or the parent lookup, and whose Name fails IsValidIdentifier. No AutoFix is
                // offered.
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.NameDuplicate,
                    Description = String.Format("{0}: Name is not a valid C# or CAPL identifier", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject>() { node }
                });
            }

            // This normalization runs for every object, whatever branch matched above, and it
            // changes the model directly without reporting an issue.
            if (node.Comment == null)
            {
                node.Comment = string.Empty;
            }

        }

        /// <summary>
        /// Visits the specified model object.
        /// </summary>
        /// <param name="node">Node to visit.</param>
        override public void Visit(IDataType node)
        {
            // Adds no check of its own beyond the base visit.
            base.Visit(node);
        }

        /// <summary>
        /// Visits the specified model object.
        /// </summary>
        /// <param name="node">Node to visit.</param>
        override public void Visit(ISimpleDataType node)
        {
            base.Visit(node);

            // A fixed layout with BitCount 0 gets a warning that offers two alternative fixes;
            // applying either one removes the condition.
            if (node.HasFixedBinaryLayout && node.BitCount == 0)
            {
                ISimpleDataType simpleType = node;
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.Value,
                    Description = String.Format("{0}: BitCount must be set to a value > 0, because HasFixedBinaryLayout is enabled.", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            Action = delegate { simpleType.HasFixedBinaryLayout = false; },
                            Description = String.Format("Set HasFixedBinaryLayout to false")
                        },
                        new AutoFix()
                        {
                            Action = delegate { simpleType.BitCount = 1; },
                            Description = String.Format("Set BitCount to one")
                        }
                    }
                });
                
            }

            // This cannot fire together with the previous check, since the two need opposite
            // HasFixedBinaryLayout values.
            if (!node.HasFixedBinaryLayout && node.BitCount > 0)
            {
                // Strings with a MaxLength other than -1 are exempt. For example, a string with
                // MaxLength 20 and BitCount 160 without a fixed layout gets no warning, while one
                // with MaxLength -1 does. Short-circuiting means the cast is evaluated only when
                // TypeTag is String.
                if (node.TypeTag != DataTypeType.String || (node as IStringDataType).MaxLength == -1)
                {
                    ISimpleDataType simpleType = node;

                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.Value,
                        Description = String.Format("{0}: BitCount is set to a value > 0, but ignored because HasFixedBinaryLayout is not enabled.", node.ObjectName()),
                        AffectedElements = new List<IFBModelObject>() { node },
                        AutoFixes = new List<IAutoFix>()
                        {
                            new AutoFix()
                            {
                                Action = delegate { simpleType.BitCount = 0; },
                                Description = String.Format("Set BitCount to 0")
                            }
                        }
                    });
                }
            }
         }

        /// <summary>
        /// Visits the specified model object.
        /// </summary>
        /// <param name="node">Node to visit.</param>
        override public void Visit(IIntegerDataType node)
        {
            base.Visit(node);

            // The two integer checks are independent, so one node can receive both errors.
            if (!node.HasFixedBinaryLayout)
            {
                IIntegerDataType integerType = node;

                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Value,
                    Description = String.Format("{0}: An IntegerDataType must have HasFixedBinaryLayout enabled.", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>()
                {
                    new AutoFix()
                    {
                        Action = delegate { integerType.HasFixedBinaryLayout = true; },
                        Description = String.Format("Set HasFixedBinaryLayout to true")
                    }
                }
                });
            }

            // The accepted range is 1 to 64 inclusive: 64 passes, while 0 or 65 is flagged, and
            // the fix sets 32.
            if (node.BitCount == 0 || node.BitCount > 64)
            {
                IIntegerDataType integerType = node;

                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Value,
                    Description = String.Format("{0}: An IntegerDataType must have a bit count between 1 and 64.", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            Action = delegate { integerType.BitCount = 32; },
                            Description = String.Format("Set BitCount to 32")
                        }
                    }
                });
                
            }

        }

        /// <summary>
        /// Visits the specified model object.
        /// </summary>
        /// <param name="node">Node to visit.</param>
        override public void Visit(IFloatDataType node)
        {
            base.Visit(node);

            if (!node.HasFixedBinaryLayout)
            {
                IFloatDataType floatType = node;

                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Value,
                    Description = String.Format("{0}: A FloatDataType must have HasFixedBinaryLayout enabled.", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            Action = delegate { floatType.HasFixedBinaryLayout = true; },
                            Description = String.Format("Set HasFixedBinaryLayout to true")
                        }
                    }
                });
            }

            // Only exact values pass: 32 or 64 is accepted, while 16 or 80 is flagged, and the fix
            // sets 64.
            if (node.BitCount != 32 && node.BitCount != 64)
            {
                IFloatDataType floatType = node;

                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Value,
                    Description = String.Format("{0}: A FloatDataType must have 32 or 64 bit.", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            Action = delegate { floatType.BitCount = 64; },
                            Description = String.Format("Set BitCount to 64")
                        }
                    }
                });
            }
        }

        
        /// <summary>
        /// Visits the specified model object.
        /// </summary>
        /// <param name="node">Node to visit.</param>
        override public void Visit(Editing.IStringDataType node)
        {
            base.Visit(node);

            // The fix picks UTF8 as the encoding when it is applied.
            if (node.Encoding == StringEncoding.NotSpecified)
            {
                Editing.IStringDataType stringType = node;

                issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Format,
                        Description = String.Format("{0}: No string encoding format specified.", node.ObjectName()),
                        AffectedElements = new List<IFBModelObject>() { node },
                        AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            Action = delegate { stringType.Encoding = StringEncoding.UTF8; },
                            Description = String.Format("Set Encoding to UTF8")
                        }
                    }
                    });
            }

            // -1 is the only non-positive value accepted. For example, 0 or -5 is flagged, while
            // -1 and 1 pass.
            if (node.MaxLength != -1 && node.MaxLength < 1)
            {
                issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Value,
                        Description = String.Format("{0}: MaxLength must either be -1 or > 0", node.ObjectName()),
                        AffectedElements = new List<IFBModelObject>() { node },
                        AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            // This lambda captures the node parameter directly instead of a local
                            // copy; because the parameter is not reassigned, the effect is the
                            // same.
                            Action = () => node.MaxLength = 1,
                            Description = String.Format("Set MaxLength to 1")
                        }
                    }
                    });
            }

            // A MaxLength of -1 cannot be combined with a fixed binary layout; the fix clears the
            // fixed layout rather than changing MaxLength.
            if (node.MaxLength == -1 && node.HasFixedBinaryLayout)
            {
                Editing.IStringDataType stringType = node;
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Value,
                    Description = String.Format("{0}: If MaxLength is set to -1, the binary layout must not be fixed", node.ObjectName()),
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            Action = delegate { stringType.HasFixedBinaryLayout = false; },
                            Description = String.Format("Set HasFixedBinaryLayout to false")
                        }
                    }
                });
            }

        }

            
    }
   
}
