using System;
using System.Windows.Forms;
namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Defines the command interface for the menu items.
    /// </summary>
    internal interface ICommand
    {
        /// <summary>
        /// Implements the user action.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        void Execute(object sender, EventArgs e);

        /// <summary> Gets a value indicating whether the command is enabled. </summary>
        bool Enabled { get; }
    }


    /// <summary> A single menu command. </summary>
    internal interface IMenuCommand: ICommand
    {
        /// <summary> Returns the command title. </summary>
        string Name { get; }

        /// <summary> Creates the builder of the command's menu item. </summary>
        IMenuItemBuilder CreateMenuItemBuilder();
    }

    /// <summary>
    /// Interface for customized menu item builder.
    /// </summary>
    internal interface IMenuItemBuilder
    {
        /// <summary>
        /// Creates and returns a new menu item. 
        /// </summary>
        ToolStripItem CreateMenuItem();
    }
}
