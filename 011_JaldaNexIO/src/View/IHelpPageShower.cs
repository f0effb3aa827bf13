/*
 * Lets view components request a help page by its IOHelpPages value.
 */
namespace JaldaNex.IO.View
{
    internal interface IHelpPageShower
    {
        void ShowHelpPage(IOHelpPages helpPage);
    }
}
