using System;
using System.Collections.Generic;
using JaldaNex.A429.IG.View.Presenters;

/// <summary>
/// Event args class which should be used when sending copy events to a MultipleSendListItemPresenter implementation.
/// </summary>
[Serializable()]
public class SendListItemCopyEventArgs : EventArgs
{
    /// <summary>
    /// Gets the hash code which should be used as a selector for a data source.
    /// </summary>
    internal Int32 DataSourceHashCode { get; private set; }

    /// <summary>
    /// Gets the send item presenters which should be copied.
    /// </summary>
    internal List<FramePresenter> PresentersToCopy { get; private set; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="presentersToCopy">
    /// The presenters to copy.
    /// </param>
    /// <param name="dataSourceHashCode">
    /// The hash code of the datasource which should be used.
    /// </param>
    internal SendListItemCopyEventArgs(List<FramePresenter> presentersToCopy, Int32 dataSourceHashCode)
    {
        DataSourceHashCode = dataSourceHashCode;
        PresentersToCopy = presentersToCopy;
    }
}
