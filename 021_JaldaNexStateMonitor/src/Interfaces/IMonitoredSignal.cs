/*
 * Declares the contract for one monitored signal. A signal can be disposed and raises
 * ConfigurationModified. It takes samples through ReceiveSampling and exposes its trigger, value
 * description, colors, legend presenter, scene manager and local buffer.
 * InitializeAfterDeserialization takes the state monitor, rendering factory and layout manager, so
 * a deserialized signal receives those collaborators through that call. CurrentValue and LastValue
 * are both settable, and GetInitialValue returns a separate Value.
 */
using System;
using JaldaNex.StateMonitor.Buffers;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitorServices;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Interfaces
{
    interface IMonitoredSignal : IDisposable
    {
        event EventHandler<EventArgs> ConfigurationModified;
        IConfiguredEvent ConfiguredValueObject { get; }
        IHostValueObject HostObject { get; set; }
        ISceneManager SceneManager{ get; set; }
        SamplingSet LocalSignalBuffer{ get; set; }
        bool HasMainBufferData { get; }
        LegendSignalPresenter LegendPresenter { get; }
        Value CurrentValue { get; set; }
        SimpleTrigger SimpleTrigger { get; set; }
        IValueDescription ValueDescription { get; }
        ColorConfiguration ColorSettings { get; }
        string DisplayName { get; }
        string ToolTipText { get; }
        /// <summary>
        /// Takes the Graphics, the Font and a maximum width, so an implementation can measure its
        /// text against that limit before returning it.
        /// </summary>
        string GetDynamicDisplayText(System.Drawing.Graphics g, System.Drawing.Font f, int maxWdth);
        System.Drawing.Image Symbol { get; }
        bool Active { get; }
        DrawType RendererType { get; set; }
        void UpdateConfiguration();
        void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager);
        void ReceiveSampling(SamplingValue value);
        bool DrawMissingData {get; set;}
        ValueDisplayModePresenter DisplayMode { get; }
        bool SupportsSamplingReduction { get; }
        ObjectConfigurationPresenterBase GetConfigurationObject();
        Value LastValue { get; set; }
        Value GetInitialValue();
    }
}
