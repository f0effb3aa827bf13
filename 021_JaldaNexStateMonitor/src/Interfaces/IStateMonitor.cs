/*
 * Declares the state monitor host that signals receive in InitializeAfterDeserialization. It
 * raises measurement init, start, stop and end events as well as NetworkSetupChanged, and reports
 * MeasurementRunning and Paused. It also gives access to the application, hook, configuration,
 * system variables, database library and global markers service. CurrentSimulationTime returns a
 * long.
 */
using System;
using JaldaNex.StateMonitor.Component;
using ZenraRo.SystemVariables;
using JaldaNex.GlobalMarkers;
using JaldaNex.DatabaseUtils;
using JaldaNex.StateMonitorServices;

namespace JaldaNex.StateMonitor.Interfaces
{
    interface IStateMonitor
    {
        event EventHandler MeasurementInit;
        event EventHandler MeasurementStart;
        event EventHandler MeasurementStop;
        event EventHandler MeasurementEnd;
        event EventHandler NetworkSetupChanged;

        bool MeasurementRunning { get;}
        bool Paused { get; }
        IApplication Application { get;}
        IStateMonitorHook Hook { get; }
        ComponentConfiguration Configuration{ get; }
        ISystemVariablesManager SVManager { get; }
        DBLibManager DBManager { get; }
        void ShowMainHelp();
        void ShowConfigurationHelp();
        void SetConfigurationDirty();
        long CurrentSimulationTime();
        IGlobalMarkersService GlobalMarkerService { get; }
        void ForceRefresh();
    }
}
