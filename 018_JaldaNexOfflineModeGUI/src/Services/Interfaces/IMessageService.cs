/*
 * Shows messages, with an optional intention, and asks the user yes/no questions.
 */
using JaldaNex.OfflineMode.GUI.Services.Data;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IMessageService
    {
        void ShowMessage(string message);

        void ShowMessage(string message, MessageIntention intention);

        bool GetYesNoFeedback(string question);

        /// <summary>
        /// Returns a nullable bool, which leaves room for a third answer beside yes and no.
        /// </summary>
        bool? GetYesNoCancelFeedback(string question);
    }
}
