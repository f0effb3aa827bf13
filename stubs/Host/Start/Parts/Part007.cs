// Host stand-in for part 007: the AFDX interactive generator. The stand-in loads a small AFDX network into the
// configuration's database (AFDX channel 1), creates the block with the application object and its runtime that
// keeps the packets the block sends, runs a measurement through it, saves it with the configuration and loads it
// again (the loaded block takes the application and its runtime from the configuration) and shows its window.
using System;
using System.Windows.Forms;
using HostStart.AfdxIG007;
using JaldaNex;
using JaldaNex.AFDX;
using JaldaNex.AFDX.IG;
using JaldaNex.DatabaseUtils;

namespace HostStart.Parts
{
    public class Part007 : HostPart
    {
        private static AfdxIGNetwork sNetwork;

        public override string Number
        {
            get { return "007"; }
        }

        public override string Title
        {
            get { return "AFDX interactive generator"; }
        }

        /// <summary>
        /// The AFDX network of the configuration, loaded once (the host loads its databases on start).
        /// </summary>
        public static AfdxIGNetwork LoadNetwork()
        {
            if (sNetwork == null)
            {
                sNetwork = AfdxIGNetwork.Create("AFDX");
                DBLibManager.AddNetwork(sNetwork, sNetwork.Name, new ApplicationChannel(1, BusType.BusType_AFDX));
            }
            return sNetwork;
        }

        public override int Start(string[] args)
        {
            AfdxIGApplication application = new AfdxIGApplication(2, LoadNetwork());
            AFDXIGRuntime runtime = application.IGRuntime;

            AFDXIGBlock block = new AFDXIGBlock(application, runtime);
            block.InitMeasurement();
            block.StartMeasurement();
            block.StopMeasurement();
            block.EndMeasurement();
            AFDXIGBlock loaded = SaveAndLoad(block);
            block.Dispose();

            Form host = CreateWindow("Host - AFDX interactive generator", 1000, 700, loaded.Control);
            System.Windows.Forms.Application.Run(host);
            Console.WriteLine("Packets sent: {0}", runtime.Sent.Count);
            loaded.Dispose();
            return 0;
        }
    }
}
