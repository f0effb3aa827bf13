/*
 * Fills in values left unset in a loaded function bus library and links objects back to each
 * other. The library-level Visit resets a shared map, runs the base traversal (which dispatches to
 * the typed overrides here), attaches loose library bindings, and then writes the collected
 * participants back onto their functional endpoints. The typed overrides give each communication
 * object its type tag, a default communication type, empty binding and timing containers, and a
 * parent, namespace and hidden state. Service members get the service's settings and have their
 * paths rewritten.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using ZenraRo.FunctionBus;
#endregion

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
	#region CompleteCOsVisitor
    /// <summary>
    /// Completes Communication Objects
    /// </summary>
	internal sealed class CompleteCOsVisitor : LibraryVisitor
	{
		/// <summary>
		/// Maps each functional endpoint to the participants that list it among their assigned
		/// endpoints. It is filled by Visit(IParticipant) and read at the end of
		/// Visit(IFunctionBusLibrary). It is null until a library visit starts, so participants
		/// must be reached through that entry point.
		/// </summary>
		private Dictionary<IFunctionalEndPoint, List<IParticipant>> mParticipantsForFeps = null;

        public CompleteCOsVisitor(List<IAdditionalPersistencyProvider> providers)
            : base(providers, null)
        {
            this.visitReadOnly = true;
        }

		public override void Visit(IFunctionBusLibrary node)
		{
			// A new map for each library, so participants from an earlier run are not carried
			// over.
			mParticipantsForFeps = new Dictionary<IFunctionalEndPoint, List<IParticipant>>();

			base.Visit(node);
			foreach (IBinding binding in node.Bindings)
			{
				VisitBinding(binding, binding.Part);
			}
			// This runs only after the whole traversal. Visit(IFunctionalEndPoint) clears the
			// Participants lists during the traversal, so adding them here rebuilds those lists
			// from the participants' side without being wiped again.
			foreach (KeyValuePair<IFunctionalEndPoint, List<IParticipant>> kvp in mParticipantsForFeps)
			{
				foreach (IParticipant participant in kvp.Value)
				{
					kvp.Key.AddParticipant(participant);
				}
			}
		}

		public override void Visit(IFunctionalEndPoint node)
		{
			if (node.State == FEPState.none)
			{
				node.State = FEPState.enumerated;
			}
			base.Visit(node);
			// Endpoint participant lists are rebuilt from each participant's AssignedFEPs at the
			// end of the library visit, so whatever was loaded here is discarded.
			node.Participants.Clear(); // don't persist participants any longer
		}

		public override void Visit(ICommunicationObject node)
		{
			// Creates empty containers so later code can read Bindings.AllBindings and Timings
			// without null checks; each new container points back to its owner.
			if (node.Bindings == null)
			{
				node.Bindings = GeneralApiModelFactory.CreateBindings();
				node.Bindings.CommunicationObject = node;
			}
			if (node.Timings == null)
			{
				node.Timings = GeneralApiModelFactory.CreateTimings();
				node.Timings.CommunicationObject = node;
			}

			base.Visit(node);

			if (node.UsageType == COUsageType.none)
			{
				node.UsageType = COUsageType.used;
			}

			// Sets the back-reference on every binding the object already holds.
			foreach (IBinding binding in node.Bindings.AllBindings)
			{
				binding.CommunicationObject = node; // this also adds the binding to the list
			}

			// A sub-object with no namespace of its own takes its parent's namespace. A parent
			// with no namespace leaves it null.
			if ( (node.Namespace == null) && (node.ParentCO != null) )
			{
				node.Namespace = node.ParentCO.Namespace;
			}
		}

		public override void Visit(IPDU node)
		{
			if (node.ObjectType != COType.pdu)
			{
				node.ObjectType = COType.pdu;
			}

			base.Visit(node);

			if (node.CommunicationType == COCommunicationType.none)
			{
				node.CommunicationType = COCommunicationType.unconfirmed;
			}

			// The signal groups are linked only when the PDU's data type resolves to a PDU
			// definition. Otherwise the existing Definition values are left untouched.
			IPDUDefinition pduDef = (node.DataType != null && node.DataType.DataType != null && node.DataType.DataType.TypeTag == DataTypeType.pdu) ? node.DataType.DataType as IPDUDefinition : null;

			if (pduDef != null)
			{
				foreach (ISignalGroup signalGroup in node.SignalGroups)
				{
					// Matching is by name and takes the first definition with that name. A group
					// with no matching name gets a null Definition.
					signalGroup.Definition = pduDef.SignalGroups.FirstOrDefault(g => g.Name == signalGroup.Name);
				}
			}
		}

		public override void Visit(ICOPDUMapping node)
		{
			base.Visit(node);
		}

		/// <summary>
		/// Rewrites a path of the form servicePath + namespace separator + rest into servicePath +
		/// member separator + rest. A path that does not start with the service path, or whose
		/// remainder does not begin with the namespace separator, is left unchanged.
		/// </summary>
		private void DoCorrectSubObjectPath(IService service, IFunctionBusObject subObject)
		{
			string path = subObject.Path;
			if (path.StartsWith(service.Path))
			{
				int pathLen = service.Path.Length;
				if (path.Substring(pathLen).StartsWith(PathSeparators.cNamespaceSeparator))
				{
					subObject.Path = service.Path + PathSeparators.cMemberSeparator + subObject.Path.Substring(pathLen + PathSeparators.cNamespaceSeparator.Length);
				}
			}
		}

		/// <summary>
		/// Applies the path rewrite to the object itself and to its source and target ports and
		/// FEPs, all relative to the same service.
		/// </summary>
		private void CorrectSubObjectPath(IService service, ICommunicationObject subObject)
		{
			DoCorrectSubObjectPath(service, subObject);

			foreach (IPort port in subObject.SourcePorts)
			{
				DoCorrectSubObjectPath(service, port);
			}
			foreach (IPort port in subObject.TargetPorts)
			{
				DoCorrectSubObjectPath(service, port);
			}
			foreach (IFunctionalEndPoint fep in subObject.SourceFEPs)
			{
				DoCorrectSubObjectPath(service, fep);
			}
			foreach (IFunctionalEndPoint fep in subObject.TargetFEPs)
			{
				DoCorrectSubObjectPath(service, fep);
			}
		}

		public override void Visit(IService node)
		{
			if (node.ObjectType != COType.service)
			{
				node.ObjectType = COType.service;
			}

			base.Visit(node);

			node.CommunicationType = COCommunicationType.confirmed; // services are always confirmed

			// Each member kind (events, fields, methods, PDUs) copies the service's namespace and
			// dynamic-FEP flag, is marked as implicitly used, and has its path moved under the
			// service. Hidden state is only turned on here, never cleared.
			foreach (ISignal ev in node.Events)
			{
				// insert missing data
				ev.ParentCO = node;
				ev.UsageType = COUsageType.implicitlyUsed;
				ev.Namespace = node.Namespace;
				ev.HasDynamicFEPs = node.HasDynamicFEPs;
				CorrectSubObjectPath(node, ev);

				if (node.IsHidden)
				{
					ev.IsHidden = true;
				}
				ev.CommunicationType = COCommunicationType.confirmed; // services are always confirmed
			}
			foreach (ICOField field in node.Fields)
			{
				// insert missing data
				field.ParentCO = node;
				field.UsageType = COUsageType.implicitlyUsed;
				field.Namespace = node.Namespace;
				field.HasDynamicFEPs = node.HasDynamicFEPs;
				// link with interface properties
				field.Property = (node.Interface != null) ? node.Interface.Properties.FindFirstElement(field.Name) : null;			
				field.CommunicationType = COCommunicationType.confirmed;// services are always confirmed
				CorrectSubObjectPath(node, field);

				if (node.IsHidden)
				{
					field.IsHidden = true;
				}
				// Getter, setter and signal take the field as their parent and copy its
				// already-updated hidden state. Their paths are still rewritten relative to the
				// service, not the field.
				if (field.Getter != null)
				{
					field.Getter.ParentCO = field;
					field.Getter.IsHidden = field.IsHidden;				
					field.Getter.HasDynamicFEPs = field.HasDynamicFEPs;
                    field.Getter.UsageType = COUsageType.implicitlyUsed;
                    field.Getter.CommunicationType = COCommunicationType.confirmed;
					field.Getter.Namespace = field.Namespace;
					CorrectSubObjectPath(node, field.Getter);
				}
				if (field.Setter != null)
				{
					field.Setter.ParentCO = field;
					field.Setter.IsHidden = field.IsHidden;
					field.Setter.HasDynamicFEPs = field.HasDynamicFEPs;
					field.Setter.UsageType = COUsageType.implicitlyUsed;
                    field.Setter.CommunicationType = COCommunicationType.confirmed;
					field.Setter.Namespace = field.Namespace;
					CorrectSubObjectPath(node, field.Setter);
				}
				if (field.Signal != null)
				{
					field.Signal.ParentCO = field;
					field.Signal.IsHidden = field.IsHidden;
					field.Signal.HasDynamicFEPs = field.HasDynamicFEPs;
					field.Signal.UsageType = COUsageType.implicitlyUsed;
					field.Signal.CommunicationType = COCommunicationType.confirmed;
					field.Signal.Namespace = field.Namespace;
					CorrectSubObjectPath(node, field.Signal);
				}
			}
			foreach (IFunction method in node.Methods)
			{
				// insert missing data
				method.ParentCO = node;
				method.UsageType = COUsageType.implicitlyUsed;
				method.Namespace = node.Namespace;
				method.HasDynamicFEPs = node.HasDynamicFEPs;
				CorrectSubObjectPath(node, method);

				if (node.IsHidden)
				{
					method.IsHidden = true;
				}
			}
			foreach (IPDU pdu in node.PDUs)
			{
				// insert missing data
				pdu.ParentCO = node;
				pdu.UsageType = COUsageType.implicitlyUsed;
				pdu.Namespace = node.Namespace;
				pdu.HasDynamicFEPs = node.HasDynamicFEPs;
				CorrectSubObjectPath(node, pdu);

				if (node.IsHidden)
				{
					pdu.IsHidden = true;
				}
				pdu.CommunicationType = COCommunicationType.confirmed; // services are always confirmed
			}
		}

		public override void Visit(ICOField node)
		{
			if (node.ObjectType != COType.field)
			{
				node.ObjectType = COType.field;
			}

			base.Visit(node);

			// A field's default is confirmed. A signal's and a PDU's default is unconfirmed.
			if (node.CommunicationType == COCommunicationType.none)
			{
                node.CommunicationType = COCommunicationType.confirmed;
			}

			// insert missing data
			ISignal signal = node.Signal;
			if (signal != null)
			{
				signal.ParentCO = node;
				signal.UsageType = COUsageType.implicitlyUsed;
				signal.Namespace = node.Namespace;
			}
			IFunction getter = node.Getter;
			if (getter != null)
			{
				getter.ParentCO = node;
				getter.UsageType = COUsageType.implicitlyUsed;
				getter.Namespace = node.Namespace;
			}
			IFunction setter = node.Setter;
			if (setter != null)
			{
				setter.ParentCO = node;
				setter.UsageType = COUsageType.implicitlyUsed;
				setter.Namespace = node.Namespace;
			}
		}

		public override void Visit(ISignal node)
		{
			if (node.ObjectType != COType.signal)
			{
				node.ObjectType = COType.signal;
			}

			base.Visit(node);

			if (node.CommunicationType == COCommunicationType.none)
			{
				node.CommunicationType = COCommunicationType.unconfirmed;
			}
		}

		public override void Visit(IFunction node)
		{
			if (node.ObjectType != COType.function)
			{
				node.ObjectType = COType.function;
			}

			base.Visit(node);

			if (node.CommunicationType == COCommunicationType.none)
			{
				node.CommunicationType = COCommunicationType.confirmed;
			}

			// Existing call/return bindings are flagged and bound to the function. A function
			// without them gets an empty container, which VisitBinding and later code rely on.
			if (node.CallReturnBindings != null)
			{
				foreach (IBinding binding in node.CallReturnBindings.AllBindings)
				{
					binding.IsCallReturnBinding = true; // makes the binding being added to the call / return bindings
					binding.CommunicationObject = node;
				}
			}
			else
			{
				node.CallReturnBindings = GeneralApiModelFactory.CreateBindings();
				node.CallReturnBindings.CommunicationObject = node;
			}
		}

		public override void Visit(INamespace node)
		{
			foreach (ICommunicationObject co in node.CommunicationObjects)
			{
                // Functions, signals, PDUs and fields that have a parent object do not take the
                // namespace directly; they get it from their parent in Visit(ICommunicationObject)
                // or the service pass. All other object types take this namespace whenever theirs
                // is null.
                bool isParentCoNamespaceSet = true;
                switch (co.ObjectType)
                {
                    case COType.function:
                    case COType.signal:
                    case COType.pdu:
                    case COType.field:
                        isParentCoNamespaceSet = (co.ParentCO == null);
                        break;
                }

                if (isParentCoNamespaceSet && (co.Namespace == null))
				{
					co.Namespace = node;
				}

				if (node.IsHidden)
				{
					co.IsHidden = true;
				}
			}
			// Only direct subnamespaces are marked here. This happens before base.Visit, so the
			// flags are already set when the base traversal runs.
			if (node.IsHidden)
			{
				foreach (INamespace subNamespace in node.Subnamespaces)
				{
					subNamespace.IsHidden = true;
				}
			}

			base.Visit(node);
		}

		public override void Visit(IBindings node)
		{
			foreach (IBinding binding in node.AllBindings)
			{
				// Fills in the container back-reference only where it is missing. Bindings that
				// already point at a container keep it.
				if (binding.Bindings == null)
				{
					binding.Bindings = node;
				}
			}
			base.Visit(node);
		}

		/// <summary>
		/// Attaches a library-level binding that has a communication object but no container. A
		/// binding that already has a container, or has no object, is left alone. A call/return
		/// flag is kept only when the object is a function; on any other object the flag is
		/// cleared, and the binding goes into the object's regular bindings. Contains checks
		/// prevent duplicate entries when a binding was already added by an earlier visit.
		/// </summary>
		private void VisitBinding(IBinding node, ILibraryPart changePart)
		{
			if (node.Bindings == null)
			{
				if (node.CommunicationObject != null)
				{
					if (node.IsCallReturnBinding && (node.CommunicationObject.ObjectType == COType.function))
					{
						IFunction function = node.CommunicationObject as IFunction;
						if (function.CallReturnBindings == null)
						{
							function.CallReturnBindings = GeneralApiModelFactory.CreateBindings();
							function.CallReturnBindings.CommunicationObject = function;
						}
						IEditableList<IBinding> allBindings = function.CallReturnBindings.AllBindings;
						if (!allBindings.Contains(node))
						{
							allBindings.AddElement(node);
						}
					}
					else
					{
						if (node.IsCallReturnBinding)
						{
							node.IsCallReturnBinding = false;
						}
					}

					// This reads the object's Bindings container, which
					// Visit(ICommunicationObject) creates when it is missing.
					IEditableList<IBinding> allCoBindings = node.CommunicationObject.Bindings.AllBindings;
					if (!node.IsCallReturnBinding &&
						!allCoBindings.Contains(node))
					{
						allCoBindings.AddElement(node);
					}
					node.Bindings = node.IsCallReturnBinding ? (node.CommunicationObject as IFunction).CallReturnBindings : node.CommunicationObject.Bindings;
				}
			}
		}

		public override void Visit(IParticipant node)
		{
			base.Visit(node);

			foreach (IParticipant subParticipant in node.SubParticipants)
			{
				subParticipant.Parent = node; // in case the XML sub participant element was renamed
			}
			foreach (IFunctionalEndPoint fep in node.AssignedFEPs)
			{
				// Each participant is recorded at most once per endpoint, even if it lists the
				// same endpoint twice or is visited again.
				if (!mParticipantsForFeps.ContainsKey(fep))
				{
					mParticipantsForFeps[fep] = new List<IParticipant>();
				}
				List<IParticipant> participants = mParticipantsForFeps[fep];

				if (!participants.Contains(node))
				{
					mParticipantsForFeps[fep].Add(node);
				}
			}
		}
	}
	#endregion //CompleteCOsVisitor
}
