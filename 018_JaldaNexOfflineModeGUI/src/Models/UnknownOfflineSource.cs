namespace JaldaNex.OfflineMode.GUI.Models
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Runtime.Serialization;
    using JaldaNex.OfflineMode.GUI.Models.Interfaces;
    using JaldaNex.OfflineMode.GUI.Resources;

    /// <summary>
    /// Unknown offline source
    /// </summary>
    internal class UnknownOfflineSource : IUnknownOfflineSource
    {
        #region Constructors

        /// <summary>
        /// Constructor for unknown offline source instance
        /// </summary>
        public UnknownOfflineSource()
        {
            // Starts empty so targets can be read without a null check; the setter is private, so
            // only this class replaces the list.
            CurrentTargetIds = new List<string>();
        }

        #endregion
        #region Public Methods and Operators

        /// <summary>
        /// Returns a deep clone of this object
        /// </summary>
        public IOfflineSource DeepClone()
        {
            // The target id list is copied so the clone can change targets on its own;
            // ExtensionData is shared by reference, keeping the unknown contract data that this
            // placeholder cannot interpret.
            return
                new UnknownOfflineSource()
                    {
                        CurrentTargetIds = this.CurrentTargetIds.ToList(),
                        LastTimeStamp = this.LastTimeStamp,
                        MeasurementStart = this.MeasurementStart,
                        Id = Id,
                        TypeName = TypeName,
                        TypeNamespace = TypeNamespace,
                        ExtensionData = ExtensionData
                    };
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets a collection containing ids of current target fields
        /// </summary>
        public IList<string> CurrentTargetIds { get; private set; }

        /// <summary>
        /// Gets or sets the last time stamp of offline source
        /// </summary>
        public long? LastTimeStamp { get; set; }

        /// <summary>
        /// Gets or sets the measurement start of offline source
        /// </summary>
        public long? MeasurementStart { get; set; }

        /// <summary>
        /// Gets the id of the source
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the full name of the file
        /// </summary>
        public string FullName { get { return Texts.UnknownOfflineSource; } }

        /// <summary>
        /// Gets the DisplayName
        /// </summary>
        public string DisplayName { get { return Texts.UnknownOfflineSource; } }
        #endregion

        #region Public Events

        /// <summary>
        /// The current targets changed
        /// </summary>
        public event NotifyCollectionChangedEventHandler CurrentTargetsChanged;

        /// <summary>
        /// The is active changed
        /// </summary>
        public event System.EventHandler IsActiveChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the extension data of the data object
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }

        /// <summary>
        /// Gets or sets the full name of the type the data contract represents.
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Gets or sets the namespace of the data contract.
        /// </summary>
        public string TypeNamespace { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Raises the <see cref="E:CurrentTargetsChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnCurrentTargetsChanged(NotifyCollectionChangedEventArgs e)
        {
            // Copying the delegate first keeps a handler removed on another thread from leaving a
            // null between the check and the call.
            var handler = this.CurrentTargetsChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Called when [is active changed].
        /// </summary>
        protected virtual void OnIsActiveChanged()
        {
            // The same local copy pattern as for the targets event; nothing in this class calls
            // these raisers, so only subclasses can fire them.
            var handler = this.IsActiveChanged;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        #endregion
    }
}
