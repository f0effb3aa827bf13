	/*
	 * Removes incomplete objects from the timing and communication-object part of a function bus
	 * model while a library is visited. Each Visit overload clears the shared
	 * data.isObjectIncomplete flag, visits its base type, then checks its members in a fixed
	 * order. A required reference that is null, or is already in data.removedObjects, sets the
	 * flag and records the member name in data.lastInvalidMember, so the caller removes this node.
	 * When a child visit leaves the flag set, the child is added to removedObjects, reported as a
	 * warning, detached from its owner, and the flag is cleared so its siblings are still
	 * processed. data.UpdateCurrentPath and RestoreLastPath bracket each child visit so that issue
	 * texts carry the child's path.
	 */
	using ZenraRo.FunctionBus.Persistency.Helpers;
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal partial class RemoveIncompleteObjectsVisitor : LibraryVisitor
    {
        /// <summary>
        /// Period is required: if it is missing, already removed, or itself incomplete, the timing
        /// ends with the flag set and lastInvalidMember "Period", and its caller removes it.
        /// </summary>
        public override void Visit(IEventControlledTiming node)
        {
            // The flag is shared by the whole walk, so it is cleared first; otherwise a result
            // left by an earlier node would mark this one incomplete.
            data.isObjectIncomplete = false;

				// Base members are checked first; if they already make the node incomplete, Period
				// is not examined and the flag stays set for the caller.
				Visit((IFBModelObject)node);

				if (!data.isObjectIncomplete)
				{
					if (node.Period != null)
					{
						// A Period already in the removed set is only detached here; no issue is
						// added for it at this point.
						if (data.removedObjects.Contains(node.Period))
						{
							node.Period = null;
						}
						else
						{
							// The path is extended before the child visit so that
							// currentObjectPath names Period in any issue raised for it or its
							// descendants.
							data.UpdateCurrentPath(node.Period, "Period");
							PreVisit(node.Period);
							Visit(node.Period);
							PostVisit(node.Period);

							// The flag now reflects Period's own check, because the nested Visit
							// cleared and re-evaluated it.
							if (data.isObjectIncomplete)
							{
								data.AddRemovedObject(node.Period);
								issues.Add(new ValidationIssue()
								{ 
									Severity = SeverityLevel.Warning, 
									Type = IssueType.BrokenReference, 
									Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
									AffectedElements = new List<IFBModelObject>() { node.Period }
								});
								node.Period = null;
								// The flag is cleared after the child has been handled, but the
								// null check below sets it again. For example, if Period lacks one
								// of its own members, Period is removed with an issue, and then
								// this timing reports "Period" as missing.
								data.isObjectIncomplete = false;
							}

							// The path is restored only after the issue is built, because the
							// description reads currentObjectPath, which must still point at the
							// removed child.
							data.RestoreLastPath();
						}
					}

					if (node.Period == null)
					{
						data.isObjectIncomplete = true;
						data.lastInvalidMember = "Period";
					}
				}
        }

        /// <summary>
        /// Both CyclicTiming and EventControlledTiming are optional. A failing child is removed and
        /// reported, but only the base members can leave this node marked incomplete.
        /// </summary>
        public override void Visit(ITransmissionModeTiming node)
		{
            data.isObjectIncomplete = false;

            Visit((IFBModelObject)node);

            if (!data.isObjectIncomplete)
			{
				if (node.CyclicTiming != null)
				{
					if (data.removedObjects.Contains(node.CyclicTiming))
					{
						node.CyclicTiming = null;
					}
					else
					{
						data.UpdateCurrentPath(node.CyclicTiming, "CyclicTiming");
						PreVisit(node.CyclicTiming);
						Visit(node.CyclicTiming);
						PostVisit(node.CyclicTiming);

						if (data.isObjectIncomplete)
						{
							data.AddRemovedObject(node.CyclicTiming);
							issues.Add(new ValidationIssue()
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.BrokenReference, 
								Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
								AffectedElements = new List<IFBModelObject>() { node.CyclicTiming }
							});
							node.CyclicTiming = null;
							data.isObjectIncomplete = false;
						}

						data.RestoreLastPath();
					}
				}

				// A failed CyclicTiming has already cleared the flag by this point, so
				// EventControlledTiming is still processed.
				if (!data.isObjectIncomplete)
				{
					if (node.EventControlledTiming != null)
					{
						if (data.removedObjects.Contains(node.EventControlledTiming))
						{
							node.EventControlledTiming = null;
						}
						else
						{
							data.UpdateCurrentPath(node.EventControlledTiming, "EventControlledTiming");
							PreVisit(node.EventControlledTiming);
							Visit(node.EventControlledTiming);
							PostVisit(node.EventControlledTiming);

							if (data.isObjectIncomplete)
							{
								data.AddRemovedObject(node.EventControlledTiming);
								issues.Add(new ValidationIssue()
								{ 
									Severity = SeverityLevel.Warning, 
									Type = IssueType.BrokenReference, 
									Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
									AffectedElements = new List<IFBModelObject>() { node.EventControlledTiming }
								});
								node.EventControlledTiming = null;
								data.isObjectIncomplete = false;
							}

							data.RestoreLastPath();
						}
					}
				}
			}   
		}

		/// <summary>
		/// The base members are checked through the IAbstractTiming overload. The true and false
		/// transmission-mode timings are optional and are handled like the optional children of
		/// ITransmissionModeTiming.
		/// </summary>
		public override void Visit(IPDUTiming node)
		{
            data.isObjectIncomplete = false;

            Visit((IAbstractTiming)node);

            if (!data.isObjectIncomplete)
			{
				if (node.TransmissionModeTrueTiming != null)
				{
					if (data.removedObjects.Contains(node.TransmissionModeTrueTiming))
					{
						node.TransmissionModeTrueTiming = null;
					}
					else
					{
						data.UpdateCurrentPath(node.TransmissionModeTrueTiming, "TransmissionModeTrueTiming");
						PreVisit(node.TransmissionModeTrueTiming);
						Visit(node.TransmissionModeTrueTiming);
						PostVisit(node.TransmissionModeTrueTiming);

						if (data.isObjectIncomplete)
						{
							data.AddRemovedObject(node.TransmissionModeTrueTiming);
							issues.Add(new ValidationIssue()
							{ 
								Severity = SeverityLevel.Warning, 
								Type = IssueType.BrokenReference, 
								Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
								AffectedElements = new List<IFBModelObject>() { node.TransmissionModeTrueTiming }
							});
							node.TransmissionModeTrueTiming = null;
							data.isObjectIncomplete = false;
						}

						data.RestoreLastPath();
					}
				}

				if (!data.isObjectIncomplete)
				{
					if (node.TransmissionModeFalseTiming != null)
					{
						if (data.removedObjects.Contains(node.TransmissionModeFalseTiming))
						{
							node.TransmissionModeFalseTiming = null;
						}
						else
						{
							data.UpdateCurrentPath(node.TransmissionModeFalseTiming, "TransmissionModeFalseTiming");
							PreVisit(node.TransmissionModeFalseTiming);
							Visit(node.TransmissionModeFalseTiming);
							PostVisit(node.TransmissionModeFalseTiming);

							if (data.isObjectIncomplete)
							{
								data.AddRemovedObject(node.TransmissionModeFalseTiming);
								issues.Add(new ValidationIssue()
								{ 
									Severity = SeverityLevel.Warning, 
									Type = IssueType.BrokenReference, 
									Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
									AffectedElements = new List<IFBModelObject>() { node.TransmissionModeFalseTiming }
								});
								node.TransmissionModeFalseTiming = null;
								data.isObjectIncomplete = false;
							}

							data.RestoreLastPath();
						}
					}
				}
			}
        }

        /// <summary>
        /// Timing and Parent are required references. They are only checked against the removed set
        /// and are not visited from here. TimingConditions are then visited one by one and pruned.
        /// </summary>
        public override void Visit(ICOTimingMapping node)
		{
            data.isObjectIncomplete = false;

            Visit((IFBModelObject)node);

            if (!data.isObjectIncomplete)
			{
				if (node.Timing != null)
				{
					// Removing the referenced Timing makes this mapping incomplete through the
					// null check that follows.
					if (data.removedObjects.Contains(node.Timing))
					{
						node.Timing = null;
					}
				}

				if (node.Timing == null)
				{
					data.isObjectIncomplete = true;
					data.lastInvalidMember = "Timing";
				}

				if (!data.isObjectIncomplete)
				{
					if (node.Parent != null)
					{
						if (data.removedObjects.Contains(node.Parent))
						{
							node.Parent = null;
						}
					}

					if (node.Parent == null)
					{
						data.isObjectIncomplete = true;
						data.lastInvalidMember = "Parent";
					}

					if (!data.isObjectIncomplete)
					{
						// The loop reads the list through GetElement and removes failing entries
						// from the same list. This is why the index only moves forward when an
						// element stays.
						IEditableList<ITimingCondition> timingConditionsCopy = node.TimingConditions;
						if (timingConditionsCopy.Size > 0)
						{
							uint _i = 0;
							uint validListIndex = 0;
							// _i advances only when an element is kept, because RemoveElement
							// shifts the later elements down. validListIndex counts visited
							// elements for the path. For [A, B, C] with B incomplete: B is visited
							// at path index 1 and removed, then C is read at _i 1 and visited at
							// path index 2.
							while (_i < timingConditionsCopy.Size)
							{
								ITimingCondition element = timingConditionsCopy.GetElement(_i);
								if (data.removedObjects.Contains(element))
								{
									timingConditionsCopy.RemoveElement(element);
								}
								else
								{
									data.UpdateCurrentPath(element, "TimingConditions", validListIndex);
									PreVisit(element);
									// Each condition is dispatched to the
									// ITransmissionModeCondition overload.
									Visit(element as ITransmissionModeCondition);
									PostVisit(element);

									// This flag comes from the element's visit. An incomplete
									// condition is removed and reported, and the mapping itself
									// stays valid.
									if (data.isObjectIncomplete)
									{
										data.AddRemovedObject(element);
										timingConditionsCopy.RemoveElement(element);
										issues.Add(new ValidationIssue()
										{ 
											Severity = SeverityLevel.Warning, 
											Type = IssueType.BrokenReference, 
											Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
											AffectedElements = new List<IFBModelObject>() { element }
										});
										data.isObjectIncomplete = false;
									}
									else
									{
										_i++;
									}

									data.RestoreLastPath();
									validListIndex++;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// CommunicationObject is a required back reference that is only checked against the
		/// removed set. Each entry in AllTimings is then visited as an ICOTimingMapping and is
		/// pruned when incomplete.
		/// </summary>
		public override void Visit(ITimings node)
		{
            data.isObjectIncomplete = false;

            Visit((IFBModelObject)node);

            if (!data.isObjectIncomplete)
			{
				if (node.CommunicationObject != null)
				{
					if (data.removedObjects.Contains(node.CommunicationObject))
					{
						node.CommunicationObject = null;
					}
				}

				if (node.CommunicationObject == null)
				{
					data.isObjectIncomplete = true;
					data.lastInvalidMember = "CommunicationObject";
				}

				if (!data.isObjectIncomplete)
				{
					IEditableList<ICOTimingMapping> allTimingsCopy = node.AllTimings;
					if (allTimingsCopy.Size > 0)
					{
						uint _i = 0;
						uint validListIndex = 0;
						while (_i < allTimingsCopy.Size)
						{
							ICOTimingMapping element = allTimingsCopy.GetElement(_i);
							// An entry that was already removed is only dropped from the list. It
							// does not advance _i or validListIndex and adds no issue.
							if (data.removedObjects.Contains(element))
							{
								allTimingsCopy.RemoveElement(element);
							}
							else
							{
								data.UpdateCurrentPath(element, "AllTimings", validListIndex);
								PreVisit(element);
								Visit(element);
								PostVisit(element);

								// A mapping becomes incomplete when its Timing or Parent is gone.
								// Such a mapping is removed here, and the Timings object keeps its
								// remaining entries.
								if (data.isObjectIncomplete)
								{
									data.AddRemovedObject(element);
									allTimingsCopy.RemoveElement(element);
									issues.Add(new ValidationIssue()
									{ 
										Severity = SeverityLevel.Warning, 
										Type = IssueType.BrokenReference, 
										Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
										AffectedElements = new List<IFBModelObject>() { element }
									});
									data.isObjectIncomplete = false;
								}
								else
								{
									_i++;
								}

								data.RestoreLastPath();
								validListIndex++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks run in this order: Namespace (required), AdditionalInfo, SourceFEPs, TargetFEPs,
		/// Bindings (required), Timings (optional), the source and target ports, and ParentCO. A
		/// missing required member stops the checks after it.
		/// </summary>
		public override void Visit(ICommunicationObject node)
		{
            data.isObjectIncomplete = false;

            Visit((IFunctionBusObject)node);

            if (!data.isObjectIncomplete)
			{
				if (node.Namespace != null)
				{
					if (data.removedObjects.Contains(node.Namespace))
					{
						node.Namespace = null;
					}
				}

				if (node.Namespace == null)
				{
					data.isObjectIncomplete = true;
					data.lastInvalidMember = "Namespace";
				}

				if (!data.isObjectIncomplete)
				{
					// Additional info is visited through the provider visitor registered for its
					// ProviderType, so the checks that apply depend on that provider.
					IEditableList<IProviderSpecificInfo> additionalInformationCopy = node.AdditionalInfo;
					if (additionalInformationCopy.Size > 0)
					{
						uint _i = 0;
						uint validListIndex = 0;
						while (_i < additionalInformationCopy.Size)
						{
							IProviderSpecificInfo element = additionalInformationCopy.GetElement(_i);
							if (data.removedObjects.Contains(element))
							{
								additionalInformationCopy.RemoveElement(element);
							}
							else
							{
								data.UpdateCurrentPath(element, "AdditionalInfo", validListIndex);
								if (element != null)
								{
									PreVisit(element);
									// If no provider visitor is registered for the type, only
									// PreVisit and PostVisit run. The flag stays clear, and the
									// entry is kept.
									if (providerVisitors.ContainsKey(element.ProviderType))
										providerVisitors[element.ProviderType].VisitAdditionalInfoObject(element);
									PostVisit(element);
								}

								if (data.isObjectIncomplete)
								{
									data.AddRemovedObject(element);
									additionalInformationCopy.RemoveElement(element);
									issues.Add(new ValidationIssue()
									{ 
										Severity = SeverityLevel.Warning, 
										Type = IssueType.BrokenReference, 
										Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
										AffectedElements = new List<IFBModelObject>() { element }
									});
									data.isObjectIncomplete = false;
								}
								else
								{
									_i++;
								}

								data.RestoreLastPath();
								validListIndex++;
							}
						}
					}
				}

				if (!data.isObjectIncomplete)
				{
					// The source endpoints use the same loop as the other lists, but each element
					// is dispatched on its concrete interface.
					IEditableObjectList<IFunctionalEndPoint> sourceFEPsCopy = node.SourceFEPs;
					if (sourceFEPsCopy.Size > 0)
					{
						uint _i = 0;
						uint validListIndex = 0;
						while (_i < sourceFEPsCopy.Size)
						{
							IFunctionalEndPoint element = sourceFEPsCopy.GetElement(_i);
							if (data.removedObjects.Contains(element))
							{
								sourceFEPsCopy.RemoveElement(element);
							}
							else
							{
								data.UpdateCurrentPath(element, "SourceFEPs", validListIndex);
								// The first matching interface decides which overload runs. An
								// element that matches none of the five is kept without being
								// visited, because the flag stays clear.
								if (element is IFunctionFEP)
								{
									PreVisit(element);
									Visit(element as IFunctionFEP);
									PostVisit(element);
								}
								else if (element is ISignalFEP)
								{
									PreVisit(element);
									Visit(element as ISignalFEP);
									PostVisit(element);
								}
								else if (element is IFieldFEP)
								{
									PreVisit(element);
									Visit(element as IFieldFEP);
									PostVisit(element);
								}
								else if (element is IServiceFEP)
								{
									PreVisit(element);
									Visit(element as IServiceFEP);
									PostVisit(element);
								}
								else if (element is IPDUFEP)
								{
									PreVisit(element);
									Visit(element as IPDUFEP);
									PostVisit(element);
								}

								if (data.isObjectIncomplete)
								{
									data.AddRemovedObject(element);
									sourceFEPsCopy.RemoveElement(element);
									issues.Add(new ValidationIssue()
									{ 
										Severity = SeverityLevel.Warning, 
										Type = IssueType.BrokenReference, 
										Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
										AffectedElements = new List<IFBModelObject>() { element }
									});
									data.isObjectIncomplete = false;
								}
								else
								{
									_i++;
								}

								data.RestoreLastPath();
								validListIndex++;
							}
						}
					}

					if (!data.isObjectIncomplete)
					{
						IEditableObjectList<IFunctionalEndPoint> targetFEPsCopy = node.TargetFEPs;
						if (targetFEPsCopy.Size > 0)
						{
							uint _i = 0;
							uint validListIndex = 0;
							while (_i < targetFEPsCopy.Size)
							{
								IFunctionalEndPoint element = targetFEPsCopy.GetElement(_i);
								// The target endpoints are pruned exactly like the source
								// endpoints, and their paths are built from "TargetFEPs".
								if (data.removedObjects.Contains(element))
								{
									targetFEPsCopy.RemoveElement(element);
								}
								else
								{
									data.UpdateCurrentPath(element, "TargetFEPs", validListIndex);
									if (element is IFunctionFEP)
									{
										PreVisit(element);
										Visit(element as IFunctionFEP);
										PostVisit(element);
									}
									else if (element is ISignalFEP)
									{
										PreVisit(element);
										Visit(element as ISignalFEP);
										PostVisit(element);
									}
									else if (element is IFieldFEP)
									{
										PreVisit(element);
										Visit(element as IFieldFEP);
										PostVisit(element);
									}
									else if (element is IServiceFEP)
									{
										PreVisit(element);
										Visit(element as IServiceFEP);
										PostVisit(element);
									}
									else if (element is IPDUFEP)
									{
										PreVisit(element);
										Visit(element as IPDUFEP);
										PostVisit(element);
									}

									if (data.isObjectIncomplete)
									{
										data.AddRemovedObject(element);
										targetFEPsCopy.RemoveElement(element);
										issues.Add(new ValidationIssue()
										{ 
											Severity = SeverityLevel.Warning, 
											Type = IssueType.BrokenReference, 
											Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
											AffectedElements = new List<IFBModelObject>() { element }
										});
										data.isObjectIncomplete = false;
									}
									else
									{
										_i++;
									}

									data.RestoreLastPath();
									validListIndex++;
								}
							}
						}
					}

					if (!data.isObjectIncomplete)
					{
						// Bindings is required but is not visited here. Only a null value or an
						// earlier removal makes the communication object incomplete.
						if (node.Bindings != null)
						{
							if (data.removedObjects.Contains(node.Bindings))
							{
								node.Bindings = null;
							}
						}

						if (node.Bindings == null)
						{
							data.isObjectIncomplete = true;
							data.lastInvalidMember = "Bindings";
						}

						if (!data.isObjectIncomplete)
						{
							// Timings is optional: an incomplete Timings (for example, one whose
							// CommunicationObject was removed) is reported and set to null, and
							// the communication object stays valid.
							if (node.Timings != null)
							{
								if (data.removedObjects.Contains(node.Timings))
								{
									node.Timings = null;
								}
								else
								{
									data.UpdateCurrentPath(node.Timings, "Timings");
									PreVisit(node.Timings);
									Visit(node.Timings);
									PostVisit(node.Timings);

									if (data.isObjectIncomplete)
									{
										data.AddRemovedObject(node.Timings);
										issues.Add(new ValidationIssue()
										{ 
											Severity = SeverityLevel.Warning, 
											Type = IssueType.BrokenReference, 
											Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
											AffectedElements = new List<IFBModelObject>() { node.Timings }
										});
										node.Timings = null;
										data.isObjectIncomplete = false;
									}

									data.RestoreLastPath();
								}
							}

							if (!data.isObjectIncomplete)
							{
								// Ports are not visited, no path is recorded, and no issue is
								// reported. Only entries that are already in the removed set are
								// dropped.
								IEditableObjectList<IPort> sourcePortsCopy = node.SourcePorts;
								if (sourcePortsCopy.Size > 0)
								{
									uint _i = 0;
									while (_i < sourcePortsCopy.Size)
									{
										IPort element = sourcePortsCopy.GetElement(_i);
										if (data.removedObjects.Contains(element))
										{
											sourcePortsCopy.RemoveElement(element);
										}
										else
										{
											_i++;
										}
									}
								}

								if (!data.isObjectIncomplete)
								{
									IEditableObjectList<IPort> targetPortsCopy = node.TargetPorts;
									if (targetPortsCopy.Size > 0)
									{
										uint _i = 0;
										while (_i < targetPortsCopy.Size)
										{
											IPort element = targetPortsCopy.GetElement(_i);
											if (data.removedObjects.Contains(element))
											{
												targetPortsCopy.RemoveElement(element);
											}
											else
											{
												_i++;
											}
										}
									}

									if (!data.isObjectIncomplete)
									{
										// ParentCO is optional: a removed parent is detached, and
										// nothing here marks the communication object incomplete.
										if (node.ParentCO != null)
										{
											if (data.removedObjects.Contains(node.ParentCO))
											{
												node.ParentCO = null;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
    }
}
