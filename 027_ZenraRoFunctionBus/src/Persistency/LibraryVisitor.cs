/*
 * Tracks which library part is being processed by setting the shared
 * ValidationIssue.CurrentlyProcessedPart around visits of bindings, namespaces and
 * provider-specific info. Each override saves the current value, switches to the node's part when
 * it has one, runs the base visit, then restores the saved value. Nested nodes therefore see their
 * innermost part, and later siblings see the enclosing one again.
 */
namespace ZenraRo.FunctionBus.Persistency
{
    using ZenraRo.FunctionBus.Editing;
    using ZenraRo.FunctionBus.Persistency.Internal;
    using System.Collections.Generic;

    /// <summary>
    /// Visitor that keeps track of the currently processed library part
    /// </summary>
    internal class LibraryVisitor : HierarchicalVisitor
    {
        /// <summary>
        /// Providers and the optional starting part pass straight to HierarchicalVisitor; being
        /// protected, only subclasses construct it.
        /// </summary>
        protected LibraryVisitor(List<IAdditionalPersistencyProvider> providers, ILibraryPart part = null) : base(providers, part) { }

        public override void Visit(IBinding node)
        {
            ILibraryPart prevPart = ValidationIssue.CurrentlyProcessedPart;
            // A node without a part keeps the enclosing part rather than clearing it.
            if (node.Part != null)
            {
                ValidationIssue.CurrentlyProcessedPart = node.Part;
            }
            base.Visit(node);
            ValidationIssue.CurrentlyProcessedPart = prevPart;
        }

        public override void Visit(INamespace node)
        {
            ILibraryPart prevPart = ValidationIssue.CurrentlyProcessedPart;
            if (node.Part != null)
            {
                ValidationIssue.CurrentlyProcessedPart = node.Part;
            }
            base.Visit(node);
            ValidationIssue.CurrentlyProcessedPart = prevPart;
        }

        public override void Visit(IProviderSpecificInfo node)
        {
            ILibraryPart prevPart = ValidationIssue.CurrentlyProcessedPart;
            if (node.Part != null)
            {
                ValidationIssue.CurrentlyProcessedPart = node.Part;
            }
            base.Visit(node);
            ValidationIssue.CurrentlyProcessedPart = prevPart;
        }
    }
}
