namespace JaldaNex.IP.NetworkStack
{
    public partial class NetworkStackDialog
    {
        /// <summary>
        /// Shows the host's online help page with the given help context ID; the host's
        /// application object gives it.
        /// </summary>
        public static void ShowHelp(uint helpId)
        {
            IApplication application = mApplication as IApplication;
            if (application != null)
            {
                application.ShowHelp(helpId);
            }
        }
    }
}
