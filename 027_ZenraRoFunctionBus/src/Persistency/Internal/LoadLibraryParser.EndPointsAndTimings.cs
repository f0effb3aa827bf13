/*
 * Fills in the properties of function-bus model objects (function end points, client/server data
 * and timing descriptions) from their XML elements and records problems found along the way. Each
 * Parse overload runs, in a fixed order, the loader delegates stored in loadPropertyActions under
 * the parameter's interface name and the property name, passing the element and the target node.
 * Some overloads then call LoadFunctionBusObjectProperties. Each overload ends by passing its
 * lists of accepted attribute and child-tag names to the issue helpers, and all results pile up in
 * the shared issues collection across calls.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency.Helpers;


namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    #region Generated Code

    internal sealed partial class LoadLibraryParser : LoadLibraryParserBase
    {
        /// <summary>
        /// Reads a service end point: seventeen property loaders run in sequence, then the shared
        /// object properties are loaded, then attributes and child tags are checked against the
        /// accepted names.
        /// </summary>
        public void Parse(IServiceFEP node, XElement element)
        {
            loadPropertyActions[@"IServiceFEP"][@"InParamsValueRepresentation"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"OutParamsValueRepresentation"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"DefaultParamsValueRepresentation"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"TxValueRepresentation"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"SDModelActive"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"SDModelProvideServiceAtMeasurementStart"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"InheritSDModelParameters"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"CommunicationObject"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"FEPIndex"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"Participants"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"IsSourceFEP"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"State"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"AdditionalInfo"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"Provider"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"IsInTool"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"IsActive"](element, node);
            loadPropertyActions[@"IServiceFEP"][@"ParentFEP"](element, node);
 
            // Runs after every property loader for this node type, so whatever it sets is applied
            // last.
            LoadFunctionBusObjectProperties(node, element);

            // Name and Comment are accepted here although no property loader in this method reads
            // them. CommunicationObject, FEPIndex, Participants, IsSourceFEP and ParentFEP are
            // loaded but are in neither this list nor the tag list.
            var attributeNames = new[] { "InParamsValueRepresentation", "OutParamsValueRepresentation", "DefaultParamsValueRepresentation", "TxValueRepresentation", "SDModelActive", "SDModelProvideServiceAtMeasurementStart", "InheritSDModelParameters", "State", "Provider", "IsInTool", "IsActive", "Name", "Comment" };
            this.issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            
            // AdditionalInfo is the only accepted child tag, matching the one loader above that
            // reads nested content.
            var elementNames = new[] { "AdditionalInfo" };
            this.issues.AddRange(element.YieldIssuesForUnknownTags(node, elementNames));
        }

        /// <summary>
        /// Reads client/server link data. Unlike the end-point overloads, it does not call
        /// LoadFunctionBusObjectProperties, and its accepted attributes do not include Name or
        /// Comment.
        /// </summary>
        public void Parse(IClientServerModelData node, XElement element)
        {
            loadPropertyActions[@"IClientServerModelData"][@"ClientFEP"](element, node);
            loadPropertyActions[@"IClientServerModelData"][@"ServerFEP"](element, node);
            loadPropertyActions[@"IClientServerModelData"][@"SDModelActive"](element, node);
            loadPropertyActions[@"IClientServerModelData"][@"SDModelRequestServiceAtMeasurementStart"](element, node);
            loadPropertyActions[@"IClientServerModelData"][@"AdditionalInfo"](element, node);
 
            // Each of the four attribute names here has a loader of the same name above.
            // AdditionalInfo is checked separately as a child tag.
            var attributeNames = new[] { "ClientFEP", "ServerFEP", "SDModelActive", "SDModelRequestServiceAtMeasurementStart" };
            this.issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            
            var elementNames = new[] { "AdditionalInfo" };
            this.issues.AddRange(element.YieldIssuesForUnknownTags(node, elementNames));
        }

        /// <summary>
        /// Reads a field end point. It follows the same sequence as the service end point, but it
        /// drops the SDModel properties and adds InitialValues.
        /// </summary>
        public void Parse(IFieldFEP node, XElement element)
        {
            loadPropertyActions[@"IFieldFEP"][@"InParamsValueRepresentation"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"OutParamsValueRepresentation"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"DefaultParamsValueRepresentation"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"TxValueRepresentation"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"InitialValues"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"CommunicationObject"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"FEPIndex"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"Participants"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"IsSourceFEP"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"State"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"AdditionalInfo"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"Provider"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"IsInTool"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"IsActive"](element, node);
            loadPropertyActions[@"IFieldFEP"][@"ParentFEP"](element, node);
 
            LoadFunctionBusObjectProperties(node, element);

            var attributeNames = new[] { "InParamsValueRepresentation", "OutParamsValueRepresentation", "DefaultParamsValueRepresentation", "TxValueRepresentation", "State", "Provider", "IsInTool", "IsActive", "Name", "Comment" };
            this.issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            
            // InitialValues is accepted as a child tag rather than an attribute, next to
            // AdditionalInfo.
            var elementNames = new[] { "InitialValues", "AdditionalInfo" };
            this.issues.AddRange(element.YieldIssuesForUnknownTags(node, elementNames));
        }

        /// <summary>
        /// Reads a signal end point. DataType is loaded first, and the value-representation loaders
        /// are reduced to TxValueRepresentation alone.
        /// </summary>
        public void Parse(ISignalFEP node, XElement element)
        {
            loadPropertyActions[@"ISignalFEP"][@"DataType"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"InitialValues"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"TxValueRepresentation"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"CommunicationObject"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"FEPIndex"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"Participants"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"IsSourceFEP"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"State"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"AdditionalInfo"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"Provider"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"IsInTool"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"IsActive"](element, node);
            loadPropertyActions[@"ISignalFEP"][@"ParentFEP"](element, node);
 
            LoadFunctionBusObjectProperties(node, element);

            var attributeNames = new[] { "TxValueRepresentation", "State", "Provider", "IsInTool", "IsActive", "Name", "Comment" };
            this.issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            
            // DataType is accepted as a child element, so a DataType attribute is not in the
            // accepted attribute list.
            var elementNames = new[] { "DataType", "InitialValues", "AdditionalInfo" };
            this.issues.AddRange(element.YieldIssuesForUnknownTags(node, elementNames));
        }

        /// <summary>
        /// Reads a function end point. The Prototype and InitialDefaultValues loaders run before
        /// the value-representation and common end-point loaders.
        /// </summary>
        public void Parse(IFunctionFEP node, XElement element)
        {
            loadPropertyActions[@"IFunctionFEP"][@"Prototype"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"InitialDefaultValues"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"InParamsValueRepresentation"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"OutParamsValueRepresentation"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"DefaultParamsValueRepresentation"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"CommunicationObject"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"FEPIndex"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"Participants"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"IsSourceFEP"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"State"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"AdditionalInfo"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"Provider"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"IsInTool"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"IsActive"](element, node);
            loadPropertyActions[@"IFunctionFEP"][@"ParentFEP"](element, node);
 
            LoadFunctionBusObjectProperties(node, element);

            // Prototype is the one attribute here that the other end-point overloads do not list.
            // InitialDefaultValues is handled as a child tag below.
            var attributeNames = new[] { "Prototype", "InParamsValueRepresentation", "OutParamsValueRepresentation", "DefaultParamsValueRepresentation", "State", "Provider", "IsInTool", "IsActive", "Name", "Comment" };
            this.issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            
            var elementNames = new[] { "InitialDefaultValues", "AdditionalInfo" };
            this.issues.AddRange(element.YieldIssuesForUnknownTags(node, elementNames));
        }

        /// <summary>
        /// Reads a simple timing, then applies the shared object properties. Only attributes are
        /// checked, so child tags under this element produce no tag issues here.
        /// </summary>
        public void Parse(ISimpleTiming node, XElement element)
        {
            loadPropertyActions[@"ISimpleTiming"][@"CycleTime"](element, node);
            loadPropertyActions[@"ISimpleTiming"][@"MinimumDelay"](element, node);
            loadPropertyActions[@"ISimpleTiming"][@"Namespace"](element, node);
            loadPropertyActions[@"ISimpleTiming"][@"CyclicStartDelay"](element, node);
 
            LoadFunctionBusObjectProperties(node, element);

            // Namespace has a loader above but is missing from this list of accepted names.
            var attributeNames = new[] { "CycleTime", "MinimumDelay", "CyclicStartDelay", "Name", "Comment" };
            this.issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
        }

        /// <summary>
        /// Reads a transmission-mode condition with eight attribute loaders and no shared object
        /// properties. The accepted attribute list has exactly the same eight names, in the same
        /// order.
        /// </summary>
        public void Parse(ITransmissionModeCondition node, XElement element)
        {
            loadPropertyActions[@"ITransmissionModeCondition"][@"Signal"](element, node);
            loadPropertyActions[@"ITransmissionModeCondition"][@"DataFilterType"](element, node);
            loadPropertyActions[@"ITransmissionModeCondition"][@"Mask"](element, node);
            loadPropertyActions[@"ITransmissionModeCondition"][@"Max"](element, node);
            loadPropertyActions[@"ITransmissionModeCondition"][@"Min"](element, node);
            loadPropertyActions[@"ITransmissionModeCondition"][@"Offset"](element, node);
            loadPropertyActions[@"ITransmissionModeCondition"][@"Period"](element, node);
            loadPropertyActions[@"ITransmissionModeCondition"][@"X"](element, node);
 
            var attributeNames = new[] { "Signal", "DataFilterType", "Mask", "Max", "Min", "Offset", "Period", "X" };
            this.issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
        }

        /// <summary>
        /// Reads a time range: a value plus an absolute and a relative tolerance, each taken
        /// through its own loader. Only attributes are checked.
        /// </summary>
        public void Parse(ITimingTimeRange node, XElement element)
        {
            loadPropertyActions[@"ITimingTimeRange"][@"AbsoluteTolerance"](element, node);
            loadPropertyActions[@"ITimingTimeRange"][@"RelativeTolerance"](element, node);
            loadPropertyActions[@"ITimingTimeRange"][@"Value"](element, node);
 
            var attributeNames = new[] { "AbsoluteTolerance", "RelativeTolerance", "Value" };
            this.issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
        }

        /// <summary>
        /// Reads a cyclic timing. Offset and Period are accepted only as child tags, and no
        /// attribute check runs for this element.
        /// </summary>
        public void Parse(ICyclicTiming node, XElement element)
        {
            loadPropertyActions[@"ICyclicTiming"][@"Offset"](element, node);
            loadPropertyActions[@"ICyclicTiming"][@"Period"](element, node);
 
            // Offset and Period are listed as tag names here, while the transmission-mode
            // condition accepts the same names as attributes.
            var elementNames = new[] { "Offset", "Period" };
            this.issues.AddRange(element.YieldIssuesForUnknownTags(node, elementNames));
        }

        /// <summary>
        /// Reads an event-controlled timing. NumberOfRepetitions is accepted as an attribute and
        /// Period as a child tag, so each name is checked against a separate list.
        /// </summary>
        public void Parse(IEventControlledTiming node, XElement element)
        {
            loadPropertyActions[@"IEventControlledTiming"][@"NumberOfRepetitions"](element, node);
            loadPropertyActions[@"IEventControlledTiming"][@"Period"](element, node);
 
            var attributeNames = new[] { "NumberOfRepetitions" };
            this.issues.AddRange(element.YieldIssuesForUnknownAttributes(node, attributeNames));
            
            var elementNames = new[] { "Period" };
            this.issues.AddRange(element.YieldIssuesForUnknownTags(node, elementNames));
        }

        /// <summary>
        /// Reads a transmission-mode timing made of an optional cyclic part and an event-controlled
        /// part, both accepted only as child tags.
        /// </summary>
        public void Parse(ITransmissionModeTiming node, XElement element)
        {
            loadPropertyActions[@"ITransmissionModeTiming"][@"CyclicTiming"](element, node);
            loadPropertyActions[@"ITransmissionModeTiming"][@"EventControlledTiming"](element, node);
 
            var elementNames = new[] { "CyclicTiming", "EventControlledTiming" };
            this.issues.AddRange(element.YieldIssuesForUnknownTags(node, elementNames));
        }
    }

    #endregion Generated Code
}
