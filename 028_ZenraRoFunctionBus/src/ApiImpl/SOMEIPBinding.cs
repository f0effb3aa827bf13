using System;
using System.Linq;
using System.Collections.Generic;
using ZenraRo.FunctionBus.Editing;
using ZenraRo.FunctionBus;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Editing model that owns all SOME/IP binding configuration lists and the default settings.
    /// Its archive layout is defined jointly by SerializeData and the archive constructor.
    /// </summary>
    internal class SOMEIPBinding : FunctionObject, ZenraRo.FunctionBus.Editing.ISOMEIPBinding
    {
        /// <summary>
        /// Stored unvalidated. Any uint is accepted and saved as is.
        /// </summary>
        private uint mSimulationChannel;
        private MACList mMACs;
        private EthernetSegmentList mEthernetSegments;
        private IPConfigList mIPConfigs;
        private NEPList mNEPs;
        private AEPList mAEPs;
        private AEPProxyList mAEPProxies;
        private ClientFEPConfigList mClientFEPConfigs;
        private ServerFEPConfigList mServerFEPConfigs;
        private SignalPDUSenderFEPConfigList mSignalPDUSenderFEPConfigs;
        private SignalPDUReceiverFEPConfigList mSignalPDUReceiverFEPConfigs;
        private NMPDUSenderFEPConfigList mNMPDUSenderFEPConfigs;
        private NMPDUReceiverFEPConfigList mNMPDUReceiverFEPConfigs;
        private ServiceConfigList mServiceConfigs;
        private SecOCProfileList mSecOCProfiles;
        private E2EProfileList mE2EProfiles;
        private NMConfigList mNMConfigs;
        private SignalPDUConfigList mISignalPDUConfigs;
        private NMPDUConfigList mNMPDUConfigs;
        private SDServerConfigList mSDServerConfigs;
        private SDClientConfigList mSDClientConfigs;
        private SerializationConfigList mSerializationConfigs;
        private TLVMethodConfigList mTLVMethodConfigs;
        private TLVStructConfigList mTLVStructConfigs;
        private SignalPDUConfigList mSignalPDUConfigs;

        /// <summary>
        /// Get/Set the SimulationChannel.
        /// </summary>
        public virtual uint SimulationChannel
        {
            get { return mSimulationChannel; }
            set
            {
                mSimulationChannel = value;
            }
        }

        /// <summary>
        /// Set the Channel.
        /// </summary>
        public virtual void ChangeSimulationChannel(uint value)
        {
            // This goes through the virtual SimulationChannel property, so an override of the
            // setter also applies here.
            SimulationChannel = value;
        }


        IList<IMAC> ISOMEIPBinding.MACs
        {
            // The read-only interface view falls back to a shared empty list and never allocates.
            // Only the editable MACs getter below creates the backing list.
            get { return mMACs ?? MACList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of MACs which connect nodes to Ethernet segments
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.IMAC> MACs
        {
            get {
                // The list is created on first access through the editable getter. Any caller that
                // touches this property, even just to read or to check Contains, leaves a non-null
                // list behind.
                if (mMACs == null)
                {
                    mMACs = new MACList();
                }
                return mMACs;
            }
        }

        /// <summary>
        /// Adds a element to MACs
        /// </summary>
        /// <param name="aMAC">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aMAC parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aMAC already exists. </exception>
        public virtual void AddMAC(ZenraRo.FunctionBus.Editing.IMAC aMAC)
        {
            if (aMAC == null) throw new ArgumentNullException("aMAC");
            // Duplicates are rejected by Contains, so the same instance cannot be added twice.
            // Whether two distinct but equal objects count as duplicates depends on the element's
            // equality.
            if (MACs.Contains(aMAC))
                throw new InvalidOperationException("Can't add the same object twice");
            MACs.AddElement(aMAC);
        }

        /// <summary>
        /// Removes a element from MACs
        /// </summary>
        /// <param name="aMAC">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aMAC parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aMAC alement is not found in list</exception>
        public virtual void RemoveMAC(ZenraRo.FunctionBus.Editing.IMAC aMAC)
        {
            if (aMAC == null) throw new ArgumentNullException("aMAC");
            // Removing checks membership first, so removing an element that was never added throws
            // instead of being silently ignored. Because the check goes through the editable
            // getter, it also creates an empty list if none existed yet.
            if (!MACs.Contains(aMAC))
                throw new InvalidOperationException("To be removed element not found in list");
            MACs.RemoveElement(aMAC);
        }

        IList<IEthernetSegment> ISOMEIPBinding.EthernetSegments
        {
            get { return mEthernetSegments ?? EthernetSegmentList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of Ethernet segments which connect MACs, e.g. a simulation channel
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.IEthernetSegment> EthernetSegments
        {
            get {
                if (mEthernetSegments == null)
                {
                    mEthernetSegments = new EthernetSegmentList();
                }
                return mEthernetSegments;
            }
        }

        /// <summary>
        /// Adds a element to EthernetSegments
        /// </summary>
        /// <param name="aEthernetSegment">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aEthernetSegment parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aEthernetSegment already exists. </exception>
        public virtual void AddEthernetSegment(ZenraRo.FunctionBus.Editing.IEthernetSegment aEthernetSegment)
        {
            if (aEthernetSegment == null) throw new ArgumentNullException("aEthernetSegment");
            if (EthernetSegments.Contains(aEthernetSegment))
                throw new InvalidOperationException("Can't add the same object twice");
            EthernetSegments.AddElement(aEthernetSegment);
        }

        /// <summary>
        /// Removes a element from EthernetSegments
        /// </summary>
        /// <param name="aEthernetSegment">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aEthernetSegment parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aEthernetSegment alement is not found in list</exception>
        public virtual void RemoveEthernetSegment(ZenraRo.FunctionBus.Editing.IEthernetSegment aEthernetSegment)
        {
            if (aEthernetSegment == null) throw new ArgumentNullException("aEthernetSegment");
            if (!EthernetSegments.Contains(aEthernetSegment))
                throw new InvalidOperationException("To be removed element not found in list");
            EthernetSegments.RemoveElement(aEthernetSegment);
        }

        IList<IIPConfig> ISOMEIPBinding.IPConfigs
        {
            get { return mIPConfigs ?? IPConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of IP configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.IIPConfig> IPConfigs
        {
            get {
                if (mIPConfigs == null)
                {
                    mIPConfigs = new IPConfigList();
                }
                return mIPConfigs;
            }
        }

        /// <summary>
        /// Adds a element to IPConfigs
        /// </summary>
        /// <param name="aIPConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aIPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aIPConfig already exists. </exception>
        public virtual void AddIPConfig(ZenraRo.FunctionBus.Editing.IIPConfig aIPConfig)
        {
            if (aIPConfig == null) throw new ArgumentNullException("aIPConfig");
            if (IPConfigs.Contains(aIPConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            IPConfigs.AddElement(aIPConfig);
        }

        /// <summary>
        /// Removes a element from IPConfigs
        /// </summary>
        /// <param name="aIPConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aIPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aIPConfig alement is not found in list</exception>
        public virtual void RemoveIPConfig(ZenraRo.FunctionBus.Editing.IIPConfig aIPConfig)
        {
            if (aIPConfig == null) throw new ArgumentNullException("aIPConfig");
            if (!IPConfigs.Contains(aIPConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            IPConfigs.RemoveElement(aIPConfig);
        }

        IList<INEP> ISOMEIPBinding.NEPs
        {
            get { return mNEPs ?? NEPList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of NEPs
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.INEP> NEPs
        {
            get {
                if (mNEPs == null)
                {
                    mNEPs = new NEPList();
                }
                return mNEPs;
            }
        }

        /// <summary>
        /// Adds a element to NEPs
        /// </summary>
        /// <param name="aNEP">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aNEP parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aNEP already exists. </exception>
        public virtual void AddNEP(ZenraRo.FunctionBus.Editing.INEP aNEP)
        {
            if (aNEP == null) throw new ArgumentNullException("aNEP");
            if (NEPs.Contains(aNEP))
                throw new InvalidOperationException("Can't add the same object twice");
            NEPs.AddElement(aNEP);
        }

        /// <summary>
        /// Removes a element from NEPs
        /// </summary>
        /// <param name="aNEP">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aNEP parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aNEP alement is not found in list</exception>
        public virtual void RemoveNEP(ZenraRo.FunctionBus.Editing.INEP aNEP)
        {
            if (aNEP == null) throw new ArgumentNullException("aNEP");
            if (!NEPs.Contains(aNEP))
                throw new InvalidOperationException("To be removed element not found in list");
            NEPs.RemoveElement(aNEP);
        }

        IList<IAEP> ISOMEIPBinding.AEPs
        {
            get { return mAEPs ?? AEPList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of AEPs
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.IAEP> AEPs
        {
            get {
                if (mAEPs == null)
                {
                    mAEPs = new AEPList();
                }
                return mAEPs;
            }
        }

        /// <summary>
        /// Adds a element to AEPs
        /// </summary>
        /// <param name="aAEP">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aAEP parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aAEP already exists. </exception>
        public virtual void AddAEP(ZenraRo.FunctionBus.Editing.IAEP aAEP)
        {
            if (aAEP == null) throw new ArgumentNullException("aAEP");
            if (AEPs.Contains(aAEP))
                throw new InvalidOperationException("Can't add the same object twice");
            AEPs.AddElement(aAEP);
        }

        /// <summary>
        /// Removes a element from AEPs
        /// </summary>
        /// <param name="aAEP">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aAEP parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aAEP alement is not found in list</exception>
        public virtual void RemoveAEP(ZenraRo.FunctionBus.Editing.IAEP aAEP)
        {
            if (aAEP == null) throw new ArgumentNullException("aAEP");
            if (!AEPs.Contains(aAEP))
                throw new InvalidOperationException("To be removed element not found in list");
            AEPs.RemoveElement(aAEP);
        }

        IList<IAEPProxy> ISOMEIPBinding.AEPProxies
        {
            get { return mAEPProxies ?? AEPProxyList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of AEP proxies
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.IAEPProxy> AEPProxies
        {
            get {
                if (mAEPProxies == null)
                {
                    mAEPProxies = new AEPProxyList();
                }
                return mAEPProxies;
            }
        }

        /// <summary>
        /// Adds a element to AEPProxies
        /// </summary>
        /// <param name="aAEPProxy">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aAEPProxy parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aAEPProxy already exists. </exception>
        public virtual void AddAEPProxie(ZenraRo.FunctionBus.Editing.IAEPProxy aAEPProxy)
        {
            if (aAEPProxy == null) throw new ArgumentNullException("aAEPProxy");
            if (AEPProxies.Contains(aAEPProxy))
                throw new InvalidOperationException("Can't add the same object twice");
            AEPProxies.AddElement(aAEPProxy);
        }

        /// <summary>
        /// Removes a element from AEPProxies
        /// </summary>
        /// <param name="aAEPProxy">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aAEPProxy parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aAEPProxy alement is not found in list</exception>
        public virtual void RemoveAEPProxie(ZenraRo.FunctionBus.Editing.IAEPProxy aAEPProxy)
        {
            if (aAEPProxy == null) throw new ArgumentNullException("aAEPProxy");
            if (!AEPProxies.Contains(aAEPProxy))
                throw new InvalidOperationException("To be removed element not found in list");
            AEPProxies.RemoveElement(aAEPProxy);
        }

        IList<IClientFEPConfig> ISOMEIPBinding.ClientFEPConfigs
        {
            get { return mClientFEPConfigs ?? ClientFEPConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of client FEP configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.IClientFEPConfig> ClientFEPConfigs
        {
            get {
                if (mClientFEPConfigs == null)
                {
                    mClientFEPConfigs = new ClientFEPConfigList();
                }
                return mClientFEPConfigs;
            }
        }

        /// <summary>
        /// Adds a element to ClientFEPConfigs
        /// </summary>
        /// <param name="aClientFEPConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aClientFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aClientFEPConfig already exists. </exception>
        public virtual void AddClientFEPConfig(ZenraRo.FunctionBus.Editing.IClientFEPConfig aClientFEPConfig)
        {
            if (aClientFEPConfig == null) throw new ArgumentNullException("aClientFEPConfig");
            if (ClientFEPConfigs.Contains(aClientFEPConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            ClientFEPConfigs.AddElement(aClientFEPConfig);
        }

        /// <summary>
        /// Removes a element from ClientFEPConfigs
        /// </summary>
        /// <param name="aClientFEPConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aClientFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aClientFEPConfig alement is not found in list</exception>
        public virtual void RemoveClientFEPConfig(ZenraRo.FunctionBus.Editing.IClientFEPConfig aClientFEPConfig)
        {
            if (aClientFEPConfig == null) throw new ArgumentNullException("aClientFEPConfig");
            if (!ClientFEPConfigs.Contains(aClientFEPConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            ClientFEPConfigs.RemoveElement(aClientFEPConfig);
        }

        IList<IServerFEPConfig> ISOMEIPBinding.ServerFEPConfigs
        {
            get { return mServerFEPConfigs ?? ServerFEPConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of server FEP configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.IServerFEPConfig> ServerFEPConfigs
        {
            get {
                if (mServerFEPConfigs == null)
                {
                    mServerFEPConfigs = new ServerFEPConfigList();
                }
                return mServerFEPConfigs;
            }
        }

        /// <summary>
        /// Adds a element to ServerFEPConfigs
        /// </summary>
        /// <param name="aServerFEPConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aServerFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aServerFEPConfig already exists. </exception>
        public virtual void AddServerFEPConfig(ZenraRo.FunctionBus.Editing.IServerFEPConfig aServerFEPConfig)
        {
            if (aServerFEPConfig == null) throw new ArgumentNullException("aServerFEPConfig");
            if (ServerFEPConfigs.Contains(aServerFEPConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            ServerFEPConfigs.AddElement(aServerFEPConfig);
        }

        /// <summary>
        /// Removes a element from ServerFEPConfigs
        /// </summary>
        /// <param name="aServerFEPConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aServerFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aServerFEPConfig alement is not found in list</exception>
        public virtual void RemoveServerFEPConfig(ZenraRo.FunctionBus.Editing.IServerFEPConfig aServerFEPConfig)
        {
            if (aServerFEPConfig == null) throw new ArgumentNullException("aServerFEPConfig");
            if (!ServerFEPConfigs.Contains(aServerFEPConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            ServerFEPConfigs.RemoveElement(aServerFEPConfig);
        }

        IList<ISignalPDUSenderFEPConfig> ISOMEIPBinding.SignalPDUSenderFEPConfigs
        {
            get { return mSignalPDUSenderFEPConfigs ?? SignalPDUSenderFEPConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of signal PDU sender FEP configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig> SignalPDUSenderFEPConfigs
        {
            get {
                if (mSignalPDUSenderFEPConfigs == null)
                {
                    mSignalPDUSenderFEPConfigs = new SignalPDUSenderFEPConfigList();
                }
                return mSignalPDUSenderFEPConfigs;
            }
        }

        /// <summary>
        /// Adds a element to SignalPDUSenderFEPConfigs
        /// </summary>
        /// <param name="aSignalPDUSenderFEPConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSignalPDUSenderFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSignalPDUSenderFEPConfig already exists. </exception>
        public virtual void AddSignalPDUSenderFEPConfig(ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig aSignalPDUSenderFEPConfig)
        {
            if (aSignalPDUSenderFEPConfig == null) throw new ArgumentNullException("aSignalPDUSenderFEPConfig");
            if (SignalPDUSenderFEPConfigs.Contains(aSignalPDUSenderFEPConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            SignalPDUSenderFEPConfigs.AddElement(aSignalPDUSenderFEPConfig);
        }

        /// <summary>
        /// Removes a element from SignalPDUSenderFEPConfigs
        /// </summary>
        /// <param name="aSignalPDUSenderFEPConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSignalPDUSenderFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSignalPDUSenderFEPConfig alement is not found in list</exception>
        public virtual void RemoveSignalPDUSenderFEPConfig(ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig aSignalPDUSenderFEPConfig)
        {
            if (aSignalPDUSenderFEPConfig == null) throw new ArgumentNullException("aSignalPDUSenderFEPConfig");
            if (!SignalPDUSenderFEPConfigs.Contains(aSignalPDUSenderFEPConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            SignalPDUSenderFEPConfigs.RemoveElement(aSignalPDUSenderFEPConfig);
        }

        IList<ISignalPDUReceiverFEPConfig> ISOMEIPBinding.SignalPDUReceiverFEPConfigs
        {
            get { return mSignalPDUReceiverFEPConfigs ?? SignalPDUReceiverFEPConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of signal PDU receiver FEP configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig> SignalPDUReceiverFEPConfigs
        {
            get {
                if (mSignalPDUReceiverFEPConfigs == null)
                {
                    mSignalPDUReceiverFEPConfigs = new SignalPDUReceiverFEPConfigList();
                }
                return mSignalPDUReceiverFEPConfigs;
            }
        }

        /// <summary>
        /// Adds a element to SignalPDUReceiverFEPConfigs
        /// </summary>
        /// <param name="aSignalPDUReceiverFEPConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSignalPDUReceiverFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSignalPDUReceiverFEPConfig already exists. </exception>
        public virtual void AddSignalPDUReceiverFEPConfig(ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig aSignalPDUReceiverFEPConfig)
        {
            if (aSignalPDUReceiverFEPConfig == null) throw new ArgumentNullException("aSignalPDUReceiverFEPConfig");
            if (SignalPDUReceiverFEPConfigs.Contains(aSignalPDUReceiverFEPConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            SignalPDUReceiverFEPConfigs.AddElement(aSignalPDUReceiverFEPConfig);
        }

        /// <summary>
        /// Removes a element from SignalPDUReceiverFEPConfigs
        /// </summary>
        /// <param name="aSignalPDUReceiverFEPConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSignalPDUReceiverFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSignalPDUReceiverFEPConfig alement is not found in list</exception>
        public virtual void RemoveSignalPDUReceiverFEPConfig(ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig aSignalPDUReceiverFEPConfig)
        {
            if (aSignalPDUReceiverFEPConfig == null) throw new ArgumentNullException("aSignalPDUReceiverFEPConfig");
            if (!SignalPDUReceiverFEPConfigs.Contains(aSignalPDUReceiverFEPConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            SignalPDUReceiverFEPConfigs.RemoveElement(aSignalPDUReceiverFEPConfig);
        }

        IList<INMPDUSenderFEPConfig> ISOMEIPBinding.NMPDUSenderFEPConfigs
        {
            get { return mNMPDUSenderFEPConfigs ?? NMPDUSenderFEPConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of NM PDU sender FEP configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig> NMPDUSenderFEPConfigs
        {
            get {
                if (mNMPDUSenderFEPConfigs == null)
                {
                    mNMPDUSenderFEPConfigs = new NMPDUSenderFEPConfigList();
                }
                return mNMPDUSenderFEPConfigs;
            }
        }

        /// <summary>
        /// Adds a element to NMPDUSenderFEPConfigs
        /// </summary>
        /// <param name="aNMPDUSenderFEPConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aNMPDUSenderFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aNMPDUSenderFEPConfig already exists. </exception>
        public virtual void AddNMPDUSenderFEPConfig(ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig aNMPDUSenderFEPConfig)
        {
            if (aNMPDUSenderFEPConfig == null) throw new ArgumentNullException("aNMPDUSenderFEPConfig");
            if (NMPDUSenderFEPConfigs.Contains(aNMPDUSenderFEPConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            NMPDUSenderFEPConfigs.AddElement(aNMPDUSenderFEPConfig);
        }

        /// <summary>
        /// Removes a element from NMPDUSenderFEPConfigs
        /// </summary>
        /// <param name="aNMPDUSenderFEPConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aNMPDUSenderFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aNMPDUSenderFEPConfig alement is not found in list</exception>
        public virtual void RemoveNMPDUSenderFEPConfig(ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig aNMPDUSenderFEPConfig)
        {
            if (aNMPDUSenderFEPConfig == null) throw new ArgumentNullException("aNMPDUSenderFEPConfig");
            if (!NMPDUSenderFEPConfigs.Contains(aNMPDUSenderFEPConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            NMPDUSenderFEPConfigs.RemoveElement(aNMPDUSenderFEPConfig);
        }

        IList<INMPDUReceiverFEPConfig> ISOMEIPBinding.NMPDUReceiverFEPConfigs
        {
            get { return mNMPDUReceiverFEPConfigs ?? NMPDUReceiverFEPConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of NM PDU receiver FEP configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig> NMPDUReceiverFEPConfigs
        {
            get {
                if (mNMPDUReceiverFEPConfigs == null)
                {
                    mNMPDUReceiverFEPConfigs = new NMPDUReceiverFEPConfigList();
                }
                return mNMPDUReceiverFEPConfigs;
            }
        }

        /// <summary>
        /// Adds a element to NMPDUReceiverFEPConfigs
        /// </summary>
        /// <param name="aNMPDUReceiverFEPConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aNMPDUReceiverFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aNMPDUReceiverFEPConfig already exists. </exception>
        public virtual void AddNMPDUReceiverFEPConfig(ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig aNMPDUReceiverFEPConfig)
        {
            if (aNMPDUReceiverFEPConfig == null) throw new ArgumentNullException("aNMPDUReceiverFEPConfig");
            if (NMPDUReceiverFEPConfigs.Contains(aNMPDUReceiverFEPConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            NMPDUReceiverFEPConfigs.AddElement(aNMPDUReceiverFEPConfig);
        }

        /// <summary>
        /// Removes a element from NMPDUReceiverFEPConfigs
        /// </summary>
        /// <param name="aNMPDUReceiverFEPConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aNMPDUReceiverFEPConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aNMPDUReceiverFEPConfig alement is not found in list</exception>
        public virtual void RemoveNMPDUReceiverFEPConfig(ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig aNMPDUReceiverFEPConfig)
        {
            if (aNMPDUReceiverFEPConfig == null) throw new ArgumentNullException("aNMPDUReceiverFEPConfig");
            if (!NMPDUReceiverFEPConfigs.Contains(aNMPDUReceiverFEPConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            NMPDUReceiverFEPConfigs.RemoveElement(aNMPDUReceiverFEPConfig);
        }

        /// <summary>
        /// ServiceConfigs is exposed as an object list, unlike the plain IList views of the other
        /// collections.
        /// </summary>
        IObjectList<IServiceConfig> ISOMEIPBinding.ServiceConfigs
        {
            get { return mServiceConfigs ?? ServiceConfigList.EmptyList; }
        }


        /// <summary>
        /// Gets access to the list of service configurations
        /// </summary>
        public virtual IEditableObjectList<ZenraRo.FunctionBus.Editing.IServiceConfig> ServiceConfigs
        {
            get {
                if (mServiceConfigs == null)
                {
                    mServiceConfigs = new ServiceConfigList();
                }
                return mServiceConfigs;
            }
        }

        /// <summary>
        /// Adds a element to ServiceConfigs
        /// </summary>
        /// <param name="aServiceConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aServiceConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aServiceConfig already exists. </exception>
        public virtual void AddServiceConfig(ZenraRo.FunctionBus.Editing.IServiceConfig aServiceConfig)
        {
            if (aServiceConfig == null) throw new ArgumentNullException("aServiceConfig");
            if (ServiceConfigs.Contains(aServiceConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            ServiceConfigs.AddElement(aServiceConfig);
        }

        /// <summary>
        /// Removes a element from ServiceConfigs
        /// </summary>
        /// <param name="aServiceConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aServiceConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aServiceConfig alement is not found in list</exception>
        public virtual void RemoveServiceConfig(ZenraRo.FunctionBus.Editing.IServiceConfig aServiceConfig)
        {
            if (aServiceConfig == null) throw new ArgumentNullException("aServiceConfig");
            if (!ServiceConfigs.Contains(aServiceConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            ServiceConfigs.RemoveElement(aServiceConfig);
        }

        IList<ISecOCProfile> ISOMEIPBinding.SecOCProfiles
        {
            get { return mSecOCProfiles ?? SecOCProfileList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of SecOC profiles
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.ISecOCProfile> SecOCProfiles
        {
            get {
                if (mSecOCProfiles == null)
                {
                    mSecOCProfiles = new SecOCProfileList();
                }
                return mSecOCProfiles;
            }
        }

        /// <summary>
        /// Adds a element to SecOCProfiles
        /// </summary>
        /// <param name="aSecOCProfile">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSecOCProfile parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSecOCProfile already exists. </exception>
        public virtual void AddSecOCProfile(ZenraRo.FunctionBus.Editing.ISecOCProfile aSecOCProfile)
        {
            if (aSecOCProfile == null) throw new ArgumentNullException("aSecOCProfile");
            if (SecOCProfiles.Contains(aSecOCProfile))
                throw new InvalidOperationException("Can't add the same object twice");
            SecOCProfiles.AddElement(aSecOCProfile);
        }

        /// <summary>
        /// Removes a element from SecOCProfiles
        /// </summary>
        /// <param name="aSecOCProfile">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSecOCProfile parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSecOCProfile alement is not found in list</exception>
        public virtual void RemoveSecOCProfile(ZenraRo.FunctionBus.Editing.ISecOCProfile aSecOCProfile)
        {
            if (aSecOCProfile == null) throw new ArgumentNullException("aSecOCProfile");
            if (!SecOCProfiles.Contains(aSecOCProfile))
                throw new InvalidOperationException("To be removed element not found in list");
            SecOCProfiles.RemoveElement(aSecOCProfile);
        }

        IList<IE2EProfile> ISOMEIPBinding.E2EProfiles
        {
            get { return mE2EProfiles ?? E2EProfileList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of E2E profiles
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.IE2EProfile> E2EProfiles
        {
            get {
                if (mE2EProfiles == null)
                {
                    mE2EProfiles = new E2EProfileList();
                }
                return mE2EProfiles;
            }
        }

        /// <summary>
        /// Adds a element to E2EProfiles
        /// </summary>
        /// <param name="aE2EProfile">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aE2EProfile parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aE2EProfile already exists. </exception>
        public virtual void AddE2EProfile(ZenraRo.FunctionBus.Editing.IE2EProfile aE2EProfile)
        {
            if (aE2EProfile == null) throw new ArgumentNullException("aE2EProfile");
            if (E2EProfiles.Contains(aE2EProfile))
                throw new InvalidOperationException("Can't add the same object twice");
            E2EProfiles.AddElement(aE2EProfile);
        }

        /// <summary>
        /// Removes a element from E2EProfiles
        /// </summary>
        /// <param name="aE2EProfile">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aE2EProfile parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aE2EProfile alement is not found in list</exception>
        public virtual void RemoveE2EProfile(ZenraRo.FunctionBus.Editing.IE2EProfile aE2EProfile)
        {
            if (aE2EProfile == null) throw new ArgumentNullException("aE2EProfile");
            if (!E2EProfiles.Contains(aE2EProfile))
                throw new InvalidOperationException("To be removed element not found in list");
            E2EProfiles.RemoveElement(aE2EProfile);
        }

        IList<INMConfig> ISOMEIPBinding.NMConfigs
        {
            get { return mNMConfigs ?? NMConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of NM configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.INMConfig> NMConfigs
        {
            get {
                if (mNMConfigs == null)
                {
                    mNMConfigs = new NMConfigList();
                }
                return mNMConfigs;
            }
        }

        /// <summary>
        /// Adds a element to NMConfigs
        /// </summary>
        /// <param name="aNMConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aNMConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aNMConfig already exists. </exception>
        public virtual void AddNMConfig(ZenraRo.FunctionBus.Editing.INMConfig aNMConfig)
        {
            if (aNMConfig == null) throw new ArgumentNullException("aNMConfig");
            if (NMConfigs.Contains(aNMConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            NMConfigs.AddElement(aNMConfig);
        }

        /// <summary>
        /// Removes a element from NMConfigs
        /// </summary>
        /// <param name="aNMConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aNMConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aNMConfig alement is not found in list</exception>
        public virtual void RemoveNMConfig(ZenraRo.FunctionBus.Editing.INMConfig aNMConfig)
        {
            if (aNMConfig == null) throw new ArgumentNullException("aNMConfig");
            if (!NMConfigs.Contains(aNMConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            NMConfigs.RemoveElement(aNMConfig);
        }

        /// <summary>
        /// ISignalPDUConfigs and SignalPDUConfigs share the element type and list type but have
        /// separate backing fields. An element added to one does not appear in the other, and each
        /// is saved separately.
        /// </summary>
        IList<ISignalPDUConfig> ISOMEIPBinding.ISignalPDUConfigs
        {
            get { return mISignalPDUConfigs ?? SignalPDUConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of signal PDU configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.ISignalPDUConfig> ISignalPDUConfigs
        {
            get {
                if (mISignalPDUConfigs == null)
                {
                    mISignalPDUConfigs = new SignalPDUConfigList();
                }
                return mISignalPDUConfigs;
            }
        }

        /// <summary>
        /// Adds a element to ISignalPDUConfigs
        /// </summary>
        /// <param name="aSignalPDUConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSignalPDUConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSignalPDUConfig already exists. </exception>
        public virtual void AddISignalPDUConfig(ZenraRo.FunctionBus.Editing.ISignalPDUConfig aSignalPDUConfig)
        {
            if (aSignalPDUConfig == null) throw new ArgumentNullException("aSignalPDUConfig");
            if (ISignalPDUConfigs.Contains(aSignalPDUConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            ISignalPDUConfigs.AddElement(aSignalPDUConfig);
        }

        /// <summary>
        /// Removes a element from ISignalPDUConfigs
        /// </summary>
        /// <param name="aSignalPDUConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSignalPDUConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSignalPDUConfig alement is not found in list</exception>
        public virtual void RemoveISignalPDUConfig(ZenraRo.FunctionBus.Editing.ISignalPDUConfig aSignalPDUConfig)
        {
            if (aSignalPDUConfig == null) throw new ArgumentNullException("aSignalPDUConfig");
            if (!ISignalPDUConfigs.Contains(aSignalPDUConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            ISignalPDUConfigs.RemoveElement(aSignalPDUConfig);
        }

        IList<INMPDUConfig> ISOMEIPBinding.NMPDUConfigs
        {
            get { return mNMPDUConfigs ?? NMPDUConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of NM PDU configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.INMPDUConfig> NMPDUConfigs
        {
            get {
                if (mNMPDUConfigs == null)
                {
                    mNMPDUConfigs = new NMPDUConfigList();
                }
                return mNMPDUConfigs;
            }
        }

        /// <summary>
        /// Adds a element to NMPDUConfigs
        /// </summary>
        /// <param name="aNMPDUConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aNMPDUConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aNMPDUConfig already exists. </exception>
        public virtual void AddNMPDUConfig(ZenraRo.FunctionBus.Editing.INMPDUConfig aNMPDUConfig)
        {
            if (aNMPDUConfig == null) throw new ArgumentNullException("aNMPDUConfig");
            if (NMPDUConfigs.Contains(aNMPDUConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            NMPDUConfigs.AddElement(aNMPDUConfig);
        }

        /// <summary>
        /// Removes a element from NMPDUConfigs
        /// </summary>
        /// <param name="aNMPDUConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aNMPDUConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aNMPDUConfig alement is not found in list</exception>
        public virtual void RemoveNMPDUConfig(ZenraRo.FunctionBus.Editing.INMPDUConfig aNMPDUConfig)
        {
            if (aNMPDUConfig == null) throw new ArgumentNullException("aNMPDUConfig");
            if (!NMPDUConfigs.Contains(aNMPDUConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            NMPDUConfigs.RemoveElement(aNMPDUConfig);
        }

        IList<ISDServerConfig> ISOMEIPBinding.SDServerConfigs
        {
            get { return mSDServerConfigs ?? SDServerConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of service discovery server configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.ISDServerConfig> SDServerConfigs
        {
            get {
                if (mSDServerConfigs == null)
                {
                    mSDServerConfigs = new SDServerConfigList();
                }
                return mSDServerConfigs;
            }
        }

        /// <summary>
        /// Adds a element to SDServerConfigs
        /// </summary>
        /// <param name="aSDServerConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSDServerConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSDServerConfig already exists. </exception>
        public virtual void AddSDServerConfig(ZenraRo.FunctionBus.Editing.ISDServerConfig aSDServerConfig)
        {
            if (aSDServerConfig == null) throw new ArgumentNullException("aSDServerConfig");
            if (SDServerConfigs.Contains(aSDServerConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            SDServerConfigs.AddElement(aSDServerConfig);
        }

        /// <summary>
        /// Removes a element from SDServerConfigs
        /// </summary>
        /// <param name="aSDServerConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSDServerConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSDServerConfig alement is not found in list</exception>
        public virtual void RemoveSDServerConfig(ZenraRo.FunctionBus.Editing.ISDServerConfig aSDServerConfig)
        {
            if (aSDServerConfig == null) throw new ArgumentNullException("aSDServerConfig");
            if (!SDServerConfigs.Contains(aSDServerConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            SDServerConfigs.RemoveElement(aSDServerConfig);
        }

        IList<ISDClientConfig> ISOMEIPBinding.SDClientConfigs
        {
            get { return mSDClientConfigs ?? SDClientConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of service discovery client configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.ISDClientConfig> SDClientConfigs
        {
            get {
                if (mSDClientConfigs == null)
                {
                    mSDClientConfigs = new SDClientConfigList();
                }
                return mSDClientConfigs;
            }
        }

        /// <summary>
        /// Adds a element to SDClientConfigs
        /// </summary>
        /// <param name="aSDClientConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSDClientConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSDClientConfig already exists. </exception>
        public virtual void AddSDClientConfig(ZenraRo.FunctionBus.Editing.ISDClientConfig aSDClientConfig)
        {
            if (aSDClientConfig == null) throw new ArgumentNullException("aSDClientConfig");
            if (SDClientConfigs.Contains(aSDClientConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            SDClientConfigs.AddElement(aSDClientConfig);
        }

        /// <summary>
        /// Removes a element from SDClientConfigs
        /// </summary>
        /// <param name="aSDClientConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSDClientConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSDClientConfig alement is not found in list</exception>
        public virtual void RemoveSDClientConfig(ZenraRo.FunctionBus.Editing.ISDClientConfig aSDClientConfig)
        {
            if (aSDClientConfig == null) throw new ArgumentNullException("aSDClientConfig");
            if (!SDClientConfigs.Contains(aSDClientConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            SDClientConfigs.RemoveElement(aSDClientConfig);
        }

        IList<ISerializationConfig> ISOMEIPBinding.SerializationConfigs
        {
            get { return mSerializationConfigs ?? SerializationConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of serialization configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.ISerializationConfig> SerializationConfigs
        {
            get {
                if (mSerializationConfigs == null)
                {
                    mSerializationConfigs = new SerializationConfigList();
                }
                return mSerializationConfigs;
            }
        }

        /// <summary>
        /// Adds a element to SerializationConfigs
        /// </summary>
        /// <param name="aSerializationConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSerializationConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSerializationConfig already exists. </exception>
        public virtual void AddSerializationConfig(ZenraRo.FunctionBus.Editing.ISerializationConfig aSerializationConfig)
        {
            if (aSerializationConfig == null) throw new ArgumentNullException("aSerializationConfig");
            if (SerializationConfigs.Contains(aSerializationConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            SerializationConfigs.AddElement(aSerializationConfig);
        }

        /// <summary>
        /// Removes a element from SerializationConfigs
        /// </summary>
        /// <param name="aSerializationConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSerializationConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSerializationConfig alement is not found in list</exception>
        public virtual void RemoveSerializationConfig(ZenraRo.FunctionBus.Editing.ISerializationConfig aSerializationConfig)
        {
            if (aSerializationConfig == null) throw new ArgumentNullException("aSerializationConfig");
            if (!SerializationConfigs.Contains(aSerializationConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            SerializationConfigs.RemoveElement(aSerializationConfig);
        }

        IList<ITLVMethodConfig> ISOMEIPBinding.TLVMethodConfigs
        {
            get { return mTLVMethodConfigs ?? TLVMethodConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of TLV method configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.ITLVMethodConfig> TLVMethodConfigs
        {
            get {
                if (mTLVMethodConfigs == null)
                {
                    mTLVMethodConfigs = new TLVMethodConfigList();
                }
                return mTLVMethodConfigs;
            }
        }

        /// <summary>
        /// Adds a element to TLVMethodConfigs
        /// </summary>
        /// <param name="aTLVMethodConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aTLVMethodConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aTLVMethodConfig already exists. </exception>
        public virtual void AddTLVMethodConfig(ZenraRo.FunctionBus.Editing.ITLVMethodConfig aTLVMethodConfig)
        {
            if (aTLVMethodConfig == null) throw new ArgumentNullException("aTLVMethodConfig");
            if (TLVMethodConfigs.Contains(aTLVMethodConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            TLVMethodConfigs.AddElement(aTLVMethodConfig);
        }

        /// <summary>
        /// Removes a element from TLVMethodConfigs
        /// </summary>
        /// <param name="aTLVMethodConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aTLVMethodConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aTLVMethodConfig alement is not found in list</exception>
        public virtual void RemoveTLVMethodConfig(ZenraRo.FunctionBus.Editing.ITLVMethodConfig aTLVMethodConfig)
        {
            if (aTLVMethodConfig == null) throw new ArgumentNullException("aTLVMethodConfig");
            if (!TLVMethodConfigs.Contains(aTLVMethodConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            TLVMethodConfigs.RemoveElement(aTLVMethodConfig);
        }

        IList<ITLVStructConfig> ISOMEIPBinding.TLVStructConfigs
        {
            get { return mTLVStructConfigs ?? TLVStructConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of TLV struct configurations
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.ITLVStructConfig> TLVStructConfigs
        {
            get {
                if (mTLVStructConfigs == null)
                {
                    mTLVStructConfigs = new TLVStructConfigList();
                }
                return mTLVStructConfigs;
            }
        }

        /// <summary>
        /// Adds a element to TLVStructConfigs
        /// </summary>
        /// <param name="aTLVStructConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aTLVStructConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aTLVStructConfig already exists. </exception>
        public virtual void AddTLVStructConfig(ZenraRo.FunctionBus.Editing.ITLVStructConfig aTLVStructConfig)
        {
            if (aTLVStructConfig == null) throw new ArgumentNullException("aTLVStructConfig");
            if (TLVStructConfigs.Contains(aTLVStructConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            TLVStructConfigs.AddElement(aTLVStructConfig);
        }

        /// <summary>
        /// Removes a element from TLVStructConfigs
        /// </summary>
        /// <param name="aTLVStructConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aTLVStructConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aTLVStructConfig alement is not found in list</exception>
        public virtual void RemoveTLVStructConfig(ZenraRo.FunctionBus.Editing.ITLVStructConfig aTLVStructConfig)
        {
            if (aTLVStructConfig == null) throw new ArgumentNullException("aTLVStructConfig");
            if (!TLVStructConfigs.Contains(aTLVStructConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            TLVStructConfigs.RemoveElement(aTLVStructConfig);
        }

        /// <summary>
        /// This returns the same value as the public DefaultSettings property, which may be null
        /// because no default is ever created here.
        /// </summary>
        IDefaultSettings ISOMEIPBinding.DefaultSettings
        {
            get { return DefaultSettings; }
        }

        /// <summary>
        /// There is no lazy creation for this field, unlike the lists. It is null until it is
        /// assigned or loaded from the archive.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IDefaultSettings mDefaultSettings;

        /// <summary>
        /// Get/Set the DefaultSettings. 
        /// </summary>
        public virtual ZenraRo.FunctionBus.Editing.IDefaultSettings DefaultSettings
        {
            get { return mDefaultSettings; }
            set
            {
                mDefaultSettings = value;
            }
        }

        /// <summary>
        /// Set the DefaultSettings.
        /// </summary>
        public virtual void ChangeDefaultSettings(ZenraRo.FunctionBus.Editing.IDefaultSettings aIDefaultSettings)
        {
            DefaultSettings = aIDefaultSettings;
        }

        /// <summary>
        /// This view is backed by mSignalPDUConfigs, not by mISignalPDUConfigs. Both lists are
        /// archived independently.
        /// </summary>
        IList<ISignalPDUConfig> ISOMEIPBinding.SignalPDUConfigs
        {
            get { return mSignalPDUConfigs ?? SignalPDUConfigList.EmptyList; }
        }

        /// <summary>
        /// Gets a list of sender/receiver IP routing proxy configurations for SOME/IP signals
        /// </summary>
        public virtual IEditableList<ZenraRo.FunctionBus.Editing.ISignalPDUConfig> SignalPDUConfigs
        {
            get {
                if (mSignalPDUConfigs == null)
                {
                    mSignalPDUConfigs = new SignalPDUConfigList();
                }
                return mSignalPDUConfigs;
            }
        }

        /// <summary>
        /// Adds a element to SignalPDUConfigs
        /// </summary>
        /// <param name="aSignalPDUConfig">element to be added</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSignalPDUConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSignalPDUConfig already exists. </exception>
        public virtual void AddSignalPDUConfig(ZenraRo.FunctionBus.Editing.ISignalPDUConfig aSignalPDUConfig)
        {
            if (aSignalPDUConfig == null) throw new ArgumentNullException("aSignalPDUConfig");
            if (SignalPDUConfigs.Contains(aSignalPDUConfig))
                throw new InvalidOperationException("Can't add the same object twice");
            SignalPDUConfigs.AddElement(aSignalPDUConfig);
        }

        /// <summary>
        /// Removes a element from SignalPDUConfigs
        /// </summary>
        /// <param name="aSignalPDUConfig">element to be removed</param>
        /// <exception cref="System.ArgumentNullException">This exception is thrown if the aSignalPDUConfig parameter is null</exception>
        /// <exception cref="System.InvalidOperationException"> Thrown if aSignalPDUConfig alement is not found in list</exception>
        public virtual void RemoveSignalPDUConfig(ZenraRo.FunctionBus.Editing.ISignalPDUConfig aSignalPDUConfig)
        {
            if (aSignalPDUConfig == null) throw new ArgumentNullException("aSignalPDUConfig");
            if (!SignalPDUConfigs.Contains(aSignalPDUConfig))
                throw new InvalidOperationException("To be removed element not found in list");
            SignalPDUConfigs.RemoveElement(aSignalPDUConfig);
        }

        // interface implementation  ==============================================================
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            // Registered as the factory for this class, so loading always goes through the archive
            // constructor.
            return new SOMEIPBinding(archive);
        }
        /// <summary>
        /// This is assigned only by RegisterForSerialization. Until that has run, UniqueClassId
        /// returns the default Uuid.
        /// </summary>
        internal static Uuid sClassId;

        /// <summary>
        /// returns the unique id, needed for CANoe serialization functionality.
        /// </summary>
        public override Uuid UniqueClassId
        {
            get { return sClassId; }
        }

        // constructors ==============================================================
        /// <summary>
        /// Constructor needed to create object from saved data.
        /// </summary>

        protected SOMEIPBinding(BinaryReadArchive archive)
            : base(archive)
        {
            // Every list starts as null. Each one is filled only when the archive calls back into
            // its Set method, so a list with no callback stays null until its editable getter
            // creates it on demand.
            mMACs = null;
            mEthernetSegments = null;
            mIPConfigs = null;
            mNEPs = null;
            mAEPs = null;
            mAEPProxies = null;
            mClientFEPConfigs = null;
            mServerFEPConfigs = null;
            mSignalPDUSenderFEPConfigs = null;
            mSignalPDUReceiverFEPConfigs = null;
            mNMPDUSenderFEPConfigs = null;
            mNMPDUReceiverFEPConfigs = null;
            mServiceConfigs = null;
            mSecOCProfiles = null;
            mE2EProfiles = null;
            mNMConfigs = null;
            mISignalPDUConfigs = null;
            mNMPDUConfigs = null;
            mSDServerConfigs = null;
            mSDClientConfigs = null;
            mSerializationConfigs = null;
            mTLVMethodConfigs = null;
            mTLVStructConfigs = null;
            // The read order below must match SerializeData exactly: the channel first, then each
            // list in declaration order, then DefaultSettings, then SignalPDUConfigs. The archive
            // carries no field names, so moving, adding or removing one read here without the same
            // change in SerializeData shifts every later value onto the wrong field.
            mSignalPDUConfigs = null; uint value = 0; archive.Get(ref value);
            SimulationChannel = value;
            // Each archive object reaches its field through a callback instead of a return value.
            // The field is assigned whenever the archive invokes the Action, so nothing here may
            // assume the field is already set once this line returns.
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmMACs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmEthernetSegments(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmIPConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmNEPs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmAEPs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmAEPProxies(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmClientFEPConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmServerFEPConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmSignalPDUSenderFEPConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmSignalPDUReceiverFEPConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmNMPDUSenderFEPConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmNMPDUReceiverFEPConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmServiceConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmSecOCProfiles(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmE2EProfiles(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmNMConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmISignalPDUConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmNMPDUConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmSDServerConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmSDClientConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmSerializationConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmTLVMethodConfigs(p)));
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmTLVStructConfigs(p)));
            // DefaultSettings is read between TLVStructConfigs and SignalPDUConfigs because
            // SerializeData writes it there. It is not read last.
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetDefaultSettings(p)));
            // SignalPDUConfigs comes after DefaultSettings in the archive. A new field appended to
            // the archive has to be read after this line and written after the matching line in
            // SerializeData.
            archive.GetSerializableObject(new Action<ISerializable>((p) => SetmSignalPDUConfigs(p)));
        }

        /// <summary>
        /// A new binding starts with every list null. The lists are created lazily by the editable
        /// getters and are written as size 0 if still null at save time.
        /// </summary>
        public SOMEIPBinding()
            :
                base()
        {
            mMACs = null;
            mEthernetSegments = null;
            mIPConfigs = null;
            mNEPs = null;
            mAEPs = null;
            mAEPProxies = null;
            mClientFEPConfigs = null;
            mServerFEPConfigs = null;
            mSignalPDUSenderFEPConfigs = null;
            mSignalPDUReceiverFEPConfigs = null;
            mNMPDUSenderFEPConfigs = null;
            mNMPDUReceiverFEPConfigs = null;
            mServiceConfigs = null;
            mSecOCProfiles = null;
            mE2EProfiles = null;
            mNMConfigs = null;
            mISignalPDUConfigs = null;
            mNMPDUConfigs = null;
            mSDServerConfigs = null;
            mSDClientConfigs = null;
            mSerializationConfigs = null;
            mTLVMethodConfigs = null;
            mTLVStructConfigs = null;
            mSignalPDUConfigs = null;
        }
        // methods ==============================================================

        protected override void SerializeData(BinaryWriteArchive archive)
        {
            // Base data must come first because the base archive constructor consumes it before
            // this class's constructor body runs.
            base.SerializeData(archive);
            //serialize property SimulationChannel
            archive.Add(SimulationChannel);
            //serialize property MACs
            archive.AddSerializableList(null == mMACs ? 0 : mMACs.Size, (ISerializable)mMACs);
            //serialize property EthernetSegments
            archive.AddSerializableList(null == mEthernetSegments ? 0 : mEthernetSegments.Size, (ISerializable)mEthernetSegments);
            //serialize property IPConfigs
            archive.AddSerializableList(null == mIPConfigs ? 0 : mIPConfigs.Size, (ISerializable)mIPConfigs);
            //serialize property NEPs
            archive.AddSerializableList(null == mNEPs ? 0 : mNEPs.Size, (ISerializable)mNEPs);
            //serialize property AEPs
            archive.AddSerializableList(null == mAEPs ? 0 : mAEPs.Size, (ISerializable)mAEPs);
            //serialize property AEPProxies
            archive.AddSerializableList(null == mAEPProxies ? 0 : mAEPProxies.Size, (ISerializable)mAEPProxies);
            //serialize property ClientFEPConfigs
            archive.AddSerializableList(null == mClientFEPConfigs ? 0 : mClientFEPConfigs.Size, (ISerializable)mClientFEPConfigs);
            //serialize property ServerFEPConfigs
            archive.AddSerializableList(null == mServerFEPConfigs ? 0 : mServerFEPConfigs.Size, (ISerializable)mServerFEPConfigs);
            //serialize property SignalPDUSenderFEPConfigs
            archive.AddSerializableList(null == mSignalPDUSenderFEPConfigs ? 0 : mSignalPDUSenderFEPConfigs.Size, (ISerializable)mSignalPDUSenderFEPConfigs);
            //serialize property SignalPDUReceiverFEPConfigs
            archive.AddSerializableList(null == mSignalPDUReceiverFEPConfigs ? 0 : mSignalPDUReceiverFEPConfigs.Size, (ISerializable)mSignalPDUReceiverFEPConfigs);
            //serialize property NMPDUSenderFEPConfigs
            archive.AddSerializableList(null == mNMPDUSenderFEPConfigs ? 0 : mNMPDUSenderFEPConfigs.Size, (ISerializable)mNMPDUSenderFEPConfigs);
            //serialize property NMPDUReceiverFEPConfigs
            archive.AddSerializableList(null == mNMPDUReceiverFEPConfigs ? 0 : mNMPDUReceiverFEPConfigs.Size, (ISerializable)mNMPDUReceiverFEPConfigs);
            //serialize property ServiceConfigs
            archive.AddSerializableList(null == mServiceConfigs ? 0 : mServiceConfigs.Size, (ISerializable)mServiceConfigs);
            //serialize property SecOCProfiles
            archive.AddSerializableList(null == mSecOCProfiles ? 0 : mSecOCProfiles.Size, (ISerializable)mSecOCProfiles);
            //serialize property E2EProfiles
            archive.AddSerializableList(null == mE2EProfiles ? 0 : mE2EProfiles.Size, (ISerializable)mE2EProfiles);
            //serialize property NMConfigs
            archive.AddSerializableList(null == mNMConfigs ? 0 : mNMConfigs.Size, (ISerializable)mNMConfigs);
            //serialize property ISignalPDUConfigs
            archive.AddSerializableList(null == mISignalPDUConfigs ? 0 : mISignalPDUConfigs.Size, (ISerializable)mISignalPDUConfigs);
            //serialize property NMPDUConfigs
            archive.AddSerializableList(null == mNMPDUConfigs ? 0 : mNMPDUConfigs.Size, (ISerializable)mNMPDUConfigs);
            //serialize property SDServerConfigs
            archive.AddSerializableList(null == mSDServerConfigs ? 0 : mSDServerConfigs.Size, (ISerializable)mSDServerConfigs);
            //serialize property SDClientConfigs
            archive.AddSerializableList(null == mSDClientConfigs ? 0 : mSDClientConfigs.Size, (ISerializable)mSDClientConfigs);
            //serialize property SerializationConfigs
            archive.AddSerializableList(null == mSerializationConfigs ? 0 : mSerializationConfigs.Size, (ISerializable)mSerializationConfigs);
            //serialize property TLVMethodConfigs
            archive.AddSerializableList(null == mTLVMethodConfigs ? 0 : mTLVMethodConfigs.Size, (ISerializable)mTLVMethodConfigs);
            //serialize property TLVStructConfigs
            archive.AddSerializableList(null == mTLVStructConfigs ? 0 : mTLVStructConfigs.Size, (ISerializable)mTLVStructConfigs);
            //serialize property DefaultSettings
            archive.AddSerializableObject((ISerializable)DefaultSettings);
            //serialize property SignalPDUConfigs
            archive.AddSerializableList(null == mSignalPDUConfigs ? 0 : mSignalPDUConfigs.Size, (ISerializable)mSignalPDUConfigs);
        }

        private void SetmMACs(ISerializable loaded)
        {
            // A hard cast. If the archive delivers an object of another type, this throws
            // InvalidCastException and construction from the archive fails.
            mMACs = (MACList)loaded;
        }

        private void SetmEthernetSegments(ISerializable loaded)
        {
            mEthernetSegments = (EthernetSegmentList)loaded;
        }

        private void SetmIPConfigs(ISerializable loaded)
        {
            mIPConfigs = (IPConfigList)loaded;
        }

        private void SetmNEPs(ISerializable loaded)
        {
            mNEPs = (NEPList)loaded;
        }

        private void SetmAEPs(ISerializable loaded)
        {
            mAEPs = (AEPList)loaded;
        }

        private void SetmAEPProxies(ISerializable loaded)
        {
            mAEPProxies = (AEPProxyList)loaded;
        }

        private void SetmClientFEPConfigs(ISerializable loaded)
        {
            mClientFEPConfigs = (ClientFEPConfigList)loaded;
        }

        private void SetmServerFEPConfigs(ISerializable loaded)
        {
            mServerFEPConfigs = (ServerFEPConfigList)loaded;
        }

        private void SetmSignalPDUSenderFEPConfigs(ISerializable loaded)
        {
            mSignalPDUSenderFEPConfigs = (SignalPDUSenderFEPConfigList)loaded;
        }

        private void SetmSignalPDUReceiverFEPConfigs(ISerializable loaded)
        {
            mSignalPDUReceiverFEPConfigs = (SignalPDUReceiverFEPConfigList)loaded;
        }

        private void SetmNMPDUSenderFEPConfigs(ISerializable loaded)
        {
            mNMPDUSenderFEPConfigs = (NMPDUSenderFEPConfigList)loaded;
        }

        private void SetmNMPDUReceiverFEPConfigs(ISerializable loaded)
        {
            mNMPDUReceiverFEPConfigs = (NMPDUReceiverFEPConfigList)loaded;
        }

        private void SetmServiceConfigs(ISerializable loaded)
        {
            mServiceConfigs = (ServiceConfigList)loaded;
        }

        private void SetmSecOCProfiles(ISerializable loaded)
        {
            mSecOCProfiles = (SecOCProfileList)loaded;
        }

        private void SetmE2EProfiles(ISerializable loaded)
        {
            mE2EProfiles = (E2EProfileList)loaded;
        }

        private void SetmNMConfigs(ISerializable loaded)
        {
            mNMConfigs = (NMConfigList)loaded;
        }

        private void SetmISignalPDUConfigs(ISerializable loaded)
        {
            mISignalPDUConfigs = (SignalPDUConfigList)loaded;
        }

        private void SetmNMPDUConfigs(ISerializable loaded)
        {
            mNMPDUConfigs = (NMPDUConfigList)loaded;
        }

        private void SetmSDServerConfigs(ISerializable loaded)
        {
            mSDServerConfigs = (SDServerConfigList)loaded;
        }

        private void SetmSDClientConfigs(ISerializable loaded)
        {
            mSDClientConfigs = (SDClientConfigList)loaded;
        }

        private void SetmSerializationConfigs(ISerializable loaded)
        {
            mSerializationConfigs = (SerializationConfigList)loaded;
        }

        private void SetmTLVMethodConfigs(ISerializable loaded)
        {
            mTLVMethodConfigs = (TLVMethodConfigList)loaded;
        }

        private void SetmTLVStructConfigs(ISerializable loaded)
        {
            mTLVStructConfigs = (TLVStructConfigList)loaded;
        }

        private void SetDefaultSettings(ISerializable loaded)
        {
            // This goes through the virtual DefaultSettings setter rather than the field, so an
            // override of the setter also runs during loading.
            DefaultSettings = (ZenraRo.FunctionBus.Editing.IDefaultSettings)loaded;
        }

        private void SetmSignalPDUConfigs(ISerializable loaded)
        {
            mSignalPDUConfigs = (SignalPDUConfigList)loaded;
        }

        /// <summary>
        /// This must run before any SOMEIPBinding is saved or loaded. The returned id is what
        /// UniqueClassId reports and what links the "SOMEIPBinding" key to CreateFromBinaryData.
        /// </summary>
        internal static void RegisterForSerialization()
        {
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBinding", CreateFromBinaryData);
        }

    } //=== end of class ===
} //=== end of namespace ZenraRo.FunctionBus.ApiImpl
