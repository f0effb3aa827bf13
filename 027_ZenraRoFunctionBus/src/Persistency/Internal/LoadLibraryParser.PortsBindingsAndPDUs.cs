/*
 * Fills model objects for PDU timings, timing mappings, ports, library parts, bindings, initial
 * values, signal groups, PDUs, FEP mappings and CO-to-PDU mappings from their XML elements. Each
 * Parse overload looks up property loaders in the shared loadPropertyActions table, keyed first by
 * the interface name and then by the property name, and invokes them in a fixed order with the
 * element and the node being filled. Overloads whose whitelist includes Name and Comment also call
 * LoadFunctionBusObjectProperties after their loaders. Each overload then checks the element
 * against its own lists of expected attribute and child-tag names and appends whatever the helper
 * yields to the shared issues list, so unexpected content is collected alongside the loaded
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;
using System.Xml.Linq;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal sealed partial class LoadLibraryParser : LoadLibraryParserBase
    {
        /// <summary>
        /// The two transmission-mode timings are expected as child tags, and the cycle time and
        /// delay values as attributes. Name and Comment are whitelisted because
        /// LoadFunctionBusObjectProperties runs for this type, and every overload here that calls
        /// it lists both names.
        /// </summary>
        public void Parse(IPDUTiming node, XElement element)
        {
            loadPropertyActions["IPDUTiming"]["TransmissionModeTrueTiming"].Invoke(element, node);
            loadPropertyActions["IPDUTiming"]["TransmissionModeFalseTiming"].Invoke(element, node);
            loadPropertyActions["IPDUTiming"]["CycleTime"].Invoke(element, node);
            loadPropertyActions["IPDUTiming"]["MinimumDelay"].Invoke(element, node);
            loadPropertyActions["IPDUTiming"]["Namespace"].Invoke(element, node);
            loadPropertyActions["IPDUTiming"]["CyclicStartDelay"].Invoke(element, node);
            // Runs after the type-specific loaders, so the shared object properties are loaded
            // last for this node.
            LoadFunctionBusObjectProperties(node, element);
            string[] attributeNames =
            {
                "CycleTime",
            "MinimumDelay",
            "CyclicStartDelay",
            "Name",
            "Comment"
            };
            // The helper compares the element's attributes with the names above, and AddRange
            // appends any issues it yields to the shared list. Parsing carries on afterwards.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            string[] tagNames =
            {
                "TransmissionModeTrueTiming",
            "TransmissionModeFalseTiming"
            };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, tagNames));
        }

        /// <summary>
        /// LoadFunctionBusObjectProperties is not called for this type, so Name and Comment are not
        /// in the attribute whitelist. IsActive and Timing are the only accepted attributes, and
        /// TimingConditions is the only accepted child tag.
        /// </summary>
        public void Parse(ICOTimingMapping node, XElement element)
        {
            loadPropertyActions["ICOTimingMapping"]["IsActive"].Invoke(element, node);
            loadPropertyActions["ICOTimingMapping"]["Timing"].Invoke(element, node);
            loadPropertyActions["ICOTimingMapping"]["Parent"].Invoke(element, node);
            loadPropertyActions["ICOTimingMapping"]["TimingConditions"].Invoke(element, node);
            string[] attributeNames =
            {
                "IsActive",
            "Timing"
            };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            string[] tagNames =
            {
                "TimingConditions"
            };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, tagNames));
        }

        /// <summary>
        /// Only child tags are checked for this element, and COTimingMapping is the one accepted
        /// name. Attributes on this element are not checked by this overload.
        /// </summary>
        public void Parse(ITimings node, XElement element)
        {
            loadPropertyActions["ITimings"]["CommunicationObject"].Invoke(element, node);
            loadPropertyActions["ITimings"]["AllTimings"].Invoke(element, node);
            string[] tagNames =
            {
                "COTimingMapping"
            };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, tagNames));
        }

        /// <summary>
        /// The references to the communication object, the two FEPs and the opposite port are
        /// loaded here, before the shared object properties. Only the scalar flags, the index, Name
        /// and Comment appear in the attribute whitelist. ClientServerModelData is the only
        /// accepted child tag.
        /// </summary>
        public void Parse(IPort node, XElement element)
        {
            loadPropertyActions["IPort"]["CommunicationObject"].Invoke(element, node);
            loadPropertyActions["IPort"]["PortIndex"].Invoke(element, node);
            loadPropertyActions["IPort"]["IsCollectionPort"].Invoke(element, node);
            loadPropertyActions["IPort"]["SourceFEP"].Invoke(element, node);
            loadPropertyActions["IPort"]["TargetFEP"].Invoke(element, node);
            loadPropertyActions["IPort"]["IsSourcePort"].Invoke(element, node);
            loadPropertyActions["IPort"]["OppositePort"].Invoke(element, node);
            loadPropertyActions["IPort"]["HasValueEntity"].Invoke(element, node);
            loadPropertyActions["IPort"]["ClientServerModelData"].Invoke(element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] attributeNames =
            {
                "PortIndex",
            "IsCollectionPort",
            "IsSourcePort",
            "HasValueEntity",
            "Name",
            "Comment"
            };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            string[] tagNames =
            {
                "ClientServerModelData"
            };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, tagNames));
        }

        /// <summary>
        /// Every property loaded here also appears in the attribute whitelist, along with Name and
        /// Comment. Child tags are not checked for library parts.
        /// </summary>
        public void Parse(ILibraryPart node, XElement element)
        {
            loadPropertyActions["ILibraryPart"]["Version"].Invoke(element, node);
            loadPropertyActions["ILibraryPart"]["FilePath"].Invoke(element, node);
            loadPropertyActions["ILibraryPart"]["PartContent"].Invoke(element, node);
            loadPropertyActions["ILibraryPart"]["ProviderType"].Invoke(element, node);
            loadPropertyActions["ILibraryPart"]["SkipValidation"].Invoke(element, node);
            loadPropertyActions["ILibraryPart"]["OriginSourceID"].Invoke(element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] attributeNames =
            {
                "Version",
            "FilePath",
            "PartContent",
            "ProviderType",
            "SkipValidation",
            "OriginSourceID",
            "Name",
            "Comment"
            };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
        }

        /// <summary>
        /// Follows the same pattern as the timings container: two loaders, then a check that allows
        /// only Binding child tags. Attributes are not checked.
        /// </summary>
        public void Parse(IBindings node, XElement element)
        {
            loadPropertyActions["IBindings"]["CommunicationObject"].Invoke(element, node);
            loadPropertyActions["IBindings"]["AllBindings"].Invoke(element, node);
            string[] tagNames =
            {
                "Binding"
            };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, tagNames));
        }

        /// <summary>
        /// The attribute whitelist is fixed, but the accepted child-tag names are built at run time
        /// from the registered providers. The Bindings, Part and AdditionalInfo loaders run without
        /// matching whitelist entries in this overload.
        /// </summary>
        public void Parse(Editing.IBinding node, XElement element)
        {
            loadPropertyActions["IBinding"]["Bindings"].Invoke(element, node);
            loadPropertyActions["IBinding"]["Part"].Invoke(element, node);
            loadPropertyActions["IBinding"]["Provider"].Invoke(element, node);
            loadPropertyActions["IBinding"]["Type"].Invoke(element, node);
            loadPropertyActions["IBinding"]["SourceFEP"].Invoke(element, node);
            loadPropertyActions["IBinding"]["TargetFEP"].Invoke(element, node);
            loadPropertyActions["IBinding"]["AdditionalInfo"].Invoke(element, node);
            loadPropertyActions["IBinding"]["IsActive"].Invoke(element, node);
            loadPropertyActions["IBinding"]["CommunicationObject"].Invoke(element, node);
            loadPropertyActions["IBinding"]["IsCallReturnBinding"].Invoke(element, node);
            string[] attributeNames =
            {
                "Provider",
            "Type",
            "SourceFEP",
            "TargetFEP",
            "IsActive",
            "CommunicationObject",
            "IsCallReturnBinding"
            };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            // Takes every type that each provider exposes, keeps the types that can be assigned to
            // IProviderSpecificInfo, and drops the first character of each type name. For example,
            // a type named IFooInfo becomes the accepted tag FooInfo. IsAssignableFrom also
            // returns true for IProviderSpecificInfo itself, so the interface produces a name too
            // if a provider lists it. Duplicate names are not removed.
            var providerSpecificProviders = from p in providers
                                            from t in p.Types
                                            where typeof(IProviderSpecificInfo).IsAssignableFrom(t)
                                            select t.Name.Substring(1);

            // ToArray runs the query here, so the providers are enumerated again on every call. If
            // no provider type matches, an empty array is passed as the accepted tag list.
            issues.AddRange(element.YieldIssuesForUnknownTags(node, providerSpecificProviders.ToArray()));
        }

        /// <summary>
        /// Three attribute names are accepted, including ValueType. This overload has loader calls
        /// only for MemberPath and Value.
        /// </summary>
        public void Parse(IInitialValue node, XElement element)
        {
            loadPropertyActions["IInitialValue"]["MemberPath"].Invoke(element, node);
            loadPropertyActions["IInitialValue"]["Value"].Invoke(element, node);
            string[] attributeNames =
            {
                "MemberPath",
            "Value",
            "ValueType"
            };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
        }

        /// <summary>
        /// Definition and PDU are loaded through the table. Only Name and Comment are accepted as
        /// attributes, and child tags are not checked.
        /// </summary>
        public void Parse(ISignalGroup node, XElement element)
        {
            loadPropertyActions["ISignalGroup"]["Definition"].Invoke(element, node);
            loadPropertyActions["ISignalGroup"]["PDU"].Invoke(element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] attributeNames =
            {
                "Name",
            "Comment"
            };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
        }

        /// <summary>
        /// Runs twenty-two loaders in the order written. The scalar settings are whitelisted as
        /// attributes, while the data type, initial values, signal groups, additional info, FEP
        /// lists, bindings and timings are whitelisted as child tags.
        /// </summary>
        public void Parse(IPDU node, XElement element)
        {
            loadPropertyActions["IPDU"]["DataType"].Invoke(element, node);
            loadPropertyActions["IPDU"]["MappedCOs"].Invoke(element, node);
            loadPropertyActions["IPDU"]["IsBindingOnly"].Invoke(element, node);
            loadPropertyActions["IPDU"]["SignalTxValueRepresentation"].Invoke(element, node);
            loadPropertyActions["IPDU"]["InitialValues"].Invoke(element, node);
            loadPropertyActions["IPDU"]["SignalGroups"].Invoke(element, node);
            loadPropertyActions["IPDU"]["ObjectType"].Invoke(element, node);
            loadPropertyActions["IPDU"]["UsageType"].Invoke(element, node);
            loadPropertyActions["IPDU"]["CommunicationType"].Invoke(element, node);
            loadPropertyActions["IPDU"]["Namespace"].Invoke(element, node);
            loadPropertyActions["IPDU"]["Provider"].Invoke(element, node);
            loadPropertyActions["IPDU"]["AdditionalInfo"].Invoke(element, node);
            loadPropertyActions["IPDU"]["SourceFEPs"].Invoke(element, node);
            loadPropertyActions["IPDU"]["TargetFEPs"].Invoke(element, node);
            loadPropertyActions["IPDU"]["Bindings"].Invoke(element, node);
            loadPropertyActions["IPDU"]["Timings"].Invoke(element, node);
            loadPropertyActions["IPDU"]["SourcePorts"].Invoke(element, node);
            loadPropertyActions["IPDU"]["TargetPorts"].Invoke(element, node);
            loadPropertyActions["IPDU"]["HasDynamicFEPs"].Invoke(element, node);
            loadPropertyActions["IPDU"]["ParentCO"].Invoke(element, node);
            loadPropertyActions["IPDU"]["IsHidden"].Invoke(element, node);
            loadPropertyActions["IPDU"]["IsServiceOriented"].Invoke(element, node);

            // Runs only after all twenty-two PDU loaders have run.
            LoadFunctionBusObjectProperties(node, element);
            string[] attributeNames =
            {
                "IsBindingOnly",
            "SignalTxValueRepresentation",
            "UsageType",
            "CommunicationType",
            "Provider",
            "HasDynamicFEPs",
            "IsHidden",
            "Name",
            "Comment"
            };
            // Attributes outside the list, such as a misspelled flag name, are added as issues.
            // They do not stop loading.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            string[] tagNames =
            {
                "DataType",
            "InitialValues",
            "SignalGroups",
            "AdditionalInfo",
            "SourceFEPs",
            "TargetFEPs",
            "Bindings",
            "Timings"
            };
            // Child elements are checked separately from attributes, so each whitelist covers only
            // its own kind of XML node.
            issues.AddRange(element.YieldIssuesForUnknownTags(node, tagNames));
        }

        /// <summary>
        /// Both FEP references are loaded and whitelisted as attributes. Child tags are not
        /// checked.
        /// </summary>
        public void Parse(IFEPMapping node, XElement element)
        {
            loadPropertyActions["IFEPMapping"]["FirstFEP"].Invoke(element, node);
            loadPropertyActions["IFEPMapping"]["SecondFEP"].Invoke(element, node);
            string[] attributeNames =
            {
                "FirstFEP",
            "SecondFEP"
            };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
        }

        /// <summary>
        /// Name is loaded through the table instead of LoadFunctionBusObjectProperties. PDU,
        /// Provider and DataTypeField are the accepted attributes, and AdditionalInfo and
        /// FEPMappings are the accepted child tags.
        /// </summary>
        public void Parse(ICOPDUMapping node, XElement element)
        {
            loadPropertyActions["ICOPDUMapping"]["Name"].Invoke(element, node);
            loadPropertyActions["ICOPDUMapping"]["CommunicationObject"].Invoke(element, node);
            loadPropertyActions["ICOPDUMapping"]["PDU"].Invoke(element, node);
            loadPropertyActions["ICOPDUMapping"]["Provider"].Invoke(element, node);
            loadPropertyActions["ICOPDUMapping"]["AdditionalInfo"].Invoke(element, node);
            loadPropertyActions["ICOPDUMapping"]["DataTypeField"].Invoke(element, node);
            loadPropertyActions["ICOPDUMapping"]["FEPMappings"].Invoke(element, node);
            string[] attributeNames =
            {
                "PDU",
            "Provider",
            "DataTypeField"
            };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            string[] tagNames =
            {
                "AdditionalInfo",
            "FEPMappings"
            };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, tagNames));
        }
    }
}
