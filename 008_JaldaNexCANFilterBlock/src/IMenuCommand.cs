/*
 * Named command that can also create the builder for its own menu item.
 */
namespace JaldaNex.CAN.FilterBlock
{
    internal interface IMenuCommand : ICommand
    {
        string Name { get; }

        IMenuItemBuilder CreateMenuItemBuilder();
    }
}
