/*
 * Drives a three-way merge of a whole function-bus library, built on BaseApiLibraryMerge with a
 * GeneralApiComparer made from the same provider mergers. Merge checks its arguments, resets the
 * collected conflicts and points this merger and every provider merger at the target part. It then
 * runs the library property merge, limits the merged library's parts to the target part and copies
 * the conflicts out.
 */
using System;
using System.Collections.Generic;
using ZenraRo.FunctionBus.Persistency;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    internal class LibraryMerger : BaseApiLibraryMerge
    {
        #region Constructor
        /// <summary>
        /// Every collection is passed on to the base class, and providerMergers is shared between
        /// the base class and the new comparer.
        /// </summary>
        public LibraryMerger(List<Action> actions, List<Action> laterActions, Dictionary<DefinitionProvider, IMerger> providerMergers, List<ConflictInfo> conflicts, List<IValidationIssue> validationIssues, MultiDictionary<string, object> objectsFromPath, Dictionary<object, string> pathFromObjects)
            : base(actions, laterActions, providerMergers,
            new GeneralApiComparer(providerMergers),
            conflicts, validationIssues, objectsFromPath, pathFromObjects)
        {

        }
        #endregion

        #region Public methods
        /// <summary>
        /// The three input libraries, conflictHandler and merged must be non-null or
        /// ArgumentNullException is thrown. A null conflicts list is replaced by a new one, and its
        /// previous contents are replaced by this run's conflicts.
        /// </summary>
        public MergeResult Merge(IFunctionBusLibrary original, IFunctionBusLibrary incoming,
            IFunctionBusLibrary local, IConflictHandler conflictHandler, ILibraryPart targetPart,
            ref IFunctionBusLibrary merged, ref List<ConflictInfo> conflicts)
        {
            if (original == null || incoming == null || local == null)
            {
                throw new ArgumentNullException();
            }
            if (conflictHandler == null || merged == null)
            {
                throw new ArgumentNullException();
            }
            if (conflicts == null)
            {
                conflicts = new List<ConflictInfo>();
            }
            // Clearing first keeps conflicts from an earlier Merge call on the same instance out
            // of this result.
            mConflicts.Clear();

            SetTargetPart(targetPart);

            // Every registered provider merger receives the same target part as this merger before
            // merging starts.
            foreach (var merger in ProviderMergers.Values)
            {
                merger.SetTargetPart(targetPart);
            }
            var result = MergePropertiesForIFunctionBusLibrary("", null, original, incoming, local, merged, conflictHandler);
            if (merged != null)
            {
                // Whatever parts the merge produced are dropped, leaving targetPart as the only
                // part.
                merged.Parts.Clear();
                merged.Parts.AddElement(targetPart);
            }
            conflicts.Clear();
            conflicts.AddRange(mConflicts);
            return result;
        }
        /// <summary>
        /// After the base merge, the binding's Provider is overwritten by its AdditionalInfo's
        /// ProviderType when the two differ. For example, Provider A with info of type B ends up as
        /// B, and a binding with no AdditionalInfo keeps its Provider.
        /// </summary>
        protected override Tuple<MergeResult, IBinding> MergeIBinding(string path, IFBModelObject parent, IBinding original, IBinding incoming, IBinding local, IConflictHandler conflictHandler)
        {
            var result = base.MergeIBinding(path, parent, original, incoming, local, conflictHandler);
            if (result.Item2.AdditionalInfo != null && result.Item2.AdditionalInfo.ProviderType != result.Item2.Provider)
            {
                result.Item2.Provider = result.Item2.AdditionalInfo.ProviderType;
            }
            return result;
        }
        #endregion
    }
}
