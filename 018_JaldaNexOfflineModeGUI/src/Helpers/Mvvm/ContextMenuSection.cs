/*
 * Groups context menu item definitions into one section that is shown when any of its items would
 * be shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JaldaNex.OfflineMode.GUI.Helpers.Mvvm
{
    internal class ContextMenuSection : ContextMenuItemBase
    {
        private readonly IEnumerable<ContextMenuItemDefinition> mContextMenuItems;

        public ContextMenuSection(IEnumerable<ContextMenuItemDefinition> contextMenuItems)
        {
            if (contextMenuItems == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => contextMenuItems));
            }

            mContextMenuItems = contextMenuItems;
        }

        public IEnumerable<ContextMenuItemDefinition> ContextMenuItems
        {
            get { return mContextMenuItems; }
        }

        public override Func<bool> ShowCondition
        {
            // The predicate walks the items again on each call and stops at the first visible one;
            // an empty section is never shown.
            get { return () => mContextMenuItems.Any(item => item.ShowCondition()); }
        }
    }
}
