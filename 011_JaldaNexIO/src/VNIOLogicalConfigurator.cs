/*
 * Shared helpers for the I/O configurator. One checks that a system variable name has identifier
 * form. Others are message-box wrappers that show errors and warnings, with an optional owner
 * window and optional exception text. The rest count the IOCab and VN1630 entries in a
 * configuration. Every error overload funnels into ShowErrorMessage(owner, string), and every
 * warning overload into ShowWarning, so each message type has one place that picks between the
 * owner-aware and the ownerless MessageBox.Show call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using JaldaNex.IO.FileHandling;
using JaldaNex.IO.IOCab;
using JaldaNex.IO.Properties;
using JaldaNex.IO.VN1630IO;

namespace JaldaNex.IO
{
    internal class SysVarChecker
    {
        private SysVarChecker()
        {

        }

        public static bool CheckSysVarValidName(string newSysVarName)
        {
            // The first character must be an ASCII letter or underscore, and the rest only
            // letters, digits or underscores: "_a1" and "Speed2" pass, while "2Speed", "a-b" and
            // the empty string fail.
            Regex re = new Regex(@"^[A-Za-z_]{1}[A-Za-z0-9_]*$");
            return re.IsMatch(newSysVarName);
        }
    }
    internal class ErrorMessageShower
    {
        private ErrorMessageShower()
        {

        }

        private static string FormatWarnings(List<string> warnings)
        {
            StringBuilder warningMessage = new StringBuilder();
            // Each warning ends with its own line break, the last one included.
            foreach (string s in warnings)
            {
                warningMessage.Append(s);
                warningMessage.Append(Environment.NewLine);
            }

            return warningMessage.ToString();
        }
        private static string FormateException(Exception ex)
        {
            StringBuilder exString = new StringBuilder(ex.Message);
            // Only the direct inner exception's message is added; deeper inner exceptions are not
            // shown.
            if (ex.InnerException != null)
            {
                exString.Append(Environment.NewLine);
                exString.Append(ex.InnerException.Message);
            }

            return exString.ToString();
        }

        public static DialogResult ShowErrorMessage(IWin32Window owner, string message)
        {
            DialogResult ret = DialogResult.OK;
            // A null owner falls back to the MessageBox.Show overload that has no parent window.
            if (owner != null)
            {
                ret = MessageBox.Show(owner, message, LocalStrings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                ret = MessageBox.Show(message, LocalStrings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return ret;
        }
        public static DialogResult ShowErrorMessage(IWin32Window owner, Exception ex)
        {
            return ShowErrorMessage(owner, FormateException(ex));
        }
        public static DialogResult ShowErrorMessage(IWin32Window owner, string message, Exception ex)
        {

            StringBuilder exString = new StringBuilder(message);
            // The caller's message and the exception text are joined by a space and a CRLF line
            // break.
            exString.Append(" \r\n");
            exString.Append(FormateException(ex));

            return ShowErrorMessage(owner, exString.ToString());
        }
        public static DialogResult ShowErrorMessage(string message)
        {
            return ShowErrorMessage(null, message);
        }
        public static DialogResult ShowErrorMessage(Exception ex)
        {
            // The cast selects the (owner, Exception) overload; a bare null would fit both the
            // IWin32Window and the string first parameter and would not compile.
            return ShowErrorMessage((IWin32Window)null, ex);
        }
        public static DialogResult ShowErrorMessage(string message, Exception ex)
        {
            return ShowErrorMessage(null, message, ex);
        }

        public static void ShowWarning(IWin32Window owner, string warningMessage)
        {
            if (owner != null)
            {
                MessageBox.Show(owner, warningMessage, LocalStrings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(warningMessage, LocalStrings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        public static void ShowWarningMessageIfAvailable(List<string> warnings)
        {
            // A null or empty list shows no dialog.
            if (warnings != null && warnings.Count > 0)
            {
                ShowWarning(null, FormatWarnings(warnings));
            }
        }
        public static void ShowWarningMessageIfAvailable(IWin32Window owner, List<string> warnings)
        {
            if (warnings != null && warnings.Count > 0)
            {
                ShowWarning(owner, FormatWarnings(warnings));
            }
        }
    }

    internal static class ConfigHelper
    {
        /// <summary>
        /// Returns the current number of cab configurations available in the configuration
        /// </summary>
        /// <returns>Number of IOCab configurations in the given configuration</returns>
        public static int GetNumCabConfigsInConfiguration(IIOConfiguration configuration)
        {
            int numConfigs = 0;
            // A linear scan over all entries; an empty configuration yields 0.
            for (int i = 0; i < configuration.Count; i++)
            {
                // Entries are counted by runtime type through as, so an entry that implemented
                // both interfaces would be counted by both methods.
                IIOCabConfig ioCabConfig = configuration[i] as IIOCabConfig;
                if (ioCabConfig != null)
                {
                    numConfigs++;
                }
            }

            return numConfigs;
        }

        /// <summary>
        /// Returns the current number of VN1630 configurations available in the configuration
        /// </summary>
        /// <returns>Number of VN1630 configurations in the given configuration</returns>
        public static int GetNumVN1630IOConfigsInConfiguration(IIOConfiguration configuration)
        {
            int numConfigs = 0;
            for (int i = 0; i < configuration.Count; i++)
            {
                IVN1630IOConfig ioCabConfig = configuration[i] as IVN1630IOConfig;
                if (ioCabConfig != null)
                {
                    numConfigs++;
                }
            }

            return numConfigs;
        }
    }
}
