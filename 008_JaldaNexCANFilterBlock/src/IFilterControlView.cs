/*
 * UI-facing filter control contract that gives its type, display text, image index and host
 * control, an overview text, and menu commands gathered per menu type and group.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.CAN.FilterBlock
{
    internal interface IFilterControlView
    {
        ControlType Type { get; }

        string DisplayText { get; }

        int ImageIndex { get; }

        Control ParentControl { get; }

        bool GetCommands(List<IMenuCommand> commands, CommandMenuType menuType, CommandMenuGroup menuGroup);

        string GetOverviewText();

        void PostEditors();
    }
}
