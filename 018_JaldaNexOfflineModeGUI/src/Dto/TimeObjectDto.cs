namespace JaldaNex.OfflineMode.GUI.Dto
{
    using System.Runtime.Serialization;
    using JaldaNex.OfflineMode.GUI.Dto.Interfaces;

    /// <summary>
    /// Implementation of <see cref="ITimeObjectDto"/>
    /// </summary>
    [DataContract(Name = "TimeObject", Namespace = "")]
    internal class TimeObjectDto : ITimeObjectDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeObjectDto"/> class.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <param name="mode">The mode.</param>
        public TimeObjectDto(long time, TimeMode mode)
        {
            // Time is stored as given; its meaning depends on Mode, and no range is checked here.
            Time = time;
            // Mode and Time are serialized under fixed names with an empty namespace, so renaming
            // the properties keeps the stored format only while those names stay.
            Mode = mode;
        }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        /// <value>The time.</value>
        [DataMember(Name = "Time")]
        public long Time { get; set; }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        [DataMember(Name = "Mode")]
        public TimeMode Mode { get; set; }

       
        /// <summary>
        /// Gets or sets the extension data of the data object
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
