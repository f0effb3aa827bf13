/*
 * Keeps a single shared popup-list data source for commands, created on first access, with one
 * command group. Init fills that group once from a syntax. FilterItems then sets each item's
 * filtered flag from option data. Chosen commands are cloned into the recently-used list. For
 * command items, the tooltip text is replaced with the result of GetExtendedToolTip, which returns
 * an empty string.
 */
using System.Collections.Generic;
using JaldaNex.VisualSequencer.Syntax;
using JaldaNex.VisualSequencer.Properties;
using Vector.PopupList.Data;

namespace JaldaNex.VisualSequencer.Model
{
    internal class CommandPopupListDataProvider : PopupListDataProvider
    {
        private CommandPopupListDataProvider()
            : base()
        {
            ImageList = CommandImageList.ImageList;
            Groups.Add(mCommandGroup);
        }

        public static CommandPopupListDataProvider Instance
        {
            get
            {
                // The instance is created on the first read of this property and returned on every
                // later read.
                return sInstance ?? (sInstance = new CommandPopupListDataProvider());
            }
        }

        public void Init(Syntax.Syntax syntax)
        {
            // After one successful fill, later calls return at once, so the group never receives
            // the same commands twice.
            if (mIsInitialized)
            {
                return;
            }

            // A null syntax leaves the provider uninitialized, so a later call that passes a
            // syntax still fills the group.
            if (syntax != null)
            {
                mCommandGroup.Items.AddRange(syntax.GetCommandPopupListItemCollection());
                mIsInitialized = true;
            }
        }

        protected override void OnItemToolTipTextNeeded(PopupListItemToolTipTextNeededEventArgs e)
        {
            base.OnItemToolTipTextNeeded(e);
            CommandPopupListItem cmdItem = e.Item as CommandPopupListItem;
            if (cmdItem == null)
            {
                return;
            }
            // Runs after the base handler, so for command items this text replaces whatever the
            // base set. Other items keep the base text.
            e.ToolTipText = GetExtendedToolTip(cmdItem.Text);
        }

        public string GetExtendedToolTip(string command)
        {
            return string.Empty;
        }

        public void AddToMRUList(CommandPopupListItem commandPopupListItem)
        {
            // The shared Empty item is never recorded. A clone is stored so the list entry is a
            // separate object from the displayed item.
            if (commandPopupListItem != null && commandPopupListItem != CommandPopupListItem.Empty)
            {
                MRUItems.Add(commandPopupListItem.Clone());
            }
        }

        public void FilterItems(JaldaNex.VisualSequencer.Syntax.SyntaxOptionData syntaxOptionData)
        {
            if (syntaxOptionData != null)
            {
                // The foreach casts every group item to CommandPopupListItem. Any other item type
                // in the group would throw an invalid-cast exception.
                foreach (CommandPopupListItem cmdItem in mCommandGroup.Items)
                {
                    cmdItem.Filter(syntaxOptionData);                    
                }
            }
            else
            {
                // Without option data, no requirement can be checked, so every command is marked
                // filtered.
                foreach (CommandPopupListItem cmdItem in mCommandGroup.Items)
                {
                    cmdItem.IsFiltered = true;
                }
            }
        }

        private readonly PopupListGroup mCommandGroup = new PopupListGroup(TextResources.CommandComboBox_Title);
        private bool mIsInitialized = false;
        private static CommandPopupListDataProvider sInstance;
    }
}
