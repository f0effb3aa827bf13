/*
 * Validates array data types, discriminator value ranges and data type fields while the visitor
 * walks the model, and adds a ValidationIssue to the shared issues list for each problem found.
 * Each Visit override calls the base Visit first so subnodes are traversed, then runs its own
 * checks in a fixed order. Several checks return early so that later checks never dereference a
 * value already found null or invalid. Many issues carry AutoFix actions: lambdas that capture the
 * node and change it only when invoked, so they read property values at that moment rather than at
 * validation time.
 */
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using System;
    using System.Collections.Generic;
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// This class does traverse the whole model and does validate all fields comparing properties to each other.<br />
    /// The validation has two purposes:
    /// <list type="bullet">
    ///     <item><description>the user can detect mistakes in the model</description></item>
    ///     <item><description>when creating a binary protocol or generating an interface the user can be pointed to problems</description></item></list>
    /// </summary>
    internal sealed partial class ValidationVisitor
    {
        /// <summary>
        /// Runs several independent range and layout checks on one array node, so a single node can
        /// add more than one issue. For example, MinLength 0, MaxLength int.MaxValue and
        /// HasFixedBinaryLayout true skips the 'infinity' check because the layout is fixed, but
        /// fails the MinLength/MaxLength mismatch check.
        /// </summary>
        public override void Visit(IArrayDataType node)
        {
            // impl refers to the same node; the AutoFix lambdas below capture it to assign
            // properties later.
            var impl = node;

            // call base to decend to subnodes
            base.Visit(node);

            // check if maximum length is bigger or equal to minimum length
            if (node.MaxLength < node.MinLength)
            {
                // The fix reads node.MinLength when the action runs, not when the issue is
                // created. For example, MinLength 4 and MaxLength 2 becomes MaxLength 4.
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Range,
                    Description = node.ObjectName() + ": MaxLength cannot be smaller than MinLength.",
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            // Deferred action; nothing changes until a caller invokes the AutoFix.
                            Action = () =>
                            {
                                impl.MaxLength = node.MinLength;
                            },
                            Description = "Set MaxLength to MinLength",
                        },
                    },
                });
            }

            // check if maximum length is 'infinity' and the array is not fixed binary layout
            if (node.MaxLength == int.MaxValue && !node.HasFixedBinaryLayout)
            {
                // int.MaxValue serves as the 'infinity' marker. The two fixes are alternatives,
                // and either one removes the condition.
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Consistency,
                    Description = node.ObjectName() + ": Even with a variable length, a maximum length must be defined",
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix { Action = () => { impl.MaxLength = 1; }, Description = "Set MaxLength to one" },
                        new AutoFix { Action = () => { impl.HasFixedBinaryLayout = true; }, Description = "Set HasFixedBinaryLayout to true" }
                    },
                });
            }

            // A fixed binary layout needs MinLength equal to MaxLength. For example, MinLength 2
            // and MaxLength 8 with a fixed layout is reported.
            if (node.MaxLength != node.MinLength && node.HasFixedBinaryLayout)
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Consistency,
                    Description = node.ObjectName() + ": If MinLength and MaxLength have different values, HasFixedBinaryLayout must be disabled.",
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix { Action = () => { impl.HasFixedBinaryLayout = false; }, Description = "Set HasFixedBinaryLayout to false" }
                    },
                });
            }

            // check if the data type of the array items is valid
            var baseTypeValid = node.BaseType != null;
            // baseTypeValid stays true for every TypeTag not named in the switch below.
            if (baseTypeValid)
            {
                // Void, Array and Class element types are always rejected. A Union element type is
                // rejected only when the union itself has a fixed binary layout.
                switch (node.BaseType.DataType.TypeTag)
                {
                    case DataTypeType.Void:
                    case DataTypeType.Array:
                    case DataTypeType.Class:
                        baseTypeValid = false;
                        break;
                    case DataTypeType.Union:
                        // For example, a union element without a fixed layout is accepted, while a
                        // union element with a fixed layout is rejected.
                        baseTypeValid = !node.BaseType.DataType.HasFixedBinaryLayout;
                        break;
                }
            }

            // Also covers the case where BaseType is null, set at the declaration above.
            if (!baseTypeValid)
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Consistency,
                    Description = node.ObjectName() + ": invalid or missing base data type",
                    AffectedElements = new List<IFBModelObject> { node },
                });
                // Returning here keeps the following check from reading node.BaseType.DataType
                // when BaseType is null.
                return;
            }

            // A fixed-layout array can only hold elements whose own data type has a fixed layout.
            if (node.HasFixedBinaryLayout && !node.BaseType.DataType.HasFixedBinaryLayout)
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Consistency,
                    Description = node.ObjectName() + ": array with fixed binary layout cannot contain elements without fixed binary layout",
                    AffectedElements = new List<IFBModelObject> { node },
                });
            }
        }

        /// <summary>
        /// Checks that a single range is ordered. It reports a Warning rather than an Error, unlike
        /// the overlap checks elsewhere, which report Errors.
        /// </summary>
        public override void Visit(IDiscriminatorValueRange node)
        {
            var impl = node;

            // call base to decend to subnodes
            base.Visit(node);

            // check if lower bound is smaller than or equal to upper bound
            if (node.LowerBound > node.UpperBound)
            {
                // The fix copies LowerBound into UpperBound when invoked. For example, [7,3]
                // becomes [7,7].
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.Consistency,
                    Description = node.ObjectName() + ": LowerBound must be smaller than or equal to UpperBound",
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            Action = () =>
                            {
                                impl.UpperBound = node.LowerBound;
                            },
                            Description = "Set UpperBound = LowerBound",
                        },
                    },
                });
            }
        }

        /// <summary>
        /// Compares every pair of ranges in one list, each pair once, with idx2 starting after idx.
        /// It adds a single issue against mo and returns false at the first overlap it finds, and
        /// returns true when no pair overlaps, including for an empty list.
        /// </summary>
        private bool CheckDiscriminatorValueRanges(string nodeName, IEditableList<IDiscriminatorValueRange> ranges, IFBModelObject mo)
        {
            // check if ranges are disjoint from each other
            for (uint idx = 0; idx < ranges.Size; ++idx)
            {
                IDiscriminatorValueRange range1 = ranges.GetElement(idx);
                for (uint idx2 = idx + 1; idx2 < ranges.Size; ++idx2)
                {
                    IDiscriminatorValueRange range2 = ranges.GetElement(idx2);
                    // Inclusive interval test. [0,5] and [5,9] overlap because 0 <= 9 and 5 <= 5;
                    // [0,4] and [5,9] do not, because 5 <= 4 fails.
                    if (range1.LowerBound <= range2.UpperBound && range2.LowerBound <= range1.UpperBound)
                    {
                        this.issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.Consistency,
                            Description = nodeName + ": discriminator value ranges must not overlap",
                            AffectedElements = new List<IFBModelObject> { mo },
                        });
                        // Stops after the first overlap, so at most one overlap issue is reported
                        // per list.
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks run in order: parent, data type, optional flag, union discriminator requirements,
        /// range placement, overlap across union fields, then the deprecated IsProperty flag. An
        /// early return skips every later check, including the IsProperty warning.
        /// </summary>
        public override void Visit(IDataTypeField node)
        {
            var impl = node;

            // Descends to subnodes before validating the field itself.
            base.Visit(node);

            // Later checks read node.Parent, so a field without a parent is reported and not
            // checked further.
            if (node.Parent == null)
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Reference,
                    Description = node.ObjectName() + ": fields must have their parent set",
                    AffectedElements = new List<IFBModelObject> { node },
                });
                // Stops here because node.Parent is dereferenced below.
                return;
            }

            // Later checks read node.DataType.DataType, so a missing data type ends validation of
            // this field.
            if (node.DataType == null)
            {
                // The factory is captured now and used only when the fix runs.
                var pdtf = this.library.PredefinedDataTypeFactory;
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Uninitialized,
                    Description = node.ObjectName() + ": DataType must be set.",
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            // Builds a void data type and wraps it in a new semantic data type,
                            // because a field's DataType holds a wrapper whose inner DataType is
                            // the actual type.
                            Action = () =>
                            {
                                var voidDataType = pdtf.GetVoidDataType();
                                var semanticDataType = GeneralApiModelFactory.CreateSemanticDataType();
                                semanticDataType.DataType = voidDataType;
                                impl.DataType = semanticDataType;
                            },
                            Description = "Set DataType to void"
                        },
                    },
                });
                // Stops here because node.DataType is dereferenced below.
                return;
            }

            // Optional fields are reported when the parent has a fixed layout or is an
            // assembly-interface class. The first condition takes precedence, so only one message
            // is produced.
            if (node.IsOptional)
            {
                var issue = false;
                var msg = "";

                if (node.Parent.HasFixedBinaryLayout)
                {
                    issue = true;
                    msg = node.ObjectName() + ": data type with fixed binary layout cannot have optional members";
                }
                else if (node.Parent.TypeTag == DataTypeType.Class && ((IClass)node.Parent).Type == ClassType.AssemblyInterface)
                {
                    issue = true;
                    msg = node.ObjectName() + ": data type of kind class/interface cannot have optional members";
                }

                if (issue)
                {
                    // Both cases share one warning whose fix clears IsOptional.
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.Consistency,
                        AffectedElements = new List<IFBModelObject> { node },
                        Description = msg,
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix { Action = () => { impl.IsOptional = false; }, Description = "Set IsOptional to false" }
                        }
                    });
                }
            }

            // A fixed-layout union field needs a discriminator. Without one, the remaining
            // discriminator and range checks are skipped.
            if (node.DataType.DataType.TypeTag == DataTypeType.Union && node.DataType.DataType.HasFixedBinaryLayout &&
                node.Discriminator == null)
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.Uninitialized,
                    Description = node.ObjectName() + ": fields which are unions with fixed binary layout need a discriminator",
                    AffectedElements = new List<IFBModelObject> { node },
                });
                return;
            }

            // A discriminator on a non-union field gets a warning with a removal fix. The else
            // branch below validates the discriminator type only for union fields.
            if (node.Discriminator != null && node.DataType.DataType.TypeTag != DataTypeType.Union)
            {
                this.issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.Consistency,
                    Description = node.ObjectName() + ": only unions can have discriminators",
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix { Action = () => { impl.Discriminator = null; }, Description = "Remove discriminator" }
                    },
                });
            }
            else if (node.Discriminator != null)
            {
                // The || short-circuits, so the cast to IIntegerDataType happens only when TypeTag
                // is Integer. Any signed integer or non-integer type is reported.
                if (node.Discriminator.DataType.DataType.TypeTag != DataTypeType.Integer
                    || ((IIntegerDataType)node.Discriminator.DataType.DataType).IsSigned)
                {
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.Consistency,
                        Description = node.ObjectName() + ": discriminator data type must be an unsigned integer",
                        AffectedElements = new List<IFBModelObject> { node },
                    });
                }
            }

            // Ranges on a field are allowed only when the field's parent is a union. Otherwise
            // they are checked for overlap within this field.
            if (node.DiscriminatorValueRanges != null && node.DiscriminatorValueRanges.Size > 0)
            {
                if (node.Parent.TypeTag != DataTypeType.Union)
                {
                    // Captures the list itself, so the fix clears that list when invoked.
                    var ranges = node.DiscriminatorValueRanges;
                    this.issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.Consistency,
                        Description = node.ObjectName() + ": discriminator values are only allowed for union fields",
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix { Action = () => { ranges.Clear(); }, Description = "Remove discriminator values" }
                        },
                    });
                }
                else if (!this.CheckDiscriminatorValueRanges(node.ObjectName(), node.DiscriminatorValueRanges, node))
                {
                    // An overlap within this field's own ranges ends validation of the field.
                    return;
                }
            }

            // if union with discriminator - check if field ranges of different fields in the same union are disjoint from each other
            if (node.Discriminator != null && node.DataType.DataType.TypeTag == DataTypeType.Union)
            {
                // When this field's type is a union with a discriminator, every field of that
                // union must have ranges, and ranges of different fields must not overlap.
                var composite = (ICompositeDataType)node.DataType.DataType;
                for (uint i = 0; i< composite.Fields.Size; ++i)
                {
                    var f1 = composite.Fields.GetElement(i);
                    // Reports the first union field without ranges and stops.
                    if (f1.DiscriminatorValueRanges == null
                        || f1.DiscriminatorValueRanges.Size == 0)
                    {
                        this.issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.Consistency,
                            Description = node.ObjectName() + ": all fields in a union with a discriminator must have discriminator values set",
                            AffectedElements = new List<IFBModelObject> { node, f1 },
                        });
                        return;
                    }

                    // j starts after i, so each pair of fields is compared once.
                    for (var j = i + 1; j < composite.Fields.Size; ++j)
                    {
                        var f2 = composite.Fields.GetElement(j);
                        // Compares every range of f1 with every range of f2 using the same
                        // inclusive test as CheckDiscriminatorValueRanges.
                        foreach (var r1 in f1.DiscriminatorValueRanges)
                        {
                            foreach (var r2 in f2.DiscriminatorValueRanges)
                            {
                                if (r1.LowerBound <= r2.UpperBound && r2.LowerBound <= r1.UpperBound)
                                {
                                    this.issues.Add(new ValidationIssue
                                    {
                                        Severity = SeverityLevel.Error,
                                        Type = IssueType.Consistency,
                                        Description = node.ObjectName() + ": discriminator value ranges of different fields in the same union must not overlap",
                                        AffectedElements = new List<IFBModelObject> { node, f1, f2 },
                                    });
                                    // Only the first overlap between fields is reported.
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // check the usage of the IsProperty attribute
            // -------------------------
            if (node.IsProperty)
            {
                // Any field with IsProperty set gets a warning; the fix writes through node rather
                // than impl, which refer to the same object.
                this.issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.Consistency,
                    Description = node.ObjectName() + ": IsProperty attribute is deprecated and its value is ignored.",
                    AffectedElements = new List<IFBModelObject> { node },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            Action = () => { node.IsProperty = false; },
                            Description = "Set IsProperty value to false",
                        },
                    },
                });
            }
        }
    }
}
