/*
 * Keeps a list of overlay items (the two time cursors, the trigger search marker, the drag-zoom
 * area, the snap point, global markers and tooltips) and mirrors the enabled ones into its own
 * drawing scene. Registering an item subscribes to its mouse-over, time and enabled events. Each
 * event refreshes tooltips through ToolTipUtil, then either rebuilds the scene or marks it dirty
 * and repaints. BeginUpdate and EndUpdate hold back rebuilding and painting while many changes are
 * made. The scene's world section follows the layout manager's, with its vertical offset forced to
 * zero.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Rendering.WPF;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.StateMonitor.Interfaces;


namespace JaldaNex.StateMonitor.Graphics
{
  internal class Foreground : IMarkerRegistration, IDisposable
  {
    /// <summary>
    /// The setter stores the flag and passes it to the scene only when the value changes, and only
    /// if the scene's foreground is a ForegroundCanvasWithVisuals.
    /// </summary>
    public bool IsViewScrolling
    {
      get
      {
        return mIsViewScrolling;
      }

      set
      {
        if (mIsViewScrolling != value)
        {
          mIsViewScrolling = value;
          ForegroundCanvasWithVisuals scene = mScene.Foreground as ForegroundCanvasWithVisuals;
          if (scene != null)
            scene.IsViewScrolling = mIsViewScrolling;
        }
      }
    }

    #region public Members

    public StateMonitorCursor Cursor { get; private set; }
    public StateMonitorCursor DiffCursor { get; private set; }
    public StateMonitorCursor TriggerSearchMarker { get; private set; }
    public SnapPoint SnapPoint { get; private set; }

    public DragZoomArea DragZoomArea { get; private set; }

    /// <summary>
    /// Absolute difference, so the order of the cursors does not matter: Cursor at 300 and
    /// DiffCursor at 120 give 180, and so do the reverse.
    /// </summary>
    public long CursorsDiffTime
    {
      get
      {
        return Math.Abs(DiffCursor.Time - Cursor.Time);
      }
    }

    public ForegroundItem ItemUnderCursor { get; private set; }

    /// <summary>
    /// Returns a new list built at call time, so callers can iterate it while items are registered
    /// or removed.
    /// </summary>
    public IEnumerable<ForegroundItem> CapturedItems
    {
      get
      {
        return mItems.Where(i => i.Captured).ToList();
      }
    }

    /// <summary>
    /// Tooltips here are re-laid out whenever the world section changes; the set keeps a tooltip
    /// shown repeatedly from being listed twice.
    /// </summary>
    public HashSet<RenderedToolTip> ExistingToolTips = new HashSet<RenderedToolTip>();

    /// <summary>
    /// True if at least one item is captured.
    /// </summary>
    public bool HasCapturedItems
    {
      get
      {
        return mItems.Any(i => i.Captured);
      }
    }

    public Foreground(StateMonitorComponent component, Control parent)
    {
      this.mComp = component;
      this.mToolTipUtil = new ToolTipUtil(parent, this, mComp);

      // The scene gets its own deep copy of the world section and is kept in step by
      // OnWorldSectionChanged.
      mScene = mComp.SceneFactory.CreateScene(mComp.LayoutManager.WorldSection.DeepCopy(), 99999);
      mIsViewScrolling = false;

      mComp.GlobalMarkerManager.RegisterGraphicalView(this);
      mItems = new List<ForegroundItem>();
      mMarkers = new List<StateMonitorCursor>();
      mComp.LayoutManager.WorldSection.WorldRectChanged += OnWorldSectionChanged;
      mComp.LayoutManager.WorldSection.ScreenRectChanged += OnWorldSectionChanged;

      // Only Cursor and DiffCursor are relocatable; all five built-in items are registered
      // disabled and are enabled later by their owners.
      Cursor = new StateMonitorCursor(Color.Blue, Color.Black, Color.SkyBlue, null);
      Cursor.IsRelocatable = true;
      RegisterForegroundItem(Cursor, false);

      DiffCursor = new StateMonitorCursor(Color.Red, Color.Black, Color.Orange, null);
      DiffCursor.IsRelocatable = true;
      RegisterForegroundItem(DiffCursor, false);

      TriggerSearchMarker = new StateMonitorCursor(Color.Green, Color.Black, Color.LightGreen, null);
      TriggerSearchMarker.IsRelocatable = false;
      RegisterForegroundItem(TriggerSearchMarker, false);

      DragZoomArea = new DragZoomArea();
      DragZoomArea.IsRelocatable = false;
      RegisterForegroundItem(DragZoomArea, false);

      SnapPoint = new SnapPoint();
      RegisterForegroundItem(SnapPoint, false);

      ItemUnderCursor = null;
      UpdateScene();
    }
    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Handlers are detached before the scene is disposed and nulled, because OnWorldSectionChanged
    /// dereferences mScene and would fail on a later event.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        mComp.LayoutManager.WorldSection.ScreenRectChanged -= OnWorldSectionChanged;
        mComp.LayoutManager.WorldSection.WorldRectChanged -= OnWorldSectionChanged;

        if (mScene != null)
        {
          mScene.Dispose();
          mScene = null;
        }
      }
    }
    #endregion

    #region Event Handlers

    private void OnWorldSectionChanged(object sender, EventArgs e)
    {
      // The copy is edited, not the shared section: the vertical offset is zeroed so the
      // foreground follows horizontal scrolling only. Tooltips are then rearranged, since their
      // screen positions depend on the section.
      var section = mComp.LayoutManager.WorldSection.DeepCopy();
      section.WorldOffset = new Point<long>(section.WorldOffset.x, 0);
      mScene.UpdateWorldSection(section);

      ArrangeAllTooltips();
    }

    /// <summary>
    /// Each tooltip is re-measured with PreDraw before its y position is recomputed; the scene is
    /// only marked dirty here, not repainted.
    /// </summary>
    public void ArrangeAllTooltips()
    {
      foreach (var toolTip in ExistingToolTips)
      {
        toolTip.PreDraw(mScene.Foreground);
        mToolTipUtil.UpdateToolTipYPos(toolTip, false);
      }
      mScene.SetDirty();
    }

    private void OnForegroundItemMouseOverChanged(object sender, EventArgs e)
    {
      ForegroundItem item = sender as ForegroundItem;
      if (item == null)
        return;

      // DragZoomArea share one tooltip instance so it is added in the canvas;
      // it has to be skipped otherwise it will by removed 
      if (item == DragZoomArea)
        return;

      // Global markers are highlighted on hover only while nothing is captured, so dragging an
      // item does not highlight markers it passes over.
      if ((item as GlobalMarkerInfo) != null && !HasCapturedItems)
        mComp.GlobalMarkerManager.HighlightMarker((item as GlobalMarkerInfo).GetMarker());

      if (item.HasMouseOver)
        ItemUnderCursor = sender as ForegroundItem;
      else
      {
        // Cleared only if the item leaving is the current one, so a late leave event from another
        // item cannot erase a newer hover.
        if (ItemUnderCursor == item)
          ItemUnderCursor = null;
      }

      UpdateScene();
    }

    /// <summary>
    /// When Cursor or DiffCursor is switched on or off, its own tooltip is reset and the partner's
    /// text is force-refreshed as well.
    /// </summary>
    private void OnForegroundItemEnabledChanged(object sender, EventArgs e)
    {
      if (ItemUnderCursor == sender)
        ItemUnderCursor = null;

      ForegroundItem item = sender as ForegroundItem;
      if (item != null && item is StateMonitorCursor)
      {
        mToolTipUtil.SetToolTip(item as StateMonitorCursor);
        if (sender == Cursor || sender == DiffCursor)
        {
          if (sender == Cursor)
            mToolTipUtil.UpdateToolTipText(DiffCursor, true /*forceUpdate*/);
          else if (sender == DiffCursor)
          {
            mToolTipUtil.UpdateToolTipText(Cursor, true /*forceUpdate*/);
          }
        }
      }

      UpdateScene();
    }

    private void OnForegroundItemTimeChanged(object sender, EventArgs e)
    {
      // The first matching type check wins, so for a sender that matches several branches this
      // order decides which UpdateToolTipText overload runs.
      if (sender is DragZoomArea)
      {
        mToolTipUtil.UpdateToolTipText(sender as DragZoomArea);
        mToolTipUtil.UpdateToolTipYPos(sender as ForegroundItem, true);
      }
      else if (sender is GlobalMarkerInfo)
      {
        mToolTipUtil.UpdateToolTipText(sender as GlobalMarkerInfo);
        mToolTipUtil.UpdateToolTipYPos(sender as ForegroundItem, true);
      }
      else if (sender is StateMonitorCursor)
      {
        mToolTipUtil.UpdateToolTipText(sender as StateMonitorCursor, false);
        mToolTipUtil.UpdateToolTipYPos(sender as ForegroundItem, true);
      }

      // The partner cursor's text is refreshed only while DiffCursor is enabled. The item set has
      // not changed, so the scene is marked dirty instead of rebuilt.
      if (DiffCursor.Enabled)
      {
        if (sender == Cursor || sender == DiffCursor)
        {
          if (sender == Cursor)
            mToolTipUtil.UpdateToolTipText(DiffCursor, true /*forceUpdate*/);
          else if (sender == DiffCursor)
          {
            mToolTipUtil.UpdateToolTipText(Cursor, true /*forceUpdate*/);
          }
        }
      }
      mScene.SetDirty();
      Repaint();
    }
    private void OnCursorHighlightedChanged(object sender, EventArgs e)
    {
      mToolTipUtil.SetToolTip(sender as StateMonitorCursor);
      mScene.SetDirty();
      Repaint();
    }
    #endregion

    #region public Methods

    /// <summary>
    /// A plain flag, not a counter: nested Begin/End pairs are not counted, and the first EndUpdate
    /// resumes updates and does one rebuild and repaint.
    /// </summary>
    public void BeginUpdate()
    {
      mIsUpdating = true;
    }

    public void EndUpdate()
    {
      mIsUpdating = false;
      UpdateScene();
      Repaint();
    }

    public void Repaint()
    {
      if (mIsUpdating)
        return;
      mScene.OnPaint();
    }

    public void RegisterItem(GlobalMarkerInfo gm)
    {
      gm.HighlightedChanged += OnCursorHighlightedChanged;
      RegisterForegroundItem(gm, true);
    }

    public void UnregisterItem(GlobalMarkerInfo gm)
    {
      gm.HighlightedChanged -= OnCursorHighlightedChanged;
      RemoveForegroundItem(gm);
    }

    public void UpdateMarkerTooltip(GlobalMarkerInfo gm)
    {
      mToolTipUtil.UpdateToolTipText(gm);
    }

    #endregion

    #region internal Methods

    internal void RegisterForegroundItem(ForegroundItem item, bool enable)
    {
      // Handlers are attached before Enabled is assigned, so any enabled-change raised by that
      // assignment already reaches OnForegroundItemEnabledChanged.
      item.MouseOverChanged += OnForegroundItemMouseOverChanged;
      item.TimeChanged += OnForegroundItemTimeChanged;
      item.EnabledCanged += OnForegroundItemEnabledChanged;
      mItems.Add(item);

      item.Enabled = enable;
      UpdateScene();
    }

    internal void RemoveForegroundItem(ForegroundItem item)
    {
      if (ItemUnderCursor == item)
        ItemUnderCursor = null;

      item.MouseOverChanged -= OnForegroundItemMouseOverChanged;
      item.TimeChanged -= OnForegroundItemTimeChanged;
      item.EnabledCanged -= OnForegroundItemEnabledChanged;
      mItems.Remove(item);

      // While updating, the rebuild is left to EndUpdate.
      if (!mIsUpdating)
      {
        UpdateScene();
        Repaint();
      }
      // A tooltip is itself a registered item, so it is removed through the same path.
      // ExistingToolTips and item.ToolTip are left unchanged here; HideTooltip clears them.
      if (item.ToolTip != null)
        RemoveForegroundItem(item.ToolTip);
    }

    public void ShowToolTip(ForegroundItem item, long time, int yPos)
    {
      // The tooltip is created and registered only on first use; later calls reuse it and only
      // move it and enable it.
      var toolTip = item.ToolTip;
      if (toolTip == null)
      {
        toolTip = new RenderedToolTip(item);
        RegisterForegroundItem(toolTip, true);
        item.ToolTip = toolTip;
      }

      toolTip.Enabled = true;
      toolTip.Time = time;
      toolTip.DesiredYPos = yPos;
      ExistingToolTips.Add(toolTip);
    }

    public void HideTooltip(ForegroundItem item)
    {
      if (item.ToolTip != null)
      {
        // Unregisters the tooltip, drops it from ExistingToolTips and unlinks it, so the next
        // ShowToolTip creates a fresh one.
        RemoveForegroundItem(item.ToolTip);
        ExistingToolTips.Remove(item.ToolTip);
        item.ToolTip = null;
      }
    }

    public void SetToolTipText(ForegroundItem item, string[] lines)
    {
      // Does nothing if no tooltip is shown. PreDraw runs before marking dirty so the new lines
      // are measured for the next paint.
      if (item.ToolTip == null)
        return;

      item.ToolTip.DisplayedLines = lines;
      item.ToolTip.PreDraw(mScene.Foreground);
      mScene.SetDirty();
      Repaint();
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Rebuilds the scene from scratch in mItems order, adding only enabled items; disabled items
    /// stay registered but are not drawn.
    /// </summary>
    private void UpdateScene()
    {
      if (mIsUpdating)
        return;
      mScene.Clear();

      mItems.ForEach((i) =>
        {
          if (i.Enabled)
            mScene.AddItem(i);
        });

      mScene.SetDirty();
      Repaint();
    }

    internal void DrawToolTip(IMonitoredSignal sig, Point location, IHistoryItem v, bool legendVisible)
    {
      // One shared popup shows a signal value at the mouse position; it is hidden when there is no
      // signal or value, or when the value is already visible in the view.
      if (sig == null || v == null || v.ValueVisible)
      {
        HideToolTip();
        return;
      }
      if (mPopupToolTip == null)
      {
        mPopupToolTip = new RenderedToolTip();
        RegisterForegroundItem(mPopupToolTip, true);

        ExistingToolTips.Add(mPopupToolTip);
      }
      mPopupToolTip.Enabled = true;
      // The mouse x in screen pixels is converted to a world time through the scene's world
      // section.
      mPopupToolTip.Time = (long)mScene.Foreground.WorldSection.ScreenPxToXCoord(location.X);
      mPopupToolTip.DesiredYPos = location.Y;

      List<string> lines = new List<string>();
      // The signal name is added only when the legend is hidden; the value text is always the last
      // line.
      if (!legendVisible)
      {
        lines.Add(sig.DisplayName);
      }
      lines.Add(sig.ValueDescription.GetTextValueForMainView(v.StateValue));
      mPopupToolTip.DisplayedLines = lines.ToArray();
      mPopupToolTip.PreDraw(mScene.Foreground);
    }

    /// <summary>
    /// The popup is only disabled, not removed, so DrawToolTip can reuse the same registered
    /// instance.
    /// </summary>
    internal void HideToolTip()
    {
      if (this.mPopupToolTip != null)
      {
        this.mPopupToolTip.Enabled = false;
      }
    }
    #endregion

    private StateMonitorComponent mComp;
    /// <summary>
    /// Set by BeginUpdate and cleared by EndUpdate; while true, UpdateScene and Repaint return
    /// early.
    /// </summary>
    private bool mIsUpdating = false;
    private IDrawingScene mScene;
    private List<ForegroundItem> mItems;
    private ToolTipUtil mToolTipUtil;
    /// <summary>
    /// Created on the first DrawToolTip call and kept for the lifetime of this object.
    /// </summary>
    private RenderedToolTip mPopupToolTip;
    private bool mIsViewScrolling;
    private List<StateMonitorCursor> mMarkers;
  }
}
