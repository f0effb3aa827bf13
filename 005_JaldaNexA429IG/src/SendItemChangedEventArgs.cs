using System;
using JaldaNex.A429.IG.View.Presenters;

/// <summary>
/// Event Arguments for all event handlers registered with the SingleItemChanged event.
/// </summary>
public class SendItemChangedEventArgs : EventArgs
{
    internal FramePresenter ItemPresenter { get; set; }

    /// <summary>
    /// Constructor of the single item event arguments.
    /// </summary>
    /// <param name="changedPresenter">The changed ItemPresenter item of the send list.</param>
    internal SendItemChangedEventArgs(FramePresenter changedPresenter)
    {
        ItemPresenter = changedPresenter;
    }
}
