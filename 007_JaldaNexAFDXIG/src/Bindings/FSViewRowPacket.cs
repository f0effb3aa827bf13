/*
 * Provides a packet node for the function-status tree. Unlike the FS row, its FSValue is a plain
 * stored property and never reaches the signal manager. ID returns the row object itself, so child
 * FS rows can use it as their ParentID.
 */
namespace JaldaNex.AFDX.IG.Bindings
{
    using JaldaNex.AFDX.IG.COMdbAccess;

    public class FSViewRowPacket : IFSTreeRow
    {
        public FSViewRowPacket(AFDXIGSignalManager signalManager)
        {
            this.SignalManager = signalManager;
        }

        public string ErrorDescription { get; set; }

        public uint FDSAdress { get; set; }

        public uint FSAddress { get; set; }

        /// <summary>
        /// Changing this value affects only this row object and no shared state.
        /// </summary>
        public AFDXDBConst.FSValues FSValue { get; set; }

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
