// Host stand-in for part 005: the ARINC 429 interactive generator. The stand-in loads the A429 database given on the
// command line (a text database, read by 031's reader) on A429 channel 1, creates the part's communicator with
// an application object (with the A429 channel variables), hands it a command interface that keeps the runtime commands, runs a measurement through it,
// saves and reloads it and shows its control.
using System;
using System.IO;
using System.Windows.Forms;
using HostStart.A429IG005;
using HostStart.J1587Filter013;
using HostStart.Lin;
using HostStart.NodeSignalPanel031;
using JaldaNex;
using JaldaNex.A429.IG.Controller;
using JaldaNex.DatabaseUtils;

namespace HostStart.Parts
{
    public class Part005 : HostPart
    {
        public override string Number
        {
            get { return "005"; }
        }

        public override string Title
        {
            get { return "ARINC 429 interactive generator ([database.txt])"; }
        }

        public override int Start(string[] args)
        {
            if (args.Length > 0)
            {
                LoadDatabase(args[0]);
            }
            A429Application application = new A429Application(2);
            application.SystemVariables = new A429ChannelVariables(2);
            CANwinCommunicator communicator = new CANwinCommunicator(application);
            HostCommandInterface commands = new HostCommandInterface();
            communicator.SetCommandInterface(commands);
            Console.WriteLine("Initial commands: {0}", communicator.GetInitialConfigurationCommands().Count);
            communicator.InitMeasurement();
            communicator.StartMeasurement();
            communicator.StopMeasurement();
            communicator.EndMeasurement();
            communicator = SaveAndLoad(communicator, application);
            communicator.SetCommandInterface(commands);

            Form host = CreateWindow("Host - ARINC 429 interactive generator", 1000, 700, communicator.Control);
            System.Windows.Forms.Application.Run(host);
            communicator.Dispose();
            return 0;
        }

        /// <summary>
        /// Loads the database as the network of A429 channel 1, named after its file, as the host does.
        /// </summary>
        public static void LoadDatabase(string path)
        {
            CanNetwork network = CanNetwork.Read(path);
            network.Name = Path.GetFileNameWithoutExtension(path);
            DBLibManager.AddNetwork(network, network.Name, new ApplicationChannel(1, BusType.A429));
        }

        /// <summary>
        /// Saves the block with the configuration and loads it again, as the host does on save and reopen.
        /// </summary>
        public static CANwinCommunicator SaveAndLoad(CANwinCommunicator communicator, J1587Application application)
        {
            ((J1587Configuration)application.Configuration).Commit();
            return SaveAndLoad(communicator);
        }
    }
}
