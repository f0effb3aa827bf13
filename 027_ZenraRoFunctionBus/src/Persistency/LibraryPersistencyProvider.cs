using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ZenraRo.FunctionBus.Merging;
using ZenraRo.FunctionBus.Persistency.Helpers;
using ZenraRo.FunctionBus.Persistency.Internal;

namespace ZenraRo.FunctionBus.Persistency
{
    using ZenraRo.FunctionBus.Editing;
  /// <summary>
  /// Provider class the function bus library builder uses to load the library.
  /// </summary>
  public sealed class LibraryPersistencyProvider : ILibraryPersistencyProvider
  {
    #region private fields

    private static LibraryPersistencyProvider sInstance;

    /// <summary>
    /// The list is per instance, but because the instance is a lazily created singleton every
    /// caller shares it; the order of providers here is the order in which their mergers are
    /// created and their visitors run.
    /// </summary>
    private List<IAdditionalPersistencyProvider> sAdditionalPersistencyProviders = new List<IAdditionalPersistencyProvider>();

    #endregion

    #region Singleton pattern

    /// <summary>
    /// Singleton.
    /// </summary>
    public static ILibraryPersistencyProvider Instance
    {
      get
      {
        // Lazy creation without locking, so two threads reaching this check at once could each
        // create an instance.
        if (sInstance == null)
        {
          sInstance = new LibraryPersistencyProvider();
        }
        return sInstance;
      }
    }

    private LibraryPersistencyProvider() { }

    public List<IAdditionalPersistencyProvider> AdditionalPersistencyProviders { get { return sAdditionalPersistencyProviders; } }

    #endregion

    //-------------------------------------------------------------------------

    public FunctionBusLibraryResult AddLibraryParts(IFunctionBusLibrary library, List<ILibraryPart> parts, out List<IValidationIssue> issues)
    {
      issues = new List<IValidationIssue>();

      if (library == null)
      {
        return FunctionBusLibraryResult.Failure;
      }

      // One context is shared by all parts, so later parts can resolve paths registered by earlier
      // ones; ParseIntoLibraryPart creates it on the first call.
      ILibraryParseContext context = null;

      foreach (ILibraryPart part in parts)
      {
        ValidationIssue.CurrentlyProcessedPart = part;
        // part.FilePath is passed explicitly, so a part with no path is parsed from its
        // PartContent string instead.
        ILibraryPartParseResult result = ParseIntoLibraryPart(library, part, part.FilePath, ref context);
        issues.AddRange(result.Issues);
      }

      // References are resolved only after every part has been parsed, because one part may refer
      // to objects defined in another.
      FunctionBusLibraryResult ret = DoCompleteParsedLibrary(library, context, issues);

      // Parts are added to the library only on full success; on Failure or LoadError the library
      // object may still hold partially parsed content.
      if (ret == FunctionBusLibraryResult.Success)
      {
        // Add all our parts to the list
        foreach (ILibraryPart part in parts)
        {
          library.Parts.AddElement(part);
        }
      }

      return ret;
    }

    /// <summary>
    /// Load a function bus library from its component files.
    /// Will load from paths specified in part.Path.
    /// </summary>
    /// <param name="library">Function bus library object created in advance.</param>
    /// <returns>
    /// <see cref="FunctionBusLibraryResult.Failure"/> if files are missing.<br/>
    /// <see cref="FunctionBusLibraryResult.LoadError"/> if there are load errors.<br/>
    /// <see cref="FunctionBusLibraryResult.Success"/> if everything went smoothly.
    /// </returns>
    public ILibraryPartParseResult ParseIntoLibraryPart(IFunctionBusLibrary library, ILibraryPart part, string filePath, ref ILibraryParseContext context)
    {
      if (library == null)
      {
        throw new ArgumentNullException("library");
      }

      // A null context starts a new parse session; the caller gets it back through the ref
      // parameter and must pass it on for later parts and for CompleteParsedLibrary.
      if (context == null)
      {
        context = new LibraryParseContext();
      }

      // The cast assumes the context was created here; any other ILibraryParseContext
      // implementation throws InvalidCastException.
      LibraryParseContext localContext = (LibraryParseContext) context;

      LibraryPartParseResult result = new LibraryPartParseResult();
      List<IValidationIssue> partIssues = result.Issues;
      try
      {
        result.ParsedPart = part;
        ValidationIssue.CurrentlyProcessedPart = part;

        // An explicit filePath wins over the part's own path; with both empty, the XML is read
        // from PartContent.
        if (string.IsNullOrEmpty(filePath) && !string.IsNullOrEmpty(part.FilePath))
        {
          filePath = part.FilePath;
        }

        // Note: use the full constructor to get line numbers for error reporting if this is a file. If it is not a file, we don't want to pass a base URI, so the other constructor is used.
        XDocument xmlDocument = !string.IsNullOrEmpty(filePath) ? XDocument.Load(filePath, LoadOptions.SetBaseUri | LoadOptions.SetLineInfo)
        : XDocument.Load(new StringReader(part.PartContent));
        XElement modelRoot = xmlDocument.Element("FunctionBusLibrary");
        // A well-formed XML document with a different root element is reported as a LoadError, not
        // a FileNotFound, so the result is LoadError rather than Failure.
        if (modelRoot == null)
        {
          partIssues.Add(new ValidationIssue 
          {
            Type = IssueType.LoadError, 
            Severity = SeverityLevel.Error, 
            Description = "Error loading communication library: file '" + filePath + "' is not a communication library file."
          });
        }
        else
        {
          LoadLibraryParser parser = new LoadLibraryParser(xmlDocument, part, AdditionalPersistencyProviders, partIssues, localContext.ObjectFromPath, localContext.PathFromObject);
          parser.Parse(library, modelRoot);

          // Parser stays null when loading failed, and DoCompleteParsedLibrary skips results
          // without a parser.
          result.Parser = parser;
        }
      }
      catch (DirectoryNotFoundException) // XDocument.Load: path is invalid
      {
          partIssues.Add(new ValidationIssue 
          {
            Type = IssueType.FileNotFound, 
            Severity = SeverityLevel.Error, 
            Description = "Error loading communication library: Path to vCODM file '" + filePath + "' does not exist."
          });
      }
      catch (FileNotFoundException)     // XDocument.Load: vcodm file does not exist.
      {
          partIssues.Add(new ValidationIssue 
          {
            Type = IssueType.FileNotFound,
            Severity = SeverityLevel.Error, 
            Description = "Error loading communication library: vCODM file '" + filePath + "' does not exist."
          });
      }
      catch (XmlException xe)           // XDocument.Load: there is a problem with the xml -- could happen if the vcodm file exists, and the file exists, but the file is _not_ xml (which can happen easily)
      {
          // The line and column form is used only when the part has its own FilePath, because line
          // info is recorded only when loading from a file.
          partIssues.Add(new ValidationIssue 
          {
              Type = IssueType.LoadError, 
              Severity = SeverityLevel.Error, 
              Description = !string.IsNullOrEmpty(part.FilePath)
                    ? string.Format("Error loading communication library: vCODM file '" + filePath + "' contains invalid XML at {0}:{1}: {2}",
                        xe.LineNumber, xe.LinePosition, xe.Message)
                    : string.Format("Error loading communication library: vCODM string contains invalid XML: {0}", xe.Message)
          });
      }

      IEnumerable<IValidationIssue> errors = partIssues.Where(i => i.Severity == SeverityLevel.Error);

      // Precedence: any FileNotFound error gives Failure, otherwise any other error gives
      // LoadError; warnings alone still give Success.
      result.Result = errors.Any(i => i.Type == IssueType.FileNotFound)
        ? FunctionBusLibraryResult.Failure
        : (errors.Any() ? FunctionBusLibraryResult.LoadError : FunctionBusLibraryResult.Success);

      // The result is recorded even on failure, so the context lists every attempted part in parse
      // order.
      localContext.ParseResults.Add(result);
      return result;
    }

    public FunctionBusLibraryResult CompleteParsedLibrary(IFunctionBusLibrary library, ILibraryParseContext context, out List<IValidationIssue> issues)
    {
      issues = new List<IValidationIssue>();

      return DoCompleteParsedLibrary(library, context, issues);
    }

    private FunctionBusLibraryResult DoCompleteParsedLibrary(IFunctionBusLibrary library, ILibraryParseContext context, List<IValidationIssue> issues)
    {
      if (library == null)
      {
        throw new ArgumentNullException("library");
      }
      if (context == null)
      {
        throw new ArgumentNullException("context");
      }

      LibraryParseContext localContext = (LibraryParseContext) context;

      // First pass: resolve references of every part against the library built from all parts;
      // issues from earlier steps are cleared so only resolution issues are collected.
      foreach (LibraryPartParseResult parseResult in localContext.ParseResults)
      {
        if (parseResult.Parser != null)
        {
          ValidationIssue.CurrentlyProcessedPart = parseResult.ParsedPart;
          parseResult.Issues.Clear();
          parseResult.Parser.ResolveReferences(library);
          issues.AddRange(parseResult.Issues);
        }
      }

      // The second pass runs only when the first pass produced no errors.
      if (!issues.Exists(i => i.Severity == SeverityLevel.Error))
      {
        foreach (LibraryPartParseResult parseResult in localContext.ParseResults)
        {
          if (parseResult.Parser != null)
          {
            ValidationIssue.CurrentlyProcessedPart = parseResult.ParsedPart;
            // The list was just cleared, so this AddRange adds nothing.
            parseResult.Issues.Clear();

            issues.AddRange(parseResult.Issues);

            // Do it again, this time with the new model we constructed in the previous step.
            parseResult.Issues.Clear();
            // Resolving a second time finds references to objects that were created while
            // resolving later parts in the first pass.
            parseResult.Parser.ResolveReferences(library);

            // Issues already reported in the first pass are skipped, so the same problem is not
            // listed twice.
            IssueComparer ic = new IssueComparer();
            foreach (IValidationIssue issue in parseResult.Issues)
            {
              if (!issues.Contains(issue, ic))
              {
                issues.Add(issue);
              }
            }
          }
        }
      }

      // FinishLibrary runs even when resolution produced errors.
      FinishLibrary(library, issues);

      IEnumerable<IValidationIssue> errors = issues.Where(i => i.Severity == SeverityLevel.Error);
      return errors.Any(i => i.Type == IssueType.FileNotFound)
        ? FunctionBusLibraryResult.Failure
        : (errors.Any() ? FunctionBusLibraryResult.LoadError : FunctionBusLibraryResult.Success);
    }

    private void FinishLibrary(IFunctionBusLibrary library, List<IValidationIssue> issues)
    {
      // Check for recursive definitions.
      // This has to be done _after_ the library has been loaded.
      RecursiveDefinitionsChecker recursiveDefinitionsChecker = new RecursiveDefinitionsChecker(AdditionalPersistencyProviders, issues);
      recursiveDefinitionsChecker.Visit(library);
      // With recursive definitions the remaining visitors are skipped, because walking a cyclic
      // definition graph could fail to terminate.
      if (recursiveDefinitionsChecker.HasRecursiveDefinitions)
      {
        return;
      }

      // Remove objects with missing prerequisites from the loaded library.
      RemoveIncompleteObjectsVisitor misVisitor = new RemoveIncompleteObjectsVisitor(AdditionalPersistencyProviders, issues);
      // Incomplete objects are removed before the globals and caches are rebuilt, so those never
      // list removed objects.
      misVisitor.VisitLibrary(library);

      // Update the convenience accessor lists
      UpdateGlobalsVisitor updateVisitor = new UpdateGlobalsVisitor(AdditionalPersistencyProviders);
      updateVisitor.Visit(library);

      // Refill the cache.
      // Must be done after UpdateGlobals as it uses database IDs.
      RefillCachesVisitor refillVisitor = new RefillCachesVisitor(AdditionalPersistencyProviders);
      refillVisitor.Visit(library);
    }

    /// <summary>
    /// Store a function bus library into XML files specified in each object.
    /// </summary>
    /// <param name="library">The library to store.</param>
    /// <returns>
    /// <see cref="FunctionBusLibraryResult.IOError"/> if the paths for storing are invalid.<br/>
    /// <see cref="FunctionBusLibraryResult.Success"/> if everything went smoothly.
    /// </returns>
    public FunctionBusLibraryResult StoreLibraryPartToFile(IFunctionBusLibrary library, ILibraryPart part)
    {
      FunctionBusLibraryResult ret;

      // Encoding.UTF8 emits a byte order mark at the start of the file.
      XmlWriterSettings settings = new XmlWriterSettings()
      {
        Indent = true,
        NewLineOnAttributes = false,
        Encoding = Encoding.UTF8,
      };

      try
      {
        using (XmlWriter writer = XmlWriter.Create(part.FilePath, settings))
        {
          writer.WriteStartDocument();

          List<IValidationIssue> issues = new List<IValidationIssue>();

          // Update derived properties, which are things not set by the user, but for example set by an IPersistencyExtension.
          ValidationIssue.CurrentlyProcessedPart = part;
          // Derived values are refreshed before writing, so the file matches the current state of
          // the model.
          UpdateDerivablesVisitor visitor = new UpdateDerivablesVisitor(AdditionalPersistencyProviders, issues, null, null, part);
          visitor.Visit(library);

          // Two-step serialization: 
          //  1.) For every DefinitionProvider, serialize Id -> Path in a first loop
          //  2.) For every DefinitionProvider, serialize Path -> Definition in a second loop
          StoreLibraryVisitor storeLibraryVisitor = new StoreLibraryVisitor(part, AdditionalPersistencyProviders, issues);
          storeLibraryVisitor.Visit(library, writer);

          writer.WriteEndDocument();

          // The file is written even when validation errors occur; only the return value reports
          // them.
          ret = issues.Any(i => i.Severity == SeverityLevel.Error) ? FunctionBusLibraryResult.ValidationError : FunctionBusLibraryResult.Success;
        }
      }
      catch (DirectoryNotFoundException) // XmlWriter.Create: if the directory does not exist
      {
        ret = FunctionBusLibraryResult.IOError;
      }
      catch (IOException)         // XmlWriter.Create: if the file is currently opened write only
      {
        ret = FunctionBusLibraryResult.IOError;
      }
      catch (XmlException)         // XmlWriter.Write..: if something went wrong with the XML, e.g. conflicting element names
      {
        ret = FunctionBusLibraryResult.ValidationError;
      }

      return ret;
    }

    public string StoreLibraryPartToString(IFunctionBusLibrary library, ILibraryPart part)
    {
      // No byte order mark here, because the bytes are turned into a string and a mark would end
      // up as a leading character.
      XmlWriterSettings settings = new XmlWriterSettings()
      {
        Indent = true,
        NewLineOnAttributes = false,
        Encoding = new UTF8Encoding(false),
      };

      try
      {
        MemoryStream stream = new MemoryStream();

        using (XmlWriter writer = XmlWriter.Create(stream, settings))
        {
          writer.WriteStartDocument();

          List<IValidationIssue> issues = new List<IValidationIssue>();

          // Update derived properties, which are things not set by the user, but for example set by an IPersistencyExtension.
          ValidationIssue.CurrentlyProcessedPart = part; 
          UpdateDerivablesVisitor visitor = new UpdateDerivablesVisitor(AdditionalPersistencyProviders, issues, null, null, part);
          visitor.Visit(library);

          // Two-step serialization: 
          //  1.) For every DefinitionProvider, serialize Id -> Path in a first loop
          //  2.) For every DefinitionProvider, serialize Path -> Definition in a second loop
          StoreLibraryVisitor storeLibraryVisitor = new StoreLibraryVisitor(part, AdditionalPersistencyProviders, issues);
          storeLibraryVisitor.Visit(library, writer);

          writer.WriteEndDocument();

          // The writer must be flushed before the stream is read; otherwise buffered output would
          // be missing from the string.
          writer.Flush();
        
          // An empty string is the failure signal for validation errors as well as XML errors; IO
          // exceptions are not caught.
          return issues.Any(i => i.Severity == SeverityLevel.Error) ? string.Empty : Encoding.UTF8.GetString(stream.ToArray());
        }
      }
      catch (XmlException)         // XmlWriter.Write..: if something went wrong with the XML, e.g. conflicting element names
      {
        return string.Empty;
      }
    }

    public void CompleteLibrary(IFunctionBusLibrary library, out List<IValidationIssue> issues)
    {
      issues = new List<IValidationIssue>();

      LibraryCompleter completer = new LibraryCompleter(library, AdditionalPersistencyProviders, issues);
      completer.CompleteLibrary();

      FinishLibrary(library, issues);
    }

    public FunctionBusLibraryResult ValidateLibrary(IFunctionBusLibrary library, out List<IValidationIssue> issues)
    {
      issues = new List<IValidationIssue>();

      UpdateDerivablesVisitor visitor = new UpdateDerivablesVisitor(AdditionalPersistencyProviders, issues, null, null, null);
      visitor.Visit(library);

      // Unconditionally do further validation. The library may have errors.
      ValidationVisitor validationVisitor = new ValidationVisitor(AdditionalPersistencyProviders, issues);
      validationVisitor.Visit(library);

      if (!issues.Any(i => i.Severity == SeverityLevel.Error))
      {
        return FunctionBusLibraryResult.Success;
      }

      return FunctionBusLibraryResult.ValidationError;
    }

    public MergeResult MergeLibraries(IFunctionBusLibrary original, IFunctionBusLibrary incoming, IFunctionBusLibrary local, IConflictHandler conflictHandler, ILibraryPart targetPart, ref IFunctionBusLibrary merged, ref List<ConflictInfo> conflicts, ref List<IValidationIssue> validationIssues)
    {
      // Create two deferred actions lists to be used by the IMergers.
      // The first list will contain all actions to establish new references in merged library, each of them has a change to discover whether the inserting object meets the pre-contition, if it fails, it will be ignored.
      // The second list will contain all actions to forcidily establish the references with some specific mode's object, which doesn't care whether its pre-condition is meeting the library's definition.
      if (validationIssues == null)
      {
        validationIssues = new List<IValidationIssue>();
      }
      validationIssues.Clear();
      List<ConflictInfo> deferedConflicts = new List<ConflictInfo>();
      List<Action> deferredActionsConditioned = new List<Action>();
      List<Action> deferedActionsUnconditioned = new List<Action>();

      // Create objectToPath and objecToId dictionaries. They will be filled by mergers.
      // During the fill, objectToPath and objectToId will be in sync, implying they must contain a same number of elements.
      MultiDictionary<string, object> objectToPathAndId = new MultiDictionary<string, object>();
      Dictionary<object, string> idToPath = new Dictionary<object, string>();

      // Create mergers
      Dictionary<DefinitionProvider, IMerger> mergers = new Dictionary<DefinitionProvider, IMerger>();
      foreach (IAdditionalPersistencyProvider provider in AdditionalPersistencyProviders)
      {
        // Each merger receives the dictionary of mergers created so far, so a provider can only
        // reach mergers of providers listed before it.
        mergers[provider.ProviderType] = provider.CreateMerger(mergers, deferredActionsConditioned, deferedActionsUnconditioned, objectToPathAndId, idToPath, deferedConflicts, validationIssues);
      }

      // Create a merger
      LibraryMerger libraryMerger = new LibraryMerger(deferredActionsConditioned, deferedActionsUnconditioned, mergers, deferedConflicts, validationIssues, objectToPathAndId, idToPath);

      // Call merger's merge method, which returns a merger result.
      MergeResult mergeResult = libraryMerger.Merge(original, incoming, local, conflictHandler, targetPart, ref merged, ref conflicts);

      // If this merging is aborted, just return.
      if (mergeResult == MergeResult.MergeAborted)
      {
        return mergeResult;
      }

      // Update newly deference-established objects.
      UpdateDerivablesVisitor udvAfterMerging = new UpdateDerivablesVisitor(AdditionalPersistencyProviders, validationIssues, objectToPathAndId, idToPath, null);
      // Derived values must be updated before the deferred actions run, because those actions rely
      // on the filled path and id maps.
      udvAfterMerging.Visit(merged);

      // Invoke the deferred functions constrainted with pre-condition 1.
      foreach (Action deferredActionConditioned in deferredActionsConditioned)
      {
        try
        {
          // A failing conditioned action is ignored so that one bad reference does not abort the
          // whole merge.
          deferredActionConditioned();
        }
        catch (Exception)
        {
          // In this case, just let the merged library maintain the object that updated to the user's selection.
        }
      }

      // Complete the library, while a specific function class constant is used to instruct whether the signals belonging to the function class must be completed or not.
      CompleteModelVisitor completeModelVisitor = new CompleteModelVisitor(AdditionalPersistencyProviders);
      // Completion runs between the two action lists: conditioned actions see the library before
      // completion, unconditioned actions see it after.
      completeModelVisitor.Visit(merged);

      // Invoke the deferred functions not constrainted with pre-condition 1.
      foreach (var deferedActionUnconditioned in deferedActionsUnconditioned)
      {
        try
        {
          deferedActionUnconditioned();
        }
        catch (Exception)
        {
          // In this case, just let the merged library maintain the object that updated to the user's selection.
        }
      }

      // With errors the merge result is MergeFailed and FinishLibrary is not run on the merged
      // library.
      if (validationIssues.FirstOrDefault(issue => issue.Severity == SeverityLevel.Error) != null)
      {
        return MergeResult.MergeFailed;
      }

      // Finish library
      FinishLibrary(merged, validationIssues);

      return mergeResult;
    }
  }
}
