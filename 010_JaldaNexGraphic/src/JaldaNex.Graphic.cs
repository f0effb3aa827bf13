/*
 * Declares the contracts between a graphic window's host and its UI control, plus the enums those
 * contracts pass around. The host drives IGraphicControl to push legend data, buffer time ranges,
 * fonts, progress and dialogs. The control reports user actions back through the
 * IGraphicControlProxy it holds, such as selection, renames, offsets, drag and drop, and
 * context-menu queries. IGraphicCommandService refreshes command UI state and runs commands by
 * GraphicCommandID. The nested namespaces add per-page get/set hosts for the configuration dialog
 * and a host that exposes grid rows and presenters for grouping.
 */
using System;
using System.Collections.Generic;
using JaldaNex;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Vector.Buffer;
using Vector.Buffer.Controls;
using Vector.BufferNavigator;
using JaldaNex.DataExchange;
using JaldaNex.BasicTypes;
using CANoe = ZenraRo;
using System.Drawing;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
using de = DevExpress.Data;
using Vector.CommonUtilities;
using Vector.CommonUtilities.SharedStringUtils;
using System.Data;
using GridView = DevExpress.XtraGrid.Views.Grid.GridView;
using System.Collections;
using Vector.ValidationFramework;
using RectangleI = System.Drawing.Rectangle;
using RectangleD = System.Drawing.RectangleF;

namespace JaldaNex.Graphic
{
  /// <summary>
  /// Command state is refreshed in bulk. IDs and states arrive as two separate lists, so callers
  /// and implementers must agree on how entries correspond, for example by position.
  /// </summary>
  public interface IGraphicCommandService
  {
    void UpdateCommandUI(IList<GraphicCommandID> commandIDs, IList<GraphicCommandState> commandStates);

    void InvokeCommand(GraphicCommandID commandID);
  }

  public interface IGraphicControl
  {
    /// <summary>
    /// Back-link from the control to the host side. Every user edit the control reports goes
    /// through methods on this object.
    /// </summary>
    IGraphicControlProxy GraphicControlProxy { get; set; }

    Position LegendPosition { get; set; }

    bool LegendExpanded { get; set; }

    int LegendSplitterWidth { get; set; }

    int LegendSplitterHeight { get; set; }

    /// <summary>
    /// Read-only, so the capture area is decided by the control, not set from outside.
    /// </summary>
    Rectangle ScreenshotCaptureRect { get; }

    bool NavigatorVisible { get; set; }

    bool AllowNavigation { get; set; }

    event EventHandler<NavigationEventArgs> NavigationCompleted;

    /// <summary>
    /// The view buffer range and the main buffer range have separate setters, so updating one does
    /// not imply the other.
    /// </summary>
    void SetViewBufferTimeRange(TimeRange range);

    void SetMainBufferTimeRange(TimeRange range);


    /// <summary>
    /// lastPage is passed by ref so a page index can go into the dialog and a different one can
    /// come back. The bool result is separate from that index.
    /// </summary>
    bool ShowConfigurationDialog(ConfigurationDataNet configData, ref int lastPage);

    void ChangeGraphicMode(ConfigurationDataNet configData);

    /// <summary>
    /// filePath is also ref, letting the dialog hand back a path chosen by the user in place of the
    /// one passed in.
    /// </summary>
    bool ShowImportDialog(ref string filePath, ImportDialogData data,
                          string fileTypes, int maxSignalCount);

    void SetProgress(int percent);

    void SetLegendData(LegendInfoDataNet dataNet, List<int>  selectedIndexList, bool initialization);

    /// <summary>
    /// Updates one legend entry by index. A change mask and time strings come with the data rather
    /// than being read from the data object.
    /// </summary>
    void SetCurrentLegendData(LegendSignalInfoDataNet dataNet,
                              int index,
                              short changeMask,
                              List<string> timeInfo);

    void UpdateColumnsForMeasuring(List<int> columnsNet, bool show);

    void InsertSignalToLegend(LegendSignalInfoDataNet dataNet, int index);

    void InsertSignalsToLegend(List<LegendSignalInfoDataNet> dataNet, List<int> indexList);

    void SetFont(string fontName, int fontSize, bool fontIsItalic,
                 bool fontIsBold, byte fontCharSet);

    void SetTimeInfo(List<string> timeInfo, int color, bool setColor);
    /// <summary>
    /// Returns the three layout lists through ref. These are the same three lists the proxy's
    /// SetLegendGridLayout accepts, so a layout read here can be handed back to the host.
    /// </summary>
    bool GetLegendGridLayout(ref List<bool> columnVisible, ref List<int> columnPosition,
                             ref List<int> columnWidth);

    /// <summary>
    /// Bulk form taking two lists of indices and long offsets. The proxy's XOffsetChanged reports a
    /// single long offset for a single index in the other direction.
    /// </summary>
    void UpdateXOffset(List<int> indexList, List<long> xoffsetList);
    void ResetXOffset();

    void InternalDragDropOperation();
    void SetGrayUnmarkedSignals(bool gray);
    void SetSelection(List<int> selectedIndexList, int focusedIndex);

    void SetSelectedIndex(int focusedIndex);
    void UpdateSignalDataInLegend(LegendSignalInfoDataNet dataNet, int index, bool isMinMaxGlobal);
    void UpdateAllSignalDataInLegend(List<LegendSignalInfoDataNet> dataNet, bool isMinMaxGlobal);
  }

  /// <summary>
  /// Several methods take the index list by ref, which lets an implementation replace the caller's
  /// list reference, not only change its contents.
  /// </summary>
  public interface IGraphicControlProxy
  {
    object GetService(Type service);
    bool IsVarUsedInContextMenu();

    void ColumnVisibleChanged(int columnIndex);
    void SelectedIndexChanged(int displayListIndex);
    void SelectedSymbolsChanged(ref List<int> symbolIndexList);
    void NameChanged(string name, int displayListIndex);
    void XOffsetChanged(long xoffset, int displayListIndex);
    void ActiveChanged(bool isActive, int displayListIndex);
    void SignalColorChanged(int Color, int displayListIndex);
    void RemoveSignals(ref List<int> symbolIndexList);
    void MoveSignals(ref List<int> symbolIndexList,
                     ref List<LegendAxisDataNet> targetAxisIdList);

    void AddSymbols(int symbolType);
    void EditSymbol(int displayListIndex);
    void ChangeValue(int displayListIndex);
    void ConnectionTypeChanged(ref List<int> symbolIndexList, int connectionType);
    void ToggleShowSamples();
    void SampleTypeChanged(ref List<int> symbolIndexList, int sampleType);
    void DisplayTypeChanged(ref List<int> symbolIndexList, bool isRawDisplay);
    void J1939IndicatorEnabledChanged(ref List<int> symbolIndexList, bool isEnabled);
    void ToggleYAxisLeftRight(ref List<int> selectedIndexList);
    void ChangeGraphicMode();
    void ShowConfigDialog();

    /// <summary>
    /// Counterpart of IGraphicControl.GetLegendGridLayout, with the same three list types in the
    /// same order.
    /// </summary>
    void SetLegendGridLayout(ref List<bool> columnVisible, ref List<int> columnPosition,
                             ref List<int> columnWidth);

    void GetContextMenuInfoForSymbols(ref List<int> selectedIndexList,
                                      int selectedIndex,
                                      ref List<ContextMenuInfoNet> contextMenuInfoList,
                                      ref bool showSamples);

    int CopySymbols(ref List<int> selectedIndexList);
    int CutSymbols(ref List<int> selectedIndexList);
    int PasteSymbols(int insertIndex);
    void ShowFontDialog(int page);
    void ShowDataHistory();
    void LoadSignalInformation(string filePath, ImportDialogData data);
    void StopLoadSignalInformation();
    void DragList(ref List<int> indexList);
    /// <summary>
    /// CanDrop lets the control ask whether data is acceptable without performing the drop.
    /// rightMouseDrag is passed only to Drop.
    /// </summary>
    void Drop(IDataObject netDataObject, bool rightMouseDrag);
    bool CanDrop(IDataObject netDataObject);
    bool IsOwnDraggedData();

    /// <summary>
    /// LockUpdate and UnlockUpdate are declared as a pair, so callers should balance each lock with
    /// an unlock.
    /// </summary>
    void LockUpdate();
    void UnlockUpdate();

    /// <summary>
    /// Output goes into the caller-supplied resultList, not a return value. The Graphics, Font and
    /// maxWidth arguments let names be measured as rendered text against a width limit.
    /// </summary>
    void GetAllShortenedSignalNames(IList<string> resultList,
                                    System.Drawing.Graphics g,
                                    System.Drawing.Font font,
                                    int maxWidth);

    ContextMenuTarget GetContextMenuTarget(Point location);

    void GetContextMenuStates(List<ContextMenuItemState> states);

    void GetMarkerBarCommands(List<MarkerBarCommand> items);
  }

  /// <summary>
  /// Only None has an explicit value of 0. Every later member takes the previous value plus one, so
  /// inserting or reordering members shifts the numbers of all members after it, which matters
  /// wherever these IDs are stored or exchanged as integers.
  /// </summary>
  public enum GraphicCommandID
  {
    None = 0,

    Pause,

    NoMeasuringCursor,
    MeasuringPoint,
    MeasuringDifference,

    ASWCMode,
    USGMode,
    SSOMode,
    MSBMode,

    ModeO,
    ModeA,
    ModeX,
    ModeY,
    ModeXY,

    DezoomX,
    DezoomY,
    DezoomXY,
    EnzoomX,
    EnzoomY,
    EnzoomXY,
    DragZoom,
    DataZoom,

    FitAllSignalsY,
    FitAllSignalsXY,
    FitSignalsYLine,
    FitSignalsXYLine,
    FitSignalsX,
    FitSignalsY,
    FitSignalsXY,
    ShiftSignalDown,
    ShiftSignalUp,
    ShiftSignalLeft,
    ShiftSignalRight,
    GoTo,
    GoToStart,
    ShiftLeft,
    ShiftRight,
    GoToEnd,
    ShiftDown,
    ShiftUp,

    ExplorerLeft,
    ExplorerBottom,
    ExplorerHidden,

    Undo,
    Redo,
    YModeList,
    YOneSignal,
    YAllSignals,
    YDiagramSignal,
    ResetSeparateViews,

    Grid,
    Mark,
    StartLogging,

    ScaleDefault,
    Home,
    SetHome,
    ToggleY,
    ShowLegend,
    AddSignals,
    AddMostSignals,
    AddVariables,
    AddSysVars,
    AddDiagnosticsParameters,
    AddUserdefinedCANSignal,
    AddUserdefinedJ1939ParameterGroup,
    AddFunctionBusValue,
    ShowConfigurationDialog,

    Print,
    Search,

    LogSignals,
    Import,
    Export,
    ExportClipping,
    DeleteMeasurementValues,
    Syncronize,
    ShowStatisticsDialog,

    NewMarker,
    EditMarker,
    GotoMarker,
    GotoNextMarker,
    GotoPreviousMarker,
    MeasureMarker,
    DeleteMarker,
    DeleteMarkers,
    ShowMarker,
    ShowMarker0,
    ShowMarker1,
    ShowMarker2,
    ShowMarker3,
    ShowMarker4,
    ShowMarker5,
    ShowMarker6,
    ShowMarker7,
    ShowMarker8,
    ShowMarker9,
    ShowMarkerDialog,
    ShowMarkers,
    HideMarker,
    HideMarkers,

    ShiftMeasurementCursorLeft,
    ShiftMeasurementCursorRight,
    ShiftDifferenceCursorLeft,
    ShiftDifferenceCursorRight,

    CaptureScreenshot,

    Insert,
    InsertExtern,
  }

  /// <summary>
  /// Implicit values run 0 to 3 in declaration order. Reordering the members changes the stored
  /// meaning of any persisted integer.
  /// </summary>
  public enum Position
  {
    Left,
    Right,
    Top,
    Bottom
  }

  public enum ImportAction
  {
    Add,
    Replace
  }

  /// <summary>
  /// Cancel comes first and so is the default value, 0, of an unassigned NavigationTarget.
  /// </summary>
  public enum NavigationTarget
  {
    Cancel,
    MoveToOldest,
    MoveToNewest,
    MoveBack50,
    MoveForward50,
    MoveToTimestamp,
    AdjustRange,
    Reload
  }
}

namespace JaldaNex.Graphic
{
  namespace ConfigurationDialog
  {
    /// <summary>
    /// Shared by the diagram, optimization, signals Y-axis, X-axis and X-axis-mode hosts. The
    /// legend and Y-axis appearance hosts do not extend it, so those pages cannot reach groups,
    /// accuracy or the marker-bar flag through their host.
    /// </summary>
    internal interface ICommonDataHost
    {
      EnumXAxisMode GetXAxisMode();
      void SetXAxisMode(EnumXAxisMode mode);
      List<SignalsGroupNet> GetGroups();
      void SetGroups(List<SignalsGroupNet> groups);

      EnumAccuracy GetAccuracy();
      void SetAccuracy(EnumAccuracy accurancy);

      bool GetShowMarkerBar();
      void SetShowMarkerBar(bool showMarkerBar);

    }

    internal interface IDiagramDataHost : ICommonDataHost
    {
      /// <summary>
      /// Uses an out parameter, so every implementation must assign data before returning, even
      /// when it has nothing new to report.
      /// </summary>
      void GetDiagramData(out DiagramDataNet data);
      void SetDiagramData(DiagramDataNet data);
      void ShowDiagramFontDialog();
    }

    internal interface ILegendDataHost
    {
      void GetLegendData(out LegendDataNet data);
      void SetLegendData(LegendDataNet data);
      void ShowLegendFontDialog();
    }

    internal interface IOptimizationDataHost : ICommonDataHost
    {
      void GetOptimizationData(out OptimizationDataNet data);
      void SetOptimizationData(OptimizationDataNet data);
    }

    internal interface ISignalsYAxisDataHost : ICommonDataHost
    {
      void GetSignalsYAxisData(out SignalsYAxisDataNet data);
      void SetSignalsYAxisData(SignalsYAxisDataNet data);
    }

    internal interface IXAxisDataHost : ICommonDataHost
    {
      void GetXAxisData(out XAxisDataNet data);
      void SetXAxisData(XAxisDataNet data);
    }

    /// <summary>
    /// Adds UpdateCaption on top of the get/set pair, which is the only page host here with a
    /// method of that kind.
    /// </summary>
    internal interface IXAxisModeDataHost : ICommonDataHost
    {
      void GetXAxisModeData(out XAxisModeDataNet data);
      void SetXAxisModeData(XAxisModeDataNet data);
      void UpdateCaption();
    }

    internal interface IYAxisAppearanceDataHost
    {
      void GetYAxisAppearanceData(out YAxisAppearanceDataNet data);
      void SetYAxisAppearanceData(YAxisAppearanceDataNet data);
    }

   
  }

  namespace GroupingHelper
  {
    internal enum Direction
    {
      Up,
      Down
    }

    internal enum ActionType
    {
      CreateGroup,
      MoveGroups,
      MoveRows
    }

    /// <summary>
    /// Parameters mix row handles, row indices, group indices and data indices. Keep each call with
    /// the kind its name asks for, since the methods convert between them.
    /// </summary>
    internal interface IGroupingPresenterListHost
    {
       int PresenterCount { get; }
       /// <summary>
       /// Read-write flag exposed to the grouping code alongside the selection calls, with
       /// RefreshSelection further down.
       /// </summary>
       bool LockSelectionChanged { get; set; }
       bool ShowCommonAxisNamingDialog { get; }
       GroupingPresenter GetPresenter(int index);
       void SetPresenter(GroupingPresenter presenter, int index);
       void AddPresenter(GroupingPresenter presenter);

      /// <summary>
      /// Sorting is set per group index using the DevExpress ColumnSortOrder type directly.
      /// </summary>
      void SetGroupOrder(int index, DevExpress.Data.ColumnSortOrder sortOrder);

      /// <summary>
      /// Unlike the proxy's MoveSignals, both lists are passed by value here, so the implementation
      /// cannot swap the caller's list references.
      /// </summary>
      void MoveSignals(List<int> symbolIndexList,
           List<LegendAxisDataNet> targetAxisList);
      bool IsGroupRow(int rowHandle);
      bool IsXSignalRow(int rowHandle);
      int GetGroupHeaderHandleOfGroup(int groupRowIndex);
      int GetFirstRowHandleInTheGroup(int rowIndex);
      int GetLastRowHandleInTheGroup(int rowIndex);
      int GetLastRowHandleInThePreviousGroup(int rowIndex);
      int GetNextSymbolRow(int rowIndex);
      AxisGroup GetAxisGroup(int rowIndex);
       int GetChildRowCount(int groupIndex);
       void RemoveAxisGroup(int groupHandle);
       bool IsValidDataIndex(int index);
       /// <summary>
       /// Builds one group presenter from a list of signal presenters and returns it. AddPresenter
       /// and SetPresenter are the separate means of placing presenters into the list.
       /// </summary>
       GroupingPresenter CreateGroupRow(List<GroupingPresenter> signals);
       void RefreshSelection();
    }
  }

}
