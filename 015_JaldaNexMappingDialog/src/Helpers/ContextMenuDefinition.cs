/*
 * Describes context menu content as data. An item carries display text, a command, a lazily
 * computed parameter, an image, a shortcut and a visibility predicate. A section groups items and
 * is shown while any of its items would be shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.WinFormsMvvm;
using System.Drawing;

namespace JaldaNex.MappingDialog.Helpers
{
  public abstract class ContextMenuItemBase
  {
    public abstract Func<bool> ShowCondition { get; }
  }
  public class ContextMenuItemDefinition : ContextMenuItemBase
  {
    public ContextMenuItemDefinition(string displayName, ICommand command, Func<object> commandParameter = null, Image image = null, Func<bool> showCondition = null, string shortCut = null)
    {
      DisplayName = displayName;
      Command = command;
      Shortcut = shortCut;

      CommandParameter = commandParameter;
      Image = image;
      // When showCondition is null, the item is always visible.
      mShowCondition = showCondition ?? (() => true);
    }

    public string DisplayName { get; private set; }

    public string Shortcut { get; private set; }

    public Image Image { get; private set; }

    public ICommand Command { get; private set; }

    /// <summary>
    /// The parameter is a function, so its value is computed only when a caller invokes it, not
    /// when the item is built.
    /// </summary>
    public Func<object> CommandParameter { get; private set; }

    public override Func<bool> ShowCondition
    {
      get { return mShowCondition; }
    }
    private readonly Func<bool> mShowCondition ;
  }

  public class ContextMenuSection : ContextMenuItemBase
  {
    public ContextMenuSection(IEnumerable<ContextMenuItemDefinition> contextMenuItems)
    {
      if (contextMenuItems == null)
      {
        // A null sequence is rejected; an empty one is accepted.
        throw new ArgumentNullException(NameOfHelper.GetNameOf(() => contextMenuItems));
      }
      mContextMenuItems = contextMenuItems;
    }

    public IEnumerable<ContextMenuItemDefinition> ContextMenuItems
    {
      get { return mContextMenuItems; }
    }

    public override Func<bool> ShowCondition
    {
      // The predicate re-evaluates the items on every call and stops at the first visible one; an
      // empty section evaluates to false and stays hidden.
      get { return () => mContextMenuItems.Any(item => item.ShowCondition() ); }
    }

    private readonly IEnumerable<ContextMenuItemDefinition> mContextMenuItems;
  }
}
