/*
 * Builds and shows a marker context menu at a point in a control. The menu is filled with items
 * that each hold the command sink and, where they need them, the selected marker, the axis time
 * and the state monitor, and each item acts on its own click. Every call to
 * DisplayMarkerContMenuAt disposes the previous menu and builds a fresh one, so the items reflect
 * the current marker and time, and Dispose releases the last menu. GlobalMarkerMenuItem stores
 * that context and wires Click to an abstract handler; NewMarkerMenuItem opens a create dialog
 * preset to the selected time.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Controls;
using JaldaNex.GlobalMarkers;
using JaldaNex.SharedUtilsNET;
using JaldaNex.GlobalMarkers.Dialogs;
using JaldaNex.StateMonitor.Interfaces;

namespace JaldaNex.StateMonitor.Controls
{
  internal class GlobalMarkersMenuBuilder : IDisposable
  {
    #region Attributes (class members)
    /// <summary>
    /// Passed to every menu item created, which issues its marker commands through it.
    /// </summary>
    private IGlobalMarkerCommandSink mMarkerUtil;
    /// <summary>
    /// Null until the first display and after Dispose; otherwise it holds the most recently shown
    /// menu.
    /// </summary>
    private ContextMenuStrip mMarkerContextMenu;    
    #endregion Attributes

    #region Construtors Destructors
    /// <summary>
    /// Being private, this stops a builder from being created without a command sink.
    /// </summary>
    private GlobalMarkersMenuBuilder()
    { }
    #endregion

    #region Methods

    // menu handling

    private ToolStripItem CreateMenuSeparator()
    {
      return new ToolStripSeparator();
    }

    private ToolStripItem CreateToolStripItem(string text)
    {
      return new ToolStripMenuItem(text);
    }

    

    #endregion Methods



    #region Construtors/Destructors

    internal GlobalMarkersMenuBuilder(IGlobalMarkerCommandSink sm)
    {
      mMarkerUtil = sm;
    }

    #endregion

    #region Properties



    internal bool ContextMenuVisible
    {
      get
      {
        // False when no menu has been built yet or after Dispose.
        return (mMarkerContextMenu != null && mMarkerContextMenu.Visible);
      }
    }
    #endregion


    internal void DisplayMarkerContMenuAt(Control client, Point position, long axisTime, IMarker selectedMarker, IStateMonitor sm)
    {
      // convert the client position to screen coordinates
      position = client.PointToScreen(position);

      // The previous menu is disposed before the new one replaces it, so the builder holds at most
      // one live menu.
      if (mMarkerContextMenu == null)
      {
        mMarkerContextMenu = new ContextMenuStrip();
      }
      else
      {
        mMarkerContextMenu.Dispose();
        mMarkerContextMenu = new ContextMenuStrip();
      }

      // The order of these Add calls sets the top-to-bottom order of the menu, and the separators
      // split it into create/edit, navigation, measurement/delete, show and hide groups.
      mMarkerContextMenu.Items.Add(new NewMarkerMenuItem(mMarkerUtil, selectedMarker, axisTime, sm));
      mMarkerContextMenu.Items.Add(new EditMarkerMenuItem(mMarkerUtil, selectedMarker, axisTime, sm));
      mMarkerContextMenu.Items.Add(CreateMenuSeparator());
      mMarkerContextMenu.Items.Add(new GoToMarkerMenuItem(mMarkerUtil, sm));
      mMarkerContextMenu.Items.Add(new DisplayNextMarkerMenuItem(mMarkerUtil, selectedMarker));
      mMarkerContextMenu.Items.Add(new DisplayPreviousMarkerMenuItem(mMarkerUtil, selectedMarker));
      mMarkerContextMenu.Items.Add(CreateMenuSeparator());
      mMarkerContextMenu.Items.Add(new DisplayIntervalMeasurementConfigurationMenuItem(mMarkerUtil, selectedMarker, axisTime, sm));        
      mMarkerContextMenu.Items.Add(new DeleteGroupAndMarkersMenuItem(mMarkerUtil, Strings.STR_GM_DELETE, selectedMarker, axisTime));
      mMarkerContextMenu.Items.Add(new DeleteAllLocalMarkersMenuItem(mMarkerUtil, Strings.STR_GM_DELETE_ALL, selectedMarker, axisTime, sm));
      mMarkerContextMenu.Items.Add(CreateMenuSeparator());
      mMarkerContextMenu.Items.Add(new DisplayHiddenMarkerGroupMenuItems(mMarkerUtil, Strings.STR_GM_SHOW, selectedMarker, axisTime, sm));
      mMarkerContextMenu.Items.Add(new ShowAllMarkerGroupMenuItem(mMarkerUtil));
      mMarkerContextMenu.Items.Add(CreateMenuSeparator());
      mMarkerContextMenu.Items.Add(new HideMarkerGroupMenuItem(mMarkerUtil, Strings.STR_GM_HIDE, selectedMarker, axisTime));
      mMarkerContextMenu.Items.Add(new HideAllMarkerGroupMenuItem(mMarkerUtil));

      // Show takes screen coordinates, which is why the client point was converted at the start.
      mMarkerContextMenu.Show(position.X, position.Y);
    }

    public void Dispose()
    {
      // The null check lets Dispose run before any menu was shown or more than once.
      if(mMarkerContextMenu != null)
      {
        mMarkerContextMenu.Dispose();
        mMarkerContextMenu = null;
      }      
    }
  }



  internal abstract class GlobalMarkerMenuItem : ToolStripMenuItem
  {
    protected IGlobalMarkerCommandSink mGlobalMarkerUtil;
    protected long mSelectedTime;
    protected IMarker mSelectedMarker;
    protected IMarkerGroup mMarkerGroup;

    /// <summary>
    /// Each subclass implements its menu action here; the constructors that take a command sink
    /// subscribe it to Click.
    /// </summary>
    internal abstract void GlobalMarkerMenuItem_Click(object sender, EventArgs e);

    /// <summary>
    /// The constructor with no parameters leaves the sink null and does not subscribe the Click
    /// handler.
    /// </summary>
    protected GlobalMarkerMenuItem()
    {
    }

    protected GlobalMarkerMenuItem(IGlobalMarkerCommandSink smc, string text)
      : base(text)
    {
      // ImageAndText lets the Image that subclasses set show next to the text.
      DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
      mGlobalMarkerUtil = smc;
      Click += GlobalMarkerMenuItem_Click;
      Disposed += GlobalMarkerMenuItem_Disposed;
    }

    protected GlobalMarkerMenuItem(IGlobalMarkerCommandSink smc, string text, IMarker marker, long selectedtime)
      : base(text)
    {
      DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
      mGlobalMarkerUtil = smc;
      mSelectedMarker = marker;
      mSelectedTime = selectedtime;
      Click += GlobalMarkerMenuItem_Click;
      Disposed += GlobalMarkerMenuItem_Disposed;
    }

    protected GlobalMarkerMenuItem(IGlobalMarkerCommandSink smc, string text,  IMarkerGroup markerGroup,  long selectedtime)
      : base(text)
    {
      DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
      mGlobalMarkerUtil = smc;
      // Group items act on mMarkerGroup, so no marker is kept.
      mSelectedMarker = null;
      mSelectedTime = selectedtime;
      mMarkerGroup = markerGroup;
      Click += GlobalMarkerMenuItem_Click;
      Disposed += GlobalMarkerMenuItem_Disposed;
    }

    void GlobalMarkerMenuItem_Disposed(object sender, EventArgs e)
    {
      // Unsubscribing when the item is disposed removes the item's link to its own click handler.
      Click -= GlobalMarkerMenuItem_Click;
    }


  }  

  internal sealed class NewMarkerMenuItem : GlobalMarkerMenuItem
  {
    IStateMonitor mSM;

    internal NewMarkerMenuItem(IGlobalMarkerCommandSink smc, IMarker marker, long selTime, IStateMonitor sm)
      : base(smc, Strings.STR_GM_NEW_MARKER, marker, selTime)
    {
      mSM = sm;
      Image = Resources.Images.MarkerNew;
      // Enabled when no measurement runs, or when one runs but is paused; for example, running and
      // not paused gives false.
      Enabled = !mSM.MeasurementRunning || mSM.Paused;
    }

    internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
    {
      // Checked again at click time because the measurement state can change between showing the
      // menu and clicking it.
      if (mSM.MeasurementRunning && !mSM.Paused)
      {
        return;
      }
      var newMarkerDialog = new CreateMarkerDialog(mSM.Application, mSM.CurrentSimulationTime());
      // Starts from the sink's default parameters and then overwrites only Time with the time that
      // was clicked on the axis.
      newMarkerDialog.MarkerParams = mGlobalMarkerUtil.CreateDefaultParams();
      newMarkerDialog.MarkerParams.Time = mSelectedTime;
      // A marker and its group are created only when the dialog returns OK; any other result does
      // nothing.
      if (DialogResult.OK == newMarkerDialog.ShowDialog())
      {
        mGlobalMarkerUtil.CreateMarkerAndGroup(newMarkerDialog.MarkerParams);
      }
    }
  }
}
