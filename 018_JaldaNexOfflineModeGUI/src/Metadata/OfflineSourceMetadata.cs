namespace JaldaNex.OfflineMode.GUI.Metadata
{
    using System;
    using System.Collections.Generic;
    using JaldaNex.OfflineMode.GUI.Models;
    using Interfaces;

    /// <summary>
    /// Implements the IOfflineSourceMetadata interface and stores various file metadata.
    /// </summary>
    internal class OfflineSourceMetadata : IOfflineSourceMetadata
    {
        #region Properties
        
        /// <summary>
        /// Gets or sets the name of the file format (mdf, asc, etc.).
        /// </summary>
        public string FormatName { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating the version of the used file format.
        /// </summary>
        public Version FormatVersion { get; set; }

        /// <summary>
        /// Gets or sets the name of the application that was the last one to modify the file.
        /// For example, if the file was created using CANape and modified using CANoe afterwards,
        /// this property would store "CANoe".
        /// </summary>
        public string CreatorApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the ID of the application that was the last one to modify the file.
        /// For example, if the file was created using CANape and modified using CANoe afterwards,
        /// this property would store CreatorApplicationId.CANoe.
        /// </summary>
        public CreatorApplicationId CreatorApplicationId { get; set; }
        
        /// <summary>
        /// Gets or sets the version of the application used to last modify the file.
        /// For example, if the file was created using CANape version 5.12.270 and modified using CANoe version 8.4.57 afterwards,
        /// this property would store Version(8,4,57).
        /// </summary>
        public Version CreatorApplicationVersion { get; set; }
        
        /// <summary>
        /// Gets or sets the name of a creator of the file, i.e., the person who performed the logging.
        /// In case there is been more than one "logging" session, this might refer to the person that did the logging
        /// the last time.
        /// </summary>
        public string CreatorUserName { get; set; }
        
        /// <summary>
        /// Gets a nullable value indicating whether the file is compressed. A value of null indicates that is currently unknown.
        /// </summary>
        public bool? IsCompressed { get; set; }
        
        /// <summary>
        /// Gets a value indicating the file size in bytes.
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// Gets or sets a nullable value indicating the size of the file in bytes if it were uncompressed.
        /// For uncompressed files, this can be set to FileSize or left to null. A null value indicates that
        /// the actual file size is unknown.
        /// </summary>
        public long? UncompressedFileSize { get; set; }
        
        /// <summary>
        /// Gets or sets a nullable value indicating the number of bus events stored in the file.
        /// A null value indicates that is currently unknown.
        /// </summary>
        public long? NumberOfEvents { get; set; }
       
        /// <summary>
        /// Gets or sets a nullable value indicating the start timestamp of the data stored in the file.
        /// A null value indicates that the start time is currently unknown.
        /// </summary>
        public DateTime? MeasurementStart { get; set; }
       
        /// <summary>
        /// Gets or sets a nullable value indicating the last timestamp of the data stored in the file.
        /// A null value indicates that the end time is currently unknown.
        /// </summary>
        public DateTime? LastTimeStamp { get; set; }

        /// <summary>
        /// Gets or sets the comment for this file.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the channel information for every bus channel in the file. 
        /// </summary>
        public IEnumerable<IChannelMetadata> ChannelInfos { get; set; }

        /// <summary>
        /// Gets or sets the splitting information for the file.
        /// </summary>
        public ISplittingInfo FileSplittingInfo { get; set; }

        /// <summary>
        /// Gets or sets miscellaneous data associated with the offline source.
        /// </summary>
        public IHierarchicalKeyValuePair MiscData { get; set; }

        #endregion
    }
}
