/*
 * Runtime command of type RemoveAllTriggers for one send item. It holds nothing beyond the item id
 * and active flag passed to Command.
 */
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class RemoveAllTriggers : Command, IRemoveAllTriggers
    {
        public RemoveAllTriggers(uint itemId, bool isItemActive) : base(itemId, isItemActive) { }

        #region ICommand Members

        public override VCommandType CommandType
        {
            get { return VCommandType.RemoveAllTriggers; }
        }

        #endregion
    }
}
