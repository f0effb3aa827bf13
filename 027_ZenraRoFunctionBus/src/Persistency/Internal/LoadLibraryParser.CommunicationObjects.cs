/*
 * Reads signals, functions, fields and services from XML elements into their editable node
 * objects. Each Parse overload fetches per-property loader delegates from loadPropertyActions,
 * keyed first by the node's interface name and then by the property name. It calls them in a fixed
 * order, passing the element and the node, so the node is filled in place. It then runs
 * LoadFunctionBusObjectProperties for the properties shared by all bus objects. Finally it passes
 * arrays of accepted attribute and child-tag names to the unknown-name checks and appends what
 * they yield to the shared issues collection.
 */
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using System.Collections.Generic;
    using ZenraRo.FunctionBus.Editing;
    using System.Xml.Linq;
    using ZenraRo.FunctionBus.Persistency.Helpers;

    internal sealed partial class LoadLibraryParser : LoadLibraryParserBase
    {
        /// <summary>
        /// Loads an ISignal and returns nothing; all results land on the node or in issues. The
        /// indexer lookups have no presence check, so every property name used here must be
        /// registered under "ISignal" before this runs.
        /// </summary>
        public void Parse (ISignal node, XElement element)
        {
            // DataType is accepted as a child tag, not an attribute, as the tag array below shows.
            // Scalar settings such as TxValueRepresentation are accepted as attributes instead.
            var pa_Datatype = loadPropertyActions["ISignal"]["DataType"];
            pa_Datatype(element, node);

            var pa_InitialValues = loadPropertyActions["ISignal"]["InitialValues"];
            pa_InitialValues(element, node);

            var pa_PDUMappings = loadPropertyActions["ISignal"]["PDUMappings"];
            pa_PDUMappings(element, node);

            var pa_TxValueRepresentation = loadPropertyActions["ISignal"]["TxValueRepresentation"];
            pa_TxValueRepresentation(element, node);

            var pa_FEPMappings = loadPropertyActions["ISignal"]["FEPMappings"];
            pa_FEPMappings(element, node);

            // ObjectType, Namespace, SourcePorts, TargetPorts, ParentCO and IsServiceOriented run
            // like the others but appear in neither accepted-name array below, so XML names
            // matching them are not in what the checks are told is supported.
            var pa_ObjectType = loadPropertyActions["ISignal"]["ObjectType"];
            pa_ObjectType(element, node);

            var pa_UsageType = loadPropertyActions["ISignal"]["UsageType"];
            pa_UsageType(element, node);

            var pa_CommunicationType = loadPropertyActions["ISignal"]["CommunicationType"];
            pa_CommunicationType(element, node);

            var pa_Namespace = loadPropertyActions["ISignal"]["Namespace"];
            pa_Namespace(element, node);

            var pa_Provider = loadPropertyActions["ISignal"]["Provider"];
            pa_Provider(element, node);

            var pa_AdditionalInfo = loadPropertyActions["ISignal"]["AdditionalInfo"];
            pa_AdditionalInfo(element, node);

            var pa_SourceFEPs = loadPropertyActions["ISignal"]["SourceFEPs"];
            pa_SourceFEPs(element, node);

            var pa_TargetFEPs = loadPropertyActions["ISignal"]["TargetFEPs"];
            pa_TargetFEPs(element, node);

            var pa_Bindings = loadPropertyActions["ISignal"]["Bindings"];
            pa_Bindings(element, node);

            var pa_Timings = loadPropertyActions["ISignal"]["Timings"];
            pa_Timings(element, node);

            var pa_SourcePorts = loadPropertyActions["ISignal"]["SourcePorts"];
            pa_SourcePorts(element, node);

            var pa_TargetPorts = loadPropertyActions["ISignal"]["TargetPorts"];
            pa_TargetPorts(element, node);

            var pa_HasDynamicFEPs = loadPropertyActions["ISignal"]["HasDynamicFEPs"];
            pa_HasDynamicFEPs(element, node);

            var pa_ParentCO = loadPropertyActions["ISignal"]["ParentCO"];
            pa_ParentCO(element, node);

            var pa_IsHidden = loadPropertyActions["ISignal"]["IsHidden"];
            pa_IsHidden(element, node);

            var pa_IsServiceOriented = loadPropertyActions["ISignal"]["IsServiceOriented"];
            pa_IsServiceOriented(element, node);

            // The shared base loader runs after the type-specific actions and takes node before
            // element, the reverse of the delegate argument order.
            LoadFunctionBusObjectProperties(node, element);

            // Name and Comment are accepted here although no ISignal action above uses those keys.
            // A name read by a loader but left out of this array is not passed to the check as
            // supported.
            string[] xmlSupportedAttributes = new [] {"TxValueRepresentation", "UsageType", "CommunicationType", "Provider", "HasDynamicFEPs", "IsHidden", "Name", "Comment"};
            // AddRange appends, so issues recorded for earlier elements stay in the shared
            // collection.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, xmlSupportedAttributes));

            // Collection-like data (mappings, FEP lists, bindings, timings) is accepted as child
            // tags, while the attribute array holds the single-valued settings.
            string[] xmlSupportedTags = new [] {"DataType", "InitialValues", "PDUMappings", "FEPMappings", "AdditionalInfo", "SourceFEPs", "TargetFEPs", "Bindings", "Timings"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, xmlSupportedTags));
        }

        /// <summary>
        /// Loads an IFunction with the same pattern, keyed under "IFunction". Its steps cover call
        /// parameters and return bindings in place of the ISignal data type, PDU mappings and FEP
        /// mappings.
        /// </summary>
        public void Parse (IFunction node, XElement element)
        {
            // Prototype is accepted as an attribute, whereas the comparable ISignal DataType is a
            // child tag.
            var pa_Prototype = loadPropertyActions["IFunction"]["Prototype"];
            pa_Prototype(element, node);

            var pa_InitialDefaultValues = loadPropertyActions["IFunction"]["InitialDefaultValues"];
            pa_InitialDefaultValues(element, node);

            // CallReturnBindings, InParamsMapping and OutParamsMapping are accepted as child tags,
            // and so is InitialDefaultValues.
            var pa_CallReturnBindings = loadPropertyActions["IFunction"]["CallReturnBindings"];
            pa_CallReturnBindings(element, node);

            var pa_InParamsMapping = loadPropertyActions["IFunction"]["InParamsMapping"];
            pa_InParamsMapping(element, node);

            var pa_OutParamsMapping = loadPropertyActions["IFunction"]["OutParamsMapping"];
            pa_OutParamsMapping(element, node);

            // IFunction loads three value representations, for in, out and default parameters, but
            // has no TxValueRepresentation step, unlike ISignal, ICOField and IService.
            var pa_InParamsValueRepresentation = loadPropertyActions["IFunction"]["InParamsValueRepresentation"];
            pa_InParamsValueRepresentation(element, node);

            var pa_OutParamsValueRepresentation = loadPropertyActions["IFunction"]["OutParamsValueRepresentation"];
            pa_OutParamsValueRepresentation(element, node);

            var pa_DefaultParamsValueRepresentation = loadPropertyActions["IFunction"]["DefaultParamsValueRepresentation"];
            pa_DefaultParamsValueRepresentation(element, node);

            var pa_ObjectType = loadPropertyActions["IFunction"]["ObjectType"];
            pa_ObjectType(element, node);

            var pa_UsageType = loadPropertyActions["IFunction"]["UsageType"];
            pa_UsageType(element, node);

            var pa_CommunicationType = loadPropertyActions["IFunction"]["CommunicationType"];
            pa_CommunicationType(element, node);

            var pa_Namespace = loadPropertyActions["IFunction"]["Namespace"];
            pa_Namespace(element, node);

            var pa_Provider = loadPropertyActions["IFunction"]["Provider"];
            pa_Provider(element, node);

            var pa_AdditionalInfo = loadPropertyActions["IFunction"]["AdditionalInfo"];
            pa_AdditionalInfo(element, node);

            var pa_SourceFEPs = loadPropertyActions["IFunction"]["SourceFEPs"];
            pa_SourceFEPs(element, node);

            var pa_TargetFEPs = loadPropertyActions["IFunction"]["TargetFEPs"];
            pa_TargetFEPs(element, node);

            var pa_Bindings = loadPropertyActions["IFunction"]["Bindings"];
            pa_Bindings(element, node);

            var pa_Timings = loadPropertyActions["IFunction"]["Timings"];
            pa_Timings(element, node);

            var pa_SourcePorts = loadPropertyActions["IFunction"]["SourcePorts"];
            pa_SourcePorts(element, node);

            var pa_TargetPorts = loadPropertyActions["IFunction"]["TargetPorts"];
            pa_TargetPorts(element, node);

            var pa_HasDynamicFEPs = loadPropertyActions["IFunction"]["HasDynamicFEPs"];
            pa_HasDynamicFEPs(element, node);

            var pa_ParentCO = loadPropertyActions["IFunction"]["ParentCO"];
            pa_ParentCO(element, node);

            var pa_IsHidden = loadPropertyActions["IFunction"]["IsHidden"];
            pa_IsHidden(element, node);

            var pa_IsServiceOriented = loadPropertyActions["IFunction"]["IsServiceOriented"];
            pa_IsServiceOriented(element, node);

            // Runs after all "IFunction" actions, so the shared base properties load last, as in
            // the other overloads.
            LoadFunctionBusObjectProperties(node, element);

            // Eleven accepted attribute names: the four function-specific ones plus the seven
            // shared with the other overloads.
            string[] xmlSupportedAttributes = new [] {"Prototype", "InParamsValueRepresentation", "OutParamsValueRepresentation", "DefaultParamsValueRepresentation", "UsageType", "CommunicationType", "Provider", "HasDynamicFEPs", "IsHidden", "Name", "Comment"};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, xmlSupportedAttributes));

            // The accepted tag array lists InitialDefaultValues and the mapping collections,
            // followed by the same trailing tags the other overloads accept.
            string[] xmlSupportedTags = new [] {"InitialDefaultValues", "CallReturnBindings", "InParamsMapping", "OutParamsMapping", "AdditionalInfo", "SourceFEPs", "TargetFEPs", "Bindings", "Timings"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, xmlSupportedTags));
        }

        /// <summary>
        /// Loads an ICOField, keyed under "ICOField". It combines property, signal and
        /// getter/setter links with the value representations that signals and functions load
        /// separately.
        /// </summary>
        public void Parse (ICOField node, XElement element)
        {
            // Property is loaded but is in neither accepted-name array below, unlike Signal,
            // Getter and Setter, which are accepted as tags.
            var pa_Property = loadPropertyActions["ICOField"]["Property"];
            pa_Property(element, node);

            var pa_Signal = loadPropertyActions["ICOField"]["Signal"];
            pa_Signal(element, node);

            var pa_Getter = loadPropertyActions["ICOField"]["Getter"];
            pa_Getter(element, node);

            var pa_Setter = loadPropertyActions["ICOField"]["Setter"];
            pa_Setter(element, node);

            // Unlike IFunction, all four value representations load here, including
            // TxValueRepresentation, and all four are accepted as attributes.
            var pa_InParamsValueRepresentation = loadPropertyActions["ICOField"]["InParamsValueRepresentation"];
            pa_InParamsValueRepresentation(element, node);

            var pa_OutParamsValueRepresentation = loadPropertyActions["ICOField"]["OutParamsValueRepresentation"];
            pa_OutParamsValueRepresentation(element, node);

            var pa_DefaultParamsValueRepresentation = loadPropertyActions["ICOField"]["DefaultParamsValueRepresentation"];
            pa_DefaultParamsValueRepresentation(element, node);

            var pa_TxValueRepresentation = loadPropertyActions["ICOField"]["TxValueRepresentation"];
            pa_TxValueRepresentation(element, node);

            // InitialValues is shared with ISignal and is accepted as a child tag in both.
            var pa_InitialValues = loadPropertyActions["ICOField"]["InitialValues"];
            pa_InitialValues(element, node);

            var pa_ObjectType = loadPropertyActions["ICOField"]["ObjectType"];
            pa_ObjectType(element, node);

            var pa_UsageType = loadPropertyActions["ICOField"]["UsageType"];
            pa_UsageType(element, node);

            var pa_CommunicationType = loadPropertyActions["ICOField"]["CommunicationType"];
            pa_CommunicationType(element, node);

            var pa_Namespace = loadPropertyActions["ICOField"]["Namespace"];
            pa_Namespace(element, node);

            var pa_Provider = loadPropertyActions["ICOField"]["Provider"];
            pa_Provider(element, node);

            var pa_AdditionalInfo = loadPropertyActions["ICOField"]["AdditionalInfo"];
            pa_AdditionalInfo(element, node);

            var pa_SourceFEPs = loadPropertyActions["ICOField"]["SourceFEPs"];
            pa_SourceFEPs(element, node);

            var pa_TargetFEPs = loadPropertyActions["ICOField"]["TargetFEPs"];
            pa_TargetFEPs(element, node);

            var pa_Bindings = loadPropertyActions["ICOField"]["Bindings"];
            pa_Bindings(element, node);

            var pa_Timings = loadPropertyActions["ICOField"]["Timings"];
            pa_Timings(element, node);

            var pa_SourcePorts = loadPropertyActions["ICOField"]["SourcePorts"];
            pa_SourcePorts(element, node);

            var pa_TargetPorts = loadPropertyActions["ICOField"]["TargetPorts"];
            pa_TargetPorts(element, node);

            var pa_HasDynamicFEPs = loadPropertyActions["ICOField"]["HasDynamicFEPs"];
            pa_HasDynamicFEPs(element, node);

            var pa_ParentCO = loadPropertyActions["ICOField"]["ParentCO"];
            pa_ParentCO(element, node);

            var pa_IsHidden = loadPropertyActions["ICOField"]["IsHidden"];
            pa_IsHidden(element, node);

            var pa_IsServiceOriented = loadPropertyActions["ICOField"]["IsServiceOriented"];
            pa_IsServiceOriented(element, node);

            // Shared base properties load after every "ICOField" action.
            LoadFunctionBusObjectProperties(node, element);

            // Same four value representations as IService, plus the seven shared names ending with
            // Name and Comment.
            string[] xmlSupportedAttributes = new [] {"InParamsValueRepresentation", "OutParamsValueRepresentation", "DefaultParamsValueRepresentation", "TxValueRepresentation", "UsageType", "CommunicationType", "Provider", "HasDynamicFEPs", "IsHidden", "Name", "Comment"};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, xmlSupportedAttributes));

            // Signal, Getter and Setter head the accepted tag array; InitialValues and the
            // trailing tags follow.
            string[] xmlSupportedTags = new [] {"Signal", "Getter", "Setter", "InitialValues", "AdditionalInfo", "SourceFEPs", "TargetFEPs", "Bindings", "Timings"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, xmlSupportedTags));
        }

        /// <summary>
        /// Loads an IService, the overload with the most steps. Its members (Events, Fields,
        /// Methods) and PDUs load first, then value representations, client/server model data and
        /// the SD flags, then the settings shared with the other overloads.
        /// </summary>
        public void Parse (IService node, XElement element)
        {
            // Interface is accepted as an attribute. The Events, Fields, Methods and PDUs
            // collections that follow are accepted as child tags.
            var pa_Interface = loadPropertyActions["IService"]["Interface"];
            pa_Interface(element, node);

            var pa_Events = loadPropertyActions["IService"]["Events"];
            pa_Events(element, node);

            var pa_Fields = loadPropertyActions["IService"]["Fields"];
            pa_Fields(element, node);

            var pa_Methods = loadPropertyActions["IService"]["Methods"];
            pa_Methods(element, node);

            var pa_PDUs = loadPropertyActions["IService"]["PDUs"];
            pa_PDUs(element, node);

            // All four value representations load for a service, in the same order as ICOField.
            var pa_InParamsValueRepresentation = loadPropertyActions["IService"]["InParamsValueRepresentation"];
            pa_InParamsValueRepresentation(element, node);

            var pa_OutParamsValueRepresentation = loadPropertyActions["IService"]["OutParamsValueRepresentation"];
            pa_OutParamsValueRepresentation(element, node);

            var pa_DefaultParamsValueRepresentation = loadPropertyActions["IService"]["DefaultParamsValueRepresentation"];
            pa_DefaultParamsValueRepresentation(element, node);

            var pa_TxValueRepresentation = loadPropertyActions["IService"]["TxValueRepresentation"];
            pa_TxValueRepresentation(element, node);

            // ClientServerModelData is accepted as a child tag. The four SD settings after it are
            // accepted as attributes.
            var pa_ClientServerModelData = loadPropertyActions["IService"]["ClientServerModelData"];
            pa_ClientServerModelData(element, node);

            // The SD settings come in two pairs, server models and client/server models, each with
            // an active setting and a measurement-start setting. All four are in the accepted
            // attribute array.
            var pa_SDServerModelsActive = loadPropertyActions["IService"]["SDServerModelsActive"];
            pa_SDServerModelsActive(element, node);

            var pa_SDServerModelsProvideServiceAtMeasurementStart = loadPropertyActions["IService"]["SDServerModelsProvideServiceAtMeasurementStart"];
            pa_SDServerModelsProvideServiceAtMeasurementStart(element, node);

            var pa_SDClientServerModelsActive = loadPropertyActions["IService"]["SDClientServerModelsActive"];
            pa_SDClientServerModelsActive(element, node);

            var pa_SDClientServerModelsRequestServiceAtMeasurementStart = loadPropertyActions["IService"]["SDClientServerModelsRequestServiceAtMeasurementStart"];
            pa_SDClientServerModelsRequestServiceAtMeasurementStart(element, node);

            // From here on the sequence is the same one the other three overloads end with, only
            // keyed under "IService".
            var pa_ObjectType = loadPropertyActions["IService"]["ObjectType"];
            pa_ObjectType(element, node);

            var pa_UsageType = loadPropertyActions["IService"]["UsageType"];
            pa_UsageType(element, node);

            var pa_CommunicationType = loadPropertyActions["IService"]["CommunicationType"];
            pa_CommunicationType(element, node);

            var pa_Namespace = loadPropertyActions["IService"]["Namespace"];
            pa_Namespace(element, node);

            var pa_Provider = loadPropertyActions["IService"]["Provider"];
            pa_Provider(element, node);

            var pa_AdditionalInfo = loadPropertyActions["IService"]["AdditionalInfo"];
            pa_AdditionalInfo(element, node);

            var pa_SourceFEPs = loadPropertyActions["IService"]["SourceFEPs"];
            pa_SourceFEPs(element, node);

            var pa_TargetFEPs = loadPropertyActions["IService"]["TargetFEPs"];
            pa_TargetFEPs(element, node);

            var pa_Bindings = loadPropertyActions["IService"]["Bindings"];
            pa_Bindings(element, node);

            var pa_Timings = loadPropertyActions["IService"]["Timings"];
            pa_Timings(element, node);

            var pa_SourcePorts = loadPropertyActions["IService"]["SourcePorts"];
            pa_SourcePorts(element, node);

            var pa_TargetPorts = loadPropertyActions["IService"]["TargetPorts"];
            pa_TargetPorts(element, node);

            var pa_HasDynamicFEPs = loadPropertyActions["IService"]["HasDynamicFEPs"];
            pa_HasDynamicFEPs(element, node);

            var pa_ParentCO = loadPropertyActions["IService"]["ParentCO"];
            pa_ParentCO(element, node);

            var pa_IsHidden = loadPropertyActions["IService"]["IsHidden"];
            pa_IsHidden(element, node);

            var pa_IsServiceOriented = loadPropertyActions["IService"]["IsServiceOriented"];
            pa_IsServiceOriented(element, node);

            // Base properties load last, after all service-specific and shared actions.
            LoadFunctionBusObjectProperties(node, element);

            // Sixteen accepted attribute names: the nine service-specific ones, from Interface to
            // the SD settings, followed by the seven shared ones.
            string[] xmlSupportedAttributes = new [] {"Interface", "InParamsValueRepresentation", "OutParamsValueRepresentation", "DefaultParamsValueRepresentation", "TxValueRepresentation", "SDServerModelsActive", "SDServerModelsProvideServiceAtMeasurementStart", "SDClientServerModelsActive", "SDClientServerModelsRequestServiceAtMeasurementStart", "UsageType", "CommunicationType", "Provider", "HasDynamicFEPs", "IsHidden", "Name", "Comment"};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, xmlSupportedAttributes));

            // Ten accepted tag names: the service collections and ClientServerModelData, then
            // AdditionalInfo, SourceFEPs, TargetFEPs, Bindings and Timings, as in the other
            // overloads.
            string[] xmlSupportedTags = new [] {"Events", "Fields", "Methods", "PDUs", "ClientServerModelData", "AdditionalInfo", "SourceFEPs", "TargetFEPs", "Bindings", "Timings"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, xmlSupportedTags));
        }
    }
}
