using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary> Abstraction of a message/node filter view.
    /// Allows to interact with the view that the following features are needed. </summary>
    internal interface IFilterControlView
    {
        /// <summary>
        /// Indicates the type of the message/node filter control.
        /// </summary>
        ControlType Type { get; }

        /// <summary>
        /// Gets the control display text, that indicates the content of this control.
        /// This text is shown in the statistic's control-grid.
        /// </summary>
        string DisplayText { get; }

        /// <summary> Gets the image index for the control grid control. </summary>
        int ImageIndex { get; }

        /// <summary> Gets the parent control of the filter in the statistic control grid control.
        /// This control can be used, so that the focus is set to that control when
        /// the displayed event data goes off. </summary>
        Control ParentControl { get; }

        /// <summary> Request a list of available commands. </summary>
        /// <param name="commands"> Points to a structure where the available commands are added to. </param>
        /// <returns> True, if the operation was successful. False otherwise. </returns>
        bool GetCommands(List<IMenuCommand> commands, string menuGroup);

        /// <summary> Gets the cell overview text, that is shown on filter panel.
        /// If the filter entries are disabled, then empty text is shown.
        /// </summary>
        /// <returns> The cell overview text of the control message/node filter.</returns>
        string GetOverviewText();

        /// <summary>
        /// Notifies the filter control view, that any open ("popped up") editor on the
        /// control's grid should be submitted.
        /// <remark> 
        /// Since the cell editors are launched in their normal mode, it is guaranteed,
        /// that the editors are closed automatically (canceled) before the focus is
        /// set to another chain element.
        /// </remark>
        /// </summary>
        /// <remark>
        /// This functionality is similar to the destructor functionality, except
        /// that it also advises the cell editors to go away.
        /// </remark>
        void PostEditors();
    }
}
