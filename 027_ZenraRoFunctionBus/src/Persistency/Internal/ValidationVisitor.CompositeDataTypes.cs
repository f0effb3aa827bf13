/*
 * Validates composite data types, plus separate union and struct overloads, and records each
 * problem in the shared issues list as a ValidationIssue, often with an auto-fix lambda that can
 * repair the model later. The composite check verifies field parents and unique names. For fixed
 * binary layouts it then totals the field bit lengths, reconciles them with the stored bit and
 * byte counts, and compares byte orders. Unlike the other checks, it also writes into the model,
 * filling zero counts from the computed sizes while validating. The union and struct overloads
 * each call the base visit first and then check which field data types they allow.
 */
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        /// <summary>
        /// Nothing here invokes the auto-fix actions; they are stored in the issues, so each lambda
        /// captures the node and field values it will need when it runs.
        /// </summary>
        public override void Visit(Editing.ICompositeDataType node)
        {
            base.Visit(node);
            foreach (IDataTypeField field in node.Fields)
            {
                IDataTypeField impl = field;
                // A field is expected to point back at the composite that lists it; the fix
                // reassigns Parent, with impl holding this iteration's field for the lambda.
                if (impl.Parent != node)
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.SevereError,
                        Type = IssueType.ErrorInModel,
                        Description = string.Format("{0}: The Parent of a field of composite data type must be the containing composite data type", node.ObjectName()),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix> { new AutoFix() { Action = () => impl.Parent = node, Description = "Set Parent to refer to the containing composite data type object." } },
                    });
                }
            }

            // Fields with a null Name are left out of the grouping, so they are never reported as
            // duplicates of each other.
            var fieldsByName = from x in node.Fields
                               where x.Name != null
                               group x by x.Name into g
                               select g;
            foreach (var group in fieldsByName)
            {
                var key = group.Key;
                var count = group.Count();
                // For example, three fields named "x" give count 3 and one issue, which lists only
                // the composite as affected, not the individual fields.
                if (count > 1)
                {
                    // The group is copied into a list now, so the fix still knows which fields
                    // were duplicates when it runs later.
                    List<IDataTypeField> fields = new List<IDataTypeField>();
                    fields.AddRange(group.ToList());
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.SevereError,
                        Type = IssueType.ErrorInModel,
                        Description = string.Format("{0}: The communication object contains {2} fields with the same name '{1}'.", node.ObjectName(), key, count),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix()
                            {
                                Action = () =>
                                {
                                    // Starts at 1, so the first field of each duplicate group, in
                                    // Fields order, is kept and the other count - 1 are removed.
                                    for (var i = 1; i < count; i++)
                                    {
                                        node.Fields.RemoveElement(fields[i]);
                                    }
                                },
                                Description = "Removing duplicate fields."
                            }
                        }
                    });
                }
            }

            // The size and byte-order checks apply only to fixed-layout composites; other
            // composites get just the parent and name checks above.
            if (node.HasFixedBinaryLayout)
            {
                // Both totals are computed from the fields and may then be replaced by the stored
                // counts below, so later checks see whichever value wins.
                uint bitCount = 0u;
                uint rawBitCount = 0u;
                foreach (IDataTypeField field in node.Fields)
                {
                    // A field whose type lacks a fixed layout is reported and adds no bits to
                    // either total; a field with no DataType is skipped without an issue.
                    if ((field.DataType != null) && !field.DataType.DataType.HasFixedBinaryLayout)
                    {
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.RecoverableError,
                            Type = IssueType.ErrorInModel,
                            Description = string.Format("{0}: struct with fixed binary layout cannot contain field {1} without fixed binary layout", node.ObjectName(), field.Name),
                            AffectedElements = new List<IFBModelObject> { node },
                        });
                    }
                    else if (field.DataType != null)
                    {
                        // Union members overlap, so the size is the largest member: members of 8
                        // and 32 bits give bitCount 32.
                        if (node.TypeTag == DataTypeType.Union)
                        {
                            bitCount = System.Math.Max(bitCount, field.DataType.GetImplBitLength());
                            rawBitCount = System.Math.Max(rawBitCount, field.DataType.GetRawBitLength());
                        }
                        else
                        {
                            // Struct members follow each other, so each adds its relative offset
                            // plus its length: fields (offset 0, 8 bits) and (offset 4, 16 bits)
                            // give 0+8+4+16 = 28.
                            bitCount += field.RelativeBitOffset + field.DataType.GetImplBitLength();
                            rawBitCount += field.RelativeBitOffset + field.DataType.GetRawBitLength();
                        }
                    }
                }

                // A stored bit count of zero means unset. A nonzero count smaller than the fields
                // need is a severe error; bitCount keeps the computed value, which is what the fix
                // would write.
                if ((node.Bitcount != 0) && (node.Bitcount < bitCount))
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.SevereError,
                        Type = IssueType.ErrorInModel,
                        Description = string.Format("{0}: The bit count is not large enough for all fields.", node.ObjectName()),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix() { Action = () => node.Bitcount = bitCount, Description = "Setting bit count to " + bitCount }
                        }
                    });
                }
                else if (node.Bitcount != 0u)
                {
                    // A large enough stored count replaces the computed one, so the byte-count
                    // check below measures against it.
                    bitCount = node.Bitcount;
                }
                else if ((node.Bytecount != 0u) && (node.Bytecount >= ((bitCount + 7u) / 8u)))
                {
                    // Reached when Bitcount is zero and the stored Bytecount holds all fields:
                    // Bytecount 4 with bitCount 28 sets Bitcount to 32, while the local bitCount
                    // stays 28.
                    node.Bitcount = node.Bytecount * 8u;
                }
                else
                {
                    // With neither stored count usable, the computed total becomes the stored bit
                    // count, for example 28.
                    node.Bitcount = bitCount;
                }

                // (bitCount + 7) / 8 rounds up to whole bytes: 28 bits need 4 bytes, 15 bits need
                // 2, 0 bits need 0.
                if ((node.Bytecount != 0) && (node.Bytecount < ((bitCount + 7u) / 8u)))
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.SevereError,
                        Type = IssueType.ErrorInModel,
                        Description = string.Format("{0}: The byte count is not large enough for all fields.", node.ObjectName()),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix> { new AutoFix() { Action = () => node.Bytecount = (bitCount + 7u) / 8u, Description = "Setting byte count to " + ((bitCount + 7u) / 8u) } }
                    });
                }
                else if (node.Bytecount == 0u)
                {
                    // Fills an unset byte count from bitCount, so 28 bits store Bytecount 4.
                    node.Bytecount = (bitCount + 7u) / 8u;
                }
                else if (node.Bitcount == 0u)
                {
                    node.Bitcount = node.Bytecount * 8u;
                }

                // The raw counts go through the same reconciliation using rawBitCount, which was
                // summed from GetRawBitLength rather than GetImplBitLength, so raw and
                // implementation sizes can differ.
                if ((node.RawBitcount != 0) && (node.RawBitcount < rawBitCount))
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.SevereError,
                        Type = IssueType.ErrorInModel,
                        Description = string.Format("{0}: The raw bit count is not large enough for all fields.", node.ObjectName()),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix> { new AutoFix() { Action = () => node.RawBitcount = rawBitCount, Description = "Setting raw bit count to " + rawBitCount } }
                    });
                }
                else if (node.RawBitcount != 0u)
                {
                    rawBitCount = node.RawBitcount;
                }
                else if ((node.RawBytecount != 0) && (node.RawBytecount >= ((rawBitCount + 7u) / 8u)))
                {
                    node.RawBitcount = node.RawBytecount * 8u;
                }
                else
                {
                    node.RawBitcount = rawBitCount;
                }

                // Raw bits round up to bytes the same way, for example 9 raw bits need 2 raw
                // bytes.
                if ((node.RawBytecount != 0) && (node.RawBytecount < ((rawBitCount + 7u) / 8u)))
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.SevereError,
                        Type = IssueType.ErrorInModel,
                        Description = string.Format("{0}: The raw byte count is not large enough for all fields.", node.ObjectName()),
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix> { new AutoFix() { Action = () => node.RawBytecount = (rawBitCount + 7u) / 8u, Description = "Setting raw byte count to " + ((rawBitCount + 7u) / 8u) } }
                    });
                }
                else if (node.RawBytecount == 0u)
                {
                    // Fills an unset raw byte count from the raw bit total.
                    node.RawBytecount = (rawBitCount + 7u) / 8u;
                }
                else if (node.RawBitcount == 0u)
                {
                    node.RawBitcount = node.RawBytecount * 8u;
                }

                // The first field with a data type gives the reference byte order, and every later
                // field is compared with it.
                var firstField = node.Fields.ToEnumerable<IDataTypeField>().FirstOrDefault(f => (f != null) && (f.DataType != null));
                // A composite with no typed field has no reference order, so the byte-order check
                // is skipped.
                if (firstField != null)
                {
                    var hasMotorolaByteOrder = firstField.DataType.DataType.HasMotorolaByteOrder;
                    // When the first field has no raw value type, its main byte order also serves
                    // as the raw reference.
                    var rawHasMotorolaByteOrder = (firstField.DataType.RawValueDataType != null) ? firstField.DataType.RawValueDataType.HasMotorolaByteOrder : hasMotorolaByteOrder;
                    // Index 0 is not compared. A later field whose raw value type is null is
                    // compared only on its main byte order.
                    for (uint i = 1u; i < node.Fields.Size; i++)
                    {
                        IDataTypeField field2 = node.Fields.GetElement(i);
                        if ((field2.DataType != null) && ((field2.DataType.DataType.HasMotorolaByteOrder != hasMotorolaByteOrder) || ((field2.DataType.RawValueDataType != null) && (field2.DataType.RawValueDataType.HasMotorolaByteOrder != rawHasMotorolaByteOrder))))
                        {
                            // This issue carries an empty auto-fix list, so the byte order has to
                            // be changed by hand.
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.RecoverableError,
                                Type = IssueType.ErrorInModel,
                                Description = string.Format("{0}: All fields must have the same byte order; field {1} is invalid", node.ObjectName(), field2.Name),
                                AffectedElements = new List<IFBModelObject> { node },
                                AutoFixes = new List<IAutoFix>()
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks which field types a union may hold, after the base visit has run.
        /// </summary>
        public override void Visit(IUnionDataType node)
        {
            base.Visit(node);
            // The fix for nested non-fixed composites turns off the union's own fixed layout
            // instead of changing the fields.
            if (node.HasFixedBinaryLayout && ((node.Fields != null)))
            {
                // Only fields whose type is a composite without a fixed layout are matched. The
                // deferred query is re-evaluated by each Count call, once for the test and once
                // for the message.
                var nonFixedLayoutFields = node.Fields.ToEnumerable<IDataTypeField>().Where(f => ((f != null) && ((f.DataType != null) && ((f.DataType.DataType != null) && ((f.DataType.DataType is ICompositeDataType) && (f.DataType.DataType.HasFixedBinaryLayout == false))))));
                if (nonFixedLayoutFields.Count<IDataTypeField>() > 0)
                {
                    var impl = node;
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.SevereError,
                        Type = IssueType.ErrorInModel,
                        Description = node.ObjectName() + ": A union which does have a fixed binary layout cannot contain fields without a fixed binary layout, but " + nonFixedLayoutFields.Count<IDataTypeField>() + " were found.",
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix> { new AutoFix() { Action = () => impl.HasFixedBinaryLayout = false, Description = "Set this union's HasFixedBinaryLayout to false" } }
                    });
                }
            }

            foreach (IDataTypeField field in node.Fields)
            {
                // Type tags not listed in the switch keep the default of true.
                bool fieldTypeAllowed = true;
                // A field with no DataType or no inner DataType is treated as Undefined and so
                // rejected.
                switch (((field.DataType != null) && (field.DataType.DataType != null)) ? field.DataType.DataType.TypeTag : DataTypeType.Undefined)
                {
                    case DataTypeType.Undefined:
                    case DataTypeType.Predefined:
                    case DataTypeType.CommunicationObject:
                        // Undefined, predefined and communication-object types are not accepted as
                        // union members.
                        fieldTypeAllowed = false;
                        break;
                    case DataTypeType.Union:
                        // A nested union is accepted only when it has no fixed binary layout.
                        fieldTypeAllowed = !field.DataType.DataType.HasFixedBinaryLayout;
                        break;
                }
                if (!fieldTypeAllowed)
                {
                    // The fix removes the field from the union's field collection; both the union
                    // and the field are listed as affected.
                    var impl = node.Fields;
                    IDataTypeField invalidField = field;
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.SevereError,
                        Type = IssueType.ErrorInModel,
                        Description = node.ObjectName() + ": invalid data type for field " + field.Name,
                        AffectedElements = new List<IFBModelObject> { node, field },
                        AutoFixes = new List<IAutoFix> { new AutoFix() { Action = () => impl.RemoveElement(invalidField), Description = "Remove the invalid field" } }
                    });
                }
            }
        }

        /// <summary>
        /// Mirrors the union checks, except that a nested union without a fixed layout passes
        /// freely, while one with a fixed layout needs a valid discriminator.
        /// </summary>
        public override void Visit(IStructDataType node)
        {
            base.Visit(node);
            // As for unions, the fix clears the struct's own HasFixedBinaryLayout rather than
            // touching the nested composites.
            if (node.HasFixedBinaryLayout && ((node.Fields != null)))
            {
                var nonFixedLayoutFields = node.Fields.ToEnumerable<IDataTypeField>().Where(f => ((f != null) && ((f.DataType != null) && ((f.DataType.DataType != null) && ((f.DataType.DataType is ICompositeDataType) && (f.DataType.DataType.HasFixedBinaryLayout == false))))));
                if (nonFixedLayoutFields.Count<IDataTypeField>() > 0)
                {
                    var impl = node;
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.SevereError,
                        Type = IssueType.ErrorInModel,
                        Description = node.ObjectName() + ": A struct which does have a fixed binary layout cannot contain fields without a fixed binary layout, but " + nonFixedLayoutFields.Count<IDataTypeField>() + " were found.",
                        AffectedElements = new List<IFBModelObject> { node },
                        AutoFixes = new List<IAutoFix> { new AutoFix() { Action = () => impl.HasFixedBinaryLayout = false, Description = "Set this struct's HasFixedBinaryLayout to false" } }
                    });
                }
            }

            foreach (IDataTypeField field in node.Fields)
            {
                IDataTypeField fieldImpl = field;
                // A missing DataType maps to Undefined, which falls into the rejected cases below.
                switch (((field.DataType != null) && (field.DataType.DataType != null)) ? field.DataType.DataType.TypeTag : DataTypeType.Undefined)
                {
                    // These field types are rejected with a fix that removes the field from the
                    // struct.
                    case DataTypeType.Undefined:
                    case DataTypeType.Predefined:
                    case DataTypeType.CommunicationObject:
                        var impl = node.Fields;
                        issues.Add(new ValidationIssue
                        {
                            Severity = SeverityLevel.SevereError,
                            Type = IssueType.ErrorInModel,
                            Description = node.ObjectName() + ": invalid data type for field " + field.Name,
                            AffectedElements = new List<IFBModelObject> { node, field },
                            AutoFixes = new List<IAutoFix> { new AutoFix() { Action = () => impl.RemoveElement(fieldImpl), Description = "Remove the invalid field" } }
                        });
                        break;
                    case DataTypeType.Union:
                        // A fixed-layout union field needs a Discriminator that exists, has this
                        // same struct as Parent, and has an enumeration type; failing any one of
                        // these raises the issue.
                        if (((field.DataType.DataType != null) && field.DataType.DataType.HasFixedBinaryLayout) && ((field.Discriminator == null) || ((field.Discriminator.Parent != node) || ((field.Discriminator.DataType.DataType == null) || (field.Discriminator.DataType.DataType.TypeTag != DataTypeType.Enumeration)))))
                        {
                            // The fix removes the union field itself, not the discriminator, with
                            // fieldImpl holding the field for the lambda.
                            issues.Add(new ValidationIssue
                            {
                                Severity = SeverityLevel.SevereError,
                                Type = IssueType.ErrorInModel,
                                Description = node.ObjectName() + ": field " + field.Name + "is a union with fixed binary layout, but doesn't have a valid discriminator",
                                AffectedElements = new List<IFBModelObject> { node, field },
                                AutoFixes = new List<IAutoFix> { new AutoFix() { Action = () => node.Fields.RemoveElement(fieldImpl), Description = "Remove the invalid field" } }
                            });
                        }
                        break;
                }
            }
        }
    }
}
