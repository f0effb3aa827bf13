/*
 * Walks a library model to fill in derived data: it gives unassigned objects an id, builds each
 * object's hierarchical path from its name and separators, and records the path-to-object maps
 * while warning about paths used by more than one object. PreVisit saves the current path and
 * PostVisit restores it, so a segment added for a node is dropped again once that node's visit
 * ends. Along the way it sets back-references: parents of service members, composite fields and
 * subnamespaces, plus each endpoint's source flag and index. After the tree is walked, predefined
 * data types are registered under their bare names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.ApiImpl;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal sealed class UpdateDerivablesVisitor : LibraryVisitor
    {
        #region enclosed data

        /// <summary>
        /// Shared with the provider visitors created in the constructor; ambiguity warnings are
        /// appended here.
        /// </summary>
        private List<IValidationIssue> issues;

        private string absolutePath;
        private readonly Stack<string> absolutePathStack;

        #endregion

        public MultiDictionary<string, object> ObjectFromPath { get => objectFromPath; }
        public Dictionary<object, string> PathFromObject { get => pathFromObject; }

        private MultiDictionary<string, object> objectFromPath;
        private Dictionary<object, string> pathFromObject;

        public UpdateDerivablesVisitor(List<IAdditionalPersistencyProvider> providers, List<IValidationIssue> issues,
            MultiDictionary<string, object> objectFromPath = null,
            Dictionary<object, string> pathFromObject = null,
            ILibraryPart file = null)
            : base(providers, file)
        {
            // An empty path lets the first segment go in without a leading separator.
            absolutePath = "";
            absolutePathStack = new Stack<string>();

            this.issues = issues;
            this.objectFromPath = objectFromPath ?? new MultiDictionary<string, object>();
            this.pathFromObject = pathFromObject ?? new Dictionary<object, string>();
            // Maps passed in are cleared rather than replaced, so the caller's instances are
            // refilled by this walk.
            this.objectFromPath.Clear();
            this.pathFromObject.Clear();

            foreach (var provider in providers)
            {
                // Each provider gets a visitor for the derivables phase, keyed by its provider
                // type; a later provider with the same type overwrites the earlier entry.
                providerVisitors[provider.ProviderType] = provider.CreateVisitor(this, VisitPhase.DerivablesUpdate, issues);
            }
        }

        public override void Visit(IFunctionBusObject node)
        {
            var fbObject = node;

            // An id of 0 counts as unassigned, so only such objects draw a new id.
            if (node.Id == 0)
            {
                fbObject.Id = ApiImpl.IdGenerator.GetNextId();
            }

            // The separator is only added when the path is not empty. A nameless node with id 7
            // contributes "<UnnamedObject7>", and PathSeparator2 is then appended, so stored paths
            // end with it.
            if (!string.IsNullOrWhiteSpace(absolutePath))
                absolutePath += node.PathSeparator();
            absolutePath += string.IsNullOrWhiteSpace(node.Name) ? "<UnnamedObject" + node.Id + ">" : node.Name;
            if (!string.IsNullOrWhiteSpace(absolutePath))
                absolutePath += node.PathSeparator2();

            fbObject.Path = absolutePath;
            try
            {
                // A path already in the map makes this an ambiguity. With one earlier holder the
                // text reads "Another object inhibits"; with three it reads "Another 3 objects
                // inhibit". The node is listed first, followed by the earlier holders that are
                // model objects.
                if (objectFromPath.ContainsKey(absolutePath))
                {
                    issues.Add(new ValidationIssue { Severity = SeverityLevel.Warning, Type = IssueType.AmbiguousPath,
                        Description = node.ObjectName() + ": Another " 
                                   + (objectFromPath[absolutePath].Count() > 1 ? objectFromPath[absolutePath].Count() + " objects inhibit " : "object inhibits ")
                                   + "path '" + absolutePath + "', references might not resolve to the intended element.", 
                        AffectedElements = new List<IFBModelObject> { node }.Concat(objectFromPath[absolutePath].OfType<IFBModelObject>()).ToList() });
                }
                // The node is added even when the path is ambiguous, so one path can resolve to
                // several objects.
                objectFromPath.Add(absolutePath, node);
                // If an object is reached twice, the first path recorded for it is kept.
                if (!pathFromObject.ContainsKey(node))
                {
                    pathFromObject.Add(node, absolutePath);
                }
            }
            catch (ArgumentException)
            {
                // duplicate path
            }
        }

        /// <inheritdoc />
        public override void Visit(ICommunicationObject node)
        {
            base.Visit(node);
        }

        public override void Visit(IFunctionalEndPoint node)
        {
            base.Visit(node);
            if (node.CommunicationObject != null)
            {
                node.IsSourceFEP = node.CommunicationObject.SourceFEPs.Contains(node);
                // The index counts the endpoints ahead of this one in the list that contains it,
                // so the third source endpoint gets 2.
                node.FEPIndex = !node.IsSourceFEP ? (uint) node.CommunicationObject.TargetFEPs.TakeWhile(x => x != node).Count()
                    : (uint)node.CommunicationObject.SourceFEPs.TakeWhile(x => x != node).Count();
            }
        }

        public override void Visit(ICompositeDataType node)
        {
            base.Visit(node);
            foreach (var fld in node.Fields)
            {
                // Only missing parents are filled; a field that already has a parent keeps it.
                if (fld.Parent == null)
                    fld.Parent = node;
            }
        }
        public override void Visit(IService node)
        {
            foreach (var ev in node.Events)
            {
                // Back-references and usage type are set before base.Visit runs for the service.
                ev.ParentCO = node;
                ev.UsageType = COUsageType.Service;
            }
            foreach (var f in node.Fields)
            {
                f.ParentCO = node;
                f.UsageType = COUsageType.Service;
            }
            foreach (var m in node.Methods)
            {
                m.ParentCO = node;
                m.UsageType = COUsageType.Service;
            }
            foreach (var p in node.PDUs)
            {
                p.ParentCO = node;
                p.UsageType = COUsageType.Service;
            }
            base.Visit(node);
        }

        public override void Visit(INamespace node)
        {
            foreach (var subNs in node.Subnamespaces)
            {
                // An existing parent namespace is kept; only null ones point to this node.
                subNs.ParentNamespace = subNs.ParentNamespace ?? node;
            }
            base.Visit(node);
        }
        public override void Visit(IFunctionBusLibrary node)
        {
            library = node;
            foreach (var ns in node.Namespaces)
            {
                ns.ParentNamespace = ns.ParentNamespace ?? null;
            }
            base.Visit(node);
            // Predefined data types belong to no namespace: references find them by their names.
            var predefined = node.PredefinedDataTypeFactory as ApiImpl.PredefinedDataTypesImpl;
            if (predefined != null)
            {
                // These entries come after the tree walk. They are not checked for ambiguity and
                // are not put into pathFromObject.
                foreach (var type in predefined.Types)
                {
                    type.Path = type.Name;
                    objectFromPath.Add(type.Path, type);
                }
            }
        }

        public override void PreVisit(object node)
        {
            // The pushed value is the parent's path, which PostVisit puts back.
            absolutePathStack.Push(absolutePath);
        }
        public override void PostVisit(object node)
        {
            absolutePath = absolutePathStack.Pop();
        }
    }
}
