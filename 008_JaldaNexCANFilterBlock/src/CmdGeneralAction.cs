using System;

namespace JaldaNex.CAN.FilterBlock
{
  /// <summary>
  /// Implements the <see cref="IMenuCommand" /> interface which provides a general action
  /// that allows the client to use delegates, and is used to provide a custom-control
  /// command.
  /// </summary>
  class CmdGeneralAction : IMenuCommand
  {
    /// <summary>
    /// Constructs an instance of <see cref="CmdGeneralAction" /> class and sets the name of the command.
    /// </summary>
    public CmdGeneralAction(string name, Action<object> actionDelegate)
    {
      ActionDelegate = actionDelegate;
      mName = name;
      mEnabled = true;
    }

    #region IMenuCommand Members

    public string Name
    {
      get { return mName; }
    }

    public IMenuItemBuilder CreateMenuItemBuilder()
    {
      return new MenuItemBuilder(this);
    }

    public void Execute(object sender, System.EventArgs e)
    {
      if (ActionDelegate != null)
      {
        // The delegate always receives null as its argument.
        ActionDelegate(null);
      }
    }

    public bool Enabled
    {
      get{return mEnabled;}
      set{mEnabled = value;}
    }

    #endregion

    private Action<object> ActionDelegate;
    private string mName;
    private bool mEnabled;
  }  
}
