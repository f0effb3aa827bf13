/*
 * Fills model objects that already exist (data types, fields, properties, parameters and function
 * prototypes) from the XML element that describes each one. Each Parse overload looks up loader
 * delegates in loadPropertyActions, first by the node's interface name and then by property name,
 * and calls them with the element and the node. All overloads but the discriminator-range one then
 * call LoadFunctionBusObjectProperties. Each then checks the element's attributes, and for
 * composite kinds its child tags, against fixed name lists, and adds whatever issues those checks
 * yield to the parser-wide issues collection. C# overload resolution picks which Parse runs from
 * the static type of the node the caller passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    #region LoadLibraryParser
    /// <summary>Parses library model objects from XML elements.</summary>
    internal sealed partial class LoadLibraryParser : LoadLibraryParserBase
    {
        #region Parse
        /// <summary>
        /// Loads the four settings every data type shares: Namespace, TypeTag, HasFixedBinaryLayout
        /// and HasMotorolaByteOrder. The outer key "IVoidDataType" selects this kind's own loader
        /// table, so the same property name can map to a different loader under another interface
        /// key.
        /// </summary>
        public void Parse(IVoidDataType node, XElement element)
        {
            loadPropertyActions["IVoidDataType"]["Namespace"](element, node);
            loadPropertyActions["IVoidDataType"]["TypeTag"](element, node);
            loadPropertyActions["IVoidDataType"]["HasFixedBinaryLayout"](element, node);
            loadPropertyActions["IVoidDataType"]["HasMotorolaByteOrder"](element, node);
            // Runs after the kind-specific loaders, so in every overload the shared object
            // properties are read last; Name and Comment sit in each attribute list that
            // accompanies this call.
            LoadFunctionBusObjectProperties(node, element);
            string[] expectedAttributes = { "HasFixedBinaryLayout", "HasMotorolaByteOrder", "Name", "Comment" };
            // The attribute check comes after all loading, and its results are appended rather
            // than replacing earlier entries, so problems from every element parsed so far stay
            // together in issues.
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
        }

        /// <summary>
        /// Same shape as the void overload with IsSigned and BitCount read first; both of these
        /// also appear in the allowed attribute list.
        /// </summary>
        public void Parse(IIntegerDataType node, XElement element)
        {
            loadPropertyActions["IIntegerDataType"]["IsSigned"](element, node);
            loadPropertyActions["IIntegerDataType"]["BitCount"](element, node);
            loadPropertyActions["IIntegerDataType"]["Namespace"](element, node);
            loadPropertyActions["IIntegerDataType"]["TypeTag"](element, node);
            loadPropertyActions["IIntegerDataType"]["HasFixedBinaryLayout"](element, node);
            loadPropertyActions["IIntegerDataType"]["HasMotorolaByteOrder"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] expectedAttributes = { "IsSigned", "BitCount", "HasFixedBinaryLayout", "HasMotorolaByteOrder", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
        }

        /// <summary>
        /// Like the integer overload but without IsSigned. That name is absent from this list, so
        /// an IsSigned attribute on a float element goes into the unknown-attribute check rather
        /// than being accepted.
        /// </summary>
        public void Parse(IFloatDataType node, XElement element)
        {
            loadPropertyActions["IFloatDataType"]["BitCount"](element, node);
            loadPropertyActions["IFloatDataType"]["Namespace"](element, node);
            loadPropertyActions["IFloatDataType"]["TypeTag"](element, node);
            loadPropertyActions["IFloatDataType"]["HasFixedBinaryLayout"](element, node);
            loadPropertyActions["IFloatDataType"]["HasMotorolaByteOrder"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] expectedAttributes = { "BitCount", "HasFixedBinaryLayout", "HasMotorolaByteOrder", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
        }

        /// <summary>
        /// Encoding and MaxLength are read ahead of BitCount and the shared type settings. All
        /// three are accepted as attributes of the string element.
        /// </summary>
        public void Parse(IStringDataType node, XElement element)
        {
            loadPropertyActions["IStringDataType"]["Encoding"](element, node);
            loadPropertyActions["IStringDataType"]["MaxLength"](element, node);
            loadPropertyActions["IStringDataType"]["BitCount"](element, node);
            loadPropertyActions["IStringDataType"]["Namespace"](element, node);
            loadPropertyActions["IStringDataType"]["TypeTag"](element, node);
            loadPropertyActions["IStringDataType"]["HasFixedBinaryLayout"](element, node);
            loadPropertyActions["IStringDataType"]["HasMotorolaByteOrder"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] expectedAttributes = { "Encoding", "MaxLength", "BitCount", "HasFixedBinaryLayout", "HasMotorolaByteOrder", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
        }

        /// <summary>
        /// BaseType is listed in expectedElements and not in expectedAttributes, so an array's
        /// element type is expected as a child tag. The length limits are expected as attributes.
        /// </summary>
        public void Parse(IArrayDataType node, XElement element)
        {
            loadPropertyActions["IArrayDataType"]["BaseType"](element, node);
            loadPropertyActions["IArrayDataType"]["MaxLength"](element, node);
            loadPropertyActions["IArrayDataType"]["MinLength"](element, node);
            loadPropertyActions["IArrayDataType"]["HasFixedLength"](element, node);
            loadPropertyActions["IArrayDataType"]["Namespace"](element, node);
            loadPropertyActions["IArrayDataType"]["TypeTag"](element, node);
            loadPropertyActions["IArrayDataType"]["HasFixedBinaryLayout"](element, node);
            loadPropertyActions["IArrayDataType"]["HasMotorolaByteOrder"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] expectedAttributes = { "MaxLength", "MinLength", "HasFixedBinaryLayout", "HasMotorolaByteOrder", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
            // Second, separate pass over child tags; its issues join the attribute issues in the
            // same list, so one array element can contribute entries from both checks.
            string[] expectedElements = { "BaseType" };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, expectedElements));
        }

        /// <summary>
        /// A map's key and value types are expected as the two child tags KeyType and ValueType.
        /// InitialCapacity and MaximumCapacity are expected as attributes. Both types are loaded
        /// before the capacities.
        /// </summary>
        public void Parse(IMapDataType node, XElement element)
        {
            loadPropertyActions["IMapDataType"]["KeyType"](element, node);
            loadPropertyActions["IMapDataType"]["ValueType"](element, node);
            loadPropertyActions["IMapDataType"]["InitialCapacity"](element, node);
            loadPropertyActions["IMapDataType"]["MaximumCapacity"](element, node);
            loadPropertyActions["IMapDataType"]["Namespace"](element, node);
            loadPropertyActions["IMapDataType"]["TypeTag"](element, node);
            loadPropertyActions["IMapDataType"]["HasFixedBinaryLayout"](element, node);
            loadPropertyActions["IMapDataType"]["HasMotorolaByteOrder"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] expectedAttributes = { "InitialCapacity", "MaximumCapacity", "HasFixedBinaryLayout", "HasMotorolaByteOrder", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
            // Only KeyType and ValueType are allowed as children; any other child tag is left to
            // YieldIssuesForUnknownTags to report.
            string[] expectedElements = { "KeyType", "ValueType" };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, expectedElements));
        }

        /// <summary>
        /// The only overload here that skips LoadFunctionBusObjectProperties, and its list omits
        /// Name and Comment. A range element carrying a Name attribute is therefore passed to the
        /// unknown-attribute check, and no child-tag check runs at all.
        /// </summary>
        public void Parse(IDiscriminatorValueRange node, XElement element)
        {
            loadPropertyActions["IDiscriminatorValueRange"]["LowerBound"](element, node);
            loadPropertyActions["IDiscriminatorValueRange"]["UpperBound"](element, node);
            string[] expectedAttributes = { "LowerBound", "UpperBound" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
        }

        /// <summary>
        /// The field's DataType, DiscriminatorValueRanges and AdditionalInfo are expected as child
        /// tags, while Discriminator is expected as an attribute. Eight loaders run in the order
        /// listed, with Parent loaded before both discriminator loaders.
        /// </summary>
        public void Parse(IDataTypeField node, XElement element)
        {
            loadPropertyActions["IDataTypeField"]["DataType"](element, node);
            loadPropertyActions["IDataTypeField"]["IsProperty"](element, node);
            loadPropertyActions["IDataTypeField"]["RelativeBitOffset"](element, node);
            loadPropertyActions["IDataTypeField"]["IsOptional"](element, node);
            loadPropertyActions["IDataTypeField"]["Parent"](element, node);
            loadPropertyActions["IDataTypeField"]["Discriminator"](element, node);
            loadPropertyActions["IDataTypeField"]["DiscriminatorValueRanges"](element, node);
            loadPropertyActions["IDataTypeField"]["AdditionalInfo"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            // RelativeBitOffset and IsOptional are plain attributes next to IsProperty, so a field
            // element such as one with IsOptional and RelativeBitOffset set passes this check
            // without issues.
            string[] expectedAttributes = { "IsProperty", "RelativeBitOffset", "IsOptional", "Discriminator", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
            string[] expectedElements = { "DataType", "DiscriminatorValueRanges", "AdditionalInfo" };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, expectedElements));
        }

        /// <summary>
        /// Getter and setter prototypes are expected as attributes here, not as nested elements.
        /// DataType is the only accepted child tag. Parent is loaded last of the kind-specific
        /// properties.
        /// </summary>
        public void Parse(IDataTypeProperty node, XElement element)
        {
            loadPropertyActions["IDataTypeProperty"]["DataType"](element, node);
            loadPropertyActions["IDataTypeProperty"]["HasGetter"](element, node);
            loadPropertyActions["IDataTypeProperty"]["HasSetter"](element, node);
            loadPropertyActions["IDataTypeProperty"]["HasNotification"](element, node);
            loadPropertyActions["IDataTypeProperty"]["GetterPrototype"](element, node);
            loadPropertyActions["IDataTypeProperty"]["SetterPrototype"](element, node);
            loadPropertyActions["IDataTypeProperty"]["Parent"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            // Seven attribute names are accepted: the three Has flags, the two prototypes, and
            // Name and Comment.
            string[] expectedAttributes = { "HasGetter", "HasSetter", "HasNotification", "GetterPrototype", "SetterPrototype", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
            string[] expectedElements = { "DataType" };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, expectedElements));
        }

        /// <summary>
        /// Fields is loaded first, then the four count values in both plain and Raw forms. The
        /// loaders are reached through the "IUnionDataType" key even though the property names
        /// match the struct overload.
        /// </summary>
        public void Parse(IUnionDataType node, XElement element)
        {
            loadPropertyActions["IUnionDataType"]["Fields"](element, node);
            loadPropertyActions["IUnionDataType"]["Bytecount"](element, node);
            loadPropertyActions["IUnionDataType"]["RawBytecount"](element, node);
            loadPropertyActions["IUnionDataType"]["Bitcount"](element, node);
            loadPropertyActions["IUnionDataType"]["RawBitcount"](element, node);
            loadPropertyActions["IUnionDataType"]["Namespace"](element, node);
            loadPropertyActions["IUnionDataType"]["TypeTag"](element, node);
            loadPropertyActions["IUnionDataType"]["HasFixedBinaryLayout"](element, node);
            loadPropertyActions["IUnionDataType"]["HasMotorolaByteOrder"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            // Both Bytecount and RawBytecount, and both Bitcount and RawBitcount, are accepted, so
            // any of the four may appear on the element.
            string[] expectedAttributes = { "Bytecount", "RawBytecount", "Bitcount", "RawBitcount", "HasFixedBinaryLayout", "HasMotorolaByteOrder", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
            string[] expectedElements = { "Fields" };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, expectedElements));
        }

        /// <summary>
        /// Same sequence and the same name lists as the union overload; only the outer key
        /// "IStructDataType" differs, so a change to one list must be mirrored by hand in the
        /// other.
        /// </summary>
        public void Parse(IStructDataType node, XElement element)
        {
            loadPropertyActions["IStructDataType"]["Fields"](element, node);
            loadPropertyActions["IStructDataType"]["Bytecount"](element, node);
            loadPropertyActions["IStructDataType"]["RawBytecount"](element, node);
            loadPropertyActions["IStructDataType"]["Bitcount"](element, node);
            loadPropertyActions["IStructDataType"]["RawBitcount"](element, node);
            loadPropertyActions["IStructDataType"]["Namespace"](element, node);
            loadPropertyActions["IStructDataType"]["TypeTag"](element, node);
            loadPropertyActions["IStructDataType"]["HasFixedBinaryLayout"](element, node);
            loadPropertyActions["IStructDataType"]["HasMotorolaByteOrder"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] expectedAttributes = { "Bytecount", "RawBytecount", "Bitcount", "RawBitcount", "HasFixedBinaryLayout", "HasMotorolaByteOrder", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
            string[] expectedElements = { "Fields" };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, expectedElements));
        }

        /// <summary>
        /// A parameter loads none of the shared type settings, and its list omits
        /// HasFixedBinaryLayout and HasMotorolaByteOrder. Those attributes on a parameter element
        /// are therefore passed to the unknown-attribute check. Its type is expected as the
        /// DataType child tag.
        /// </summary>
        public void Parse(IParameter node, XElement element)
        {
            loadPropertyActions["IParameter"]["DataType"](element, node);
            loadPropertyActions["IParameter"]["IsOptional"](element, node);
            loadPropertyActions["IParameter"]["Direction"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] expectedAttributes = { "IsOptional", "Direction", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
            string[] expectedElements = { "DataType" };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, expectedElements));
        }

        /// <summary>
        /// A prototype loads the same four shared settings as the data types, in addition to its
        /// own Result, Parameters and IsOneWay.
        /// </summary>
        public void Parse(IFunctionPrototype node, XElement element)
        {
            loadPropertyActions["IFunctionPrototype"]["Result"](element, node);
            loadPropertyActions["IFunctionPrototype"]["Parameters"](element, node);
            loadPropertyActions["IFunctionPrototype"]["IsOneWay"](element, node);
            loadPropertyActions["IFunctionPrototype"]["Namespace"](element, node);
            loadPropertyActions["IFunctionPrototype"]["TypeTag"](element, node);
            loadPropertyActions["IFunctionPrototype"]["HasFixedBinaryLayout"](element, node);
            loadPropertyActions["IFunctionPrototype"]["HasMotorolaByteOrder"](element, node);
            LoadFunctionBusObjectProperties(node, element);
            string[] expectedAttributes = { "IsOneWay", "HasFixedBinaryLayout", "HasMotorolaByteOrder", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, expectedAttributes));
            // Result and Parameters are the only accepted child tags. IsOneWay is accepted as an
            // attribute, so a one-way prototype is marked by that attribute rather than by leaving
            // out the Result tag.
            string[] expectedElements = { "Result", "Parameters" };
            issues.AddRange(element.YieldIssuesForUnknownTags(node, expectedElements));
        }
        #endregion
    } // LoadLibraryParser
    #endregion
} // namespace ZenraRo.FunctionBus.Persistency.Internal
