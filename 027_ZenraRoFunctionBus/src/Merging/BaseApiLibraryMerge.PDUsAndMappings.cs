/*
 * Performs three-way merges and plain copies of PDUs, CO-to-PDU mappings and FEP mappings in a
 * function-bus model, plus the entry point that builds a merged signal. Each MergeX wrapper
 * creates an empty object from GeneralApiModelFactory, lets MergePropertiesForX fill it from the
 * original, incoming and local versions property by property, and returns the combined MergeResult
 * with that object. Value properties and owned child objects are merged or cloned on the spot.
 * References to other model elements are reduced to path strings and resolved later by actions
 * queued on mActions or mLaterActions, which look them up in mObjectsFromPath. Until the owner of
 * those lists runs them, the reference properties of the new objects stay unset, and the
 * CloneX/CopyPropertiesForX pairs follow the same split.
 */
using System;
using System.Collections.Generic;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    public partial class BaseApiLibraryMerge
    {
        /// <summary>
        /// Fills an existing merged PDU from the three versions and returns one result. The result
        /// starts at NoConflict, and each property's MergeResult is passed through
        /// UpdateOverallResult in turn. The communication-object base properties are merged first,
        /// then the PDU's own ones, so merged must be non-null on entry.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIPDU(string path,
                                                             IFBModelObject parent,
                                                             IPDU original,
                                                             IPDU incoming,
                                                             IPDU local,
                                                             IPDU merged,
                                                             IConflictHandler conflictHandler)
        {
            var localOverallResult = MergeResult.NoConflict;
            MergeResult localMergeResult;

            localMergeResult = MergePropertiesForICommunicationObject(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref localOverallResult, localMergeResult);
            {
                // Property: DataType
                ISemanticDataType mergedResult;
                // DataType is an owned object, so MergeFBProperty receives clone, compare and
                // merge delegates for semantic data types. Its conflict path extends the caller's
                // path, e.g. "Bus.Pdu1" becomes "Bus.Pdu1.DataType". Whatever comes out through
                // mergedResult, including null, is stored.
                localMergeResult = MergeFBProperty(original.DataType, incoming.DataType, local.DataType, out mergedResult, merged, path + ".DataType", conflictHandler, CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType);
                merged.DataType = mergedResult;
                UpdateOverallResult(ref localOverallResult, localMergeResult);

                // Property: IsBindingOnly
                bool tmpResult = merged.IsBindingOnly;
                localMergeResult = MergeSimpleProperty(original.IsBindingOnly, incoming.IsBindingOnly, local.IsBindingOnly, ref tmpResult, merged, path + ".IsBindingOnly", conflictHandler);
                merged.IsBindingOnly = tmpResult;
                UpdateOverallResult(ref localOverallResult, localMergeResult);

                // Property: SignalTxValueRepresentation
                ValueRepresentation tmpResult2 = merged.SignalTxValueRepresentation;
                localMergeResult = MergeSimpleProperty(original.SignalTxValueRepresentation, incoming.SignalTxValueRepresentation, local.SignalTxValueRepresentation, ref tmpResult2, merged, path + ".SignalTxValueRepresentation", conflictHandler);
                merged.SignalTxValueRepresentation = tmpResult2;
                UpdateOverallResult(ref localOverallResult, localMergeResult);

                // Property: InitialValues
                localMergeResult = MergeSimpleLists(original.InitialValues, incoming.InitialValues, local.InitialValues, merged.InitialValues, merged, path + ".InitialValues[{0}]", conflictHandler, GeneralApiModelFactory.CreateInitialValueList, CloneIInitialValue, mGeneralApiComparer.CompareBaseIInitialValue2, MergeIInitialValue);
                UpdateOverallResult(ref localOverallResult, localMergeResult);
                foreach (var item in merged.InitialValues)
                {
                }

                // Property: SignalGroups
                localMergeResult = MergeLists(original.SignalGroups, incoming.SignalGroups, local.SignalGroups, merged.SignalGroups, merged, conflictHandler, GeneralApiModelFactory.CreateSignalGroupList, CloneISignalGroup, mGeneralApiComparer.CompareBaseISignalGroup, MergeISignalGroup);
                UpdateOverallResult(ref localOverallResult, localMergeResult);
                // Repoints every merged signal group at the merged PDU, so the back-reference
                // names the object that now owns the group rather than one of the three inputs;
                // null entries are skipped.
                foreach (var item in merged.SignalGroups)
                {
                    if (null != item)
                    {
                        item.PDU = merged;
                    }
                }
            }

            return localOverallResult;
        }

        /// <summary>
        /// Null passes straight through. Otherwise a fresh PDU from the factory is filled by
        /// CopyPropertiesForIPDU.
        /// </summary>
        protected IPDU CloneIPDU(IPDU obj)
        {
            if (null == obj)
            {
                return null;
            }

            IPDU result = GeneralApiModelFactory.CreatePDU();
            CopyPropertiesForIPDU(obj, result);
            return result;
        }

        /// <summary>
        /// Base-class properties are copied first. Child objects (DataType, initial values, signal
        /// groups) go through their Clone methods, while the flag and value representation are
        /// assigned directly.
        /// </summary>
        protected void CopyPropertiesForIPDU(IPDU source, IPDU dest)
        {
            CopyPropertiesForICommunicationObject(source, dest);
            // Property: DataType
            dest.DataType = CloneISemanticDataType(source.DataType);
            // Property: IsBindingOnly
            dest.IsBindingOnly = source.IsBindingOnly;
            // Property: SignalTxValueRepresentation
            dest.SignalTxValueRepresentation = source.SignalTxValueRepresentation;
            // Property: InitialValues
            foreach (var item in source.InitialValues)
            {
                // Clones are appended after anything dest's list already holds, and a null clone
                // is appended as is.
                dest.InitialValues.AddElement(CloneIInitialValue(item));
            }
            foreach (var item in dest.InitialValues)
            {
            }
            // Property: SignalGroups
            foreach (var item in source.SignalGroups)
            {
                dest.SignalGroups.AddElement(CloneISignalGroup(item));
            }
            // After copying, each non-null group in dest is pointed back at dest, so the groups
            // reference the PDU whose list contains them.
            foreach (var item in dest.SignalGroups)
            {
                if (null != item)
                {
                    item.PDU = dest;
                }
            }
        }

        /// <summary>
        /// Serves as the merge delegate for the FEPMappings list further down: a new mapping is
        /// built, filled, and returned together with its result. parent is only forwarded.
        /// </summary>
        protected virtual Tuple<MergeResult, IFEPMapping> MergeIFEPMapping(string path,
                                                                           IFBModelObject parent,
                                                                           IFEPMapping original,
                                                                           IFEPMapping incoming,
                                                                           IFEPMapping local,
                                                                           IConflictHandler conflictHandler)
        {
            var localOverallResult = MergeResult.NoConflict;
            // The factory object starts empty, so everything it ends up holding comes from
            // MergePropertiesForIFEPMapping.
            var merged = GeneralApiModelFactory.CreateFEPMapping();
            MergeResult localMergeResult;

            localMergeResult = MergePropertiesForIFEPMapping(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref localOverallResult, localMergeResult);

            return Tuple.Create(localOverallResult, merged);
        }

        /// <summary>
        /// A FEP mapping carries only two endpoint references and no base-class properties, so no
        /// base merge call precedes them. Both references are resolved later through mLaterActions.
        /// </summary>
        protected virtual MergeResult MergePropertiesForIFEPMapping(string path,
                                                                    IFBModelObject parent,
                                                                    IFEPMapping original,
                                                                    IFEPMapping incoming,
                                                                    IFEPMapping local,
                                                                    IFEPMapping merged,
                                                                    IConflictHandler conflictHandler)
        {
            var localOverallResult = MergeResult.NoConflict;
            MergeResult localMergeResult;

            {
                // Property: FirstFEP
                string mergedFirstFEPRef;
                // The list reference is read into a local before the closure is built, and the
                // action lands in whatever list mLaterActions holds at this moment.
                List<Action> localActions = mLaterActions;
                // MergePathReferences reduces the three endpoint references to a single path
                // string. A null path clears the property immediately, with nothing queued.
                localMergeResult = MergePathReferences(original.FirstFEP, incoming.FirstFEP, local.FirstFEP, out mergedFirstFEPRef, path + ".FirstFEP", merged, conflictHandler);
                if (null == mergedFirstFEPRef)
                {
                    merged.FirstFEP = null;
                }
                else
                {
                    // The closure captures only the merged path string. When run, it resolves the
                    // endpoint that mObjectsFromPath holds under that path, using merged as
                    // context, a property label, and mValidationIssues. Whatever Resolve returns
                    // is stored.
                    localActions.Add(() =>
                    {
                        IFunctionalEndPoint mergedElement = mObjectsFromPath.Resolve<IFunctionalEndPoint>(mergedFirstFEPRef, merged, "Property 'FirstFEP'", mValidationIssues);
                        merged.FirstFEP = mergedElement;
                    });
                }
                UpdateOverallResult(ref localOverallResult, localMergeResult);

                // Property: SecondFEP
                string mergedSecondFEPRef;
                // Same pattern as FirstFEP: either clear at once or queue a path lookup on
                // mLaterActions.
                List<Action> localActions2 = mLaterActions;
                localMergeResult = MergePathReferences(original.SecondFEP, incoming.SecondFEP, local.SecondFEP, out mergedSecondFEPRef, path + ".SecondFEP", merged, conflictHandler);
                if (null == mergedSecondFEPRef)
                {
                    merged.SecondFEP = null;
                }
                else
                {
                    localActions2.Add(() =>
                    {
                        IFunctionalEndPoint mergedElement = mObjectsFromPath.Resolve<IFunctionalEndPoint>(mergedSecondFEPRef, merged, "Property 'SecondFEP'", mValidationIssues);
                        merged.SecondFEP = mergedElement;
                    });
                }
                UpdateOverallResult(ref localOverallResult, localMergeResult);
            }

            return localOverallResult;
        }

        /// <summary>
        /// Used as the clone delegate for the FEPMappings list; a null mapping yields null.
        /// </summary>
        protected IFEPMapping CloneIFEPMapping(IFEPMapping obj)
        {
            if (null == obj)
            {
                return null;
            }

            IFEPMapping result = GeneralApiModelFactory.CreateFEPMapping();
            CopyPropertiesForIFEPMapping(obj, result);
            return result;
        }

        /// <summary>
        /// Endpoint references are not copied as objects. The source element's Path is read now and
        /// resolved later, so dest ends up pointing at the element found under that path, not at
        /// the source's instance. For example, if source.FirstFEP has Path "Net.A", dest.FirstFEP
        /// becomes whatever Resolve returns for "Net.A".
        /// </summary>
        protected void CopyPropertiesForIFEPMapping(IFEPMapping source, IFEPMapping dest)
        {
            // Property: FirstFEP
            List<Action> laterActions = mLaterActions;
            if (source.FirstFEP == null)
            {
                dest.FirstFEP = null;
            }
            else
            {
                // Reading the path eagerly means the queued action depends only on this string,
                // not on source or its referenced endpoint.
                string elementPath = source.FirstFEP.Path;
                laterActions.Add(() =>
                {
                    IFunctionalEndPoint mergedElement = mObjectsFromPath.Resolve<IFunctionalEndPoint>(elementPath, dest, "Property 'FirstFEP'", mValidationIssues);
                    dest.FirstFEP = mergedElement;
                });
            }
            // Property: SecondFEP
            List<Action> laterActions2 = mLaterActions;
            if (source.SecondFEP == null)
            {
                dest.SecondFEP = null;
            }
            else
            {
                string elementPath = source.SecondFEP.Path;
                laterActions2.Add(() =>
                {
                    IFunctionalEndPoint mergedElement = mObjectsFromPath.Resolve<IFunctionalEndPoint>(elementPath, dest, "Property 'SecondFEP'", mValidationIssues);
                    dest.SecondFEP = mergedElement;
                });
            }
        }

        /// <summary>
        /// Same wrapper shape as the other merge entry points: new mapping from the factory, filled
        /// by MergePropertiesForICOPDUMapping, returned with its result.
        /// </summary>
        protected virtual Tuple<MergeResult, ICOPDUMapping> MergeICOPDUMapping(string path,
                                                                               IFBModelObject parent,
                                                                               ICOPDUMapping original,
                                                                               ICOPDUMapping incoming,
                                                                               ICOPDUMapping local,
                                                                               IConflictHandler conflictHandler)
        {
            var localOverallResult = MergeResult.NoConflict;
            var merged = GeneralApiModelFactory.CreateCOPDUMapping();
            MergeResult localMergeResult;

            localMergeResult = MergePropertiesForICOPDUMapping(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref localOverallResult, localMergeResult);

            return Tuple.Create(localOverallResult, merged);
        }

        protected virtual MergeResult MergePropertiesForICOPDUMapping(string path,
                                                                      IFBModelObject parent,
                                                                      ICOPDUMapping original,
                                                                      ICOPDUMapping incoming,
                                                                      ICOPDUMapping local,
                                                                      ICOPDUMapping merged,
                                                                      IConflictHandler conflictHandler)
        {
            var localOverallResult = MergeResult.NoConflict;
            MergeResult localMergeResult;

            {
                // Property: PDU
                string mergedPDURef;
                // The PDU and DataTypeField references are queued on mActions, whereas FEP
                // references and the copied Name use mLaterActions. The relative order in which
                // the two lists run is decided by their owner.
                List<Action> localActions = mActions;
                localMergeResult = MergePathReferences(original.PDU, incoming.PDU, local.PDU, out mergedPDURef, path + ".PDU", merged, conflictHandler);
                if (null == mergedPDURef)
                {
                    merged.PDU = null;
                }
                else
                {
                    // Besides setting merged.PDU, the action registers merged in the resolved
                    // PDU's MappedCOs, so the relation can be followed from both ends.
                    // Registration is skipped when Resolve yields null.
                    localActions.Add(() =>
                    {
                        IPDU mergedElement = mObjectsFromPath.Resolve<IPDU>(mergedPDURef, merged, "Property 'PDU'", mValidationIssues);
                        merged.PDU = mergedElement;
                        if ((null != mergedElement) && (null != merged))
                        {
                            mergedElement.MappedCOs.AddElement(merged);
                        }
                    });
                }
                UpdateOverallResult(ref localOverallResult, localMergeResult);

                // Property: Provider
                DefinitionProvider tmpResult = merged.Provider;
                // Provider is a plain value, merged with the same seed-and-write-back pattern used
                // for the PDU flags.
                localMergeResult = MergeSimpleProperty(original.Provider, incoming.Provider, local.Provider, ref tmpResult, merged, path + ".Provider", conflictHandler);
                merged.Provider = tmpResult;
                UpdateOverallResult(ref localOverallResult, localMergeResult);

                // Property: AdditionalInfo
                localMergeResult = MergeSimpleLists(original.AdditionalInfo, incoming.AdditionalInfo, local.AdditionalInfo, merged.AdditionalInfo, merged, path + ".AdditionalInfo[{0}]", conflictHandler, GeneralApiModelFactory.CreateProviderSpecificInfoList, CloneAdditionalInfoObject, mGeneralApiComparer.CompareAdditionalInfoObjects, MergeAdditionalInfoObjects);
                UpdateOverallResult(ref localOverallResult, localMergeResult);
                foreach (var item in merged.AdditionalInfo)
                {
                }

                // Property: DataTypeField
                string mergedDataTypeFieldRef;
                List<Action> localActions2 = mActions;
                // DataTypeField follows the PDU pattern on mActions, but without any
                // back-registration on the resolved field.
                localMergeResult = MergePathReferences(original.DataTypeField, incoming.DataTypeField, local.DataTypeField, out mergedDataTypeFieldRef, path + ".DataTypeField", merged, conflictHandler);
                if (null == mergedDataTypeFieldRef)
                {
                    merged.DataTypeField = null;
                }
                else
                {
                    localActions2.Add(() =>
                    {
                        IDataTypeField mergedElement = mObjectsFromPath.Resolve<IDataTypeField>(mergedDataTypeFieldRef, merged, "Property 'DataTypeField'", mValidationIssues);
                        merged.DataTypeField = mergedElement;
                    });
                }
                UpdateOverallResult(ref localOverallResult, localMergeResult);

                // Property: FEPMappings
                localMergeResult = MergeSimpleLists(original.FEPMappings, incoming.FEPMappings, local.FEPMappings, merged.FEPMappings, merged, path + ".FEPMappings[{0}]", conflictHandler, GeneralApiModelFactory.CreateFEPMappingList, CloneIFEPMapping, mGeneralApiComparer.CompareBaseIFEPMapping2, MergeIFEPMapping);
                UpdateOverallResult(ref localOverallResult, localMergeResult);
                foreach (var item in merged.FEPMappings)
                {
                }
            }

            return localOverallResult;
        }

        /// <summary>
        /// Null-in, null-out clone; otherwise CopyPropertiesForICOPDUMapping fills a
        /// factory-created mapping.
        /// </summary>
        protected ICOPDUMapping CloneICOPDUMapping(ICOPDUMapping obj)
        {
            if (null == obj)
            {
                return null;
            }

            ICOPDUMapping result = GeneralApiModelFactory.CreateCOPDUMapping();
            CopyPropertiesForICOPDUMapping(obj, result);
            return result;
        }

        /// <summary>
        /// Name is not taken from source. A queued action sets dest.Name from
        /// dest.CommunicationObject.Name when mLaterActions runs. This method never assigns
        /// CommunicationObject, so that property must be set by then, or reading its Name fails.
        /// </summary>
        protected void CopyPropertiesForICOPDUMapping(ICOPDUMapping source, ICOPDUMapping dest)
        {
            // Property: Name
            mLaterActions.Add(() =>
            {
                var tmpCO = dest;
                dest.Name = tmpCO.CommunicationObject.Name;
            });
            // Property: PDU
            List<Action> laterActions = mActions;
            if (source.PDU == null)
            {
                dest.PDU = null;
            }
            else
            {
                string elementPath = source.PDU.Path;
                // Mirrors the merge path: the copied mapping's PDU is resolved from the source
                // PDU's path, and dest is added to that PDU's MappedCOs once found.
                laterActions.Add(() =>
                {
                    IPDU mergedElement = mObjectsFromPath.Resolve<IPDU>(elementPath, dest, "Property 'PDU'", mValidationIssues);
                    dest.PDU = mergedElement;
                    if ((null != mergedElement) && (null != dest))
                    {
                        mergedElement.MappedCOs.AddElement(dest);
                    }
                });
            }
            // Property: Provider
            dest.Provider = source.Provider;
            // Property: AdditionalInfo
            foreach (var item in source.AdditionalInfo)
            {
                // Additional info clones that come back null are dropped here. FEP mapping clones
                // below are appended even when null.
                var tmpElement = CloneAdditionalInfoObject(item);
                if (null != tmpElement)
                {
                    dest.AdditionalInfo.AddElement(tmpElement);
                }
            }
            // Property: DataTypeField
            {
                List<Action> laterActions2 = mActions;
                if (source.DataTypeField == null)
                {
                    dest.DataTypeField = null;
                }
                else
                {
                    string elementPath = source.DataTypeField.Path;
                    laterActions2.Add(() =>
                    {
                        IDataTypeField mergedElement = mObjectsFromPath.Resolve<IDataTypeField>(elementPath, dest, "Property 'DataTypeField'", mValidationIssues);
                        dest.DataTypeField = mergedElement;
                    });
                }
                // Property: FEPMappings
                foreach (var item in source.FEPMappings)
                {
                    // Each cloned FEP mapping queues its own endpoint lookups on mLaterActions, so
                    // its references are filled only when that list is run.
                    dest.FEPMappings.AddElement(CloneIFEPMapping(item));
                }
                foreach (var item in dest.FEPMappings)
                {
                }
            }
        }

        /// <summary>
        /// Entry point for merging a signal: builds an empty signal from the factory, lets
        /// MergePropertiesForISignal fill it, and returns the result paired with the new signal.
        /// </summary>
        protected virtual Tuple<MergeResult, ISignal> MergeISignal(string path,
                                                                   IFBModelObject parent,
                                                                   ISignal original,
                                                                   ISignal incoming,
                                                                   ISignal local,
                                                                   IConflictHandler conflictHandler)
        {
            var localOverallResult = MergeResult.NoConflict;
            var merged = GeneralApiModelFactory.CreateSignal();
            MergeResult localMergeResult;

            localMergeResult = MergePropertiesForISignal(path, parent, original, incoming, local, merged, conflictHandler);
            UpdateOverallResult(ref localOverallResult, localMergeResult);

            return Tuple.Create(localOverallResult, merged);
        }
    }
}
