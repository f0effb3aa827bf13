using System.Windows.Forms;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// A service for showing message to the user.
    /// </summary>
    internal class MessageService : IMessageService
    {
        /// <summary>
        /// Shows a message to the user.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public void ShowMessage(string message)
        {
            // No caption, buttons or icon are given, so this shows only an OK button with an empty
            // title.
            MessageBox.Show(message);
        }

        /// <summary>
        /// Shows a message to the user and allows to define an intention (e.g. the message icon
        /// is changed accordingly).
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <param name="intention">
        /// The intention.
        /// </param>
        public void ShowMessage(string message, MessageIntention intention)
        {
            // Get suitable message box icon.
            MessageBoxIcon messageBoxIcon = GetIconByIntention(intention);

            // Show message.
            MessageBox.Show(message, string.Empty, MessageBoxButtons.OK, messageBoxIcon);
        }

        /// <summary>
        /// Ask the user a Yes/No question. 
        /// </summary>
        /// <param name="question">
        /// The question.
        /// </param>
        /// <returns>
        /// The users answer.
        /// </returns>
        public bool GetYesNoFeedback(string question)
        {
            DialogResult res = MessageBox.Show(
                question, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Closing the dialog any other way than Yes, for example with Escape where allowed,
            // counts as No.
            if (res == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the yes no cancel feedback.
        /// </summary>
        /// <param name="question">
        /// The question.
        /// </param>
        /// <returns>
        /// TRUE when the user selects <see cref="DialogResult.Yes"/>,
        /// FALSE when the user selects <see cref="DialogResult.No"/> and 
        /// NULL when user cancels the question.
        /// </returns>
        public bool? GetYesNoCancelFeedback(string question)
        {
            DialogResult res = MessageBox.Show(
                question, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            // Yes, No and Cancel map to true, false and null; any result other than Yes or Cancel
            // falls through to false.
            if (res == DialogResult.Yes)
            {
                return true;
            }

            if (res == DialogResult.Cancel)
            {
                return null;
            }

            return false;
        }

        /// <summary>
        /// Converts a <see cref="MessageIntention"/> to a <see cref="MessageBoxIcon"/>.
        /// </summary>
        /// <param name="intention">
        /// The intention.
        /// </param>
        /// <returns>
        /// The suitable message box icon.
        /// </returns>
        private MessageBoxIcon GetIconByIntention(MessageIntention intention)
        {
            MessageBoxIcon messageBoxIcon;

            // Unknown or future intention values fall back to no icon rather than throwing.
            switch (intention)
            {
                case MessageIntention.Unspecified:
                    messageBoxIcon = MessageBoxIcon.None;
                    break;
                case MessageIntention.Warning:
                    messageBoxIcon = MessageBoxIcon.Exclamation;
                    break;
                case MessageIntention.Error:
                    // Stop and Exclamation are the framework's names for the error and warning
                    // icons.
                    messageBoxIcon = MessageBoxIcon.Stop;
                    break;
                case MessageIntention.Information:
                    messageBoxIcon = MessageBoxIcon.Information;
                    break;
                default:
                    messageBoxIcon = MessageBoxIcon.None;
                    break;
            }

            return messageBoxIcon;
        }
    }
}
