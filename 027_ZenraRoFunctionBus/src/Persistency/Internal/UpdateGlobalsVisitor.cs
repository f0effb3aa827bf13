using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Implements a visitor that transfers all nodes in order to create the global node list.
    /// </summary>
    sealed class UpdateGlobalsVisitor : LibraryVisitor
    {
        /// <summary>
        /// Id sets give constant-time duplicate checks, so a node reached over several paths is
        /// added to the global lists only once.
        /// </summary>
        private HashSet<ulong> mPortsSet;
        private HashSet<ulong> mFEPSet;
        private HashSet<ulong> mCOSet;
        private HashSet<ulong> mAllNamespacesSet;
        private HashSet<ulong> mDataTypesSet;
        private HashSet<ulong> mTimingsSet;
        private HashSet<ulong> mEncodingSet;
        private HashSet<ulong> mParticipantsSet;
        /// <summary>
        /// Bindings are tracked by object rather than by id.
        /// </summary>
        private HashSet<IBinding> mBindingSet;

        private bool mIsEmptyLibrary;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateGlobalsVisitor"/> class.
        /// </summary>
        /// <param name="providers">The list of loaded persistency providers.</param>
        public UpdateGlobalsVisitor(List<IAdditionalPersistencyProvider> providers) : base(providers, null)
        {
            mPortsSet = new HashSet<ulong>();
            mFEPSet = new HashSet<ulong>();
            mCOSet = new HashSet<ulong>();
            mAllNamespacesSet = new HashSet<ulong>();
            mDataTypesSet = new HashSet<ulong>();
            mTimingsSet = new HashSet<ulong>();
            // Linear and textual encodings share one id set, so an id already present in one list
            // is never added to the other.
            mEncodingSet = new HashSet<ulong>();
            mParticipantsSet = new HashSet<ulong>();
            mBindingSet = new HashSet<IBinding>();

            //foreach provider -> baue einen Visitor so:
            foreach (var provider in providers)
                providerVisitors[provider.ProviderType] = provider.CreateVisitor(this, VisitPhase.UpdateGlobal, null);

            // The visit only reads the model and fills the global lists.
            this.visitReadOnly = true;
        }

        /// <summary>
        /// Visits the specified INamespace node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(INamespace node)
        {
            base.Visit(node);
            if (!mAllNamespacesSet.Contains(node.Id))
            {
                // Adding here, after the base visit, places a namespace in the list after the
                // content below it.
                library.AllNamespaces.AddElement(node);
                mAllNamespacesSet.Add(node.Id);
            }
            // Any namespace or binding from a part not provided by Core marks the library as
            // non-empty.
            if (node.Part != null && node.Part.ProviderType != DefinitionProvider.Core)
                mIsEmptyLibrary = false;
        }

        /// <summary>
        /// Visits the specified IDataType node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(Editing.IDataType node)
        {
            base.Visit(node);
            if (!mDataTypesSet.Contains(node.Id))
            {
                library.DataTypes.AddElement(node);
                mDataTypesSet.Add(node.Id);
            }
        }

        /// <summary>
        /// Visits the specified IAbstractTiming node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IAbstractTiming node)
        {
            base.Visit(node);
            if (!mTimingsSet.Contains(node.Id))
            {
                library.Timings.AddElement(node);
                mTimingsSet.Add(node.Id);
            }
        }

        

        /// <summary>
        /// Visits the specified ICommunicationObject node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(ICommunicationObject node)
        {
            base.Visit(node);
            if (!mCOSet.Contains(node.Id))
            {
                library.CommunicationObjects.AddElement(node);
                mCOSet.Add(node.Id);
            }
            // Bindings are gathered from communication objects and function call-return bindings,
            // as they are not reached as separate nodes here.
            foreach (var binding in node.Bindings.AllBindings)
            {
                if (!mBindingSet.Contains(binding))
                {
                    library.Bindings.AddElement(binding);
                    mBindingSet.Add(binding);
                }
            }

            // Ports are visited explicitly so that their bindings are taken into account and they
            // land in the port list.
            foreach (var port in node.SourcePorts)
                Visit(port); //das führt zur Binding-Berücksichtigung

            foreach (var port in node.TargetPorts)
                Visit(port); //das führt zur Binding-Berücksichtigung
        }

        /// <summary>
        /// Visits the specified IFunction node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IFunction node)
        {
            base.Visit(node);
            foreach (var binding in node.CallReturnBindings.AllBindings)
            {
                if (!mBindingSet.Contains(binding))
                {
                    library.Bindings.AddElement(binding);
                    mBindingSet.Add(binding);
                }
            }
        }

        /// <summary>
        /// Visits the specified IPort node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IPort node)
        {
            base.Visit(node);
            if (!mPortsSet.Contains(node.Id))
            {
                library.Ports.AddElement(node);
                mPortsSet.Add(node.Id);
            }
        }

        /// <summary>
        /// Visits the specified IFunctionalEndPoint node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IFunctionalEndPoint node)
        {
            base.Visit(node);
            if (!mFEPSet.Contains(node.Id))
            {
                library.FunctionalEndPoints.AddElement(node);
                mFEPSet.Add(node.Id);
            }
        }

        /// <summary>
        /// Visits the specified ILinearEncodings node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(ILinearEncodings node)
        {
            base.Visit(node);
            if (!mEncodingSet.Contains(node.Id))
            {
                library.LinearEncodings.AddElement(node);
                mEncodingSet.Add(node.Id);
            }
        }

        /// <summary>
        /// Visits the specified ITextualEncodings node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(ITextualEncodings node)
        {
            base.Visit(node);
            if (!mEncodingSet.Contains(node.Id))
            {
                library.TextualEncodings.AddElement(node);
                mEncodingSet.Add(node.Id);
            }
        }

        /// <summary>
        /// Visits the specified IParticipant node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IParticipant node)
        {
            base.Visit(node);
            if (!mParticipantsSet.Contains(node.Id))
            {
                library.Participants.AddElement(node);
                mParticipantsSet.Add(node.Id);
            }
        }

        public override void Visit(IBinding node)
        {
            base.Visit(node);
            if (node.Part != null && node.Part.ProviderType != DefinitionProvider.Core)
                mIsEmptyLibrary = false;
        }

        /// <summary>
        /// Visits the specified IFunctionBusLibrary node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IFunctionBusLibrary node)
        {
            // Every global list and its id set is cleared first, so each visit rebuilds the lists
            // from scratch instead of appending to old results.
            library = node;
            // Assumed empty until a non-Core namespace or binding is met during the visit.
            mIsEmptyLibrary = true;

            mAllNamespacesSet.Clear();
            library.AllNamespaces.Clear();

            mCOSet.Clear();
            library.CommunicationObjects.Clear();

            mPortsSet.Clear();
            library.Ports.Clear();

            mFEPSet.Clear();
            library.FunctionalEndPoints.Clear();

            mBindingSet.Clear();
            library.Bindings.Clear();

            mEncodingSet.Clear();
            library.TextualEncodings.Clear();
            library.LinearEncodings.Clear();

            mDataTypesSet.Clear();
            library.DataTypes.Clear();

            mTimingsSet.Clear();
            library.Timings.Clear();

            mParticipantsSet.Clear();
            library.Participants.Clear();

            base.Visit(node);
            
            // Set only after the full walk, once every namespace and binding has been seen.
            node.IsLibraryEmpty = mIsEmptyLibrary;
        }
    }
}
