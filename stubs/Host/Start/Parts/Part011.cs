// Host stand-in for part 011: the I/O configuration dialog over the host's I/O service. The host's configuration holds
// one IOcab; the hardware stand-in reports an IOcab and a VN1630 I/O for "Adapt to hardware". Without a licence the
// service answers the feature mode Disabled, and the dialog says so and closes.
using System;
using System.IO;
using System.Windows.Forms;
using HostStart.IO011;
using JaldaNex.IO;
using JaldaNex.IO.View;

namespace HostStart.Parts
{
    public class Part011 : HostPart
    {
        public override string Number
        {
            get { return "011"; }
        }

        public override string Title
        {
            get { return "I/O configuration dialog ([--ini] merges pl_iocab.ini from the user data folder)"; }
        }

        public override int Start(string[] args)
        {
            bool importIni = args.Length > 0 && args[0] == "--ini";
            IOService service = CreateService();
            string userDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HostStart", "011");
            Directory.CreateDirectory(userDataDirectory);

            using (IOConfigDialog dialog = new IOConfigDialog(service, importIni, userDataDirectory))
            {
                DialogResult result = dialog.ShowDialog();
                Console.WriteLine("I/O configuration dialog: {0}", result);
            }
            return 0;
        }

        /// <summary>
        /// The host's I/O service with its configuration (one IOcab) and the hardware it finds (an IOcab and a VN1630 I/O).
        /// </summary>
        public static IOService CreateService()
        {
            IOHardware hardware = new IOHardware();
            hardware.Devices.Add(new IOCabConfig());
            hardware.Devices.Add(new VN1630IOConfig((int)VariantId.VN1600));
            IOService service = new IOService(hardware);
            service.IOConfiguration.AddIOCabConfig();
            return service;
        }
    }
}
