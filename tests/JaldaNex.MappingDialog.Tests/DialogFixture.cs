using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.Mapping015;
using JaldaNex;
using JaldaNex.MappingDialog.GUI;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.ViewModel;
using Vector.SymbolAccess;

namespace JaldaNex.MappingDialog.Tests
{
    /// <summary>
    /// The mapping dialog as the host opens it: over four system variables, with the mapping groups the host hands
    /// it, shown; its view models as the dialog made them.
    /// </summary>
    internal sealed class DialogFixture : IDisposable
    {
        private const string cVariables =
            "<systemvariables><namespace name=\"Engine\">" +
            "<variable name=\"Speed\" type=\"float\" startValue=\"0\" /><variable name=\"Gear\" type=\"int\" startValue=\"1\" />" +
            "</namespace><namespace name=\"Panel\">" +
            "<variable name=\"SpeedDisplay\" type=\"float\" startValue=\"0\" /><variable name=\"GearDisplay\" type=\"int\" startValue=\"0\" />" +
            "</namespace></systemvariables>";

        /// <param name="clearPex">The test's own call that clears the licence variant locking editing.</param>
        /// <param name="show">False: the test shows the dialog itself (modal, as the host does).</param>
        public DialogFixture(bool clearPex = true, ObservableCollection<IRtGroupModel> groups = null, bool show = true)
        {
            string variables = Path.Combine(Path.GetTempPath(), "Mapping015Test.xml");
            File.WriteAllText(variables, cVariables);
            App = new MappingApplication015(variables, null);
            if (clearPex)
            {
                App.IsCANoePex = false;
            }
            Dialog = new JaldaNex.MappingDialog.GUI.MappingDialog(App, false);
            // the modal dialogs answered without a user
            DialogService = new RecordingDialogService();
            Dialog.GetType().GetField("mDialogService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Dialog, DialogService);
            Dialog.SetMappingGroups(false, groups ?? App.CreateConfigurationGroups());
            if (show)
            {
                Dialog.Show();
                Application.DoEvents();
            }
        }

        public MappingApplication015 App { get; private set; }

        public RecordingDialogService DialogService { get; private set; }

        public JaldaNex.MappingDialog.GUI.MappingDialog Dialog { get; private set; }

        public GroupsViewModel Groups => Reflect.Get<GroupsViewModel>(Dialog, "mGroupsViewModel");

        public MappingsViewModel Mappings => Reflect.Get<MappingsViewModel>(Dialog, "mMappingsViewModel");

        public SearchViewModel Search => Reflect.Get<SearchViewModel>(Dialog, "mSearchViewModel");

        /// <summary>
        /// The system variable as the host's symbol access hands it out.
        /// </summary>
        public SymbolSelectionItem Variable(string fullName)
        {
            ISymbolAccess access = App.SymbolAccess;
            return access.GetAllSysVarSymbols(access.CreateSysVarFilter(), (ISysVarNamespaceItem)null)
                .Select(item => access.Translate(item))
                .First(item => item.FullName == fullName || item.FullName.EndsWith(fullName));
        }

        /// <summary>
        /// Focuses a logical group (adding a runtime group and a logical group where none is there) and returns it.
        /// </summary>
        public LogicalGroupViewModel FocusLogicalGroup()
        {
            LogicalGroupViewModel logicalGroup = Groups.TreeListViewModelList.OfType<LogicalGroupViewModel>().FirstOrDefault();
            if (logicalGroup == null)
            {
                if (!Groups.TreeListViewModelList.OfType<RtGroupViewModel>().Any())
                {
                    Groups.AddNewRtGroupCommand.Execute(null);
                }
                Groups.CurrentFocusedGroup = Groups.TreeListViewModelList.OfType<RtGroupViewModel>().First();
                Groups.AddNewLogicalGroupToRtGroupCommand.Execute(Groups.CurrentFocusedGroup);
                logicalGroup = Groups.TreeListViewModelList.OfType<LogicalGroupViewModel>().First();
            }
            Groups.CurrentFocusedGroup = logicalGroup;
            Application.DoEvents();
            return logicalGroup;
        }

        public void Dispose()
        {
            Dialog.Close();
            Dialog.Dispose();
        }
    }
}
