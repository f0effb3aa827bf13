/*
 * Writes one library part as nested XML through a caller-supplied XmlWriter. The constructor takes
 * the part, a list of additional-persistency providers and a shared issue list, and calls
 * InitializeForSave on each provider. The Visit overloads then walk down from the library through
 * namespaces, communication objects, data types, timings and bindings. Each overload writes its
 * own attributes, calls the overload for its base interface, and then writes its child elements.
 * Cross references are stored as path or name strings. A reference whose target has neither is
 * left out and reported as a warning in the issue list. Additional-info objects are written by the
 * first provider that declares a matching type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// Visitor for creating XML output from a fb library.
    /// </summary>
    internal sealed class StoreLibraryVisitor
    {
        /// <summary>
        /// The part being saved. It filters additional info and provider info by owner, and it
        /// supplies the library's Version attribute. It is set once by the constructor and read by
        /// many overloads.
        /// </summary>
        private ILibraryPart part;
        /// <summary>
        /// Reads part.Version on every access. Visit(IFunctionBusLibrary) writes it as the
        /// library's Version attribute, so that attribute reflects the part's version, not any
        /// value held on the library node.
        /// </summary>
        private uint PartVersion { get { return part.Version; } }

        /// <summary>
        /// Providers are tried in list order when an additional-info or provider-info object is
        /// written. The first provider whose Types match the object's runtime type writes it, so
        /// list order decides which provider wins when more than one could.
        /// </summary>
        private List<IAdditionalPersistencyProvider> providers;
        /// <summary>
        /// The caller owns this list, and the visitor only appends to it. It receives a warning for
        /// each cross reference that cannot be stored, plus every non-null issue list returned by a
        /// provider. The caller reads the whole set after the walk.
        /// </summary>
        private List<IValidationIssue> issues;

        /// <summary>
        /// Because this constructor is private, code outside the class can only create an instance
        /// through the three-argument constructor. That constructor sets the fields every Visit
        /// overload reads.
        /// </summary>
        private StoreLibraryVisitor()
        {
        }

        /// <summary>
        /// Always returns DefinitionProvider.None and reads no instance state.
        /// </summary>
        private DefinitionProvider ProviderType { get { return DefinitionProvider.None; } }

        /// <summary>
        /// One instance serves one save of one part. The part, providers and issues arguments are
        /// stored as given, not copied, so changes the caller makes to these lists during the walk
        /// are seen by the visitor.
        /// </summary>
        public StoreLibraryVisitor(ILibraryPart part, List<IAdditionalPersistencyProvider> providers, List<IValidationIssue> issues)
        {
            this.part = part;
            this.providers = providers;
            this.issues = issues;
            // Every provider is prepared for this part here, before any Visit call can hand it an
            // object through StoreAdditionalInfoToFile. Building a new visitor therefore re-runs
            // this preparation.
            foreach (var provider in providers) { provider.InitializeForSave(part); }
        }

        /// <summary>
        /// Opens no element of its own. Name and Comment are added to whatever element the caller
        /// has just started. Every derived overload calls this after its own attributes and before
        /// it writes any child element, because XmlWriter rejects attributes once element content
        /// has begun.
        /// </summary>
        public void Visit(IFunctionBusObject node, XmlWriter xmlWriter)
        {
            var name = node.Name;
            // Only null and the empty string are skipped. A whitespace-only Name such as " " is
            // still written. Cross references elsewhere use string.IsNullOrWhiteSpace and would
            // treat " " as missing.
            if (name != null && name != "")
            {
                xmlWriter.WriteAttributeString("Name", name.ToInvariantString());
            } 

            var comment = node.Comment;
            if (comment != null && comment != "")
            {
                xmlWriter.WriteAttributeString("Comment", comment.ToInvariantString());
            }
        }

        /// <summary>
        /// Shared attribute writer for all data types. It opens no element. Both flags are always
        /// written, whatever their value, and Name and Comment follow through the
        /// IFunctionBusObject overload.
        /// </summary>
        public void Visit(IDataType node, XmlWriter xmlWriter)
        {
            var hasFixedBinaryLayout = node.HasFixedBinaryLayout;
            xmlWriter.WriteAttributeString("HasFixedBinaryLayout", hasFixedBinaryLayout.ToInvariantString());

            var hasMotorolaByteOrder = node.HasMotorolaByteOrder;
            xmlWriter.WriteAttributeString("HasMotorolaByteOrder", hasMotorolaByteOrder.ToInvariantString());

            Visit((IFunctionBusObject)node, xmlWriter);
        }

        /// <summary>
        /// Produces an empty VoidDataType element that carries only the attributes common to every
        /// data type.
        /// </summary>
        public void Visit(IVoidDataType node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("VoidDataType");
            Visit((IDataType)node, xmlWriter);
            
            xmlWriter.WriteEndElement();
        }

        public void Visit(ISimpleDataType node, XmlWriter xmlWriter)
        {
            var bitCount = node.BitCount;
            xmlWriter.WriteAttributeString("BitCount", bitCount.ToInvariantString());

            Visit((IDataType)node, xmlWriter);
        }

        /// <summary>
        /// The attribute order follows the call chain. For an unsigned 32-bit integer named
        /// "Counter", the start tag gets IsSigned, then BitCount from the ISimpleDataType overload,
        /// then HasFixedBinaryLayout and HasMotorolaByteOrder from IDataType, and last Name from
        /// IFunctionBusObject. No child elements follow.
        /// </summary>
        public void Visit(IIntegerDataType node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("IntegerDataType");
            
            
            var isSigned = node.IsSigned;
            xmlWriter.WriteAttributeString("IsSigned", isSigned.ToInvariantString());
            Visit((ISimpleDataType)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Like the integer case but without IsSigned. BitCount and the common data-type attributes
        /// are the only content.
        /// </summary>
        public void Visit(IFloatDataType node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("FloatDataType");
            
            Visit((ISimpleDataType)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Encoding comes before MaxLength, then BitCount and the common attributes from the
        /// simple-type chain. MaxLength is always written, even when its value is zero.
        /// </summary>
        public void Visit(IStringDataType node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("StringDataType");
            
            var encoding = node.Encoding;
            // StringEncoding.None is never written. The attribute appears only for other
            // encodings, so a string type without an Encoding attribute was saved with None.
            if (encoding != StringEncoding.None)
            {
                xmlWriter.WriteAttributeString("Encoding", encoding.ToInvariantString());
            } 

            var maxLength = node.MaxLength;
            xmlWriter.WriteAttributeString("MaxLength", maxLength.ToInvariantString());

            Visit((ISimpleDataType)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Both length bounds are always written. The element type is nested in a BaseType child
        /// element, which is only present when BaseType is non-null.
        /// </summary>
        public void Visit(IArrayDataType node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("ArrayDataType");
            
            var maxLength = node.MaxLength;
            xmlWriter.WriteAttributeString("MaxLength", maxLength.ToInvariantString());

            var minLength = node.MinLength;
            xmlWriter.WriteAttributeString("MinLength", minLength.ToInvariantString());

            // This call must come before BaseType is started. The IDataType chain writes
            // attributes, and XmlWriter throws if an attribute is written after a child element
            // has been opened.
            Visit((IDataType)node, xmlWriter);

            var baseType = node.BaseType;
            if (baseType != null)
            {
                xmlWriter.WriteStartElement("BaseType");
                // C# picks the Visit overload from the declared type of the BaseType property at
                // compile time, not from the runtime type of the object. The nested content is
                // therefore whatever that overload writes.
                Visit(baseType, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// InitialCapacity and MaximumCapacity are always written. KeyType and ValueType are
        /// optional child elements, each written only when non-null, with KeyType first.
        /// </summary>
        public void Visit(IMapDataType node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("MapDataType");
            
            var initialCapacity = node.InitialCapacity;
            xmlWriter.WriteAttributeString("InitialCapacity", initialCapacity.ToInvariantString());

            var maximumCapacity = node.MaximumCapacity;
            xmlWriter.WriteAttributeString("MaximumCapacity", maximumCapacity.ToInvariantString());

            Visit((IDataType)node, xmlWriter);

            // A missing key type simply leaves out the KeyType element and raises no issue, unlike
            // a blank cross reference elsewhere.
            var keyType = node.KeyType;
            if (keyType != null)
            {
                xmlWriter.WriteStartElement("KeyType");
                Visit(keyType, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var valueType = node.ValueType;
            if (valueType != null)
            {
                xmlWriter.WriteStartElement("ValueType");
                Visit(valueType, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Both bounds are always written. The element carries no Name or Comment because no
        /// IFunctionBusObject call is made.
        /// </summary>
        public void Visit(IDiscriminatorValueRange node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("DiscriminatorValueRange");
            
            var lowerBound = node.LowerBound;
            xmlWriter.WriteAttributeString("LowerBound", lowerBound.ToInvariantString());

            var upperBound = node.UpperBound;
            xmlWriter.WriteAttributeString("UpperBound", upperBound.ToInvariantString());

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// RelativeBitOffset and IsOptional are always written. Discriminator, Name and Comment
        /// follow as attributes. DataType, DiscriminatorValueRanges and AdditionalInfo then come as
        /// child elements, in that order.
        /// </summary>
        public void Visit(IDataTypeField node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("DataTypeField");
            var isProperty = node.IsProperty;

            var relativeBitOffset = node.RelativeBitOffset;
            xmlWriter.WriteAttributeString("RelativeBitOffset", relativeBitOffset.ToInvariantString());

            var isOptional = node.IsOptional;
            xmlWriter.WriteAttributeString("IsOptional", isOptional.ToInvariantString());

            // The discriminator is stored by its Name, not by a Path like most references in this
            // class. A reader can only resolve it by name within the surrounding scope.
            var discriminator = node.Discriminator;
            if (discriminator != null)
            {
                // A null, empty or whitespace-only Name means the link cannot be written. The
                // attribute is left out, and the loss is recorded instead of stopping the save.
                if (!string.IsNullOrWhiteSpace(discriminator.Name))
                {
                    xmlWriter.WriteAttributeString("Discriminator", discriminator.Name);
                }
                else
                {
                    // The warning lists both the unnamed target and this field as affected
                    // elements. Its description starts with node.ObjectName(), so the entry says
                    // which field lost its link.
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.None,
                        Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a name." +
                            " Information is irrevocably lost.",
                        AffectedElements = new List<IFBModelObject>
                            { discriminator, node } 
                    }
                        );
                }
            }

            // Name and Comment must be written before the DataType child element opens, because no
            // attribute can follow element content.
            Visit((IFunctionBusObject)node, xmlWriter);

            var dataType = node.DataType;
            if (dataType != null)
            {
                xmlWriter.WriteStartElement("DataType");
                Visit(dataType, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var discriminatorValueRanges = node.DiscriminatorValueRanges;
            // The wrapper element is written only when the collection has at least one entry. If
            // every entry is null it stays empty, since nulls are skipped inside the loop.
            if (discriminatorValueRanges.Any())
            {
                xmlWriter.WriteStartElement("DiscriminatorValueRanges");
                foreach (var item_discriminatorValueRanges in discriminatorValueRanges)
                {
                    if (item_discriminatorValueRanges != null)
                    {
                        Visit(item_discriminatorValueRanges, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            // The AdditionalInfo wrapper is written whenever the collection has any entry, even if
            // no provider ends up writing one. In that case an empty AdditionalInfo element
            // results.
            var additionalInfo = node.AdditionalInfo;
            if (additionalInfo.Any())
            {
                xmlWriter.WriteStartElement("AdditionalInfo");
                foreach (var additionalInfoProperty in additionalInfo)
                {
                    if (additionalInfoProperty != null)
                    {
                        // Entries owned by no part, or by the part being saved, are written.
                        // Entries owned by another part are skipped, so each part file holds only
                        // its own extra data.
                        if (additionalInfoProperty.Part == null || additionalInfoProperty.Part == part)
                        {
                            foreach (var provider in providers)
                            {
                                // IsAssignableFrom accepts the exact runtime type and any type it
                                // derives from or implements. If a provider lists IBase and the
                                // entry's runtime type implements IBase, the provider matches.
                                // Find returns null when no listed type fits, and the next
                                // provider is tried.
                                var firstSupportedProviderAddInfoType = provider.Types.ToList().Find(t => t.IsAssignableFrom(additionalInfoProperty.GetType()));
                                if (firstSupportedProviderAddInfoType != null)
                                {
                                    List<IValidationIssue> createdIssues;
                                    // The provider writes directly into the open AdditionalInfo
                                    // element, using the same XmlWriter, and reports issues
                                    // through the out parameter.
                                    provider.StoreAdditionalInfoToFile(additionalInfoProperty, xmlWriter, out createdIssues);

                                    // Once a provider has handled the entry, the search stops
                                    // whether or not issues came back. A null list means nothing
                                    // to add, and a non-null list is appended before the break. An
                                    // entry that no provider matches is left out and raises no
                                    // issue.
                                    if (createdIssues == null) { break; }

                                    issues.AddRange(createdIssues);
                                    break;
                                }
                            }
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// HasGetter, HasSetter and HasNotification are always written. The getter and setter
        /// prototypes follow as path attributes, and a DataType child element comes last.
        /// </summary>
        public void Visit(IDataTypeProperty node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("DataTypeProperty");
            
            var hasGetter = node.HasGetter;
            xmlWriter.WriteAttributeString("HasGetter", hasGetter.ToInvariantString());

            var hasSetter = node.HasSetter;
            xmlWriter.WriteAttributeString("HasSetter", hasSetter.ToInvariantString());

            var hasNotification = node.HasNotification;
            xmlWriter.WriteAttributeString("HasNotification", hasNotification.ToInvariantString());

            // The prototype is stored by Path. A blank path drops the attribute and adds a warning
            // naming both the prototype and this property.
            var getterPrototype = node.GetterPrototype;
            if (getterPrototype != null)
            {
                if (!string.IsNullOrWhiteSpace(getterPrototype.Path))
                {
                    xmlWriter.WriteAttributeString("GetterPrototype", getterPrototype.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { getterPrototype, node } 
                        }
                        );
                
                }
            }

            // Same rule as the getter. Each blank reference adds its own warning, so a property
            // with both prototypes unnamed adds two entries.
            var setterPrototype = node.SetterPrototype;
            if (setterPrototype != null)
            {
                if (!string.IsNullOrWhiteSpace(setterPrototype.Path))
                {
                    xmlWriter.WriteAttributeString("SetterPrototype", setterPrototype.Path);
                }
                else
                {
                issues.Add(
                    new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.None,
                        Description = node.ObjectName()
                        + ": A cross reference cannot be persisted, because the target object does not have a path." +
                        " Information is irrevocably lost.",
                        AffectedElements = new List<IFBModelObject>
                        { setterPrototype, node } 
                    }
                    );
                }
            }

            // Name and Comment come after the prototype attributes but before DataType, keeping
            // all attributes ahead of the child element.
            Visit((IFunctionBusObject)node, xmlWriter);

            var dataType = node.DataType;
            if (dataType != null)
            {
                xmlWriter.WriteStartElement("DataType");
                Visit(dataType, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Shared by unions, structs, classes, PDU definitions and signal-group definitions. It
        /// opens and closes no element. Bitcount and RawBitcount are written with a lowercase c,
        /// and the caller's element must still be open when this runs.
        /// </summary>
        public void Visit(ICompositeDataType node, XmlWriter xmlWriter)
        {
            var bytecount = node.Bytecount;

            var rawBytecount = node.RawBytecount;

            var bitcount = node.Bitcount;
            // Bitcount and RawBitcount are always written as attributes, before the common
            // data-type attributes.
            xmlWriter.WriteAttributeString("Bitcount", bitcount.ToInvariantString());

            var rawBitcount = node.RawBitcount;
            xmlWriter.WriteAttributeString("RawBitcount", rawBitcount.ToInvariantString());

            Visit((IDataType)node, xmlWriter);

            // Fields ends this overload's output. Callers that add their own child elements, such
            // as Class and PDUDefinition, must write them after this call and can no longer add
            // attributes.
            var fields = node.Fields;
            if (fields.Any())
            {
                xmlWriter.WriteStartElement("Fields");
                foreach (var item_fields in fields)
                {
                    if (item_fields != null)
                    {
                        // Each non-null field is written through the IDataTypeField overload,
                        // which opens its own DataTypeField element.
                        Visit(item_fields, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Differs from StructDataType only in the element name. Both write the same composite
        /// content.
        /// </summary>
        public void Visit(IUnionDataType node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("UnionDataType");
            
            // Everything inside UnionDataType comes from the composite overload: its attributes
            // followed by an optional Fields list.
            Visit((ICompositeDataType)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Differs from UnionDataType only in the element name. Both write the same composite
        /// content.
        /// </summary>
        public void Visit(IStructDataType node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("StructDataType");
            
            Visit((ICompositeDataType)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// IsOptional is always written. Direction is written only when it differs from In, then
        /// Name and Comment, then an optional DataType child element.
        /// </summary>
        public void Visit(IParameter node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Parameter");
            
            var isOptional = node.IsOptional;
            xmlWriter.WriteAttributeString("IsOptional", isOptional.ToInvariantString());

            var direction = node.Direction;
            // ParameterDirection.In is never written, so a Parameter element without a Direction
            // attribute was saved with In.
            if (direction != ParameterDirection.In)
            {
                xmlWriter.WriteAttributeString("Direction", direction.ToInvariantString());
            } 

            Visit((IFunctionBusObject)node, xmlWriter);

            var dataType = node.DataType;
            if (dataType != null)
            {
                xmlWriter.WriteStartElement("DataType");
                Visit(dataType, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// A function prototype is written with the common data-type attributes, IsOneWay first.
        /// Result and Parameters then follow as child elements.
        /// </summary>
        public void Visit(IFunctionPrototype node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("FunctionPrototype");
            
            var isOneWay = node.IsOneWay;
            xmlWriter.WriteAttributeString("IsOneWay", isOneWay.ToInvariantString());

            Visit((IDataType)node, xmlWriter);

            // Result is written through the IParameter overload, so the Result wrapper holds a
            // full Parameter element of its own.
            var result = node.Result;
            if (result != null)
            {
                xmlWriter.WriteStartElement("Result");
                Visit(result, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            // Parameters keep the collection's enumeration order, and null entries are skipped
            // without leaving any placeholder.
            var parameters = node.Parameters;
            if (parameters.Any())
            {
                xmlWriter.WriteStartElement("Parameters");
                foreach (var item_parameters in parameters)
                {
                    if (item_parameters != null)
                    {
                        Visit(item_parameters, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The prototype reference is written first, then Name and Comment, then an optional
        /// AdditionalInfo list handled by the same provider lookup as data-type fields.
        /// </summary>
        public void Visit(IMethod node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Method");
            
            // The target is stored by Path. A blank path drops the link and adds a warning that
            // lists the prototype and the method.
            var prototype = node.Prototype;
            if (prototype != null)
            {
                if (!string.IsNullOrWhiteSpace(prototype.Path))
                {
                    xmlWriter.WriteAttributeString("Prototype", prototype.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { prototype, node } 
                        }
                        );
                }
            }

            Visit((IFunctionBusObject)node, xmlWriter);

            // The part filter and first-matching-provider search work as in the data-type field
            // overload. An unmatched entry is left out silently.
            var additionalInfo = node.AdditionalInfo;
            if (additionalInfo.Any())
            {
                xmlWriter.WriteStartElement("AdditionalInfo");
                foreach (var additionalInfoProperty in additionalInfo)
                {
                    if (additionalInfoProperty != null)
                    {
                        if (additionalInfoProperty.Part == null || additionalInfoProperty.Part == part)
                        {
                            foreach (var provider in providers)
                            {
                                var firstSupportedProviderAddInfoType = provider.Types.ToList().Find(t => t.IsAssignableFrom(additionalInfoProperty.GetType()));
                                if (firstSupportedProviderAddInfoType != null)
                                {
                                    List<IValidationIssue> createdIssues;
                                    provider.StoreAdditionalInfoToFile(additionalInfoProperty, xmlWriter, out createdIssues);

                                    if (createdIssues == null) { break; }

                                    issues.AddRange(createdIssues);
                                    break;
                                }
                            }
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The element name is the only difference from struct and union output. The composite
        /// overload writes all the content.
        /// </summary>
        public void Visit(ISignalGroupDefinition node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("SignalGroupDefinition");
            
            Visit((ICompositeDataType)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The composite content comes first, followed by this definition's SignalGroups list as
        /// the last child element.
        /// </summary>
        public void Visit(IPDUDefinition node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("PDUDefinition");
            
            Visit((ICompositeDataType)node, xmlWriter);

            // SignalGroups must follow the composite call. That call already wrote the attributes
            // and possibly a Fields element, so attributes can no longer be added here.
            var signalGroups = node.SignalGroups;
            if (signalGroups.Any())
            {
                xmlWriter.WriteStartElement("SignalGroups");
                foreach (var item_signalGroups in signalGroups)
                {
                    if (item_signalGroups != null)
                    {
                        Visit(item_signalGroups, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The definition is stored by Path. Name, Comment and an optional AdditionalInfo list
        /// follow, using the same provider lookup as the other additional-info writers.
        /// </summary>
        public void Visit(IMemberPDU node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("MemberPDU");
            
            var definition = node.Definition;
            if (definition != null)
            {
                if (!string.IsNullOrWhiteSpace(definition.Path))
                {
                    xmlWriter.WriteAttributeString("Definition", definition.Path);
                }
                else
                {

                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { definition, node } 
                        }
                        );
                }
            }

            // Name and Comment must come before AdditionalInfo, because provider output may add
            // child content to the element.
            Visit((IFunctionBusObject)node, xmlWriter);

            var additionalInfo = node.AdditionalInfo;
            if (additionalInfo.Any())
            {
                xmlWriter.WriteStartElement("AdditionalInfo");
                foreach (var additionalInfoProperty in additionalInfo)
                {
                    if (additionalInfoProperty != null)
                    {
                        if (additionalInfoProperty.Part == null || additionalInfoProperty.Part == part)
                        {
                            foreach (var provider in providers)
                            {
                                var firstSupportedProviderAddInfoType = provider.Types.ToList().Find(t => t.IsAssignableFrom(additionalInfoProperty.GetType()));
                                if (firstSupportedProviderAddInfoType != null)
                                {
                                    List<IValidationIssue> createdIssues;
                                    provider.StoreAdditionalInfoToFile(additionalInfoProperty, xmlWriter, out createdIssues);

                                    if (createdIssues == null) { break; }

                                    issues.AddRange(createdIssues);
                                    break;
                                }
                            }
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Type is written before the composite attributes. Methods, PDUs and Properties follow, in
        /// that fixed order, after the composite Fields list.
        /// </summary>
        public void Visit(IClass node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Class");
            
            var type = node.Type;
            // ClassType.Interface is never written. The Type attribute appears only for other
            // class types.
            if (type != ClassType.Interface)
            {
                xmlWriter.WriteAttributeString("Type", type.ToInvariantString());
            } 

            Visit((ICompositeDataType)node, xmlWriter);

            // Each child list is written only when non-empty, and each non-null item goes through
            // its own overload: IMethod, IMemberPDU and IDataTypeProperty.
            var methods = node.Methods;
            if (methods.Any())
            {
                xmlWriter.WriteStartElement("Methods");
                foreach (var item_methods in methods)
                {
                    if (item_methods != null)
                    {
                        Visit(item_methods, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var pDUs = node.PDUs;
            if (pDUs.Any())
            {
                xmlWriter.WriteStartElement("PDUs");
                foreach (var item_pDUs in pDUs)
                {
                    if (item_pDUs != null)
                    {
                        Visit(item_pDUs, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var properties = node.Properties;
            if (properties.Any())
            {
                xmlWriter.WriteStartElement("Properties");
                foreach (var item_properties in properties)
                {
                    if (item_properties != null)
                    {
                        Visit(item_properties, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Shared by linear and textual encodings. It opens no element. Each bound is written only
        /// when non-null, and then as a pair of attributes: the value text and its type.
        /// </summary>
        public void Visit(IEncoding node, XmlWriter xmlWriter)
        {
            var lowerBound = node.LowerBound;
            if (lowerBound != null)
            {
                // WriteVariant gives the value text and ValueType.ToInvariantString gives its type
                // name, so for a lower bound the element gets LowerBound and LowerBoundType side
                // by side.
                xmlWriter.WriteAttributeString("LowerBound", lowerBound.WriteVariant());
                xmlWriter.WriteAttributeString("LowerBoundType", lowerBound.ValueType.ToInvariantString());
            }

            var upperBound = node.UpperBound;
            if (upperBound != null)
            {
                xmlWriter.WriteAttributeString("UpperBound", upperBound.WriteVariant());
                xmlWriter.WriteAttributeString("UpperBoundType", upperBound.ValueType.ToInvariantString());
            }
        }

        /// <summary>
        /// TextualValue and DisplayValue are each skipped when null or empty. The bounds from the
        /// IEncoding overload follow. There is no Name or Comment.
        /// </summary>
        public void Visit(ITextualEncoding node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("TextualEncoding");
            
            var textualValue = node.TextualValue;
            if (textualValue != null && textualValue != "")
            {
                xmlWriter.WriteAttributeString("TextualValue", textualValue.ToInvariantString());
            } 

            var displayValue = node.DisplayValue;
            if (displayValue != null && displayValue != "")
            {
                xmlWriter.WriteAttributeString("DisplayValue", displayValue.ToInvariantString());
            }

            Visit((IEncoding)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Unlike most collections here, the encodings have no wrapper element. Each
        /// TextualEncoding element sits directly inside TextualEncodings, after its Name and
        /// Comment.
        /// </summary>
        public void Visit(ITextualEncodings node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("TextualEncodings");
            
            Visit((IFunctionBusObject)node, xmlWriter);

            var encodings = node.Encodings;
            if (encodings.Any())
            {
                foreach (var item_encodings in encodings)
                {
                    if (item_encodings != null)
                    {
                        // Each non-null item is written through the ITextualEncoding overload,
                        // which adds its own TextualEncoding element.
                        Visit(item_encodings, xmlWriter);
                    }
                }
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Factor and Offset are always written. Unit is written only when non-empty, then the
        /// optional bounds.
        /// </summary>
        public void Visit(ILinearEncoding node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("LinearEncoding");
            
            var factor = node.Factor;
            xmlWriter.WriteAttributeString("Factor", factor.ToInvariantString());

            var offset = node.Offset;
            xmlWriter.WriteAttributeString("Offset", offset.ToInvariantString());

            var unit = node.Unit;
            if (unit != null && unit != "")
            {
                xmlWriter.WriteAttributeString("Unit", unit.ToInvariantString());
            } 

            Visit((IEncoding)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// As with textual encodings, the items are written directly into this element with no
        /// separate wrapper.
        /// </summary>
        public void Visit(ILinearEncodings node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("LinearEncodings");
            
            Visit((IFunctionBusObject)node, xmlWriter);

            var encodings = node.Encodings;
            if (encodings.Any())
            {
                foreach (var item_encodings in encodings)
                {
                    if (item_encodings != null)
                    {
                        Visit(item_encodings, xmlWriter);
                    }
                }
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Opens no element. The caller's NumericProperties child wrapper, such as
        /// RawToPhysEncodings, receives two optional path attributes that point to the encoding
        /// sets instead of nesting them.
        /// </summary>
        public void Visit(IEncodings node, XmlWriter xmlWriter)
        {
            var linearEncodings = node.LinearEncodings;
            if (linearEncodings != null)
            {
                // A set without a usable Path cannot be referenced. The attribute is dropped and a
                // warning naming the set and this object is added.
                if (!string.IsNullOrWhiteSpace(linearEncodings.Path))
                {
                    xmlWriter.WriteAttributeString("LinearEncodings", linearEncodings.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { linearEncodings, node } 
                        }
                        );
                }
            }

            var textualEncodings = node.TextualEncodings;
            if (textualEncodings != null)
            {
                // Checked independently of the linear set. Each reference that fails adds its own
                // warning.
                if (!string.IsNullOrWhiteSpace(textualEncodings.Path))
                {
                    xmlWriter.WriteAttributeString("TextualEncodings", textualEncodings.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { textualEncodings, node } 
                        }
                        );
                }
            }
        }

        /// <summary>
        /// TextualValue and DisplayValue are optional. Value and Mask are always written. The
        /// element has no Name or Comment and no children.
        /// </summary>
        public void Visit(IBitFieldElement node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("BitFieldElement");
            
            var textualValue = node.TextualValue;
            if (textualValue != null && textualValue != "")
            {
                xmlWriter.WriteAttributeString("TextualValue", textualValue.ToInvariantString());
            } 

            var displayValue = node.DisplayValue;
            if (displayValue != null && displayValue != "")
            {
                xmlWriter.WriteAttributeString("DisplayValue", displayValue.ToInvariantString());
            } 

            var value = node.Value;
            xmlWriter.WriteAttributeString("Value", value.ToInvariantString());

            var mask = node.Mask;
            xmlWriter.WriteAttributeString("Mask", mask.ToInvariantString());

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Opens no element. It writes into the NumericProperties element opened by the
        /// semantic-type overload. All attributes come before the RawToPhysEncodings,
        /// ImplToPhysEncodings and BitFieldElements child elements.
        /// </summary>
        public void Visit(INumericProperties node, XmlWriter xmlWriter)
        {
            var minValue = node.MinValue;
            if (minValue != null)
            {
                // Same value-plus-type pair as the encoding bounds, for example MinValue with
                // MinValueType.
                xmlWriter.WriteAttributeString("MinValue", minValue.WriteVariant());
                xmlWriter.WriteAttributeString("MinValueType", minValue.ValueType.ToInvariantString());
            }

            var maxValue = node.MaxValue;
            if (maxValue != null)
            {
                xmlWriter.WriteAttributeString("MaxValue", maxValue.WriteVariant());
                xmlWriter.WriteAttributeString("MaxValueType", maxValue.ValueType.ToInvariantString());
            }

            var isBoolean = node.IsBoolean;
            xmlWriter.WriteAttributeString("IsBoolean", isBoolean.ToInvariantString());

            // Each encoding set gets its own wrapper element named after its role. The IEncodings
            // overload then fills it with path attributes only, so the wrapper never has children.
            var rawToPhysEncodings = node.RawToPhysEncodings;
            if (rawToPhysEncodings != null)
            {
                xmlWriter.WriteStartElement("RawToPhysEncodings");
                Visit(rawToPhysEncodings, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var implToPhysEncodings = node.ImplToPhysEncodings;
            if (implToPhysEncodings != null)
            {
                xmlWriter.WriteStartElement("ImplToPhysEncodings");
                Visit(implToPhysEncodings, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            // Bit-field elements come after both encoding wrappers, in collection order, with
            // nulls skipped.
            var bitFieldElements = node.BitFieldElements;
            if (bitFieldElements.Any())
            {
                xmlWriter.WriteStartElement("BitFieldElements");
                foreach (var item_bitFieldElements in bitFieldElements)
                {
                    if (item_bitFieldElements != null)
                    {
                        Visit(item_bitFieldElements, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

        }

        /// <summary>
        /// Opens no element. DataType and RawValueDataType are written as path attributes on the
        /// caller's element, and NumericProperties is the only possible child element.
        /// </summary>
        public void Visit(ISemanticDataType node, XmlWriter xmlWriter)
        {
            var dataType = node.DataType;
            if (dataType != null)
            {
                if (!string.IsNullOrWhiteSpace(dataType.Path))
                {
                    // Unlike array base types, which are nested in full, the semantic type's data
                    // type is stored here only as a path reference.
                    xmlWriter.WriteAttributeString("DataType", dataType.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { dataType, node } 
                        }
                        );
                }
            }

            var rawValueDataType = node.RawValueDataType;
            if (rawValueDataType != null)
            {
                if (!string.IsNullOrWhiteSpace(rawValueDataType.Path))
                {
                    xmlWriter.WriteAttributeString("RawValueDataType", rawValueDataType.Path);
                }
                else
                {
                     issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { rawValueDataType, node } 
                        }
                        );
                }
            }

            // Must follow both reference attributes, since opening NumericProperties ends the
            // chance to add attributes to the caller's element.
            var numericProperties = node.NumericProperties;
            if (numericProperties != null)
            {
                xmlWriter.WriteStartElement("NumericProperties");
                Visit(numericProperties, xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Opens no element. ProviderType and Creator are each written only when they differ from
        /// DefinitionProvider.None.
        /// </summary>
        public void Visit(IProviderSpecificInfo node, XmlWriter xmlWriter)
        {
            var providerType = node.ProviderType;
            if (providerType != DefinitionProvider.None)
            {
                xmlWriter.WriteAttributeString("ProviderType", providerType.ToInvariantString());
            } 

            var creator = node.Creator;
            if (creator != DefinitionProvider.None)
            {
                xmlWriter.WriteAttributeString("Creator", creator.ToInvariantString());
            }
        }

        /// <summary>
        /// Base writer for all FEP kinds. It opens no element. State and Provider are written only
        /// when not None, IsInTool and IsActive always. Name and Comment come next, and
        /// AdditionalInfo ends its output.
        /// </summary>
        public void Visit(IFunctionalEndPoint node, XmlWriter xmlWriter)
        {
            var state = node.State;
            if (state != FEPState.None)
            {
                xmlWriter.WriteAttributeString("State", state.ToInvariantString());
            } 

            var provider = node.Provider;
            if (provider != DefinitionProvider.None)
            {
                xmlWriter.WriteAttributeString("Provider", provider.ToInvariantString());
            } 

            var isInTool = node.IsInTool;
            xmlWriter.WriteAttributeString("IsInTool", isInTool.ToInvariantString());

            var isActive = node.IsActive;
            xmlWriter.WriteAttributeString("IsActive", isActive.ToInvariantString());

            Visit((IFunctionBusObject)node, xmlWriter);

            // This is a child element, so callers must write all their own attributes before
            // calling this overload and can add only child elements after it.
            var additionalInfo = node.AdditionalInfo;
            if (additionalInfo.Any())
            {
                xmlWriter.WriteStartElement("AdditionalInfo");
                foreach (var additionalInfoProperty in additionalInfo)
                {
                    if (additionalInfoProperty != null)
                    {
                        if (additionalInfoProperty.Part == null || additionalInfoProperty.Part == part)
                        {
                            // Named provider_1 because the method already has a local called
                            // provider. C# does not let a nested loop variable reuse a name that
                            // is in scope in the enclosing method.
                            foreach (var provider_1 in providers)
                            {
                                var firstSupportedProviderAddInfoType = provider_1.Types.ToList().Find(t => t.IsAssignableFrom(additionalInfoProperty.GetType()));
                                if (firstSupportedProviderAddInfoType != null)
                                {
                                    List<IValidationIssue> createdIssues;
                                    provider_1.StoreAdditionalInfoToFile(additionalInfoProperty, xmlWriter, out createdIssues);

                                    if (createdIssues == null) { break; }

                                    issues.AddRange(createdIssues);
                                    break;
                                }
                            }
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// SignalTxValueRepresentation is written only when not DoNotCare. The FEP base content
        /// follows, then DataType and InitialValues as child elements.
        /// </summary>
        public void Visit(IPDUFEP node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("PDUFEP");
            
            var signalTxValueRepresentation = node.SignalTxValueRepresentation;
            if (signalTxValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("SignalTxValueRepresentation", signalTxValueRepresentation.ToInvariantString());
            } 

            // The base call writes an AdditionalInfo child element, so this overload's only
            // attribute has to be written before it.
            Visit((IFunctionalEndPoint)node, xmlWriter);

            var dataType = node.DataType;
            if (dataType != null)
            {
                xmlWriter.WriteStartElement("DataType");
                Visit(dataType, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var initialValues = node.InitialValues;
            if (initialValues.Any())
            {
                xmlWriter.WriteStartElement("InitialValues");
                foreach (var item_initialValues in initialValues)
                {
                    if (item_initialValues != null)
                    {
                        Visit(item_initialValues, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Each ValueRepresentation is written only when not DoNotCare. The three SDModel flags are
        /// always written. All of these must come before the FEP base call, which can open
        /// AdditionalInfo.
        /// </summary>
        public void Visit(IServiceFEP node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("ServiceFEP");
            
            var InParamsValueRepresentation = node.InParamsValueRepresentation;
            if (InParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("InParamsValueRepresentation", InParamsValueRepresentation.ToInvariantString());
            } 

            var OutParamsValueRepresentation = node.OutParamsValueRepresentation;
            if (OutParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("OutParamsValueRepresentation", OutParamsValueRepresentation.ToInvariantString());
            } 

            var DefaultParamsValueRepresentation = node.DefaultParamsValueRepresentation;
            if (DefaultParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("DefaultParamsValueRepresentation", DefaultParamsValueRepresentation.ToInvariantString());
            } 

            var txValueRepresentation = node.TxValueRepresentation;
            if (txValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("TxValueRepresentation", txValueRepresentation.ToInvariantString());
            } 

            var sDModelActive = node.SDModelActive;
            xmlWriter.WriteAttributeString("SDModelActive", sDModelActive.ToInvariantString());

            var sDModelProvideServiceAtMeasurementStart = node.SDModelProvideServiceAtMeasurementStart;
            xmlWriter.WriteAttributeString("SDModelProvideServiceAtMeasurementStart", sDModelProvideServiceAtMeasurementStart.ToInvariantString());

            var inheritSDModelParameters = node.InheritSDModelParameters;
            xmlWriter.WriteAttributeString("InheritSDModelParameters", inheritSDModelParameters.ToInvariantString());

            Visit((IFunctionalEndPoint)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Unlike the FEP overloads, this one does not call the IFunctionalEndPoint or
        /// IFunctionBusObject overloads. It writes its two FEP references, two flags and its own
        /// AdditionalInfo list.
        /// </summary>
        public void Visit(IClientServerModelData node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("ClientServerModelData");
            
            var clientFEP = node.ClientFEP;
            if (clientFEP != null)
            {
                // The client FEP is stored by Path. A blank path omits the attribute and adds a
                // warning naming the FEP and this model data.
                if (!string.IsNullOrWhiteSpace(clientFEP.Path))
                {
                    xmlWriter.WriteAttributeString("ClientFEP", clientFEP.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { clientFEP, node } 
                        }
                        );
                }
            }

            var serverFEP = node.ServerFEP;
            if (serverFEP != null)
            {
                if (!string.IsNullOrWhiteSpace(serverFEP.Path))
                {
                    xmlWriter.WriteAttributeString("ServerFEP", serverFEP.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { serverFEP, node } 
                        }
                        );
                }
            }

            // Both SDModel flags are always written, after the references and before
            // AdditionalInfo.
            var sDModelActive = node.SDModelActive;
            xmlWriter.WriteAttributeString("SDModelActive", sDModelActive.ToInvariantString());

            var sDModelRequestServiceAtMeasurementStart = node.SDModelRequestServiceAtMeasurementStart;
            xmlWriter.WriteAttributeString("SDModelRequestServiceAtMeasurementStart", sDModelRequestServiceAtMeasurementStart.ToInvariantString());

            var additionalInfo = node.AdditionalInfo;
            if (additionalInfo.Any())
            {
                xmlWriter.WriteStartElement("AdditionalInfo");
                foreach (var additionalInfoProperty in additionalInfo)
                {
                    if (additionalInfoProperty != null)
                    {
                        if (additionalInfoProperty.Part == null || additionalInfoProperty.Part == part)
                        {
                            foreach (var provider in providers)
                            {
                                var firstSupportedProviderAddInfoType = provider.Types.ToList().Find(t => t.IsAssignableFrom(additionalInfoProperty.GetType()));
                                if (firstSupportedProviderAddInfoType != null)
                                {
                                    List<IValidationIssue> createdIssues;
                                    provider.StoreAdditionalInfoToFile(additionalInfoProperty, xmlWriter, out createdIssues);

                                    if (createdIssues == null) { break; }

                                    issues.AddRange(createdIssues);
                                    break;
                                }
                            }
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The four ValueRepresentation attributes follow the DoNotCare-omission rule. The FEP base
        /// content comes next, then the InitialValues list.
        /// </summary>
        public void Visit(IFieldFEP node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("FieldFEP");
            
            var InParamsValueRepresentation = node.InParamsValueRepresentation;
            if (InParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("InParamsValueRepresentation", InParamsValueRepresentation.ToInvariantString());
            } 

            var OutParamsValueRepresentation = node.OutParamsValueRepresentation;
            if (OutParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("OutParamsValueRepresentation", OutParamsValueRepresentation.ToInvariantString());
            } 

            var DefaultParamsValueRepresentation = node.DefaultParamsValueRepresentation;
            if (DefaultParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("DefaultParamsValueRepresentation", DefaultParamsValueRepresentation.ToInvariantString());
            } 

            var txValueRepresentation = node.TxValueRepresentation;
            if (txValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("TxValueRepresentation", txValueRepresentation.ToInvariantString());
            } 

            Visit((IFunctionalEndPoint)node, xmlWriter);

            var initialValues = node.InitialValues;
            if (initialValues.Any())
            {
                xmlWriter.WriteStartElement("InitialValues");
                foreach (var item_initialValues in initialValues)
                {
                    if (item_initialValues != null)
                    {
                        Visit(item_initialValues, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Only TxValueRepresentation is optional here. The FEP base content is followed by
        /// DataType and InitialValues, as in the PDU FEP.
        /// </summary>
        public void Visit(ISignalFEP node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("SignalFEP");
            
            var txValueRepresentation = node.TxValueRepresentation;
            if (txValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("TxValueRepresentation", txValueRepresentation.ToInvariantString());
            } 

            Visit((IFunctionalEndPoint)node, xmlWriter);

            var dataType = node.DataType;
            if (dataType != null)
            {
                xmlWriter.WriteStartElement("DataType");
                Visit(dataType, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var initialValues = node.InitialValues;
            if (initialValues.Any())
            {
                xmlWriter.WriteStartElement("InitialValues");
                foreach (var item_initialValues in initialValues)
                {
                    if (item_initialValues != null)
                    {
                        Visit(item_initialValues, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The prototype is stored by Path. Three optional value representations follow, then the
        /// FEP base content and an InitialDefaultValues list of InitialValue elements.
        /// </summary>
        public void Visit(IFunctionFEP node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("FunctionFEP");
            
            var prototype = node.Prototype;
            if (prototype != null)
            {
                if (!string.IsNullOrWhiteSpace(prototype.Path))
                {
                    xmlWriter.WriteAttributeString("Prototype", prototype.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { prototype, node } 
                        }
                        );
                }
            }

            var InParamsValueRepresentation = node.InParamsValueRepresentation;
            if (InParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("InParamsValueRepresentation", InParamsValueRepresentation.ToInvariantString());
            } 

            var OutParamsValueRepresentation = node.OutParamsValueRepresentation;
            if (OutParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("OutParamsValueRepresentation", OutParamsValueRepresentation.ToInvariantString());
            } 

            var DefaultParamsValueRepresentation = node.DefaultParamsValueRepresentation;
            if (DefaultParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("DefaultParamsValueRepresentation", DefaultParamsValueRepresentation.ToInvariantString());
            } 

             Visit((IFunctionalEndPoint)node, xmlWriter);

            var initialDefaultValues = node.InitialDefaultValues;
            if (initialDefaultValues.Any())
            {
                xmlWriter.WriteStartElement("InitialDefaultValues");
                foreach (var item_initialDefaultValues in initialDefaultValues)
                {
                    if (item_initialDefaultValues != null)
                    {
                        Visit(item_initialDefaultValues, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Opens no element. CycleTime, MinimumDelay and CyclicStartDelay are always written, then
        /// Name and Comment, so the timing element that wraps this output must still accept
        /// attributes.
        /// </summary>
        public void Visit(IAbstractTiming node, XmlWriter xmlWriter)
        {
            var cycleTime = node.CycleTime;
            xmlWriter.WriteAttributeString("CycleTime", cycleTime.ToInvariantString());

            var minimumDelay = node.MinimumDelay;
            xmlWriter.WriteAttributeString("MinimumDelay", minimumDelay.ToInvariantString());

            var cyclicStartDelay = node.CyclicStartDelay;
            xmlWriter.WriteAttributeString("CyclicStartDelay", cyclicStartDelay.ToInvariantString());

            Visit((IFunctionBusObject)node, xmlWriter);
        }

        /// <summary>
        /// Output consists only of the three timing attributes plus Name and Comment, inside a
        /// SimpleTiming element.
        /// </summary>
        public void Visit(ISimpleTiming node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("SimpleTiming");
            
            Visit((IAbstractTiming)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

#pragma warning disable 168
        public void Visit(ITimingCondition node, XmlWriter xmlWriter)
        {
        }
#pragma warning restore 168

        /// <summary>
        /// Signal is written only when non-empty and DataFilterType only when not MaskedEquals.
        /// Mask, Max, Min, Offset, Period and X are always written, whatever their value.
        /// </summary>
        public void Visit(ITransmissionModeCondition node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("TransmissionModeCondition");
            
            var signal = node.Signal;
            if (signal != null && signal != "")
            {
                xmlWriter.WriteAttributeString("Signal", signal.ToInvariantString());
            } 

            var dataFilterType = node.DataFilterType;
            // DataFilterTypeEnum.MaskedEquals is never written, so a condition without a
            // DataFilterType attribute was saved with MaskedEquals.
            if (dataFilterType != DataFilterTypeEnum.MaskedEquals)
            {
                xmlWriter.WriteAttributeString("DataFilterType", dataFilterType.ToInvariantString());
            } 

            var mask = node.Mask;
            xmlWriter.WriteAttributeString("Mask", mask.ToInvariantString());

            var max = node.Max;
            xmlWriter.WriteAttributeString("Max", max.ToInvariantString());

            var min = node.Min;
            xmlWriter.WriteAttributeString("Min", min.ToInvariantString());

            var offset = node.Offset;
            xmlWriter.WriteAttributeString("Offset", offset.ToInvariantString());

            var period = node.Period;
            xmlWriter.WriteAttributeString("Period", period.ToInvariantString());

            var x = node.X;
            xmlWriter.WriteAttributeString("X", x.ToInvariantString());

            Visit((ITimingCondition)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// All three values are always written. The element carries no Name or Comment.
        /// </summary>
        public void Visit(ITimingTimeRange node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("TimingTimeRange");
            
            var absoluteTolerance = node.AbsoluteTolerance;
            xmlWriter.WriteAttributeString("AbsoluteTolerance", absoluteTolerance.ToInvariantString());

            var relativeTolerance = node.RelativeTolerance;
            xmlWriter.WriteAttributeString("RelativeTolerance", relativeTolerance.ToInvariantString());

            var valueP = node.Value;
            xmlWriter.WriteAttributeString("Value", valueP.ToInvariantString());

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Offset and Period are each nested in a child element named after the role. The
        /// timing-range content is written inside that child.
        /// </summary>
        public void Visit(ICyclicTiming node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("CyclicTiming");
            
            var offset = node.Offset;
            if (offset != null)
            {
                xmlWriter.WriteStartElement("Offset");
                Visit(offset, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var period = node.Period;
            if (period != null)
            {
                xmlWriter.WriteStartElement("Period");
                Visit(period, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// NumberOfRepetitions is always written as an attribute, before the optional Period child
        /// element.
        /// </summary>
        public void Visit(IEventControlledTiming node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("EventControlledTiming");
            
            var numberOfRepetitions = node.NumberOfRepetitions;
            xmlWriter.WriteAttributeString("NumberOfRepetitions", numberOfRepetitions.ToInvariantString());

            var period = node.Period;
            if (period != null)
            {
                xmlWriter.WriteStartElement("Period");
                Visit(period, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The cyclic and event-controlled parts are each optional. A missing part leaves out its
        /// wrapper element and raises no issue.
        /// </summary>
        public void Visit(ITransmissionModeTiming node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("TransmissionModeTiming");
            
            var cyclicTiming = node.CyclicTiming;
            if (cyclicTiming != null)
            {
                xmlWriter.WriteStartElement("CyclicTiming");
                Visit(cyclicTiming, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var eventControlledTiming = node.EventControlledTiming;
            if (eventControlledTiming != null)
            {
                xmlWriter.WriteStartElement("EventControlledTiming");
                Visit(eventControlledTiming, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The abstract timing attributes come first. The true and false transmission-mode timings
        /// follow as optional child elements, each with its own wrapper.
        /// </summary>
        public void Visit(IPDUTiming node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("PDUTiming");
            
            Visit((IAbstractTiming)node, xmlWriter);

            var transmissionModeTrueTiming = node.TransmissionModeTrueTiming;
            if (transmissionModeTrueTiming != null)
            {
                xmlWriter.WriteStartElement("TransmissionModeTrueTiming");
                Visit(transmissionModeTrueTiming, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var transmissionModeFalseTiming = node.TransmissionModeFalseTiming;
            if (transmissionModeFalseTiming != null)
            {
                xmlWriter.WriteStartElement("TransmissionModeFalseTiming");
                Visit(transmissionModeFalseTiming, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// IsActive is always written and Timing is a path reference. The conditions follow in a
        /// TimingConditions list.
        /// </summary>
        public void Visit(ICOTimingMapping node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("COTimingMapping");
            
            var isActive = node.IsActive;
            xmlWriter.WriteAttributeString("IsActive", isActive.ToInvariantString());

            var timingP = node.Timing;
            if (timingP != null)
            {
                if (!string.IsNullOrWhiteSpace(timingP.Path))
                {
                    xmlWriter.WriteAttributeString("Timing", timingP.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { timingP, node } 
                        }
                        );
                }
            }

            var timingConditions = node.TimingConditions;
            if (timingConditions.Any())
            {
                xmlWriter.WriteStartElement("TimingConditions");
                foreach (var item_timingConditions in timingConditions)
                {
                    if (item_timingConditions != null)
                    {
                        // Each non-null condition is cast with as and passed to the
                        // ITransmissionModeCondition overload. That static type picks the
                        // overload, so every condition is written as a TransmissionModeCondition
                        // element.
                        Visit(item_timingConditions as ITransmissionModeCondition, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Opens no element. Each non-null timing is written directly into the Timings element
        /// opened by the communication-object overload.
        /// </summary>
        public void Visit(ITimings node, XmlWriter xmlWriter)
        {
            var allTimings = node.AllTimings;
            if (allTimings.Any())
            {
                foreach (var item_allTimings in allTimings)
                {
                    if (item_allTimings != null)
                    {
                        Visit(item_allTimings, xmlWriter);
                    }
                }
            }
        }

        /// <summary>
        /// Base writer for PDUs, signals, functions, fields and services. It opens no element.
        /// Optional attributes come first, then Name and Comment, then AdditionalInfo, SourceFEPs,
        /// TargetFEPs and Timings as child elements.
        /// </summary>
        public void Visit(ICommunicationObject node, XmlWriter xmlWriter)
        {
            var usageType = node.UsageType;
            // Each enum attribute is left out at its default: TransmitOnly, Default and None.
            if (usageType != COUsageType.TransmitOnly)
            {
                xmlWriter.WriteAttributeString("UsageType", usageType.ToInvariantString());
            } 

            var communicationType = node.CommunicationType;
            if (communicationType != COCommunicationType.Default)
            {
                xmlWriter.WriteAttributeString("CommunicationType", communicationType.ToInvariantString());
            } 

            var provider = node.Provider;
            if (provider != DefinitionProvider.None)
            {
                xmlWriter.WriteAttributeString("Provider", provider.ToInvariantString());
            } 

            var hasDynamicFEPs = node.HasDynamicFEPs;
            xmlWriter.WriteAttributeString("HasDynamicFEPs", hasDynamicFEPs.ToInvariantString());

            var isHidden = node.IsHidden;
            xmlWriter.WriteAttributeString("IsHidden", isHidden.ToInvariantString());

            Visit((IFunctionBusObject)node, xmlWriter);

            var additionalInfo = node.AdditionalInfo;
            if (additionalInfo.Any())
            {
                xmlWriter.WriteStartElement("AdditionalInfo");
                foreach (var additionalInfoProperty in additionalInfo)
                {
                    if (additionalInfoProperty != null)
                    {
                        if (additionalInfoProperty.Part == null || additionalInfoProperty.Part == part)
                        {
                            foreach (var provider_1 in providers)
                            {
                                var firstSupportedProviderAddInfoType = provider_1.Types.ToList().Find(t => t.IsAssignableFrom(additionalInfoProperty.GetType()));
                                if (firstSupportedProviderAddInfoType != null)
                                {
                                    List<IValidationIssue> createdIssues;
                                    provider_1.StoreAdditionalInfoToFile(additionalInfoProperty, xmlWriter, out createdIssues);

                                    if (createdIssues == null) { break; }

                                    issues.AddRange(createdIssues);
                                    break;
                                }
                            }
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }

            // Overload choice here depends on the runtime type, checked in the order Function,
            // Signal, Field, Service, PDU. If an object implements several of these interfaces,
            // the first matching test wins. A FEP matching none of them is left out and raises no
            // issue.
            var sourceFEPs = node.SourceFEPs;
            if (sourceFEPs.Any())
            {
                xmlWriter.WriteStartElement("SourceFEPs");
                foreach (var item_sourceFEPs in sourceFEPs)
                {
                    if (item_sourceFEPs != null)
                    {
                        if (item_sourceFEPs is IFunctionFEP)
                        {
                            Visit(item_sourceFEPs as IFunctionFEP, xmlWriter);
                        }
                        else if (item_sourceFEPs is ISignalFEP)
                        {
                            Visit(item_sourceFEPs as ISignalFEP, xmlWriter);
                        }
                        else if (item_sourceFEPs is IFieldFEP)
                        {
                            Visit(item_sourceFEPs as IFieldFEP, xmlWriter);
                        }
                        else if (item_sourceFEPs is IServiceFEP)
                        {
                            Visit(item_sourceFEPs as IServiceFEP, xmlWriter);
                        }
                        else if (item_sourceFEPs is IPDUFEP)
                        {
                            Visit(item_sourceFEPs as IPDUFEP, xmlWriter);
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }

            // Same runtime dispatch and order as the source FEPs, written into a separate
            // TargetFEPs wrapper.
            var targetFEPs = node.TargetFEPs;
            if (targetFEPs.Any())
            {
                xmlWriter.WriteStartElement("TargetFEPs");
                foreach (var item_targetFEPs in targetFEPs)
                {
                    if (item_targetFEPs != null)
                    {
                        if (item_targetFEPs is IFunctionFEP)
                        {
                            Visit(item_targetFEPs as IFunctionFEP, xmlWriter);
                        }
                        else if (item_targetFEPs is ISignalFEP)
                        {
                            Visit(item_targetFEPs as ISignalFEP, xmlWriter);
                        }
                        else if (item_targetFEPs is IFieldFEP)
                        {
                            Visit(item_targetFEPs as IFieldFEP, xmlWriter);
                        }
                        else if (item_targetFEPs is IServiceFEP)
                        {
                            Visit(item_targetFEPs as IServiceFEP, xmlWriter);
                        }
                        else if (item_targetFEPs is IPDUFEP)
                        {
                            Visit(item_targetFEPs as IPDUFEP, xmlWriter);
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }

#pragma warning disable 168
            var bindings = node.Bindings;
#pragma warning restore 168

            // Timings comes last in the base output. Derived overloads such as PDU and Signal can
            // add only child elements after this call returns.
            var timings = node.Timings;
            if (timings != null)
            {
                xmlWriter.WriteStartElement("Timings");
                Visit(timings, xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// PortIndex and the three flags are always written. Name and Comment follow, then an
        /// optional ClientServerModelData child.
        /// </summary>
        public void Visit(IPort node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Port");
            
            var portIndex = node.PortIndex;
            xmlWriter.WriteAttributeString("PortIndex", portIndex.ToInvariantString());

            var isCollectionPort = node.IsCollectionPort;
            xmlWriter.WriteAttributeString("IsCollectionPort", isCollectionPort.ToInvariantString());

            var isSourcePort = node.IsSourcePort;
            xmlWriter.WriteAttributeString("IsSourcePort", isSourcePort.ToInvariantString());

            var hasValueEntity = node.HasValueEntity;
            xmlWriter.WriteAttributeString("HasValueEntity", hasValueEntity.ToInvariantString());

            Visit((IFunctionBusObject)node, xmlWriter);

            var clientServerModelData = node.ClientServerModelData;
            if (clientServerModelData != null)
            {
                xmlWriter.WriteStartElement("ClientServerModelData");
                // The ClientServerModelData overload opens its own element too, so the output
                // nests two ClientServerModelData elements.
                Visit(clientServerModelData, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the part's own description as a LibraryPart element: file path, content, version,
        /// provider type, SkipValidation and OriginSourceID, plus Name and Comment. It has no child
        /// elements.
        /// </summary>
        public void Visit(ILibraryPart node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("LibraryPart");
            
            var filePath = node.FilePath;
            // Only null is skipped here. An empty FilePath is still written, unlike PartContent,
            // which also skips "".
            if (filePath != null)
            {
                xmlWriter.WriteAttributeString("FilePath", filePath.ToInvariantString());
            } 

            var partContent = node.PartContent;
            if (partContent != null && partContent != "")
            {
                xmlWriter.WriteAttributeString("PartContent", partContent.ToInvariantString());
            } 

            var version = node.Version;
            xmlWriter.WriteAttributeString("Version", version.ToInvariantString());

            var providerType = node.ProviderType;
            if (providerType != DefinitionProvider.None)
            {
                xmlWriter.WriteAttributeString("ProviderType", providerType.ToInvariantString());
            } 

            var skipValidation = node.SkipValidation;
            xmlWriter.WriteAttributeString("SkipValidation", skipValidation.ToInvariantString());

            var originSourceID = node.OriginSourceID;
            xmlWriter.WriteAttributeString("OriginSourceID", originSourceID.ToInvariantString());

            Visit((IFunctionBusObject)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Opens no element. Each non-null binding is written directly into the element chosen by
        /// the caller.
        /// </summary>
        public void Visit(IBindings node, XmlWriter xmlWriter)
        {
            var allBindings = node.AllBindings;
            if (allBindings.Any())
            {
                foreach (var item_allBindings in allBindings)
                {
                    if (item_allBindings != null)
                    {
                        Visit(item_allBindings, xmlWriter);
                    }
                }
            }
        }

        /// <summary>
        /// Provider and Type are written only when not None or Unknown. The FEP endpoints are
        /// stored by Name, the communication object by Path, and the flags always. Additional info
        /// is written last.
        /// </summary>
        public void Visit(IBinding node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Binding");
            
            var provider = node.Provider;
            if (provider != DefinitionProvider.None)
            {
                xmlWriter.WriteAttributeString("Provider", provider.ToInvariantString());
            } 

            var bindingType = node.Type;
            if (bindingType != BindingType.Unknown)
            {
                xmlWriter.WriteAttributeString("Type", bindingType.ToInvariantString());
            } 

            var sourceFEP = node.SourceFEP;
            if (sourceFEP != null)
            {
                // The FEP endpoints are the only binding references stored by Name. A blank name
                // drops the attribute and adds a warning listing the FEP and the binding.
                if (!string.IsNullOrWhiteSpace(sourceFEP.Name))
                {
                    xmlWriter.WriteAttributeString("SourceFEP", sourceFEP.Name);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a name." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { sourceFEP, node } 
                        }
                        );
                }
            }

            var targetFEP = node.TargetFEP;
            if (targetFEP != null)
            {
                if (!string.IsNullOrWhiteSpace(targetFEP.Name))
                {
                    xmlWriter.WriteAttributeString("TargetFEP", targetFEP.Name);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a name." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { targetFEP, node } 
                        }
                        );
                }
            }

            var isActive = node.IsActive;
            xmlWriter.WriteAttributeString("IsActive", isActive.ToInvariantString());

            var communicationObject = node.CommunicationObject;
            if (communicationObject != null)
            {
                // The communication object, unlike the two FEPs, is stored by Path. A blank path
                // is reported the same way.
                if (!string.IsNullOrWhiteSpace(communicationObject.Path))
                {
                    xmlWriter.WriteAttributeString("CommunicationObject", communicationObject.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { communicationObject, node } 
                        }
                        );
                }
            }

            var isCallReturnBinding = node.IsCallReturnBinding;
            xmlWriter.WriteAttributeString("IsCallReturnBinding", isCallReturnBinding.ToInvariantString());

            // Binding's additional info is a single object, not a collection. It has no
            // AdditionalInfo wrapper, so the matching provider writes straight into the Binding
            // element.
            var additionalInfo = node.AdditionalInfo;
            if (additionalInfo != null)
            {
                // The part filter and provider lookup are the same as for collections. An object
                // owned by another part, or matching no provider, adds nothing.
                if (additionalInfo.Part == null || additionalInfo.Part == part)
                {
                    foreach (var provider_1 in providers)
                    {
                        var firstSupportedProviderAddInfoType = provider_1.Types.ToList().Find(t => t.IsAssignableFrom(additionalInfo.GetType()));
                        if (firstSupportedProviderAddInfoType != null)
                        {
                            List<IValidationIssue> createdIssues;
                            provider_1.StoreAdditionalInfoToFile(additionalInfo, xmlWriter, out createdIssues);

                            if (createdIssues == null) { break; }

                            issues.AddRange(createdIssues);
                            break;
                        }
                    }
                }
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// MemberPath is written only when non-empty. A non-null Value becomes a Value and
        /// ValueType attribute pair.
        /// </summary>
        public void Visit(IInitialValue node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("InitialValue");
            
            var memberPath = node.MemberPath;
            if (memberPath != null && memberPath != "")
            {
                xmlWriter.WriteAttributeString("MemberPath", memberPath.ToInvariantString());
            } 

            var value = node.Value;
            if (value != null)
            {
                xmlWriter.WriteAttributeString("Value", value.WriteVariant());
                xmlWriter.WriteAttributeString("ValueType", value.ValueType.ToInvariantString());
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Holds only Name and Comment. No further content of the group is written.
        /// </summary>
        public void Visit(ISignalGroup node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("SignalGroup");
            
            Visit((IFunctionBusObject)node, xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// IsBindingOnly and the optional SignalTxValueRepresentation are written before the
        /// communication-object base. That base ends with child elements, after which no attribute
        /// can be added.
        /// </summary>
        public void Visit(IPDU node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("PDU");
            
            var isBindingOnly = node.IsBindingOnly;
            xmlWriter.WriteAttributeString("IsBindingOnly", isBindingOnly.ToInvariantString());

            var signalTxValueRepresentation = node.SignalTxValueRepresentation;
            if (signalTxValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("SignalTxValueRepresentation", signalTxValueRepresentation.ToInvariantString());
            } 

            // After this call the PDU element already contains the base children, such as
            // AdditionalInfo, SourceFEPs, TargetFEPs and Timings. DataType, InitialValues and
            // SignalGroups follow them.
            Visit((ICommunicationObject)node, xmlWriter);

            var dataType = node.DataType;
            if (dataType != null)
            {
                xmlWriter.WriteStartElement("DataType");
                Visit(dataType, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var initialValues = node.InitialValues;
            if (initialValues.Any())
            {
                xmlWriter.WriteStartElement("InitialValues");
                foreach (var item_initialValues in initialValues)
                {
                    if (item_initialValues != null)
                    {
                        Visit(item_initialValues, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }


            var signalGroups = node.SignalGroups;
            if (signalGroups.Any())
            {
                xmlWriter.WriteStartElement("SignalGroups");
                foreach (var item_signalGroups in signalGroups)
                {
                    if (item_signalGroups != null)
                    {
                        Visit(item_signalGroups, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Holds only the two FEP path references, with no Name or Comment. Each blank path adds
        /// its own warning.
        /// </summary>
        public void Visit(IFEPMapping node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("FEPMapping");
            
            var firstFEP = node.FirstFEP;
            if (firstFEP != null)
            {
                if (!string.IsNullOrWhiteSpace(firstFEP.Path))
                {
                    xmlWriter.WriteAttributeString("FirstFEP", firstFEP.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { firstFEP, node } 
                        }
                        );
                }
            }

            var secondFEP = node.SecondFEP;
            if (secondFEP != null)
            {
                if (!string.IsNullOrWhiteSpace(secondFEP.Path))
                {
                    xmlWriter.WriteAttributeString("SecondFEP", secondFEP.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { secondFEP, node } 
                        }
                        );
                }
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// PDU and DataTypeField are path references with Provider between them. An AdditionalInfo
        /// list and a FEPMappings list follow as child elements.
        /// </summary>
        public void Visit(ICOPDUMapping node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("COPDUMapping");
            
            var pDU = node.PDU;
            if (pDU != null)
            {
                if (!string.IsNullOrWhiteSpace(pDU.Path))
                {
                    xmlWriter.WriteAttributeString("PDU", pDU.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { pDU, node } 
                        }
                        );
                }
            }

            var provider = node.Provider;
            if (provider != DefinitionProvider.None)
            {
                xmlWriter.WriteAttributeString("Provider", provider.ToInvariantString());
            } 

            var dataTypeField = node.DataTypeField;
            if (dataTypeField != null)
            {
                if (!string.IsNullOrWhiteSpace(dataTypeField.Path))
                {
                    xmlWriter.WriteAttributeString("DataTypeField", dataTypeField.Path);
                }
                else
                {
                     issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { dataTypeField, node } 
                        }
                        );
                }
            }

            var additionalInfo = node.AdditionalInfo;
            if (additionalInfo.Any())
            {
                xmlWriter.WriteStartElement("AdditionalInfo");
                foreach (var additionalInfoProperty in additionalInfo)
                {
                    if (additionalInfoProperty != null)
                    {
                        if (additionalInfoProperty.Part == null || additionalInfoProperty.Part == part)
                        {
                            foreach (var provider_1 in providers)
                            {
                                var firstSupportedProviderAddInfoType = provider_1.Types.ToList().Find(t => t.IsAssignableFrom(additionalInfoProperty.GetType()));
                                if (firstSupportedProviderAddInfoType != null)
                                {
                                    List<IValidationIssue> createdIssues;
                                    provider_1.StoreAdditionalInfoToFile(additionalInfoProperty, xmlWriter, out createdIssues);

                                    if (createdIssues == null) { break; }

                                    issues.AddRange(createdIssues);
                                    break;
                                }
                            }
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }
            // FEPMappings are written after AdditionalInfo. Each mapping goes through the
            // IFEPMapping overload and opens its own FEPMapping element.
            var fEPMappings = node.FEPMappings;
            if (fEPMappings.Any())
            {
                xmlWriter.WriteStartElement("FEPMappings");
                foreach (var item_fEPMappings in fEPMappings)
                {
                    if (item_fEPMappings != null)
                    {
                        Visit(item_fEPMappings, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// TxValueRepresentation is the only attribute before the communication-object base.
        /// DataType, InitialValues, PDUMappings and FEPMappings follow as child elements.
        /// </summary>
        public void Visit(ISignal node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Signal");
            
            var txValueRepresentation = node.TxValueRepresentation;
            if (txValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("TxValueRepresentation", txValueRepresentation.ToInvariantString());
            } 

            Visit((ICommunicationObject)node, xmlWriter);

            var dataType = node.DataType;
            if (dataType != null)
            {
                xmlWriter.WriteStartElement("DataType");
                Visit(dataType, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var initialValues = node.InitialValues;
            if (initialValues.Any())
            {
                xmlWriter.WriteStartElement("InitialValues");
                foreach (var item_initialValues in initialValues)
                {
                    if (item_initialValues != null)
                    {
                        Visit(item_initialValues, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var pDUMappings = node.PDUMappings;
            if (pDUMappings.Any())
            {
                xmlWriter.WriteStartElement("PDUMappings");
                foreach (var item_pDUMappings in pDUMappings)
                {
                    if (item_pDUMappings != null)
                    {
                        Visit(item_pDUMappings, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var fEPMappings = node.FEPMappings;
            if (fEPMappings.Any())
            {
                xmlWriter.WriteStartElement("FEPMappings");
                foreach (var item_fEPMappings in fEPMappings)
                {
                    if (item_fEPMappings != null)
                    {
                        Visit(item_fEPMappings, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The prototype path and three optional value representations must come before the
        /// communication-object base, which writes child elements. InitialDefaultValues and the two
        /// parameter mappings come after it.
        /// </summary>
        public void Visit(IFunction node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Function");
            
            var prototype = node.Prototype;
            if (prototype != null)
            {
                if (!string.IsNullOrWhiteSpace(prototype.Path))
                {
                    xmlWriter.WriteAttributeString("Prototype", prototype.Path);
                }
                else
                {
                    issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { prototype, node } 
                        }
                        );
                }
            }

            var InParamsValueRepresentation = node.InParamsValueRepresentation;
            if (InParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("InParamsValueRepresentation", InParamsValueRepresentation.ToInvariantString());
            } 

            var OutParamsValueRepresentation = node.OutParamsValueRepresentation;
            if (OutParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("OutParamsValueRepresentation", OutParamsValueRepresentation.ToInvariantString());
            } 

            var DefaultParamsValueRepresentation = node.DefaultParamsValueRepresentation;
            if (DefaultParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("DefaultParamsValueRepresentation", DefaultParamsValueRepresentation.ToInvariantString());
            } 

             Visit((ICommunicationObject)node, xmlWriter);

            var initialDefaultValues = node.InitialDefaultValues;
            if (initialDefaultValues.Any())
            {
                xmlWriter.WriteStartElement("InitialDefaultValues");
                foreach (var item_initialDefaultValues in initialDefaultValues)
                {
                    if (item_initialDefaultValues != null)
                    {
                        Visit(item_initialDefaultValues, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

#pragma warning disable 168
            var callReturnBindings = node.CallReturnBindings;
#pragma warning restore 168

            // InParamsMapping and OutParamsMapping are each wrapped in a role-named element around
            // the content of their overload. Either one is left out when null.
            var inParamsMapping = node.InParamsMapping;
            if (inParamsMapping != null)
            {
                xmlWriter.WriteStartElement("InParamsMapping");
                Visit(inParamsMapping, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var outParamsMapping = node.OutParamsMapping;
            if (outParamsMapping != null)
            {
                xmlWriter.WriteStartElement("OutParamsMapping");
                Visit(outParamsMapping, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The four optional value representations come before the communication-object base.
        /// Signal, Getter and Setter follow as role-named wrappers, then InitialValues.
        /// </summary>
        public void Visit(ICOField node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("COField");
            
            var InParamsValueRepresentation = node.InParamsValueRepresentation;
            if (InParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("InParamsValueRepresentation", InParamsValueRepresentation.ToInvariantString());
            } 

            var OutParamsValueRepresentation = node.OutParamsValueRepresentation;
            if (OutParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("OutParamsValueRepresentation", OutParamsValueRepresentation.ToInvariantString());
            } 

            var DefaultParamsValueRepresentation = node.DefaultParamsValueRepresentation;
            if (DefaultParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("DefaultParamsValueRepresentation", DefaultParamsValueRepresentation.ToInvariantString());
            } 

            var txValueRepresentation = node.TxValueRepresentation;
            if (txValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("TxValueRepresentation", txValueRepresentation.ToInvariantString());
            } 

            Visit((ICommunicationObject)node, xmlWriter);

            var signal = node.Signal;
            if (signal != null)
            {
                xmlWriter.WriteStartElement("Signal");
                // The overload used inside each wrapper is chosen by the declared type of the
                // Signal, Getter or Setter property, not by the runtime type of the object.
                Visit(signal, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var getter = node.Getter;
            if (getter != null)
            {
                xmlWriter.WriteStartElement("Getter");
                Visit(getter, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var setter = node.Setter;
            if (setter != null)
            {
                xmlWriter.WriteStartElement("Setter");
                Visit(setter, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var initialValues = node.InitialValues;
            if (initialValues.Any())
            {
                xmlWriter.WriteStartElement("InitialValues");
                foreach (var item_initialValues in initialValues)
                {
                    if (item_initialValues != null)
                    {
                        Visit(item_initialValues, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Interface is a path reference. Four optional value representations and four
        /// always-written flags follow, then the communication-object base, then the Events,
        /// Fields, Methods, PDUs and ClientServerModelData lists.
        /// </summary>
        public void Visit(IService node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Service");
            
            var interface_ = node.Interface;
            if (interface_ != null)
            {
                if (!string.IsNullOrWhiteSpace(interface_.Path))
                {
                    xmlWriter.WriteAttributeString("Interface", interface_.Path);
                }
                else
                {
                     issues.Add(
                        new ValidationIssue
                        {
                            Severity = SeverityLevel.Warning,
                            Type = IssueType.None,
                            Description = node.ObjectName()
                            + ": A cross reference cannot be persisted, because the target object does not have a path." +
                            " Information is irrevocably lost.",
                            AffectedElements = new List<IFBModelObject>
                            { interface_, node } 
                        }
                        );
                }
            }

            var InParamsValueRepresentation = node.InParamsValueRepresentation;
            if (InParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("InParamsValueRepresentation", InParamsValueRepresentation.ToInvariantString());
            } 

            var OutParamsValueRepresentation = node.OutParamsValueRepresentation;
            if (OutParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("OutParamsValueRepresentation", OutParamsValueRepresentation.ToInvariantString());
            } 

            var DefaultParamsValueRepresentation = node.DefaultParamsValueRepresentation;
            if (DefaultParamsValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("DefaultParamsValueRepresentation", DefaultParamsValueRepresentation.ToInvariantString());
            } 

            var txValueRepresentation = node.TxValueRepresentation;
            if (txValueRepresentation != ValueRepresentation.DoNotCare)
            {
                xmlWriter.WriteAttributeString("TxValueRepresentation", txValueRepresentation.ToInvariantString());
            } 

            var sDServerModelsActive = node.SDServerModelsActive;
            xmlWriter.WriteAttributeString("SDServerModelsActive", sDServerModelsActive.ToInvariantString());

            var sDServerModelsProvideServiceAtMeasurementStart = node.SDServerModelsProvideServiceAtMeasurementStart;
            xmlWriter.WriteAttributeString("SDServerModelsProvideServiceAtMeasurementStart", sDServerModelsProvideServiceAtMeasurementStart.ToInvariantString());

            var sDClientServerModelsActive = node.SDClientServerModelsActive;
            xmlWriter.WriteAttributeString("SDClientServerModelsActive", sDClientServerModelsActive.ToInvariantString());

            var sDClientServerModelsRequestServiceAtMeasurementStart = node.SDClientServerModelsRequestServiceAtMeasurementStart;
            xmlWriter.WriteAttributeString("SDClientServerModelsRequestServiceAtMeasurementStart", sDClientServerModelsRequestServiceAtMeasurementStart.ToInvariantString());

            Visit((ICommunicationObject)node, xmlWriter);

            var events = node.Events;
            if (events.Any())
            {
                xmlWriter.WriteStartElement("Events");
                foreach (var item_events in events)
                {
                    if (item_events != null)
                    {
                        Visit(item_events, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var fields = node.Fields;
            if (fields.Any())
            {
                xmlWriter.WriteStartElement("Fields");
                foreach (var item_fields in fields)
                {
                    if (item_fields != null)
                    {
                        Visit(item_fields, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var methods = node.Methods;
            if (methods.Any())
            {
                xmlWriter.WriteStartElement("Methods");
                foreach (var item_methods in methods)
                {
                    if (item_methods != null)
                    {
                        Visit(item_methods, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var pDUs = node.PDUs;
            if (pDUs.Any())
            {
                xmlWriter.WriteStartElement("PDUs");
                foreach (var item_pDUs in pDUs)
                {
                    if (item_pDUs != null)
                    {
                        Visit(item_pDUs, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            // Here ClientServerModelData is a collection under one wrapper, whereas a port holds a
            // single instance.
            var clientServerModelData = node.ClientServerModelData;
            if (clientServerModelData.Any())
            {
                xmlWriter.WriteStartElement("ClientServerModelData");
                foreach (var item_clientServerModelData in clientServerModelData)
                {
                    if (item_clientServerModelData != null)
                    {
                        Visit(item_clientServerModelData, xmlWriter);
                    }
                }

                xmlWriter.WriteEndElement();

            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Provider is optional and comes before Name and Comment. AssignedFEPs, SubParticipants
        /// and AdditionalInfo follow as child elements.
        /// </summary>
        public void Visit(IParticipant node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Participant");
            
            var provider = node.Provider;
            if (provider != DefinitionProvider.None)
            {
                xmlWriter.WriteAttributeString("Provider", provider.ToInvariantString());
            } 

            Visit((IFunctionBusObject)node, xmlWriter);

            // Assigned FEPs are written as references, not in full. Each one becomes an
            // AssignedFEP element whose FunctionalEndPoint attribute holds the path. A blank path
            // adds a warning and no element.
            var assignedFEPs = node.AssignedFEPs;
            if (assignedFEPs.Any())
            {
                xmlWriter.WriteStartElement("AssignedFEPs");
                foreach (var item_assignedFEPs in assignedFEPs)
                {
                    if (item_assignedFEPs != null)
                    {
                        if (!string.IsNullOrWhiteSpace(item_assignedFEPs.Path))
                        {
                            xmlWriter.WriteStartElement("AssignedFEP");
                            xmlWriter.WriteAttributeString("FunctionalEndPoint",item_assignedFEPs.Path);
                            xmlWriter.WriteEndElement();
                        }
                        else
                        {
                            issues.Add(
                                new ValidationIssue
                                {
                                    Severity = SeverityLevel.Warning,
                                    Type = IssueType.None,
                                    Description = node.ObjectName()
                                    + ": A cross reference cannot be persisted, because the target object does not have a path." +
                                    " Information is irrevocably lost.",
                                    AffectedElements = new List<IFBModelObject>
                                    { item_assignedFEPs, node } 
                                }
                                );
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }

            // Sub-participants are also stored as references. Each becomes a SubParticipant
            // element whose Participant attribute holds the path, with the same warning for a
            // blank path.
            var subParticipants = node.SubParticipants;
            if (subParticipants.Any())
            {
                xmlWriter.WriteStartElement("SubParticipants");
                foreach (var item_subParticipants in subParticipants)
                {
                    if (item_subParticipants != null)
                    {
                        if (!string.IsNullOrWhiteSpace(item_subParticipants.Path))
                        {
                           xmlWriter.WriteStartElement("SubParticipant");
                           xmlWriter.WriteAttributeString("Participant",item_subParticipants.Path); 
                           xmlWriter.WriteEndElement();
                        }
                        else
                        {
                            issues.Add(
                                new ValidationIssue
                                {
                                    Severity = SeverityLevel.Warning,
                                    Type = IssueType.None,
                                    Description = node.ObjectName()
                                    + ": A cross reference cannot be persisted, because the target object does not have a path." +
                                    " Information is irrevocably lost.",
                                    AffectedElements = new List<IFBModelObject>
                                    { item_subParticipants, node } 
                                }
                                );
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var additionalInfo = node.AdditionalInfo;
            if (additionalInfo.Any())
            {
                xmlWriter.WriteStartElement("AdditionalInfo");
                foreach (var additionalInfoProperty in additionalInfo)
                {
                    if (additionalInfoProperty != null)
                    {
                        if (additionalInfoProperty.Part == null || additionalInfoProperty.Part == part)
                        {
                            foreach (var provider_1 in providers)
                            {
                                var firstSupportedProviderAddInfoType = provider_1.Types.ToList().Find(t => t.IsAssignableFrom(additionalInfoProperty.GetType()));
                                if (firstSupportedProviderAddInfoType != null)
                                {
                                    List<IValidationIssue> createdIssues;
                                    provider_1.StoreAdditionalInfoToFile(additionalInfoProperty, xmlWriter, out createdIssues);

                                    if (createdIssues == null) { break; }

                                    issues.AddRange(createdIssues);
                                    break;
                                }
                            }
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// IsHidden is always written, then Name and Comment. Communication objects, subnamespaces,
        /// data types, timings, linear and textual encodings and participants follow, in that fixed
        /// order.
        /// </summary>
        public void Visit(INamespace node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Namespace");
            
            var isHidden = node.IsHidden;
            xmlWriter.WriteAttributeString("IsHidden", isHidden.ToInvariantString());

            Visit((IFunctionBusObject)node, xmlWriter);

            var communicationObjects = node.CommunicationObjects;
            if (communicationObjects.Any())
            {
                xmlWriter.WriteStartElement("CommunicationObjects");
                foreach (var item_communicationObjects in communicationObjects)
                {
                    if (item_communicationObjects != null)
                    {
                        // The runtime type is tested in the order Service, COField, Function,
                        // Signal, PDU. The first match picks the element. An object matching none
                        // is left out silently.
                        if (item_communicationObjects is IService)
                        {
                            Visit(item_communicationObjects as IService, xmlWriter);
                        }
                        else if (item_communicationObjects is ICOField)
                        {
                            Visit(item_communicationObjects as ICOField, xmlWriter);
                        }
                        else if (item_communicationObjects is IFunction)
                        {
                            Visit(item_communicationObjects as IFunction, xmlWriter);
                        }
                        else if (item_communicationObjects is ISignal)
                        {
                            Visit(item_communicationObjects as ISignal, xmlWriter);
                        }
                        else if (item_communicationObjects is IPDU)
                        {
                            Visit(item_communicationObjects as IPDU, xmlWriter);
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var subnamespaces = node.Subnamespaces;
            if (subnamespaces.Any())
            {
                xmlWriter.WriteStartElement("Subnamespaces");
                foreach (var item_subnamespaces in subnamespaces)
                {
                    if (item_subnamespaces != null)
                    {
                        // Subnamespaces recurse into this same overload, so the nesting depth of
                        // the XML follows the namespace tree.
                        Visit(item_subnamespaces, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var dataTypes = node.DataTypes;
            if (dataTypes.Any())
            {
                xmlWriter.WriteStartElement("DataTypes");
                foreach (var item_dataTypes in dataTypes)
                {
                    if (item_dataTypes != null)
                    {
                        // Tests run from FunctionPrototype and Class through the composite kinds
                        // to Map, Array, String, Float, Integer and Void. The first matching
                        // interface decides the element name, so moving a test changes the output
                        // for types that implement several interfaces.
                        if (item_dataTypes is IFunctionPrototype)
                        {
                            Visit(item_dataTypes as IFunctionPrototype, xmlWriter);
                        }
                        else if (item_dataTypes is IClass)
                        {
                            Visit(item_dataTypes as IClass, xmlWriter);
                        }
                        else if (item_dataTypes is IPDUDefinition)
                        {
                            Visit(item_dataTypes as IPDUDefinition, xmlWriter);
                        }
                        else if (item_dataTypes is ISignalGroupDefinition)
                        {
                            Visit(item_dataTypes as ISignalGroupDefinition, xmlWriter);
                        }
                        else if (item_dataTypes is IStructDataType)
                        {
                            Visit(item_dataTypes as IStructDataType, xmlWriter);
                        }
                        else if (item_dataTypes is IUnionDataType)
                        {
                            Visit(item_dataTypes as IUnionDataType, xmlWriter);
                        }
                        else if (item_dataTypes is IMapDataType)
                        {
                            Visit(item_dataTypes as IMapDataType, xmlWriter);
                        }
                        else if (item_dataTypes is IArrayDataType)
                        {
                            Visit(item_dataTypes as IArrayDataType, xmlWriter);
                        }
                        else if (item_dataTypes is IStringDataType)
                        {
                            Visit(item_dataTypes as IStringDataType, xmlWriter);
                        }
                        else if (item_dataTypes is IFloatDataType)
                        {
                            Visit(item_dataTypes as IFloatDataType, xmlWriter);
                        }
                        else if (item_dataTypes is IIntegerDataType)
                        {
                            Visit(item_dataTypes as IIntegerDataType, xmlWriter);
                        }
                        else if (item_dataTypes is IVoidDataType)
                        {
                            Visit(item_dataTypes as IVoidDataType, xmlWriter);
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var timings = node.Timings;
            if (timings.Any())
            {
                xmlWriter.WriteStartElement("Timings");
                foreach (var item_timings in timings)
                {
                    if (item_timings != null)
                    {
                        // IPDUTiming is tested before ISimpleTiming. Timings of neither kind are
                        // left out.
                        if (item_timings is IPDUTiming)
                        {
                            Visit(item_timings as IPDUTiming, xmlWriter);
                        }
                        else if (item_timings is ISimpleTiming)
                        {
                            Visit(item_timings as ISimpleTiming, xmlWriter);
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var linearEncodings = node.LinearEncodings;
            if (linearEncodings.Any())
            {
                xmlWriter.WriteStartElement("LinearEncodings");
                foreach (var item_linearEncodings in linearEncodings)
                {
                    if (item_linearEncodings != null)
                    {
                        Visit(item_linearEncodings, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var textualEncodings = node.TextualEncodings;
            if (textualEncodings.Any())
            {
                xmlWriter.WriteStartElement("TextualEncodings");
                foreach (var item_textualEncodings in textualEncodings)
                {
                    if (item_textualEncodings != null)
                    {
                        Visit(item_textualEncodings, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            var participants = node.Participants;
            if (participants.Any())
            {
                xmlWriter.WriteStartElement("Participants");
                foreach (var item_participants in participants)
                {
                    if (item_participants != null)
                    {
                        Visit(item_participants, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Each of the five state types is optional and nested in its own role-named element.
        /// Nothing else is written.
        /// </summary>
        public void Visit(IStateDataTypes node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("StateDataTypes");
            
            var clientSideServiceState = node.ClientSideServiceState;
            if (clientSideServiceState != null)
            {
                xmlWriter.WriteStartElement("ClientSideServiceState");
                Visit(clientSideServiceState, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var serverSideServiceState = node.ServerSideServiceState;
            if (serverSideServiceState != null)
            {
                xmlWriter.WriteStartElement("ServerSideServiceState");
                Visit(serverSideServiceState, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var serverSideConnectionState = node.ServerSideConnectionState;
            if (serverSideConnectionState != null)
            {
                xmlWriter.WriteStartElement("ServerSideConnectionState");
                Visit(serverSideConnectionState, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var clientSideEventSubscriptionState = node.ClientSideEventSubscriptionState;
            if (clientSideEventSubscriptionState != null)
            {
                xmlWriter.WriteStartElement("ClientSideEventSubscriptionState");
                Visit(clientSideEventSubscriptionState, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var serverSideEventSubscriptionState = node.ServerSideEventSubscriptionState;
            if (serverSideEventSubscriptionState != null)
            {
                xmlWriter.WriteStartElement("ServerSideEventSubscriptionState");
                Visit(serverSideEventSubscriptionState, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// SimulatorMode, ReturnDelay and InOutBehavior are each optional and wrapped in their own
        /// role-named element.
        /// </summary>
        public void Visit(IVSIMDataTypes node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("VSIMDataTypes");
            
            var simulatorMode = node.SimulatorMode;
            if (simulatorMode != null)
            {
                xmlWriter.WriteStartElement("SimulatorMode");
                Visit(simulatorMode, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var returnDelay = node.ReturnDelay;
            if (returnDelay != null)
            {
                xmlWriter.WriteStartElement("ReturnDelay");
                Visit(returnDelay, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            var inOutBehavior = node.InOutBehavior;
            if (inOutBehavior != null)
            {
                xmlWriter.WriteStartElement("InOutBehavior");
                Visit(inOutBehavior, xmlWriter);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Provider is written only when not None, ApiVersion always.
        /// </summary>
        public void Visit(IProviderApiVersion node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("ProviderApiVersion");
            
            var provider = node.Provider;
            if (provider != DefinitionProvider.None)
            {
                xmlWriter.WriteAttributeString("Provider", provider.ToInvariantString());
            } 

            var apiVersion = node.ApiVersion;
            xmlWriter.WriteAttributeString("ApiVersion", apiVersion.ToInvariantString());

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Root of the walk. The Version attribute comes from the saved part. Namespaces, Bindings
        /// and ProviderInfo then follow, each fetched for that part and each written only when
        /// non-empty.
        /// </summary>
        public void Visit(IFunctionBusLibrary node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("FunctionBusLibrary");
            
            var version = PartVersion;
            xmlWriter.WriteAttributeString("Version", version.ToInvariantString());

            // The namespaces come from node.GetAllNamespacesForPart called with the constructor's
            // part. Each non-null entry is cast with as, so the INamespace overload handles the
            // recursion.
            var namespaces = node.GetAllNamespacesForPart(part);
            if (namespaces.Any())
            {
                xmlWriter.WriteStartElement("Namespaces");
                foreach (var item_namespaces in namespaces)
                {
                    if (item_namespaces != null)
                    {
                        Visit(item_namespaces as INamespace, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            // Bindings are fetched the same way and each is cast to IBinding. The Binding overload
            // opens its own element inside the Bindings wrapper.
            var bindings = node.GetAllBindingsForPart(part);
            if (bindings.Any())
            {
                xmlWriter.WriteStartElement("Bindings");
                foreach (var item_bindings in bindings)
                {
                    if (item_bindings != null)
                    {
                        Visit(item_bindings as IBinding, xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
            }

            // Provider info uses the same first-matching-provider search as additional info.
            // Entries whose Part is null or the saved part are written, and any other is skipped
            // even though it was fetched for this part.
            var providerInfo = node.GetAllProviderInfoForPart(part);
            if (providerInfo.Any())
            {
                xmlWriter.WriteStartElement("ProviderInfo");
                foreach (var providerInfoProperty in providerInfo)
                {
                    if (providerInfoProperty != null)
                    {
                        if (providerInfoProperty.Part == null || providerInfoProperty.Part == part)
                        {
                            foreach (var provider in providers)
                            {
                                var firstSupportedProviderAddInfoType = provider.Types.ToList().Find(t => t.IsAssignableFrom(providerInfoProperty.GetType()));
                                if (firstSupportedProviderAddInfoType != null)
                                {
                                    List<IValidationIssue> createdIssues;
                                    provider.StoreAdditionalInfoToFile(providerInfoProperty, xmlWriter, out createdIssues);

                                    if (createdIssues == null) { break; }

                                    issues.AddRange(createdIssues);
                                    break;
                                }
                            }
                        }
                    }
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes an empty PredefinedDataTypes element with no attributes or children.
        /// </summary>
        public void Visit(IPredefinedDataTypes node, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("PredefinedDataTypes");
            
            xmlWriter.WriteEndElement();
        }


        /// <summary>
        /// Writes Name and Comment under the same rules as the IFunctionBusObject overload: each is
        /// written only when it is neither null nor "". Whitespace-only values are still written.
        /// </summary>
        private void WriteFunctionBusObjectProperties(ZenraRo.FunctionBus.IFunctionBusObject node, XmlWriter xmlWriter)
        {
            var name = node.Name;
            if (name != null && name != "")
            {
                xmlWriter.WriteAttributeString("Name", name.ToInvariantString());
            } 

            var comment = node.Comment;
            if (comment != null && comment != "")
            {
                xmlWriter.WriteAttributeString("Comment", comment.ToInvariantString());
            }
        }
    }
}
