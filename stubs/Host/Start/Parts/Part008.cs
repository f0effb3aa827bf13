// Host stand-in for part 008: the CAN filter block of the measurement setup. The stand-in creates the block with an
// application that is also the host's CAN service (hook, configured-event factory, the database files given on the
// command line, channels, options), runs a measurement through it (init, start and stop on a host thread, end),
// saves and loads it, and shows the block's window. The host does the filtering with the hook's configured events.
using System;
using System.Linq;
using System.Windows.Forms;
using HostStart.Afdx006;
using HostStart.CanFilter008;
using JaldaNex.CAN.FilterBlock;

namespace HostStart.Parts
{
    public class Part008 : HostPart
    {
        public override string Number
        {
            get { return "008"; }
        }

        public override string Title
        {
            get { return "CAN filter block ([database files])"; }
        }

        public override int Start(string[] args)
        {
            CanApplication application = new CanApplication(2, args.ToList());

            ApplicationProxy block = new ApplicationProxy(application);
            block.InitMeasurement();
            ((AfdxMeasurement)application.Measurement).Start();
            System.Threading.Thread thread = new System.Threading.Thread(delegate()
            {
                block.StartMeasurement();
                block.StopMeasurement();
            });
            thread.Start();
            thread.Join();
            ((AfdxMeasurement)application.Measurement).Stop();
            block.EndMeasurement();

            // The host saves the block with its configuration and loads it again.
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                ConfigurationSerializer.Save(block, stream);
                block.Dispose();
                stream.Position = 0;
                block = (ApplicationProxy)ConfigurationSerializer.Load(stream);
            }

            Form host = CreateWindow("Host - CAN filter block", 900, 600, block.Control);
            System.Windows.Forms.Application.Run(host);
            block.Dispose();
            return 0;
        }
    }
}
