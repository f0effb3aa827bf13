/*
 * Declares the contract between the native trace host and the managed control: the events carry
 * requests and notifications out to the host, and the methods are the calls the host makes in. The
 * host hands over its native control through AdviseNativeTraceControl. Views are attached with the
 * Advise methods and detached with their matching Unadvise counterparts, one pair for the main
 * view and one for the additional view.
 */
using System.Windows.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// The managed test trace control as the native host sees it (implemented by
    /// TestTraceViewController).
    /// </summary>
    public interface INETTestTraceControl
    {
        event ControlCommandClickedHandler ControlCommandClicked;
        event UpdateUICommandHandler UpdateUICommand;
        event UpdateUIMenuItemsHandler UpdateUIMenuItems;
        event UpdateContextMenuPosHandler UpdateContextMenuPos;
        /// <summary>
        /// Both buffer range requests share the BufferRangeHandler signature and differ only in
        /// whether they concern the view buffer or the main buffer.
        /// </summary>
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

        /// <summary>
        /// The managed window (created on first access).
        /// </summary>
        Control View { get; }

        GUIConfiguration GetSerializationData();
        void AdviseNativeTraceControl(INativeTestTraceControl nativeControl);
        void AdviseMainTraceView(Control mainView);
        void UnadviseMainTraceView();
        void AdviseAdditionalTraceView(Control additionalView);
        void UnadviseAdditionalTraceView();
        void OnUIUpdateRequired(UIUpdateInfoArgs e);
        bool ProcessKeyDownEvent(int keyCode);
        bool ProcessKeyUpEvent(int keyCode);
        void OnMainViewSelectionChanged();
        void OnSearchStateChanged(SearchStateChangedArgs e);
        void OnAdditionalViewStateChanged(AdditionalViewStateChangedArgs e);
        bool OnOpenConfigurationDialog(uint pageIndex);
    }
}
