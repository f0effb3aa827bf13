using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// An issue found while loading, completing or validating a library.
    /// </summary>
    public interface IValidationIssue
    {
        SeverityLevel Severity { get; }
        IssueType Type { get; }
        string Description { get; }
        List<IFBModelObject> AffectedElements { get; }
        List<IAutoFix> AutoFixes { get; }
        ILibraryPart LibraryPart { get; }
        IssueEmitterType Emitter { get; }
    }

    /// <summary>
    /// A fix that can be applied to the model for a validation issue.
    /// </summary>
    public interface IAutoFix
    {
        Action Action { get; }
        string Description { get; }
    }

    /// <summary>
    /// Parse state shared by the parts of one load.
    /// </summary>
    public interface ILibraryParseContext
    {
    }

    /// <summary>
    /// Result of parsing one library part.
    /// </summary>
    public interface ILibraryPartParseResult
    {
        List<IValidationIssue> Issues { get; }
        FunctionBusLibraryResult Result { get; }
    }

    /// <summary>
    /// Visitor a persistency provider adds to a library visitor for its additional info.
    /// </summary>
    public interface IAdditionalInfoVisitor
    {
        void SetVisitorSpecificData(object data);
        void VisitCoreObject(IFBModelObject node);
        void VisitAdditionalInfoObject(IFBModelObject node);
    }

    /// <summary>
    /// Merges the additional info of one provider.
    /// </summary>
    public interface IMerger
    {
        void SetTargetPart(ILibraryPart targetPart);
        bool CompareAdditionalInfoObjects(IProviderSpecificInfo first, IProviderSpecificInfo second, bool deepCompare);
        IProviderSpecificInfo CloneAdditionalInfoObject(IProviderSpecificInfo source);
        MergeResult MergeAdditionalInfoObjects(IProviderSpecificInfo original, IProviderSpecificInfo incoming, IProviderSpecificInfo local, out IFBModelObject merged, IFBModelObject parent, string path, IConflictHandler conflictHandler);
    }

    /// <summary>
    /// Loads, stores, visits and merges the data of one definition provider (a plug-in).
    /// </summary>
    public interface IAdditionalPersistencyProvider
    {
        DefinitionProvider ProviderType { get; }
        IEnumerable<Type> Types { get; }
        IAdditionalInfoVisitor CreateVisitor(ILibraryVisitor visitor, VisitPhase phase, List<IValidationIssue> issues = null);
        IMerger CreateMerger(Dictionary<DefinitionProvider, IMerger> mergers, List<Action> deferredActionsConditioned, List<Action> deferredActionsUnconditioned,
            MultiDictionary<string, object> objectFromPath, Dictionary<object, string> pathFromObject, List<ConflictInfo> deferredConflicts, List<IValidationIssue> validationIssues);
        void InitializeForLoad(Editing.ILibraryPart part, List<Action> actions, List<Action> laterActions, MultiDictionary<string, object> objectFromPath, Dictionary<object, string> pathFromObject);
        void InitializeForSave(Editing.ILibraryPart part);
        void LoadAdditionalInfoFromFile(ref Editing.IProviderSpecificInfo data, XElement element, out List<IValidationIssue> issues);
        void StoreAdditionalInfoToFile(IProviderSpecificInfo info, XmlWriter writer, out List<IValidationIssue> issues);
    }

    /// <summary>
    /// The user's side of a merge: decides each conflict.
    /// </summary>
    public interface IConflictHandler
    {
        ConflictResolution ResolveChangeChangeConflict(string path, IFBModelObject parent, object originalValue, object incomingValue, object localValue, ref object resolvedValue);
        ConflictResolution ResolveAddAddConflict(string path, IFBModelObject parent, object incomingElement, object localElement, ref IFBModelObject additionalInfo);
        ConflictResolution ResolveChangeRemoveConflict(string path, IFBModelObject parent, object originalElement, object changedElement, ref IFBModelObject additionalInfo);
        ConflictResolution ResolveRemoveChangeConflict(string path, IFBModelObject parent, object originalElement, object changedElement, ref IFBModelObject additionalInfo);
    }

    /// <summary>
    /// A conflict met during a merge and how it was resolved.
    /// </summary>
    public class ConflictInfo
    {
        public ConflictInfo(string path, ConflictType type, ConflictResolution resolution)
        {
            Path = path;
            Type = type;
            Resolution = resolution;
        }

        public string Path { get; private set; }
        public ConflictType Type { get; private set; }
        public ConflictResolution Resolution { get; private set; }
    }

    /// <summary>
    /// Adds to and removes from a list of a given kind during a merge.
    /// </summary>
    public interface IListModifier<TList, T>
    {
        void AddElement(TList list, T element);
        void RemoveElement(TList list, T element);
        void AddAll(TList source, TList dest);
        T FindElement(TList list, T element);
    }

    /// <summary>
    /// Loads, completes, validates, stores and merges function bus libraries.
    /// </summary>
    public interface ILibraryPersistencyProvider
    {
        List<IAdditionalPersistencyProvider> AdditionalPersistencyProviders { get; }
        FunctionBusLibraryResult AddLibraryParts(Editing.IFunctionBusLibrary library, List<Editing.ILibraryPart> parts, out List<IValidationIssue> issues);
        ILibraryPartParseResult ParseIntoLibraryPart(Editing.IFunctionBusLibrary library, Editing.ILibraryPart part, string filePath, ref ILibraryParseContext context);
        FunctionBusLibraryResult CompleteParsedLibrary(Editing.IFunctionBusLibrary library, ILibraryParseContext context, out List<IValidationIssue> issues);
        FunctionBusLibraryResult StoreLibraryPartToFile(Editing.IFunctionBusLibrary library, Editing.ILibraryPart part);
        string StoreLibraryPartToString(Editing.IFunctionBusLibrary library, Editing.ILibraryPart part);
        void CompleteLibrary(Editing.IFunctionBusLibrary library, out List<IValidationIssue> issues);
        FunctionBusLibraryResult ValidateLibrary(Editing.IFunctionBusLibrary library, out List<IValidationIssue> issues);
        MergeResult MergeLibraries(Editing.IFunctionBusLibrary original, Editing.IFunctionBusLibrary incoming, Editing.IFunctionBusLibrary local, IConflictHandler conflictHandler, Editing.ILibraryPart targetPart,
            ref Editing.IFunctionBusLibrary merged, ref List<ConflictInfo> conflicts, ref List<IValidationIssue> validationIssues);
    }
}
