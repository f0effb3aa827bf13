namespace ZenraRo.FunctionBus.Merging
{
    using System;
    using System.Collections.Generic;

    using ZenraRo.FunctionBus.Editing;
    using ZenraRo.FunctionBus.Persistency.Helpers;

    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {
        /// <summary>
        /// Merges the two reference properties of an encodings object, LinearEncodings and
        /// TextualEncodings. Neither target is merged as an object. Only the path string that names
        /// it is merged, and the object is looked up later.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIEncodings(string path, IFBModelObject parent, IEncodings original, IEncodings incoming, IEncodings local, IEncodings merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Unmodified;
            MergeResult r = MergeResult.Unmodified;

// merge linearEncodings
{
// Takes the shared mActions list at this point. The lambda added below is stored there and not run
// here, so merged.LinearEncodings stays unset until the list is executed.
List<Action> currentActions = mActions;
string mergedLinearEncodingsRef;
r = this.MergePathReferences<ILinearEncodings>(original.LinearEncodings, incoming.LinearEncodings, local.LinearEncodings, out mergedLinearEncodingsRef,  path + ".LinearEncodings",  merged, conflictHandler);
// A null merged path means the merge decided there is no reference. The property is cleared at
// once and nothing is queued.
if(mergedLinearEncodingsRef == null)
{
    merged.LinearEncodings = null;
}
else
{
    // The lookup is deferred, so the referenced object can come from parts of the merge that have
    // not been created yet. The lambda captures merged and the merged path string. A failed lookup
    // is reported into mValidationIssues under the label given here, and whatever Resolve returns
    // is assigned.
    currentActions.Add(() => 
        {
            var resolveResult = mObjectsFromPath.Resolve<ILinearEncodings>(mergedLinearEncodingsRef, merged, "Property 'LinearEncoding'", mValidationIssues);
            merged.LinearEncodings = resolveResult;
        });
}
// Folds the LinearEncodings outcome into the running result before r is overwritten by the
// TextualEncodings merge.
UpdateOverallResult(ref result, r);
// merge textualEncodings
List<Action> currentActions0 = mActions;
string mergedTextualEncodingsRef;
// The same pattern as for LinearEncodings. Its result in r is folded in only after the block
// closes, at the UpdateOverallResult below.
r = this.MergePathReferences<ITextualEncodings>(original.TextualEncodings, incoming.TextualEncodings, local.TextualEncodings, out mergedTextualEncodingsRef,  path + ".TextualEncodings",  merged, conflictHandler);
if(mergedTextualEncodingsRef == null)
{
    merged.TextualEncodings = null;
}
else
{
    currentActions0.Add(() => 
        {
            var resolveResult0 = mObjectsFromPath.Resolve<ITextualEncodings>(mergedTextualEncodingsRef, merged, "Property 'TextualEncoding'", mValidationIssues);
            merged.TextualEncodings = resolveResult0;
        });
}
}
            // Adds the TextualEncodings outcome to the result, so both references contribute to
            // the returned value.
            UpdateOverallResult(ref result, r);
            return result;
        }

        /// <summary>
        /// Returns null for a null input. Otherwise it returns a new factory-made encodings object
        /// whose references are queued for resolution, so they are still unset when this returns.
        /// </summary>
        protected IEncodings CloneIEncodings(IEncodings obj)
        {
            if (ReferenceEquals(obj, null))
                return null;

            var result = GeneralApiModelFactory.CreateEncodings();
            this.CopyPropertiesForIEncodings(obj, result);
            return result;
        }

        /// <summary>
        /// Does not copy the reference objects themselves. It records each source reference's Path
        /// and queues a lookup of that path against dest, so dest ends up pointing at whatever
        /// object that path resolves to when mActions runs.
        /// </summary>
        protected void CopyPropertiesForIEncodings(IEncodings source, IEncodings dest) 
        {

// copy linearEncodings
List<Action> currentActions = mActions;
// A null source reference clears dest right away, with no deferred work.
if(source.LinearEncodings == null)
{
    dest.LinearEncodings = null;
}
else
{
    // The path is read now, outside the lambda, so the queued action uses the path as it was at
    // copy time and does not reread source later.
    string elementPath = source.LinearEncodings.Path;
    currentActions.Add(() =>
        {
            var resolveResult = mObjectsFromPath.Resolve<ILinearEncodings>(elementPath, dest, "Property 'LinearEncoding'", mValidationIssues);
            dest.LinearEncodings = resolveResult;
        });
}
// copy textualEncodings
List<Action> currentActions0 = mActions;
if(source.TextualEncodings == null)
{
    dest.TextualEncodings = null;
}
else
{
    string elementPath0 = source.TextualEncodings.Path;
    currentActions0.Add(() =>
        {
            var resolveResult0 = mObjectsFromPath.Resolve<ITextualEncodings>(elementPath0, dest, "Property 'TextualEncoding'", mValidationIssues);
            dest.TextualEncodings = resolveResult0;
        });
}
        }

        /// <summary>
        /// Builds the merged bit-field element as a new factory object and fills it from the three
        /// versions. The result pairs the folded MergeResult with that new object, which is also
        /// what MergeSimpleLists receives as the element merge callback below.
        /// </summary>
        protected virtual Tuple<MergeResult, IBitFieldElement> MergeIBitFieldElement(string path, IFBModelObject parent, IBitFieldElement original, IBitFieldElement incoming, IBitFieldElement local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.Unmodified;
            // The merged object always starts empty. Each property is then set from the three-way
            // merge, never copied wholesale from one side.
            var newObject = GeneralApiModelFactory.CreateBitFieldElement();

            MergeResult result = MergeResult.Unmodified;
            result = this.MergePropertiesForIBitFieldElement(path, parent, original, incoming, local, newObject, conflictHandler);
            this.UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, IBitFieldElement>(overallResult, newObject);
        }

        /// <summary>
        /// Merges the four scalar fields of a bit-field element one after another. Each is merged
        /// independently, so a conflict on one field does not stop the others from being merged.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIBitFieldElement(string path, IFBModelObject parent, IBitFieldElement original, IBitFieldElement incoming, IBitFieldElement local, IBitFieldElement merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Unmodified;
            MergeResult r = MergeResult.Unmodified;


// The ref variable is seeded with merged's current value. MergeSimpleProperty may replace it, and
// the line after writes the outcome back to the merged object.
string mergedTextualValue = merged.TextualValue;
r = this.MergeSimpleProperty(original.TextualValue, incoming.TextualValue, local.TextualValue, ref mergedTextualValue, merged,  path + ".TextualValue", conflictHandler);
merged.TextualValue = mergedTextualValue;
UpdateOverallResult(ref result, r);


string mergedDisplayValue = merged.DisplayValue;
r = this.MergeSimpleProperty(original.DisplayValue, incoming.DisplayValue, local.DisplayValue, ref mergedDisplayValue, merged,  path + ".DisplayValue", conflictHandler);
merged.DisplayValue = mergedDisplayValue;
UpdateOverallResult(ref result, r);


// Value and Mask are ulong and go through the same generic MergeSimpleProperty as the string
// fields. The path suffix tells the properties apart.
ulong mergedValue = merged.Value;
r = this.MergeSimpleProperty(original.Value, incoming.Value, local.Value, ref mergedValue, merged,  path + ".Value", conflictHandler);
merged.Value = mergedValue;
UpdateOverallResult(ref result, r);


ulong mergedMask = merged.Mask;
r = this.MergeSimpleProperty(original.Mask, incoming.Mask, local.Mask, ref mergedMask, merged,  path + ".Mask", conflictHandler);
merged.Mask = mergedMask;
UpdateOverallResult(ref result, r);
            return result;
        }

        /// <summary>
        /// Null stays null. Otherwise it returns a fresh element whose four fields are assigned
        /// straight from obj by CopyPropertiesForIBitFieldElement.
        /// </summary>
        protected IBitFieldElement CloneIBitFieldElement(IBitFieldElement obj)
        {
            if (ReferenceEquals(obj, null))
                return null;

            var result = GeneralApiModelFactory.CreateBitFieldElement();
            this.CopyPropertiesForIBitFieldElement(obj, result);
            return result;
        }

        /// <summary>
        /// Plain assignment of all four fields. Bit-field elements hold no references that need
        /// deferred lookup.
        /// </summary>
        protected void CopyPropertiesForIBitFieldElement(IBitFieldElement source, IBitFieldElement dest) 
        {
dest.TextualValue = source.TextualValue;
dest.DisplayValue = source.DisplayValue;
dest.Value = source.Value;
dest.Mask = source.Mask;
        }

        /// <summary>
        /// Same shape as MergeIBitFieldElement: a new numeric-properties object, filled by
        /// MergePropertiesForINumericProperties, is returned with the folded result.
        /// </summary>
        protected virtual Tuple<MergeResult, INumericProperties> MergeINumericProperties(string path, IFBModelObject parent, INumericProperties original, INumericProperties incoming, INumericProperties local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.Unmodified;
            var newObject = GeneralApiModelFactory.CreateNumericProperties();

            MergeResult result = MergeResult.Unmodified;
            result = this.MergePropertiesForINumericProperties(path, parent, original, incoming, local, newObject, conflictHandler);
            this.UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, INumericProperties>(overallResult, newObject);
        }

        /// <summary>
        /// Merges the scalars first, then the two nested encodings objects, then the bit-field
        /// element list. Nested objects are merged by recursion through the callbacks passed to
        /// MergeFBProperty and MergeSimpleLists.
        /// </summary>
        protected virtual MergeResult MergePropertiesForINumericProperties(string path, IFBModelObject parent, INumericProperties original, INumericProperties incoming, INumericProperties local, INumericProperties merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Unmodified;
            MergeResult r = MergeResult.Unmodified;


// MinValue and MaxValue are Variant values merged as simple properties. They are compared and
// chosen as whole values, not field by field.
Variant mergedMinValue = merged.MinValue;
r = this.MergeSimpleProperty(original.MinValue, incoming.MinValue, local.MinValue, ref mergedMinValue, merged,  path + ".MinValue", conflictHandler);
merged.MinValue = mergedMinValue;
UpdateOverallResult(ref result, r);


Variant mergedMaxValue = merged.MaxValue;
r = this.MergeSimpleProperty(original.MaxValue, incoming.MaxValue, local.MaxValue, ref mergedMaxValue, merged,  path + ".MaxValue", conflictHandler);
merged.MaxValue = mergedMaxValue;
UpdateOverallResult(ref result, r);


bool mergedIsBoolean = merged.IsBoolean;
r = this.MergeSimpleProperty(original.IsBoolean, incoming.IsBoolean, local.IsBoolean, ref mergedIsBoolean, merged,  path + ".IsBoolean", conflictHandler);
merged.IsBoolean = mergedIsBoolean;
UpdateOverallResult(ref result, r);

IEncodings mergedRawToPhysEncodings = merged.RawToPhysEncodings;
// Nested objects go through MergeFBProperty. It is given a clone function, a comparer and
// MergeIEncodings, which it can call to build, compare or recursively merge the encodings.
// RawToPhysEncodings and ImplToPhysEncodings use identical callbacks.
r = this.MergeFBProperty(original.RawToPhysEncodings, incoming.RawToPhysEncodings, local.RawToPhysEncodings, out mergedRawToPhysEncodings, merged, path + ".RawToPhysEncodings", conflictHandler, CloneIEncodings, mGeneralApiComparer.CompareBaseIEncodings, MergeIEncodings);
merged.RawToPhysEncodings = mergedRawToPhysEncodings;
UpdateOverallResult(ref result, r);

IEncodings mergedImplToPhysEncodings = merged.ImplToPhysEncodings;
r = this.MergeFBProperty(original.ImplToPhysEncodings, incoming.ImplToPhysEncodings, local.ImplToPhysEncodings, out mergedImplToPhysEncodings, merged, path + ".ImplToPhysEncodings", conflictHandler, CloneIEncodings, mGeneralApiComparer.CompareBaseIEncodings, MergeIEncodings);
merged.ImplToPhysEncodings = mergedImplToPhysEncodings;
UpdateOverallResult(ref result, r);

// The path argument is a format string with a {0} slot instead of a fixed suffix, so
// MergeSimpleLists can form a separate path for each list element. The results are written into
// merged.BitFieldElements, which this method does not create but takes from merged.
r = this.MergeSimpleLists(original.BitFieldElements, incoming.BitFieldElements, local.BitFieldElements, merged.BitFieldElements, merged, path + ".BitFieldElements[{0}]", conflictHandler, GeneralApiModelFactory.CreateBitFieldElementList, CloneIBitFieldElement, mGeneralApiComparer.CompareBaseIBitFieldElement2, MergeIBitFieldElement);
UpdateOverallResult(ref result, r);
            return result;
        }

        /// <summary>
        /// Null in gives null out. Otherwise it returns a new factory object filled by
        /// CopyPropertiesForINumericProperties, which clones the nested encodings and bit-field
        /// elements too.
        /// </summary>
        protected INumericProperties CloneINumericProperties(INumericProperties obj)
        {
            if (ReferenceEquals(obj, null))
                return null;

            var result = GeneralApiModelFactory.CreateNumericProperties();
            this.CopyPropertiesForINumericProperties(obj, result);
            return result;
        }

        /// <summary>
        /// Makes new Variant objects for MinValue and MaxValue instead of assigning the source's
        /// Variant instances, and clones the nested encodings through CloneIEncodings.
        /// </summary>
        protected void CopyPropertiesForINumericProperties(INumericProperties source, INumericProperties dest) 
        {
dest.MinValue = new Variant(source.MinValue);
dest.MaxValue = new Variant(source.MaxValue);
dest.IsBoolean = source.IsBoolean;
dest.RawToPhysEncodings = this.CloneIEncodings(source.RawToPhysEncodings);
dest.ImplToPhysEncodings = this.CloneIEncodings(source.ImplToPhysEncodings);
// Each element is cloned and appended to dest's existing list without clearing it first. Calling
// this on a dest that already has elements therefore adds to them.
foreach (var item in source.BitFieldElements)
{
    dest.BitFieldElements.AddElement(this.CloneIBitFieldElement(item));
}
        }

        /// <summary>
        /// Entry point for merging a semantic data type. It creates the target object, delegates to
        /// MergePropertiesForISemanticDataType and wraps the result with the new object.
        /// </summary>
        protected virtual Tuple<MergeResult, ISemanticDataType> MergeISemanticDataType(string path, IFBModelObject parent, ISemanticDataType original, ISemanticDataType incoming, ISemanticDataType local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = MergeResult.Unmodified;
            var newObject = GeneralApiModelFactory.CreateSemanticDataType();

            MergeResult result = MergeResult.Unmodified;
            result = this.MergePropertiesForISemanticDataType(path, parent, original, incoming, local, newObject, conflictHandler);
            this.UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, ISemanticDataType>(overallResult, newObject);
        }

        /// <summary>
        /// Mixes both reference styles. DataType and RawValueDataType are path references resolved
        /// later through mActions, while NumericProperties is an owned sub-object merged at once
        /// through MergeFBProperty.
        /// </summary>
        protected virtual MergeResult MergePropertiesForISemanticDataType(string path, IFBModelObject parent, ISemanticDataType original, ISemanticDataType incoming, ISemanticDataType local, ISemanticDataType merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Unmodified;
            MergeResult r = MergeResult.Unmodified;

// merge dataType
{
List<Action> currentActions = mActions;
string mergedDataTypeRef;
// DataType is merged as a path string. A null result clears the property, and a non-null result
// queues a lookup labelled "Property 'DataType'".
r = this.MergePathReferences<IDataType>(original.DataType, incoming.DataType, local.DataType, out mergedDataTypeRef,  path + ".DataType",  merged, conflictHandler);
if(mergedDataTypeRef == null)
{
    merged.DataType = null;
}
else
{
    currentActions.Add(() => 
        {
            var resolveResult = mObjectsFromPath.Resolve<IDataType>(mergedDataTypeRef, merged, "Property 'DataType'", mValidationIssues);
            merged.DataType = resolveResult;
        });
}
UpdateOverallResult(ref result, r);
// Unlike the two data-type references, NumericProperties is cloned and merged directly, so it is
// set when this call returns rather than after mActions runs.
INumericProperties mergedNumericProperties = merged.NumericProperties;
r = this.MergeFBProperty(original.NumericProperties, incoming.NumericProperties, local.NumericProperties, out mergedNumericProperties, merged, path + ".NumericProperties", conflictHandler, CloneINumericProperties, mGeneralApiComparer.CompareBaseINumericProperties, MergeINumericProperties);
merged.NumericProperties = mergedNumericProperties;
UpdateOverallResult(ref result, r);
// merge rawValueDataType
List<Action> currentActions0 = mActions;
string mergedRawValueDataTypeRef;
// RawValueDataType follows the DataType pattern. Its r is folded into the result after the
// enclosing block ends.
r = this.MergePathReferences<IDataType>(original.RawValueDataType, incoming.RawValueDataType, local.RawValueDataType, out mergedRawValueDataTypeRef,  path + ".RawValueDataType",  merged, conflictHandler);
if(mergedRawValueDataTypeRef == null)
{
    merged.RawValueDataType = null;
}
else
{
    currentActions0.Add(() => 
        {
            var resolveResult0 = mObjectsFromPath.Resolve<IDataType>(mergedRawValueDataTypeRef, merged, "Property 'RawValueDataType'", mValidationIssues);
            merged.RawValueDataType = resolveResult0;
        });
}
}
            // Folds in the RawValueDataType outcome, the last of the three properties merged here.
            UpdateOverallResult(ref result, r);
            return result;
        }

        /// <summary>
        /// Returns null for null input. Otherwise it returns a new semantic data type whose
        /// NumericProperties is cloned now and whose two data-type references are queued on
        /// mActions.
        /// </summary>
        protected ISemanticDataType CloneISemanticDataType(ISemanticDataType obj)
        {
            if (ReferenceEquals(obj, null))
                return null;

            var result = GeneralApiModelFactory.CreateSemanticDataType();
            this.CopyPropertiesForISemanticDataType(obj, result);
            return result;
        }

        /// <summary>
        /// The two data-type references are recorded by path and resolved later against dest. The
        /// numeric properties are deep-cloned in between.
        /// </summary>
        protected void CopyPropertiesForISemanticDataType(ISemanticDataType source, ISemanticDataType dest) 
        {

// copy dataType
List<Action> currentActions = mActions;
if(source.DataType == null)
{
    dest.DataType = null;
}
else
{
    string elementPath = source.DataType.Path;
    currentActions.Add(() =>
        {
            var resolveResult = mObjectsFromPath.Resolve<IDataType>(elementPath, dest, "Property 'DataType'", mValidationIssues);
            dest.DataType = resolveResult;
        });
}
// Owned sub-object: cloned immediately. CloneINumericProperties returns null when the source has
// none, so dest then gets null.
dest.NumericProperties = this.CloneINumericProperties(source.NumericProperties);
// copy rawValueDataType
List<Action> currentActions0 = mActions;
if(source.RawValueDataType == null)
{
    dest.RawValueDataType = null;
}
else
{
    string elementPath0 = source.RawValueDataType.Path;
    currentActions0.Add(() =>
        {
            var resolveResult0 = mObjectsFromPath.Resolve<IDataType>(elementPath0, dest, "Property 'RawValueDataType'", mValidationIssues);
            dest.RawValueDataType = resolveResult0;
        });
}
        }

        /// <summary>
        /// Does not build a new object and merge its properties. It calls MergeBaseTypes with the
        /// clone function and a comparer, and then adjusts the outcome it reports.
        /// </summary>
        protected virtual Tuple<MergeResult, IProviderSpecificInfo> MergeIProviderSpecificInfo(string path, IFBModelObject parent, IProviderSpecificInfo original, IProviderSpecificInfo incoming, IProviderSpecificInfo local, IConflictHandler conflictHandler)
        {
            Tuple<MergeResult, IProviderSpecificInfo> result = this.MergeBaseTypes(path, parent, original, incoming, local, CloneIProviderSpecificInfo, this.mGeneralApiComparer.CompareBaseIProviderSpecificInfo2, conflictHandler);
            // Unmodified, Merged and Conflict results are passed through unchanged with the object
            // MergeBaseTypes produced.
            switch(result.Item1)
            {
                case MergeResult.Unmodified:
                case MergeResult.Merged:
                case MergeResult.Conflict:
                    return result;

                // Swapped, and any value not listed above, is reported as Conflict, paired with
                // the result of CloneIProviderSpecificInfo applied to the local version.
                case MergeResult.Swapped:
                default:
                    return new Tuple<MergeResult, IProviderSpecificInfo>(MergeResult.Conflict, CloneIProviderSpecificInfo(local));
            }
        }

        /// <summary>
        /// Merges ProviderType and Creator as simple values. Part is not merged but redirected to
        /// mTargetPart.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIProviderSpecificInfo(string path, IFBModelObject parent, IProviderSpecificInfo original, IProviderSpecificInfo incoming, IProviderSpecificInfo local, IProviderSpecificInfo merged, IConflictHandler conflictHandler)
        {
            var result = MergeResult.Unmodified;
            MergeResult r = MergeResult.Unmodified;


DefinitionProvider mergedProviderType = merged.ProviderType;
r = this.MergeSimpleProperty(original.ProviderType, incoming.ProviderType, local.ProviderType, ref mergedProviderType, merged,  path + ".ProviderType", conflictHandler);
merged.ProviderType = mergedProviderType;
UpdateOverallResult(ref result, r);


DefinitionProvider mergedCreator = merged.Creator;
r = this.MergeSimpleProperty(original.Creator, incoming.Creator, local.Creator, ref mergedCreator, merged,  path + ".Creator", conflictHandler);
merged.Creator = mergedCreator;
UpdateOverallResult(ref result, r);
// Part is not taken from any version. If any of the three versions has a Part, merged gets
// mTargetPart, otherwise null. For example, original and incoming with no Part and local with one
// still gives mTargetPart.
merged.Part = (original.Part != null || incoming.Part != null || local.Part != null) ? mTargetPart : null;
            return result;
        }

        /// <summary>
        /// A null input returns null before anything else is checked. For a non-null input the
        /// shown code also returns null and does not create or copy a provider-info object.
        /// </summary>
        protected IProviderSpecificInfo CloneIProviderSpecificInfo(IProviderSpecificInfo obj)
        {
            if (ReferenceEquals(obj, null))
                return null;

            return null;
        }

        /// <summary>
        /// Copies ProviderType and Creator by assignment and applies the same Part rule as the
        /// merge.
        /// </summary>
        protected void CopyPropertiesForIProviderSpecificInfo(IProviderSpecificInfo source, IProviderSpecificInfo dest) 
        {
dest.ProviderType = source.ProviderType;
dest.Creator = source.Creator;
// A non-null source Part is replaced by mTargetPart rather than copied, so the copy points at the
// merge target's part and not at the source's.
dest.Part = (source.Part != null) ? mTargetPart : null;
        }
    }
}
