// Host stand-in for part 012: the network stack configuration dialog over the host's Ethernet channels (two by default,
// or the count given); the stand-in builds the built-in stack's configuration and hands it to the dialog with its
// window handle, then prints what the dialog stored.
using System;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.IP.NetworkStack;

namespace HostStart.Parts
{
    public class Part012 : HostPart
    {
        public override string Number
        {
            get { return "012"; }
        }

        public override string Title
        {
            get { return "Network stack configuration ([number of Ethernet channels])"; }
        }

        public override int Start(string[] args)
        {
            int channels = 2;
            if (args.Length > 0)
            {
                channels = Int32.Parse(args[0]);
            }
            NetworkStackConfiguration[] configurations = new NetworkStackConfiguration[] { CreateConfiguration(channels) };
            IPApplication application = new IPApplication();

            Form host = new Form();
            host.Text = "Host";
            host.Width = 300;
            host.Height = 120;
            host.Shown += delegate
            {
                DialogResult result = NetworkStackDialog.ShowDialog(host.Handle, configurations, application, false);
                Console.WriteLine("Network stack dialog: {0}", result);
                foreach (NetworkStackConfiguration configuration in configurations)
                {
                    Print(configuration);
                }
                host.Close();
            };
            Application.Run(host);
            return 0;
        }

        /// <summary>
        /// The built-in stack over the Ethernet channels 1..count, as the host builds it from its channel settings.
        /// </summary>
        public static NetworkStackConfiguration CreateConfiguration(int channels)
        {
            NetworkStackConfiguration configuration = new NetworkStackConfiguration(StackType.CANwinNetworkStack);
            configuration.Name = "<Host> Network Stack";
            configuration.StackSelection = StackSelection.CANwinNetworkStack;
            configuration.IsVlanSupported = true;
            configuration.TcpDelayedAckEnabled = true;
            for (uint i = 1; i <= channels; i++)
            {
                NetworkStackChannelConfiguration channel = configuration.CreateChannelConfigration(new ApplicationChannel(i, BusType.Ethernet));
                channel.BusName = "Ethernet" + i;
                channel.HardwareMacAddress = new MacAddress(0x02, 0x00, 0x00, 0x00, 0x00, (byte)i);
                channel.MacAddress = new MacAddress(0x02, 0x00, 0x00, 0x00, 0x01, (byte)i);
                channel.UseHardwareMacAddress = true;
                channel.IPv4Enabled = true;
                channel.IPv6Enabled = true;
                channel.Mtu.Value = 1500;
                channel.IPv4Addresses.Add(new NetworkStackAddress(new IPv4Address(192, 168, (byte)i, 1, 24), configuration, channel));
                channel.IPv6Addresses.Add(new NetworkStackAddress(IPv6Address.ParseIPv6("fd00:" + i + "::1/64", false), configuration, channel));
            }
            return configuration;
        }

        private static void Print(NetworkStackConfiguration configuration)
        {
            Console.WriteLine("{0}: {1}, routing {2}, delayed ACK {3}", configuration.Name, configuration.StackSelection, configuration.RoutingEnabled, configuration.TcpDelayedAckEnabled);
            foreach (NetworkStackChannelConfiguration channel in configuration.Channels)
            {
                Console.WriteLine("  {0}: MAC {1}, MTU {2}", channel.Name, channel.MacAddress, channel.Mtu.Value);
                foreach (NetworkStackAddress address in channel.IPv4Addresses)
                {
                    Console.WriteLine("    {0}/{1}", address.AddressText, address.AddressMask);
                }
                foreach (NetworkStackAddress address in channel.IPv6Addresses)
                {
                    Console.WriteLine("    {0}/{1}", address.Address6Text, address.Prefix);
                }
                foreach (VlanConfiguration vlan in channel.Vlans)
                {
                    Console.WriteLine("    VLAN {0} priority {1}", vlan.Identifier, vlan.Priority);
                }
            }
        }
    }
}
