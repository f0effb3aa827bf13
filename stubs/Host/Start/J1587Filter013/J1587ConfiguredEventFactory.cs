// Host stand-in for part 013: creates the configured J1587 parameters, parameter ranges and J1708 nodes the filters
// describe, looking database symbols up in the application's databases.
using JaldaNex;
using Vector.COMdbLib;

namespace HostStart.J1587Filter013
{
    public class J1587ConfiguredEventFactory : ConfiguredEventFactoryBase
    {
        private readonly J1587Application mApplication;

        public J1587ConfiguredEventFactory(J1587Application application)
        {
            mApplication = application;
        }

        public override IConfiguredEvent CreateJ1587ConfiguredParameter(string fullName, uint channel)
        {
            string databaseName;
            DbcFrame frame = mApplication.GetMessage(fullName, out databaseName);
            J1587ConfiguredParameter parameter = new J1587ConfiguredParameter { Channel = (int)channel, DatabaseName = databaseName };
            if (frame != null)
            {
                parameter.Name = frame.Name;
                parameter.Parameter = (int)frame.ID;
            }
            return parameter;
        }

        public override IConfiguredEvent CreateJ1587ConfiguredParameter(uint id, uint parameterType, uint channel)
        {
            return new J1587ConfiguredParameter { Parameter = (int)id, ParameterType = (int)parameterType, Channel = (int)channel };
        }

        public override IConfiguredEvent CreateJ1587ConfiguredParameterRange(uint id1, uint id2, uint parameterType, uint channel)
        {
            J1587ConfiguredParameterRange range = new J1587ConfiguredParameterRange { ParameterType = (int)parameterType, Channel = (int)channel };
            range.SetParameters((int)id1, (int)id2);
            return range;
        }

        public override IConfiguredEvent CreateJ1708ConfiguredNode(string fullName, uint channel)
        {
            string[] parts = fullName.Split(new[] { "::" }, System.StringSplitOptions.None);
            J1708ConfiguredNode node = new J1708ConfiguredNode { Channel = (int)channel };
            node.DatabaseName = parts.Length == 2 ? parts[0] : "";
            node.Name = parts[parts.Length - 1];
            node.Disp = fullName == "*" ? "*" : node.Name;
            return node;
        }

        public override IConfiguredEvent CreateJ1708ConfiguredNode(uint address, uint channel)
        {
            return new J1708ConfiguredNode { Addr = (int)address, Channel = (int)channel };
        }
    }
}
