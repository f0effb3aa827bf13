namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// A values which indicates the mode.
    /// </summary>
    public enum OperationMode
    {
        /// <summary>
        /// Pass configured filters.
        /// </summary>
        PassFilter = 0,

        /// <summary>
        /// Block configured filters.
        /// </summary>
        BlockFilter = 1,
    }

    /// <summary>
    /// A enum which represents the schedule of a flexray frame.
    /// </summary>
    internal enum ScheduleSegment
    {
        /// <summary>
        /// The given frame is not defined in the database.
        /// </summary>
        Uknown,

        /// <summary>
        /// The given frame is sent in the static segment.
        /// </summary>
        Static,

        /// <summary>
        /// The given frame is sent in the dynamic segment.
        /// </summary>
        Dynamic,
    }

    /// <summary>
    /// A flag which indicates if a configured filter is enabled.
    /// </summary>
    internal enum ActivationFlag
    {
        /// <summary>
        /// Is disabled.
        /// </summary>
        Disabled = 0,

        /// <summary>
        /// Is enabled.
        /// </summary>
        Enabled = 1,

        /// <summary>
        /// Is ignored.
        /// </summary>
        Ignored = 2,
    }

    /// <summary>
    /// A enum which represents a set of control types.
    /// </summary>
    internal enum ControlType
    {
        /// <summary>
        /// The frame filter control.
        /// </summary>
        FrameControl = 0,

        /// <summary>
        /// The pdu filter control.
        /// </summary>
        PDUControl = 1,

        /// <summary>
        /// The ecu filter control.
        /// </summary>
        ECUControl = 2,

        /// <summary>
        /// The event filter control.
        /// </summary>
        EventControl = 3,

        /// <summary>
        /// The service type filter control.
        /// </summary>
        ServiceTypeControl = 4
    }

    /// <summary>
    /// A enum which represents a set of menu types.
    /// </summary>
    internal enum CommandMenuType
    {
        /// <summary>
        /// A menu with integrated commands.
        /// </summary>
        ContextMenu = 0,

        /// <summary>
        /// A menu on the toolbar.
        /// </summary>
        ToolBarMenu = 1,
    }

    /// <summary>
    /// A enum which represents a set of menu groups.
    /// </summary>
    internal enum MenuGroup
    {
        /// <summary>
        /// No group type.
        /// </summary>
        None = 0,

        /// <summary>
        /// All types.
        /// </summary>
        All = 1,

        /// <summary>
        /// A group of edit commands.
        /// </summary>
        Edit = 2,

        /// <summary>
        /// A group of view commands.
        /// </summary>
        View = 3,
    }

    /// <summary>
    /// A enum which represents the direction of a message or signal.
    /// </summary>
    internal enum DirectionType
    {
        /// <summary>
        /// Transmit.
        /// </summary>
        Tx = 0,

        /// <summary>
        /// Receive.
        /// </summary>
        Rx = 1,

        /// <summary>
        /// Transmit and receive.
        /// </summary>
        TxRx = 2,
    }

    /// <summary>
    /// A enum which represents the channel mask of a flexray frame.
    /// </summary>
    internal enum ChannelMaskFlag
    {
        /// <summary>
        /// Channel A.
        /// </summary>
        A = 0x1,

        /// <summary>
        /// Channel B.
        /// </summary>
        B = 0x2,

        /// <summary>
        /// Channel A and B.
        /// </summary>
        AB = 0x3,

        /// <summary>
        /// Uknown
        /// </summary>
        Uknown = 0x4,
    }

    /// <summary>
    /// A enum which represents a set of flags.
    /// </summary>
    internal enum FlagType
    {
        /// <summary>
        /// The flag is set.
        /// </summary>
        Set = 0,

        /// <summary>
        /// The flag is not set.
        /// </summary>
        NotSet = 1,

        /// <summary>
        /// Unknown state.
        /// </summary>
        Uknown = 2,
    }
}
