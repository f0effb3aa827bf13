/*
 * Keeps a local list of cursor entries that wrap markers from a global marker service, and keeps
 * that list in step with the service. The constructor subscribes to the service's group-changed,
 * group-deleted, marker-deleted and reset events, and Dispose disposes the entries and
 * unsubscribes. Creating groups, deleting groups and adding markers to groups are requested from
 * the service and are guarded by the component's MarkerCreationAllowed or RunningMode flags;
 * entries are removed only in the event handlers and their helpers. An optional view, set through
 * RegisterGraphicalView, is told about registrations and gets BeginUpdate/EndUpdate brackets
 * around batch changes. Visibility is kept per entry through Enabled, and the group queries are
 * derived from the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.GlobalMarkers.Dialogs;

using GMService = JaldaNex.GlobalMarkers.IGlobalMarkersService;

using Marker = JaldaNex.GlobalMarkers.IMarker;


using MarkerGroup = JaldaNex.GlobalMarkers.IMarkerGroup;
using JaldaNex.SharedUtilsNET;
using JaldaNex.StateMonitor.Graphics;
using JaldaNex.StateMonitor.Component;
using System.Collections.ObjectModel;

namespace JaldaNex.StateMonitor.Controls.Views
{
  class GlobalMarkerManager : IGlobalMarkerCommandSink
  {
    #region private members

    /// <summary>
    /// Non-relocatable entries are inserted at index 0 and relocatable ones are appended, so
    /// relocatable entries end up at the tail. GetNoOfLocalMarkerGroups depends on this order.
    /// </summary>
    private List<GlobalMarkerInfo> mGlobalMarkers = new List<GlobalMarkerInfo>();

    private GMService mGlobalMarkerService;
    private StateMonitorComponent mComp;
    /// <summary>
    /// Null until RegisterGraphicalView is called, so every view call in this class is guarded by a
    /// null check.
    /// </summary>
    private IMarkerRegistration mView;

    #endregion

    #region Constructors, destructors

    public GlobalMarkerManager(GMService globalMarkerService, StateMonitorComponent comp)
    {
      mGlobalMarkerService = globalMarkerService;
      mComp = comp;

      // The handlers stay attached until Dispose, and the service's event lists keep this manager
      // reachable until then.
      RegisterMarkerServices();
    }

    #endregion        

    #region IDisposable Members

    public void Dispose()
    {
      foreach(var markerInfo in mGlobalMarkers)
      {
        markerInfo.Dispose();
      }
      mGlobalMarkers.Clear();

      UnregisterMarkerServices();
    }

    #endregion

    #region IGlobalMarkerCommandSink Members

    private void RegisterMarkerServices()
    {
      mGlobalMarkerService.GroupChanged += new EventHandler<GMService.GroupEventArgs>(OnMarkerGroupChanged);
      mGlobalMarkerService.GroupDeleted += new EventHandler<GMService.GroupEventArgs>(OnMarkerGroupDeleted);
      mGlobalMarkerService.MarkerDeleted += new EventHandler<GMService.MarkerEventArgs>(OnMarkerDeleted);
      mGlobalMarkerService.DataReset += new EventHandler<EventArgs>(OnMarkerReset);
    }

    private void UnregisterMarkerServices()
    {
      // Removing with a fresh delegate works because delegate equality compares target and method.
      mGlobalMarkerService.GroupChanged -= new EventHandler<GMService.GroupEventArgs>(OnMarkerGroupChanged);
      mGlobalMarkerService.GroupDeleted -= new EventHandler<GMService.GroupEventArgs>(OnMarkerGroupDeleted);
      mGlobalMarkerService.MarkerDeleted -= new EventHandler<GMService.MarkerEventArgs>(OnMarkerDeleted);
      mGlobalMarkerService.DataReset -= new EventHandler<EventArgs>(OnMarkerReset);
    }

    internal void OnMarkerDeleted(object sender, GMService.MarkerEventArgs e)
    {
      RemoveMarker(e.Marker);
    }

    internal void OnMarkerGroupDeleted(object sender, GMService.GroupEventArgs e)
    {
      // ToList is needed to use List.ForEach; each group is handled on its own, with its own view
      // update bracket.
      e.Groups.ToList().ForEach(g => RemoveMarkersWithGroup(g));
    }

    internal void OnMarkerReset(object sender, EventArgs e)
    {
      RemoveAllMarkers();
    }
    internal void OnMarkerGroupChanged(object sender, GMService.GroupEventArgs e)
    {
      e.Groups.ToList().ForEach(g => UpdateMarkersWithGroup(g));
    }

    internal void RegisterGraphicalView(IMarkerRegistration view)
    {
      mView = view;
    }

    /// <summary>
    /// Group identity is compared by reference, since == on interface-typed operands does not
    /// overload. The result is lazy, so it reads the list at enumeration time.
    /// </summary>
    IEnumerable<GlobalMarkerInfo> GetMarkersOfGroup(MarkerGroup group)
    {
      return mGlobalMarkers.Where(m => m.GetMarker().Group == group);
    }

    public void UpdateMarkersWithGroup(MarkerGroup iMarkerGroup)
    {
      // The bracket lets the view handle all the group's updates as one batch.
      if (mView != null)
        mView.BeginUpdate();

      foreach (var m in GetMarkersOfGroup(iMarkerGroup))
      {
        m.ApplyUpdate();
      }

      if (mView != null)
        mView.EndUpdate();
    }

    public void RemoveMarkersWithGroup(MarkerGroup iMarkerGroup)
    {
      // The lazy query is copied first, because removing from mGlobalMarkers while enumerating it
      // would throw InvalidOperationException.
      var markersToRemove = new List<GlobalMarkerInfo>(GetMarkersOfGroup(iMarkerGroup));

      if (mView != null)
        mView.BeginUpdate();

      foreach (var marker in markersToRemove)
      {
        if (mView != null)
          mView.UnregisterItem(marker);
        marker.Dispose();
        mGlobalMarkers.Remove(marker);
      }

      if (mView != null)
        mView.EndUpdate();

      // After the group's entries are gone, every remaining entry drops the measurement intervals
      // that point at markers of that group.
      foreach (var gmi in mGlobalMarkers)
      {
        gmi.VerifyMarkerMeasurement(iMarkerGroup);
      }
    }

    public void AddMarker(GlobalMarkerInfo gmi)
    {
      // The view learns about the entry before it enters the list.
      if (mView != null)
        mView.RegisterItem(gmi);

      // only the relocatable markers must be allways on the top
      if (gmi.IsRelocatable)
        mGlobalMarkers.Add(gmi);
      else
        mGlobalMarkers.Insert(0, gmi);
    }

    public void RemoveMarker(Marker iMarker)
    {
      // Removing inside the foreach is followed at once by break, so the enumerator is never
      // advanced after the change. Only the first matching entry is removed.
      foreach (var gmi in mGlobalMarkers)
      {
        if (gmi.Equals(iMarker))
        {
          if (mView != null)
            mView.UnregisterItem(gmi);
          gmi.Dispose();
          mGlobalMarkers.Remove(gmi);
          break;
        }
      }

      // This pruning runs even when no local entry wrapped the marker, so stale intervals are
      // still cleared.
      foreach (var gmi in mGlobalMarkers)
      {
        gmi.VerifyMarkerMeasurement(iMarker);
      }
    }

    /// <summary>
    /// The list is cleared only after the loop, because clearing it during enumeration would throw.
    /// Measurement pruning is skipped here because every entry goes.
    /// </summary>
    public void RemoveAllMarkers()
    {
      if (mView != null)
        mView.BeginUpdate();
      foreach (var marker in mGlobalMarkers)
      {
        if (mView != null)
          mView.UnregisterItem(marker);
        marker.Dispose();
      }
      if (mView != null)
        mView.EndUpdate();
      mGlobalMarkers.Clear();
    }

    /// <summary>
    /// Every entry is set: the one wrapping the given marker is highlighted and the others are
    /// cleared.
    /// </summary>
    public void HighlightMarker(Marker marker)
    {
      foreach (var marker1 in mGlobalMarkers)
      {
        marker1.Highlighted = marker1.Equals(marker);
      }
    }

    private void DeselectAllMarkers()
    {
      foreach (var m in mGlobalMarkers)
      {
        m.Highlighted = false;
        m.Captured = false;
      }
    }

    #endregion

    #region Return Information

    public GMService GlobalMarkerService
    {
      get { return mGlobalMarkerService; }
    }

    public MarkerParams CreateDefaultParams()
    {
      MarkerParams m = new MarkerParams();

      // These colours are only starting values, which the service may overwrite through the ref
      // parameters.
      Color background = Color.Blue;
      Color foreground = Color.White;

      mGlobalMarkerService.GetColors(ref background, ref foreground);
      m.BackgroundColor = background;
      m.ForegroundColor = foreground;

      m.Name = mGlobalMarkerService.CreateDefaultGroupName();
      return m;
    }

    #endregion

    #region Markers

    /// <summary>
    /// For example, a call with time 1000 uses the default name and colours with Time = 1000.
    /// </summary>
    public void CreateMarkerAndGroup(long time)
    {
      var createMarkerParams = CreateDefaultParams();
      createMarkerParams.Time = time;
      CreateMarkerAndGroup(createMarkerParams);
    }

    public void CreateMarkerAndGroup(MarkerParams createMarkerParams)
    {
      // If creation is not allowed, or the service returns no group, nothing is created.
      if (mComp.MarkerCreationAllowed)
      {
        MarkerGroup mg = mGlobalMarkerService.CreateMarkerGroup(createMarkerParams.Name, createMarkerParams.Description, createMarkerParams.BackgroundColor, createMarkerParams.ForegroundColor);
        if (mg != null)
        {
          // The marker is created relocatable, so AddMarker appends it to the tail, and it becomes
          // the only highlighted entry.
          Marker m = mg.CreateMarker(createMarkerParams.Time, true);
          GlobalMarkerInfo gmi = new GlobalMarkerInfo(mComp, m);
          AddMarker(gmi);

          HighlightMarker(m);
        }
      }
    }

    public void DeleteMarkerGroup(MarkerGroup mg)
    {
      // Deletion is skipped while the component is in running mode.
      if (mComp.RunningMode == false)
        mGlobalMarkerService.DeleteMarkerGroups(new MarkerGroup[] { mg });
    }

    public void EditMarker(MarkerGroup mg)
    {
      // The dialog only offers groups that have at least one enabled local entry.
      var visGroups = new ReadOnlyCollection<MarkerGroup>(GetLocalVisibleGroups());

      var mcd = new EditMarkerDialog(visGroups, mg, mComp.GetStateMonitor().Application, XAxisMode.XAxisModeTimeAbsolute, true, new VAbsoluteTime());
        //Edit dialog needs ApplicationWindow and isFromProgramm, those are only available in the components method, not the components view
      mcd.ShowDialog();

      // ShowDialog is modal, so the tooltips are refreshed after the dialog closes, to pick up any
      // edits.
      if(mView != null)
      {
        foreach (var item in GetMarkersOfGroup(mg))
        {
          mView.UpdateMarkerTooltip(item);
        }
      }
    }

    public void AddMarkerIntoGroup(MarkerGroup mg, long markerTime, bool relocatable)
    {
      // The instance held in the service's Groups list is looked up first, and the marker is
      // created on that instance. No local entry is added here.
      if ((mComp.RunningMode == false)
        && mGlobalMarkerService.Groups.Contains(mg))
        mGlobalMarkerService.Groups[mGlobalMarkerService.Groups.IndexOf(mg)].CreateMarker(markerTime, relocatable);
    }

    public void AddAllMarkersFromGroup(MarkerGroup markerGroup)
    {
      // Each marker goes through AddMarker and its ordering. Nothing checks whether a marker is
      // already in the list.
      foreach (var iMarker in markerGroup.Markers)
      {
        var mInfo = new GlobalMarkerInfo(mComp, iMarker);
        AddMarker(mInfo);
      }
    }


    public void GoToMarker(Marker marker)
    {
      if (marker == null)
        return;
      mComp.DisplayMarker(marker);
    }

    public void DeleteLocalMarkers()
    {
      // The set holds each group once, taken from all local entries, including disabled ones. The
      // list itself is not changed here.
      var markerGroups = new HashSet<MarkerGroup>();
      foreach (var m in mGlobalMarkers)
      {
        markerGroups.Add(m.GetMarker().Group);
      }

      mGlobalMarkerService.DeleteMarkerGroups(markerGroups);
    }

    public void HideSelectedMarkerGroup(Marker selectedMarker)
    {
      // Highlight and capture are cleared on every entry before the group's entries are disabled.
      DeselectAllMarkers();

      foreach (var m in mGlobalMarkers)
      {
        if (m.GetMarker().Group == selectedMarker.Group)
          m.Enabled = false;
      }
    }

    public IEnumerable<MarkerGroup> GetNonDisplayedMarkerGroups()
    {
      var displayedGroups = new HashSet<MarkerGroup>();
      var nonDisplayedGroups = new HashSet<MarkerGroup>();
      // A group is reported if it has any disabled entry, even when other entries of the group are
      // enabled. For example, group A with one enabled and one disabled entry is returned, and so
      // is a service group B that has no local entries.
      foreach (var m in mGlobalMarkers)
      {
        if (!m.Enabled)
          nonDisplayedGroups.Add(m.GetMarker().Group);
        else
          displayedGroups.Add(m.GetMarker().Group);
      }

      // Service groups with no enabled local entry are added, which covers groups never loaded
      // locally.
      foreach (var g in mGlobalMarkerService.Groups)
      {
        if (!displayedGroups.Contains(g))
          nonDisplayedGroups.Add(g);
      }
      return nonDisplayedGroups;
    }

    public void DisplayMarkerGroup(MarkerGroup markerGroup)
    {
      bool displayed = false;
      foreach (var m in mGlobalMarkers)
      {
        if (m.GetMarker().Group == markerGroup)
        {
          m.Enabled = true;
          displayed = true;
        }
      }

      // Only when no local entry belongs to the group are all of its markers wrapped and added, so
      // an existing group is never duplicated.
      if (!displayed)
      {
        AddAllMarkersFromGroup(markerGroup);
      }
    }

    public void ShowAllMarkers()
    {
      // The set is fully built before the loop, so the list can grow inside DisplayMarkerGroup
      // without breaking the enumeration.
      foreach (var markerGroup in GetNonDisplayedMarkerGroups())
      {
        DisplayMarkerGroup(markerGroup);
      }
    }


    public List<Marker> GetLocalVisibleMarkers()
    {
      var markers = new List<Marker>();
      foreach(var gmi in mGlobalMarkers)
      {
        if (gmi.Enabled)
          markers.Add(gmi.GetMarker());
      }

      return markers;
    }

    public List<MarkerGroup> GetLocalVisibleGroups()
    {
      // The groups are deduplicated through a HashSet, so the order of the returned list is not
      // defined.
      var markerGroups = new HashSet<MarkerGroup>();
      foreach (var gmi in mGlobalMarkers)
      {
        if (gmi.Enabled)
          markerGroups.Add(gmi.GetMarker().Group);
      }

      return new List<MarkerGroup>(markerGroups);
    }

    #region Marker Measurements
    public void ApplyConfiguredMeasurementsForMarker(Marker marker, IList<ConfiguredInterval> intervals)
    {
      foreach (var gmi in mGlobalMarkers)
      {
        // Only the first entry wrapping the marker gets the intervals; if there is no match,
        // nothing happens.
        if(gmi.Equals(marker))
        {
          gmi.ApplyMeasurements(intervals);
          break;
        }
      }
    }

    public IList<ConfiguredInterval> GetConfiguredMarkerMeasurements(Marker marker)
    {
      var listIntervals = new List<ConfiguredInterval>();
      foreach (var gmi in mGlobalMarkers)
      {
        if (gmi.Equals(marker))
        {
          // This returns the entry's own list instance, so a caller that changes it changes the
          // entry's measurements. With no match, an empty new list is returned.
          listIntervals = gmi.GetMarkerMeasurement();
          break;
        }
      }
      return listIntervals;
    }

    public ReadOnlyCollection<Marker> GetMarkersForMyMeasurement(Marker marker)
    {
      // The candidates are the enabled markers other than the given one.
      var markers = from gmi in mGlobalMarkers where gmi.Enabled && !gmi.Equals(marker) select gmi.GetMarker();
      return markers.ToList().AsReadOnly();
    }
    #endregion
    #endregion

    public void HideAllMarkers()
    {
      DeselectAllMarkers();

      foreach (var m in mGlobalMarkers)
      {
        m.Enabled = false;
      }
    }
    public int GetNoOfLocalMarkers()
    {
      return mGlobalMarkers.Count;
    }

    public int GetNoOfLocalMarkerGroups()
    {
      // This counts runs of consecutive entries that share a group, not distinct groups. For
      // example, groups A, A, B, A give 3.
      int result = 0;
      MarkerGroup markerGroupTemp = null;

      foreach(var markerInfo in mGlobalMarkers)
      {
        if (markerGroupTemp == null)
        {
          result++;
          markerGroupTemp = markerInfo.GetMarker().Group;
        }
        else if (markerGroupTemp != null
          && markerInfo.GetMarker().Group != markerGroupTemp)
        {
          result++;
          markerGroupTemp = markerInfo.GetMarker().Group;
        }
      }
      return result;
    }
  }
}
