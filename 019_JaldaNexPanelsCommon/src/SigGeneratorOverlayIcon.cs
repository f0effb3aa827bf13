/*
 * Draws a small dot above a control. The dot is green while any of the registered signal
 * generators is started and grey otherwise, and the tooltip holds one line per generator.
 * Generators are keyed by a unique id: mUniqueIds keeps the order of the tooltip lines, and the
 * two dictionaries hold each id's symbol name and state. Every change rebuilds the tooltip and
 * repaints the dot.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// The small icon a runtime panel shows above a control whose symbols a signal generator
    /// drives; its tooltip lists the symbols and the generators' states.
    /// </summary>
    public class SigGeneratorOverlayIcon : UserControl, ISignalGeneratorStateController
    {
        private readonly IPanelSignalGeneratorService mSignalGeneratorService;
        private readonly List<int> mUniqueIds = new List<int>();
        private readonly Dictionary<int, string> mSymbolNames = new Dictionary<int, string>();
        private readonly Dictionary<int, SignalGeneratorState> mStates = new Dictionary<int, SignalGeneratorState>();
        private readonly ToolTip mToolTip = new ToolTip();

        public SigGeneratorOverlayIcon(IPanelSignalGeneratorService signalGeneratorService)
        {
            mSignalGeneratorService = signalGeneratorService;
            Size = new Size(16, 16);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        public IList<int> UniqueIds_ReadOnly
        {
            get { return mUniqueIds.AsReadOnly(); }
        }

        /// <summary>
        /// Adds the generator with this id, which drives the named symbol.
        /// </summary>
        public void AddSymbol(string symbolName, SignalGeneratorState state, int uniqueId)
        {
            // A repeated id keeps its place in the list, and only its name and state are replaced.
            if (!mUniqueIds.Contains(uniqueId))
            {
                mUniqueIds.Add(uniqueId);
            }
            mSymbolNames[uniqueId] = symbolName;
            mStates[uniqueId] = state;
            UpdateToolTip();
        }

        public void SetSigGeneratorState(int uniqueId, SignalGeneratorState state)
        {
            // States for ids that were never added are ignored, so a late update cannot add a line
            // without a symbol name.
            if (mUniqueIds.Contains(uniqueId))
            {
                mStates[uniqueId] = state;
                UpdateToolTip();
            }
        }

        public void RemoveSigGenerator(int uniqueId)
        {
            // Removing an id that is not present changes nothing, but the tooltip is still
            // refreshed.
            mUniqueIds.Remove(uniqueId);
            mSymbolNames.Remove(uniqueId);
            mStates.Remove(uniqueId);
            UpdateToolTip();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool started = mStates.ContainsValue(SignalGeneratorState.Started);
            using (Brush brush = new SolidBrush(started ? Color.LimeGreen : Color.Gray))
            {
                // The default 16 by 16 size gives an 11 by 11 circle at 2,2, which leaves room for
                // the outline.
                e.Graphics.FillEllipse(brush, 2, 2, Width - 5, Height - 5);
            }
            e.Graphics.DrawEllipse(Pens.Black, 2, 2, Width - 5, Height - 5);
        }

        private void UpdateToolTip()
        {
            List<string> lines = new List<string>();
            foreach (int uniqueId in mUniqueIds)
            {
                // Each line is the symbol name followed by the state's text, for example 'Speed:
                // Started'. The lines are joined with newlines.
                lines.Add(mSymbolNames[uniqueId] + ": " + mStates[uniqueId]);
            }
            mToolTip.SetToolTip(this, string.Join("\n", lines.ToArray()));
            // Invalidate makes OnPaint choose the colour again from the new states.
            Invalidate();
        }
    }
}
