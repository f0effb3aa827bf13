/*
 * Provides an FS node for the function-status tree. Its FS state is not stored in the row: reads
 * and writes go to the signal manager under (KeyUID, FDSAdress, FSAddress), so the tree and the
 * signal grid share one state. ID returns the row object itself, which lets a child's ParentID
 * refer to this row directly.
 */
namespace JaldaNex.AFDX.IG.Bindings
{
    using JaldaNex.AFDX.IG.COMdbAccess;

    public class FSViewRowFS : IFSTreeRow
    {
        public FSViewRowFS(AFDXIGSignalManager signalManager)
        {
            this.SignalManager = signalManager;
        }

        public string ErrorDescription { get; set; }

        public uint FDSAdress { get; set; }

        public uint FSAddress { get; set; }

        /// <summary>
        /// The signal manager has to be set before this property is read or written.
        /// </summary>
        public AFDXDBConst.FSValues FSValue
        {
            get
            {
                return this.SignalManager.GetFSValue(this.KeyUID, this.FDSAdress, this.FSAddress);
            }

            set
            {
                this.SignalManager.ChangeFSState(this.KeyUID, this.FDSAdress, this.FSAddress, value);
            }
        }

        public IFSTreeRow ID
        {
            get
            {
                return this;
            }
        }

        public uint KeyIdx { get; set; }

        public string KeyUID { get; set; }

        public string Name { get; set; }

        public IFSTreeRow ParentID { get; set; }

        public AFDXIGSignalManager SignalManager { get; set; }
    }
}
