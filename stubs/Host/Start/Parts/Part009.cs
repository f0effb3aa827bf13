// Host stand-in for part 009: the FlexRay filter block of the measurement setup. The stand-in creates the block with an
// application that is also the host's FlexRay service and serves the database file named on the command line
// (default Data/FlexRay009.xml), runs a measurement through it, saves it with the configuration and loads it again,
// then shows the loaded block's window ("pdu" as second argument makes channel 1 a PDU network).
using System;
using System.IO;
using System.Windows.Forms;
using HostStart.Afdx006;
using HostStart.FlexRay009;
using JaldaNex.FlexRay.FilterBlock;

namespace HostStart.Parts
{
    public class Part009 : HostPart
    {
        public override string Number
        {
            get { return "009"; }
        }

        public override string Title
        {
            get { return "FlexRay filter block ([database.xml] [pdu])"; }
        }

        public override int Start(string[] args)
        {
            string database = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "FlexRay009.xml");
            FlexRayApplication009 application = new FlexRayApplication009(database);
            ((FlexRayConfiguration009)application.Configuration).PDUNetwork = args.Length > 1 && args[1] == "pdu";

            ApplicationProxy block = new ApplicationProxy(application);
            RunMeasurement(block, (AfdxMeasurement)application.Measurement);
            ApplicationProxy loaded = SaveAndLoad(block, application);
            block.Dispose();

            Form host = CreateWindow("Host - FlexRay filter block", 900, 600, loaded.Control);
            host.FormClosing += delegate { ((FlexRayConfiguration009)application.Configuration).Commit(); };
            System.Windows.Forms.Application.Run(host);
            loaded.Dispose();
            return 0;
        }

        /// <summary>
        /// Saves the block with the configuration and loads it again, as the host does on save and reopen.
        /// </summary>
        public static ApplicationProxy SaveAndLoad(ApplicationProxy block, FlexRayApplication009 application)
        {
            ((FlexRayConfiguration009)application.Configuration).Commit();
            return SaveAndLoad(block);
        }
    }
}
