namespace JaldaNex.FlexRay.FilterBlock
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A interface which handles a command object.
    /// </summary>
    internal interface ICommand
    {
        /// <summary>
        /// A command of this instance.
        /// </summary>
        /// <param name="sender">A sender object.</param>
        /// <param name="e">A <see cref="EventArgs"/> instance containing the event data.</param>
        void Execute(object sender, EventArgs e);

        /// <summary>
        /// Gets or sets a value which indicates if this command is enabled.
        /// </summary>
        bool Enabled { get; set; }
    }

    /// <summary>
    /// A interface which represents a menu command.
    /// </summary>
    internal interface IMenuCommand : ICommand
    {
        /// <summary>
        /// Gets the name of the menu command.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Creates a <see cref="IMenuItemBuilder"/> instance.
        /// </summary>
        IMenuItemBuilder CreateMenuItemBuilder();
    }

    /// <summary>
    /// A interface which defines a menu bulder.
    /// </summary>
    internal interface IMenuItemBuilder
    {
        /// <summary>
        /// Each call is expected to create a new item that a single menu strip can own.
        /// </summary>
        ToolStripItem CreateMenuItem();
    }
}
