using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Checks whether a given library contains any cycles in the datatype definitions.
    /// </summary>
    sealed class RecursiveDefinitionsChecker : LibraryVisitor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecursiveDefinitionsChecker"/> class.
        /// </summary>
        /// <param name="providers">The list of loaded persistency providers</param>
        /// <param name="issues">The global issues collector</param>
        public RecursiveDefinitionsChecker(List<IAdditionalPersistencyProvider> providers, List<IValidationIssue> issues)
            : base(providers, null)
        {
            // Issues are added to the caller's list, so they appear alongside the other load
            // issues.
            mIssues = issues;
            HasRecursiveDefinitions = false;
        }

        private List<IValidationIssue> mIssues;

        /// <summary>
        /// Visits the specified IStructDataType node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IStructDataType node)
        {
            // Each top-level type starts a fresh path set holding only itself, so a cycle is
            // reported when a nested type leads back to any type already on the current path.
            HashSet<IDataType> visitedAlready = new HashSet<IDataType>();
            visitedAlready.Add(node);
            DoCheckForRecursion(visitedAlready, node);
        }

        /// <summary>
        /// Executes the Depth First Search algorithm on the given node.
        /// </summary>
        /// <param name="typeSet">The type set that has currently already been visited</param>
        /// <param name="node">The node whose fields should be checked.</param>
        void DoCheckForRecursion(HashSet<IDataType> typeSet, IStructDataType node)
        {
            // Fields are followed in declaration order; the first cycle found ends the whole
            // check.
            foreach (var field in node.Fields)
                DoCheckForRecursion(typeSet, field.DataType);
        }

        /// <summary>
        /// Visits the specified IUnionDataType node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IUnionDataType node)
        {
            HashSet<IDataType> visitedAlready = new HashSet<IDataType>();
            visitedAlready.Add(node);
            DoCheckForRecursion(visitedAlready, node);
        }

        /// <summary>
        /// Executes the Depth First Search algorithm on the given node.
        /// </summary>
        /// <param name="typeSet">The type set that has currently already been visited</param>
        /// <param name="node">The node whose subnodes should be checked.</param>
        void DoCheckForRecursion(HashSet<IDataType> typeSet, IUnionDataType node)
        {
            foreach (var field in node.Fields)
                DoCheckForRecursion(typeSet, field.DataType);
        }

        /// <summary>
        /// Visits the specified ISignalGroupDefinition node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(ISignalGroupDefinition node)
        {
            HashSet<IDataType> visitedAlready = new HashSet<IDataType>();
            visitedAlready.Add(node);
            // Signal groups and PDUs have no overload of their own, so their fields are checked
            // here directly against the starting set.
            foreach (var subdatatype in node.Fields)
                DoCheckForRecursion(visitedAlready, subdatatype.DataType);
        }

        public override void Visit(IPDUDefinition node)
        {
            HashSet<IDataType> visitedAlready = new HashSet<IDataType>();
            visitedAlready.Add(node);
            foreach (var subdatatype in node.Fields)
                DoCheckForRecursion(visitedAlready, subdatatype.DataType);
        }

        /// <summary>
        /// Visits the specified IClass node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IClass node)
        {
            HashSet<IDataType> visitedAlready = new HashSet<IDataType>();
            visitedAlready.Add(node);
            DoCheckForRecursion(visitedAlready, node);
        }

        /// <summary>
        /// Executes the Depth First Search algorithm on the given node.
        /// </summary>
        /// <param name="typeSet">The type set that has currently already been visited</param>
        /// <param name="node">The node whose subnodes should be checked.</param>
        void DoCheckForRecursion(HashSet<IDataType> typeSet, IClass node)
        {
            foreach (var datatypeField in node.Fields)
                DoCheckForRecursion(typeSet, datatypeField.DataType);

            foreach (var datatypeProperty in node.Properties)
                DoCheckForRecursion(typeSet, datatypeProperty.DataType);

            foreach (var method in node.Methods)
            {
                // Method results and parameters count as edges too, so a class referring to itself
                // through a method signature is reported as recursive.
                DoCheckForRecursion(typeSet, method.Prototype.Result);
                foreach (var parameter in method.Prototype.Parameters)
                    DoCheckForRecursion(typeSet, parameter.DataType);
            }
        }

        /// <summary>
        /// Visits the specified IArrayDataType node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IArrayDataType node)
        {
            HashSet<IDataType> visitedAlready = new HashSet<IDataType>();
            visitedAlready.Add(node);
            DoCheckForRecursion(visitedAlready, node);
        }

        /// <summary>
        /// Executes the Depth First Search algorithm on the given node.
        /// </summary>
        /// <param name="typeSet">The type set that has currently already been visited</param>
        /// <param name="node">The node whose subnodes should be checked.</param>
        void DoCheckForRecursion(HashSet<IDataType> typeSet, IArrayDataType node)
        {
            DoCheckForRecursion(typeSet, node.BaseType);
        }
        
        /// <summary>
        /// Visits the specified IMapDataType node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IMapDataType node)
        {
            HashSet<IDataType> visitedAlready = new HashSet<IDataType>();
            visitedAlready.Add(node);
            DoCheckForRecursion(visitedAlready, node);
        }

        /// <summary>
        /// Executes the Depth First Search algorithm on the given node.
        /// </summary>
        /// <param name="typeSet">The type set that has currently already been visited</param>
        /// <param name="node">The node whose subnodes should be checked.</param>
        void DoCheckForRecursion(HashSet<IDataType> typeSet, IMapDataType node)
        {
            DoCheckForRecursion(typeSet, node.KeyType);
            DoCheckForRecursion(typeSet, node.ValueType);
        }

        /// <summary>
        /// A semantic type may wrap up to three data types; each non-null one is checked
        /// independently against the same path.
        /// </summary>
        void DoCheckForRecursion(HashSet<IDataType> typeSet, ISemanticDataType subType)
        {
            if (subType.DataType != null)
                CheckForRecursion(typeSet, subType.DataType);

            if (subType.RawValueDataType != null)
                CheckForRecursion(typeSet, subType.RawValueDataType);

            if (subType.PhysValueDataType != null)
                CheckForRecursion(typeSet, subType.PhysValueDataType);
        }

        void CheckForRecursion(HashSet<IDataType> typeSet, IDataType subType)
        {
            // Finding the type already on the current path means the definitions loop back, e.g.
            // struct A has a field of struct B and B has a field of A.
            if (typeSet.Contains(subType))
            {
                mIssues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.WrongModelState,
                    Description = subType.ObjectName() + ": forms a recursive type definition.",
                    AffectedElements = new IFBModelObject[] { subType }.ToList()
                });
                // Throwing aborts the whole library visit, so at most one recursion issue is
                // reported per run.
                throw new RecursiveDefinitionFoundException();
            }

            // The type stays in the set only while its subtree is walked; removing it afterwards
            // lets the same type appear in sibling branches without being taken for a cycle.
            typeSet.Add(subType);

            // Only container types are descended into; other type tags end the walk at this type.
            switch (subType.TypeTag)
            {
                case DataTypeType.Array:
                    DoCheckForRecursion(typeSet, (IArrayDataType)subType);
                    break;

                case DataTypeType.Class:
                    DoCheckForRecursion(typeSet, (IClass)subType);
                    break;

                case DataTypeType.Map:
                    DoCheckForRecursion(typeSet, (IMapDataType)subType);
                    break;

                case DataTypeType.Struct:
                    DoCheckForRecursion(typeSet, (IStructDataType)subType);
                    break;

                case DataTypeType.Union:
                    DoCheckForRecursion(typeSet, (IUnionDataType)subType);
                    break;
            }

            // Not reached when a cycle is thrown, which leaves the set dirty; that is harmless
            // because the visit ends there.
            typeSet.Remove(subType);
        }

        /// <summary>
        /// Visits the specified IFunctionBusLibrary node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void Visit(IFunctionBusLibrary node)
        {
            try
            {
                // The exception is caught here so callers only see the HasRecursiveDefinitions
                // flag.
                base.Visit(node);
            }
            catch (RecursiveDefinitionFoundException)
            {
                HasRecursiveDefinitions = true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has any recursive data type definitions.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has recursive data type definitions; otherwise, <c>false</c>.
        /// </value>
        public bool HasRecursiveDefinitions { get; set; }

        /// <summary>
        /// Exception that indicates that a recursion was found
        /// </summary>
        [Serializable()]
        class RecursiveDefinitionFoundException : Exception
        {
            public RecursiveDefinitionFoundException()
            { 
            }
        }
    }
}
