/*
 * Checks the mapping model of the dialog and reports problems through a
 * MappingControlValidatorResultCollector. Validate is the entry point: it flattens each runtime
 * group into a list of active symbol mappings, pairs every non-default group with the default
 * group, and runs the duplicate-destination and cycle checks on each combined list. Duplicate
 * runtime group names and reported cycles make the result invalid, while duplicate destinations
 * only add warnings and set a flag on the ModelState. The result collector is stored by Validate,
 * so the private SetErrorText helpers depend on Validate having run first.
 */
using System.Collections.Generic;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Helpers;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.Properties;
using Vector.ValidationFramework;
using Vector.WinFormsMvvm;
using SIT = JaldaNex.SymbolItemType;

namespace JaldaNex.MappingDialog.Validation
{
    internal class ModelValidator
    {
        #region Attributes

        private MainModel mMainModel;
        private MappingControlValidatorResultCollector mResultCollector;
        private ModelState mModelState;
        /// <summary>
        /// Maps each destination symbol to the first mapping in the current list that writes to it.
        /// Duplicates are found by dictionary lookup, so they follow SymbolSelectionItem's own
        /// equality. The map is cleared before each list is checked, so symbols from one group
        /// pairing never clash with those from another.
        /// </summary>
        private Dictionary<SymbolSelectionItem, IMappingRelationModel> mDestSsi = new Dictionary<SymbolSelectionItem, IMappingRelationModel>();

        #endregion

        #region Methods

        public ModelValidator(MainModel mainViewModel, ModelState modelState)
        {
            mMainModel = mainViewModel;
            mModelState = modelState;
        }

        /// <summary>
        /// The duplicate check runs only when MappingHelper enables it and never changes isValid.
        /// The cycle search overwrites detectedCycle for this list, but isValid only ever moves
        /// from true to false across the calls.
        /// </summary>
        private void ValidateCombinedMappingRelationList(IList<IMappingRelationModel> expandedList, ref bool detectedCycle, ref bool isValid)
        {
            if (MappingHelper.GetInstance().WarnIfDuplicateDestination)
            {
                ValidateDuplicateDestinationSymbol(expandedList);
            }
            detectedCycle = SearchForMappingCycles(ref isValid, expandedList);
            isValid = isValid && !detectedCycle;
        }

        internal bool Validate(MappingControlValidatorResultCollector resultCollector)
        {
            // Clears destination entries left over from an earlier Validate run.
            mDestSsi.Clear();
            bool isValid = true;
            bool detectedCycle = false;
            mResultCollector = resultCollector;

            List<IMappingRelationModel> defaultList = GetExpandedList(mMainModel.DefaultRtGroup);

            // With exactly one group, only the default group's list is checked and group names are
            // not compared. With no groups, the else branch loops over nothing and the method
            // returns true.
            if (mMainModel.Groups.Count == 1)
            {
                ValidateCombinedMappingRelationList(defaultList, ref detectedCycle, ref isValid);
            }
            else
            {
                // mapping list for combined mapping relation lists
                var combinedList = new List<IMappingRelationModel>();

                // validation for all lists
                foreach(IRtGroupModel rtGroup in mMainModel.Groups)
                {
                    ValidateRtGroupName(rtGroup, ref isValid);

                    // not DefaultRtGroup
                    if (rtGroup != mMainModel.DefaultRtGroup)
                    {
                        // Each non-default group is checked together with the default group's
                        // mappings, so clashes between the two are found but clashes between two
                        // non-default groups are not. For example, with groups Default, G1 and G2,
                        // the lists checked are Default+G1 and Default+G2.
                        mDestSsi.Clear();
                        combinedList.Clear();
                        combinedList.AddRange(defaultList);
                        combinedList.AddRange(GetExpandedList(rtGroup));
                        ValidateCombinedMappingRelationList(combinedList, ref detectedCycle, ref isValid);
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Compares by reference to skip the group itself, then by Name. When two groups share a
        /// name, each group gets the error during its own pass from Validate.
        /// </summary>
        private void ValidateRtGroupName(IRtGroupModel currentRtGroup, ref bool isValid)
        {
            foreach (IRtGroupModel rtGroup in mMainModel.Groups)
            {
                if ((rtGroup != currentRtGroup) && (currentRtGroup.Name == rtGroup.Name))
                {
                    SetErrorText(ValidationErrorClass.GlobalModelError, currentRtGroup, NameOfHelper.GetNameOf(() => currentRtGroup.Name), Resources.Validation_DuplicateRtGroupName, ValidationResultDepth.LocalAndDescendants);
                    isValid = false;
                }
            }
        }

        private void ValidateDuplicateDestinationSymbol(IList<IMappingRelationModel> expandedList)
        {
            // The flag is reset on every call and set if any mapping in this list repeats a
            // destination, so it describes only the list from the latest call.
            mModelState.HasDuplicateDestinationSymbols = false;

            // The loop variable is typed as MappingRelationModel, so every entry in the list must
            // have that runtime type or the cast throws.
            foreach (MappingRelationModel model in expandedList)
            {
                mModelState.HasDuplicateDestinationSymbols |= !CheckDuplicateDestinationSymbol(model.DestConfigValueObject, model);
            }


        }

        /// <summary>
        /// Returns an expandedList for a rtGroup - only active children are included
        /// </summary>
        private List<IMappingRelationModel> GetExpandedList(IRtGroupModel group)
        {
            var expandedList = new List<IMappingRelationModel>();
            
            if (group != null)
            {
                foreach (ILogicalGroupModel logicalGroup in group.LogicalGroupModelList)
                {
                    if (logicalGroup.Active)
                    {
                        foreach (IMappingRelationModel mapping in logicalGroup.MappingRelationModelList)
                        {
                            if (mapping.Active)
                            {
                                if (mapping.MappingType == MappingTypes.eSymbolMapping)
                                {
                                    expandedList.Add(mapping);
                                }
                                else if (mapping.MappingType == MappingTypes.eNamespaceMapping)
                                {
                                    expandedList.AddRange(mapping.ExpandedSymbolMappingList);
                                }
                            }
                        }
                    }
                }
            }
            return expandedList;
        }

        /// <summary>
        /// For each active symbol mapping with both ends set, the search follows the chain source
        /// to destination to the next mapping whose source matches that destination. It tracks the
        /// visited sources and their mappings in mappingConnections. Example: with A→B, B→C and
        /// C→A, starting at A→B the visited sources become A, B and C, and the destination A of C→A
        /// is found among them, so a cycle is found. Because every mapping starts its own walk,
        /// each mapping in a reported cycle, and any chain leading into it, gets flagged.
        /// </summary>
        private bool SearchForMappingCycles(ref bool isValid, IList<IMappingRelationModel> expandedList)
        {
            bool detectedCycle = false;

            if (expandedList != null)
            {
                foreach (IMappingRelationModel model in expandedList)
                {
                    // only search for cycles of symbol-to-symbol mappings which are active
                    if ((model.MappingType == MappingTypes.eSymbolMapping)
                        && model.Active
                        && (model.SourceConfigValueObject != null)
                        && (model.DestConfigValueObject != null))
                    {
                        var mappingConnections = new Dictionary<SymbolSelectionItem, IMappingRelationModel>();
                        var hasFunctionalMapping = false;

                        IMappingRelationModel currentMapping = model;
                        while (currentMapping != null)
                        {
                            // get the source and destination symbols
                            SymbolSelectionItem sourceSsi = currentMapping.SourceConfigValueObject.GetSymbolicData();
                            SymbolSelectionItem destSsi = currentMapping.DestConfigValueObject.GetSymbolicData();

                            // determine whether the chain contains a functional mapping
                            if (!hasFunctionalMapping)
                            {
                                // A link counts as functional if either end is a function or a
                                // data type, or if it scales with an offset other than 0 or a
                                // factor other than 1. Once one link sets the flag, it stays set
                                // for the rest of the chain.
                                if (sourceSsi.ItemType == SIT.sFunction
                                    || destSsi.ItemType == SIT.sFunction
                                    || currentMapping.Offset != 0
                                    || currentMapping.Factor != 1
                                    || sourceSsi.ItemType == SIT.sDataType
                                    || destSsi.ItemType == SIT.sDataType)
                                {
                                    hasFunctionalMapping = true;
                                }
                            }

                            // add the source of the mapping to the list
                            if (!mappingConnections.ContainsKey(sourceSsi))
                                mappingConnections.Add(sourceSsi, currentMapping);
                            else
                            {
                                // source already visited => stop following this chain
                                currentMapping = null;
                                // A source seen a second time ends the walk without a report.
                                // Since currentMapping is now null, the continue exits the while
                                // loop.
                                continue;
                            }

                            // we assume there's a cycle when the destination-symbol
                            // is already one of the visited source symbols
                            bool hasCycle = false;
                            foreach (SymbolSelectionItem key in mappingConnections.Keys)
                            {
                                // Symbols are matched by NetworkName and FullName here, not by
                                // dictionary equality.
                                if (key.NetworkName == destSsi.NetworkName && key.FullName == destSsi.FullName)
                                {
                                    hasCycle = true;
                                    break;
                                }
                            }

                            // search for a mapping with the
                            //  destination-symbol as the source-symbol
                            if (!hasCycle)
                            {
                                currentMapping = null;
                                // Only the first active symbol mapping whose source matches the
                                // destination is followed. If none matches, currentMapping stays
                                // null and the walk ends.
                                foreach (MappingRelationModel lookForwardMapping in expandedList)
                                {
                                    if (lookForwardMapping.MappingType == MappingTypes.eSymbolMapping
                                        && lookForwardMapping.Active
                                        && (lookForwardMapping.SourceConfigValueObject != null)
                                        && (lookForwardMapping.DestConfigValueObject != null))
                                    {
                                        var symbol = lookForwardMapping.SourceConfigValueObject.GetSymbolicData();
                                        if (symbol.NetworkName == destSsi.NetworkName && symbol.FullName == destSsi.FullName)
                                        {
                                            currentMapping = lookForwardMapping;
                                            break;
                                        }
                                    }
                                }

                                continue;
                            }
                            else
                            {
                                // A cycle is only reported if it contains a functional mapping
                                // functional mapping includes: functions, Data Types, Mapping with offset or factor != base.
                                // Without functional mapping the cycle is only reported if all its sources
                                // are assignments of the same item type.
                                if (!hasFunctionalMapping)
                                {
                                    // A cycle with no functional link is still reported when every
                                    // visited source is a data type member whose mapping uses the
                                    // OnUpdate assignment.
                                    bool hasOnlyMultipleDataTypeFunctionalAssignments = true;
                                    foreach (SymbolSelectionItem sourceItem in mappingConnections.Keys)
                                    {
                                        if (sourceItem.ItemType != SIT.sDataTypeMember || mappingConnections[sourceItem].Assignment != AssignmentType.OnUpdate)
                                            hasOnlyMultipleDataTypeFunctionalAssignments = false;
                                    }
                                    if (hasOnlyMultipleDataTypeFunctionalAssignments)
                                        hasFunctionalMapping = true;
                                }

                                if ( hasFunctionalMapping)
                                {
                                    // Temporary mappings created by namespace expansion carry the
                                    // error on their parent namespace mapping, so the error
                                    // appears on a row the user can see. The model's own Validator
                                    // is marked invalid as well.
                                    SetErrorText(ValidationErrorClass.GlobalModelError, model.IsTemporary ? model.ParentNamespace : model,
                                        NameOfHelper.GetNameOf(() => model.DestSsi), Resources.Validation_CyclicMapping, ValidationResultDepth.LocalAndDescendants);
                                    detectedCycle = true;
                                    model.Validator.IsValid = false;
                                }

                                // loop done
                                currentMapping = null;
                            }
                        }
                    }
                }
            }

            return detectedCycle;
        }

        /// <summary>
        /// When ShowAllErrors is true, the error goes to both the mapping and its logical group's
        /// Name; the collector routes each by its runtime type. Otherwise the text is recorded only
        /// while ComErrorMessages is null or empty, giving a line break followed by the text. After
        /// that, later messages leave it unchanged until ShowAllErrors is set again, which clears
        /// the messages.
        /// </summary>
        private void SetErrorText(uint errorClass, IMappingRelationModel model, string propName, string errorText, ValidationResultDepth resultDepth)
        {
            if (mResultCollector.ShowAllErrors)
            {
                mResultCollector.SetErrorText(errorClass, model, propName, errorText, resultDepth);
                //Bei Fehler auch den Baum 'beflaggen', dass der Anwender die Fehler sehen kann, denn sonst klappt das aufklappen der Fehler im Baum nicht so einfach
                mResultCollector.SetErrorText(errorClass, model.LogicalGroup, () => model.LogicalGroup.Name, errorText, resultDepth);
            }
            else
            {
                //Wenn Fehler gefunden werden, aber noch nicht die MessageBox mit den Fehlern angezeigt wurde, dann wird der Fehlertext gespeichert
                if (string.IsNullOrEmpty(mResultCollector.ComErrorMessages))
                {
                    mResultCollector.ComErrorMessages = mResultCollector.ComErrorMessages + "\r\n" + errorText;
                }
            }
        }

        /// <summary>
        /// Same as the mapping overload, except that the error is set only on the runtime group and
        /// no tree item is flagged.
        /// </summary>
        private void SetErrorText(uint errorClass, IRtGroupModel model, string propName, string errorText, ValidationResultDepth resultDepth)
        {
            if (mResultCollector.ShowAllErrors)
            {
                mResultCollector.SetErrorText(errorClass, model, propName, errorText, resultDepth);
            }
            else
            {
                //Wenn Fehler gefunden werden, aber noch nicht die MessageBox mit den Fehlern angezeigt wurde, dann wird der Fehlertext gespeichert
                if (string.IsNullOrEmpty(mResultCollector.ComErrorMessages))
                {
                    mResultCollector.ComErrorMessages = mResultCollector.ComErrorMessages + "\r\n" + errorText;
                }
            }
        }

        /// <summary>
        /// Returns true when destCvo is null or its symbol is new to mDestSsi, and registers the
        /// mapping in that case. On a repeat, both the current mapping and the first one registered
        /// get a warning and the method returns false. A third mapping to the same symbol warns the
        /// first one again rather than the second.
        /// </summary>
        internal bool CheckDuplicateDestinationSymbol(IConfiguredValueObject destCvo, IMappingRelationModel model)
        {
            bool unique = true;
            IMappingRelationModel doubleDestModel;
            SymbolSelectionItem destSsi;

            if (destCvo != null)
            {
                destSsi = destCvo.GetSymbolicData();
                if (!mDestSsi.TryGetValue(destSsi, out doubleDestModel))
                {
                    mDestSsi.Add(destSsi, model);
                }
                else
                {
                    //Namespaces machen Aerger
                    if (model.IsTemporary)
                        model = model.ParentNamespace;
                    if (doubleDestModel.IsTemporary)
                        doubleDestModel = doubleDestModel.ParentNamespace;

                    SetErrorText(ValidationErrorClass.Warning, model, NameOfHelper.GetNameOf(() => model.DestSsi),
                        Resources.Validation_DuplicateSymbol, ValidationResultDepth.LocalAndDescendants);
                    SetErrorText(ValidationErrorClass.Warning, doubleDestModel, NameOfHelper.GetNameOf(() => doubleDestModel.DestSsi),
                        Resources.Validation_DuplicateSymbol, ValidationResultDepth.LocalAndDescendants);

                    unique = false;
                }
            }
            return unique;
        }


        #endregion
    }
}
