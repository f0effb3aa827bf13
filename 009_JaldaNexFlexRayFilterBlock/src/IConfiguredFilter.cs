namespace JaldaNex.FlexRay.FilterBlock
{
    using System.Drawing;

    using JaldaNex;

    /// <summary>
    /// A interface which represents a configured filter.
    /// </summary>
    internal interface IConfiguredFilter : System.Runtime.Serialization.ISerializable, System.IDisposable
    {
        /// <summary>
        /// Binds a filter model to this instance.
        /// </summary>
        /// <param name="m">A given filter model instance.</param>
        void Bind2Model(FilterModel m);

        /// <summary>
        /// Removes the binded filter model.
        /// </summary>
        void RemoveBinding();

        /// <summary>
        /// Updates the data based on the filter model.
        /// </summary>
        void UpdateData();

        /// <summary>
        /// Gets the from DBConfiguredConditionController used configured event.
        /// </summary>
        IConfiguredEvent ConfigEvent { get; }
    }

    /// <summary>
    /// A interface which represents a configured condtion.
    /// </summary>
    internal interface IConfiguredECUFilter : IConfiguredFilter, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        IConfiguredECUFilter Clone();

        /// <summary>
        /// Gets the property list.
        /// </summary>
        /// <returns>A list of properties.</returns>
        System.Collections.Generic.List<IFilterProperty> GetProperties();

        /// <summary>
        /// Gets or sets a value indicating if this instance is enabled.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets a value indicating if this instance has a database connection.
        /// </summary>
        bool HasDBConnection { get; }

        /// <summary>
        /// Gets the name of the condition.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the long name of the condition.
        /// </summary>
        string LongName { get; }

        /// <summary>
        /// Gets the name of the database.
        /// </summary>
        string DatabaseName { get; }

        /// <summary>
        /// Gets or sets a value which indicates the direction.
        /// </summary>
        string Direction { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the channel mask.
        /// </summary>
        ChannelMaskFlag ChannelMask { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the channel.
        /// </summary>
        int Channel { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the service type
        /// </summary>
        string ServiceType { get; set; }
    }

    /// <summary>
    /// A interface which represents a configured sevice type.
    /// </summary>
    internal interface IConfiguredServiceTypeFilter : IConfiguredFilter, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Gets or sets a value indicating if this instance is enabled.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the channel.
        /// </summary>
        int Channel { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the service type
        /// </summary>
        string ServiceType { get; set; }
    }

    /// <summary>
    /// A interface which represents a configured event.
    /// </summary>
    internal interface IConfiguredEventFilter : IConfiguredFilter, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Gets the name of the event.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the image icon of the event.
        /// </summary>
        Image Image { get; }

        /// <summary>
        /// Gets or sets the activation flag.
        /// </summary>
        ActivationFlagPresenter Enabled { get; set; }
    }

    /// <summary>
    /// A interface which represents a configured flexray pdu.
    /// </summary>
    internal interface IConfiguredPDUFilter : IConfiguredFilter, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        IConfiguredPDUFilter Clone();

        /// <summary>
        /// Gets the property list.
        /// </summary>
        /// <returns>A list of properties.</returns>
        System.Collections.Generic.List<IFilterProperty> GetProperties();

        /// <summary>
        /// Gets or sets a value indicating if this instance is enabled.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets a value indicating if this instance has a database connection.
        /// </summary>
        bool HasDBConnection { get; }

        /// <summary>
        /// Gets the name of the condition.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the long name of the condition.
        /// </summary>
        string LongName { get; }

        /// <summary>
        /// Gets the name of the database.
        /// </summary>
        string DatabaseName { get; }

        /// <summary>
        /// Gets the PDU's channel.
        /// </summary>
        int Channel { get; }

        /// <summary>
        /// Gets or sets a value indicating the pdu's channel mask value.
        /// </summary>
        ChannelMaskFlag ChannelMask { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the direction.
        /// </summary>
        string Direction { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the status of the pdu's update bit.
        /// </summary>
        string UpdateBit { get; set; }

        /// <summary>
        /// Gets the flexray timing.
        /// </summary>
        string Timing { get; }

        /// <summary>
        /// Gets the service type.
        /// </summary>
        string ServiceType { get; }

        /// <summary>
        /// Gets the send node of the pdu.
        /// </summary>
        string SendNode { get; }
    }

    /// <summary>
    /// A interface which represents a configured flexray frame.
    /// </summary>
    internal interface IConfiguredFrameFilter : System.Runtime.Serialization.ISerializable, IConfiguredFilter
    {
        /// <summary>
        /// Gets the flexray timing.
        /// </summary>
        string Timing { get; }

        /// <summary>
        /// Gets a property list.
        /// </summary>
        /// <returns>A property list.</returns>
        System.Collections.Generic.List<IFilterProperty> GetProperties();

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        IConfiguredFrameFilter Clone();

        /// <summary>
        /// Gets or sets a value indicating if this instance is enabled.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets a value indicating if this instance has a database connection.
        /// </summary>
        bool HasDBConnection { get; }

        /// <summary>
        /// Gets the name of the frame.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets or sets a value which indicates the direction.
        /// </summary>
        string Direction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the channel mask of the frame.
        /// </summary>
        ChannelMaskFlag ChannelMask { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the frames channel.
        /// </summary>
        int Channel { get; set; }

        /// <summary>
        /// Gets the value of the frame's send node.
        /// </summary>
        string SendNode { get; }

        /// <summary>
        /// Gets or sets a value which indicates the nm flag.
        /// </summary>
        string NF { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the pp flag.
        /// </summary>
        string PP { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the sync flag.
        /// </summary>
        string Sync { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the startup flag.
        /// </summary>
        string Startup { get; set; }

        /// <summary>
        /// Gets or sets the slot identifier 1.
        /// </summary>
        int SlotID1 { get; set; }

        /// <summary>
        /// Gets or sets the slot identifier 2.
        /// </summary>
        int SlotID2 { get; set; }

        /// <summary>
        /// Gets or sets the base cycle.
        /// </summary>
        int BaseCycle { get; set; }

        /// <summary>
        /// Gets or sets the cycle repetition.
        /// </summary>
        int CycleRepetition { get; set; }

        /// <summary>
        /// Gets a value which indicates the frame service type.
        /// </summary>
        string ServiceType { get; }

        /// <summary>
        /// Gets a value which indicates in which segment the frame is sent.
        /// </summary>
        ScheduleSegment Schedule { get; }
    }
}
