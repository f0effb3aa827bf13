/*
 * Groups the signals of one function set under its address and derives a display name for it. The
 * constructor copies every given signal into Signals. It keeps the last signal whose signal-type
 * attribute matches the status enum value. When no parent name is passed, it takes the first frame
 * or PDU name it finds. FSName prefers the status signal's name, then the parent frame name, then
 * the address.
 */
using System;
using System.Collections.Generic;
using Vector.COMdbLib;
using JaldaNex.AFDX.IG.COMdbAccess;

namespace JaldaNex.AFDX.IG.AFDXDBAdapter
{
    public class FSAdapter
    {
        public FSAdapter(uint funcSetID, IList<IMappedSignal> funcSetSignals, String parentName = null)
        {
            FSAddress = funcSetID;

            Signals = new List<IMappedSignal>();

            ParentFrameOrPDUName = parentName;

            foreach (IMappedSignal sig in funcSetSignals)
            {
				// Throws if the signal-type definition exists but the signal's value cannot be
				// read, which aborts construction.
				if (COMdbAccessor.EnumAttributeEquals(sig, AFDXDBConst.AttrSignalType, AFDXDBConst.EnumValSigTypeStatus))
					{
                        StatusSignal = sig;
					}

                Signals.Add(sig);

                // Only the first signal that has a frame or PDU sets the name, because the name is
                // no longer null afterwards.
                if (ParentFrameOrPDUName == null && sig.FrameOrPDU != null)
                {
                    this.ParentFrameOrPDUName = sig.FrameOrPDU.Name;
                }
            }
        }
		
        // For inplace editing createion
        protected FSAdapter() { }
        public UInt32 FSAddress
        {
            get;
            private set;
        }

        protected string ParentFrameOrPDUName
        {
            get;
            set;
        }
        public string FSName
        {
            get
            {
                if (StatusSignal != null)
                {
                    return StatusSignal.Signal.Name;
                }
                else if (ParentFrameOrPDUName != null)
                {
                    return string.Format("FS_{0}", ParentFrameOrPDUName);
                }
                else
                {
                    // With address 12, no status signal and no parent name, the result is
                    // FS_Offset_12.
                    return string.Format("FS_Offset_{0}", FSAddress.ToString());
                }
            }
        }

        public IList<IMappedSignal> Signals
        {
            get;
            private set;
        }

        public IMappedSignal StatusSignal
        {
            get;
            private set;
        }
    }
}
