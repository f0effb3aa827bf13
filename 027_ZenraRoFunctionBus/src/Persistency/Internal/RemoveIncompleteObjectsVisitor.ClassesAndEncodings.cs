/*
 * Walks a model tree and prunes objects whose required references are missing or point to objects
 * already pruned. Each Visit override resets the shared flag data.isObjectIncomplete, runs the
 * checks of its base type first, then tests its own required references in order and stops at the
 * first failure, naming it in data.lastInvalidMember. Parent visits walk their child lists,
 * visiting each child between PreVisit and PostVisit under a path set by UpdateCurrentPath and
 * undone by RestoreLastPath. A child that comes back incomplete is passed to AddRemovedObject,
 * dropped from the list and reported as a warning naming its path and missing member. The flag is
 * then reset so the parent goes on, and later checks against data.removedObjects clear any
 * reference to that pruned object.
 */
using System;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency.Helpers;
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
	internal partial class RemoveIncompleteObjectsVisitor: LibraryVisitor
	{
		/// <summary>
		/// A method is incomplete when its base checks fail, or when Class or Prototype is null or
		/// points to a removed object. Pruning an AdditionalInfo element never marks the method
		/// incomplete, because the flag is reset after each such removal.
		/// </summary>
		public override void Visit(IMethod node)
		{
			// The flag is shared by the whole traversal, so a true left over from a sibling's
			// visit would otherwise count against this node.
			this.data.isObjectIncomplete = false;
			// Base-type checks run first; returning at once keeps lastInvalidMember naming the
			// base member that failed rather than one checked here.
			this.Visit((IFunctionBusObject)node);
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IClass @class = node.Class;
			// A Class that was pruned earlier counts as missing, and the reference is nulled so
			// the node no longer links to a removed object.
			if (@class != null && this.data.removedObjects.Contains(@class))
			{
				node.Class = null;
				@class = null;
			};
			if (@class == null)
			{
				this.data.isObjectIncomplete = true;
				this.data.lastInvalidMember = "Class";
			};
			// Each required member returns early, so the warning names only the first gap; with
			// both Class and Prototype absent it reports 'Class'.
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IFunctionPrototype prototype = node.Prototype;
			if (prototype != null && this.data.removedObjects.Contains(prototype))
			{
				node.Prototype = null;
				prototype = null;
			};
			if (prototype == null)
			{
				this.data.isObjectIncomplete = true;
				this.data.lastInvalidMember = "Prototype";
			};
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IEditableList<IProviderSpecificInfo> additionalInfo = node.AdditionalInfo;
			// Size is unsigned, so an empty list skips the loop and leaves the flag false.
			if (additionalInfo.Size > 0u)
			{
				uint listIndex = 0u;
				uint pathIndex = 0u;
				// Only listIndex advances past a kept element; a removed element shifts the next one
				// into the same index. With three elements where index 0 is removed, listIndex stays 0
				// and the former element 1 is read next.
				while (listIndex < additionalInfo.Size)
				{
					IProviderSpecificInfo element = additionalInfo.GetElement(listIndex);
					if (this.data.removedObjects.Contains(element))
					{
						// An element already removed elsewhere is dropped without a new warning
						// and without advancing pathIndex, so it gets no path entry.
						additionalInfo.RemoveElement(element);
					}
					else
					{
						// The path is set before the visit so any warning raised for this element
						// carries its position, and RestoreLastPath below undoes it whether the
						// element is kept or removed.
						this.data.UpdateCurrentPath(element, "AdditionalInfo", pathIndex);
						// A null element gets no visit; with the flag still false it is kept and
						// listIndex steps past it.
						if (element != null)
						{
							this.PreVisit(element);
							// Only a provider type with a registered visitor gets
							// provider-specific checks; for any other type nothing here can mark
							// the element incomplete.
							if (this.providerVisitors.ContainsKey(element.ProviderType))
							{
								this.providerVisitors[element.ProviderType].VisitAdditionalInfoObject(element);
							};
							this.PostVisit(element);
						};
						// The flag was false on entering the loop and is reset after each removal,
						// so here it reflects only this element's visit.
						if (this.data.isObjectIncomplete)
						{
							this.data.AddRemovedObject(element);
							additionalInfo.RemoveElement(element);
							this.issues.Add(new ValidationIssue
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.InvalidObject, 
								Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
								AffectedElements = new List<IFBModelObject>
								{ 
									element
								}
							});
							// Reset so this element's failure neither marks the method incomplete
							// nor carries into the next element.
							this.data.isObjectIncomplete = false;
						}
						else
						{
							listIndex++;
						};
						this.data.RestoreLastPath();
						// pathIndex counts every visited element, including removed ones, so reported
						// paths keep the original positions rather than the shrinking list index.
						pathIndex++;
					};
				};
			};
		}
		/// <summary>
		/// A signal group definition is incomplete if its composite-type checks fail or its
		/// PDUDefinition is null or already pruned; a pruned reference is cleared on the node
		/// first.
		/// </summary>
		public override void Visit(ISignalGroupDefinition node)
		{
			this.data.isObjectIncomplete = false;
			this.Visit((ICompositeDataType)node);
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IPDUDefinition pDUDefinition = node.PDUDefinition;
			if (pDUDefinition != null && this.data.removedObjects.Contains(pDUDefinition))
			{
				node.PDUDefinition = null;
				pDUDefinition = null;
			};
			if (pDUDefinition == null)
			{
				this.data.isObjectIncomplete = true;
				this.data.lastInvalidMember = "PDUDefinition";
			};
		}
		/// <summary>
		/// A PDU definition is only incomplete through its composite-type checks; its SignalGroups
		/// are pruned in place. A group whose PDUDefinition was pruned earlier has that reference
		/// cleared by its own visit and is then dropped from this list with a warning.
		/// </summary>
		public override void Visit(IPDUDefinition node)
		{
			this.data.isObjectIncomplete = false;
			this.Visit((ICompositeDataType)node);
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IEditableObjectList<ISignalGroupDefinition> signalGroups = node.SignalGroups;
			if (signalGroups.Size > 0u)
			{
				uint listIndex = 0u;
				uint pathIndex = 0u;
				while (listIndex < signalGroups.Size)
				{
					// The element is read by listIndex, which stays put after a removal so the
					// element that slides into that slot is read next.
					ISignalGroupDefinition element = signalGroups.GetElement(listIndex);
					if (this.data.removedObjects.Contains(element))
					{
						signalGroups.RemoveElement(element);
					}
					else
					{
						this.data.UpdateCurrentPath(element, "SignalGroups", pathIndex);
						this.PreVisit(element);
						// This resolves to Visit(ISignalGroupDefinition), which resets the flag
						// itself, so the check below sees only this group's result.
						this.Visit(element);
						this.PostVisit(element);
						if (this.data.isObjectIncomplete)
						{
							this.data.AddRemovedObject(element);
							signalGroups.RemoveElement(element);
							this.issues.Add(new ValidationIssue
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.InvalidObject, 
								Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
								AffectedElements = new List<IFBModelObject>
								{ 
									element
								}
							});
							this.data.isObjectIncomplete = false;
						}
						else
						{
							listIndex++;
						};
						this.data.RestoreLastPath();
						// pathIndex counts each visited group, so if group 0 is removed the next
						// is reported at SignalGroups index 1 even though it now sits at list
						// index 0.
						pathIndex++;
					};
				};
			};
		}
		/// <summary>
		/// A member PDU has the same checks as a method, with Definition in place of Prototype:
		/// Class is tested first, then Definition, then its AdditionalInfo entries are pruned.
		/// </summary>
		public override void Visit(IMemberPDU node)
		{
			this.data.isObjectIncomplete = false;
			this.Visit((IFunctionBusObject)node);
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IClass @class = node.Class;
			if (@class != null && this.data.removedObjects.Contains(@class))
			{
				node.Class = null;
				@class = null;
			};
			if (@class == null)
			{
				this.data.isObjectIncomplete = true;
				this.data.lastInvalidMember = "Class";
			};
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IPDUDefinition definition = node.Definition;
			// A Definition pruned earlier, for example a PDU definition removed in another pass,
			// is cleared here and then counts as missing.
			if (definition != null && this.data.removedObjects.Contains(definition))
			{
				node.Definition = null;
				definition = null;
			};
			if (definition == null)
			{
				this.data.isObjectIncomplete = true;
				this.data.lastInvalidMember = "Definition";
			};
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IEditableList<IProviderSpecificInfo> additionalInfo = node.AdditionalInfo;
			if (additionalInfo.Size > 0u)
			{
				uint listIndex = 0u;
				uint pathIndex = 0u;
				// Same in-place pruning as for method AdditionalInfo: listIndex only moves past
				// kept elements, and pathIndex numbers every visited one.
				while (listIndex < additionalInfo.Size)
				{
					IProviderSpecificInfo element = additionalInfo.GetElement(listIndex);
					if (this.data.removedObjects.Contains(element))
					{
						additionalInfo.RemoveElement(element);
					}
					else
					{
						this.data.UpdateCurrentPath(element, "AdditionalInfo", pathIndex);
						if (element != null)
						{
							this.PreVisit(element);
							if (this.providerVisitors.ContainsKey(element.ProviderType))
							{
								this.providerVisitors[element.ProviderType].VisitAdditionalInfoObject(element);
							};
							this.PostVisit(element);
						};
						if (this.data.isObjectIncomplete)
						{
							this.data.AddRemovedObject(element);
							additionalInfo.RemoveElement(element);
							this.issues.Add(new ValidationIssue
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.InvalidObject, 
								Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
								AffectedElements = new List<IFBModelObject>
								{ 
									element
								}
							});
							this.data.isObjectIncomplete = false;
						}
						else
						{
							listIndex++;
						};
						this.data.RestoreLastPath();
						pathIndex++;
					};
				};
			};
		}
		/// <summary>
		/// A class prunes its Methods, then PDUs, then Properties. Each child is visited while this
		/// class is not yet in removedObjects, so a child's Class check passes unless the reference
		/// is null. Since the flag is reset after every child removal, none of these lists can make
		/// the class itself incomplete.
		/// </summary>
		public override void Visit(IClass node)
		{
			this.data.isObjectIncomplete = false;
			this.Visit((ICompositeDataType)node);
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IEditableObjectList<IMethod> methods = node.Methods;
			if (methods.Size > 0u)
			{
				uint listIndex = 0u;
				uint pathIndex = 0u;
				while (listIndex < methods.Size)
				{
					IMethod element = methods.GetElement(listIndex);
					if (this.data.removedObjects.Contains(element))
					{
						methods.RemoveElement(element);
					}
					else
					{
						this.data.UpdateCurrentPath(element, "Methods", pathIndex);
						this.PreVisit(element);
						// This resolves to Visit(IMethod), which checks the method's Class and
						// Prototype and prunes its AdditionalInfo.
						this.Visit(element);
						this.PostVisit(element);
						if (this.data.isObjectIncomplete)
						{
							// Registering the method lets any later reference to it be treated as
							// pointing to a removed object.
							this.data.AddRemovedObject(element);
							methods.RemoveElement(element);
							this.issues.Add(new ValidationIssue
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.InvalidObject, 
								Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
								AffectedElements = new List<IFBModelObject>
								{ 
									element
								}
							});
							this.data.isObjectIncomplete = false;
						}
						else
						{
							listIndex++;
						};
						this.data.RestoreLastPath();
						pathIndex++;
					};
				};
			};
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IEditableObjectList<IMemberPDU> pDUs = node.PDUs;
			if (pDUs.Size > 0u)
			{
				uint listIndex = 0u;
				uint pathIndex = 0u;
				while (listIndex < pDUs.Size)
				{
					IMemberPDU element = pDUs.GetElement(listIndex);
					if (this.data.removedObjects.Contains(element))
					{
						pDUs.RemoveElement(element);
					}
					else
					{
						this.data.UpdateCurrentPath(element, "PDUs", pathIndex);
						this.PreVisit(element);
						// This resolves to Visit(IMemberPDU); a PDU whose Definition was pruned
						// earlier in the traversal is dropped here.
						this.Visit(element);
						this.PostVisit(element);
						if (this.data.isObjectIncomplete)
						{
							this.data.AddRemovedObject(element);
							pDUs.RemoveElement(element);
							this.issues.Add(new ValidationIssue
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.InvalidObject, 
								Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
								AffectedElements = new List<IFBModelObject>
								{ 
									element
								}
							});
							this.data.isObjectIncomplete = false;
						}
						else
						{
							listIndex++;
						};
						this.data.RestoreLastPath();
						pathIndex++;
					};
				};
			};
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IEditableObjectList<IDataTypeProperty> properties = node.Properties;
			if (properties.Size > 0u)
			{
				uint listIndex = 0u;
				uint pathIndex = 0u;
				while (listIndex < properties.Size)
				{
					IDataTypeProperty element = properties.GetElement(listIndex);
					if (this.data.removedObjects.Contains(element))
					{
						properties.RemoveElement(element);
					}
					else
					{
						this.data.UpdateCurrentPath(element, "Properties", pathIndex);
						this.PreVisit(element);
						// Properties are visited with their own Visit overload and pruned in the
						// same way as the other lists.
						this.Visit(element);
						this.PostVisit(element);
						if (this.data.isObjectIncomplete)
						{
							this.data.AddRemovedObject(element);
							properties.RemoveElement(element);
							this.issues.Add(new ValidationIssue
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.InvalidObject, 
								Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
								AffectedElements = new List<IFBModelObject>
								{ 
									element
								}
							});
							this.data.isObjectIncomplete = false;
						}
						else
						{
							listIndex++;
						};
						this.data.RestoreLastPath();
						pathIndex++;
					};
				};
			};
		}
		/// <summary>
		/// An encoding has no required members of its own; the cast selects the
		/// Visit(IFBModelObject) overload as declared on HierarchicalVisitor, so only the generic
		/// object checks apply.
		/// </summary>
		public override void Visit(IEncoding node)
		{
			this.data.isObjectIncomplete = false;
			((HierarchicalVisitor)this).Visit((IFBModelObject)node);
		}
		public override void Visit(ITextualEncoding node)
		{
			this.data.isObjectIncomplete = false;
			// A textual encoding adds no checks and relies on the IEncoding result.
			this.Visit((IEncoding)node);
		}
		/// <summary>
		/// A textual encodings container needs a Namespace that is present and not pruned, and only
		/// then prunes its Encodings list.
		/// </summary>
		public override void Visit(ITextualEncodings node)
		{
			this.data.isObjectIncomplete = false;
			this.Visit((IFunctionBusObject)node);
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			INamespace @namespace = node.Namespace;
			if (@namespace != null && this.data.removedObjects.Contains(@namespace))
			{
				node.Namespace = null;
				@namespace = null;
			};
			if (@namespace == null)
			{
				this.data.isObjectIncomplete = true;
				this.data.lastInvalidMember = "Namespace";
			};
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IEditableList<ITextualEncoding> encodings = node.Encodings;
			if (encodings.Size > 0u)
			{
				uint listIndex = 0u;
				uint pathIndex = 0u;
				while (listIndex < encodings.Size)
				{
					ITextualEncoding element = encodings.GetElement(listIndex);
					if (this.data.removedObjects.Contains(element))
					{
						encodings.RemoveElement(element);
					}
					else
					{
						this.data.UpdateCurrentPath(element, "Encodings", pathIndex);
						this.PreVisit(element);
						// This resolves to Visit(ITextualEncoding), so an entry is removed only
						// when the generic object checks flag it.
						this.Visit(element);
						this.PostVisit(element);
						if (this.data.isObjectIncomplete)
						{
							this.data.AddRemovedObject(element);
							encodings.RemoveElement(element);
							this.issues.Add(new ValidationIssue
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.InvalidObject, 
								Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
								AffectedElements = new List<IFBModelObject>
								{ 
									element
								}
							});
							this.data.isObjectIncomplete = false;
						}
						else
						{
							listIndex++;
						};
						this.data.RestoreLastPath();
						pathIndex++;
					};
				};
			};
		}
		public override void Visit(ILinearEncoding node)
		{
			this.data.isObjectIncomplete = false;
			// A linear encoding adds no checks and relies on the IEncoding result.
			this.Visit((IEncoding)node);
		}
		/// <summary>
		/// A linear encodings container follows the textual one: a required Namespace, then
		/// in-place pruning of its Encodings list.
		/// </summary>
		public override void Visit(ILinearEncodings node)
		{
			this.data.isObjectIncomplete = false;
			this.Visit((IFunctionBusObject)node);
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			INamespace @namespace = node.Namespace;
			if (@namespace != null && this.data.removedObjects.Contains(@namespace))
			{
				node.Namespace = null;
				@namespace = null;
			};
			if (@namespace == null)
			{
				this.data.isObjectIncomplete = true;
				this.data.lastInvalidMember = "Namespace";
			};
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IEditableList<ILinearEncoding> encodings = node.Encodings;
			if (encodings.Size > 0u)
			{
				uint listIndex = 0u;
				uint pathIndex = 0u;
				while (listIndex < encodings.Size)
				{
					ILinearEncoding element = encodings.GetElement(listIndex);
					if (this.data.removedObjects.Contains(element))
					{
						encodings.RemoveElement(element);
					}
					else
					{
						this.data.UpdateCurrentPath(element, "Encodings", pathIndex);
						this.PreVisit(element);
						// This resolves to Visit(ILinearEncoding), so an entry is removed only
						// when the generic object checks flag it.
						this.Visit(element);
						this.PostVisit(element);
						if (this.data.isObjectIncomplete)
						{
							this.data.AddRemovedObject(element);
							encodings.RemoveElement(element);
							this.issues.Add(new ValidationIssue
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.InvalidObject, 
								Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
								AffectedElements = new List<IFBModelObject>
								{ 
									element
								}
							});
							this.data.isObjectIncomplete = false;
						}
						else
						{
							listIndex++;
						};
						this.data.RestoreLastPath();
						pathIndex++;
					};
				};
			};
		}
		/// <summary>
		/// Both LinearEncodings and TextualEncodings are optional here: a pruned reference is
		/// cleared, but a null one does not make the node incomplete and neither child is visited
		/// from this method.
		/// </summary>
		public override void Visit(IEncodings node)
		{
			this.data.isObjectIncomplete = false;
			((HierarchicalVisitor)this).Visit((IFBModelObject)node);
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			ILinearEncodings linearEncodings = node.LinearEncodings;
			if (linearEncodings != null && this.data.removedObjects.Contains(linearEncodings))
			{
				node.LinearEncodings = null;
				linearEncodings = null;
			};
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			// Only the generic object checks above can set the flag, so reaching this point means
			// the node is kept whatever happens to these references.
			ITextualEncodings textualEncodings = node.TextualEncodings;
			if (textualEncodings != null && this.data.removedObjects.Contains(textualEncodings))
			{
				node.TextualEncodings = null;
				textualEncodings = null;
			};
		}
		/// <summary>
		/// A bit-field element has no required members of its own and is checked only as a generic
		/// model object.
		/// </summary>
		public override void Visit(IBitFieldElement node)
		{
			this.data.isObjectIncomplete = false;
			((HierarchicalVisitor)this).Visit((IFBModelObject)node);
		}
		/// <summary>
		/// Numeric properties own two optional IEncodings children and a BitFieldElements list. A
		/// child that fails is cut off from the node with a warning, and the numeric properties
		/// object itself stays, because the flag is reset after each such removal.
		/// </summary>
		public override void Visit(INumericProperties node)
		{
			this.data.isObjectIncomplete = false;
			((HierarchicalVisitor)this).Visit((IFBModelObject)node);
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			IEncodings rawToPhysEncodings = node.RawToPhysEncodings;
			if (rawToPhysEncodings != null && this.data.removedObjects.Contains(rawToPhysEncodings))
			{
				node.RawToPhysEncodings = null;
				rawToPhysEncodings = null;
			};
			// A null encodings reference is allowed and skipped; only a present one is visited.
			if (rawToPhysEncodings != null)
			{
				// A single child gets a path segment with no index, unlike list elements.
				this.data.UpdateCurrentPath(rawToPhysEncodings, "RawToPhysEncodings");
				this.PreVisit(rawToPhysEncodings);
				this.Visit(rawToPhysEncodings);
				this.PostVisit(rawToPhysEncodings);
				// Visit(IEncodings) can fail only through its generic object checks, so this
				// branch removes encodings that fail those checks.
				if (this.data.isObjectIncomplete)
				{
					// The reference is cleared on the node as well as registered, since a single
					// member has no list to remove the child from.
					node.RawToPhysEncodings = null;
					this.data.AddRemovedObject(rawToPhysEncodings);
					this.issues.Add(new ValidationIssue
					{ 
						Severity = SeverityLevel.Warning, 
						Type = IssueType.InvalidObject, 
						Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
						AffectedElements = new List<IFBModelObject>
						{ 
							rawToPhysEncodings
						}
					});
					rawToPhysEncodings = null;
					// Reset so the failed RawToPhysEncodings neither stops the ImplToPhysEncodings
					// and bit-field checks nor marks this node incomplete.
					this.data.isObjectIncomplete = false;
				};
				this.data.RestoreLastPath();
			};
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			// This goes through the same steps as RawToPhysEncodings: clear it if already pruned,
			// otherwise visit it and cut it off if it fails.
			IEncodings implToPhysEncodings = node.ImplToPhysEncodings;
			if (implToPhysEncodings != null && this.data.removedObjects.Contains(implToPhysEncodings))
			{
				node.ImplToPhysEncodings = null;
				implToPhysEncodings = null;
			};
			if (implToPhysEncodings != null)
			{
				this.data.UpdateCurrentPath(implToPhysEncodings, "ImplToPhysEncodings");
				this.PreVisit(implToPhysEncodings);
				this.Visit(implToPhysEncodings);
				this.PostVisit(implToPhysEncodings);
				if (this.data.isObjectIncomplete)
				{
					node.ImplToPhysEncodings = null;
					this.data.AddRemovedObject(implToPhysEncodings);
					this.issues.Add(new ValidationIssue
					{ 
						Severity = SeverityLevel.Warning, 
						Type = IssueType.InvalidObject, 
						Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
						AffectedElements = new List<IFBModelObject>
						{ 
							implToPhysEncodings
						}
					});
					implToPhysEncodings = null;
					// Reset again so the bit-field pruning below still runs after a failed
					// ImplToPhysEncodings.
					this.data.isObjectIncomplete = false;
				};
				this.data.RestoreLastPath();
			};
			if (this.data.isObjectIncomplete)
			{
				return;
			};
			// Bit-field elements follow the same in-place removal as the other lists: listIndex indexes
			// the shrinking list and pathIndex counts for the path.
			IEditableList<IBitFieldElement> bitFieldElements = node.BitFieldElements;
			if (bitFieldElements.Size > 0u)
			{
				uint listIndex = 0u;
				uint pathIndex = 0u;
				while (listIndex < bitFieldElements.Size)
				{
					IBitFieldElement element = bitFieldElements.GetElement(listIndex);
					if (this.data.removedObjects.Contains(element))
					{
						bitFieldElements.RemoveElement(element);
					}
					else
					{
						this.data.UpdateCurrentPath(element, "BitFieldElements", pathIndex);
						this.PreVisit(element);
						// This resolves to Visit(IBitFieldElement), so an element is dropped only
						// when the generic object checks flag it.
						this.Visit(element);
						this.PostVisit(element);
						if (this.data.isObjectIncomplete)
						{
							this.data.AddRemovedObject(element);
							bitFieldElements.RemoveElement(element);
							this.issues.Add(new ValidationIssue
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.InvalidObject, 
								Description = "Removed object " + this.data.currentObjectPath + " because its member '" + this.data.lastInvalidMember + "' is missing.", 
								AffectedElements = new List<IFBModelObject>
								{ 
									element
								}
							});
							this.data.isObjectIncomplete = false;
						}
						else
						{
							listIndex++;
						};
						this.data.RestoreLastPath();
						// pathIndex keeps the original positions, so with elements 0 and 2 removed
						// from three, the warnings report BitFieldElements indices 0 and 2.
						pathIndex++;
					};
				};
			};
		}
	}
}
