namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Host service, registered in the ServiceContainer.
    /// </summary>
    public interface IApplicationSettingsService
    {
        /// <summary>
        /// The user's own colours of the colour picker.
        /// </summary>
        System.Collections.Generic.List<System.Drawing.Color> UserDefinedColors { get; set; }

        void ShowHelp(System.Windows.Forms.HelpNavigator navigator, string topic);
    }
}
