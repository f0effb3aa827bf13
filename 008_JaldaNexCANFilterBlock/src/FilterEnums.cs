namespace JaldaNex.CAN.FilterBlock
{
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
        /// The ecu filter control.
        /// </summary>
        ECUControl = 1,

        /// <summary>
        /// The event filter control.
        /// </summary>
        EventControl = 2,
    }

    /// <summary>
    /// The kind of menu a command is shown in.
    /// </summary>
    internal enum CommandMenuType
    {
        /// <summary>
        /// The context menu of a view.
        /// </summary>
        ContextMenu = 0,

        /// <summary>
        /// A drop-down menu of the toolbar.
        /// </summary>
        ToolbarMenu = 1,
    }

    /// <summary>
    /// The menu group a command belongs to.
    /// </summary>
    internal enum CommandMenuGroup
    {
        /// <summary>
        /// The edit menu.
        /// </summary>
        Edit = 0,

        /// <summary>
        /// The view menu.
        /// </summary>
        View = 1,

        /// <summary>
        /// The view menu (the name the frame view files its group and column commands under).
        /// </summary>
        Focus = View,
    }

    /// <summary>
    /// The direction of a frame.
    /// </summary>
    internal enum DirectionType
    {
        /// <summary>
        /// Received.
        /// </summary>
        Rx = 0,

        /// <summary>
        /// Transmitted.
        /// </summary>
        Tx = 1,

        /// <summary>
        /// Received and transmitted.
        /// </summary>
        TxRx = 2,
    }

    /// <summary>
    /// The data field setting of a frame filter.
    /// </summary>
    internal enum DataFieldFlagType
    {
        /// <summary>
        /// The data field is ignored.
        /// </summary>
        Ignore = 0,

        /// <summary>
        /// The data field is modified.
        /// </summary>
        Modified = 1,

        /// <summary>
        /// The data field is unmodified.
        /// </summary>
        Unmodified = 2,
    }

    /// <summary>
    /// The configurable columns of the filter views.
    /// </summary>
    internal enum FilterColType
    {
        /// <summary>
        /// Frame: enabled.
        /// </summary>
        MsgEnabled = 0,

        /// <summary>
        /// Frame: channel.
        /// </summary>
        MsgChannel = 1,

        /// <summary>
        /// Frame: CAN identifier.
        /// </summary>
        MsgCANID = 2,

        /// <summary>
        /// Frame: name.
        /// </summary>
        MsgName = 3,

        /// <summary>
        /// Frame: send node.
        /// </summary>
        MsgSendNode = 4,

        /// <summary>
        /// ECU: enabled.
        /// </summary>
        ECUEnabled = 5,

        /// <summary>
        /// ECU: channel.
        /// </summary>
        ECUChannel = 6,

        /// <summary>
        /// ECU: name.
        /// </summary>
        ECUName = 7,

        /// <summary>
        /// ECU: frames.
        /// </summary>
        ECUMessages = 8,
    }

    /// <summary>
    /// The column schemas of the filter views.
    /// </summary>
    internal enum FilterSchemaType
    {
        /// <summary>
        /// The CAN schema.
        /// </summary>
        CAN = 0,
    }

    /// <summary>
    /// The grouping of the frame rows.
    /// </summary>
    internal enum FilterFrameGroup
    {
        /// <summary>
        /// No grouping.
        /// </summary>
        None = 0,

        /// <summary>
        /// Grouped by channel.
        /// </summary>
        Channel = 1,
    }
}
