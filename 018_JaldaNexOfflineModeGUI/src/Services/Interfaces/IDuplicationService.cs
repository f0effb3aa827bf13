/*
 * Works on a copy of TData: create a synchronized duplicate, check it for relevant changes, commit
 * it back, or remove its synchronization.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IDuplicationService<TData>
    {
        TData CreateSynchronizedDuplicate();

        bool RemoveDuplicateSynchronization(TData duplicateData);

        void CommitDuplicate(TData duplicateData);

        bool HasDuplicateRelevantChanges(TData duplicateData);
    }
}
