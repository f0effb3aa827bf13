// Host stand-in for part 018: a node of the host's break condition tree (a group with its conditions).
using System.Collections.Generic;
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class BreakCondition018 : IBreakCondition
    {
        public BreakCondition018(string name, BreakConditionType type, BreakCondition018 parent)
        {
            Name = name;
            Type = type;
            Parent = parent;
            IsEnabled = true;
            if (parent != null)
            {
                parent.Children.Add(this);
            }
        }

        public IList<IBreakCondition> Children { get; } = new List<IBreakCondition>();

        public BreakConditionType Type { get; }

        public string Name { get; }

        public bool IsEnabled { get; set; }

        public IBreakCondition Parent { get; }
    }
}
