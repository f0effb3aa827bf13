using System.Collections.Generic;
using System.Windows.Threading;
using JaldaNex.BasicTypes;
using JaldaNex.GlobalMarkers;
using JaldaNex.GlobalMarkers.Dialogs;

namespace JaldaNex.StateMonitor.Interfaces
{
    /// <summary>
    /// Commands that will be implemented by the global markers object
    /// to support marker-related commands from the marker panel. This
    /// seemed like a better direction than having the panel depend
    /// on the global markers panel.
    /// </summary>
    internal interface IGlobalMarkerCommandSink
    {
        /// <summary>
        /// Service the marker commands act on, exposed so callers can reach marker groups beyond
        /// these commands.
        /// </summary>
        IGlobalMarkersService GlobalMarkerService { get; }
        void CreateMarkerAndGroup(MarkerParams createMarkerParams);
        void DeleteMarkerGroup(IMarkerGroup mg);
        /// <summary>
        /// Adds one marker at the given time to an existing group; the flag says whether the marker
        /// may be moved afterwards.
        /// </summary>
        void AddMarkerIntoGroup(IMarkerGroup mg, long markerTime, bool relocatable);
        void AddAllMarkersFromGroup(IMarkerGroup markerGroup);
        void GoToMarker(IMarker marker);
        void EditMarker(IMarkerGroup mg);
        void DeleteLocalMarkers();
        void HideSelectedMarkerGroup(IMarker selectedMarker);
        IEnumerable<IMarkerGroup> GetNonDisplayedMarkerGroups();
        void DisplayMarkerGroup(IMarkerGroup mMarkerGroup);
        IList<ConfiguredInterval> GetConfiguredMarkerMeasurements(IMarker marker);
        /// <summary>
        /// Replaces the measurements of the selected marker with the given interval list.
        /// </summary>
        void ApplyConfiguredMeasurementsForMarker(IMarker mSelectedMarker, IList<ConfiguredInterval> intervals);
        /// <summary>
        /// Returns a read-only collection, so callers cannot change the marker set through it.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyCollection<IMarker> GetMarkersForMyMeasurement(IMarker mSelectedMarker);
        void HideAllMarkers();
        void ShowAllMarkers();
        /// <summary>
        /// Counts cover local markers only, not those of other views.
        /// </summary>
        int GetNoOfLocalMarkers();
        int GetNoOfLocalMarkerGroups();
        List<IMarker> GetLocalVisibleMarkers();
        List<IMarkerGroup> GetLocalVisibleGroups();
        MarkerParams CreateDefaultParams();
    }
}
