// Host stand-in for part 035: a channel (or a module's common channel) of the rack configuration,
// with its values and its start and default states.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using ZenraRo.VTSystem.Common;

namespace HostStart.VTSystem035
{
    public class VtsChannel035 : IChannel
    {
        private readonly Func<string, IChannelState> mCreateState;

        /// <param name="createState">Creates a state of the channel's type for a channel name.</param>
        public VtsChannel035(string name, string description, Func<string, IChannelState> createState)
        {
            Name = name;
            Description = description;
            Comment = string.Empty;
            MappedBusChannel = string.Empty;
            mCreateState = createState;
            DefaultState = createState(name);
            StartState = createState(name);
            // the channel's values are the settable properties of its state
            WriteValues = StateProperties(DefaultState).Select(p => (IValueWrite)new VtsValue035(p.Name)).ToList();
            Values = new List<IValueRead>();
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Comment { get; set; }
        public string MappedBusChannel { get; set; }
        public List<IValueRead> Values { get; private set; }
        public List<IValueWrite> WriteValues { get; private set; }
        public ReadOnlyCollection<IConstrainable> Constrainables { get; } = new List<IConstrainable>().AsReadOnly();
        public ReadOnlyCollection<IConstraint> Constraints { get; } = new List<IConstraint>().AsReadOnly();
        public IChannelState StartState { get; private set; }
        public IChannelState DefaultState { get; private set; }

        /// <summary>
        /// How often the start state was stored with the configuration.
        /// </summary>
        public int SaveCount { get; private set; }

        public void SaveStartState()
        {
            SaveCount++;
        }

        public void ResetStartState()
        {
            StartState = mCreateState(Name);
        }

        /// <summary>
        /// The settable properties of a state that are rack variables (not the common members).
        /// </summary>
        public static IEnumerable<PropertyInfo> StateProperties(IChannelState state)
        {
            return state.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.DeclaringType != typeof(object) && typeof(IChannelState).GetProperty(p.Name) == null)
                .Where(p => p.PropertyType == typeof(bool) || p.PropertyType == typeof(int) || p.PropertyType == typeof(double));
        }
    }
}
