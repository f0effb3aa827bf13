/*
 * Draws and drives two relays that switch together, shown side by side at fixed x positions 24
 * left and right of centre. The Relay base receives name1 as the component name. Name1 and Name2
 * hold both relay names for the tooltip and for the system variables. DrawInterior renders both
 * contacts from the one shared State. HandleStateChangeInternal writes that same State to one
 * boolean system variable per relay.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class TwinRelayBusBar : Relay
    {
        /// <summary>
        /// Relay names appended to the module path to form the system variable names.
        /// </summary>
        protected string Name1;
        protected string Name2;

        public override string ToolTipText
        {
            get
            {
                // Example: relays named "R1" and "R2" give "R1, R2".
                return Name1 + ", " + Name2;
            }
        }

        public TwinRelayBusBar(
            string name1,
            string name2,
            int x,
            int y,
            int width,
            int height,
            IOnlineStateProvider onlineStateProvider)
            : base(name1, x, y, width, height, onlineStateProvider, false)
        {
            Name1 = name1;
            Name2 = name2;
        }

        protected override void DrawInterior(IGraphics g)
        {
            DrawBackground(g);
            // Each contact gets a stub from the top edge and one from the bottom edge to a quarter
            // of the height. The x positions of ±24 are fixed and do not scale with the width.
            g.DrawLine(
                Singletons.SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                -24,
                -BaseDimensions.Height / 2,
                -24,
                -BaseDimensions.Height / 4);
            g.DrawLine(
                Singletons.SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                -24,
                BaseDimensions.Height / 4,
                -24,
                BaseDimensions.Height / 2);
            g.DrawLine(
                Singletons.SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                24,
                -BaseDimensions.Height / 2,
                24,
                -BaseDimensions.Height / 4);
            g.DrawLine(
                Singletons.SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                24,
                BaseDimensions.Height / 4,
                24,
                BaseDimensions.Height / 2);

            var pen = Singletons.SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            // State 1 draws both contacts closed, with a dashed line joining them to show they are
            // linked. Any other value draws both open.
            if (State == 1)
            {
                g.DrawLine(
                    pen,
                    -24,
                    BaseDimensions.Height / 4,
                    -24,
                    -BaseDimensions.Height / 4);
                g.DrawLine(
                    pen,
                    24,
                    BaseDimensions.Height / 4,
                    24,
                    -BaseDimensions.Height / 4);
                g.DrawLine(
                    Singletons.SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen,
                    -24,
                    0,
                    24,
                    0);
            }
            else
            {
                // Open blades lean left by a sixth of the width. Example: Width 96 ends them at x
                // -40 and 8, and the dashed link below runs from -28 to 24-12 = 12.
                g.DrawLine(
                    pen,
                    -24,
                    BaseDimensions.Height / 4,
                    -24 - BaseDimensions.Width / 6,
                    -BaseDimensions.Height / 4);
                g.DrawLine(
                    pen,
                    24,
                    BaseDimensions.Height / 4,
                    24 - BaseDimensions.Width / 6,
                    -BaseDimensions.Height / 4);
                g.DrawLine(
                    Singletons.SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen,
                    -28,
                    0,
                    24 - BaseDimensions.Width / 8,
                    0);
            }
            DrawChildren(g);
        }

        protected override void HandleStateChangeInternal(
            int newState,
            string moduleName,
            ISysvarProvider svProvider,
            IVTSFunctionInterface vtsInterface)
        {
            // Builds "VTS::<module>::<name>" for each relay and writes true when State is 1, so
            // both variables always receive the same value. The value is taken from State, not
            // from newState.
            var name1 = "VTS::" + moduleName + "::" + Name1;
            svProvider.SetSVValueBool(name1, State == 1);
            var name2 = "VTS::" + moduleName + "::" + Name2;
            svProvider.SetSVValueBool(name2, State == 1);
        }
    }
}
