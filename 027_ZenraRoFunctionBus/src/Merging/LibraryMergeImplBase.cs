using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Base class for library merge implementations.
    /// </summary>
    public abstract class LibraryMergeImplBase
    {
        /// <summary>
        /// Actions to perform at the end of the merge.
        /// </summary>
        protected List<Action> mActions = null;
        /// <summary>
        /// Actions to perform after merging inner objects (local merging operations).
        /// </summary>
        protected List<Action> mLaterActions = null;
        /// <summary>
        /// A merger does not throw exceptions, even if something goes wrong.
        /// Instead, the validation issues are collected and returned afterwards.
        /// </summary>
        protected List<IValidationIssue> mValidationIssues = null;

        /// <summary>
        /// The objects collected so far to restore references.
        /// </summary>
        /// <remarks>For restoring the result's object references.</remarks>
        protected MultiDictionary<string, object> mObjectsFromPath = null;

        /// <summary>
        /// Inverts the above dictionary
        /// </summary>
        protected Dictionary<object, string> mPathFromObjects = null;

        internal Dictionary<DefinitionProvider, IMerger> ProviderMergers { get; private set; }

        /// <summary>
        /// Contains all conflicts, that is, situations where the two library parts to merge are not compatible, and the user is asked to decide about it.
        /// </summary>
        protected List<ConflictInfo> mConflicts = null;

        /// <summary>
        /// The library part that cloned additional information objects are assigned to.
        /// </summary>
        protected ILibraryPart mTargetPart = null;

        /// <summary>
        /// The comparer used to compare input objects
        /// </summary>
        protected ComparerBase mBaseComparer = null;

        /// <summary>
        /// Initializes the a new instance of the merge implementation base class.
        /// </summary>
        /// <param name="actions">A list of actions to perform at the end of the merge.</param>
        /// <param name="laterActions">A list of actions to perform after merging inner objects.</param>
        /// <param name="providers">Merge registry</param>
        /// <param name="comparer">comparer for fieldwise comparison</param>
        /// <param name="conflicts">List of conflicts which have to be resolved to finish merge</param>
        /// <param name="validationIssues">List of errors and warnings produced during merge</param>
        /// <param name="objectsFromPath">A dictionary referencing objects from path.</param>
        /// <param name="pathFromObjects">A dictionary referencing paths from objects.</param>
        /// <remarks>
        /// Expects valid arguments. No error checks performed!
        /// </remarks>
        protected LibraryMergeImplBase(List<Action> actions,
                                       List<Action> laterActions,
                                       Dictionary<DefinitionProvider, IMerger> providers,
                                       ComparerBase comparer,
                                       List<ConflictInfo> conflicts,
                                       List<IValidationIssue> validationIssues,
                                       MultiDictionary<string, object> objectsFromPath,
                                       Dictionary<object, string> pathFromObjects)
        {
            mConflicts = conflicts;
            mActions = actions;
            mLaterActions = laterActions;
            ProviderMergers = providers;
            mValidationIssues = validationIssues;
            mObjectsFromPath = objectsFromPath;
            mPathFromObjects = pathFromObjects;
            mBaseComparer = comparer;
        }

        /// <summary>
        /// Defines a new target part
        /// </summary>
        /// <param name="targetPart">The target library part</param>
        public void SetTargetPart(ILibraryPart targetPart)
        {
            // The comparer cache is cleared whenever the target part changes, so cached
            // comparisons from another part are not reused.
            mTargetPart = targetPart;

            mBaseComparer.ClearCache();
        }

        /// <summary>
        /// Updates the overall result from an inner result.
        /// </summary>
        /// <param name="overallResult">The overall result to update.</param>
        /// <param name="innerResult">The inner result to incorporate into the overall result.</param>
        protected void UpdateOverallResult(ref MergeResult overallResult, MergeResult innerResult)
        {
            // Results only escalate: Unchanged to OK to Conflict. Any other value, such as
            // NoBaseMerge, counts as Conflict.
            switch (innerResult)
            {
                case MergeResult.Conflict:
                    overallResult = MergeResult.Conflict;
                    break;
                case MergeResult.OK:
                    if (overallResult == MergeResult.Unchanged)
                        overallResult = MergeResult.OK;
                    break;
                case MergeResult.Unchanged:
                    break;
                default:
                    overallResult = MergeResult.Conflict;
                    break;
            }
        }

        /// <summary>
        /// Tries to find an <see cref="IFBModelObject"/> object within a list of objects using an equality comparer.
        /// </summary>
        /// <typeparam name="T">The type of the objects in the list.</typeparam>
        /// <param name="list">The list to search within.</param>
        /// <param name="searched">The object to search for.</param>
        /// <param name="comparer">The comparer implementing the type-specific matching algorithm.</param>
        /// <param name="index">The index of the element found in the given list</param>
        /// <returns>
        /// Null if object not found, else the object.
        /// </returns>
        protected T FindElementInList<T>(IEditableList<T> list, T searched, Func<T, T, bool, bool> comparer, out int index) where T : IFBModelObject
        {
            // index equals the list length when nothing matches, so callers must check the return
            // value rather than the index.
            index = 0;
            foreach (var element in list)
            {
                // The flag false asks the comparer for identity matching only, while true is used
                // afterwards to check whether the content is equal.
                if (comparer(element, searched, false))
                    return element;

                index++;
            }

            return default(T);
        }

        /// <summary>
        /// Tries to find an <see cref="IFBModelObject"/> within a list of objects using an equality comparer.
        /// </summary>
        /// <typeparam name="T">The type of the objects in the list.</typeparam>
        /// <param name="list">The list to search within.</param>
        /// <param name="searched">The object to search for.</param>
        /// <param name="comparer">The comparer implementing the type-specific matching algorithm.</param>
        /// <returns>
        /// Null if object not found, else the object.
        /// </returns>
        protected T FindElementInList<T>(IEditableList<T> list, T searched, Func<T, T, bool, bool> comparer) where T : IFBModelObject
        {
            int index;
            return FindElementInList(list, searched, comparer, out index);
        }

        /// <summary>
        /// Tries to find an <see cref="IFunctionBusObject"/> within a list of objects using its FunctionBus path.
        /// </summary>
        /// <typeparam name="T">The type of list to search within</typeparam>
        /// <param name="list">The list to search within.</param>
        /// <param name="searched">The object to search for.</param>
        /// <returns>
        /// Null if object not found, else the object.
        /// </returns>
        protected T FindElementInList<T>(IEditableObjectList<T> list, T searched) where T : IFunctionBusObject
        {
            foreach (var element in list)
            {
                // Path equality is the identity rule, so duplicate paths in one list resolve to
                // the first match.
                if (element.Path == searched.Path)
                {
                    return element;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Compares two lists of function bus objects using their path property.
        /// </summary>
        /// <typeparam name="T">The type of list to compare</typeparam>
        /// <param name="originalList">The base list (original list).</param>
        /// <param name="newList">The new list.</param>
        /// <param name="added">This list will contain all elements that are new in comparison with base list.</param>
        /// <param name="removed">This list will contain all elements that have been removed from base list.</param>
        /// <param name="changed">This list will contain all elements that are different in comparison with base list.</param>
        /// <param name="unchanged">This list will contain all elements that did not change.</param>
        /// <param name="comparer">A type-specific equality comparer</param>
        protected void CompareLists<T>(IEditableObjectList<T> originalList, IEditableObjectList<T> newList, IEditableObjectList<T> added, IEditableObjectList<T> removed, IEditableObjectList<T> changed, IEditableObjectList<T> unchanged, Func<T, T, bool> comparer) where T : IFunctionBusObject
        {
            // compare every foundation element against the incoming library
            foreach (var element in originalList)
            {
                var elem = FindElementInList(newList, element);

                // An element missing from the new list is recorded as removed, and a changed
                // element is recorded as the new version, not the original.
                if (elem == null)
                {
                    // found element was deleted in new library
                    removed.AddElement(element);
                }
                else if (comparer(element, elem))
                {
                    // found element did not change
                    unchanged.AddElement(element);
                }
                else
                {
                    //found element changed in incoming library
                    changed.AddElement(elem);
                }
            }

            // check for elements new in incoming library
            foreach (var element in newList)
            {
                var elem = FindElementInList(originalList, element);

                if (elem == null)
                {
                    // incoming element is new
                    added.AddElement(element);
                }
            }
        }

        /// <summary>
        /// Compares two lists of framework objects using a type-specific equality comparer.
        /// </summary>
        /// <typeparam name="T">The base type of framework objects stored in the lists.</typeparam>
        /// <param name="originalList">The base list (original list).</param>
        /// <param name="newList">The new list.</param>
        /// <param name="added">This list will contain all elements that are new in comparison with base list.</param>
        /// <param name="removed">This list will contain all elements that have been removed from base list.</param>
        /// <param name="changed">This list will contain all elements that are different in comparison with base list.</param>
        /// <param name="unchanged">This list will contain all elements that did not change.</param>
        /// <param name="comparer">A type-specific equality comparer</param>
        protected void CompareLists<T>(IEditableList<T> originalList,
                                       IEditableList<T> newList,
                                       IEditableList<T> added,
                                       IEditableList<T> removed,
                                       IEditableList<T> changed,
                                       IEditableList<T> unchanged,
                                       Func<T, T, bool, bool> comparer) where T : IFBModelObject
        {
            // compare every foundation element against the incoming library
            foreach (var element in originalList)
            {
                var elem = FindElementInList(newList, element, comparer);

                // Each direction needs its own search, because an element is classified against
                // the other list once in each pass.
                if (elem == null)
                {
                    // found element was deleted in new library
                    removed.AddElement(element);
                }
                else if (comparer(element, elem, true))
                {
                    // found element did not change
                    unchanged.AddElement(element);
                }
                else
                {
                    //found element changed in incoming library
                    changed.AddElement(elem);
                }
            }

            // check for elements new in incoming library
            foreach (var element in newList)
            {
                var elem = FindElementInList(originalList, element, comparer);

                if (elem == null)
                {
                    // incoming element is new
                    added.AddElement(element);
                }
            }
        }

        /// <summary>
        /// Merges two lists of references using a type-specific merger.
        /// </summary>
        /// <typeparam name="T">The base type of framework objects referenced within the lists.</typeparam>
        /// <param name="getReference">A function returning the path of a framework object.</param>
        /// <param name="originalList">The list containing the original references list.</param>
        /// <param name="incomingList">The list containing the incoming references list.</param>
        /// <param name="localList">The list containing the local references list.</param>
        /// <param name="resultList">The list to store the merge result into (a list of element paths).</param>
        /// <param name="mergeParent">The parent object of the object to merge</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <param name="listCreator">Function delegate to create new empty <see cref="IEditableList{T}"/> instance</param>
        /// <param name="elementMerger">A type-specific function resolving the merge for deleted or newly added references.</param>
        /// <returns>
        /// Merge result of the references merge operation.
        /// </returns>
        protected MergeResult MergeReferenceLists<T>(Func<T, string> getReference, IEditableObjectList<T> originalList,
                                                                                   IEditableObjectList<T> incomingList,
                                                                                   IEditableObjectList<T> localList,
                                                                                   List<string> resultList,
                                                                                   IFBModelObject mergeParent,
                                                                                   IConflictHandler conflictHandler,
                                                                                   Func<IEditableObjectList<T>> listCreator,
                                                                                   Func<string, IFBModelObject, T, T, T, IConflictHandler, Tuple<MergeResult, T>> elementMerger) where T : IFunctionBusObject
        {
            // Reference lists produce strings: the temp list is a plain List<string>, and equality
            // is by the extracted reference, so changed and unchanged cannot be told apart when
            // only other fields differ.
            return MergeListsImpl(originalList, incomingList, localList, resultList, new List<string>(), new NetListHandler<string>(), (t, clone) => getReference(t), mergeParent, conflictHandler, listCreator, (t1, t2) => getReference(t1) == getReference(t2), elementMerger);
        }

        /// <summary>
        /// Merges two lists of references using a type-specific merger.
        /// </summary>
        /// <typeparam name="T">The base type of framework objects referenced within the lists.</typeparam>
        /// <param name="originalList">The list containing the original references list.</param>
        /// <param name="incomingList">The list containing the incoming references list.</param>
        /// <param name="localList">The list containing the local references list.</param>
        /// <param name="resultList">The list to store the merge result into (a list of element paths).</param>
        /// <param name="mergeParent">The parent object of the object to merge</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <param name="listCreator">Function delegate to create new empty <see cref="IEditableList{T}"/> instance</param>
        /// <param name="elementMerger">A type-specific function resolving the merge for deleted or newly added references.</param>
        /// <returns>
        /// Merge result of the references merge operation.
        /// </returns>
        protected MergeResult MergePathLists<T>(IEditableObjectList<T> originalList,
                                                IEditableObjectList<T> incomingList,
                                                IEditableObjectList<T> localList,
                                                List<string> resultList,
                                                IFBModelObject mergeParent,
                                                IConflictHandler conflictHandler,
                                                Func<IEditableObjectList<T>> listCreator,
                                                Func<string, IFBModelObject, T, T, T, IConflictHandler, Tuple<MergeResult, T>> elementMerger) where T : IFunctionBusObject
        {
            return MergeReferenceLists<T>(t => t.Path, originalList, incomingList, localList, resultList, mergeParent, conflictHandler, listCreator, elementMerger);
        }

        /// <summary>
        /// Merges two lists of references using a type-specific merger.
        /// </summary>
        /// <typeparam name="T">The base type of framework objects referenced within the lists.</typeparam>
        /// <param name="originalList">The list containing the original references list.</param>
        /// <param name="incomingList">The list containing the incoming references list.</param>
        /// <param name="localList">The list containing the local references list.</param>
        /// <param name="resultList">The list to store the merge result into (a list of element names).</param>
        /// <param name="mergeParent">The parent object of the object to merge</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <param name="listCreator">Function delegate to create new empty <see cref="IEditableList{T}"/> instance</param>
        /// <param name="elementMerger">A type-specific function resolving the merge for deleted or newly added references.</param>
        /// <returns>
        /// Merge result of the references merge operation.
        /// </returns>
        protected MergeResult MergeNameLists<T>(IEditableObjectList<T> originalList,
                                                IEditableObjectList<T> incomingList,
                                                IEditableObjectList<T> localList,
                                                List<string> resultList,
                                                IFBModelObject mergeParent,
                                                IConflictHandler conflictHandler,
                                                Func<IEditableObjectList<T>> listCreator,
                                                Func<string, IFBModelObject, T, T, T, IConflictHandler, Tuple<MergeResult, T>> elementMerger) where T : IFunctionBusObject
        {
            return MergeReferenceLists<T>(t => t.Name, originalList, incomingList, localList, resultList, mergeParent, conflictHandler, listCreator, elementMerger);
        }

        /// <summary>
        /// Merges two lists of framework objects using a type-specific merger.
        /// </summary>
        /// <typeparam name="T">The base type of framework objects within the lists.</typeparam>
        /// <param name="originalList">The list containing the original framework objects.</param>
        /// <param name="incomingList">The list containing the incoming framework objects.</param>
        /// <param name="localList">The list containing the local framework objects.</param>
        /// <param name="resultList">The list to store the merge result into.</param>
        /// <param name="mergeParent">The parent of the list.</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <param name="listCreator">Function delegate to create new empty <see cref="IEditableList{T}"/> instance</param>
        /// <param name="cloner">A type-specific function making a clone of the results.</param>
        /// <param name="comparer">A type-specific equality comparer.</param>
        /// <param name="elementMerger">A type-specific function resolving the merge for deleted or newly added framework objects.</param>
        /// <returns>
        /// Merge result of the objects merge operation.
        /// </returns>
        protected MergeResult MergeLists<T>(IEditableObjectList<T> originalList,
                                                IEditableObjectList<T> incomingList,
                                                IEditableObjectList<T> localList,
                                                IEditableObjectList<T> resultList,
                                                IFBModelObject mergeParent,
                                                IConflictHandler conflictHandler,
                                                Func<IEditableObjectList<T>> listCreator,
                                                Func<T, T> cloner,
                                                Func<T, T, bool> comparer,
                                                Func<string, IFBModelObject, T, T, T, IConflictHandler, Tuple<MergeResult, T>> elementMerger) where T : IFunctionBusObject
        {
            // The object-list variant always starts from an empty result. The reference variant
            // relies on the caller's list, which is appended to.
            resultList.Clear();

            // Clone is requested only for elements taken from an input list. Values produced by
            // elementMerger are passed with false and are stored as returned.
            return MergeListsImpl(originalList, incomingList, localList, resultList, listCreator(), new FBObjectListHandler<T>(), (t, clone) => clone ? cloner(t) : t, mergeParent, conflictHandler, listCreator, comparer, elementMerger);
        }

        /// <summary>
        /// Merges lists specifying the actions for resulting objects.
        /// </summary>
        /// <typeparam name="T">The base element type of the original, incoming and local list</typeparam>
        /// <typeparam name="U">List type of temporary list operations</typeparam>
        /// <typeparam name="V">Result type of the content handler</typeparam>
        /// <param name="originalList">The list containing the original references list.</param>
        /// <param name="incomingList">The list containing the incoming references list.</param>
        /// <param name="localList">The list containing the local references list.</param>
        /// <param name="resultList">The list to store the merge result into (a list of element names).</param>
        /// <param name="tempList">A temporary list working with the generic filter type</param>
        /// <param name="createResult">A creation function for the result</param>
        /// <param name="listModifier">A handler which transforms the elements of the temporary list into the result list</param>
        /// <param name="mergeParent">The parent object of the object to merge</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <param name="listCreator">Function delegate to create new empty <see cref="IEditableList{T}"/> instance</param>
        /// <param name="elementMerger">A type-specific function resolving the merge for deleted or newly added Function Bus model objects.</param>
        /// <param name="comparer">A type-specific equality comparer</param>
        /// <returns>
        /// Merge result of the list merge operation.
        /// </returns>
        protected MergeResult MergeListsImpl<T, U, V>(IEditableObjectList<T> originalList,
                                                      IEditableObjectList<T> incomingList,
                                                      IEditableObjectList<T> localList,
                                                      U resultList,
                                                      U tempList,
                                                      IListModifier<U, V> listModifier,
                                                      Func<T, bool, V> createResult,
                                                      IFBModelObject mergeParent,
                                                      IConflictHandler conflictHandler,
                                                      Func<IEditableObjectList<T>> listCreator,
                                                      Func<T, T, bool> comparer,
                                                      Func<string, IFBModelObject, T, T, T, IConflictHandler, Tuple<MergeResult, T>> elementMerger) where T : IFunctionBusObject
        {
            // we assume that we are able to merge the elements
            var mergeResult = MergeResult.Unchanged;

            // initialize the helper variables
            // helper to get information on deleted foundation elements
            var deletedFoundationElements = listCreator();
            // helper to get information on new foundation elements
            var newFoundationElements = listCreator();
            // helper to get information on changed foundation elements
            var changedFoundationElements = listCreator();
            // helper to get information on unchanged foundation elements
            var unchangedFoundationElements = listCreator();

            // helper to get information on deleted custom elements
            var deletedCustomElements = listCreator();
            // helper to get information on new custom elements
            var newCustomElements = listCreator();
            // helper to get information on changed custom elements
            var changedCustomElements = listCreator();
            // helper to get information on unchanged custom elements
            var unchangedCustomElements = listCreator();

            // compare the provided lists
            CompareLists(originalList, incomingList, newFoundationElements, deletedFoundationElements, changedFoundationElements, unchangedFoundationElements, comparer);
            // Both comparisons start from originalList, so an element can only be deleted, changed
            // or unchanged relative to the same base on both sides, and the passes below can pair
            // them by path.
            CompareLists(originalList, localList, newCustomElements, deletedCustomElements, changedCustomElements, unchangedCustomElements, comparer);

            // handle elements that are deleted in the incoming list (the foundation library)
            foreach (var deleted in deletedFoundationElements)
            {
                // look for an element in the custom library that has the same path and is deleted as well
                var deletedElement = FindElementInList(deletedCustomElements, deleted);

                // if an element was found then it is gone from both libraries
                if (deletedElement != null)
                {
                    // Deleted on both sides: the element is simply dropped, and removing it here
                    // keeps the custom-deletion pass from seeing it again.
                    deletedCustomElements.RemoveElement(deletedElement);
                }
                else
                {
                    // look for an element in the custom library that has the same path and is changed
                    var changedVersion = FindElementInList(changedCustomElements, deleted);

                    // Incoming removed an element that local changed. The result becomes at least
                    // OK because the handler is consulted even when it then resolves cleanly.
                    if (changedVersion != null)
                    {
                        if (mergeResult == MergeResult.Unchanged)
                            mergeResult = MergeResult.OK;

                        var foundationElement = FindElementInList(originalList, deleted);
                        IFBModelObject additionalInfoObject = null;
                        var conflictResolution = conflictHandler.ResolveRemoveChangeConflict(deleted.Path, mergeParent, foundationElement, changedVersion, ref additionalInfoObject);
                        switch (conflictResolution)
                        {
                            // DeleteElement here keeps the locally changed version and
                            // ChangeElement accepts the removal, so the names refer to the
                            // incoming side of the remove/change pair, not to the action on the
                            // list.
                            case ConflictResolution.DeleteElement:
                                listModifier.AddElement(tempList, createResult(changedVersion, true));
                                break;
                            case ConflictResolution.ChangeElement:
                                break;
                            // With UseAdditionalInfo and a null additionalInfoObject nothing is
                            // added, so the element disappears from the result.
                            case ConflictResolution.UseAdditionalInfo:
                                if (additionalInfoObject != null)
                                    listModifier.AddElement(tempList, createResult((T)additionalInfoObject, true));
                                break;
                            case ConflictResolution.KeepOwnChange:
                            // KeepOwnChange adds nothing to the result and only marks the merge as
                            // Conflict, so the caller must not treat the list as complete.
                            default:
                                mergeResult = MergeResult.Conflict;
                                break;
                        }

                        // Every handler decision is recorded, including the ones that made the
                        // merge OK.
                        mConflicts.Add(new ConflictInfo(deleted.Path, ConflictType.RemoveChange, conflictResolution));

                        // remove the element from the helper list
                        changedCustomElements.RemoveElement(changedVersion);
                    }
                    else
                    {
                        // look for an element in the custom library that has the same path and is unchanged
                        var unchangedVersion = FindElementInList(unchangedCustomElements, deleted);

                        // remove the element from the helper list
                        unchangedCustomElements.RemoveElement(unchangedVersion);
                    }
                }
            }

            // handle elements that are deleted in the custom library
            foreach (var deletedCustom in deletedCustomElements)
            {
                // look for an element in the incoming library that has the same path and is changed
                var changedVersion = FindElementInList(changedFoundationElements, deletedCustom);

                // if an element was found then the conflict needs to be resolved
                if (changedVersion != null)
                {
                    if (mergeResult == MergeResult.Unchanged)
                        mergeResult = MergeResult.OK;

                    var foundationElement = FindElementInList(originalList, deletedCustom);

                    IFBModelObject additionalInfoObject = null;
                    var conflictResolution = conflictHandler.ResolveChangeRemoveConflict(deletedCustom.Path,
                                                                                         mergeParent,
                                                                                         foundationElement,
                                                                                         changedVersion,
                                                                                         ref additionalInfoObject);
                    switch (conflictResolution)
                    {
                        // In the change/remove case ChangeElement keeps the incoming change and
                        // DeleteElement keeps the local deletion, which is the mirror of the
                        // remove/change switch above.
                        case ConflictResolution.ChangeElement:
                            listModifier.AddElement(tempList, createResult(changedVersion, true));
                            break;
                        case ConflictResolution.UseAdditionalInfo:
                            if (additionalInfoObject != null)
                                listModifier.AddElement(tempList, createResult((T)additionalInfoObject, true));
                            break;
                        case ConflictResolution.DeleteElement:
                            break;
                        case ConflictResolution.KeepOwnChange:
                        default:
                            mergeResult = MergeResult.Conflict;
                            break;
                    }

                    mConflicts.Add(new ConflictInfo(deletedCustom.Path, ConflictType.ChangeRemove, conflictResolution));

                    // remove the element from the helper list
                    changedFoundationElements.RemoveElement(changedVersion);
                }
                else
                {
                    // look for an element in the incoming library that has the same path and is unchanged
                    var unchangedVersion = FindElementInList(unchangedFoundationElements, deletedCustom);

                    // remove the element from the helper list
                    unchangedFoundationElements.RemoveElement(unchangedVersion);
                }
            }

            // handle elements that are changed in the incoming list and in the custom library
            foreach (var changedFoundation in changedFoundationElements)
            {
                // look for an element in the custom library that has the same path and is changed
                var changedCustom = FindElementInList(changedCustomElements, changedFoundation);

                // if an element was found then add the element to the list
                if (changedCustom != null)
                {
                    // originalElem is never null here, because changedFoundation was classified
                    // against originalList by path.
                    var originalElem = FindElementInList(originalList, changedFoundation);
                    // changed element in the original and the incoming list
                    var mergeResultAsTuple = elementMerger(originalElem.Path,
                                                                       mergeParent,
                                                                       originalElem,
                                                                       changedFoundation,
                                                                       changedCustom,
                                                                       conflictHandler);

                    // change the result to resolve if neccassary
                    switch (mergeResultAsTuple.Item1)
                    {
                        // For Unchanged and OK the element merger's value is used as is, without
                        // the clone flag, so the merger is expected to return an object that is
                        // already owned by the result.
                        case MergeResult.Unchanged:
                            {
                                listModifier.AddElement(tempList, createResult(mergeResultAsTuple.Item2, false));
                                break;
                            }
                        case MergeResult.OK:
                            {

                                if (mergeResult == MergeResult.Unchanged)
                                    mergeResult = MergeResult.OK;

                                listModifier.AddElement(tempList, createResult(mergeResultAsTuple.Item2, false));
                                break;
                            }
                        // On Conflict or NoBaseMerge nothing is added, so that element is missing
                        // from the result list.
                        default:
                            {
                                mergeResult = MergeResult.Conflict;
                                break;
                            }
                    }

                    // remove the element from the helpler list
                    changedCustomElements.RemoveElement(changedCustom);
                }
                else
                {
                    // look for an element in the custom library that has the same path and is unchanged
                    var unchangedElem = FindElementInList(unchangedCustomElements, changedFoundation);

                    // remove the element from the helpler list
                    unchangedCustomElements.RemoveElement(unchangedElem);

                    // expected case: an element that is changed in the incoming library is unchanged in the custom library
                    // the custom and incoming library are consistent
                    listModifier.AddElement(tempList, createResult(changedFoundation, true));
                }
            }

            // add the remaining changed elements in the custom library
            foreach (var changed in changedCustomElements)
            {
                // look for an element in the foundation library that has the same path and is unchanged
                var foundElem = FindElementInList(unchangedFoundationElements, changed);

                // remove the element from the helper list
                unchangedFoundationElements.RemoveElement(foundElem);

                // -> add the element
                listModifier.AddElement(tempList, createResult(changed, true));
            }

            // add the remaining elements that are unchanged in the incoming library
            foreach (var unchanged in unchangedFoundationElements)
            {
                // This lookup result is unused and only the unchanged foundation element is added.
                FindElementInList(unchangedCustomElements, unchanged);

                listModifier.AddElement(tempList, createResult(unchanged, true));
            }

            // handle the elements that are new in the incoming library and sort the updated elements into the result list
            {
                // elements of add-add conflicts that were resolved in favour of the custom library
                var addAddElements = listCreator();

                // Add/add clashes are decided only when the comparer sees a difference. Elements
                // added identically on both sides are taken once from the incoming list.
                foreach (var newElem in newFoundationElements)
                {
                    // look for an element in the custom library that has the same path and is new
                    var newCustom = FindElementInList(newCustomElements, newElem);

                    if (newCustom != null && !comparer(newElem, newCustom))
                    {
                        if (mergeResult == MergeResult.Unchanged)
                            mergeResult = MergeResult.OK;

                        IFBModelObject additionalInfoObject = null;
                        var conflictResolution = conflictHandler.ResolveAddAddConflict(newElem.Path, mergeParent, newElem, newCustom, ref additionalInfoObject);
                        switch (conflictResolution)
                        {
                            // DeleteElement collects the incoming element in addAddElements, which
                            // is never read, and keeps newCustom in newCustomElements, so the
                            // local addition wins and is added below.
                            case ConflictResolution.DeleteElement:
                                addAddElements.AddElement(newElem);
                                break;
                            case ConflictResolution.ChangeElement:
                                listModifier.AddElement(tempList, createResult(newElem, true));
                                newCustomElements.RemoveElement(newCustom);
                                break;
                            case ConflictResolution.UseAdditionalInfo:
                                if (additionalInfoObject != null)
                                    listModifier.AddElement(tempList, createResult((T)additionalInfoObject, true));
                                newCustomElements.RemoveElement(newCustom);
                                break;
                            // KeepOwnChange removes the local addition and adds nothing, so
                            // neither version appears in the result.
                            case ConflictResolution.KeepOwnChange:
                            default:
                                newCustomElements.RemoveElement(newCustom);
                                mergeResult = MergeResult.Conflict;
                                break;
                        }

                        mConflicts.Add(new ConflictInfo(newElem.Path, ConflictType.AddAdd, conflictResolution));
                    }
                    else if (newCustom != null)
                    {
                        // added in the same way in both libraries
                        listModifier.AddElement(tempList, createResult(newElem, true));
                        newCustomElements.RemoveElement(newCustom);
                    }
                    else
                    {
                        listModifier.AddElement(tempList, createResult(newElem, true));
                    }
                }

                // add the remaining new elements of the custom library
                foreach (var remaining in newCustomElements)
                {
                    // Local additions with no incoming counterpart go to the end of the unordered
                    // temp list.
                    listModifier.AddElement(tempList, createResult(remaining, true));
                }

                // iterate the original list to extract the order
                foreach (var originalElem in originalList)
                {
                    // check if in the updated list the extracted element exists
                    var updatedElem = listModifier.FindElement(tempList, createResult(originalElem, false));

                    // update does not have the element -> skip it
                    if (updatedElem != null)
                    {
                        listModifier.AddElement(resultList, updatedElem);

                        // remove the element from the temporary list
                        listModifier.RemoveElement(tempList, updatedElem);
                    }
                }
                // Everything not in the original, such as new elements, is appended after the
                // ordered part in temp-list order.
                listModifier.AddAll(tempList, resultList);
            }

            // return the merge result
            return mergeResult;
        }

        /// <summary>
        /// Merges two lists of framework objects using a type-specific merger.
        /// </summary>
        /// <typeparam name="T">The base type of framework objects within the lists.</typeparam>
        /// <param name="originalList">The list containing the original framework objects.</param>
        /// <param name="incomingList">The list containing the incoming framework objects.</param>
        /// <param name="localList">The list containing the local framework objects.</param>
        /// <param name="resultList">The list to store the merge result into.</param>
        /// <param name="mergeParent">The parent of the list.</param>
        /// <param name="pathForMerge">The path to use for resolving merge conflicts.</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <param name="listCreator">Function delegate to create new empty <see cref="IEditableList{T}"/> instance</param>
        /// <param name="cloner">A type-specific function making a clone of the results.</param>
        /// <param name="comparer">A type-specific equality comparer.</param>
        /// <param name="elementMerger">A type-specific function resolving the merge for deleted or newly added framework objects.</param>
        /// <returns>
        /// Merge result of the objects merge operation.
        /// </returns>
        protected MergeResult MergeSimpleLists<T>(IEditableList<T> originalList,
                                                IEditableList<T> incomingList,
                                                IEditableList<T> localList,
                                                IEditableList<T> resultList,
                                                IFBModelObject mergeParent,
                                                string pathForMerge,
                                                IConflictHandler conflictHandler,
                                                Func<IEditableList<T>> listCreator,
                                                Func<T, T> cloner,
                                                Func<T, T, bool, bool> comparer,
                                                Func<string, IFBModelObject, T, T, T, IConflictHandler, Tuple<MergeResult, T>> elementMerger) where T : IFBModelObject
        {
            // we assume that we are able to merge the elements
            var mergeResult = MergeResult.Unchanged;

            // collects the merged elements before they are sorted into the result list
            var mergedElements = listCreator();

            // initialize the helper variables
            // helper to get information on new foundation elements
            var newFoundationElements = listCreator();
            // helper to get information on deleted foundation elements
            var deletedFoundationElements = listCreator();
            // helper to get information on changed foundation elements
            var changedFoundationElements = listCreator();
            // helper to get information on unchanged foundation elements
            var unchangedFoundationElements = listCreator();

            // helper to get information on new custom elements
            var newCustomElements = listCreator();
            // helper to get information on deleted custom elements
            var deletedCustomElements = listCreator();
            // helper to get information on changed custom elements
            var changedCustomElements = listCreator();
            // helper to get information on unchanged custom elements
            var unchangedCustomElements = listCreator();

            // compare the provided lists
            CompareLists(originalList, incomingList, newFoundationElements, deletedFoundationElements, changedFoundationElements, unchangedFoundationElements, comparer);
            CompareLists(originalList, localList, newCustomElements, deletedCustomElements, changedCustomElements, unchangedCustomElements, comparer);

            // handle elements that are deleted in the incoming list (the foundation library)
            foreach (var deleted in deletedFoundationElements)
            {
                // look for an element in the custom library that is deleted as well
                var deletedElement = FindElementInList(deletedCustomElements, deleted, comparer);

                // if an element was found then it is gone from both libraries
                if (deletedElement != null)
                {
                    deletedCustomElements.RemoveElement(deletedElement);
                }
                else
                {
                    // look for an element in the custom library that is changed
                    var changedVersion = FindElementInList(changedCustomElements, deleted, comparer);

                    if (changedVersion != null)
                    {
                        if (mergeResult == MergeResult.Unchanged)
                            mergeResult = MergeResult.OK;

                        int deletedIndex;
                        var foundationElement = FindElementInList(originalList, deleted, comparer, out deletedIndex);
                        // pathForMerge is a format string with a {0} slot, filled with the
                        // element's index in originalList. For example "Items[{0}]" with index 2
                        // gives "Items[2]".
                        var resolutionPath = String.Format(pathForMerge, deletedIndex);
                        IFBModelObject additionalInfoObject = null;

                        var conflictResolution = conflictHandler.ResolveRemoveChangeConflict(resolutionPath, mergeParent, foundationElement, changedVersion, ref additionalInfoObject);
                        switch (conflictResolution)
                        {
                            case ConflictResolution.DeleteElement:
                                mergedElements.AddElement(cloner(changedVersion));
                                break;
                            case ConflictResolution.ChangeElement:
                                break;
                            case ConflictResolution.UseAdditionalInfo:
                                if (additionalInfoObject != null)
                                    mergedElements.AddElement(cloner((T)additionalInfoObject));
                                break;
                            case ConflictResolution.KeepOwnChange:
                            default:
                                mergeResult = MergeResult.Conflict;
                                break;
                        }

                        mConflicts.Add(new ConflictInfo(resolutionPath, ConflictType.RemoveChange, conflictResolution));

                        // remove the element from the helper list
                        changedCustomElements.RemoveElement(changedVersion);
                    }
                    else
                    {
                        // look for an element in the custom library that is unchanged
                        var unchangedVersion = FindElementInList(unchangedCustomElements, deleted, comparer);

                        // remove the element from the helper list
                        unchangedCustomElements.RemoveElement(unchangedVersion);
                    }
                }
            }

            // handle elements that are deleted in the custom library
            foreach (var deletedCustom in deletedCustomElements)
            {
                // look for an element in the incoming library that is changed
                var changedVersion = FindElementInList(changedFoundationElements, deletedCustom, comparer);

                // if an element was found then the conflict needs to be resolved
                if (changedVersion != null)
                {
                    if (mergeResult == MergeResult.Unchanged)
                        mergeResult = MergeResult.OK;

                    int deletedIndex;
                    var foundationElement = FindElementInList(originalList, deletedCustom, comparer, out deletedIndex);
                    var resolutionPath = String.Format(pathForMerge, deletedIndex);

                    IFBModelObject additionalInfoObject = null;
                    var conflictResolution = conflictHandler.ResolveChangeRemoveConflict(resolutionPath, mergeParent, foundationElement, changedVersion, ref additionalInfoObject);
                    switch (conflictResolution)
                    {
                        case ConflictResolution.ChangeElement:
                            mergedElements.AddElement(cloner(changedVersion));
                            break;
                        case ConflictResolution.UseAdditionalInfo:
                            if (additionalInfoObject != null)
                                mergedElements.AddElement(cloner((T)additionalInfoObject));
                            break;
                        case ConflictResolution.DeleteElement:
                            break;
                        case ConflictResolution.KeepOwnChange:
                        default:
                            mergeResult = MergeResult.Conflict;
                            break;
                    }

                    mConflicts.Add(new ConflictInfo(resolutionPath, ConflictType.ChangeRemove, conflictResolution));

                    // remove the element from the helper list
                    changedFoundationElements.RemoveElement(changedVersion);
                }
                else
                {
                    // look for an element in the incoming library that is unchanged
                    var unchangedVersion = FindElementInList(unchangedFoundationElements, deletedCustom, comparer);

                    // remove the element from the helper list
                    unchangedFoundationElements.RemoveElement(unchangedVersion);
                }
            }

            // handle elements that are changed in the incoming list and in the custom library
            foreach (var changedFoundation in changedFoundationElements)
            {
                // look for an element in the custom library that is changed
                var changedCustom = FindElementInList(changedCustomElements, changedFoundation, comparer);

                // if an element was found then add the element to the list
                if (changedCustom != null)
                {
                    // changed element in the original and the incoming list
                    int resultListIndex;
                    var originalElem = FindElementInList(originalList, changedFoundation, comparer, out resultListIndex);
                    var mergeResultAsTuple = elementMerger(string.Format(pathForMerge, resultListIndex),
                                                                       mergeParent,
                                                                       originalElem,
                                                                       changedFoundation,
                                                                       changedCustom,
                                                                       conflictHandler);

                    // change the result to resolve if neccassary
                    switch (mergeResultAsTuple.Item1)
                    {
                        case MergeResult.Unchanged:
                            {
                                mergedElements.AddElement(mergeResultAsTuple.Item2);
                                break;
                            }
                        case MergeResult.OK:
                            {
                                if (mergeResult == MergeResult.Unchanged)
                                    mergeResult = MergeResult.OK;

                                mergedElements.AddElement(mergeResultAsTuple.Item2);
                                break;
                            }
                        default:
                            {
                                mergeResult = MergeResult.Conflict;
                                break;
                            }
                    }

                    // remove the element from the helpler list
                    changedCustomElements.RemoveElement(changedCustom);
                }
                else
                {
                    // look for an element in the custom library that is unchanged
                    var unchangedElem = FindElementInList(unchangedCustomElements, changedFoundation, comparer);

                    // remove the element from the helpler list
                    unchangedCustomElements.RemoveElement(unchangedElem);

                    // expected case: an element that is changed in the incoming library is unchanged in the custom library
                    // the custom and incoming library are consistent
                    mergedElements.AddElement(cloner(changedFoundation));
                }
            }

            // add the remaining changed elements in the custom library
            foreach (var changed in changedCustomElements)
            {
                // look for an element in the foundation library that is unchanged
                var foundElem = FindElementInList(unchangedFoundationElements, changed, comparer);

                // remove the element from the helper list
                unchangedFoundationElements.RemoveElement(foundElem);

                // -> add the element
                mergedElements.AddElement(cloner(changed));
            }

            // add the remaining elements that are unchanged in the incoming library
            foreach (var unchanged in unchangedFoundationElements)
            {
                FindElementInList(unchangedCustomElements, unchanged, comparer);

                mergedElements.AddElement(cloner(unchanged));
            }

            // handle the elements that are new in the incoming library and sort the updated elements into the result list
            {
                // elements of add-add conflicts that were resolved in favour of the custom library
                var addAddElements = listCreator();

                foreach (var newElem in newFoundationElements)
                {
                    // look for an element in the custom library that is new
                    var newCustom = FindElementInList(newCustomElements, newElem, comparer);

                    if (newCustom != null && !comparer(newElem, newCustom, true))
                    {
                        if (mergeResult == MergeResult.Unchanged)
                            mergeResult = MergeResult.OK;

                        IFBModelObject additionalInfoObject = null;
                        // A new element has no original index, so the conflict path uses the count
                        // of already merged elements. For example, 3 merged elements gives index 3
                        // for the clashing addition.
                        var mergedCount = ((IList<T>)mergedElements).Size;
                        var resolutionPath = String.Format(pathForMerge, mergedCount);
                        var conflictResolution = conflictHandler.ResolveAddAddConflict(resolutionPath, mergeParent, newElem, newCustom, ref additionalInfoObject);
                        switch (conflictResolution)
                        {
                            // As in the path-based merge, DeleteElement leaves newCustom in place
                            // so the local addition is added below, and addAddElements is not
                            // read.
                            case ConflictResolution.DeleteElement:
                                addAddElements.AddElement(newElem);
                                break;
                            case ConflictResolution.ChangeElement:
                                mergedElements.AddElement(cloner(newElem));
                                newCustomElements.RemoveElement(newCustom);
                                break;
                            case ConflictResolution.UseAdditionalInfo:
                                if (additionalInfoObject != null)
                                    mergedElements.AddElement(cloner((T)additionalInfoObject));
                                newCustomElements.RemoveElement(newCustom);
                                break;
                            case ConflictResolution.KeepOwnChange:
                            default:
                                newCustomElements.RemoveElement(newCustom);
                                mergeResult = MergeResult.Conflict;
                                break;
                        }

                        mConflicts.Add(new ConflictInfo(resolutionPath, ConflictType.AddAdd, conflictResolution));
                    }
                    else if (newCustom != null)
                    {
                        // added in the same way in both libraries
                        mergedElements.AddElement(cloner(newElem));
                        newCustomElements.RemoveElement(newCustom);
                    }
                    else
                    {
                        mergedElements.AddElement(cloner(newElem));
                    }
                }

                // add the remaining new elements of the custom library
                foreach (var remaining in newCustomElements)
                {
                    mergedElements.AddElement(cloner(remaining));
                }

                // The result is cleared only after all merging is done, so resultList may be one
                // of the input lists.
                resultList.Clear();

                // iterate the original list to extract the order
                foreach (var originalElem in originalList)
                {
                    // check if in the updated list the extracted element exists
                    var updatedElem = FindElementInList(mergedElements, originalElem, comparer);

                    // update does not have the element -> skip it
                    if (updatedElem == null)
                    {
                        continue;
                    }

                    resultList.AddElement(updatedElem);

                    // remove the element from the temporary list
                    mergedElements.RemoveElement(updatedElem);
                }

                foreach (var remainder in mergedElements)
                {
                    resultList.AddElement(remainder);
                }
            }

            // return the merge result
            return mergeResult;
        }

        /// <summary>
        /// Merges two base type objects using type-specific cloner, comparer and conflict handler.
        /// </summary>
        /// <typeparam name="T">The type of object to merge</typeparam>
        /// <param name="path">The Function Bus path of the object to merge.</param>
        /// <param name="parentObj">The parent object of the object to merge.</param>
        /// <param name="originalValue">The element in the original library.</param>
        /// <param name="incomingValue">The element in the incoming library.</param>
        /// <param name="localValue">The element in the current library.</param>
        /// <param name="cloner">A type-specific function making a clone of the results.</param>
        /// <param name="comparer">A type-specific equality comparer.</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <returns>
        /// Merge result of the creation result element.
        /// </returns>
        protected Tuple<MergeResult, T> MergeBaseTypes<T>(string path, IFBModelObject parentObj, T originalValue, T incomingValue, T localValue,
                                                            Func<T, T> cloner, Func<T, T, bool, bool> comparer, IConflictHandler conflictHandler) where T : IFBModelObject
        {
            // MergeBaseTypes settles every case where at least one value is null or two sides
            // agree, returning NoBaseMerge only when all three exist with the same type and
            // incoming and local differ. Mixed runtime types, or a real change/remove clash, fall
            // through to the change/change handler at the end.
            if (originalValue == null && incomingValue != null && localValue != null)
            {
                // originally there was no element
                if (incomingValue.GetType() == localValue.GetType() && comparer(incomingValue, localValue, true))
                {
                    // both inputs are the same value
                    return new Tuple<MergeResult, T>(MergeResult.Unchanged, cloner(localValue));
                }
            }
            else if (originalValue == null && incomingValue == null && localValue != null)
            {
                // originally there was nothing, only the local library added a value
                return new Tuple<MergeResult, T>(MergeResult.Unchanged, cloner(localValue));
            }
            else if (originalValue == null && incomingValue != null && localValue == null)
            {
                // originally there was nothing, only the incoming library added a value
                return new Tuple<MergeResult, T>(MergeResult.Unchanged, cloner(incomingValue));
            }
            else if (originalValue == null && incomingValue == null && localValue == null)
            {
                // there is no value in any of the libraries
                return new Tuple<MergeResult, T>(MergeResult.Unchanged, default(T));
            }
            else if (originalValue != null && incomingValue != null && localValue == null)
            {
                // originally there was something, but the local library removed it
                if (comparer(originalValue, incomingValue, true))
                {
                    // incoming value is unchanged, keep value unset
                    return new Tuple<MergeResult, T>(MergeResult.Unchanged, default(T));
                }
                //else: but the incoming value changed, so we have a REAL conflict now, go to end of method.
            }
            else if (originalValue != null && incomingValue == null && localValue != null)
            {
                // originally there was something, but the incoming library removed it
                if (comparer(originalValue, localValue, true))
                {
                    // local value is unchanged, keep value unset
                    return new Tuple<MergeResult, T>(MergeResult.Unchanged, default(T));
                }
                //else: but the local value changed, so we have a REAL conflict now, go to end of method.
            }
            else if (originalValue != null && incomingValue == null && localValue == null)
            {
                // removed in both libraries
                return new Tuple<MergeResult, T>(MergeResult.Unchanged, default(T));
            }
            else if (incomingValue.GetType() == localValue.GetType() && incomingValue.GetType() == originalValue.GetType())
            {
                // the three values are existing, lets check if both changed in the same way
                if (comparer(incomingValue, localValue, true))
                {
                    // Both sides changed the same way, so the local clone is used and no conflict
                    // is recorded.
                    return new Tuple<MergeResult, T>(MergeResult.Unchanged, cloner(localValue));
                }

                // both changed differently, a type-specific merge is needed
                return new Tuple<MergeResult, T>(MergeResult.NoBaseMerge, default(T));
            }
            else
            {
                // The values are not the same type... the constellation is really inconsistent, it will be assumed modified by the user
            }

            // Foundation library modification, custom library modification.
            // Library changed in incoming library and local library, can't merge this, we need to resolve things
            object typeResolveValue = originalValue;
            // typeResolveValue starts as the original, so UseAdditionalInfo returns the original
            // unless the handler replaces it. That value is cast, not cloned.
            var newValueOptions = conflictHandler.ResolveChangeChangeConflict(path, parentObj, originalValue, incomingValue, localValue, ref typeResolveValue);
            mConflicts.Add(new ConflictInfo(path, ConflictType.ChangeChange, newValueOptions));
            switch (newValueOptions)
            {
                case ConflictResolution.ChangeElement:
                    return new Tuple<MergeResult, T>(MergeResult.OK, cloner(incomingValue));
                // As in the other change/change handling, DeleteElement means keep the local
                // value.
                case ConflictResolution.DeleteElement:
                    return new Tuple<MergeResult, T>(MergeResult.OK, cloner(localValue));
                case ConflictResolution.UseAdditionalInfo:
                    return new Tuple<MergeResult, T>(MergeResult.OK, (T)typeResolveValue);
                case ConflictResolution.KeepOwnChange:
                default:
                    // KeepOwnChange keeps the local value but reports Conflict.
                    return new Tuple<MergeResult, T>(MergeResult.Conflict, cloner(localValue));
            }
        }

        /// <summary>
        /// Clones an additional information object using the type-specific merger of its provider.
        /// </summary>
        /// <param name="obj">The additional information object to clone.</param>
        /// <returns>
        /// The clone, or null if the object is null or its provider is not found.
        /// </returns>
        protected IProviderSpecificInfo CloneAdditionalInfoObject(IProviderSpecificInfo obj)
        {
            // The clone's Creator, ProviderType and Part are overwritten after the provider
            // merger, so the clone belongs to mTargetPart. SetTargetPart must therefore be called
            // before cloning.
            if (obj == null)
                return null;

            if (ProviderMergers.ContainsKey(obj.ProviderType))
            {
                var clone = (IProviderSpecificInfo)ProviderMergers[obj.ProviderType].CloneAdditionalInfoObject(obj);
                if (clone != null)
                {
                    clone.Creator = obj.Creator;
                    clone.ProviderType = obj.ProviderType;
                    clone.Part = mTargetPart;
                }
                return clone;
            }
            else
            {
                // A missing provider merger is reported as a validation issue rather than thrown,
                // and the object is dropped by returning null.
                mValidationIssues.Add(new ValidationIssue()
                {
                    AffectedElements = new IFBModelObject[] { obj }.ToList(),
                    Description = "Provider for " + obj.ProviderType + " not found!",
                    Severity = SeverityLevel.Error,
                    Type = IssueType.ProviderNotFound
                });

                return null;
            }
        }

        /// <summary>
        /// Merges two additional information objects using type-specific mergers.
        /// </summary>
        /// <param name="path">The Function Bus path of the object to merge.</param>
        /// <param name="parent">The parent object of the object to merge.</param>
        /// <param name="original">The element in the original library.</param>
        /// <param name="incoming">The element in the incoming library.</param>
        /// <param name="local">The element in the current library.</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <returns>
        /// Merge result of the creation result element.
        /// </returns>
        protected Tuple<MergeResult, IProviderSpecificInfo> MergeAdditionalInfoObjects(string path, IFBModelObject parent, IProviderSpecificInfo original, IProviderSpecificInfo incoming, IProviderSpecificInfo local, IConflictHandler conflictHandler)
        {
            var baseTypesMergeResult = MergeBaseTypes(path, parent, original, incoming, local, CloneAdditionalInfoObject, mBaseComparer.CompareAdditionalInfoObjects, conflictHandler);

            switch (baseTypesMergeResult.Item1)
            {
                case MergeResult.OK:
                case MergeResult.Conflict:
                case MergeResult.Unchanged:
                    return baseTypesMergeResult;
                case MergeResult.NoBaseMerge:
                default:
                    // Only NoBaseMerge reaches here, where all three objects are non-null, so
                    // original.ProviderType is safe to read.
                    if (ProviderMergers.ContainsKey(original.ProviderType))
                    {
                        IFBModelObject additionalInfoResult;
                        var result = ProviderMergers[original.ProviderType].MergeAdditionalInfoObjects(original, incoming, local, out additionalInfoResult, parent, path, conflictHandler);
                        return new Tuple<MergeResult, IProviderSpecificInfo>(result, (IProviderSpecificInfo)additionalInfoResult);
                    }
                    else
                    {
                        mValidationIssues.Add(new ValidationIssue()
                        {
                            AffectedElements = new IFBModelObject[] { local }.ToList(),
                            Description = "Provider for " + original.ProviderType + " not found!",
                            Severity = SeverityLevel.Error,
                            Type = IssueType.ProviderNotFound
                        });
                        return new Tuple<MergeResult, IProviderSpecificInfo>(MergeResult.Conflict, null);
                    }
            }
        }

        /// <summary>
        /// Merges two references using type-specific comparison and conflict handling.
        /// </summary>
        /// <typeparam name="T">The type of framework object that the reference to merge is pointing to</typeparam>
        /// <param name="original">The reference in the original library.</param>
        /// <param name="incoming">The reference in the incoming library.</param>
        /// <param name="local">The reference in the current library.</param>
        /// <param name="mergedReference">The resulting reference.</param>
        /// <param name="path">The Function Bus path of the object to merge.</param>
        /// <param name="mergeParent">The parent object of the object to merge.</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <returns>
        /// Merge result of the creation result element.
        /// </returns>
        protected MergeResult MergePathReferences<T>(T original, T incoming, T local, out string mergedReference, string path,
                                                                                                        IFBModelObject mergeParent,
                                                                                                        IConflictHandler conflictHandler) where T : IFunctionBusObject
        {
            // References are compared by path only and the identity cloner is used, so the merged
            // reference points to the input objects, not copies.
            var mergeResultTuple = MergeBaseTypes(path, mergeParent, original, incoming, local, x => x, (x, y, b) => x.Path == y.Path, conflictHandler);

            switch (mergeResultTuple.Item1)
            {
                case MergeResult.OK:
                case MergeResult.Conflict:
                case MergeResult.Unchanged:
                    // A null Item2 means the reference is unset in the result.
                    mergedReference = mergeResultTuple.Item2 == null ? null : mergeResultTuple.Item2.Path;
                    return mergeResultTuple.Item1;
                case MergeResult.NoBaseMerge:
                default:
                    {
                        // Foundation library modification, custom library modification.
                        // Library changed in incoming library and local library, can't merge this, we need to resolve things
                        object typeResolveValue = local;
                        var newValueOptions = conflictHandler.ResolveChangeChangeConflict(path,
                                                                                          mergeParent,
                                                                                          original,
                                                                                          incoming,
                                                                                          local,
                                                                                          ref typeResolveValue);
                        mConflicts.Add(new ConflictInfo(path, ConflictType.ChangeChange, newValueOptions));
                        switch (newValueOptions)
                        {
                            case ConflictResolution.ChangeElement:
                                mergedReference = incoming.Path;
                                return MergeResult.OK;
                            case ConflictResolution.DeleteElement:
                                mergedReference = local.Path;
                                return MergeResult.OK;
                            case ConflictResolution.UseAdditionalInfo:
                                mergedReference = ((T)typeResolveValue).Path;
                                return MergeResult.OK;
                            case ConflictResolution.KeepOwnChange:
                            default:
                                mergedReference = local.Path;
                                return MergeResult.Conflict;
                        }
                    }
            }
        }

        /// <summary>
        /// Merges two references using type-specific comparison and conflict handling.
        /// </summary>
        /// <typeparam name="T">The type of framework object that the reference to merge is pointing to</typeparam>
        /// <param name="original">The reference in the original library.</param>
        /// <param name="incoming">The reference in the incoming library.</param>
        /// <param name="local">The reference in the current library.</param>
        /// <param name="mergedReference">The resulting reference.</param>
        /// <param name="path">The Function Bus path of the object to merge.</param>
        /// <param name="mergeParent">The parent object of the object to merge.</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <returns>
        /// Merge result of the creation result element.
        /// </returns>
        protected MergeResult MergeNameReferences<T>(T original, T incoming, T local, out string mergedReference,
                                                                                      string path,
                                                                                      IFBModelObject mergeParent,
                                                                                      IConflictHandler conflictHandler) where T : IFunctionBusObject
        {
            var mergeResultTuple = MergeBaseTypes(path,
                                                  mergeParent,
                                                  original,
                                                  incoming,
                                                  local,
                                                  x => x,
                                                  (x, y, b) => x.Name == y.Name,
                                                  conflictHandler);

            switch (mergeResultTuple.Item1)
            {
                case MergeResult.OK:
                case MergeResult.Conflict:
                case MergeResult.Unchanged:
                    mergedReference = mergeResultTuple.Item2 == null ? null : mergeResultTuple.Item2.Name;
                    return mergeResultTuple.Item1;
                case MergeResult.NoBaseMerge:
                default:
                    {
                        // Foundation library modification, custom library modification.
                        // Library changed in incoming library and local library, can't merge this, we need to resolve things
                        object typeResolveValue = local;
                        var newValueOptions = conflictHandler.ResolveChangeChangeConflict(path,
                                                                                          mergeParent,
                                                                                          original,
                                                                                          incoming,
                                                                                          local,
                                                                                          ref typeResolveValue);
                        // Unlike MergePathReferences, this change/change decision is not added to
                        // mConflicts.
                        switch (newValueOptions)
                        {
                            case ConflictResolution.ChangeElement:
                                mergedReference = incoming.Name;
                                return MergeResult.OK;
                            case ConflictResolution.DeleteElement:
                                mergedReference = local.Name;
                                return MergeResult.OK;
                            case ConflictResolution.UseAdditionalInfo:
                                mergedReference = ((T)typeResolveValue).Name;
                                return MergeResult.OK;
                            case ConflictResolution.KeepOwnChange:
                            default:
                                mergedReference = local.Name;
                                return MergeResult.Conflict;
                        }
                    }
            }
        }

        /// <summary>
        /// Merge a single framework object.
        /// </summary>
        /// <typeparam name="T">The type of library object.</typeparam>
        /// <param name="originalValue">The library object in the original library.</param>
        /// <param name="incomingValue">The library object in the incoming library.</param>
        /// <param name="localValue">The library object in the current library.</param>
        /// <param name="mergedValue">The result of the merger.</param>
        /// <param name="parentObj">The parent.</param>
        /// <param name="path">The FunctionBus path of the object to merge.</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <param name="cloner">A type-specific function making a clone of the results.</param>
        /// <param name="comparer">A type-specific equality comparer.</param>
        /// <param name="merger">A merge function to be used on value changed in incoming library and value changed in current library.</param>
        /// <returns>
        /// Merge result of the value merger.
        /// </returns>
        protected MergeResult MergeFBProperty<T>(T originalValue,
                                                 T incomingValue,
                                                 T localValue,
                                                 out T mergedValue,
                                                 IFBModelObject parentObj,
                                                 string path,
                                                 IConflictHandler conflictHandler,
                                                 Func<T, T> cloner, Func<T, T, bool> comparer,
                                                 Func<string, IFBModelObject, T, T, T, IConflictHandler, Tuple<MergeResult, T>> merger) where T : IFBModelObject
        {
            // MergeFBProperty uses a two-argument comparer. The specialized merger runs only when
            // all three differ pairwise and none is null. Otherwise the conflict handler picks a
            // side.
            var result = MergeResult.Unchanged;

            // check if incoming differs from original
            if (!comparer(incomingValue, originalValue))
            {
                // check if local differs from original
                if (!comparer(localValue, originalValue))
                {
                    // incoming and local are possibly the same
                    if (!comparer(localValue, incomingValue))
                    {
                        {
                            // When a value is null on one side, for example removed on one side
                            // and changed on the other, a merger cannot run, so the handler
                            // decides.
                            if (originalValue != null && incomingValue != null && localValue != null)
                            {
                                var resultTuple = merger(path, parentObj, originalValue, incomingValue, localValue, conflictHandler);
                                result = resultTuple.Item1;
                                mergedValue = resultTuple.Item2;
                            }
                            else
                            {
                                // incoming and local are different and need to be merged

                                // Foundation library modification, custom library modification.
                                // Library changed in incoming library and local library, can't merge this, we need to resolve things
                                object typeResolveValue = null;
                                var idSchemaResolve = conflictHandler.ResolveChangeChangeConflict(path,
                                                                                                  parentObj,
                                                                                                  originalValue,
                                                                                                  incomingValue,
                                                                                                  localValue,
                                                                                                  ref typeResolveValue);
                                switch (idSchemaResolve)
                                {
                                    case ConflictResolution.ChangeElement:
                                        result = MergeResult.OK;
                                        mergedValue = incomingValue;
                                        break;
                                    case ConflictResolution.DeleteElement:
                                        result = MergeResult.OK;
                                        mergedValue = localValue;
                                        break;
                                    case ConflictResolution.UseAdditionalInfo:
                                        result = MergeResult.OK;
                                        mergedValue = (T)typeResolveValue;
                                        break;
                                    case ConflictResolution.KeepOwnChange:
                                    default:
                                        // KeepOwnChange leaves the merged value as default, not
                                        // the local value.
                                        result = MergeResult.Conflict;
                                        mergedValue = default(T);
                                        break;
                                }

                                mConflicts.Add(new ConflictInfo(path, ConflictType.ChangeChange, idSchemaResolve));
                            }
                        }
                    }
                    else
                    {
                        // Both sides changed identically, so either side is taken without a
                        // conflict.
                        mergedValue = cloner(localValue);
                    }
                }
                else
                {
                    mergedValue = cloner(incomingValue);
                }
            }
            else
            {
                // incoming version did not change
                if (!comparer(localValue, originalValue))
                {
                    // Only local changed, so the local value wins. Below it, all three sides agree
                    // and the original is cloned.
                    mergedValue = cloner(localValue);
                }
                else
                {
                    mergedValue = cloner(originalValue);
                }
            }

            return result;
        }

        /// <summary>
        /// Merge a single value object.
        /// </summary>
        /// <param name="originalValue">The library object in the original library.</param>
        /// <param name="incomingValue">The library object in the incoming library.</param>
        /// <param name="localValue">The library object in the current library.</param>
        /// <param name="mergedValue">The result of the merger.</param>
        /// <param name="parentObj">The parent.</param>
        /// <param name="path">The FunctionBus path of the object to merge.</param>
        /// <param name="conflictHandler">A conflict handler that is to be informed on conflicts.</param>
        /// <returns>
        /// Merge result of the value merger.
        /// </returns>
        protected MergeResult MergeSimpleProperty<T>(T originalValue,
                                                          T incomingValue,
                                                          T localValue,
                                                          ref T mergedValue,
                                                          IFBModelObject parentObj,
                                                          string path,
                                                          IConflictHandler conflictHandler)
        {
            // Values are compared with the type's default equality, so reference types without
            // Equals overrides are compared by identity.
            var comparer = EqualityComparer<T>.Default;
            var result = MergeResult.Unchanged;

            // check if incoming differs from original
            if (!comparer.Equals(incomingValue, originalValue))
            {
                // check if local differs from original
                if (!comparer.Equals(localValue, originalValue))
                {
                    // incoming and local are possibly the same
                    if (!comparer.Equals(localValue, incomingValue))
                    {
                        // incoming and local are different and need to be merged
                        result = MergeResult.OK;

                        // Foundation library modification, custom library modification.
                        // Library changed in incoming library and local library, can't merge this, we need to resolve things
                        object additionalInfoResolve = null;
                        var idSchemaResolve = conflictHandler.ResolveChangeChangeConflict(path,
                                                                                      parentObj,
                                                                                      originalValue,
                                                                                      incomingValue,
                                                                                      localValue,
                                                                                      ref additionalInfoResolve);
                        switch (idSchemaResolve)
                        {
                            case ConflictResolution.ChangeElement:
                                {
                                    mergedValue = incomingValue;
                                    break;
                                }
                            case ConflictResolution.DeleteElement:
                                {
                                    mergedValue = localValue;
                                    break;
                                }
                            case ConflictResolution.UseAdditionalInfo:
                                {
                                    mergedValue = (T)additionalInfoResolve;
                                    break;
                                }
                            case ConflictResolution.KeepOwnChange:
                            default:
                                {
                                    // Unlike MergeFBProperty, KeepOwnChange here resets the value
                                    // to the original one.
                                    mergedValue = originalValue;
                                    result = MergeResult.Conflict;
                                    break;
                                }
                        }

                        mConflicts.Add(new ConflictInfo(path, ConflictType.ChangeChange, idSchemaResolve));
                    }
                    else
                    {
                        mergedValue = localValue;
                    }
                }
                else
                {
                    // Only incoming changed, so it is taken. The three-way rule gives, for
                    // original 1, incoming 2 and local 1, the value 2.
                    mergedValue = incomingValue;
                }
            }
            else
            {
                // incoming version did not change
                if (!comparer.Equals(localValue, originalValue))
                {
                    mergedValue = localValue;
                }
                else
                {
                    mergedValue = originalValue;
                }
            }

            return result;
        }
    }
}
