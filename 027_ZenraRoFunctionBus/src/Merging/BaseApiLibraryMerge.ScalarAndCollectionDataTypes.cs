/*
 * Performs a three-way merge of scalar and collection data-type objects: integer, float, string,
 * array and map types, discriminator value ranges and data-type fields. Each one compares an
 * original (common base) version with an incoming and a local version. Each MergeIX wrapper
 * creates an empty object through GeneralApiModelFactory and passes it to MergePropertiesForIX.
 * That method first merges the inherited properties, then each own property in a fixed order, and
 * folds every step's Result into one overall result. Values that depend on other merged values,
 * such as HasFixedLength and the Discriminator reference, are queued on mLaterActions instead of
 * being set at once. CloneIX and CopyPropertiesForIX copy one version without merging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenraRo.FunctionBus.Persistency;
using Result = ZenraRo.FunctionBus.MergeResult;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
  public partial class BaseApiLibraryMerge : LibraryMergeImplBase
  {
    /// <summary>
    /// Merges the properties shared with simple data types first, then IsSigned. The overall result
    /// starts as Unchanged, and UpdateOverallResult folds each step's outcome into it.
    /// </summary>
    protected virtual Result MergePropertiesForIIntegerDataType(string path, IFBModelObject parent,
      IIntegerDataType original, IIntegerDataType incoming, IIntegerDataType local, IIntegerDataType merged, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;
      Result r = Result.Unchanged;

      r = MergePropertiesForISimpleDataType(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      // A property cannot be passed by ref, so its current merged value goes into a local first
      // and is written back after the call. MergeSimpleProperty compares the three versions and
      // may consult conflictHandler. The path gets a ".IsSigned" suffix so that a conflict can
      // name the exact property.
      var mergedIsSigned = merged.IsSigned;
      r = MergeSimpleProperty<bool>(original.IsSigned, incoming.IsSigned, local.IsSigned,
          ref mergedIsSigned, merged, path + ".IsSigned", conflictHandler);
      merged.IsSigned = mergedIsSigned;
      UpdateOverallResult(ref overallResult, r);

      return overallResult;
    }

    /// <summary>
    /// Returns null for null input; otherwise builds a new factory object and copies every integer
    /// property into it.
    /// </summary>
    protected IIntegerDataType CloneIIntegerDataType(IIntegerDataType obj)
    {
      if (obj == null)
      {
        return null;
      }
      var retVal = GeneralApiModelFactory.CreateIntegerDataType();
      CopyPropertiesForIIntegerDataType(obj, retVal);
      return retVal;
    }

    /// <summary>
    /// Copies the inherited simple-data-type properties before the one property of its own,
    /// following the same layering as the merge.
    /// </summary>
    protected void CopyPropertiesForIIntegerDataType(IIntegerDataType source, IIntegerDataType dest)
    {
      CopyPropertiesForISimpleDataType(source, dest);
      dest.IsSigned = source.IsSigned;

    }

    /// <summary>
    /// Builds a fresh merged object for the property merge to fill, so none of the three inputs is
    /// modified. The overall result and the new object are returned together.
    /// </summary>
    protected virtual Tuple<Result, IFloatDataType> MergeIFloatDataType(string path, IFBModelObject parent,
      IFloatDataType original, IFloatDataType incoming, IFloatDataType local, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;

      var merged = GeneralApiModelFactory.CreateFloatDataType();
      var r = Result.Unchanged;

      r = MergePropertiesForIFloatDataType(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      return new Tuple<Result, IFloatDataType>(overallResult, merged);
    }

    /// <summary>
    /// A float type adds no properties of its own, so its merge is exactly the simple-data-type
    /// merge.
    /// </summary>
    protected virtual Result MergePropertiesForIFloatDataType(string path, IFBModelObject parent,
      IFloatDataType original, IFloatDataType incoming, IFloatDataType local, IFloatDataType merged, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;
      Result r = Result.Unchanged;

      r = MergePropertiesForISimpleDataType(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      return overallResult;
    }

    /// <summary>
    /// Null input gives null; otherwise a new float type with the simple-data-type properties
    /// copied in.
    /// </summary>
    protected IFloatDataType CloneIFloatDataType(IFloatDataType obj)
    {
      if (obj == null)
      {
        return null;
      }
      var retVal = GeneralApiModelFactory.CreateFloatDataType();
      CopyPropertiesForIFloatDataType(obj, retVal);
      return retVal;
    }

    /// <summary>
    /// Only the inherited properties are copied, because the float type has nothing else.
    /// </summary>
    protected void CopyPropertiesForIFloatDataType(IFloatDataType source, IFloatDataType dest)
    {
      CopyPropertiesForISimpleDataType(source, dest);

    }

    /// <summary>
    /// Same wrapper shape as the other types: factory object, property merge, then a tuple of
    /// result and object.
    /// </summary>
    protected virtual Tuple<Result, IStringDataType> MergeIStringDataType(string path, IFBModelObject parent,
      IStringDataType original, IStringDataType incoming, IStringDataType local, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;

      var merged = GeneralApiModelFactory.CreateStringDataType();
      var r = Result.Unchanged;

      r = MergePropertiesForIStringDataType(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      return new Tuple<Result, IStringDataType>(overallResult, merged);
    }

    /// <summary>
    /// After the simple-data-type properties, Encoding and MaxLength are merged in that order by
    /// separate calls. Each call has its own path, so a conflict is reported per property.
    /// </summary>
    protected virtual Result MergePropertiesForIStringDataType(string path, IFBModelObject parent,
      IStringDataType original, IStringDataType incoming, IStringDataType local, IStringDataType merged, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;
      Result r = Result.Unchanged;

      r = MergePropertiesForISimpleDataType(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      var mergedEncoding = merged.Encoding;
      r = MergeSimpleProperty<StringEncoding>(original.Encoding, incoming.Encoding, local.Encoding,
          ref mergedEncoding, merged, path + ".Encoding", conflictHandler);
      merged.Encoding = mergedEncoding;
      UpdateOverallResult(ref overallResult, r);

      var mergedMaxLength = merged.MaxLength;
      r = MergeSimpleProperty<uint>(original.MaxLength, incoming.MaxLength, local.MaxLength,
          ref mergedMaxLength, merged, path + ".MaxLength", conflictHandler);
      merged.MaxLength = mergedMaxLength;
      UpdateOverallResult(ref overallResult, r);

      return overallResult;
    }

    /// <summary>
    /// Null stays null; otherwise the copy carries Encoding and MaxLength as well as the inherited
    /// properties.
    /// </summary>
    protected IStringDataType CloneIStringDataType(IStringDataType obj)
    {
      if (obj == null)
      {
        return null;
      }
      var retVal = GeneralApiModelFactory.CreateStringDataType();
      CopyPropertiesForIStringDataType(obj, retVal);
      return retVal;
    }

    /// <summary>
    /// Base properties are copied first, then the two string-specific values.
    /// </summary>
    protected void CopyPropertiesForIStringDataType(IStringDataType source, IStringDataType dest)
    {
      CopyPropertiesForISimpleDataType(source, dest);
      dest.Encoding = source.Encoding;
      dest.MaxLength = source.MaxLength;

    }

    /// <summary>
    /// The array wrapper creates an empty array type that MergePropertiesForIArrayDataType fills
    /// in.
    /// </summary>
    protected virtual Tuple<Result, IArrayDataType> MergeIArrayDataType(string path, IFBModelObject parent,
      IArrayDataType original, IArrayDataType incoming, IArrayDataType local, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;

      var merged = GeneralApiModelFactory.CreateArrayDataType();
      var r = Result.Unchanged;

      r = MergePropertiesForIArrayDataType(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      return new Tuple<Result, IArrayDataType>(overallResult, merged);
    }

    /// <summary>
    /// Arrays build on the general data-type merge rather than the simple-data-type one, then merge
    /// the element type and both length bounds.
    /// </summary>
    protected virtual Result MergePropertiesForIArrayDataType(string path, IFBModelObject parent,
      IArrayDataType original, IArrayDataType incoming, IArrayDataType local, IArrayDataType merged, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;
      Result r = Result.Unchanged;

      r = MergePropertiesForIDataType(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      var mergedBaseType = merged.BaseType;
      // BaseType is a nested object, so MergeFBProperty is given delegates for cloning, comparing
      // and merging semantic data types. The element type can then be copied from one side or
      // merged further. Its out parameter supplies the value written back.
      r = MergeFBProperty<ISemanticDataType>(original.BaseType, incoming.BaseType, local.BaseType, out mergedBaseType,
          merged, path + ".BaseType", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
      merged.BaseType = mergedBaseType;
      UpdateOverallResult(ref overallResult, r);

      var mergedMaxLength = merged.MaxLength;
      r = MergeSimpleProperty<uint>(original.MaxLength, incoming.MaxLength, local.MaxLength,
          ref mergedMaxLength, merged, path + ".MaxLength", conflictHandler);
      merged.MaxLength = mergedMaxLength;
      UpdateOverallResult(ref overallResult, r);

      var mergedMinLength = merged.MinLength;
      r = MergeSimpleProperty<uint>(original.MinLength, incoming.MinLength, local.MinLength,
          ref mergedMinLength, merged, path + ".MinLength", conflictHandler);
      merged.MinLength = mergedMinLength;
      UpdateOverallResult(ref overallResult, r);

      // HasFixedLength is derived, not merged. It is queued so that it reads MinLength and
      // MaxLength when the queued actions run, not at this point. For example, Min 4 and Max 4
      // give true, while Min 0 and Max 8 give false.
      mLaterActions.Add(() =>
      {
        var o = merged;
        merged.HasFixedLength = (o.MinLength == o.MaxLength);
      });

      return overallResult;
    }

    /// <summary>
    /// Null gives null. Cloning an array also queues a HasFixedLength action through
    /// CopyPropertiesForIArrayDataType.
    /// </summary>
    protected IArrayDataType CloneIArrayDataType(IArrayDataType obj)
    {
      if (obj == null)
      {
        return null;
      }
      var retVal = GeneralApiModelFactory.CreateArrayDataType();
      CopyPropertiesForIArrayDataType(obj, retVal);
      return retVal;
    }

    /// <summary>
    /// The element type is deep-cloned through CloneISemanticDataType, so the copy does not share a
    /// BaseType object with the source.
    /// </summary>
    protected void CopyPropertiesForIArrayDataType(IArrayDataType source, IArrayDataType dest)
    {
      CopyPropertiesForIDataType(source, dest);
      dest.BaseType = CloneISemanticDataType(source.BaseType);
      dest.MaxLength = source.MaxLength;
      dest.MinLength = source.MinLength;

      // This matches the merge path: the fixed-length flag is computed later from the copied
      // bounds rather than copied directly.
      mLaterActions.Add(() =>
      {
        var o = dest;
        dest.HasFixedLength = (o.MinLength == o.MaxLength);
      });


    }

    /// <summary>
    /// The map wrapper creates a fresh map type and returns it along with the merge outcome.
    /// </summary>
    protected virtual Tuple<Result, IMapDataType> MergeIMapDataType(string path, IFBModelObject parent,
      IMapDataType original, IMapDataType incoming, IMapDataType local, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;

      var merged = GeneralApiModelFactory.CreateMapDataType();
      var r = Result.Unchanged;

      r = MergePropertiesForIMapDataType(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      return new Tuple<Result, IMapDataType>(overallResult, merged);
    }

    /// <summary>
    /// Key and value types are each merged as nested semantic data types. The two capacities are
    /// plain uint values merged one after the other.
    /// </summary>
    protected virtual Result MergePropertiesForIMapDataType(string path, IFBModelObject parent,
      IMapDataType original, IMapDataType incoming, IMapDataType local, IMapDataType merged, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;
      Result r = Result.Unchanged;

      r = MergePropertiesForIDataType(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      var mergedKeyType = merged.KeyType;
      r = MergeFBProperty<ISemanticDataType>(original.KeyType, incoming.KeyType, local.KeyType, out mergedKeyType,
          merged, path + ".KeyType", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
      merged.KeyType = mergedKeyType;
      UpdateOverallResult(ref overallResult, r);

      var mergedValueType = merged.ValueType;
      r = MergeFBProperty<ISemanticDataType>(original.ValueType, incoming.ValueType, local.ValueType, out mergedValueType,
          merged, path + ".ValueType", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
      merged.ValueType = mergedValueType;
      UpdateOverallResult(ref overallResult, r);

      var mergedInitialCapacity = merged.InitialCapacity;
      r = MergeSimpleProperty<uint>(original.InitialCapacity, incoming.InitialCapacity, local.InitialCapacity,
          ref mergedInitialCapacity, merged, path + ".InitialCapacity", conflictHandler);
      merged.InitialCapacity = mergedInitialCapacity;
      UpdateOverallResult(ref overallResult, r);

      var mergedMaximumCapacity = merged.MaximumCapacity;
      r = MergeSimpleProperty<uint>(original.MaximumCapacity, incoming.MaximumCapacity, local.MaximumCapacity,
          ref mergedMaximumCapacity, merged, path + ".MaximumCapacity", conflictHandler);
      merged.MaximumCapacity = mergedMaximumCapacity;
      UpdateOverallResult(ref overallResult, r);

      return overallResult;
    }

    /// <summary>
    /// Null stays null; otherwise a new map type receives cloned key and value types and both
    /// capacities.
    /// </summary>
    protected IMapDataType CloneIMapDataType(IMapDataType obj)
    {
      if (obj == null)
      {
        return null;
      }
      var retVal = GeneralApiModelFactory.CreateMapDataType();
      CopyPropertiesForIMapDataType(obj, retVal);
      return retVal;
    }

    /// <summary>
    /// KeyType and ValueType are cloned rather than assigned, so source and copy never share those
    /// nested objects.
    /// </summary>
    protected void CopyPropertiesForIMapDataType(IMapDataType source, IMapDataType dest)
    {
      CopyPropertiesForIDataType(source, dest);
      dest.KeyType = CloneISemanticDataType(source.KeyType);
      dest.ValueType = CloneISemanticDataType(source.ValueType);
      dest.InitialCapacity = source.InitialCapacity;
      dest.MaximumCapacity = source.MaximumCapacity;

    }

    /// <summary>
    /// Builds a new range object and fills it through MergePropertiesForIDiscriminatorValueRange.
    /// </summary>
    protected virtual Tuple<Result, IDiscriminatorValueRange> MergeIDiscriminatorValueRange(string path, IFBModelObject parent,
      IDiscriminatorValueRange original, IDiscriminatorValueRange incoming, IDiscriminatorValueRange local, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;

      var merged = GeneralApiModelFactory.CreateDiscriminatorValueRange();
      var r = Result.Unchanged;

      r = MergePropertiesForIDiscriminatorValueRange(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      return new Tuple<Result, IDiscriminatorValueRange>(overallResult, merged);
    }

    /// <summary>
    /// A range has no inherited merge step; only its two ulong bounds are merged. Each bound has
    /// its own call, so the two are settled independently of each other.
    /// </summary>
    protected virtual Result MergePropertiesForIDiscriminatorValueRange(string path, IFBModelObject parent,
      IDiscriminatorValueRange original, IDiscriminatorValueRange incoming, IDiscriminatorValueRange local, IDiscriminatorValueRange merged, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;
      Result r = Result.Unchanged;

      var mergedLowerBound = merged.LowerBound;
      r = MergeSimpleProperty<ulong>(original.LowerBound, incoming.LowerBound, local.LowerBound,
          ref mergedLowerBound, merged, path + ".LowerBound", conflictHandler);
      merged.LowerBound = mergedLowerBound;
      UpdateOverallResult(ref overallResult, r);

      var mergedUpperBound = merged.UpperBound;
      r = MergeSimpleProperty<ulong>(original.UpperBound, incoming.UpperBound, local.UpperBound,
          ref mergedUpperBound, merged, path + ".UpperBound", conflictHandler);
      merged.UpperBound = mergedUpperBound;
      UpdateOverallResult(ref overallResult, r);

      return overallResult;
    }

    /// <summary>
    /// Null stays null; otherwise a new range with the same two bounds.
    /// </summary>
    protected IDiscriminatorValueRange CloneIDiscriminatorValueRange(IDiscriminatorValueRange obj)
    {
      if (obj == null)
      {
        return null;
      }
      var retVal = GeneralApiModelFactory.CreateDiscriminatorValueRange();
      CopyPropertiesForIDiscriminatorValueRange(obj, retVal);
      return retVal;
    }

    /// <summary>
    /// LowerBound and UpperBound are the only values a range carries here.
    /// </summary>
    protected void CopyPropertiesForIDiscriminatorValueRange(IDiscriminatorValueRange source, IDiscriminatorValueRange dest)
    {
      dest.LowerBound = source.LowerBound;
      dest.UpperBound = source.UpperBound;

    }

    /// <summary>
    /// Creates an empty field and fills it by merging against the three input versions.
    /// </summary>
    protected virtual Tuple<Result, IDataTypeField> MergeIDataTypeField(string path, IFBModelObject parent,
      IDataTypeField original, IDataTypeField incoming, IDataTypeField local, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;

      var merged = GeneralApiModelFactory.CreateDataTypeField();
      var r = Result.Unchanged;

      r = MergePropertiesForIDataTypeField(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      return new Tuple<Result, IDataTypeField>(overallResult, merged);
    }

    /// <summary>
    /// Merges the general model-object properties, then DataType, RelativeBitOffset and IsOptional.
    /// It then merges the Discriminator reference by name and finally two lists.
    /// </summary>
    protected virtual Result MergePropertiesForIDataTypeField(string path, IFBModelObject parent,
      IDataTypeField original, IDataTypeField incoming, IDataTypeField local, IDataTypeField merged, IConflictHandler conflictHandler)
    {
      var overallResult = Result.Unchanged;
      Result r = Result.Unchanged;

      r = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
      UpdateOverallResult(ref overallResult, r);

      var mergedDataType = merged.DataType;
      r = MergeFBProperty<ISemanticDataType>(original.DataType, incoming.DataType, local.DataType, out mergedDataType,
          merged, path + ".DataType", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
      merged.DataType = mergedDataType;
      UpdateOverallResult(ref overallResult, r);

      var mergedRelativeBitOffset = merged.RelativeBitOffset;
      r = MergeSimpleProperty<uint>(original.RelativeBitOffset, incoming.RelativeBitOffset, local.RelativeBitOffset,
          ref mergedRelativeBitOffset, merged, path + ".RelativeBitOffset", conflictHandler);
      merged.RelativeBitOffset = mergedRelativeBitOffset;
      UpdateOverallResult(ref overallResult, r);

      var mergedIsOptional = merged.IsOptional;
      r = MergeSimpleProperty<bool>(original.IsOptional, incoming.IsOptional, local.IsOptional,
          ref mergedIsOptional, merged, path + ".IsOptional", conflictHandler);
      merged.IsOptional = mergedIsOptional;
      UpdateOverallResult(ref overallResult, r);

      // The current mLaterActions list is captured before the name-reference merge. The deferred
      // resolution below is therefore added to this list, even if the field is replaced during
      // that call.
      var storedLaterActions = mLaterActions;
      string mergedDiscriminatorRef;
      // The discriminator is merged as a name string, not as an object, because it must point to a
      // sibling field of the merged result rather than to a field of any input.
      r = MergeNameReferences<IDataTypeField>(original.Discriminator, incoming.Discriminator, local.Discriminator, out mergedDiscriminatorRef,
          path + ".Discriminator", merged, conflictHandler);
      // A null name means the merged field has no discriminator, so it is cleared immediately with
      // nothing to resolve.
      if (mergedDiscriminatorRef == null)
      {
        merged.Discriminator = null;
      }
      else
      {
        // The sibling is looked up by name in the merged parent's Fields when the queued action
        // runs, once the fields of that parent are in place.
        storedLaterActions.Add(() =>
        {
          var mergedClosure = merged;
          // Without a parent, the search runs over an empty sequence, so byName comes out null.
          var byName = mergedClosure.Parent != null ?
            mergedClosure.Parent.Fields.FirstOrDefault(e => e.Name == mergedDiscriminatorRef) :
            Enumerable.Empty<IDataTypeField>().FirstOrDefault(e => e.Name == mergedDiscriminatorRef);
          // A non-blank name that matches no field records an error-level MissingReference issue
          // and leaves Discriminator unassigned. A blank name that matches nothing falls through
          // and sets Discriminator to null.
          if (byName == null && !string.IsNullOrWhiteSpace(mergedDiscriminatorRef))
          {
            mValidationIssues.Add(new ValidationIssue
            {
              Severity = SeverityLevel.Error,
              Type = IssueType.MissingReference,
              Description = merged.GetType().Name + ": Property 'Discriminator' cannot be resolved from name-" +
                "    edreference '" + mergedDiscriminatorRef + "', referenced object not defined.",
              AffectedElements = new List<IFBModelObject> { merged },

            });
          }
          else
          {
            // The merged field now points at the sibling object found by name within the same
            // merged parent.
            merged.Discriminator = byName;
          }
        });
      }
      UpdateOverallResult(ref overallResult, r);

      // Range lists are merged element by element. The factory supplies the new list,
      // CompareBaseIDiscriminatorValueRange2 matches elements across versions, and
      // MergeIDiscriminatorValueRange merges matched pairs. The path keeps a {0} placeholder for
      // the element.
      r = MergeSimpleLists<IDiscriminatorValueRange>(original.DiscriminatorValueRanges, incoming.DiscriminatorValueRanges, local.DiscriminatorValueRanges,
          merged.DiscriminatorValueRanges, merged, path + ".DiscriminatorValueRanges[{0}]", conflictHandler,
          GeneralApiModelFactory.CreateDiscriminatorValueRangeList, this.CloneIDiscriminatorValueRange,
          mGeneralApiComparer.CompareBaseIDiscriminatorValueRange2, MergeIDiscriminatorValueRange);
      UpdateOverallResult(ref overallResult, r);

      // Provider-specific entries use their own clone, compare and merge delegates but follow the
      // same list-merge scheme as the ranges.
      r = MergeSimpleLists<IProviderSpecificInfo>(original.AdditionalInfo, incoming.AdditionalInfo, local.AdditionalInfo,
          merged.AdditionalInfo, merged, path + ".AdditionalInfo[{0}]", conflictHandler,
          GeneralApiModelFactory.CreateProviderSpecificInfoList, this.CloneAdditionalInfoObject,
          mGeneralApiComparer.CompareAdditionalInfoObjects, MergeAdditionalInfoObjects);
      UpdateOverallResult(ref overallResult, r);

      return overallResult;
    }

    /// <summary>
    /// Null input returns null; otherwise a new field is created and filled by
    /// CopyPropertiesForIDataTypeField.
    /// </summary>
    protected IDataTypeField CloneIDataTypeField(IDataTypeField obj)
    {
      if (obj == null)
      {
        return null;
      }
      var retVal = GeneralApiModelFactory.CreateDataTypeField();
      CopyPropertiesForIDataTypeField(obj, retVal);
      return retVal;
    }


  }
}
