/*
 * Reads XML elements of a function-bus library into model nodes that the caller has already
 * created. There is one Parse overload for each node interface: methods, signal groups, PDU
 * definitions, member PDUs, classes, the encoding types, numeric and semantic data types, and PDU
 * FEPs. Each overload fetches load actions from the shared loadPropertyActions table by interface
 * key and property key, and runs them with the element and the node. Eight of the overloads then
 * call LoadFunctionBusObjectProperties. Each overload finally checks the element's attribute names
 * against a fixed list, and ten of them also check child tag names. Names outside these lists are
 * added as issues to the shared issues collection, which gathers them across every node this
 * parser instance handles.
 */
using System;
using System.Collections.Generic;
using ZenraRo.FunctionBus.Persistency.Helpers;
using System.Xml.Linq;
using ZenraRo.FunctionBus;


namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
	partial class LoadLibraryParser
	{
        /// <summary>
        /// Fills an IMethod node from its element. The Class, Prototype and AdditionalInfo actions
        /// run in that order, followed by the common object properties. Only Prototype, Name and
        /// Comment are accepted as attributes, and AdditionalInfo is the only accepted child tag.
        /// </summary>
        public void Parse(IMethod node, XElement element)
        {
            // Each lookup needs an action registered for this interface key and property key pair.
            // The action takes the XML element first and the node second, which is the reverse of
            // this method's own parameter order.
            loadPropertyActions[InterfaceInformation.IMethod][PropertyKeyInformation.IMethodProperties.Class](element, node);
            loadPropertyActions[InterfaceInformation.IMethod][PropertyKeyInformation.IMethodProperties.Prototype](element, node);
            loadPropertyActions[InterfaceInformation.IMethod][PropertyKeyInformation.IMethodProperties.AdditionalInfo](element, node);
            // LoadFunctionBusObjectProperties takes the node first and the element second. The
            // Name and Comment keys appear in the known attributes of exactly the overloads that
            // make this call. If the call is added to another overload, add those two keys to its
            // attribute list as well.
            LoadFunctionBusObjectProperties(node, element);
			
            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.IMethodProperties.Prototype,PropertyKeyInformation.IFBModelObjectProperties.Name,PropertyKeyInformation.IFBModelObjectProperties.Comment};
            // Attributes whose names are not in knownAttributes come back from the helper as
            // issues. AddRange appends them to the shared issues collection, so they sit next to
            // issues from every other node parsed earlier by this instance.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
            string[] knownElements = {PropertyKeyInformation.IMethodProperties.AdditionalInfo};
            // Attributes and child tags are checked against separate lists. A name must therefore
            // be listed the way the file stores it: AdditionalInfo passes here only as a child
            // tag, never as an attribute.
            issues.AddRange(element.YieldIssuesForUnknownTags(node, knownElements));
        }
        /// <summary>
        /// Fills a signal group definition. Ten property actions run, then the common object
        /// properties. The counts and the two layout flags are accepted as attributes, and Fields
        /// is the only child tag that raises no issue.
        /// </summary>
        public void Parse(ISignalGroupDefinition node, XElement element)
        {
            // The sequence from Fields through HasMotorolaByteOrder matches the one in the
            // IPDUDefinition and IClass overloads, which differ only in their leading keys. A
            // property added to one of these three types usually needs a matching line in the
            // other two.
            loadPropertyActions[InterfaceInformation.ISignalGroupDefinition][PropertyKeyInformation.ISignalGroupDefinitionProperties.PDUDefinition](element, node);
            loadPropertyActions[InterfaceInformation.ISignalGroupDefinition][PropertyKeyInformation.ISignalGroupDefinitionProperties.Fields](element, node);
            loadPropertyActions[InterfaceInformation.ISignalGroupDefinition][PropertyKeyInformation.ISignalGroupDefinitionProperties.Bytecount](element, node);
            loadPropertyActions[InterfaceInformation.ISignalGroupDefinition][PropertyKeyInformation.ISignalGroupDefinitionProperties.RawBytecount](element, node);
            loadPropertyActions[InterfaceInformation.ISignalGroupDefinition][PropertyKeyInformation.ISignalGroupDefinitionProperties.Bitcount](element, node);
            loadPropertyActions[InterfaceInformation.ISignalGroupDefinition][PropertyKeyInformation.ISignalGroupDefinitionProperties.RawBitcount](element, node);
            loadPropertyActions[InterfaceInformation.ISignalGroupDefinition][PropertyKeyInformation.ISignalGroupDefinitionProperties.Namespace](element, node);
            loadPropertyActions[InterfaceInformation.ISignalGroupDefinition][PropertyKeyInformation.ISignalGroupDefinitionProperties.TypeTag](element, node);
            loadPropertyActions[InterfaceInformation.ISignalGroupDefinition][PropertyKeyInformation.ISignalGroupDefinitionProperties.HasFixedBinaryLayout](element, node);
            loadPropertyActions[InterfaceInformation.ISignalGroupDefinition][PropertyKeyInformation.ISignalGroupDefinitionProperties.HasMotorolaByteOrder](element, node);
            LoadFunctionBusObjectProperties(node, element);
			
            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.ISignalGroupDefinitionProperties.Bytecount,PropertyKeyInformation.ISignalGroupDefinitionProperties.RawBytecount,
				PropertyKeyInformation.ISignalGroupDefinitionProperties.Bitcount,PropertyKeyInformation.ISignalGroupDefinitionProperties.RawBitcount,PropertyKeyInformation.ISignalGroupDefinitionProperties.HasFixedBinaryLayout,
			    PropertyKeyInformation.ISignalGroupDefinitionProperties.HasMotorolaByteOrder,PropertyKeyInformation.IFBModelObjectProperties.Name,
				PropertyKeyInformation.IFBModelObjectProperties.Comment};
            // All eight attribute names are checked in one pass. An attribute missing from this
            // list is reported as an issue even when one of the actions above has already read it.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
            string[] knownElements = {PropertyKeyInformation.ISignalGroupDefinitionProperties.Fields};
            // Fields is the only child tag allowed here. Any other child element under a signal
            // group definition produces an issue.
            issues.AddRange(element.YieldIssuesForUnknownTags(node, knownElements));

        }
	    /// <summary>
	    /// Fills a PDU definition. It has the same shape as the signal-group overload, with
	    /// SignalGroups taking the place of PDUDefinition as the first action. Its attribute list
	    /// is identical apart from the interface that owns the keys.
	    /// </summary>
	    public void Parse(IPDUDefinition node, XElement element)
        {
            // SignalGroups is loaded before Fields and the counts. Keep the same order when adding
            // properties, so this overload stays in line with the sequence described for signal
            // groups.
            loadPropertyActions[InterfaceInformation.IPDUDefinition][PropertyKeyInformation.IPDUDefinitionProperties.SignalGroups](element, node);
            loadPropertyActions[InterfaceInformation.IPDUDefinition][PropertyKeyInformation.IPDUDefinitionProperties.Fields](element, node);
            loadPropertyActions[InterfaceInformation.IPDUDefinition][PropertyKeyInformation.IPDUDefinitionProperties.Bytecount](element, node);
            loadPropertyActions[InterfaceInformation.IPDUDefinition][PropertyKeyInformation.IPDUDefinitionProperties.RawBytecount](element, node);
            loadPropertyActions[InterfaceInformation.IPDUDefinition][PropertyKeyInformation.IPDUDefinitionProperties.Bitcount](element, node);
            loadPropertyActions[InterfaceInformation.IPDUDefinition][PropertyKeyInformation.IPDUDefinitionProperties.RawBitcount](element, node);
            loadPropertyActions[InterfaceInformation.IPDUDefinition][PropertyKeyInformation.IPDUDefinitionProperties.Namespace](element, node);
            loadPropertyActions[InterfaceInformation.IPDUDefinition][PropertyKeyInformation.IPDUDefinitionProperties.TypeTag](element, node);
            loadPropertyActions[InterfaceInformation.IPDUDefinition][PropertyKeyInformation.IPDUDefinitionProperties.HasFixedBinaryLayout](element, node);
            loadPropertyActions[InterfaceInformation.IPDUDefinition][PropertyKeyInformation.IPDUDefinitionProperties.HasMotorolaByteOrder](element, node);
            LoadFunctionBusObjectProperties(node, element);
			
            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.IPDUDefinitionProperties.Bytecount,PropertyKeyInformation.IPDUDefinitionProperties.RawBytecount,
				PropertyKeyInformation.IPDUDefinitionProperties.Bitcount,PropertyKeyInformation.IPDUDefinitionProperties.RawBitcount,PropertyKeyInformation.IPDUDefinitionProperties.HasFixedBinaryLayout,
			    PropertyKeyInformation.IPDUDefinitionProperties.HasMotorolaByteOrder,PropertyKeyInformation.IFBModelObjectProperties.Name,
				PropertyKeyInformation.IFBModelObjectProperties.Comment};
            // The byte counts, bit counts, layout flags, Name and Comment are the accepted
            // attributes. Anything else on a PDU definition element becomes an issue.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
            // Both SignalGroups and Fields are accepted as child tags. This is the only difference
            // from the signal-group overload's tag list.
            string[] knownElements = {PropertyKeyInformation.IPDUDefinitionProperties.SignalGroups,
                PropertyKeyInformation.IPDUDefinitionProperties.Fields};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, knownElements));

        }
        /// <summary>
        /// Fills a member PDU. Class, Definition and AdditionalInfo are loaded, then the common
        /// object properties. Definition, Name and Comment are the accepted attributes, and
        /// AdditionalInfo is the single accepted child tag.
        /// </summary>
        public void Parse(IMemberPDU node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.IMemberPDU][PropertyKeyInformation.IMemberPDUProperties.Class](element, node);
            loadPropertyActions[InterfaceInformation.IMemberPDU][PropertyKeyInformation.IMemberPDUProperties.Definition](element, node);
            loadPropertyActions[InterfaceInformation.IMemberPDU][PropertyKeyInformation.IMemberPDUProperties.AdditionalInfo](element, node);
            LoadFunctionBusObjectProperties(node, element);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.IMemberPDUProperties.Definition,PropertyKeyInformation.IFBModelObjectProperties.Name,
				PropertyKeyInformation.IFBModelObjectProperties.Comment};
            // Only Definition is listed from the member-PDU keys. Any other attribute, apart from
            // Name and Comment, produces an issue.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
            string[] knownElements = {PropertyKeyInformation.IMemberPDUProperties.AdditionalInfo};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, knownElements));
        }
        /// <summary>
        /// Fills a class node, the largest of these overloads with thirteen property actions. Type
        /// is loaded first, then the four collections Methods, PDUs, Properties and Fields. The
        /// same count, namespace, type-tag and layout sequence used by signal groups and PDU
        /// definitions follows.
        /// </summary>
        public void Parse(IClass node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.Type](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.Methods](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.PDUs](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.Properties](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.Fields](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.Bytecount](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.RawBytecount](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.Bitcount](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.RawBitcount](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.Namespace](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.TypeTag](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.HasFixedBinaryLayout](element, node);
            loadPropertyActions[InterfaceInformation.IClass][PropertyKeyInformation.IClassProperties.HasMotorolaByteOrder](element, node);
            // The common object properties are loaded only after every class-specific action has
            // run.
            LoadFunctionBusObjectProperties(node, element);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.IClassProperties.Type,PropertyKeyInformation.IClassProperties.Bytecount,PropertyKeyInformation.IClassProperties.RawBytecount,
				PropertyKeyInformation.IClassProperties.Bitcount,PropertyKeyInformation.IClassProperties.RawBitcount,PropertyKeyInformation.IClassProperties.HasFixedBinaryLayout,
			    PropertyKeyInformation.IClassProperties.HasMotorolaByteOrder,PropertyKeyInformation.IFBModelObjectProperties.Name,
				PropertyKeyInformation.IFBModelObjectProperties.Comment};
            // Type joins the counts, the layout flags, Name and Comment as the accepted attributes
            // of a class element.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));

            // All four collection keys are accepted as child tags. A new collection property needs
            // both a load line above and an entry here, or every file that contains it will report
            // an issue.
            string[] knownElements = {PropertyKeyInformation.IClassProperties.Methods,
                PropertyKeyInformation.IClassProperties.PDUs,
                PropertyKeyInformation.IClassProperties.Properties,
                PropertyKeyInformation.IClassProperties.Fields};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, knownElements));
        }
        #region encoding
        /// <summary>
        /// Fills one textual encoding entry from attributes only. This overload does not call
        /// LoadFunctionBusObjectProperties and does not check tags, so unexpected child elements
        /// under it raise no issue. LowerBoundType and UpperBoundType are accepted as attributes
        /// even though no action of their own runs for them here.
        /// </summary>
        public void Parse(ITextualEncoding node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.ITextualEncoding][PropertyKeyInformation.ITextualEncodingProperties.TextualValue](element, node);
            loadPropertyActions[InterfaceInformation.ITextualEncoding][PropertyKeyInformation.ITextualEncodingProperties.DisplayValue](element, node);
            loadPropertyActions[InterfaceInformation.ITextualEncoding][PropertyKeyInformation.ITextualEncodingProperties.LowerBound](element, node);
            loadPropertyActions[InterfaceInformation.ITextualEncoding][PropertyKeyInformation.ITextualEncodingProperties.UpperBound](element, node);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.ITextualEncodingProperties.TextualValue,PropertyKeyInformation.ITextualEncodingProperties.DisplayValue,
				PropertyKeyInformation.ITextualEncodingProperties.LowerBound,PropertyKeyInformation.ITextualEncodingProperties.LowerBoundType,PropertyKeyInformation.ITextualEncodingProperties.UpperBound,
			    PropertyKeyInformation.ITextualEncodingProperties.UpperBoundType};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
        }
        /// <summary>
        /// Fills a container of textual encodings. Namespace and the Encodings collection are
        /// loaded, then the common object properties. Name and Comment are the only attributes that
        /// raise no issue.
        /// </summary>
        public void Parse(ITextualEncodings node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.ITextualEncodings][PropertyKeyInformation.ITextualEncodingsProperties.Namespace](element, node);
            loadPropertyActions[InterfaceInformation.ITextualEncodings][PropertyKeyInformation.ITextualEncodingsProperties.Encodings](element, node);
            LoadFunctionBusObjectProperties(node, element);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.IFBModelObjectProperties.Name,PropertyKeyInformation.IFBModelObjectProperties.Comment};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
            // The accepted tag is the literal string TextualEncoding rather than a
            // PropertyKeyInformation key. Renaming that key does not change what is accepted here.
            string[] knownElements = {"TextualEncoding"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, knownElements));
        }
        /// <summary>
        /// Fills one linear encoding from its Factor, Offset, Unit and bound attributes. As with
        /// textual encodings, no common object properties are loaded and child tags are not
        /// checked.
        /// </summary>
        public void Parse(ILinearEncoding node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.ILinearEncoding][PropertyKeyInformation.ILinearEncodingProperties.Factor](element, node);
            loadPropertyActions[InterfaceInformation.ILinearEncoding][PropertyKeyInformation.ILinearEncodingProperties.Offset](element, node);
            loadPropertyActions[InterfaceInformation.ILinearEncoding][PropertyKeyInformation.ILinearEncodingProperties.Unit](element, node);
            loadPropertyActions[InterfaceInformation.ILinearEncoding][PropertyKeyInformation.ILinearEncodingProperties.LowerBound](element, node);
            loadPropertyActions[InterfaceInformation.ILinearEncoding][PropertyKeyInformation.ILinearEncodingProperties.UpperBound](element, node);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.ILinearEncodingProperties.Factor,PropertyKeyInformation.ILinearEncodingProperties.Offset,
				PropertyKeyInformation.ILinearEncodingProperties.Unit,PropertyKeyInformation.ILinearEncodingProperties.LowerBound,PropertyKeyInformation.ILinearEncodingProperties.LowerBoundType,
			    PropertyKeyInformation.ILinearEncodingProperties.UpperBound,PropertyKeyInformation.ILinearEncodingProperties.UpperBoundType};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
        }
        /// <summary>
        /// Fills a container of linear encodings. It works like the textual container: Namespace
        /// and Encodings are loaded, then the common object properties, and Name and Comment are
        /// the accepted attributes.
        /// </summary>
        public void Parse(ILinearEncodings node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.ILinearEncodings][PropertyKeyInformation.ILinearEncodingsProperties.Namespace](element, node);
            loadPropertyActions[InterfaceInformation.ILinearEncodings][PropertyKeyInformation.ILinearEncodingsProperties.Encodings](element, node);
            LoadFunctionBusObjectProperties(node, element);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.IFBModelObjectProperties.Name,PropertyKeyInformation.IFBModelObjectProperties.Comment};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
            // Only child tags literally named LinearEncoding are accepted. This is a fixed string,
            // independent of the property key constants.
            string[] knownElements = {"LinearEncoding"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, knownElements));
        }
        /// <summary>
        /// Fills the node that groups the two encoding containers. Linear encodings are loaded
        /// before textual ones. Only attributes are checked, and no common object properties are
        /// read.
        /// </summary>
        public void Parse(IEncodings node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.IEncodings][PropertyKeyInformation.IEncodingsProperties.LinearEncodings](element, node);
            loadPropertyActions[InterfaceInformation.IEncodings][PropertyKeyInformation.IEncodingsProperties.TextualEncodings](element, node);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.IEncodingsProperties.LinearEncodings,PropertyKeyInformation.IEncodingsProperties.TextualEncodings};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
        }
        /// <summary>
        /// Fills a bit-field element from four attributes: TextualValue, DisplayValue, Value and
        /// Mask. No common properties are loaded and child tags are not checked.
        /// </summary>
        public void Parse(IBitFieldElement node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.IBitFieldElement][PropertyKeyInformation.IBitFieldElementProperties.TextualValue](element, node);
            loadPropertyActions[InterfaceInformation.IBitFieldElement][PropertyKeyInformation.IBitFieldElementProperties.DisplayValue](element, node);
            loadPropertyActions[InterfaceInformation.IBitFieldElement][PropertyKeyInformation.IBitFieldElementProperties.Value](element, node);
            loadPropertyActions[InterfaceInformation.IBitFieldElement][PropertyKeyInformation.IBitFieldElementProperties.Mask](element, node);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.IBitFieldElementProperties.TextualValue,PropertyKeyInformation.IBitFieldElementProperties.DisplayValue,
				PropertyKeyInformation.IBitFieldElementProperties.Value,PropertyKeyInformation.IBitFieldElementProperties.Mask};
            // An attribute outside these four names becomes an issue, so every new bit-field
            // property needs an entry here as well as its load line.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
        }
        #endregion encoding
        #region datatype
        /// <summary>
        /// Fills the numeric properties of a data type. MinValue, MaxValue and IsBoolean are loaded
        /// first, then the raw-to-physical and implementation-to-physical encodings, then the
        /// bit-field elements.
        /// </summary>
        public void Parse(INumericProperties node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.INumericProperties][PropertyKeyInformation.INumericPropertiesProperties.MinValue](element, node);
            loadPropertyActions[InterfaceInformation.INumericProperties][PropertyKeyInformation.INumericPropertiesProperties.MaxValue](element, node);
            loadPropertyActions[InterfaceInformation.INumericProperties][PropertyKeyInformation.INumericPropertiesProperties.IsBoolean](element, node);
            loadPropertyActions[InterfaceInformation.INumericProperties][PropertyKeyInformation.INumericPropertiesProperties.RawToPhysEncodings](element, node);
            loadPropertyActions[InterfaceInformation.INumericProperties][PropertyKeyInformation.INumericPropertiesProperties.ImplToPhysEncodings](element, node);
            loadPropertyActions[InterfaceInformation.INumericProperties][PropertyKeyInformation.INumericPropertiesProperties.BitFieldElements](element, node);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.INumericPropertiesProperties.MinValue,PropertyKeyInformation.INumericPropertiesProperties.MinValueType,
				PropertyKeyInformation.INumericPropertiesProperties.MaxValue,PropertyKeyInformation.INumericPropertiesProperties.MaxValueType,PropertyKeyInformation.INumericPropertiesProperties.IsBoolean};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
            // The two encoding collections and the bit-field elements are the three accepted child
            // tags.
            string[] knownElements = {PropertyKeyInformation.INumericPropertiesProperties.RawToPhysEncodings,PropertyKeyInformation.INumericPropertiesProperties.ImplToPhysEncodings,
                PropertyKeyInformation.INumericPropertiesProperties.BitFieldElements};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, knownElements));
        }
        /// <summary>
        /// Fills a semantic data type. DataType, the nested numeric properties, PhysValueDataType
        /// and RawValueDataType are loaded. No common object properties are read for this node.
        /// </summary>
        public void Parse(ISemanticDataType node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.ISemanticDataType][PropertyKeyInformation.ISemanticDataTypeProperties.DataType](element, node);
            loadPropertyActions[InterfaceInformation.ISemanticDataType][PropertyKeyInformation.ISemanticDataTypeProperties.NumericProperties](element, node);
            loadPropertyActions[InterfaceInformation.ISemanticDataType][PropertyKeyInformation.ISemanticDataTypeProperties.PhysValueDataType](element, node);
            loadPropertyActions[InterfaceInformation.ISemanticDataType][PropertyKeyInformation.ISemanticDataTypeProperties.RawValueDataType](element, node);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.ISemanticDataTypeProperties.DataType,PropertyKeyInformation.ISemanticDataTypeProperties.RawValueDataType};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
            // NumericProperties is the single accepted child tag.
            string[] knownElements = {PropertyKeyInformation.ISemanticDataTypeProperties.NumericProperties};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, knownElements));
        }
        #endregion datatype
        #region pdu fep
        /// <summary>
        /// Fills a PDU FEP with thirteen property actions, then the common object properties.
        /// SignalTxValueRepresentation, State, Provider, IsInTool, IsActive, Name and Comment are
        /// accepted as attributes. DataType, InitialValues and AdditionalInfo are accepted as child
        /// tags.
        /// </summary>
        public void Parse(IPDUFEP node, XElement element)
        {
            loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.DataType](element, node);
            loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.SignalTxValueRepresentation](element, node);
            loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.InitialValues](element, node);
            loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.CommunicationObject](element, node);
            // FEPIndex and Participants are loaded between the communication object and the source
            // flag. Keep this relative order when adding keys, so the sequence stays easy to
            // compare with the key list.
            loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.FEPIndex](element, node);
            loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.Participants](element, node);
            loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.IsSourceFEP](element, node);
            loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.State](element, node);
            loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.AdditionalInfo](element, node);			
			loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.Provider](element, node);
			loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.IsInTool](element, node);
			loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.IsActive](element, node);
            // ParentFEP is the last FEP-specific action, and it runs before the common object
            // properties are loaded.
            loadPropertyActions[InterfaceInformation.IPDUFEP][PropertyKeyInformation.IPDUFEPProperties.ParentFEP](element, node);
            LoadFunctionBusObjectProperties(node, element);

            //unknown properties
			string[] knownAttributes = {PropertyKeyInformation.IPDUFEPProperties.SignalTxValueRepresentation,PropertyKeyInformation.IPDUFEPProperties.State,
				PropertyKeyInformation.IPDUFEPProperties.Provider,PropertyKeyInformation.IPDUFEPProperties.IsInTool,PropertyKeyInformation.IPDUFEPProperties.IsActive,
			    PropertyKeyInformation.IFBModelObjectProperties.Name,PropertyKeyInformation.IFBModelObjectProperties.Comment};
            // Seven attribute names are accepted. CommunicationObject, FEPIndex, Participants,
            // IsSourceFEP and ParentFEP are not among them.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, knownAttributes));
            // The three accepted child tags are DataType, InitialValues and AdditionalInfo. Any
            // other child element of a PDU FEP becomes an issue.
            string[] knownElements = {PropertyKeyInformation.IPDUFEPProperties.DataType,PropertyKeyInformation.IPDUFEPProperties.InitialValues,
                PropertyKeyInformation.IPDUFEPProperties.AdditionalInfo};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, knownElements));
        }
        #endregion pdu fep
    }
}
