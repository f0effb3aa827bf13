/*
 * Repairs a loaded function-bus model in place, one model element type at a time, through
 * `ValidationVisitor` overrides. Each override checks one kind of node for inconsistent or
 * out-of-range settings and rewrites them, wrapping every edit in `EditorHelper.WithConsew`.
 * Afterwards it calls `base.Visit` so the normal traversal continues. Most overrides use a
 * `foreach` over `AsIzm(node)` that ends in `break`, so their fixes run at most once, on the first
 * item yielded, and not at all if nothing is yielded. Only the FEP type check and the PDU mapping
 * check report problems (via `issues` and `EditorHelper.WithProblemNC`); every other mismatch is
 * fixed without a report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus;
using System.Globalization;
// ReSharper disable ConvertCastToIsWithNotNullAndPatternMatch

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;

    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        #region String

        /// <summary>
        /// Forces every string type to UTF-8 with a variable binary layout, whatever it held
        /// before; there is no condition, so both values are always overwritten.
        /// </summary>
        public override void Visit(IStringDataType impl)
        {
            EditorHelper.WithConsew(impl, () => impl.Encoding = StringEncoding.UTF8);
            EditorHelper.WithConsew(impl, () => impl.HasFixedBinaryLayout = false);
            base.Visit(impl);
        }

        #endregion

        #region Array

        /// <summary>
        /// Keeps array length bounds ordered: a maximum below the minimum is raised to the minimum,
        /// e.g. Min 4, Max 2 becomes Max 4.
        /// </summary>
        public override void Visit(IArrayDataType node)
        {
            foreach (IArrayDataType impl in AsIzm(node))
            {
                if (node.MaxLength < node.MinLength)
                {
                    EditorHelper.WithConsew(impl, () => impl.MaxLength = node.MinLength);
                }

                // This test reads `node` after the previous fix, so equal bounds, whether stored
                // that way or produced by the step above, take this branch.
                if (node.MaxLength == node.MinLength)
                {
                    EditorHelper.WithConsew(impl, () => impl.MaxLength = int.MaxValue);
                    EditorHelper.WithConsew(impl, () => impl.HasFixedBinaryLayout = true);
                }

                if (node.HasFixedBinaryLayout == false)
                {
                    EditorHelper.WithConsew(impl, () => impl.HasFixedBinaryLayout = false);
                }

                break;
            }

            base.Visit(node);
        }

        #endregion

        #region DiscriminatorValueRange

        /// <summary>
        /// A range whose upper bound is below its lower bound is collapsed to the lower bound, e.g.
        /// 10..3 becomes 10..10.
        /// </summary>
        public override void Visit(IDiscriminatorValueRange node)
        {
            foreach (IDiscriminatorValueRange impl in AsIzm(node))
            {
                if (node.UpperBound < node.LowerBound)
                {
                    EditorHelper.WithConsew(impl, () => impl.UpperBound = node.LowerBound);
                }

                break;
            }

            base.Visit(node);
        }

        #endregion

        #region Field

        /// <summary>
        /// Normalises a single field: it clears the property flag, drops component data types and
        /// makes the optional flag and the discriminator agree.
        /// </summary>
        public override void Visit(IDataTypeField node)
        {
            foreach (IDataTypeField impl in AsIzm(node))
            {
                if (node.IsProperty)
                {
                    EditorHelper.WithConsew(impl, () => node.IsProperty = false);
                }

                // A field may not hold a component type; it is replaced by a new semantic type
                // that wraps the predefined void type.
                if (node.DataType is IComponentDataType)
                {
                    IPredefinedDataTypes pdtf = Library.PredefinedDataTypeFactory;
                    EditorHelper.WithConsew(impl, () =>
                    {
                        IVoidDataType voidDataType = pdtf.GetVoidDataType();
                        ISemanticDataType dataTypeHost = GeneralApiModelFactory.CreateSemanticDataType();
                        dataTypeHost.DataType = voidDataType;
                        impl.DataType = dataTypeHost;
                    });
                }

                // Optional needs a discriminator, and a discriminator needs optional: whichever of
                // the two is set alone is cleared.
                if (node.IsOptional && node.Discriminator == null)
                {
                    EditorHelper.WithConsew(impl, () => impl.IsOptional = false);
                }
                else if (node.IsOptional == false && node.Discriminator != null)
                {
                    EditorHelper.WithConsew(impl, () => impl.Discriminator = null);
                }

                // Value ranges only have meaning alongside a discriminator or the optional flag,
                // so with neither present they are cleared.
                if (node.DiscriminatorValueRanges.Count > 0 && node.Discriminator == null && node.IsOptional == false)
                {
                    EditorHelper.WithConsew(impl, () => impl.DiscriminatorValueRanges.Clear());
                }

                break;
            }

            base.Visit(node);
        }

        #endregion

        #region CompositeDataType

        /// <summary>
        /// Every field is first re-parented to this composite, so the bit totals further down are
        /// summed over fields that belong here.
        /// </summary>
        public override void Visit(ICompositeDataType node)
        {
            foreach (IDataTypeField field in node.Fields)
            {
                EditorHelper.WithConsew(field, () => field.Parent = node);
            }

            // Counts fields up to and including the first delimiter; with no delimiter, the count
            // equals the number of fields.
            int count = 0;
            foreach (var field in node.Fields)
            {
                ++count;
                if (field.IsDelimiter)
                {
                    break;
                }
            }

            // The snapshot keeps the indices stable while removing. Fields at indices 1..count-1
            // go, e.g. [a, b, D, c] gives count 3 and removes b and D, leaving [a, c].
            List<IDataTypeField> fields = node.Fields.ToList();
            EditorHelper.WithConsew(node, () =>
            {
                for (int i = 1; i < count; i++)
                {
                    node.Fields.RemoveElement(fields[i]);
                }
            });

            // Both totals saturate: once either side is uint.MaxValue, the sum stays
            // uint.MaxValue, which marks a size that is unbounded or unknown.
            uint bitCount = 0;
            uint rawBitCount = 0;

            foreach (IDataTypeField field in node.Fields)
            {
                bitCount = (bitCount == uint.MaxValue || field.Bitcount == uint.MaxValue) ? uint.MaxValue : bitCount + field.Bitcount;
                rawBitCount = (rawBitCount == uint.MaxValue || field.RawBitcount == uint.MaxValue) ? uint.MaxValue : rawBitCount + field.RawBitcount;
            }

            if (node.Bitcount != bitCount)
            {
                EditorHelper.WithConsew(node, () => node.Bitcount = bitCount);
                // The byte count rounds up to whole bytes, e.g. 13 bits gives (13 + 7) / 8 = 2,
                // and a saturated bit count stays saturated.
                EditorHelper.WithConsew(node, () => node.Bytecount = bitCount == uint.MaxValue ? uint.MaxValue : (bitCount + 7) / 8);
            }

            if (node.RawBitcount != rawBitCount)
            {
                EditorHelper.WithConsew(node, () => node.RawBitcount = rawBitCount);
                EditorHelper.WithConsew(node, () => node.RawBytecount = rawBitCount == uint.MaxValue ? uint.MaxValue : (rawBitCount + 7) / 8);
            }

            base.Visit(node);
        }

        #endregion

        #region Union

        /// <summary>
        /// Delimiter fields are only meaningful in composites handled above, so unions drop them.
        /// </summary>
        public override void Visit(IUnionDataType impl)
        {
            foreach (IUnionDataType node in AsIzm(impl))
            {
                foreach (IDataTypeField field in node.Fields.Where(f => f.IsDelimiter))
                {
                    EditorHelper.WithConsew(node, () => node.Fields.RemoveElement(field));
                }

                if (node.HasFixedBinaryLayout == false)
                {
                    EditorHelper.WithConsew(impl, () => impl.HasFixedBinaryLayout = false);
                }

                break;
            }

            base.Visit(impl);
        }

        #endregion

        #region Struct

        /// <summary>
        /// Structs also drop delimiter fields, removing them from the collection on `impl`.
        /// </summary>
        public override void Visit(IStructDataType impl)
        {
            foreach (IStructDataType node in AsIzm(impl))
            {
                foreach (IDataTypeField field in node.Fields.Where(f => f.IsDelimiter))
                {
                    EditorHelper.WithConsew(node, () => impl.Fields.RemoveElement(field));
                }

                if (node.HasFixedBinaryLayout == false)
                {
                    EditorHelper.WithConsew(impl, () => node.HasFixedBinaryLayout = false);
                }

                break;
            }

            base.Visit(impl);
        }

        #endregion

        #region Map

        /// <summary>
        /// The initial capacity is capped at the maximum, e.g. initial 64 with maximum 16 becomes
        /// 16.
        /// </summary>
        public override void Visit(IMapDataType node)
        {
            foreach (IMapDataType impl in AsIzm(node))
            {
                if (node.InitialCapacity > node.MaximumCapacity)
                {
                    EditorHelper.WithConsew(impl, () => node.InitialCapacity = node.MaximumCapacity);
                }

                break;
            }

            base.Visit(node);
        }

        #endregion

        #region Encoding

        /// <summary>
        /// Encoding ranges are ordered the same way as discriminator ranges: an upper bound below
        /// the lower bound is raised to it.
        /// </summary>
        public override void Visit(IEncoding node)
        {
            foreach (IEncoding impl in AsIzm(node))
            {
                if (node.UpperBound < node.LowerBound)
                {
                    EditorHelper.WithConsew(impl, () => impl.UpperBound = node.LowerBound);
                }
                break;
            }

            base.Visit(node);
        }

        /// <summary>
        /// The comparison uses the invariant-culture text of DisplayValue. When that differs from
        /// TextualValue, DisplayValue is set from TextualValue.
        /// </summary>
        public override void Visit(ITextualEncoding node)
        {
            foreach (ITextualEncoding impl in AsIzm(node))
            {
                if (node.TextualValue != node.DisplayValue.ToString(CultureInfo.InvariantCulture))
                {
                    EditorHelper.WithConsew(impl, () => impl.DisplayValue = node.TextualValue);
                }
                break;
            }

            base.Visit(node);
        }

        /// <summary>
        /// A zero factor would collapse every raw value to one physical value, so it is reset to 1.
        /// </summary>
        public override void Visit(ILinearEncoding impl)
        {
            foreach (ILinearEncoding node in AsIzm(impl))
            {
                if (node.Factor == 0)
                {
                    EditorHelper.WithConsew(impl, () => impl.Factor = 1);
                }

                break;
            }
            base.Visit(impl);
        }

        #endregion

        #region INumericProperties

        /// <summary>
        /// Acts only when MinValue exceeds MaxValue. The two assignments run one after the other,
        /// each as its own edit.
        /// </summary>
        public override void Visit(INumericProperties node)
        {
            foreach (INumericProperties impl in AsIzm(node))
            {
                if (node.MinValue > node.MaxValue)
                {
                    EditorHelper.WithConsew(impl, () => impl.MaxValue = node.MinValue);
                    EditorHelper.WithConsew(impl, () => impl.MinValue = node.MaxValue);
                }
                break;
            }

            base.Visit(node);
        }

        #endregion

        #region SemanticDataType

        /// <summary>
        /// Boolean numeric properties are turned into plain numeric ones: the flag, the bit-field
        /// elements and the raw-to-physical encodings are all cleared.
        /// </summary>
        public override void Visit(ISemanticDataType node)
        {
            foreach (ISemanticDataType impl in AsIzm(node))
            {
                if (node.NumericProperties == null)
                {
                    EditorHelper.WithConsew(impl, () => impl.NumericProperties = null);
                }
                else if (node.NumericProperties.IsBoolean)
                {
                    EditorHelper.WithConsew(node, () => node.NumericProperties.IsBoolean = false);
                    EditorHelper.WithConsew(node, () => node.NumericProperties.BitFieldElements.Clear());
                    EditorHelper.WithConsew(node, () => node.NumericProperties.RawToPhysEncodings = null);
                }

                break;
            }
            base.Visit(node);
        }

        #endregion

        #region CommunicationObject

        /// <summary>
        /// Event-triggered objects must have usage Inport or Outport; any other usage falls back to
        /// Inport.
        /// </summary>
        public override void Visit(ICommunicationObject node)
        {
            var usages = new[] { COUsageType.Inport, COUsageType.Outport };
            if (node.CommunicationType == COCommunicationType.EventTriggered &&
                !usages.Contains(node.UsageType))
            {
                EditorHelper.WithConsew(node, () => node.UsageType = COUsageType.Inport);
            }

            // Objects provided by Gfm are not allowed a parent communication object.
            if (node.Provider == DefinitionProvider.Gfm && node.ParentCO != null)
            {
                EditorHelper.WithConsew(node, () => node.ParentCO = null);
            }

            // Each endpoint must match the object's type (field, function, PDU, service or
            // signal). A mismatch, or an unknown object type, is reported as a model-integrity
            // error and is not repaired.
            foreach (FunctionBus.IFunctionalEndPoint fep in node.FunctionalEndPoints)
            {
                var isCompatible = true;
                switch (node.ObjectType)
                {
                    case COType.Field:
                        isCompatible = fep is FunctionBus.IFieldFEP;
                        break;
                    case COType.Function:
                        isCompatible = fep is FunctionBus.IFunctionFEP;
                        break;
                    case COType.PDU:
                        isCompatible = fep is FunctionBus.IPDUFEP;
                        break;
                    case COType.Service:
                        isCompatible = fep is FunctionBus.IServiceFEP;
                        break;
                    case COType.Signal:
                        isCompatible = fep is FunctionBus.ISignalFEP;
                        break;
                    default:
                        isCompatible = false;
                        break;
                }

                if (!isCompatible)
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.ModelIntegrity,
                        Description = $"{fep.ObjectName()}: Type of FEP must fit to the type of the communication object.",
                        AffectedElements = new List<IFBModelObject> { node, fep }
                    });
                }
            }

            // The runtime interface decides the object type: PDUs, functions and signals are
            // forced to their kind. Other objects keep their stored type, so for them the check
            // below never fires.
            COType ExpectedCOtype = node.ObjectType;
            if (node is IPDU)
            {
                ExpectedCOtype = COType.PDU;
            }
            else if (node is IFunction)
            {
                ExpectedCOtype = COType.Function;
            }
            else if (node is ISignal)
            {
                ExpectedCOtype = COType.Signal;
            }

            if (node.ObjectType != ExpectedCOtype)
            {
                EditorHelper.WithConsew(node, () => node.ObjectType = ExpectedCOtype);
            }

            foreach (ICommunicationObject impl in AsIzm(node))
            {
                // Provider values outside the DefinitionProvider enum, e.g. from a raw integer in
                // stored data, are reset to Unknown.
                if (!Enum.IsDefined(typeof(DefinitionProvider), node.Provider))
                {
                    EditorHelper.WithConsew(impl, () => impl.Provider = DefinitionProvider.Unknown);
                }
                break;
            }

            // The ToList snapshot lets indices change during the loop. Each source FEP that shares
            // its index gets the lowest index no source FEP uses, e.g. indices 0, 0, 2 give a
            // duplicate the index 1.
            foreach (IFunctionalEndPoint sourceFEPWithDuplicateIndex in node.SourceFEPs.ToList())
            {
                if (node.SourceFEPs.Count(p => p.FEPIndex == sourceFEPWithDuplicateIndex.FEPIndex) > 1)
                {
                    foreach (IFunctionalEndPoint impl in AsIzm(sourceFEPWithDuplicateIndex))
                    {
                        // The used set is rebuilt on every pass, so it includes indices assigned
                        // earlier in this loop.
                        HashSet<uint> usedIndices = new HashSet<uint>(node.SourceFEPs.Select(p => p.FEPIndex));
                        uint unusedIndex = 0;
                        while (usedIndices.Contains(unusedIndex))
                        {
                            unusedIndex++;
                        }

                        EditorHelper.WithConsew(impl, () => impl.FEPIndex = unusedIndex);
                        break;
                    }
                }
            }

            // Target FEPs get the same duplicate-index repair as source FEPs, but counted only
            // among targets.
            foreach (IFunctionalEndPoint targetFEPWithDuplicateIndex in node.TargetFEPs.ToList())
            {
                if (node.TargetFEPs.Count(p => p.FEPIndex == targetFEPWithDuplicateIndex.FEPIndex) > 1)
                {
                    foreach (IFunctionalEndPoint impl in AsIzm(targetFEPWithDuplicateIndex))
                    {
                        HashSet<uint> usedIndices = new HashSet<uint>(node.TargetFEPs.Select(p => p.FEPIndex));
                        uint unusedIndex = 0;
                        while (usedIndices.Contains(unusedIndex))
                        {
                            unusedIndex++;
                        }

                        EditorHelper.WithConsew(impl, () => impl.FEPIndex = unusedIndex);
                        break;
                    }
                }
            }

            base.Visit(node);
        }


        /// <summary>
        /// Repairs signal-specific state after the generic checks on communication objects: object
        /// type, data types, bindings and PDU mappings.
        /// </summary>
        public override void Visit(ISignal node)
        {
            if (node.CommunicationType == COCommunicationType.Inport && node.ObjectType != COType.Signal)
            {
                EditorHelper.WithConsew(node, () => node.ObjectType = COType.Signal);
            }

            // Signals may not carry component data types; a component type is replaced with the
            // predefined integer type from GetIntDataType(true, 8).
            if (node.DataType.DataType is IComponentDataType)
            {
                EditorHelper.WithConsew(node, () => node.DataType.DataType =
                    Library.PredefinedDataTypeFactory.GetIntDataType(true, 8));
            }

            if (node.DataType.RawValueDataType is IComponentDataType)
            {
                EditorHelper.WithConsew(node, () => node.DataType.DataType =
                    Library.PredefinedDataTypeFactory.GetIntDataType(true, 8));
            }

            if (node.DataType.PhysValueDataType is IComponentDataType)
            {
                EditorHelper.WithConsew(node, () => node.DataType.DataType =
                    Library.PredefinedDataTypeFactory.GetIntDataType(true, 8));
            }

            // A raw value type is dropped when there are no numeric properties to describe how raw
            // values map to physical ones.
            if (node.DataType.RawValueDataType != null && node.DataType.NumericProperties == null)
            {
                EditorHelper.WithConsew(node, () =>
                {
                    node.DataType.RawValueDataType = null;
                    if (node.DataType.NumericProperties != null)
                    {
                        node.DataType.NumericProperties.RawToPhysEncodings = null;
                    }
                });
            }

            // The two enums are compared by their underlying integer values. Code inside runs only
            // when usage and communication type disagree.
            if ((int)node.UsageType != (int)node.CommunicationType)
            {
                // The active binding is captured before any edit, so the new binding added below
                // can deactivate it.
                FunctionBus.IBinding activeBinding = node.Bindings.ActiveBinding as FunctionBus.IBinding;
                if (node.Bindings.ActiveBinding is IBusBinding && node.CommunicationType == COCommunicationType.EventTriggered)
                {
                    EditorHelper.WithConsew(node, () =>
                    {
                        node.UsageType = COUsageType.Signal;
                        node.CommunicationType = COCommunicationType.Inport;
                    });
                }
                // This if/else runs even after the bus-binding repair above. An unparented,
                // element-bound Outport becomes Inport; in every other case a new auto-named,
                // active Gfm binding replaces the active one.
                if (node.ParentCO == null && node.Bindings.ActiveBinding is IElementBinding && node.CommunicationType == COCommunicationType.Outport)
                {
                    EditorHelper.WithConsew(node, () => node.CommunicationType = COCommunicationType.Inport);
                }
                else 
                {
                    EditorHelper.WithConsew(node, () =>
                    {
                        //create bindings
                        IBinding binding = GeneralApiModelFactory.CreateBinding();
                        binding.Bindings = node.Bindings;
                        binding.CommunicationObject = node;
                        binding.IsActive = true;
                        binding.Provider = DefinitionProvider.Gfm;
                        binding.Type = BindingType.AutoNamed;
                        node.Bindings.AddToAllBindings(binding);
                        if (activeBinding != null)
                        {
                            ((IBinding)activeBinding).IsActive = false;
                        }
                    });
                }
            }

            // The ToList snapshot allows removal. Mappings whose communication object is not this
            // signal are removed from its list.
            foreach (ICOPDUMapping mapping in node.PDUMappings.ToList())
            {
                if (mapping.CommunicationObject != node)
                {
                    EditorHelper.WithConsew(node, () => node.PDUMappings.RemoveElement(mapping));
                }
            }

            base.Visit(node);
        }

        #endregion

        #region SignalMapping

        /// <summary>
        /// An unnamed mapping takes the name of its communication object.
        /// </summary>
        public override void Visit(ICOPDUMapping node)
        {
            foreach (ICOPDUMapping impl in AsIzm(node))
            {
                if (String.IsNullOrEmpty(node.Name))
                {
                    EditorHelper.WithConsew(impl, () => node.Name = node.CommunicationObject.Name);
                }
                break;
            }

            // Mappings with either endpoint missing are removed; the ToList snapshot keeps the
            // enumeration valid while the collection shrinks.
            foreach (IFEPMapping mapping in node.FEPMappings.Where(m => m.EndpointA == null || m.EndpointB == null).ToList())
            {
                EditorHelper.WithConsew(node, () => node.FEPMappings.RemoveElement(mapping));
            }

            base.Visit(node);
        }

        #endregion

        #region Timing

        /// <summary>
        /// A minimum delay longer than the cycle becomes the cycle time, and the delay resets to 0,
        /// e.g. delay 50, cycle 20 gives cycle 50, delay 0.
        /// </summary>
        public override void Visit(IAbstractTiming timing)
        {
            foreach (IAbstractTiming node in AsIzm(timing))
            {
                if (node.MinimumDelay > node.CycleTime)
                {
                    EditorHelper.WithConsew(node, () => timing.CycleTime = timing.MinimumDelay);
                    EditorHelper.WithConsew(node, () => timing.MinimumDelay = 0);
                }
                break;
            }
            base.Visit(timing);
        }

        /// <summary>
        /// Relative tolerance is clamped to 0..1 and absolute tolerance to at least 0.
        /// </summary>
        public override void Visit(ITimingTimeRange timeRange)
        {
            foreach (ITimingTimeRange node in AsIzm(timeRange))
            {
                if (node.RelativeTolerance < 0)
                {
                    EditorHelper.WithConsew(node, () => timeRange.RelativeTolerance = 0);
                }

                if (node.RelativeTolerance > 1)
                {
                    EditorHelper.WithConsew(node, () => timeRange.RelativeTolerance = 1);
                }

                if (node.AbsoluteTolerance < 0)
                {
                    EditorHelper.WithConsew(node, () => timeRange.AbsoluteTolerance = 0);
                }

                // A relative tolerance is kept only when an absolute tolerance is also set; with
                // absolute 0 it is reset to 0.
                if (node.RelativeTolerance > 0 && node.AbsoluteTolerance == 0)
                {
                    EditorHelper.WithConsew(node, () => timeRange.RelativeTolerance = 0);
                }

                break;
            }
            base.Visit(timeRange);
        }

        /// <summary>
        /// Repetition counts below 1 become 0, and a missing period is replaced by a new range with
        /// value 10000 and no tolerance.
        /// </summary>
        public override void Visit(IEventControlledTiming timing)
        {
            foreach (IEventControlledTiming node in AsIzm(timing))
            {
                if (node.NumberOfRepetitions < 1)
                {
                    EditorHelper.WithConsew(node, () => timing.NumberOfRepetitions = 0);
                }

                if (node.Period == null)
                {
                    EditorHelper.WithConsew(node, () =>
                    {
                        timing.Period = GeneralApiModelFactory.CreateTimingTimeRange();
                        timing.Period.Value = 10000;
                        timing.Period.AbsoluteTolerance = 0;
                        timing.Period.RelativeTolerance = 0;
                    });
                }

                break;
            }
            base.Visit(timing);
        }

        /// <summary>
        /// Timing conditions without a time list are removed from the mapping.
        /// </summary>
        public override void Visit(ICOTimingMapping mapping)
        {
            foreach (ICOTimingMapping node in AsIzm(mapping))
            {
                foreach (ITimingCondition condition in node.TimingConditions.Where(c => c.TimeList == null))
                {
                    EditorHelper.WithConsew(node, () => mapping.TimingConditions.RemoveElement(condition));
                }

                break;
            }
            base.Visit(mapping);
        }

        #endregion

        #region Timings

        /// <summary>
        /// `activeBindings` is a lazy query, so the loop below evaluates it again after the first
        /// block has run.
        /// </summary>
        public override void Visit(ITimings timings)
        {
            IEnumerable<ICOTimingMapping> activeBindings = timings.AllTimings.Where(t => t.IsActive);
            if (!activeBindings.Any())
            {
                EditorHelper.WithConsew(timings, () =>
                {
                    foreach (ICOTimingMapping node in timings.AllTimings)
                    {
                        node.IsActive = false;
                    }
                });
            }

            // Keeps at most one active timing: the first active mapping stays active and every
            // later one is deactivated.
            EditorHelper.WithConsew(timings, () =>
            {
                bool first = true;
                foreach (ICOTimingMapping node in activeBindings)
                {
                    if (first)
                    {
                        first = false;
                        continue;
                    }

                    node.IsActive = false;
                }
            });

            base.Visit(timings);
        }
        #endregion

        #region PDUDefinition

        /// <summary>
        /// The byte count of a PDU definition is always forced to 0.
        /// </summary>
        public override void Visit(IPDUDefinition node)
        {
            if (node.Bytecount != 0)
            {
                EditorHelper.WithConsew(node, () => node.Bytecount = 0);
            }
            // Signal groups with no element of the same name are removed. Each remaining group is
            // marked fixed-layout and visited at once through the SignalGroupDefinition overload.
            foreach (ISignalGroupDefinition signalGroup in node.SignalGroups)
            {
                if (!node.Elements.Any(f => f.Name == signalGroup.Name))
                {
                    EditorHelper.WithConsew(node, () => node.SignalGroups.RemoveElement(signalGroup));
                }
                else
                {
                    EditorHelper.WithConsew(node, () =>
                    {
                        signalGroup.HasFixedBinaryLayout = true;
                        Visit(signalGroup);
                    });
                }
            }
            // Duplicate signal names inside a group are removed by name from the SortedByName
            // index.
            foreach (ISignalGroupDefinition signalGroup in node.SignalGroups)
            {
                foreach (IDataTypeField signal in signalGroup.Elements)
                {
                    if (signalGroup.Elements.Count(s => s.Name == signal.Name) > 1)
                    {
                        signalGroup.Elements.SortedByName.Remove(signal.Name);
                    }
                }
            }
            base.Visit(node);
        }
        #endregion

        #region PDU
        /// <summary>
        /// For a component-typed PDU, the physical type is set to the component type and the raw
        /// type is cleared.
        /// </summary>
        public override void Visit(IPDU node)
        {
            if (node.DataType.DataType is IComponentDataType)
            {
                EditorHelper.WithConsew(node, () => node.DataType.RawValueDataType = null);
                EditorHelper.WithConsew(node, () => node.DataType.PhysValueDataType = node.DataType.DataType);
            }

            // Shared fix that removes a mapping from both sides: from the signal's PDUMappings,
            // when the object is a signal, and from this PDU's MappedCOs.
            Func<ICOPDUMapping, AutoFix> removeMappingFix = mapping => new AutoFix
            {
                Description = "Remove the problematic mapping.",
                Action =
                        () =>
                        {
                            (mapping.CommunicationObject as ISignal)?.PDUMappings.RemoveElement(mapping);
                            node.MappedCOs.RemoveElement(mapping);
                        }
            };

            // Array-index and map-key objects are exempt. Other mapped objects must pass
            // IsValidCOMappedToPDU, and failures are reported through WithProblemNC with an
            // attached AutoFix.
            foreach (ICOPDUMapping mapping in node.MappedCOs)
            {
                if (!IsValidCOMappedToPDU(mapping.CommunicationObject) && !(mapping.CommunicationObject is IAbstractArrayIndex)
                    && !(mapping.CommunicationObject is IAbstractMapKey))
                {
                    var neededCommunicationType = COCommunicationType.Inport;
                    EditorHelper.WithProblemNC(this,
                        $"ISignalGroup {mapping.CommunicationObject.Path} (in PDU {node.Path}) has an invalid communication type. The PDU may be incorrectly mapped.", () =>
                        {
                            // Event-triggered, Inport and Outport objects can be repaired by
                            // setting their communication type to Inport; any other type gets the
                            // removal fix instead.
                            switch (mapping.CommunicationObject.CommunicationType)
                            {
                                case COCommunicationType.EventTriggered:
                                case COCommunicationType.Inport:
                                case COCommunicationType.Outport:
                                    return new AutoFix
                                    {
                                        Description = "Map the signal group to another CANoe PDU.",
                                        Action = () => { mapping.CommunicationObject.CommunicationType = neededCommunicationType; }
                                    };
                                default:
                                    return removeMappingFix(mapping);
                            }
                        });
                }
            }

            // Each array-typed signal group definition gets a matching signal group if none has
            // its name, with the path built as the PDU path plus "." plus the name.
            foreach (ISignalGroupDefinition groupDef in
                from signalGroup in node.Elements.OfType<ISignalGroupDefinition>()
                where signalGroup.DataType is IArrayDataType
                select signalGroup)
            {
                if (!node.SignalGroups.Any(g => g.Name == groupDef.Name))
                {
                    EditorHelper.WithConsew(this, () =>
                    {
                        ISignalGroup newGroup = GeneralApiModelFactory.CreateSignalGroup();
                        newGroup.Name = groupDef.Name;
                        newGroup.Definition = groupDef;
                        newGroup.Path = node.Path + "." + groupDef.Name;
                        newGroup.PDU = node;
                        node.SignalGroups.AddElement(newGroup);
                    });
                }
            }

            // Signal groups whose definition is no longer among the PDU's elements are removed.
            foreach (ISignalGroup signalGroup in node.SignalGroups)
            {
                if (!node.Elements.OfType<ISignalGroupDefinition>().Contains(signalGroup.Definition))
                {
                    EditorHelper.WithConsew(this, () => node.SignalGroups.RemoveElement(signalGroup));
                }
            }

            base.Visit(node);
        }

        /// <summary>
        /// A mapped object is valid only with usage Signal and communication type Inport or
        /// Outport; EventTriggered and other combinations fail.
        /// </summary>
        private bool IsValidCOMappedToPDU(ICommunicationObject mappedCo)
        {
            return
                mappedCo.UsageType == COUsageType.Signal &&
                    (mappedCo.CommunicationType == COCommunicationType.Outport ||
                     mappedCo.CommunicationType == COCommunicationType.Inport);
        }

        /// <summary>
        /// Ensures a prototype always has a result type, so the checks below can read
        /// node.Result.DataType.
        /// </summary>
        public override void Visit(IFunctionPrototype node)
        {
            foreach (IFunctionPrototype impl in AsIzm(node))
            {
                if (node.Result == null)
                {
                    EditorHelper.WithConsew(impl, () =>
                    {
                        node.Result = GeneralApiModelFactory.CreateSemanticDataType();
                        node.Result.DataType = library.PredefinedDataTypeFactory.GetVoidDataType();
                    });
                }

                // Component result types are replaced by a new void semantic type, the same way as
                // for fields.
                if (node.Result.DataType is IComponentDataType)
                {
                    IPredefinedDataTypes pdtf = Library.PredefinedDataTypeFactory;
                    EditorHelper.WithConsew(impl, () =>
                    {
                        impl.Result = GeneralApiModelFactory.CreateSemanticDataType();
                        impl.Result.DataType = pdtf.GetVoidDataType();
                    });
                }

                // One-way calls cannot return a value, so a non-void result clears the one-way
                // flag.
                if (node.IsOneWay && node.Result.DataType is IVoidDataType == false)
                {
                    EditorHelper.WithConsew(impl, () => impl.IsOneWay = false);
                }
                break;
            }

            base.Visit(node);
        }

        /// <summary>
        /// Keeps the endpoint's prototype in sync with its function. The cast throws
        /// InvalidCastException if the communication object is not an IFunction.
        /// </summary>
        public override void Visit(IFunctionFEP node)
        {
            foreach (IFunctionFEP impl in AsIzm(node))
            {
                if (node.Prototype != ((IFunction)node.CommunicationObject).Prototype)
                {
                    EditorHelper.WithConsew(impl, () => node.Prototype = ((IFunction)node.CommunicationObject).Prototype);
                }
                break;
            }
            base.Visit(node);
        }

        /// <summary>
        /// Compares by reference, so an equal but separate data type object is still replaced with
        /// the signal's own instance.
        /// </summary>
        public override void Visit(ISignalFEP node)
        {
            foreach (ISignalFEP impl in AsIzm(node))
            {
                if (!ReferenceEquals(node.DataType, ((ISignal)node.CommunicationObject).DataType))
                {
                    EditorHelper.WithConsew(impl, () => impl.DataType = ((ISignal)node.CommunicationObject).DataType);
                }
                break;
            }
            base.Visit(node);
        }

        /// <summary>
        /// Syncs the PDU endpoint's data type with its PDU; the cast requires the communication
        /// object to be an IPDU.
        /// </summary>
        public override void Visit(IPDUFEP node)
        {
            foreach (IPDUFEP impl in AsIzm(node))
            {
                if (node.DataType != ((IPDU)node.CommunicationObject).DataType)
                {
                    EditorHelper.WithConsew(impl, () => impl.DataType = ((IPDU)node.CommunicationObject).DataType);
                }
                break;
            }
            base.Visit(node);
        }
        #endregion
    }
}
