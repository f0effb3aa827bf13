/*
 * Menu command for one view group among several: it shows as a checked item when CurrentGroupIndex
 * equals its own group index, and executing it passes that own index, boxed as object, to the
 * supplied delegate.
 */
using System;

namespace JaldaNex.CAN.FilterBlock
{
  class CmdSetViewGroup : IMenuCommand
  {
    /// <summary>
    /// Constructs an instance of <see cref="CmdSetViewGroup" /> class and sets the name of the command.
    /// </summary>
    public CmdSetViewGroup(Action<object> actionDelegate, int initialGroupIndex, int groupIndex, string name)
    {
      ActionDelegate = actionDelegate;
      CurrentGroupIndex = initialGroupIndex;
      mIndex = groupIndex;
      mName  = name;
    }

    #region IMenuCommand Members

    public string Name
    {
      get { return mName; }
    }

    public IMenuItemBuilder CreateMenuItemBuilder()
    {
      // The check state is fixed when the builder is created, so CurrentGroupIndex must be updated
      // before the menu is built; for example, current 2 and own index 2 give Checked.
      IMenuItemBuilder bldr = new CheckedMenuItemBuilder(this, (CurrentGroupIndex == mIndex) ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked);

      return bldr;
    }

    public void Execute(object sender, System.EventArgs e)
    {
      if (ActionDelegate != null)
      {
        ActionDelegate(mIndex);
      }
    }


    public bool Enabled
    {
      get 
      {
        return true; 
      }
    }

    public int CurrentGroupIndex
    {
      get { return mCurrentIndex; }
      set { mCurrentIndex = value; }
    }
    #endregion

    private Action<object> ActionDelegate;
    int mCurrentIndex;
    private int mIndex;
    string mName;   
  }
}
