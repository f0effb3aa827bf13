/*
 * Builds three-way merges of API model objects (classes, single encodings and encoding
 * collections) by comparing an original, an incoming and a local version and producing a new
 * merged object plus a MergeResult. Each MergeX method creates an empty object from
 * GeneralApiModelFactory and hands it to MergePropertiesForX. That method first merges the
 * inherited properties through the base type's method, then each own scalar through
 * MergeSimpleProperty and each child list through MergeLists or MergeSimpleLists, folding every
 * step into one status with UpdateOverallResult. CloneX and CopyPropertiesForX build deep copies
 * the same way, base properties first, and both paths point copied children back at their new
 * owner.
 */
using System;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {
        /// <summary>
        /// Fills the caller-supplied merged class in a fixed order: composite data type base
        /// properties, then Type, then the Methods, PDUs and Properties lists. The status starts at
        /// NoChange, and each step's result is passed through UpdateOverallResult, so the returned
        /// value reflects every step rather than only the last.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIClass(string path, IFBModelObject parent, IClass original, IClass incoming, IClass local, IClass merged, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            MergeResult mr = status;

            mr = this.MergePropertiesForICompositeDataType(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref status, mr);

            // C# cannot pass a property as a ref argument, so the current merged value goes
            // through a local and is written back after the call.
            ClassType temp_Type = merged.Type;
            // The path suffix names the property for the conflict handler; for example, a path of
            // "Lib.Gateway" is reported as "Lib.Gateway.Type".
            mr = MergeSimpleProperty(original.Type, incoming.Type, local.Type, ref temp_Type, merged, path + ".Type", conflictHandler);
            merged.Type = temp_Type;
            UpdateOverallResult(ref status, mr);

            
            // MergeLists receives four delegates: the factory for an empty list, the cloner used
            // to copy elements, the comparer that matches elements across the three versions, and
            // the per-element merge. Unlike the encoding collections below, it gets no path
            // pattern.
            mr = MergeLists<IMethod>(original.Methods, incoming.Methods, local.Methods, merged.Methods, merged, conflictHandler, GeneralApiModelFactory.CreateMethodList, CloneIMethod, this.mGeneralApiComparer.CompareBaseIMethod, MergeIMethod);
            UpdateOverallResult(ref status, mr);
            
            // Every non-null method now in the merged list gets Class set to merged, so the
            // back-reference points at the merged class whichever input the element came from.
            // Null entries are skipped.
            foreach (IMethod element in merged.Methods)
            {
                if (element != null)
                {
                    element.Class = merged;
                }
            }
            
            mr = MergeLists<IMemberPDU>(original.PDUs, incoming.PDUs, local.PDUs, merged.PDUs, merged, conflictHandler, GeneralApiModelFactory.CreateMemberPDUList, CloneIMemberPDU, this.mGeneralApiComparer.CompareBaseIMemberPDU, MergeIMemberPDU);
            UpdateOverallResult(ref status, mr);
            
            // Same re-parenting as for methods, applied to the merged PDUs.
            foreach (IMemberPDU element in merged.PDUs)
            {
                if (element != null)
                {
                    element.Class = merged;
                }
            }
            
            mr = MergeLists<IDataTypeProperty>(original.Properties, incoming.Properties, local.Properties, merged.Properties, merged, conflictHandler, GeneralApiModelFactory.CreateDataTypePropertyList, CloneIDataTypeProperty, this.mGeneralApiComparer.CompareBaseIDataTypeProperty, MergeIDataTypeProperty);
            UpdateOverallResult(ref status, mr);
            
            // Data type properties link to their owner through Parent rather than Class.
            foreach (IDataTypeProperty element in merged.Properties)
            {
                if (element != null)
                {
                    element.Parent = merged;
                }
            }

            return status;
        }
        
        /// <summary>
        /// A null input gives null. Otherwise a fresh factory class is deep-copied from obj.
        /// </summary>
        protected IClass CloneIClass(IClass obj){
            if(obj == null)
               return null;

            IClass result = GeneralApiModelFactory.CreateClass();
            CopyPropertiesForIClass(obj, result);
            return result;
        }
        
        
        /// <summary>
        /// Copies the composite base properties first, then Type, then appends clones of each
        /// method, PDU and property to dest's lists. Each back-reference loop runs after its add
        /// loop, so the clones end up pointing at dest and not at source.
        /// </summary>
        protected void CopyPropertiesForIClass(IClass source, IClass dest)
        {
            CopyPropertiesForICompositeDataType(source, dest);

            dest.Type = source.Type;
            
            foreach (IMethod item in source.Methods)
            {
                dest.Methods.AddElement(CloneIMethod(item));
            }
            
            foreach (IMethod element in dest.Methods)
            {
                if (element != null)
                {
                    element.Class = dest;
                }
            }
            
            foreach (IMemberPDU item in source.PDUs)
            {
                dest.PDUs.AddElement(CloneIMemberPDU(item));
            }
            
            foreach (IMemberPDU element in dest.PDUs)
            {
                if (element != null)
                {
                    element.Class = dest;
                }
            }
            
            foreach (IDataTypeProperty item in source.Properties)
            {
                dest.Properties.AddElement(CloneIDataTypeProperty(item));
            }
            
            foreach (IDataTypeProperty element in dest.Properties)
            {
                if (element != null)
                {
                    element.Parent = dest;
                }
            }
        }
        

        /// <summary>
        /// First tries a merge at the IEncoding level with MergeBaseTypes, using
        /// CompareBaseIEncoding2. Only when that result is not one of the no-change variants does
        /// it merge again through the concrete subtype.
        /// </summary>
        protected virtual Tuple<MergeResult, IEncoding> MergeIEncoding(
            string path, IFBModelObject parent, IEncoding original, IEncoding incoming, IEncoding local, IConflictHandler conflictHandler)
        {
            Tuple<MergeResult, IEncoding> mergedBaseObject = this.MergeBaseTypes<IEncoding>(path, parent, original, incoming, local, CloneIEncoding, this.mGeneralApiComparer.CompareBaseIEncoding2, conflictHandler);

            switch (mergedBaseObject.Item1)
            {

                // All three no-change results return the base-level tuple unchanged, with no
                // subtype-specific merge.
                case MergeResult.NoChangeNoIncomingChanges:
                case MergeResult.NoChange:
                case MergeResult.NoChangeIncomingChanges:
                    return mergedBaseObject;

                // Conflict and any result not listed above fall through to a fresh merge on the
                // concrete type, which also covers TextualValue and DisplayValue, or Factor,
                // Offset and Unit.
                case MergeResult.Conflict:
                default:
                    // Polymorphic types require manual cast 
                    if (original is ITextualEncoding)
                    {
                        Tuple<MergeResult, ITextualEncoding> mergedDerivedObject = MergeITextualEncoding(path, parent, (ITextualEncoding)original, (ITextualEncoding)incoming, (ITextualEncoding)local, conflictHandler);
                        return new Tuple<MergeResult, IEncoding>(mergedDerivedObject.Item1, mergedDerivedObject.Item2);
                    }
                    else if (original is ILinearEncoding)
                    {
                        Tuple<MergeResult, ILinearEncoding> mergedDerivedObject = MergeILinearEncoding(path, parent, (ILinearEncoding)original, (ILinearEncoding)incoming, (ILinearEncoding)local, conflictHandler);
                        return new Tuple<MergeResult, IEncoding>(mergedDerivedObject.Item1, mergedDerivedObject.Item2);
                    }
                    else
                    {
                        // This branch is reached when original is neither textual nor linear,
                        // including when it is null. The result is labelled
                        // NoChangeIncomingChanges and carries a clone of local.
                        return new Tuple<MergeResult, IEncoding>(MergeResult.NoChangeIncomingChanges, CloneIEncoding(local));
                    }
            }
        }
        
        /// <summary>
        /// Merges the two bounds shared by every encoding. The textual and linear merges call this
        /// before handling their own fields.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIEncoding(string path, IFBModelObject parent, IEncoding original, IEncoding incoming, IEncoding local, IEncoding merged, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            MergeResult mr = status;

            // Bounds are Variant values and go through the same temp-and-write-back step as the
            // other scalar properties.
            Variant temp_LowerBound = merged.LowerBound;
            mr = MergeSimpleProperty(original.LowerBound, incoming.LowerBound, local.LowerBound, ref temp_LowerBound, merged, path + ".LowerBound", conflictHandler);
            merged.LowerBound = temp_LowerBound;
            UpdateOverallResult(ref status, mr);

            Variant temp_UpperBound = merged.UpperBound;
            mr = MergeSimpleProperty(original.UpperBound, incoming.UpperBound, local.UpperBound, ref temp_UpperBound, merged, path + ".UpperBound", conflictHandler);
            merged.UpperBound = temp_UpperBound;
            UpdateOverallResult(ref status, mr);

            return status;
        }
        
        /// <summary>
        /// Clones by runtime type, and ITextualEncoding is tested first. A null input, or an
        /// encoding of any other type, returns null.
        /// </summary>
        protected IEncoding CloneIEncoding(IEncoding obj){
            if(obj == null)
               return null;

            if(obj is ITextualEncoding)
            return CloneITextualEncoding((ITextualEncoding)obj);
            if(obj is ILinearEncoding)
            return CloneILinearEncoding((ILinearEncoding)obj);
            return null;
        }
        
        
        /// <summary>
        /// Each bound is wrapped in a new Variant built from the source's value instead of being
        /// assigned directly.
        /// </summary>
        protected void CopyPropertiesForIEncoding(IEncoding source, IEncoding dest)
        {
            dest.LowerBound = new Variant(source.LowerBound);
            dest.UpperBound = new Variant(source.UpperBound);
        }
        

        /// <summary>
        /// The merged object always starts as a new factory-made textual encoding. Its properties
        /// come only from MergePropertiesForITextualEncoding, and the status from that call is
        /// returned with it.
        /// </summary>
        protected virtual Tuple<MergeResult, ITextualEncoding> MergeITextualEncoding(string path, IFBModelObject parent, ITextualEncoding original, ITextualEncoding incoming, ITextualEncoding local, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            ZenraRo.FunctionBus.Editing.ITextualEncoding merged = GeneralApiModelFactory.CreateTextualEncoding();

            MergeResult mr = MergeResult.NoChange;

            mr = MergePropertiesForITextualEncoding(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref status, mr);

            return new Tuple<MergeResult, ITextualEncoding>(status, merged);
        }
        
        /// <summary>
        /// Merges the inherited bounds first, then TextualValue and DisplayValue, accumulating each
        /// result into status.
        /// </summary>
        protected virtual MergeResult MergePropertiesForITextualEncoding(string path, IFBModelObject parent, ITextualEncoding original, ITextualEncoding incoming, ITextualEncoding local, ITextualEncoding merged, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            MergeResult mr = status;

            mr = this.MergePropertiesForIEncoding(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref status, mr);

            // String values are handled with the same temp-and-write-back step as the bounds.
            string temp_TextualValue = merged.TextualValue;
            mr = MergeSimpleProperty(original.TextualValue, incoming.TextualValue, local.TextualValue, ref temp_TextualValue, merged, path + ".TextualValue", conflictHandler);
            merged.TextualValue = temp_TextualValue;
            UpdateOverallResult(ref status, mr);

            string temp_DisplayValue = merged.DisplayValue;
            mr = MergeSimpleProperty(original.DisplayValue, incoming.DisplayValue, local.DisplayValue, ref temp_DisplayValue, merged, path + ".DisplayValue", conflictHandler);
            merged.DisplayValue = temp_DisplayValue;
            UpdateOverallResult(ref status, mr);

            return status;
        }
        
        /// <summary>
        /// A null input gives null. Otherwise a new textual encoding receives copies of the bounds
        /// and both strings.
        /// </summary>
        protected ITextualEncoding CloneITextualEncoding(ITextualEncoding obj){
            if(obj == null)
               return null;

            ITextualEncoding result = GeneralApiModelFactory.CreateTextualEncoding();
            CopyPropertiesForITextualEncoding(obj, result);
            return result;
        }
        
        
        /// <summary>
        /// Bounds are copied through the shared IEncoding helper before the two string fields.
        /// </summary>
        protected void CopyPropertiesForITextualEncoding(ITextualEncoding source, ITextualEncoding dest)
        {
            CopyPropertiesForIEncoding(source, dest);

            dest.TextualValue = source.TextualValue;

            dest.DisplayValue = source.DisplayValue;
        }
        

        /// <summary>
        /// Merges a collection of textual encodings into a new factory-made collection and returns
        /// the combined status.
        /// </summary>
        protected virtual Tuple<MergeResult, ITextualEncodings> MergeITextualEncodings(string path, IFBModelObject parent, ITextualEncodings original, ITextualEncodings incoming, ITextualEncodings local, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            ZenraRo.FunctionBus.Editing.ITextualEncodings merged = GeneralApiModelFactory.CreateTextualEncodings();

            MergeResult mr = MergeResult.NoChange;

            mr = MergePropertiesForITextualEncodings(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref status, mr);

            return new Tuple<MergeResult, ITextualEncodings>(status, merged);
        }
        
        /// <summary>
        /// Merges the function bus object's base properties first, then the Encodings list element
        /// by element.
        /// </summary>
        protected virtual MergeResult MergePropertiesForITextualEncodings(string path, IFBModelObject parent, ITextualEncodings original, ITextualEncodings incoming, ITextualEncodings local, ITextualEncodings merged, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            MergeResult mr = status;

            mr = this.MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref status, mr);

            // Unlike the class lists, MergeSimpleLists gets a path pattern with a {0} slot rather
            // than a finished path. For example, a path of "Sig" gives "Sig.Encodings[{0}]". The
            // element merge is MergeITextualEncoding, which builds each merged element fresh.
            mr = MergeSimpleLists<ITextualEncoding>(original.Encodings, incoming.Encodings, local.Encodings, merged.Encodings, merged, path + ".Encodings[{0}]", conflictHandler, GeneralApiModelFactory.CreateTextualEncodingList, CloneITextualEncoding, this.mGeneralApiComparer.CompareBaseITextualEncoding2, MergeITextualEncoding);
            UpdateOverallResult(ref status, mr);

            return status;
        }
        
        /// <summary>
        /// A null input gives null. Otherwise a new collection is deep-copied from obj.
        /// </summary>
        protected ITextualEncodings CloneITextualEncodings(ITextualEncodings obj){
            if(obj == null)
               return null;

            ITextualEncodings result = GeneralApiModelFactory.CreateTextualEncodings();
            CopyPropertiesForITextualEncodings(obj, result);
            return result;
        }
        
        
        /// <summary>
        /// Copies the base properties, then appends a clone of each textual encoding. Unlike
        /// CopyPropertiesForIClass, no back-reference is set on the copied elements.
        /// </summary>
        protected void CopyPropertiesForITextualEncodings(ITextualEncodings source, ITextualEncodings dest)
        {
            CopyPropertiesForIFunctionBusObject(source, dest);
            

            foreach (ITextualEncoding item in source.Encodings)
            {
                dest.Encodings.AddElement(CloneITextualEncoding(item));
            }
        }
        

        /// <summary>
        /// Follows the same pattern as MergeITextualEncoding: a new factory-made linear encoding is
        /// filled by MergePropertiesForILinearEncoding.
        /// </summary>
        protected virtual Tuple<MergeResult, ILinearEncoding> MergeILinearEncoding(string path, IFBModelObject parent, ILinearEncoding original, ILinearEncoding incoming, ILinearEncoding local, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            ZenraRo.FunctionBus.Editing.ILinearEncoding merged = GeneralApiModelFactory.CreateLinearEncoding();

            MergeResult mr = MergeResult.NoChange;

            mr = MergePropertiesForILinearEncoding(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref status, mr);

            return new Tuple<MergeResult, ILinearEncoding>(status, merged);
        }
        
        /// <summary>
        /// Merges the shared bounds first, then Factor, Offset and Unit in that order.
        /// </summary>
        protected virtual MergeResult MergePropertiesForILinearEncoding(string path, IFBModelObject parent, ILinearEncoding original, ILinearEncoding incoming, ILinearEncoding local, ILinearEncoding merged, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            MergeResult mr = status;

            mr = this.MergePropertiesForIEncoding(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref status, mr);

            // The numeric fields are doubles and use the same temp-and-write-back step as the
            // other scalars.
            double temp_Factor = merged.Factor;
            mr = MergeSimpleProperty(original.Factor, incoming.Factor, local.Factor, ref temp_Factor, merged, path + ".Factor", conflictHandler);
            merged.Factor = temp_Factor;
            UpdateOverallResult(ref status, mr);

            double temp_Offset = merged.Offset;
            mr = MergeSimpleProperty(original.Offset, incoming.Offset, local.Offset, ref temp_Offset, merged, path + ".Offset", conflictHandler);
            merged.Offset = temp_Offset;
            UpdateOverallResult(ref status, mr);

            string temp_Unit = merged.Unit;
            mr = MergeSimpleProperty(original.Unit, incoming.Unit, local.Unit, ref temp_Unit, merged, path + ".Unit", conflictHandler);
            merged.Unit = temp_Unit;
            UpdateOverallResult(ref status, mr);

            return status;
        }
        
        /// <summary>
        /// A null input gives null. Otherwise a new linear encoding receives the bounds, Factor,
        /// Offset and Unit.
        /// </summary>
        protected ILinearEncoding CloneILinearEncoding(ILinearEncoding obj){
            if(obj == null)
               return null;

            ILinearEncoding result = GeneralApiModelFactory.CreateLinearEncoding();
            CopyPropertiesForILinearEncoding(obj, result);
            return result;
        }
        
        
        /// <summary>
        /// Bounds come through the shared IEncoding helper. Factor, Offset and Unit are assigned
        /// directly.
        /// </summary>
        protected void CopyPropertiesForILinearEncoding(ILinearEncoding source, ILinearEncoding dest)
        {
            CopyPropertiesForIEncoding(source, dest);

            dest.Factor = source.Factor;

            dest.Offset = source.Offset;

            dest.Unit = source.Unit;
        }
        

        /// <summary>
        /// Merges a collection of linear encodings into a new factory-made collection and returns
        /// the combined status.
        /// </summary>
        protected virtual Tuple<MergeResult, ILinearEncodings> MergeILinearEncodings(string path, IFBModelObject parent, ILinearEncodings original, ILinearEncodings incoming, ILinearEncodings local, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            ZenraRo.FunctionBus.Editing.ILinearEncodings merged = GeneralApiModelFactory.CreateLinearEncodings();

            MergeResult mr = MergeResult.NoChange;

            mr = MergePropertiesForILinearEncodings(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref status, mr);

            return new Tuple<MergeResult, ILinearEncodings>(status, merged);
        }
        
        /// <summary>
        /// Works like the textual collection merge, but uses the linear comparer, cloner and
        /// element merge, with the path pattern "{path}.Encodings[{0}]".
        /// </summary>
        protected virtual MergeResult MergePropertiesForILinearEncodings(string path, IFBModelObject parent, ILinearEncodings original, ILinearEncodings incoming, ILinearEncodings local, ILinearEncodings merged, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            MergeResult mr = status;

            mr = this.MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref status, mr);

            mr = MergeSimpleLists<ILinearEncoding>(original.Encodings, incoming.Encodings, local.Encodings, merged.Encodings, merged, path + ".Encodings[{0}]", conflictHandler, GeneralApiModelFactory.CreateLinearEncodingList, CloneILinearEncoding, this.mGeneralApiComparer.CompareBaseILinearEncoding2, MergeILinearEncoding);
            UpdateOverallResult(ref status, mr);

            return status;
        }
        
        /// <summary>
        /// A null input gives null. Otherwise a new linear collection is deep-copied from obj.
        /// </summary>
        protected ILinearEncodings CloneILinearEncodings(ILinearEncodings obj){
            if(obj == null)
               return null;

            ILinearEncodings result = GeneralApiModelFactory.CreateLinearEncodings();
            CopyPropertiesForILinearEncodings(obj, result);
            return result;
        }
        
        
        /// <summary>
        /// Copies the base properties, then appends a clone of each linear encoding, with no
        /// back-reference set.
        /// </summary>
        protected void CopyPropertiesForILinearEncodings(ILinearEncodings source, ILinearEncodings dest)
        {
            CopyPropertiesForIFunctionBusObject(source, dest);
            

            foreach (ILinearEncoding item in source.Encodings)
            {
                dest.Encodings.AddElement(CloneILinearEncoding(item));
            }
        }
        

        /// <summary>
        /// Creates an empty encodings collection from the factory and lets
        /// MergePropertiesForIEncodings fill it, returning that call's status with the new
        /// collection.
        /// </summary>
        protected virtual Tuple<MergeResult, IEncodings> MergeIEncodings(string path, IFBModelObject parent, IEncodings original, IEncodings incoming, IEncodings local, IConflictHandler conflictHandler)
        {
            MergeResult status = MergeResult.NoChange;
            ZenraRo.FunctionBus.Editing.IEncodings merged = GeneralApiModelFactory.CreateEncodings();

            MergeResult mr = MergeResult.NoChange;

            mr = MergePropertiesForIEncodings(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref status, mr);

            return new Tuple<MergeResult, IEncodings>(status, merged);
        }
        
    }
}
