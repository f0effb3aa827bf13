/*
 * Ethernet PDU symbol that keeps a native Ethernet PDU pointer and reports the same PDU symbol
 * type as VPDUItem. Its Dispose does no cleanup of its own and passes true or false to the base to
 * match the branch taken, so VPDUItem still clears FrameItems on the disposing path.
 */
namespace Vector.SymbolAccess
{
    internal partial class VEthernetPDUItem : VPDUItem, IEthernetPDUItem
    {
        private unsafe global::SymbolAccess.IEthernetPDUItem* mEthernetPDU;

        public override VSymbolType SymbolType
        {
            get { return VSymbolType.kPDU; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    //
                    // remove all references
                    //
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    //
                    // do not access managed resources!
                    //
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
