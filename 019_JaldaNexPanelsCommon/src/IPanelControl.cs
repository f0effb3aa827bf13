/*
 * Contract a panel relies on for each of its controls: Initialize attaches the control and
 * Deinitialize detaches it, and the panel reads its name, view model and shown designer
 * properties.
 */
namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A control placed on a panel.
    /// </summary>
    public interface IPanelControl
    {
        string ControlName { get; set; }

        ControlViewModel ControlViewModel { get; set; }

        IHostPanel Panel { get; set; }

        System.Collections.Generic.List<string> SupportedProperties { get; }

        void Initialize(IHostPanel panel);

        void Deinitialize(IPanel panel);
    }
}
