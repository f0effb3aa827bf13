/*
 * Describes one context menu command: display text, an optional image, the command and a parameter
 * factory called lazily, plus a show predicate.
 */
using System;
using System.Drawing;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Helpers.Mvvm
{
    internal class ContextMenuItemDefinition : ContextMenuItemBase
    {
        private readonly Func<bool> mShowCondition;

        public ContextMenuItemDefinition(string displayName, ICommand command, Func<object> commandParameter = null, Image image = null, Func<bool> showCondition = null)
        {
            DisplayName = displayName;
            Command = command;
            CommandParameter = commandParameter;
            Image = image;
            // A missing predicate becomes one that always returns true, so ShowCondition is never
            // null and callers can invoke it directly.
            mShowCondition = showCondition ?? (() => true);
        }

        public string DisplayName { get; private set; }

        public Image Image { get; private set; }

        public ICommand Command { get; private set; }

        public Func<object> CommandParameter { get; private set; }

        public override Func<bool> ShowCondition
        {
            get { return mShowCondition; }
        }
    }
}
