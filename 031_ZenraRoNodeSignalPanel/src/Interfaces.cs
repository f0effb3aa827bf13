using System;
using System.Collections.Generic;
using Vector.COMdbLib;
using JaldaNex;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// A callback method called when a message is enabled/disabled.
    /// </summary>
    /// <param name="message">The message</param>
    /// <param name="enabled">flag that specifies if the message is enabled or not</param>
    public delegate void OnMessageEnabledHandler(IFrameOrPDU message, bool enabled);
    
    /// <summary>
    /// A callback method called when a signal is changed.
    /// </summary>
    /// <param name="signal">The signal</param>
    /// <param name="value">The value</param>
    public delegate void OnSignalHandler(IMappedSignal signal, double value);

    /// <summary>
    /// A row that can be switched on or off; the command provider works on lists of these.
    /// </summary>
    interface IData
    {
        void Enable(bool enable);
        bool IsEnabled();
    }

    interface ICommandProvider
    {
        /// <summary>
        /// Each call takes the whole current selection, so one command applies to several rows at
        /// once; an empty list is passed on as is.
        /// </summary>
        void EnableData(List<IData> selection, bool enable);
        void ResetData(List<IData> selection);
        void UpdateData(List<IData> selection);
    }

    /// <summary>
    /// Interface for the Node Signal Panel component. 
    /// </summary>
    public interface INodeSignalPanel
    {
        bool BusContext { get; set; }
        int AppChannel { get; set; }
        BusType BusType { get; set; }
        string DatabaseName { get; set; }
        string TxECUName { get; set; }
        List<string> RxECUInitialList { get; set; }
        INodeSignalPanelHelper NodeSignalPanelHelper { get; set; }
        void Update();
        bool Activated { get; set; }
        string DefaultWindowTitle { get; }
    }

    /// <summary>
    /// A view exposes both its model and its grid, so commands can read the data and reach the
    /// displayed rows through the master view.
    /// </summary>
    interface IView : ICommandProvider
    {
        VModel Model { get; }
        INodeSignalPanelHelper Helper { get; }
        DevExpress.XtraGrid.GridControl GridControl { get; }
        DevExpress.XtraGrid.Views.Grid.GridView MasterView { get; }
    }

    /// <summary>
    /// Helper interface for INodeSignalPanel which decouples it from environment.
    /// </summary>
    public interface INodeSignalPanelHelper : IDisposable
    {
        void SetSignal(int appChannel, IMappedSignal signal, INode txNode, double value);
        /// <summary>
        /// Group updates follow the order prepare, add any number of signals, then commit, so
        /// several signal values are handed over together rather than one by one through SetSignal.
        /// </summary>
        void PrepareGroupUpdate();
        void AddGroupSignal(int appChannel, IMappedSignal signal, INode txNode, double value);
        void CommitGroupUpdate();
        void EnableMessage(int appChannel, IFrameOrPDU message, string nodeName, BusType bustype, bool enable);
        /// <summary>
        /// Every handler added should later be removed with the same channel and handler, or it
        /// keeps receiving enable changes for that message.
        /// </summary>
        void AddOnMessageEnabledHandler(int appChannel, OnMessageEnabledHandler handler, IFrameOrPDU message);
        void RemoveOnMessageEnabledHandler(int appChannel, OnMessageEnabledHandler handler);
        bool IsMessageEnabled(int appChannel, IFrameOrPDU message);
        void AddOnSignalHandler(int appChannel, OnSignalHandler handler, IMappedSignal signal, INode txNode);
        void RemoveOnSignalHandler(int appChannel, OnSignalHandler handler, IMappedSignal signal, INode txNode);
        /// <summary>
        /// Clears signal handlers regardless of channel, signal or node, unlike the single removal
        /// that needs all four.
        /// </summary>
        void RemoveAllOnSignalHandler();
        bool IsMeasurementStarted();
    }
}
