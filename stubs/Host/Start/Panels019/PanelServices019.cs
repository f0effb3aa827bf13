// Host stand-in for part 019: the host's small panel services (signal generators, panel access, settings,
// dialogs, file folders, panel reload, output window); each keeps what it is told.
// (Paths and transparency are the part's own services.)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.Panels.Common;

namespace HostStart.Panels019
{
    public class PanelServices019 : IPanelSignalGeneratorService, IPanelAccessService, IApplicationSettingsService,
        IDialogService, IFileManagerService, IPanelControlService, IOutputWindowService
    {
        private readonly Dictionary<string, string> mFolders = new Dictionary<string, string>();

        public List<ISymbolControl> SignalGeneratorControls { get; } = new List<ISymbolControl>();

        public List<IPanelControl> AccessibleControls { get; } = new List<IPanelControl>();

        public List<OutputMessage> Output { get; } = new List<OutputMessage>();

        public List<string> ReloadedPanels { get; } = new List<string>();

        public List<Color> UserDefinedColors { get; set; } = new List<Color>();

        void IPanelSignalGeneratorService.RegisterControl(IHostPanel panel, ISymbolControl symbolControl)
        {
            SignalGeneratorControls.Add(symbolControl);
        }

        void IPanelSignalGeneratorService.UnregisterPanel(IHostPanel panel)
        {
            SignalGeneratorControls.Clear();
        }

        void IPanelAccessService.RegisterControl(IHostPanel panel, IPanelControl panelControl)
        {
            AccessibleControls.Add(panelControl);
        }

        void IPanelAccessService.UnregisterPanel(IHostPanel panel)
        {
            AccessibleControls.Clear();
        }

        public void ShowHelp(HelpNavigator navigator, string topic)
        {
            Output.Add(new OutputMessage(PanelErrorWarning.eInformation, "Help: " + navigator + " " + topic, null));
        }

        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public string GetFolderForFileExtension(string extensions)
        {
            string folder;
            return mFolders.TryGetValue(extensions, out folder) ? folder : Environment.CurrentDirectory;
        }

        public void SetFolderForFileExtension(string extensions, string folder)
        {
            mFolders[extensions] = folder;
        }

        public void ReloadPanel(string panelFile)
        {
            ReloadedPanels.Add(panelFile);
        }

        public void Add(OutputMessage message)
        {
            Output.Add(message);
            Console.WriteLine(message);
        }
    }
}
