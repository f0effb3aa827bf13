// Host stand-in for part 031: the host's runtime side of the node signal panel; it keeps the simulated node's
// signal values and message states and calls the registered handlers.
using System;
using System.Collections.Generic;
using JaldaNex;
using Vector.COMdbLib;
using ZenraRo.NodeSignalPanel;

namespace HostStart.NodeSignalPanel031
{
    public class NodeSignalPanelHelper : INodeSignalPanelHelper
    {
        private readonly Dictionary<IMappedSignal, double> mValues = new Dictionary<IMappedSignal, double>();
        private readonly Dictionary<IFrameOrPDU, bool> mEnabled = new Dictionary<IFrameOrPDU, bool>();
        private readonly List<KeyValuePair<IFrameOrPDU, OnMessageEnabledHandler>> mMessageHandlers = new List<KeyValuePair<IFrameOrPDU, OnMessageEnabledHandler>>();
        private readonly List<KeyValuePair<IMappedSignal, OnSignalHandler>> mSignalHandlers = new List<KeyValuePair<IMappedSignal, OnSignalHandler>>();
        private List<KeyValuePair<IMappedSignal, double>> mGroup;

        /// <summary>
        /// Number of signal values sent (one per signal, a group counts each of its signals).
        /// </summary>
        public int SentCount { get; private set; }

        public double GetValue(IMappedSignal signal)
        {
            double value;
            return mValues.TryGetValue(signal, out value) ? value : double.NaN;
        }

        public void SetSignal(int appChannel, IMappedSignal signal, INode txNode, double value)
        {
            mValues[signal] = value;
            SentCount++;
            Console.WriteLine("Signal {0} = {1}", signal.Signal.Name, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            foreach (KeyValuePair<IMappedSignal, OnSignalHandler> entry in mSignalHandlers.ToArray())
            {
                if (entry.Key == signal)
                {
                    entry.Value(signal, value);
                }
            }
        }

        public void PrepareGroupUpdate()
        {
            mGroup = new List<KeyValuePair<IMappedSignal, double>>();
        }

        public void AddGroupSignal(int appChannel, IMappedSignal signal, INode txNode, double value)
        {
            if (mGroup == null)
            {
                PrepareGroupUpdate();
            }
            mGroup.Add(new KeyValuePair<IMappedSignal, double>(signal, value));
        }

        public void CommitGroupUpdate()
        {
            if (mGroup == null)
            {
                return;
            }
            List<KeyValuePair<IMappedSignal, double>> group = mGroup;
            mGroup = null;
            foreach (KeyValuePair<IMappedSignal, double> entry in group)
            {
                SetSignal(0, entry.Key, null, entry.Value);
            }
        }

        public void EnableMessage(int appChannel, IFrameOrPDU message, string nodeName, BusType bustype, bool enable)
        {
            mEnabled[message] = enable;
            foreach (KeyValuePair<IFrameOrPDU, OnMessageEnabledHandler> entry in mMessageHandlers.ToArray())
            {
                if (entry.Key == message)
                {
                    entry.Value(message, enable);
                }
            }
        }

        public void AddOnMessageEnabledHandler(int appChannel, OnMessageEnabledHandler handler, IFrameOrPDU message)
        {
            mMessageHandlers.Add(new KeyValuePair<IFrameOrPDU, OnMessageEnabledHandler>(message, handler));
        }

        public void RemoveOnMessageEnabledHandler(int appChannel, OnMessageEnabledHandler handler)
        {
            mMessageHandlers.RemoveAll(entry => entry.Value == handler);
        }

        public bool IsMessageEnabled(int appChannel, IFrameOrPDU message)
        {
            bool enabled;
            return !mEnabled.TryGetValue(message, out enabled) || enabled;
        }

        public void AddOnSignalHandler(int appChannel, OnSignalHandler handler, IMappedSignal signal, INode txNode)
        {
            mSignalHandlers.Add(new KeyValuePair<IMappedSignal, OnSignalHandler>(signal, handler));
        }

        public void RemoveOnSignalHandler(int appChannel, OnSignalHandler handler, IMappedSignal signal, INode txNode)
        {
            mSignalHandlers.RemoveAll(entry => entry.Key == signal && entry.Value == handler);
        }

        public void RemoveAllOnSignalHandler()
        {
            mSignalHandlers.Clear();
        }

        public bool IsMeasurementStarted()
        {
            return true;
        }

        public void Dispose()
        {
        }
    }
}
