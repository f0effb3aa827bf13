using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.View
{
    /// <summary>
    /// One cross point of the switch matrix (or a direct switch): the row wire, the column wire
    /// and the switch between them, which connects them when closed. The switch follows the
    /// variable "VTS::" + its name; the wires take the colours of their connection groups.
    /// </summary>
    public class MatrixSwitch : Switch
    {
        public delegate void MatrixSwitchStateChangedEventHandler(object sender, bool state);

        private readonly List<string> mOptions;

        public MatrixSwitch(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider)
            : base(name, x, y, width, height, onlineStateProvider)
        {
            mOptions = new List<string> { ContextMenuItems.RelayOpen, ContextMenuItems.RelayClose };
            HasLeftConector = true;
            HasRightConector = true;
            HasBottomConector = true;
            MainStyle = SwitchMatrixStyle.DefaultSytle;
            HorizontalStyle = SwitchMatrixStyle.DefaultSytle;
            VerticalStyle = SwitchMatrixStyle.DefaultSytle;
        }

        /// <summary>
        /// Raised with the new position (true: closed) after a click or a change of the variable.
        /// </summary>
        public new event MatrixSwitchStateChangedEventHandler StateChanged;

        public bool HasLeftConector { get; set; }

        public bool HasRightConector { get; set; }

        public bool HasBottomConector { get; set; }

        /// <summary>
        /// True: the switch shows its state only (another channel is selected).
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// A direct switch: no row wire, its column wire goes to the connector below.
        /// </summary>
        public bool IsSimpleSwitch { get; set; }

        public int RowIndex { get; set; }

        public int ColIndex { get; set; }

        public SwitchMatrixStyle MainStyle { get; set; }

        public SwitchMatrixStyle HorizontalStyle { get; set; }

        public SwitchMatrixStyle VerticalStyle { get; set; }

        public override ReadOnlyCollection<string> Options
        {
            get { return mOptions.AsReadOnly(); }
        }

        public override IDrawable HitTest(int x, int y)
        {
            return ReadOnly ? null : base.HitTest(x, y);
        }

        protected override void DrawInterior(IGraphics g)
        {
            int half = BaseDimensions.Width / 2;
            int radius = BaseDimensions.Width / 6;

            // column wire
            g.DrawLine(VerticalStyle.BorderPen, 0, -half, 0, HasBottomConector ? half : 0);

            // row wire
            if (!IsSimpleSwitch)
            {
                g.DrawLine(HorizontalStyle.BorderPen, HasLeftConector ? -half : -radius, radius, HasRightConector ? half : radius, radius);
            }

            // switch
            Rectangle knob = new Rectangle(-radius, -radius, 2 * radius, 2 * radius);
            Brush brush = State == 1 ? MainStyle.BorderBrush : (Highlighted ? MainStyle.BackgroundBrushHighlight : MainStyle.BackgroundBrush);
            g.FillEllipse(brush, knob);
            g.DrawEllipse(Highlighted ? MainStyle.BorderPenHighlight : MainStyle.BorderPen, knob);
        }

        protected override void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            svProvider.SetSVValueBool("VTS::" + Name, State == 1);
            StateChanged?.Invoke(this, State == 1);
        }

        public override bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            bool closed = svProvider.GetSVValueBool("VTS::" + Name);
            if (closed != (State == 1))
            {
                State = closed ? 1 : 0;
                StateChanged?.Invoke(this, closed);
                return true;
            }
            return false;
        }
    }
}
