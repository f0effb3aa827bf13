// Stand-in for the host's global markers service (namespace JaldaNex.GlobalMarkers): the markers all windows share.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace JaldaNex.GlobalMarkers
{
    /// <summary>
    /// Keeps the marker groups of the configuration.
    /// </summary>
    public interface IGlobalMarkersService
    {
        /// <summary>
        /// The groups that changed or were deleted.
        /// </summary>
        public class GroupEventArgs : EventArgs
        {
            public GroupEventArgs(IEnumerable<IMarkerGroup> groups)
            {
                Groups = groups;
            }

            public IEnumerable<IMarkerGroup> Groups { get; private set; }
        }

        /// <summary>
        /// The marker that was deleted.
        /// </summary>
        public class MarkerEventArgs : EventArgs
        {
            public MarkerEventArgs(IMarker marker)
            {
                Marker = marker;
            }

            public IMarker Marker { get; private set; }
        }

        event EventHandler<GroupEventArgs> GroupChanged;

        event EventHandler<GroupEventArgs> GroupDeleted;

        event EventHandler<MarkerEventArgs> MarkerDeleted;

        event EventHandler<EventArgs> DataReset;

        IList<IMarkerGroup> Groups { get; }

        void GetColors(ref Color background, ref Color foreground);

        string CreateDefaultGroupName();

        IMarkerGroup CreateMarkerGroup(string name, string description, Color background, Color foreground);

        void DeleteMarkerGroups(IEnumerable<IMarkerGroup> groups);

        IMarker GetNext(ReadOnlyCollection<IMarker> markers, IMarker marker);

        IMarker GetPrevious(ReadOnlyCollection<IMarker> markers, IMarker marker);
    }
}
