using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;

using JaldaNex.AFDX.IG.AFDXDBAdapter;
using JaldaNex.AFDX.IG.COMdbAccess;
using JaldaNex.AFDX.IG.Persistors;
using Vector.COMdbLib;

namespace JaldaNex.AFDX.IG
{
    /// <summary>
    /// The AFDX interactive generator block: the start object the host creates. It keeps the
    /// block configuration, owns the database access and the window, and hands the packets the
    /// window sends to the host's AFDX runtime.
    /// </summary>
    [Serializable]
    public partial class AFDXIGBlock : ISerializable, IDisposable
    {
        private IApplication mApplication;

        private AFDX.AFDXIGRuntime mRuntime;

        private AFDXDatabase mDatabaseProvider;

        private BlockConfigPersistor mBlockConfiguration;

        private bool mActivated = true;

        /// <summary>
        /// Number format of the symbol selection dialog and of enum values.
        /// </summary>
        public static bool IsHex = false;

        public AFDXIGBlock(IApplication application, AFDX.AFDXIGRuntime runtime)
        {
            SetApplication(application);
            mRuntime = runtime;
            mBlockConfiguration = new BlockConfigPersistor();
        }

        protected AFDXIGBlock(SerializationInfo info, StreamingContext context)
        {
            SetApplication((IApplication)info.GetValue("Application", typeof(IApplication)));
            mRuntime = ((AFDX.IAFDXIGApplication)mApplication).IGRuntime;
            mBlockConfiguration = (BlockConfigPersistor)info.GetValue(PersistenceEntryNames.AFDXIGBlockConfiguration, typeof(BlockConfigPersistor));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Application", mApplication);
            info.AddValue(PersistenceEntryNames.AFDXIGBlockConfiguration, mBlockConfiguration);
        }

        /// <summary>
        /// Keeps the host's application and follows the changes of its databases.
        /// </summary>
        private void SetApplication(IApplication application)
        {
            mApplication = application;
            if (mApplication != null && mApplication.Database != null)
            {
                mApplication.Database.DatabaseChanged += OnDatabaseChanged;
            }
        }

        public BlockConfigPersistor BlockConfiguration
        {
            get { return mBlockConfiguration; }
        }

        public AFDXDatabase DatabaseProvider
        {
            get
            {
                if (mDatabaseProvider == null)
                {
                    mDatabaseProvider = new AFDXDatabase(mApplication.Database);
                }
                return mDatabaseProvider;
            }
        }

        public IApplication CANwinApp
        {
            get { return mApplication; }
        }

        /// <summary>
        /// True once the configuration changed since it was saved.
        /// </summary>
        public bool Modified { get; private set; }

        public void SetModifiedFlag()
        {
            Modified = true;
        }

        public void ReportErrorModal(string message)
        {
            ReportErrorModal(message, false);
        }

        public void ReportErrorModal(string message, bool isWarning)
        {
            MessageBox.Show(message, "AFDX IG", MessageBoxButtons.OK, isWarning ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
        }

        public void ReportErrorToWriteWindow(string message, bool isWarning)
        {
            mApplication.WriteWindow.Write(isWarning ? 2 : 1, 0, new string[] { message });
        }

        public void CallOnlineHelp(uint helpId)
        {
            mApplication.ShowHelp(helpId);
        }

        /// <summary>
        /// Parses a dotted IPv4 address into the byte order the configuration stores.
        /// </summary>
        public bool StringToIPv4(string text, ref uint ip)
        {
            try
            {
                return COMdbAccessor.StrToIP(text, ref ip);
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// A packet can be sent when its source IP is known: its own or the default one.
        /// </summary>
        public static bool IsAfdxMessageModelAvailable(IFrame packet, uint defaultSrcIP)
        {
            if (packet == null)
            {
                return false;
            }
            uint srcIP = 0;
            COMdbAccessor.StrToIP(COMdbAccessor.AttributeStrValueLookup(packet, AFDXDBConst.AttrSourceIP), ref srcIP);
            return srcIP != 0 || defaultSrcIP != 0;
        }

        /// <summary>
        /// Builds the packet's payload from its items and hands it to the runtime.
        /// </summary>
        public bool SendPacket(string name, uint srcIP, uint destIP, uint vlID, uint srcPort, uint dstPort, uint id, uint channel,
            eCycleCmd cycleCmd, eLineCmd line, uint flags, uint payloadSize, AFDXPayloadItem[] items, bool singleShot)
        {
            if (mRuntime == null || !mActivated)
            {
                return false;
            }
            byte[] payload = new byte[payloadSize];
            foreach (AFDXPayloadItem item in items)
            {
                // Signals give a bit offset, a functional status its byte address.
                uint byteOffset = item.afdxSigtype == eAfdxSigtype.eAfdxSigtype_afdxFsStatus ? item.offset : item.offset / 8;
                if (item.value != null && byteOffset < payloadSize)
                {
                    byte[] value = (byte[])item.value.Clone();
                    // Numbers are written big-endian, the byte order the part reads payloads in.
                    if (item.afdxSigtype == eAfdxSigtype.INT32 || item.afdxSigtype == eAfdxSigtype.INT64 || item.afdxSigtype == eAfdxSigtype.ENUM ||
                        item.afdxSigtype == eAfdxSigtype.SINGLE || item.afdxSigtype == eAfdxSigtype.DOUBLE)
                    {
                        Array.Reverse(value);
                    }
                    Array.Copy(value, 0, payload, byteOffset, Math.Min(value.Length, (int)(payloadSize - byteOffset)));
                }
            }
            return mRuntime.Send(new AFDX.AFDXIGRuntime.SentPacket
            {
                Name = name, SourceIP = srcIP, DestIP = destIP, VLID = vlID, Channel = channel,
                CycleCmd = (int)cycleCmd, Line = (int)line, Payload = payload, SingleShot = singleShot
            });
        }

        public void Dispose()
        {
            if (mApplication != null && mApplication.Database != null)
            {
                mApplication.Database.DatabaseChanged -= OnDatabaseChanged;
            }
            if (mDatabaseProvider != null)
            {
                mDatabaseProvider.Dispose();
                mDatabaseProvider = null;
            }
        }
    }
}
