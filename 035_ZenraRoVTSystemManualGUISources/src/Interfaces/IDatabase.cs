using System;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    public interface IDatabase
    {
        event EventHandler OnDatabaseChanged;

        /// <summary>
        /// This lets a caller raise OnDatabaseChanged explicitly.
        /// </summary>
        void FireChangedEvent();
        IVTInfo GetInfoObjectByName(string name);
        VTSystemInfo GetVTSystemInfo();

        /// <summary>
        /// Updates the tree view to the provided vtSystem config file.
        /// If config does not differ to already known one: no update
        /// If config differs: delete old objects and creates new ones
        /// </summary>
        void UpdateDatabase(IVTSConfig newVtsConfig, ISysvarProvider sysvarProvider);
    }
}
