using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.DatabaseUtils;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Trigger;
using System.Linq;

namespace JaldaNex.StateMonitor.Utils
{
    /// <summary>
    /// This class collects useful utility methods
    /// </summary>
    internal sealed class Common
    {
        #region "Ctor"

        /// <summary>
        /// CTor
        /// </summary>
       private Common() { }

        #endregion

        #region (static) methods

        /// <summary>
        /// This function creates a node to display.
        /// </summary>
        /// <param name="parms">The parameters.</param>
        /// <returns>
        /// A string to display
        /// </returns>
        internal static string CreateShortName(IConfiguredValueObject parms)
        {
            return parms.GetNameForDisplay(IConfiguredValueObject.NameDisplay.Short);
        }

        /// <summary>
        /// This function create a tooltip text
        /// </summary>
        /// <param name="parms">Frame parameters</param>
        /// <returns>Tooltip - string</returns>
        internal static string CreateToolTipText(IConfiguredValueObject parms)
        {
            string toolTipText = parms.GetFirstTooltipLine();

            // The second tooltip line is added on a new line only when it is not empty; otherwise
            // the tooltip is just the first line.
            if (!string.IsNullOrEmpty(parms.GetSecondTooltipLine()))
                toolTipText = toolTipText + System.Environment.NewLine + parms.GetSecondTooltipLine();

            return toolTipText;
        }

        /// <summary>
        /// Checks the condition on single values.
        /// </summary>
        /// <param name="cond">The cond.</param>
        /// <returns></returns>
        internal static bool ConditionSingleValue(SimpleTriggerCondition cond)
        {
            // The range and change conditions are defined over value ranges, so they do not take a
            // single comparison value.
            if (cond == SimpleTriggerCondition.CondInRange ||
                cond == SimpleTriggerCondition.CondOutOfRange ||
                cond == SimpleTriggerCondition.CondValueChanged ||
                cond == SimpleTriggerCondition.CondAnyValueChanged)
            {
                // these conditions are descripted in relation to value range and not the single values
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the condition on double values.
        /// </summary>
        /// <param name="cond">The cond.</param>
        /// <returns></returns>
        internal static bool ConditionDoubleValue(SimpleTriggerCondition cond)
        {
            // In range, out of range and value changed need two values, such as a lower and an
            // upper bound.
            if (cond == SimpleTriggerCondition.CondInRange ||
                cond == SimpleTriggerCondition.CondOutOfRange ||
                cond == SimpleTriggerCondition.CondValueChanged)
            {
                // these conditions are descripted in relation to value range -> double values are needed
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks the condition on no values.
        /// </summary>
        /// <param name="cond">The cond.</param>
        /// <returns></returns>
        internal static bool ConditionNoValue(SimpleTriggerCondition cond)
        {
            // Any-value-changed is the only condition that needs no value at all.
            if (cond == SimpleTriggerCondition.CondAnyValueChanged)
            {
                // these conditions are descripted independent from any value or value range
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the available signal objects so that it is compatible with the given SerializationVersion.
        /// </summary>
        /// <param name="v">The serialization version.</param>
        /// <param name="list">List of monitored signals.</param>
        /// <returns>A ReadOnlyCollection of IMonitoredSignal instances.</returns>
        internal static ReadOnlyCollection<IMonitoredSignal> GetAvailableSignalObjects(
            SerializationVersion v,
            IEnumerable<IMonitoredSignal> list)
        {
            // Each version branch returns on its own, and the result is always a new read-only
            // list that may be empty.
            List<IMonitoredSignal> result = new List<IMonitoredSignal>();

            // Older versions dont support new signals 

            if (!v.IsGreaterOrEqualTo(4, 4, 0))
            {
                // SerializationVersion 4.3.6 or earlier doesn't support the following signal types
                foreach (IMonitoredSignal ms in list)
                {
                    // Files older than 4.4.0 cannot hold these signal types, so they are left out
                    // when saving to that format.
                    if (!(ms is GMLanSignal) &&
                       !(ms is J1939Signal) &&
                       !(ms is PredefinedSignal) &&
                       !(ms is CATParameter) &&
                       !(ms is SystemVariableMember) &&
                       !(ms is CanFrameBase))
                    {
                        result.Add(ms);
                    }
                }
                return new ReadOnlyCollection<IMonitoredSignal>(result);
            }

            // Versions from 4.4.0 up to 4.5.0 accept the newer bus signals and predefined signals,
            // but not system variable members or frames.
            if (!v.IsGreaterOrEqualTo(4, 5, 0))
            {
                // SerializationVersion 4.4.0 or earlier doesn't support the following signal types
                foreach (IMonitoredSignal ms in list)
                {
                    if (!(ms is SystemVariableMember) &&
                       !(ms is CanFrameBase))
                    {
                        result.Add(ms);
                    }
                }
                return new ReadOnlyCollection<IMonitoredSignal>(result);
            }

            // predefined signals are collected by GetAvailablePredefinedSignalObjects
            foreach (IMonitoredSignal ms in list)
            {
                // From 4.5.0 on, predefined signals are returned by
                // GetAvailablePredefinedSignalObjects instead, so they are left out here to avoid
                // counting them twice.
                if (!(ms is PredefinedSignal))
                {
                    result.Add(ms);
                }
            }
            return new ReadOnlyCollection<IMonitoredSignal>(result);
        }

         /// <summary>
        /// Gets the available predefined signal objects so that it is compatible with the given SerializationVersion.
        /// </summary>
        /// <param name="v">The SerializationVersion for the file.</param>
        /// <param name="list">List of monitored signals.</param>
        /// <returns>A ReadOnlyCollection of IMonitoredSignal instances.</returns>
        internal static ReadOnlyCollection<IMonitoredSignal> GetAvailablePredefinedSignalObjects(
            SerializationVersion v,
            IEnumerable<IMonitoredSignal> list)
        {
            List<IMonitoredSignal> result = new List<IMonitoredSignal>();

            // Files older than 4.4.0 cannot hold predefined signals, so the result is empty.
            if (!v.IsGreaterOrEqualTo(4, 4, 0))
            {
                return new ReadOnlyCollection<IMonitoredSignal>(result);
            }

            foreach (IMonitoredSignal ms in list)
            {
                if (ms is PredefinedSignal)
                {
                    result.Add(ms);
                }
            }
            return new ReadOnlyCollection<IMonitoredSignal>(result);
        }

        /// <summary>
        /// Returns the name of the application network assigned to the network with custom name databaseAlias.
        /// </summary>
        /// <param name="sm">The state guards statemachine.</param>
        /// <param name="databaseAlias">Name of the network which was used in symbolic signal selection window.</param>
        /// <returns>The name of the application network or string.Empty if no network was found.</returns>
        internal static string GetApplicationsNetworkName(IStateMonitor sm, string databaseAlias)
        {
            // Any lookup that finds nothing gives string.Empty rather than null.
            Vector.COMdbLib.IDBNetwork network = sm.DBManager.GetNetwork(databaseAlias);
            if (network == null) return string.Empty;

            AppChannelMapping mapping = sm.DBManager.GetAppChannelMapping(network);
            if (mapping == null) return string.Empty;

            return sm.Application.Configuration.GetNetworkName(mapping.ConvertToAppChannel());
        }

        /// <summary>
        /// returns/try to retrieve the bus type of a database network (which has been 
        /// selected via symbol selection window)
        /// so we can do a fast basic check of network type equals bus type of signal
        /// to be connected
        ///     same network type: we are fine - we can check signals direct in file
        ///     else we have to update signals via call/event handler - which is slower
        /// </summary>
        /// <param name="item">database network item selected via s-s win</param>
        /// <param name="dbNetwork">related database network object</param>
        /// <returns>the evaluated bus type or BusType.BusType_Undefined</returns>
        internal static BusType TryRetrieveBusType(SymbolSelectionItem item, Vector.COMdbLib.IDBNetwork dbNetwork)
        {
            // if the s-s win could not evaluate the bus type - we try to query the db network directly
            if (item.BusType == BusType.BusType_Undefined || item.BusType == BusType.BusType_Unspecified)
            {
                // When the symbol selection gives no usable bus type, the network itself is asked,
                // first through its BusType attribute.
                BusType busType = BusType.BusType_Undefined;
                string touuseattributeName = "BusType";

                Vector.COMdbLib.IDatabaseObject dbNetData = dbNetwork.Database;
                Vector.COMdbLib.IAttributeDefinition att = dbNetData.AttributeDefinitions.GetAttributeDefinitionByName(touuseattributeName);
                // The attribute is read only when it is defined as a string on network objects;
                // otherwise the type is inferred from the network's interface.
                if (att != null && att.ObjectType == Vector.COMdbLib.COMdbLibObjectType.COMdbLibObjectType_Network && att.DataType == Vector.COMdbLib.COMdbLibDataType.COMdbLibDataType_String)
                {
                    string bustype = string.Empty;
                    if (dbNetwork.Attributes.GetStringValue(touuseattributeName, ref bustype) == Vector.COMdbLib.AttributeResult.AttributeResult_NoError)
                    {
                        // The match is exact and case sensitive, and an unknown value leaves the
                        // result Undefined.
                        if (bustype == "CAN") busType = BusType.BusType_CAN;
                        if (bustype == "LIN") busType = BusType.BusType_LIN;
                        if (bustype == "FLEXRAY") busType = BusType.BusType_FLEXRAY;
                        if (bustype == "VAN") busType = BusType.BusType_VAN;
                        if (bustype == "TTP") busType = BusType.BusType_TTP;
                        if (bustype == "BEAN") busType = BusType.BusType_BEAN;
                        if (bustype == "J1708") busType = BusType.BusType_J1708;
                        if (bustype == "Ethernet") busType = BusType.BusType_Ethernet;
                        if (bustype == "Unspecified") busType = BusType.BusType_Unspecified;
                    }
                }
                else
                {
                    // If there is no attribute definition, FlexRay and LIN are recognized by
                    // interface, a network with no frames or PDUs is Unspecified, and anything
                    // else is assumed to be CAN.
                    if (dbNetwork is Vector.COMdbLib.IFlexRayCluster)
                    {
                        busType = BusType.BusType_FLEXRAY;
                    }
                    else if (dbNetwork is Vector.COMdbLib.ILINBus)
                    {
                        busType = BusType.BusType_LIN;
                    }
                    else if (dbNetwork.FrameOrPDUs.Count == 0)
                    {
                        busType = BusType.BusType_Unspecified;
                    }
                    else
                    {
                        busType = BusType.BusType_CAN;
                    }
                }
                return busType;
            }

            // The bus types listed here are passed through unchanged, and any other known type is
            // reported as Undefined.
            switch (item.BusType)
            {
                case BusType.BusType_CAN:
                case BusType.BusType_LIN:
                case BusType.BusType_FLEXRAY:
                case BusType.BusType_Ethernet:
                case BusType.BusType_System_Variable:
                case BusType.BusType_Other:
                case BusType.BusType_Environment_Variable:
                    return item.BusType;
                default:
                    break;
            }
            // anything else is not supported and equals an undefined value
            return BusType.BusType_Undefined;
        }
        #endregion
    }
}
