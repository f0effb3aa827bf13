using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Post-load pass over the whole library: runs the data type, CO and FEP completion visitors
    /// first, then fills in service flags, member PDU names, mapping data type fields and
    /// participant API usability.
    /// </summary>
    sealed class CompleteModelVisitor : LibraryVisitor
    {
        /// <summary>
        /// Participants with no sub-participants and at least one FEP; built lazily on the first
        /// participant check and reset on each library visit.
        /// </summary>
        List<IParticipant> mParticipantsForAPICheck;

        public CompleteModelVisitor(List<IAdditionalPersistencyProvider> providers)
            :
            base(providers)
        {
            // initialize all provider visitors
            foreach (IAdditionalPersistencyProvider provider in providers)
            {
                // One visitor per provider type, created for the complete-model phase; a later
                // provider with the same type replaces the earlier one.
                this.providerVisitors[provider.ProviderType] = provider.CreateVisitor(this, VisitPhase.CompleteModel);
            }
        }

        public override void Visit(IProviderSpecificInfo node)
        {
            base.Visit(node);

            if (node.Creator == DefinitionProvider.Unknown)
            {
                // as we only can persist definitions that came from the cmdl or the extensions an unknwon 
                // definition provider type means that the definitions has been modified since the creation
                // and the object is now owned by the extensions
                node.Creator = node.ProviderType;
            }
        }

        /// <summary>
        /// True only if the first active binding is a mapping and the first PDU mapping points to a
        /// home-based PDU whose parent is a service interface.
        /// </summary>
        private bool IsMappedToServicePDU(ISignal node)
        {
            // verify whether the signal is mapped
            IBinding binding = node.Bindings.AllBindings.FirstOrDefault(binding1 => binding1.IsActive);
            if (binding == null) return false;

            // verify whether the active binding is a real mapping to a PDU
            if (binding.Type != BindingType.Mapping) return false;

            // verify whether there is a PDU mapping
            ICOPDUMapping mapping = node.PDUMappings.FirstOrDefault();
            if (mapping == null) return false;

            // verify whether there is a PDU in the mapping
            if (mapping.PDU == null) return false;

            // verify whether the PDU is home-based and a member of a service interface
            return mapping.PDU.UsageType == COUsageType.HomeBased &&
                mapping.PDU.ParentCO.ObjectType == COType.ServiceInterface;
        }

        private void SetServiceOrientedFlag(ICommunicationObject node)
        {
            switch (node.ObjectType)
            {
                case COType.PDU:
                    node.IsServiceOriented = node.UsageType == COUsageType.HomeBased &&
                                             node.ParentCO.ObjectType == COType.ServiceInterface;
                break;
                case COType.Signal:
                    // A signal counts as service oriented when it is home-based itself or is
                    // reached through a service PDU mapping.
                    node.IsServiceOriented = node.UsageType == COUsageType.HomeBased || IsMappedToServicePDU(node as ISignal);
                break;
                case COType.ServiceInterface:
                // Every type other than PDU and Signal, service interfaces included, is marked
                // service oriented.
                default:
                    node.IsServiceOriented = true;
                break;
            }
        }

        public override void Visit(ICommunicationObject node)
        {
            base.Visit(node);

            // set the value of the service oriented flag
            SetServiceOrientedFlag(node);
        }

        public override void Visit(IMemberPDU node)
        {
            base.Visit(node);

            // Name is optional, if missing compare the pdu to all pdus of the containg interface pdus and find a suitable
            // name, if we have more than one possible name, we need to count the number of PDUs of that type that are 
            // in front of the PDU node and use the corresponding
            if (string.IsNullOrEmpty(node.Name))
            {

                // find the corresponding service CO object
                ICommunicationObject service = (from co in Library.GetAllCommunicationObjects() where co is IService && ((IService)co).Interface == node.Class select (ICommunicationObject)co).FirstOrDefault();
                // Candidates are the service's PDUs whose definition equals this member's
                // definition; with no matching service the fallback name below is used.
                IEnumerable<IPDU> possibleMatches = service == null ? Enumerable.Empty<IPDU>() : (from pdu in ((IService)service).PDUs where pdu.DataType.DataType == node.Definition select pdu);
                // Several PDUs share the definition, so the member's position among
                // same-definition members picks the candidate. Example: the third such member with
                // two candidates gets the last candidate.
                if (possibleMatches.Count() > 1)
                {
                    // we have more than one possible match, find out how many pdus of this type we have already in member pdu list
                    var memberPDUsWithTheSameDefinition =
                        from pdu in node.Class.PDUs where pdu.Definition == node.Definition select pdu;
                    // there must be at least one as we are a member of that list
                    var numPrecMembers = memberPDUsWithTheSameDefinition.TakeWhile(pdu => pdu != node).Count();
                    // use the last one of the same type
                    IPDU nextPDU = numPrecMembers < possibleMatches.Count()
                                   ? possibleMatches.ElementAt(numPrecMembers)
                                   : possibleMatches.Last();
                    node.Name = nextPDU.Name;
                }
                else if (possibleMatches.Count() == 1)
                {
                    node.Name = possibleMatches.First().Name;
                }
                else
                {
                    // Neither a service PDU nor a definition gives a name, so a fixed placeholder
                    // is used.
                    node.Name = node.Definition != null ? node.Definition.Name : "UnknownPdu";
                }

                // The path is rebuilt only when a name was assigned here, so it matches the new
                // name.
                node.Path = node.Class.Path + PathSeparators.cMemberSeparator + node.Name;
            }
        }

        public override void Visit(ICOPDUMapping node)
        {
            base.Visit(node);

            // set the correct data type field if necessary
            if (node.PDU != null && node.PDU.DataType != null && node.PDU.DataType.DataType != null)
            {
                // The cast assumes every PDU data type reached here is a PDU definition.
                IPDUDefinition pduDef = (IPDUDefinition)node.PDU.DataType.DataType;
                if (node.DataTypeField == null)
                {
                    // Candidate fields have the same data type id as the mapped signal; a field
                    // already set is never overwritten.
                    IEnumerable<IDataTypeField> fields = (from f in pduDef.Fields where f.DataType != null && f.DataType.DataType != null && f.DataType.DataType.Id == ((ISignal)node.CommunicationObject).DataType.DataType.Id select f);
                    if (fields.Count() == 1)
                    {
                        node.DataTypeField = fields.First();
                    }
                    else if (fields.Count() > 1)
                    {
                        // multiple usage: use the last one - most common case
                        IEnumerable<ICOPDUMapping> commonMappings = node.PDU.MappedCOs.TakeWhile(m => m != node).Where(m => m.CommunicationObject != null &&
                                                                    ((ISignal)m.CommunicationObject).DataType.DataType.Id ==
                                                                    ((ISignal)node.CommunicationObject).DataType.DataType.Id);
                        // Counts mappings in front of this one that map signals of the same type;
                        // the count stops at this node. It
                        // indexes the candidate fields and is clamped to the last field.
                        int numPrecMappings = commonMappings.Count();
                        node.DataTypeField = numPrecMappings < fields.Count()
                                      ? fields.ElementAt(numPrecMappings)
                                      : fields.Last();
                    }
                }
            }
        }

        public override void Visit(IParticipant node)
        {
            base.Visit (node);

            // Usable is the default; each rule below can only clear it, so the order of the checks
            // does not change the result.
            node.IsUsableInAPIs = true;

            // could be open object, but with some rules
            if (node.SubParticipants.Size > 0)
            {
                node.IsUsableInAPIs = false;
            }

            if (node.AssignedFEPs.Size == 0)
            {
                node.IsUsableInAPIs = false;
            }

            // is at least two endpoints of the same CO-Type
            // 1st check the FEPs of the node it self
            if (node.IsUsableInAPIs && node.AssignedFEPs.Size > 1)
            {
                // Pairwise check: two FEPs on the same CO in the same direction make the
                // participant unusable. Example: two source FEPs on one signal.
                for (uint i = 0; i < node.AssignedFEPs.Size - 1; i++)
                {
                    IFunctionalEndPoint embeddedFEP = node.AssignedFEPs.GetElement(i);
                    for (uint j = i + 1; j < node.AssignedFEPs.Size; j++)
                    {
                        IFunctionalEndPoint outerFEP = node.AssignedFEPs.GetElement(j);

                        if (embeddedFEP.CommunicationObject.Id == outerFEP.CommunicationObject.Id &&
                            embeddedFEP.IsSourceFEP == outerFEP.IsSourceFEP)
                        {
                            node.IsUsableInAPIs = false;
                            break;
                        }
                    }
                    if (!node.IsUsableInAPIs)
                        break;
                }
            }

            // check for double usage of FEPs
            if (node.IsUsableInAPIs)
            {
                // build list of openable participants
                if (mParticipantsForAPICheck == null)
                {
                    mParticipantsForAPICheck = new List<IParticipant>();
                    // The list depends on the library set in Visit(IFunctionBusLibrary), so it is
                    // built only after that visit has started.
                    this.FindParticipantsForAPICheck(library.Namespaces);
                }

                foreach (IFunctionalEndPoint parentEP in node.AssignedFEPs)
                {
                    // check whether another participant uses the same FEP
                    foreach (IParticipant otherParticipant in mParticipantsForAPICheck)
                    {
                        // A FEP shared with any other leaf participant makes this one unusable;
                        // one hit ends both loops.
                        if (otherParticipant != node && otherParticipant.AssignedFEPs.Contains(parentEP))
                        {
                            node.IsUsableInAPIs = false;
                            break;
                        }
                    }

                    if (!node.IsUsableInAPIs)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks namespaces depth first, including all nested subnamespaces.
        /// </summary>
        private void FindParticipantsForAPICheck(IEditableObjectList<INamespace> namespaces)
        {
            foreach (INamespace ns in namespaces)
            {
                foreach (IParticipant part in ns.Participants)
                {
                    if (part.SubParticipants.Size == 0 && part.AssignedFEPs.Size > 0)
                    {
                        mParticipantsForAPICheck.Add(part);
                    }
                }

                this.FindParticipantsForAPICheck(ns.Subnamespaces);
            }
        }

        public override void Visit(IFunctionBusLibrary library)
        {
            this.library = library;
            // Clears the cached list so that a list from an earlier library is never reused.
            this.mParticipantsForAPICheck = null;

            // special handling of datatypes and cos as to be done here
            new CompleteDataTypesVisitor(providers).Visit(library);
            // The completion visitors run before the base visit, so data types, COs and FEPs are
            // complete before the per-node handlers above run.
            new CompleteCOsVisitor(providers).Visit(library);

            // handle FEPs
            new FEPVisitor(providers).Visit(library);

            base.Visit(library);
        }
    }
}
