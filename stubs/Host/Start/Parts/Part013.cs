// Host stand-in for part 013: the J1587 filter block of the measurement setup. The stand-in creates the block with an
// application that is also the host's J1587 service (hook, configured-event factory, the J1708 databases given on
// the command line, else the sample Data/J1587013/J1708.dbc, two J1708 channels, options), runs a measurement
// through it (init, start and stop on a host thread, end), saves it with the configuration and loads it again, and
// shows the loaded block's window. The host does the filtering with the hook's configured events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using HostStart.Afdx006;
using HostStart.J1587Filter013;
using JaldaNex.J1587.FilterBlock;

namespace HostStart.Parts
{
    public class Part013 : HostPart
    {
        public override string Number
        {
            get { return "013"; }
        }

        public override string Title
        {
            get { return "J1587 filter block ([J1708 database files])"; }
        }

        public override int Start(string[] args)
        {
            List<string> databases = new List<string>(args);
            if (databases.Count == 0)
            {
                databases.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "J1587013", "J1708.dbc"));
            }
            J1587Application application = new J1587Application(2, databases);

            ApplicationProxy block = new ApplicationProxy(application);
            block.Activate = true;
            RunMeasurement(block, (AfdxMeasurement)application.Measurement);
            ApplicationProxy loaded = SaveAndLoad(block, application);
            block.Dispose();

            Form host = CreateWindow("Host - J1587 filter block", 900, 600, loaded.Control);
            host.FormClosing += delegate { ((J1587Configuration)application.Configuration).Commit(); };
            System.Windows.Forms.Application.Run(host);
            loaded.Dispose();
            return 0;
        }

        /// <summary>
        /// Saves the block with the configuration and loads it again, as the host does on save and reopen.
        /// </summary>
        public static ApplicationProxy SaveAndLoad(ApplicationProxy block, J1587Application application)
        {
            ((J1587Configuration)application.Configuration).Commit();
            return SaveAndLoad(block);
        }
    }
}
