/*
 * Turns symbol items chosen by the user into monitored items: each method asks the host's factory
 * for a configured object and, when one comes back, wraps it in the monitored class for its kind,
 * bound to the given state monitor. The list builders skip entries that are not
 * SymbolSelectionItem or that the factory answers with null, and stop at the first item that would
 * pass the element limit, setting the ref flag. The flag is only ever set to true, so one flag can
 * gather the outcome of several calls. The single-object builders are not limited and return null
 * on failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Interfaces;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// Creates the monitored items for selected symbols: the host's factory makes the configured
    /// object of a symbol, and the item class that fits its kind wraps it. At most
    /// StateMonitorComponent.MaxNumberElements items are shown; symbols beyond that set
    /// limitExceeded.
    /// </summary>
    internal static class ConfiguredEventFactory
    {
        /// <summary>
        /// Adds the component's existing configured objects to the items gathered so far in this
        /// call; items returned by an earlier call count only once they are in
        /// comp.ConfiguredObjects.
        /// </summary>
        private static bool RoomFor(StateMonitorComponent comp, int count)
        {
            // The strict comparison lets the total reach the limit exactly: with a limit of 10 and
            // 7 existing objects, counts 0, 1 and 2 pass (7+2 = 9 < 10), so three items are added
            // for 10 in all, and the fourth check (7+3 = 10) fails.
            return comp.ConfiguredObjects.Count + count < StateMonitorComponent.MaxNumberElements;
        }

        /// <summary>
        /// System and environment variables.
        /// </summary>
        internal static List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>> CreateVariables(IList items, IConfiguredEventFactory factory, IStateMonitor sm, ref bool limitExceeded, StateMonitorComponent comp)
        {
            var result = new List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>>();
            foreach (object o in items)
            {
                SymbolSelectionItem item = o as SymbolSelectionItem;
                if (item == null)
                    continue;
                IMonitoredSignal signal = null;
                IConfiguredValueObject conf = null;
                // Only system and environment variable items are handled here; any other item type
                // leaves signal null and is skipped below without counting toward the limit.
                if (item.ItemType == SymbolItemType.SysVar)
                {
                    IConfiguredSysVar sysVar = factory.CreateConfiguredSysVar(item);
                    if (sysVar != null)
                    {
                        signal = SystemVariable.Create(sysVar, sm);
                        conf = sysVar;
                    }
                }
                else if (item.ItemType == SymbolItemType.EnvVar)
                {
                    IConfiguredEnvVar envVar = factory.CreateConfiguredEnvVar(item);
                    if (envVar != null)
                    {
                        signal = EnvironmentVariable.Create(envVar, sm);
                        conf = envVar;
                    }
                }
                if (signal == null)
                    continue;
                // The limit is checked after the configured object is made, so the item that trips
                // it is never added and the loop ends; items after it are not looked at.
                if (!RoomFor(comp, result.Count))
                {
                    limitExceeded = true;
                    break;
                }
                result.Add(new KeyValuePair<IMonitoredSignal, IConfiguredValueObject>(signal, conf));
            }
            return result;
        }

        /// <summary>
        /// Signals of database frames; the bus of the symbol decides the item class.
        /// </summary>
        internal static List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>> CreateSignals(IList items, IConfiguredEventFactory factory, IStateMonitor sm, ref bool limitExceeded, StateMonitorComponent comp)
        {
            var result = new List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>>();
            foreach (object o in items)
            {
                SymbolSelectionItem item = o as SymbolSelectionItem;
                // Only signal items pass; other item kinds in the same selection are skipped
                // without touching the limit.
                if (item == null || item.ItemType != SymbolItemType.Signal)
                    continue;
                IConfiguredDBSignal dbSignal = factory.CreateConfiguredDBSignal(item);
                if (dbSignal == null)
                    continue;
                IMonitoredSignal signal;
                // The bus type picks the monitored class; CAN and every bus type not named here
                // fall to the default and become CAN frame signals. Each class gets both the
                // configured signal and its database signal.
                switch (item.BusType)
                {
                    case BusType.LIN:
                        signal = LINFrameSignal.Create(dbSignal, sm, dbSignal.DBSignal);
                        break;
                    case BusType.FlexRay:
                        signal = FlexRayFrameSignal.Create(dbSignal, sm, dbSignal.DBSignal);
                        break;
                    case BusType.Ethernet:
                        signal = EthernetSignal.Create(dbSignal, sm, dbSignal.DBSignal);
                        break;
                    default:
                        signal = CANFrameSignal.Create(dbSignal, sm, dbSignal.DBSignal);
                        break;
                }
                if (!RoomFor(comp, result.Count))
                {
                    limitExceeded = true;
                    break;
                }
                result.Add(new KeyValuePair<IMonitoredSignal, IConfiguredValueObject>(signal, dbSignal));
            }
            return result;
        }

        /// <summary>
        /// CAN frames chosen by their database symbols.
        /// </summary>
        internal static List<IMonitoredSignal> CreateCANFramesSymbolic(IList items, IConfiguredEventFactory factory, IStateMonitor sm, ref bool limitExceeded, StateMonitorComponent comp)
        {
            var result = new List<IMonitoredSignal>();
            foreach (object o in items)
            {
                SymbolSelectionItem item = o as SymbolSelectionItem;
                if (item == null)
                    continue;
                // No item type is checked here: any item the factory turns into a configured CAN
                // frame is added, within the limit.
                IConfiguredCANFrame frame = factory.CreateConfiguredCANFrame(item);
                if (frame == null)
                    continue;
                if (!RoomFor(comp, result.Count))
                {
                    limitExceeded = true;
                    break;
                }
                result.Add(CanFrame.Create(frame, sm));
            }
            return result;
        }

        /// <summary>
        /// CAN ECUs (the frames they send).
        /// </summary>
        internal static List<IMonitoredSignal> CreateECUs(IList items, IConfiguredEventFactory factory, IStateMonitor sm, ref bool limitExceeded, StateMonitorComponent comp)
        {
            var result = new List<IMonitoredSignal>();
            foreach (object o in items)
            {
                SymbolSelectionItem item = o as SymbolSelectionItem;
                if (item == null)
                    continue;
                IConfiguredCANECU ecu = factory.CreateConfiguredCANECU(item);
                if (ecu == null)
                    continue;
                if (!RoomFor(comp, result.Count))
                {
                    limitExceeded = true;
                    break;
                }
                result.Add(CanEcu.Create(ecu, sm));
            }
            return result;
        }

        /// <summary>
        /// The CAN frames with identifiers id1 .. id2 on a channel (the raw message dialog's input;
        /// a single identifier leaves id2 at 0).
        /// </summary>
        internal static IMonitoredSignal CreateCANFrameRange(uint id1, uint id2, uint channel, IConfiguredEventFactory factory, IStateMonitor sm)
        {
            // Math.Max keeps the range from running backwards: 0x100 with 0 gives 0x100..0x100, a
            // single identifier, and 0x200 with 0x100 also collapses to 0x200..0x200, while 0x100
            // with 0x1FF gives the full span.
            IConfiguredCANIDRange range = factory.CreateConfiguredCANIDRange(id1, Math.Max(id1, id2), channel);
            return range == null ? null : CanFrameRange.Create(range, sm);
        }

        /// <summary>
        /// All frames of a CAN channel.
        /// </summary>
        internal static IMonitoredSignal CreateNetwork(IConfiguredEventFactory factory, uint channel, IStateMonitor sm)
        {
            // Asks for the configured event covering every CAN frame on the channel; no element
            // limit is applied, and a null from the factory gives null.
            IConfiguredEventType network = factory.CreateConfiguredEventType(BusType.CAN, channel);
            return network == null ? null : CanNetwork.Create(network, sm);
        }
    }
}
