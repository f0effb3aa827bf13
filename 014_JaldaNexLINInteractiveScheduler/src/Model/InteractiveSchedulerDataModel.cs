using System;

using JaldaNex.LIN.InteractiveScheduler.Model.Network;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.View;
using JaldaNex.LIN.InteractiveScheduler.Model.Settings;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;

using JaldaNex.Serialization;
using System.Runtime.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model
{
    /// <summary>
    /// The data container of the CANalyzer/CANoe add on serving as data model
    /// </summary>
    [Serializable, Versionable(1, 0, 0)]
    class InteractiveSchedulerDataModel : SerializablePropertyList
    {
		/// <summary>
		/// The three parts are kept in the base property list, not in fields. The protected setters
		/// mean outside code can change what a part holds but cannot replace the part itself.
		/// </summary>
		public ViewDataModel ViewData { get { return GetPropertyValue<ViewDataModel>(); } protected set { SetPropertyValue<ViewDataModel>(value); } }

		public INetworkList Networks { get { return GetPropertyValue<INetworkList>(); } protected set { SetPropertyValue<INetworkList>(value); } }

        public SettingsDataModel Settings { get { return GetPropertyValue<SettingsDataModel>(); } protected set { SetPropertyValue<SettingsDataModel>(value); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="InteractiveSchedulerDataModel"/> class.
        /// </summary>
        public InteractiveSchedulerDataModel()
        {
            // A new model gets all three parts here, so none is null after construction. The
            // deserialization constructor creates none and leaves them to the base constructor.
            ViewData = new ViewDataModel();
            Networks = new NetworkList();
            Settings = new SettingsDataModel();
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected InteractiveSchedulerDataModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Releases unmanaged- and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
			if (disposing)
			{
				// Parts are released only on an explicit Dispose. When disposing is false they are
				// left alone, and only base.Dispose runs.
				DisposePropertyAndSetToNull(this, t => t.ViewData, true);
				DisposePropertyAndSetToNull(this, t => t.Networks, true);
                DisposePropertyAndSetToNull(this, t => t.Settings, true);
			}
			base.Dispose(disposing);
        }
    }
}
