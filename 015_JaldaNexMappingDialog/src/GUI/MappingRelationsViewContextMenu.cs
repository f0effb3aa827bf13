using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.MappingDialog.Helpers;

namespace JaldaNex.MappingDialog.GUI
{
  /// <summary>
  /// Context menu of the mapping relation grid, built from the menu definitions each time it is shown: one block of
  /// entries per section (sections separated by a line), an entry only where its show condition holds, enabled while
  /// its command can run on the entry's parameter.
  /// </summary>
  public class MappingRelationsViewContextMenu
  {
    private readonly ContextMenuStrip mMenu = new ContextMenuStrip();

    public List<ContextMenuItemBase> MenuItems { get; set; }

    /// <summary>
    /// The menu as built by the last Show.
    /// </summary>
    public ContextMenuStrip Menu
    {
      get { return mMenu; }
    }

    public void Show(Control control, Point position)
    {
      Build();
      if (mMenu.Items.Count > 0)
      {
        mMenu.Show(control, position);
      }
    }

    /// <summary>
    /// Fills the menu from MenuItems.
    /// </summary>
    public void Build()
    {
      mMenu.Items.Clear();
      if (MenuItems == null)
      {
        return;
      }
      foreach (ContextMenuItemBase menuItem in MenuItems)
      {
        if (!menuItem.ShowCondition())
        {
          continue;
        }
        IEnumerable<ContextMenuItemDefinition> definitions = menuItem is ContextMenuSection
          ? ((ContextMenuSection)menuItem).ContextMenuItems
          : new[] { (ContextMenuItemDefinition)menuItem };
        if (mMenu.Items.Count > 0)
        {
          mMenu.Items.Add(new ToolStripSeparator());
        }
        foreach (ContextMenuItemDefinition definition in definitions)
        {
          if (!definition.ShowCondition())
          {
            continue;
          }
          ContextMenuItemDefinition current = definition;
          object parameter = current.CommandParameter == null ? null : current.CommandParameter();
          ToolStripMenuItem item = new ToolStripMenuItem(current.DisplayName, current.Image);
          item.ShortcutKeyDisplayString = current.Shortcut;
          item.Enabled = current.Command != null && current.Command.CanExecute(parameter);
          item.Click += (sender, e) => current.Command.Execute(parameter);
          mMenu.Items.Add(item);
        }
      }
    }
  }
}
