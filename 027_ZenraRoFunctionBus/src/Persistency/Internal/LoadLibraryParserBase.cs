/*
 * Holds the state shared while one library part is loaded from XML: the document, the target part,
 * the persistency providers, the issue list and the two maps between paths and objects. Work that
 * needs other objects to exist is queued in two action lists and not run during parsing.
 * ResolveReferences runs that work in a fixed order: update derivables, run the first list,
 * complete the model, run the second list, then the semantic-signal and port visitors.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;
using ZenraRo.FunctionBus.ApiImpl;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    class LoadLibraryParserBase
    {
        /// <summary>
        /// Two-level map from string keys to actions that load one XML element into a model object.
        /// </summary>
        protected Dictionary<string, Dictionary<string, Action<XElement, IFBModelObject>>> loadPropertyActions = new Dictionary<string, Dictionary<string, Action<XElement, IFBModelObject>>>();

        protected XDocument xmlDocument;
        protected Editing.ILibraryPart part;
        protected IFunctionBusLibrary library;
        protected List<IAdditionalPersistencyProvider> providers;
        protected List<IValidationIssue> issues;

        /// <summary>
        /// Deferred actions run by ResolveReferences after references to derivables are updated.
        /// </summary>
        protected List<Action> actions;
        /// <summary>
        /// Deferred actions run by ResolveReferences only after CompleteModelVisitor has visited
        /// the library.
        /// </summary>
        protected List<Action> laterActions;

        protected MultiDictionary<string, object> objectFromPath;
        protected Dictionary<object, string> pathFromObject;

        /// <summary>
        /// Always Undefined here, so passing it to ParseExternallyProvidedData yields a warning and
        /// null.
        /// </summary>
        protected DefinitionProvider ProviderType
        {
            get
            {
                return DefinitionProvider.Undefined;
            }
        }

        /// <summary>
        /// Setting the version updates both the part and the IdGenerator's current part version, so
        /// the two stay in step.
        /// </summary>
        protected uint PartVersion
        {
            set
            {
                part.Version = value;
                IdGenerator.SetCurrentPartVersion(value);
            }
        }


        public LoadLibraryParserBase(XDocument xmlDocument, Editing.ILibraryPart part, List<IAdditionalPersistencyProvider> providers, List<IValidationIssue> issues,
            MultiDictionary<string, object> objectFromPath, Dictionary<object, string> pathFromObject)
        {
            this.xmlDocument = xmlDocument;
            this.part = part;
            this.providers = providers;
            this.issues = issues;
            this.objectFromPath = objectFromPath;
            this.pathFromObject = pathFromObject;

            this.actions = new List<Action>();
            this.laterActions = new List<Action>();

            // Each provider gets the same list instances, so actions it queues run in
            // ResolveReferences together with the parser's own.
            foreach (var persistencyProvider in providers)
                persistencyProvider.InitializeForLoad(part, actions, laterActions, objectFromPath, pathFromObject);
        }

        public void ResolveReferences(IFunctionBusLibrary library)
        {
            this.library = library;

            // resolve references to derivables
            UpdateDerivablesVisitor updDerivVis = new UpdateDerivablesVisitor(providers, issues, objectFromPath, pathFromObject, null);
            updDerivVis.Visit(library);

            // Actions run in the order they were queued. Any exception is swallowed, so one
            // failing action does not stop the rest.
            foreach (var action in actions)
            {
                try
                {
                    action();
                }
                catch (Exception)
                {
                }
            }
            // Cleared so a later call does not run these actions again.
            actions.Clear();

            {
                CompleteModelVisitor compVis = new CompleteModelVisitor(providers);
                compVis.Visit(library);
                foreach (var action in laterActions)
                {
                    try
                    {
                        action();
                    }
                    catch (Exception)
                    {
                    }
                }

                SemanticSignalsVisitor sigVis = new SemanticSignalsVisitor(providers);
                sigVis.Visit(library);


                PortVisitor pVis = new PortVisitor(providers);
                pVis.Visit(library);
            }
        }

        /// <summary>
        /// Undefined records a warning and returns null. Core and IOExtension return null with no
        /// issue. Any other type goes to the first provider of that type, and if none matches, a
        /// warning naming the element's Provider attribute is recorded.
        /// </summary>
        protected IProviderSpecificInfo ParseExternallyProvidedData(XElement element, IFBModelObject node, DefinitionProvider providerType)
        {
            List<IValidationIssue> localIssues;

            if (providerType == DefinitionProvider.Undefined)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Warning,
                    Type = IssueType.WrongFormat,
                    Description = node.ObjectName() + ": Provider type missing for provider specific data.",
                    AffectedElements = node != null ? new List<IFBModelObject> { node } : new List<IFBModelObject>()
                });
                return null;
            }

            if (providerType == DefinitionProvider.Core)
                return null;

            if (providerType == DefinitionProvider.IOExtension)
                return null;

            foreach (var persistencyProvider in providers)
            {
                if (persistencyProvider.ProviderType == providerType)
                {
                    IProviderSpecificInfo data = null;
                    persistencyProvider.LoadAdditionalInfoFromFile(ref data, element, out localIssues);
                    if (localIssues != null)
                        issues.AddRange(localIssues);
                    if (data != null)
                    {
                        // Assigning the part is queued until ResolveReferences, while Creator is
                        // read at once from the "Creator" attribute and any parse problem is added
                        // to issues.
                        actions.Add(() => { data.Part = part; });
                        data.Creator = element.ParseAttribute<DefinitionProvider>("Creator", issues);
                    }
                    // Returns after the first matching provider, even when it produced no data.
                    return data;
                }
            }
            issues.Add(new ValidationIssue
            {
                Severity = SeverityLevel.Warning,
                Type = IssueType.WrongFormat,
                Description = node.ObjectName() + ": Provider missing for type '" + element.Attribute("Provider").Value + "' for provider specific data.",
                AffectedElements = node != null ? new List<IFBModelObject> { node } : new List<IFBModelObject>()
            });
            return null;
        }
    }
}
