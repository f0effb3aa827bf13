// Host stand-in: the Interactive Generator block's command input; it records the runtime commands it gets and prints them.
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace HostStart.Lin
{
    /// <summary>
    /// Records the runtime commands of a measurement.
    /// </summary>
    public class HostCommandInterface : ICommandInterface
    {
        public HostCommandInterface()
        {
            Commands = new List<ICommand>();
        }

        public List<ICommand> Commands { get; private set; }

        public void ExecuteCommand(ICommand command)
        {
            Commands.Add(command);
            Console.WriteLine("IG command: {0}", Describe(command));
        }

        /// <summary>
        /// The command's kind, entry and what it carries.
        /// </summary>
        public static string Describe(ICommand command)
        {
            string text = string.Format("{0} item {1}{2}", command.CommandType, command.ItemID, command.IsItemActive ? "" : " (inactive)");
            IMessagePayloadChange payload = command as IMessagePayloadChange;
            if (payload != null)
                text += " payload " + BitConverter.ToString(payload.GetPayload().GetPayload());
            IMessagePropertiesChange properties = command as IMessagePropertiesChange;
            if (properties != null)
                text += " type " + properties.MessageType + " properties " + string.Join(",", properties.GetMessageProperties().GetProperties().Select(p => p.Key + "=" + p.Value));
            IMessageAddition addition = command as IMessageAddition;
            if (addition != null)
                text += " add type " + addition.MessageType;
            return text;
        }
    }
}
