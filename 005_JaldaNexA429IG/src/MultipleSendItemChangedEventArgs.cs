using System;
using System.Collections.Generic;
using JaldaNex.A429.IG.View.Presenters;

/// <summary>
/// Event Arguments for all event handlers registered with the MultipleItemChanged event.
/// </summary>
public class MultipleSendItemChangedEventArgs : EventArgs
{
    internal List<FramePresenter> ItemPresenters { get; set; }

    internal FramePresenter FocusedPresenter { get; set; }

    /// <summary>
    /// Constructor of the multiple item event arguments.
    /// </summary>
    /// <param name="changedPresenters">The changed FramePresenter items of the send list selection.</param>
    /// <param name="focusedPresenter">The focused FramePresenter item.</param>
    internal MultipleSendItemChangedEventArgs(List<FramePresenter> changedPresenters, FramePresenter focusedPresenter)
    {
        ItemPresenters = changedPresenters;
        this.FocusedPresenter = focusedPresenter;
    }
}
