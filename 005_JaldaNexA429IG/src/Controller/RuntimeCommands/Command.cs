using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    /// <summary>
    /// Base class of the commands sent to the runtime part. It holds the identifier of the
    /// affected send item and the status of the item.
    /// </summary>
    internal abstract class Command : ICommand
    {
        /// <summary>
        /// Returns the type of the command
        /// </summary>
        public abstract VCommandType CommandType { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemID">an identifier of the affected send item</param>
        /// <param name="isItemActive">The status of the item</param>
        public Command(uint itemID, bool isItemActive)
        {
            this.ItemID = itemID;
            // Every runtime command carries the item ID and the active flag the caller computed
            // when the command was built; neither can change later.
            this.IsItemActive = isItemActive;
        }

        /// <summary>
        /// The identifier of the affected send item
        /// </summary>
        public uint ItemID { get; private set; }

        /// <summary>
        /// The status of the item
        /// </summary>
        public bool IsItemActive { get; private set; }
    }
}
