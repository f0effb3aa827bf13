/*
 * Wraps one global marker as a state monitor cursor. The time, label, colours and relocatability
 * come from the wrapped marker, and a time set on the cursor is written through to it. Each entry
 * also holds a list of configured interval measurements, which is pruned when a referenced marker
 * or group is deleted. A labelled, non-highlighted marker is drawn with a rhombus handle and a
 * line in its group's background colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JaldaNex.SharedUtilsNET;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Rendering;
using Marker = JaldaNex.GlobalMarkers.IMarker;
using MarkerGroup = JaldaNex.GlobalMarkers.IMarkerGroup;
using ConfiguredInterval = JaldaNex.GlobalMarkers.Dialogs.ConfiguredInterval;

namespace JaldaNex.StateMonitor.Graphics
{
  using System.Drawing;

  sealed class GlobalMarkerInfo : StateMonitorCursor, IDisposable, IEquatable<Marker>
  {
    private List<ConfiguredInterval> mConfiguredIntervalMeasurements;

    /// <summary>
    /// True only while the Time setter is running.
    /// </summary>
    private bool mStimulator;
    //keep a reference to the marker, all stuff like name, color...is held within marker
    private Marker mMarker;

    public override long Time
    {
      get { return base.Time; }
      set
      {
        // The flag is set before the marker is written. If ApplyUpdate runs during the
        // mMarker.Time assignment, it returns early and does not overwrite the cursor time.
        mStimulator = true;
        base.Time = value;
        mMarker.Time = value;
        mStimulator = false;
      }
    }

    public override Color BackGroundColor
    {
      get { return mMarker.Group.BackgroundColor; }
    }



    public override Color ForeGroundColor
    {
      get { return mMarker.Group.ForegroundColor; }
    }

    internal Marker GetMarker()
    {
      return mMarker;
    }

    public override bool IsRelocatable
    {
      get
      {
        if (mMarker == null)
          return false;

        return mMarker.Relocatable;
      }
      // Assignments are ignored; relocatability always comes from the wrapped marker.
      set { }
    }


    internal GlobalMarkerInfo(StateMonitorComponent comp, Marker marker)
      : base(marker != null ? marker.ShortenedDisplayName : null)
    {
      mConfiguredIntervalMeasurements = new List<ConfiguredInterval>();

      mMarker = marker;
      Enabled = true;
      if (marker == null)
      {
        // With no marker, the cursor is centred in the layout's X range; for example, XMin 0 and
        // XMax 1000 give 500.
        base.Time = comp.LayoutManager.XMin + (comp.LayoutManager.XMax - comp.LayoutManager.XMin) / 2;
        return;
      }

      // This goes through the overridden setter, so the marker's own time is written back to it.
      Time = marker.Time;
    }

    internal void ApplyUpdate()
    {
      if (mStimulator)
        return;

      base.Time = mMarker.Time;
      mLabel = mMarker.ShortenedDisplayName;
    }

    #region IEquatable<Marker> Members

    public bool Equals(Marker other)
    {
      return (mMarker == other);
    }

    #endregion

    public void Dispose()
    {
      mConfiguredIntervalMeasurements.Clear();
    }

    public override void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
    {
      base.Draw(background, foreground);

      if (!string.IsNullOrEmpty(mLabel) && !Highlighted)
      {
        var worldsection = foreground.WorldSection;
        // The handle is a 6x6 square starting 5 px from the top, spanning from 3 px left to 3 px
        // right of the marker's screen x.
        var handleRect = new Rectangle<int>(worldsection.XCoordToScreenPx(mTime) - 3, 5, 6, 6);
        foreground.DrawRhombus(this, handleRect, BackGroundColor);
      }
    }

    protected override void DrawMainCursorLine(IForegroundCanvas foreground)
    {
      // This uses the same condition as Draw, so labelled, non-highlighted markers get the
      // group-coloured line and all others fall back to the base line.
      if (!string.IsNullOrEmpty(mLabel) && !Highlighted)
      {
        DrawCursorLine(foreground, mTime, BackGroundColor, 5);
      }
      else
        base.DrawMainCursorLine(foreground);
    }

    internal List<ConfiguredInterval> GetMarkerMeasurement()
    {
      return mConfiguredIntervalMeasurements;
    }

    internal void ApplyMeasurements(IList<ConfiguredInterval> intervals)
    {
      mConfiguredIntervalMeasurements.Clear();
      // Intervals of type IntervalTypeNone are dropped, and FireTimeChanged then notifies
      // listeners of the new measurements.
      mConfiguredIntervalMeasurements.AddRange(intervals.Where(item => item.Type != JaldaNex.GlobalMarkers.Dialogs.IntervalType.IntervalTypeNone));

      FireTimeChanged();
    }

    internal void VerifyMarkerMeasurement(Marker deletedMarker)
    {
      // The matches are copied first, because removing from the list while the Where query
      // enumerates it would throw.
      var intervalsToRemove = new List<ConfiguredInterval>(mConfiguredIntervalMeasurements.Where(item => item.Marker == deletedMarker));

      foreach (var configinterval in intervalsToRemove)
      {
        mConfiguredIntervalMeasurements.Remove(configinterval);
      }
    }

    internal void VerifyMarkerMeasurement(MarkerGroup deletedMarkerGroup)
    {
      var intervalsToRemove = new List<ConfiguredInterval>(mConfiguredIntervalMeasurements.Where(item => item.Marker.Group == deletedMarkerGroup));

      foreach (var configinterval in intervalsToRemove)
      {
        mConfiguredIntervalMeasurements.Remove(configinterval);
      }
    }
  }
}
