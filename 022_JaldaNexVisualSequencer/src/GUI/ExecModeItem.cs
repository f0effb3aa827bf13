/*
 * Wraps an ISequenceStub.ExecMode value so it can be shown as a list item: ToString picks a
 * localized label, and Equals and GetHashCode compare items by the wrapped mode.
 */
using System;
using JaldaNex.VisualSequencerServices;
using JaldaNex.VisualSequencer.Properties;

namespace JaldaNex.VisualSequencer.GUI
{
  internal class ExecModeItem
  {
    private ISequenceStub.ExecMode mExecMode;

    public ExecModeItem(ISequenceStub.ExecMode execMode)
    {
      mExecMode = execMode;
    }

    public ISequenceStub.ExecMode ExecMode { get { return mExecMode; } }

    public override string ToString()
    {
      switch (ExecMode)
      {
        case ISequenceStub.ExecMode.OnBoard:
          return TextResources.ExecMode_OnBoard;
        // Every mode other than OnBoard shows the standard label.
        default:
          return TextResources.ExecMode_Standard;
      }
    }

    public override bool Equals(object obj)
    {
      var execModeItem = obj as ExecModeItem;
      if (execModeItem != null)
        return (ExecMode == execModeItem.ExecMode);

      return base.Equals(obj);
    }

    public override int GetHashCode()
    {
      return mExecMode.GetHashCode();
    }
  }
}
