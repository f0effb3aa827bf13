using System.Windows.Forms;
using JaldaNex.A429.IG.Properties;
using JaldaNex.CommonDialogs.WarnInfoDialog;

namespace JaldaNex.A429.IG.Util
{
    internal static class CANwinHelpProvider
    {
        /// <summary>
        /// internal variable for CANwin application object.
        /// </summary>
        static private IApplication mCANwinApp;

        /// <summary>
        /// Method for getting CANwin application object to this helper.
        /// This method should be always accessed when addon is initialized.
        /// </summary>
        /// <param name="app"></param>
        internal static void SetCANwinApplication(IApplication app)
        {
            // This must be set before the help and write-window methods do anything; while it is
            // null they return silently.
            mCANwinApp = app;
        }

        /// <summary>
        /// Shows the online help file.
        /// </summary>
        /// <param name="helpId">The help id associtated with a topic.</param>
        internal static void ShowOnlineHelpPage(uint helpId)
        {
            if(mCANwinApp != null)
                mCANwinApp.ShowHelp(helpId);            
        }

        /// <summary>
        /// Displays a message in the CANwin write window.
        /// </summary>
        /// <param name="messageText">The message text.</param>
        internal static void ShowWriteWindowError(string messageText)
        {
            if (mCANwinApp != null) {
                mCANwinApp.WriteWindow.Write(
                    IWriteWindow.EDisplayVerboseLevel.DISPLAY_VERBOSE_LEVEL_ALWAYS,
                    IWriteWindow.ESink.SINK_GUI,
                    IWriteWindow.ESeverity.SEVERITY_ERROR, 
                    messageText, 
                    null);
            }
        }

        internal static DialogResult ShowConfirmMessage(string messageText)
        {
            // Message boxes do not depend on the application object and are shown even before
            // SetCANwinApplication.
            return MessageBox.Show(messageText, Resources.MsgBoxCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
        }
        
        internal static void ShowInfoMessage(string messageText)
        {
            MessageBox.Show(messageText, Resources.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        internal static void ShowErrorMessage(string messageText)
        {
            MessageBox.Show(messageText, Resources.MsgBoxErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal static void ShowWarnInfoDialog(string iniEntry, string text) {
            if (mCANwinApp == null)
                return;

            // A missing entry defaults to "1", so the dialog is shown until the setting holds
            // another value.
            var iniValue = mCANwinApp.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.SYSTEM_SETTINGS, "SYSTEM", iniEntry, "1");

            if (iniValue.Equals("1")) {
                var wiDlg = new WarnInfoDialog(mCANwinApp, WarnInfoDialog.DlgStyles.Info, iniEntry, text);
                wiDlg.ShowDialog();
            }
        }
        
    }
}
