/*
 * Opens the help topic with the given numeric id.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IOnlineHelpService
    {
        void ShowHelpTopic(uint helpTopicId);
    }
}
