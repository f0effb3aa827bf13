/*
 * Change kinds; Invalid has value 0, so an unset ChangeType reads as Invalid.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Data
{
    enum ChangeType
    {
        Invalid,
        Changed,
        Deleted,
        Created,
        Watched
    }
}
