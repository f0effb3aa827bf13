/*
 * Checks map data types, encodings, numeric properties and semantic data types, and adds a
 * ValidationIssue to the visitor's issues list for each problem it finds. Each Visit override
 * calls the base visit first and then inspects the node's own fields. Some issues carry AutoFix
 * actions; these are lambdas that change the node only when someone invokes them later. Both
 * encoding-collection visits use CheckEncodingOverlaps to find overlapping bound ranges, and the
 * semantic data type visit ends by passing its bit field elements to CheckBitFieldElements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
  internal sealed partial class ValidationVisitor : LibraryVisitor
  {
    public override void Visit(IMapDataType node)
    {
      base.Visit(node);
      // The null checks short-circuit from left to right, so a DataType is read only after its
      // KeyType or ValueType is known to be non-null; an incomplete map gets this single error and
      // skips the key and value kind checks below.
      if ((node.KeyType == null) || (node.ValueType == null) || (node.KeyType.DataType == null) || (node.ValueType.DataType == null))
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Error,
          Type = IssueType.Completeness,
          Description = string.Format("{0}: Map type is incomplete", node.ObjectName()),
          AffectedElements = new List<IFBModelObject> { node },
          AutoFixes = new List<IAutoFix>()
        });
      }
      else if (!(node.KeyType.DataType is ISimpleDataType))
      {
        // Any key data type that does not implement ISimpleDataType is rejected here, whatever its
        // TypeTag.
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Error,
          Type = IssueType.Completeness,
          Description = string.Format("{0}: Map key type must be numeric or string", node.ObjectName()),
          AffectedElements = new List<IFBModelObject> { node },
          AutoFixes = new List<IAutoFix>()
        });
      }
      else
      {
        // Only the four composite tags listed below produce an error; every other tag matches no
        // case and the value type is accepted.
        switch (node.ValueType.DataType.TypeTag)
        {
          case DataTypeType.PIMapData:
          case DataTypeType.PIStructData:
          case DataTypeType.PISemanticData:
          case DataTypeType.PIArrayData:
            issues.Add(new ValidationIssue
            {
              Severity = SeverityLevel.Error,
              Type = IssueType.Completeness,
              Description = string.Format("{0}: Value type {1} is not allowed for maps", node.ObjectName(), node.ValueType.DataType.TypeTag),
              AffectedElements = new List<IFBModelObject> { node },
              AutoFixes = new List<IAutoFix>()
            });
            break;
        }
      }
      // This check runs whatever the type checks above found, so one map can get both a type error
      // and this warning. For example, initial 10 with maximum 4 gives a warning, and the fix sets
      // initial to 4.
      if (node.InitialCapacity > node.MaximumCapacity)
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Warning,
          Type = IssueType.InvalidValue,
          Description = node.ObjectName() + ": Initial capacity can't be larger than maximum capacity.",
          AffectedElements = new List<IFBModelObject> { node },
          AutoFixes = new List<IAutoFix>
        {
          new AutoFix
          {
            // The lambda captures node, so the fix reads MaximumCapacity when it is invoked, not
            // when the issue is created.
            Action = () => node.InitialCapacity = node.MaximumCapacity,
            Description = "Set initial capacity to maximum capacity."
          }
        }
        });
      }
    }

    /// <summary>
    /// Compares every pair i &lt; j, treating each encoding as a closed range. Ranges [a,b] and
    /// [c,d] overlap when a &lt;= d and c &lt;= b. For example, [0,5] and [5,9] overlap because
    /// they share 5, while [0,4] and [5,9] do not.
    /// </summary>
    private void CheckEncodingOverlaps<T>(IFBModelObject node, IEditableList<T> encodings)
        where T : IEncoding
    {
      for (uint i = 0; i < encodings.Size; i++)
      {
        for (uint j = (i + 1); j < encodings.Size; j++)
        {
          T x = encodings.GetElement(i);
          T y = encodings.GetElement(j);
          if (x.LowerBound.IsSmallerOrEqualThan(y.UpperBound) && y.LowerBound.IsSmallerOrEqualThan(x.UpperBound))
          {
            issues.Add(new ValidationIssue
            {
              Severity = SeverityLevel.Error,
              Type = IssueType.InvalidValue,
              Description = node.ObjectName() + ": Bounds of two encodings overlap.",
              AffectedElements = (new IFBModelObject[] { node, x, y }).ToList()
            });
            // Returning here reports only the first overlapping pair in a collection; any further
            // overlaps show up on a later validation run, once this one is resolved.
            return;
          }
        }
      }
    }
    /// <summary>
    /// The three branches exclude each other: non-numeric bounds, then mismatched bound types, then
    /// inverted order. Empty bounds count as numeric and pass the type checks, and the order check
    /// is skipped if either bound is empty.
    /// </summary>
    public override void Visit(IEncoding node)
    {
      base.Visit(node);

      if (!node.LowerBound.IsNumericOrEmpty() || !node.UpperBound.IsNumericOrEmpty())
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Error,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": LowerBound and UpperBound must be of numeric type.",
          AffectedElements = new List<IFBModelObject> { node }
        });
      }
      else if (node.LowerBound.ValueType != node.UpperBound.ValueType &&
          node.LowerBound.ValueType != VariantType.Empty && node.UpperBound.ValueType != VariantType.Empty)
      {
        // Reached only when both bounds are numeric, both are non-empty and their ValueTypes
        // differ, so an empty bound never triggers a type mismatch.
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Error,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": LowerBound does not match UpperBound in type.",
          AffectedElements = new List<IFBModelObject> { node }
        });
      }
      else if (node.LowerBound.ValueType != VariantType.Empty && node.UpperBound.ValueType != VariantType.Empty
          && node.UpperBound.IsSmallerThan(node.LowerBound))
      {
        // The fix collapses the range to a single value. For example, lower 7 and upper 3 become 7
        // and 7.
        IEncoding impl = node;
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Warning,
          Type = IssueType.InvalidValue,
          Description = node.ObjectName() + ": UpperBound cannot be below LowerBound.",
          AffectedElements = new List<IFBModelObject> { node },
          AutoFixes = new List<IAutoFix>() {
            new AutoFix()
            {
              Action = () => impl.UpperBound = node.LowerBound,
              Description = "Set UpperBound to LowerBound"
            }
          }
        });
      }
    }
    /// <summary>
    /// The first TextualValue check finds a missing value; the identifier check runs only if that
    /// passes. DisplayValue is checked on its own, so one node can report two issues.
    /// </summary>
    public override void Visit(ITextualEncoding node)
    {
      base.Visit(node);

      if (string.IsNullOrWhiteSpace(node.TextualValue))
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Error,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": TextualValue must be set.",
          AffectedElements = new List<IFBModelObject> { node }
        });
      }
      else if (!node.TextualValue.IsValidIdentifier())
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Error,
          Type = IssueType.Name,
          Description = node.ObjectName() + ": Name is not a valid C# or CAPL identifier",
          AffectedElements = new List<IFBModelObject> { node }
        });
      }
      if (string.IsNullOrWhiteSpace(node.DisplayValue))
      {
        ITextualEncoding impl = node;
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Error,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": DisplayValue must be set.",
          AffectedElements = new List<IFBModelObject> { node },
          AutoFixes = new List<IAutoFix>() {
            new AutoFix() {
              // The fix copies whatever TextualValue holds when it runs, so it yields a non-blank
              // DisplayValue only once TextualValue is set.
              Action = () => impl.DisplayValue = node.TextualValue,
              Description = "Set DisplayValue to TextualValue"
            }
          }
        });
      }
    }
    public override void Visit(ITextualEncodings node)
    {
      base.Visit(node);
      // Groups the encodings by TextualValue using default string equality, which is
      // case-sensitive. For example, "On", "On" and "Off" give a single duplicate group, "On". The
      // query is lazy, so Count() and the foreach below each run the grouping again.
      var duplicates =
          from s in node.Encodings
          group s by s.TextualValue into g
          where g.Count() > 1
          select g;
      if (duplicates.Count() > 0)
      {
        foreach (var element in duplicates)
        {
          // One issue is added per distinct duplicated value, not per duplicate element, and only
          // the collection node is listed as affected.
          String key = element.Key;
          issues.Add(new ValidationIssue
          {
            Severity = SeverityLevel.Error,
            Type = IssueType.Name,
            Description = node.ObjectName() + ": TextualValue " + key + " is not a unique identifier",
            AffectedElements = new IFBModelObject[] { node }.ToList()
          });
        }
      }
      // The overlap check runs whether or not duplicates were found.
      this.CheckEncodingOverlaps(node, node.Encodings);
    }
    public override void Visit(ILinearEncoding node)
    {
      base.Visit(node);

      // This is an exact equality test, so a very small but non-zero factor passes, while -0.0
      // compares equal to 0.0 and is flagged.
      if (node.Factor == 0.0)
      {
        ILinearEncoding impl = node;
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Warning,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": Factor cannot be zero.",
          AffectedElements = new List<IFBModelObject> { node },
          AutoFixes = new List<IAutoFix>() {
            new AutoFix() {
              // The fix uses 1.0 because it is the multiplier that leaves a value unchanged.
              Action = () => impl.Factor = 1.0 ,
              Description = "Set Factor to one"
            }
          }
        });
      }
    }
    public override void Visit(ILinearEncodings node)
    {
      base.Visit(node);
      // Linear encodings in one collection follow the same no-overlap rule as textual encodings.
      this.CheckEncodingOverlaps(node, node.Encodings);
    }

    public override void Visit(INumericProperties node)
    {
      base.Visit(node);
      // This first check lets empty values through, while the block below needs both values to be
      // truly numeric. An empty MinValue or MaxValue therefore skips the type and order checks.
      if (!node.MinValue.IsNumericOrEmpty() || !node.MaxValue.IsNumericOrEmpty())
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Warning,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": MinValue and MaxValue must be of numeric type.",
          AffectedElements = new List<IFBModelObject> { node }
        });
      }
      if (node.MinValue.IsNumeric() && node.MaxValue.IsNumeric())
      {
        // The type mismatch warning and the order error below are independent, so both can be
        // reported for the same node.
        if (node.MinValue.ValueType != node.MaxValue.ValueType)
        {
          issues.Add(new ValidationIssue
          {
            Severity = SeverityLevel.Warning,
            Type = IssueType.Completeness,
            Description = node.ObjectName() + ": MinValue does not match MaxValue in type.",
            AffectedElements = new List<IFBModelObject> { node }
          });
        }
        if (node.MaxValue.IsSmallerThan(node.MinValue))
        {
          INumericProperties impl = node;
          issues.Add(new ValidationIssue
          {
            Severity = SeverityLevel.Error,
            Type = IssueType.Completeness,
            Description = node.ObjectName() + ": MaxValue cannot be below MinValue.",
            AffectedElements = new List<IFBModelObject> { node },
            AutoFixes = new List<IAutoFix> {
              new AutoFix()
              {
                // The two fixes are alternatives, and each collapses the range to one of the two
                // values. For example, min 10 and max 2 become 10 and 10 with the first fix, or 2
                // and 2 with the second.
                Action = () => impl.MaxValue = node.MinValue,
                Description = "Set MaxValue to MinValue"
              },
              new AutoFix()
              {
                Action = () => impl.MinValue = node.MaxValue,
                Description = "Set MinValue to MaxValue"
              }
            }
          });
        }
      }
    }

    public override void Visit(ISemanticDataType node)
    {
      base.Visit(node);
      // Every check in this method is a separate if, so one node can collect several issues at
      // once.
      if (node.DataType == null)
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Error,
          Type = IssueType.DataType,
          Description = node.ObjectName() + ": DataType not specified.",
          AffectedElements = new List<IFBModelObject> { node }
        });
      }
      // Requires DataType to be non-null so that a missing type is reported once above and not
      // again here.
      if (node.NumericProperties != null && node.DataType != null && !node.DataType.IsNumeric())
      {
        ISemanticDataType impl = node;
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Error,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": NumericProperties can only be defined if DataType is numeric.",
          AffectedElements = new List<IFBModelObject> { node },
          AutoFixes = new List<IAutoFix>() {
            new AutoFix()
            {
              Action = () => impl.NumericProperties = null,
              Description = "Set NumericProperties to null"
            }
          }
        });
      }
      // The guard chain calls MatchesType only when both bounds are present, numeric and of the
      // same ValueType; mixed bound types are reported by the NumericProperties visit, not here.
      if (node.NumericProperties != null && node.PhysValueDataType != null && node.PhysValueDataType.IsNumeric() &&
          node.NumericProperties.MinValue != null && node.NumericProperties.MinValue.IsNumeric() &&
          node.NumericProperties.MaxValue != null && node.NumericProperties.MaxValue.IsNumeric() &&
          node.NumericProperties.MinValue.ValueType == node.NumericProperties.MaxValue.ValueType &&
          !node.PhysValueDataType.MatchesType(node.NumericProperties.MinValue.ValueType))
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Warning,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": DataType does not match NumericProperties' MinValue and MaxValue type.",
          AffectedElements = new List<IFBModelObject> { node, node.NumericProperties }
        });
      }
      // The warning applies only when a DataType exists and its tag is something other than
      // PIIntegerData; a null DataType skips it.
      if ((node.NumericProperties != null) && (node.NumericProperties.IsBoolean) && (node.DataType != null) && (node.DataType.TypeTag != DataTypeType.PIIntegerData))
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Warning,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": Only integer data types can have IsBoolean set to true.",
          AffectedElements = new List<IFBModelObject> { node, node.NumericProperties },
          AutoFixes = new List<IAutoFix> {
                new AutoFix {
                    Action = () => node.NumericProperties.IsBoolean = false,
                    Description = "Set IsBoolean to false"
                }}
        });
      }
      // Uses the same integer-only rule as IsBoolean. The fix clears the bit field list itself
      // rather than changing the data type.
      if ((node.NumericProperties != null) && (node.NumericProperties.BitFieldElements.Size > 0) && (node.DataType != null) && (node.DataType.TypeTag != DataTypeType.PIIntegerData))
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Warning,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": Only integer data types can have bit field elements.",
          AffectedElements = new List<IFBModelObject> { node, node.NumericProperties },
          AutoFixes = new List<IAutoFix> {
                new AutoFix {
                    Action = () => node.NumericProperties.BitFieldElements.Clear(),
                    Description = "Remove bit field elements"
                }}
        });
      }
      // The fix removes the encodings rather than supplying a raw data type.
      if ((node.RawValueDataType == null) && (node.NumericProperties != null) && (node.NumericProperties.RawToPhysEncodings != null))
      {
        issues.Add(new ValidationIssue
        {
          Severity = SeverityLevel.Warning,
          Type = IssueType.Completeness,
          Description = node.ObjectName() + ": data type has RawToPhysEncodings, but no RawValueDataType",
          AffectedElements = new List<IFBModelObject> { node, node.NumericProperties },
          AutoFixes = new List<IAutoFix> {
                new AutoFix {
                    Action = () => node.NumericProperties.RawToPhysEncodings = null,
                    Description = "Remove RawToPhysEncodings"
                }}
        });
      }
      if (node.NumericProperties != null)
      {
        // Runs whenever NumericProperties exists, even if the checks above already reported issues
        // for this node.
        CheckBitFieldElements(node, node.DataType, node.NumericProperties.BitFieldElements);
      }
    }
  } // ValidationVisitor
} // ZenraRo.FunctionBus.Persistency.Internal
