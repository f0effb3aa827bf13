/*
 * Fills in-memory FunctionBus model objects from XML elements, with one Parse overload per model
 * interface. Each overload looks up per-property load delegates in the shared loadPropertyActions
 * table, keyed first by interface name and then by property name, and calls them with the element
 * and the target object. The participant and namespace overloads then set Name, Comment and a new
 * Id through LoadFunctionBusObjectProperties. Most overloads finish by adding to the shared issues
 * list whatever the helper extensions report for attributes or child tags outside that overload's
 * list of known names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Parser to parse a FunctionBus library from XML.
    /// </summary>
    internal sealed partial class LoadLibraryParser : LoadLibraryParserBase
    {
        #region Nodes for parsing

        /// <summary>
        /// Loads a participant: the table delegates run first, in the order written, then the
        /// common Name, Comment and Id, then the unknown-name checks, which only add to the issues
        /// list and never stop the load.
        /// </summary>
        public void Parse(IParticipant node, XElement element)
        {
            // Each lookup needs an entry for both the interface name and the property name; the
            // delegate takes the element first and the node second.
            loadPropertyActions[nameof(IParticipant)][nameof(IParticipant.AssignedFEPs)](element, node);
            loadPropertyActions[nameof(IParticipant)][nameof(IParticipant.Parent)](element, node);
            loadPropertyActions[nameof(IParticipant)][nameof(IParticipant.SubParticipants)](element, node);
            loadPropertyActions[nameof(IParticipant)][nameof(IParticipant.Namespace)](element, node);
            loadPropertyActions[nameof(IParticipant)][nameof(IParticipant.Provider)](element, node);
            loadPropertyActions[nameof(IParticipant)][nameof(IParticipant.AdditionalInfo)](element, node);
            loadPropertyActions[nameof(IParticipant)][nameof(IParticipant.IsUsableInAPIs)](element, node);

            // Name and Comment are read directly here rather than through the table, so they are
            // set after all the table-driven properties.
            LoadFunctionBusObjectProperties(node, element);

            // Provider is expected as an attribute of the participant element, while AssignedFEPs,
            // SubParticipants and AdditionalInfo are expected as child tags; Name and Comment are
            // listed so that the common properties are not reported.
            String[] participantAttributeNames = {"Provider", "Name", "Comment"};
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, participantAttributeNames));

            String[] participantTagNames = {"AssignedFEPs", "SubParticipants", "AdditionalInfo"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, participantTagNames));
        }

        /// <summary>
        /// Loads a namespace in the same three stages as a participant: table delegates, common
        /// object properties, then attribute and tag checks.
        /// </summary>
        public void Parse(INamespace node, XElement element)
        {
            loadPropertyActions[nameof(INamespace)][nameof(INamespace.Part)](element, node);
            loadPropertyActions[nameof(INamespace)][nameof(INamespace.CommunicationObjects)](element, node);
            loadPropertyActions[nameof(INamespace)][nameof(INamespace.Subnamespaces)](element, node);
            loadPropertyActions[nameof(INamespace)][nameof(INamespace.DataTypes)](element, node);
            loadPropertyActions[nameof(INamespace)][nameof(INamespace.Timings)](element, node);
            loadPropertyActions[nameof(INamespace)][nameof(INamespace.LinearEncodings)](element, node);
            loadPropertyActions[nameof(INamespace)][nameof(INamespace.TextualEncodings)](element, node);
            loadPropertyActions[nameof(INamespace)][nameof(INamespace.IsHidden)](element, node);
            loadPropertyActions[nameof(INamespace)][nameof(INamespace.Participants)](element, node);
            loadPropertyActions[nameof(INamespace)][nameof(INamespace.ParentNamespace)](element, node);

            LoadFunctionBusObjectProperties(node, element);

            // IsHidden is the only namespace-specific name accepted as an attribute; the
            // collections in the next list are expected as child tags.
            String[] namespaceAttributeNames = {"IsHidden", "Name", "Comment" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, namespaceAttributeNames));

            String[] namespaceTagNames = {"CommunicationObjects", "Subnamespaces", "DataTypes", "Timings", "LinearEncodings", "TextualEncodings", "Participants"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, namespaceTagNames));

        }

        /// <summary>
        /// State data types get only the table delegates and a tag check: no Name, Comment or Id is
        /// set and their attributes are not checked.
        /// </summary>
        public void Parse(IStateDataTypes node, XElement element)
        {
            loadPropertyActions[nameof(IStateDataTypes)][nameof(IStateDataTypes.ClientSideServiceState)](element, node);
            loadPropertyActions[nameof(IStateDataTypes)][nameof(IStateDataTypes.ServerSideServiceState)](element, node);
            loadPropertyActions[nameof(IStateDataTypes)][nameof(IStateDataTypes.ServerSideConnectionState)](element, node);
            loadPropertyActions[nameof(IStateDataTypes)][nameof(IStateDataTypes.ClientSideEventSubscriptionState)](element, node);
            loadPropertyActions[nameof(IStateDataTypes)][nameof(IStateDataTypes.ServerSideEventSubscriptionState)](element, node);

            // The known tag names match the five properties loaded above one for one.
            String[] functionBusStateDataTypesTagNames = {"ClientSideServiceState", "ServerSideServiceState", 
                                                        "ServerSideConnectionState", "ClientSideEventSubscriptionState",
                                                        "ServerSideEventSubscriptionState"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, functionBusStateDataTypesTagNames));
        }

        /// <summary>
        /// Follows the same pattern as the state data types: three table delegates, then a check
        /// against the same three tag names, with no attribute check.
        /// </summary>
        public void Parse(IVSIMDataTypes node, XElement element)
        {
            loadPropertyActions[nameof(IVSIMDataTypes)][nameof(IVSIMDataTypes.SimulatorMode)](element, node);
            loadPropertyActions[nameof(IVSIMDataTypes)][nameof(IVSIMDataTypes.ReturnDelay)](element, node);
            loadPropertyActions[nameof(IVSIMDataTypes)][nameof(IVSIMDataTypes.InOutBehavior)](element, node);

            String[] functionBusStateDataTypesTagNames = {"SimulatorMode", "ReturnDelay", "InOutBehavior"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, functionBusStateDataTypesTagNames));
        }

        /// <summary>
        /// Provider and ApiVersion are checked only as attributes; child tags of this element are
        /// not checked at all.
        /// </summary>
        public void Parse(IProviderApiVersion node, XElement element)
        {
            loadPropertyActions[nameof(IProviderApiVersion)][nameof(IProviderApiVersion.Provider)](element, node);
            loadPropertyActions[nameof(IProviderApiVersion)][nameof(IProviderApiVersion.ApiVersion)](element, node);

            String[] namespaceAttributeNames = { "Provider", "ApiVersion" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, namespaceAttributeNames));
        }

        /// <summary>
        /// The library root loads the most properties but sets no Name, Comment or Id, because it
        /// does not call LoadFunctionBusObjectProperties.
        /// </summary>
        public void Parse(IFunctionBusLibrary node, XElement element)
        {
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.Version)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.Participants)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.Namespaces)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.CommunicationObjects)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.AllNamespaces)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.DataTypes)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.Timings)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.Ports)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.FunctionalEndPoints)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.Bindings)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.TextualEncodings)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.LinearEncodings)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.ProviderInfo)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.OpenInfoString)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.Parts)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.PredefinedDataTypeFactory)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.StateDataTypes)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.VSIMDataTypes)](element, node);
            loadPropertyActions[nameof(IFunctionBusLibrary)][nameof(IFunctionBusLibrary.IsLibraryEmpty)](element, node);

            // Version is the only attribute the root element accepts without an issue being added.
            String[] functionBusLibraryAttributeNames = {"Version" };
            issues.AddRange(element.YieldIssuesForUnknownAttributes(node, functionBusLibraryAttributeNames));

            // Only these three child tags are accepted at the root; any other tag goes to the
            // issue helper even if a delegate above handled it.
            String[] functionBusLibraryTagNames = {"Namespaces", "Bindings", "ProviderInfo"};
            issues.AddRange(element.YieldIssuesForUnknownTags(node, functionBusLibraryTagNames));
        }

        /// <summary>
        /// Does nothing: the element is neither read nor checked, so none of its content produces
        /// issues.
        /// </summary>
        public void Parse(IPredefinedDataTypes node, XElement element)
        {
            //Right now there are no properties in the library file
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Loads the <see cref="IFunctionBusObject"/> specialized properties.
        /// </summary>
        /// <param name="node">The object to load the properties into</param>
        /// <param name="element">The xml element to load the properties</param>
        private void LoadFunctionBusObjectProperties(IFunctionBusObject node, XElement element)
        {
            // Both reads pass the shared issues list to the helper, and the value it returns is
            // assigned unchanged, whatever it yields for a missing attribute.
            String nameValue = element.ParseAttribute<String>("Name", issues);
            node.Name = nameValue;

            String commentValue = element.ParseAttribute<String>("Comment", issues);
            node.Comment = commentValue;

            // The Id does not come from the XML. It is taken from ApiImpl.IdGenerator when this
            // call runs, so it depends on the generator's state at parse time rather than on the
            // file.
            node.Id = ApiImpl.IdGenerator.GetNextId();
        }

        #endregion

    }
}
