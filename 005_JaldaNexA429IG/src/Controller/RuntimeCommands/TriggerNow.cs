/*
 * Runtime command of type TriggerNow for one item. It holds nothing beyond the item id and active
 * flag passed to the base Command.
 */
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class TriggerNow : Command, ITriggerNow
    {
        #region Ctor

        internal TriggerNow(uint itemID, bool isItemActive) : base(itemID, isItemActive) { }

        #endregion

        #region ICommand Members

        public override VCommandType CommandType
        {
            get { return VCommandType.TriggerNow; }
        }

        #endregion
    }
}
