using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using ZenraRo.FunctionBus;
using JaldaNex.TypeLibGenerator;

namespace ZenraRo.FBTypeLibGenerator
{
    /// <summary>
    /// Accessor class for functionbus communication objects
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal abstract class COAccessorBase : AccessorHelper
    {
        /// <summary>
        /// The functionbus communication object
        /// </summary>
        private ICommunicationObject mCommunicationObject;

        /// <summary>
        /// The ports accessor objects
        /// </summary>
        private PortAccessor[] mPorts;

        /// <summary>
        /// The source ports accessor objects
        /// </summary>
        private PortAccessor[] mSourcePorts;

        /// <summary>
        /// The target ports accessor objects
        /// </summary>
        private PortAccessor[] mTargetPorts;

        /// <summary>
        /// The number of source ports
        /// </summary>
        private int mSourcePortCount;

        /// <summary>
        /// The number of target ports
        /// </summary>
        private int mTargetPortCount;

        /// <summary>
        /// The number of source collection ports
        /// </summary>
        private int mSourceCollectionPortCount;

        /// <summary>
        /// The number of target collection ports
        /// </summary>
        private int mTargetCollectionPortCount;

        /// <summary>
        /// Matched ports information for point-to-point-connections
        /// </summary>
        private List<PortPairAccessor> mMatchedPorts;

        /// <summary>
        /// Create port specific accessor for port
        /// </summary>
        /// <param name="port">The port</param>
        protected abstract PortAccessor CreatePortAccessor(IPort port);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="co">The CO</param>
        /// <param name="context">The generator context</param>
        protected COAccessorBase(ICommunicationObject co, GeneratorContext context)
            : base(co.Name, co.Namespace, context, null, null)
        {
            mCommunicationObject = co;
        }
        /// <summary>
        /// The communication object
        /// </summary>
        public ICommunicationObject CommunicationObject
        {
            get { return mCommunicationObject; }
        }


        /// <summary>
        /// Determine if this is a network object. A communication object is a network
        /// object if it is a root object or an internal object
        /// </summary>
        /// <returns>Whether the object is an network object or not</returns>
        private bool IsNetworkObjectInternal(ICommunicationObject co)
        {
            // Root objects are always network objects; an internal object inherits the answer from
            // its parent chain, so the recursion stops at the first root or non-internal ancestor.
            if (co.UsageType == COUsageType.RootExternal)
            {
                return true;
            }
            if (co.UsageType == COUsageType.RootInternal)
            {
                return true;
            }
            if (co.UsageType == COUsageType.Internal)
            {
                // Assumes an Internal object always has a ParentCO; a null parent here would
                // throw.
                return IsNetworkObjectInternal(co.ParentCO);
            }
            return false;
        }

        /// <summary>
        /// Determines whether the current object is a network object. A communication object is a network 
        /// object if it is a root object or an internal object
        /// </summary>
        public bool IsNetworkObject
        {
            get { return IsNetworkObjectInternal(mCommunicationObject); }
        }

        /// <summary>
        /// Namespace reference
        /// </summary>
        public string NamespaceReference
        {
            // For a network object in namespace "A.B" this yields "global::NetworkDB.A.B",
            // otherwise "global::A.B".
            get { return "global::" + (IsNetworkObject ? "NetworkDB." : "") + Namespace; }
        }

        #region Predicates

        /// <summary>
        /// Determines whether the current object is a point to point CO
        /// Returns true if this is the case
        /// </summary>
        public bool IsPointToPoint
        {
            get { return mCommunicationObject.CommunicationType == COCommunicationType.PointToPoint; }
        }

        /// <summary>
        /// Determines whether the current object is a broadcast CO
        /// Returns true if this is the case
        /// </summary>
        public bool IsBroadcast
        {
            get { return mCommunicationObject.CommunicationType == COCommunicationType.Broadcast; }
        }
        /// <summary>
        /// Determines whether this object is an internal object.
        /// Returns true if this is the case
        /// </summary>
        public bool HasParent
        {
            get { return mCommunicationObject.ParentCO != null; }
        }

        /// <summary>
        /// Determines whether this object is an root object.
        /// Returns true if this is the case
        /// </summary>
        public bool IsRootCO
        {
            get { return mCommunicationObject.ParentCO == null; }
        }
        /// <summary>
        /// Determines whether this object is a service oriented object.
        /// Returns true if this is the case
        /// </summary>
        public bool IsServiceOriented
        {
            get { return mCommunicationObject.IsServiceOriented; }
        }
        #endregion

        #region ModelLang
        /// <summary>
        /// Has this object an assigned model value entity
        /// </summary>
        public virtual bool HasModelVE
        {
            get { return false; }
        }
        #endregion

        #region Channels/FEPs
        /// <summary>
        /// Does this object have one FEP
        /// </summary>
        public bool HasOneFEP
        {
            get { return SourceFEPCount + TargetFEPCount == 1; }
        }
        /// <summary>
        /// Does this object have any source FEP
        /// </summary>
        public bool HasAnySourceFEP
        {
            get { return SourceFEPCount != 0; }
        }
        /// <summary>
        /// Does this object have any target FEP
        /// </summary>
        public bool HasAnyTargetFEP
        {
            get { return TargetFEPCount != 0; }
        }
        /// <summary>
        /// Does this object have one source FEP
        /// </summary>
        public bool HasOneSourceFEP
        {
            get { return SourceFEPCount == 1; }
        }
        /// <summary>
        /// Does this object have one target FEP
        /// </summary>
        public bool HasOneTargetFEP
        {
            get { return TargetFEPCount == 1; }
        }

        /// <summary>
        /// Determines whether this object has one source FEP and no target FEPs
        /// </summary>
        public bool HasOneSourceFEPOnly
        {
            get { return (SourceFEPCount == 1 && TargetFEPCount == 0); }
        }
        /// <summary>
        /// Determines whether this object has one target FEP and no source FEPs
        /// </summary>
        public bool HasOneTargetFEPOnly
        {
            get { return (TargetFEPCount == 1 && SourceFEPCount == 0); }
        }

        /// <summary>
        /// Determines whether this object has source FEPs only or target FEPs only
        /// </summary>
        public bool HasOneSideFEPsOnly
        {
            get { return (SourceFEPCount == 0 || TargetFEPCount == 0); }
        }

        /// <summary>
        /// Determines whether this object has exactly one source and one target FEP
        /// </summary>
        public bool HasOneChannel
        {
            get { return SourceFEPCount == 1 && TargetFEPCount == 1; }
        }

        /// <summary>
        /// The number of source FEPs
        /// </summary>
        public uint SourceFEPCount
        {
            get { return CommunicationObject.SourceFEPs.Size; }
        }
        /// <summary>
        /// The number of target FEPs
        /// </summary>
        public uint TargetFEPCount
        {
            get { return CommunicationObject.TargetFEPs.Size; }
        }
        #endregion

        #region Ports

        /// <summary>
        /// The number of source ports
        /// </summary>
        public int SourcePortCount
        {
            get
            {
                InitPorts();
                return mSourcePortCount;
            }
        }

        /// <summary>
        /// The number of target ports
        /// </summary>
        public int TargetPortCount
        {
            get
            {
                InitPorts();
                return mTargetPortCount;
            }
        }

        /// <summary>
        /// Intializes the port accessors
        /// </summary>
        private void InitPorts()
        {
            // Port accessors are built once, on first access, and cached; every port getter calls
            // this first, so the counts and arrays are never read before they are filled.
            if (mPorts == null)
            {
                // Ports holds all source ports first, then all target ports, in the order the
                // communication object enumerates them; matching and FindAnyPort depend on that
                // order.
                mPorts = new PortAccessor[mCommunicationObject.SourcePorts.Size + mCommunicationObject.TargetPorts.Size];
                mSourcePorts = new PortAccessor[mCommunicationObject.SourcePorts.Size];
                mTargetPorts = new PortAccessor[mCommunicationObject.TargetPorts.Size];

                int i = 0;
                foreach(IPort port in mCommunicationObject.SourcePorts)
                {
                    PortAccessor portAccessor = CreatePortAccessor(port);
                    mPorts[i++] = portAccessor;
                    mSourcePorts[mSourcePortCount++] = portAccessor;
                    if (port.IsCollectionPort)
                    {
                        ++mSourceCollectionPortCount;
                    }
                }
                foreach (IPort port in mCommunicationObject.TargetPorts)
                {
                    PortAccessor portAccessor = CreatePortAccessor(port);
                    mPorts[i++] = portAccessor;
                    mTargetPorts[mTargetPortCount++] = portAccessor;
                    if (port.IsCollectionPort)
                    {
                        ++mTargetCollectionPortCount;
                    }
                }

                // remove unneccessary array entries
                Array.Resize(ref mPorts, i);
                Array.Resize(ref mSourcePorts, mSourcePortCount);
                Array.Resize(ref mTargetPorts, mTargetPortCount);
            }
        }

        /// <summary>
        /// Find a port whose FEP is connected. Specific ports are preferred over
        /// collection ports
        /// </summary>
        /// <param name="ports">The ports</param>
        /// <returns>A connected port, or the first port if no port is connected</returns>
        private static PortAccessor FindAnyPort(IEnumerable<PortAccessor> ports)
        {
            PortAccessor firstPort = null;
            foreach (PortAccessor port in ports)
            {
                // Connectedness is judged by the FEP on the port's own side: the source FEP for
                // source ports, the target FEP for target ports.
                if (port.Port.IsSourcePort ?
                    port.Port.SourceFEP.State == FEPState.Connected :
                    port.Port.TargetFEP.State == FEPState.Connected)
                {
                    if (!port.Port.IsCollectionPort) // specific ports prefered
                    {
                        return port; // pick first connected port
                    }
                    // A connected collection port is remembered but the loop continues, so a later
                    // connected specific port still wins.
                    firstPort = port;
                }
                else if (firstPort == null)
                {
                    // Only the very first port is kept as fallback; once firstPort is set, only a
                    // connected port can replace it.
                    firstPort = port; // pick first port if no connected port occurs
                }
            }
            // Returns null when the sequence is empty.
            return firstPort;
        }
        /// <summary>
        /// Compare the two FEPs
        /// </summary>
        /// <param name="svcFEP"></param>
        /// <param name="subFEP"></param>
        /// <returns></returns>
        private bool MatchFEPs(IFunctionalEndPoint svcFEP, IFunctionalEndPoint subFEP)
        {
            // Two missing FEPs count as a match, so collection ports with no FEP on a side can
            // pair with each other.
            if (svcFEP == null && subFEP == null)
            {
                return true;
            }

            if (svcFEP == null || subFEP == null)
            {
                return false;
            }

            return svcFEP.FEPIndex == subFEP.FEPIndex;
        }
        /// <summary>
        /// Finds the corresponding sub-port, which is attached to the same FEPs as the given port.
        /// </summary>
        /// <typeparam name="AccessorType">The accessor type to find port accessors of type accessor type </typeparam>
        /// <param name="svcPort">The oppositePort</param>
        /// <param name="reverse">Defines whether you're interested in source or target ports.
        /// Normally you're interested in ports having the same source port, but you can also
        /// reverse the situation and get the corresponding target port for the current source port.</param>
        /// <returns>the corresponding port</returns>
        internal AccessorType FindSubPort<AccessorType>(IPort svcPort, bool reverse) where AccessorType : class
        {
            foreach (PortAccessor port in Ports)
            {
                IFunctionalEndPoint requestedSourceFEP = reverse ? port.Port.TargetFEP : port.Port.SourceFEP;
                IFunctionalEndPoint requestedTargetFEP = reverse ? port.Port.SourceFEP : port.Port.TargetFEP;
                // Without reverse, the candidate must be on the same side as svcPort; with
                // reverse, it must be on the opposite side and its FEPs are compared crosswise.
                bool requestedIsSourcePort = reverse ? !(svcPort.IsSourcePort == port.Port.IsSourcePort) : svcPort.IsSourcePort == port.Port.IsSourcePort;

                if (requestedIsSourcePort &&
                    MatchFEPs(svcPort.SourceFEP,requestedSourceFEP) &&
                    MatchFEPs(svcPort.TargetFEP, requestedTargetFEP))
                {
                    // The first port that matches is returned; if it is not an AccessorType, the
                    // result is null rather than a search for a later match.
                    return port as AccessorType;
                }
            }

            return null;
        }
        /// <summary>
        /// Get all the ports
        /// </summary>
        public PortAccessor[] Ports
        {
            get 
            {
                InitPorts();
                return mPorts;
            }
        }

        /// <summary>
        /// Get the source ports
        /// </summary>
        public PortAccessor[] SourcePorts
        {
            get 
            {
                InitPorts();
                return mSourcePorts;
            }
        }

        /// <summary>
        /// Get the target ports
        /// </summary>
        public PortAccessor[] TargetPorts
        {
            get 
            {
                InitPorts();
                return mTargetPorts;
            }
        }

        /// <summary>
        /// Gets a connected port of the CO, preferring specific ports
        /// (or the first port if no port is connected)
        /// </summary>
        public PortAccessor AnyPort
        {
            get
            {
                InitPorts();
                return FindAnyPort(mPorts);
            }
        }

        /// <summary>
        /// Gets a connected source port of the CO, preferring specific ports
        /// (or the first source port if no source port is connected)
        /// </summary>
        public PortAccessor AnySourcePort
        {
            get
            {
                InitPorts();
                return FindAnyPort(mSourcePorts);
            }
        }

        /// <summary>
        /// Gets a connected target port of the CO, preferring specific ports
        /// (or the first target port if no target port is connected)
        /// </summary>
        public PortAccessor AnyTargetPort
        {
            get
            {
                InitPorts();
                return FindAnyPort(mTargetPorts);
            }
        }

        /// <summary>
        /// Is the source of this object's communication read-write ?
        /// </summary>
        protected virtual bool SourceIsReadWrite
        {
            get { return true; }
        }

        /// <summary>
        /// The read-only ports
        /// </summary>
        public PortAccessor[] ReadOnlyPorts
        {
            // With SourceIsReadWrite true, targets are read-only and sources read-write; derived
            // classes that override it swap both lists together.
            get { return SourceIsReadWrite ? TargetPorts : SourcePorts; }
        }

        /// <summary>
        /// The read-write ports
        /// </summary>
        public PortAccessor[] ReadWritePorts
        {
            get { return SourceIsReadWrite ? SourcePorts : TargetPorts; }
        }

        /// <summary>
        /// Gets a list containing the matched source and target ports.
        /// A port without a matching partner is paired with null.
        /// </summary>
        public IEnumerable<PortPairAccessor> MatchedPorts
        {
            get
            {
                if (mMatchedPorts == null)
                {
                    mMatchedPorts = new List<PortPairAccessor>();
                    // Keys are (source FEP index, target FEP index), with -1 for a missing FEP;
                    // two source ports with the same key make Add throw.
                    Dictionary<Tuple<int,int>,PortAccessor> missingPorts = new Dictionary<Tuple<int, int>,PortAccessor>();

                    foreach(PortAccessor sourcePort in SourcePorts)
                    {
                        int sourceFEPIndex = sourcePort.Port.SourceFEP != null ? (int)sourcePort.Port.SourceFEP.FEPIndex : -1;
                        int targetFEPIndex = sourcePort.Port.TargetFEP != null ? (int)sourcePort.Port.TargetFEP.FEPIndex : -1;

                        // A collection source port without FEPs gets key (-1, -1), which is the
                        // same key every collection target port looks up.
                        missingPorts.Add(new Tuple<int,int>(sourceFEPIndex,targetFEPIndex),sourcePort);
                    }

                    foreach (PortAccessor targetPort in TargetPorts)
                    {
                        // Target ports use the same key scheme as source ports, with -1 for a
                        // missing FEP, so they pair with source ports on the same FEPs.
                        int sourceFEPIndex = targetPort.Port.SourceFEP != null ? (int)targetPort.Port.SourceFEP.FEPIndex : -1;
                        int targetFEPIndex = targetPort.Port.TargetFEP != null ? (int)targetPort.Port.TargetFEP.FEPIndex : -1;
                        Tuple<int, int> key = new Tuple<int, int>(sourceFEPIndex, targetFEPIndex);

                        PortAccessor sourcePort = null;
                        missingPorts.TryGetValue(key, out sourcePort);
                        // Removing the key means each source port is paired at most once; a second
                        // target port with the same key is paired with null.
                        missingPorts.Remove(key);

                        mMatchedPorts.Add(CreatePortPairAccessor(sourcePort, targetPort));
                    }

                    // Source ports left in the dictionary have no target partner; their output
                    // order follows Dictionary enumeration, which is not guaranteed.
                    foreach (PortAccessor sourcePort in missingPorts.Values)
                    {
                        mMatchedPorts.Add(CreatePortPairAccessor(sourcePort,null));
                    }
                }

                // The list is built once and cached; later changes to the ports are not reflected.
                return mMatchedPorts;
            }
        }

        /// <summary>
        /// Create a port pair instance. The returnd object can be of derived type
        /// </summary>
        /// <param name="sourcePort">The source port</param>
        /// <param name="targetPort">The target port</param>
        /// <returns>The new port pair object</returns>
        protected virtual PortPairAccessor CreatePortPairAccessor(PortAccessor sourcePort, PortAccessor targetPort)
        {
            return new PortPairAccessor(sourcePort, targetPort);
        }
        /// <summary>
        /// These names are registered as context identifiers for every port accessor, so port and
        /// FEP names that equal them are renamed by ResolveNameConflict.
        /// </summary>
        private static readonly string[] sPortNameContextIdentifiers = new string[] {PathSeparators.cClientSideIndicator, PathSeparators.cServerSideIndicator,
                                                                                     PathSeparators.cTxSideIndicator, PathSeparators.cRxSideIndicator,
                                                                                    "PortCount","Ports"};
        #endregion

        #region Nested Port Accessor Base Class
        /// <summary>
        /// Accessor class for ports
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class PortAccessor : AccessorHelper
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parentAccessor">The parent communication object
            /// accessor</param>
            /// <param name="port">The port</param>
            /// <param name="portType">The port type</param>
            public PortAccessor(COAccessorBase parentAccessor, IPort port, string portType)
                : base(PortImplName(port, parentAccessor.IsPointToPoint), parentAccessor.CommunicationObject.Namespace, parentAccessor.Context, null, null)
            {
                this.ParentAccessor = parentAccessor;
                this.Port = port;
                this.PortType = portType;
                this.ValueEntityPath = port.Path;
                // The context identifiers must be registered before InitNames, because the name
                // resolution there checks against them.
                AddContextIdentifiers(sPortNameContextIdentifiers);
                InitNames();
            }
            /// <summary>
            /// the parent accessor 
            /// </summary>
            public COAccessorBase ParentAccessor
            {
                get;
                private set;
            }

            /// <summary>
            /// The functionbus port
            /// </summary>
            public IPort Port
            {
                get;
                private set;
            }

            /// <summary>
            /// The type of the port
            /// </summary>
            public string PortType
            {
                get;
                private set;
            }
            /// <summary>
            /// Should add-port-templates give access to raw data of tx values ?
            /// </summary>
            public virtual bool RawTxValues
            {
                get
                {
                    return true;
                }
            }


            /// <summary>
            /// Should rpc templates give access to raw data of in params ?
            /// </summary>
            public virtual bool RawInParams
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Should rpc templates give access to raw data of out params ?
            /// </summary>
            public virtual bool RawOutParams
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Should templates give access to raw data of default parameters ?
            /// </summary>
            public virtual bool RawDefaultParams
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Is the source of this port's communication read-write ?
            /// </summary>
            public virtual bool IsReadWrite
            {
                get
                {
                    return IsSourcePort;
                }
            }

            /// <summary>
            /// Returns true, if this is a source port, false otherwise
            /// </summary>
            public bool IsSourcePort
            {
                get { return this.Port.IsSourcePort; }
            }

            /// <summary>
            /// Returns true, if this is a target port, else false
            /// </summary>
            public bool IsTargetPort
            {
                get { return !this.Port.IsSourcePort; }
            }

            /// <summary>
            /// The source path
            /// </summary>
            public string SourcePath
            {
                get { return IsSourcePort ? Port.Path : Port.OppositePort == null ? "" : Port.OppositePort.Path; }
            }

            /// <summary>
            /// Retrieves the target path
            /// </summary>
            public string TargetPath
            {
                get { return IsTargetPort ? Port.Path : Port.OppositePort == null ? "" : Port.OppositePort.Path; }
            }

            /// <summary>
            /// PrettyPath returns the FEP path without the part up to '#', like EthernetPort.EthernetBus#Port1 
            /// becomes Port1
            /// </summary>
            public string PrettyPath
            {
                get
                {
                    // Throws if the FEP on the port's own side is null.
                    IFunctionalEndPoint fep = this.Port.IsSourcePort ? this.Port.SourceFEP : this.Port.TargetFEP;
                    String path = fep.Path;
                    String[] ss = path.Split('#');
                    if (ss.Length > 1)
                    {
                        // Only the part right after the first '#' is returned; anything after a
                        // second '#' is dropped.
                        return ss[1];
                    }
                    return path;
                }
            }

            /// <summary>
            /// Returns true if this is not a collection port
            /// </summary>
            public bool IsSpecificPort
            {
                get { return !Port.IsCollectionPort; }
            }

            /// <summary>
            /// Gets the value entity path of the port
            /// </summary>
            public string ValueEntityPath
            {
                get;
                private set;
            }

            /// <summary>
            /// Retrieve the value entity path of the port as a string constant
            /// </summary>
            public string ValueEntityPathString
            {
                get { return "\"" + ValueEntityPath + "\""; }
            }

            /// <summary>
            /// Initializes the names
            /// </summary>
            private void InitNames()
            {
                if (ParentAccessor.IsPointToPoint)
                {
                    // "all" stands for a missing FEP on that side. For broadcast objects both
                    // names stay null.
                    mSourceName = Port.SourceFEP == null ? "all" : ResolveNameConflict(Port.SourceFEP.Name);
                    mTargetName = Port.TargetFEP == null ? "all" : ResolveNameConflict(Port.TargetFEP.Name);
                }
            }

            /// <summary>
            /// The resolved name of the source FEP
            /// </summary>
            public string SourceName
            {
                get { return mSourceName; }
            }
            private string mSourceName;
            /// <summary>
            /// Return the escaped version of the resolved name of the source FEP
            /// </summary>
            public string EscapedSourceName
            {
                get { return EscapeIdentifier(SourceName); }
            }

            /// <summary>
            /// The resolved name of the target FEP
            /// </summary>
            public string TargetName
            {
                get { return mTargetName; }
            }
            private string mTargetName;


            /// <summary>
            /// Return the escaped version of the resolved name of the target FEP
            /// </summary>
            public string EscapedTargetName
            {
                get { return EscapeIdentifier(TargetName); }
            }

            private static readonly char[] delimiter = new char[] { '[', ']', ',' };

            private static string PortImplName(IPort port, bool isPointToPoint)
            {
                // The port name is split on '[', ']' and ','; element 0 is whatever precedes the
                // first delimiter and is ignored.
                String[] ss = port.Name.Split(delimiter);
                if (isPointToPoint)
                {
                    // For a name of the form "P[A,B]" this yields "A_To_B_Source" or
                    // "A_To_B_Target"; a name with fewer parts throws IndexOutOfRangeException.
                    return ss[1] + "_To_" + ss[2] + (port.IsSourcePort ? "_Source" : "_Target");
                }
                else
                {
                    // For a broadcast name "P[A]" this yields "A".
                    return ss[1];
                }
            }
        }
        #endregion

        /// <summary>
        /// Port pair accessor class. A port pair consists of one source and one target port,
        /// matched by the indices of their source and target FEPs. Either side can be missing.
        /// Since we can just iterate over ports (collection ports!),
        /// we need a means to tell, which specific ports belong together.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class PortPairAccessor
        {
            /// <summary>
            /// Gets the port accessor for the source port
            /// </summary>
            public PortAccessor Source
            {
                get;
                private set;
            }

            /// <summary>
            /// Gets the port accessor for the target port
            /// </summary>
            public PortAccessor Target
            {
                get;
                private set;
            }

            /// <summary>
            /// Internal constructor
            /// </summary>
            /// <param name="source">The source port</param>
            /// <param name="target">The target port</param>
            internal PortPairAccessor(PortAccessor source, PortAccessor target)
            {
                Source = source;
                Target = target;
            }

            /// <summary>
            /// Gets the oftype-path for the source port
            /// </summary>
            public string SourcePath
            {
                get
                {
                    // Emits the bare word null so the generated code receives a null reference for
                    // a missing side.
                    if (Source == null) return "null";

                    // For PortType "T" and path "X.Y" the result is the quoted literal "T#X.Y",
                    // ready for insertion into generated code.
                    return String.Format("\"{0}#{1}\"", Source.PortType, Source.ValueEntityPath);
                }
            }

            /// <summary>
            /// Gets the oftype-path for the target port
            /// </summary>
            public string TargetPath
            {
                get
                {
                    if (Target == null) return "null";

                    return String.Format("\"{0}#{1}\"", Target.PortType, Target.ValueEntityPath);
                }
            }

            /// <summary>
            /// Gets the source name
            /// </summary>
            public string SourceName
            {
                // Falls back to the target port when the source side is missing; if both sides are
                // null this throws.
                get { return Source == null ? Target.SourceName : Source.SourceName; }
            }

            /// <summary>
            /// Gets the escaped source name
            /// </summary>
            public string EscapedSourceName
            {
                get { return EscapeIdentifier(SourceName); }
            }

            /// <summary>
            /// Gets the target name
            /// </summary>
            public string TargetName
            {
                get { return Source == null ? Target.TargetName : Source.TargetName; }
            }

            /// <summary>
            /// Gets the escaped target name
            /// </summary>
            public string EscapedTargetName
            {
                get { return EscapeIdentifier(TargetName); }
            }
        }
    }
}
