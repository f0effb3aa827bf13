using System;
using System.Collections.ObjectModel;
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// Base of all clickable switches and relays of a schematic: holds the switch position
    /// (State), draws the switch box and the interior that the subclass draws, writes the new
    /// position to its system variable when clicked and reads it back when the variable changes.
    /// </summary>
    public abstract class Switch : SchematicComponent, IMultistateSwitch, IHighlightableComponent, ITooltipProvider
    {
        /// <summary>
        /// Raised when the position changed from the system variable.
        /// </summary>
        public event EventHandler StateChanged;

        protected Switch(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider)
            : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            OnlineStateProvider = onlineStateProvider;
        }

        /// <summary>
        /// Tells whether the switch is drawn as online or offline.
        /// </summary>
        protected IOnlineStateProvider OnlineStateProvider { get; set; }

        /// <summary>
        /// Current position: an index into <see cref="Options"/>.
        /// </summary>
        public int State { get; set; }

        public bool Highlighted { get; set; }

        /// <summary>
        /// The names of the positions, shown in the context menu.
        /// </summary>
        public abstract ReadOnlyCollection<string> Options { get; }

        public virtual string ToolTipText
        {
            get { return Name; }
        }

        /// <summary>
        /// Sets the chosen position and writes it to the variable(s) of the switch.
        /// </summary>
        public void Clicked(ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface, string mainDrawableName, int state)
        {
            State = state;
            HandleStateChangeInternal(state, mainDrawableName, svProvider, vtsInterface);
        }

        public override void Draw(IGraphics g)
        {
            DrawInterior(g);
        }

        /// <summary>
        /// Reads the position from the variable(s); true where it changed.
        /// </summary>
        public virtual bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            return false;
        }

        protected abstract void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface);

        protected abstract void DrawInterior(IGraphics g);

        /// <summary>
        /// Fills the switch box in the colours of the online state and the highlight, where the
        /// toolbox draws switch boxes.
        /// </summary>
        protected void DrawBackground(IGraphics g)
        {
            SchematicDrawingToolbox toolbox = SingletonBase<SchematicDrawingToolbox>.Instance;
            if (!toolbox.Flags.DrawSwitchBoxes)
            {
                return;
            }

            bool online = OnlineStateProvider != null && OnlineStateProvider.Online;
            Brush brush;
            Pen pen;
            if (online)
            {
                brush = Highlighted ? toolbox.Brushes.RelayBGBrushHighlightedOnline : toolbox.Brushes.RelayBGBrushOnline;
                pen = Highlighted ? toolbox.Pens.RelayBorderPenHighlightedOnline : toolbox.Pens.RelayBorderPenOnline;
            }
            else
            {
                brush = Highlighted ? toolbox.Brushes.RelayBGBrushHighlightedOffline : toolbox.Brushes.RelayBGBrushOffline;
                pen = Highlighted ? toolbox.Pens.RelayBorderPenHighlightedOffline : toolbox.Pens.RelayBorderPenOffline;
            }

            Rectangle box = new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height);
            g.FillRectangle(brush, box);
            g.DrawRectangle(pen, box);
        }

        protected void FireStateChangedEvent()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
