/*
 * Builds, once at construction, lookup tables over a list of AUTOSAR models so that callers can
 * find the network representation (an ISwDataDefProps) and the init value of the ComSpec behind a
 * system signal. Signals are joined to ComSpecs in two hops: a system signal maps to its
 * sender/receiver-to-signal mapping, and that mapping's target data prototype reference string is
 * then looked up in tables filled from the sender and receiver ComSpecs on the ports of every
 * composition component. For signals inside a signal group, and for AsrVersion values 4 through
 * 18, the network props come instead from the application record elements of record element
 * mappings. Every table keeps the first entry found for a key, so the order of models and ports
 * decides which entry wins. All state is built in Init and only read afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using GenTool_CsDataServerAsrBase;
using GenTool_CsDataServerDomAsr4.Iface;
using ZenraRo.FunctionBus.AUTOSARImporter.Common;

using ModelUtils = ZenraRo.FunctionBus.AUTOSARImporter.Common.ModelUtils;

namespace ZenraRo.FunctionBus.AUTOSARImporter.COM

{
    /// <summary>
    /// Caches the network representations and init values of the ComSpecs
    /// and the mappings between system signals and their sender/receiver mappings.
    /// </summary>
    internal class ComSpecCache
    {
        /// <summary>
        /// Keyed by the resolved system signal; when several mappings resolve to the same signal,
        /// the first one found is kept.
        /// </summary>
        private Dictionary<ISystemSignal, ISenderReceiverToSignalMapping> mSystemSignal2SenderReceiverToSignalMapping;
        /// <summary>
        /// Keyed by the resolved system signal group; when several mappings resolve to the same
        /// group, the first one found is kept.
        /// </summary>
        private Dictionary<ISystemSignalGroup, ISenderReceiverToSignalGroupMapping> mSystemSignalGroup2SenderReceiverToSignalGroupMapping;
        /// <summary>
        /// Keyed by the reference string of a ComSpec's data element. Holds the network
        /// representation of the first sender or receiver ComSpec that specifies one for that
        /// string.
        /// </summary>
        private Dictionary<string, ISwDataDefProps> mTargetPrototypeRef2SwDataDefProps;
        /// <summary>
        /// Uses the same keys as the table above but holds init values, which are filled only from
        /// nonqueued sender and receiver ComSpecs.
        /// </summary>
        private Dictionary<string, IValueSpecification> mTargetPrototypeRef2InitValue;
        /// <summary>
        /// Created only when the first model's AsrVersion is below 19 and left null otherwise,
        /// which is why readers check it for null.
        /// </summary>
        private Dictionary<ISystemSignal, ISwDataDefProps> mSystemSignal2SwDataDefPropsForTorronix;

        /// <summary>
        /// Must hold at least one model with at least one file, because Init and
        /// GetComSpecNetworkProps read the version through First(), which throws on an empty
        /// sequence.
        /// </summary>
        private readonly List<IAUTOSAR> mModels;

        public ComSpecCache(List<IAUTOSAR> models)
        {
            mModels = models;
            // Init must run here because the lookup methods read the dictionaries it creates
            // without checking them for null, except for the Torronix table.
            Init();
        }

        /// <summary>
        /// Gets the network representation of the ComSpec that belongs to the system signal of the given ISignal.
        /// </summary>
        internal ISwDataDefProps GetComSpecNetworkProps(IISignal iSignal)
        {
            ISystemSignal systemSignal = null;
            // A null signal, or one without a system signal reference, yields null rather than an
            // exception.
            if (iSignal != null && iSignal.SystemSignalSpecified)
            {
                systemSignal = ModelUtils.ResolveLink(iSignal.SystemSignal);
            }
            if (systemSignal == null)
            {
                return null;
            }

            // Signals outside any signal group take the plain path: from the system signal to its
            // mapping, then to the ComSpec props keyed by the mapping's target prototype
            // reference.
            IISignalGroup iSignalGroup = ModelUtils.GetSignalGroup(iSignal);
            if (iSignalGroup == null)
            {
                return GetComSpecNetworkPropsFromSystemSignal(systemSignal);
            }

            // The version is read from the first file of the first model and applied to all
            // models. For values 4 through 18, a grouped signal is answered only from the record
            // element table, so a signal with no record element mapping gets null here rather than
            // the ComSpec props.
            AsrVersion asrVersion = (AsrVersion)mModels.First().Domain.Files.First().AsrVersion;
            if ((int)asrVersion >= 4 && (int)asrVersion <= 18)
            {
                // The unit, offset and scalings of the signal are taken from the record element mappings.
                ISwDataDefProps result = null;
                if (mSystemSignal2SwDataDefPropsForTorronix != null)
                {
                    mSystemSignal2SwDataDefPropsForTorronix.TryGetValue(systemSignal, out result);
                }
                return result;
            }

            if (iSignalGroup.SystemSignalGroupSpecified)
            {
                ISystemSignalGroup systemSignalGroup = ModelUtils.ResolveLink(iSignalGroup.SystemSignalGroup);
                if (systemSignalGroup != null)
                {
                    ISenderReceiverToSignalGroupMapping senderReceiverToSignalGroupMapping = null;
                    mSystemSignalGroup2SenderReceiverToSignalGroupMapping.TryGetValue(systemSignalGroup, out senderReceiverToSignalGroupMapping);
                }

            }
            // Grouped signals whose version lies outside 4 through 18 end here with null.
            return null;
        }

        /// <summary>
        /// Gets the init value of the ComSpec that belongs to the given system signal.
        /// </summary>
        internal IValueSpecification GetInitValue(ISystemSignal systemSignal)
        {
            // systemSignal must not be null, because Dictionary.TryGetValue throws
            // ArgumentNullException for a null key. An unmapped signal leaves the out value null
            // and falls through to the final return.
            ISenderReceiverToSignalMapping senderReceiverToSignalMapping;
            mSystemSignal2SenderReceiverToSignalMapping.TryGetValue(systemSignal, out senderReceiverToSignalMapping);
            if (senderReceiverToSignalMapping != null && senderReceiverToSignalMapping.DataElementSpecified)
            {
                IVariableDataPrototypeInSystemInstanceRef dataElement = senderReceiverToSignalMapping.DataElement;
                // The mapping's target data prototype reference string is the join key into the
                // ComSpec tables. Example: signal S maps to mapping M, whose target reference is
                // R; if a nonqueued sender or receiver ComSpec had data element R and init value
                // V, then V is returned, otherwise null.
                if (dataElement.TargetDataPrototypeSpecified && dataElement.TargetDataPrototype.Value != null)
                {
                    IValueSpecification initValue;
                    if (mTargetPrototypeRef2InitValue.TryGetValue(dataElement.TargetDataPrototype.Value, out initValue))
                    {
                        return initValue;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the ComSpec network representation via the SenderReceiverToSignalMapping of the system signal.
        /// </summary>
        /// <param name="systemSignal"></param>
        /// <returns></returns>
        private ISwDataDefProps GetComSpecNetworkPropsFromSystemSignal(ISystemSignal systemSignal)
        {
            ISenderReceiverToSignalMapping senderReceiverToSignalMapping = null;
            // Only called from GetComSpecNetworkProps after the signal has resolved to a non-null
            // value, so the lookup key is never null here.
            mSystemSignal2SenderReceiverToSignalMapping.TryGetValue(systemSignal, out senderReceiverToSignalMapping);
            if (senderReceiverToSignalMapping != null && senderReceiverToSignalMapping.DataElementSpecified)
            {
                IVariableDataPrototypeInSystemInstanceRef dataElementRef = senderReceiverToSignalMapping.DataElement;
                string dataPrototypeInDataTypeMappingSetRefValue = null;
                if (dataElementRef.TargetDataPrototypeSpecified)
                {
                    IVariableDataPrototype_Ref dataPrototypeInDataTypMappingSetRef = dataElementRef.TargetDataPrototype;
                    dataPrototypeInDataTypeMappingSetRefValue = dataPrototypeInDataTypMappingSetRef.Value;
                }

                // Without a target reference there is no key to look up, so the method returns
                // null. A key that is absent from the table also yields null, because TryGetValue
                // leaves the out value at its default.
                if (dataPrototypeInDataTypeMappingSetRefValue != null)
                {
                    ISwDataDefProps swDataDefProps = null;
                    mTargetPrototypeRef2SwDataDefProps.TryGetValue(dataPrototypeInDataTypeMappingSetRefValue, out swDataDefProps);
                    return swDataDefProps;
                }

            }
            return null;
        }

        private void Init()
        {
            // Each dictionary is created before its fill method runs, since those methods Add into
            // the fields directly.
            mSystemSignal2SenderReceiverToSignalMapping = new Dictionary<ISystemSignal, ISenderReceiverToSignalMapping>();
            InitSystemSignal2SenderReceiverToSignalMapping();
            mSystemSignalGroup2SenderReceiverToSignalGroupMapping = new Dictionary<ISystemSignalGroup, ISenderReceiverToSignalGroupMapping>();
            InitSystemSignalGroup2SenderReceiverToSignalGroupMapping();

            mTargetPrototypeRef2SwDataDefProps = new Dictionary<string, ISwDataDefProps>();
            mTargetPrototypeRef2InitValue = new Dictionary<string, IValueSpecification>();
            // A single pass over the ports fills both the network representation table and the
            // init value table.
            InitTargetPrototypeRef2SwDataDefProps();

            var asrVersion = (AsrVersion)mModels.First().Domain.Files.First().AsrVersion;
            // The record element table is built only for versions below 19, matching the version
            // range GetComSpecNetworkProps consults it for.
            if ((int)asrVersion < 19)
            {
                mSystemSignal2SwDataDefPropsForTorronix = new Dictionary<ISystemSignal, ISwDataDefProps>();
                InitSystemSignal2SwDataDefPropsForTorronix();
            }
        }

        /// <summary>
        /// Loads the SwDataDefProps of the application record elements mapped to system signals
        /// in the record element mappings of the SenderReceiverToSignalGroupMappings.
        /// </summary>
        private void InitSystemSignal2SwDataDefPropsForTorronix()
        {
            // A null result from ModelUtils leaves the table empty but still allocated.
            var enumerable = ModelUtils.GetSenderReceiverToSignalGroupMappings(mModels);
            if (enumerable == null)
            {
                return;
            }
            // Keeps only mappings whose type mapping is a record type mapping; the as cast turns
            // other kinds into null, which the last Where drops.
            IEnumerable<ISenderRecRecordTypeMapping> senderRecRecordTypeMappings = enumerable
                .Where(x => x.TypeMappingSpecified)
                .Select(x => x.TypeMapping as ISenderRecRecordTypeMapping)
                .Where(x => x != null);

            foreach (ISenderRecRecordTypeMapping senderRecRecordTypeMapping in senderRecRecordTypeMappings)
            {
                IEnumerable<ISenderRecRecordElementMapping> senderRecRecordElementMappings = senderRecRecordTypeMapping.RecordElementMappingList.Where(x => x != null);
                foreach (ISenderRecRecordElementMapping senderRecRecordElementMapping in senderRecRecordElementMappings)
                {
                    ISystemSignal systemSignal = null;
                    ISwDataDefProps dataDefProps = null;
                    if (senderRecRecordElementMapping.SystemSignalSpecified)
                    {
                        systemSignal = ModelUtils.ResolveLink(senderRecRecordElementMapping.SystemSignal);
                    }

                    if (senderRecRecordElementMapping.ApplicationRecordElementSpecified)
                    {
                        var applicationRecordElement = ModelUtils.ResolveLink(senderRecRecordElementMapping.ApplicationRecordElement);
                        if (applicationRecordElement != null && applicationRecordElement.SwDataDefPropsSpecified)
                        {
                            dataDefProps = applicationRecordElement.SwDataDefProps;
                        }
                    }

                    // An entry needs both a resolved system signal and an application record
                    // element that carries SwDataDefProps. When several element mappings name the
                    // same signal, the first one wins, and the ContainsKey check keeps Add from
                    // throwing on the duplicate.
                    if (systemSignal != null && dataDefProps != null && !mSystemSignal2SwDataDefPropsForTorronix.ContainsKey(systemSignal))
                    {
                        mSystemSignal2SwDataDefPropsForTorronix.Add(systemSignal, dataDefProps);
                    }
                }
            }
        }

        private void InitTargetPrototypeRef2SwDataDefProps()
        {
            // Get all sender and receiver ports 
            List<ICompositionSwComponentType> swComponentsInShareCache = new List<ICompositionSwComponentType>();
            // Components from every model are gathered into one list, so a component reached
            // through more than one model or package can appear several times.
            foreach (var model in mModels)
                ModelUtils.FindElementsRecursive<ICompositionSwComponentType>(model.ArPackageList, ref swComponentsInShareCache);

            // Distinct removes repeated component entries before their ports are walked, so the
            // same ComSpecs are not scanned twice.
            swComponentsInShareCache = swComponentsInShareCache.Distinct().ToList();
            foreach (var swComponent in swComponentsInShareCache)
            {
                var portPrototypeList = swComponent.PortList;
                // For each component, provider ports are scanned before receiver ports, so for one
                // data element reference a sender ComSpec's values win over a receiver's from that
                // component. Across components, list order decides which entry is kept.
                foreach (IPPortPrototype pProviderPort in portPrototypeList.OfType<IPPortPrototype>())
                {
                    var comSpecs = pProviderPort.ProvidedComSpecList;

                    // Find all NonqueuedSenderComSpec 
                    foreach (INonqueuedSenderComSpec nonqueuedSenderComSpec in comSpecs.OfType<INonqueuedSenderComSpec>().Where(x => x.DataElementSpecified))
                    {
                        var info = nonqueuedSenderComSpec.DataElement.Value;
                        if (info != null)
                        {
                            // Network representation and init value are checked separately, so a
                            // later ComSpec can still supply the init value for a key whose props
                            // an earlier ComSpec already supplied.
                            if (!mTargetPrototypeRef2SwDataDefProps.ContainsKey(info) && nonqueuedSenderComSpec.NetworkRepresentationSpecified)
                                mTargetPrototypeRef2SwDataDefProps.Add(info, nonqueuedSenderComSpec.NetworkRepresentation);
                            if (!mTargetPrototypeRef2InitValue.ContainsKey(info) && nonqueuedSenderComSpec.InitValueSpecified)
                                mTargetPrototypeRef2InitValue.Add(info, nonqueuedSenderComSpec.InitValue);
                        }
                    }

                    // Find QueuedSenderComSpec
                    foreach (IQueuedSenderComSpec queuedSenderComSpec in comSpecs.OfType<IQueuedSenderComSpec>().Where(x => x.DataElementSpecified))
                    {
                        var info = queuedSenderComSpec.DataElement.Value;
                        // Queued sender ComSpecs add only network representations; this code reads
                        // no init value from them.
                        if (info != null && !mTargetPrototypeRef2SwDataDefProps.ContainsKey(info) && queuedSenderComSpec.NetworkRepresentationSpecified)
                            mTargetPrototypeRef2SwDataDefProps.Add(info, queuedSenderComSpec.NetworkRepresentation);
                    }
                }

                // Find all receiver comspec
                foreach (IRPortPrototype pRequirePort in portPrototypeList.OfType<IRPortPrototype>())
                {
                    var comSpecs = pRequirePort.RequiredComSpecList;

                    // Find NonqueuedReceiverComSpec and the InitValue
                    foreach (INonqueuedReceiverComSpec nonqueuedReceiverComSpec in comSpecs.OfType<INonqueuedReceiverComSpec>().Where(x => x.DataElementSpecified))
                    {
                        var info = nonqueuedReceiverComSpec.DataElement.Value;
                        if (info != null)
                        {
                            // Receiver entries are added only for keys that no sender ComSpec or
                            // earlier receiver has filled.
                            if (!mTargetPrototypeRef2SwDataDefProps.ContainsKey(info) && nonqueuedReceiverComSpec.NetworkRepresentationSpecified)
                                mTargetPrototypeRef2SwDataDefProps.Add(info, nonqueuedReceiverComSpec.NetworkRepresentation);
                            if (!mTargetPrototypeRef2InitValue.ContainsKey(info) && nonqueuedReceiverComSpec.InitValueSpecified)
                                mTargetPrototypeRef2InitValue.Add(info, nonqueuedReceiverComSpec.InitValue);
                        }
                    }

                    // Find Queued Receiver ComSpec
                    foreach (IQueuedReceiverComSpec queuedReceiverComSpec in comSpecs.OfType<IQueuedReceiverComSpec>().Where(x => x.DataElementSpecified))
                    {
                        var info = queuedReceiverComSpec.DataElement.Value;
                        // Like the queued sender case, this adds a network representation only and
                        // only for an unfilled key.
                        if (info != null && !mTargetPrototypeRef2SwDataDefProps.ContainsKey(info) && queuedReceiverComSpec.NetworkRepresentationSpecified)
                            mTargetPrototypeRef2SwDataDefProps.Add(info, queuedReceiverComSpec.NetworkRepresentation);
                    }
                }
            }
        }


        /// <summary>
        /// Load from SenderReceiverToSignalMapping
        /// </summary>
        private void InitSystemSignal2SenderReceiverToSignalMapping()
        {
            // A null result leaves the table empty. The ContainsKey check below still keeps the
            // first mapping if two mappings resolve to the same system signal object.
            var enumerable = ModelUtils.GetSenderReceiverToSignalMappingsDistinctBySignals(mModels);
            if (enumerable == null)
            {
                return;
            }
            IEnumerable<ISenderReceiverToSignalMapping> second = from x in enumerable
                                                                 where x.SystemSignalSpecified
                                                                 select x;
            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (ISenderReceiverToSignalMapping item in second)
            {
                // References that do not resolve to a system signal are skipped.
                ISystemSignal systemSignal = ModelUtils.ResolveLink(item.SystemSignal);
                if (systemSignal != null && !mSystemSignal2SenderReceiverToSignalMapping.ContainsKey(systemSignal))
                {
                    mSystemSignal2SenderReceiverToSignalMapping.Add(systemSignal, item);
                }
            }
        }

        /// <summary>
        /// Load from SenderReceiverToSignalGroupMapping
        /// </summary>
        private void InitSystemSignalGroup2SenderReceiverToSignalGroupMapping()
        {
            var enumerable = ModelUtils.GetSenderReceiverToSignalGroupMappings(mModels);
            if (enumerable == null)
            {
                return;
            }
            // Only mappings with a signal group reference can be keyed, so the rest are filtered
            // out before resolving.
            IEnumerable<ISenderReceiverToSignalGroupMapping> second = from x in enumerable
                                                                      where x.SignalGroupSpecified
                                                                      select x;
            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (ISenderReceiverToSignalGroupMapping current in second)
            {
                ISystemSignalGroup systemSignalGroup = ModelUtils.ResolveLink(current.SignalGroup);
                // Unresolved group references are skipped, and the first mapping found for each
                // resolved group wins.
                if (systemSignalGroup != null && !mSystemSignalGroup2SenderReceiverToSignalGroupMapping.ContainsKey(systemSignalGroup))
                {
                    mSystemSignalGroup2SenderReceiverToSignalGroupMapping.Add(systemSignalGroup, current);
                }
            }
        }
    }
}
