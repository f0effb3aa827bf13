/*
 * Wraps a lazily created GraphicView control so the host application can treat it as a component
 * that can be serialized and configured. The host calls the public methods and properties, and
 * those calls are forwarded to the view once it exists. Calls made before the view exists are
 * ignored. Legend and navigator layout values are also mirrored into a SerializationStore, and the
 * ISerializable methods write that store out and read it back together with the application
 * reference. A process-wide flag, read once from the system settings, decides whether graphic
 * printing is allowed. Modal configuration and import dialogs are built on demand and routed
 * through this wrapper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Regex = System.Text.RegularExpressions.Regex;
using Match = System.Text.RegularExpressions.Match;
using Group = System.Text.RegularExpressions.Group;
using JaldaNex;
using JaldaNex.Serialization;
using JaldaNex.Graphic.ImportDialogFormats;
using Vector.Common.Parser.Lexer;
using JaldaNex.EventFactory;
using IEventFactory=Vector.EventFactory.IEventFactory;
using JaldaNex.Graphic.ConfigurationDialog;

using IApplication = JaldaNex.IApplication;
using ZenraRo;
using JaldaNex.Logging;
using JaldaNex.BasicTypes;

namespace JaldaNex.Graphic
{
  #region class ComponentWrapper

  [Serializable()]
  [Versionable( 1, 0, 0 )]
  [RequiredApplicationVersion(CanalyzerVersion.Version_5_0)]
  public class ComponentWrapper : IControlProvider, IComponent, IDisposable, INestedControlHost, ISerializable, IGraphicControl
  {
    /// <summary>
    /// Keeps the application reference, which later supplies the event factory, help and settings,
    /// then makes sure the shared printing flag has been resolved.
    /// </summary>
    public ComponentWrapper(IApplication app)
    {
      mApp = app;

      CheckPrintingEnabled();
    }

    /// <summary>
    /// Deserialization constructor, the counterpart of GetObjectData. The "Application" key and the
    /// order of the SerializationStore read must match what GetObjectData wrote.
    /// </summary>
    public ComponentWrapper(SerializationInfo info, StreamingContext context)
    {
      mApp = (IApplication)info.GetValue( "Application", typeof( IApplication ) );

      SerializationStore.Deserialize( info );

      CheckPrintingEnabled();
    }

    #region ISerializable Members

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue( "Application", mApp );

      SerializationStore.Serialize( info );
    }

    #endregion

    #region IDisposable

    /// <summary>
    /// Only the view is released, and the field is cleared. A later read of Control would therefore
    /// build a fresh GraphicView.
    /// </summary>
    public void Dispose()
    {
      if (mGraphicView != null)
      {
        mGraphicView.Dispose();
        mGraphicView = null;
      }
    }

    #endregion

    #region helper functions

    /// <summary>
    /// The flag is static, so only the first wrapper created in the process reads the setting and
    /// later instances skip it. The entry EnableGraphicPrint in section SYSTEM of the system
    /// settings file defaults to "0". Exactly 1 enables printing. Any other number, such as "2",
    /// disables it, and text Convert cannot parse throws and also disables it.
    /// </summary>
    private void CheckPrintingEnabled()
    {
      if (mPrintingEnable == PrintingEnabled.eUndefined)
      {
        string setting = mApp.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.eSystem, "SYSTEM",
          "EnableGraphicPrint", "0");
        try
        {
          mPrintingEnable = Convert.ToInt32(setting) == 1 ? PrintingEnabled.eEnabled : PrintingEnabled.eDisabled;
        }
        catch (Exception)
        {
          mPrintingEnable = PrintingEnabled.eDisabled;
        }
      }
    }


    internal SerializationStore SerializationStore
    {
      get { return mSerializationStore; }
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Holds the persisted layout state. It acts as the source of truth for the legend and
    /// navigator properties while no view exists.
    /// </summary>
    private SerializationStore mSerializationStore = new SerializationStore();
    private IApplication mApp;
    private IGraphicControlProxy mGraphicControlProxy;
    private GraphicView mGraphicView = null;
    /// <summary>
    /// Set only while ShowImportDialog has its modal dialog open, so that SetProgress can reach it.
    /// </summary>
    private ImportDialog mImportDlg = null;

    internal void ShowHelp(global::System.UInt32 helpID)
    {
      mApp.ShowHelp(helpID);
    }

    internal enum PrintingEnabled
    {
      eUndefined = 0,
      eDisabled = 1,
      eEnabled = 2
    }

    public bool IsCANoe
    {
      // True when the application object also implements ZenraRo.IApplication.
      get { return mApp is ZenraRo.IApplication; }
    }

    /// <summary>
    /// Shared by every ComponentWrapper in the process. Its value stays eUndefined until
    /// CheckPrintingEnabled runs.
    /// </summary>
    static PrintingEnabled mPrintingEnable = PrintingEnabled.eUndefined;

    internal static bool IsPrintingEnabled
    {
      get { return mPrintingEnable == PrintingEnabled.eEnabled; }
    }


    #endregion

    #region IControlProvider Members

    public void AdviseNestedControl(Control nestedControl)
    {
      if (mGraphicView != null)
      {
        mGraphicView.AdviseNestedMainControl(nestedControl);
      }
    }

    #endregion

    #region IGraphicControl Members

    public Control Control
    {
      // Creates the GraphicView on first access and returns the same instance afterwards. Until
      // this getter has run, almost every forwarding member below does nothing.
      get
      {
        if (mGraphicView == null)
        {
          mGraphicView = new GraphicView(this, mApp.ConfiguredEventFactory);
        }

        return mGraphicView;
      }
    }

    public IGraphicControlProxy GraphicControlProxy
    {
      get { return mGraphicControlProxy; }
      set { mGraphicControlProxy = value; }
    }


    public bool LegendExpanded
    {
      // The layout properties from here on share one pattern. Reads come from the live view when
      // there is one and otherwise from the store. Writes go to both, so the serialized state
      // keeps up with the view and is kept while no view exists.
      get
      {
        if (mGraphicView != null)
        {
          return mGraphicView.LegendExpanded;
        }
        else
        {
          return SerializationStore.LegendExpanded;
        }
      }
      set
      {
        if (mGraphicView != null)
        {
          mGraphicView.LegendExpanded = value;
        }
        SerializationStore.LegendExpanded = value;
      }
    }

    public int LegendSplitterWidth
    {
      get
      {
        if (mGraphicView != null)
        {
          return mGraphicView.LegendSplitterWidth;
        }
        else
        {
          return SerializationStore.LegendPanelWidth;
        }
      }
      set
      {
        if (mGraphicView != null)
        {
          mGraphicView.LegendSplitterWidth = value;
        }
        SerializationStore.LegendPanelWidth = value;
      }
    }

    public int LegendSplitterHeight
    {
      get
      {
        if (mGraphicView != null)
        {
          return mGraphicView.LegendSplitterHeight;
        }
        else
        {
          return SerializationStore.LegendPanelHeight;
        }
      }
      set
      {
        if (mGraphicView != null)
        {
          mGraphicView.LegendSplitterHeight = value;
        }
        SerializationStore.LegendPanelHeight = value;
      }
    }

    public Position LegendPosition  
    {
      get
      {
        if (mGraphicView != null)
        {
          return mGraphicView.LegendPosition;
        }
        else
        {
          return SerializationStore.LegendPosition;
        }
      }
      set
      {
        if (mGraphicView != null)
        {
          mGraphicView.LegendPosition = value;
        }
        SerializationStore.LegendPosition = value;
      }
    }

    public System.Drawing.Rectangle ScreenshotCaptureRect
    {
      get
      {
        // Without a view there is nothing to capture, so an empty rectangle is returned.
        return mGraphicView != null ? mGraphicView.ScreenshotCaptureRect : Rectangle.Empty;
      }
    }


    public bool NavigatorVisible
    {
      set
      {
        if (mGraphicView != null)
        {
          mGraphicView.NavigatorVisible = value;
        }
        SerializationStore.NavigatorVisible = value;
      }
      get
      {
        if (mGraphicView != null)
        {
          return mGraphicView.NavigatorVisible;
        }
        else
        {
          return SerializationStore.NavigatorVisible;
        }
      }
    }

    public bool AllowNavigation
    {
      get
      {
        if (mGraphicView != null)
        {
          return mGraphicView.AllowNavigation;
        }
        else
        {
          return SerializationStore.AllowNavigation;
        }
      }
      set
      {
        if (mGraphicView != null)
        {
          mGraphicView.AllowNavigation = value;
        }
        SerializationStore.AllowNavigation = value;
      }
    }

    public event EventHandler<NavigationEventArgs> NavigationCompleted;

    internal void RaiseNavigationCompleted(NavigationEventArgs e) 
    {
      // The null check skips the call when no handler is subscribed.
      if (NavigationCompleted != null) 
      {
        NavigationCompleted(this, e);
      }
    }


    public void SetViewBufferTimeRange(TimeRange range)
    {
      // A call made before the view has been created is dropped silently and is not queued.
      if (mGraphicView == null)
      {
        return;
      }
      mGraphicView.SetViewBufferTimeRange(range);
    }

    public void SetMainBufferTimeRange(TimeRange range)
    {
      if (mGraphicView == null)
      {
        return;
      }
      mGraphicView.SetMainBufferTimeRange(range);
    }

    /// <summary>
    /// lastPage both seeds the page the dialog opens on and receives the page that was selected
    /// when it closed. It is written back whether the dialog ended with OK or not. The dialog is
    /// disposed before the result is returned.
    /// </summary>
    public bool ShowConfigurationDialog(JaldaNex.Graphic.ConfigurationDataNet data, ref int lastPage)
    {
      JaldaNex.Graphic.ConfigurationDialog.ConfigDialog dlg =
        new JaldaNex.Graphic.ConfigurationDialog.ConfigDialog(GraphicControlProxy, data, this);
      bool run = false;

      if (dlg != null)
      {
        dlg.SelectedPage = lastPage;
        run = dlg.ShowDialog() == DialogResult.OK;

        lastPage = dlg.SelectedPage;
        dlg.Dispose();
      }

      return run;
    }

    public void ChangeGraphicMode(JaldaNex.Graphic.ConfigurationDataNet configData)
    {
      if (mGraphicView != null)
      {
        // The data is passed by ref, so the view may modify the caller's local copy. The changed
        // copy is not handed back to whoever called ChangeGraphicMode.
        mGraphicView.ChangeGraphicMode(ref configData);
      }
    }

    public void SetLegendData(JaldaNex.Graphic.LegendInfoDataNet dataNet, List<int> selectedIndexList, bool initialization)
    {
      if (mGraphicView != null)
      {
        mGraphicView.SetLegendData(ref dataNet, ref selectedIndexList, initialization);
      }
    }

    public void UpdateSignalDataInLegend(LegendSignalInfoDataNet signalInfoDataNet, int index, bool isMinMaxGlobal)
    {
      if (mGraphicView != null)
      {
        mGraphicView.UpdateSignalDataInLegend(ref signalInfoDataNet, index, isMinMaxGlobal);
      }
    }

    public void UpdateAllSignalDataInLegend(List<LegendSignalInfoDataNet> signalListDataNet, bool isMinMaxGlobal)
    {
      if (mGraphicView != null)
      {
        mGraphicView.UpdateAllSignalDataInLegend(ref signalListDataNet, isMinMaxGlobal);
      }
    }

    public void SetCurrentLegendData(JaldaNex.Graphic.LegendSignalInfoDataNet signalInfoDataNet, int index, short changeMask, List<string> timeInfo)
    {
      if (mGraphicView != null)
      {
        mGraphicView.SetCurrentLegendData(ref signalInfoDataNet, index, changeMask, timeInfo);
      }
    }

    public void UpdateColumnsForMeasuring(global::System.Collections.Generic.List<global::System.Int32> columnsNet, global::System.Boolean show)
    {
      if (mGraphicView != null)
      {
        mGraphicView.UpdateColumnsForMeasuring(ref columnsNet, show);
      }
    }

    public void InsertSignalToLegend(JaldaNex.Graphic.LegendSignalInfoDataNet dataNet, int index)
    {
      if (mGraphicView != null)
      {
        mGraphicView.InsertSignalToLegend(ref dataNet, index);
      }
    }

    public void InsertSignalsToLegend(List<JaldaNex.Graphic.LegendSignalInfoDataNet> dataNet, List<int> indexList)
    {
      if (mGraphicView != null)
      {
        mGraphicView.InsertSignalsToLegend(ref dataNet, indexList);
      }
    }

    public void SetFont(string fontName, int fontSize, bool fontIsItalic, bool fontIsBold, byte fontCharSet)
    {
      if (mGraphicView != null)
      {
        mGraphicView.SetFont(fontName, fontSize, fontIsItalic, fontIsBold, fontCharSet);
      }
    }

    public void SetTimeInfo(List<string> timeInfo, int color, bool setColor)
    {
      if (mGraphicView != null)
      {
        mGraphicView.SetTimeInfo(timeInfo, color, setColor);
      }
    }

    public bool GetLegendGridLayout(ref List<bool> columnVisible, ref List<int> columnPosition, ref List<int> columnWidth)
    {
      // Short-circuits to false without a view, and in that case the ref lists are left exactly as
      // the caller passed them.
      return mGraphicView != null && mGraphicView.GetLegendGridLayout(ref columnVisible, ref columnPosition, ref columnWidth);
    }

    public void UpdateXOffset(List<int> indexList, List<long> xoffsetList)
    {
      if (mGraphicView != null)
      {
        mGraphicView.UpdateXOffset(ref indexList, ref xoffsetList);
      }
    }

    public void ResetXOffset()
    {
      if (mGraphicView != null)
      {
        mGraphicView.ResetXOffset();
      }
    }

    public void InternalDragDropOperation()
    {
      if (mGraphicView != null)
      {
        mGraphicView.InternalDragDropOperation();
      }
    }

    public void SetGrayUnmarkedSignals(bool gray)
    {
      if (mGraphicView != null)
      {
        mGraphicView.SetGrayUnmarkedSignals(gray);
      }
    }

    public void SetSelection(List<int> selectedIndexList, int focusedIndex)
    {
      if (mGraphicView != null)
      {
        mGraphicView.SetSelection(selectedIndexList, focusedIndex);
      }
    }

    public void SetSelectedIndex(int focusedIndex)
    {
      if (mGraphicView != null)
      {
        mGraphicView.SetSelectedIndex(focusedIndex);
      }
    }

    public bool ShowImportDialog(ref string filePath, ImportDialogData data, string fileTypes, int maxSignalCount)
    {
      // A new import dialog is created on each call and kept in a field for the whole time it is
      // shown modally. This lets the SetProgress calls made during the import reach it.
      mImportDlg = new JaldaNex.Graphic.ImportDialog(mGraphicControlProxy, this);
      mImportDlg.SetFilePath(filePath);
      mImportDlg.SetFileTypes(fileTypes);
      mImportDlg.SetMaxSignalCount(maxSignalCount);
      mImportDlg.StartPosition = FormStartPosition.CenterParent;

      // The dialog is parented to the view's parent control so that CenterParent places it over
      // the graphic window.
      bool retVal = (mImportDlg.ShowDialog(mGraphicView.Parent) == DialogResult.OK);
      // The data object and filePath are only updated when the user confirmed with OK. On cancel
      // they keep the values they were given.
      if (retVal)
      {
        mImportDlg.GetData(data);
        filePath = mImportDlg.GetFilePath();
      }

      // Clearing the field makes later SetProgress calls no-ops once the dialog has closed.
      mImportDlg = null;

      return retVal;
    }

    /// <summary>
    /// Forwards progress only while ShowImportDialog has its dialog open and drops it at any other
    /// time.
    /// </summary>
    public void SetProgress(int percent)
    {
      if (mImportDlg != null)
      {
        mImportDlg.SetProgress(percent);
      }
    }


    public bool IsAvailableInOfflineMode
    {
      get { return true; }
    }
    #endregion
  }
  #endregion
}
