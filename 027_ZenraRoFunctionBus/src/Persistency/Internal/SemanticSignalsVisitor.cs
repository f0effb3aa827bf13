/*
 * Completes endpoint mapping data during a library traversal, always after the base visit of a
 * node. For each CO-PDU mapping, it first swaps the endpoints held by existing FEP mappings for
 * the same-named instances in their communication object's lists. When the mapping has no FEP
 * mappings yet, it builds them by pairing same-named endpoints of the object and the PDU. For
 * information-type signals, it then sets each source and target endpoint's state from these
 * mappings: Stimulated when some mapping pairs it with a stimulated endpoint, otherwise
 * NotStimulated.
 */
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    using System.Collections.Generic;
    using ZenraRo.FunctionBus.Persistency;

    internal sealed class SemanticSignalsVisitor : LibraryVisitor
    {
        public SemanticSignalsVisitor(List<IAdditionalPersistencyProvider> providers) : base(providers) { }

        public override void Visit(ISignal node)
        {
            base.Visit(node);

            // Only information-type signals get their endpoint states recomputed; signals of other
            // usage types keep whatever states they already had.
            if (node.UsageType == COUsageType.Information)
            {
                foreach (ISignalFEP fep in node.SourceFEPs)
                {
                    SetFEPStateOfSemanticSignal(fep, node);
                }
                foreach (ISignalFEP fep in node.TargetFEPs)
                {
                    SetFEPStateOfSemanticSignal(fep, node);
                }
            }
        }

        public override void Visit(ICOPDUMapping node)
        {
            base.Visit(node);
            // Resolution runs before creation, and creation only happens on an empty list, so
            // newly created mappings are never re-resolved; they already take endpoints straight
            // from the object's and PDU's lists.
            AssignFEPs(node);
            MaybeCreateFEPMappings(node);
        }

        /// <summary>
        /// Each mapping's two endpoints are replaced in place; a null endpoint stays null.
        /// </summary>
        private void AssignFEPs(ICOPDUMapping node)
        {
            foreach (IFEPMapping fepMapping in node.FEPMappings)
            {
                fepMapping.FirstFEP = GetCorrectFEP(fepMapping.FirstFEP);
                fepMapping.SecondFEP = GetCorrectFEP(fepMapping.SecondFEP);
            }
        }

        private IFunctionalEndPoint GetCorrectFEP(IFunctionalEndPoint fep)
        {
            if (fep == null)
            {
                return null;
            }
            // The lookup is by name in the list matching the endpoint's direction, so the mapping
            // ends up holding the instance stored in its communication object's source or target
            // list.
            return fep.IsSourceFEP ? fep.CommunicationObject.SourceFEPs.FindFirstElement(fep.Name)
                                   : fep.CommunicationObject.TargetFEPs.FindFirstElement(fep.Name);
        }

        private void MaybeCreateFEPMappings(ICOPDUMapping node)
        {
            // An existing mapping list is never added to, so running this twice creates no
            // duplicates. Every link of the field's data type chain must be set because its
            // innermost DataType is the value compared below.
            if (node.PDU != null &&
                node.CommunicationObject != null &&
                node.DataTypeField != null &&
                node.DataTypeField.DataType != null &&
                node.DataTypeField.DataType.DataType != null &&
                node.FEPMappings.Size == 0)
            {
                foreach (IFunctionalEndPoint fep in node.CommunicationObject.SourceFEPs)
                {
                    // The endpoint's own data type wins, else the signal's; with neither, type is
                    // null and cannot equal the non-null field type. The casts throw if the
                    // endpoint is not an ISignalFEP or the object not an ISignal.
                    ZenraRo.FunctionBus.IDataType type = ((ZenraRo.FunctionBus.ISignalFEP)fep).DataType != null ? ((ZenraRo.FunctionBus.ISignalFEP)fep).DataType.DataType :
                                     ((ZenraRo.FunctionBus.ISignal)node.CommunicationObject).DataType != null ? ((ZenraRo.FunctionBus.ISignal)node.CommunicationObject).DataType.DataType : null;
                    // This is a reference comparison: both must be the very same data type object.
                    if (type == node.DataTypeField.DataType.DataType)
                    {
                        // Pairing is by name, so a source endpoint named X maps only to the PDU's
                        // source endpoint X; with no such name, no mapping is made.
                        IFunctionalEndPoint pduFep = node.PDU.SourceFEPs.FindFirstElement(fep.Name);
                        if (pduFep != null)
                        {
                            IFEPMapping mapping = GeneralApiModelFactory.CreateFEPMapping();
                            mapping.FirstFEP = fep;
                            mapping.SecondFEP = pduFep;
                            node.FEPMappings.AddElement(mapping);
                        }
                    }
                }

                // Target endpoints are matched the same way, looked up in the PDU's target list.
                foreach (IFunctionalEndPoint fep in node.CommunicationObject.TargetFEPs)
                {
                    ZenraRo.FunctionBus.IDataType type = ((ZenraRo.FunctionBus.ISignalFEP)fep).DataType != null ? ((ZenraRo.FunctionBus.ISignalFEP)fep).DataType.DataType :
                        ((ZenraRo.FunctionBus.ISignal)node.CommunicationObject).DataType != null ? ((ZenraRo.FunctionBus.ISignal)node.CommunicationObject).DataType.DataType : null;
                    if (type == node.DataTypeField.DataType.DataType)
                    {
                        IFunctionalEndPoint pduFep = node.PDU.TargetFEPs.FindFirstElement(fep.Name);
                        if (pduFep != null)
                        {
                            IFEPMapping mapping = GeneralApiModelFactory.CreateFEPMapping();
                            mapping.FirstFEP = fep;
                            mapping.SecondFEP = pduFep;
                            node.FEPMappings.AddElement(mapping);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// PDU mappings are checked before the signal's own mappings, and the first hit returns at
        /// once. Only when neither matches is the state set to NotStimulated, overwriting any
        /// earlier value.
        /// </summary>
        private void SetFEPStateOfSemanticSignal(ISignalFEP fep, ISignal signal)
        {
            foreach (ICOPDUMapping pduMapping in signal.PDUMappings)
            {
                foreach (IFEPMapping fepMapping in pduMapping.FEPMappings)
                {
                    // Only the first position counts; appearing as SecondFEP never makes this
                    // endpoint stimulated.
                    if (fepMapping.FirstFEP == fep)
                    {
                        if (fepMapping.SecondFEP != null && fepMapping.SecondFEP.State == FEPState.Stimulated)
                        {
                            fep.State = FEPState.Stimulated;
                            return;
                        }
                    }
                }
            }

            // Here a signal-level mapping made for this endpoint with a stimulated second endpoint
            // counts.
            foreach (IFEPMapping fepMapping in signal.FEPMappings)
            {
                if (fepMapping.FirstFEP == fep && fepMapping.SecondFEP != null && fepMapping.SecondFEP.State == FEPState.Stimulated)
                {
                    fep.State = FEPState.Stimulated;
                    return;
                }
            }

            fep.State = FEPState.NotStimulated;
        }
    }
}
