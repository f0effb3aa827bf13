/*
 * Runtime command that sets a cyclic trigger for one item. It carries the cycle time in
 * milliseconds and a flag saying whether the trigger is on.
 */
using System;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class TriggerCyclic : Command, ITriggerCyclic
    {
        public TriggerCyclic(uint itemID, UInt32 cycleTimeInMilliseconds, bool isTriggerActive, bool isItemActive) : base(itemID, isItemActive) 
        {
            this.CycleTimeInMilliseconds = cycleTimeInMilliseconds;
            this.IsTriggerActive = isTriggerActive;
        }

        #region ITriggerCyclic Members

        /// <summary>
        /// Unsigned, so a negative cycle time cannot occur. The value is passed on without any
        /// range check, and both properties stay settable after construction.
        /// </summary>
        public UInt32 CycleTimeInMilliseconds
        { get; set; }

        public bool IsTriggerActive
        { get; set; }

        #endregion
        #region ICommand Members

        public override VCommandType CommandType
        {
            get { return VCommandType.TriggerCyclic; }
        }

        #endregion
    }
}
