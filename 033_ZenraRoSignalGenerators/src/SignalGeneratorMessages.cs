/*
 * Shows the module's message boxes and forwards numbered messages to the host's write window. The
 * generic helpers fix caption, icon and buttons, and the predefined ones pick a resource text and
 * route it through ShowErrorMessage or ShowWarningMessage.
 */
using System.Windows.Forms;

using ZenraRo.SignalGenerators.Properties;

namespace ZenraRo.SignalGenerators
{
    internal static class SignalGeneratorMessages
    {
        #region Common Message Dialogs

        /// <summary>
        /// Uses the error caption; the other boxes share the common caption.
        /// </summary>
        internal static void ShowErrorMessage(string msg)
        {
            MessageBox.Show(msg, Resources.MsgBoxErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal static void ShowWarningMessage(string msg)
        {
            MessageBox.Show(msg, Resources.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        internal static void ShowInfoMessage(string msg)
        {
            MessageBox.Show(msg, Resources.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns OK or Cancel from a box with a warning icon.
        /// </summary>
        internal static DialogResult ShowConfirmMessage(string msg)
        {
            return MessageBox.Show(msg, Resources.MsgBoxCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns Yes, No or Cancel.
        /// </summary>
        internal static DialogResult ShowQuestionMessage(string msg)
        {
            return MessageBox.Show(msg, Resources.MsgBoxCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        #endregion Common Message Dialogs

        /// <summary>
        /// Passes the message ID and its parameters straight to the host without formatting them
        /// here.
        /// </summary>
        internal static void WriteMessageToWriteWindow(int msgID, params string[] parameters)
        {
            CANoeServiceAdapter.OutputToWriteWindowRaw(msgID, parameters);
        }

        #region Predefined Message Dialogs

        internal static void ShowFileTypeErrorBox()
        {
            ShowErrorMessage(Resources.AddFileTypeError);
        }

        internal static void ShowFileAlreadyAddedErrorBox()
        {
            ShowErrorMessage(Resources.AddFileError3);
        }

        /// <summary>
        /// For ctCAN and channel 2 the text gets the CAN name from resources and "&lt;name&gt; 2"
        /// as the channel; an unknown bus type uses an empty name, so the channel reads " 2".
        /// </summary>
        internal static void ShowMoreChannelsWarningBox(Model.ChannelType busType, int channelNo)
        {
            string busName;
            switch (busType)
            {
                case Model.ChannelType.ctCAN:
                    busName = Resources.BusTypeCAN;
                    break;
                 case Model.ChannelType.ctFlexRay:
                    busName = Resources.BusTypeFlexRay;
                    break;
                 case Model.ChannelType.ctLIN:
                    busName = Resources.BusTypeLIN;
                    break;
                default:
                    busName = "";
                    break;
            }
            string channel = busName + " " + channelNo;
            string msgbox = string.Format(Resources.MoreChannelsInLogFile, busName, channel);
            ShowWarningMessage(msgbox);
        }
        
        #endregion Predefined Message Dialogs
    }
}
