// Host stand-in for part 010: the host's command service of the graphics window. It reports every command as enabled,
// keeps the toggled ones (pause, grid, cursors, ...) checked, records the commands invoked and runs those the host
// does through the window (add symbols, configuration dialog, import).
using System;
using System.Collections.Generic;
using JaldaNex.Graphic;

namespace HostStart.Graphic010
{
    public class GraphicCommandService : IGraphicCommandService
    {
        private readonly GraphicHost mHost;
        private readonly HashSet<GraphicCommandID> mChecked = new HashSet<GraphicCommandID>();

        public GraphicCommandService(GraphicHost host)
        {
            mHost = host;
        }

        /// <summary>The commands invoked, in order.</summary>
        public List<GraphicCommandID> Invoked { get; } = new List<GraphicCommandID>();

        /// <summary>How often the window asked for the command states.</summary>
        public int UpdateCount { get; private set; }

        public bool IsChecked(GraphicCommandID commandID)
        {
            return mChecked.Contains(commandID);
        }

        public void UpdateCommandUI(IList<GraphicCommandID> commandIDs, IList<GraphicCommandState> commandStates)
        {
            UpdateCount++;
            commandStates.Clear();
            foreach (GraphicCommandID id in commandIDs)
            {
                commandStates.Add(new GraphicCommandState(id, true, mChecked.Contains(id)));
            }
        }

        public void InvokeCommand(GraphicCommandID commandID)
        {
            Invoked.Add(commandID);
            Console.WriteLine("Command {0}", commandID);
            switch (commandID)
            {
                case GraphicCommandID.Pause:
                case GraphicCommandID.Grid:
                case GraphicCommandID.Mark:
                case GraphicCommandID.StartLogging:
                case GraphicCommandID.ShowLegend:
                case GraphicCommandID.DragZoom:
                    if (!mChecked.Remove(commandID))
                    {
                        mChecked.Add(commandID);
                    }
                    break;
                case GraphicCommandID.NoMeasuringCursor:
                case GraphicCommandID.MeasuringPoint:
                case GraphicCommandID.MeasuringDifference:
                    mChecked.Remove(GraphicCommandID.NoMeasuringCursor);
                    mChecked.Remove(GraphicCommandID.MeasuringPoint);
                    mChecked.Remove(GraphicCommandID.MeasuringDifference);
                    mChecked.Add(commandID);
                    break;
                case GraphicCommandID.AddSignals:
                    mHost.AddSymbols(0);
                    break;
                case GraphicCommandID.ShowConfigurationDialog:
                    mHost.ShowConfigDialog();
                    break;
                case GraphicCommandID.Import:
                    mHost.Import();
                    break;
            }
        }
    }
}
