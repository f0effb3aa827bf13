/*
 * Models how signals are assigned to y-axes. A settings object owns a list of groups, and each
 * group is itself a signal carrying its own signal list. The copy constructors build deep copies
 * of groups, so edits to a copy's list or signals leave the source untouched. Group ids come from
 * a static counter shared by all groups.
 */
using System.Collections.Generic;
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class SignalsYAxisDataNet
    {
        /// <summary>
        /// Get-only; the list is created once with the object and returned by reference.
        /// </summary>
        public List<SignalsGroupNet> Groups { get { return mGroups; } }
        public bool ExpandYRange { get; set; }
        public int ExpandByPercentage { get; set; }

        private List<SignalsGroupNet> mGroups = new List<SignalsGroupNet>(); 
    }

    public class SignalNet
    {
        public SignalNet()
        {
            Active = true;
            // Name and caption start empty rather than null, and a new signal is active.
            Name = "";
            YAxisCaption = "";
        }

        /// <summary>
        /// Copies each property value one by one; strings are shared between the two objects, which
        /// is fine since strings are immutable.
        /// </summary>
        public SignalNet(SignalNet otherSignal)
        {
            OriginalIndex = otherSignal.OriginalIndex;
            Invalid = otherSignal.Invalid;
            Active = otherSignal.Active;
            Name = otherSignal.Name;
            Color = otherSignal.Color;
            Min = otherSignal.Min;
            Max = otherSignal.Max;
            YAxisCaption = otherSignal.YAxisCaption;
            DefaultMin = otherSignal.DefaultMin;
            DefaultMax = otherSignal.DefaultMax;
            Tooltip = otherSignal.Tooltip;
        }

        public int OriginalIndex { get; set; }
        public bool Invalid { get; set; }
        public bool Active { get; set; }
        public string Name { get; set; }
        public int Color { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        public string YAxisCaption { get; set; }
        public double DefaultMin { get; set; }
        public double DefaultMax { get; set; }
        public string Tooltip { get; set; }
    }

    public class SignalsGroupNet : SignalNet
    {
        /// <summary>
        /// Static counter shared by every group. Each new group takes the current value and then
        /// increments it, so the first three groups get 0, 1 and 2.
        /// </summary>
        static int mGroupId = 0;
        internal int Id { get; set; }
        internal bool SingleAxis { get; set; }

        public SignalsGroupNet(bool singleAxis)
        {
            Id = mGroupId++;
            Signals = new List<SignalNet>();
            SingleAxis = singleAxis;
        }

        public SignalsGroupNet(SignalsGroupNet otherGroup)
            : base(otherGroup)
        {
            // Keeps the source Id instead of drawing a new one, so a copy and its original share
            // an Id.
            Id = otherGroup.Id;
            Signals = new List<SignalNet>();
            // Each signal is copied with the SignalNet copy constructor, so the two lists share no
            // signal objects.
            foreach (SignalNet otherSignal in otherGroup.Signals)
            {
                SignalNet signal = new SignalNet(otherSignal);
                Signals.Add(signal);
            }
            SingleAxis = otherGroup.SingleAxis;
        }
        
        public List<SignalNet> Signals { get; set; }
    }
}
