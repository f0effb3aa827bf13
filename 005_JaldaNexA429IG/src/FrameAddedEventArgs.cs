using System;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.View.Presenters;

/// <summary>
/// Base class for all kind of FrameAddedEventArgs.
/// </summary>
public abstract class FrameAddedEventArgsBase : EventArgs
{
    internal decimal PositionNumber
    {
        get;
        private set;
    }

    protected FrameAddedEventArgsBase(decimal positionNumber)
    {
        this.PositionNumber = positionNumber;
    }
}

/// <summary>
/// Event Arguments for all event handlers registered with the FrameAdded event.
/// </summary>
public class DbFrameAddedEventArgs : FrameAddedEventArgsBase
{
    internal DatabaseFrameID DatabaseID
    {
        get;
        private set;
    }

    internal DbFrameAddedEventArgs(DatabaseFrameID databaseID, decimal positionNumber)
        : base(positionNumber)
    {
        this.DatabaseID = databaseID;
    }
}
/// <summary>
/// Event Arguments for all event handlers registered with the FrameAdded event.
/// </summary>
public class RawFrameAddedEventArgs : FrameAddedEventArgsBase
{
    internal ARINC429Word Frame
    {
        get;
        set;
    }

    internal RawFrameAddedEventArgs(ARINC429Word frame, decimal positionNumber)
        : base(positionNumber)
    {
        this.Frame = frame;
    }
}
