namespace JaldaNex.OfflineMode.GUI.Metadata
{
    using System;
    using JaldaNex.OfflineMode.GUI.Helpers;
    using Interfaces;

    /// <summary>
    /// Implements the ISplittingInfo interface and stores splitting information for a file.
    /// </summary>
    internal class SplittingInfo : ISplittingInfo
    {
        #region Constructors

     	/// <summary>
        /// Initializes a new instance of the <see cref="SplittingInfo"/> class.
        /// </summary>
        /// <param name="groupId">An identifier of a group of files that were split together, i.e.,
        /// every member of the group has the same GroupId.</param>
        /// <param name="recorderId">An identifier of the recorder the file was created with
        /// within the measurement the file belongs to.</param>
        /// <param name="orderField">An identifier of the subfile the file represents
        /// for the split group, i.e., parts of a split file can be sorted.</param>
        /// <param name="indexField">An identifier of the file within a logsession recorder.</param>
        public SplittingInfo(string groupId, string recorderId, long orderField, long? indexField = default(long?))
        {
            // Only groupId is required; recorderId may be null, and a missing index is represented
            // by a null indexField.
            if (groupId == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => groupId));
            }

            GroupId = groupId;
            // RecorderId is stored as given, including null, and the public setters allow every
            // field to change after construction.
            RecorderId = recorderId;
            OrderField = orderField;
            IndexField = indexField;
        }

     	#endregion

        #region Properties
        
        /// <summary>
        /// Gets or sets an identifier of the recorder the file was created with
        /// within the measurement the file belongs to.
        /// </summary>
        public string RecorderId { get; set; }
        
        /// <summary>
        /// Gets or sets an identifier of a group of files that were split together, i.e.,
        /// every member of the group has the same GroupId.
        /// </summary>
        public string GroupId { get; set; }
        
        /// <summary>
        /// Gets or sets an identifier of the subfile the file represents
        /// for the split group, i.e., parts of a split file can be sorted.
        /// </summary>
        public long OrderField { get; set; }
        
        /// <summary>
        /// Gets or sets an identifier of the file within a logsession recorder.
        /// </summary>
        public long? IndexField { get; set; }
            
        #endregion Properties
    }
}
