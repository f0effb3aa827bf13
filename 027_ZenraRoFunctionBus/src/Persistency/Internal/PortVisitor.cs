/*
 * Hooks ModelCompletion.GeneratePorts into the library traversal: each communication object
 * visited is handed to it right after the base visit has handled that object.
 */
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.ApiImpl;
    using ZenraRo.FunctionBus.Editing;
    using ZenraRo.FunctionBus.Persistency;
    using System.Collections.Generic;

    internal sealed class PortVisitor : LibraryVisitor
    {
        public PortVisitor(List<IAdditionalPersistencyProvider> providers) : base(providers) { }

        public override void Visit(ICommunicationObject node)
        {
            base.Visit(node);
            ModelCompletion.GeneratePorts(node);
        }
    }
}
