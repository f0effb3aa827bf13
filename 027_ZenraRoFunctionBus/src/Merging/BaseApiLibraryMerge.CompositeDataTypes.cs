/*
 * Performs three-way merges (original, incoming, local) and deep copies for data type fields, data
 * type properties, parameters and the composite data types (union, struct, signal group, PDU,
 * class). Each Merge method creates an empty object from GeneralApiModelFactory, fills it property
 * by property, and folds every step's MergeResult into one overall result with
 * UpdateOverallResult. Clone methods dispatch on the runtime type and then use CopyProperties
 * methods that chain from the most specific interface down to the base ones. References to other
 * model objects are not assigned directly. Their name or path is captured and resolved later by
 * lambdas queued in mLaterActions or mActions, so those lists must run only after the whole merged
 * model, with its parent links, has been built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {
        // Protected Methods
        protected void CopyPropertiesForIDataTypeField(IDataTypeField source, IDataTypeField dest)
        {
            // Base IFunctionBusObject properties are copied first. Only the field-specific
            // properties are handled below.
            CopyPropertiesForIFunctionBusObject(source, dest);

            // DataType goes through CloneISemanticDataType instead of being assigned directly,
            // unlike the plain values copied below it.
            dest.DataType = CloneISemanticDataType(source.DataType);

            dest.RelativeBitOffset = source.RelativeBitOffset;

            dest.IsOptional = source.IsOptional;
            if (source.Discriminator == null)
                dest.Discriminator = null;
            else
            {
                // Only the discriminator's name is captured, not the object. While a composite
                // type is being copied, CopyPropertiesForICompositeDataType adds all cloned fields
                // first and sets their Parent afterwards, so at this point dest.Parent is not yet
                // set and the sibling may not exist.
                var discriminatorName = source.Discriminator.Name;
                // Runs through mLaterActions. When it runs, dest.Parent must already point to the
                // owning composite, or the lookup below searches an empty sequence.
                mLaterActions.Add(() => 
                        {
                            // Looks for a sibling field of dest with the same name. If several
                            // siblings share the name, the first one wins. With no parent the
                            // search is empty and o is null.
                            var o = (dest.Parent != null ? dest.Parent.Fields : Enumerable.Empty<IDataTypeField>()).FirstOrDefault(e => e.Name == discriminatorName);
                            // An error is recorded only for a non-blank name. A blank name that
                            // matches nothing falls through and sets Discriminator to null.
                            if (o == null && !string.IsNullOrWhiteSpace(discriminatorName))
                            {
                                 mValidationIssues.Add(new Persistency.ValidationIssue() { AffectedElements=new List<IFBModelObject>() { dest },
                                        Description = dest.GetType().Name + ": Property 'Discriminator' cannot be resolved from name-based reference '" + discriminatorName + "', referenced object not defined.",
                                        Severity=SeverityLevel.Error,
                                        Type=IssueType.Unresolved
                                        }
                                 );
                                 // On an unresolved name, dest.Discriminator is left untouched and
                                 // only the validation issue records the failure.
                                 return;
                            }
                            dest.Discriminator = o;
                        }
                        );
            }
             
            // Each value range is cloned and appended with AddElement, so entries already present
            // in dest are kept.
            foreach (var o in source.DiscriminatorValueRanges)
                dest.DiscriminatorValueRanges.AddElement(CloneIDiscriminatorValueRange(o));
            // Additional info items whose clone comes back null are skipped, so dest may end up
            // with fewer entries than source.
            foreach (var o in source.AdditionalInfo)
            {
                var info = CloneAdditionalInfoObject(o);
                if (info != null)
                    dest.AdditionalInfo.AddElement(info);
            }
        }

        /// <summary>
        /// Builds a fresh property from the factory and lets MergePropertiesForIDataTypeProperty
        /// fill it. The caller gets both the combined result and the new object.
        /// </summary>
        protected virtual Tuple<MergeResult, IDataTypeProperty> MergeIDataTypeProperty(string path, IFBModelObject parent, IDataTypeProperty original, IDataTypeProperty incoming, IDataTypeProperty local, IConflictHandler conflictHandler)
        {
            // Starts at the enum's zero value. UpdateOverallResult then combines it with each
            // step's result.
            MergeResult overallResult = 0;
            IDataTypeProperty merged = GeneralApiModelFactory.CreateDataTypeProperty();
            MergeResult result = 0;
            result = MergePropertiesForIDataTypeProperty(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, IDataTypeProperty>(overallResult, merged);
        }

        protected virtual MergeResult MergePropertiesForIDataTypeProperty(string path, IFBModelObject parent, IDataTypeProperty original, IDataTypeProperty incoming, IDataTypeProperty local, IDataTypeProperty merged, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;
            MergeResult result;
            // Base properties are merged first, with the same path prefix, before the
            // property-specific ones.
            result = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            {
                // Because MergeFBProperty takes this as an out parameter, the initial read of
                // merged.DataType is always replaced. The clone, compare and nested merge
                // delegates let a complex data type be merged recursively rather than only picked
                // from one side.
                ISemanticDataType preMergeValue = merged.DataType;
                result = MergeFBProperty<ISemanticDataType>(original.DataType, incoming.DataType, local.DataType, out preMergeValue, merged, path + ".DataType", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
                merged.DataType = preMergeValue;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                // MergeSimpleProperty takes the value by ref and writes the chosen value back.
                // That value is then stored on merged.
                bool preMergeValue = merged.HasGetter;
                result = MergeSimpleProperty<bool>(original.HasGetter, incoming.HasGetter, local.HasGetter, ref preMergeValue, merged, path + ".HasGetter", conflictHandler);
                merged.HasGetter = preMergeValue;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                bool preMergeValue = merged.HasSetter;
                result = MergeSimpleProperty<bool>(original.HasSetter, incoming.HasSetter, local.HasSetter, ref preMergeValue, merged, path + ".HasSetter", conflictHandler);
                merged.HasSetter = preMergeValue;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                bool preMergeValue = merged.HasNotification;
                result = MergeSimpleProperty<bool>(original.HasNotification, incoming.HasNotification, local.HasNotification, ref preMergeValue, merged, path + ".HasNotification", conflictHandler);
                merged.HasNotification = preMergeValue;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                // Prototype references are merged as path strings rather than objects. A null path
                // means no prototype. Otherwise the object is resolved later through mActions
                // against the merged model, where the target may not exist yet while merging.
                string getterPrototypeRef;
                result = MergePathReferences<IFunctionPrototype>(original.GetterPrototype,
                    incoming.GetterPrototype, local.GetterPrototype, out getterPrototypeRef,
                    path + ".GetterPrototype", merged, conflictHandler);
                if (getterPrototypeRef == null)
                    merged.GetterPrototype = null;
                else
                    mActions.Add(() => merged.GetterPrototype = mObjectsFromPath.Resolve<IFunctionPrototype>(getterPrototypeRef, merged, "Property 'GetterPrototype'", mValidationIssues));

                UpdateOverallResult(ref overallResult, result);
            }
            {
                // Same deferred path resolution as the getter, applied to the setter prototype.
                string setterPrototypeRef;
                result = MergePathReferences<IFunctionPrototype>(original.SetterPrototype,
                    incoming.SetterPrototype, local.SetterPrototype, out setterPrototypeRef,
                    path + ".SetterPrototype", merged, conflictHandler);
                if (setterPrototypeRef == null)
                    merged.SetterPrototype = null;
                else
                    mActions.Add(() => merged.SetterPrototype = mObjectsFromPath.Resolve<IFunctionPrototype>(setterPrototypeRef, merged, "Property 'SetterPrototype'", mValidationIssues));
                                    
                UpdateOverallResult(ref overallResult, result);
            }
            return overallResult;
        }

        /// <summary>
        /// A null input gives null. Otherwise a new factory-created property is filled by
        /// CopyPropertiesForIDataTypeProperty.
        /// </summary>
        protected IDataTypeProperty CloneIDataTypeProperty(IDataTypeProperty obj)
        {
            if (obj == null)
                return null;
            var clonedObj = GeneralApiModelFactory.CreateDataTypeProperty();
            CopyPropertiesForIDataTypeProperty(obj, clonedObj);
            return clonedObj;
        }

        protected void CopyPropertiesForIDataTypeProperty(IDataTypeProperty source, IDataTypeProperty dest)
        {
            CopyPropertiesForIFunctionBusObject(source, dest);

            dest.DataType = CloneISemanticDataType(source.DataType);

            dest.HasGetter = source.HasGetter;

            dest.HasSetter = source.HasSetter;

            dest.HasNotification = source.HasNotification;
            // The getter is not shared with source. Only its path is kept, and the deferred action
            // resolves it against the model being built, so dest refers to the object in the new
            // model.
            if (source.GetterPrototype == null)
                dest.GetterPrototype = null;
            else
            {
                var getterPath = source.GetterPrototype.Path;
                mActions.Add(() =>
                {
                    dest.GetterPrototype = mObjectsFromPath.Resolve<IFunctionPrototype>(getterPath, dest, "Property 'GetterPrototype'", mValidationIssues);
                });
            }

            if (source.SetterPrototype == null)
                dest.SetterPrototype = null;
            else
            {
                // Same deferred resolution as the getter above, using the setter's path.
                var setterPath = source.SetterPrototype.Path;
                mActions.Add(() =>
                {
                    dest.SetterPrototype = mObjectsFromPath.Resolve<IFunctionPrototype>(setterPath, dest, "Property 'SetterPrototype'", mValidationIssues);
                });
            }
        }

        /// <summary>
        /// MergeBaseTypes first decides at the level of the whole composite. If the result is
        /// NoChangesUsingOriginal, TakeOverLocalChanges or TakeOverIncomingChanges, that tuple is
        /// returned unchanged. NoChangesUsingLocal, MergedUsingLocalAndIncomingChanges and any
        /// other value go on to the per-subtype merge below.
        /// </summary>
        protected virtual Tuple<MergeResult, ICompositeDataType> MergeICompositeDataType(string path, IFBModelObject parent, ICompositeDataType original, ICompositeDataType incoming, ICompositeDataType local, IConflictHandler conflictHandler)
        {
            var mergedBaseType = MergeBaseTypes<ICompositeDataType>(path, parent, original, incoming, local, CloneICompositeDataType, mGeneralApiComparer.CompareBaseICompositeDataType2, conflictHandler);
            switch (mergedBaseType.Item1)
            {
                case MergeResult.NoChangesUsingOriginal:
                case MergeResult.TakeOverLocalChanges:
                case MergeResult.TakeOverIncomingChanges:
                    return mergedBaseType;
                case MergeResult.NoChangesUsingLocal:
                case MergeResult.MergedUsingLocalAndIncomingChanges:
                default:
                    break;
            }

            // Dispatch depends only on original's runtime type. incoming and local are cast with
            // as, so they become null if their runtime type differs from original's.
            if (original is IUnionDataType)
            {
                Tuple<MergeResult, IUnionDataType> typedResult = MergeIUnionDataType(path, parent, original as IUnionDataType, incoming as IUnionDataType, local as IUnionDataType, conflictHandler);
                // The typed tuple is rebuilt as an ICompositeDataType tuple with the same result
                // and object.
                return new Tuple<MergeResult, ICompositeDataType>(typedResult.Item1, typedResult.Item2 as ICompositeDataType);
            }
            if (original is IStructDataType)
            {
                Tuple<MergeResult, IStructDataType> typedResult = MergeIStructDataType(path, parent, original as IStructDataType, incoming as IStructDataType, local as IStructDataType, conflictHandler);
                return new Tuple<MergeResult, ICompositeDataType>(typedResult.Item1, typedResult.Item2 as ICompositeDataType);
            }
            if (original is ISignalGroupDefinition)
            {
                Tuple<MergeResult, ISignalGroupDefinition> typedResult = MergeISignalGroupDefinition(path, parent, original as ISignalGroupDefinition, incoming as ISignalGroupDefinition, local as ISignalGroupDefinition, conflictHandler);
                return new Tuple<MergeResult, ICompositeDataType>(typedResult.Item1, typedResult.Item2 as ICompositeDataType);
            }
            if (original is IPDUDefinition)
            {
                Tuple<MergeResult, IPDUDefinition> typedResult = MergeIPDUDefinition(path, parent, original as IPDUDefinition, incoming as IPDUDefinition, local as IPDUDefinition, conflictHandler);
                return new Tuple<MergeResult, ICompositeDataType>(typedResult.Item1, typedResult.Item2 as ICompositeDataType);
            }
            if (original is IClass)
            {
                Tuple<MergeResult, IClass> typedResult = MergeIClass(path, parent, original as IClass, incoming as IClass, local as IClass, conflictHandler);
                return new Tuple<MergeResult, ICompositeDataType>(typedResult.Item1, typedResult.Item2 as ICompositeDataType);
            }
                // If original matches none of the five subtypes, local is cloned and reported as
                // NoChangesUsingLocal. That clone is null when CloneICompositeDataType also fails
                // to recognise local.
                return new Tuple<MergeResult, ICompositeDataType>(MergeResult.NoChangesUsingLocal, CloneICompositeDataType(local));
        }

        protected virtual MergeResult MergePropertiesForICompositeDataType(string path, IFBModelObject parent, ICompositeDataType original, ICompositeDataType incoming, ICompositeDataType local, ICompositeDataType merged, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;
            MergeResult result;
            // Merges the IDataType-level properties before the composite's own fields and bit
            // counts.
            result = MergePropertiesForIDataType(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);

            // Fields are merged as a list. GeneralApiModelFactory.CreateDataTypeFieldList,
            // CloneIDataTypeField, CompareBaseIDataTypeField and MergeIDataTypeField are supplied
            // as the element factory, copier, matcher and per-element merger.
            result = MergeLists(original.Fields, incoming.Fields, local.Fields,
                merged.Fields, merged, conflictHandler, GeneralApiModelFactory.CreateDataTypeFieldList,
                    CloneIDataTypeField, mGeneralApiComparer.CompareBaseIDataTypeField, MergeIDataTypeField);
            UpdateOverallResult(ref overallResult, result);
                // After the list merge, every non-null field gets merged as its Parent. Deferred
                // discriminator lookups in CopyPropertiesForIDataTypeField depend on Parent.Fields
                // to find siblings.
                foreach (var o in merged.Fields)
                {
                    if (o != null) // then it is a keeper anyway
                        o.Parent = merged;
                }
            {
                // Bitcount and RawBitcount are merged separately as plain values. A conflict on
                // one does not affect the other.
                uint preMergeValue = merged.Bitcount;
                result = MergeSimpleProperty<uint>(original.Bitcount, incoming.Bitcount, local.Bitcount, ref preMergeValue, merged, path + ".Bitcount", conflictHandler);
                merged.Bitcount = preMergeValue;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                uint preMergeValue = merged.RawBitcount;
                result = MergeSimpleProperty<uint>(original.RawBitcount, incoming.RawBitcount, local.RawBitcount, ref preMergeValue, merged, path + ".RawBitcount", conflictHandler);
                merged.RawBitcount = preMergeValue;
                UpdateOverallResult(ref overallResult, result);
            }
            return overallResult;
        }

        /// <summary>
        /// Type tests run in order: union, struct, signal group, PDU, class. An object implementing
        /// more than one of these is cloned as the first match. An unrecognised type gives null.
        /// </summary>
        protected ICompositeDataType CloneICompositeDataType(ICompositeDataType obj)
        {
            if (obj == null)
                return null;
            if (obj is IUnionDataType)
                return CloneIUnionDataType(obj as IUnionDataType);
            if (obj is IStructDataType)
                return CloneIStructDataType(obj as IStructDataType);
            if (obj is ISignalGroupDefinition)
                return CloneISignalGroupDefinition(obj as ISignalGroupDefinition);
            if (obj is IPDUDefinition)
                return CloneIPDUDefinition(obj as IPDUDefinition);
            if (obj is IClass)
                return CloneIClass(obj as IClass);
            return null;
        }

        protected void CopyPropertiesForICompositeDataType(ICompositeDataType source, ICompositeDataType dest)
        {
            // IDataType properties are copied before fields, so dest has its base data in place
            // before children are attached.
            CopyPropertiesForIDataType(source, dest);
            
            // All fields are cloned and added first. Parent is only set afterwards, which is why
            // discriminator resolution in the field copy is deferred.
            foreach (var o in source.Fields)
                dest.Fields.AddElement(CloneIDataTypeField(o));
            // Iterates dest's list, not source's, so each cloned field points to its new owner.
            // Null entries are skipped.
            foreach (var o in dest.Fields)
            {
                if (o != null)
                    o.Parent = dest;
            }
            // Bit counts are copied as plain values, with no recomputation from the fields.
            dest.Bitcount = source.Bitcount;
            
            dest.RawBitcount = source.RawBitcount;
        }

        /// <summary>
        /// Same create-then-fill pattern as MergeIDataTypeProperty, using a fresh union from the
        /// factory.
        /// </summary>
        protected virtual Tuple<MergeResult, IUnionDataType> MergeIUnionDataType(string path, IFBModelObject parent, IUnionDataType original, IUnionDataType incoming, IUnionDataType local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;
            IUnionDataType merged = GeneralApiModelFactory.CreateUnionDataType();
            MergeResult result = 0;
            result = MergePropertiesForIUnionDataType(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, IUnionDataType>(overallResult, merged);
        }

        /// <summary>
        /// A union adds no merge steps of its own. Its result is exactly the composite-level merge
        /// of fields, bit counts and base properties.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIUnionDataType(string path, IFBModelObject parent, IUnionDataType original, IUnionDataType incoming, IUnionDataType local, IUnionDataType merged, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;
            MergeResult result;
            result = MergePropertiesForICompositeDataType(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return overallResult;
        }

        /// <summary>
        /// A null input gives null. Otherwise a fresh union is filled through the composite copy
        /// chain.
        /// </summary>
        protected IUnionDataType CloneIUnionDataType(IUnionDataType obj)
        {
            if (obj == null)
                return null;
            var clonedObj = GeneralApiModelFactory.CreateUnionDataType();
            CopyPropertiesForIUnionDataType(obj, clonedObj);
            return clonedObj;
        }

        /// <summary>
        /// A union has no properties of its own here. Copying is entirely the composite copy,
        /// including reparenting of the fields.
        /// </summary>
        protected void CopyPropertiesForIUnionDataType(IUnionDataType source, IUnionDataType dest)
        {
            CopyPropertiesForICompositeDataType(source, dest);
        }

        /// <summary>
        /// Same create-then-fill pattern as for unions, using a fresh struct from the factory.
        /// </summary>
        protected virtual Tuple<MergeResult, IStructDataType> MergeIStructDataType(string path, IFBModelObject parent, IStructDataType original, IStructDataType incoming, IStructDataType local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;
            IStructDataType merged = GeneralApiModelFactory.CreateStructDataType();
            MergeResult result = 0;
            result = MergePropertiesForIStructDataType(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, IStructDataType>(overallResult, merged);
        }

        /// <summary>
        /// Like unions, structs contribute nothing beyond the composite-level merge.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIStructDataType(string path, IFBModelObject parent, IStructDataType original, IStructDataType incoming, IStructDataType local, IStructDataType merged, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;
            MergeResult result;
            result = MergePropertiesForICompositeDataType(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return overallResult;
        }

        /// <summary>
        /// A null input gives null. Otherwise a fresh struct is filled through the composite copy
        /// chain.
        /// </summary>
        protected IStructDataType CloneIStructDataType(IStructDataType obj)
        {
            if (obj == null)
                return null;
            var clonedObj = GeneralApiModelFactory.CreateStructDataType();
            CopyPropertiesForIStructDataType(obj, clonedObj);
            return clonedObj;
        }

        /// <summary>
        /// Struct copying is entirely the composite copy: base data, cloned and reparented fields,
        /// and bit counts.
        /// </summary>
        protected void CopyPropertiesForIStructDataType(IStructDataType source, IStructDataType dest)
        {
            CopyPropertiesForICompositeDataType(source, dest);
        }

        /// <summary>
        /// Creates an empty parameter and fills it through MergePropertiesForIParameter. The
        /// combined result is returned alongside it.
        /// </summary>
        protected virtual Tuple<MergeResult, IParameter> MergeIParameter(string path, IFBModelObject parent, IParameter original, IParameter incoming, IParameter local, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;
            IParameter merged = GeneralApiModelFactory.CreateParameter();
            MergeResult result = 0;
            result = MergePropertiesForIParameter(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            return new Tuple<MergeResult, IParameter>(overallResult, merged);
        }

        /// <summary>
        /// Merges base properties, then DataType, IsOptional and Direction, folding each result
        /// into the overall one. Parameters hold no object references, so nothing is queued for
        /// deferred resolution.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIParameter(string path, IFBModelObject parent, IParameter original, IParameter incoming, IParameter local, IParameter merged, IConflictHandler conflictHandler)
        {
            MergeResult overallResult = 0;
            MergeResult result;
            result = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref overallResult, result);
            {
                // As with properties, DataType is merged with clone, compare and nested merge
                // delegates. The out parameter replaces the initial read.
                ISemanticDataType preMergeValue = merged.DataType;
                result = MergeFBProperty<ISemanticDataType>(original.DataType, incoming.DataType, local.DataType, out preMergeValue, merged, path + ".DataType", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
                merged.DataType = preMergeValue;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                bool preMergeValue = merged.IsOptional;
                result = MergeSimpleProperty<bool>(original.IsOptional, incoming.IsOptional, local.IsOptional, ref preMergeValue, merged, path + ".IsOptional", conflictHandler);
                merged.IsOptional = preMergeValue;
                UpdateOverallResult(ref overallResult, result);
            }
            {
                // Direction is an enum value, so it is merged like the booleans, with no nested
                // merge.
                ParameterDirection preMergeValue = merged.Direction;
                result = MergeSimpleProperty<ParameterDirection>(original.Direction, incoming.Direction, local.Direction, ref preMergeValue, merged, path + ".Direction", conflictHandler);
                merged.Direction = preMergeValue;
                UpdateOverallResult(ref overallResult, result);
            }
            return overallResult;
        }

        /// <summary>
        /// A null input gives null. Otherwise a factory-created parameter is filled by
        /// CopyPropertiesForIParameter.
        /// </summary>
        protected IParameter CloneIParameter(IParameter obj)
        {
            if (obj == null)
                return null;
            var clonedObj = GeneralApiModelFactory.CreateParameter();
            CopyPropertiesForIParameter(obj, clonedObj);
            return clonedObj;
        }

        /// <summary>
        /// Base properties come first, then DataType through CloneISemanticDataType and the two
        /// plain values. No deferred actions are needed.
        /// </summary>
        protected void CopyPropertiesForIParameter(IParameter source, IParameter dest)
        {
            CopyPropertiesForIFunctionBusObject(source, dest);

            dest.DataType = CloneISemanticDataType(source.DataType);

            dest.IsOptional = source.IsOptional;

            dest.Direction = source.Direction;
        }
    }
}
