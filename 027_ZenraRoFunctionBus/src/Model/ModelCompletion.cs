using System.Linq;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Completes the model: end points inherited from the parent communication object, and the
    /// ports between the source and target end points.
    /// </summary>
    public static class ModelCompletion
    {
        /// <summary>
        /// Gives a sub-object (a member of a service, the getter of a field, ...) one end point for
        /// each end point of its parent that it does not have yet.
        /// </summary>
        public static void InheritFEPs(Editing.ICommunicationObject node)
        {
            if (node == null || node.ParentCO == null)
            {
                return;
            }
            Inherit(node, node.ParentCO.SourceFEPs, node.SourceFEPs, true);
            Inherit(node, node.ParentCO.TargetFEPs, node.TargetFEPs, false);
        }

        private static void Inherit(Editing.ICommunicationObject node, IEditableObjectList<Editing.IFunctionalEndPoint> parentFEPs,
            IEditableObjectList<Editing.IFunctionalEndPoint> feps, bool isSource)
        {
            foreach (var parentFEP in parentFEPs.ToList())
            {
                if (parentFEP == null || feps.Any(f => f.ParentFEP == parentFEP))
                {
                    continue;
                }
                Editing.IFunctionalEndPoint fep = CreateFEP(node);
                fep.Name = parentFEP.Name;
                fep.ParentFEP = parentFEP;
                fep.CommunicationObject = node;
                fep.IsSourceFEP = isSource;
                fep.IsActive = parentFEP.IsActive;
                fep.IsInTool = parentFEP.IsInTool;
                fep.State = parentFEP.State;
                fep.Provider = DefinitionProvider.Derived;
                fep.Path = node.Path + PathSeparators.cPortSeparator1 + parentFEP.Name + PathSeparators.cPortSeparator2;
                fep.FEPIndex = feps.Size;
                foreach (var participant in parentFEP.Participants)
                {
                    fep.AddParticipant(participant);
                }
                feps.AddElement(fep);
            }
        }

        private static Editing.IFunctionalEndPoint CreateFEP(Editing.ICommunicationObject node)
        {
            if (node is Editing.ISignal)
            {
                return GeneralApiModelFactory.CreateSignalFEP();
            }
            if (node is Editing.IPDU)
            {
                return GeneralApiModelFactory.CreatePDUFEP();
            }
            if (node is Editing.ICOField)
            {
                return GeneralApiModelFactory.CreateFieldFEP();
            }
            if (node is Editing.IService)
            {
                return GeneralApiModelFactory.CreateServiceFEP();
            }
            return GeneralApiModelFactory.CreateFunctionFEP();
        }

        /// <summary>
        /// Builds the ports of a communication object again: one source port for each source end
        /// point and one target port for each target end point; a port's opposite port is the
        /// first port of the other side.
        /// </summary>
        public static void GeneratePorts(Editing.ICommunicationObject node)
        {
            if (node == null)
            {
                return;
            }
            node.SourcePorts.Clear();
            node.TargetPorts.Clear();
            uint index = 0;
            foreach (var fep in node.SourceFEPs)
            {
                node.SourcePorts.AddElement(CreatePort(node, fep, true, index++));
            }
            index = 0;
            foreach (var fep in node.TargetFEPs)
            {
                node.TargetPorts.AddElement(CreatePort(node, fep, false, index++));
            }
            var firstTarget = node.TargetPorts.FirstOrDefault();
            var firstSource = node.SourcePorts.FirstOrDefault();
            foreach (var port in node.SourcePorts)
            {
                port.OppositePort = firstTarget;
                port.TargetFEP = firstTarget != null ? firstTarget.TargetFEP : null;
            }
            foreach (var port in node.TargetPorts)
            {
                port.OppositePort = firstSource;
                port.SourceFEP = firstSource != null ? firstSource.SourceFEP : null;
            }
        }

        private static Editing.IPort CreatePort(Editing.ICommunicationObject node, Editing.IFunctionalEndPoint fep, bool isSource, uint index)
        {
            var port = GeneralApiModelFactory.CreatePort();
            port.Name = node.Name + PathSeparators.cPortSeparator1 + fep.Name + PathSeparators.cPortSeparator2;
            port.CommunicationObject = node;
            port.IsSourcePort = isSource;
            port.PortIndex = index;
            port.ProviderType = fep.Provider;
            port.HasValueEntity = !(node is Editing.IService);
            if (isSource)
            {
                port.SourceFEP = fep;
            }
            else
            {
                port.TargetFEP = fep;
            }
            port.Path = fep.Path;
            return port;
        }
    }
}
