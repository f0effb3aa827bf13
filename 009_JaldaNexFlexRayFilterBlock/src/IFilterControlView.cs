namespace JaldaNex.FlexRay.FilterBlock
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// A interface which handles a filter control view.
    /// </summary>
    internal interface IFilterControlView
    {
        /// <summary>
        /// Gets a value which indicates the type of the control.
        /// </summary>
        ControlType Type { get; }

        /// <summary>
        /// Gets a string which represents the display text.
        /// </summary>
        string DisplayText { get; }

        /// <summary>
        /// Gets a integer value which represents an index of an image.
        /// </summary>
        int ImageIndex { get; }

        /// <summary>
        /// Gets a control which is the parent object of this control.
        /// </summary>
        Control ParentControl { get; }

        /// <summary>
        /// Gets a list of menu commands based on the given menu type and menu group.
        /// </summary>
        /// <param name="commands">A empty list of commands.</param>
        /// <param name="menuType">Specify the menu type.</param>
        /// <param name="menuGroup">Specify the menu group.</param>
        /// <returns>A value indicating if there are any commands.</returns>
        bool GetCommands(List<IMenuCommand> commands, CommandMenuType menuType, MenuGroup menuGroup);

        /// <summary>
        /// Gets a string which represents the overview text.
        /// </summary>
        /// <returns>A string which represents the overview text.</returns>
        string GetOverviewText();

        /// <summary>
        /// Checks if a given data stream can be dropped.
        /// </summary>
        /// <param name="data">A given openend datastream.</param>
        /// <returns>A boolean value which indicates the result.</returns>
        bool IsValidDropData(IDataObject data);

        /// <summary>
        /// Drop item(s) to the user control.
        /// </summary>
        void DropData();

        /// <summary>
        /// Pose editors. Is used to close all editor controls.
        /// </summary>
        void PostEditors();
    }
}
