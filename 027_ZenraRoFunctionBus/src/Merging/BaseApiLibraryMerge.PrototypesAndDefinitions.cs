/*
 * Performs three-way merges of function-bus API model objects (function prototypes, methods,
 * signal group definitions, PDU definitions, member PDUs and classes) and deep-copies them. Each
 * MergeIX creates an empty object from GeneralApiModelFactory and hands it to
 * MergePropertiesForIX, which merges the base type's properties first, then each own property, and
 * folds every step's result into one overall value through UpdateOverallResult. CloneIX and
 * CopyPropertiesForIX build deep copies and serve as clone callbacks for the property and list
 * merges. Path references (Prototype, Definition) are not set right away: a closure is queued on
 * the shared mActions list and resolves the path through mObjectsFromPath only when that list is
 * run.
 */
using System;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
	public partial class BaseApiLibraryMerge : LibraryMergeImplBase
	{
		#region IFunctionPrototype

		/// <summary>
		/// Takes the three versions named original, incoming and local, and returns the combined
		/// MergeResult together with a newly created prototype, so none of the three inputs is
		/// modified.
		/// </summary>
		protected virtual Tuple<MergeResult, IFunctionPrototype> MergeIFunctionPrototype(
			string path,
			IFBModelObject parent,
			IFunctionPrototype original,
			IFunctionPrototype incoming,
			IFunctionPrototype local,
			IConflictHandler conflictHandler)
		{
			// The overall result starts as Unchanged and changes only through UpdateOverallResult.
			MergeResult overall = MergeResult.Unchanged;

			// create a new object
			IFunctionPrototype merged = GeneralApiModelFactory.CreateFunctionPrototype();

			MergeResult result = MergeResult.Unchanged;
			// The merged object is passed in empty and filled in place; its properties' results
			// are already folded, so the outer fold only carries them over.
			result = MergePropertiesForIFunctionPrototype(path, parent, original, incoming, local, merged, conflictHandler); UpdateOverallResult(ref overall, result);

			return Tuple.Create(overall, merged);
		}

		protected virtual MergeResult MergePropertiesForIFunctionPrototype(
			string path,
			IFBModelObject parent,
			IFunctionPrototype original,
			IFunctionPrototype incoming,
			IFunctionPrototype local,
			IFunctionPrototype merged,
			IConflictHandler conflictHandler)
		{
			MergeResult overall = MergeResult.Unchanged;
			MergeResult result = overall;

			// Inherited IDataType properties are merged before the prototype's own ones, into the
			// same merged object.
			result = MergePropertiesForIDataType(path, parent, original, incoming, local, merged, conflictHandler);
			UpdateOverallResult(ref overall, result);

			#region Code to merge property with name 'Result' of type 'ZenraRo.FunctionBus.Editing.ISemanticDataType'		[Generated]
			ISemanticDataType tempResult = merged.Result;
			// The clone, compare and merge delegates let MergeFBProperty copy, compare or
			// recursively merge ISemanticDataType values. The dotted path (for example "X.Result")
			// identifies the property to the conflict handler.
			result = MergeFBProperty(original.Result, incoming.Result, local.Result, out tempResult, merged, path + ".Result", conflictHandler, (peer) => { return CloneISemanticDataType(peer); }, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
			// A property cannot be passed as an out argument, so the chosen value comes back
			// through tempResult and is written to merged here.
			merged.Result = tempResult;
			UpdateOverallResult(ref overall, result);
			#endregion

			#region Code to merge property with name 'Parameters' of type 'ZenraRo.FunctionBus.Editing.IParameterList'			[Generated]
			// Unlike the scalar merges, this list merge fills merged.Parameters in place and
			// receives no path string; elements are cloned with CloneIParameter and merged
			// pairwise with MergeIParameter.
			result = MergeLists(original.Parameters, incoming.Parameters, local.Parameters, merged.Parameters, merged, conflictHandler, GeneralApiModelFactory.CreateParameterList, (peer) => { return CloneIParameter(peer); }, mGeneralApiComparer.CompareBaseIParameter, MergeIParameter);
			UpdateOverallResult(ref overall, result);

			foreach (var obj in merged.Parameters) { }
			#endregion

			#region Code to merge simple property with name 'IsOneWay' of type 'System.Boolean'		[Generated]
			bool mergedIsOneWay = merged.IsOneWay;
			// The value is passed by ref, so the merge starts from the factory default held by
			// merged and writes its choice back into mergedIsOneWay.
			result = MergeSimpleProperty<bool>(original.IsOneWay, incoming.IsOneWay, local.IsOneWay, ref mergedIsOneWay, merged, path + ".IsOneWay", conflictHandler);
			merged.IsOneWay = mergedIsOneWay;
			UpdateOverallResult(ref overall, result);
			#endregion

			return overall;
		}

		/// <summary>
		/// Null in gives null out; otherwise a fresh factory object receives a deep copy of every
		/// property.
		/// </summary>
		protected IFunctionPrototype CloneIFunctionPrototype(IFunctionPrototype obj)
		{
			if (obj == null)
				return null;

			IFunctionPrototype ret = GeneralApiModelFactory.CreateFunctionPrototype();
			CopyPropertiesForIFunctionPrototype(obj, ret);

			return ret;
		}

		protected void CopyPropertiesForIFunctionPrototype(IFunctionPrototype source, IFunctionPrototype dest)
		{
			// Base-type properties are copied first so the derived part is layered on a complete
			// IDataType.
			CopyPropertiesForIDataType(source, dest);

			// Result is cloned, not shared, so edits to the copy never reach the source.
			dest.Result = CloneISemanticDataType(source.Result);

			foreach (var tmp in source.Parameters)
			{
				// Each parameter is cloned and appended after anything dest.Parameters already
				// holds; a fresh factory object is expected to start empty.
				dest.Parameters.AddElement(CloneIParameter(tmp));
			}
			foreach (var obj in dest.Parameters) { }

			// IsOneWay is a bool and is copied by value.
			dest.IsOneWay = source.IsOneWay;
		}

		#endregion IFunctionPrototype

		#region IMethod

		protected virtual Tuple<MergeResult, IMethod> MergeIMethod(
			string path,
			IFBModelObject parent,
			IMethod original,
			IMethod incoming,
			IMethod local,
			IConflictHandler conflictHandler)
		{
			MergeResult overall = MergeResult.Unchanged;

			// create a new object
			IMethod merged = GeneralApiModelFactory.CreateMethod();

			MergeResult result = MergeResult.Unchanged;
			result = MergePropertiesForIMethod(path, parent, original, incoming, local, merged, conflictHandler); UpdateOverallResult(ref overall, result);

			return Tuple.Create(overall, merged);
		}

		/// <summary>
		/// Merges an IMethod's base IFunctionBusObject properties, its Prototype reference and its
		/// AdditionalInfo list.
		/// </summary>
		protected virtual MergeResult MergePropertiesForIMethod(
			string path,
			IFBModelObject parent,
			IMethod original,
			IMethod incoming,
			IMethod local,
			IMethod merged,
			IConflictHandler conflictHandler)
		{
			MergeResult overall = MergeResult.Unchanged;
			MergeResult result = overall;

			result = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
			UpdateOverallResult(ref overall, result);

			#region Code to merge path type reference property with name 'Prototype'  and type 'ZenraRo.FunctionBus.Editing.IFunctionPrototype'			[Generated]
			// Local alias of the shared mActions queue; actions added here outlive this call.
			List<Action> actions = mActions;

			string mergedPrototypeRef;
			// The chosen Prototype comes back as a path string rather than an object, so the
			// reference can be looked up later in the merged model.
			result = MergePathReferences(original.Prototype, incoming.Prototype, local.Prototype, out mergedPrototypeRef, path + ".Prototype", merged, conflictHandler);
			if (mergedPrototypeRef == null)
			{
				// A null path means the merged method has no prototype, which can be set at once
				// with nothing to resolve.
				merged.Prototype = null;
			}
			else
			{
				// Deferred: when the queued action runs, the path is resolved relative to merged,
				// and any problem is reported into mValidationIssues under the label "Property
				// 'Prototype'". Until then merged.Prototype keeps its factory value.
				actions.Add(() => { IFunctionPrototype temp = mObjectsFromPath.Resolve<IFunctionPrototype>(mergedPrototypeRef, merged, "Property 'Prototype'", mValidationIssues); merged.Prototype = temp; });
			}
			UpdateOverallResult(ref overall, result);
			#endregion

			#region Code to merge list with name 'AdditionalInfo' of type 'ZenraRo.FunctionBus.Editing.IProviderSpecificInfoList'			[Generated]
			// MergeSimpleLists gets a path pattern with a {0} placeholder, and elements are
			// compared with CompareAdditionalInfoObjects and combined with
			// MergeAdditionalInfoObjects.
			result = MergeSimpleLists(original.AdditionalInfo, incoming.AdditionalInfo, local.AdditionalInfo, merged.AdditionalInfo, merged, path + ".AdditionalInfo[{0}]", conflictHandler, GeneralApiModelFactory.CreateProviderSpecificInfoList, (peer) => { return CloneAdditionalInfoObject(peer); }, mGeneralApiComparer.CompareAdditionalInfoObjects, MergeAdditionalInfoObjects);
			UpdateOverallResult(ref overall, result);

			foreach (var obj in merged.AdditionalInfo) { }
			#endregion

			return overall;
		}

		protected IMethod CloneIMethod(IMethod obj)
		{
			if (obj == null)
				return null;

			IMethod ret = GeneralApiModelFactory.CreateMethod();
			CopyPropertiesForIMethod(obj, ret);

			return ret;
		}

		/// <summary>
		/// Copies a method; the Prototype is resolved by path against dest, not copied as an object
		/// reference from source.
		/// </summary>
		protected void CopyPropertiesForIMethod(IMethod source, IMethod dest)
		{
			CopyPropertiesForIFunctionBusObject(source, dest);

			#region Code to copy path type reference property with name 'Prototype'  and type 'ZenraRo.FunctionBus.Editing.IFunctionPrototype'			[Generated]
			List<Action> actions = mActions;
			if (source.Prototype == null)
			{
				dest.Prototype = null;
			}
			else
			{
				// Only the path string is captured by the closure, so the later lookup does not
				// depend on the source object.
				string elementPath = source.Prototype.Path;
				actions.Add(() => { IFunctionPrototype temp = mObjectsFromPath.Resolve<IFunctionPrototype>(elementPath, dest, "Property 'Prototype'", mValidationIssues); dest.Prototype = temp; });
			}
			#endregion

			foreach (var baseOfList in source.AdditionalInfo)
			{
				IProviderSpecificInfo clonedElement = CloneAdditionalInfoObject(baseOfList);
				// A clone that comes back null is skipped, whereas the Parameters copy adds every
				// clone unfiltered.
				if (clonedElement != null)
					dest.AdditionalInfo.AddElement(clonedElement);
			}
		}

		#endregion IMethod

		#region ISignalGroupDefinition

		protected virtual Tuple<MergeResult, ISignalGroupDefinition> MergeISignalGroupDefinition(
			string path,
			IFBModelObject parent,
			ISignalGroupDefinition original,
			ISignalGroupDefinition incoming,
			ISignalGroupDefinition local,
			IConflictHandler conflictHandler)
		{
			MergeResult overall = MergeResult.Unchanged;

			// create a new object
			ISignalGroupDefinition merged = GeneralApiModelFactory.CreateSignalGroupDefinition();

			MergeResult result = MergeResult.Unchanged;
			result = MergePropertiesForISignalGroupDefinition(path, parent, original, incoming, local, merged, conflictHandler); UpdateOverallResult(ref overall, result);

			return Tuple.Create(overall, merged);
		}

		protected virtual MergeResult MergePropertiesForISignalGroupDefinition(
			string path,
			IFBModelObject parent,
			ISignalGroupDefinition original,
			ISignalGroupDefinition incoming,
			ISignalGroupDefinition local,
			ISignalGroupDefinition merged,
			IConflictHandler conflictHandler)
		{
			MergeResult overall = MergeResult.Unchanged;
			MergeResult result = overall;

			// A signal group definition adds no properties of its own, so merging it is merging
			// its ICompositeDataType part.
			result = MergePropertiesForICompositeDataType(path, parent, original, incoming, local, merged, conflictHandler);
			UpdateOverallResult(ref overall, result);

			return overall;
		}

		protected ISignalGroupDefinition CloneISignalGroupDefinition(ISignalGroupDefinition obj)
		{
			if (obj == null)
				return null;

			ISignalGroupDefinition ret = GeneralApiModelFactory.CreateSignalGroupDefinition();
			CopyPropertiesForISignalGroupDefinition(obj, ret);

			return ret;
		}

		protected void CopyPropertiesForISignalGroupDefinition(ISignalGroupDefinition source, ISignalGroupDefinition dest)
		{
			// As with the merge, the copy consists only of the ICompositeDataType properties.
			CopyPropertiesForICompositeDataType(source, dest);
		}

		#endregion ISignalGroupDefinition

		#region IPDUDefinition

		protected virtual Tuple<MergeResult, IPDUDefinition> MergeIPDUDefinition(
			string path,
			IFBModelObject parent,
			IPDUDefinition original,
			IPDUDefinition incoming,
			IPDUDefinition local,
			IConflictHandler conflictHandler)
		{
			MergeResult overall = MergeResult.Unchanged;

			// create a new object
			IPDUDefinition merged = GeneralApiModelFactory.CreatePDUDefinition();

			MergeResult result = MergeResult.Unchanged;
			result = MergePropertiesForIPDUDefinition(path, parent, original, incoming, local, merged, conflictHandler); UpdateOverallResult(ref overall, result);

			return Tuple.Create(overall, merged);
		}

		protected virtual MergeResult MergePropertiesForIPDUDefinition(
			string path,
			IFBModelObject parent,
			IPDUDefinition original,
			IPDUDefinition incoming,
			IPDUDefinition local,
			IPDUDefinition merged,
			IConflictHandler conflictHandler)
		{
			MergeResult overall = MergeResult.Unchanged;
			MergeResult result = overall;

			result = MergePropertiesForICompositeDataType(path, parent, original, incoming, local, merged, conflictHandler);
			UpdateOverallResult(ref overall, result);

			#region Code to merge list with name 'SignalGroups' of type 'ZenraRo.FunctionBus.Editing.ISignalGroupDefinitionList'			[Generated]
			// Signal groups are merged as full objects, using MergeISignalGroupDefinition for
			// pairs and CloneISignalGroupDefinition for one-sided elements.
			result = MergeLists(original.SignalGroups, incoming.SignalGroups, local.SignalGroups, merged.SignalGroups, merged, conflictHandler, GeneralApiModelFactory.CreateSignalGroupDefinitionList, (peer) => { return CloneISignalGroupDefinition(peer); }, mGeneralApiComparer.CompareBaseISignalGroupDefinition, MergeISignalGroupDefinition);
			UpdateOverallResult(ref overall, result);

			// Each merged or cloned signal group is pointed back at the new merged PDU definition
			// rather than whichever input it came from; null entries are left alone.
			foreach (var obj in merged.SignalGroups) { if (obj != null) obj.PDUDefinition = merged; }   // do reverse navi settings
			#endregion

			return overall;
		}

		protected IPDUDefinition CloneIPDUDefinition(IPDUDefinition obj)
		{
			if (obj == null)
				return null;

			IPDUDefinition ret = GeneralApiModelFactory.CreatePDUDefinition();
			CopyPropertiesForIPDUDefinition(obj, ret);

			return ret;
		}

		protected void CopyPropertiesForIPDUDefinition(IPDUDefinition source, IPDUDefinition dest)
		{
			CopyPropertiesForICompositeDataType(source, dest);

			foreach (var tmp in source.SignalGroups)
			{
				dest.SignalGroups.AddElement(CloneISignalGroupDefinition(tmp));
			}
			// Same back-link step for the copy: every non-null cloned group gets dest as its
			// PDUDefinition.
			foreach (var obj in dest.SignalGroups) { if (obj != null) obj.PDUDefinition = dest; }   // do reverse navi settings
		}

		#endregion IPDUDefinition

		#region IMemberPDU

		protected virtual Tuple<MergeResult, IMemberPDU> MergeIMemberPDU(
			string path,
			IFBModelObject parent,
			IMemberPDU original,
			IMemberPDU incoming,
			IMemberPDU local,
			IConflictHandler conflictHandler)
		{
			MergeResult overall = MergeResult.Unchanged;

			// create a new object
			IMemberPDU merged = GeneralApiModelFactory.CreateMemberPDU();

			MergeResult result = MergeResult.Unchanged;
			result = MergePropertiesForIMemberPDU(path, parent, original, incoming, local, merged, conflictHandler); UpdateOverallResult(ref overall, result);

			return Tuple.Create(overall, merged);
		}

		/// <summary>
		/// Mirrors the IMethod merge, with the path reference held in Definition instead of
		/// Prototype.
		/// </summary>
		protected virtual MergeResult MergePropertiesForIMemberPDU(
			string path,
			IFBModelObject parent,
			IMemberPDU original,
			IMemberPDU incoming,
			IMemberPDU local,
			IMemberPDU merged,
			IConflictHandler conflictHandler)
		{
			MergeResult overall = MergeResult.Unchanged;
			MergeResult result = overall;

			result = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
			UpdateOverallResult(ref overall, result);

			#region Code to merge path type reference property with name 'Definition'  and type 'ZenraRo.FunctionBus.Editing.IPDUDefinition'			[Generated]
			List<Action> actions = mActions;

			string mergedDefinitionRef;
			// The chosen Definition arrives as a path; a null path clears the property directly,
			// any other path is resolved later by a queued action.
			result = MergePathReferences(original.Definition, incoming.Definition, local.Definition, out mergedDefinitionRef, path + ".Definition", merged, conflictHandler);
			if (mergedDefinitionRef == null)
			{
				merged.Definition = null;
			}
			else
			{
				// Resolved relative to merged when mActions is run; failures are recorded in
				// mValidationIssues under "Property 'Definition'".
				actions.Add(() => { IPDUDefinition temp = mObjectsFromPath.Resolve<IPDUDefinition>(mergedDefinitionRef, merged, "Property 'Definition'", mValidationIssues); merged.Definition = temp; });
			}
			UpdateOverallResult(ref overall, result);
			#endregion

			#region Code to merge list with name 'AdditionalInfo' of type 'ZenraRo.FunctionBus.Editing.IProviderSpecificInfoList'			[Generated]
			result = MergeSimpleLists(original.AdditionalInfo, incoming.AdditionalInfo, local.AdditionalInfo, merged.AdditionalInfo, merged, path + ".AdditionalInfo[{0}]", conflictHandler, GeneralApiModelFactory.CreateProviderSpecificInfoList, (peer) => { return CloneAdditionalInfoObject(peer); }, mGeneralApiComparer.CompareAdditionalInfoObjects, MergeAdditionalInfoObjects);
			UpdateOverallResult(ref overall, result);

			foreach (var obj in merged.AdditionalInfo) { }
			#endregion

			return overall;
		}

		protected IMemberPDU CloneIMemberPDU(IMemberPDU obj)
		{
			if (obj == null)
				return null;

			IMemberPDU ret = GeneralApiModelFactory.CreateMemberPDU();
			CopyPropertiesForIMemberPDU(obj, ret);

			return ret;
		}

		/// <summary>
		/// Copies a member PDU; Definition is re-resolved by path against dest through a queued
		/// action rather than shared with source.
		/// </summary>
		protected void CopyPropertiesForIMemberPDU(IMemberPDU source, IMemberPDU dest)
		{
			CopyPropertiesForIFunctionBusObject(source, dest);

			#region Code to copy path type reference property with name 'Definition'  and type 'ZenraRo.FunctionBus.Editing.IPDUDefinition'			[Generated]
			List<Action> actions = mActions;
			if (source.Definition == null)
			{
				dest.Definition = null;
			}
			else
			{
				// Capturing only the path string means the action looks the definition up against
				// dest when it runs.
				string elementPath = source.Definition.Path;
				actions.Add(() => { IPDUDefinition temp = mObjectsFromPath.Resolve<IPDUDefinition>(elementPath, dest, "Property 'Definition'", mValidationIssues); dest.Definition = temp; });
			}
			#endregion

			foreach (var baseOfList in source.AdditionalInfo)
			{
				IProviderSpecificInfo clonedElement = CloneAdditionalInfoObject(baseOfList);
				// Null clones are dropped, so the copied AdditionalInfo list can be shorter than
				// the source list.
				if (clonedElement != null)
					dest.AdditionalInfo.AddElement(clonedElement);
			}
		}

		#endregion IMemberPDU

		#region IClass

		/// <summary>
		/// Same pattern as the other types: a fresh IClass from the factory, filled by
		/// MergePropertiesForIClass, returned with the folded result.
		/// </summary>
		protected virtual Tuple<MergeResult, IClass> MergeIClass(
			string path,
			IFBModelObject parent,
			IClass original,
			IClass incoming,
			IClass local,
			IConflictHandler conflictHandler)
		{
			MergeResult overall = MergeResult.Unchanged;

			// create a new object
			IClass merged = GeneralApiModelFactory.CreateClass();

			MergeResult result = MergeResult.Unchanged;
			result = MergePropertiesForIClass(path, parent, original, incoming, local, merged, conflictHandler); UpdateOverallResult(ref overall, result);

			return Tuple.Create(overall, merged);
		}

		#endregion IClass
	}
}
