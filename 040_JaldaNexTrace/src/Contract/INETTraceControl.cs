/*
 * Contract between the native host and the managed frame of the trace window. The frame raises the
 * events to ask the host for command states, menu items, buffer ranges, refill status and global
 * settings, and to report navigations, reloads and views opening or closing. The host calls the
 * methods to attach and detach views, pass keys on and report state changes. Each view's Advise
 * method has an Unadvise partner, but AdviseNativeTraceControl has none.
 */
using System.Windows.Forms;

namespace JaldaNex.Trace
{
    /// <summary>
    /// The managed frame of the trace window as the native host uses it (TraceViewController).
    /// </summary>
    public interface INETTraceControl
    {
        Control View { get; }
        bool BufferNavigatorVisible { set; }

        event ControlCommandClickedHandler ControlCommandClicked;
        event UpdateUICommandHandler UpdateUICommand;
        event UpdateUIMenuItemsHandler UpdateUIMenuItems;
        event UpdateContextMenuPosHandler UpdateContextMenuPos;
        event BufferRangeHandler ViewBufferRangeRequested;
        event BufferRangeHandler MainBufferRangeRequested;
        event NavigationStartingHandler NavigationStarting;
        event NavigationEndedHandler NavigationEnded;
        event ReloadStartedHandler ReloadStarted;
        event ReloadStoppedHandler ReloadStopped;
        event BufferRefillStatusHandler RefillStatusRequested;
        event TraceExplorerContentChangingHandler TraceExplorerContentChanging;
        event UpdateGlobalTraceSettingsHandler UpdateGlobalTraceSettings;
        event AdditionalViewClosingHandler AdditionalViewClosing;
        event MainViewOpeningHandler MainViewOpening;
        event MainViewClosingHandler MainViewClosing;

        void ResetInputSources();
        GUIConfiguration GetSerializationData();
        /// <summary>
        /// Hands over the native window whose host application and search, filter and configuration
        /// services the frame works with.
        /// </summary>
        void AdviseNativeTraceControl(INativeTraceControl nativeControl);
        void AdviseNativeAnalysisTraceView(Control analysisView);
        void UnadviseNativeAnalysisTraceView();
        void AdviseMainTraceView(Control mainView);
        void UnadviseMainTraceView();
        void AdviseAdditionalTraceView(Control additionalView);
        void UnadviseAdditionalTraceView();
        void OnUIUpdateRequired(UIUpdateInfoArgs e);
        /// <summary>
        /// Keys arrive here as plain int codes, while ITraceHostApplication.KeyDown and KeyUp take
        /// Keys values.
        /// </summary>
        bool ProcessKeyDownEvent(int keyCode);
        bool ProcessKeyUpEvent(int keyCode);
        void OnMainViewSelectionChanged();
        void OnMainViewDropFromTraceExplorer();
        void OnSearchStateChanged(SearchStateChangedArgs e);
        void OnAdditionalViewStateChanged(AdditionalViewStateChangedArgs e);
        bool OnOpenConfigurationDialog(uint pageIndex);
    }
}
