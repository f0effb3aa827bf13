// Stand-in for the host's Car2x data manager (namespace JaldaNex.Wlan): the ITS nodes, their names and colours.
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// Keeps the Car2x nodes.
    /// </summary>
    public interface ICar2xDataManager
    {
        event EventHandler<Car2xNodeEventArgs> OnCar2xDatamanagerNodeUpdate;

        ICar2xNode GetItsNodeByDeviceId(uint deviceId);

        void NodeRename(ICar2xNode node, string name);

        void NodeSetColor(ICar2xNode node, uint color);
    }
}
