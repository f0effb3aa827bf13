/*
 * Runtime command that removes one send item, identified only by its item id. The runtime receives
 * it as an ItemRemoval command.
 */
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class RemoveItem : Command, IDataRemoval
    {
        public RemoveItem(uint itemID, bool isItemActive) : base(itemID, isItemActive) { }
                
        #region ICommand Members

        public override VCommandType CommandType
        {
            get { return VCommandType.ItemRemoval; }
        }

        #endregion
    }
}
