// Host stand-in for part 010: the host side of the graphics window (its IGraphicControlProxy). It keeps the signals of
// the window in memory, applies what the legend changes (name, colour, activity, offset, line and marker, axis,
// removal, move, cut/copy/paste, drop), feeds the legend back through IGraphicControl, answers the context menu
// states, opens the configuration dialog with the host's data and imports signal names from a text file (first line:
// the names, separated by ';' or ',').
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.DataExchange;
using JaldaNex.Graphic;

namespace HostStart.Graphic010
{
    public class GraphicHost : IGraphicControlProxy
    {
        private static readonly int[] sColors = { 0x0000FF, 0x008000, 0xFF0000, 0x800080, 0x008080, 0x000080 };

        private readonly GraphicCommandService mCommandService;
        private readonly List<LegendSignalInfoDataNet> mClipboard = new List<LegendSignalInfoDataNet>();
        private List<int> mSelection = new List<int>();
        private int mLastPage;
        private int mAdded;

        public GraphicHost()
        {
            mCommandService = new GraphicCommandService(this);
        }

        /// <summary>The window the host drives (set by Attach).</summary>
        public IGraphicControl Control { get; private set; }

        /// <summary>The plot drawn from the signals (Mono's Invalidate(true) does not reach a control nested below a child).</summary>
        public Control Plot { get; set; }

        public List<LegendSignalInfoDataNet> Signals { get; } = new List<LegendSignalInfoDataNet>();

        public List<LegendAxisDataNet> Axes { get; } = new List<LegendAxisDataNet>();

        public GraphicCommandService CommandService
        {
            get { return mCommandService; }
        }

        /// <summary>The configuration the host keeps for the dialog.</summary>
        public ConfigurationDataNet Configuration { get; private set; } = CreateConfiguration();

        /// <summary>What the host was asked to do that it only records (font dialog, axis side, history, ...).</summary>
        public List<string> Log { get; } = new List<string>();

        /// <summary>The file the import dialog starts with, and the one it last imported.</summary>
        public string ImportPath { get; set; } = "";

        /// <summary>The import data the dialog handed back on OK.</summary>
        public ImportDialogData LastImport { get; private set; }

        public void Attach(IGraphicControl control)
        {
            Control = control;
            control.GraphicControlProxy = this;
        }

        /// <summary>Adds a signal as the host's symbol dialog would (axis -1: the single axis, which has no axis entry).</summary>
        public LegendSignalInfoDataNet AddSignal(string name, int axisId)
        {
            LegendSignalInfoDataNet signal = new LegendSignalInfoDataNet();
            signal.mName = name;
            signal.mFullName = name;
            signal.mDetailedName = name;
            signal.mUnit = "";
            signal.mIsActive = true;
            signal.mIsValid = true;
            signal.mSignalColor = sColors[Signals.Count % sColors.Length];
            signal.mAxisId = axisId;
            signal.mY = Signals.Count;
            signal.mYDefined = true;
            signal.mMaxY = 10;
            signal.mYAxisCaption = name;
            Signals.Add(signal);
            if (axisId >= 0 && !Axes.Any(a => a.mAxisId == axisId))
            {
                Axes.Add(new LegendAxisDataNet { mAxisId = axisId, mAxisName = name, mAxisCaption = name, mAxisColor = signal.mSignalColor });
            }
            return signal;
        }

        /// <summary>Hands the current signals to the legend.</summary>
        public void Push()
        {
            if (Control == null)
            {
                return;
            }
            LegendInfoDataNet info = new LegendInfoDataNet();
            info.mSignalList = new List<LegendSignalInfoDataNet>(Signals);
            info.mAxisList = new List<LegendAxisDataNet>(Axes);
            info.mTimeInfo = new List<string> { "", "", "", "", "", "", "" };
            info.mColumnVisible = new List<bool>();
            info.mColumnWidth = new List<int>();
            info.mColumnPosition = new List<int>();
            info.mFontName = "Microsoft Sans Serif";
            info.mFontSize = 8;
            info.mSelectedIndex = mSelection.Count > 0 ? mSelection[0] : -1;
            Control.SetLegendData(info, new List<int>(mSelection.Where(i => i < Signals.Count)), false);
            (Control as ComponentWrapper)?.Control.Invalidate(true);
            Plot?.Invalidate();
        }

        public void Import()
        {
            string path = ImportPath;
            ImportDialogData data = new ImportDialogData();
            if (Control.ShowImportDialog(ref path, data, "Text files (*.txt;*.csv)|*.txt;*.csv", 10))
            {
                ImportPath = path;
                LastImport = data;
                foreach (SignalMapping mapping in data.SignalMappings.Where(m => m.SelectedForImport))
                {
                    if (mapping.Action == ImportAction.Add)
                    {
                        AddSignal(data.ImportedSignals[mapping.ImportedIndex], -1);
                    }
                    else if (mapping.ExistingNewIndex >= 0 && mapping.ExistingNewIndex < Signals.Count)
                    {
                        Signals[mapping.ExistingNewIndex].mName = data.ImportedSignals[mapping.ImportedIndex];
                    }
                }
                Push();
            }
        }

        private static ConfigurationDataNet CreateConfiguration()
        {
            ConfigurationDataNet data = new ConfigurationDataNet();
            data.mXAxisData.ReferenceDate = new JaldaNex.SharedUtilsNET.VAbsoluteTime(new DateTime(2020, 1, 1));
            data.mXAxisData.Length = 10000000000L;
            data.mXAxisData.Max = 10000000000L;
            data.mXAxisData.ShiftPercentage = 50;
            data.mOptimizationData.MinRefreshTime = 10;
            data.mOptimizationData.MaxRefreshTime = 10000;
            data.mOptimizationData.RefreshTime = 100;
            data.mDiagramData.ToolTipMaxWidth = 100;
            data.mDiagramData.IsBackgroundWhite = true;
            data.mDiagramData.WhiteGridColor = 0xB2B2B2;
            data.mDiagramData.BlackGridColor = 0x008000;
            data.mXAxisModeData.DeleteEveryXSeconds = 30;
            data.mXAxisModeData.ShowLastXSeconds = 30;
            return data;
        }

        /// <summary>
        /// The signals as the configuration dialog groups them: one common group per host axis (at its first signal) with
        /// its signals, one single group per signal on the single axis (-1).
        /// </summary>
        private void FillConfigurationGroups()
        {
            Configuration.mSignalsYAxisData.Groups.Clear();
            Configuration.mXAxisModeData.Signals.Clear();
            Dictionary<int, SignalsGroupNet> common = new Dictionary<int, SignalsGroupNet>();
            for (int i = 0; i < Signals.Count; i++)
            {
                LegendAxisDataNet axis = Axes.FirstOrDefault(a => a.mAxisId == Signals[i].mAxisId);
                SignalsGroupNet group = axis == null ? new SignalsGroupNet(true) : common.ContainsKey(axis.mAxisId) ? common[axis.mAxisId] : null;
                SignalNet signal = new SignalNet();
                signal.OriginalIndex = i;
                signal.Name = Signals[i].mName;
                signal.Color = Signals[i].mSignalColor;
                signal.Active = Signals[i].mIsActive;
                signal.Min = Signals[i].mMinY;
                signal.Max = Signals[i].mMaxY;
                signal.DefaultMax = 10;
                signal.YAxisCaption = Signals[i].mYAxisCaption ?? "";
                if (group == null)
                {
                    group = common[axis.mAxisId] = new SignalsGroupNet(false);
                    group.Name = axis.mAxisName;
                    group.Color = axis.mAxisColor;
                    group.YAxisCaption = axis.mAxisCaption ?? "";
                    group.Min = signal.Min;
                    group.Max = signal.Max;
                    group.DefaultMax = 10;
                    Configuration.mSignalsYAxisData.Groups.Add(group);
                }
                else if (axis == null)
                {
                    group.Name = signal.Name;
                    group.Color = signal.Color;
                    group.Min = signal.Min;
                    group.Max = signal.Max;
                    group.DefaultMax = 10;
                    Configuration.mSignalsYAxisData.Groups.Add(group);
                }
                group.Signals.Add(signal);
                Configuration.mXAxisModeData.Signals.Add(new SignalNet(signal));
            }
        }

        /// <summary>
        /// The page's groups back into the host's signals and axes, in the page's order: each signal takes the page's range
        /// and active state, a group of more than one signal is a common axis (the page dissolves a common axis left with
        /// one signal), any other signal is on the single axis.
        /// </summary>
        private void ApplyConfigurationGroups()
        {
            List<int> order = new List<int>();
            List<LegendAxisDataNet> axes = new List<LegendAxisDataNet>();
            for (int g = 0; g < Configuration.mSignalsYAxisData.Groups.Count; g++)
            {
                SignalsGroupNet group = Configuration.mSignalsYAxisData.Groups[g];
                LegendAxisDataNet axis = group.Signals.Count > 1
                    ? new LegendAxisDataNet { mAxisId = g, mAxisName = group.Name, mAxisCaption = group.YAxisCaption, mAxisColor = group.Color }
                    : new LegendAxisDataNet { mAxisId = -1 };
                foreach (SignalNet signal in group.Signals)
                {
                    Signals[signal.OriginalIndex].mMinY = signal.Min;
                    Signals[signal.OriginalIndex].mMaxY = signal.Max;
                    Signals[signal.OriginalIndex].mIsActive = signal.Active;
                    order.Add(signal.OriginalIndex);
                    axes.Add(axis);
                }
            }
            MoveSignals(ref order, ref axes);
        }

        #region IGraphicControlProxy

        public object GetService(Type service)
        {
            return service == typeof(IGraphicCommandService) ? mCommandService : null;
        }

        public bool IsVarUsedInContextMenu()
        {
            return true;
        }

        public void ColumnVisibleChanged(int columnIndex)
        {
            Log.Add("ColumnVisibleChanged " + columnIndex);
        }

        public void SelectedIndexChanged(int displayListIndex)
        {
            mSelection = new List<int> { displayListIndex };
        }

        public void SelectedSymbolsChanged(ref List<int> symbolIndexList)
        {
            mSelection = new List<int>(symbolIndexList);
        }

        public void NameChanged(string name, int displayListIndex)
        {
            Signals[displayListIndex].mName = name;
            Push();
        }

        public void XOffsetChanged(long xoffset, int displayListIndex)
        {
            Signals[displayListIndex].mXOffset = xoffset;
        }

        public void ActiveChanged(bool isActive, int displayListIndex)
        {
            Signals[displayListIndex].mIsActive = isActive;
            Plot?.Invalidate();
        }

        public void SignalColorChanged(int Color, int displayListIndex)
        {
            Signals[displayListIndex].mSignalColor = Color;
            Push();
        }

        public void RemoveSignals(ref List<int> symbolIndexList)
        {
            foreach (int index in symbolIndexList.OrderByDescending(i => i))
            {
                Signals.RemoveAt(index);
            }
            mSelection.Clear();
            Push();
        }

        /// <summary>
        /// The signals take the legend's new order (symbolIndexList: the former index of each) and the axes it hands
        /// (one a signal, -1 the single axis); the common axes are numbered anew in order, as the legend reads them.
        /// </summary>
        public void MoveSignals(ref List<int> symbolIndexList, ref List<LegendAxisDataNet> targetAxisIdList)
        {
            List<LegendSignalInfoDataNet> moved = symbolIndexList.Select(i => Signals[i]).ToList();
            Dictionary<int, int> axisIds = new Dictionary<int, int>();
            Axes.Clear();
            for (int i = 0; i < moved.Count && i < targetAxisIdList.Count; i++)
            {
                LegendAxisDataNet axis = targetAxisIdList[i];
                if (axis.mAxisId >= 0 && !axisIds.ContainsKey(axis.mAxisId))
                {
                    axisIds[axis.mAxisId] = Axes.Count;
                    Axes.Add(new LegendAxisDataNet { mAxisId = Axes.Count, mAxisName = axis.mAxisName, mAxisCaption = axis.mAxisCaption, mAxisColor = axis.mAxisColor });
                }
                moved[i].mAxisId = axis.mAxisId >= 0 ? axisIds[axis.mAxisId] : -1;
            }
            Signals.Clear();
            Signals.AddRange(moved);
            Push();
        }

        public void AddSymbols(int symbolType)
        {
            mAdded++;
            AddSignal("Signal" + mAdded, -1);
            Log.Add("AddSymbols " + symbolType);
            Push();
        }

        public void EditSymbol(int displayListIndex)
        {
            Log.Add("EditSymbol " + displayListIndex);
        }

        public void ChangeValue(int displayListIndex)
        {
            Log.Add("ChangeValue " + displayListIndex);
        }

        public void ConnectionTypeChanged(ref List<int> symbolIndexList, int connectionType)
        {
            foreach (int index in symbolIndexList)
            {
                Signals[index].mLineType = connectionType;
            }
            Push();
        }

        public void ToggleShowSamples()
        {
            Log.Add("ToggleShowSamples");
        }

        public void SampleTypeChanged(ref List<int> symbolIndexList, int sampleType)
        {
            foreach (int index in symbolIndexList)
            {
                Signals[index].mSampleType = sampleType;
            }
            Push();
        }

        public void DisplayTypeChanged(ref List<int> symbolIndexList, bool isRawDisplay)
        {
            foreach (int index in symbolIndexList)
            {
                Signals[index].mRawDisplay = isRawDisplay;
            }
            Push();
        }

        public void J1939IndicatorEnabledChanged(ref List<int> symbolIndexList, bool isEnabled)
        {
            foreach (int index in symbolIndexList)
            {
                Signals[index].mJ1939Enabled = isEnabled;
            }
        }

        public void ToggleYAxisLeftRight(ref List<int> selectedIndexList)
        {
            Log.Add("ToggleYAxisLeftRight " + string.Join(",", selectedIndexList));
        }

        public void ChangeGraphicMode()
        {
            Log.Add("ChangeGraphicMode");
        }

        public void ShowConfigDialog()
        {
            FillConfigurationGroups();
            if (Control.ShowConfigurationDialog(Configuration, ref mLastPage))
            {
                Log.Add("ConfigurationApplied");
                ApplyConfigurationGroups();
            }
        }

        public void SetLegendGridLayout(ref List<bool> columnVisible, ref List<int> columnPosition, ref List<int> columnWidth)
        {
            Log.Add("SetLegendGridLayout " + columnVisible.Count);
        }

        public void GetContextMenuInfoForSymbols(ref List<int> selectedIndexList, int selectedIndex, ref List<ContextMenuInfoNet> contextMenuInfoList, ref bool showSamples)
        {
            contextMenuInfoList = new List<ContextMenuInfoNet>();
            for (int i = 0; i < 40; i++)
            {
                contextMenuInfoList.Add(new ContextMenuInfoNet { mIsVisible = true, mIsEnabled = true, mShowShortCut = true });
            }
        }

        public int CopySymbols(ref List<int> selectedIndexList)
        {
            mClipboard.Clear();
            foreach (int index in selectedIndexList)
            {
                mClipboard.Add(Signals[index]);
            }
            return 0;
        }

        public int CutSymbols(ref List<int> selectedIndexList)
        {
            int result = CopySymbols(ref selectedIndexList);
            RemoveSignals(ref selectedIndexList);
            return result;
        }

        public int PasteSymbols(int insertIndex)
        {
            int index = Math.Max(0, Math.Min(insertIndex, Signals.Count));
            foreach (LegendSignalInfoDataNet signal in mClipboard)
            {
                LegendSignalInfoDataNet copy = AddSignal(signal.mName, signal.mAxisId);
                copy.mSignalColor = signal.mSignalColor;
                Signals.Remove(copy);
                Signals.Insert(index++, copy);
            }
            Push();
            return 0;
        }

        public void ShowFontDialog(int page)
        {
            Log.Add("ShowFontDialog " + page);
        }

        public void ShowDataHistory()
        {
            Log.Add("ShowDataHistory");
        }

        public void LoadSignalInformation(string filePath, ImportDialogData data)
        {
            string header = File.Exists(filePath) ? File.ReadLines(filePath).FirstOrDefault() ?? "" : "";
            data.ImportedSignals.AddRange(header.Split(';', ',').Select(n => n.Trim()).Where(n => n.Length > 0));
            data.ExistingSignals.AddRange(Signals.Select(s => s.mName));
            for (int i = 0; i < data.ImportedSignals.Count; i++)
            {
                int existing = data.ExistingSignals.IndexOf(data.ImportedSignals[i]);
                data.UserDefinedSignals.Add(data.ImportedSignals[i]);
                data.SignalMappings.Add(new SignalMapping
                {
                    SelectedForImport = true,
                    ImportedIndex = i,
                    Action = existing >= 0 ? ImportAction.Replace : ImportAction.Add,
                    ExistingNewIndex = existing,
                    Name = data.ImportedSignals[i]
                });
            }
            Control.SetProgress(50);
            Control.SetProgress(100);
        }

        public void StopLoadSignalInformation()
        {
            Log.Add("StopLoadSignalInformation");
        }

        public void DragList(ref List<int> indexList)
        {
            mSelection = new List<int>(indexList);
            Log.Add("DragList " + string.Join(",", indexList));
        }

        /// <summary>
        /// A drop of host symbols adds them as signals; a drop from this legend itself was a reordering.
        /// </summary>
        public void Drop(IDataObject netDataObject, bool rightMouseDrag)
        {
            ExchangeDataList list = netDataObject != null ? netDataObject.GetData("JaldaNex.DataExchange.List") as ExchangeDataList : null;
            if (list != null)
            {
                foreach (SymbolSelectionItem item in list.Items)
                {
                    AddSignal(item.Name, -1);
                }
            }
            Push();
        }

        public bool CanDrop(IDataObject netDataObject)
        {
            return netDataObject != null;
        }

        public bool IsOwnDraggedData()
        {
            return false;
        }

        public void LockUpdate()
        {
        }

        public void UnlockUpdate()
        {
        }

        public void GetAllShortenedSignalNames(IList<string> resultList, Graphics g, Font font, int maxWidth)
        {
            foreach (LegendSignalInfoDataNet signal in Signals)
            {
                resultList.Add(signal.mName);
            }
        }

        /// <summary>The area the host reports under the mouse when set (else the top 20 pixels are the marker bar).</summary>
        public ContextMenuTarget? ContextMenuTargetOverride { get; set; }

        public ContextMenuTarget GetContextMenuTarget(Point location)
        {
            if (ContextMenuTargetOverride.HasValue)
            {
                return ContextMenuTargetOverride.Value;
            }
            return location.Y < 20 ? ContextMenuTarget.MarkerBar : ContextMenuTarget.GraphicControl;
        }

        public void GetContextMenuStates(List<ContextMenuItemState> states)
        {
            for (int i = 0; i < 60; i++)
            {
                states.Add(new ContextMenuItemState(true, true));
            }
        }

        public void GetMarkerBarCommands(List<MarkerBarCommand> items)
        {
            items.Add(new MarkerBarCommand(GraphicCommandID.NewMarker, "NewMarker"));
            items.Add(new MarkerBarCommand(GraphicCommandID.DeleteMarkers, "DeleteMarkers"));
        }

        #endregion
    }
}
