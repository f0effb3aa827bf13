// Host stand-in for part 006: the AFDX filter block of the measurement setup. The stand-in loads a small AFDX network
// into the model, creates the block with an application that is also the host's AFDX service, activates it and,
// like the host, runs a measurement through it, saves it with the configuration and loads it again, then shows the
// loaded block's window ("hw" shows its hardware filter dialog instead, as the host does for a block without window).
using System;
using System.Windows.Forms;
using AFDXDataModel.NET;
using HostStart.Afdx006;
using JaldaNex.AFDX.FilterBlock;

namespace HostStart.Parts
{
    public class Part006 : HostPart
    {
        public override string Number
        {
            get { return "006"; }
        }

        public override string Title
        {
            get { return "AFDX filter block ([hw])"; }
        }

        public override int Start(string[] args)
        {
            bool hardwareDialog = args.Length > 0 && args[0] == "hw";
            AfdxApplication application = new AfdxApplication(2);
            CSystemFactory.Instance.ActualSystem = AfdxNetwork.Create();

            FilterBlock block = new FilterBlock(application);
            block.Activate = true;
            RunMeasurement(block, (AfdxMeasurement)application.Measurement);
            FilterBlock loaded = SaveAndLoad(block, application);
            block.Dispose();

            if (hardwareDialog)
            {
                loaded.HWFilter = new System.Collections.ArrayList();
                loaded.ShowHWDialog();
                Console.WriteLine("Hardware filter: {0} elements", loaded.HWFilter == null ? 0 : loaded.HWFilter.Count);
                return 0;
            }

            Form host = CreateWindow("Host - AFDX filter block", 900, 600, loaded.Control);
            host.FormClosing += delegate { ((AfdxConfiguration)application.Configuration).Commit(); };
            System.Windows.Forms.Application.Run(host);
            loaded.Dispose();
            return 0;
        }

        /// <summary>
        /// Saves the block with the configuration and loads it again, as the host does on save and reopen.
        /// </summary>
        public static FilterBlock SaveAndLoad(FilterBlock block, AfdxApplication application)
        {
            ((AfdxConfiguration)application.Configuration).Commit();
            return SaveAndLoad(block);
        }
    }
}
