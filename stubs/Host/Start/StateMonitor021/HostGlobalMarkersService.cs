// Host stand-in: the global markers service; keeps the marker groups in memory.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using JaldaNex.GlobalMarkers;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// Keeps the marker groups all windows share.
    /// </summary>
    public class HostGlobalMarkersService : IGlobalMarkersService
    {
        private readonly List<IMarkerGroup> mGroups = new List<IMarkerGroup>();

        public event EventHandler<IGlobalMarkersService.GroupEventArgs> GroupChanged;

        public event EventHandler<IGlobalMarkersService.GroupEventArgs> GroupDeleted;

        public event EventHandler<IGlobalMarkersService.MarkerEventArgs> MarkerDeleted;

        public event EventHandler<EventArgs> DataReset;

        public IList<IMarkerGroup> Groups
        {
            get { return mGroups; }
        }

        public void GetColors(ref Color background, ref Color foreground)
        {
        }

        public string CreateDefaultGroupName()
        {
            int n = 1;
            while (mGroups.Any(g => g.Name == "Marker " + n))
                n++;
            return "Marker " + n;
        }

        public IMarkerGroup CreateMarkerGroup(string name, string description, Color background, Color foreground)
        {
            HostMarkerGroup group = new HostMarkerGroup(name, description, background, foreground);
            mGroups.Add(group);
            if (GroupChanged != null)
                GroupChanged(this, new IGlobalMarkersService.GroupEventArgs(new IMarkerGroup[] { group }));
            return group;
        }

        public void DeleteMarkerGroups(IEnumerable<IMarkerGroup> groups)
        {
            List<IMarkerGroup> deleted = groups.Where(g => mGroups.Remove(g)).ToList();
            if (deleted.Count > 0 && GroupDeleted != null)
                GroupDeleted(this, new IGlobalMarkersService.GroupEventArgs(deleted));
        }

        public IMarker GetNext(ReadOnlyCollection<IMarker> markers, IMarker marker)
        {
            return markers.Where(m => m != marker && m.Time > marker.Time).OrderBy(m => m.Time).FirstOrDefault();
        }

        public IMarker GetPrevious(ReadOnlyCollection<IMarker> markers, IMarker marker)
        {
            return markers.Where(m => m != marker && m.Time < marker.Time).OrderByDescending(m => m.Time).FirstOrDefault();
        }
    }
}
