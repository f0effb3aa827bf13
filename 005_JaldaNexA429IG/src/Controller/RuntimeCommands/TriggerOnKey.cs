/*
 * Runtime command that ties a trigger for one send item to a key code. A flag says whether that
 * trigger is active.
 */
using System;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class TriggerOnKey : Command, ITriggerOnKey
    {
        /// <summary>
        /// The key code is set only in the constructor and exposed read-only, whereas
        /// IsTriggerActive can still be changed after construction.
        /// </summary>
        private UInt32 mTriggerKeyCode;

        public TriggerOnKey(UInt32 itemId, UInt32 triggerKeyCode, bool isTriggerActive, bool isItemActive) : base(itemId, isItemActive) 
        {
            mTriggerKeyCode = triggerKeyCode;
            IsTriggerActive = isTriggerActive;
        }

        #region ITriggerOnKey Members

        public bool IsTriggerActive
        { get; set; }

        public UInt32 TriggerKeyCode
        {
            get { return mTriggerKeyCode; }
        }

        #endregion
        #region ICommand Members

        public override VCommandType CommandType
        {
            get { return VCommandType.TriggerOnKey; }
        }

        #endregion
    }
}
