/*
 * Lets a combo box item supply its value as a string.
 */
namespace ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid
{
    interface IComboBoxPresenterItem
    {
        string GetValue();
    }
}
