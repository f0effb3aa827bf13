/*
 * Completes a library by running a fixed chain of visitors over it. A first derivables pass fills
 * an object-to-path map, which is then handed to a reference-reset pass that queues its work in
 * two deferred action lists. The conditioned actions run before model completion and the
 * unconditioned ones after it, followed by semantic-signal and port passes. All visitors share the
 * same provider list, and the first two also report into the caller's issue list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;
using ZenraRo.FunctionBus.Persistency.Internal;

namespace ZenraRo.FunctionBus.Persistency
{
    using ZenraRo.FunctionBus.Editing;
  /// <summary>
  /// Completes the library -- this is normally done temporarily when opening a library, but
  /// will be done permanently when this class is called from LibraryPersistencyProvider::CompleteLibrary.
  /// </summary>
  class LibraryCompleter
  {
    private readonly List<IAdditionalPersistencyProvider> mAdditionalPersistencyProviders;
    private readonly IFunctionBusLibrary mLibrary;
    /// <summary>
    /// Owned by the caller; only the derivables and reference-reset passes receive it, so later
    /// passes add no issues here.
    /// </summary>
    private readonly List<IValidationIssue> mIssues;

    public LibraryCompleter(IFunctionBusLibrary library, List<IAdditionalPersistencyProvider> additionalProviders, List<IValidationIssue> issues)
    {
      mLibrary = library;
      mAdditionalPersistencyProviders = additionalProviders;
      mIssues = issues;
    }

    public void CompleteLibrary()
    {
      // Update derived things.
      MultiDictionary<string, object> objectToPath = new MultiDictionary<string, object>();
      // The two nulls and the map here differ from the store and merge paths.
      UpdateDerivablesVisitor udvBeforeCompletingLib = new UpdateDerivablesVisitor(mAdditionalPersistencyProviders, mIssues, objectToPath, null, null);
      udvBeforeCompletingLib.Visit(mLibrary);

      // Both lists are filled during the whole reference pass and are only executed after it
      // finishes.
      List<Action> deferredActionsConditioned = new List<Action>();
      List<Action> deferredActionsUnconditioned = new List<Action>();
      ResetReferencesVisitor rrVisitor = new ResetReferencesVisitor(mAdditionalPersistencyProviders, mIssues, deferredActionsConditioned, deferredActionsUnconditioned, objectToPath);
      rrVisitor.Visit(mLibrary);

      foreach (Action deferredAction in deferredActionsConditioned)
      {
        deferredAction();
      }

      CompleteModelVisitor completeModelVisitor = new CompleteModelVisitor(mAdditionalPersistencyProviders);
      completeModelVisitor.Visit(mLibrary);

      // Runs only after CompleteModelVisitor, so these actions see the completed model.
      foreach (Action deferredAction in deferredActionsUnconditioned)
      {
        deferredAction();
      }
      SemanticSignalsVisitor semanticSignalsVisitor = new SemanticSignalsVisitor(mAdditionalPersistencyProviders);
      semanticSignalsVisitor.Visit(mLibrary);

      // Port can only have either composite signals or single signals.
      PortVisitor portVisitor = new PortVisitor(mAdditionalPersistencyProviders);
      portVisitor.Visit(mLibrary);
    }
  }
}
