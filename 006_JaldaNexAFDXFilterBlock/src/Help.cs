using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Reflection;
using System.IO;

namespace JaldaNex.AFDX.FilterBlock
{
    /// <summary>
    /// Wrapper for the WinHelp calls
    /// </summary>
    public class Help
    {
        private string mHelpPath;
        private Form mForm;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="lang">the requested language</param>
        public Help(string lang)
        {
            // make sure the language is valid
            // for simplicity reasons we allow only 2-digit language code; in case it is wrong we'll just
            // use english

            // parse language
            Regex r = new Regex(@"^\d\d$");
            Match m = r.Match(lang);

            // Anything other than exactly two digits, such as "1" or "en", falls back to language
            // "01".
            if (!m.Success)
                lang = "01"; // default to english

            // where am I (module almost should be real auto-assigned variable ;-))
            string mod = Assembly.GetExecutingAssembly().Location;

            // The help root is the folder above "Exec32"; if the assembly path has no such
            // segment, no help path is set and help stays unavailable.
            r = new Regex(@"(.+)\\Exec32", RegexOptions.IgnoreCase);
            m = r.Match(mod);
            if(m.Success)
            {
                mod = m.Groups[1].Value;                
                mHelpPath = string.Format(@"{0}\Help{1}\AFDX.chm", mod, lang);
                if (!File.Exists(mHelpPath))
                {
                    // A missing localized file falls back to the "01" folder, and if that is also
                    // missing the help path stays null.
                    mHelpPath = string.Format(@"{0}\Help{1}\AFDX.chm", mod, "01");
                    if (!File.Exists(mHelpPath))
                        mHelpPath = null;
                }
            }

            if (mHelpPath != null)
            {
                // A hidden form with a created handle serves as the owner window for the help
                // viewer; it is only made when a help file was found.
                mForm = new Form();
                mForm.CreateControl();
            }
        }

        /// <summary>
        /// Show a HTML Help topic
        /// </summary>
        /// <param name="topic">the topic identifier</param>
        public bool ShowHelp(string topic)
        {
            // Returns false without showing anything when no help file was located at
            // construction.
            if (mHelpPath != null)
            {
                System.Windows.Forms.Help.ShowHelp(mForm, mHelpPath, HelpNavigator.TopicId, topic);
                return true;
            }

            return false;
        }
    }
}
