/*
 * Groups the signals of one FDS into FS adapters, with one constructor for each database layout.
 * In both, the FDS name comes from the first signal's FDS name attribute and stays null for an
 * empty list. The tuple form groups by the pair (PDU status, PDU name) and then sorts the FS list
 * by FSAddress. The signal form groups by the FS address attribute and keeps first-appearance
 * order.
 */
namespace JaldaNex.AFDX.IG.AFDXDBAdapter
{
    using System.Collections.Generic;
    using System.Linq;
    using JaldaNex.AFDX.IG.COMdbAccess;
    using Vector.COMdbLib;

    public class FDSAdapter
    {
        public FDSAdapter(uint fdsID, IList<System.Tuple<uint, uint, IMappedSignal, string>> fdsSignals)
        {
            this.FDSetID = fdsID;
            this.FSs = new List<FSAdapter>();

            if (fdsSignals.Count > 0)
            {
                this.Name = COMdbAccessor.AttributeStrValueLookup(fdsSignals[0].Item3, AFDXDBConst.AttrFDSName);
            }
    
            // group by FS
            var FSgroups = from sig in fdsSignals
                           group sig by new { FSID = sig.Item2, PDUName = sig.Item4 } into FSGroup
                           select new { FSID = FSGroup.Key.FSID, pduName = FSGroup.Key.PDUName, FSSignals = FSGroup };

            foreach (var fsGroup in FSgroups)
            {
                this.FSs.Add(new FSAdapter(fsGroup.FSID, fsGroup.FSSignals.Select(i => i.Item3).ToList(), fsGroup.pduName));
            }

            // now order FSs by address
            this.FSs = this.FSs.OrderBy(i => i.FSAddress).ToList();
        }

        public FDSAdapter(uint fdsID, IList<IMappedSignal> fdsSignals)
        {
            this.FDSetID = fdsID;
            this.FSs = new List<FSAdapter>();

            if (fdsSignals.Count > 0)
            {
                this.Name = COMdbAccessor.AttributeStrValueLookup(fdsSignals[0], AFDXDBConst.AttrFDSName);
            }

            // group by FS
            var FSgroups = from sig in fdsSignals
                           group sig by COMdbAccessor.AttributeValueLookup(sig, AFDXDBConst.AttrFSAddress) into FSGroup
                           select new { FSID = FSGroup.Key, FSSignals = FSGroup };

            foreach (var fsGroup in FSgroups)
            {
                // A null PDU name is passed because signals in this layout are not tied to a PDU.
                this.FSs.Add(new FSAdapter((uint)fsGroup.FSID, fsGroup.FSSignals.ToList(), null));
            }
        }

        /// <summary>
        /// This leaves FSs and Name null and FDSetID zero.
        /// </summary>
        protected FDSAdapter()
        {
        }

        public uint FDSetID { get; private set; }

        public IList<FSAdapter> FSs { get; private set; }

        public string Name { get; private set; }
    }
}
