using System;

using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Services.Data
{
  /// <summary>
  /// Records when a change of a given type happened and whether it still needs to be reported.
  /// </summary>
  internal class ChangeState
  {
    public ChangeState(DateTime changeTime, ChangeType change, bool hasToBeReported = true)
    {
      ChangeTime = changeTime;
      ChangeType = change;
      HasToBeReported = hasToBeReported;
    }

    public DateTime ChangeTime { get; set; }

    public ChangeType ChangeType { get; set; }

    /// <summary>
    /// If <code>false</code> no event is raised. This means successive events of the same kind are ignored until another event was reported.
    /// </summary>
    public bool HasToBeReported { get; set; }
  }
}
