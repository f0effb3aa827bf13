using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using System;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;
using Vector.Common;

namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
    /// <summary>
    /// Base class for all V..PropertyGridPresenter classes
    /// </summary>
    internal abstract class VPropertyGridPresenter
    {
        /// <summary>
        /// Will be called when the database file of a device has been replaced
        /// </summary>
        /// <param name="device">Device whose database has been replaced</param>
        /// <param name="newAbsoluteDatabaseFileName">The new Database file path</param>
        public delegate void DatabaseReplacedHandler(VDevice device, String newAbsoluteDatabaseFileName);

        /// <summary>
        /// Will be called when the database file of a device has been replaced
        /// </summary>
        public event DatabaseReplacedHandler DatabaseReplaced;

        /// <summary>
        /// Informs the caller that the database of the specified device was replaced
        /// </summary>
        /// <param name="device">Device whose database has been replaced</param>
        /// <param name="newAbsoluteDatabaseFileName">The new Database file path</param>
        protected void HandleDatabaseReplaced(VDevice device, String newAbsoluteDatabaseFileName)
        {
            // With no subscribers, replacing a database is silently ignored.
            if (DatabaseReplaced != null)
            {
                // The event is read twice, so a handler removed on another thread between the
                // check and the call could leave it null. Subscribers run synchronously on the
                // caller's thread, in the order they were added.
                DatabaseReplaced(device, newAbsoluteDatabaseFileName);
            }
        }
    }
}
