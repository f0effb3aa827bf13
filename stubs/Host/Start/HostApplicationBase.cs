// Host stand-in: the host stand-in's application defaults: the answers of an application object that offers a service
// not (none, false, nothing done) and records the help topics shown; each part's application overrides what it offers.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex;

namespace HostStart
{
    /// <summary>
    /// The host application object with the defaults of every member.
    /// </summary>
    [Serializable]
    public abstract class HostApplicationBase : JaldaNex.IApplication
    {
        /// <summary>The help topics the default ShowHelp was asked for, in order.</summary>
        public List<uint> HelpTopics { get; } = new List<uint>();

        /// <summary>The help topic last asked for (null: none).</summary>
        public uint? LastHelpId
        {
            get { return HelpTopics.Count > 0 ? HelpTopics[HelpTopics.Count - 1] : (uint?)null; }
        }

        public virtual JaldaNex.Database.IDatabase Database
        {
            get { return null; }
        }

        public virtual IOptions Options
        {
            get { return null; }
        }

        public virtual IConfiguration Configuration
        {
            get { return null; }
        }

        public virtual IWriteWindow WriteWindow
        {
            get { return null; }
        }

        public virtual IConfiguredEventFactory ConfiguredEventFactory
        {
            get { return null; }
        }

        public virtual IMeasurement Measurement
        {
            get { return null; }
        }

        public virtual void KeyDown(object sender, KeyEventArgs e)
        {
        }

        public virtual void KeyUp(object sender, KeyEventArgs e)
        {
        }

        public virtual void ShowHelp(uint helpId)
        {
            HelpTopics.Add(helpId);
            Console.WriteLine("Help topic {0}", helpId);
        }

        public virtual object GetSymbolSelectionDialog()
        {
            return null;
        }

        public virtual ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
        {
            return null;
        }

        public virtual IUtilityFunctions UtilityFunctions
        {
            get { return null; }
        }

        public virtual bool IsMeasurementRunning
        {
            get { return false; }
        }

        public virtual string CANoeSettingsFolder
        {
            get { return System.IO.Path.GetTempPath(); }
        }

        public virtual JaldaNex.StateMonitorServices.IStateMonitorHook CreateStateMonitorHook(JaldaNex.StateMonitorServices.IStateMonitorComponent component)
        {
            return null;
        }

        public virtual JaldaNex.GlobalMarkers.IGlobalMarkersService GetGlobalMarkersService()
        {
            return null;
        }

        public virtual ITimer CreateAnlyzTimer()
        {
            return null;
        }

        public virtual ITimer CreateGUITimer()
        {
            return null;
        }

        public virtual void ShowSymbolMonitor(IntPtr parentWindow, IList<SymbolSelectionItem> symbols)
        {
        }

        public virtual void StopMeasurement()
        {
        }

        public virtual void WriteToTrcWin(string text)
        {
        }

        /// <summary>
        /// No start values window here: no lock, symbol access, recent symbols, tool tips or start-value service.
        /// </summary>
        public virtual JaldaNex.IGlobalGUILock GlobalGUILock { get { return null; } }

        public virtual Vector.SymbolAccess.ISymbolAccess SymbolAccess { get { return null; } }

        public virtual Vector.SymbolSelection.Controls.ISymbolMRUList GetSymbolMRUList() { return null; }

        public virtual JaldaNex.ISymbolTooltipProvider GetSymbolTooltipProvider() { return null; }

        public virtual JaldaNex.StartValuesService.IStartValuesManager CreateStartValuesManager() { return null; }

        public virtual bool IsCANalyzerFun { get { return false; } }

        public virtual JaldaNex.VisualSequencerServices.IVisualSequencerService VisualSequencerService { get { return null; } }

        public virtual JaldaNex.IReplayUtilities ReplayUtilities { get { return null; } }

        public virtual bool IsCANalyzerExpert { get { return false; } }

        public virtual bool IsCANalyzerPro { get { return false; } }

        public virtual object SystemVariableManagerWritable { get { return GetSystemVariablesManager(); } }

        public virtual JaldaNex.ISerializationTargetChooser CreateSerializationTargetChooser(JaldaNex.SerializationTarget target) { return null; }

        public virtual bool IsCANwinInteractiveMode { get { return false; } }

        public virtual JaldaNex.IUsedFiles UsedFiles { get { return null; } }
    }
}
