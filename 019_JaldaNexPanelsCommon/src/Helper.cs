/*
 * Sets a button's icon and caption from a symbol configuration, choosing a built-in image by
 * symbol type, or clearing both when there is no configuration.
 */
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
  class Helper
  {
    /// <summary>
    /// A null button is ignored. System variables and their members first ask the symbol provider
    /// service for a custom image.
    /// </summary>
    internal static void AssignSymbolToButton(Button button, SymbolConfiguration symbolConfiguration)
    {
      if (button == null)
      {
        return;
      }
      if (symbolConfiguration != null)
      {
        switch (symbolConfiguration.SymbolType)
        {
          case SymbolTypes.EnvironmentVariable:
            button.Image = JaldaNex.Panels.Design.Properties.Resources.EnvironmentVariable;
            break;
          case SymbolTypes.Signal:
            button.Image = JaldaNex.Panels.Design.Properties.Resources.signal;
            break;
          case SymbolTypes.SystemVariable:
          case SymbolTypes.SystemVariableMember:
            if (ServiceContainer.Instance().SymbolProviderService != null)
            {
              button.Image = ServiceContainer.Instance().SymbolProviderService.GetCustomImage(symbolConfiguration);
            }
            // If the button still has no image, the built-in system variable or member icon is
            // used, chosen by the exact symbol type.
            if (button.Image == null)
            {
              button.Image = symbolConfiguration.SymbolType == SymbolTypes.SystemVariable ? JaldaNex.Panels.Design.Properties.Resources.SystemVariable : JaldaNex.Panels.Design.Properties.Resources.SystemVariable_Member;
            }
            break;
          case SymbolTypes.Label:
            button.Image = JaldaNex.Panels.Design.Properties.Resources.signal;
            break;
          case SymbolTypes.DiagnosticParameter:
            button.Image = JaldaNex.Panels.Design.Properties.Resources.PropertyGrid_Diagnose;
            break;
          case SymbolTypes.ServiceSignal:
            button.Image = JaldaNex.Panels.Design.Properties.Resources.ServiceSignal;
            break;
          case SymbolTypes.FunctionBusPort:
            button.Image = JaldaNex.Panels.Design.Properties.Resources.PropertyGrid_FunctionBusValue;
            break;
          case SymbolTypes.Unknown:
            button.Image = JaldaNex.Panels.Design.Properties.Resources.PropertyGrid_SymbolTypeUnknown;
            break;
        }
        // The caption is set for every non-null configuration, including a symbol type with no
        // case above; such a type leaves the button's current image unchanged.
        button.Text = symbolConfiguration.SymbolName;
      }
      else
      {
        button.Text = "";
        button.Image = null;
      }
    }

  }
}
