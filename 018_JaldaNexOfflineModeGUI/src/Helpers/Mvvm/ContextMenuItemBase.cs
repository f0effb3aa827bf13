/*
 * Common base for context menu entries, each exposing a predicate that decides whether it is
 * shown.
 */
using System;

namespace JaldaNex.OfflineMode.GUI.Helpers.Mvvm
{
    public abstract class ContextMenuItemBase
    {
        public abstract Func<bool> ShowCondition { get; }
    }
}
