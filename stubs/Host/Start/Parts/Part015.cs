// Host stand-in for part 015: the mapping dialog over the system variables of a definition file (default:
// Data/Mapping015.xml) and, with -d, a database file. The host hands the dialog its mapping groups (none in a new
// configuration: the default runtime group with a logical group), shows it, and on OK takes the groups back.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using HostStart.Mapping015;
using JaldaNex.MappingDialog.GUI;
using JaldaNex.MappingDialog.Interfaces;

namespace HostStart.Parts
{
    public class Part015 : HostPart
    {
        public override string Number
        {
            get { return "015"; }
        }

        public override string Title
        {
            get { return "Mapping dialog ([variables.xml] [-d database])"; }
        }

        public override int Start(string[] args)
        {
            string variables = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Mapping015.xml");
            string database = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-d" && i + 1 < args.Length)
                    database = args[++i];
                else
                    variables = args[i];
            }

            MappingApplication015 app = new MappingApplication015(variables, database);
            using (MappingDialog dialog = new MappingDialog(app, false))
            {
                dialog.SetMappingGroups(false, app.CreateConfigurationGroups());
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ObservableCollection<IRtGroupModel> groups = dialog.GetMappingGroups();
                    Console.WriteLine("Mapping groups taken: {0} (modified: {1})", groups.Count, dialog.IsModified);
                }
            }
            return 0;
        }
    }
}
