/*
 * Checks the bit field elements of a semantic data type against its implementation data type, and
 * adds a warning to the shared issues collection for each problem it finds. A non-integer
 * implementation type yields a single issue whose auto-fix clears the whole element list. For an
 * integer type, each element whose value falls outside the range set by the type's bit count and
 * signedness gets its own issue, whose auto-fix removes just that element. The fix lambdas capture
 * the live element list, so they change it only when they are invoked later.
 */
using System;
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        private void CheckBitFieldElements(ISemanticDataType node, IDataType implDataType, IEditableList<IBitFieldElement> elements)
        {
            // An empty list raises no issue, even when the implementation type is not an integer.
            if (elements.Size == 0)
            {
                return;
            }
            
            if (implDataType.TypeTag != DataTypeType.INTEGER)
            {
                issues.Add(new ValidationIssue()
                {
                    Severity = SeverityLevel.WARNING,
                    Type = IssueType.INVALID_ELEMENT_CONTENT,
                    Description = node.ObjectName() + ": bit fields can only be defined for integer data types",
                    AffectedElements = new List<IFBModelObject> { node, node.NumericProperties },
                    AutoFixes = new List<IAutoFix>()
                    {
                        new AutoFix()
                        {
                            // Clearing the list removes every element at once, since none of them
                            // is valid for a non-integer type.
                            Action = () =>
                                {
                                    elements.Clear();
                                },
                            Description = "Remove bit field elements"
                        }
                    }
                });

                // Returning here skips the range checks, which would otherwise cast a non-integer
                // type below.
                return;
            }

            // The cast depends on the INTEGER type tag check above.
            IIntegerDataType type = (IIntegerDataType)implDataType;
            if (type.IsSigned)
            {
                // For BitCount 8 this gives min = -(1 << 7) = -128 and max = 127. At 64 bits the
                // code uses the long limits directly, because shifting 1 by 63 already reaches the
                // sign bit of a long.
                long min = type.BitCount == 64 ? long.MinValue : -((long)1 << ((int)type.BitCount - 1));
                long max = type.BitCount == 64 ? long.MaxValue : ((long)1 << ((int)type.BitCount - 1)) - 1;

                foreach (IBitFieldElement element in elements)
                {
                    // Value is unsigned and holds the two's-complement bit pattern, so both checks
                    // compare the value cast to long; a pattern such as 0xFFFF...FF gives -1,
                    // which is within min and max.
                    if ((long)element.Value > max || (long)element.Value < min)
                    {
                        issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.WARNING,
                            Type = IssueType.OUT_OF_RANGE_PROPERTY,
                            Description = node.ObjectName() + ": value of bit field element '" + element.DisplayValue + "' is out of range",
                            AffectedElements = new List<IFBModelObject> { node, node.NumericProperties },
                            AutoFixes = new List<IAutoFix>()
                            {
                                new AutoFix()
                                {
                                    Action = () =>
                                    {
                                        // The foreach variable is scoped to each iteration in C#,
                                        // so every fix removes the element it was created for.
                                        elements.RemoveElement(element);
                                    },
                                    Description = "Remove the element"
                                }
                            }
                        });
                    }
                }
            }
            else
            {
                // A 64-bit unsigned type can hold every ulong value, so no element is checked in
                // that case.
                if (type.BitCount < 64)
                {
                    // For BitCount 4, max = (1 << 4) - 1 = 15, so a value of 16 is reported.
                    ulong max = ((ulong)1 << (int)type.BitCount) - 1;

                    foreach (IBitFieldElement element in elements)
                    {
                        if (element.Value > max)
                        {
                            issues.Add(new ValidationIssue()
                            {
                                Severity = SeverityLevel.WARNING,
                                Type = IssueType.OUT_OF_RANGE_PROPERTY,
                                Description = node.ObjectName() + ": value of bit field element '" + element.DisplayValue + "' is out of range",
                                AffectedElements = new List<IFBModelObject> { node, node.NumericProperties },
                                AutoFixes = new List<IAutoFix>()
                                {
                                    new AutoFix()
                                    {
                                        Action = () =>
                                        {
                                            elements.RemoveElement(element);
                                        },
                                        Description = "Remove the element"
                                    }
                                }
                            });
                        }
                    }
                }
            }
        }
    }
}
