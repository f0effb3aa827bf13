/*
 * Severity of a shown message; Unspecified is 0 and so is the default value.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Data
{
    enum MessageIntention
    {
        Unspecified,
        Warning,
        Error,
        Information
    }
}
